/*
 * Appends one text line to a log file and creates the folder and the file when they are missing.
 * An empty or whitespace path writes nothing. If the folder cannot be created, the write is
 * skipped without notice, but errors from the write itself are not caught and reach the caller.
 */
using System.IO;

namespace DropCompress
{
    /// <summary>
    /// Класс для записи событий в лог
    /// </summary>
    class Log
    {
        /// <summary>
        /// Запись информационного или сообщения об ошибке в log-файл
        /// </summary>
        /// <param name="pathLog">Имя файла лога (полный путь)</param>
        /// <param name="error">Информационное или сообщение об ошибке</param>
        public void AddRecord(string pathLog, string error)
        {
            bool folderReady = true;

            if (!string.IsNullOrWhiteSpace(pathLog))
            {
                string dir = Path.GetDirectoryName(pathLog);

                // Path.GetDirectoryName returns null for a root path. Directory.Exists(null) is
                // false, the null check then skips creation, and the write is still attempted.
                if (!Directory.Exists(dir))
                {
                    try
                    {
                        if (dir != null)
                            Directory.CreateDirectory(dir);
                    }
                    catch
                    {
                        folderReady = false;
                    }
                }

                if (folderReady)
                {
                    // FileMode.Append would also create a missing file, so both branches give the
                    // same result: one line added at the end of the file.
                    if (File.Exists(pathLog))
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(pathLog, FileMode.Append, FileAccess.Write)))
                        {
                            sw.WriteLine(error);
                            sw.Close();
                            sw.Dispose();
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(pathLog, FileMode.Create, FileAccess.Write)))
                        {
                            sw.WriteLine(error);
                            sw.Close();
                            sw.Dispose();
                        }
                    }
                }
            }
        }
    }
}
