// Stand-in for the maker's SQLite wrapper (namespace SQLite, class SQLite), an outside library that
// is not in the repository and not served. It opens the client's local SQLite file through
// System.Data.SQLite and runs the statements that the parts give it. Only the members that the
// parts call. The provider here does not encrypt: the password given to OpenDB is kept as given
// but the file is written unencrypted.
using System;
using System.Data;
using System.Data.SQLite;

namespace SQLite
{
    public class SQLite
    {
        private SQLiteConnection conn;
        private string password;

        /// <summary>Opens (and creates when missing) the database file at dbPath.</summary>
        public void OpenDB(string dbPath, string password)
        {
            if (conn != null) CloseDB(dbPath, password);
            this.password = password;
            conn = new SQLiteConnection(string.Format("Data Source={0}", dbPath));
            conn.Open();
        }

        public void CloseDB(string dbPath, string password)
        {
            if (conn == null) return;
            conn.Close();
            conn.Dispose();
            conn = null;
        }

        public bool IsTableExisted(string tableName)
        {
            return CountMaster("table", tableName) > 0;
        }

        public bool IsIndexExisted(string indexName)
        {
            return CountMaster("index", indexName) > 0;
        }

        private int CountMaster(string type, string name)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type=@type AND name=@name", conn))
            {
                cmd.Parameters.Add(new SQLiteParameter("@type", type));
                cmd.Parameters.Add(new SQLiteParameter("@name", name));
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public DataTable GetDataTable(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public int ExecuteNonQuery(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>First column of the first row as an int (0 when there is none).</summary>
        public int ExecuteScalar(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                object value = cmd.ExecuteScalar();
                if (value == null || value == DBNull.Value) return 0;
                return Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Runs every statement in one transaction, statement i with parameters pars[i] when given
        /// (names without a prefix bind to @name). Rolls back and rethrows on error. Returns the
        /// number of rows changed.
        /// </summary>
        public int Transaction(string[] sqls, SQLiteParameter[][] pars)
        {
            int count = 0;
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    for (int i = 0; i < sqls.Length; i++)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(sqls[i], conn, tran))
                        {
                            if (pars != null && i < pars.Length && pars[i] != null)
                            {
                                foreach (SQLiteParameter p in pars[i])
                                {
                                    if (p.ParameterName != null && p.ParameterName.Length > 0
                                        && "@:$".IndexOf(p.ParameterName[0]) < 0)
                                        p.ParameterName = "@" + p.ParameterName;
                                    cmd.Parameters.Add(p);
                                }
                            }
                            count += cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    tran.Commit();
                }
                catch
                {
                    tran.Rollback();
                    throw;
                }
            }
            return count;
        }
    }
}
