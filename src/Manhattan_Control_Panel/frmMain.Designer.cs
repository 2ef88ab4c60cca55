namespace Manhattan_Control_Panel
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigurationFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.sendCurrentTabToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveCurrentTabFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAllTabsToDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveAllTabsFromDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chronographToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChronographOffsetCompensationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BuiltinChronographSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._tsmiPort = new System.Windows.Forms.ToolStripMenuItem();
            this._tsmiLed = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxFacTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FacSetRowCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscbFacTableRowCount = new System.Windows.Forms.ToolStripComboBox();
            this.FacInsertOneRowBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FacInsertOneRowAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FacDeleteCurrentRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxPowerTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PowerSetRowCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscbPowerTableRowCount = new System.Windows.Forms.ToolStripComboBox();
            this.PowerInsertOneRowBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PowerInsertOneRowAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PowerDeleteCurrentRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxUserTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.UserSetRowCountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscbUserTableRowCount = new System.Windows.Forms.ToolStripComboBox();
            this.UserInsertOneRowBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserInsertOneRowAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserDeleteCurrentRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxTestCompensation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.resetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAllCompensationValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAllCompensationValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSystemSettings = new System.Windows.Forms.TabPage();
            this.tpUserSettings = new System.Windows.Forms.TabPage();
            this.tpFactoryTables = new System.Windows.Forms.TabPage();
            this.tpPowerTable = new System.Windows.Forms.TabPage();
            this.tpUserTable = new System.Windows.Forms.TabPage();
            this._tpFactoryTest = new System.Windows.Forms.TabPage();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.lblBacklightTimeout = new System.Windows.Forms.Label();
            this.cbBacklightTimeout = new System.Windows.Forms.ComboBox();
            this.lblPowerOffTimeout = new System.Windows.Forms.Label();
            this.cbPowerOffTimeout = new System.Windows.Forms.ComboBox();
            this.btnReadSystemSettings = new System.Windows.Forms.Button();
            this.btnWriteSystemSettings = new System.Windows.Forms.Button();
            this.lblCaliber = new System.Windows.Forms.Label();
            this.cbCaliber = new System.Windows.Forms.ComboBox();
            this.lblBarrel = new System.Windows.Forms.Label();
            this.cbBarrel = new System.Windows.Forms.ComboBox();
            this.lblTargetFPS = new System.Windows.Forms.Label();
            this.nudTargetFPS = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblPower = new System.Windows.Forms.Label();
            this.nudPower = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblTargetPressure = new System.Windows.Forms.Label();
            this.nudTargetPressure = new Manhattan_Control_Panel.NumericUpDownEx();
            this.btnReadUserSettings = new System.Windows.Forms.Button();
            this.btnWriteUserSettings = new System.Windows.Forms.Button();
            this.tvFactoryTables = new Manhattan_Control_Panel.FacTableTreeView();
            this.lblFacTable = new System.Windows.Forms.Label();
            this.tablePanel = new System.Windows.Forms.Panel();
            this.btnWriteSingleFacTable = new System.Windows.Forms.Button();
            this.btnReadFacTables = new System.Windows.Forms.Button();
            this.btnWriteFacTables = new System.Windows.Forms.Button();
            this.gvSub12Table = new GridCtrl.Grid();
            this.btnReadPowerTable = new System.Windows.Forms.Button();
            this.btnWritePowerTable = new System.Windows.Forms.Button();
            this.gvUserTable = new GridCtrl.Grid();
            this.btnReadUserTable = new System.Windows.Forms.Button();
            this.btnWriteUserTable = new System.Windows.Forms.Button();
            this.cbTestEnable = new System.Windows.Forms.CheckBox();
            this.lblWorkingPress = new System.Windows.Forms.Label();
            this.nudWorkingPress = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblOptimalPress = new System.Windows.Forms.Label();
            this.nudOptimalPress = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblMinimumPress = new System.Windows.Forms.Label();
            this.nudMinimumPress = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblTestFPS = new System.Windows.Forms.Label();
            this.nudTestFPS = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblTestHammerPulse = new System.Windows.Forms.Label();
            this.nudTestHammerPulse = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblTestCapacitorVoltage = new System.Windows.Forms.Label();
            this.nudTestCapacitorVoltage = new Manhattan_Control_Panel.NumericUpDownEx();
            this.lblTestSlope = new System.Windows.Forms.Label();
            this.nudTestSlope = new Manhattan_Control_Panel.NumericUpDownEx();
            this.cbMCTEnabled = new System.Windows.Forms.CheckBox();
            this.cbAVTEnabled = new System.Windows.Forms.CheckBox();
            this.lblMctPressComp = new System.Windows.Forms.Label();
            this.nudMctPressComp = new Manhattan_Control_Panel.NumericUpDownEx();
            this.imgMctPressComp = new System.Windows.Forms.PictureBox();
            this.lblAvtPulseComp = new System.Windows.Forms.Label();
            this.nudAvtPulseComp = new Manhattan_Control_Panel.NumericUpDownEx();
            this.imgAvtPulseComp = new System.Windows.Forms.PictureBox();
            this.lblAVTVoltageComp = new System.Windows.Forms.Label();
            this.nudAVTVoltageComp = new Manhattan_Control_Panel.NumericUpDownEx();
            this.imgAVTVoltageComp = new System.Windows.Forms.PictureBox();
            this.lblChronoSimulation = new System.Windows.Forms.Label();
            this.nudChronoSimulation = new Manhattan_Control_Panel.NumericUpDownEx();
            this.btnReadTest = new System.Windows.Forms.Button();
            this.btnWriteTest = new System.Windows.Forms.Button();
            this.lvLog = new System.Windows.Forms.ListView();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chMessage = new System.Windows.Forms.ColumnHeader();
            this.imgLog = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpSystemSettings.SuspendLayout();
            this.tpUserSettings.SuspendLayout();
            this.tpFactoryTables.SuspendLayout();
            this.tpPowerTable.SuspendLayout();
            this.tpUserTable.SuspendLayout();
            this._tpFactoryTest.SuspendLayout();
            this.tpLog.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.chronographToolStripMenuItem,
            this.helpToolStripMenuItem,
            this._tsmiPort,
            this._tsmiLed});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(900, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadConfigurationFileToolStripMenuItem,
            this.saveConfigurationFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.firmwareUpdateToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.DropDownClosed += new System.EventHandler(this.tsDropDownClosed);
            // 
            // loadConfigurationFileToolStripMenuItem
            // 
            this.loadConfigurationFileToolStripMenuItem.Name = "loadConfigurationFileToolStripMenuItem";
            this.loadConfigurationFileToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Open;
            this.loadConfigurationFileToolStripMenuItem.Text = "Load configuration file...";
            this.loadConfigurationFileToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationFileToolStripMenuItem_Click);
            // 
            // saveConfigurationFileToolStripMenuItem
            // 
            this.saveConfigurationFileToolStripMenuItem.Name = "saveConfigurationFileToolStripMenuItem";
            this.saveConfigurationFileToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Save;
            this.saveConfigurationFileToolStripMenuItem.Text = "Save configuration file...";
            this.saveConfigurationFileToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Update;
            this.firmwareUpdateToolStripMenuItem.Text = "Firmware update...";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Exit;
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this.toolStripSeparator3,
            this.sendCurrentTabToDeviceToolStripMenuItem,
            this.receiveCurrentTabFromDeviceToolStripMenuItem,
            this.sendAllTabsToDeviceToolStripMenuItem,
            this.receiveAllTabsFromDeviceToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Text = "&Device";
            this.deviceToolStripMenuItem.DropDownClosed += new System.EventHandler(this.tsDropDownClosed);
            // 
            // readToolStripMenuItem
            // 
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            this.readToolStripMenuItem.Text = "Read status";
            this.readToolStripMenuItem.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // sendCurrentTabToDeviceToolStripMenuItem
            // 
            this.sendCurrentTabToDeviceToolStripMenuItem.Name = "sendCurrentTabToDeviceToolStripMenuItem";
            this.sendCurrentTabToDeviceToolStripMenuItem.Text = "Send current tab to device";
            this.sendCurrentTabToDeviceToolStripMenuItem.Click += new System.EventHandler(this.sendCurrentTabToDeviceToolStripMenuItem_Click);
            // 
            // receiveCurrentTabFromDeviceToolStripMenuItem
            // 
            this.receiveCurrentTabFromDeviceToolStripMenuItem.Name = "receiveCurrentTabFromDeviceToolStripMenuItem";
            this.receiveCurrentTabFromDeviceToolStripMenuItem.Text = "Receive current tab from device";
            this.receiveCurrentTabFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.receiveCurrentTabFromDeviceToolStripMenuItem_Click);
            // 
            // sendAllTabsToDeviceToolStripMenuItem
            // 
            this.sendAllTabsToDeviceToolStripMenuItem.Name = "sendAllTabsToDeviceToolStripMenuItem";
            this.sendAllTabsToDeviceToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Send_all;
            this.sendAllTabsToDeviceToolStripMenuItem.Text = "Send all tabs to device";
            this.sendAllTabsToDeviceToolStripMenuItem.Click += new System.EventHandler(this.sendAllTabsToDeviceToolStripMenuItem_Click);
            // 
            // receiveAllTabsFromDeviceToolStripMenuItem
            // 
            this.receiveAllTabsFromDeviceToolStripMenuItem.Name = "receiveAllTabsFromDeviceToolStripMenuItem";
            this.receiveAllTabsFromDeviceToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Receive_all;
            this.receiveAllTabsFromDeviceToolStripMenuItem.Text = "Receive all tabs from device";
            this.receiveAllTabsFromDeviceToolStripMenuItem.Click += new System.EventHandler(this.receiveAllTabsFromDeviceToolStripMenuItem_Click);
            // 
            // chronographToolStripMenuItem
            // 
            this.chronographToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ChronographOffsetCompensationToolStripMenuItem,
            this.BuiltinChronographSetupToolStripMenuItem});
            this.chronographToolStripMenuItem.Name = "chronographToolStripMenuItem";
            this.chronographToolStripMenuItem.Text = "&Chronograph";
            this.chronographToolStripMenuItem.DropDownClosed += new System.EventHandler(this.tsDropDownClosed);
            // 
            // ChronographOffsetCompensationToolStripMenuItem
            // 
            this.ChronographOffsetCompensationToolStripMenuItem.Name = "ChronographOffsetCompensationToolStripMenuItem";
            this.ChronographOffsetCompensationToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Chrono;
            this.ChronographOffsetCompensationToolStripMenuItem.Text = "Chronograph offset compensation...";
            this.ChronographOffsetCompensationToolStripMenuItem.Click += new System.EventHandler(this.ChronographOffsetCompensationToolStripMenuItem_Click);
            // 
            // BuiltinChronographSetupToolStripMenuItem
            // 
            this.BuiltinChronographSetupToolStripMenuItem.Name = "BuiltinChronographSetupToolStripMenuItem";
            this.BuiltinChronographSetupToolStripMenuItem.Image = global::Manhattan_Control_Panel.Properties.Resources.Chronograph;
            this.BuiltinChronographSetupToolStripMenuItem.Text = "Built-in chronograph setup...";
            this.BuiltinChronographSetupToolStripMenuItem.Click += new System.EventHandler(this.BuiltinChronographSetupToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.DropDownClosed += new System.EventHandler(this.tsDropDownClosed);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // _tsmiPort
            // 
            this._tsmiPort.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._tsmiPort.Name = "_tsmiPort";
            this._tsmiPort.Text = "Select port";
            this._tsmiPort.DropDownOpening += new System.EventHandler(this._tsmiPort_DropDownOpening);
            this._tsmiPort.DropDownClosed += new System.EventHandler(this.tsDropDownClosed);
            // 
            // _tsmiLed
            // 
            this._tsmiLed.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._tsmiLed.Image = global::Manhattan_Control_Panel.Properties.Resources.SmallGrayLed;
            this._tsmiLed.Name = "_tsmiLed";
            this._tsmiLed.ToolTipText = "close";
            // 
            // ctxFacTable
            // 
            this.ctxFacTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FacSetRowCountToolStripMenuItem,
            this.FacInsertOneRowBeforeToolStripMenuItem,
            this.FacInsertOneRowAfterToolStripMenuItem,
            this.FacDeleteCurrentRowToolStripMenuItem});
            this.ctxFacTable.Name = "ctxFacTable";
            this.ctxFacTable.Opening += new System.ComponentModel.CancelEventHandler(this.ctxFacTable_Opening);
            this.ctxFacTable.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctxFacTable_Closed);
            // 
            // FacSetRowCountToolStripMenuItem
            // 
            this.FacSetRowCountToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbFacTableRowCount});
            this.FacSetRowCountToolStripMenuItem.Name = "FacSetRowCountToolStripMenuItem";
            this.FacSetRowCountToolStripMenuItem.Text = "Set row count";
            this.FacSetRowCountToolStripMenuItem.Click += new System.EventHandler(this.FacSetRowCountToolStripMenuItem_Click);
            // 
            // FacInsertOneRowBeforeToolStripMenuItem
            // 
            this.FacInsertOneRowBeforeToolStripMenuItem.Name = "FacInsertOneRowBeforeToolStripMenuItem";
            this.FacInsertOneRowBeforeToolStripMenuItem.Text = "Insert one row before";
            this.FacInsertOneRowBeforeToolStripMenuItem.Click += new System.EventHandler(this.FacInsertOneRowBeforeToolStripMenuItem_Click);
            // 
            // FacInsertOneRowAfterToolStripMenuItem
            // 
            this.FacInsertOneRowAfterToolStripMenuItem.Name = "FacInsertOneRowAfterToolStripMenuItem";
            this.FacInsertOneRowAfterToolStripMenuItem.Text = "Insert one row after";
            this.FacInsertOneRowAfterToolStripMenuItem.Click += new System.EventHandler(this.FacInsertOneRowAfterToolStripMenuItem_Click);
            // 
            // FacDeleteCurrentRowToolStripMenuItem
            // 
            this.FacDeleteCurrentRowToolStripMenuItem.Name = "FacDeleteCurrentRowToolStripMenuItem";
            this.FacDeleteCurrentRowToolStripMenuItem.Text = "Delete current row";
            this.FacDeleteCurrentRowToolStripMenuItem.Click += new System.EventHandler(this.FacDeleteCurrentRowToolStripMenuItem_Click);
            // 
            // tscbFacTableRowCount
            // 
            this.tscbFacTableRowCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbFacTableRowCount.Name = "tscbFacTableRowCount";
            this.tscbFacTableRowCount.SelectedIndexChanged += new System.EventHandler(this.tscbFacTableRowCount_SelectedIndexChanged);
            // 
            // ctxPowerTable
            // 
            this.ctxPowerTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PowerSetRowCountToolStripMenuItem,
            this.PowerInsertOneRowBeforeToolStripMenuItem,
            this.PowerInsertOneRowAfterToolStripMenuItem,
            this.PowerDeleteCurrentRowToolStripMenuItem});
            this.ctxPowerTable.Name = "ctxPowerTable";
            this.ctxPowerTable.Opening += new System.ComponentModel.CancelEventHandler(this.ctxPowerTable_Opening);
            this.ctxPowerTable.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctxPowerTable_Closed);
            // 
            // PowerSetRowCountToolStripMenuItem
            // 
            this.PowerSetRowCountToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbPowerTableRowCount});
            this.PowerSetRowCountToolStripMenuItem.Name = "PowerSetRowCountToolStripMenuItem";
            this.PowerSetRowCountToolStripMenuItem.Text = "Set row count";
            this.PowerSetRowCountToolStripMenuItem.Click += new System.EventHandler(this.PowerSetRowCountToolStripMenuItem_Click);
            // 
            // PowerInsertOneRowBeforeToolStripMenuItem
            // 
            this.PowerInsertOneRowBeforeToolStripMenuItem.Name = "PowerInsertOneRowBeforeToolStripMenuItem";
            this.PowerInsertOneRowBeforeToolStripMenuItem.Text = "Insert one row before";
            this.PowerInsertOneRowBeforeToolStripMenuItem.Click += new System.EventHandler(this.PowerInsertOneRowBeforeToolStripMenuItem_Click);
            // 
            // PowerInsertOneRowAfterToolStripMenuItem
            // 
            this.PowerInsertOneRowAfterToolStripMenuItem.Name = "PowerInsertOneRowAfterToolStripMenuItem";
            this.PowerInsertOneRowAfterToolStripMenuItem.Text = "Insert one row after";
            this.PowerInsertOneRowAfterToolStripMenuItem.Click += new System.EventHandler(this.PowerInsertOneRowAfterToolStripMenuItem_Click);
            // 
            // PowerDeleteCurrentRowToolStripMenuItem
            // 
            this.PowerDeleteCurrentRowToolStripMenuItem.Name = "PowerDeleteCurrentRowToolStripMenuItem";
            this.PowerDeleteCurrentRowToolStripMenuItem.Text = "Delete current row";
            this.PowerDeleteCurrentRowToolStripMenuItem.Click += new System.EventHandler(this.PowerDeleteCurrentRowToolStripMenuItem_Click);
            // 
            // tscbPowerTableRowCount
            // 
            this.tscbPowerTableRowCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbPowerTableRowCount.Name = "tscbPowerTableRowCount";
            this.tscbPowerTableRowCount.SelectedIndexChanged += new System.EventHandler(this.tscbPowerTableRowCount_SelectedIndexChanged);
            // 
            // ctxUserTable
            // 
            this.ctxUserTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserSetRowCountToolStripMenuItem,
            this.UserInsertOneRowBeforeToolStripMenuItem,
            this.UserInsertOneRowAfterToolStripMenuItem,
            this.UserDeleteCurrentRowToolStripMenuItem});
            this.ctxUserTable.Name = "ctxUserTable";
            this.ctxUserTable.Opening += new System.ComponentModel.CancelEventHandler(this.ctxUserTable_Opening);
            this.ctxUserTable.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctxUserTable_Closed);
            // 
            // UserSetRowCountToolStripMenuItem
            // 
            this.UserSetRowCountToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscbUserTableRowCount});
            this.UserSetRowCountToolStripMenuItem.Name = "UserSetRowCountToolStripMenuItem";
            this.UserSetRowCountToolStripMenuItem.Text = "Set row count";
            this.UserSetRowCountToolStripMenuItem.Click += new System.EventHandler(this.UserSetRowCountToolStripMenuItem_Click);
            // 
            // UserInsertOneRowBeforeToolStripMenuItem
            // 
            this.UserInsertOneRowBeforeToolStripMenuItem.Name = "UserInsertOneRowBeforeToolStripMenuItem";
            this.UserInsertOneRowBeforeToolStripMenuItem.Text = "Insert one row before";
            this.UserInsertOneRowBeforeToolStripMenuItem.Click += new System.EventHandler(this.UserInsertOneRowBeforeToolStripMenuItem_Click);
            // 
            // UserInsertOneRowAfterToolStripMenuItem
            // 
            this.UserInsertOneRowAfterToolStripMenuItem.Name = "UserInsertOneRowAfterToolStripMenuItem";
            this.UserInsertOneRowAfterToolStripMenuItem.Text = "Insert one row after";
            this.UserInsertOneRowAfterToolStripMenuItem.Click += new System.EventHandler(this.UserInsertOneRowAfterToolStripMenuItem_Click);
            // 
            // UserDeleteCurrentRowToolStripMenuItem
            // 
            this.UserDeleteCurrentRowToolStripMenuItem.Name = "UserDeleteCurrentRowToolStripMenuItem";
            this.UserDeleteCurrentRowToolStripMenuItem.Text = "Delete current row";
            this.UserDeleteCurrentRowToolStripMenuItem.Click += new System.EventHandler(this.UserDeleteCurrentRowToolStripMenuItem_Click);
            // 
            // tscbUserTableRowCount
            // 
            this.tscbUserTableRowCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbUserTableRowCount.Name = "tscbUserTableRowCount";
            this.tscbUserTableRowCount.SelectedIndexChanged += new System.EventHandler(this.tscbUserTableRowCount_SelectedIndexChanged);
            // 
            // ctxTestCompensation
            // 
            this.ctxTestCompensation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem,
            this.enableToolStripMenuItem,
            this.disableToolStripMenuItem,
            this.toolStripSeparator4,
            this.resetAllToolStripMenuItem,
            this.enableAllCompensationValuesToolStripMenuItem,
            this.disableAllCompensationValuesToolStripMenuItem});
            this.ctxTestCompensation.Name = "ctxTestCompensation";
            this.ctxTestCompensation.Opening += new System.ComponentModel.CancelEventHandler(this.ctxTestCompensation_Opening);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            this.enableToolStripMenuItem.Text = "Enable";
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.enableToolStripMenuItem_Click);
            // 
            // disableToolStripMenuItem
            // 
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Text = "Disable";
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.disableToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // resetAllToolStripMenuItem
            // 
            this.resetAllToolStripMenuItem.Name = "resetAllToolStripMenuItem";
            this.resetAllToolStripMenuItem.Text = "Reset all";
            this.resetAllToolStripMenuItem.Click += new System.EventHandler(this.resetAllToolStripMenuItem_Click);
            // 
            // enableAllCompensationValuesToolStripMenuItem
            // 
            this.enableAllCompensationValuesToolStripMenuItem.Name = "enableAllCompensationValuesToolStripMenuItem";
            this.enableAllCompensationValuesToolStripMenuItem.Text = "Enable all compensation values";
            this.enableAllCompensationValuesToolStripMenuItem.Click += new System.EventHandler(this.enableAllCompensationValuesToolStripMenuItem_Click);
            // 
            // disableAllCompensationValuesToolStripMenuItem
            // 
            this.disableAllCompensationValuesToolStripMenuItem.Name = "disableAllCompensationValuesToolStripMenuItem";
            this.disableAllCompensationValuesToolStripMenuItem.Text = "Disable all compensation values";
            this.disableAllCompensationValuesToolStripMenuItem.Click += new System.EventHandler(this.disableAllCompensationValuesToolStripMenuItem_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpSystemSettings);
            this.tabControl.Controls.Add(this.tpUserSettings);
            this.tabControl.Controls.Add(this.tpFactoryTables);
            this.tabControl.Controls.Add(this.tpPowerTable);
            this.tabControl.Controls.Add(this.tpUserTable);
            this.tabControl.Controls.Add(this._tpFactoryTest);
            this.tabControl.Controls.Add(this.tpLog);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(900, 576);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tpSystemSettings
            // 
            this.tpSystemSettings.Controls.Add(this.lblBacklightTimeout);
            this.tpSystemSettings.Controls.Add(this.cbBacklightTimeout);
            this.tpSystemSettings.Controls.Add(this.lblPowerOffTimeout);
            this.tpSystemSettings.Controls.Add(this.cbPowerOffTimeout);
            this.tpSystemSettings.Controls.Add(this.btnReadSystemSettings);
            this.tpSystemSettings.Controls.Add(this.btnWriteSystemSettings);
            this.tpSystemSettings.Name = "tpSystemSettings";
            this.tpSystemSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSystemSettings.Size = new System.Drawing.Size(892, 550);
            this.tpSystemSettings.Text = "System settings";
            this.tpSystemSettings.UseVisualStyleBackColor = true;
            // 
            // lblBacklightTimeout
            // 
            this.lblBacklightTimeout.AutoSize = true;
            this.lblBacklightTimeout.Location = new System.Drawing.Point(20, 23);
            this.lblBacklightTimeout.Text = "Backlight timeout";
            this.lblBacklightTimeout.Name = "lblBacklightTimeout";
            // 
            // cbBacklightTimeout
            // 
            this.cbBacklightTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBacklightTimeout.Location = new System.Drawing.Point(200, 20);
            this.cbBacklightTimeout.Size = new System.Drawing.Size(160, 21);
            this.cbBacklightTimeout.Name = "cbBacklightTimeout";
            // 
            // lblPowerOffTimeout
            // 
            this.lblPowerOffTimeout.AutoSize = true;
            this.lblPowerOffTimeout.Location = new System.Drawing.Point(20, 53);
            this.lblPowerOffTimeout.Text = "Power-off timeout";
            this.lblPowerOffTimeout.Name = "lblPowerOffTimeout";
            // 
            // cbPowerOffTimeout
            // 
            this.cbPowerOffTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPowerOffTimeout.Location = new System.Drawing.Point(200, 50);
            this.cbPowerOffTimeout.Size = new System.Drawing.Size(160, 21);
            this.cbPowerOffTimeout.Name = "cbPowerOffTimeout";
            // 
            // btnReadSystemSettings
            // 
            this.btnReadSystemSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadSystemSettings.Location = new System.Drawing.Point(712, 512);
            this.btnReadSystemSettings.Size = new System.Drawing.Size(80, 26);
            this.btnReadSystemSettings.Text = "Read";
            this.btnReadSystemSettings.UseVisualStyleBackColor = true;
            this.btnReadSystemSettings.Name = "btnReadSystemSettings";
            this.btnReadSystemSettings.Click += new System.EventHandler(this.btnReadSystemSettings_Click);
            // 
            // btnWriteSystemSettings
            // 
            this.btnWriteSystemSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteSystemSettings.Location = new System.Drawing.Point(802, 512);
            this.btnWriteSystemSettings.Size = new System.Drawing.Size(80, 26);
            this.btnWriteSystemSettings.Text = "Write";
            this.btnWriteSystemSettings.UseVisualStyleBackColor = true;
            this.btnWriteSystemSettings.Name = "btnWriteSystemSettings";
            this.btnWriteSystemSettings.Click += new System.EventHandler(this.btnWriteSystemSettings_Click);
            // 
            // tpUserSettings
            // 
            this.tpUserSettings.Controls.Add(this.lblCaliber);
            this.tpUserSettings.Controls.Add(this.cbCaliber);
            this.tpUserSettings.Controls.Add(this.lblBarrel);
            this.tpUserSettings.Controls.Add(this.cbBarrel);
            this.tpUserSettings.Controls.Add(this.lblTargetFPS);
            this.tpUserSettings.Controls.Add(this.nudTargetFPS);
            this.tpUserSettings.Controls.Add(this.lblPower);
            this.tpUserSettings.Controls.Add(this.nudPower);
            this.tpUserSettings.Controls.Add(this.lblTargetPressure);
            this.tpUserSettings.Controls.Add(this.nudTargetPressure);
            this.tpUserSettings.Controls.Add(this.btnReadUserSettings);
            this.tpUserSettings.Controls.Add(this.btnWriteUserSettings);
            this.tpUserSettings.Name = "tpUserSettings";
            this.tpUserSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpUserSettings.Size = new System.Drawing.Size(892, 550);
            this.tpUserSettings.Text = "User settings";
            this.tpUserSettings.UseVisualStyleBackColor = true;
            // 
            // lblCaliber
            // 
            this.lblCaliber.AutoSize = true;
            this.lblCaliber.Location = new System.Drawing.Point(20, 23);
            this.lblCaliber.Text = "Caliber";
            this.lblCaliber.Name = "lblCaliber";
            // 
            // cbCaliber
            // 
            this.cbCaliber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCaliber.Location = new System.Drawing.Point(200, 20);
            this.cbCaliber.Size = new System.Drawing.Size(160, 21);
            this.cbCaliber.Name = "cbCaliber";
            // 
            // lblBarrel
            // 
            this.lblBarrel.AutoSize = true;
            this.lblBarrel.Location = new System.Drawing.Point(20, 53);
            this.lblBarrel.Text = "Barrel length";
            this.lblBarrel.Name = "lblBarrel";
            // 
            // cbBarrel
            // 
            this.cbBarrel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBarrel.Location = new System.Drawing.Point(200, 50);
            this.cbBarrel.Size = new System.Drawing.Size(160, 21);
            this.cbBarrel.Name = "cbBarrel";
            // 
            // lblTargetFPS
            // 
            this.lblTargetFPS.AutoSize = true;
            this.lblTargetFPS.Location = new System.Drawing.Point(20, 83);
            this.lblTargetFPS.Text = "Target velocity";
            this.lblTargetFPS.Name = "lblTargetFPS";
            // 
            // nudTargetFPS
            // 
            this.nudTargetFPS.Unit = "fps";
            this.nudTargetFPS.Location = new System.Drawing.Point(200, 80);
            this.nudTargetFPS.Size = new System.Drawing.Size(120, 20);
            this.nudTargetFPS.Minimum = new decimal(Limits.MINIMUM_FPS);
            this.nudTargetFPS.Maximum = new decimal(Limits.MAXIMUM_FPS);
            this.nudTargetFPS.Increment = 1;
            this.nudTargetFPS.DecimalPlaces = 0;
            this.nudTargetFPS.Name = "nudTargetFPS";
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Location = new System.Drawing.Point(20, 113);
            this.lblPower.Text = "Power";
            this.lblPower.Name = "lblPower";
            // 
            // nudPower
            // 
            this.nudPower.Unit = "%";
            this.nudPower.Location = new System.Drawing.Point(200, 110);
            this.nudPower.Size = new System.Drawing.Size(120, 20);
            this.nudPower.Minimum = new decimal(Limits.MINIMUM_POWER);
            this.nudPower.Maximum = new decimal(Limits.MAXIMUM_POWER);
            this.nudPower.Increment = 1;
            this.nudPower.DecimalPlaces = 0;
            this.nudPower.Name = "nudPower";
            // 
            // lblTargetPressure
            // 
            this.lblTargetPressure.AutoSize = true;
            this.lblTargetPressure.Location = new System.Drawing.Point(20, 143);
            this.lblTargetPressure.Text = "Target pressure";
            this.lblTargetPressure.Name = "lblTargetPressure";
            // 
            // nudTargetPressure
            // 
            this.nudTargetPressure.Unit = "bar";
            this.nudTargetPressure.Location = new System.Drawing.Point(200, 140);
            this.nudTargetPressure.Size = new System.Drawing.Size(120, 20);
            this.nudTargetPressure.Minimum = new decimal(Limits.MINIMUM_PRESSURE);
            this.nudTargetPressure.Maximum = new decimal(Limits.MAXIMUM_PRESSURE);
            this.nudTargetPressure.Increment = 1;
            this.nudTargetPressure.DecimalPlaces = 0;
            this.nudTargetPressure.Name = "nudTargetPressure";
            // 
            // btnReadUserSettings
            // 
            this.btnReadUserSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadUserSettings.Location = new System.Drawing.Point(712, 512);
            this.btnReadUserSettings.Size = new System.Drawing.Size(80, 26);
            this.btnReadUserSettings.Text = "Read";
            this.btnReadUserSettings.UseVisualStyleBackColor = true;
            this.btnReadUserSettings.Name = "btnReadUserSettings";
            this.btnReadUserSettings.Click += new System.EventHandler(this.btnReadUserSettings_Click);
            // 
            // btnWriteUserSettings
            // 
            this.btnWriteUserSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteUserSettings.Location = new System.Drawing.Point(802, 512);
            this.btnWriteUserSettings.Size = new System.Drawing.Size(80, 26);
            this.btnWriteUserSettings.Text = "Write";
            this.btnWriteUserSettings.UseVisualStyleBackColor = true;
            this.btnWriteUserSettings.Name = "btnWriteUserSettings";
            this.btnWriteUserSettings.Click += new System.EventHandler(this.btnWriteUserSettings_Click);
            // 
            // tpFactoryTables
            // 
            this.tpFactoryTables.Controls.Add(this.tvFactoryTables);
            this.tpFactoryTables.Controls.Add(this.lblFacTable);
            this.tpFactoryTables.Controls.Add(this.tablePanel);
            this.tpFactoryTables.Controls.Add(this.btnWriteSingleFacTable);
            this.tpFactoryTables.Controls.Add(this.btnReadFacTables);
            this.tpFactoryTables.Controls.Add(this.btnWriteFacTables);
            this.tpFactoryTables.Name = "tpFactoryTables";
            this.tpFactoryTables.Padding = new System.Windows.Forms.Padding(3);
            this.tpFactoryTables.Size = new System.Drawing.Size(892, 550);
            this.tpFactoryTables.Text = "Factory tables";
            this.tpFactoryTables.UseVisualStyleBackColor = true;
            // 
            // tvFactoryTables
            // 
            this.tvFactoryTables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.tvFactoryTables.HideSelection = false;
            this.tvFactoryTables.Location = new System.Drawing.Point(8, 8);
            this.tvFactoryTables.Size = new System.Drawing.Size(250, 530);
            this.tvFactoryTables.Name = "tvFactoryTables";
            this.tvFactoryTables.AddNewTable += this.treeView_AddNewTable;
            this.tvFactoryTables.DeleteTable += new System.EventHandler(this.treeView_DeleteTable);
            this.tvFactoryTables.SelectedTableChanged += new System.EventHandler(this.treeView_SelectedTableChanged);
            // 
            // lblFacTable
            // 
            this.lblFacTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFacTable.AutoEllipsis = true;
            this.lblFacTable.Location = new System.Drawing.Point(266, 8);
            this.lblFacTable.Size = new System.Drawing.Size(618, 20);
            this.lblFacTable.Name = "lblFacTable";
            // 
            // tablePanel
            // 
            this.tablePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tablePanel.Location = new System.Drawing.Point(266, 32);
            this.tablePanel.Size = new System.Drawing.Size(618, 472);
            this.tablePanel.Name = "tablePanel";
            // 
            // btnWriteSingleFacTable
            // 
            this.btnWriteSingleFacTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWriteSingleFacTable.Enabled = false;
            this.btnWriteSingleFacTable.Location = new System.Drawing.Point(266, 512);
            this.btnWriteSingleFacTable.Size = new System.Drawing.Size(140, 26);
            this.btnWriteSingleFacTable.Text = "Write shown table";
            this.btnWriteSingleFacTable.UseVisualStyleBackColor = true;
            this.btnWriteSingleFacTable.Name = "btnWriteSingleFacTable";
            this.btnWriteSingleFacTable.Click += new System.EventHandler(this.btnWriteSingleFacTable_Click);
            // 
            // btnReadFacTables
            // 
            this.btnReadFacTables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadFacTables.Location = new System.Drawing.Point(712, 512);
            this.btnReadFacTables.Size = new System.Drawing.Size(80, 26);
            this.btnReadFacTables.Text = "Read";
            this.btnReadFacTables.UseVisualStyleBackColor = true;
            this.btnReadFacTables.Name = "btnReadFacTables";
            this.btnReadFacTables.Click += new System.EventHandler(this.btnReadFacTables_Click);
            // 
            // btnWriteFacTables
            // 
            this.btnWriteFacTables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteFacTables.Location = new System.Drawing.Point(802, 512);
            this.btnWriteFacTables.Size = new System.Drawing.Size(80, 26);
            this.btnWriteFacTables.Text = "Write";
            this.btnWriteFacTables.UseVisualStyleBackColor = true;
            this.btnWriteFacTables.Name = "btnWriteFacTables";
            this.btnWriteFacTables.Click += new System.EventHandler(this.btnWriteFacTables_Click);
            // 
            // tpPowerTable
            // 
            this.tpPowerTable.Controls.Add(this.gvSub12Table);
            this.tpPowerTable.Controls.Add(this.btnReadPowerTable);
            this.tpPowerTable.Controls.Add(this.btnWritePowerTable);
            this.tpPowerTable.Name = "tpPowerTable";
            this.tpPowerTable.Padding = new System.Windows.Forms.Padding(3);
            this.tpPowerTable.Size = new System.Drawing.Size(892, 550);
            this.tpPowerTable.Text = "Power table";
            this.tpPowerTable.UseVisualStyleBackColor = true;
            // 
            // gvSub12Table
            // 
            this.gvSub12Table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvSub12Table.ContextMenuStrip = this.ctxPowerTable;
            this.gvSub12Table.Location = new System.Drawing.Point(8, 8);
            this.gvSub12Table.Size = new System.Drawing.Size(876, 496);
            this.gvSub12Table.Name = "gvSub12Table";
            // 
            // btnReadPowerTable
            // 
            this.btnReadPowerTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadPowerTable.Location = new System.Drawing.Point(712, 512);
            this.btnReadPowerTable.Size = new System.Drawing.Size(80, 26);
            this.btnReadPowerTable.Text = "Read";
            this.btnReadPowerTable.UseVisualStyleBackColor = true;
            this.btnReadPowerTable.Name = "btnReadPowerTable";
            this.btnReadPowerTable.Click += new System.EventHandler(this.btnReadPowerTable_Click);
            // 
            // btnWritePowerTable
            // 
            this.btnWritePowerTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWritePowerTable.Location = new System.Drawing.Point(802, 512);
            this.btnWritePowerTable.Size = new System.Drawing.Size(80, 26);
            this.btnWritePowerTable.Text = "Write";
            this.btnWritePowerTable.UseVisualStyleBackColor = true;
            this.btnWritePowerTable.Name = "btnWritePowerTable";
            this.btnWritePowerTable.Click += new System.EventHandler(this.btnWritePowerTable_Click);
            // 
            // tpUserTable
            // 
            this.tpUserTable.Controls.Add(this.gvUserTable);
            this.tpUserTable.Controls.Add(this.btnReadUserTable);
            this.tpUserTable.Controls.Add(this.btnWriteUserTable);
            this.tpUserTable.Name = "tpUserTable";
            this.tpUserTable.Padding = new System.Windows.Forms.Padding(3);
            this.tpUserTable.Size = new System.Drawing.Size(892, 550);
            this.tpUserTable.Text = "User table";
            this.tpUserTable.UseVisualStyleBackColor = true;
            // 
            // gvUserTable
            // 
            this.gvUserTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvUserTable.ContextMenuStrip = this.ctxUserTable;
            this.gvUserTable.Location = new System.Drawing.Point(8, 8);
            this.gvUserTable.Size = new System.Drawing.Size(876, 496);
            this.gvUserTable.Name = "gvUserTable";
            // 
            // btnReadUserTable
            // 
            this.btnReadUserTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadUserTable.Location = new System.Drawing.Point(712, 512);
            this.btnReadUserTable.Size = new System.Drawing.Size(80, 26);
            this.btnReadUserTable.Text = "Read";
            this.btnReadUserTable.UseVisualStyleBackColor = true;
            this.btnReadUserTable.Name = "btnReadUserTable";
            this.btnReadUserTable.Click += new System.EventHandler(this.btnReadUserTable_Click);
            // 
            // btnWriteUserTable
            // 
            this.btnWriteUserTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteUserTable.Location = new System.Drawing.Point(802, 512);
            this.btnWriteUserTable.Size = new System.Drawing.Size(80, 26);
            this.btnWriteUserTable.Text = "Write";
            this.btnWriteUserTable.UseVisualStyleBackColor = true;
            this.btnWriteUserTable.Name = "btnWriteUserTable";
            this.btnWriteUserTable.Click += new System.EventHandler(this.btnWriteUserTable_Click);
            // 
            // _tpFactoryTest
            // 
            this._tpFactoryTest.Controls.Add(this.cbTestEnable);
            this._tpFactoryTest.Controls.Add(this.lblWorkingPress);
            this._tpFactoryTest.Controls.Add(this.nudWorkingPress);
            this._tpFactoryTest.Controls.Add(this.lblOptimalPress);
            this._tpFactoryTest.Controls.Add(this.nudOptimalPress);
            this._tpFactoryTest.Controls.Add(this.lblMinimumPress);
            this._tpFactoryTest.Controls.Add(this.nudMinimumPress);
            this._tpFactoryTest.Controls.Add(this.lblTestFPS);
            this._tpFactoryTest.Controls.Add(this.nudTestFPS);
            this._tpFactoryTest.Controls.Add(this.lblTestHammerPulse);
            this._tpFactoryTest.Controls.Add(this.nudTestHammerPulse);
            this._tpFactoryTest.Controls.Add(this.lblTestCapacitorVoltage);
            this._tpFactoryTest.Controls.Add(this.nudTestCapacitorVoltage);
            this._tpFactoryTest.Controls.Add(this.lblTestSlope);
            this._tpFactoryTest.Controls.Add(this.nudTestSlope);
            this._tpFactoryTest.Controls.Add(this.cbMCTEnabled);
            this._tpFactoryTest.Controls.Add(this.cbAVTEnabled);
            this._tpFactoryTest.Controls.Add(this.lblMctPressComp);
            this._tpFactoryTest.Controls.Add(this.nudMctPressComp);
            this._tpFactoryTest.Controls.Add(this.imgMctPressComp);
            this._tpFactoryTest.Controls.Add(this.lblAvtPulseComp);
            this._tpFactoryTest.Controls.Add(this.nudAvtPulseComp);
            this._tpFactoryTest.Controls.Add(this.imgAvtPulseComp);
            this._tpFactoryTest.Controls.Add(this.lblAVTVoltageComp);
            this._tpFactoryTest.Controls.Add(this.nudAVTVoltageComp);
            this._tpFactoryTest.Controls.Add(this.imgAVTVoltageComp);
            this._tpFactoryTest.Controls.Add(this.lblChronoSimulation);
            this._tpFactoryTest.Controls.Add(this.nudChronoSimulation);
            this._tpFactoryTest.Controls.Add(this.btnReadTest);
            this._tpFactoryTest.Controls.Add(this.btnWriteTest);
            this._tpFactoryTest.Name = "_tpFactoryTest";
            this._tpFactoryTest.Padding = new System.Windows.Forms.Padding(3);
            this._tpFactoryTest.Size = new System.Drawing.Size(892, 550);
            this._tpFactoryTest.Text = "Factory test";
            this._tpFactoryTest.UseVisualStyleBackColor = true;
            this._tpFactoryTest.DoubleClick += new System.EventHandler(this._tpFactoryTest_DoubleClick);
            // 
            // cbTestEnable
            // 
            this.cbTestEnable.AutoSize = true;
            this.cbTestEnable.Location = new System.Drawing.Point(20, 15);
            this.cbTestEnable.Text = "Test values enabled";
            this.cbTestEnable.Name = "cbTestEnable";
            this.cbTestEnable.CheckedChanged += new System.EventHandler(this.cbTestEnable_CheckStateChanged);
            // 
            // lblWorkingPress
            // 
            this.lblWorkingPress.AutoSize = true;
            this.lblWorkingPress.Location = new System.Drawing.Point(20, 48);
            this.lblWorkingPress.Text = "Working pressure";
            this.lblWorkingPress.Name = "lblWorkingPress";
            // 
            // nudWorkingPress
            // 
            this.nudWorkingPress.Unit = "bar";
            this.nudWorkingPress.Location = new System.Drawing.Point(200, 45);
            this.nudWorkingPress.Size = new System.Drawing.Size(120, 20);
            this.nudWorkingPress.Minimum = new decimal(Limits.MINIMUM_PRESSURE);
            this.nudWorkingPress.Maximum = new decimal(Limits.MAXIMUM_PRESSURE);
            this.nudWorkingPress.Increment = 1;
            this.nudWorkingPress.DecimalPlaces = 0;
            this.nudWorkingPress.Enabled = false;
            this.nudWorkingPress.Name = "nudWorkingPress";
            // 
            // lblOptimalPress
            // 
            this.lblOptimalPress.AutoSize = true;
            this.lblOptimalPress.Location = new System.Drawing.Point(20, 78);
            this.lblOptimalPress.Text = "Optimal pressure";
            this.lblOptimalPress.Name = "lblOptimalPress";
            // 
            // nudOptimalPress
            // 
            this.nudOptimalPress.Unit = "bar";
            this.nudOptimalPress.Location = new System.Drawing.Point(200, 75);
            this.nudOptimalPress.Size = new System.Drawing.Size(120, 20);
            this.nudOptimalPress.Minimum = new decimal(Limits.MINIMUM_PRESSURE);
            this.nudOptimalPress.Maximum = new decimal(Limits.MAXIMUM_PRESSURE);
            this.nudOptimalPress.Increment = 1;
            this.nudOptimalPress.DecimalPlaces = 0;
            this.nudOptimalPress.Enabled = false;
            this.nudOptimalPress.Name = "nudOptimalPress";
            // 
            // lblMinimumPress
            // 
            this.lblMinimumPress.AutoSize = true;
            this.lblMinimumPress.Location = new System.Drawing.Point(20, 108);
            this.lblMinimumPress.Text = "Minimum pressure";
            this.lblMinimumPress.Name = "lblMinimumPress";
            // 
            // nudMinimumPress
            // 
            this.nudMinimumPress.Unit = "bar";
            this.nudMinimumPress.Location = new System.Drawing.Point(200, 105);
            this.nudMinimumPress.Size = new System.Drawing.Size(120, 20);
            this.nudMinimumPress.Minimum = new decimal(Limits.MINIMUM_PRESSURE);
            this.nudMinimumPress.Maximum = new decimal(Limits.MAXIMUM_PRESSURE);
            this.nudMinimumPress.Increment = 1;
            this.nudMinimumPress.DecimalPlaces = 0;
            this.nudMinimumPress.Enabled = false;
            this.nudMinimumPress.Name = "nudMinimumPress";
            // 
            // lblTestFPS
            // 
            this.lblTestFPS.AutoSize = true;
            this.lblTestFPS.Location = new System.Drawing.Point(20, 138);
            this.lblTestFPS.Text = "Velocity";
            this.lblTestFPS.Name = "lblTestFPS";
            // 
            // nudTestFPS
            // 
            this.nudTestFPS.Unit = "fps";
            this.nudTestFPS.Location = new System.Drawing.Point(200, 135);
            this.nudTestFPS.Size = new System.Drawing.Size(120, 20);
            this.nudTestFPS.Minimum = new decimal(Limits.MINIMUM_FPS);
            this.nudTestFPS.Maximum = new decimal(Limits.MAXIMUM_FPS);
            this.nudTestFPS.Increment = 1;
            this.nudTestFPS.DecimalPlaces = 0;
            this.nudTestFPS.Enabled = false;
            this.nudTestFPS.Name = "nudTestFPS";
            // 
            // lblTestHammerPulse
            // 
            this.lblTestHammerPulse.AutoSize = true;
            this.lblTestHammerPulse.Location = new System.Drawing.Point(20, 168);
            this.lblTestHammerPulse.Text = "Hammer pulse length";
            this.lblTestHammerPulse.Name = "lblTestHammerPulse";
            // 
            // nudTestHammerPulse
            // 
            this.nudTestHammerPulse.Unit = "µs";
            this.nudTestHammerPulse.Location = new System.Drawing.Point(200, 165);
            this.nudTestHammerPulse.Size = new System.Drawing.Size(120, 20);
            this.nudTestHammerPulse.Minimum = new decimal(Limits.MINIMUM_PULSE_LENGTH);
            this.nudTestHammerPulse.Maximum = new decimal(Limits.MAXIMUM_PULSE_LENGTH);
            this.nudTestHammerPulse.Increment = 1;
            this.nudTestHammerPulse.DecimalPlaces = 0;
            this.nudTestHammerPulse.Enabled = false;
            this.nudTestHammerPulse.Name = "nudTestHammerPulse";
            // 
            // lblTestCapacitorVoltage
            // 
            this.lblTestCapacitorVoltage.AutoSize = true;
            this.lblTestCapacitorVoltage.Location = new System.Drawing.Point(20, 198);
            this.lblTestCapacitorVoltage.Text = "Capacitor voltage";
            this.lblTestCapacitorVoltage.Name = "lblTestCapacitorVoltage";
            // 
            // nudTestCapacitorVoltage
            // 
            this.nudTestCapacitorVoltage.Unit = "V";
            this.nudTestCapacitorVoltage.Location = new System.Drawing.Point(200, 195);
            this.nudTestCapacitorVoltage.Size = new System.Drawing.Size(120, 20);
            this.nudTestCapacitorVoltage.Minimum = new decimal(Limits.MINIMUM_CAPACITOR_VOLTAGE);
            this.nudTestCapacitorVoltage.Maximum = new decimal(Limits.MAXIMUM_CAPACITOR_VOLTAGE);
            this.nudTestCapacitorVoltage.Increment = 0.1M;
            this.nudTestCapacitorVoltage.DecimalPlaces = 1;
            this.nudTestCapacitorVoltage.Enabled = false;
            this.nudTestCapacitorVoltage.Name = "nudTestCapacitorVoltage";
            // 
            // lblTestSlope
            // 
            this.lblTestSlope.AutoSize = true;
            this.lblTestSlope.Location = new System.Drawing.Point(20, 228);
            this.lblTestSlope.Text = "Slope";
            this.lblTestSlope.Name = "lblTestSlope";
            // 
            // nudTestSlope
            // 
            this.nudTestSlope.Unit = "";
            this.nudTestSlope.Location = new System.Drawing.Point(200, 225);
            this.nudTestSlope.Size = new System.Drawing.Size(120, 20);
            this.nudTestSlope.Minimum = new decimal(0);
            this.nudTestSlope.Maximum = new decimal(10);
            this.nudTestSlope.Increment = 0.01M;
            this.nudTestSlope.DecimalPlaces = 2;
            this.nudTestSlope.Enabled = false;
            this.nudTestSlope.Name = "nudTestSlope";
            // 
            // cbMCTEnabled
            // 
            this.cbMCTEnabled.AutoSize = true;
            this.cbMCTEnabled.Location = new System.Drawing.Point(420, 15);
            this.cbMCTEnabled.Text = "MCT enabled";
            this.cbMCTEnabled.Name = "cbMCTEnabled";
            // 
            // cbAVTEnabled
            // 
            this.cbAVTEnabled.AutoSize = true;
            this.cbAVTEnabled.Location = new System.Drawing.Point(420, 45);
            this.cbAVTEnabled.Text = "AVT enabled";
            this.cbAVTEnabled.Name = "cbAVTEnabled";
            // 
            // lblMctPressComp
            // 
            this.lblMctPressComp.AutoSize = true;
            this.lblMctPressComp.Location = new System.Drawing.Point(420, 78);
            this.lblMctPressComp.Text = "MCT pressure compensation";
            this.lblMctPressComp.Name = "lblMctPressComp";
            // 
            // nudMctPressComp
            // 
            this.nudMctPressComp.Unit = "bar";
            this.nudMctPressComp.Location = new System.Drawing.Point(600, 75);
            this.nudMctPressComp.Size = new System.Drawing.Size(120, 20);
            this.nudMctPressComp.Minimum = new decimal(-50);
            this.nudMctPressComp.Maximum = new decimal(50);
            this.nudMctPressComp.Increment = 1;
            this.nudMctPressComp.DecimalPlaces = 0;
            this.nudMctPressComp.ContextMenuStrip = this.ctxTestCompensation;
            this.nudMctPressComp.Name = "nudMctPressComp";
            // 
            // imgMctPressComp
            // 
            this.imgMctPressComp.ContextMenuStrip = this.ctxTestCompensation;
            this.imgMctPressComp.Location = new System.Drawing.Point(600, 75);
            this.imgMctPressComp.Size = new System.Drawing.Size(120, 20);
            this.imgMctPressComp.TabStop = false;
            this.imgMctPressComp.Visible = false;
            this.imgMctPressComp.Name = "imgMctPressComp";
            // 
            // lblAvtPulseComp
            // 
            this.lblAvtPulseComp.AutoSize = true;
            this.lblAvtPulseComp.Location = new System.Drawing.Point(420, 108);
            this.lblAvtPulseComp.Text = "AVT pulse compensation";
            this.lblAvtPulseComp.Name = "lblAvtPulseComp";
            // 
            // nudAvtPulseComp
            // 
            this.nudAvtPulseComp.Unit = "µs";
            this.nudAvtPulseComp.Location = new System.Drawing.Point(600, 105);
            this.nudAvtPulseComp.Size = new System.Drawing.Size(120, 20);
            this.nudAvtPulseComp.Minimum = new decimal(-500);
            this.nudAvtPulseComp.Maximum = new decimal(500);
            this.nudAvtPulseComp.Increment = 1;
            this.nudAvtPulseComp.DecimalPlaces = 0;
            this.nudAvtPulseComp.ContextMenuStrip = this.ctxTestCompensation;
            this.nudAvtPulseComp.Name = "nudAvtPulseComp";
            // 
            // imgAvtPulseComp
            // 
            this.imgAvtPulseComp.ContextMenuStrip = this.ctxTestCompensation;
            this.imgAvtPulseComp.Location = new System.Drawing.Point(600, 105);
            this.imgAvtPulseComp.Size = new System.Drawing.Size(120, 20);
            this.imgAvtPulseComp.TabStop = false;
            this.imgAvtPulseComp.Visible = false;
            this.imgAvtPulseComp.Name = "imgAvtPulseComp";
            // 
            // lblAVTVoltageComp
            // 
            this.lblAVTVoltageComp.AutoSize = true;
            this.lblAVTVoltageComp.Location = new System.Drawing.Point(420, 138);
            this.lblAVTVoltageComp.Text = "AVT voltage compensation";
            this.lblAVTVoltageComp.Name = "lblAVTVoltageComp";
            // 
            // nudAVTVoltageComp
            // 
            this.nudAVTVoltageComp.Unit = "V";
            this.nudAVTVoltageComp.Location = new System.Drawing.Point(600, 135);
            this.nudAVTVoltageComp.Size = new System.Drawing.Size(120, 20);
            this.nudAVTVoltageComp.Minimum = new decimal(-1);
            this.nudAVTVoltageComp.Maximum = new decimal(1);
            this.nudAVTVoltageComp.Increment = 0.1M;
            this.nudAVTVoltageComp.DecimalPlaces = 1;
            this.nudAVTVoltageComp.ContextMenuStrip = this.ctxTestCompensation;
            this.nudAVTVoltageComp.Name = "nudAVTVoltageComp";
            this.nudAVTVoltageComp.ValueChanged += new System.EventHandler(this.nudAVTVoltageComp_ValueChanged);
            // 
            // imgAVTVoltageComp
            // 
            this.imgAVTVoltageComp.ContextMenuStrip = this.ctxTestCompensation;
            this.imgAVTVoltageComp.Location = new System.Drawing.Point(600, 135);
            this.imgAVTVoltageComp.Size = new System.Drawing.Size(120, 20);
            this.imgAVTVoltageComp.TabStop = false;
            this.imgAVTVoltageComp.Visible = false;
            this.imgAVTVoltageComp.Name = "imgAVTVoltageComp";
            // 
            // lblChronoSimulation
            // 
            this.lblChronoSimulation.AutoSize = true;
            this.lblChronoSimulation.Location = new System.Drawing.Point(420, 168);
            this.lblChronoSimulation.Text = "Chrono simulation";
            this.lblChronoSimulation.Visible = false;
            this.lblChronoSimulation.Name = "lblChronoSimulation";
            // 
            // nudChronoSimulation
            // 
            this.nudChronoSimulation.Unit = "fps";
            this.nudChronoSimulation.Location = new System.Drawing.Point(600, 165);
            this.nudChronoSimulation.Size = new System.Drawing.Size(120, 20);
            this.nudChronoSimulation.Minimum = new decimal(0);
            this.nudChronoSimulation.Maximum = new decimal(Limits.MAXIMUM_FPS);
            this.nudChronoSimulation.Increment = 1;
            this.nudChronoSimulation.DecimalPlaces = 0;
            this.nudChronoSimulation.Visible = false;
            this.nudChronoSimulation.Name = "nudChronoSimulation";
            // 
            // btnReadTest
            // 
            this.btnReadTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadTest.Location = new System.Drawing.Point(712, 512);
            this.btnReadTest.Size = new System.Drawing.Size(80, 26);
            this.btnReadTest.Text = "Read";
            this.btnReadTest.UseVisualStyleBackColor = true;
            this.btnReadTest.Name = "btnReadTest";
            this.btnReadTest.Click += new System.EventHandler(this.btnReadTest_Click);
            // 
            // btnWriteTest
            // 
            this.btnWriteTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteTest.Location = new System.Drawing.Point(802, 512);
            this.btnWriteTest.Size = new System.Drawing.Size(80, 26);
            this.btnWriteTest.Text = "Write";
            this.btnWriteTest.UseVisualStyleBackColor = true;
            this.btnWriteTest.Name = "btnWriteTest";
            this.btnWriteTest.Click += new System.EventHandler(this.btnWriteTest_Click);
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.lvLog);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(892, 550);
            this.tpLog.Text = "Log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // lvLog
            // 
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chTime, this.chMessage });
            this.lvLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLog.FullRowSelect = true;
            this.lvLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvLog.SmallImageList = this.imgLog;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = System.Windows.Forms.View.Details;
            this.lvLog.Name = "lvLog";
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            this.chTime.Width = 80;
            // 
            // chMessage
            // 
            this.chMessage.Text = "Message";
            this.chMessage.Width = 780;
            // 
            // imgLog
            // 
            this.imgLog.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLog.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLog.Images.Add(global::Manhattan_Control_Panel.Properties.Resources.Ok);
            this.imgLog.Images.Add(global::Manhattan_Control_Panel.Properties.Resources.Fail);
            this.imgLog.Images.Add(global::Manhattan_Control_Panel.Properties.Resources.Start);
            this.imgLog.Images.Add(global::Manhattan_Control_Panel.Properties.Resources.Stop);
            this.imgLog.Images.Add(global::Manhattan_Control_Panel.Properties.Resources.Wait);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control Panel";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tpSystemSettings.ResumeLayout(false);
            this.tpSystemSettings.PerformLayout();
            this.tpUserSettings.ResumeLayout(false);
            this.tpUserSettings.PerformLayout();
            this.tpFactoryTables.ResumeLayout(false);
            this.tpFactoryTables.PerformLayout();
            this.tpPowerTable.ResumeLayout(false);
            this.tpPowerTable.PerformLayout();
            this.tpUserTable.ResumeLayout(false);
            this.tpUserTable.PerformLayout();
            this._tpFactoryTest.ResumeLayout(false);
            this._tpFactoryTest.PerformLayout();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadConfigurationFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem sendCurrentTabToDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiveCurrentTabFromDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendAllTabsToDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiveAllTabsFromDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chronographToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ChronographOffsetCompensationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BuiltinChronographSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _tsmiPort;
        private System.Windows.Forms.ToolStripMenuItem _tsmiLed;
        private System.Windows.Forms.ContextMenuStrip ctxFacTable;
        private System.Windows.Forms.ToolStripMenuItem FacSetRowCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox tscbFacTableRowCount;
        private System.Windows.Forms.ToolStripMenuItem FacInsertOneRowBeforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FacInsertOneRowAfterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FacDeleteCurrentRowToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxPowerTable;
        private System.Windows.Forms.ToolStripMenuItem PowerSetRowCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox tscbPowerTableRowCount;
        private System.Windows.Forms.ToolStripMenuItem PowerInsertOneRowBeforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PowerInsertOneRowAfterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PowerDeleteCurrentRowToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxUserTable;
        private System.Windows.Forms.ToolStripMenuItem UserSetRowCountToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox tscbUserTableRowCount;
        private System.Windows.Forms.ToolStripMenuItem UserInsertOneRowBeforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserInsertOneRowAfterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserDeleteCurrentRowToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctxTestCompensation;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem resetAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableAllCompensationValuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableAllCompensationValuesToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpSystemSettings;
        private System.Windows.Forms.TabPage tpUserSettings;
        private System.Windows.Forms.TabPage tpFactoryTables;
        private System.Windows.Forms.TabPage tpPowerTable;
        private System.Windows.Forms.TabPage tpUserTable;
        private System.Windows.Forms.TabPage _tpFactoryTest;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.Label lblBacklightTimeout;
        private System.Windows.Forms.ComboBox cbBacklightTimeout;
        private System.Windows.Forms.Label lblPowerOffTimeout;
        private System.Windows.Forms.ComboBox cbPowerOffTimeout;
        private System.Windows.Forms.Button btnReadSystemSettings;
        private System.Windows.Forms.Button btnWriteSystemSettings;
        private System.Windows.Forms.Label lblCaliber;
        private System.Windows.Forms.ComboBox cbCaliber;
        private System.Windows.Forms.Label lblBarrel;
        private System.Windows.Forms.ComboBox cbBarrel;
        private System.Windows.Forms.Label lblTargetFPS;
        private Manhattan_Control_Panel.NumericUpDownEx nudTargetFPS;
        private System.Windows.Forms.Label lblPower;
        private Manhattan_Control_Panel.NumericUpDownEx nudPower;
        private System.Windows.Forms.Label lblTargetPressure;
        private Manhattan_Control_Panel.NumericUpDownEx nudTargetPressure;
        private System.Windows.Forms.Button btnReadUserSettings;
        private System.Windows.Forms.Button btnWriteUserSettings;
        private Manhattan_Control_Panel.FacTableTreeView tvFactoryTables;
        private System.Windows.Forms.Label lblFacTable;
        private System.Windows.Forms.Panel tablePanel;
        private System.Windows.Forms.Button btnWriteSingleFacTable;
        private System.Windows.Forms.Button btnReadFacTables;
        private System.Windows.Forms.Button btnWriteFacTables;
        private GridCtrl.Grid gvSub12Table;
        private System.Windows.Forms.Button btnReadPowerTable;
        private System.Windows.Forms.Button btnWritePowerTable;
        private GridCtrl.Grid gvUserTable;
        private System.Windows.Forms.Button btnReadUserTable;
        private System.Windows.Forms.Button btnWriteUserTable;
        private System.Windows.Forms.CheckBox cbTestEnable;
        private System.Windows.Forms.Label lblWorkingPress;
        private Manhattan_Control_Panel.NumericUpDownEx nudWorkingPress;
        private System.Windows.Forms.Label lblOptimalPress;
        private Manhattan_Control_Panel.NumericUpDownEx nudOptimalPress;
        private System.Windows.Forms.Label lblMinimumPress;
        private Manhattan_Control_Panel.NumericUpDownEx nudMinimumPress;
        private System.Windows.Forms.Label lblTestFPS;
        private Manhattan_Control_Panel.NumericUpDownEx nudTestFPS;
        private System.Windows.Forms.Label lblTestHammerPulse;
        private Manhattan_Control_Panel.NumericUpDownEx nudTestHammerPulse;
        private System.Windows.Forms.Label lblTestCapacitorVoltage;
        private Manhattan_Control_Panel.NumericUpDownEx nudTestCapacitorVoltage;
        private System.Windows.Forms.Label lblTestSlope;
        private Manhattan_Control_Panel.NumericUpDownEx nudTestSlope;
        private System.Windows.Forms.CheckBox cbMCTEnabled;
        private System.Windows.Forms.CheckBox cbAVTEnabled;
        private System.Windows.Forms.Label lblMctPressComp;
        private Manhattan_Control_Panel.NumericUpDownEx nudMctPressComp;
        private System.Windows.Forms.PictureBox imgMctPressComp;
        private System.Windows.Forms.Label lblAvtPulseComp;
        private Manhattan_Control_Panel.NumericUpDownEx nudAvtPulseComp;
        private System.Windows.Forms.PictureBox imgAvtPulseComp;
        private System.Windows.Forms.Label lblAVTVoltageComp;
        private Manhattan_Control_Panel.NumericUpDownEx nudAVTVoltageComp;
        private System.Windows.Forms.PictureBox imgAVTVoltageComp;
        private System.Windows.Forms.Label lblChronoSimulation;
        private Manhattan_Control_Panel.NumericUpDownEx nudChronoSimulation;
        private System.Windows.Forms.Button btnReadTest;
        private System.Windows.Forms.Button btnWriteTest;
        private System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chMessage;
        private System.Windows.Forms.ImageList imgLog;
    }
}
