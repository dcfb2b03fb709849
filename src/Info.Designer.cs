namespace DropCompress
{
    partial class Info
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Info));
            this.button_Activate = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel_Mail = new System.Windows.Forms.LinkLabel();
            this.linkLabel_www = new System.Windows.Forms.LinkLabel();
            this.label_Version = new System.Windows.Forms.Label();
            this.labelAppName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Activate
            // 
            resources.ApplyResources(this.button_Activate, "button_Activate");
            this.button_Activate.Name = "button_Activate";
            this.button_Activate.UseVisualStyleBackColor = true;
            this.button_Activate.Click += new System.EventHandler(this.button_Activate_Click);
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // linkLabel_Mail
            // 
            resources.ApplyResources(this.linkLabel_Mail, "linkLabel_Mail");
            this.linkLabel_Mail.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabel_Mail.Name = "linkLabel_Mail";
            this.linkLabel_Mail.TabStop = true;
            this.linkLabel_Mail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Mail_LinkClicked);
            // 
            // linkLabel_www
            // 
            resources.ApplyResources(this.linkLabel_www, "linkLabel_www");
            this.linkLabel_www.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabel_www.Name = "linkLabel_www";
            this.linkLabel_www.TabStop = true;
            this.linkLabel_www.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_www_LinkClicked);
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.ForeColor = System.Drawing.Color.Gray;
            this.label_Version.Name = "label_Version";
            // 
            // labelAppName
            // 
            resources.ApplyResources(this.labelAppName, "labelAppName");
            this.labelAppName.ForeColor = System.Drawing.Color.Gray;
            this.labelAppName.Name = "labelAppName";
            // 
            // Info
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.button_Activate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.linkLabel_Mail);
            this.Controls.Add(this.linkLabel_www);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.labelAppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Info";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.Info_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_Activate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel_Mail;
        private System.Windows.Forms.LinkLabel linkLabel_www;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label labelAppName;
    }
}
