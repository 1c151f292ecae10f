/*
 * Keeps plan rows in the cid-specific GdtAD1 table in step with incoming plan lists. It adds,
 * updates and soft-deletes plans in batches, and reads single plans by accid, src1, seid or name.
 * Each batch method walks its list and checks the account row, then the plan row, and only then
 * writes, collecting at most one GdtPlanOpResult per plan. Database errors in those steps become
 * results, while the public single-plan readers log and rethrow. All methods share the one cached
 * MySqlConnection held in conn, and each step closes it in its finally block. Deleting sets
 * pause=-1 rather than removing rows, and DeletePlan carries that mark down to the GdtAD2 and
 * GdtAD3 rows that share the plan's src1.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using FennoRix.Entity;
using FennoRix.Util;
using System.Collections.Generic;
using MySQLPackage;

namespace FennoRix.Operation
{
    /// <summary>
    /// 广点通计划相关管理
    /// </summary>
    public class GdtPlanOperator
    {
        /// <summary>
        /// Prefix written in brackets at the start of each error log entry from this class, so
        /// entries can be traced to it.
        /// </summary>
        private static readonly string method = "FennoRix.GdtPlanOperator";
        private AdvancedOperator advancedOperator = new AdvancedOperator();

        /// <summary>
        /// 获取连接
        /// </summary>
        /// <returns></returns>
        private MySqlConnection conn = null;
        /// <summary>
        /// Creates the connection on the first call and returns that same object on every later
        /// call, so the cid of the first call decides which connection the instance uses. Each
        /// caller closes it in its finally block, and a later call gets that same closed object
        /// back.
        /// </summary>
        private MySqlConnection getMySqlConnection(int cid)
        {
            if (null == conn)
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.ReadWrite, cid);
            return conn;
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        private void closeMySqlConnection()
        {
            // Called by the batch and list methods after their work; the null check covers an
            // instance that never created a connection.
            if (null != conn)
                conn.Close();
        }

        /// <summary>
        /// 构造字符串查询参数，null视为空串
        /// </summary>
        private static MySqlParameter buildParameter(string name, string value)
        {
            // Maps null to an empty string, so a missing seid or des1 binds as '' and matches rows
            // whose column is '' but not rows where it is NULL.
            return new MySqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// 通过seid获取广点通计划名，广点通回调必备
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="seid"></param>
        /// <returns></returns>
        public string getPlanNameBySeid(int cid, string seid)
        {
            // Stays empty both when no row matches and when the query fails, so callers cannot
            // tell the two cases apart from the return value.
            string planName = string.Empty;
            string sql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                // Rows with an empty des1 are skipped and no pause filter applies, so a row marked
                // deleted can still supply the name; with several matches the first row read is
                // used.
                sql = string.Format("select des1 from {0} where seid = @seid and des1 != '' ", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid));
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, new MySqlParameter[] { buildParameter("@seid", seid) });
                if (rd.Read())
                {
                    planName = rd[0].ToString();
                }
                else
                {
                    Utility.log.Warn("No hit to plan name by seid=" + seid);
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] checkAccountExist异常 ,sql=" + sql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                // The reader is closed before the connection it reads from.
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planName;
        }

        /// <summary>
        /// 添加计划，广点通计划需要设置特有字段
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="planInfo"></param>
        /// <returns></returns>
        public GdtPlanOpResult addPlanSpecific(int cid, GdtPlan planInfo)
        {
            // The result starts as an ADD operation and has its code set to SUCCESS or FAIL below.
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.ADD);
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Values are formatted straight into the SQL text: string and date fields go
                // through Utility.SqlFormat, while cid, accid, daily_budget and pause appear as
                // their ToString text.
                strSql = string.Format(@"INSERT INTO {0} (`cid`, `accid`, `seid`, `src1`, `des1`, `campaign_type`, `product_type`, `daily_budget`, `pause`, `createtime`, `updatetime`) VALUES ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}) ",
                                       CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, planInfo.accid, Utility.SqlFormat(planInfo.seid), Utility.SqlFormat(planInfo.src1), Utility.SqlFormat(planInfo.des1),
                                       Utility.SqlFormat(planInfo.campaign_type), Utility.SqlFormat(planInfo.product_type), planInfo.daily_budget, planInfo.pause,
                                       Utility.SqlFormat(planInfo.createtime), Utility.SqlFormat(planInfo.updatetime));
                // The affected row count decides the outcome; a zero count is reported as a DB
                // failure even though no exception was raised.
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql);
                if (rowAffected > 0)
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;
                    // The result carries the caller's own plan object; nothing is read back from
                    // the table after the insert.
                    planOpResult.MyGdtPlan = planInfo;
                }
                else
                {
                    Utility.log.Info("addplanfail");
                    planOpResult.code = OpResult.STATUS.FAIL;
                    planOpResult.failType = OpResult.FAIL_TYPE.DB;
                    planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);

                }
            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] addGdtPlanSpecific异常 ,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 查看账户是否已存在
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        private GdtPlanOpResult checkAccountExist(int cid, int accid)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.CHECK);
            string strSql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                // Counts account rows with this cid and accid whose deleteflag is 0; both ids are
                // integers written into the text.
                strSql = string.Format("select count(*) from {0} where cid={1} and accid={2} ", CidConfigHelper.GetTableName("AD_BASE.Account", cid), cid, accid);
                strSql += " and deleteflag=0";
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql);
                if (rd.Read())
                {
                    string count = rd[0].ToString();
                    int i = 0;
                    // If no row is read or the count does not parse, code keeps the value the
                    // GdtPlanOpResult constructor gave it, and the batch methods add a result only
                    // when code is SUCCESS or FAIL.
                    if (int.TryParse(count, out i))
                    {
                        // Example: two account rows with deleteflag 0 give count 2 and SUCCESS; a
                        // count of 0 gives FAIL with ACCOUNTNOEXIST.
                        if (i > 0)
                        {
                            planOpResult.code = OpResult.STATUS.SUCCESS;
                        }
                        else
                        {
                            Utility.log.Info("ACCOUNTNOEXIST");
                            planOpResult.code = OpResult.STATUS.FAIL;
                            planOpResult.failType = OpResult.FAIL_TYPE.ACCOUNTNOEXIST;
                            planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] checkAccountExist异常 ,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 添加广点通计划
        /// </summary>
        /// <param name="planList"></param>
        /// <returns></returns>
        public List<GdtPlanOpResult> AddGdtPlan(List<GdtPlan> planList, int cid)
        {
            // Holds at most one result per input plan, in input order.
            List<GdtPlanOpResult> planOpResultList = new List<GdtPlanOpResult>();

            Utility.log.Info("AddPlan  begin");
            // Each plan goes through the account check, the name check and the insert in that
            // order, and each of those steps opens and closes the shared connection itself.
            foreach (GdtPlan planInfo in planList)
            {
                GdtPlanOpResult accountExistRes = checkAccountExist(cid, planInfo.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    // The duplicate check is by des1 alone, across every row of the account
                    // including rows marked pause=-1, so the name of a deleted plan still blocks a
                    // new insert.
                    GdtPlanOpResult checkPlanExistRes = checkPlanExist(cid, planInfo.accid, planInfo.des1);
                    // A PLANEXIST failure carries the existing row in MyGdtPlan; a DB failure from
                    // the check also ends up here and skips the insert.
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                        planOpResultList.Add(checkPlanExistRes);
                    else
                    {
                        GdtPlanOpResult gdtPlanOpResult = addPlanSpecific(cid, planInfo);
                        planOpResultList.Add(gdtPlanOpResult);
                    }
                }
                else if (accountExistRes.code == OpResult.STATUS.FAIL)
                {
                    planOpResultList.Add(accountExistRes);
                }
            }
            // Closes the shared connection once more after the whole list has been handled.
            closeMySqlConnection();
            Utility.log.Info("AddPlan  end");
            return planOpResultList;
        }

        /// <summary>
        /// 查看计划是否已经存在
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="des1"></param>
        /// <returns></returns>
        private GdtPlanOpResult checkPlanExist(int cid, int accid, string des1)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.CHECK);
            string strSql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                // With several rows of one name, ORDER BY pause DESC, createtime DESC and LIMIT 1
                // pick the highest pause value, newest first; for example, rows with pause 0 and
                // -1 return the pause 0 row.
                strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and  des1=@des1 order by pause DESC,createtime DESC limit 1", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@des1", des1) });
                // Finding a row counts as FAIL here because the caller needs the name to be free;
                // SUCCESS means no row has this des1.
                if (rd.Read())
                {
                    Utility.log.Info("FEEDPLANEXIST");
                    planOpResult.code = OpResult.STATUS.FAIL;
                    planOpResult.failType = OpResult.FAIL_TYPE.PLANEXIST;
                    planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                    // If BuildGdtPlan throws on this row, the catch below overwrites the PLANEXIST
                    // failure with a DB failure.
                    planOpResult.MyGdtPlan = BuildGdtPlan(rd);
                    Utility.log.Info("成功获得已存在计划src1:" + planOpResult.MyGdtPlan.src1);
                }
                else
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] checkPlanExist异常 ,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 更新计划，广点通计划需要设置特有字段
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="planInfo"></param>
        /// <param name="queryBySeid"></param>
        /// <returns></returns>
        private GdtPlanOpResult updatePlanSpecific(int cid, GdtPlan planInfo, bool queryBySeid)
        {
            string strSql = string.Empty;
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.UPDATE);
            // id=id is a no-op assignment that lets each optional column be appended with a
            // leading comma and keeps the SET list valid when nothing else is set.
            string strSqlSet = "id=id";
            // des1 is written whenever it is not null, even if empty, but seid only when
            // non-empty, so an empty seid from the caller never overwrites a stored one.
            if (null != planInfo.des1)
                strSqlSet = strSqlSet + ",des1=@des1";
            if (!string.IsNullOrEmpty(planInfo.seid))
                strSqlSet = strSqlSet + ",seid=@seid";
            // -1001 means leave pause as it is; any other value, including -1, is written.
            if (planInfo.pause != -1001)
                strSqlSet = strSqlSet + ",pause=" + planInfo.pause;
            // DateTime.MinValue means leave the column as it is. Example: des1 "A", empty seid,
            // pause -1001 and both dates at MinValue give SET id=id,des1=@des1.
            if (planInfo.createtime != DateTime.MinValue)
                strSqlSet = strSqlSet + ",createtime='" + planInfo.createtime + "'";
            if (planInfo.updatetime != DateTime.MinValue)
                strSqlSet = strSqlSet + ",updatetime='" + planInfo.updatetime + "'";
            try
            {
                conn = getMySqlConnection(cid);

                //1.更新广点通计划表
                strSql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} ", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), strSqlSet, cid, planInfo.accid);
                //如果传了seid 则通过seid 更新，未传则用计划名更新
                if (queryBySeid)
                {
                    // Used when the plan was matched on seid, so the update is keyed on that seid.
                    strSql += " and seid=@seid";
                }
                else
                {
                    // Otherwise only rows with this des1 and no seid match; because SET may hold
                    // seid=@seid, such a row takes on the caller's seid. Example: seid "S" matched
                    // by name gives that row seid S.
                    strSql += " and des1=@des1 and (seid is null or seid='') ";
                }

                // Both parameters are bound whichever key and SET columns the text ends up using.
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql,
                    new MySqlParameter[] { buildParameter("@des1", planInfo.des1), buildParameter("@seid", planInfo.seid) });
                // Zero matched rows is reported as a DB failure.
                if (rowAffected > 0)
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;
                    // Re-reads the row by the src1 that UpdatePlan copied from the matched row.
                    // This is null if the update set pause to -1, and a throw here is caught below
                    // as a DB failure.
                    planOpResult.MyGdtPlan = GetPlanBySrc1(cid, planInfo.accid, planInfo.src1);
                }
                else
                {
                    planOpResult.code = OpResult.STATUS.FAIL;
                    planOpResult.failType = OpResult.FAIL_TYPE.DB;
                    planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                    Utility.log.Info("updateGdtPlanfail");
                }

            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] updateGdtPlanSpecific异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 查看是否存在计划 对于已删除的计划，视为不存在
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="des1"></param>
        /// <returns></returns>
        private GdtPlanOpResult checkPlanExistWithUpdatePlan(int cid, int accid, string des1, string seid, bool isUpdate)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.CHECK);
            MySqlDataReader rd = null;

            //如果seid不为空优先直接通过seid 获取 ，否则的话通过des1 去获取
            string strSqlPlanExistBySeid = string.Empty;
            string strSqlPlanExistByDes1 = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Both lookups skip rows marked pause=-1; the name lookup also requires seid to be
                // NULL or ''.
                strSqlPlanExistBySeid = string.Format("SELECT * FROM {0}  where cid={1} and accid={2} and pause<>-1 and seid=@seid ", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
                strSqlPlanExistByDes1 = string.Format("SELECT * from {0} where cid={1} and accid={2} and pause<>-1 and des1=@des1 and (seid is null or seid='') ", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);

                bool isByPlanNameQuery = false;
                // Without a seid the name query takes the seid query's place, so one reader call
                // serves both cases, and isByPlanNameQuery records which one ran.
                if (string.IsNullOrEmpty(seid))
                {
                    strSqlPlanExistBySeid = strSqlPlanExistByDes1;
                    isByPlanNameQuery = true;
                }

                // Both parameters are bound for either query text.
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSqlPlanExistBySeid,
                    new MySqlParameter[] { buildParameter("@seid", seid), buildParameter("@des1", des1) });
                if (rd.Read())
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;
                    planOpResult.MyGdtPlan = BuildGdtPlan(rd);
                    // returnMsg tells UpdatePlan which key to use in its UPDATE.
                    if (isByPlanNameQuery)
                    {
                        planOpResult.returnMsg = "bydes1";
                    }
                    else
                    {
                        planOpResult.returnMsg = "byseid";
                    }
                }
                else
                {
                    //如果是更新的话，在seid查询不到计划则根据name查询，更新seid
                    if (isUpdate && !isByPlanNameQuery)
                    {
                        // The first reader must be closed before another command can run on the
                        // same MySqlConnection.
                        rd.Close();
                        // This fallback applies to updates only: a seid that matches no live row
                        // is retried by name among rows without a seid, so the update can attach
                        // the seid to that row.
                        rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSqlPlanExistByDes1,
                            new MySqlParameter[] { buildParameter("@des1", des1) });
                        if (rd.Read())
                        {
                            planOpResult.code = OpResult.STATUS.SUCCESS;
                            planOpResult.returnMsg = "bydes1";
                            planOpResult.MyGdtPlan = BuildGdtPlan(rd);
                        }
                        else
                        {
                            planOpResult.code = OpResult.STATUS.FAIL;
                            planOpResult.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                            planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                            Utility.log.Info("GdtPLANNOEXIST");
                        }
                    }
                    else
                    {
                        // Deletes (isUpdate false) and lookups that were already by name stop here
                        // with PLANNOEXIST.
                        planOpResult.code = OpResult.STATUS.FAIL;
                        planOpResult.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                        planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                        Utility.log.Info("GdtPLANNOEXIST");
                    }
                }
            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);

                // The logged text is the seid query, which after the swap above holds the name
                // query when no seid was given.
                string strErrMsg = "[" + method + "] checkGdtPlanExistWithUpdateGdtPlan异常 ,sql=" + strSqlPlanExistBySeid;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 更新广点通计划
        /// </summary>
        /// <param name="planList"></param>
        /// <returns></returns>
        public List<GdtPlanOpResult> UpdatePlan(List<GdtPlan> planList, int cid)
        {
            List<GdtPlanOpResult> planOpResultList = new List<GdtPlanOpResult>();

            Utility.log.Info("UpdatePlan  begin");
            foreach (GdtPlan planInfo in planList)
            {
                GdtPlanOpResult accountExistRes = checkAccountExist(cid, planInfo.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    // isUpdate true turns on the name fallback for a seid that matches no live
                    // row.
                    GdtPlanOpResult checkPlanExistRes = checkPlanExistWithUpdatePlan(cid, planInfo.accid, planInfo.des1, planInfo.seid, true);
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                        planOpResultList.Add(checkPlanExistRes);
                    else
                    {
                        GdtPlanOpResult gdtPlanOpResult = null;
                        // Copies src1 from the matched row into the caller's plan object, so the
                        // objects in the input list are changed, and updatePlanSpecific can
                        // re-read the row by it.
                        planInfo.src1 = checkPlanExistRes.MyGdtPlan.src1;
                        string originDes1 = checkPlanExistRes.MyGdtPlan.des1;
                        // byseid keys the UPDATE on seid; bydes1 keys it on des1 among rows
                        // without a seid.
                        if (checkPlanExistRes.returnMsg == "byseid")
                        {
                            gdtPlanOpResult = updatePlanSpecific(cid, planInfo, true);
                            if (gdtPlanOpResult.code == OpResult.STATUS.SUCCESS)
                            {
                                planOpResultList.Add(gdtPlanOpResult);
                            }
                            else
                            {
                                planOpResultList.Add(gdtPlanOpResult);
                            }
                        }
                        else
                        {
                            gdtPlanOpResult = updatePlanSpecific(cid, planInfo, false);
                            planOpResultList.Add(gdtPlanOpResult);
                        }

                    }
                }
                else if (accountExistRes.code == OpResult.STATUS.FAIL)
                    planOpResultList.Add(accountExistRes);
            }
            closeMySqlConnection();
            Utility.log.Info("UpdateGdtPlan  end");
            return planOpResultList;
        }

        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="updateDes1"></param>
        /// <returns></returns>
        private PlanOpResult updateKeyword(int cid, int accid, string src1, string updateDes1)
        {
            // Returns a PlanOpResult rather than the GdtPlanOpResult used elsewhere in this class.
            PlanOpResult keywordOpResult = new PlanOpResult(OpResult.OPER_TYPE.UPDATE);
            string strSqlSet = "id=id";
            strSqlSet = strSqlSet + ",des1=@des1";
            // updatetime is set to the local DateTime.Now, written into the SQL as text.
            strSqlSet = strSqlSet + ",updatetime='" + DateTime.Now + "'";
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Sets des1 to updateDes1 on every AD3 row of this account whose src1 matches and
                // whose pause is not -1.
                strSql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1  and pause<>-1", CidConfigHelper.GetTableName("AD_BASE.AD3", cid), strSqlSet, cid, accid);
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql,
                    new MySqlParameter[] { buildParameter("@des1", updateDes1), buildParameter("@src1", src1) });
                // Any count from zero up is success, so a src1 with no matching rows is not a
                // failure.
                if (rowAffected >= 0)
                {
                    keywordOpResult.code = OpResult.STATUS.SUCCESS;

                }
                else
                {
                    keywordOpResult.code = OpResult.STATUS.FAIL;
                    keywordOpResult.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                    keywordOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(keywordOpResult.failType);
                    Utility.log.Info("UPDATEKEYWORDDB");
                }

            }
            catch (Exception ex)
            {
                keywordOpResult.code = OpResult.STATUS.FAIL;
                keywordOpResult.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                keywordOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(keywordOpResult.failType);
                string strErrMsg = "[" + method + "] updateKeyword异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return keywordOpResult;
        }

       
        /// <summary>
        /// 根据账户ID获取该账户下的计划
        /// </summary>
        public List<GdtPlan> GetPlanByAccid(int cid, int accid)
        {
            // Returned empty when the account has no rows apart from those marked pause=-1.
            List<GdtPlan> planList = new List<GdtPlan>();

            MySqlDataReader rd = null;
            string strSql = string.Empty;
            //如果已删除则不取 pause=-1 
            try
            {
                conn = getMySqlConnection(cid);
                // Rows marked pause=-1 are left out.
                strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause<>-1", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql);
                while (rd.Read())
                {
                    GdtPlan planInfo = new GdtPlan();
                    planInfo = BuildGdtPlan(rd);
                    planList.Add(planInfo);
                }
            }
            catch (Exception ex)
            {

                string strErrMsg = "[" + method + "] GetPlanByAccid异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
                // Errors are logged and rethrown, unlike the batch steps, which turn them into
                // results.
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                // Closes the shared connection through closeMySqlConnection.
                closeMySqlConnection();
            }
            return planList;
        }

        /// <summary>
        /// 通过accid与src1获取单条计划，不包含下级资源
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <returns></returns>
        public GdtPlan GetPlanBySrc1(int cid, int accid, string src1)
        {
            // Null when no live row has this src1.
            GdtPlan planInfo = null;
            MySqlDataReader rd = null;
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // With several live matches, the first row the reader returns is used.
                strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause<>-1 and src1=@src1", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@src1", src1) });
                if (rd.Read())
                {
                    planInfo = BuildGdtPlan(rd);
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] getGdtPlanBySrc1计划异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planInfo;
        }

        /// <summary>
        /// 通过seid获取单条计划，不包含下级资源，广点通特有的方法，优先选取暂停，且创建时间最迟的
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="seid"></param>
        /// <returns></returns>
        public GdtPlan GetPlanBySeIdWithPause(int cid, int accid, string seid)
        {
            GdtPlan planInfo = null;
            MySqlDataReader rd = null;
            // There is no pause filter, so deleted rows can be returned; ORDER BY pause DESC,
            // createtime DESC means rows with pause 1, 0 and -1 come back in that order and the
            // pause 1 row is used.
            string strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and seid=@seid ORDER BY  pause DESC ,createtime DESC",
                    CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
            try
            {
                // The SQL is built before the try, so the catch can log the full text.
                conn = getMySqlConnection(cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@seid", seid) });
                if (rd.Read())
                {
                    planInfo = BuildGdtPlan(rd);
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] GetPlanBySeId计划异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planInfo;
        }


        /// <summary>
        /// 通过seid获取单条计划，不包含下级资源，广点通特有的方法
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="seid"></param>
        /// <returns></returns>
        public GdtPlan GetPlanBySeId(int cid, int accid, string seid)
        {
            GdtPlan planInfo = null;
            MySqlDataReader rd = null;
            // Only rows with pause other than -1 are read, and there is no ORDER BY, so with
            // several matches the database decides which row comes first.
            string strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and seid=@seid and pause!=-1",
                    CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
            try
            {
                conn = getMySqlConnection(cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@seid", seid) });
                if (rd.Read())
                {
                    planInfo = BuildGdtPlan(rd);
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] GetPlanBySeId计划异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planInfo;
        }

        /// <summary>
        /// 通过accid与planName获取单条计划，不包含下级资源
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="planName"></param>
        /// <returns></returns>
        public GdtPlan GetPlanByPlanName(int cid, int accid, string planName)
        {
            GdtPlan planInfo = null;
            MySqlDataReader rd = null;
            // The name is written into the SQL through Utility.SqlFormat rather than bound as a
            // parameter, the same way addPlanSpecific writes its values.
            string strSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause!=-1 and  des1={3} ", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid,
                    Utility.SqlFormat(planName));
            try
            {
                conn = getMySqlConnection(cid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql);
                if (rd.Read())
                {
                    planInfo = BuildGdtPlan(rd);
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] GetPlanByPlanName计划异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planInfo;
        }

        /// <summary>
        /// 获取状态为puased，且seid一致的广点通计划
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="seid"></param>
        /// <returns></returns>
        private GdtPlan GetPlanBySeidWithPaused(int cid, int accid, string seid)
        {
            MySqlDataReader rd = null;
            // Null when no deleted row matches or when the query fails.
            GdtPlan planInfo = null;
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Only rows already marked pause=-1 match, so this finds a plan only after
                // deletePlanSpecific has marked it.
                strSql = string.Format("SELECT * FROM {0} WHERE cid={1} and accid={2} and pause=-1 and seid=@seid", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), cid, accid);
                rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@seid", seid) });
                if (rd.Read())
                {
                    planInfo = BuildGdtPlan(rd);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so DeletePlan sees null in both cases.
                string strErrMsg = "[" + method + "] GetPlanBySeidWithPaused异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planInfo;
        }

        /// <summary>
        /// 删除广告组
        /// </summary>
        private GdtPlanOpResult deleteUnit(int cid, int accid, string src1)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string strSqlSet = "id=id";
            // pause=-1 is the deleted mark that the readers in this class filter on; no row is
            // removed.
            strSqlSet = strSqlSet + ",pause=-1";
            strSqlSet = strSqlSet + ",updatetime='" + DateTime.Now + "'";
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // Marks every live GdtAD2 row of this account with this src1.
                strSql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and pause<>-1 and src1=@src1 ", CidConfigHelper.GetTableName("AD_BASE.GdtAD2", cid), strSqlSet, cid, accid);
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@src1", src1) });
                // Zero rows still counts as success, so a plan with no such rows goes on to the
                // keyword step.
                if (rowAffected >= 0)
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;

                }
                else
                {
                    planOpResult.code = OpResult.STATUS.FAIL;
                    planOpResult.failType = OpResult.FAIL_TYPE.DELETEUNITDB;
                    planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                }

            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DELETEUNITDB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] deleteUnit异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 删除关键词
        /// </summary>
        private GdtPlanOpResult deleteKeyword(int cid, int accid, string src1)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string strSqlSet = "id=id";
            strSqlSet = strSqlSet + ",pause=-1";
            strSqlSet = strSqlSet + ",updatetime='" + DateTime.Now + "'";
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // The same soft delete on the GdtAD3 rows that share the plan's src1.
                strSql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1  and pause<>-1", CidConfigHelper.GetTableName("AD_BASE.GdtAD3", cid), strSqlSet, cid, accid);
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@src1", src1) });
                // Zero rows is success here as well.
                if (rowAffected >= 0)
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;

                }
                else
                {
                    planOpResult.code = OpResult.STATUS.FAIL;
                    planOpResult.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                    planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                }

            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] deleteKeyword异常,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 广点通计划删除
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="planInfo"></param>
        /// <returns></returns>
        private GdtPlanOpResult deletePlanSpecific(int cid, GdtPlan planInfo)
        {
            GdtPlanOpResult planOpResult = new GdtPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string strSqlSet = "id=id";
            strSqlSet = strSqlSet + ",pause=-1";
            strSqlSet = strSqlSet + ",updatetime='" + DateTime.Now + "'";
            string strSql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // The key follows the lookup DeletePlan ran first: seid when given, otherwise des1
                // among rows without a seid. Rows already at pause=-1 are left alone.
                strSql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and pause<>-1 and {4}", CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid), strSqlSet, cid, planInfo.accid,
                    string.IsNullOrEmpty(planInfo.seid) ? "des1=@des1 and (seid is null or seid='')" : "seid=@seid");
                // Both parameters are bound whichever key was chosen.
                int rowAffected = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, strSql, new MySqlParameter[] { buildParameter("@seid", planInfo.seid), buildParameter("@des1", planInfo.des1) });
                // Example: two live rows sharing one seid are both marked and count 2 is SUCCESS;
                // zero rows gives FAIL.
                if (rowAffected > 0)
                {
                    planOpResult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    // Only code is set here; failType and errorMsg keep the values the constructor
                    // gave them.
                    planOpResult.code = OpResult.STATUS.FAIL;
                }

            }
            catch (Exception ex)
            {
                planOpResult.code = OpResult.STATUS.FAIL;
                planOpResult.failType = OpResult.FAIL_TYPE.DB;
                planOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(planOpResult.failType);
                string strErrMsg = "[" + method + "] deletePlanSpecific异常 ,sql=" + strSql;
                Utility.log.Error(strErrMsg, ex);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return planOpResult;
        }

        /// <summary>
        /// 删除广点通计划
        /// </summary>
        /// <param name="planList"></param>
        /// <returns></returns>
        public List<GdtPlanOpResult> DeletePlan(List<GdtPlan> planList, int cid)
        {
            // Each plan adds at most one result: the first step that fails, or the keyword delete
            // result when every step succeeds.
            List<GdtPlanOpResult> planOpResultList = new List<GdtPlanOpResult>();
            foreach (GdtPlan planInfo in planList)
            {
                GdtPlanOpResult accountExistRes = checkAccountExist(cid, planInfo.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    // With isUpdate false, a seid that matches no live row is reported as
                    // PLANNOEXIST without trying the name.
                    GdtPlanOpResult checkPlanExistRes = checkPlanExistWithUpdatePlan(cid, planInfo.accid, planInfo.des1, planInfo.seid, false);
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                        planOpResultList.Add(checkPlanExistRes);
                    else
                    {
                        // The delete matches on seid; a name-only plan with an empty seid is
                        // matched by its name among the rows without seid, as the check found it.
                        GdtPlanOpResult gdtPlanOpResult = deletePlanSpecific(cid, planInfo);
                        if (gdtPlanOpResult.code == OpResult.STATUS.FAIL)
                        {
                            planOpResultList.Add(gdtPlanOpResult);
                        }
                        else
                        {
                            // The re-read needs the plan already marked pause=-1, so it must come
                            // after deletePlanSpecific; if no deleted row matches this seid, the
                            // cascade stops and a GETDELETEDPLANDB failure is recorded. A plan
                            // without seid uses the row found by name before the delete.
                            GdtPlan planTmp = string.IsNullOrEmpty(planInfo.seid) ? checkPlanExistRes.MyGdtPlan : GetPlanBySeidWithPaused(cid, planInfo.accid, planInfo.seid);
                            if (null == planTmp)
                            {
                                // Recorded as a failed GET operation, not as a DELETE.
                                GdtPlanOpResult planNotExist = new GdtPlanOpResult(OpResult.OPER_TYPE.GET);
                                planNotExist.code = OpResult.STATUS.FAIL;
                                planNotExist.failType = OpResult.FAIL_TYPE.GETDELETEDPLANDB;
                                planNotExist.errorMsg = OpResult.GetErrorMsgByFailCode(planNotExist.failType);
                                planOpResultList.Add(planNotExist);
                            }
                            else
                            {
                                // The cascade uses the accid and src1 of the found row; the src1
                                // on the input plan is not used.
                                GdtPlanOpResult deleteUnitRes = deleteUnit(cid, planTmp.accid, planTmp.src1);
                                if (deleteUnitRes.code == OpResult.STATUS.FAIL)
                                {
                                    planOpResultList.Add(deleteUnitRes);
                                }
                                else
                                {
                                    // Runs only after the unit step succeeds, and its result
                                    // becomes this plan's only entry.
                                    GdtPlanOpResult deleteKeywordRes = deleteKeyword(cid, planTmp.accid, planTmp.src1);
                                    planOpResultList.Add(deleteKeywordRes);
                                }
                            }
                        }
                    }
                }
                else if (accountExistRes.code == OpResult.STATUS.FAIL)
                    planOpResultList.Add(accountExistRes);
            }
            closeMySqlConnection();
            return planOpResultList;
        }



        /// <summary>
        /// 构造GdtPlan实体类
        /// </summary>
        /// <param name="rd"></param>
        public GdtPlan BuildGdtPlan(MySqlDataReader rd)
        {
            // Reads columns by name, so it fits any SELECT * on GdtAD1 in this class.
            GdtPlan planInfo = new GdtPlan();
            try
            {
                // cid, accid, daily_budget and pause go through ToString and Parse, so a NULL in
                // any of them reads as an empty string and Parse throws.
                planInfo.cid = Int32.Parse(rd["cid"].ToString());
                planInfo.accid = Int32.Parse(rd["accid"].ToString());
                planInfo.seid = Utility.GetStringSafe(rd, "seid");
                planInfo.src1 = Utility.GetStringSafe(rd, "src1");
                planInfo.des1 = Utility.GetStringSafe(rd, "des1");
                planInfo.campaign_type = Utility.GetStringSafe(rd, "campaign_type");
                planInfo.product_type = Utility.GetStringSafe(rd, "product_type");
                planInfo.daily_budget = Double.Parse(rd["daily_budget"].ToString());
                planInfo.pause = Int32.Parse(rd["pause"].ToString());
                planInfo.createtime = Utility.GetDateTimeSafe(rd, "createtime");
                planInfo.updatetime = Utility.GetDateTimeSafe(rd, "updatetime");

            }
            catch (Exception ex)
            {
                string strErrMsg = "[" + method + "] BuildPlan计划异常：";
                Utility.log.Error(strErrMsg, ex);
                // Logged and rethrown, so each caller's own catch decides the outcome: a DB
                // failure in the check methods, a rethrow in the public readers.
                throw ex;
            }

            return planInfo;
        }

    }
}
