/*
 * Supplies profile helpers for the compressor front end, and a synchronized check that wraps a
 * call on M1. GetDefaultProfile picks or seeds the profile folder under common application data.
 * ListProfiles builds a display list of profile names headed by a localized default entry, and
 * GetProfiles returns that list as an array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DropCompress.Properties;
using PDFCompress;
using m1;

public static class SysInfo
{
    static void Cleanup()
    {
        try { GC.WaitForPendingFinalizers(); } catch {}
        try { GC.Collect(); } catch {}
    }

    /// <summary>
    /// Synchronized on a static method takes the lock on the type, so this method and CheckInfoEx
    /// never run at the same time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static bool CheckInfo(string name)
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public static bool CheckInfoEx(string name, int id, int p)
    {
        // An exception from building M1 or calling V yields false; finally still runs Cleanup,
        // which waits for finalizers and then forces a collection, each step swallowing its own
        // exceptions.
        try
        {
            M1 checker = new M1(name, 0, 4);
            int r = (int)checker.V();
            // Only results 2 or 3 count as success.
            return r == 2 || r == 3;
        }
        catch
        {
            return false;
        }
        finally
        {
            Cleanup();
        }
    }
}

namespace DropCompress
{
    
    public class Common
    {
        public static string GetDefaultProfile()
        {
            string basepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Resources.BaseComponent);
            // A file with this exact name wins; otherwise the name default is returned, after
            // seeding a profile when the folder holds no .ppc files.
            if (File.Exists(Path.Combine(basepath,"SmallestPDF - JPEG2000 & JBIG.ppc")))
                return "SmallestPDF - JPEG2000 & JBIG";
            var profileFiles = Directory.GetFiles(basepath, "*.ppc");
            if (profileFiles != null && profileFiles.Any() == false)
                PDFCompressor.CreateDefaultProfile(basepath);
            return "default";
        }

        
        internal static List<string> ListProfiles
        {
            get
            {
                PDFCompressor compressor = new PDFCompressor();
                string[] profiles = compressor.GetProfiles();
                List<string> ret = new List<string>();

                // The first entry stands for the default profile, shown as <Standard> under a UI
                // culture whose name starts with de, such as de-DE.
                if (CultureInfo.CurrentUICulture.Name.StartsWith("de"))
                    ret.Add("<Standard>");
                else
                    ret.Add("<default>");

                foreach (var profile in profiles)
                {
                    // A path that GetFileNameWithoutExtension rejects is skipped instead of ending
                    // the list.
                    try
                    {
                        ret.Add(Path.GetFileNameWithoutExtension(profile));
                    }
                    catch
                    {
                       
                    }
                }

                return ret;
            }
        }

        internal static IEnumerable<string> GetProfiles()
        {
            // Each call rebuilds the list through ListProfiles, creating a new PDFCompressor.
            return ListProfiles.ToArray<string>();
        }

    }
}
