// Stand-in for the maker's mail program, which can't be had. It sends nothing: it records each
// request in Outbox.txt beside the /XMLPROFILE file, either the files it was handed (/FOLDER and
// /FILES) or a settings call (/config), and exits.
using System;
using System.IO;
using System.Linq;

namespace DropCompressEMail
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string Value(string name) => args.Where(a => a.StartsWith("/" + name + "=", StringComparison.OrdinalIgnoreCase))
                                             .Select(a => a.Substring(name.Length + 2).Trim('"')).FirstOrDefault();

            string profile = Value("XMLPROFILE");
            if (string.IsNullOrEmpty(profile))
            {
                Console.Error.WriteLine("No /XMLPROFILE given.");
                return 1;
            }

            string record;
            if (args.Any(a => a.Equals("/config", StringComparison.OrdinalIgnoreCase)))
            {
                record = "settings";
            }
            else
            {
                string folder = Value("FOLDER") ?? "";
                record = "mail " + string.Join(" ", (Value("FILES") ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                                                                           .Select(f => Path.Combine(folder, f)));
            }

            string outbox = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(profile)), "Outbox.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(outbox));
            File.AppendAllText(outbox, DateTime.Now.ToString("s") + " " + record + Environment.NewLine);
            return 0;
        }
    }
}
