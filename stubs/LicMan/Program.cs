// Stand-in for the maker's licence manager, which can't be had. It always refuses activation,
// says so and exits with code 1.
using System;
using System.Windows.Forms;

namespace LicMan
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            const string text = "Activation refused: no licence server is available.";
            Console.Error.WriteLine(text);
            MessageBox.Show(text, "LicMan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
