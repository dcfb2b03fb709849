/*
 * Shows an always-on-top dialog that lists the .ppc profile files in a folder under common
 * application data and lets the user pick one. Changing the selection loads that profile through a
 * new PDFCompressor, and the handler is detached while the list is rebuilt so that refilling the
 * combo box triggers no loads. The config button opens Settings for the current name, then
 * refreshes the list and reloads. The caller reads IsSelectedProfile and SelectedProfile after the
 * dialog closes; the window position is restored on load and saved on closing.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DropCompress.Properties;
using PDFCompress;

namespace DropCompress
{
    public class SelectProfile : Form
    {
        private ComboBox cmbSelectedProfile;
        private Button btnOK;
        private Label label1;
        private Button btnConfig;

        public bool IsSelectedProfile { get; set; }

        public string SelectedProfile { get; set; }

        public string DefaultProfile { get; set; }
        private string[] Profiles { get; set; }

        /// <summary>
        /// The same folder the selection handler gives to PDFCompressor.
        /// </summary>
        private readonly string ProfilesFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent);

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;


        private ToolTip toolTip2;

        public SelectProfile()
        {
            InitializeComponent();            
            cmbSelectedProfile.SelectedIndexChanged += CmbSelectedProfile_SelectedIndexChanged;
        }


        /// <summary>
        /// Each selection builds a fresh compressor for the profiles folder and loads the named
        /// profile; the compressor is not kept afterwards.
        /// </summary>
        private void CmbSelectedProfile_SelectedIndexChanged(object sender, System.EventArgs e)
        {            
            var compressor = new PDFCompressor()
            {
                ProfilesFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent)
            };
            compressor.LoadProfile(cmbSelectedProfile.Text);
        }

        /// <summary>
        /// Fills the list with the handler detached. If the folder does not exist, the handler
        /// stays detached and the list stays empty. DefaultProfile is preselected only when it
        /// matches a listed name, and that selection also loads it.
        /// </summary>
        private void SelectProfile_Load(object sender, System.EventArgs e)
        {
            cmbSelectedProfile.SelectedIndexChanged -= CmbSelectedProfile_SelectedIndexChanged;
            WindowsPosition.LoadPosition(Resources.RegistryKey + Resources.AppName, "SelectProfilePosition", this);
            if (Directory.Exists(ProfilesFolder))
            {
                // Update list of profiles
                UpdateListProfiles(ProfilesFolder);
                cmbSelectedProfile.SelectedIndexChanged += CmbSelectedProfile_SelectedIndexChanged;

                if (!string.IsNullOrWhiteSpace(DefaultProfile))
                {
                    if (cmbSelectedProfile.Items.Contains(DefaultProfile))
                    {
                        cmbSelectedProfile.SelectedItem = DefaultProfile;
                    }
                }
            }
        }

        /// <summary>
        /// Lists top-level .ppc files by name without extension, e.g. Scan.ppc becomes Scan; the
        /// search runs on the ProfilesFolder field.
        /// </summary>
        private void UpdateListProfiles(string profilesFolder)
        {
            //preselect profiles in the combobox
            var files = Directory.GetFiles(ProfilesFolder, "*.ppc", System.IO.SearchOption.TopDirectoryOnly);
            cmbSelectedProfile.Items.Clear();
            foreach (var file in files)
            {
                cmbSelectedProfile.Items.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        /// <summary>
        /// IsSelectedProfile becomes true even when the combo box is empty, in which case
        /// SelectedProfile keeps whatever value it had.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            IsSelectedProfile = true;
            if (!string.IsNullOrWhiteSpace(cmbSelectedProfile.Text))
            {
                SelectedProfile = cmbSelectedProfile.Text;
            }
            Close();
        }

        private void SelectProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowsPosition.SavePosition(Resources.RegistryKey + Resources.AppName, "SelectProfilePosition", this);
        }

        /// <summary>
        /// Does nothing without a selected name. After Settings closes, the list is reread from
        /// disk and the same name is reselected if it is still present, otherwise the first entry.
        /// The handler is then called directly so the profile loads once.
        /// </summary>
        private void btnConfig_Click(object sender, System.EventArgs e)
        {
            var selectedProfile = cmbSelectedProfile.Text;
            if (!string.IsNullOrWhiteSpace(selectedProfile))
            {
                var settings = new Settings(selectedProfile, 0);
                settings.ShowDialog();
                cmbSelectedProfile.SelectedIndexChanged -= CmbSelectedProfile_SelectedIndexChanged;
                //update list of profiles
                UpdateListProfiles(ProfilesFolder);
                if (cmbSelectedProfile.Items.Contains(selectedProfile))
                {
                    cmbSelectedProfile.SelectedItem = selectedProfile;
                }
                else
                {
                    if (cmbSelectedProfile.Items.Count > 0)
                    {
                        cmbSelectedProfile.SelectedIndex = 0;
                    }
                }
                cmbSelectedProfile.SelectedIndexChanged += CmbSelectedProfile_SelectedIndexChanged;
                CmbSelectedProfile_SelectedIndexChanged(sender,e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo box uses DropDownList, so its text is always either empty or a listed profile
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(SelectProfile));
            this.cmbSelectedProfile = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfig = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cmbSelectedProfile
            // 
            this.cmbSelectedProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectedProfile.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSelectedProfile, "cmbSelectedProfile");
            this.cmbSelectedProfile.Name = "cmbSelectedProfile";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnConfig
            // 
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.Image = global::DropCompress.Properties.Resources.wrench;
            this.btnConfig.Name = "btnConfig";
            this.toolTip2.SetToolTip(this.btnConfig, resources.GetString("btnConfig.ToolTip"));
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // SelectProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbSelectedProfile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProfile";
            this.ShowIcon = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectProfile_FormClosing);
            this.Load += new System.EventHandler(this.SelectProfile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
