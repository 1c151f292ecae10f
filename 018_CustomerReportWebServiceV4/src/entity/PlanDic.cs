/*
 * Loads one customer's plan rows from a MySQL table into a dictionary keyed by src1 and answers
 * lookups from that dictionary. The int constructor creates a connection for the cid, selects
 * region, schedule time, budget offline time and price ratio, and packs each row into one $-joined
 * string. The parameterless constructor leaves the dictionary empty. GetPlanInfo reads only the
 * dictionary and never queries the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using MySQLPackage;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 计划字典表
    /// </summary>
    public class PlanDic
    {
        /// <summary>
        ///cid
        /// </summary>
        public int cid = -1;
        /// <summary>
        /// 计划字典<src1,区域$开启时间$折扣度$下线时间>
        /// </summary>
        public Dictionary<string, string> planDic = new Dictionary<string, string>();

        public PlanDic()
        {
            
        }
        /// <summary>
        /// 从数据库加载该客户的计划
        /// </summary>
        /// <param name="cid">客户id</param>
        public PlanDic(int cid)
        {
            // Rows collect in this local dictionary and are assigned to planDic after the finally,
            // so planDic is never null and holds whatever rows were read, possibly none.
            Dictionary<string, string> newPlanDic = new Dictionary<string, string>();

            MySqlConnection conn = ConnectionFactory.GetInstance()
                .CreateCidConnection(MySQLPackage.ReadFlag.HIVEDB, cid);//创建连接

            Global.log.Info("mysqlConn=" + conn.DataSource + "/" + conn.Database);

            MySqlDataReader dr = null;
            string tableName = CidConfigHelper.GetTableName("AD_BASE.AD1", cid);
            //现在的sql执行方式是所有计划id不分（当然也包括有效和无效的计划）
            string sql = string.Format("SELECT src1,region,scheduletime,budgetofflinetime,priceratio FROM {0} WHERE cid={1}",
                                       tableName, cid);

            //each cid
            try
            {
                // The inner catch logs a failure and carries on. A read error ends loading with
                // only the rows read so far.
                try
                {
                    dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        // Only the first row for each src1 is kept, so of two rows with src1 "7"
                        // the one the query returns first wins.
                        if (!newPlanDic.ContainsKey(dr.GetString("src1")))
                        {
                            // NULL region, scheduletime, priceratio and budgetofflinetime become empty
                            // strings, so every value keeps its four $-separated fields.
                            string region = (dr["region"] != DBNull.Value) ? dr["region"].ToString() : String.Empty;
                            string scheduletime = (dr["scheduletime"] != DBNull.Value) ? dr["scheduletime"].ToString() : String.Empty;
                            string budgetofflinetime = (dr["budgetofflinetime"] != DBNull.Value) ? dr["budgetofflinetime"].ToString() : String.Empty;
                            // The value order is region, scheduletime, priceratio,
                            // budgetofflinetime, not the SELECT order. For example, region
                            // "north", a NULL scheduletime, priceratio 0.8 and budgetofflinetime
                            // "18" pack to "north$$0.8$18". priceratio goes through
                            // double.ToString, so its text follows the current culture.
                            string priceratio = (dr["priceratio"] != DBNull.Value) ? dr.GetDouble("priceratio").ToString() : String.Empty;

                            //key为计划id,value为计划详情
                            newPlanDic.Add(dr.GetString("src1"), region + "$" + scheduletime + "$" + priceratio + "$" + budgetofflinetime);
                        }
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Global.log.Error("planMap---构建计划缓存抛出异常sql=" + sql, ex);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                conn.Close();
            }
            planDic = newPlanDic;
        }

        /// <summary>
        /// 根据计划id获取计划详情
        /// </summary>
        /// <param name="src3"></param>
        /// <returns></returns>
        public string GetPlanInfo(string src3)
        {
            // Stored values always contain three $ signs and so are never empty; an empty result
            // therefore means the key was not loaded. A null argument makes ContainsKey throw
            // ArgumentNullException.
            string planInfo = String.Empty;
            if (planDic.ContainsKey(src3))
            {
                planInfo = planDic[src3];
            }
            return planInfo;
        }
    }
}
