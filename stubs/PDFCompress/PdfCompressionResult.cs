// Stand-in for the maker's PDF compression engine (PDFCompress), which can't be had: the figures
// and steps of one compression.
using System;
using System.Collections.Generic;

namespace PDFCompress
{
    public class PdfCompressionResult
    {
        public PdfDataUsage DataBefore { get; set; } = new PdfDataUsage();

        public PdfDataUsage DataAfter { get; set; } = new PdfDataUsage();

        public string Error { get; set; } = "";

        public PdfCompressionStep Step { get; set; } = new PdfCompressionStep();
    }

    /// <summary>
    /// What one file spends its bytes on. Each share is in percent of Size.
    /// </summary>
    public class PdfDataUsage
    {
        public long Size { get; set; }
        public long ContentBytes { get; set; }
        public long ImagesBytes { get; set; }
        public long FontsBytes { get; set; }
        public long MetadataBytes { get; set; }

        /// <summary>What the streams above leave of Size: objects, XREF table.</summary>
        public long OtherDataBytes => Math.Max(0, Size - ContentBytes - ImagesBytes - FontsBytes - MetadataBytes);

        public double ContentPerc => Share(ContentBytes);
        public double ImagesPerc => Share(ImagesBytes);
        public double FontsPerc => Share(FontsBytes);
        public double MetadataPerc => Share(MetadataBytes);
        public double OtherDataPerc => Share(OtherDataBytes);

        private double Share(long bytes)
        {
            return Size > 0 ? bytes * 100.0 / Size : 0;
        }
    }

    public class PdfCompressionStep
    {
        public string Description { get; set; } = "";

        public List<PdfCompressionStep> Steps { get; set; } = new List<PdfCompressionStep>();
    }
}
