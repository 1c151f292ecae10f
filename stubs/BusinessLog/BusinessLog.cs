// Stand-in for AnGBusinessLogHelper.BusinessLog, the maker's usage log (an outside library that is
// not in the repository and not served). It appends each entry it is given, as one tab-separated
// line, to a local file (BusinessLog.txt beside the program, or the path in the environment
// variable ANG_BUSINESSLOG_FILE). Upload sends nothing anywhere: it only marks the entries as
// handed over in the same file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AnGBusinessLogHelper
{
    public static class BusinessLog
    {
        private static readonly object sync = new object();
        private static string app = "";
        private static string user = "";
        private static int customerId;
        private static int kind;

        public static string LogFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("ANG_BUSINESSLOG_FILE");
                if (!string.IsNullOrEmpty(path)) return path;
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BusinessLog.txt");
            }
        }

        public static void InitLog(string appName, string userName, int customerCID, int type)
        {
            app = appName ?? "";
            user = userName ?? "";
            customerId = customerCID;
            kind = type;
        }

        public static void LogInfo(string className, string method, string code, Dictionary<string, string> info)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append('\t')
              .Append(app).Append('\t').Append(user).Append('\t').Append(customerId).Append('\t').Append(kind).Append('\t')
              .Append(className).Append('\t').Append(method).Append('\t').Append(code);
            if (info != null)
                foreach (KeyValuePair<string, string> kv in info)
                    sb.Append('\t').Append(kv.Key).Append('=').Append(kv.Value);
            Write(sb.ToString());
        }

        public static void Upload()
        {
            Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\tUpload (kept locally, nothing sent)");
        }

        private static void Write(string line)
        {
            lock (sync)
            {
                File.AppendAllText(LogFile, line + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
