/*
 * Appends one line per call to a single text file whose path is fixed at construction, with
 * relative paths resolved against the program's base folder. Each write opens, appends and closes
 * the file under a lock. It creates the folder when missing and writes the header once, only when
 * the file did not exist yet.
 */
using System;
using System.IO;
using System.Text;

namespace NorraTor.Function
{
    /// <summary>
    /// A tab-separated operation log file (e.g. 批量操作\关键词yyyyMMdd.txt under the program's
    /// folder). A new file starts with the header line.
    /// </summary>
    public class WSLog
    {
        /// <summary>
        /// This lock belongs to each instance, so two instances pointed at the same file do not
        /// share it.
        /// </summary>
        private readonly object sync = new object();
        private readonly string appenderName;
        private readonly string loggerName;
        private readonly string header;
        private readonly string filePath;

        public WSLog(string appender, string file, string logger, string header)
        {
            this.appenderName = appender;
            this.loggerName = logger;
            this.header = header;
            string relative = file.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            this.filePath = Path.IsPathRooted(relative) ? relative : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }

        public void Debug(string msg)
        {
            lock (sync)
            {
                string dir = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // The file's existence is checked before the append-mode writer creates it; an
                // empty or null header writes nothing.
                bool isNew = !File.Exists(filePath);
                using (StreamWriter writer = new StreamWriter(filePath, true, Encoding.UTF8))
                {
                    if (isNew && !string.IsNullOrEmpty(header))
                    {
                        writer.WriteLine(header);
                    }
                    writer.WriteLine(msg);
                }
            }
        }
    }
}
