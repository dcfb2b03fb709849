/*
 * Holds process-wide settings that jobs read when they run: the output action, the output folder,
 * and flags that control result details, space-usage lines and mailing of results.
 */
using System;
using System.IO;

namespace DropCompress
{
    /// <summary>
    /// Класс с настройками приложения
    /// </summary>
    public static class GeneralSettings
    {
        private static string? _outFolder = null;

        internal static int Action { get; set; }

        internal static string? OutFolder
        {
            get => _outFolder;
            set
            {
                string? outFolder = value;

                // A null, empty or whitespace value is replaced by an Output folder under the
                // common application data folder. After any assignment the getter returns a path;
                // before one it returns null.
                if (string.IsNullOrWhiteSpace(outFolder))
                    outFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Resources.BaseComponent,
                            Properties.Resources.AppName, "Output");

                _outFolder = outFolder;
            }
        }
        internal static bool ShowDetails { get; set; }
        internal static bool ShowSpaceUsage { get; set; }
        internal static bool SendByEmail { get; set; }
     }
}
