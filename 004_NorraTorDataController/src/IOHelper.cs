using System;
using System.IO;

namespace NorraTor.DataController
{
    /// <summary>File helpers of the report download.</summary>
    public static class IOHelper
    {
        /// <summary>
        /// True when the first signatureSize bytes of the file, written as hex pairs joined by '-'
        /// (e.g. "50-4B-03-04" for zip), equal expectedSignature.
        /// </summary>
        public static bool CheckSignature(string filePath, int signatureSize, string expectedSignature)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return false;
            byte[] buffer = new byte[signatureSize];
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (fs.Length < signatureSize) return false;
                int read = 0;
                while (read < signatureSize)
                {
                    int n = fs.Read(buffer, read, signatureSize - read);
                    if (n <= 0) return false;
                    read += n;
                }
            }
            return string.Equals(BitConverter.ToString(buffer), expectedSignature, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Database helpers of the local report cache.</summary>
    public static class DbReltOprt
    {
        public static class AGSqliteProps
        {
            /// <summary>
            /// Drops every index of table tableName that covers one of the given columns (used
            /// before a large insert; the indexes are made again when the monthly table is built).
            /// </summary>
            public static void DropIndex(SQLite.SQLite sqlite, string tableName, System.Collections.Generic.List<string> columns)
            {
                System.Data.DataTable dt = sqlite.GetDataTable(string.Format(
                    "SELECT name, sql FROM sqlite_master WHERE type='index' AND tbl_name='{0}' AND sql IS NOT NULL", tableName.Replace("'", "''")));
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    string sql = Convert.ToString(row["sql"]);
                    int open = sql.IndexOf('(');
                    string cols = open >= 0 ? sql.Substring(open) : sql;
                    foreach (string col in columns)
                    {
                        if (System.Text.RegularExpressions.Regex.IsMatch(cols, @"\b" + System.Text.RegularExpressions.Regex.Escape(col) + @"\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
                            sqlite.ExecuteNonQuery("DROP INDEX IF EXISTS " + Convert.ToString(row["name"]));
                            break;
                        }
                    }
                }
            }
        }
    }
}
