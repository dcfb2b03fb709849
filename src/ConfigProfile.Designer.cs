namespace DropCompress
{
    partial class ConfigProfile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigProfile));
            this.button_OK = new System.Windows.Forms.Button();
            this.profilesControl1 = new PDFCompress.ProfilesControl();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // profilesControl1
            // 
            this.profilesControl1.AboutVisible = false;
            resources.ApplyResources(this.profilesControl1, "profilesControl1");
            this.profilesControl1.DropZoneVisible = false;
            this.profilesControl1.Name = "profilesControl1";
            this.profilesControl1.ResultsVisible = false;
            this.profilesControl1.ToolstripVisible = false;
            // 
            // ConfigProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.profilesControl1);
            this.Controls.Add(this.button_OK);
            this.Name = "ConfigProfile";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ConfigProfile_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button_OK;
        private PDFCompress.ProfilesControl profilesControl1;
    }
}
