// Stand-in for the Kudu store (Apache Kudu, reached through Impala) that KuduManager wrote the
// account mirror, the pushed ads and the daily cost into. Kudu can't be had here, so this small
// client keeps the same three tables in MariaDB, database KUDU (009_FennoRix/sql/schema.sql,
// block of 018's reports), over the customer's connection of MySQLPackage:
//   KUDU.account (cid, accid, accname, mediaid, channelid, pause, ...), KUDU.ad (keywords/ads),
//   KUDU.cost (cid, accid, dateline, device, impression, click, cost, orev).
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class KuduStore
    {
        public const string AccountTable = "KUDU.account";
        public const string AdTable = "KUDU.ad";
        public const string CostTable = "KUDU.cost";

        public int Execute(int cid, string sql, params MySqlParameter[] ps)
        {
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);
            try
            {
                return MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, ps);
            }
            finally
            {
                conn.Close();
            }
        }

        public void Query(int cid, string sql, Action<MySqlDataReader> row, params MySqlParameter[] ps)
        {
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);
            MySqlDataReader dr = null;
            try
            {
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps);
                while (dr.Read())
                {
                    row(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                conn.Close();
            }
        }

        public object Scalar(int cid, string sql, params MySqlParameter[] ps)
        {
            object value = null;
            Query(cid, sql, dr => value = dr[0], ps);
            return value == DBNull.Value ? null : value;
        }
    }
}
