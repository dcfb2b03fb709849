// Stand-in for the maker's watched-folder framework (ProcessingFramework), which can't be had:
// the description of one watched folder.
namespace ProcessingFramework
{
    public enum FolderMonitorType
    {
        /// <summary>React to files that are created or changed.</summary>
        CreatedChanged
    }

    public class FolderMonitor
    {
        public FolderMonitorType MonitorType { get; set; }

        public int BlockSize { get; set; }

        public string RootFolder { get; set; }

        public bool Subfolders { get; set; }

        /// <summary>Comma list of name patterns, e.g. "*.pdf,*.jpg".</summary>
        public string Filter { get; set; }
    }
}
