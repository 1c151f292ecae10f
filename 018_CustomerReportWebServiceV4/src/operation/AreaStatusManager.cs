/*
 * Reads per-region click statistics for one cid and date range and returns each row as a text
 * triple.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class AreaStatusManager
    {
        public AreaStatusManager()
        {
        }

        /// <summary>
        /// 获取地区点击到达数据
        /// </summary>
        public List<string> GetRegionStatus(DateTime starttime, DateTime endtime, int cid)
        {
            List<string> statu = new List<string>();
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
            string tableName = CidConfigHelper.GetTableName("AD_BASE.RegionTrackStats", cid);

            // The dates go in as parameters and the end is excluded: a range from day 1 00:00 to
            // day 2 00:00 covers day 1 only. The table name and cid are formatted into the text.
            string sql = string.Format(
                    " SELECT regionid AS RegionID,click AS CountClick,ip AS CountIp,dateline AS StatsDate FROM {1} WHERE cid={0} AND dateline>=@stime AND dateline<@etime",
                    cid, tableName);

            MySqlParameter p1 = new MySqlParameter("@stime", starttime);
            MySqlParameter p2 = new MySqlParameter("@etime", endtime);
            MySqlParameter[] param = new MySqlParameter[2] { p1, p2 };
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, param);
            try
            {
                Global.log.Info("AreaStatusManager---获取地区点击到达数据 Sql..." + sql);
                while (reader.Read())
                {
                    // Each row becomes regionid_click_ip, so region 11 with 20 clicks and 15 IPs
                    // gives 11_20_15. The date is dropped, so a region can appear once per day.
                    var result = reader["RegionID"].ToString() + "_" + reader["CountClick"].ToString() + "_" + reader["CountIp"].ToString();
                    statu.Add(result);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AreaStatusManager---获取地区点击到达数据抛出异常", ex);
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                conn.Close();
            }
            // The row count is logged only when rows were found.
            if (statu != null && statu.Count > 0)
            {
                Global.log.Info("AreaStatusManager---获取地区点击到达数据总共" + statu.Count + "条");
            }
            return statu;
        }    
    }
}
