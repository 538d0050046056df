namespace VFD_Setup
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.portsTimer = new System.Windows.Forms.Timer(this.components);
            this.slideTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dynamicPanel = new System.Windows.Forms.Panel();
            this.PortCombo = new System.Windows.Forms.ComboBox();
            this.SpeedCombo = new System.Windows.Forms.ComboBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.connectButton = new System.Windows.Forms.Button();
            this.regionLabel = new System.Windows.Forms.Label();
            this.RegionCombo = new System.Windows.Forms.ComboBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.settingsGroup = new System.Windows.Forms.GroupBox();
            this.hexBox0 = new System.Windows.Forms.TextBox();
            this.hexBox1 = new System.Windows.Forms.TextBox();
            this.hexBox2 = new System.Windows.Forms.TextBox();
            this.hexBox3 = new System.Windows.Forms.TextBox();
            this.hexBox4 = new System.Windows.Forms.TextBox();
            this.hexBox5 = new System.Windows.Forms.TextBox();
            this.hexBox6 = new System.Windows.Forms.TextBox();
            this.hexBox7 = new System.Windows.Forms.TextBox();
            this.readButton = new System.Windows.Forms.Button();
            this.ProgramButton = new System.Windows.Forms.Button();
            this.loadButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.terminalGroup = new System.Windows.Forms.GroupBox();
            this.inputTextBox = new System.Windows.Forms.TextBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.clearButton = new System.Windows.Forms.Button();
            this.textModeCheckBox = new System.Windows.Forms.CheckBox();
            this.codePageTextBox = new System.Windows.Forms.TextBox();
            this.loopCheckBox = new System.Windows.Forms.CheckBox();
            this.repeatDelayLabel = new System.Windows.Forms.Label();
            this.repeatDelayTextBox = new System.Windows.Forms.TextBox();
            this.rtbOut = new System.Windows.Forms.RichTextBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.commandButton = new System.Windows.Forms.Button();
            this.imageGroup = new System.Windows.Forms.GroupBox();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.OffsetXScroll = new System.Windows.Forms.HScrollBar();
            this.OffsetYScroll = new System.Windows.Forms.HScrollBar();
            this.invertCheckBox = new System.Windows.Forms.CheckBox();
            this.uploadButton = new System.Windows.Forms.Button();
            this.saveFrameButton = new System.Windows.Forms.Button();
            this.savedFramesList = new System.Windows.Forms.ListBox();
            this.rightGroupBox = new System.Windows.Forms.GroupBox();
            this.cmPartsOrder = new System.Windows.Forms.ComboBox();
            this.ConfigBox1 = new System.Windows.Forms.TextBox();
            this.ConfigBox2 = new System.Windows.Forms.TextBox();
            this.ConfigBox3 = new System.Windows.Forms.TextBox();
            this.ConfigBox4 = new System.Windows.Forms.TextBox();
            this.ConfigBox5 = new System.Windows.Forms.TextBox();
            this.ExtraCheck1 = new System.Windows.Forms.CheckBox();
            this.ExtraCheck2 = new System.Windows.Forms.CheckBox();
            this.ExtraCheck3 = new System.Windows.Forms.CheckBox();
            this.ExtraCheck4 = new System.Windows.Forms.CheckBox();
            this.ExtraCheck5 = new System.Windows.Forms.CheckBox();
            this.writePartButton = new System.Windows.Forms.Button();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.repeatCheckBox = new System.Windows.Forms.CheckBox();
            this.runButton = new System.Windows.Forms.Button();
            this.flashProgressBar = new System.Windows.Forms.ProgressBar();
            this.flashStatusLabel = new System.Windows.Forms.Label();
            this.modeLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.debugInfoLabel = new System.Windows.Forms.Label();
            this.mainMenu.SuspendLayout();
            this.dynamicPanel.SuspendLayout();
            this.settingsGroup.SuspendLayout();
            this.terminalGroup.SuspendLayout();
            this.imageGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.rightGroupBox.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // portsTimer
            // 
            this.portsTimer.Enabled = true;
            this.portsTimer.Interval = 2000;
            this.portsTimer.Tick += new System.EventHandler(this.OnPortsRefresh);
            // 
            // slideTimer
            // 
            this.slideTimer.Enabled = true;
            this.slideTimer.Interval = 100;
            this.slideTimer.Tick += new System.EventHandler(this.OnSlideTick);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.optionsMenuItem });
            this.mainMenu.Name = "mainMenu";
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.loadMenuItem });
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Text = "Options";
            // 
            // loadMenuItem
            // 
            this.loadMenuItem.Name = "loadMenuItem";
            this.loadMenuItem.Text = "Load";
            this.loadMenuItem.Click += new System.EventHandler(this.LoadSettingsFile);
            // 
            // dynamicPanel
            // 
            this.dynamicPanel.Controls.Add(this.PortCombo);
            this.dynamicPanel.Controls.Add(this.SpeedCombo);
            this.dynamicPanel.Controls.Add(this.refreshButton);
            this.dynamicPanel.Controls.Add(this.connectButton);
            this.dynamicPanel.Controls.Add(this.regionLabel);
            this.dynamicPanel.Controls.Add(this.RegionCombo);
            this.dynamicPanel.Controls.Add(this.browseButton);
            this.dynamicPanel.Controls.Add(this.settingsGroup);
            this.dynamicPanel.Controls.Add(this.terminalGroup);
            this.dynamicPanel.Controls.Add(this.imageGroup);
            this.dynamicPanel.Controls.Add(this.rightGroupBox);
            this.dynamicPanel.Location = new System.Drawing.Point(5, 10);
            this.dynamicPanel.Name = "dynamicPanel";
            this.dynamicPanel.Size = new System.Drawing.Size(1090, 470);
            // 
            // PortCombo
            // 
            this.PortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortCombo.Location = new System.Drawing.Point(5, 5);
            this.PortCombo.Name = "PortCombo";
            this.PortCombo.Size = new System.Drawing.Size(180, 21);
            this.PortCombo.SelectedIndexChanged += new System.EventHandler(this.OnPortSelectionChanged);
            // 
            // SpeedCombo
            // 
            this.SpeedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpeedCombo.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.SpeedCombo.Location = new System.Drawing.Point(190, 5);
            this.SpeedCombo.Name = "SpeedCombo";
            this.SpeedCombo.Size = new System.Drawing.Size(80, 21);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(275, 4);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.OnPortsRefresh);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(355, 4);
            this.connectButton.Name = "connectButton";
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.OnConnectClicked);
            // 
            // regionLabel
            // 
            this.regionLabel.AutoSize = true;
            this.regionLabel.Location = new System.Drawing.Point(440, 8);
            this.regionLabel.Name = "regionLabel";
            this.regionLabel.Text = "Region";
            // 
            // RegionCombo
            // 
            this.RegionCombo.Location = new System.Drawing.Point(495, 5);
            this.RegionCombo.Name = "RegionCombo";
            this.RegionCombo.Size = new System.Drawing.Size(100, 21);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(605, 4);
            this.browseButton.Name = "browseButton";
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new System.EventHandler(this.ShowImageGroup);
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.hexBox0);
            this.settingsGroup.Controls.Add(this.hexBox1);
            this.settingsGroup.Controls.Add(this.hexBox2);
            this.settingsGroup.Controls.Add(this.hexBox3);
            this.settingsGroup.Controls.Add(this.hexBox4);
            this.settingsGroup.Controls.Add(this.hexBox5);
            this.settingsGroup.Controls.Add(this.hexBox6);
            this.settingsGroup.Controls.Add(this.hexBox7);
            this.settingsGroup.Controls.Add(this.readButton);
            this.settingsGroup.Controls.Add(this.ProgramButton);
            this.settingsGroup.Controls.Add(this.loadButton);
            this.settingsGroup.Controls.Add(this.saveButton);
            this.settingsGroup.Location = new System.Drawing.Point(5, 35);
            this.settingsGroup.Name = "settingsGroup";
            this.settingsGroup.Size = new System.Drawing.Size(420, 80);
            this.settingsGroup.Text = "Settings";
            // 
            // hexBox0 .. hexBox7
            // 
            this.hexBox0.Location = new System.Drawing.Point(10, 20);
            this.hexBox0.Name = "hexBox0";
            this.hexBox0.Size = new System.Drawing.Size(26, 20);
            this.hexBox1.Location = new System.Drawing.Point(40, 20);
            this.hexBox1.Name = "hexBox1";
            this.hexBox1.Size = new System.Drawing.Size(26, 20);
            this.hexBox2.Location = new System.Drawing.Point(70, 20);
            this.hexBox2.Name = "hexBox2";
            this.hexBox2.Size = new System.Drawing.Size(26, 20);
            this.hexBox3.Location = new System.Drawing.Point(100, 20);
            this.hexBox3.Name = "hexBox3";
            this.hexBox3.Size = new System.Drawing.Size(26, 20);
            this.hexBox4.Location = new System.Drawing.Point(130, 20);
            this.hexBox4.Name = "hexBox4";
            this.hexBox4.Size = new System.Drawing.Size(26, 20);
            this.hexBox5.Location = new System.Drawing.Point(160, 20);
            this.hexBox5.Name = "hexBox5";
            this.hexBox5.Size = new System.Drawing.Size(26, 20);
            this.hexBox6.Location = new System.Drawing.Point(190, 20);
            this.hexBox6.Name = "hexBox6";
            this.hexBox6.Size = new System.Drawing.Size(26, 20);
            this.hexBox7.Location = new System.Drawing.Point(220, 20);
            this.hexBox7.Name = "hexBox7";
            this.hexBox7.Size = new System.Drawing.Size(26, 20);
            // 
            // readButton
            // 
            this.readButton.Location = new System.Drawing.Point(10, 48);
            this.readButton.Name = "readButton";
            this.readButton.Text = "Read";
            this.readButton.Click += new System.EventHandler(this.ReadDeviceSettings);
            // 
            // ProgramButton
            // 
            this.ProgramButton.Location = new System.Drawing.Point(90, 48);
            this.ProgramButton.Name = "ProgramButton";
            this.ProgramButton.Text = "Write";
            this.ProgramButton.Click += new System.EventHandler(this.RunProgramming);
            // 
            // loadButton
            // 
            this.loadButton.Location = new System.Drawing.Point(170, 48);
            this.loadButton.Name = "loadButton";
            this.loadButton.Text = "Load";
            this.loadButton.Click += new System.EventHandler(this.LoadSettingsFile);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(250, 48);
            this.saveButton.Name = "saveButton";
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.SaveSettingsFile);
            // 
            // terminalGroup
            // 
            this.terminalGroup.Controls.Add(this.inputTextBox);
            this.terminalGroup.Controls.Add(this.sendButton);
            this.terminalGroup.Controls.Add(this.clearButton);
            this.terminalGroup.Controls.Add(this.textModeCheckBox);
            this.terminalGroup.Controls.Add(this.codePageTextBox);
            this.terminalGroup.Controls.Add(this.loopCheckBox);
            this.terminalGroup.Controls.Add(this.repeatDelayLabel);
            this.terminalGroup.Controls.Add(this.repeatDelayTextBox);
            this.terminalGroup.Controls.Add(this.rtbOut);
            this.terminalGroup.Controls.Add(this.resetButton);
            this.terminalGroup.Controls.Add(this.commandButton);
            this.terminalGroup.Location = new System.Drawing.Point(5, 120);
            this.terminalGroup.Name = "terminalGroup";
            this.terminalGroup.Size = new System.Drawing.Size(420, 340);
            this.terminalGroup.Text = "Terminal";
            // 
            // inputTextBox
            // 
            this.inputTextBox.Location = new System.Drawing.Point(10, 20);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.Size = new System.Drawing.Size(230, 20);
            this.inputTextBox.Click += new System.EventHandler(this.SelectAllInput);
            this.inputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(250, 18);
            this.sendButton.Name = "sendButton";
            this.sendButton.Text = "Send";
            this.sendButton.Click += new System.EventHandler(this.ConvertAndAppendOutput);
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(330, 18);
            this.clearButton.Name = "clearButton";
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new System.EventHandler(this.ClearLogOutput);
            // 
            // textModeCheckBox
            // 
            this.textModeCheckBox.AutoSize = true;
            this.textModeCheckBox.Location = new System.Drawing.Point(10, 46);
            this.textModeCheckBox.Name = "textModeCheckBox";
            this.textModeCheckBox.Text = "Text";
            this.textModeCheckBox.CheckedChanged += new System.EventHandler(this.SyncCodePageVisibility);
            // 
            // codePageTextBox
            // 
            this.codePageTextBox.Location = new System.Drawing.Point(70, 44);
            this.codePageTextBox.Name = "codePageTextBox";
            this.codePageTextBox.Size = new System.Drawing.Size(50, 20);
            this.codePageTextBox.Visible = false;
            // 
            // loopCheckBox
            // 
            this.loopCheckBox.AutoSize = true;
            this.loopCheckBox.Location = new System.Drawing.Point(130, 46);
            this.loopCheckBox.Name = "loopCheckBox";
            this.loopCheckBox.Text = "Repeat";
            this.loopCheckBox.CheckedChanged += new System.EventHandler(this.SyncRepeatControlsVisibility);
            // 
            // repeatDelayLabel
            // 
            this.repeatDelayLabel.AutoSize = true;
            this.repeatDelayLabel.Location = new System.Drawing.Point(205, 48);
            this.repeatDelayLabel.Name = "repeatDelayLabel";
            this.repeatDelayLabel.Text = "ms";
            this.repeatDelayLabel.Visible = false;
            // 
            // repeatDelayTextBox
            // 
            this.repeatDelayTextBox.Location = new System.Drawing.Point(230, 44);
            this.repeatDelayTextBox.Name = "repeatDelayTextBox";
            this.repeatDelayTextBox.Size = new System.Drawing.Size(50, 20);
            this.repeatDelayTextBox.Visible = false;
            // 
            // rtbOut
            // 
            this.rtbOut.Location = new System.Drawing.Point(10, 72);
            this.rtbOut.Name = "rtbOut";
            this.rtbOut.Size = new System.Drawing.Size(400, 225);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(10, 305);
            this.resetButton.Name = "resetButton";
            this.resetButton.Text = "Reset";
            this.resetButton.Click += new System.EventHandler(this.RunResetCommand);
            // 
            // commandButton
            // 
            this.commandButton.Location = new System.Drawing.Point(90, 305);
            this.commandButton.Name = "commandButton";
            this.commandButton.Text = "Command";
            this.commandButton.Click += new System.EventHandler(this.RunSecondaryCommand);
            // 
            // imageGroup
            // 
            this.imageGroup.Controls.Add(this.filePathTextBox);
            this.imageGroup.Controls.Add(this.previewBox);
            this.imageGroup.Controls.Add(this.OffsetXScroll);
            this.imageGroup.Controls.Add(this.OffsetYScroll);
            this.imageGroup.Controls.Add(this.invertCheckBox);
            this.imageGroup.Controls.Add(this.uploadButton);
            this.imageGroup.Controls.Add(this.saveFrameButton);
            this.imageGroup.Controls.Add(this.savedFramesList);
            this.imageGroup.Location = new System.Drawing.Point(505, 35);
            this.imageGroup.Name = "imageGroup";
            this.imageGroup.Size = new System.Drawing.Size(340, 260);
            this.imageGroup.Text = "Image";
            this.imageGroup.Visible = false;
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.Location = new System.Drawing.Point(10, 20);
            this.filePathTextBox.Name = "filePathTextBox";
            this.filePathTextBox.Size = new System.Drawing.Size(320, 20);
            this.filePathTextBox.TextChanged += new System.EventHandler(this.LoadImageFile);
            // 
            // previewBox
            // 
            this.previewBox.Location = new System.Drawing.Point(10, 45);
            this.previewBox.Name = "previewBox";
            this.previewBox.Size = new System.Drawing.Size(320, 32);
            // 
            // OffsetXScroll
            // 
            this.OffsetXScroll.LargeChange = 1;
            this.OffsetXScroll.Location = new System.Drawing.Point(10, 82);
            this.OffsetXScroll.Maximum = 0;
            this.OffsetXScroll.Name = "OffsetXScroll";
            this.OffsetXScroll.Size = new System.Drawing.Size(320, 17);
            this.OffsetXScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.RenderThresholdPreview);
            // 
            // OffsetYScroll
            // 
            this.OffsetYScroll.LargeChange = 1;
            this.OffsetYScroll.Location = new System.Drawing.Point(10, 104);
            this.OffsetYScroll.Maximum = 0;
            this.OffsetYScroll.Name = "OffsetYScroll";
            this.OffsetYScroll.Size = new System.Drawing.Size(320, 17);
            this.OffsetYScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.RenderThresholdPreview);
            // 
            // invertCheckBox
            // 
            this.invertCheckBox.AutoSize = true;
            this.invertCheckBox.Location = new System.Drawing.Point(10, 129);
            this.invertCheckBox.Name = "invertCheckBox";
            this.invertCheckBox.Text = "Invert";
            this.invertCheckBox.CheckedChanged += new System.EventHandler(this.OnInvertChanged);
            // 
            // uploadButton
            // 
            this.uploadButton.Location = new System.Drawing.Point(90, 125);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Text = "Upload";
            this.uploadButton.Click += new System.EventHandler(this.UploadImage);
            // 
            // saveFrameButton
            // 
            this.saveFrameButton.Location = new System.Drawing.Point(170, 125);
            this.saveFrameButton.Name = "saveFrameButton";
            this.saveFrameButton.Size = new System.Drawing.Size(85, 23);
            this.saveFrameButton.Text = "Save frame";
            this.saveFrameButton.Click += new System.EventHandler(this.SaveCapturedFrame);
            // 
            // savedFramesList
            // 
            this.savedFramesList.Location = new System.Drawing.Point(10, 155);
            this.savedFramesList.Name = "savedFramesList";
            this.savedFramesList.Size = new System.Drawing.Size(320, 95);
            // 
            // rightGroupBox
            // 
            this.rightGroupBox.Controls.Add(this.cmPartsOrder);
            this.rightGroupBox.Controls.Add(this.ConfigBox1);
            this.rightGroupBox.Controls.Add(this.ExtraCheck1);
            this.rightGroupBox.Controls.Add(this.ConfigBox2);
            this.rightGroupBox.Controls.Add(this.ExtraCheck2);
            this.rightGroupBox.Controls.Add(this.ConfigBox3);
            this.rightGroupBox.Controls.Add(this.ExtraCheck3);
            this.rightGroupBox.Controls.Add(this.ConfigBox4);
            this.rightGroupBox.Controls.Add(this.ExtraCheck4);
            this.rightGroupBox.Controls.Add(this.ConfigBox5);
            this.rightGroupBox.Controls.Add(this.ExtraCheck5);
            this.rightGroupBox.Controls.Add(this.writePartButton);
            this.rightGroupBox.Location = new System.Drawing.Point(855, 35);
            this.rightGroupBox.Name = "rightGroupBox";
            this.rightGroupBox.Size = new System.Drawing.Size(230, 230);
            this.rightGroupBox.Text = "Part";
            // 
            // cmPartsOrder
            // 
            this.cmPartsOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmPartsOrder.Location = new System.Drawing.Point(10, 20);
            this.cmPartsOrder.Name = "cmPartsOrder";
            this.cmPartsOrder.Size = new System.Drawing.Size(210, 21);
            this.cmPartsOrder.SelectedIndexChanged += new System.EventHandler(this.HandleDeviceSelected);
            // 
            // ConfigBox1 .. ConfigBox5 and ExtraCheck1 .. ExtraCheck5
            // 
            this.ConfigBox1.Location = new System.Drawing.Point(10, 50);
            this.ConfigBox1.Name = "ConfigBox1";
            this.ConfigBox1.Size = new System.Drawing.Size(180, 20);
            this.ExtraCheck1.Checked = true;
            this.ExtraCheck1.Location = new System.Drawing.Point(200, 50);
            this.ExtraCheck1.Name = "ExtraCheck1";
            this.ExtraCheck1.Size = new System.Drawing.Size(20, 20);
            this.ConfigBox2.Location = new System.Drawing.Point(10, 78);
            this.ConfigBox2.Name = "ConfigBox2";
            this.ConfigBox2.Size = new System.Drawing.Size(180, 20);
            this.ExtraCheck2.Checked = true;
            this.ExtraCheck2.Location = new System.Drawing.Point(200, 78);
            this.ExtraCheck2.Name = "ExtraCheck2";
            this.ExtraCheck2.Size = new System.Drawing.Size(20, 20);
            this.ConfigBox3.Location = new System.Drawing.Point(10, 106);
            this.ConfigBox3.Name = "ConfigBox3";
            this.ConfigBox3.Size = new System.Drawing.Size(180, 20);
            this.ExtraCheck3.Checked = true;
            this.ExtraCheck3.Location = new System.Drawing.Point(200, 106);
            this.ExtraCheck3.Name = "ExtraCheck3";
            this.ExtraCheck3.Size = new System.Drawing.Size(20, 20);
            this.ConfigBox4.Location = new System.Drawing.Point(10, 134);
            this.ConfigBox4.Name = "ConfigBox4";
            this.ConfigBox4.Size = new System.Drawing.Size(180, 20);
            this.ExtraCheck4.Checked = true;
            this.ExtraCheck4.Location = new System.Drawing.Point(200, 134);
            this.ExtraCheck4.Name = "ExtraCheck4";
            this.ExtraCheck4.Size = new System.Drawing.Size(20, 20);
            this.ConfigBox5.Location = new System.Drawing.Point(10, 162);
            this.ConfigBox5.Name = "ConfigBox5";
            this.ConfigBox5.Size = new System.Drawing.Size(180, 20);
            this.ExtraCheck5.Checked = true;
            this.ExtraCheck5.Location = new System.Drawing.Point(200, 162);
            this.ExtraCheck5.Name = "ExtraCheck5";
            this.ExtraCheck5.Size = new System.Drawing.Size(20, 20);
            // 
            // writePartButton
            // 
            this.writePartButton.Location = new System.Drawing.Point(10, 195);
            this.writePartButton.Name = "writePartButton";
            this.writePartButton.Text = "Write";
            this.writePartButton.Click += new System.EventHandler(this.WritePartFields);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.enableCheckBox);
            this.sidePanel.Controls.Add(this.repeatCheckBox);
            this.sidePanel.Controls.Add(this.runButton);
            this.sidePanel.Controls.Add(this.flashProgressBar);
            this.sidePanel.Controls.Add(this.flashStatusLabel);
            this.sidePanel.Controls.Add(this.modeLabel);
            this.sidePanel.Controls.Add(this.statusLabel);
            this.sidePanel.Controls.Add(this.debugInfoLabel);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(1100, 40);
            // 
            // enableCheckBox
            // 
            this.enableCheckBox.AutoSize = true;
            this.enableCheckBox.Location = new System.Drawing.Point(10, 10);
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.Text = "Enable";
            // 
            // repeatCheckBox
            // 
            this.repeatCheckBox.AutoSize = true;
            this.repeatCheckBox.Location = new System.Drawing.Point(80, 10);
            this.repeatCheckBox.Name = "repeatCheckBox";
            this.repeatCheckBox.Text = "Repeat";
            // 
            // runButton
            // 
            this.runButton.Location = new System.Drawing.Point(160, 8);
            this.runButton.Name = "runButton";
            this.runButton.Text = "Flash";
            this.runButton.Click += new System.EventHandler(this.FlashFirmwareFromFile);
            // 
            // flashProgressBar
            // 
            this.flashProgressBar.Location = new System.Drawing.Point(240, 9);
            this.flashProgressBar.Name = "flashProgressBar";
            this.flashProgressBar.Size = new System.Drawing.Size(200, 20);
            // 
            // flashStatusLabel
            // 
            this.flashStatusLabel.AutoSize = true;
            this.flashStatusLabel.Location = new System.Drawing.Point(450, 12);
            this.flashStatusLabel.Name = "flashStatusLabel";
            // 
            // modeLabel
            // 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(700, 12);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Text = "Debug";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(760, 12);
            this.statusLabel.Name = "statusLabel";
            // 
            // debugInfoLabel
            // 
            this.debugInfoLabel.AutoSize = true;
            this.debugInfoLabel.Location = new System.Drawing.Point(860, 12);
            this.debugInfoLabel.Name = "debugInfoLabel";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(1100, 545);
            this.Controls.Add(this.dynamicPanel);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "Form1";
            this.Text = "VFD_Setup";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFileDragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClearRepeatCheck);
            this.mainMenu.ResumeLayout(false);
            this.dynamicPanel.ResumeLayout(false);
            this.settingsGroup.ResumeLayout(false);
            this.terminalGroup.ResumeLayout(false);
            this.imageGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.rightGroupBox.ResumeLayout(false);
            this.sidePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer portsTimer;
        private System.Windows.Forms.Timer slideTimer;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadMenuItem;
        private System.Windows.Forms.Panel dynamicPanel;
        private System.Windows.Forms.ComboBox PortCombo;
        private System.Windows.Forms.ComboBox SpeedCombo;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Label regionLabel;
        private System.Windows.Forms.ComboBox RegionCombo;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.GroupBox settingsGroup;
        private System.Windows.Forms.TextBox hexBox0;
        private System.Windows.Forms.TextBox hexBox1;
        private System.Windows.Forms.TextBox hexBox2;
        private System.Windows.Forms.TextBox hexBox3;
        private System.Windows.Forms.TextBox hexBox4;
        private System.Windows.Forms.TextBox hexBox5;
        private System.Windows.Forms.TextBox hexBox6;
        private System.Windows.Forms.TextBox hexBox7;
        private System.Windows.Forms.Button readButton;
        private System.Windows.Forms.Button ProgramButton;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.GroupBox terminalGroup;
        private System.Windows.Forms.TextBox inputTextBox;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.CheckBox textModeCheckBox;
        private System.Windows.Forms.TextBox codePageTextBox;
        private System.Windows.Forms.CheckBox loopCheckBox;
        private System.Windows.Forms.Label repeatDelayLabel;
        private System.Windows.Forms.TextBox repeatDelayTextBox;
        private System.Windows.Forms.RichTextBox rtbOut;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button commandButton;
        private System.Windows.Forms.GroupBox imageGroup;
        private System.Windows.Forms.TextBox filePathTextBox;
        private System.Windows.Forms.PictureBox previewBox;
        private System.Windows.Forms.HScrollBar OffsetXScroll;
        private System.Windows.Forms.HScrollBar OffsetYScroll;
        private System.Windows.Forms.CheckBox invertCheckBox;
        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.Button saveFrameButton;
        private System.Windows.Forms.ListBox savedFramesList;
        private System.Windows.Forms.GroupBox rightGroupBox;
        private System.Windows.Forms.ComboBox cmPartsOrder;
        private System.Windows.Forms.TextBox ConfigBox1;
        private System.Windows.Forms.TextBox ConfigBox2;
        private System.Windows.Forms.TextBox ConfigBox3;
        private System.Windows.Forms.TextBox ConfigBox4;
        private System.Windows.Forms.TextBox ConfigBox5;
        private System.Windows.Forms.CheckBox ExtraCheck1;
        private System.Windows.Forms.CheckBox ExtraCheck2;
        private System.Windows.Forms.CheckBox ExtraCheck3;
        private System.Windows.Forms.CheckBox ExtraCheck4;
        private System.Windows.Forms.CheckBox ExtraCheck5;
        private System.Windows.Forms.Button writePartButton;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.CheckBox enableCheckBox;
        private System.Windows.Forms.CheckBox repeatCheckBox;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.ProgressBar flashProgressBar;
        private System.Windows.Forms.Label flashStatusLabel;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label debugInfoLabel;
    }
}
