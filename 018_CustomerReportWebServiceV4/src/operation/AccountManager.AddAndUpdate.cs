/*
 * Reads, inserts and updates customer account rows and their extension rows in MySQL tables whose
 * names CidConfigHelper.GetTableName resolves for each cid, and each operation opens its own
 * connection and closes it in a finally block. The lookups either join the account table with its
 * extension table or list accid values by channel. UpdateAccount writes only the columns whose
 * values are set and then calls UpdateTaskStatus. AddAccount either revives a soft-deleted row
 * with the same name, media and channel, or inserts a new row whose accid is one above
 * GetMaxAccid. AddSearchAndNetWorkAccount wraps AddAccountV2 and, for two media/channel pairs,
 * adds a second account derived from the first. Writes go through TextParameter and
 * ExecuteNonQueryWithParameters.
 */
using System.Collections.Generic;
using System;
using System.Data;
using MySql.Data.MySqlClient;
using FennoRix.Entity;
using FennoRix.Util;
using MySQLPackage;
using log4net;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 账户操作类
    /// </summary>
    public partial class AccountManager
    {
        /// <summary>
        /// 根据accname和cid.取得账户
        /// </summary>
        /// <param name="cid">客户ID</param>
        /// <param name="accname">账户名</param>
        /// <returns>账户对象</returns>
        private Account GetAccountByAccname(int cid, string accname)
        {
            // The method returns this object even when no row matches, so the caller gets a
            // default-constructed Account instead of null and must check its fields to tell the
            // two cases apart.
            Account account = new Account();
            MySqlConnection con = null;
            MySqlDataReader reader = null;
            // Reads from the master only, while GetAccidByChannelList uses SlaveFirst.
            con = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.MasterOnly, cid);
            string accountextensions = CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);
            // The LEFT JOIN keeps accounts that have no extension row; for them pwdquestion,
            // pwdanswer and pwdmobile come back NULL and become empty strings below. Only cid and
            // the table names are formatted into the text, and accname is sent as a parameter.
            string sql = string.Format("SELECT A.cid,A.accid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile FROM {1} A LEFT JOIN {2} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} and accname=@accname", cid, CidConfigHelper.GetTableName("AD_BASE.Account", cid), accountextensions);
            try
            {
                reader = MySqlHelperBase.ExcuteReader(con, CommandType.Text, sql, new MySqlParameter[] { new MySqlParameter("@accname", accname) });
                // Only the first row is read. The match is on cid and accname alone, while
                // AddAccount also keys on mediaid and channelid, so the same name under another
                // media or channel can be a different row and only one of them is returned.
                if (reader.Read())
                {
                    // Every column maps DBNull to 0, an empty string or DateTime.MinValue, so a
                    // NULL column cannot be told apart from a stored value equal to that default.
                    account.Accid = DBNull.Value == reader["accid"] ? 0 : reader.GetInt32("accid");
                    account.Realaccname = DBNull.Value == reader["realaccname"] ? string.Empty : reader["realaccname"].ToString();
                    account.AccName = DBNull.Value == reader["accname"] ? string.Empty : reader["accname"].ToString();
                    account.AccPass = DBNull.Value == reader["accpass"] ? string.Empty : reader["accpass"].ToString();
                    account.Token = DBNull.Value == reader["token"] ? string.Empty : reader["token"].ToString();
                    account.DevToken = DBNull.Value == reader["devtoken"] ? string.Empty : reader["devtoken"].ToString();
                    // Cid is taken from the argument, not from the row.
                    account.Cid = cid;
                    account.MediaId = DBNull.Value == reader["mediaid"] ? 0 : reader.GetInt32("mediaid");
                    account.ChannelId = DBNull.Value == reader["channelid"] ? 0 : reader.GetInt32("channelid");
                    account.ClientId = DBNull.Value == reader["clientid"] ? string.Empty : reader["clientid"].ToString();
                    account.Budget = DBNull.Value == reader["budget"] ? 0 : reader.GetFloat("budget");
                    account.Balance = DBNull.Value == reader["balance"] ? 0 : reader.GetFloat("balance");
                    account.ErrCode = DBNull.Value == reader["errcode"] ? 0 : reader.GetInt32("errcode");
                    account.ErrMsg = DBNull.Value == reader["errmsg"] ? string.Empty : reader["errmsg"].ToString();
                    // Date columns are converted through their string form, so Convert.ToDateTime
                    // parses them with the current culture.
                    account.CheckTime = DBNull.Value == reader["checktime"] ? DateTime.MinValue : Convert.ToDateTime(reader["checktime"].ToString());
                    account.Pause = DBNull.Value == reader["pause"] ? 0 : reader.GetInt32("pause");
                    account.DeleteFlag = DBNull.Value == reader["deleteflag"] ? 0 : reader.GetInt32("deleteflag");
                    account.CreateTime = DBNull.Value == reader["createtime"] ? DateTime.MinValue : Convert.ToDateTime(reader["createtime"].ToString());
                    account.UpdateTime = DBNull.Value == reader["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(reader["updatetime"].ToString());
                    account.MccName = DBNull.Value == reader["mccname"] ? string.Empty : reader["mccname"].ToString();
                    account.MccPass = DBNull.Value == reader["mccpass"] ? string.Empty : reader["mccpass"].ToString();
                    account.MccClientId = DBNull.Value == reader["mccclientid"] ? string.Empty : reader["mccclientid"].ToString();
                    account.Quota = DBNull.Value == reader["quota"] ? 0 : reader.GetInt32("quota");
                    account.BudgetOfflineTime = DBNull.Value == reader["budgetofflinetime"] ? string.Empty : reader["budgetofflinetime"].ToString();
                    account.PwdQuestion = DBNull.Value == reader["pwdquestion"] ? string.Empty : reader["pwdquestion"].ToString();
                    account.PwdAnswer = DBNull.Value == reader["pwdanswer"] ? string.Empty : reader["pwdanswer"].ToString();
                    account.PwdMobile = DBNull.Value == reader["pwdmobile"] ? string.Empty : reader["pwdmobile"].ToString();
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "GetAccountByAccnameGetAccountByAccname账户异常：";
                // The error is logged and then thrown again, so the caller still receives the
                // exception, and the finally block still closes the reader and the connection.
                Global.log.Error(errorMsg, ex);
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                con.Close();
            }
            return account;
        }

        /// <summary>
        /// 根据channelid取得该渠道下的账户ID
        /// </summary>
        /// <param name="channelIdList">渠道ID列表</param>
        /// <param name="cid">客户ID</param>
        /// <returns>该渠道下的账户ID列表</returns>
        public List<int> GetAccidByChannelList(List<string> channelIdList, int cid)
        {
            List<int> accidList = new List<int>();
            // A null list and an empty list behave differently. Null returns the accid of every
            // account of the cid through GetAllAccount. An empty list returns an empty result
            // without querying the database.
            if (channelIdList != null)
            {
                if (channelIdList.Count != 0)
                {
                    // Reads may come from a replica here, unlike the master-only reads elsewhere
                    // in this class.
                    MySqlConnection con = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.SlaveFirst, cid);
                    MySqlDataReader reader = null;
                    List<string> channelIdNames = new List<string>();
                    List<MySqlParameter> channelIdParams = new List<MySqlParameter>();
                    // Builds one named placeholder per channel id, so that no id is spliced into
                    // the SQL text. For example, ["5","7"] produces "@channelid0,@channelid1" with
                    // the values "5" and "7", which are passed as strings.
                    for (int index = 0; index < channelIdList.Count; index++)
                    {
                        channelIdNames.Add("@channelid" + index);
                        channelIdParams.Add(new MySqlParameter("@channelid" + index, channelIdList[index]));
                    }
                    string channelIdParam = string.Join(",", channelIdNames.ToArray());
                    string sql = string.Format("SELECT accid FROM {0} WHERE channelid IN({1}) AND cid={2}", CidConfigHelper.GetTableName("AD_BASE.Account", cid), channelIdParam, cid);
                    // The logged SQL holds placeholders, not the channel values.
                    Global.log.Info("AccountManager---GetAccidByChannelList---sql=" + sql);
                    try
                    {
                        reader = MySqlHelperBase.ExcuteReader(con, CommandType.Text, sql, channelIdParams.ToArray());
                        while (reader.Read())
                        {
                            int accid = 0;
                            // TryParse leaves accid at 0 when the text does not parse, and a NULL
                            // accid turns into an empty string, so either case adds a 0 to the
                            // list instead of throwing.
                            int.TryParse(reader["accid"].ToString(), out accid);
                            accidList.Add(accid);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and thrown again, so a failed query reaches the
                        // caller.
                        Global.log.Error("ChannelOperator---GetAccidByChannelList媒体异常 sql=" + sql, ex);
                        throw ex;
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Close();
                        }
                        con.Close();
                    }
                }
            }
            else
            {
                // Reached only when channelIdList is null.
                List<Account> accountList = GetAllAccount(cid);
                foreach (Account account in accountList)
                {
                    accidList.Add(account.Accid);
                }
            }
            return accidList;
        }

        /// <summary>
        /// 更新账户扩展信息
        /// </summary>
        /// <param name="account">账户</param>
        /// <returns>100：更新成功，其他更新失败</returns>
        public int UpdateAccountExt(Account account)
        {
            // Only a write that affects at least one row sets 100. Every other outcome, including
            // a caught exception, returns -1.
            int result = -1;
            MySqlConnection con = null;
            MySqlDataReader reader = null;
            string sql = string.Empty;
            try
            {
                con = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.MasterOnly, account.Cid);
                // The existence check on (cid, accid) decides between UPDATE and INSERT, so each
                // account keeps at most one extension row through this method.
                string existSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2}", CidConfigHelper.GetTableName("AD_BASE.AccountExtension", account.Cid), account.Cid, account.Accid);
                reader = MySqlHelperBase.ExcuteReader(con, CommandType.Text, existSql);
                if (reader.Read())
                {
                    // The reader has to be closed before another command runs on the same MySQL
                    // connection, because the connector allows only one open reader per
                    // connection.
                    reader.Close();
                    string updateSql = string.Empty;
                    // Only the three password-recovery columns and updatetime change, and
                    // createtime is left as it was.
                    updateSql = string.Format("UPDATE {0} SET pwdquestion=@pwdquestion,pwdanswer=@pwdanswer,pwdmobile=@pwdmobile,updatetime=@updatetime WHERE cid={1} AND accid={2} ",
                        CidConfigHelper.GetTableName("AD_BASE.AccountExtension", account.Cid),
                    account.Cid,
                    account.Accid);

                    // Reuses the already open connection; the helper opens it only if it is
                    // closed.
                    int updateExtResult = ExecuteNonQueryWithParameters(con, updateSql, new MySqlParameter[] {
                        TextParameter("@pwdquestion", account.PwdQuestion),
                        TextParameter("@pwdanswer", account.PwdAnswer),
                        TextParameter("@pwdmobile", account.PwdMobile),
                        TextParameter("@updatetime", DateTime.Now.ToString()) });
                    if (updateExtResult > 0)
                    {
                        result = 100;
                        Global.log.Info("AccountManager---UpdateAccountExt--update--extResult--update--success");
                    }
                    else
                    {
                        Global.log.Info("AccountManager---UpdateAccountExt--update--extResult--update--fail");
                    }
                }
                else
                {
                    reader.Close();
                    string updateSql = string.Empty;
                    // cid and accid are formatted into the VALUES list as integers, and the text
                    // fields go through parameters.
                    updateSql = string.Format("INSERT INTO {0} (cid,accid,pwdquestion,pwdanswer,pwdmobile,createtime,updatetime)VALUES({1},{2},@pwdquestion,@pwdanswer,@pwdmobile,@createtime,@updatetime)",
                        CidConfigHelper.GetTableName("AD_BASE.AccountExtension", account.Cid),
                        account.Cid,
                    account.Accid
               );

                    // A null PwdQuestion, PwdAnswer or PwdMobile is stored as an empty string
                    // because TextParameter replaces null.
                    int insertExtResult = ExecuteNonQueryWithParameters(con, updateSql, new MySqlParameter[] {
                        TextParameter("@pwdquestion", account.PwdQuestion),
                        TextParameter("@pwdanswer", account.PwdAnswer),
                        TextParameter("@pwdmobile", account.PwdMobile),
                        TextParameter("@createtime", DateTime.Now.ToString()),
                        TextParameter("@updatetime", DateTime.Now.ToString()) });
                    if (insertExtResult > 0)
                    {
                        result = 100;
                        Global.log.Info("AccountManager---UpdateAccountExt--insert--extResult--insert--success");
                    }
                    else
                    {

                        Global.log.Info("AccountManager---UpdateAccountExt--insert--extResult--insert--fail");
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not thrown again, so the caller only sees the -1
                // result.
                Global.log.Error(string.Format("AccountManager---UpdateAccountExt--AccountExtension--重启的账户任务时，抛出异常", ex));
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (con != null)
                {
                    con.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="account">账户</param>
        /// <returns>100：更新成功，-1更新失败</returns>
        public int UpdateAccount(Account account)
        {
            int result = -1;
            int cid = account.Cid;
            int accid = account.Accid;
            string accName = account.AccName;
            string accountTable = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            MySqlConnection con = null;
            string sql = string.Empty;
            // Each optional SET clause is empty when its value is unset. Text fields count as
            // unset when null or empty, and Budget, Pause and Balance count as unset at -1. For
            // example, Budget 50 and Pause -1 give ", budget= 50" and no pause clause, so the
            // pause column keeps its stored value.
            string accpassparams = string.IsNullOrEmpty(account.AccPass) ? string.Empty : " ,accpass= @accpass";
            string tokenparams = string.Empty;

            // For ChannelId 12 the token column is always set to NULL, whatever account.Token
            // holds. For other channels it is written only when Token is non-empty.
            if (account.ChannelId != 12)
            {
                tokenparams = string.IsNullOrEmpty(account.Token) ? string.Empty : ", token= @token";

            }
            else
            {
                tokenparams = ", token=null ";
            }
            // Numeric values are formatted straight into the SQL text with their default ToString.
            string budgetparams = account.Budget == -1 ? string.Empty : (", budget= " + account.Budget);
            string pauseparams = account.Pause == -1 ? string.Empty : (" ,pause= " + account.Pause);
            string devtokenparams = string.IsNullOrEmpty(account.DevToken) ? string.Empty : ", devtoken= @devtoken";
            string clientparams = string.IsNullOrEmpty(account.ClientId) ? string.Empty : ", clientid= @clientid";
            string balanceparams = account.Balance == -1 ? string.Empty : (", balance= " + account.Balance);
            string mccnameparams = string.IsNullOrEmpty(account.MccName) ? string.Empty : " ,mccname= @mccname";
            string mccpassparams = string.IsNullOrEmpty(account.MccPass) ? string.Empty : " ,mccpass= @mccpass";
            string budgetofflinetimeparams = string.IsNullOrEmpty(account.BudgetOfflineTime) ? string.Empty : " ,budgetofflinetime= @budgetofflinetime";
            string mccclientidparams = string.IsNullOrEmpty(account.MccClientId) ? string.Empty : " ,mccclientid= @mccclientid";

            // AccountDic fills in the missing half of the account key. A positive accid fetches
            // the name; otherwise the accid is looked up from AccName, and that looked-up id is
            // the one the WHERE clause uses.
            AccountDic accountDic = new AccountDic(cid);
            if (accid > 0)
            {
                accName = accountDic.GetAccountName(accid);
            }
            else
            {
                accName = account.AccName;

                accid = accountDic.GetAccountId(accName);
            }
            // These assignments change the caller's object, and DeleteFlag is not part of the
            // UPDATE below.
            account.UpdateTime = DateTime.Now;
            account.DeleteFlag = -1;
            // Placeholders {0} and {1} are cid and accid, {2} is the table, {3} is the updatetime
            // parameter name, and {4} to {14} are the optional clauses in the order built above.
            // With only AccPass set, Pause 0, the channel not 12 and Token empty, the SET part is
            // "updatetime=@updatetime  ,accpass= @accpass ,pause= 0".
            sql = string.Format("UPDATE {2} SET updatetime={3} {4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14} WHERE cid={0} AND accid={1}", cid, accid, accountTable, "@updatetime", accpassparams, tokenparams, budgetparams, pauseparams, devtokenparams, clientparams, balanceparams, mccnameparams, mccpassparams, budgetofflinetimeparams, mccclientidparams);
            // The conditions below repeat the ones that built the clauses, so every placeholder in
            // the SQL gets exactly one parameter. The ChannelId check is there because the
            // channel-12 clause "token=null" has no placeholder. Change a clause and its parameter
            // together.
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            parameters.Add(TextParameter("@updatetime", account.UpdateTime.ToString()));
            if (!string.IsNullOrEmpty(account.AccPass))
                parameters.Add(TextParameter("@accpass", account.AccPass));
            if (account.ChannelId != 12 && !string.IsNullOrEmpty(account.Token))
                parameters.Add(TextParameter("@token", account.Token));
            if (!string.IsNullOrEmpty(account.DevToken))
                parameters.Add(TextParameter("@devtoken", account.DevToken));
            if (!string.IsNullOrEmpty(account.ClientId))
                parameters.Add(TextParameter("@clientid", account.ClientId));
            if (!string.IsNullOrEmpty(account.MccName))
                parameters.Add(TextParameter("@mccname", account.MccName));
            if (!string.IsNullOrEmpty(account.MccPass))
                parameters.Add(TextParameter("@mccpass", account.MccPass));
            if (!string.IsNullOrEmpty(account.BudgetOfflineTime))
                parameters.Add(TextParameter("@budgetofflinetime", account.BudgetOfflineTime));
            if (!string.IsNullOrEmpty(account.MccClientId))
                parameters.Add(TextParameter("@mccclientid", account.MccClientId));
            int effect = 0;
            try
            {
                con = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.MasterOnly, cid);
                effect = ExecuteNonQueryWithParameters(con, sql, parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, effect stays 0, and the method returns
                // -1.
                Global.log.Error("AccountManager---UpdateAccount---抛出异常! sql=" + sql, ex);
            }
            finally
            {
                con.Close();
            }
            Global.log.Info("AccountManager---UpdateAccount---sql=" + sql);
            // Any affected row counts as success, and only success leads on to the task-status
            // update.
            result = effect > 0 ? 100 : -1;
            if (result == 100)
            {
                // oldstatus is 1 when Pause is 0 and 0 otherwise, which includes Pause -1, the
                // value that leaves the pause column untouched. It is passed with cid and the
                // resolved accid to UpdateTaskStatus.
                int oldstatus = account.Pause == 0 ? 1 : 0;
                int updatetaskNum = 0;
                try
                {
                    // A failure here is logged but does not change the returned 100, because the
                    // account row has already been updated.
                    updatetaskNum = UpdateTaskStatus(cid, accid, oldstatus);
                }
                catch (Exception ex)
                {
                    Global.log.Error(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}时,修改账户任务状态抛出异常", account.AccName, account.Pause), ex);
                }
                // The task update count affects only which message is logged.
                if (updatetaskNum > 0)
                {
                    Global.log.Info(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}时,修改账户任务状态抛出异常", account.AccName, account.Pause));
                }
                else
                {
                    Global.log.Info(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}成功，但修改账户任务状态失败", account.AccName, account.Pause));
                }
            }
            return result;
        }

        /// <summary>
        /// 新增账号
        /// </summary>
        /// <param name="account">账户</param>
        /// <returns>新增账户对象,为空失败；对象.cid=-1 or id=-1异常</returns>
        public Account AddAccount(Account account)
        {
            // Its Cid is set below, and it is returned as is, with no other fields filled, when an
            // active duplicate exists or when the insert fails.
            Account account2Result = new Account();
            // Realaccname defaults to AccName when it is not supplied.
            if (string.IsNullOrEmpty(account.Realaccname))
                account.Realaccname = account.AccName;
            int accid = -1;
            int cid = account.Cid;
            account2Result.Cid = cid;
            AccountDic accountDic = new AccountDic(cid);
            MySqlConnection con = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.MasterOnly, cid);
            string accountTable = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            MySqlDataReader reader = null;
            // The duplicate check keys on cid, accname, mediaid and channelid together.
            string existSql = string.Format("SELECT accid,accname,deleteflag FROM {0} WHERE cid={1} AND accname=@accname AND mediaid={2} AND channelid={3}", accountTable, cid, account.MediaId, account.ChannelId);
            Global.log.Info("AccountManager---AddAccount---selectSql=" + existSql);
            try
            {
                reader = MySqlHelperBase.ExcuteReader(con, CommandType.Text, existSql, new MySqlParameter[] { TextParameter("@accname", account.AccName) });
                // When a matching row exists, the method returns from inside this block and never
                // inserts. A row with deleteflag 1 is revived. Any other deleteflag means an
                // active account already exists, and the method then returns the default result
                // with only Cid set. The finally block still closes the reader and the connection.
                if (reader.Read())
                {
                    // Writes the existing row's accid into the caller's object, so the revived
                    // account keeps its old id.
                    account.Accid = DBNull.Value == reader["accid"] ? 0 : Convert.ToInt32(reader["accid"].ToString());
                    //同一媒体下的相同账户名只能有一个
                    int deleteFlag = Convert.ToInt32(reader["deleteflag"].ToString());
                    reader.Close();
                    string updatesql = string.Empty;
                    if (deleteFlag == 1)
                    {
                        // Reviving overwrites the credentials, budget, balance and pause with the
                        // new values and clears deleteflag. realaccname, quota and createtime keep
                        // their stored values. Budget, balance and pause are formatted inline, and
                        // the text fields go through parameters.
                        updatesql = string.Format("UPDATE {4} SET accpass=@accpass,token=@token,devtoken=@devtoken,clientid=@clientid,budget={5},balance={6},pause={7},deleteflag=0,\r\n                        updatetime=@updatetime,mccname=@mccname,mccpass=@mccpass,mccclientid=@mccclientid,budgetofflinetime=@budgetofflinetime WHERE cid={0} AND accname=@accname AND mediaid={1} AND channelid={2} ", cid, account.MediaId, account.ChannelId, "", accountTable, account.Budget, account.Balance, account.Pause);
                        int effect = ExecuteNonQueryWithParameters(con, updatesql, new MySqlParameter[] {
                            TextParameter("@accname", account.AccName),
                            TextParameter("@accpass", account.AccPass),
                            TextParameter("@token", account.Token),
                            TextParameter("@devtoken", account.DevToken),
                            TextParameter("@clientid", account.ClientId),
                            TextParameter("@updatetime", DateTime.Now.ToString()),
                            TextParameter("@mccname", account.MccName),
                            TextParameter("@mccpass", account.MccPass),
                            TextParameter("@mccclientid", account.MccClientId),
                            TextParameter("@budgetofflinetime", account.BudgetOfflineTime) });
                        // On success the caller's own object is returned, carrying the old accid.
                        // On failure a fresh Account is returned, which, unlike account2Result,
                        // has no Cid set.
                        account2Result = effect > 0 ? account : new Account();
                    }
                    Global.log.Info("AccountManager---AccountAdd返回值:AccountName=" + account2Result.AccName + "Account.Accid=" + account2Result.Accid);
                    return account2Result;
                }
                else
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---AccountAdd--添加账户抛出异常", ex);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                con.Close();
            }
            try
            {
                // The new id is one above the current maximum: for example, a maximum of 41 gives
                // 42. If GetMaxAccid throws, accid stays -1 and the insert below still runs with
                // -1.
                accid = GetMaxAccid(cid) + 1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---AccountAdd--GetMaxAccid---添加账户取得accid抛出异常", ex);
            }
            Global.log.Info("AccountManager---AccountAdd---获取accid=" + accid);
            string sql = null;
            // A second connection is needed because the first one was closed in the finally block
            // above.
            MySqlConnection con2 = ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.MasterOnly, cid);
            try
            {
                // Index {1} is accid, {2} cid, {3} mediaid, {4} channelid, {5} budget, {6}
                // balance, {7} pause and {8} the deleteflag 0. createtime and updatetime both take
                // @createtime, and quota starts at 0.
                sql = string.Format("INSERT INTO {0} (accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,pause,deleteflag,\r\n                createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime)VALUES({1},@accname,@realaccname,@accpass,@token,@devtoken,{2},{3},{4},@clientid,{5},{6},{7},{8},@createtime,@createtime,@mccname,@mccpass,@mccclientid,0,@budgetofflinetime)", accountTable, accid, cid, account.MediaId, account.ChannelId, account.Budget, account.Balance, account.Pause, 0);
                int effect = ExecuteNonQueryWithParameters(con2, sql, new MySqlParameter[] {
                    TextParameter("@accname", account.AccName),
                    TextParameter("@realaccname", account.Realaccname),
                    TextParameter("@accpass", account.AccPass),
                    TextParameter("@token", account.Token),
                    TextParameter("@devtoken", account.DevToken),
                    TextParameter("@clientid", account.ClientId),
                    TextParameter("@createtime", DateTime.Now.ToString()),
                    TextParameter("@mccname", account.MccName),
                    TextParameter("@mccpass", account.MccPass),
                    TextParameter("@mccclientid", account.MccClientId),
                    TextParameter("@budgetofflinetime", account.BudgetOfflineTime) });
                // On success the caller's object is returned with its ids and timestamps set.
                // Otherwise, including after an exception, account2Result still has only Cid set.
                if (effect > 0)
                {
                    account2Result = account;
                    account2Result.CreateTime = DateTime.Now;
                    account2Result.UpdateTime = DateTime.Now;
                    account2Result.Cid = cid;
                    account2Result.Accid = accid;

                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---AccountAdd--插入账户抛出异常sql=" + sql, ex);
            }
            finally
            {
                con2.Close();
            }
            Global.log.Info("AccountManager---AccountAdd--插入账户抛出异常sql=");
            return account2Result;
        }

        /// <summary>
        /// Returns the response from AddAccountV2. When AddAccountV2 throws, the exception is
        /// logged and the new AccountListResponse created here is returned instead, and its status
        /// then decides what happens next.
        /// </summary>
        public AccountListResponse AddSearchAndNetWorkAccount(Account account)
        {
            AccountListResponse accountResponse = new AccountListResponse();
            // Media 1 with channel 1, and media 2 with channel 4, also get a companion network
            // account. Media 1 on any other channel adds nothing, and value[0] is then left alone
            // below.
            if (account.MediaId == 1)
            {
                if (account.ChannelId == 1)
                {
                    //如果是搜索媒体
                    try
                    {
                        Global.log.Info("AccountManager--Search--AddAccountV2--添加搜索引擎账户");                        
                        // Realaccname defaults to AccName before the add, as AddAccount also does.
                        if(String.IsNullOrEmpty(account.Realaccname)) account.Realaccname = account.AccName;
                        accountResponse = AddAccountV2(account);
                        // If value is null or empty, this throws inside the try, and the catch
                        // only logs it; accountResponse has already been assigned, so its status
                        // check below still works.
                        account = accountResponse.value[0];
                        Global.log.Info("AccountManager--Search--AddAccountV2--添加搜索引擎账户accid=" + account.Accid);
                    }
                    catch (Exception ex)
                    {
                        Global.log.Error("AccountManager--Search--AddAccountV2--添加账户抛出异常", ex);
                    }
                    if (accountResponse.status == Constants.ResponseStatus.SUCCESS)
                    {
                        Global.log.Info("AccountManager--Search--AddAccountV2--添加网盟账户");
                        // The companion account is created only after the main add has succeeded,
                        // and its own failure is logged but does not change the returned response.
                        AccountListResponse networkAccountResponse = new AccountListResponse();
                        Account networkAccount = new Account();
                        networkAccount.Cid = account.Cid;
                        networkAccount.MediaId = account.MediaId;
                        networkAccount.Pause = account.Pause;
                        // The companion copies Cid, MediaId and Pause from the stored main
                        // account. Its name is a fixed prefix plus the main name, its Realaccname
                        // is the main name, its password and token are empty, and its channel is
                        // 3. Other fields keep the defaults of a new Account.
                        networkAccount.AccName = "百度联盟-" + account.AccName;
                        networkAccount.AccPass = "";
                        networkAccount.Token = "";
                        networkAccount.ChannelId = 3;
                        networkAccount.Realaccname = account.AccName;
                        try
                        {
                            networkAccountResponse = AddAccountV2(networkAccount);
                        }
                        catch (Exception ex)
                        {
                            Global.log.Error("AccountManager--Network--AddAccountV2--添加账户抛出异常", ex);
                        }
                        if (networkAccountResponse.status == Constants.ResponseStatus.SUCCESS)
                        {
                            Global.log.Error("Add Network Account success");
                        }
                        else
                        {
                            Global.log.Error("Add Network Account fail" + networkAccountResponse.status);
                        }
                    }
                    else
                    {
                        Global.log.Error("Add Account fail" + accountResponse.status);
                    }
                }

                // The caller gets the main account back in value[0], whether the companion
                // account was added or not. This is skipped if value is null or empty.
                if (accountResponse.value != null && accountResponse.value.Count > 0) accountResponse.value[0] = account;
            }
            else if (account.MediaId == 2 && account.ChannelId == 4)
            {
                //此处为增加谷歌关联账户
                try
                {
                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户");
                    accountResponse = AddAccountV2(account);
                    // The same access pattern as in the first branch: an empty or null value is
                    // caught and logged, and the status check still uses the response.
                    account = accountResponse.value[0];
                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户accid=" + account.Accid);
                }
                catch (Exception ex)
                {
                    Global.log.Error("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户抛出异常", ex);
                }
                if (accountResponse.status == Constants.ResponseStatus.SUCCESS)
                {
                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌默认网盟账户");
                    AccountListResponse networkAccountResponse = new AccountListResponse();
                    // This companion is built the same way as in the first branch, but with a
                    // different fixed name prefix and channel 26.
                    Account networkAccount = new Account();
                    networkAccount.Cid = account.Cid;
                    networkAccount.MediaId = account.MediaId;
                    networkAccount.Pause = account.Pause;
                    networkAccount.AccName = "谷歌联盟-" + account.AccName;
                    networkAccount.AccPass = "";
                    networkAccount.Token = "";
                    networkAccount.ChannelId = 26;
                    networkAccount.Realaccname = account.AccName;
                    try
                    {
                        networkAccountResponse = AddAccountV2(networkAccount);
                    }
                    catch (Exception ex)
                    {
                        Global.log.Error("AccountManager--Network--AddAccountV2--添加谷歌默认网盟账户抛出异常", ex);
                    }
                    if (networkAccountResponse.status == Constants.ResponseStatus.SUCCESS)
                    {
                        Global.log.Error("AccountManager---AddAccountV2--添加谷歌默认网盟账户成功");
                    }
                    else
                    {
                        Global.log.Error("AccountManager---AddAccountV2--添加谷歌默认网盟账户失败" + networkAccountResponse.status);
                    }
                }
                else
                {
                    Global.log.Error("AccountManager---AddAccountV2--添加谷歌搜索引擎账户失败");
                }

                if (accountResponse.value != null && accountResponse.value.Count > 0) accountResponse.value[0] = account;
            }
            else
            {
                try
                {
                    // Every other media and channel pair gets a single account with no companion.
                    accountResponse = AddAccountV2(account);
                }
                catch (Exception ex)
                {
                    Global.log.Error("AccountManager--AddAccountV2--添加账户抛出异常", ex);
                }
                if (accountResponse.status == Constants.ResponseStatus.SUCCESS)
                {
                    Global.log.Error("Add Account success");
                }
                else
                {
                    Global.log.Error("Add Account fail" + accountResponse.status);
                }
            }
            // This is skipped when value is null or empty, for example after a caught exception.
            if (accountResponse.value != null && accountResponse.value.Count > 0) Global.log.Info("account info" + accountResponse.value[0].AccName);
            return accountResponse;
        }

        /// <summary>
        /// A null value becomes an empty string, so optional text fields are stored as empty
        /// strings instead of NULL.
        /// </summary>
        private static MySqlParameter TextParameter(string name, string value)
        {
            return new MySqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Opens the connection only when it is not already open and never closes it, so the caller
        /// keeps ownership and closes it in its own finally block. The command is disposed after it
        /// runs, and the method returns the affected row count.
        /// </summary>
        private static int ExecuteNonQueryWithParameters(MySqlConnection con, string sql, MySqlParameter[] parameters)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            using (MySqlCommand command = new MySqlCommand(sql, con))
            {
                command.Parameters.AddRange(parameters);
                return command.ExecuteNonQuery();
            }
        }
    }
}
