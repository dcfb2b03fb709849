// Stand-in for the maker's watched-folder framework (ProcessingFramework), which can't be had:
// watches folders with System.IO.FileSystemWatcher and hands each new or changed matching file to
// ProcessingFunction, on at most MaxThreads threads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace ProcessingFramework
{
    public class ParallelProcessing
    {
        // A file is handed on once no event has come for it for this long, so that a file still
        // being written is not taken half done.
        private const int SettleMilliseconds = 500;

        private readonly Dictionary<string, KeyValuePair<FolderMonitor, DateTime>> pending = new Dictionary<string, KeyValuePair<FolderMonitor, DateTime>>();
        private readonly List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();
        private readonly List<Thread> threads = new List<Thread>();
        private volatile bool stopping;

        public int MaxThreads { get; set; }

        public FolderMonitor[] MonitoredFolders { get; set; }

        public Action<FolderMonitor, string> ProcessingFunction { get; set; }

        public void Start()
        {
            stopping = false;
            foreach (FolderMonitor monitor in MonitoredFolders ?? new FolderMonitor[0])
            {
                Regex filter = FilterToRegex(monitor.Filter);
                FileSystemWatcher watcher = new FileSystemWatcher(monitor.RootFolder.Trim())
                {
                    IncludeSubdirectories = monitor.Subfolders,
                    NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size
                };
                FileSystemEventHandler seen = (sender, e) => Seen(monitor, filter, e.FullPath);
                watcher.Created += seen;
                watcher.Changed += seen;
                watcher.Renamed += (sender, e) => Seen(monitor, filter, e.FullPath);
                watcher.EnableRaisingEvents = true;
                watchers.Add(watcher);
            }

            for (int i = 0; i < Math.Max(1, MaxThreads); i++)
            {
                Thread thread = new Thread(Work) { IsBackground = true };
                threads.Add(thread);
                thread.Start();
            }
        }

        /// <summary>
        /// Stops watching and waits at most the given time for the threads to end.
        /// </summary>
        public void Stop(int milliseconds)
        {
            stopping = true;
            foreach (FileSystemWatcher watcher in watchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            watchers.Clear();

            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            foreach (Thread thread in threads)
            {
                int left = (int)Math.Max(0, (end - DateTime.Now).TotalMilliseconds);
                thread.Join(left);
            }
            threads.Clear();
            lock (pending)
            {
                pending.Clear();
            }
        }

        private static Regex FilterToRegex(string filter)
        {
            IEnumerable<string> patterns = (filter ?? "*").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$");
            return new Regex(string.Join("|", patterns), RegexOptions.IgnoreCase);
        }

        private void Seen(FolderMonitor monitor, Regex filter, string path)
        {
            if (stopping || !filter.IsMatch(Path.GetFileName(path)))
                return;
            lock (pending)
            {
                pending[path] = new KeyValuePair<FolderMonitor, DateTime>(monitor, DateTime.Now);
            }
        }

        private void Work()
        {
            while (!stopping)
            {
                string path = null;
                FolderMonitor monitor = null;
                lock (pending)
                {
                    foreach (KeyValuePair<string, KeyValuePair<FolderMonitor, DateTime>> item in pending)
                    {
                        if ((DateTime.Now - item.Value.Value).TotalMilliseconds >= SettleMilliseconds)
                        {
                            path = item.Key;
                            monitor = item.Value.Key;
                            break;
                        }
                    }
                    if (path != null)
                        pending.Remove(path);
                }

                if (path == null)
                {
                    Thread.Sleep(100);
                }
                else if (File.Exists(path))
                {
                    ProcessingFunction?.Invoke(monitor, path);
                }
            }
        }
    }
}
