/*
 * These tests check the main window in debug mode: its title and extra controls, Ctrl+Q, port
 * probing, sending hex or text packets with logging and repeat, the reset and command buttons, and
 * the slide of the image and parts groups after browsing. Each check compares form state with what
 * the display logged.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class MainWindowTests : FormTest
    {
        [Fact]
        public void DebugModeShowsItsControlsAndCtrlQCloses()
        {
            Assert.EndsWith(" - Debug", form.Text);
            Assert.True(Get<Panel>("sidePanel").Visible && Get<MenuStrip>("mainMenu").Visible && Get<Button>("runButton").Visible);
            // Ctrl+Q closes and disposes the form, so Dispose later skips closing it.
            Call("OnFormKeyDown", form, new KeyEventArgs(Keys.Control | Keys.Q));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ProbeSelectsTheDisplayPortAndConnectSearchesAgain()
        {
            ComboBox ports = Get<ComboBox>("PortCombo");
            // With nothing selected, Connect has to find the port itself: the probe's status
            // command is logged and the display's port is selected, still carrying the entry's
            // trailing space.
            ports.SelectedIndex = -1;
            Get<Button>("connectButton").PerformClick();
            Assert.Equal("/dev/ttyUSB3 ", ports.SelectedItem);
            Assert.Contains("1d 53", DisplayLog());
        }

        [Fact]
        public void HexPacketIsLoggedWithTheReplyAndClearEmptiesTheLog()
        {
            Get<TextBox>("inputTextBox").Text = "1b 40 41";
            Click("sendButton");
            string log = Get<RichTextBox>("rtbOut").Text;
            Assert.Contains("1B-40-41", log);
            Assert.Contains("\u001b@A", log);
            // The log shows the sent bytes as dashed hex, the same bytes as text, and the
            // display's AA reply.
            Assert.Contains("AA", log);
            Assert.Equal(new[] { "1b 40 41" }, DisplayLog());
            Click("clearButton");
            Assert.Equal("", Get<RichTextBox>("rtbOut").Text);
        }

        [Fact]
        public void EnterSendsTextInCodePage437WhenNoCodePageIsGiven()
        {
            Get<CheckBox>("textModeCheckBox").Checked = true;
            Get<TextBox>("inputTextBox").Text = "é";
            Call("OnInputKeyDown", form, new KeyEventArgs(Keys.Enter));
            // é is 0x82 in code page 437, the page used when none is given.
            Assert.Equal(new[] { "82" }, DisplayLog());
        }

        [Fact]
        public void RepeatSendsUntilUnchecked()
        {
            Get<TextBox>("inputTextBox").Text = "1b";
            Get<CheckBox>("loopCheckBox").Checked = true;
            Get<TextBox>("repeatDelayTextBox").Text = "200";
            using (System.Windows.Forms.Timer stop = new System.Windows.Forms.Timer { Interval = 1500 })
            {
                stop.Tick += (sender, e) => Get<CheckBox>("loopCheckBox").Checked = false;
                stop.Start();
                Click("sendButton");
            }
            // A 1.5 s run at a 200 ms delay allows about seven sends; the range 3 to 10 leaves
            // room for timing.
            Assert.InRange(DisplayLog().Count(line => line == "1b"), 3, 10);
        }

        [Fact]
        public void ResetAndSecondaryCommandsReachTheDisplayAndKeepTheInput()
        {
            Get<TextBox>("inputTextBox").Text = "kept";
            Click("resetButton");
            Click("commandButton");
            Assert.Equal(new[] { "53", "21 96" }, DisplayLog());
            // Neither button changes the input box.
            Assert.Equal("kept", Get<TextBox>("inputTextBox").Text);
        }

        [Fact]
        public void BrowseShowsTheImageGroupAndBothGroupsSlideOnce()
        {
            Point image = Get<GroupBox>("imageGroup").Location, parts = Get<GroupBox>("rightGroupBox").Location;
            Click("browseButton");
            // Messages are pumped for about half a second so the slide's timer can run.
            for (int i = 0; i < 5; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            Assert.True(Get<GroupBox>("imageGroup").Visible);
            // Both groups move left by exactly 75 pixels, once.
            Assert.Equal(image.X - 75, Get<GroupBox>("imageGroup").Left);
            Assert.Equal(parts.X - 75, Get<GroupBox>("rightGroupBox").Left);
        }
    }
}
