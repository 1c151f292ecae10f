/*
 * Loads the src1 and des1 columns of one customer's plan table into a dictionary and looks up des1
 * by src1. The int constructor queries the table for the cid and keeps the first des1 seen for
 * each src1. If the query fails, it logs the error and still installs whatever it collected. The
 * parameterless constructor leaves the dictionary empty, and GetPlanName reads only from the
 * dictionary.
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
    /// 每个客户所有的计划名称
    /// </summary>
    public class PlanWebDic
    {
        /// <summary>
        ///cid
        /// </summary>
        public int cid = -1;
        /// <summary>
        /// 计划字典<src1,src2>
        /// </summary>
        public Dictionary<string, string> planWebDic = new Dictionary<string, string>();

        public PlanWebDic()
        {
            
        }
        /// <summary>
        /// 从数据库加载该客户的计划
        /// </summary>
        /// <param name="cid">客户id</param>
        public PlanWebDic(int cid)
        {
            // Assigned to planWebDic only after the finally, so the field is never null and holds
            // just the rows read before any failure.
            Dictionary<string, string> newPlanDic = new Dictionary<string, string>();

            MySqlConnection conn = ConnectionFactory.GetInstance()
                .CreateCidConnection(MySQLPackage.ReadFlag.HIVEDB, cid);//创建连接

            Global.log.Info("mysqlConn=" + conn.DataSource + "/" + conn.Database);

            MySqlDataReader dr = null;
            string tableName = CidConfigHelper.GetTableName("AD_BASE.AD1", cid);
            //现在的sql执行方式是所有计划id不分（当然也包括有效和无效的计划）
            string sql = string.Format("SELECT src1,des1 FROM {0} WHERE cid={1}",
                                       tableName, cid);

            //each cid
            try
            {
                try
                {
                    dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        // A repeated src1 keeps the first row's des1: rows (5, "a") then (5, "b")
                        // leave 5 mapped to "a".
                        if (!newPlanDic.ContainsKey(dr.GetString("src1")))
                        {
                            string des1 = (dr["des1"] != DBNull.Value) ? dr["des1"].ToString() : String.Empty;

                            //key为计划id,value为计划名称
                            newPlanDic.Add(dr.GetString("src1"), des1);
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
            planWebDic = newPlanDic;
        }

        /// <summary>
        /// 根据计划id获取计划名称
        /// </summary>
        /// <param name="src1"></param>
        /// <returns></returns>
        public string GetPlanName(string src1)
        {
            // Returns an empty string both for an unknown src1 and for a plan loaded with a NULL
            // des1, and the two cases cannot be told apart here. A null argument makes ContainsKey
            // throw ArgumentNullException.
            string planName = String.Empty;
            if (planWebDic.ContainsKey(src1))
            {
                planName = planWebDic[src1];
            }
            return planName;
        }
    }
}
