/*
 * Keeps a queue of PDF paths that are held back until ProcessingDelay seconds have passed since
 * each was added. QueueAddFile records the add time alongside the entry. QueueHasFile and
 * QueueGetFilesCount report entries whose delay has elapsed, and QueueGetFile returns the oldest
 * such entry, removing it unless peeking. Every member except the ProcessingDelay property takes
 * the lock on queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace DropCompress
{
    public class Folder
    {
        List<QueueFile> queue = new List<QueueFile>();

        /// <summary>
        /// Seconds; 0 makes each entry ready as soon as it is added.
        /// </summary>
        int processingDelay = 0;

        public int ProcessingDelay
        {
            get { return processingDelay; }
            set { processingDelay = value; }
        }

        /// <summary>
        /// Holds the time each queued path was added, keyed by the exact path string, while queue
        /// entries compare case-insensitively. Both collections are guarded by the lock on queue.
        /// </summary>
        Dictionary<string, DateTime> filesDelay = new Dictionary<string, DateTime>();
        public bool QueueHasFile()
        {
            lock (queue)
            {
                foreach (QueueFile file in queue)
                {
                    // An entry with no recorded time counts as ready.
                    if (filesDelay.ContainsKey(file.FilePath))
                    {
                        if ((DateTime.Now - filesDelay[file.FilePath]).TotalSeconds < processingDelay)
                        {
                            continue;
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Paths that differ only in case count as duplicates, and paths without a .pdf extension,
        /// checked case-insensitively, are rejected; both cases return false.
        /// </summary>
        public bool QueueAddFile(string filePath)
        {
            lock (queue)
            {
                QueueFile file = new QueueFile(filePath);
                // List.Contains uses the IEquatable<QueueFile> overload, so matching is by
                // LowerFilePath.
                if (!queue.Contains(file))
                {
                    if (Path.GetExtension(filePath).ToLower() == ".pdf")
                    {
                        filesDelay[filePath] = DateTime.Now;
                        queue.Add(file);
                        return true;
                    }
                }
            }
            return false;
        }

        public void QueueClear()
        {
            lock (queue)
            {
                queue.Clear();
                filesDelay.Clear();
            }
        }

        public int QueueGetFilesCount()
        {
            lock (queue)
            {
                int ret = 0;
                foreach (QueueFile file in queue)
                {
                    
                    if (filesDelay.ContainsKey(file.FilePath))
                    {
                        // With ProcessingDelay 5, a file added 3 seconds ago is skipped and one
                        // added 6 seconds ago is counted.
                        if ((DateTime.Now - filesDelay[file.FilePath]).TotalSeconds < processingDelay)
                        {
                            continue;
                        }
                    }
                    ret++;
                }
                return ret;
            }
        }

        public QueueFile QueueGetFile(bool peek)
        {
            lock (queue)
            {
                QueueFile item = null;

                // Entries are scanned in add order, so the oldest ready entry is chosen; unlike
                // the other queries, an entry lacking a recorded time is never picked.
                foreach (QueueFile file in queue)
                {
                    if (filesDelay.ContainsKey(file.FilePath))
                    {
                        if ((DateTime.Now - filesDelay[file.FilePath]).TotalSeconds < processingDelay)
                        {
                            continue;
                        }
                        item = file;
                        break;
                    }
                }

                // With peek true the entry stays queued and keeps its add time, so a later call
                // can return it again.
                if (!peek && item != null)
                {
                    if (filesDelay.ContainsKey(item.FilePath))
                    {
                        filesDelay.Remove(item.FilePath);
                    }
                    queue.Remove(item);
                }
                return item;
            }
        }
        /// <summary>
        /// Compares paths case-insensitively through a lowercased copy made once in the
        /// constructor; a null argument to either Equals throws NullReferenceException.
        /// </summary>
        public class QueueFile : IEquatable<QueueFile>, IEquatable<string>
        {
            string filePath = "";
            string lowerFilePath = "";
            public QueueFile(string filePath)
            {
                this.filePath = filePath;
                lowerFilePath = filePath.ToLower();
            }

            public string FilePath
            {
                get { return filePath; }
            }

            public string LowerFilePath
            {
                get { return lowerFilePath; }
            }

            public bool Equals(QueueFile other)
            {
                return other.lowerFilePath == lowerFilePath;
            }

            public bool Equals(string other)
            {
                return other.ToLower() == lowerFilePath;
            }
        }
    }
}
