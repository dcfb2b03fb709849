using System.Windows.Forms;

namespace DropCompress
{
    /// <summary>
    /// A message box owned by the given window, so that it opens above it.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                        MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
