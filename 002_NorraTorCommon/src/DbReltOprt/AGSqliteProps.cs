using System;
using System.Collections.Generic;

using NorraTor.Function;
using SQLite;
using System.Data.SQLite;

namespace NorraTor.Common.DbReltOprt
{
    public class AGSqliteProps
    {
        /// <summary>
        /// Drops the index named by GenerateIndexName for this table and column order. Returns true
        /// only when the DROP statement ran without an exception; bad arguments, a missing table or
        /// a missing index give false without touching the database.
        /// </summary>
        public static bool DropIndex(SQLite.SQLite sqlite, string tableName, List<string> columns)
        {
            bool result = true;

            try
            {
                // An empty column list is rejected here, which also keeps GenerateIndexName from
                // returning null further down.
                if (sqlite == null || string.IsNullOrEmpty(tableName) || columns == null || columns.Count == 0)
                {
                    result = false;
                    return result;
                }

                if (!sqlite.IsTableExisted(tableName))
                {
                    result = false;
                    return result;
                }

                int ccount = columns.Count;
                // Column order matters: [a,b] and [b,a] give different names, so an index must be
                // dropped with the same order it was created with.
                string indexName = GenerateIndexName(tableName, columns);
                if(!sqlite.IsIndexExisted(indexName))
                {
                    result = false;
                    return result;
                }

                // The name is placed into the SQL text as it is, so table and column names must
                // already be valid unquoted SQLite identifiers.
                string sql = string.Format("DROP INDEX {0}", indexName);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                result = false;
            }

            // Stays true only when every check passed and the statement ran.
            return result;
        }

        /// <summary>
        /// Returns false on bad arguments, a missing table or an index that already exists. An
        /// exception is logged and the method returns false.
        /// </summary>
        public static bool CreateIndex(SQLite.SQLite sqlite, string tableName, List<string> columns)
        {
            // Starts as true and is set to false on each early exit and in the catch, so true
            // means the CREATE statement was executed.
            bool result = true;

            try
            {
                if (sqlite == null || string.IsNullOrEmpty(tableName) || columns == null || columns.Count == 0)
                {
                    result = false;
                    return result;
                }

                if (!sqlite.IsTableExisted(tableName))
                {
                    result = false;
                    return result;
                }

                int ccount = columns.Count;
                // For table "T" and columns [a,b] this gives "I_T_a_b".
                string indexName = GenerateIndexName(tableName, columns);
                if (sqlite.IsIndexExisted(indexName))
                {
                    result = false;
                    return result;
                }

                // Builds "table(col1,col2,...)": the first column opens the parenthesis, later
                // ones add a comma, and the last one closes it, so [a,b] on "T" gives "T(a,b)" and
                // a single column gives "T(a)".
                string indexTarget = tableName;
                for (int i = 0; i < ccount; i++)
                {
                    if (i == 0) indexTarget = indexTarget + "(" + columns[i];
                    else indexTarget = indexTarget + "," + columns[i];

                    if (i == ccount - 1) indexTarget = indexTarget + ")";
                }

                // With the example above the statement is "CREATE INDEX I_T_a_b ON T(a,b)".
                string sql = string.Format("CREATE INDEX {0} ON {1}", indexName, indexTarget);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            { CLLog.Error(ex.Message, ex); result = false; }

            return result;
        }

        /// <summary>
        /// Builds "I_" + table + "_" + each column in list order, such as "I_Orders_id_date" for
        /// table "Orders" and columns [id,date]. Returns null when the table name is empty or the
        /// column list is null or empty.
        /// </summary>
        public static string GenerateIndexName(string table, List<string> columns)
        {
            string result = null;

            try
            {
                if (!string.IsNullOrEmpty(table) && columns != null && columns.Count > 0)
                {
                    result = "I_" + table;
                    int count = columns.Count;
                    for (int i = 0; i < count; i++)
                    {
                        result = result + "_" + columns[i];
                    }
                }
            }
            catch (Exception ex)
            { CLLog.Error(ex.Message, ex); }

            return result;
        }

        public static void PRAGMA(string datasource, string command)
        {
            SQLiteConnection conn = null;

            try
            {
                // Only the data source is set in the connection string; no other connection
                // options are passed.
                string connString = string.Format("Data Source={0}", datasource);
                conn = new SQLiteConnection(connString);
                conn.Open();

                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.CommandText = command;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            { CLLog.Error(ex.Message, ex); }
            finally
            {
                // Runs in finally so the connection is closed whether the command succeeded or
                // threw, and the null check covers a failure inside the constructor.
                if (conn != null) conn.Close();
            }
        }

    }
}
