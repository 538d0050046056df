/*
 * Handles the form's display-device tools: a thresholded 320-pixel-wide preview of a loaded image,
 * packing that window into a 1280-byte one-bit bitmap and sending it over serial, saving preview
 * frames as BMP files, writing five part-number fields, a hex/text packet console with optional
 * repeat, and firmware flashing in 256-byte blocks. pixelBuffer is shared state:
 * RenderThresholdPreview fills it and PackBitmapToBuffer reads it, so an upload sends the window
 * that was last rendered. UploadImage, SendConfigOverSerial and FlashFirmwareFromFile each create
 * their own SerialPortLink, take the port number from the text before the first space in
 * PortCombo, and close the link in a finally block. In the config and flash exchanges the device
 * answers each step with one byte, and 0xaa means accepted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Threading;
using PortTools;
using Timing;

namespace VFD_Setup
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// winWidth is the window and packed-image width in pixels; lastRowStart = 31 * 320 is
        /// where the 32nd row starts in pixelBuffer; packedSize = 320 * 32 / 8 is the byte count of
        /// the one-bit image.
        /// </summary>
        const int winWidth = 320, lastRowStart = 9920, packedSize = 1280;

        /// <summary>
        /// Source bytes equal to darkValue become black (0x00) and all other bytes become white
        /// (0xff). Rows are written back to back, 320 pixels each, with no padding. src is not
        /// reset per row, and filling stops once src reaches pixelBuffer.Length.
        /// </summary>
        void RenderThresholdPreview(object sender, ScrollEventArgs e)
        {
            int winstart_x = OffsetXScroll.Value, winstart_y = OffsetYScroll.Value;
            System.Drawing.Imaging.BitmapData bitmapData = previewBitmap.LockBits(new Rectangle(0, 0, previewBitmap.Width, previewBitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            // Unchecked, source value 0x00 maps to black; checked, 0xff does, which inverts the
            // preview.
            int darkValue = invertCheckBox.Checked ? 0xff : 0x00;
            int x, y, src;
            // Filling with white first leaves any part of the window beyond rowLimit white.
            for (x = 0; x < pixelBuffer.Length; x++) pixelBuffer[x] = 0xff;
            // The row stride into imgLoadBytes is imageWidth, but never less than 320.
            int rawWidth = imageWidth < winWidth ? winWidth : imageWidth;
            for (y = winstart_y, src = 0; y < rowLimit; y++)
            {
                // Example: with rawWidth 640 and y = 3, yy = 1920, so x = 100 reads
                // imgLoadBytes[2020].
                int yy = y * rawWidth;
                for (x = winstart_x; x < winstart_x + winWidth && src < pixelBuffer.Length; x++, src++)
                    pixelBuffer[src] = (byte) (imgLoadBytes[yy + x] == darkValue ? 0x00 : 0xff);
            }

            // The whole buffer goes into the locked bitmap as one contiguous copy, and the bitmap
            // is unlocked before it is assigned to previewBox.
            System.Runtime.InteropServices.Marshal.Copy(pixelBuffer, 0, bitmapData.Scan0, pixelBuffer.Length);
            previewBitmap.UnlockBits(bitmapData);
            previewBox.Image = previewBitmap;
            GC.Collect();
        }
        
        /// <summary>
        /// Packs the 320 x 32 window column by column, and each column fills four consecutive
        /// bytes. A column is read from its bottom pixel (lastRowStart + j) up to row 0. The first
        /// pixel of each byte goes into bit 0x80, and only black pixels (0x00) set a bit. Example:
        /// column 0's row 31 sets bit 0x80 of packedBitmap[0], row 24 sets bit 0x01, and row 23
        /// sets bit 0x80 of packedBitmap[1].
        /// </summary>
        private void PackBitmapToBuffer()
        {
            byte[] mask = new byte[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
            // Bits are only ever ORed in, so the buffer must start cleared.
            for (int i = 0; i < packedBitmap.Length; i++) packedBitmap[i] = 0x00;
            int j = 0;
            // maskpos carries over between columns, but 32 pixels make a whole number of bytes, so
            // column j always starts at byte 4 * j.
            for (int dest = 0, maskpos = 7; dest < packedSize; j++)
            {
                for (int src = lastRowStart + j; src >= 0; src -= winWidth, maskpos--)
                {
                    if (maskpos < 0)
                    {
                        maskpos = 7;
                        dest++;
                        // After column 319 dest is 1279. Column 320's first step raises it to 1280
                        // and breaks here before pixelBuffer is read, which also ends the outer
                        // loop.
                        if (dest == packedSize) break;
                    }
                    if (pixelBuffer[src] == 0x00) packedBitmap[dest] |= mask[maskpos];
                }
            }
        }
        /// <summary>
        /// The check matters because LoadPresetIntoFields reads cmPartsOrder.SelectedItem.
        /// </summary>
        void HandleDeviceSelected(object sender, EventArgs e)
        {
            if (cmPartsOrder.SelectedIndex > -1)
            {
                LoadPresetIntoFields(null, null);
            }
        }
        void CenterScrollAndRefresh(object sender, EventArgs e)
        {
            // Moves the view to the vertical middle and redraws; e.g. a Maximum of 200 sets the
            // offset to 100.
            OffsetYScroll.Value = OffsetYScroll.Maximum/2;
            RenderThresholdPreview(null, null);
        }

        void OnInvertChanged(object sender, EventArgs e)
        {
            // Redraws so the preview uses the new darkValue.
            RenderThresholdPreview(null,null);
        }

        /// <summary>
        /// Sends the packed bitmap framed by a fixed hex prefix and suffix from the string table.
        /// If the port does not open, nothing is sent and no message is shown.
        /// </summary>
        private void UploadImage(object sender, EventArgs e)
        {
            // Packing first makes the upload match the last rendered preview.
            PackBitmapToBuffer();
            SerialPortLink comPort = new SerialPortLink();
            string portText = PortCombo.Text.Substring(0, PortCombo.Text.IndexOf(' '));
            if (!comPort.Open(DelayCalculator.ParseInt(portText), DelayCalculator.ParseInt(SpeedCombo.Text))) return;
            try
            {
                // Clears pending data so that no stale bytes remain before the frame.
                comPort.DiscardBuffers();
                comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(22572)), false);
                comPort.Write(packedBitmap, false);
                comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(22592)), false);
            }
            finally
            {
                comPort.Close();
            }
        }

        /// <summary>
        /// Saves the preview into the first slot in savedFlags that is still free. The name is a
        /// fixed prefix plus the slot index padded to six digits, so slot 7 ends in 000007. At most
        /// one frame is saved per call, and none once every slot is taken.
        /// </summary>
        void SaveCapturedFrame(object sender, EventArgs e)
        {
            if (previewBitmap != null)
            {
                // The output directory is created on demand.
                if (!System.IO.Directory.Exists(StringTable.StringTable.Get(22600))) System.IO.Directory.CreateDirectory(StringTable.StringTable.Get(22600));
                for (int i = 0; i < savedFlags.Length; i++)
                    if (!savedFlags[i])
                    {
                        string frameName = StringTable.StringTable.Get(22634) + i.ToString().PadLeft(6, '0');
                        previewBitmap.Save(StringTable.StringTable.Get(22654) + frameName + StringTable.StringTable.Get(22690), System.Drawing.Imaging.ImageFormat.Bmp);
                        savedFlags[i] = true;
                        savedFramesList.Items.Add(frameName);
                        break;
                    }
            }
        }
		
        void cbSequence_CheckedChanged(object sender, EventArgs e)
        {
        }

        void OnTimerTickNoOp(object sender, EventArgs e)
        {
        }
        void OnStatusChangedNoOp(object sender, EventArgs e)
        {
        }
		
        /// <summary>
        /// Builds five fields, each followed by the separator string. An unchecked field
        /// contributes an empty part, so it keeps its position and SendConfigOverSerial skips it.
        /// Fields 3 to 5 are sent whole. Controls stay disabled while the send runs.
        /// </summary>
        void WritePartFields(object sender, EventArgs e)
        {
            TextBox[] pnsTextBox = new TextBox[]{ConfigBox1, ConfigBox2, ConfigBox3, ConfigBox4, ConfigBox5};
            CheckBox[] pnsCheckBox = new CheckBox[]{ExtraCheck1, ExtraCheck2, ExtraCheck3, ExtraCheck4, ExtraCheck5};

            AllEnabled(false);
            string pns = "";
            // Only the last four characters are sent; a shorter text is sent whole.
            pns += (ExtraCheck1.Checked ? ConfigBox1.Text.Substring(Math.Max(0, ConfigBox1.Text.Length - 4)) : "") + StringTable.StringTable.Get(22702);
            pns += (ExtraCheck2.Checked ? ConfigBox2.Text.Substring(Math.Max(0, ConfigBox2.Text.Length - 4)) : "") + StringTable.StringTable.Get(22702);
            for (int i = 2; i < pnsCheckBox.Length; i++)
            {
                if (pnsCheckBox[i].Checked) pns += pnsTextBox[i].Text;
                pns += StringTable.StringTable.Get(22702);
            }
            // The failure message appears only when the send fails and allChecked() is also true.
            if (!SendConfigOverSerial(pns) && allChecked()) System.Windows.Forms.MessageBox.Show(StringTable.StringTable.Get(22712));
            AllEnabled(true);
        }

        /// <summary>
        /// Fields 1, 2 and 5 get fixed values, and field 4 gets the part text. Field 3 gets a fixed
        /// prefix plus one of two suffixes, chosen by whether the part name contains a given
        /// string.
        /// </summary>
        void LoadPresetIntoFields(object sender, EventArgs e)
        {
            string part = cmPartsOrder.SelectedItem.ToString();
            ConfigBox1.Text = StringTable.StringTable.Get(19596);
            ConfigBox2.Text = StringTable.StringTable.Get(22780);
            ConfigBox3.Text = StringTable.StringTable.Get(22800) + (part.Contains(StringTable.StringTable.Get(19636)) ? StringTable.StringTable.Get(22834) : StringTable.StringTable.Get(22824));
            ConfigBox4.Text = part;
            ConfigBox5.Text = StringTable.StringTable.Get(22844);
        }
        /// <summary>
        /// For each non-empty field it writes the field's command, the field's ASCII text and a
        /// shared terminator, then requires a 0xaa reply; any other byte throws. It returns true
        /// only after every field is accepted and the closing command is written. A port that will
        /// not open, a wrong reply or any exception gives false, and the port is closed in every
        /// case.
        /// </summary>
        private bool SendConfigOverSerial(string pns)
        {
            // Position i here matches the i-th field of pns.
            byte[][] fieldCommands = new byte[][] { CommandBytes.Field1Command, CommandBytes.Field2Command, CommandBytes.Field3Command, CommandBytes.Field4Command, CommandBytes.Field5Command };
            SerialPortLink comPort = new SerialPortLink();
            try
            {
                string[] chPns = new string[]{ StringTable.StringTable.Get(22702) };
                // Five fields each end in a separator, so Split yields six parts with an empty
                // last one; that part is skipped, so fieldCommands is only indexed 0 to 4.
                string[] arrPns = pns.Split(chPns, StringSplitOptions.None);
                string portText = PortCombo.Text.Substring(0, PortCombo.Text.IndexOf(' '));
                if (!comPort.Open(DelayCalculator.ParseInt(portText), DelayCalculator.ParseInt(SpeedCombo.Text))) return false;
                comPort.DiscardBuffers();
                if (arrPns[0] != "")
                {
                    comPort.Write(fieldCommands[0], false);
                    comPort.Write(Encoding.ASCII.GetBytes(arrPns[0]), false);
                    comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(718)), false);
                    // Waits up to 1000 ms for one reply byte, then reads it with a 500 ms timeout.
                    comPort.WaitForData(1, 1000);
                    if (!(comPort.Read(1, 500)[0] == 0xaa)) throw new Exception(StringTable.StringTable.Get(522));
                }
                if (arrPns[1] != "")
                {
                    comPort.Write(fieldCommands[1], false);
                    comPort.Write(Encoding.ASCII.GetBytes(arrPns[1]), false);
                    comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(718)), false);
                    comPort.WaitForData(1, 1000);
                    if (!(comPort.Read(1, 500)[0] == 0xaa)) throw new Exception(StringTable.StringTable.Get(522));
                };
                for (int i = 2; i < arrPns.Length; i++)
                {
                    if (arrPns[i] != "")
                    {
                        comPort.Write(fieldCommands[i], false);
                        comPort.Write(Encoding.ASCII.GetBytes(arrPns[i]), false);
                        comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(718)), false);
                        comPort.WaitForData(1, 1000);
                        if (!(comPort.Read(1, 500)[0] == 0xaa)) throw new Exception(StringTable.StringTable.Get(522));
                    }
                };
                // The closing command is written only after every field has been accepted, and no
                // reply to it is read.
                comPort.Write(DelayCalculator.HexToBytes(StringTable.StringTable.Get(22886)), false);
                return true;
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

        /// <summary>
        /// Leaves the selection alone for empty input or the current entry. Lookup tries
        /// FindPartNumber, then MatchPartNumber on the input, then MatchPartNumber on PortCombo's
        /// selected item text. If all of them return "", or the result is already selected, nothing
        /// changes.
        /// </summary>
        private void SelectPartByNumber(string partNumber)
        {
            string pnExisting = cmPartsOrder.SelectedItem.ToString();
            if (partNumber == "" || partNumber == pnExisting) return;
            string pn = DelayCalculator.FindPartNumber(partNumber);
            pn = pn == "" ? DelayCalculator.MatchPartNumber(partNumber) : pn;
            pn = pn == "" ? DelayCalculator.MatchPartNumber(PortCombo.SelectedItem.ToString()) : pn;
            if (pn == pnExisting) return;
            if (pn != "") partNumber = pn; else return;
            // The first partNumbers entry contained in the resolved number wins, so the array's
            // order decides between overlapping entries.
            for (int i = 0; i < partNumbers.Length; i++)
                if (partNumber.Contains(partNumbers[i]))
                {
                    cmPartsOrder.SelectedIndex = i;
                    return;
                }
        }
        void ClearRepeatCheck(object sender, EventArgs e)
        {
            // This is the do-while condition in ConvertAndAppendOutput, so a repeat stops after
            // its current pass.
            loopCheckBox.Checked = false;
        }
        void SyncCodePageVisibility(object sender, EventArgs e)
        {
            // The code page only matters in text mode.
            codePageTextBox.Visible = textModeCheckBox.Checked;
        }
		
        void SyncRepeatControlsVisibility(object sender, EventArgs e)
        {
            // The delay is only used while repeat is on.
            repeatDelayTextBox.Visible = loopCheckBox.Checked;
            repeatDelayLabel.Visible = loopCheckBox.Checked;
        }

        /// <summary>
        /// Sends the input box as one packet and logs it to rtbOut, repeating while loopCheckBox
        /// stays checked. In hex mode the input is cleaned, rewritten in place and sent with
        /// SendHexPacket(..., 1), and any reply is logged as hex and as text. In text mode the
        /// input is encoded with the chosen code page and sent with mode 0, and no reply is logged.
        /// Exceptions are swallowed, so the loop goes on.
        /// </summary>
        void ConvertAndAppendOutput(object sender, EventArgs e)
        {
            do
            {
                try
                {
                    string hexText;
                    if (!textModeCheckBox.Checked)
                    {
                        // Uppercases the input and removes three fixed strings before the
                        // character filter runs.
                        hexText = inputTextBox.Text.ToUpper().Replace(StringTable.StringTable.Get(22914), "").Replace(StringTable.StringTable.Get(464), "").Replace(StringTable.StringTable.Get(450), "");
                        // Removes every character that is neither a hex digit nor a space. The i--
                        // rechecks the same position, so consecutive invalid characters all go;
                        // e.g. "1GG2" becomes "12".
                        for (int i = 0; i < hexText.Length; i++)
                            if (!Uri.IsHexDigit(hexText[i]) && hexText[i] != ' ')
                            {
                                hexText = hexText.Substring(0, i) + hexText.Substring(i + 1);
                                i--;
                            }
                        // Fewer than two characters cannot form a byte. The cleaned text is put
                        // back, and break leaves the do-while, which also ends a repeat.
                        if (hexText.Length < 2)
                        {
                            inputTextBox.Text = hexText;
                            break;
                        }
                        byte[] packet = DelayCalculator.HexToBytes(hexText);
                        // Rewrites the input in BitConverter's format, with one string-table value
                        // replaced by another, so the log and SendHexPacket get normalized hex.
                        inputTextBox.Text = BitConverter.ToString(packet).Replace(StringTable.StringTable.Get(470), StringTable.StringTable.Get(450));
                        rtbOut.AppendText(StringTable.StringTable.Get(22922) + inputTextBox.Text + StringTable.StringTable.Get(318));
                        rtbOut.AppendText(StringTable.StringTable.Get(22940) + Encoding.ASCII.GetString(packet) + StringTable.StringTable.Get(318));
                        byte[] reply = SendHexPacket(inputTextBox.Text, 1);
                        if (reply.Length > 0)
                        {
                            rtbOut.AppendText(StringTable.StringTable.Get(22960));
                            string replyHex = BitConverter.ToString(reply).Replace(StringTable.StringTable.Get(470), StringTable.StringTable.Get(450));
                            rtbOut.AppendText(StringTable.StringTable.Get(22970) + replyHex + StringTable.StringTable.Get(318));
                            string replyText = "";
                            // Bytes above 32 are decoded as ASCII, where bytes above 127 become
                            // '?'. Control bytes and space become a placeholder string.
                            for (int i = 0; i < reply.Length; i++)
                                replyText += reply[i] > 32 ? Encoding.ASCII.GetString(reply, i, 1) : StringTable.StringTable.Get(22990);
                            rtbOut.AppendText(StringTable.StringTable.Get(22940) + replyText + StringTable.StringTable.Get(318));
                        }
                        rtbOut.AppendText(StringTable.StringTable.Get(22996));
                    }
                    else
                    {
                        int codePage = DelayCalculator.ParseInt(codePageTextBox.Text);
                        try
                        {
                            // A parsed value of 0, or any code page that GetEncoding rejects,
                            // falls back to 437.
                            if (codePage == 0) codePage = 437;
                            Encoding.GetEncoding(codePage);
                        }
                        catch
                        {
                            codePage = 437;
                        }
                        Encoding encoding = Encoding.GetEncoding(codePage);
                        hexText = BitConverter.ToString(encoding.GetBytes(inputTextBox.Text)).Replace(StringTable.StringTable.Get(470), StringTable.StringTable.Get(450));
                        rtbOut.AppendText(StringTable.StringTable.Get(22922) + hexText + StringTable.StringTable.Get(318));
                        rtbOut.AppendText(StringTable.StringTable.Get(22940) + inputTextBox.Text + StringTable.StringTable.Get(318));
                        SendHexPacket(hexText, 0);
                        rtbOut.AppendText(StringTable.StringTable.Get(22996));
                    }
                    // The delay is inside the try, so a pass that throws moves on to the next pass
                    // without waiting.
                    if (loopCheckBox.Checked) Thread.Sleep(DelayCalculator.ParseInt(repeatDelayTextBox.Text));
                }
                catch
                {
                }
            } while (loopCheckBox.Checked);
        }

        void ClearLogOutput(object sender, EventArgs e)
        {
            rtbOut.Text = "";
        }

        void OnInputKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter sends only while sendButton is enabled; setting Handled stops the key's
            // default processing.
            if (e.KeyCode == Keys.Enter && sendButton.Enabled)
            {
                ConvertAndAppendOutput(null, null);
                e.Handled = true;
            }
        }
		
        void SelectAllInput(object sender, EventArgs e)
        {
            inputTextBox.SelectAll();
        }
        /// <summary>
        /// Sends a fixed hex command through the normal hex path and then restores the user's input
        /// and text-mode flag. Hex mode has to be forced because ConvertAndAppendOutput picks its
        /// path from textModeCheckBox.
        /// </summary>
        private void RunSecondaryCommand(object sender, System.EventArgs e)
        {
            bool isAscii = textModeCheckBox.Checked;
            string pck = inputTextBox.Text;
            inputTextBox.Text = StringTable.StringTable.Get(21996);
            textModeCheckBox.Checked = false;
            ConvertAndAppendOutput(null, null);
            textModeCheckBox.Checked = isAscii;
            inputTextBox.Text = pck;
        }
        /// <summary>
        /// Uses the same save, send and restore steps as RunSecondaryCommand, with a different
        /// fixed command.
        /// </summary>
        private void RunResetCommand(object sender, EventArgs e)
        {
            bool isAscii = textModeCheckBox.Checked;
            string pck = inputTextBox.Text;
            inputTextBox.Text = StringTable.StringTable.Get(536);
            textModeCheckBox.Checked = false;
            ConvertAndAppendOutput(null, null);
            textModeCheckBox.Checked = isAscii;
            inputTextBox.Text = pck;
        }
        /// <summary>
        /// The port is opened at the configured speed, closed, and reopened at 115200. A start
        /// command is then sent, and its last byte counts 512-byte pages. The device must answer
        /// 0xaa within 5 seconds. The finally block resets the progress UI, re-enables the controls
        /// and shows the failure message when flashFailed is set.
        /// </summary>
        void FlashFirmwareFromFile(object sender, EventArgs e)
        {
            bool flashFailed = false;
            byte[] bytes = null;
            SerialPortLink flashPort = new SerialPortLink();

            try
            {
                AllEnabled(false);
                string[] firmwarePath = new string[] { "", "", "", "", "" };
                bool firmwareFolderExists = System.IO.Directory.Exists(Application.StartupPath + StringTable.StringTable.Get(20690));
                // The dialog is skipped, and the bundled image used, only when enableCheckBox is
                // checked or the firmware folder is missing, and the startup folder also has no
                // files matching the pattern. Cancelling the dialog returns.
                if (!((enableCheckBox.Checked || !firmwareFolderExists) && System.IO.Directory.GetFiles(Application.StartupPath, StringTable.StringTable.Get(20712)).Length <= 0))
                {
                    OpenFileDialog dlgOpen = new OpenFileDialog();
                    dlgOpen.InitialDirectory = Application.StartupPath + (firmwareFolderExists ? StringTable.StringTable.Get(20690) : "");
                    dlgOpen.Filter = StringTable.StringTable.Get(20732);
                    dlgOpen.Title = StringTable.StringTable.Get(20782);
                    dlgOpen.ShowDialog();
                    if (dlgOpen.FileName != "")
                    {
                        firmwarePath[0] = dlgOpen.FileName;
                        string path = dlgOpen.FileName.Substring(0, dlgOpen.FileName.LastIndexOf(dlgOpen.SafeFileName));
                        System.IO.Directory.GetFiles(path, StringTable.StringTable.Get(20712));
                    }
                    else return;

                }
                double percentage = 0;
                // The defaults are 0x6c (108) blocks for a file and 0x3e (62) for the bundled
                // image. For a file, blockCount is recomputed below from the file's content.
                int firmwareBlocks = firmwarePath[0] != "" ? 0x006c : 0x003e;
                // Unchecked, the maximum adds 0x300 steps; e.g. 0x300 + 0x3e = 830 for the bundled
                // image.
                flashProgressBar.Maximum = repeatCheckBox.Checked ? firmwareBlocks : 0x300 + firmwareBlocks;
                flashProgressBar.Value = flashProgressBar.Minimum = 0;
                flashStatusLabel.Text = StringTable.StringTable.Get(20116);
                string portText = PortCombo.Text.Substring(0, PortCombo.Text.IndexOf(' '));
                // DoEvents lets the status text paint before the blocking serial work starts.
                Application.DoEvents();
                int blockCount = firmwareBlocks;
                byte[] blockCommand = new byte[] { 0x1D, 0x49, 0xE0, 0x00 };
                statusMessage = StringTable.StringTable.Get(20858);
                // The bundled image must hold at least blockCount * 256 bytes, since blocks are
                // written by index without a length check.
                bytes = firmwarePath[0] != "" ? System.IO.File.ReadAllBytes(firmwarePath[0]) : VFD_Setup.Properties.Resources.BundledFirmware();
                flashPort.Open(DelayCalculator.ParseInt(portText), DelayCalculator.ParseInt(SpeedCombo.Text));
                flashPort.Close();
                flashPort.Open(DelayCalculator.ParseInt(portText), 115200);
                flashPort.Write(blockCommand, false);
                if (firmwarePath[0] != "")
                {
                    blockCount = 0;
                    // fileBlocks rounds down, so a trailing partial block is neither tested nor
                    // sent.
                    int fileBlocks = bytes.Length / 256, blockHasData = 0;
                    for (int b = 0; b < fileBlocks; b += 2)
                    {
                        blockHasData = 0;
                        // Only the first block of each pair is tested for data; counting stops at
                        // the first all-zero one. Example: 2048 bytes with data in blocks 0 and 2
                        // but not 4 gives blockCount = 4.
                        for (int i = 0; i < 256; i++) if (bytes[b * 256 + i] != 0x00)
                            {
                                blockHasData = 1; break;
                            }
                        if (blockHasData != 0) blockCount += 2;
                        else break;
                    }
                }
                // The device's first reply is read only after the block count has been worked out.
                if (flashPort.Read(1, 5000)[0] != 0xaa)
                {
                    flashFailed = true;
                    return;
                }
                byte status = 0x00;
                for (int block = 0; block < blockCount; block++)
                {
                    // Blocks 2, 4, 6 and so on each start a new page. blockCommand[3] is
                    // incremented and resent, so block 2 sends 1 and block 4 sends 2. A 0xbb reply
                    // ends the transfer, and any byte other than 0xaa marks failure.
                    if (block != 0 && block % 2 == 0)
                    {
                        blockCommand[3]++;
                        flashPort.Write(blockCommand, false);
                        status = flashPort.Read(1, 1000)[0];
                        if (status == 0xbb) break;
                        else if (status != 0xaa)
                        {
                            flashFailed = true;
                            break;
                        }
                    }
                    
                    flashPort.WriteBlock(bytes, 256 * block, 256);
                    status = flashPort.Read(1, 1000)[0];
                    // 0xbb from the device ends the transfer early without a message; any byte
                    // other than 0xaa or 0xbb ends it and sets flashFailed, which shows the message in
                    // the finally block.
                    if (status == 0xbb)
                        break;
                    else if (status != 0xaa)
                    {
                        flashFailed = true;
                        break;
                    }
                    flashProgressBar.Value += 1;
                    // The percentage uses integer division; e.g. a value of 31 out of a maximum of
                    // 62 gives 50.
                    percentage = flashProgressBar.Value * 100 / flashProgressBar.Maximum;
                    flashStatusLabel.Text = StringTable.StringTable.Get(21088) + percentage.ToString() + StringTable.StringTable.Get(21126) + statusMessage;
                    Application.DoEvents();
                }
                flashPort.Close();
                Thread.Sleep(200);
                bytes = null;
                GC.Collect();
                Application.DoEvents();
            }
            finally
            {
                // This runs on every exit, including a cancelled dialog and a missing first 0xaa.
                bytes = null;
                GC.Collect();
                flashPort.Close();
                flashProgressBar.Value = 0;
                flashStatusLabel.Text = StringTable.StringTable.Get(20670);
                statusMessage = "";
                AllEnabled(true);
                Application.DoEvents();
                if (flashFailed) System.Windows.Forms.MessageBox.Show(StringTable.StringTable.Get(21132));
            }
        }
        
    }
}
