/*
 * Shows the about window. The constructor fills the version label before the window is shown, and
 * the Load handler fills the application name. The link and button handlers start external
 * processes and swallow any failure, so the window stays open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DropCompress
{
    /// <summary>
    /// Окно информация о программе
    /// </summary>
    public partial class Info : Form
    {
        public Info()
        {
            InitializeComponent();
            label_Version.Text = "v " + MyVersion();
        }

        private void Info_Load(object sender, EventArgs e)
        {
            labelAppName.Text = Properties.Resources.AppName;
        }

        private void linkLabel_www_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string? text = linkLabel_www.Text;
                // Only text that starts with http or www is handed to Process.Start; any other
                // link text is ignored.
                if (text != null)
                    if (text.StartsWith("http") || (text.StartsWith("www")))
                        Process.Start(text);
            }
            catch
            {
            }
        }

        private static string MyVersion()
        {
            try
            {
                return Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
            }
            catch
            {
                return "1.0.0";
            }
        }

        private void linkLabel_Mail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("mailto:support@calrovo.example");
            }
            catch
            {
            }
        }

        private void button_Activate_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built from the current working directory, which need not be the
                // application folder; a missing file ends in the empty catch.
                Process.Start(Path.Combine(Environment.CurrentDirectory, "LicMan.exe"));
            }
            catch
            {
            }
        }
    }
}
