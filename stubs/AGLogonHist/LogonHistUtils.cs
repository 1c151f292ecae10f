// Stand-in for AGLogonHist.LogonHistUtils, the maker's sign-in history (an outside library that is
// not in the repository and not served). Add appends the entry, as one tab-separated line with a
// new id, to a local file (LogonHist.txt beside the program, or the path in the environment
// variable AG_LOGONHIST_FILE) and returns that id.
using System;
using System.IO;
using System.Text;

namespace AGLogonHist
{
    public static class LogonHistUtils
    {
        private static readonly object sync = new object();

        /// <summary>Records one sign-in: product, version, user, customer, two free values and the time.</summary>
        public static string Add(string product, string version, string user, string customer, object ext1, object ext2, DateTime time)
        {
            string id = Guid.NewGuid().ToString("N");
            string line = string.Join("\t", new[] { id, time.ToString("yyyy-MM-dd HH:mm:ss"), Clean(product), Clean(version), Clean(user), Clean(customer), Clean(ext1), Clean(ext2) });
            string file = Environment.GetEnvironmentVariable("AG_LOGONHIST_FILE");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogonHist.txt");
            }
            lock (sync)
            {
                File.AppendAllText(file, line + Environment.NewLine, Encoding.UTF8);
            }
            return id;
        }

        private static string Clean(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
