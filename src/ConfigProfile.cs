/*
 * Shows a dialog for editing one compression profile through ProfilesControl. The constructor
 * stores the profile name, the Load handler selects it in the control, and OK saves whichever
 * profile the control has current before closing.
 */
using System;
using System.Windows.Forms;

namespace DropCompress
{
    public partial class ConfigProfile : Form
    {
        public ConfigProfile(string profile)
        {
            InitializeComponent();
            this.Profile = profile;
        }

        string Profile { get; set; }

        private void ConfigProfile_Load(object sender, EventArgs e)
        {
            profilesControl1.RemoveDocumentInformationVisible = true;
            profilesControl1.ToolstripVisible = false;
            profilesControl1.CurrentProfile = Profile;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            profilesControl1.SaveProfile(profilesControl1.CurrentProfile);
            this.Close();
        }
    }
}
