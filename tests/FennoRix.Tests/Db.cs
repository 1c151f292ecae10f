/*
 * Gives each FennoRix test its own customer id, plus raw SQL calls through the service's
 * ConnectionFactory. The tests use these to seed the rows the operators need and to read back
 * columns the operators do not return.
 */
using System;
using System.Globalization;
using System.Threading;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace FennoRix.Tests
{
    /// <summary>
    /// Test setup on MariaDB: a fresh customer id for each test, its account row, and the
    /// culture the service runs under (zh-CN: the code writes DateTime.ToString() into SQL).
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// The counter starts from the clock so that ids differ between runs. Ticks ending in
        /// 123456 give 12345600, and the first NewCid then returns 12345601. The largest start,
        /// 999999 × 100 = 99999900, fits in an int.
        /// </summary>
        private static int next = (int)(DateTime.UtcNow.Ticks % 1000000) * 100;

        public static int NewCid()
        {
            // The culture is set on the calling thread only, so a test has to call NewCid before
            // it reaches the service code.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            // Interlocked keeps the ids distinct even when several calls overlap.
            return Interlocked.Increment(ref next);
        }

        public static void Exec(string connName, string sql, params MySqlParameter[] ps)
        {
            // The name "cid" selects the customer connection for id 0; any other name is passed to
            // CreateNormalConnection.
            using (MySqlConnection c = connName == "cid"
                ? ConnectionFactory.GetInstance().CreateCidConnection(0)
                : ConnectionFactory.GetInstance().CreateNormalConnection(connName))
            {
                MySqlHelperBase.ExecuteNonQuery(c, System.Data.CommandType.Text, sql, ps);
            }
        }

        public static object Scalar(string sql, params MySqlParameter[] ps)
        {
            // Reads always go to the customer connection for id 0, which is opened here before the
            // command runs.
            using (MySqlConnection c = ConnectionFactory.GetInstance().CreateCidConnection(0))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                cmd.Parameters.AddRange(ps);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts a live account row with deleteflag 0. Without this row, adding a plan for that
        /// account is refused with ACCOUNTNOEXIST, as the plan tests show.
        /// </summary>
        public static void AddAccount(int cid, int accid)
        {
            Exec("cid", "INSERT INTO AD_BASE.Account (cid, accid, deleteflag) VALUES (@cid, @accid, 0)",
                new MySqlParameter("@cid", cid), new MySqlParameter("@accid", accid));
        }
    }
}
