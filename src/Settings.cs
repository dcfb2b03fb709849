/*
 * Loads the application's options from a per-user registry key into the dialog's controls when the
 * form loads, then lets the user edit them on two tabs: profiles on the first, general options on
 * the second. On OK, FindErrors validates the monitored folder, the current profile is saved
 * through profilesControl1, and the option values are written back under the same key. OK also
 * adds or removes the auto-start Run entry and copies a few values into GeneralSettings before
 * closing. Both profile combo boxes are filled from Common.GetProfiles in the constructor and
 * refilled on each tab change. The window position is restored on load and saved on closing.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DropCompress
{
    public partial class Settings : Form
    {
        /// <summary>
        /// Profile name supplied by the caller; Settings_Load copies it into SelectedProfile only
        /// when it is not blank.
        /// </summary>
        string Profile { get; set; }
        /// <summary>
        /// Tab index passed straight to tcSettings.SelectTab on load; 0 is the profiles tab.
        /// </summary>
        int SelectedPage { get; set; }
        /// <summary>
        /// Set only in Settings_Load; when blank, the LastProfile registry value decides which
        /// profile profilesControl1 opens.
        /// </summary>
        string SelectedProfile { get; set; }

        public Settings(string profile = "", int selectedPage = 0)
        {
            InitializeComponent();
            Profile = profile;
            SelectedPage = selectedPage;

            // The lists are filled before Load runs, so the profile names read from the registry
            // there can be matched with Items.Contains. No oldValue is passed, so nothing is
            // selected yet.
            SetArrayToComboBox(Common.GetProfiles(), cmbProfiles, true);
            SetArrayToComboBox(Common.GetProfiles(), cmbMonitoredFolderProfile, true);
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            // Uses the same key and value name as Settings_FormClosing. Width and Height are set
            // right after this, so any size restored here is replaced by 624 by 580.
            WindowsPosition.LoadPosition(Properties.Resources.RegistryKey + Properties.Resources.AppName, "SettingsPosition", this);
            
            tcSettings.SelectTab(SelectedPage);
            Width = 624;
            Height = 580;
            if (!string.IsNullOrWhiteSpace(Profile))
                SelectedProfile=Profile;

            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Properties.Resources.RegistryKey + Properties.Resources.AppName))
            {
                // Picks the caller's profile first, then LastProfile, then "default". For example,
                // Profile "" and LastProfile "web" gives "web". A missing LastProfile value yields
                // the "default" fallback passed to GetValue.
                profilesControl1.CurrentProfile = !string.IsNullOrWhiteSpace(SelectedProfile) ? SelectedProfile : !string.IsNullOrWhiteSpace(reg.GetValue("LastProfile", "default").ToString()) ? reg.GetValue("LastProfile", "default").ToString() : "default";
            }

            // The designer starts the toolstrip hidden; it is shown here once the profile is
            // loaded.
            profilesControl1.ToolstripVisible = true;
            profilesControl1.ResultsVisible = false;
            profilesControl1.DropZoneVisible = false;
            profilesControl1.AboutVisible = false;
            profilesControl1.RemoveDocumentInformationVisible = true;

            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Properties.Resources.RegistryKey + Properties.Resources.AppName))
            {
                RegistryKey runkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // Auto-start is shown as on whenever the Run value names an existing file, even if
                // that file is not this executable.
                string programPath = runkey.GetValue(Properties.Resources.AppName, "").ToString();
                runkey.Close();
                chkAutoStartApp.Checked = File.Exists(programPath);

                // Booleans written with SetValue(bool) are stored as the strings "True" or
                // "False", so the comparison lowercases them first.
                chkShowDropZone.Checked = reg.GetValue("ShowDropZone", "true").ToString().ToLower() == "true";
                chkAskProfile.Checked = reg.GetValue("AskForProfile", "false").ToString().ToLower() == "true";
                // Language is saved as the DWORD of cmbLang.SelectedIndex, so "2" selects the
                // third language.
                cmbLang.SelectedIndex = Convert.ToInt32(reg.GetValue("Language", "0").ToString());
                // Default output folder is CommonApplicationData\BaseComponent\AppName\Output. The
                // same default is used when the stored value is blank.
                string startUpFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Resources.BaseComponent, Properties.Resources.AppName, "Output");
                string outFolder = reg.GetValue("OutputFolder", startUpFolder).ToString();
                if (string.IsNullOrWhiteSpace(outFolder))
                    outFolder = startUpFolder;
                txtOutputFolder.Text = outFolder;

                var monitoredFolderDefaultProfile = reg.GetValue("MonitoredFolderProfile", Common.GetDefaultProfile()).ToString();
                monitoredFolderDefaultProfile = string.IsNullOrWhiteSpace(monitoredFolderDefaultProfile) ? Common.GetDefaultProfile() : monitoredFolderDefaultProfile;
                // A stored profile that no longer exists is ignored, and the combo keeps no
                // selection.
                if (cmbMonitoredFolderProfile.Items.Contains(monitoredFolderDefaultProfile))
                    cmbMonitoredFolderProfile.Text = monitoredFolderDefaultProfile;

                // Action is saved as an int. Only "1" selects index 1; "0", or "-1" from an
                // unselected save, selects index 0. A missing value defaults to 1.
                cmbActionIfExist.SelectedIndex = reg.GetValue("Action", 1).ToString() == "1" ? 1 : 0;

                // The designer starts this box checked. A stored "false" therefore changes it and
                // fires chkDisableLog_CheckedChanged, which enables panelLog.
                chkDisableLog.Checked = reg.GetValue("DisableLog", "false").ToString().ToLower() == "true";
                try
                {
                    // A non-numeric value throws FormatException and an out-of-range index throws
                    // ArgumentOutOfRangeException; both fall back to 1. Setting the index runs
                    // cmbType_SelectedIndexChanged before the ShowDetails and ShowSpaceUsage
                    // values are read below.
                    cmbType.SelectedIndex = Convert.ToInt32(reg.GetValue("LogType", "1").ToString());
                }
                catch
                {
                    cmbType.SelectedIndex = 1;
                }

                // The log folder defaults to the application data folder itself, without the
                // Output subfolder.
                txtLogFolder.Text = reg.GetValue("LogFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Resources.BaseComponent, Properties.Resources.AppName)).ToString();
                txtLogName.Text = reg.GetValue("LogName", "Log").ToString();

                chkShowDetails.Checked = reg.GetValue("ShowDetails", "false").ToString().ToLower() == "true";
                chkShowSpaceUsage.Checked = reg.GetValue("ShowSpaceUsage", "false").ToString().ToLower() == "true";

                chkSendByEmail.Checked = reg.GetValue("SendByEmail", "false").ToString().ToLower() == "true";
                // CheckedChanged fires only when the value changes, so this call keeps
                // btnEmailSettings in step even when the stored value matches the designer state.
                chkSendByEmailCheckedChanged();

                // The designer starts this box checked, so a stored "false" fires
                // chkMonitorFolder_CheckedChanged and disables panelMonitoredFolder.
                chkMonitorFolder.Checked = reg.GetValue("IsMonitoredFolder", "false").ToString().ToLower() == "true";
                txtMonitoredFolder.Text = reg.GetValue("MonitoredFolder", "").ToString();
                chkParseSubfolders.Checked = reg.GetValue("ParseSubfolders", "false").ToString().ToLower() == "true";

                var defaultProfile = reg.GetValue("DefaultProfile", Common.GetDefaultProfile()).ToString();
                defaultProfile= string.IsNullOrWhiteSpace(defaultProfile) ? Common.GetDefaultProfile() : defaultProfile;
                // If the stored default profile is gone, "default" is selected and written back so
                // the next load finds it. If "default" is missing too, nothing is selected and the
                // registry is left unchanged.
                if (cmbProfiles.Items.Contains(defaultProfile))
                {
                    cmbProfiles.Text = defaultProfile;
                }
                else
                {
                    if (cmbProfiles.Items.Contains("default"))
                    {
                        cmbProfiles.Text = "default";
                        reg.SetValue("DefaultProfile", "default");
                    }
                }

                // DelaySeconds is saved from a decimal as a string such as "5". The control
                // accepts 0 to 999.
                updDelaySeconds.Value = Convert.ToInt32(reg.GetValue("DelaySeconds", "0").ToString());
            }

            // The designer sets TopMost so the dialog opens in front; clearing it here stops it
            // from staying above other windows.
            this.TopMost = false;
        }

        private void Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowsPosition.SavePosition(Properties.Resources.RegistryKey + Properties.Resources.AppName, "SettingsPosition", this);
        }

        /// <summary>
        /// Replaces all items, which also clears the selection. Text is restored only when
        /// saveValue is set and oldValue is among the new items. The callers here never pass
        /// oldValue, so tcSettings_SelectedIndexChanged restores the selection itself.
        /// </summary>
        static void SetArrayToComboBox(IEnumerable<string> array, ComboBox cb, bool saveValue = true, string oldValue = "")
        {
            cb.Items.Clear();
            foreach (string item in array)
            {
                cb.Items.Add(item);
            }
            if (saveValue)
            {
                if (cb.Items.Contains(oldValue))
                    cb.Text = oldValue;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // An invalid monitored folder shows a message and stops here, so nothing is saved and
            // the dialog stays open.
            if (this.FindErrors())
                return;

            #region profiles

            // A failed profile save is shown and keeps the dialog open with its edits.
            try
            {
                // The profile is saved before the registry writes, so a failure here leaves every
                // registry value unchanged.
                profilesControl1.SaveProfile(profilesControl1.CurrentProfile);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(Properties.Resources.RegistryKey + Properties.Resources.AppName))
            {
                // Booleans become "True"/"False" strings and SelectedIndex values become DWORDs,
                // matching the parsing in Settings_Load.
                reg.SetValue("AskForProfile", chkAskProfile.Checked);
                reg.SetValue("IsMonitoredFolder", chkMonitorFolder.Checked);
                reg.SetValue("ShowDropZone", chkShowDropZone.Checked);
                reg.SetValue("Language", cmbLang.SelectedIndex);
                reg.SetValue("DefaultProfile", cmbProfiles.Text);
                // Records the profile being edited, so the next load without a caller profile
                // reopens it.
                reg.SetValue("LastProfile", profilesControl1.CurrentProfile);
                reg.SetValue("OutputFolder", txtOutputFolder.Text);
                reg.SetValue("Action", cmbActionIfExist.SelectedIndex);
                reg.SetValue("DisableLog", chkDisableLog.Checked);
                reg.SetValue("LogType", cmbType.SelectedIndex);
                reg.SetValue("LogFolder", txtLogFolder.Text);
                // A blank log name is stored as "Log", the same default Settings_Load uses.
                reg.SetValue("LogName", string.IsNullOrWhiteSpace(txtLogName.Text) ? "Log" : txtLogName.Text);
                reg.SetValue("MonitoredFolder", txtMonitoredFolder.Text);
                reg.SetValue("MonitoredFolderProfile", cmbMonitoredFolderProfile.Text);
                reg.SetValue("ParseSubfolders", chkParseSubfolders.Checked);
                reg.SetValue("DelaySeconds", updDelaySeconds.Value);
                reg.SetValue("ShowDetails", chkShowDetails.Checked);
                reg.SetValue("ShowSpaceUsage", chkShowSpaceUsage.Checked);
                reg.SetValue("SendByEmail", chkSendByEmail.Checked);
            }

            if (chkAutoStartApp.Checked)
            {
                RegistryKey runkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // Stores the entry assembly's path; Settings_Load only checks that this file
                // exists.
                runkey.SetValue(Properties.Resources.AppName, Assembly.GetEntryAssembly().Location);
                runkey.Close();
            }
            else
            {
                RegistryKey runkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // Passing false suppresses the exception when the value is already absent.
                runkey.DeleteValue(Properties.Resources.AppName, false);
                runkey.Close();
            }
            // An unselected combo (-1) is stored here as 0.
            GeneralSettings.Action = cmbActionIfExist.SelectedIndex >= 0 ? cmbActionIfExist.SelectedIndex : 0;
            GeneralSettings.OutFolder = txtOutputFolder.Text;
            GeneralSettings.ShowDetails = chkShowDetails.Checked;
            GeneralSettings.ShowSpaceUsage = chkShowSpaceUsage.Checked;
            GeneralSettings.SendByEmail = chkSendByEmail.Checked;
            Close();
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            // The log path is folder + name + ".txt"; for example, "C:\Logs" and "Log" give
            // "C:\Logs\Log.txt". The file is emptied rather than deleted, and write errors are
            // ignored.
            string fileName = Path.Combine(txtLogFolder.Text, txtLogName.Text + ".txt");
            if (File.Exists(fileName))
            {
                try
                {
                    File.WriteAllText(fileName, string.Empty);
                }
                catch
                {
                }
            }
        }

        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            // An empty folder shows mesFileNotSelected, and a missing log file shows mesNoErrors.
            // Errors while opening an existing file are ignored.
            string fileName = this.txtLogFolder.Text;
            if (!string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(fileName, txtLogName.Text + ".txt");
                if (File.Exists(fileName))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(fileName);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, Properties.Resources.mesNoErrors, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBoxEx.Show(this, Properties.Resources.mesFileNotSelected, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnLogFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fd = new FolderBrowserDialog())
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    this.txtLogFolder.Text = fd.SelectedPath;
                }
            }
        }

        private void btnSetInputFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fd = new FolderBrowserDialog())
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    this.txtMonitoredFolder.Text = fd.SelectedPath;
                }
            }
        }

        private void txtMonitoredFolder_Leave(object sender, EventArgs e)
        {
            // Failures are ignored here; FindErrors checks again on OK and before switching to the
            // profiles tab.
            CreateDirectory(txtMonitoredFolder.Text);
        }

        private void CreateDirectory(string path)
        {
            // The path is trimmed for both the check and the creation, so " C:\In " creates
            // "C:\In". Creation errors, such as an empty or invalid path, are swallowed.
            if (!Directory.Exists(path.Trim()))
            {
                try
                {
                    Directory.CreateDirectory(path.Trim());
                }
                catch 
                {
                }
            }
        }

        private void chkDisableLog_CheckedChanged(object sender, EventArgs e)
        {
            // The log options are editable only while logging is not disabled.
            panelLog.Enabled = !chkDisableLog.Checked;
        }

        private void chkMonitorFolder_CheckedChanged(object sender, EventArgs e)
        {
            panelMonitoredFolder.Enabled = chkMonitorFolder.Checked;
        }

        /// <summary>
        /// Returns true after showing an error. The folder is checked only when monitoring is on. A
        /// non-blank path is created first if needed, while a blank path fails the Directory.Exists
        /// check.
        /// </summary>
        private bool FindErrors()
        {
            if (chkMonitorFolder.Checked)
            {
                var text = txtMonitoredFolder.Text.Trim();
                if (!string.IsNullOrWhiteSpace(text))
                    CreateDirectory(text);
                if (!Directory.Exists(text))
                {
                    MessageBoxEx.Show(this, Properties.Resources.mesCheckMonitoredFolder, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtMonitoredFolder.Select();
                    return true;
                }
            }

            return false;
        }

        private void tcSettings_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Switching to the profiles tab is cancelled while the monitored folder is invalid.
            // Moving to any other tab is never blocked.
            if (e.TabPageIndex == 0)
            {
                if (this.FindErrors())
                {
                    e.Cancel = true;
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void tcSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both profile lists are re-read from Common.GetProfiles on every tab change. The
            // previous selection is kept if it still exists and is not blank; otherwise the
            // default profile is chosen. Errors from setting Text are ignored.
            var oldText = cmbProfiles.Text;
            SetArrayToComboBox(Common.GetProfiles(), cmbProfiles);
            try
            {
                cmbProfiles.Text = cmbProfiles.Items.Contains(oldText) && !string.IsNullOrWhiteSpace(oldText) ? oldText : Common.GetDefaultProfile();
            }
            catch
            {
            }

            oldText = cmbMonitoredFolderProfile.Text;
            SetArrayToComboBox(Common.GetProfiles(), cmbMonitoredFolderProfile);
            try
            {
                cmbMonitoredFolderProfile.Text = cmbMonitoredFolderProfile.Items.Contains(oldText) && !string.IsNullOrWhiteSpace(oldText) ? oldText : Common.GetDefaultProfile();
            }
            catch
            {
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void cmbActionIfExist_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtOutputFolder_Leave(object sender, EventArgs e)
        {
            CreateDirectory(txtOutputFolder.Text);
        }

        private void btnSetOutputFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fd = new FolderBrowserDialog())
            {
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    txtOutputFolder.Text = fd.SelectedPath;
                }
            }
        }

        private void btnOpenOutFolder_Click(object sender, EventArgs e)
        {
            var outFolder = this.txtOutputFolder.Text;
            // A missing, non-blank folder is created first. If it still does not exist, or opening
            // it throws, the user sees mesCheckOutputFolder; success returns before that message.
            if (!Directory.Exists(outFolder) && !string.IsNullOrWhiteSpace(outFolder))
            {
                try
                {
                    Directory.CreateDirectory(outFolder);
                }
                catch { }
            }

            if (Directory.Exists(outFolder))
            {
                try
                {
                    Process.Start(txtOutputFolder.Text);
                    return;
                }
                catch { }
            }
            MessageBoxEx.Show(this, Properties.Resources.mesCheckOutputFolder, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only log type 0 allows the detail options. Any other type unchecks and disables both
            // boxes.
            if (cmbType.SelectedIndex == 0)
            {
                chkShowSpaceUsage.Enabled = chkShowDetails.Enabled = true;
            }
            else
            {
                chkShowDetails.Checked = chkShowSpaceUsage.Checked = chkShowSpaceUsage.Enabled = chkShowDetails.Enabled = false;
            }
        }

        private void btnEmailSettings_Click(object sender, EventArgs e)
        {
            var path = Program.GetEMailPath();
            // Builds the command line for the external email tool from Program.GetEMailPath and
            // DropZone.GetEMailArguments, passing an empty file list.
            var argument = DropZone.GetEMailArguments(true, Handle,new List<string>());

            // Start the process with arguments
            ProcessStartInfo startInfo = new ProcessStartInfo(path, argument);
            // Without shell execute, path must name an executable. Launch errors are shown in a
            // plain message box.
            startInfo.UseShellExecute = false;
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void chkSendByEmail_CheckedChanged(object sender, EventArgs e)
        {
            chkSendByEmailCheckedChanged();
        }

        /// <summary>
        /// Shared by the CheckedChanged handler and Settings_Load, so the button's state always
        /// follows the checkbox.
        /// </summary>
        private void chkSendByEmailCheckedChanged()
        {
            btnEmailSettings.Enabled = chkSendByEmail.Checked;
        }

        private void cmbLang_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
