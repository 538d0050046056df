/*
 * Runs a settings window for a serial-attached device. It lists serial ports, selects one (probing
 * ports when no label fits), writes and reads back the settings bytes shown in HexInputBoxes,
 * saves and loads those bytes as text files, turns an image file into a one-byte-per-pixel buffer,
 * and runs simple scripts from dropped .cmd files. OnPortsRefresh rebuilds the parallel port
 * arrays that SelectPort and the port combo rely on. IsReading is shared state that must be set
 * before WriteAndReadSettings runs, because it decides between read-only and write-then-verify.
 * Dropped files are routed by extension in OnFileDrop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Drawing;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// ApplyDebugMode reads this to show or hide the advanced controls. Setting the field alone
        /// changes nothing on screen until ApplyDebugMode runs.
        /// </summary>
        public bool advancedMode;
        /// <summary>
        /// Box i holds settings byte i. WriteAndReadSettings reads exactly HexInputBoxes.Length
        /// bytes and fills the boxes in this order.
        /// </summary>
        TextBox[] HexInputBoxes;
        /// <summary>
        /// IsReading picks the mode of WriteAndReadSettings, and a set HadError stops RunScript
        /// before its next line. SkipFirstBank follows a '\a' at the end of the selected port
        /// entry, and panelShifted records whether OnSlideTick has already moved the groups.
        /// </summary>
        bool IsReading, HadError, SkipFirstBank, panelShifted;
        string loadedFilePath, lastPortList, statusMessage;
        /// <summary>
        /// portNames, portLabels, portCodes and portStatusFlags are rebuilt together and share
        /// indices with the PortCombo items.
        /// </summary>
        string[] scriptLines, portNames, portLabels, portCodes, portStatusFlags, partNumbers;
        /// <summary>
        /// imgLoadBytes holds one byte per pixel, 0x00 for dark and 0xff for light, with rows at
        /// least winWidth bytes apart.
        /// </summary>
        byte[] imgLoadBytes, pixelBuffer, packedBitmap;
        /// <summary>
        /// The width and height of the last loaded image. Before any load they describe the blank
        /// winWidth by 32 buffer.
        /// </summary>
        int imageWidth, rowLimit;
        Bitmap previewBitmap;
        bool[] savedFlags;

        public Form1()
        {
            InitializeComponent();
            HexInputBoxes = new TextBox[] { hexBox0, hexBox1, hexBox2, hexBox3, hexBox4, hexBox5, hexBox6, hexBox7 };
            // This buffer covers a window of winWidth by 32 pixels.
            pixelBuffer = new byte[winWidth * 32];
            packedBitmap = new byte[packedSize];
            savedFlags = new bool[1000000];
            // A blank white image, so the preview works before a file is loaded.
            imgLoadBytes = Enumerable.Repeat((byte)0xff, winWidth * 32).ToArray();
            imageWidth = winWidth;
            rowLimit = 32;
            previewBitmap = new Bitmap(winWidth, 32, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            partNumbers = Timing.DelayCalculator.PartNumbers;
            cmPartsOrder.Items.AddRange(partNumbers);
            cmPartsOrder.SelectedIndex = 0;
            SpeedCombo.SelectedIndex = 0;
            // lastPortList is still null here, so this first refresh always rebuilds the port
            // list.
            OnPortsRefresh(null, null);
        }

        #region Panel
        private void OnFileDrop(object sender, DragEventArgs e)
        {
            string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);

            for (int i = 0; i < FileList.Length; i++)
            {
                string file = FileList[i];
                // EndsWith is case-sensitive here, so a file named with upper-case letters such as
                // X.DMF matches no branch and is ignored.
                if (file.EndsWith(".dmf") || file.EndsWith(".dmc"))
                {
                    // The image is not read here. Only the path is filled in, and LoadImageFile
                    // reads filePathTextBox later.
                    ShowImageGroup(browseButton, null);
                    filePathTextBox.Text = FileList[i];
                }
                else if (file.EndsWith(".txt"))
                {
                    // Controls stay disabled during the serial exchange. IsReading is false, so
                    // the file's bytes are written and then verified.
                    AllEnabled(false);
                    IsReading = false;
                    try
                    {
                        string text = System.IO.File.ReadAllText(file);
                        if (!WriteAndReadSettings(text, "")) MessageBox.Show("Read Back values did not match.");
                        // The path is stored even when verification fails, as long as nothing
                        // threw. SaveSettingsFile uses it as the default file name.
                        loadedFilePath = FileList[i];
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    AllEnabled(true);
                }
                else if (file.EndsWith(".cmd"))
                {
                    // Both dynamic buttons are named "Custom", so RunScript and
                    // RemoveDynamicButtons find them by that name. Each .cmd drop adds another
                    // pair.
                    Button customButton = new Button();
                    customButton.BackColor = Color.White;
                    customButton.Name = "Custom";
                    customButton.Text = "Start";
                    customButton.Size = new Size(300, 300);
                    customButton.Location = new Point(100, 100);
                    customButton.Click += new EventHandler(OnLaunchClicked);
                    this.Controls.Add(customButton);
                    customButton.BringToFront();

                    Button exit = new Button();
                    exit.BackColor = Color.White;
                    exit.Name = "Custom";
                    exit.Text = "Close";
                    exit.Size = new Size(100, 100);
                    exit.Location = new Point(400, 200);
                    exit.Click += new EventHandler(OnCancelClicked);
                    this.Controls.Add(exit);
                    exit.BringToFront();
                    string[] splitter = { "\r\n" };
                    // The script is split on CRLF only, so a file using bare LF line ends becomes
                    // a single line. Each drop replaces any earlier script.
                    scriptLines = System.IO.File.ReadAllText(file).Split(splitter,StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }
        #endregion
        #region Custom File Functions
        private void RemoveDynamicButtons()
        {
            // Find searches nested controls too, so every "Custom" control, including pairs from
            // earlier drops, is disposed.
            Control[] customs = this.Controls.Find("Custom",true);
            for (int i = 0; i < customs.Length; i++)
            {
                dynamicPanel.Controls.Remove(customs[i]);
                customs[i].Dispose();
            }
        }
        
        private void RunScript()
        {
            Control[] customs = this.Controls.Find("Custom", true);
            int startButtonIndex = 0;

            // Every Start button is disabled. startButtonIndex keeps the last one found, and only
            // that one is re-enabled in finally.
            for (int i = 0; i < customs.Length; i++)
            {
                if (customs[i].Text == "Start")
                {
                    customs[i].Enabled = false;
                    startButtonIndex = i;
                }
            }
            try
            {
                for (int i = 0; i < scriptLines.Length; i++)
                {
                    if (HadError)
                    {
                        break;
                    }
                    
                    HadError = false;

                    // Empty lines were removed when the script was split. A 'B' line needs at
                    // least three characters; a shorter one throws, and the catch ends the script
                    // with the error's message instead of "Complete".
                    switch (scriptLines[i][0])
                    {

                        // A 'B' line selects its action by the third character, so "B G" reads
                        // settings and "B I" shows the image group and loads the image. Any other
                        // third character does nothing.
                        case 'B':
                            switch (scriptLines[i][2])
                            {
                                case 'G':
                                    // Handlers run with null arguments, as if clicked. 'L' opens a
                                    // file dialog and the script waits until the user closes it.
                                    ReadDeviceSettings(null, null);
                                    break;
                                case 'I':
                                    ShowImageGroup(browseButton, null);
                                    LoadImageFile(null, null);
                                    break;
                                case 'C':
                                    OnConnectClicked(null, null);
                                    break;
                                case 'F':
                                    FlashFirmwareFromFile(null, null);
                                    break;
                                case 'S':
                                    RunProgramming(null, null);
                                    break;
                                case 'L':
                                    LoadSettingsFile(null, null);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case 'P':
                            // A 'P' line pauses for the value ParseDelay derives from the whole
                            // line. It sleeps on the UI thread, so the window does not respond
                            // during the pause.
                            Thread.Sleep(Timing.DelayCalculator.ParseDelay(scriptLines[i]));
                            break;
                        default:
                            break;
                    }
                }
                GC.Collect();
                MessageBox.Show("Complete");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // If no Start button exists, customs is empty, customs[0] throws, and that
                // exception is swallowed.
                try
                {
                    customs[startButtonIndex].Enabled = true;
                }
                catch { }
            }
        }
        #endregion
        #region shortcut keys
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // These shortcuts only fire in advanced mode, because ApplyDebugMode attaches this
            // handler and turns on KeyPreview only then.
            if (e.Control)
            {
                if (e.KeyCode == Keys.S) SaveSettingsFile(null, null);
                else if (e.KeyCode == Keys.L) LoadSettingsFile(loadButton, null);
                else if (e.KeyCode == Keys.Q) Form1Close(null, null);
                else if (e.KeyCode == Keys.W) Form1Close(null, null);

            }
        }
        #endregion
        #region debug mode
        public void ApplyDebugMode()
        {
            enableCheckBox.Visible = repeatCheckBox.Visible = debugInfoLabel.Visible = runButton.Visible = ProgramButton.Visible = advancedMode;
            modeLabel.Visible = writePartButton.Visible = statusLabel.Visible = mainMenu.Visible = advancedMode;
            // KeyPreview lets the form see key presses before the focused control does.
            // OnFormKeyDown depends on that.
            KeyPreview = advancedMode;
            sidePanel.Visible = advancedMode;
            
            if (advancedMode)
            {
                // Each call in advanced mode adds one more subscription. The -= below removes one
                // matching subscription per call, because delegates for the same method and target
                // compare equal.
                KeyDown += new KeyEventHandler(OnFormKeyDown);
                dynamicPanel.Location = new Point(5, 30);
            }
            else
            {
                KeyDown -= new KeyEventHandler(OnFormKeyDown);
                dynamicPanel.Location = new Point(5, 10);
            }

            if (HexInputBoxes != null) HexInputBoxes[0].Text = "";
            // The Contains check stops repeated calls from appending " - Debug" again.
            if(advancedMode && !Text.Contains("Debug")) Text = Text + " - Debug"; 
        }
        # endregion
        public void AllEnabled(bool state)
        {
            refreshButton.Enabled = connectButton.Enabled = readButton.Enabled = loadButton.Enabled = saveButton.Enabled = writePartButton.Enabled = PortCombo.Enabled = SpeedCombo.Enabled = state;
            // DoEvents between the groups lets the window repaint while the enable states change.
            System.Windows.Forms.Application.DoEvents();
            sendButton.Enabled = clearButton.Enabled = browseButton.Enabled = uploadButton.Enabled = ProgramButton.Enabled = runButton.Enabled = commandButton.Enabled = resetButton.Enabled = state;
            System.Windows.Forms.Application.DoEvents();
            saveFrameButton.Enabled = state;
            loadMenuItem.Enabled = optionsMenuItem.Enabled = state;
            System.Windows.Forms.Application.DoEvents();

        }
        /// <summary>
        /// With an empty com, the first label other than "-Select Port-" is chosen; otherwise only
        /// an exact label match counts. pos 0 also means nothing matched, so a match at index 0
        /// still triggers the probe. For example, labels ["-Select Port-", "COM3"] give pos 1 with
        /// no probe.
        /// </summary>
        private void SelectPort(string com="")
        {
            int pos = 0;
            if (com == "")
            {
                for (int i = 0; i < portLabels.Length; i++)
                    if (portLabels[i] != "-Select Port-")
                    {
                        pos = i;
                        break;
                    }
            }
            else
            {
                for (int i = 0; i < portLabels.Length; i++)
                    if (portLabels[i] == com)
                    {
                        pos = i;
                        break;
                    }
            }
            // The probe tries each port at 9600 baud until DisplayAnswers returns true. It skips
            // entries ending in '\a' and falls back to index 0 when no port answers.
            if (pos == 0)
            {
                PortTools.PortProbe serial = new PortTools.PortProbe();
                for (int i = 0; i < portNames.Length; i++)
                {
                    try
                    {
                        string status = portStatusFlags[i];
                        if (status[status.Length - 1] == '\a') continue;
                        serial.Open(portNames[i], 9600);
                        if (serial.DisplayAnswers())
                        {
                            pos = i;
                            break;
                        }
                    }
                    catch { }
                    finally
                    {
                        serial.Close();
                    }
                }
            }
            PortCombo.SelectedIndex = pos;
        }
        private void OnPortsRefresh(object sender, EventArgs e)
        {
            // Comparing the joined port names is a cheap change check, so a refresh with the same
            // ports leaves the combo and selection alone.
            string ports = string.Join("", SerialPort.GetPortNames());
            if (lastPortList != ports)
            {
                lastPortList = ports;
                string[] portsList = PortData.PortCatalog.ListPorts();
                int size = portsList.Length;
                portCodes = null;
                portLabels = portNames = portStatusFlags = null;
                portNames = new string[size];
                portLabels = new string[size];
                portCodes = new string[size];

                for (int i = 0; i < size; i++)
                {
                    // Each entry is parsed as label, '#', 8 code characters, one separator, then
                    // the port name up to the first space. For "Dev#ABCDEFGH COM3 x", the label is
                    // "Dev", the code "ABCDEFGH", the rest "COM3 x" and the name "COM3". An entry
                    // with no '#' or no space throws here.
                    portLabels[i] = portsList[i].Substring(0, portsList[i].IndexOf('#'));
                    portCodes[i] = portsList[i].Substring(portLabels[i].Length + 1, 8);
                    portsList[i] = portsList[i].Substring((portLabels[i].Length + 10));
                    portNames[i] = portsList[i].Substring(0, portsList[i].IndexOf(' '));
                }
                // The status flags are the same trimmed strings shown in the combo, so the '\a'
                // test in SelectPort matches the one in OnPortSelectionChanged.
                portStatusFlags = portsList;
                PortCombo.Items.Clear();
                PortCombo.Items.AddRange(portsList);

                if (portsList.Length != 0) SelectPort("");
            }
        }
        private void OnPortSelectionChanged(object sender, EventArgs e)
        {
            if (PortCombo.SelectedIndex > -1)
            {
                string str = PortCombo.SelectedItem.ToString();
                // An entry ending in '\a' sets SkipFirstBank and hides the region selector.
                SkipFirstBank = str[str.Length - 1] == '\a';
                regionLabel.Visible = RegionCombo.Visible = !SkipFirstBank;
                SelectPartForPort(str);
            }
        }
        private void OnSlideTick(object sender, EventArgs e)
        {
            // The groups slide 75 px left once when the image group appears and back once when it
            // hides. panelShifted stops every tick from moving them again.
            if (imageGroup.Visible && panelShifted == false)
            {
                imageGroup.Location = new Point(imageGroup.Location.X - 75, imageGroup.Location.Y);
                // The right group uses imageGroup's Y so both groups stay on one row.
                rightGroupBox.Location = new Point(rightGroupBox.Location.X - 75, imageGroup.Location.Y);
                panelShifted = true;
            }
            else if (!imageGroup.Visible && panelShifted)
            {
                imageGroup.Location = new Point(imageGroup.Location.X + 75, imageGroup.Location.Y);
                rightGroupBox.Location = new Point(rightGroupBox.Location.X + 75, imageGroup.Location.Y);
                panelShifted = false;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect. Any other data leaves the effect unset, so
            // OnFileDrop is not reached for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }
        private void OnLaunchClicked(object sender, EventArgs e)
        {
            RunScript();
        }
        private void OnCancelClicked(object sender, EventArgs e)
        {
            RemoveDynamicButtons();
        }
        private void Form1Close(object sender, EventArgs e)
        {
            Close();
        }
        private void OnConnectClicked(object sender, EventArgs e)
        {
            SelectPort("");
        }
        private void SelectPartForPort(string entry)
        {
            SelectPartByNumber(entry);
        }
        private bool allChecked()
        {
            return ExtraCheck1.Checked && ExtraCheck2.Checked && ExtraCheck3.Checked && ExtraCheck4.Checked && ExtraCheck5.Checked;
        }
        private bool OpenSelectedPort(PortTools.SerialPortLink comPort)
        {
            // The port part is the combo text before its first space, for example "COM3" from
            // "COM3 x". Text without a space throws.
            string portText = PortCombo.Text.Substring(0, PortCombo.Text.IndexOf(' '));
            return comPort.Open(Timing.DelayCalculator.ParseInt(portText), Timing.DelayCalculator.ParseInt(SpeedCombo.Text));
        }
        /// <summary>Sends the hex bytes; mode 1 returns what the display answers within 500 ms.</summary>
        private byte[] SendHexPacket(string hex, int mode)
        {
            // Controls are disabled for the whole exchange. The finally block closes the port and
            // re-enables them even when the write throws, and a failed open returns an empty
            // array.
            PortTools.SerialPortLink comPort = new PortTools.SerialPortLink();
            AllEnabled(false);
            try
            {
                if (!OpenSelectedPort(comPort)) return new byte[0];
                comPort.DiscardBuffers();
                comPort.Write(Timing.DelayCalculator.HexToBytes(hex), false);
                return mode == 1 ? comPort.Read(comPort.WaitForData(1, 500), 0) : new byte[0];
            }
            finally
            {
                comPort.Close();
                AllEnabled(true);
            }
        }
        #region Device settings
        /// <summary>
        /// Writes the settings bytes in text (unless IsReading), then reads the device's settings
        /// into HexInputBoxes. True when reading, or when the bytes read back equal those written.
        /// </summary>
        private bool WriteAndReadSettings(string text, string source)
        {
            // The settings command is followed by the bytes parsed from text, and the device must
            // answer 0xaa as its first byte. The read command then fills the boxes as two-digit
            // hex, so a byte of 10 shows as "0A". Any exception gives false.
            PortTools.SerialPortLink comPort = new PortTools.SerialPortLink();
            try
            {
                if (!OpenSelectedPort(comPort)) return false;
                comPort.DiscardBuffers();
                byte[] written = Timing.DelayCalculator.HexToBytes(text);
                if (!IsReading)
                {
                    comPort.Write(PortTools.CommandBytes.WriteSettingsCommand.Concat(written).ToArray(), false);
                    if (comPort.Read(1, 500)[0] != 0xaa) return false;
                }
                comPort.Write(PortTools.CommandBytes.ReadSettingsCommand, false);
                byte[] read = comPort.Read(HexInputBoxes.Length, 500);
                for (int i = 0; i < read.Length; i++) HexInputBoxes[i].Text = read[i].ToString("X2");
                // SequenceEqual also compares lengths, so a short read fails the check. A short
                // read also updates only the boxes it reached.
                return IsReading || read.SequenceEqual(written);
            }
            catch
            {
                return false;
            }
            finally
            {
                comPort.Close();
            }
        }
        private void ReadDeviceSettings(object sender, EventArgs e)
        {
            // IsReading is reset afterwards so later callers default to write-and-verify. The
            // result is ignored, and the boxes show whatever bytes arrived.
            IsReading = true;
            WriteAndReadSettings("", "");
            IsReading = false;
        }
        private void RunProgramming(object sender, EventArgs e)
        {
            AllEnabled(false);
            IsReading = false;
            if (!WriteAndReadSettings(SettingsText(), "")) MessageBox.Show("Read Back values did not match.");
            AllEnabled(true);
        }
        private string SettingsText()
        {
            // The boxes are joined with single spaces, such as "01 A0 FF", which is the
            // whitespace-separated form LoadSettingsFile splits.
            return string.Join(" ", HexInputBoxes.Select(box => box.Text));
        }
        private void LoadSettingsFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "*.txt|*.txt";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // A null separator splits on any whitespace. Values beyond the box count are ignored,
            // and if there are fewer values, the remaining boxes keep their text.
            string[] values = File.ReadAllText(dialog.FileName).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < HexInputBoxes.Length && i < values.Length; i++) HexInputBoxes[i].Text = values[i];
            loadedFilePath = dialog.FileName;
        }
        private void SaveSettingsFile(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "*.txt|*.txt";
            // The save dialog starts at the last loaded or dropped settings file, when there is
            // one.
            if (loadedFilePath != null)
            {
                dialog.InitialDirectory = Path.GetDirectoryName(loadedFilePath);
                dialog.FileName = Path.GetFileName(loadedFilePath);
            }
            // Box text is written as typed, without parsing, so invalid hex is saved unchanged.
            if (dialog.ShowDialog() == DialogResult.OK) File.WriteAllText(dialog.FileName, SettingsText());
        }
        #endregion
        #region Image
        private void ShowImageGroup(object sender, EventArgs e)
        {
            imageGroup.Visible = true;
        }
        /// <summary>
        /// Loads the image named in filePathTextBox as one byte a pixel, 0x00 dark else 0xff, rows
        /// at least 320 apart. A path that does not load changes nothing.
        /// </summary>
        private void LoadImageFile(object sender, EventArgs e)
        {
            Bitmap image;
            try
            {
                image = new Bitmap(filePathTextBox.Text);
            }
            catch
            {
                return;
            }
            using (image)
            {
                // The stride is never below winWidth, so a narrow image is padded with white
                // columns on the right.
                int stride = Math.Max(winWidth, image.Width);
                imgLoadBytes = Enumerable.Repeat((byte)0xff, stride * image.Height).ToArray();
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5f) imgLoadBytes[y * stride + x] = 0x00;
                imageWidth = image.Width;
                rowLimit = image.Height;
                // The scroll ranges cover the overhang past the window. For example, with winWidth
                // 320 a 500 by 40 image gives an X maximum of 180 and a Y maximum of 8, while
                // smaller images give 0.
                OffsetXScroll.Maximum = stride - winWidth;
                OffsetYScroll.Maximum = Math.Max(0, image.Height - 32);
            }
            // This runs after the using block, so the Bitmap is already disposed. Only
            // imgLoadBytes and the size fields carry the image forward.
            CenterScrollAndRefresh(null, null);
        }
        #endregion
    }
}
