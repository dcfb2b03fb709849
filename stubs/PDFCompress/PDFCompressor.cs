// Stand-in for the maker's PDF compression engine (PDFCompress), which can't be had. It hands the
// PDF work to PDFsharp: it flate-compresses the streams that a document stores unfiltered, applies
// the loaded profile (which can remove the document information) and puts an image on a page of
// its own (one that PDFsharp can't read is read by System.Drawing first). Profiles are *.ppc
// files of "name=value" lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace PDFCompress
{
    public class PDFCompressor
    {
        public PDFCompressor()
        {
            ProfilesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PDFCompress");
        }

        public string ProfilesFolder { get; set; }

        public string Producer { get; set; }

        public string Application { get; set; }

        public List<string> Errors { get; } = new List<string>();

        /// <summary>Option of the loaded profile: drop the document's own information.</summary>
        internal bool RemoveDocumentInformation { get; set; }

        /// <summary>The stand-in compresses alike either way; the program logs the licence state.</summary>
        public static void Unlock(bool unlock)
        {
        }

        public string[] GetProfiles()
        {
            if (!Directory.Exists(ProfilesFolder))
                return new string[0];
            return Directory.GetFiles(ProfilesFolder, "*.ppc").Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        /// <summary>
        /// Loads name.ppc; "&lt;default&gt;" and "&lt;Standard&gt;" give the built-in defaults.
        /// </summary>
        public void LoadProfile(string name)
        {
            RemoveDocumentInformation = false;
            if (name == "<default>" || name == "<Standard>")
                return;

            foreach (string line in File.ReadAllLines(Path.Combine(ProfilesFolder, name + ".ppc")))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim() == "RemoveDocumentInformation")
                    RemoveDocumentInformation = pair[1].Trim().ToLower() == "true";
            }
        }

        /// <summary>Writes the loaded options as name.ppc into the profiles folder.</summary>
        internal void WriteProfile(string name)
        {
            Directory.CreateDirectory(ProfilesFolder);
            File.WriteAllText(Path.Combine(ProfilesFolder, name + ".ppc"), "RemoveDocumentInformation=" + RemoveDocumentInformation + Environment.NewLine);
        }

        public static void CreateDefaultProfile(string folder)
        {
            new PDFCompressor { ProfilesFolder = folder }.WriteProfile("default");
        }

        /// <summary>
        /// Returns the share of bytes saved (0.4 = 40%), 0 when the output would not be smaller
        /// (nothing is written then), or -1 when the input can't be read. The output may replace
        /// the input.
        /// </summary>
        public float Compress(string inFile, string outFile, PdfCompressionResult result)
        {
            Errors.Clear();
            result.Error = "";
            result.Step = new PdfCompressionStep { Description = "Compression" };
            long before = new FileInfo(inFile).Length;
            byte[] output;
            try
            {
                if (Path.GetExtension(inFile).ToLower() == ".pdf")
                {
                    output = CompressPdf(inFile, result);
                }
                else
                {
                    result.DataBefore = new PdfDataUsage { ImagesBytes = before };
                    output = ImageToPdf(inFile, result);
                }
            }
            catch (Exception e)
            {
                Errors.Add(Path.GetFileName(inFile) + ": " + e.Message);
                result.Error = e.Message;
                return -1;
            }

            result.DataBefore.Size = before;
            result.DataAfter.Size = output.Length;
            if (output.Length >= before)
                return 0;
            File.WriteAllBytes(outFile, output);
            return (float)(before - output.Length) / before;
        }

        private byte[] CompressPdf(string inFile, PdfCompressionResult result)
        {
            using (PdfDocument document = PdfReader.Open(inFile, PdfDocumentOpenMode.Modify))
            {
                result.DataBefore = Measure(document);

                int zipped = 0;
                foreach (PdfDictionary dictionary in document.Internals.GetAllObjects().OfType<PdfDictionary>())
                {
                    if (dictionary.Stream != null && !dictionary.Elements.ContainsKey(PdfDictionary.PdfStream.Keys.Filter))
                    {
                        dictionary.Stream.Zip();
                        zipped++;
                    }
                }
                if (zipped > 0)
                    AddStep(result, "Flate-compressed " + zipped + " unfiltered streams");

                if (RemoveDocumentInformation)
                {
                    document.Info.Elements.Clear();
                    document.Internals.Catalog.Elements.Remove("/Metadata");
                    AddStep(result, "Removed the document information");
                }
                return Save(document, result);
            }
        }

        private byte[] ImageToPdf(string inFile, PdfCompressionResult result)
        {
            using (PdfDocument document = new PdfDocument())
            using (XImage image = ReadImage(inFile))
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromPoint(image.PointWidth);
                page.Height = XUnit.FromPoint(image.PointHeight);
                using (XGraphics graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawImage(image, 0, 0, image.PointWidth, image.PointHeight);
                }
                AddStep(result, "Placed the image on a page");
                return Save(document, result);
            }
        }

        /// <summary>
        /// PDFsharp reads JPEG, BMP and some PNGs; what it can't read, GDI+ reads (TIFF, GIF, every
        /// PNG kind, icons and metafiles as far as it can) and hands on as a PNG in memory.
        /// </summary>
        private static XImage ReadImage(string inFile)
        {
            try
            {
                return XImage.FromFile(inFile);
            }
            catch (Exception unsupported)
            {
                MemoryStream png = new MemoryStream();
                try
                {
                    using (Image image = Image.FromFile(inFile))
                        image.Save(png, ImageFormat.Png);
                }
                catch (Exception)
                {
                    throw unsupported;
                }
                png.Position = 0;
                return XImage.FromStream(png);
            }
        }

        private byte[] Save(PdfDocument document, PdfCompressionResult result)
        {
            if (!RemoveDocumentInformation)
            {
                document.Info.Elements.SetString("/Producer", Producer ?? "");
                document.Info.Creator = Application ?? "";
            }
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                result.DataAfter = Measure(document);
                return stream.ToArray();
            }
        }

        private static void AddStep(PdfCompressionResult result, string description)
        {
            result.Step.Steps.Add(new PdfCompressionStep { Description = description });
        }

        /// <summary>
        /// Sorts the bytes of the document's streams into page content, images, fonts and metadata.
        /// </summary>
        private static PdfDataUsage Measure(PdfDocument document)
        {
            HashSet<PdfDictionary> contents = new HashSet<PdfDictionary>();
            foreach (PdfPage page in document.Pages)
            {
                PdfItem item = page.Elements["/Contents"];
                IEnumerable<PdfItem> items = item is PdfArray array ? array.Elements : new[] { item };
                foreach (PdfItem part in items)
                {
                    if ((part is PdfReference reference ? reference.Value : part) is PdfDictionary content)
                        contents.Add(content);
                }
            }

            HashSet<PdfDictionary> fonts = new HashSet<PdfDictionary>();
            PdfDictionary[] all = document.Internals.GetAllObjects().OfType<PdfDictionary>().ToArray();
            foreach (PdfDictionary descriptor in all.Where(d => d.Elements.GetName("/Type") == "/FontDescriptor"))
            {
                foreach (string key in new[] { "/FontFile", "/FontFile2", "/FontFile3" })
                {
                    if (descriptor.Elements.GetReference(key)?.Value is PdfDictionary file)
                        fonts.Add(file);
                }
            }

            PdfDataUsage usage = new PdfDataUsage();
            foreach (PdfDictionary dictionary in all.Where(d => d.Stream != null))
            {
                long length = dictionary.Stream.Length;
                string subtype = dictionary.Elements.GetName("/Subtype");
                if (subtype == "/Image")
                    usage.ImagesBytes += length;
                else if (fonts.Contains(dictionary))
                    usage.FontsBytes += length;
                else if (dictionary.Elements.GetName("/Type") == "/Metadata")
                    usage.MetadataBytes += length;
                else if (contents.Contains(dictionary) || subtype == "/Form")
                    usage.ContentBytes += length;
            }
            return usage;
        }
    }
}
