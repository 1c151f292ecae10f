using System;
using System.Collections.Generic;
using System.IO;
using NorraTor.Common;

namespace NorraTor.DataController
{
    /// <summary>
    /// Creates the fixed (not per-account) tables of the client's local SQLite files when they are
    /// absent, with the layouts that DBConfig.GetAGTableConfig gives (DBConfig.xml). Tables split
    /// per account are made by AGAccDBCommand when first written.
    /// </summary>
    public static class LocalDBSchema
    {
        private static readonly object sync = new object();
        private static readonly HashSet<string> done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private static string[] FixedTables(string db)
        {
            string name = Path.GetFileName(db).ToLowerInvariant();
            if (name == Path.GetFileName(Const.DB_AGREPORTDATA).ToLowerInvariant())
                return new[] { "TrackingDownLoadInfo", "TrackingREVDownLoadInfo", "TrackingEvent", "TrackingEventRoute" };
            return new[] { "AD0", "AccountInfo", "Tabs", "TabsBidTask", "RecordInfo" };
        }

        /// <summary>Creates the fixed tables of database file db once per file (through sqlite when given, which must be open on db).</summary>
        public static void EnsureFixedTables(string db, SQLite.SQLite sqlite = null)
        {
            lock (sync)
            {
                if (done.Contains(Path.GetFullPath(db)) && File.Exists(db)) return;
                bool own = sqlite == null;
                if (own)
                {
                    sqlite = new SQLite.SQLite();
                    sqlite.OpenDB(db, Const.DB_PASSWORD);
                }
                try
                {
                    DBConfig config = UserInfoHelper.GetInstance().Custom.DBConfig;
                    foreach (string table in FixedTables(db))
                    {
                        AGDataTable layout = config.GetAGTableConfig(db, table);
                        if (layout != null) config.CreateAGTable(db, table, sqlite, layout);
                    }
                    done.Add(Path.GetFullPath(db));
                }
                finally
                {
                    if (own) sqlite.CloseDB(db, Const.DB_PASSWORD);
                }
            }
        }
    }
}
