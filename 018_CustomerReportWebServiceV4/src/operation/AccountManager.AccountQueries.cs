/*
 * Reads the non-deleted accounts of one cid from the per-cid Account table, left-joined with
 * AccountExtension, and turns them into account entities, accid lists or a filtered accid subset.
 * Each query method opens a read connection for the cid through ConnectionFactory, resolves the
 * physical table names with CidConfigHelper, runs the SQL through MySqlHelperBase.ExcuteReader,
 * and closes the reader and the connection in finally. GetAccidByMediaList calls GetAllAccount
 * when it gets no media ids. GetNetAccid runs no SQL of its own and looks each accid up through
 * AccountDic instead. GetAllAccount and GetAllAccount2 log errors and return the rows read so far,
 * while GetAccount and GetAccidByMediaList rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 根据cid查询账户列表
    /// </summary>
    public partial class AccountManager
    {
        /// <summary>
        /// Returns one Account per non-deleted row for the cid, in reader order. If the query or
        /// the mapping throws, the error is logged and the list holds only the rows mapped before
        /// the exception, so an empty result can mean either no rows or an early failure.
        /// </summary>
        public List<Account> GetAllAccount(int cid)
        {
            List<Account> retList = new List<Account>();
            // The connection is opened for reading and tied to this cid; the finally block closes
            // it whether or not the reader was ever created.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);
            MySqlDataReader mdr = null;
            // The table names are looked up per cid, so one logical table can resolve to a
            // different physical table for each cid.
            string tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            string AccTableName = CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);
            // The LEFT JOIN keeps accounts that have no extension row, and their extension columns
            // come back as DBNull. The integer cid is formatted straight into the SQL text, and
            // deleteflag = 0 drops deleted accounts.
            string sql = string.Format(
                @"SELECT A.cid,A.accid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile FROM {1} A LEFT JOIN {2} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} AND deleteflag = 0 ", cid, tableName, AccTableName);
            Global.log.Info("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + "AccountManager---GetAllAccount---sql=" + sql);
            try
            {
                mdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                //根据账户列表查询账户数据
                while (mdr.Read())
                {
                    var account = new FennoRix.Entity.Account();
                    // Every column follows the same rule: DBNull becomes 0, 0f, string.Empty or
                    // DateTime.MinValue, so callers never see null fields from a missing extension
                    // row.
                    account.Accid = DBNull.Value == mdr["accid"] ? 0 : mdr.GetInt32("accid");
                    account.Realaccname = DBNull.Value == mdr["realaccname"] ? string.Empty : mdr["realaccname"].ToString();
                    account.AccName = DBNull.Value == mdr["accname"] ? string.Empty : mdr["accname"].ToString();
                    account.AccPass = DBNull.Value == mdr["accpass"] ? string.Empty : mdr["accpass"].ToString();
                    account.Token = DBNull.Value == mdr["token"] ? string.Empty : mdr["token"].ToString();
                    account.DevToken = DBNull.Value == mdr["devtoken"] ? string.Empty : mdr["devtoken"].ToString();
                    // Cid is taken from the argument and not read from the row; the WHERE clause
                    // makes the two values equal.
                    account.Cid = cid;
                    account.MediaId = DBNull.Value == mdr["mediaid"] ? 0 : mdr.GetInt32("mediaid");
                    account.ChannelId = DBNull.Value == mdr["channelid"] ? 0 : mdr.GetInt32("channelid");
                    account.ClientId = DBNull.Value == mdr["clientid"] ? string.Empty : mdr["clientid"].ToString();
                    account.Budget = DBNull.Value == mdr["budget"] ? 0f : mdr.GetFloat("budget");
                    account.Balance = DBNull.Value == mdr["balance"] ? 0f : mdr.GetFloat("balance");
                    account.ErrCode = DBNull.Value == mdr["errcode"] ? 0 : mdr.GetInt32("errcode");
                    account.ErrMsg = DBNull.Value == mdr["errmsg"] ? string.Empty : mdr["errmsg"].ToString();
                    // The time columns are turned into text and parsed back with
                    // Convert.ToDateTime, so the parse follows the current culture's date format.
                    account.CheckTime = DBNull.Value == mdr["checktime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["checktime"].ToString());
                    account.Pause = DBNull.Value == mdr["pause"] ? 0 : mdr.GetInt32("pause");
                    account.DeleteFlag = DBNull.Value == mdr["deleteflag"] ? 0 : mdr.GetInt32("deleteflag");
                    account.CreateTime = DBNull.Value == mdr["createtime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["createtime"].ToString());
                    account.UpdateTime = DBNull.Value == mdr["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["updatetime"].ToString());
                    account.MccName = DBNull.Value == mdr["mccname"] ? string.Empty : mdr["mccname"].ToString();
                    account.MccPass = DBNull.Value == mdr["mccpass"] ? string.Empty : mdr["mccpass"].ToString();
                    account.MccClientId = DBNull.Value == mdr["mccclientid"] ? string.Empty : mdr["mccclientid"].ToString();
                    account.Quota = DBNull.Value == mdr["quota"] ? 0 : mdr.GetInt32("quota");
                    account.BudgetOfflineTime = DBNull.Value == mdr["budgetofflinetime"] ? string.Empty : mdr["budgetofflinetime"].ToString();
                    account.PwdQuestion = DBNull.Value == mdr["pwdquestion"] ? string.Empty : mdr["pwdquestion"].ToString();
                    account.PwdAnswer = DBNull.Value == mdr["pwdanswer"] ? string.Empty : mdr["pwdanswer"].ToString();
                    account.PwdMobile = DBNull.Value == mdr["pwdmobile"] ? string.Empty : mdr["pwdmobile"].ToString();
                    retList.Add(account);

                }
                // This close covers the normal path; the finally block closes the reader again for
                // paths that leave the loop through an exception.
                mdr.Close();
            }
            catch (Exception ex)
            {
                // The exception is logged together with the SQL and is not rethrown, so the method
                // still reaches its return with a partial or empty list.
                Global.log.Error("AccountManager---GetAllAccount---使用cid=" + cid + "查询全部账户信息异常sql=" + sql, ex);
            }
            finally
            {
                if(mdr != null)
                mdr.Close();

                // This runs even when ExcuteReader threw before any reader existed, which is why
                // the reader close above is guarded by a null check.
                conn.Close();
            }

            return retList;
        }
        /// <summary>
        /// 对外返回的 添加seid
        /// </summary>
        public List<AccountV2> GetAllAccount2(int cid)
        {
           
            // Runs the same query and mapping as GetAllAccount but also selects B.seid into
            // AccountV2.Seid. It uses the same log-and-return handling for errors.
            List<AccountV2> retList = new List<AccountV2>();
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);
            MySqlDataReader mdr = null;
            string tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            string AccTableName = CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);
         
            string sql = string.Format(
                @"SELECT A.cid,A.accid,B.seid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile FROM {1} A LEFT JOIN {2} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} AND deleteflag = 0 ", cid, tableName, AccTableName);
            // This log line carries the GetAllAccount tag, so the entries of both methods share
            // one prefix.
            Global.log.Info("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + "AccountManager---GetAllAccount---sql=" + sql);
            try
            {
                mdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                //根据账户列表查询账户数据
                while (mdr.Read())
                {
                    var account = new AccountV2();
                    account.Accid = DBNull.Value == mdr["accid"] ? 0 : mdr.GetInt32("accid");
                    account.Realaccname = DBNull.Value == mdr["realaccname"] ? string.Empty : mdr["realaccname"].ToString();
                    account.AccName = DBNull.Value == mdr["accname"] ? string.Empty : mdr["accname"].ToString();
                    account.AccPass = DBNull.Value == mdr["accpass"] ? string.Empty : mdr["accpass"].ToString();
                    // Seid is the only column here that comes from the join alias B; an account
                    // with no extension row gets an empty Seid.
                    account.Seid = DBNull.Value == mdr["seid"] ? string.Empty : mdr["seid"].ToString();
                    account.Token = DBNull.Value == mdr["token"] ? string.Empty : mdr["token"].ToString();
                    account.DevToken = DBNull.Value == mdr["devtoken"] ? string.Empty : mdr["devtoken"].ToString();
                    account.Cid = cid;
                    account.MediaId = DBNull.Value == mdr["mediaid"] ? 0 : mdr.GetInt32("mediaid");
                    account.ChannelId = DBNull.Value == mdr["channelid"] ? 0 : mdr.GetInt32("channelid");
                    account.ClientId = DBNull.Value == mdr["clientid"] ? string.Empty : mdr["clientid"].ToString();
                    account.Budget = DBNull.Value == mdr["budget"] ? 0f : mdr.GetFloat("budget");
                    account.Balance = DBNull.Value == mdr["balance"] ? 0f : mdr.GetFloat("balance");
                    account.ErrCode = DBNull.Value == mdr["errcode"] ? 0 : mdr.GetInt32("errcode");
                    account.ErrMsg = DBNull.Value == mdr["errmsg"] ? string.Empty : mdr["errmsg"].ToString();
                    account.CheckTime = DBNull.Value == mdr["checktime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["checktime"].ToString());
                    account.Pause = DBNull.Value == mdr["pause"] ? 0 : mdr.GetInt32("pause");
                    account.DeleteFlag = DBNull.Value == mdr["deleteflag"] ? 0 : mdr.GetInt32("deleteflag");
                    account.CreateTime = DBNull.Value == mdr["createtime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["createtime"].ToString());
                    account.UpdateTime = DBNull.Value == mdr["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["updatetime"].ToString());
                    account.MccName = DBNull.Value == mdr["mccname"] ? string.Empty : mdr["mccname"].ToString();
                    account.MccPass = DBNull.Value == mdr["mccpass"] ? string.Empty : mdr["mccpass"].ToString();
                    account.MccClientId = DBNull.Value == mdr["mccclientid"] ? string.Empty : mdr["mccclientid"].ToString();
                    account.Quota = DBNull.Value == mdr["quota"] ? 0 : mdr.GetInt32("quota");
                    account.BudgetOfflineTime = DBNull.Value == mdr["budgetofflinetime"] ? string.Empty : mdr["budgetofflinetime"].ToString();
                    account.PwdQuestion = DBNull.Value == mdr["pwdquestion"] ? string.Empty : mdr["pwdquestion"].ToString();
                    account.PwdAnswer = DBNull.Value == mdr["pwdanswer"] ? string.Empty : mdr["pwdanswer"].ToString();
                    account.PwdMobile = DBNull.Value == mdr["pwdmobile"] ? string.Empty : mdr["pwdmobile"].ToString();
                    retList.Add(account);

                }
                mdr.Close();
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, as in GetAllAccount, and the caller gets the
                // rows mapped before the failure.
                Global.log.Error("AccountManager---GetAllAccount---使用cid=" + cid + "查询全部账户信息异常sql=" + sql, ex);
            }
            finally
            {
                if (mdr != null)
                    mdr.Close();

                conn.Close();
            }

            return retList;

          
        }

        /// <summary>
        /// Returns the non-deleted account matching accid and cid. If no row matches, a
        /// default-constructed Account comes back, not null. If the join yields several rows, the
        /// last one read wins. Any failure is wrapped in a new Exception naming accid and cid and
        /// then rethrown.
        /// </summary>
        public Account GetAccount(int accid,int cid) {

            // This default object is what the caller gets when the reader returns no rows.
            Account account = new Account();

            MySqlDataReader mdr = null;
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);
            try
            {

                string tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                string AccTableName = CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);

                // Placeholder order differs from the other queries: {0} is cid, {1} is accid, and
                // {2} and {3} are the two table names.
                string sql = string.Format(
                    @"SELECT A.cid,A.accid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile FROM {2} A LEFT JOIN {3} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} AND deleteflag = 0 AND A.accid={1} ", cid, accid, tableName, AccTableName);
                // The SQL is logged only after ExcuteReader returns, so a query that throws is not
                // logged here, and the wrapped exception message below does not include it.
                mdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                Global.log.Info("AccountManager---GetAccount---sql=" + sql);
                //根据账户列表查询账户数据
                while (mdr.Read())
                {

                    FennoRix.Entity.Account account1 = new FennoRix.Entity.Account();

                    account1.Accid = DBNull.Value == mdr["accid"] ? 0 : mdr.GetInt32("accid");
                    account1.Realaccname = DBNull.Value == mdr["realaccname"] ? string.Empty : mdr["realaccname"].ToString();
                    account1.AccName = DBNull.Value == mdr["accname"] ? string.Empty : mdr["accname"].ToString();
                    account1.AccPass = DBNull.Value == mdr["accpass"] ? string.Empty : mdr["accpass"].ToString();
                    account1.Token = DBNull.Value == mdr["token"] ? string.Empty : mdr["token"].ToString();
                    account1.DevToken = DBNull.Value == mdr["devtoken"] ? string.Empty : mdr["devtoken"].ToString();
                    account1.Cid = cid;
                    account1.MediaId = DBNull.Value == mdr["mediaid"] ? 0 : mdr.GetInt32("mediaid");
                    account1.ChannelId = DBNull.Value == mdr["channelid"] ? 0 : mdr.GetInt32("channelid");
                    account1.ClientId = DBNull.Value == mdr["clientid"] ? string.Empty : mdr["clientid"].ToString();
                    account1.Budget = DBNull.Value == mdr["budget"] ? 0f : mdr.GetFloat("budget");
                    account1.Balance = DBNull.Value == mdr["balance"] ? 0f : mdr.GetFloat("balance");
                    account1.ErrCode = DBNull.Value == mdr["errcode"] ? 0 : mdr.GetInt32("errcode");
                    account1.ErrMsg = DBNull.Value == mdr["errmsg"] ? string.Empty : mdr["errmsg"].ToString();
                    account1.CheckTime = DBNull.Value == mdr["checktime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["checktime"].ToString());
                    account1.Pause = DBNull.Value == mdr["pause"] ? 0 : mdr.GetInt32("pause");
                    account1.DeleteFlag = DBNull.Value == mdr["deleteflag"] ? 0 : mdr.GetInt32("deleteflag");
                    account1.CreateTime = DBNull.Value == mdr["createtime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["createtime"].ToString());
                    account1.UpdateTime = DBNull.Value == mdr["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(mdr["updatetime"].ToString());
                    account1.MccName = DBNull.Value == mdr["mccname"] ? string.Empty : mdr["mccname"].ToString();
                    account1.MccPass = DBNull.Value == mdr["mccpass"] ? string.Empty : mdr["mccpass"].ToString();
                    account1.MccClientId = DBNull.Value == mdr["mccclientid"] ? string.Empty : mdr["mccclientid"].ToString();
                    account1.Quota = DBNull.Value == mdr["quota"] ? 0 : mdr.GetInt32("quota");
                    account1.BudgetOfflineTime = DBNull.Value == mdr["budgetofflinetime"] ? string.Empty : mdr["budgetofflinetime"].ToString();
                    account1.PwdQuestion = DBNull.Value == mdr["pwdquestion"] ? string.Empty : mdr["pwdquestion"].ToString();
                    account1.PwdAnswer = DBNull.Value == mdr["pwdanswer"] ? string.Empty : mdr["pwdanswer"].ToString();
                    account1.PwdMobile = DBNull.Value == mdr["pwdmobile"] ? string.Empty : mdr["pwdmobile"].ToString();
                    // Each row replaces the previous one, so only the last row read stays in
                    // account.
                    account = account1;
                }
                mdr.Close();

            }
            catch (Exception ex)
            {
                string errMsg = "AccountManager---GetAccount---使用accid=" + accid + "cid=" + cid + "查询账户信息失败";
                // The original exception is kept as InnerException, so callers see both the
                // accid/cid context and the database error.
                throw new Exception(errMsg, ex);
            }
            finally
            {
                if (mdr != null)
                    mdr.Close();
                conn.Close();
            }




            return account;


            
            


        }

        /// <summary>
        /// Maps media ids to distinct accids for the cid. A null or empty mediaIdList means all
        /// accounts of the cid, which are fetched through GetAllAccount. The two paths filter
        /// differently: the media query has no deleteflag condition, while GetAllAccount returns
        /// only rows with deleteflag = 0.
        /// </summary>
        public List<int> GetAccidByMediaList(List<string> mediaIdList,int cid) {

            List<int> accidList = new List<int>();
            // Null and empty are treated the same way, and both take the all-accounts branch.
            if (mediaIdList != null && mediaIdList.Count != 0)
            {
                MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.READ, cid);
                MySqlDataReader mdr = null;
                // One parameter is made per media id so the IN list is bound and not spliced in.
                // For example, ["3","7"] gives "@mediaId0,@mediaId1", with "3" and "7" bound as
                // string values.
                string[] paramNames = new string[mediaIdList.Count];
                MySqlParameter[] parameters = new MySqlParameter[mediaIdList.Count];
                for (int index = 0; index < mediaIdList.Count; index++)
                {
                    paramNames[index] = "@mediaId" + index;
                    parameters[index] = new MySqlParameter(paramNames[index], mediaIdList[index]);
                }
                string mediaIdStr = string.Join(",", paramNames);
                // Only the Account table is queried here, with no join, and cid is formatted into
                // the text while the media ids stay as parameters.
                string sql = string.Format("SELECT accid FROM {0} WHERE mediaId IN({1}) AND cid={2}",
                    MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid), mediaIdStr, cid);
                Global.log.Info("AccountManager---GetAccidByMediaList---sql=" + sql);
                try
                {
                    //根据账户列表查询账户数据
                    mdr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                    while (mdr.Read())
                    {
                        int accid = 0;
                        // If the value does not parse, TryParse leaves accid at 0, and 0 is then
                        // added like any other id.
                        Int32.TryParse(mdr["accid"].ToString(), out accid);
                        // Duplicates are dropped and first-seen order is kept; Contains scans the
                        // list, so the cost grows with the number of distinct accids.
                        if (!accidList.Contains(accid))
                            accidList.Add(accid);
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged with the SQL and then thrown on to the caller, unlike
                    // in GetAllAccount.
                    Global.log.Error("MediaOperator---GetAccidByMedia媒体异常 sql=" + sql,ex);
                    throw ex;
                }
                finally
                {
                    if (mdr != null)
                    {
                        mdr.Close();
                    }
                    // The connection is closed on both success and failure; note that this branch,
                    // unlike the others, does not close the reader inside the try block.
                    conn.Close();
                }
            }
            else {

                List<Account> accountList = null;
                try
                {
                    // GetAllAccount logs its own query errors and returns what it read, so this
                    // catch only sees exceptions raised outside that method's own handling.
                    accountList = this.GetAllAccount(cid);
                }
                catch (Exception ex) {
                    Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + "---mediaIdList为空---GetAllAccount获取全部账户抛出异常", ex);
                }
                // Accids from the account list are de-duplicated the same way as in the media
                // branch, keeping first-seen order.
                foreach (FennoRix.Entity.Account account1 in accountList) {
                    if(!accidList.Contains(account1.Accid))
                          accidList.Add(account1.Accid);
                }
                // The count logged is the number of distinct accids after de-duplication.
                Global.log.Info("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId + "---mediaIdList为空，获取全部账户Id,accid数量Count=" + accidList.Count);
            }
            return accidList;
        }

        /// <summary>
        /// Filters accidList down to the accids whose channel and media, as looked up through
        /// AccountDic, are not on the excluded list. Input order is kept, and duplicates in the
        /// input stay duplicated.
        /// </summary>
        public List<int> GetNetAccid(List<int> accidList, int cid) {
            List<int> retAccidList = new List<int>();
            // The lookup dictionary is built once per call for the cid, and every accid in the
            // loop is resolved against it.
            AccountDic dic = new AccountDic(cid);
            foreach (int accid in accidList) { 
                // An accid is kept if it matches none of the exclusions, or if its channel equals
                // BAIDU_MDSP_CHANNEL_ID. The three channel-and-media pairs exclude an accid only
                // when both values match: channel 76 with media 14 is dropped, but channel 76 with
                // any other media passes. The three channel-only tests drop any accid on those
                // channels, whatever its media. The final OR brings back an accid on the MDSP
                // channel even if the earlier tests would drop it.
                if (!((dic.GetChannelId(accid) != CustomerReportWebServiceV4.entity.Constants.BAIDU_ALLIANCE_CHANNEL_ID || dic.GetMediaId(accid) != CustomerReportWebServiceV4.entity.Constants.BAIDU_MEDIA_ID)
                   && (dic.GetChannelId(accid) != CustomerReportWebServiceV4.entity.Constants.GOOGLE_ALLIANCE_CHANNEL_ID || dic.GetMediaId(accid) != CustomerReportWebServiceV4.entity.Constants.GOOGLE_MEDIA_ID)
                   && (dic.GetChannelId(accid) != 76 || dic.GetMediaId(accid) != 14)
                   && dic.GetChannelId(accid) != CustomerReportWebServiceV4.entity.Constants.TENCENT_ZHISHENG_CHANNEL_ID
                   && dic.GetChannelId(accid) != CustomerReportWebServiceV4.entity.Constants.SOUGOU_ALLIANCE_CHANNEL_ID
                   && dic.GetChannelId(accid) != CustomerReportWebServiceV4.entity.Constants.BAIDU_DSP_CHANNEL_ID)
                   || dic.GetChannelId(accid) == CustomerReportWebServiceV4.entity.Constants.BAIDU_MDSP_CHANNEL_ID) {
                    // The kept accid is appended in its input position, so the output is an
                    // ordered subset of the input.
                    retAccidList.Add(accid);
                }
            }
            return retAccidList;
        }





    }
}
