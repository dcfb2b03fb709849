using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DropCompress
{
    /// <summary>
    /// Remembers where a window was left, under HKCU\key, in the values nameLeft and nameTop.
    /// </summary>
    public static class WindowsPosition
    {
        /// <summary>
        /// Moves the window to its stored position, kept on a screen. Does nothing when no position
        /// is stored.
        /// </summary>
        public static void LoadPosition(string key, string name, Form form)
        {
            using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(key))
            {
                object left = reg?.GetValue(name + "Left");
                object top = reg?.GetValue(name + "Top");
                if (left == null || top == null || !int.TryParse(left.ToString(), out int x) || !int.TryParse(top.ToString(), out int y))
                    return;

                Rectangle area = Screen.GetWorkingArea(new Point(x, y));
                x = System.Math.Max(area.Left, System.Math.Min(x, area.Right - form.Width));
                y = System.Math.Max(area.Top, System.Math.Min(y, area.Bottom - form.Height));
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(x, y);
            }
        }

        public static void SavePosition(string key, string name, Form form)
        {
            if (form.WindowState != FormWindowState.Normal)
                return;

            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(key))
            {
                reg.SetValue(name + "Left", form.Left);
                reg.SetValue(name + "Top", form.Top);
            }
        }
    }
}
