// Stand-in for the maker's profile editor (PDFCompress), which can't be had: a tool strip with the
// profile's name, to pick one of the engine's profiles or to type a new one, and the profile's
// options. The about, drop zone and results parts of the real editor are not rebuilt; their
// switches are only kept.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PDFCompress
{
    public class ProfilesControl : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripComboBox cmbProfile = new ToolStripComboBox();
        private readonly CheckBox chkRemoveDocumentInformation = new CheckBox();
        private readonly PDFCompressor compressor = new PDFCompressor();
        private bool filling;

        public ProfilesControl()
        {
            cmbProfile.Name = "cmbProfile";
            cmbProfile.Size = new Size(250, 23);
            cmbProfile.SelectedIndexChanged += (sender, e) =>
            {
                if (!filling)
                    CurrentProfile = cmbProfile.Text;
            };
            toolStrip.Items.Add(new ToolStripLabel("Profile:"));
            toolStrip.Items.Add(cmbProfile);

            chkRemoveDocumentInformation.Name = "chkRemoveDocumentInformation";
            chkRemoveDocumentInformation.Text = "Remove document information";
            chkRemoveDocumentInformation.Location = new Point(12, 40);
            chkRemoveDocumentInformation.AutoSize = true;

            Controls.Add(chkRemoveDocumentInformation);
            Controls.Add(toolStrip);
        }

        public bool AboutVisible { get; set; }

        public bool DropZoneVisible { get; set; }

        public bool ResultsVisible { get; set; }

        public bool ToolstripVisible
        {
            get => toolStrip.Visible;
            set => toolStrip.Visible = value;
        }

        public bool RemoveDocumentInformationVisible
        {
            get => chkRemoveDocumentInformation.Visible;
            set => chkRemoveDocumentInformation.Visible = value;
        }

        public ToolStripRenderMode RenderMode
        {
            get => toolStrip.RenderMode;
            set => toolStrip.RenderMode = value;
        }

        /// <summary>
        /// The name shown in the tool strip. Setting it lists the engine's profiles again and, when
        /// the named one exists, shows its options.
        /// </summary>
        public string CurrentProfile
        {
            get => cmbProfile.Text.Trim();
            set
            {
                filling = true;
                cmbProfile.Items.Clear();
                cmbProfile.Items.AddRange(compressor.GetProfiles());
                cmbProfile.Text = value;
                filling = false;
                if (value == "<default>" || value == "<Standard>" || File.Exists(Path.Combine(compressor.ProfilesFolder, value + ".ppc")))
                {
                    compressor.LoadProfile(value);
                    chkRemoveDocumentInformation.Checked = compressor.RemoveDocumentInformation;
                }
            }
        }

        /// <summary>Writes the shown options as name.ppc into the engine's profiles folder.</summary>
        public void SaveProfile(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("No profile name given.");
            compressor.RemoveDocumentInformation = chkRemoveDocumentInformation.Checked;
            compressor.WriteProfile(name.Trim());
        }
    }
}
