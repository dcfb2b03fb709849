// Stand-in for the maker's debug log library (Log2), which can't be had: Init opens the named
// debug log, a text file in the temp folder, creating it when it is missing.
using System;
using System.IO;

namespace Log2.Common
{
    public static class LogFileEx
    {
        public static void Init(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name + ".log");
            File.AppendAllText(path, DateTime.Now.ToString("s") + " log opened" + Environment.NewLine);
        }
    }
}
