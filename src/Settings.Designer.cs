namespace DropCompress
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.chkAutoStartApp = new System.Windows.Forms.CheckBox();
            this.chkAskProfile = new System.Windows.Forms.CheckBox();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkMonitorFolder = new System.Windows.Forms.CheckBox();
            this.panelMonitoredFolder = new System.Windows.Forms.Panel();
            this.cmbMonitoredFolderProfile = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkParseSubfolders = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.updDelaySeconds = new System.Windows.Forms.NumericUpDown();
            this.btnSetInputFolder = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMonitoredFolder = new System.Windows.Forms.TextBox();
            this.panelLog = new System.Windows.Forms.Panel();
            this.chkShowSpaceUsage = new System.Windows.Forms.CheckBox();
            this.chkShowDetails = new System.Windows.Forms.CheckBox();
            this.btnErase = new System.Windows.Forms.Button();
            this.btnOpenLog = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLogName = new System.Windows.Forms.TextBox();
            this.btnLogFolder = new System.Windows.Forms.Button();
            this.txtLogFolder = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkDisableLog = new System.Windows.Forms.CheckBox();
            this.chkShowDropZone = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbProfiles = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSetOutputFolder = new System.Windows.Forms.Button();
            this.btnOpenOutFolder = new System.Windows.Forms.Button();
            this.tcSettings = new NETCommon.UI.Controls.CustomTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.profilesControl1 = new PDFCompress.ProfilesControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnEmailSettings = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.chkSendByEmail = new System.Windows.Forms.CheckBox();
            this.cmbActionIfExist = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.panelMonitoredFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDelaySeconds)).BeginInit();
            this.panelLog.SuspendLayout();
            this.tcSettings.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkAutoStartApp
            // 
            resources.ApplyResources(this.chkAutoStartApp, "chkAutoStartApp");
            this.chkAutoStartApp.Name = "chkAutoStartApp";
            this.toolTip1.SetToolTip(this.chkAutoStartApp, resources.GetString("chkAutoStartApp.ToolTip"));
            this.chkAutoStartApp.UseVisualStyleBackColor = true;
            // 
            // chkAskProfile
            // 
            resources.ApplyResources(this.chkAskProfile, "chkAskProfile");
            this.chkAskProfile.Name = "chkAskProfile";
            this.toolTip1.SetToolTip(this.chkAskProfile, resources.GetString("chkAskProfile.ToolTip"));
            this.chkAskProfile.UseVisualStyleBackColor = true;
            // 
            // cmbLang
            // 
            resources.ApplyResources(this.cmbLang, "cmbLang");
            this.cmbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Items.AddRange(new object[] {
            resources.GetString("cmbLang.Items"),
            resources.GetString("cmbLang.Items1"),
            resources.GetString("cmbLang.Items2")});
            this.cmbLang.Name = "cmbLang";
            this.toolTip1.SetToolTip(this.cmbLang, resources.GetString("cmbLang.ToolTip"));
            this.cmbLang.SelectedIndexChanged += new System.EventHandler(this.cmbLang_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // chkMonitorFolder
            // 
            resources.ApplyResources(this.chkMonitorFolder, "chkMonitorFolder");
            this.chkMonitorFolder.Checked = true;
            this.chkMonitorFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonitorFolder.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chkMonitorFolder.Name = "chkMonitorFolder";
            this.toolTip1.SetToolTip(this.chkMonitorFolder, resources.GetString("chkMonitorFolder.ToolTip"));
            this.chkMonitorFolder.UseVisualStyleBackColor = true;
            this.chkMonitorFolder.CheckedChanged += new System.EventHandler(this.chkMonitorFolder_CheckedChanged);
            // 
            // panelMonitoredFolder
            // 
            resources.ApplyResources(this.panelMonitoredFolder, "panelMonitoredFolder");
            this.panelMonitoredFolder.Controls.Add(this.cmbMonitoredFolderProfile);
            this.panelMonitoredFolder.Controls.Add(this.label9);
            this.panelMonitoredFolder.Controls.Add(this.chkParseSubfolders);
            this.panelMonitoredFolder.Controls.Add(this.label8);
            this.panelMonitoredFolder.Controls.Add(this.updDelaySeconds);
            this.panelMonitoredFolder.Controls.Add(this.btnSetInputFolder);
            this.panelMonitoredFolder.Controls.Add(this.label3);
            this.panelMonitoredFolder.Controls.Add(this.txtMonitoredFolder);
            this.panelMonitoredFolder.Name = "panelMonitoredFolder";
            this.toolTip1.SetToolTip(this.panelMonitoredFolder, resources.GetString("panelMonitoredFolder.ToolTip"));
            // 
            // cmbMonitoredFolderProfile
            // 
            resources.ApplyResources(this.cmbMonitoredFolderProfile, "cmbMonitoredFolderProfile");
            this.cmbMonitoredFolderProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonitoredFolderProfile.FormattingEnabled = true;
            this.cmbMonitoredFolderProfile.Items.AddRange(new object[] {
            resources.GetString("cmbMonitoredFolderProfile.Items"),
            resources.GetString("cmbMonitoredFolderProfile.Items1"),
            resources.GetString("cmbMonitoredFolderProfile.Items2")});
            this.cmbMonitoredFolderProfile.Name = "cmbMonitoredFolderProfile";
            this.toolTip1.SetToolTip(this.cmbMonitoredFolderProfile, resources.GetString("cmbMonitoredFolderProfile.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // chkParseSubfolders
            // 
            resources.ApplyResources(this.chkParseSubfolders, "chkParseSubfolders");
            this.chkParseSubfolders.Name = "chkParseSubfolders";
            this.toolTip1.SetToolTip(this.chkParseSubfolders, resources.GetString("chkParseSubfolders.ToolTip"));
            this.chkParseSubfolders.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // updDelaySeconds
            // 
            resources.ApplyResources(this.updDelaySeconds, "updDelaySeconds");
            this.updDelaySeconds.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.updDelaySeconds.Name = "updDelaySeconds";
            this.toolTip1.SetToolTip(this.updDelaySeconds, resources.GetString("updDelaySeconds.ToolTip"));
            // 
            // btnSetInputFolder
            // 
            resources.ApplyResources(this.btnSetInputFolder, "btnSetInputFolder");
            this.btnSetInputFolder.Name = "btnSetInputFolder";
            this.toolTip1.SetToolTip(this.btnSetInputFolder, resources.GetString("btnSetInputFolder.ToolTip"));
            this.btnSetInputFolder.UseVisualStyleBackColor = true;
            this.btnSetInputFolder.Click += new System.EventHandler(this.btnSetInputFolder_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // txtMonitoredFolder
            // 
            resources.ApplyResources(this.txtMonitoredFolder, "txtMonitoredFolder");
            this.txtMonitoredFolder.Name = "txtMonitoredFolder";
            this.toolTip1.SetToolTip(this.txtMonitoredFolder, resources.GetString("txtMonitoredFolder.ToolTip"));
            this.txtMonitoredFolder.Leave += new System.EventHandler(this.txtMonitoredFolder_Leave);
            // 
            // panelLog
            // 
            resources.ApplyResources(this.panelLog, "panelLog");
            this.panelLog.Controls.Add(this.chkShowSpaceUsage);
            this.panelLog.Controls.Add(this.chkShowDetails);
            this.panelLog.Controls.Add(this.btnErase);
            this.panelLog.Controls.Add(this.btnOpenLog);
            this.panelLog.Controls.Add(this.label7);
            this.panelLog.Controls.Add(this.label6);
            this.panelLog.Controls.Add(this.txtLogName);
            this.panelLog.Controls.Add(this.btnLogFolder);
            this.panelLog.Controls.Add(this.txtLogFolder);
            this.panelLog.Controls.Add(this.cmbType);
            this.panelLog.Controls.Add(this.label2);
            this.panelLog.Name = "panelLog";
            this.toolTip1.SetToolTip(this.panelLog, resources.GetString("panelLog.ToolTip"));
            // 
            // chkShowSpaceUsage
            // 
            resources.ApplyResources(this.chkShowSpaceUsage, "chkShowSpaceUsage");
            this.chkShowSpaceUsage.Name = "chkShowSpaceUsage";
            this.toolTip1.SetToolTip(this.chkShowSpaceUsage, resources.GetString("chkShowSpaceUsage.ToolTip"));
            this.chkShowSpaceUsage.UseVisualStyleBackColor = true;
            // 
            // chkShowDetails
            // 
            resources.ApplyResources(this.chkShowDetails, "chkShowDetails");
            this.chkShowDetails.Name = "chkShowDetails";
            this.toolTip1.SetToolTip(this.chkShowDetails, resources.GetString("chkShowDetails.ToolTip"));
            this.chkShowDetails.UseVisualStyleBackColor = true;
            // 
            // btnErase
            // 
            resources.ApplyResources(this.btnErase, "btnErase");
            this.btnErase.Name = "btnErase";
            this.toolTip1.SetToolTip(this.btnErase, resources.GetString("btnErase.ToolTip"));
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnOpenLog
            // 
            resources.ApplyResources(this.btnOpenLog, "btnOpenLog");
            this.btnOpenLog.Name = "btnOpenLog";
            this.toolTip1.SetToolTip(this.btnOpenLog, resources.GetString("btnOpenLog.ToolTip"));
            this.btnOpenLog.UseVisualStyleBackColor = true;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // txtLogName
            // 
            resources.ApplyResources(this.txtLogName, "txtLogName");
            this.txtLogName.Name = "txtLogName";
            this.toolTip1.SetToolTip(this.txtLogName, resources.GetString("txtLogName.ToolTip"));
            // 
            // btnLogFolder
            // 
            resources.ApplyResources(this.btnLogFolder, "btnLogFolder");
            this.btnLogFolder.Name = "btnLogFolder";
            this.toolTip1.SetToolTip(this.btnLogFolder, resources.GetString("btnLogFolder.ToolTip"));
            this.btnLogFolder.UseVisualStyleBackColor = true;
            this.btnLogFolder.Click += new System.EventHandler(this.btnLogFolder_Click);
            // 
            // txtLogFolder
            // 
            resources.ApplyResources(this.txtLogFolder, "txtLogFolder");
            this.txtLogFolder.Name = "txtLogFolder";
            this.txtLogFolder.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtLogFolder, resources.GetString("txtLogFolder.ToolTip"));
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            resources.GetString("cmbType.Items"),
            resources.GetString("cmbType.Items1")});
            this.cmbType.Name = "cmbType";
            this.toolTip1.SetToolTip(this.cmbType, resources.GetString("cmbType.ToolTip"));
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // chkDisableLog
            // 
            resources.ApplyResources(this.chkDisableLog, "chkDisableLog");
            this.chkDisableLog.Checked = true;
            this.chkDisableLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisableLog.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chkDisableLog.Name = "chkDisableLog";
            this.toolTip1.SetToolTip(this.chkDisableLog, resources.GetString("chkDisableLog.ToolTip"));
            this.chkDisableLog.UseVisualStyleBackColor = true;
            this.chkDisableLog.CheckedChanged += new System.EventHandler(this.chkDisableLog_CheckedChanged);
            // 
            // chkShowDropZone
            // 
            resources.ApplyResources(this.chkShowDropZone, "chkShowDropZone");
            this.chkShowDropZone.Name = "chkShowDropZone";
            this.toolTip1.SetToolTip(this.chkShowDropZone, resources.GetString("chkShowDropZone.ToolTip"));
            this.chkShowDropZone.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // cmbProfiles
            // 
            resources.ApplyResources(this.cmbProfiles, "cmbProfiles");
            this.cmbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProfiles.FormattingEnabled = true;
            this.cmbProfiles.Items.AddRange(new object[] {
            resources.GetString("cmbProfiles.Items"),
            resources.GetString("cmbProfiles.Items1"),
            resources.GetString("cmbProfiles.Items2")});
            this.cmbProfiles.Name = "cmbProfiles";
            this.toolTip1.SetToolTip(this.cmbProfiles, resources.GetString("cmbProfiles.ToolTip"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.ForeColor = System.Drawing.Color.Black;
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip1.SetToolTip(this.button_OK, resources.GetString("button_OK.ToolTip"));
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // btnSetOutputFolder
            // 
            resources.ApplyResources(this.btnSetOutputFolder, "btnSetOutputFolder");
            this.btnSetOutputFolder.Name = "btnSetOutputFolder";
            this.toolTip1.SetToolTip(this.btnSetOutputFolder, resources.GetString("btnSetOutputFolder.ToolTip"));
            this.btnSetOutputFolder.UseVisualStyleBackColor = true;
            this.btnSetOutputFolder.Click += new System.EventHandler(this.btnSetOutputFolder_Click);
            // 
            // btnOpenOutFolder
            // 
            resources.ApplyResources(this.btnOpenOutFolder, "btnOpenOutFolder");
            this.btnOpenOutFolder.Name = "btnOpenOutFolder";
            this.toolTip1.SetToolTip(this.btnOpenOutFolder, resources.GetString("btnOpenOutFolder.ToolTip"));
            this.btnOpenOutFolder.UseVisualStyleBackColor = true;
            this.btnOpenOutFolder.Click += new System.EventHandler(this.btnOpenOutFolder_Click);
            // 
            // tcSettings
            // 
            resources.ApplyResources(this.tcSettings, "tcSettings");
            this.tcSettings.Controls.Add(this.tabPage1);
            this.tcSettings.Controls.Add(this.tabPage2);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.toolTip1.SetToolTip(this.tcSettings, resources.GetString("tcSettings.ToolTip"));
            this.tcSettings.SelectedIndexChanged += new System.EventHandler(this.tcSettings_SelectedIndexChanged);
            this.tcSettings.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcSettings_Selecting);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.profilesControl1);
            this.tabPage1.Name = "tabPage1";
            this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // profilesControl1
            // 
            this.profilesControl1.AboutVisible = false;
            resources.ApplyResources(this.profilesControl1, "profilesControl1");
            this.profilesControl1.DropZoneVisible = false;
            this.profilesControl1.Name = "profilesControl1";
            this.profilesControl1.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.profilesControl1.ResultsVisible = false;
            this.profilesControl1.ToolstripVisible = false;
            this.toolTip1.SetToolTip(this.profilesControl1, resources.GetString("profilesControl1.ToolTip"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.btnEmailSettings);
            this.tabPage2.Controls.Add(this.btnOpenOutFolder);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.chkSendByEmail);
            this.tabPage2.Controls.Add(this.cmbActionIfExist);
            this.tabPage2.Controls.Add(this.btnSetOutputFolder);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.txtOutputFolder);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.chkAutoStartApp);
            this.tabPage2.Controls.Add(this.cmbProfiles);
            this.tabPage2.Controls.Add(this.chkAskProfile);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.cmbLang);
            this.tabPage2.Controls.Add(this.chkShowDropZone);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.panelLog);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.chkDisableLog);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.panel4);
            this.tabPage2.Controls.Add(this.chkMonitorFolder);
            this.tabPage2.Controls.Add(this.panelMonitoredFolder);
            this.tabPage2.Name = "tabPage2";
            this.toolTip1.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnEmailSettings
            // 
            resources.ApplyResources(this.btnEmailSettings, "btnEmailSettings");
            this.btnEmailSettings.Name = "btnEmailSettings";
            this.toolTip1.SetToolTip(this.btnEmailSettings, resources.GetString("btnEmailSettings.ToolTip"));
            this.btnEmailSettings.UseVisualStyleBackColor = true;
            this.btnEmailSettings.Click += new System.EventHandler(this.btnEmailSettings_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // chkSendByEmail
            // 
            resources.ApplyResources(this.chkSendByEmail, "chkSendByEmail");
            this.chkSendByEmail.Name = "chkSendByEmail";
            this.toolTip1.SetToolTip(this.chkSendByEmail, resources.GetString("chkSendByEmail.ToolTip"));
            this.chkSendByEmail.UseVisualStyleBackColor = true;
            this.chkSendByEmail.CheckedChanged += new System.EventHandler(this.chkSendByEmail_CheckedChanged);
            // 
            // cmbActionIfExist
            // 
            resources.ApplyResources(this.cmbActionIfExist, "cmbActionIfExist");
            this.cmbActionIfExist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActionIfExist.FormattingEnabled = true;
            this.cmbActionIfExist.Items.AddRange(new object[] {
            resources.GetString("cmbActionIfExist.Items"),
            resources.GetString("cmbActionIfExist.Items1")});
            this.cmbActionIfExist.Name = "cmbActionIfExist";
            this.toolTip1.SetToolTip(this.cmbActionIfExist, resources.GetString("cmbActionIfExist.ToolTip"));
            this.cmbActionIfExist.SelectedIndexChanged += new System.EventHandler(this.cmbActionIfExist_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // txtOutputFolder
            // 
            resources.ApplyResources(this.txtOutputFolder, "txtOutputFolder");
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.toolTip1.SetToolTip(this.txtOutputFolder, resources.GetString("txtOutputFolder.ToolTip"));
            this.txtOutputFolder.Leave += new System.EventHandler(this.txtOutputFolder_Leave);
            // 
            // Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcSettings);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.Load += new System.EventHandler(this.Settings_Load);
            this.panelMonitoredFolder.ResumeLayout(false);
            this.panelMonitoredFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDelaySeconds)).EndInit();
            this.panelLog.ResumeLayout(false);
            this.panelLog.PerformLayout();
            this.tcSettings.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkAutoStartApp;
        private System.Windows.Forms.CheckBox chkAskProfile;
        private System.Windows.Forms.ComboBox cmbLang;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkMonitorFolder;
        private System.Windows.Forms.Panel panelMonitoredFolder;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown updDelaySeconds;
        private System.Windows.Forms.Button btnSetInputFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMonitoredFolder;
        private System.Windows.Forms.Panel panelLog;
        private System.Windows.Forms.Button btnErase;
        private System.Windows.Forms.Button btnOpenLog;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtLogName;
        private System.Windows.Forms.Button btnLogFolder;
        private System.Windows.Forms.TextBox txtLogFolder;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkDisableLog;
        private System.Windows.Forms.CheckBox chkShowDropZone;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbProfiles;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.CheckBox chkParseSubfolders;
        private System.Windows.Forms.ToolTip toolTip1;
        private NETCommon.UI.Controls.CustomTabControl tcSettings;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbMonitoredFolderProfile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbActionIfExist;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSetOutputFolder;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnOpenOutFolder;
        private System.Windows.Forms.CheckBox chkShowSpaceUsage;
        private System.Windows.Forms.CheckBox chkShowDetails;
        private PDFCompress.ProfilesControl profilesControl1;
        private System.Windows.Forms.Button btnEmailSettings;
        private System.Windows.Forms.CheckBox chkSendByEmail;
    }
}
