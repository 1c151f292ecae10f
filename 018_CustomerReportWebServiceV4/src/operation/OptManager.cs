/*
 * Manages optimizing groups kept as rows of the per-cid OptSetting table, and which keywords (AD3
 * table) and ideas (Idea table) belong to each group through their uid column. A group is a row
 * whose paramname is 'uname' and whose paramvalue is the group name; other rows with the same cid
 * and uid hold the group's named attributes. Each data method resolves the physical table through
 * CidConfigHelper.GetTableName for the cid, opens its own connection from ConnectionFactory, runs
 * its SQL and closes the connection before returning; multi-step methods run their steps as
 * separate commands. Membership is set by writing a group's uid into rows matched by src3, and is
 * cleared either to the row's accid for single items or to 0 when a whole group is deleted.
 * Results come back as plain lists, integer codes, or response objects with a status, error codes
 * and, for keyword and idea listings, a compressed byte payload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// No connection is kept between calls, but the public fields are shared by every call on one
    /// instance, so a method that replaces a field changes what later calls on that instance see.
    /// </summary>
    public class OptManager
    {
        public AccountDic accountdic = new AccountDic();
        /// <summary>
        /// GetAllOpt replaces this field with a cid-specific instance on every call.
        /// </summary>
        public UDic udic = new UDic();
        /// <summary>
        /// Compresses the keyword and idea lists built in GetKeywordByUid and GetIdeaByUid into the
        /// byte payload of their responses.
        /// </summary>
        public ZipOperator zp = new ZipOperator();
        public OptManager(){ }

        /// <summary>
        /// 返回cid下的所有优化组信息
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public List<OptimizingGroup> GetAllOpt(int cid)
        {
            List<OptimizingGroup> optlist = new List<OptimizingGroup>();
            // The shared udic field is overwritten for this cid before the query runs, and it
            // stays overwritten even if the query later fails.
            udic = new UDic(cid);
            string sql = string.Empty;
            MySqlDataReader reader = null;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(0);
            try
            {
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
                // Only name rows count as groups, and rows with delflag 1 are excluded, so each
                // returned item is one live group; a NULL delflag makes the comparison unknown in
                // SQL, so such rows are excluded as well.
                sql = string.Format("SELECT * FROM {1} WHERE cid={0} AND paramname='uname' AND delflag!=1", cid,_OptSettingTable);
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                Global.log.Info("OptManager---GetAllOpt---sql=" + sql);
                // Each numeric column goes through Convert.ToInt32, so a NULL in cid, uid, lv, st,
                // type or delflag throws InvalidCastException on DBNull, which the catch logs with
                // the SQL and rethrows.
                while (reader.Read())
                {
                    OptimizingGroup optgroup = new OptimizingGroup();
                    optgroup.cid = Convert.ToInt32(reader["cid"]);
                    optgroup.uid = Convert.ToInt32(reader["uid"]);
                    optgroup.lv = Convert.ToInt32(reader["lv"]);
                    optgroup.paramname = reader["paramname"].ToString();
                    optgroup.paramvalue = reader["paramvalue"].ToString();
                    optgroup.st = Convert.ToInt32(reader["st"]);
                    optgroup.type = Convert.ToInt32(reader["type"]);
                    optgroup.delflag = Convert.ToInt32(reader["delflag"]);
                    optgroup.createtime = reader["createtime"].ToString();

                    optlist.Add(optgroup);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("optManager---GetAllOpt---sql=" + sql, ex);
                throw ex;
            }
            finally
            {
                // The reader is closed before its connection on both the normal path and the
                // exception path.
                if (reader != null)
                    reader.Close();
                conn.Close();
            }
            return optlist;
        }

        /// <summary>
        /// 添加优化组
        /// </summary>
        /// <param name="uname"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int AddOpt(string uname, int cid)
        {
            // Return value: the new or revived uid on success; -2 when a live group with this name
            // already exists; -1 when cid is not positive or the INSERT affects no rows; 0 when a
            // soft-deleted duplicate is found but the reviving UPDATE changes no rows. Exceptions
            // propagate to the caller.
            int uid = -1;
            int maxuid = -1;
            MySqlConnection conn = null;
            //检查是否存在相同的优化组名称
            if (cid > 0)
            {
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting", cid);
                MySqlParameter paraname = new MySqlParameter("@uname", uname);
                MySqlParameter[] paras = { paraname };
                MySqlDataReader sqlreader = null;
                try
                {
                    // The lookup ignores delflag, so it finds the name whether the group is live
                    // or soft-deleted, and only the first matching row is inspected.
                    string sql = string.Format("SELECT uid,paramvalue,delflag FROM {1} WHERE cid={0} AND paramname='uname' AND paramvalue=@uname  ", cid, _OptSettingTable);
                    sqlreader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, paras);
                    Global.log.Info("OptManager---AddOpt--- SELECT sql=" + sql);
                    if (sqlreader.Read())
                    {
                        uid = -2;
                        // A soft-deleted group with the same name is revived by clearing its
                        // delflag, and its old uid is returned, so no second uid is allocated for
                        // that name.
                        if (sqlreader["delflag"].ToString() == "1")
                        {
                            // The uid must be read before the reader closes, and the reader must
                            // be closed before the UPDATE runs on the same connection, because a
                            // MySqlConnection allows only one open data reader at a time.
                            int oldUid = (int)sqlreader[0];
                            sqlreader.Close();
                            string sqlUpdate = string.Format("UPDATE {1} SET delflag=0 WHERE cid={0} AND paramname='uname' AND paramvalue=@uname AND delflag=1", cid, _OptSettingTable);
                            Global.log.Info("OptManager---AddOpt--- sqlUpdate=" + sqlUpdate);
                            // ExecuteNonQuery returns the affected row count, which uid holds only
                            // until the check below. For example, one revived row gives 1, which
                            // is then replaced by oldUid (say 105); zero rows leave 0 as the
                            // result.
                            uid = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sqlUpdate, paras);
                            if (uid > 0)
                            {
                                // The uid was read from the SELECT reader before it was closed.
                                uid = oldUid;
                            }
                        }
                        sqlreader.Close();
                        conn.Close();
                        return uid;
                    }
                    else
                    {
                        sqlreader.Close();
                        #region
                        // MAX covers every name row of this cid, soft-deleted ones included, so a
                        // uid still held by a deleted group is not handed out again. With no rows
                        // at all, MAX returns NULL.
                        string getMaxSql = string.Format("SELECT MAX(uid) FROM {1} WHERE cid={0} AND paramname='uname'", cid, _OptSettingTable);
                        // This opens a new connection and replaces the reference, after closing
                        // the one used for the duplicate check.
                        conn.Close();
                        conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
                        Global.log.Info("OptManager---AddOpt--- Get Max uid sql=" + getMaxSql);
                        MySqlDataReader reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, getMaxSql);
                        try
                        {
                            if (reader.Read())
                            {
                                // A NULL MAX comes back as DBNull, whose string is empty, so
                                // maxuid stays -1 and the range check below turns it into 100.
                                if (!string.IsNullOrEmpty(reader[0].ToString())) maxuid = (int)reader[0];
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Close();
                            }
                        }
                        // Worked values: no groups (-1) gives 100, a maximum of 57 also gives 100,
                        // and a maximum of 104 gives 105, so allocated uids start at 100 and grow
                        // by one.
                        if (maxuid < 100)//如果账户下还没有优化组信息，即当前优化组为第一个，则将其设为一百
                        {
                            maxuid = 100;
                        }
                        else
                        {
                            maxuid += 1;
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    uid = -303;
                    throw ex;
                }
                finally
                {
                    if (sqlreader != null)
                    {
                        sqlreader.Close();
                    }
                }

                // This is reached only from the no-duplicate path, where maxuid has just been set
                // to 100 or more; the duplicate path has already returned.
                if (maxuid > 0)
                {
                    try
                    {
                        // The new name row gets fixed defaults of lv 1, type 0, st 0 and delflag
                        // 0. cid and the allocated uid are formatted in as integers, while the
                        // name and the timestamp are passed as parameters.
                        string sql = string.Format("INSERT INTO {2} (cid,uid,lv,paramname,paramvalue,type,st,delflag,createtime)VALUES({0},{1},1,'uname',@uname,0,0,0,@updatetime)", cid, maxuid, _OptSettingTable);
                        MySqlParameter paratime = new MySqlParameter("@updatetime", DateTime.Now);
                        paras = new MySqlParameter[] { paratime, paraname };
                        Global.log.Info("OptManager---AddOpt--- INSERT new opt sql=" + sql);
                        int affectedRows = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);

                        // uid takes the allocated value only when a row was actually written;
                        // otherwise it keeps -1.
                        if (affectedRows > 0)
                        {
                            uid = maxuid;
                        }
                    }
                    catch (Exception ex)
                    {
                        uid = -3;
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
                else uid = -1;
            }
            // This handles the path where cid is not positive and conn was never created; on the
            // other paths the connection has already been closed in a finally block.
            if (conn != null)
                conn.Close();
            return uid;
        }

        /// <summary>
        /// 删除优化组-先将d_ad3、idea中所有该优化组下的创意、关键词的uid更改为0,在将opt表中对应优化组的数据删除
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int DelOpt(int uid, int cid)
        {
            // ret stays -1 on any failure and becomes 100 once the DELETE has run, whether or not
            // that DELETE removed any rows.
            int ret = -1;
            //先更新d_ad3与idea中的该优化组下的关键词和创意，将这些的uid值替换为0，在执行删除优化组
            #region
            MySqlConnection conna = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);

            string _optSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting", cid);
            string _d_ad3Table = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            string _ideaTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            // Two statements in one command detach every AD3 keyword and every Idea row of this
            // group by setting their uid to 0, so GetKeywordByUid or GetIdeaByUid called with uid
            // 0 later returns them.
            string sql1 = string.Format("UPDATE {2} SET uid=0  WHERE cid={0} AND uid={1};UPDATE {3} SET uid=0  WHERE cid={0} AND uid={1}", cid, uid, _d_ad3Table, _ideaTable);
            Global.log.Info("optManager---DelOpt--更新AD3与Idea中所有原优化组下的关键词和创意，将uid的值更新为accid的值---sql=" + sql1);

            try
            {
                MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conna, CommandType.Text, sql1);
                ret = 100;
            }
            catch (Exception ex)
            {
                ret = -1;
                Global.log.Error("optmanager---deleteopt---sql1=" + sql1, ex);
                // If detaching fails, the group rows are left untouched and -1 is returned.
                // Running the detach first means no keyword or idea is left holding the uid of a
                // group row that has already been deleted.
                return ret;
            }
            finally
            {
                conna.Close();
            }
            #endregion

            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);

            // Deletes every OptSetting row of the group, both the name row and all attribute rows,
            // instead of setting delflag. The earlier detach is not undone if this step fails.
            // Because the rows are gone, AddOpt's MAX(uid) no longer sees this uid and can
            // allocate it again if it was the highest.
            string delsql = string.Format("DELETE FROM {2}  WHERE  cid= {0} AND uid = {1}  ", cid, uid, _optSettingTable);
            Global.log.Info("optManager---DelOpt--开始删除优化组表中目标优化组---sql=" + delsql);
            try
            {
                MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, delsql);
                ret = 100;
            }
            catch (Exception ex)
            {
                ret = -1;
                Global.log.Error("optmanager---deleteopt---delsql=" + delsql, ex);
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 获取优化组属性
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public List<OptimizingGroup> GetOptAttrib(int uid, int cid)
        {
            List<OptimizingGroup> optattriblist = new List<OptimizingGroup>();
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
            MySqlDataReader optattrib = null;
            try
            {
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
                // Returns every row of the group except its name row, soft-deleted ones included;
                // each row is one attribute, with paramname as the key and paramvalue as the
                // value.
                string sql = string.Format("SELECT * FROM {2} WHERE cid={0} AND uid={1} AND paramname!='uname'", cid, uid,_OptSettingTable);
                optattrib = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                Global.log.Info("optManager---GetOptAttrib--sql=" + sql);
                while (optattrib.Read())
                {
                    OptimizingGroup optgroup = new OptimizingGroup();
                    optgroup.cid = Convert.ToInt32(optattrib["cid"]);
                    optgroup.uid = Convert.ToInt32(optattrib["uid"]);
                    optgroup.lv = Convert.ToInt32(optattrib["lv"]);
                    optgroup.paramname = optattrib["paramname"].ToString();
                    optgroup.paramvalue = optattrib["paramvalue"].ToString();
                    optgroup.st = Convert.ToInt32(optattrib["st"]);
                    optgroup.type = Convert.ToInt32(optattrib["type"]);
                    optgroup.delflag = Convert.ToInt32(optattrib["delflag"]);
                    optgroup.createtime = optattrib["createtime"].ToString();

                    optattriblist.Add(optgroup);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (optattrib != null)
                {
                    optattrib.Close();
                }
                conn.Close();
            }
            return optattriblist;
        }

        /// <summary>
        /// 添加优化组属性
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="attrib"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int AddOptAttrib(int uid, OptAttrib attrib, int cid)
        {
            // Return codes: -1 for an empty paramname, -2 when the group already has a row with
            // this paramname, 100 when a row is inserted, and -303 when the INSERT affects no
            // rows.
            int ret = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
            MySqlDataReader optattrib = null;
            if (!string.IsNullOrEmpty(attrib.paramname))
            {
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
                MySqlParameter paraname = new MySqlParameter("@paramname", attrib.paramname);
                MySqlParameter paravalue = new MySqlParameter("@paramvalue", attrib.paramvalue);
                MySqlParameter paraUpdateTime = new MySqlParameter("@updatetime", System.DateTime.Now);
                MySqlParameter[] paras = { paraname, paravalue, paraUpdateTime };
                try
                {
                    // The duplicate check ignores delflag, so a soft-deleted attribute with the
                    // same name also blocks the insert. The parameter array carries all three
                    // values even though this query uses only @paramname.
                    string sql = string.Format("SELECT paramvalue FROM {2} WHERE cid={0} AND paramname=@paramname AND uid={1} ", 
                        cid, uid, _OptSettingTable);
                    optattrib = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, paras);

                    // This early return closes the reader and the connection itself, because the
                    // finally block of the insert stage is not reached on this path.
                    if (optattrib.Read())
                    {
                        ret = -2;
                        optattrib.Close();
                        conn.Close();
                        return ret;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (optattrib != null) optattrib.Close();
                }
                try
                {
                    // The same parameter array is reused for the insert. uid comes from the caller
                    // and is not checked against an existing name row.
                    string sql = string.Format("INSERT INTO {2}(cid,uid,lv,paramname,paramvalue,type,st,delflag,createtime)VALUES({0},{1},1,@paramname,@paramvalue,0,0,0,@updatetime)", cid, uid, _OptSettingTable);
                    int affectedRows = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);

                    ret = (affectedRows > 0) ? 100 : -303;//100为添加成功
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// 删除优化组属性
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="attrib"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int DelOptAttrib(int uid, OptAttrib attrib, int cid)
        {
            int ret = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
            string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
            MySqlParameter paraname = new MySqlParameter("@paramname", attrib.paramname);
            MySqlParameter[] paras = { paraname };
            try
            {
                string sql = string.Format("DELETE FROM {2} WHERE cid={0} AND paramname=@paramname AND uid={1}", 
                    cid, uid, _OptSettingTable);
                // Returns 100 when at least one row is removed and -1 when none match, for example
                // for an unknown paramname; matching rows are deleted outright whatever their
                // delflag.
                ret = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }

        /// <summary>
        /// 修改优化组属性
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="attrib"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int UpdateOptAttrib(int uid, OptAttrib attrib, int cid)
        {
            // Result: the group's uid when an existing attribute is updated, -303 when that UPDATE
            // changes no rows, -1 for an empty paramname, or, when the attribute does not exist
            // yet, whatever AddOptAttrib returns.
            int ret = -1;
            if (!string.IsNullOrEmpty(attrib.paramname))
            {
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
                MySqlParameter paraname = new MySqlParameter("@paramname", attrib.paramname);
                MySqlParameter paraPV = new MySqlParameter("@paramvalue", attrib.paramvalue);
                MySqlParameter[] paras = { paraname, paraPV };

                MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
                MySqlDataReader optattrib = null;
                
                try
                {
                    #region 修改优化组属性
                    /*优化组属性存在吗*/
                    string sql = string.Format("SELECT paramvalue FROM {1} WHERE cid={0} AND uid={2} AND paramname=@paramname",cid, _OptSettingTable, uid);
                    // The existence check ignores delflag, as AddOptAttrib's does, so a
                    // soft-deleted attribute is updated in place rather than added again.
                    optattrib = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, paras);
                    if (optattrib.Read())
                    {
                        // 0 is only an intermediate marker; the UPDATE result replaces it.
                        ret = 0;//存在，即修改属性
                    }
                    else
                    {
                        //不存在，即新增优化组属性
                        ret = AddOptAttrib(uid, attrib, cid);
                        // Returning here skips the UPDATE stage, so the first connection is
                        // closed on this path.
                        optattrib.Close();
                        conn.Close();
                        return ret;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (optattrib != null)
                    {
                        optattrib.Close();
                    }
                }
                try
                {
                    string usql = string.Format("UPDATE {2} SET paramvalue=@paramvalue WHERE cid={0} AND uid={1} AND paramname=@paramname", cid, uid, _OptSettingTable);
                    // A new connection replaces the old one, which is closed first.
                    conn.Close();
                    conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
                    // The UPDATE changes every row with this cid, uid and paramname, so duplicate
                    // attribute rows would all take the new value.
                    ret = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, usql, paras) > 0 ? uid : -303;
                }
                catch (Exception ex)
                {
                    ret = -303;
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
                #endregion
            }
            return ret;
        }

        /// <summary>
        /// 往优化组下添加关键词src3
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse AddOptKwSrc3(int uid, string[] src3Array, int cid)
        {
            IntListResponse ret = new IntListResponse();
            // The src3 values are applied directly to the AD3 table, with no keyword lookup first.
            ret = AddOptSrc3(uid, src3Array, cid, "AD3");
            return ret;        
        }

        /// <summary>
        /// 往优化组下添加关键词
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="kwArray"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse AddOptKw(int uid, FennoRix.Entity.Keyword[] kwArray, int cid)
        {
            IntListResponse ret = new IntListResponse();
            KeywordManager kwm = new KeywordManager();
            // A null or empty kwArray returns the freshly built response without touching the
            // database, so its status is whatever IntListResponse starts with.
            if (kwArray != null && kwArray.Length > 0)
            {
                // GetSrc3ByKeyWord runs twice when its value is non-null, once for the test and
                // once for the conversion, and only the second result's list becomes src3Array.
                string[] src3Array = (kwm.GetSrc3ByKeyWord(kwArray, cid).value == null ? null : kwm.GetSrc3ByKeyWord(kwArray, cid).value.ToArray());
                // Only a null list is treated as nothing found. An empty list passes through, and
                // AddOptSrc3 then reports FAIL with DO_NOT_UPDATE_ANY_DATA.
                if (src3Array == null)
                {
                    ret.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_KEYWORD;
                    error.errmsg = "CAN_NOT_FIND_ANY_KEYWORD";
                    ret.errors.Add(error);
                }
                else
                {
                    ret = AddOptSrc3(uid, src3Array, cid, "AD3");
                }
            }
            return ret;
        }

        /// <summary>
        /// 往优化组下添加创意
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="ideaArray"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse AddOptIdea(int uid, FennoRix.Entity.Idea[] ideaArray, int cid)
        {
            IntListResponse ret = new IntListResponse();
            IdeaManager iom = new IdeaManager();
            if (ideaArray != null && ideaArray.Length > 0)
            {
                // This follows the same two-call lookup as AddOptKw but uses the idea lookup; a
                // null result is reported with the keyword error code CAN_NOT_FIND_ANY_KEYWORD.
                string[] src3Array = (iom.GetSrc3ByIdea(ideaArray, cid).value == null ? null : iom.GetSrc3ByIdea(ideaArray, cid).value.ToArray());
                if (src3Array == null)
                {
                    ret.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_KEYWORD;
                    error.errmsg = "CAN_NOT_FIND_ANY_KEYWORD";
                    ret.errors.Add(error);
                }
                else
                {
                    ret = AddOptSrc3(uid, src3Array, cid, "Idea");
                }
            }
            return ret;
        }

        /// <summary>
        /// 往优化组下添加创意的src3
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse AddOptIdeaSrc3(int uid, string[] src3Array, int cid)
        {
            IntListResponse ret = new IntListResponse();
            ret = AddOptSrc3(uid, src3Array, cid, "Idea");
            return ret;
        }

        /// <summary>
        /// Moves each src3-matched row of AD_BASE.&lt;tableName&gt; into group uid by overwriting
        /// its uid and updatetime, one UPDATE per element. The callers here pass "AD3" or "Idea" as
        /// tableName.
        /// </summary>
        public IntListResponse AddOptSrc3(int uid, string[] src3Array, int cid, string tableName)
        {
            IntListResponse ret = new IntListResponse();
            List<int> src3StatusList = new List<int>();

            string objectName=string.Format("AD_BASE.{0}",tableName);
            string sql = string.Empty;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
            try
            {
                // Each element gets its own UPDATE, and its affected-row count is appended in
                // input order, so value[i] describes src3Array[i]. A null src3Array throws inside
                // the try and ends as FAIL.
                for (int i = 0; i < src3Array.Length; i++)
                {
                    // The timestamp is the server clock formatted by Utility.SqlFormat and written
                    // into the SQL text, while src3 goes through a parameter. Rows are matched by
                    // cid and src3 only, whatever group they were in before.
                    sql = string.Format("UPDATE {2} SET uid={0},updatetime={3} WHERE cid={1}  AND src3=@src3 ", uid, cid, MySQLPackage.CidConfigHelper.GetTableName(objectName, cid), Utility.SqlFormat(System.DateTime.Now.ToString()));
                    MySqlParameter[] paras = { new MySqlParameter("@src3", src3Array[i]) };
                    Global.log.Info("AddOptSrc3 sql="+sql);
                    int n = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);
                    src3StatusList.Add(n);

                    // Assigned on every pass, so the counts gathered so far are already in the
                    // response if a later UPDATE throws.
                    ret.value = src3StatusList;
                    Global.log.Info("OptManager---AddOptSrc3---sql=" + sql);
                }

                // Only a count of exactly 1 counts as a hit. [1,0,1] gives PARTIAL_FAIL, [0,0] or
                // an empty input gives FAIL, and [1,1] gives SUCCESS. A count of 2 (one src3
                // matching two rows) is neither hit nor miss, so [2,1] is SUCCESS and [2] alone is
                // FAIL.
                if (src3StatusList.Contains(1) && src3StatusList.Contains(0))
                {
                    ret.status = Constants.ResponseStatus.PARTIAL_FAIL;
                }
                else if (!src3StatusList.Contains(1))
                {
                    ret.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DO_NOT_UPDATE_ANY_DATA;
                    error.errmsg = "DO_NOT_UPDATE_ANY_DATA";
                    ret.errors.Add(error);
                }
                else
                {
                    ret.status = Constants.ResponseStatus.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early; the response keeps the counts gathered so far,
                // is marked FAIL with ADD_OPT_SRC3_FAIL, and is returned rather than rethrown.
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADD_OPT_SRC3_FAIL;
                error.errmsg = "ADD_OPT_SRC3_FAIL";
                ret.errors.Add(error);
                Global.log.Error("OptManager---AddOptIdea---sql=" + sql, ex);
                
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 把关键词src3从优化组中删除
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse DelOptKwSrc3(int uid, string[] src3Array, int cid)
        {
            // Removes keywords from a group by setting the uid of each src3-matched AD3 row back
            // to that row's own accid column; rows are matched by cid and src3.
            IntListResponse ret = new IntListResponse();
            List<int> src3StatusList = new List<int>();

            string _d_ad3Table = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3",cid);
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);

            string sql = "";
            // The loop has no outer try, so a null src3Array throws NullReferenceException to the
            // caller instead of producing a FAIL response.
            for (int i = 0; i < src3Array.Length; i++)
            {
                sql = string.Format("UPDATE {1} SET uid=accid WHERE cid={0} AND src3=@src3 ", cid, _d_ad3Table);
                MySqlParameter[] paras = { new MySqlParameter("@src3", src3Array[i]) };
                // Failures are handled per element: that element is recorded as 0, a
                // DELETE_OPT_SRC3_FAIL error is added, and the loop continues with the next src3.
                try
                {
                    int n = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);
                    src3StatusList.Add(n);
                }
                catch (Exception ex)
                {
                    src3StatusList.Add(0);
                    Global.log.Error("optManager---DelOptKwSrc3---sql=" + sql, ex);
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_OPT_SRC3_FAIL;
                    error.errmsg = "DELETE_OPT_SRC3_FAIL";
                    ret.errors.Add(error);
                }
                finally
                {
                    conn.Close();
                }
            }
            Global.log.Info("optManager---DelOptKwSrc3---retList.Count=" + src3StatusList.Count + ";sql=" + sql);

            ret.value = src3StatusList;
            // Uses the same classification as AddOptSrc3, and zeros recorded for failed elements
            // count as misses. For example, [1,0] gives PARTIAL_FAIL, while a result with no 1
            // gives FAIL and adds DO_NOT_UPDATE_ANY_DATA after any per-element errors.
            if (src3StatusList.Contains(1) && src3StatusList.Contains(0))
            {
                ret.status = Constants.ResponseStatus.PARTIAL_FAIL;
            }
            else if (!src3StatusList.Contains(1))
            {
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DO_NOT_UPDATE_ANY_DATA;
                error.errmsg = "DO_NOT_UPDATE_ANY_DATA";
                ret.errors.Add(error);
            }
            else
            {
                ret.status = Constants.ResponseStatus.SUCCESS;
            }
            return ret;
        }

        /// <summary>
        /// 把关键词从优化组中删除
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="kwArray"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public IntListResponse DelOptKw(int uid, FennoRix.Entity.Keyword[] kwArray, int cid)
        {
            IntListResponse ret = new IntListResponse();
            KeywordManager kwm = new KeywordManager();
            if (kwArray != null && kwArray.Length > 0)
            {
                // Uses the same two-call lookup as AddOptKw; a non-null src3 list is handed to
                // DelOptKwSrc3.
                string[] src3Array = (kwm.GetSrc3ByKeyWord(kwArray, cid).value == null ? null : kwm.GetSrc3ByKeyWord(kwArray, cid).value.ToArray());
                if (src3Array == null)
                {
                    ret.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_KEYWORD;
                    error.errmsg = "CAN_NOT_FIND_ANY_KEYWORD";
                    ret.errors.Add(error);
                }
                else
                {
                    ret = DelOptKwSrc3(uid, src3Array, cid);
                }
            }
            return ret;
        }

        /// <summary>
        /// 优化组下的创意src3被删除时更新Idea中对应项的uid为accid
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="uid"></param>
        /// <param name="src3Array"></param>
        /// <returns></returns>
        public IntListResponse DelOptIdeaSrc3(int cid, int uid, string[] src3Array)
        {
            // Sets uid back to accid for each src3-matched Idea row. Unlike DelOptKwSrc3, the
            // status is SUCCESS whenever no exception occurs, even if every count is 0.
            IntListResponse ret = new IntListResponse();
            List<int> src3StatusList = new List<int>();

            string _ideaTable =MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea",cid);
            string sql = "";
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.WRITE, cid);
            try
            {
                // The counts are added in input order, one per src3, and the first failing UPDATE
                // stops the loop.
                for (int i = 0; i < src3Array.Length; i++)
                {
                    sql = string.Format("UPDATE {0} SET uid=accid WHERE cid={1} AND src3=@src3 ", _ideaTable, cid);
                    MySqlParameter[] paras = { new MySqlParameter("@src3", src3Array[i]) };
                    int n = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, paras);
                    src3StatusList.Add(n);
                }
                ret.value = src3StatusList;
                ret.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("OptManager---DelOptIdea---sql=" + sql, ex);
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DELETE_OPT_IDEA_SRC3_FAIL;
                error.errmsg = "DELETE_OPT_IDEA_SRC3_FAIL";
                ret.errors.Add(error);
                // After logging, the exception is rethrown, so the caller receives the exception
                // rather than this FAIL response.
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 把创意从优化组中删除--src3
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="uid"></param>
        /// <param name="ideaArray"></param>
        /// <returns></returns>
        public IntListResponse DelOptIdea(int cid, int uid, FennoRix.Entity.Idea[] ideaArray)
        {

            IntListResponse ret = new IntListResponse();
            IdeaManager iom = new IdeaManager();
            if (ideaArray != null && ideaArray.Length > 0)
            {
                // Uses the same lookup pattern as AddOptIdea; exceptions from DelOptIdeaSrc3 pass
                // through to the caller.
                string[] src3Array = (iom.GetSrc3ByIdea(ideaArray, cid).value == null ? null : iom.GetSrc3ByIdea(ideaArray, cid).value.ToArray());
                if (src3Array == null)
                {
                    ret.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.CAN_NOT_FIND_ANY_KEYWORD;
                    error.errmsg = "CAN_NOT_FIND_ANY_KEYWORD";
                    ret.errors.Add(error);
                }
                else
                {
                    ret = DelOptIdeaSrc3(cid, uid, src3Array);
                }
            }
            return ret; ;
        }

        /// <summary>
        /// 计算优化组属性数
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int CountOptAttrib(int uid, int cid)
        {
            int count = 0;

            string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
            // Counts the group's attribute rows, soft-deleted ones included; COUNT(paramName)
            // skips rows whose paramName is NULL.
            string sql = string.Format("SELECT count(paramName) AS count FROM {2} WHERE cid={0}  AND uid={1} AND paramName<>'uname'",cid, uid,_OptSettingTable);
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
            MySqlDataReader _reader = null;
            try
            {
                _reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                if (_reader.Read()) count = _reader.GetInt32("count");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so 0 is returned both for a group with no
                // attributes and for a failed query.
                Global.log.Error("OptManager---CountOptAttrib---sql=" + sql, ex);
            }
            finally
            {
                if (_reader != null) _reader.Close();
                conn.Close();
            }
            return count;
        }

        /// <summary>
        /// 获取创意src3列表
        /// </summary>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public StringListResponse GetIdeaSrc3_Uid(string[] src3Array, int cid)
        {
            StringListResponse ret = new StringListResponse();
            // Delegates with the table Idea; GetKeywordSrc3_Uid does the same with AD3.
            ret=GetISrc3_Uid(src3Array, cid, "Idea");
            return ret;
        }

        /// <summary>
        /// 获取关键词src3列表
        /// </summary>
        /// <param name="src3Array"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public StringListResponse GetKeywordSrc3_Uid(string[] src3Array, int cid)
        {
            StringListResponse ret = new StringListResponse();
            ret=GetISrc3_Uid(src3Array, cid, "AD3");
            return ret;
        }

        public StringListResponse GetISrc3_Uid(string[] src3Array, int cid, string tableName)
        {
            StringListResponse ret = new StringListResponse();
            MySqlDataReader reader = null;
            List<string> uidlist = new List<string>();
            // One named placeholder per input keeps every src3 value out of the SQL text. For
            // example, ["a","b"] yields @src3_0 and @src3_1, which are joined into IN
            // (@src3_0,@src3_1).
            string[] src3Names = new string[src3Array.Length];
            MySqlParameter[] paras = new MySqlParameter[src3Array.Length];
            for (int i = 0; i < src3Array.Length; i++)
            {
                src3Names[i] = "@src3_" + i;
                paras[i] = new MySqlParameter(src3Names[i], src3Array[i]);
            }
            string src3s = string.Join(",", src3Names);

            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
            string objectName = string.Format("AD_BASE.{0}", tableName);
            // Only cid and the placeholder list are formatted into the query. A src3 that is not
            // found simply produces no row, and rows come back in database order, not input order.
            string sql = string.Format("SELECT src3,uid FROM {2} WHERE cid={0}  AND src3 IN ({1})  ", cid, src3s, MySQLPackage.CidConfigHelper.GetTableName(objectName, cid));
            try
            {
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, paras);

                while (reader.Read())
                {
                    // Each entry is src3 and uid joined by an underscore, for example src3 "k7" in
                    // group 105 gives "k7_105". Since src3 may itself contain underscores, only
                    // the text after the last underscore is surely the uid.
                    uidlist.Add(reader["src3"].ToString() + "_" + reader["uid"].ToString());//将src3与uid以“_”字符拼接后添加到list集合中
                }
                ret.value = uidlist;
                ret.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("optManager---Get" + tableName + "Src3_Uid---sql=" + sql, ex);
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_ISRC3_UID_FAIL;
                error.errmsg = "GET_ISRC3_UID_FAIL";
                ret.errors.Add(error);
                // The response is marked FAIL, but the exception is still rethrown, so callers get
                // the exception.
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
            return ret;
        }

        /// <summary>
        /// 根据cid与uid获取创意列表
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public ByteResponse GetIdeaByUid(int cid, int uid)
        {
            ByteResponse ret = new ByteResponse();
            List<FennoRix.Entity.Idea> ideaslist = new List<FennoRix.Entity.Idea>();
            MySqlConnection conn = null;
            MySqlDataReader reader2 = null;
            // Selects the ideas whose uid equals the given value; uid 0 returns the ideas that
            // DelOpt detached.
            string sql = string.Format("SELECT cid,accid,uid,src1,src2,src3,des1,des2,des3,des4,des5,url,murl,trackingurl,mtrackingurl,seid,ukey,pause,status,tag,createtime,updatetime FROM {0} WHERE cid={1} AND uid={2} ", 
                MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid), cid, uid);
            try
            {
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader2 = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);

                while (reader2.Read())
                {
                    FennoRix.Entity.Idea idea = new FennoRix.Entity.Idea();
                    // A new IdeaOperator is created for every row; BuildIdea maps the current
                    // reader row to an Idea, which replaces the empty Idea created just above it.
                    FennoRix.Operation.IdeaOperator ido = new FennoRix.Operation.IdeaOperator();

                    idea = ido.BuildIdea(reader2);
                    ideaslist.Add(idea);
                }
                // zp compresses the whole list into a byte array. A group with no ideas still gets
                // SUCCESS, with the compressed empty list as its payload.
                ret.value = zp.getZipDataUsingBinaryFormatter(ideaslist);
                ret.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported in the response with GET_IDEA_BY_UID_FAIL
                // instead of being thrown.
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_IDEA_BY_UID_FAIL;
                error.errmsg = "GET_IDEA_BY_UID_FAIL";
                ret.errors.Add(error);
                Global.log.Error("OptManager---GetIdeaByUid---keywordSql=" + sql, ex);
            }
            finally
            {
                if (reader2 != null)
                {
                    reader2.Close();
                }
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 根据cid与uid获取关键词列表
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public ByteResponse GetKeywordByUid(int cid, int uid)
        {
            ByteResponse ret = new ByteResponse();
            FennoRix.Operation.KeywordOperator kwo = new FennoRix.Operation.KeywordOperator();
            List<FennoRix.Entity.Keyword> kwlist = new List<FennoRix.Entity.Keyword>();

            MySqlConnection conn = null;
            MySqlDataReader reader = null;
            // The line breaks and spaces inside the column list are plain whitespace to MySQL and
            // do not change the query.
            string sql = string.Format("SELECT cid,accid,uid,seid,src1,src2,src3,des1,des2,des3,matchtype,ukey,url,murl,trackingurl,mtrackingurl,price,miniprice,\r\n\r\n            pause,status,qs,tag,createtime,updatetime FROM {0} WHERE cid={1}  AND uid={2}", MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid), cid, uid);
            try
            {
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);

                while (reader.Read())
                {
                    FennoRix.Entity.Keyword kw = new FennoRix.Entity.Keyword();
                    // The single KeywordOperator created before the loop maps each row to a
                    // Keyword, replacing the empty Keyword built just above it.
                    kw = kwo.BuildKeyword(reader);
                    kwlist.Add(kw);
                }
                // This is the same compressed payload as in GetIdeaByUid; failures are reported as
                // GET_KEYWORD_BY_UID_FAIL rather than thrown.
                ret.value = zp.getZipDataUsingBinaryFormatter(kwlist);
                ret.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                string errorMessage = "OptManager--GetKeywordByUid关键词异常,sql=" + sql;
                Global.log.Error(errorMessage, ex);
                ret.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.GET_KEYWORD_BY_UID_FAIL;
                error.errmsg = "GET_KEYWORD_BY_UID_FAIL";
                ret.errors.Add(error);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                conn.Close();
            }
            return ret;
        }

        public List<CustomerUid> GetCustomerAllUid(int cid)
        {
            List<CustomerUid> lstUi = new List<CustomerUid>();
            string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
            MySqlConnection conoi = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
            // Reads every name row of the cid with no delflag filter, so soft-deleted groups are
            // listed too.
            string sqloi = string.Format("SELECT uid,paramvalue FROM {1} WHERE cid={0} AND paramname='uname'", 
                cid, _OptSettingTable);
            MySqlDataReader optinfo = null;

            try
            {
                optinfo = MySQLPackage.MySqlHelperBase.ExcuteReader(conoi, CommandType.Text, sqloi);
                while (optinfo.Read())
                {
                    CustomerUid tInfo = new CustomerUid();
                    tInfo.uid = optinfo.GetInt32("uid");
                    tInfo.uname = optinfo.GetString("paramvalue");
                    // Contains compares using CustomerUid's Equals, so an entry is skipped only
                    // when that method reports it equal to one already in the list.
                    if (!lstUi.Contains(tInfo)) lstUi.Add(tInfo);
                }
                optinfo.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; whatever was read before the failure is
                // returned.
                Global.log.Error("AccountManager---GetCustomerAllUid---根据header查找优化组信息失败sql=" + sqloi, ex);
            }
            finally
            {
                if (optinfo != null) optinfo.Close();
                conoi.Close();
            }
            Global.log.Info("AccountManager---GetCustomerAllUid---根据header查找优化组信息cid=" + cid);
            return lstUi;
        }

        /// <summary>
        /// Unlike GetCustomerAllUid, this keeps duplicate entries and deleted groups, and it
        /// rethrows any failure wrapped in a new exception. The reader and the connection are
        /// closed when the method ends.
        /// </summary>
        public  List<CustomerUid> GetCustomerAllUidM(int cid)
        {
            List<CustomerUid> lstUi = new List<CustomerUid>();
            MySqlConnection conoi = null;
            MySqlDataReader optinfo = null;

            try
            {
                string _OptSettingTable = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting",cid);
                conoi = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);

                string sqloi = string.Format("SELECT uid,paramvalue FROM {1} WHERE cid={0} AND paramname='uname'"
                    , cid, _OptSettingTable);

                optinfo = MySQLPackage.MySqlHelperBase.ExcuteReader(conoi, CommandType.Text, sqloi);

                while (optinfo.Read())
                {
                    CustomerUid tInfo = new CustomerUid();
                    // These direct casts unbox the column values, so they throw
                    // InvalidCastException unless uid comes back as Int32 and paramvalue as a
                    // non-null String.
                    tInfo.uid = (int)optinfo["uid"];
                    tInfo.uname = (string)optinfo["paramvalue"];
                    lstUi.Add(tInfo);
                }
                optinfo.Close();
            }
            catch (Exception ex)
            {
                string errMsg = "根据header查找优化组信息失败";
                Global.log.Error(errMsg, ex);
                // The original exception is kept as the InnerException of the new one.
                throw (new Exception(errMsg, ex));
            }
            finally
            {
                if (optinfo != null) optinfo.Close();
                if (conoi != null) conoi.Close();
            }

            return lstUi;
        }
    }
}
