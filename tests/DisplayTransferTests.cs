/*
 * These tests drive Form1 through the FormTest helpers and check both the form's controls and the
 * bytes the display logged. Dropped or typed image paths are previewed, packed for upload and
 * saved. Part fields and settings are written and read back, firmware blocks are flashed with
 * progress shown, and dropped scripts run their lines. Each test sees only the log lines written
 * since it began, and WithoutDisplay makes the port lead nowhere so failure paths can be
 * exercised.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFD_Setup.Tests
{
    public class DisplayTransferTests : FormTest
    {
        /// <summary>
        /// Writes a white image with one black rectangle, always in BMP format whatever the
        /// extension, so the tests know exactly which pixels are dark.
        /// </summary>
        static void SaveImage(string path, int width, int height, Rectangle mark)
        {
            using (Bitmap image = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                graphics.FillRectangle(Brushes.Black, mark);
                image.Save(path, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// A pixel counts as dark when its HSL brightness is under one half, so threshold output
        /// can be checked without exact colours.
        /// </summary>
        static bool IsBlack(Image image, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y).GetBrightness() < 0.5f;
        }

        [Fact]
        public void DroppedImageIsPreviewedUploadedAndSaved()
        {
            SaveImage("mark.dmf", 400, 60, new Rectangle(10, 20, 10, 10));
            Drop(Path.GetFullPath("mark.dmf"));
            Assert.True(Get<GroupBox>("imageGroup").Visible);
            // Dropping sets the vertical offset to 14, so the mark's rows 20 to 29 appear at
            // preview rows 6 to 15.
            Assert.Equal(14, Get<HScrollBar>("OffsetYScroll").Value);
            Get<HScrollBar>("OffsetXScroll").Value = 5;
            // With the horizontal offset at 5, the mark's columns 10 to 19 land on preview columns
            // 5 to 14; the next assertions check both corners and one pixel past each edge.
            Call("RenderThresholdPreview", null, null);
            PictureBox preview = Get<PictureBox>("previewBox");
            Assert.True(IsBlack(preview.Image, 5, 6) && IsBlack(preview.Image, 14, 15));
            Assert.False(IsBlack(preview.Image, 4, 6) || IsBlack(preview.Image, 5, 16) || IsBlack(preview.Image, 15, 15));

            Click("uploadButton");
            // Columns 5 to 14 hold rows 6 to 15: rows 15..8 fill the third byte, rows 7 and 6 the
            // top bits of the fourth.
            byte[] packed = new byte[1280];
            // Each column takes four bytes, so 1280 bytes cover 320 columns of 32 rows; column 5,
            // for example, fills bytes 22 and 23.
            for (int column = 5; column < 15; column++)
            {
                packed[column * 4 + 2] = 0xff;
                packed[column * 4 + 3] = 0xc0;
            }
            // The whole upload is expected as one logged burst, the packed bytes between the fixed
            // head and tail shown.
            Assert.Equal(new[] { "22 72 " + string.Join(" ", packed.Select(b => b.ToString("x2"))) + " 22 92" }, DisplayLog());

            Click("saveFrameButton");
            Click("saveFrameButton");
            // Two saves give two list entries that differ only in their last digit, 0 then 1.
            Assert.Equal(new object[] { "22634000000", "22634000001" }, Get<ListBox>("savedFramesList").Items.Cast<object>());
            // The first saved file holds the offset preview rather than the source image, so its
            // mark starts at column 5.
            using (Bitmap saved = new Bitmap("226542263400000022690"))
                Assert.True(IsBlack(saved, 5, 6) && !IsBlack(saved, 4, 6));
            // The saved files and the dropped image are deleted so later tests start from the same
            // directory contents.
            File.Delete("226542263400000022690");
            File.Delete("226542263400000122690");
            File.Delete("mark.dmf");
        }

        [Fact]
        public void NarrowImageIsPaddedWhiteAndInvertSwapsBlackAndWhite()
        {
            SaveImage("narrow.png", 100, 20, new Rectangle(0, 0, 1, 1));
            TextBox path = Get<TextBox>("filePathTextBox");
            // Setting the path text alone loads the preview; no button is clicked.
            path.Text = Path.GetFullPath("narrow.png");
            PictureBox preview = Get<PictureBox>("previewBox");
            // An image narrower than the preview leaves no horizontal room to scroll, so the
            // maximum stays 0.
            Assert.Equal(0, Get<HScrollBar>("OffsetXScroll").Maximum);
            Assert.True(IsBlack(preview.Image, 0, 0));
            // Pixels outside the image's 100 by 20 area, such as (150,5) and (0,25), are padded
            // white.
            Assert.False(IsBlack(preview.Image, 1, 0) || IsBlack(preview.Image, 150, 5) || IsBlack(preview.Image, 0, 25));
            Get<CheckBox>("invertCheckBox").Checked = true;
            Assert.False(IsBlack(preview.Image, 0, 0));
            // Inverting applies to the padding as well, so the area outside the image turns black.
            Assert.True(IsBlack(preview.Image, 1, 0) && IsBlack(preview.Image, 150, 5));
            path.Text = "missing.png";
            // A path to a missing file leaves the last preview in place instead of clearing it.
            Assert.True(IsBlack(preview.Image, 150, 5));
            File.Delete("narrow.png");
        }

        [Fact]
        public void PartFieldsAreFilledWrittenAndAcknowledged()
        {
            // The part name put in ConfigBox4 is the text after the space in the port entry.
            Call("SelectPartForPort", "entry VFD32032-B");
            Assert.Equal("VFD32032-B", Get<TextBox>("ConfigBox4").Text);
            Click("writePartButton");
            System.Threading.Thread.Sleep(100);
            // Clearing ExtraCheck2 and ExtraCheck4 drops fields 2 and 4 from the second write.
            Get<CheckBox>("ExtraCheck2").Checked = Get<CheckBox>("ExtraCheck4").Checked = false;
            Get<TextBox>("ConfigBox1").Text = "12";
            Click("writePartButton");
            string[] log = DisplayLog();
            // Only the first eight characters, the three command bytes, are compared: each write
            // sends one burst per checked field, then a closing two-byte burst.
            Assert.Equal(new[] { "1d 50 01", "1d 50 02", "1d 50 03", "1d 50 04", "1d 50 05", "22 86", "1d 50 01", "1d 50 03", "1d 50 05", "22 86" },
                log.Select(line => line.Length > 8 ? line.Substring(0, 8) : line));
            // A field burst is its command, the box's text as ASCII bytes, and a closing 0x71.
            Assert.Equal("1d 50 04 56 46 44 33 32 30 33 32 2d 42 71", log[3]);
            // The text 12 is sent as 31 32.
            Assert.Equal("1d 50 01 31 32 71", log[6]);
            Assert.True(Get<Button>("ProgramButton").Enabled);
            Assert.Empty(messages);
        }

        [Fact]
        public void FieldFailureShowsTheMessageOnlyWhenAllFieldsAreChecked()
        {
            WithoutDisplay(() =>
            {
                Click("writePartButton");
                Get<CheckBox>("ExtraCheck3").Checked = false;
                Click("writePartButton");
            });
            // Only the first click, with every field box checked, shows a message; once
            // ExtraCheck3 is cleared the same failure stays silent.
            Assert.Equal(new[] { "22712" }, messages);
        }

        [Fact]
        public void FlashSendsEveryBlockAndCountsUp()
        {
            Label status = Get<Label>("flashStatusLabel");
            List<string> progress = new List<string>();
            // Every status text is recorded as it changes, so each intermediate percentage is kept
            // even though the run ends before the assertions.
            status.TextChanged += (sender, e) => progress.Add(status.Text);
            Get<CheckBox>("enableCheckBox").Checked = true;
            Click("runButton");
            string[] log = DisplayLog();
            Assert.Equal("1d 49 e0 00", log[0]);
            // A 256-byte burst logs as 256 two-digit hex values with 255 spaces, 767 characters;
            // 62 such bursts match the 0x3e blocks of the bundled image.
            Assert.Equal(62, log.Count(line => line.Length == 256 * 3 - 1));
            // Headers after the first are numbered 01 to 1e, giving 31 headers for 62 blocks.
            Assert.Equal(Enumerable.Range(1, 30).Select(block => "1d 49 e0 " + block.ToString("x2")), log.Where(line => line.StartsWith("1d 49")).Skip(1));
            // 62 of 0x300 + 62 steps: the percentage counts from 0 to 7.
            Assert.Equal(Enumerable.Range(0, 8).Select(percent => "21088" + percent + "2112620858"), progress.Where(text => text.StartsWith("21088")));
            Assert.Equal("20670", status.Text);
            // The progress bar is back at 0 once the flash ends.
            Assert.Equal(0, Get<ProgressBar>("flashProgressBar").Value);
            Assert.Empty(messages);
        }

        [Fact]
        public void FlashWithoutDisplayShowsTheErrorAndGivesTheControlsBack()
        {
            Get<CheckBox>("enableCheckBox").Checked = true;
            WithoutDisplay(() => Click("runButton"));
            Assert.Equal(new[] { "21132" }, messages);
            // The run button is enabled again after the failure, so another attempt can be made.
            Assert.True(Get<Button>("runButton").Enabled);
        }

        [Fact]
        public void SettingsAreWrittenAndReadBack()
        {
            TextBox[] boxes = Enumerable.Range(0, 8).Select(i => Get<TextBox>("hexBox" + i)).ToArray();
            // Each box takes one two-digit hex byte, 01 to 08 here.
            for (int i = 0; i < 8; i++) boxes[i].Text = "0" + (i + 1);
            Click("ProgramButton");
            foreach (TextBox box in boxes) box.Text = "";
            Click("readButton");
            // The boxes were cleared first, so these values must have come back from the display,
            // not from the earlier edit.
            Assert.Equal(new[] { "01", "02", "03", "04", "05", "06", "07", "08" }, boxes.Select(box => box.Text));
            Assert.Equal(new[] { "1d 57 01 02 03 04 05 06 07 08", "1d 52", "1d 52" }, DisplayLog());
            Assert.Empty(messages);
        }

        [Fact]
        public void DroppedSettingsAreVerifiedAndAMismatchIsReported()
        {
            File.WriteAllText("settings.txt", "0A 0B 0C 0D 0E 0F 10 11\r\n");
            // The drop runs under Run so any message box it raises is closed and its text
            // recorded.
            Run(() => Drop("settings.txt"));
            Assert.Empty(messages);
            // The eighth value on the line lands in hexBox7, so the file's bytes fill the boxes in
            // order.
            Assert.Equal("11", Get<TextBox>("hexBox7").Text);
            WithoutDisplay(() => Run(() => Drop("settings.txt")));
            // With no display the read-back can't match the file, and the mismatch is reported as
            // a message.
            Assert.Equal(new[] { "Read Back values did not match." }, messages);
            Assert.True(Get<Button>("ProgramButton").Enabled);
            File.Delete("settings.txt");
            Run(() => Drop("settings.txt"));
            // Dropping a file that no longer exists shows one more message and still leaves
            // ProgramButton enabled.
            Assert.Equal(2, messages.Count);
            Assert.True(Get<Button>("ProgramButton").Enabled);
        }

        [Fact]
        public void DroppedScriptRunsItsLinesThenCloseRemovesItsButtons()
        {
            File.WriteAllText("script.cmd", "B C\r\nP 300\r\nB G\r\n");
            Drop("script.cmd");
            // Buttons named Custom are searched for anywhere in the form; sorting by text
            // descending puts Start before Close.
            Button[] buttons = form.Controls.Find("Custom", true).Cast<Button>().OrderByDescending(button => button.Text).ToArray();
            Assert.Equal(new[] { "Start", "Close" }, buttons.Select(button => button.Text));
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Run(() => buttons[0].PerformClick());
            // The P 300 line makes the run take at least 300 ms.
            Assert.True(watch.ElapsedMilliseconds >= 300);
            Assert.Equal(new[] { "Complete" }, messages);
            // B C sent the status command and B G the read-settings command, whose reply fills the
            // hex boxes.
            Assert.Equal(new[] { "1d 53", "1d 52" }, DisplayLog());
            Assert.NotEqual("", Get<TextBox>("hexBox0").Text);
            buttons[1].PerformClick();
            // Close removes both script buttons from the form.
            Assert.Empty(form.Controls.Find("Custom", true));
            // A B line with no argument makes the run end with a message other than Complete.
            File.WriteAllText("script.cmd", "B C\r\nB\r\nB G\r\n");
            Drop("script.cmd");
            // The new script's Start button is looked up again, since the earlier buttons were
            // removed.
            Run(() => form.Controls.Find("Custom", true).Cast<Button>().First(button => button.Text == "Start").PerformClick());
            Assert.Equal(2, messages.Count);
            Assert.NotEqual("Complete", messages[1]);
            File.Delete("script.cmd");
        }
    }
}
