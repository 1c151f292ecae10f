/*
 * Checks that the SQLite provider sits beside the test binaries with its native-library mapping,
 * that a general sign saved through UserInfoHelper lands in the GeneralSign table at
 * Const.DB_AGDATA, and that AGSqliteProps reports false when an index already exists, is already
 * gone or its table is missing. Each test uses a database file in a new temp folder of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NorraTor.Common;
using NorraTor.Common.DbReltOprt;
using Xunit;

namespace NorraTor.Common.Tests
{
    public class SqliteTests
    {
        private static string NewDbPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ntc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "agdata.db");
        }

        [Fact]
        public void ProviderConfig_SitsBesideTheDll()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Assert.True(File.Exists(Path.Combine(dir, "System.Data.SQLite.dll")));
            // The provider's config file must name libsqlite3.so.0, the native library it maps to.
            Assert.Contains("libsqlite3.so.0", File.ReadAllText(Path.Combine(dir, "System.Data.SQLite.dll.config")));
        }

        [Fact]
        public void GeneralSign_SavedValueIsReadBackFromSQLite()
        {
            // Points the static database path at a fresh file first; the direct query below opens
            // that same path.
            Const.DB_AGDATA = NewDbPath();

            Dictionary<int, string> signs = UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList;
            Assert.StartsWith("src=Baidu", signs[(int)MediaType.Baidu]);

            // A copy is assigned back so that the property setter runs, rather than only the
            // returned dictionary being edited.
            signs = new Dictionary<int, string>(signs);
            // The value carries quotes, braces and ampersands, all of which must come back
            // unchanged in the row the query selects with se=3.
            signs[(int)MediaType.Sogou] = "src=sogou&kw={keywordid}&x='1'";
            UserInfoHelper.GetInstance().Custom.UserConfig.GeneralSignList = signs;

            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            DataTable dt = sqlite.GetDataTable("select generalstring from GeneralSign where se=3");
            sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            Assert.Equal("src=sogou&kw={keywordid}&x='1'", dt.Rows[0]["generalstring"].ToString());
        }

        [Fact]
        public void AGSqliteProps_CreatesAndDropsIndex()
        {
            string db = NewDbPath();
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(db, null);
            sqlite.ExecuteNonQuery("CREATE TABLE Plan (se INTEGER, id INTEGER)");
            List<string> cols = new List<string> { "se", "id" };

            Assert.True(AGSqliteProps.CreateIndex(sqlite, "Plan", cols));
            // The index is named I_ followed by the table and the columns, joined by underscores,
            // and a second create returns false because the index already exists.
            Assert.True(sqlite.IsIndexExisted("I_Plan_se_id"));
            Assert.False(AGSqliteProps.CreateIndex(sqlite, "Plan", cols));

            Assert.True(AGSqliteProps.DropIndex(sqlite, "Plan", cols));
            Assert.False(sqlite.IsIndexExisted("I_Plan_se_id"));
            // Dropping again returns false once the index is gone.
            Assert.False(AGSqliteProps.DropIndex(sqlite, "Plan", cols));
            sqlite.CloseDB(db, null);
        }

        [Fact]
        public void AGSqliteProps_RefusesMissingTable()
        {
            string db = NewDbPath();
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(db, null);
            // A missing table yields false rather than an exception.
            Assert.False(AGSqliteProps.CreateIndex(sqlite, "NoSuchTable", new List<string> { "a" }));
            sqlite.CloseDB(db, null);
        }
    }
}
