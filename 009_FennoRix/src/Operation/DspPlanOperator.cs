/*
 * Reads and writes DSP plan rows for one cid and runs batch add, update and delete requests,
 * giving at most one result object per input plan. Each batch method first checks the account with
 * checkAccountExist, then looks the plan up by seid or by name (des1), and only then writes;
 * delete also marks the rows in the DSP2 and DSP3 tables that share the plan's src1. All methods
 * share one cached MySqlConnection held in the conn field; each helper closes it in its finally
 * block, and the batch methods close it once more at the end. Rows are never removed: deletion
 * writes pause=-1, and many reads skip those rows with pause<>-1. The check and write helpers log
 * errors and turn them into a FAIL result, while the public GetPlan… methods log and rethrow.
 */
namespace FennoRix.Operation
{
    using FennoRix.Entity;
    using FennoRix.Util;
    using MySql.Data.MySqlClient;
    using MySQLPackage;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class DspPlanOperator
    {
        /// <summary>
        /// Prefix, in square brackets, at the start of every error log message from this class.
        /// </summary>
        private static readonly string method = "FennoRix.DspPlanOperator";
        private AdvancedOperator advancedOperator = new AdvancedOperator();
        /// <summary>
        /// Created by getMySqlConnection for the cid of the first call, then reused by every later
        /// call on this instance, whatever cid that call passes.
        /// </summary>
        private MySqlConnection conn = null;

        public DspPlanOperator()
        {
        }

        /// <summary>
        /// Creates the connection through ConnectionFactory with ReadFlag.Direct only while conn is
        /// null. Closing never sets conn back to null, so after the first call the same object
        /// comes back every time and the cid argument is used only on that first call.
        /// </summary>
        private MySqlConnection getMySqlConnection(int cid)
        {
            if (this.conn == null)
            {
                this.conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.Direct, cid);
            }
            return this.conn;
        }

        /// <summary>
        /// Closes the shared connection but leaves the field set; the batch methods call it once
        /// after their loop, after each helper has already closed it in its own finally block.
        /// </summary>
        private void closeMySqlConnection()
        {
            if (this.conn != null)
            {
                this.conn.Close();
            }
        }

        /// <summary>
        /// Returns des1 from the first row with this seid whose des1 is non-empty; the query has no
        /// pause filter, so rows marked pause=-1 can match. Returns an empty string when nothing
        /// matches or when the query throws, and a null seid is bound as an empty string.
        /// </summary>
        public string getPlanNameBySeid(int cid, string seid)
        {
            string planName = string.Empty;
            string cmdText = string.Empty;
            MySqlDataReader reader = null;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("select des1 from {0} where seid = @seid and des1 != '' ", CidConfigHelper.GetTableName("AD_BASE.DSP1", cid));
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@seid", seid ?? string.Empty) });
                if (reader.Read())
                {
                    planName = reader[0].ToString();
                }
                else
                {
                    Utility.log.Warn("No hit to plan name by seid=" + seid);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] checkAccountExist异常 ,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return planName;
        }

        /// <summary>
        /// Inserts one plan row. On success the result carries the input object as passed in, not a
        /// re-read of the stored row.
        /// </summary>
        public DspPlanOpResult addPlanSpecific(int cid, DspPlan planInfo)
        {
            DspPlanOpResult opResult = new DspPlanOpResult(OpResult.OPER_TYPE.ADD);
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                // Placeholders {1} to {9} take cid, accid, tradetype, chargetype, status, pause,
                // budget, devicetype and wirelessbidratio in that order, matching the column list;
                // src1, seid, des1, schedule and the four dates are bound as parameters, with null
                // becoming DBNull.Value so the column gets SQL NULL.
                cmdText = string.Format("INSERT INTO {0} (`cid`, `accid`, `src1`, `seid`, `des1`, `tradetype`, `chargetype`, `status`, `pause`, `budget`, `schedule`, `devicetype`, `wirelessbidratio`, `startdate`, `enddate`, `createtime`, `updatetime`) VALUES ({1}, {2}, @src1, @seid, @des1, {3}, {4}, {5}, {6}, {7}, @schedule, {8}, {9}, @startdate, @enddate, @createtime, @updatetime) ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, planInfo.accid, planInfo.tradetype, planInfo.chargetype, planInfo.status, planInfo.pause, 
                    planInfo.budget, planInfo.devicetype, planInfo.wirelessbidratio
                 });
                MySqlParameter[] parameters = new MySqlParameter[] {
                    new MySqlParameter("@src1", (object)planInfo.src1 ?? DBNull.Value),
                    new MySqlParameter("@seid", (object)planInfo.seid ?? DBNull.Value),
                    new MySqlParameter("@des1", (object)planInfo.des1 ?? DBNull.Value),
                    new MySqlParameter("@schedule", (object)planInfo.schedule ?? DBNull.Value),
                    new MySqlParameter("@startdate", (object)planInfo.startdate ?? DBNull.Value),
                    new MySqlParameter("@enddate", (object)planInfo.enddate ?? DBNull.Value),
                    new MySqlParameter("@createtime", (object)planInfo.createtime ?? DBNull.Value),
                    new MySqlParameter("@updatetime", (object)planInfo.updatetime ?? DBNull.Value)
                };
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, parameters);
                // Zero affected rows means the insert did nothing, and it is reported as a DB
                // failure like an exception.
                if (num > 0)
                {
                    opResult.code = OpResult.STATUS.SUCCESS;
                    opResult.MyDspPlan = planInfo;
                }
                else
                {
                    Utility.log.Info("addplanfail");
                    opResult.code = OpResult.STATUS.FAIL;
                    opResult.failType = OpResult.FAIL_TYPE.DB;
                    opResult.errorMsg = OpResult.GetErrorMsgByFailCode(opResult.failType);
                }
            }
            catch (Exception exception)
            {
                opResult.code = OpResult.STATUS.FAIL;
                opResult.failType = OpResult.FAIL_TYPE.DB;
                opResult.errorMsg = OpResult.GetErrorMsgByFailCode(opResult.failType);
                string message = "[" + method + "] addDspPlanSpecific异常 ,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return opResult;
        }

        /// <summary>
        /// Counts Account rows for this cid and accid with deleteflag=0; any positive count means
        /// the account exists. If the reader yields no row or the count does not parse as an int,
        /// code keeps whatever the constructor gave it, and the batch methods add nothing for that
        /// plan because they act only on SUCCESS or FAIL.
        /// </summary>
        private DspPlanOpResult checkAccountExist(int cid, int accid)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.CHECK);
            string cmdText = string.Empty;
            MySqlDataReader reader = null;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("select count(*) from {0} where cid={1} and accid={2} ", CidConfigHelper.GetTableName("AD_BASE.Account", cid), cid, accid);
                cmdText = cmdText + " and deleteflag=0";
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[0]);
                if (reader.Read())
                {
                    string s = reader[0].ToString();
                    int num = 0;
                    if (int.TryParse(s, out num))
                    {
                        if (num > 0)
                        {
                            result.code = OpResult.STATUS.SUCCESS;
                        }
                        else
                        {
                            Utility.log.Info("ACCOUNTNOEXIST");
                            result.code = OpResult.STATUS.FAIL;
                            result.failType = OpResult.FAIL_TYPE.ACCOUNTNOEXIST;
                            result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] checkAccountExist异常 ,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }
        
        /// <summary>
        /// For each plan: account check, then a name check, then insert. When the name check fails
        /// its result is added and the insert is skipped; that covers both an existing plan
        /// (PLANEXIST, with the found row attached) and a query error (DB). Example: two plans with
        /// accid 5 and des1 "A" in one list: the first is inserted, and the second check then finds
        /// that row and returns PLANEXIST.
        /// </summary>
        public List<DspPlanOpResult> AddDspPlan(List<DspPlan> planList, int cid)
        {
            List<DspPlanOpResult> list = new List<DspPlanOpResult>();
            Utility.log.Info("AddPlan  begin");
            foreach (DspPlan plan in planList)
            {
                DspPlanOpResult accountExistRes = this.checkAccountExist(cid, plan.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    DspPlanOpResult checkPlanExistRes = this.checkPlanExist(cid, plan.accid, plan.des1);
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                    {
                        list.Add(checkPlanExistRes);
                        continue;
                    }
                    DspPlanOpResult dspPlanOpResult = this.addPlanSpecific(cid, plan);
                    list.Add(dspPlanOpResult);
                    continue;
                }
                // Reached only when the account check did not succeed; a code that is neither
                // SUCCESS nor FAIL adds no entry.
                if (accountExistRes.code == OpResult.STATUS.FAIL)
                {
                    list.Add(accountExistRes);
                }
            }
            this.closeMySqlConnection();
            Utility.log.Info("AddPlan  end");
            return list;
        }

        /// <summary>
        /// Looks for any row with this cid, accid and des1 with no pause filter, so a plan already
        /// marked pause=-1 under the same name still counts as existing and blocks the insert.
        /// Ordering by pause DESC, then createtime DESC, with limit 1 picks the row with the
        /// highest pause, newest first among equals. A found row gives FAIL with PLANEXIST and no
        /// row gives SUCCESS; a null des1 is matched as an empty string.
        /// </summary>
        private DspPlanOpResult checkPlanExist(int cid, int accid, string des1)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.CHECK);
            string cmdText = string.Empty;
            MySqlDataReader reader = null;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and  des1=@des1 order by pause DESC,createtime DESC limit 1", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@des1", des1 ?? string.Empty) });
                if (reader.Read())
                {
                    Utility.log.Info("FEEDPLANEXIST");
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.PLANEXIST;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                    result.MyDspPlan = this.BuildDspPlan(reader);
                    Utility.log.Info("成功获得已存在计划src1:" + result.MyDspPlan.src1);
                }
                else
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] checkPlanExist异常 ,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        private DspPlanOpResult updatePlanSpecific(int cid, DspPlan planInfo, bool queryBySeid)
        {
            string cmdText = string.Empty;
            DspPlanOpResult opResult = new DspPlanOpResult(OpResult.OPER_TYPE.UPDATE);
            string setClause = "id=id";
            if (planInfo.des1 != null)
            {
                setClause = setClause + ",des1=@des1";
            }
            if (!string.IsNullOrEmpty(planInfo.seid))
            {
                setClause = setClause + ",seid=@seid";
            }
            if (planInfo.pause != -1001)
            {
                setClause = setClause + ",pause=" + planInfo.pause;
            }
            if (planInfo.status != -1)
            {
                setClause = setClause + ",status=" + planInfo.status;
            }
            if (planInfo.budget != 0.0)
            {
                setClause = setClause + ",budget=" + planInfo.budget;
            }
            if (planInfo.createtime != DateTime.MinValue)
            {
                setClause = setClause + ",createtime='" + planInfo.createtime + "'";
            }
            if (planInfo.updatetime != DateTime.MinValue)
            {
                setClause = setClause + ",updatetime='" + planInfo.updatetime + "'";
            }

            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), setClause, cid, planInfo.accid });
                // queryBySeid matches the row by seid; otherwise by des1 among rows with no seid,
                // and then a non-empty seid in the SET list attaches that seid to the matched row.
                // Example: plan seid "S", des1 "N", and only a row with des1 "N" and empty seid:
                // UpdatePlan gets "bydes1", and this update writes seid=S into that row.
                if (queryBySeid)
                {
                    cmdText = cmdText + " and seid=@seid";
                }
                else
                {
                    cmdText = cmdText + " and des1=@des1 and (seid is null or seid='') ";
                }
                // Both parameters are bound whichever WHERE form is used; null des1 and seid
                // become empty strings, so with queryBySeid false and a null des1 the update
                // targets rows whose des1 is empty.
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@des1", planInfo.des1 ?? string.Empty), new MySqlParameter("@seid", planInfo.seid ?? string.Empty) });
                // On success the row is re-read by src1, which UpdatePlan copied from the checked
                // row beforehand; GetPlanBySrc1 skips pause=-1 rows, so an update that sets pause
                // to -1 returns a null MyDspPlan.
                if (num > 0)
                {
                    opResult.code = OpResult.STATUS.SUCCESS;
                    opResult.MyDspPlan = this.GetPlanBySrc1(cid, planInfo.accid, planInfo.src1);
                }
                else
                {
                    opResult.code = OpResult.STATUS.FAIL;
                    opResult.failType = OpResult.FAIL_TYPE.DB;
                    opResult.errorMsg = OpResult.GetErrorMsgByFailCode(opResult.failType);
                    Utility.log.Info("updateDspPlanfail");
                }
            }
            catch (Exception exception)
            {
                opResult.code = OpResult.STATUS.FAIL;
                opResult.failType = OpResult.FAIL_TYPE.DB;
                opResult.errorMsg = OpResult.GetErrorMsgByFailCode(opResult.failType);
                string message = "[" + method + "] updateDspPlanSpecific异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return opResult;
        }
        
        /// <summary>
        /// Finds the plan for update or delete among rows not marked pause=-1: by seid when one is
        /// given, otherwise by des1 among rows whose seid is null or empty. If the seid query
        /// misses and isUpdate is true, the name query is tried once; with isUpdate false a seid
        /// miss is PLANNOEXIST. returnMsg records which query matched, "byseid" or "bydes1", and
        /// UpdatePlan uses it to choose the WHERE form. Only the first returned row is used, and
        /// the queries set no order.
        /// </summary>
        private DspPlanOpResult checkPlanExistWithUpdatePlan(int cid, int accid, string des1, string seid, bool isUpdate)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.CHECK);
            MySqlDataReader reader = null;
            string sql = string.Empty;
            string sqlByDes1 = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                sql = string.Format("SELECT * FROM {0}  where cid={1} and accid={2} and pause<>-1 and seid=@seid ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
                sqlByDes1 = string.Format("SELECT * from {0} where cid={1} and accid={2} and pause<>-1 and des1=@des1 and (seid is null or seid='') ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
                bool isByPlanNameQuery = false;
                // isByPlanNameQuery records that the name query was used, so the seid-miss fallback below does
                // not run a second time.
                if (string.IsNullOrEmpty(seid))
                {
                    sql = sqlByDes1;
                    isByPlanNameQuery = true;
                }
                // Both parameters are passed, though the chosen SQL uses only one of them.
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@seid", seid ?? string.Empty), new MySqlParameter("@des1", des1 ?? string.Empty) });
                if (reader.Read())
                {
                    result.code = OpResult.STATUS.SUCCESS;
                    result.MyDspPlan = this.BuildDspPlan(reader);
                    if (isByPlanNameQuery)
                    {
                        result.returnMsg = "bydes1";
                    }
                    else
                    {
                        result.returnMsg = "byseid";
                    }
                }
                else if (isUpdate && !isByPlanNameQuery)
                {
                    // A MySqlConnection allows one open reader at a time, so the first reader is
                    // closed before the fallback query runs.
                    reader.Close();
                    reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, sqlByDes1, new MySqlParameter[] { new MySqlParameter("@des1", des1 ?? string.Empty) });
                    if (reader.Read())
                    {
                        result.code = OpResult.STATUS.SUCCESS;
                        result.returnMsg = "bydes1";
                        result.MyDspPlan = this.BuildDspPlan(reader);
                    }
                    else
                    {
                        result.code = OpResult.STATUS.FAIL;
                        result.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                        result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                        Utility.log.Info("DspPLANNOEXIST");
                    }
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                    Utility.log.Info("DspPLANNOEXIST");
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] checkDspPlanExistWithUpdateDspPlan异常 ,sql=" + sql;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// For each plan: account check, lookup with the seid-to-name fallback, then an UPDATE
        /// shaped by how the row was found. The found row's src1 is copied onto the input plan so
        /// updatePlanSpecific can re-read the updated row by src1; this overwrites any src1 the
        /// caller set on that object.
        /// </summary>
        public List<DspPlanOpResult> UpdatePlan(List<DspPlan> planList, int cid)
        {
            List<DspPlanOpResult> list = new List<DspPlanOpResult>();
            Utility.log.Info("UpdatePlan  begin");
            foreach (DspPlan plan in planList)
            {
                DspPlanOpResult accountExistRes = this.checkAccountExist(cid, plan.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    DspPlanOpResult checkPlanExistRes = this.checkPlanExistWithUpdatePlan(cid, plan.accid, plan.des1, plan.seid, true);
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                    {
                        list.Add(checkPlanExistRes);
                        continue;
                    }
                    DspPlanOpResult dspPlanOpResult = null;
                    plan.src1 = checkPlanExistRes.MyDspPlan.src1;
                    string originDes1 = checkPlanExistRes.MyDspPlan.des1;
                    // A seid match updates by seid; a name match, including the fallback after a
                    // seid miss, updates the row with that name and no seid. Either way the
                    // update's result is added.
                    if (checkPlanExistRes.returnMsg == "byseid")
                    {
                        dspPlanOpResult = this.updatePlanSpecific(cid, plan, true);
                        if (dspPlanOpResult.code == OpResult.STATUS.SUCCESS)
                        {
                            list.Add(dspPlanOpResult);
                            continue;
                        }
                        list.Add(dspPlanOpResult);
                        continue;
                    }
                    dspPlanOpResult = this.updatePlanSpecific(cid, plan, false);
                    list.Add(dspPlanOpResult);
                    continue;
                }
                if (accountExistRes.code == OpResult.STATUS.FAIL)
                {
                    list.Add(accountExistRes);
                }
            }
            this.closeMySqlConnection();
            Utility.log.Info("UpdateDspPlan  end");
            return list;
        }

        /// <summary>
        /// Sets des1, and updatetime to the current local time, on the AD3 rows with this src1 that
        /// are not marked pause=-1. Any non-negative affected count, zero included, is SUCCESS, so
        /// no matching rows is not an error.
        /// </summary>
        private PlanOpResult updateKeyword(int cid, int accid, string src1, string updateDes1)
        {
            PlanOpResult result = new PlanOpResult(OpResult.OPER_TYPE.UPDATE);
            string setClause = "id=id";
            setClause = setClause + ",des1=@des1";
            setClause = setClause + ",updatetime='" + DateTime.Now + "'";
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1  and pause<>-1", new object[] { CidConfigHelper.GetTableName("AD_BASE.AD3", cid), setClause, cid, accid });
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@des1", updateDes1 ?? string.Empty), new MySqlParameter("@src1", src1 ?? string.Empty) });
                if (num >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                    Utility.log.Info("UPDATEKEYWORDDB");
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] updateKeyword异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every plan for the account not marked pause=-1, or an empty list when there are
        /// none. Errors are logged and rethrown, and the shared connection is closed through
        /// closeMySqlConnection.
        /// </summary>
        public List<DspPlan> GetPlanByAccid(int cid, int accid)
        {
            List<DspPlan> list = new List<DspPlan>();
            MySqlDataReader reader = null;
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause<>-1", CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid);
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, null);
                while (reader.Read())
                {
                    DspPlan item = new DspPlan();
                    item = this.BuildDspPlan(reader);
                    list.Add(item);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] GetPlanByAccid异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                this.closeMySqlConnection();
            }
            return list;
        }

        /// <summary>
        /// Returns the first row with this src1 not marked pause=-1, or null when none matches; a
        /// null src1 is matched as an empty string. Errors are logged and rethrown.
        /// </summary>
        public DspPlan GetPlanBySrc1(int cid, int accid, string src1)
        {
            DspPlan plan = null;
            MySqlDataReader reader = null;
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause<>-1 and src1=@src1", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@src1", src1 ?? string.Empty) });
                if (reader.Read())
                {
                    plan = this.BuildDspPlan(reader);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] getDspPlanBySrc1计划异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return plan;
        }

        /// <summary>
        /// Unlike GetPlanBySeId, this includes rows marked pause=-1. Ordering by pause DESC, then
        /// createtime DESC, returns the row with the highest pause first, so a -1 row comes back
        /// only when no row with a higher pause has this seid; ties go to the newest createtime.
        /// Null when nothing matches.
        /// </summary>
        public DspPlan GetPlanBySeIdWithPause(int cid, int accid, string seid)
        {
            DspPlan plan = null;
            MySqlDataReader reader = null;
            string cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and seid=@seid ORDER BY  pause DESC ,createtime DESC", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
            try
            {
                this.conn = this.getMySqlConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@seid", seid ?? string.Empty) });
                if (reader.Read())
                {
                    plan = this.BuildDspPlan(reader);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] GetPlanBySeId计划异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return plan;
        }

        /// <summary>
        /// Returns the first row with this seid not marked pause=-1, in no set order, or null.
        /// Errors are logged and rethrown.
        /// </summary>
        public DspPlan GetPlanBySeId(int cid, int accid, string seid)
        {
            DspPlan plan = null;
            MySqlDataReader reader = null;
            string cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and seid=@seid and pause!=-1", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
            try
            {
                this.conn = this.getMySqlConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@seid", seid ?? string.Empty) });
                if (reader.Read())
                {
                    plan = this.BuildDspPlan(reader);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] GetPlanBySeId计划异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return plan;
        }

        /// <summary>
        /// Returns the first unmarked row with this des1. Unlike the other lookups, a null planName
        /// is bound as DBNull, and in SQL des1 = NULL is never true, so a null name finds nothing
        /// and returns null.
        /// </summary>
        public DspPlan GetPlanByPlanName(int cid, int accid, string planName)
        {
            DspPlan plan = null;
            MySqlDataReader reader = null;
            string cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2} and pause!=-1 and  des1=@des1 ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
            try
            {
                this.conn = this.getMySqlConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@des1", (object)planName ?? DBNull.Value) });
                if (reader.Read())
                {
                    plan = this.BuildDspPlan(reader);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] GetPlanByPlanName计划异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
                throw exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return plan;
        }

        /// <summary>
        /// Returns the most recently updated row marked pause=-1 for this seid, ties broken by the
        /// highest id, or null. Unlike the public lookups it logs errors and returns null instead
        /// of rethrowing, which DeletePlan then reports as GETDELETEDPLANDB.
        /// </summary>
        private DspPlan GetPlanBySeidWithPaused(int cid, int accid, string seid)
        {
            MySqlDataReader reader = null;
            DspPlan plan = null;
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("SELECT * FROM {0} WHERE cid={1} and accid={2} and pause=-1 and seid=@seid ORDER BY updatetime DESC, id DESC", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), cid, accid });
                reader = MySqlHelperBase.ExcuteReader(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@seid", seid ?? string.Empty) });
                if (reader.Read())
                {
                    plan = this.BuildDspPlan(reader);
                }
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] GetPlanBySeidWithPaused异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return plan;
        }

        /// <summary>
        /// Marks each unmarked DSP2 row with this src1 as pause=-1 and stamps updatetime with the
        /// current local time. A count of zero is SUCCESS, so a plan with no DSP2 rows goes on to
        /// the keyword step.
        /// </summary>
        private DspPlanOpResult deleteUnit(int cid, int accid, string src1)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string setClause = "id=id";
            setClause = setClause + ",pause=-1";
            setClause = setClause + ",updatetime='" + DateTime.Now + "'";
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and pause<>-1 and src1=@src1 ", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP2", cid), setClause, cid, accid });
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@src1", src1 ?? string.Empty) });
                if (num >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DELETEUNITDB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DELETEUNITDB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] deleteUnit异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Same marking as deleteUnit, applied to DSP3 rows with this src1; zero rows is SUCCESS,
        /// and a failure carries DELETEKEYWORDDB.
        /// </summary>
        private DspPlanOpResult deleteKeyword(int cid, int accid, string src1)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string setClause = "id=id";
            setClause = setClause + ",pause=-1";
            setClause = setClause + ",updatetime='" + DateTime.Now + "'";
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                cmdText = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1  and pause<>-1", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP3", cid), setClause, cid, accid });
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@src1", src1 ?? string.Empty) });
                if (num >= 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                    result.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                    result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] deleteKeyword异常,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Marks the plan row itself as pause=-1. When no row is affected only code is set to FAIL;
        /// failType and errorMsg keep their constructor values, while the exception path sets DB.
        /// </summary>
        private DspPlanOpResult deletePlanSpecific(int cid, DspPlan planInfo)
        {
            DspPlanOpResult result = new DspPlanOpResult(OpResult.OPER_TYPE.DELETE);
            string setClause = "id=id";
            setClause = setClause + ",pause=-1";
            setClause = setClause + ",updatetime='" + DateTime.Now + "'";
            string cmdText = string.Empty;
            try
            {
                this.conn = this.getMySqlConnection(cid);
                // Matches by seid when one is given; otherwise by name among rows without a seid,
                // the same way the earlier check found the plan.
                string matchClause = string.IsNullOrEmpty(planInfo.seid) ? "des1=@des1 and (seid is null or seid='')" : "seid=@seid";
                cmdText = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and pause<>-1 and {4}", new object[] { CidConfigHelper.GetTableName("AD_BASE.DSP1", cid), setClause, cid, planInfo.accid, matchClause });
                int num = MySqlHelperBase.ExecuteNonQuery(this.conn, CommandType.Text, cmdText, new MySqlParameter[] { new MySqlParameter("@seid", planInfo.seid ?? string.Empty), new MySqlParameter("@des1", planInfo.des1 ?? string.Empty) });
                if (num > 0)
                {
                    result.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    result.code = OpResult.STATUS.FAIL;
                }
            }
            catch (Exception exception)
            {
                result.code = OpResult.STATUS.FAIL;
                result.failType = OpResult.FAIL_TYPE.DB;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
                string message = "[" + method + "] deletePlanSpecific异常 ,sql=" + cmdText;
                Utility.log.Error(message, exception);
            }
            finally
            {
                if (this.conn != null)
                {
                    this.conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// For each plan: account check, lookup without the name fallback (isUpdate false), mark
        /// the plan row, then mark its DSP2 and DSP3 rows by src1. A failing step adds its own
        /// result and moves on to the next plan, and steps already done for that plan are not
        /// reversed. A fully deleted plan is reported by the deleteKeyword result.
        /// </summary>
        public List<DspPlanOpResult> DeletePlan(List<DspPlan> planList, int cid)
        {
            List<DspPlanOpResult> list = new List<DspPlanOpResult>();
            foreach (DspPlan plan in planList)
            {
                DspPlanOpResult accountExistRes = this.checkAccountExist(cid, plan.accid);
                if (accountExistRes.code == OpResult.STATUS.SUCCESS)
                {
                    DspPlanOpResult checkPlanExistRes = this.checkPlanExistWithUpdatePlan(cid, plan.accid, plan.des1, plan.seid,false);
                    if (checkPlanExistRes.code == OpResult.STATUS.FAIL)
                    {
                        list.Add(checkPlanExistRes);
                        continue;
                    }
                    DspPlanOpResult dspPlanOpResult = this.deletePlanSpecific(cid, plan);
                    if (dspPlanOpResult.code == OpResult.STATUS.FAIL)
                    {
                        list.Add(dspPlanOpResult);
                        continue;
                    }
                    // The plan is re-read after marking it, because only the stored row provides
                    // the src1 that the cascade needs. A plan without seid uses the row found by
                    // name before the delete.
                    DspPlan planTmp = string.IsNullOrEmpty(plan.seid) ? checkPlanExistRes.MyDspPlan : this.GetPlanBySeidWithPaused(cid, plan.accid, plan.seid);
                    // Null here means the seid re-read found no marked row or failed; the plan row
                    // is already marked, but its DSP2 and DSP3 rows stay as they were.
                    if (planTmp == null)
                    {
                        DspPlanOpResult planNotExist = new DspPlanOpResult(OpResult.OPER_TYPE.GET);
                        planNotExist.code = OpResult.STATUS.FAIL;
                        planNotExist.failType = OpResult.FAIL_TYPE.GETDELETEDPLANDB;
                        planNotExist.errorMsg = OpResult.GetErrorMsgByFailCode(planNotExist.failType);
                        list.Add(planNotExist);
                        continue;
                    }
                    DspPlanOpResult deleteUnitRes = this.deleteUnit(cid, planTmp.accid, planTmp.src1);
                    if (deleteUnitRes.code == OpResult.STATUS.FAIL)
                    {
                        list.Add(deleteUnitRes);
                        continue;
                    }
                    DspPlanOpResult deleteKeywordRes = this.deleteKeyword(cid, planTmp.accid, planTmp.src1);
                    list.Add(deleteKeywordRes);
                }
                else if (accountExistRes.code == OpResult.STATUS.FAIL)
                {
                    list.Add(accountExistRes);
                }
            }
            this.closeMySqlConnection();
            return list;
        }




        /// <summary>
        /// Fills a DspPlan from the reader's current row by column name, so the query must return
        /// all these columns, as the SELECT * queries do, and Read() must already have returned
        /// true. Conversion of each column is left to the Utility getters; any exception is logged
        /// and rethrown, and the caller's catch then handles it.
        /// </summary>
        public DspPlan BuildDspPlan(MySqlDataReader rd)
        {
            DspPlan plan = new DspPlan();
            try
            {
                plan.cid = Utility.GetIntSafe(rd, "cid");
                plan.accid = Utility.GetIntSafe(rd, "accid");
                plan.src1 = Utility.GetStringSafe(rd, "src1");
                plan.seid = Utility.GetStringSafe(rd, "seid");
                plan.des1 = Utility.GetStringSafe(rd, "des1");
                plan.tradetype = Utility.GetIntSafe(rd, "tradetype");
                plan.chargetype = Utility.GetIntSafe(rd, "chargetype");
                plan.status = Utility.GetIntSafe(rd, "status");
                plan.pause = Utility.GetIntSafe(rd, "pause");
                plan.budget = Utility.GetDoubleSafe(rd, "budget");
                plan.schedule = Utility.GetStringSafe(rd, "schedule");
                plan.devicetype = Utility.GetIntSafe(rd, "devicetype");
                plan.wirelessbidratio = Utility.GetDoubleSafe(rd, "wirelessbidratio");
                plan.startdate = Utility.GetDateTimeSafe(rd, "startdate");
                plan.enddate = Utility.GetDateTimeSafe(rd, "enddate");
                plan.createtime = Utility.GetDateTimeSafe(rd, "createtime");
                plan.updatetime = Utility.GetDateTimeSafe(rd, "updatetime");
                return plan;
            }
            catch (Exception exception)
            {
                string message = "[" + method + "] BuildPlan计划异常：";
                Utility.log.Error(message, exception);
                throw exception;
            }
        }
    }
}
