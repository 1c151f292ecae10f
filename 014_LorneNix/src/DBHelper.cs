/*
 * Runs SQL statements against the connection string that DBConfig resolves when the helper is
 * constructed. Each method builds a SqlCommand on a caller-supplied or freshly created connection,
 * attaches the given parameters and opens the connection if needed. Any failure is wrapped in an
 * Exception carrying the statement text. The transaction methods open a local transaction on the
 * caller's connection, route every statement through the transactional ExecuteSql overload, and
 * commit or roll back as a unit; the connection stays open and is the caller's to close.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace LorneNix
{
    public class DBHelper
    {
        /// <summary>
        /// Copied once at construction, so a later forced reload of DBConfig does not change an
        /// existing helper.
        /// </summary>
        string connectionString;
        public DBHelper()
        {
            connectionString = DBConfig.DefaultConnectionString;
        }
        public DBHelper(string configName)
        {
            connectionString = DBConfig.GetConnectionString(configName);
        }
        public DBHelper(string configFilePath, string defaultConfig)
        {
            // LoadConfig is called without forceReload, so this constructor throws if DBConfig
            // already holds any configuration, including one loaded by an earlier helper built
            // this way.
            DBConfig.LoadConfig(configFilePath, defaultConfig);
            connectionString = DBConfig.DefaultConnectionString;
        }
        public DBHelper(string configFilePath, string defaultConfig, string configName)
        {
            DBConfig.LoadConfig(configFilePath, defaultConfig);
            connectionString = DBConfig.GetConnectionString(configName);
        }
        
        /**
         * 得到数据库连接对象
         */
        public SqlConnection GetConnection()
        {
            try
            {
                return new SqlConnection(connectionString);
            }
            catch (Exception ex)
            {
                throw new Exception("GetConnection Exception", ex);
            }
        }

        public SqlDataReader GetDataReader(SqlConnection conn, string sql, params SqlParameter[] commandParameters){
            try
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                foreach (SqlParameter parm in commandParameters){
                    cmd.Parameters.Add(parm);
                }

                if (conn.State != ConnectionState.Open)conn.Open();

                // CloseConnection ties the connection to the reader: the caller must close the
                // reader, which also closes conn.
                SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // Clearing detaches the SqlParameter objects, since a parameter may belong to only
                // one command's collection at a time and callers may reuse them.
                cmd.Parameters.Clear();

                return dr;
            }
            catch (Exception ex)
            {
                throw new Exception("GetDataReader Exception: \"" + sql + "\"", ex);
            }
        }
        

        /**
	     * 执行一条数据操作语句,返回影响行数
	     */
        public int ExecuteSql(SqlConnection conn, string sql, params SqlParameter[] commandParameters)
        {
            try
            {

                SqlCommand cmd = new SqlCommand(sql, conn);
                foreach (SqlParameter parm in commandParameters){
                    cmd.Parameters.Add(parm);
                }

                if(conn.State != ConnectionState.Open)conn.Open();

                int rowsAffected = cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                return rowsAffected;
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteSql Exception: \"" + sql + "\"", ex);
            }
        }

       
        /**
	     * 执行一条数据操作语句,返回影响行数
	     */
        public int ExecuteSql(string sql, params SqlParameter[] commandParameters)
        {
            try
            {
                // The connection is opened inside the inner overload and disposed when the using
                // block ends, after the row count is returned. Failures arrive wrapped twice.
                using (SqlConnection conn = new SqlConnection(connectionString)){
                    return ExecuteSql(conn, sql, commandParameters);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteSql Exception",ex);
            }
        }

        public int ExecuteSql(SqlConnection conn, SqlTransaction transaction, string sql, params SqlParameter[] commandParameters)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                // A command on a connection with a pending local transaction must carry that
                // transaction or SqlClient rejects it.
                cmd.Transaction = transaction;
                foreach (SqlParameter parm in commandParameters){
                    cmd.Parameters.Add(parm);
                }

                if(conn.State != ConnectionState.Open)conn.Open();

                int rowsAffected = cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                return rowsAffected;
            }
            catch (Exception ex)
            {
                throw new Exception("Execute Exception: \"" + sql + "\"", ex);
            }
        }

        public int TransactionExecuteSql(SqlConnection conn, string sql, params SqlParameter[] commandParameters)
        {
            try
            {
                if (conn.State != ConnectionState.Open)conn.Open();

                // The transaction lives only within this call: it is committed on success, or
                // rolled back and rethrown wrapped on failure.
                SqlTransaction transaction = conn.BeginTransaction();

                try{
                    int result = ExecuteSql(conn, transaction, sql, commandParameters);

                    transaction.Commit();
                    return result;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    throw new Exception("TransactionExecuteSql Exception: \"" + sql + "\", have rollback", ex);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int TransactionExecuteSql(SqlConnection conn, params string[] sqls)
        {
            try
            {
                if(conn.State != ConnectionState.Open) conn.Open();

                SqlTransaction transaction = conn.BeginTransaction();
                try
                {
                    int result = 0;

                    // Statements run in order with no parameters, and the return is the sum of
                    // affected rows; for example, updates touching 2 and 3 rows give 5. An empty
                    // list commits an empty transaction and returns 0.
                    foreach (string sql in sqls){
                        result += ExecuteSql(conn, transaction, sql);
                    }

                    transaction.Commit();

                    return result;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    throw new Exception("TransactionExecuteSql Exception", ex);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same steps as the params overload above, but it takes a plain array, so callers must
        /// pass one explicitly.
        /// </summary>
        public int TransactionExecuteSql2(SqlConnection conn,string[] sqls)
        {
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();

                SqlTransaction transaction = conn.BeginTransaction();
                try
                {
                    int result = 0;

                    foreach (string sql in sqls)
                    {
                        result += ExecuteSql(conn, transaction, sql);
                    }

                    transaction.Commit();

                    return result;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    throw new Exception("TransactionExecuteSql Exception", ex);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
