/*
 * Reads hourly track statistics for one cid and returns them as strings. GetHourlyStatus gets the
 * cid's table name from CidConfigHelper and selects the rows with statstype 1 whose dateline lies
 * from starttime up to but not including endtime. It formats each row as hour_click_ip.
 */
using MySQLPackage;
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using log4net;
using CustomerReportWebServiceV4.Cache;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.operation
{
    public class HourlyStatusManager
    {
    
        public HourlyStatusManager()
        {}
       
        /// <summary>
        /// 获取浏览量，点击  趋势数据
        /// </summary>
        /// <returns></returns>
        public List<string> GetHourlyStatus(DateTime starttime, DateTime endtime, int cid)
        {
            List<string> list = new List<string>();
            var tablename = CidConfigHelper.GetTableName("AD_BASE.CustomerTrackStats", cid);
            MySql.Data.MySqlClient.MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            // cid and the table name are formatted into the SQL text, while the time bounds are
            // bound as the @stime and @etime parameters.
            string GetHourlyStatusSql = string.Format(" SELECT dateline AS StatsTime,ip AS CountIp,click AS CountClick FROM {1} WHERE cid={0} AND dateline>=@stime AND dateline<@etime AND statstype=1", cid, tablename);
            try
            {
                MySql.Data.MySqlClient.MySqlParameter stime = new MySql.Data.MySqlClient.MySqlParameter("@stime", starttime);
                MySql.Data.MySqlClient.MySqlParameter etime = new MySql.Data.MySqlClient.MySqlParameter("@etime", endtime);
                MySql.Data.MySqlClient.MySqlParameter[] Hparameter = new MySql.Data.MySqlClient.MySqlParameter[] { stime, etime };
                reader = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, GetHourlyStatusSql, Hparameter);

                Global.log.Info("Get Hourly Status Begin Sql..." + GetHourlyStatusSql);

                while (reader.Read())
                {
                    // Only the hour of dateline is kept, e.g. a row at 14:30 with 30 clicks and 12
                    // IPs becomes "14_30_12". Rows from different days with the same hour stay
                    // separate entries, in reader order.
                    string StatsTime = Convert.ToDateTime(reader["StatsTime"]).Hour.ToString();
                    string stats = StatsTime + "_" + reader["CountClick"].ToString() + "_" + reader["CountIp"].ToString();
                    list.Add(stats);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                // conn is created before the try, so it is not null here; closing it in finally
                // releases it even when the query throws.
                conn.Close();
            }

            return list;
        }

     
    }
}
