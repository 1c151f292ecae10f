/*
 * Reads, inserts, updates and soft-deletes feed unit rows in per-cid MySQL tables. It also has
 * batch entry points that check each unit's plan and unit state before writing. AddFeedUnit,
 * UpdateUnit and DeleteUnit walk the input list, call checkPlanExistWithSrc1, then a unit lookup,
 * then the matching single-row writer, and add exactly one FeedUnitOpResult per input unit, in
 * input order. Every method goes through the one conn field from getMySqlConnection and closes it
 * in its finally block. Deletion sets pause=-1 rather than removing rows, and most reads filter
 * such rows out. Row data becomes FeedUnit objects through BuildUnit.
 */
using System;
using System.Collections.Generic;

using MySQLPackage;
using MySql.Data.MySqlClient;
using FennoRix.Entity;
using FennoRix.Util;

namespace FennoRix.Operation
{
    /// <summary>
    /// Each instance holds a single cached connection, so all calls on one instance share it and
    /// are tied to the cid of the first call that created it.
    /// </summary>
    public class FeedUnitOperator
    {
        /// <summary>
        /// Prefix written in square brackets at the start of every error log message from this
        /// class.
        /// </summary>
        private static readonly string method = "FennoRix.FeedUnitOperator";
        /// <summary>
        /// Supplies validateFeedPlanSrc1 and validateFeedUnit, which run before the plan and unit
        /// lookups and can end them without any database access.
        /// </summary>
        AdvancedOperator advancedOperator = new AdvancedOperator();
        /// <summary>
        /// Shared by every method. Each method reassigns it from getMySqlConnection and closes it
        /// in its finally block, so no open state is expected to carry over between calls.
        /// </summary>
        MySqlConnection conn = null;

        /// <summary>
        /// Creates the connection only while the field is null and returns the cached object after
        /// that. A later call with a different cid still gets the connection built for the first
        /// cid, because the cid argument is only read on creation.
        /// </summary>
        private MySqlConnection getMySqlConnection(int cid)
        {
            if (this.conn == null)
            {
                this.conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.DiffForeignSpecForCpc, cid);
            }
            return this.conn;
        }

        /// <summary>
        /// Called at the end of each batch method. The field keeps its reference, so the next
        /// getMySqlConnection call returns this same object rather than creating a new one.
        /// </summary>
        private void closeMySqlConnection()
        {
            if (this.conn != null)
            {
                this.conn.Close();
            }
        }

        private static MySqlParameter buildParam(string name, string value)
        {
            return new MySqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Maps null to DBNull, so SQL receives NULL. In a WHERE comparison a NULL never equals
        /// anything, so a null value passed this way makes that lookup match no row, while in an
        /// INSERT it stores NULL.
        /// </summary>
        private static MySqlParameter buildNullableParam(string name, string value)
        {
            return new MySqlParameter(name, (object)value ?? DBNull.Value);
        }

        #region GetUnitNameBySeid

        /// <summary>
        /// 通过seid获取单元名称
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="seid"></param>
        /// <returns></returns>
        public string getUnitNameBySeid(int cid, string seid)
        {
            // Stays empty when no row matches or the query throws, so callers cannot tell a miss
            // from a failure by the return value.
            string des2 = string.Empty;
            string sql = string.Empty;

            MySqlDataReader rd=null;

            try
            {
                conn = getMySqlConnection(cid);

                // Only rows with a non-empty des2 count as hits, so a unit stored with an empty
                // name is reported as not found.
                sql = string.Format("select des2 from {0} where seid = @seid and des2 != '' ",
                                     CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid));

                rd = MySqlHelperBase.ExcuteReader(this.conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@seid", seid) });
                // Only the first returned row is used. The query has no ORDER BY, so if several
                // rows share the seid, the database decides which one is returned.
                if (rd.Read())
                {
                    des2 = rd[0].ToString();
                }
                else 
                {
                    // A miss is only logged as a warning, and the method still returns the empty
                    // string.
                    Utility.log.Warn("No hit to plan name by seid=" + seid);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, and the method falls through to return
                // the empty des2.
                string errString = "[" + method + "] checkAccountExist异常 ,sql=" + sql;
                Utility.log.Error(errString, e);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                // Closes the shared connection field, which is the same object every other method
                // uses.
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return des2;
        }

        #endregion
        #region AddFeedUnitSpecific

        /// <summary>
        /// 新增单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="unitInfo"></param>
        /// <returns></returns>
        public FeedUnitOpResult addUnitSpecific(int cid, FeedUnit unitInfo)
        {
            // Starts as an ADD-type result, and the code below fills in success or failure.
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.ADD);
            string sql = string.Empty;
            try
            {
                //通過cid來取得對應的數據庫
                conn = getMySqlConnection(cid);
                // cid, accid, pause, status, bid, producttype and both timestamps are formatted
                // straight into the SQL text. The timestamps are written through DateTime's
                // default string form inside quotes. Only the five string fields go through
                // parameters, so a null string field is stored as NULL.
                sql = string.Format("INSERT INTO {0}(cid,accid,src1,src2,seid,des2,pause,status,bid,"
                   + "producttype,region,createtime,updatetime)"
                    + "values({1},{2},@src1,@src2,@seid,@des2,{3},{4},'{5}',{6},@region,'{7}','{8}')",
                                     CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, unitInfo.Accid, 
                                     unitInfo.Pause, unitInfo.Status, unitInfo.Bid,
                                     unitInfo.Producttype, 
                                     unitInfo.CreateTime, unitInfo.UpdateTime);
                // ExecuteNonQuery returns the affected row count, which the check below uses to
                // decide success.
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] {
                        buildNullableParam("@src1", unitInfo.Src1),
                        buildNullableParam("@src2", unitInfo.Src2),
                        buildNullableParam("@seid", unitInfo.SeId),
                        buildNullableParam("@des2", unitInfo.Des2),
                        buildNullableParam("@region", unitInfo.Region) });
                // At least one inserted row means success. MyUnit is the caller's input object,
                // not a row read back, so any value filled in by the database is not reflected in
                // it.
                if (line > 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                    opresult.MyUnit = unitInfo;
                }
                else
                {
                    // Zero rows inserted is reported the same way as a thrown database error: FAIL
                    // with failure type DB.
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.DB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                // The exception is turned into a DB failure result and not rethrown, so the batch
                // loop in AddFeedUnit continues with the next unit.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] addFeedUnitSpecific异常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            
           return opresult;
        }
        #endregion
	    #region CheckFeedPlanExist

        /// <summary>
        /// 检测该用户下的是否已经存在该计划
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <returns></returns>
        private FeedUnitOpResult checkPlanExistWithSrc1(int cid, int accid, string src1)
        {
            // Validation failures are returned as they are, before any connection is opened, so
            // the caller gets the validator's failure type instead of a plan lookup result.
            FeedUnitOpResult validate = advancedOperator.validateFeedPlanSrc1(src1);
            if (validate.code == OpResult.STATUS.FAIL)
            {
                return validate;
            }
            // CHECK result in which SUCCESS means the plan exists. This is the opposite sense from
            // checkUnitExist, where SUCCESS means the unit is absent.
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.CHECK);
            string sql = string.Empty;
            MySqlDataReader rd = null;
            try
            {
                conn = getMySqlConnection(cid);
                // Plans are looked up in FeedAD1, while units live in FeedAD2. A plan counts as
                // existing here whatever its pause value is, because the count has no pause
                // filter.
                sql = string.Format("select count(*) from {0} where cid={1} and accid={2} and src1=@src1",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD1", cid), cid, accid);

                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1) });
                // count(*) always yields one row, so this branch is taken whenever the query
                // succeeds.
                if (rd.Read())
                {
                    string status = rd[0].ToString();
                    int intStatus = 0;
                    // If the count text does not parse as an int, opresult is returned with
                    // whatever code its constructor set.
                    if (Int32.TryParse(status, out intStatus))
                    {
                        // Any count above zero is success. For example, a count of 2 gives SUCCESS
                        // and a count of 0 gives FAIL with PLANNOEXIST.
                        if (intStatus > 0)
                        {
                            opresult.code = OpResult.STATUS.SUCCESS;
                        }
                        else
                        {
                            opresult.code = OpResult.STATUS.FAIL;
                            opresult.failType = OpResult.FAIL_TYPE.PLANNOEXIST;
                            opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A query error becomes FAIL with failure type DB, so callers treat it the same as
                // a missing plan and skip the unit.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] checkPlanExistWithSrc1异常 ,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }

        #endregion

        #region CheckUnitExist
        /// <summary>
        /// 检测该计划下是否存在该单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="des2"></param>
        /// <returns></returns>
        private FeedUnitOpResult checkUnitExist(int cid, int accid, string src1, string des2)
        {
            // Validation runs first. A validation failure returns the validator's result without
            // touching the database.
            FeedUnitOpResult validate = advancedOperator.validateFeedUnit(des2);
            if (validate.code == OpResult.STATUS.FAIL)
            {
                return validate;
            }
            // CHECK result in inverted sense: SUCCESS means no unit with this name exists yet, so
            // adding is allowed.
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.CHECK);
            string sql = string.Empty;

            MySqlDataReader rd=null;

            try
            {
                conn = getMySqlConnection(cid);
                // There is no pause filter, so a soft-deleted row (pause=-1) with the same src1
                // and des2 still counts as existing and blocks the add. The ORDER BY with limit 1
                // picks the row with the highest pause and, among equal pause values, the most
                // recently created one.
                sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime from {0} where cid={1} and accid={2} and src1=@src1 and des2=@des2 order by pause DESC,createtime DESC limit 1",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);
                Utility.log.Info("UnitEXIST sql=" + sql);
                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildNullableParam("@des2", des2) });
                // A found row makes the check FAIL with UNITEXIST and carries the existing unit in
                // MyUnit, so the caller can see its src2.
                if (rd.Read())
                {
                    Utility.log.Info("UnitEXIST");
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.UNITEXIST;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                    opresult.MyUnit = BuildUnit(rd);
                    Utility.log.Info("成功获得已存在单元src2:" + opresult.MyUnit.Src2);
                }
                else
                {
                    // No matching row means the name is free and addUnitSpecific may insert.
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                // Database errors also give FAIL, so AddFeedUnit skips the insert and records this
                // DB failure for the unit.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] checkUnitExist异常 ,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }

        #endregion
        #region AddUnitList
        /// <summary>
        /// 新增单元
        /// </summary>
        /// <param name="unitList"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public List<FeedUnitOpResult> AddFeedUnit(List<FeedUnit> unitList, int cid)
        {
            // Gets exactly one result per input unit, whether it stopped at the plan check, the
            // unit check or the insert.
            List<FeedUnitOpResult> opResultList = new List<FeedUnitOpResult>();
            foreach (FeedUnit fui in unitList)
            {
                //检查计划是否存在
                FeedUnitOpResult planNameOpResult = checkPlanExistWithSrc1(cid, fui.Accid, fui.Src1);
                if (planNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(planNameOpResult);
                    continue;
                }

                //检查单元是否已存在
                FeedUnitOpResult unitNameOpResult = checkUnitExist(cid, fui.Accid, fui.Src1,fui.Des2);
                if (unitNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(unitNameOpResult);
                    continue;
                }
                else
                {
                    //新增单元
                    FeedUnitOpResult addUnitOpResult = addUnitSpecific(cid, fui);
                    opResultList.Add(addUnitOpResult);
                }
            }
            // Each helper has already closed the connection in its own finally, so this is a final
            // close on the shared field.
            closeMySqlConnection();
            return opResultList;
        }
        #endregion

        #region UpdateFeedUnitBySrc21
        /// <summary>
        /// Partial update keyed by cid, accid and src2. Fields holding their "leave unchanged"
        /// values are left out of the SET list, so they keep their stored values.
        /// </summary>
        public FeedUnitOpResult updateUnitBySrc2(int cid, FeedUnit unitInfo)
        {
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.UPDATE);
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // Starts with a no-op assignment so every later field can be appended with a leading
            // comma and the SET list is never empty.
            string updateStr = "id=id";
            // Only null skips des2, so an empty string clears the name, unlike seid and src1
            // below, which also skip empty strings.
            if (unitInfo.Des2!=null)
            {
                updateStr += ",des2=@des2";
                parameters.Add(buildParam("@des2", unitInfo.Des2));
            }
            // Null or empty seid leaves the stored seid as it is, so this method cannot clear a
            // seid.
            if (unitInfo.SeId!=null && unitInfo.SeId!="")
            {
                updateStr += ",seid=@seid"; 
                parameters.Add(buildParam("@seid", unitInfo.SeId));
            }
            // src1 is only changed when a non-empty value is given. Unlike updateUnitSpecific,
            // src1 here is not part of the row key and can be moved.
            if (unitInfo.Src1!=null && unitInfo.Src1!="")
            {
                updateStr += ",src1=@src1"; 
                parameters.Add(buildParam("@src1", unitInfo.Src1));
            }
            // -1001 is the value that means "leave pause unchanged". Any other value, including
            // -1, is written, so passing -1 soft-deletes the unit.
            if (unitInfo.Pause != -1001)
            {
                updateStr += ",pause=" + unitInfo.Pause;
            }
            // -1 is the value that means "leave status unchanged".
            if (unitInfo.Status != -1)
            {
                updateStr += ",status=" + unitInfo.Status;
            }
            // A bid of 0 is skipped, so this method cannot set a bid to zero.
            if (unitInfo.Bid != 0)
            {
                updateStr += ",bid=" + unitInfo.Bid;
            }
            // producttype is always written, even when it is 0. updateUnitSpecific skips 0
            // instead.
            updateStr += ",producttype='" + unitInfo.Producttype + "'";
            if (unitInfo.Region != null)
            {
                updateStr += ",region=@region";
                parameters.Add(buildParam("@region", unitInfo.Region));
            }
            // createtime is never changed here. updatetime is only written when set. For example,
            // Des2="x", Pause=-1001, Status=2, Bid=0, Producttype=1, Region=null and UpdateTime
            // unset give the SET list "id=id,des2=@des2,status=2,producttype='1'".
            if (unitInfo.UpdateTime != DateTime.MinValue)
            {
                updateStr += ",updatetime='" + unitInfo.UpdateTime + "'";
            }
            string sql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src2=@src2   ",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), updateStr, cid, unitInfo.Accid);
                // src2 is passed through buildParam, so a null src2 targets rows whose src2 is the
                // empty string.
                parameters.Add(buildParam("@src2", unitInfo.Src2));
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql, parameters.ToArray());
                // Zero matched rows is reported as a DB failure, the same as an error.
                if (line > 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.DB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] updateUnitSpecific异常,sql=" + sql;
                Utility.log.Error(errString, ex);
                // Unlike most writers here, this one rethrows after logging, so callers get the
                // exception and never see the opresult built in this block.
                throw ex;
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }
        #endregion


        #region UpdateFeedUnitByseidSpecific
        /// <summary>
        /// Partial update used by UpdateUnit. The row key is cid, accid and src1, plus either seid
        /// or des2 with an empty seid, chosen by queryBySeid. src1 is the key here, so it is never
        /// in the SET list.
        /// </summary>
        private FeedUnitOpResult updateUnitSpecific(int cid, FeedUnit unitInfo, bool queryBySeid)
        {
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.UPDATE);
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            string updateStr = "id=id";
            // Same rule as updateUnitBySrc2: only null skips des2, and an empty string clears it.
            if (unitInfo.Des2 != null)
            {
                updateStr += ",des2=@des2";
                parameters.Add(buildParam("@des2", unitInfo.Des2));
            }
            // A non-empty seid is always written. On the des2 path this attaches the caller's seid
            // to a row that had none, for example a unit found by name whose seid was empty.
            if (unitInfo.SeId != null && unitInfo.SeId != "")
            {
                updateStr += ",seid=@seid";
                parameters.Add(buildParam("@seid", unitInfo.SeId));
            }
            // -1001 means leave pause unchanged, -1 status unchanged, and 0 bid unchanged, the
            // same values as in updateUnitBySrc2.
            if (unitInfo.Pause != -1001)
            {
                updateStr += ",pause=" + unitInfo.Pause;
            }
            if (unitInfo.Status != -1)
            {
                updateStr += ",status=" + unitInfo.Status;
            }
            if (unitInfo.Bid != 0)
            {
                updateStr += ",bid=" + unitInfo.Bid;
            }
            // Differs from updateUnitBySrc2: a producttype of 0 is left out instead of written.
            if (unitInfo.Producttype != 0)
            {
                updateStr += ",producttype='" + unitInfo.Producttype + "'";
            }
            if (unitInfo.Region != null)
            {
                updateStr += ",region=@region";
                parameters.Add(buildParam("@region", unitInfo.Region));
            }
            // createtime can be changed here, but only when it is set to something other than
            // DateTime.MinValue.
            if (unitInfo.CreateTime != DateTime.MinValue)
            {
                updateStr += ",createtime='" + unitInfo.CreateTime + "'";
            }
            if (unitInfo.UpdateTime != DateTime.MinValue)
            {
                updateStr += ",updatetime='" + unitInfo.UpdateTime + "'";
            }
            string sql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // The key parameters use distinct names (@keySrc1, @keySeid, @keyDes2), so they do
                // not clash with the SET parameters when the key value and the new value are both
                // present.
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@keySrc1   ",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), updateStr, cid, unitInfo.Accid);
                parameters.Add(buildParam("@keySrc1", unitInfo.Src1));
                // The seid path targets the row matching the caller's seid. The des2 path targets
                // only a row with no seid, matching the "bydes2" lookup in
                // checkUnitExistWithUpdateUnit.
                if (queryBySeid)
                {
                    sql += " and seid=@keySeid";
                    parameters.Add(buildParam("@keySeid", unitInfo.SeId));
                }
                else
                {
                    sql += " and des2=@keyDes2 and (seid is null or seid='')";
                    parameters.Add(buildParam("@keyDes2", unitInfo.Des2));
                }
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql, parameters.ToArray());
                // Success needs at least one affected row. Zero is reported as a DB failure.
                if (line > 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                    // Reads the row back by the src2 that UpdateUnit copied from the found unit.
                    // GetUnitBySrc2 skips rows with pause=-1, so if this update set pause to -1,
                    // MyUnit ends up null. If that read throws, the catch below turns the result
                    // into a DB failure even though the UPDATE has already run.
                    opresult.MyUnit = GetUnitBySrc2(cid, unitInfo.Accid, unitInfo.Src1,unitInfo.Src2);
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.DB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as DB failures, not rethrown, so the batch
                // continues.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] updateUnitSpecific异常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }
        #endregion

        #region UpdateUnitList
        public List<FeedUnitOpResult> UpdateUnit(List<FeedUnit> unitList, int cid)
        {
            // One result per input unit. On the seid path with a renamed unit, the keyword update
            // result takes the place of the unit update result.
            List<FeedUnitOpResult> opResultList = new List<FeedUnitOpResult>();
            foreach (FeedUnit fui in unitList)
            {
                //检查计划是否存在
                FeedUnitOpResult planNameOpResult = checkPlanExistWithSrc1(cid, fui.Accid, fui.Src1);
                if (planNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(planNameOpResult);
                    continue;
                }

                //检查单元是否存在
                FeedUnitOpResult unitNameOpResult = checkUnitExistWithUpdateUnit(cid, fui.Accid, fui.Src1, fui.Des2, fui.SeId, true);
                if (unitNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(unitNameOpResult);
                    continue;
                }
                else
                {
                    //修改单元
                    FeedUnitOpResult updateUnitOpResult = null;
                    // The input may lack src2, so it is copied from the found row.
                    // updateUnitSpecific needs it to read the unit back after the update.
                    fui.Src2 = unitNameOpResult.MyUnit.Src2;
                    // The stored name before the update, compared below to decide whether keyword
                    // rows need the new name.
                    string oldDes2 = unitNameOpResult.MyUnit.Des2;
                    // "byseid" means the row was found by seid, so the caller's des2 may be a new
                    // name for it.
                    if (unitNameOpResult.returnMsg == "byseid")
                    {
                        updateUnitOpResult = updateUnitSpecific(cid, fui, true);
                        if (updateUnitOpResult.code == OpResult.STATUS.SUCCESS)
                        { 
                            // Only on a rename are FeedAD3 rows sharing the unit's src2 updated.
                            // In that case the unit update result, with its MyUnit, is replaced in
                            // the list by the keyword result.
                            if (fui.Des2 != oldDes2)
                            {
                                FeedUnitOpResult updateKeywordOpResult = updateKeyword(cid, fui.Accid,fui.Src2, fui.Des2);
                                opResultList.Add(updateKeywordOpResult);
                            }
                            else
                            {
                                // Name unchanged, so the unit update result is reported directly.
                                opResultList.Add(updateUnitOpResult);
                            }
                        }
                        else 
                        {
                            opResultList.Add(updateUnitOpResult);
                        }
                    }
                    else
                    {
                        // On the des2 path the row was matched by the same des2 it is set to, so
                        // no rename is possible and keywords are left alone.
                        updateUnitOpResult = updateUnitSpecific(cid, fui, false);
                        opResultList.Add(updateUnitOpResult);
                    }
                }
            }
            // Final close of the shared connection after every unit has been handled.
            closeMySqlConnection();
            return opResultList;
        }

        /// <summary>
        /// Copies a new des2 onto every non-deleted FeedAD3 row that shares the unit's src2, and
        /// stamps updatetime with the local current time formatted as text.
        /// </summary>
        private FeedUnitOpResult updateKeyword(int cid, int accid, string src2, string updateDes2)
        {
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.UPDATE);
            string updateStr = "id=id";
            updateStr += ",des2=@des2"; 
            
            updateStr += ",updatetime='" + DateTime.Now + "'";

            string sql = string.Empty;

            try
            {
                conn = getMySqlConnection(cid);
                // The key is src2 only, with no src1, and rows already at pause=-1 keep their old
                // des2.
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src2=@src2  and pause<>-1",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid),
                    updateStr, cid, accid);
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@des2", updateDes2), buildParam("@src2", src2) });
                // Zero affected rows still counts as success, so a unit with no keyword rows
                // renames cleanly.
                if (line >= 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with failure type UPDATEKEYWORDDB, so callers can tell them
                // apart from unit update errors.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.UPDATEKEYWORDDB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] updateKeywordSql异常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }

            return opresult;
        }
        
        /// <summary>
        /// Finds the unit to update or delete. SUCCESS means found, with the row in MyUnit and
        /// returnMsg set to "byseid" or "bydes2" to tell the caller which key matched. Rows with
        /// pause=-1 are never matched.
        /// </summary>
        private FeedUnitOpResult checkUnitExistWithUpdateUnit(int cid, int accid, string src1, string des2, string seid, bool isUpdate)
        {
            FeedUnitOpResult validate = advancedOperator.validateFeedUnit(des2);
            if (validate.code == OpResult.STATUS.FAIL)
            {
                return validate;
            }
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.CHECK);
            string sql = string.Empty;
            string sqlByDes2 = string.Empty;

            MySqlDataReader rd=null;

            try
            {
                conn = getMySqlConnection(cid);
                // Lookup by seid, used when the caller supplies one.
                sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime from {0} where cid={1} and accid={2} and pause<>-1 and src1=@src1 and seid=@seid",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);
                MySqlParameter[] parameters = new MySqlParameter[] { buildParam("@src1", src1), buildParam("@seid", seid) };

                // Lookup by name, restricted to rows whose seid is NULL or empty, so a unit that
                // has a seid can only be found by that seid.
                sqlByDes2 = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime from {0} where cid={1} and accid={2} and pause<>-1 and src1=@src1 and des2=@des2 and (seid is null or seid='') ",
                 CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);
                MySqlParameter[] parametersByDes2 = new MySqlParameter[] { buildParam("@src1", src1), buildNullableParam("@des2", des2) };
                bool querybydes2 = false;
                // With no seid the name lookup is the only option, and querybydes2 records that
                // for returnMsg.
                if (string.IsNullOrEmpty(seid))
                {
                    sql = sqlByDes2;
                    parameters = parametersByDes2;
                    querybydes2 = true;
                }
                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql, parameters);
                // Only the first row is used, and neither query has an ORDER BY, so duplicate
                // matches resolve in database order.
                if (rd.Read())
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                    opresult.MyUnit = BuildUnit(rd);
                    if (querybydes2)
                    {
                        opresult.returnMsg = "bydes2";
                    }
                    else
                    {
                        opresult.returnMsg = "byseid";
                    }
                }
                else
                {
                    // The fallback applies only when updating and only when a seid was given but
                    // matched nothing. DeleteUnit passes isUpdate=false, so a delete with an
                    // unknown seid fails with UNITNOEXIST even if a row with that name exists.
                    if (isUpdate && !querybydes2)
                    {
                        // The first reader is closed before the second query, because a MySQL
                        // connection allows only one open data reader at a time.
                        rd.Close();
                        rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sqlByDes2, parametersByDes2);
                        if (rd.Read())
                        {
                            opresult.code = OpResult.STATUS.SUCCESS;
                            opresult.returnMsg = "bydes2";
                            opresult.MyUnit = BuildUnit(rd);
                        }
                        else
                        {
                            opresult.code = OpResult.STATUS.FAIL;
                            opresult.failType = OpResult.FAIL_TYPE.UNITNOEXIST;
                            opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                        }
                    }
                    else
                    {
                        // Covers both a failed name-only lookup and a failed seid lookup during
                        // delete.
                        opresult.code = OpResult.STATUS.FAIL;
                        opresult.failType = OpResult.FAIL_TYPE.UNITNOEXIST;
                        opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                    }

                }


            }
            catch (Exception ex)
            {
                // Database errors become FAIL with failure type DB, so the batch caller skips the
                // unit.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] checkFeedUnitExistWithUpdateFeedUnit异常 ,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }
        #endregion
        #region 获取计划下单元列表
        /// <summary>
        /// 获取计划下的单元列表
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <returns></returns>
        public List<FeedUnit> GetUnitByPlanId(int cid, int accid, string src1)
        {
            // Empty when the plan has no non-deleted units. Errors are rethrown, so the caller
            // never gets a partial list.
            List<FeedUnit> unitList = new List<FeedUnit>();
            MySqlDataReader rd=null;
            string sql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // pause<>-1 leaves out soft-deleted units.
                sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} and pause<>-1 AND src1=@src1",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);

                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1) });

                while (rd.Read())
                {
                    // The new FeedUnit is replaced at once by BuildUnit's object, so only
                    // BuildUnit's result is stored.
                    FeedUnit unit = new FeedUnit();
                    unit = BuildUnit(rd);
                    unitList.Add(unit);
                }
            }
            catch (Exception ex)
            {
                string errString = "[" + method + "] GetUnitByPlanId异常,sql=" + sql;
                Utility.log.Error(errString, ex);
                // Rethrows after logging, unlike the batch helpers, which turn errors into
                // results.
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }

            return unitList;
        }

        #endregion
        /// <summary>
        /// Soft-deletes keyword rows in FeedAD3 belonging to one unit by setting pause=-1 and
        /// stamping updatetime. Rows that are already deleted are not touched.
        /// </summary>
        private FeedUnitOpResult deleteKeyword(int cid, int accid, string src1, string src2)
        {
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.DELETE);
            string updateStr = "id=id";
            
            updateStr += ",pause=-1";

            updateStr += ",updatetime='" + DateTime.Now + "'";

            string sql = string.Empty;

            try
            {
                conn = getMySqlConnection(cid);
                // The key here includes src1 as well as src2, unlike updateKeyword, which matches
                // on src2 alone.
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and src2=@src2  and pause<>-1",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid),
                    updateStr, cid, accid);
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildParam("@src2", src2) });
                // Zero rows is success, so a unit without keywords does not block the delete
                // chain.
                if (line >= 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                // Failures use DELETEKEYWORDDB. DeleteUnit stops the chain there, so ideas for
                // that unit are not deleted.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DELETEKEYWORDDB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] deleteKeyword异常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }

        /// <summary>
        /// Soft-deletes the unit's rows in the Idea table, using the same pause=-1 pattern and key
        /// as deleteKeyword. It returns an UPDATE-type result.
        /// </summary>
        private FeedUnitOpResult deleteIdea(int cid, int accid, string src1, string src2)
        {
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.UPDATE);
            string updateStr = "id=id";

            updateStr += ",pause=-1";

            updateStr += ",updatetime='" + DateTime.Now + "'";

            string sql = string.Empty;

            try
            {
                conn = getMySqlConnection(cid);
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and src2=@src2 and pause<>-1 ",
                    CidConfigHelper.GetTableName("AD_BASE.Idea", cid),
                    updateStr, cid, accid);
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildParam("@src2", src2) });
                // Zero rows is success, so a unit with no creative rows still finishes the delete
                // chain as success.
                if (line >= 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                    opresult.failType = OpResult.FAIL_TYPE.DELETEIDEADB;
                    opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                }
            }
            catch (Exception ex)
            {
                // Errors use DELETEIDEADB, and this result becomes the unit's final entry in
                // DeleteUnit.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DELETEIDEADB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] deleteIdea常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }
        /// <summary>
        /// 按seid获取单元,已经删除的
        /// </summary>
        private FeedUnit GetUnitBySeidWithPaused(int cid, int accid, string src1,string seid)
        {
            FeedUnit unit=null;
            MySqlDataReader rd = null;
            string sql = string.Empty;
            try
            {
                conn = getMySqlConnection(cid);
                // With no ORDER BY, if the same seid was deleted more than once, any one of those
                // rows may be returned.
                sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime  FROM {0} WHERE cid={1} AND accid={2} and pause=-1 AND src1=@src1 and seid=@seid",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);


                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildParam("@seid", seid) });

                if (rd.Read())
                {
                    // The new FeedUnit is replaced immediately by BuildUnit's object.
                    unit = new FeedUnit();
                    unit = BuildUnit(rd);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed read and a missing row both return
                // null. DeleteUnit reports either as GETDELETEDUNITDB.
                string errString = "[" + method + "] GetUnitBySeidWithPaused异常,sql=" + sql;
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return unit;
        }

        #region DeleteUnitSpecific
        /// <summary>
        /// Soft-deletes one unit row by setting pause=-1. The connection is taken before the try,
        /// so getMySqlConnection runs before any failure handling.
        /// </summary>
        private FeedUnitOpResult deleteUnitSpecific(int cid, FeedUnit unitInfo)
        {
            this.conn = getMySqlConnection(cid);
            FeedUnitOpResult opresult = new FeedUnitOpResult(OpResult.OPER_TYPE.DELETE);
            string updateStr = "id=id";
            updateStr += ",pause=-1";
            // updatetime is the local current time, formatted as text inside quotes.
            updateStr += ",updatetime='" + DateTime.Now + "'";
            //拼接sql语句
            string sql = string.Empty;
            try
            {
                // The key follows the same rule as checkUnitExistWithUpdateUnit: seid when given,
                // otherwise des2 among rows with no seid. For example, SeId="" and Des2="x" gives
                // "des2=@des2 and (seid is null or seid='')".
                sql = string.Format("UPDATE {0} SET {1} WHERE cid={2} and accid={3} and src1=@src1 and pause<>-1 and "
                + (string.IsNullOrEmpty(unitInfo.SeId) ? "des2=@des2 and (seid is null or seid='')" : "seid=@seid"),
                CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid),
                updateStr, cid, unitInfo.Accid);
                // All three parameters are always passed, and only those named in the chosen WHERE
                // clause are used.
                int line = MySqlHelperBase.ExecuteNonQuery(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", unitInfo.Src1), buildParam("@seid", unitInfo.SeId), buildNullableParam("@des2", unitInfo.Des2) });
                // One or more marked rows means success. With zero rows, code is set to FAIL but
                // failType and errorMsg are left as the constructor set them.
                if (line > 0)
                {
                    opresult.code = OpResult.STATUS.SUCCESS;
                }
                else
                {
                    opresult.code = OpResult.STATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                // Errors become DB failures and are not rethrown.
                opresult.code = OpResult.STATUS.FAIL;
                opresult.failType = OpResult.FAIL_TYPE.DB;
                opresult.errorMsg = OpResult.GetErrorMsgByFailCode(opresult.failType);
                string errString = "[" + method + "] deleteUnitSpecific异常,sql=" + sql; 
                Utility.log.Error(errString, ex);
            }
            finally
            {
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return opresult;
        }
        #endregion

        #region DeleteUnit

        public List<FeedUnitOpResult> DeleteUnit(List<FeedUnit> unitList, int cid)
        {
            // One result per input unit, covering the first failing step or the final idea
            // deletion.
            List<FeedUnitOpResult> opResultList = new List<FeedUnitOpResult>();
            foreach (FeedUnit fui in unitList)
            {
                //检查计划是否存在
                FeedUnitOpResult planNameOpResult = checkPlanExistWithSrc1(cid, fui.Accid, fui.Src1);
                if (planNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(planNameOpResult);
                    continue;
                }

                //检查单元是否存在
                FeedUnitOpResult unitNameOpResult = checkUnitExistWithUpdateUnit(cid, fui.Accid, fui.Src1, fui.Des2,fui.SeId, false);
                if (unitNameOpResult.code == OpResult.STATUS.FAIL)
                {
                    opResultList.Add(unitNameOpResult);
                    continue;
                }
                else
                {
                    //删除单元
                    FeedUnitOpResult deleteUnitOpResult = deleteUnitSpecific(cid, fui);
                    // If the unit row was not marked, keywords and ideas are left alone.
                    if (deleteUnitOpResult.code == OpResult.STATUS.FAIL)
                    {
                        opResultList.Add(deleteUnitOpResult);
                    }
                    else
                    {
                        // The input may lack src2, so the deleted row is read back. Its src2 is
                        // the key for the keyword and creative rows. A unit without seid uses the
                        // row found by name before the delete.
                        FeedUnit deleteUnit = string.IsNullOrEmpty(fui.SeId) ? unitNameOpResult.MyUnit : GetUnitBySeidWithPaused(cid, fui.Accid, fui.Src1, fui.SeId);
                        // With no row to take src2 from, the keyword and idea steps are skipped
                        // and a GET-type failure is recorded.
                        if (deleteUnit == null)
                        {
                            FeedUnitOpResult getOpResult = new FeedUnitOpResult(OpResult.OPER_TYPE.GET);
                            getOpResult.code = OpResult.STATUS.FAIL;
                            getOpResult.failType = OpResult.FAIL_TYPE.GETDELETEDUNITDB;
                            getOpResult.errorMsg = OpResult.GetErrorMsgByFailCode(getOpResult.failType);
                            opResultList.Add(getOpResult);
                            continue;
                        }
                        //删除关键词
                        FeedUnitOpResult deleteKeywordOpResult = deleteKeyword(cid, deleteUnit.Accid, deleteUnit.Src1, deleteUnit.Src2);
                        // The steps are separate statements with no transaction. A keyword failure
                        // leaves the unit already soft-deleted and its ideas untouched.
                        if (deleteKeywordOpResult.code == OpResult.STATUS.FAIL)
                        {
                            opResultList.Add(deleteKeywordOpResult);
                            continue;
                        }
                        //删除创意
                        FeedUnitOpResult deleteIdeaOpResult = deleteIdea(cid, deleteUnit.Accid, deleteUnit.Src1, deleteUnit.Src2);
                        // The idea deletion result stands for the whole chain when the earlier
                        // steps succeeded.
                        opResultList.Add(deleteIdeaOpResult);
                    }
                }
            }
            // Final close of the shared connection after all units have been handled.
            closeMySqlConnection();
            return opResultList;
        }

        #endregion

        #region GetUnitBySrc2
        /// <summary>
        /// 通过Cid,AccId,src2获取单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <returns></returns>
        public FeedUnit GetUnitBySrc2(int cid, int accid, string src1,string src2)
        {
            FeedUnit unitInfo = null;
            MySqlDataReader rd=null;
            string sql=null;
            try
            {
                conn = getMySqlConnection(cid);
                sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 and pause<>-1 AND src2=@src2",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);

                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildParam("@src2", src2) });

                // Only the first row is read, and the query has no ORDER BY.
                if (rd.Read())
                {
                    unitInfo = BuildUnit(rd);
                }
            }
            catch (Exception ex)
            {
                string errString = "[" + method + "] GetUnitBySrc2单元异常,sql=" + sql;
                Utility.log.Error(errString, ex);
                // The rethrow reaches the caller. Inside updateUnitSpecific, that caller's catch
                // turns it into a DB failure.
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return unitInfo;
        }
        #endregion
        /// <summary>
        /// Returns null without touching the database when src1 is null or empty. The query has no
        /// pause filter, so soft-deleted rows are included.
        /// </summary>
        public FeedUnit GetUnitBySeId(int cid, int accid, string src1, string unitSeid)
        {
            FeedUnit unitInfo = null;
            MySqlDataReader rd = null;
            if (!string.IsNullOrEmpty(src1))
            {
                // Taken outside the try, so getMySqlConnection runs before the finally block that
                // closes the connection is in effect.
                conn = getMySqlConnection(cid);
                string sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 AND seid=@seid",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);

                try
                {
                    rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                        new MySqlParameter[] { buildParam("@src1", src1), buildParam("@seid", unitSeid) });

                    // Reads every row and keeps the last one, so with several matches the result
                    // depends on database order.
                    while (rd.Read())
                    {
                        unitInfo = BuildUnit(rd);
                    }
                }
                catch (Exception ex)
                {
                    string errString = "[" + method + "] GetUnitBySeId单元异常,sql=" + sql;
                    Utility.log.Error(errString, ex);
                    // Query errors are rethrown after logging.
                    throw ex;
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (null != conn)
                    {
                        conn.Close();
                    }
                }
            }
            return unitInfo;
        }
        /// <summary>
        /// 获取单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="unitSeid"></param>
        /// <returns></returns>
        public FeedUnit GetUnitBySeIdWithPause(int cid, int accid, string src1, string unitSeid)
        {
            FeedUnit unitInfo = null;
            MySqlDataReader rd = null;
            // An empty or null src1 returns null with no query.
            if (!string.IsNullOrEmpty(src1))
            {
                conn = getMySqlConnection(cid);
                string sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
                + "producttype,region,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 AND seid=@seid ORDER BY pause DESC ,createtime DESC",
                    CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);

                try
                {
                    rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                        new MySqlParameter[] { buildParam("@src1", src1), buildParam("@seid", unitSeid) });

                    // Only the first row of the ordered result is taken.
                    if (rd.Read())
                    {
                        unitInfo = BuildUnit(rd);
                    }
                }
                catch (Exception ex)
                {
                    string errString = "[" + method + "] GetUnitBySeId单元异常,sql=" + sql;
                    Utility.log.Error(errString, ex);
                    // The log label is the same as GetUnitBySeId's, and the exception is rethrown.
                    throw ex;
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                    }
                    if (null != conn)
                    {
                        conn.Close();
                    }
                }
            }
            return unitInfo;
        }
       
       
        /// <summary>
        /// 获取单元
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public FeedUnit GetUnitByUnitName(int cid,int accid,string  src1,string unitName)
        {
            FeedUnit unitInfo = null;
            MySqlDataReader rd = null;

            // The SQL is built before the try, so a failure in GetTableName is not logged by the
            // catch below.
            string sql = string.Format("SELECT cid,accid,src1,src2,seid,des2,pause,status,bid,"
            + "producttype,region,createtime,updatetime FROM {0} WHERE cid={1} AND accid={2} AND src1=@src1 and des2=@des2 and seid=''",
              CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid), cid, accid);

            try
            {
                conn = getMySqlConnection(cid);
                rd = MySqlHelperBase.ExcuteReader(conn, System.Data.CommandType.Text, sql,
                    new MySqlParameter[] { buildParam("@src1", src1), buildNullableParam("@des2", unitName) });

                // Keeps the last matching row when several share the name.
                while (rd.Read())
                {
                    unitInfo = BuildUnit(rd);
                }

            }
            catch (Exception ex)
            {
                string errString = "[" + method + "] GetUnitByUnitName单元异常,sql=" + sql;
                Utility.log.Error(errString, ex);
                throw ex;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
                if (null != conn)
                {
                    conn.Close();
                }
            }
            return unitInfo;
        }

        /// <summary>
        /// 构造单元体
        /// </summary>
        /// <param name="rd"></param>
        /// <returns></returns>
        public FeedUnit BuildUnit(MySqlDataReader rd)
        {
            FeedUnit unitInfo = new FeedUnit();
            try
            {
                // cid and accid go through Int32.Parse on the text form, so a NULL in either
                // column becomes an empty string and throws a FormatException.
                unitInfo.Cid = Int32.Parse(rd["cid"].ToString());
                unitInfo.Accid = Int32.Parse(rd["accid"].ToString());
                // DBNull.ToString gives an empty string, so NULL text columns arrive as "". That
                // is why callers testing seid with IsNullOrEmpty treat a NULL seid and an empty
                // seid the same way.
                unitInfo.Src1 = rd["src1"].ToString();
                unitInfo.Src2 = rd["src2"].ToString();
                unitInfo.SeId = rd["seid"].ToString();
                unitInfo.Des2 = rd["des2"].ToString();
                unitInfo.Pause = Utility.GetIntSafe(rd, "pause");
                unitInfo.Status = Utility.GetIntSafe(rd, "status");
                unitInfo.Bid = Utility.GetFloatSafe(rd, "bid");
                unitInfo.Producttype = Utility.GetIntSafe(rd, "producttype");
                unitInfo.Region = rd["region"].ToString();
                unitInfo.CreateTime = Utility.GetDateTimeSafe(rd, "createtime");
                unitInfo.UpdateTime = Utility.GetDateTimeSafe(rd,"updatetime");
            }
            catch (Exception ex)
            {
                string errString = "[" + method + "] BuildUnit单元异常：";
                Utility.log.Error(errString, ex);
                // Rethrown, so a bad row fails the whole read in the calling method rather than
                // giving a half-filled unit.
                throw ex;
            }
            return unitInfo;

        }

    }
}
