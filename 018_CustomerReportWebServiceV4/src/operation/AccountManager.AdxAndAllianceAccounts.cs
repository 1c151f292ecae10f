/*
 * Creates the single default ADX account for a cid, and keeps search-channel accounts and their
 * derived alliance accounts in step when they are deleted, paused or edited. The two ADX insert
 * methods follow the same path. They check the cid's account table for a live ADX row and return
 * an already-exists error if one is found; otherwise they take the highest accid plus one and
 * insert a row built from inline numbers and the parameters from CreateAdxInsertParameters. The
 * delete and update methods look an account up through AccountDic or GetAccount. When the media
 * and channel match one of two search pairs, they derive a companion name by prefixing the search
 * account name, apply the same change to both accounts, and report which side succeeded. Every
 * method reports its outcome through an AccountListResponse status and errors list, while database
 * exceptions in the ADX methods are logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Data.OleDb;
using FennoRix.Util;
using FennoRix.Operation;
using FennoRix.Entity;

using System.Configuration;


using RestSharp;
using CustomerReportWebServiceV4.entity;


using log4net;

using MySql.Data.MySqlClient;

using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    //账户接口实现类
    public partial class AccountManager
    {

        /// <summary>
        /// 添加adx默认账户（同cid下已存在adx账户时不添加）
        /// </summary>
        public AccountListResponse AddAdxDefaultAccount(Account account)
        {
            // The display name is overwritten with a fixed value before anything else, so whatever
            // the caller put in Realaccname is ignored and the fixed value reaches the
            // @realaccname parameter and the returned account.
            account.Realaccname = "AG网盟广告";
            //创建返回的结果实体
            AccountListResponse response = new AccountListResponse();
            // The cid chooses the connection, the table name and the WHERE clause, and the
            // returned account is stamped with this same value after the insert.
            int cid = account.Cid;
            //新添账户id
            int insertAccid = 0;
            MySqlConnection mysqlConn = null;
            //读取数据库结果
            MySqlDataReader reader = null;
            //账户表名
            string tableName = string.Empty;
            //查询账户信息sql
            string selectSql = string.Empty;
            //插入账户信息sql
            string insertSql = string.Empty;
            //是否已经存在该账户标识
            bool isAccountExist = false;
            //第一阶段：在对应的cid中查询adx账户是否存在
            try
            {
                // The connection is chosen per cid, so each cid's accounts are read from and
                // written to the database configured for that cid.
                mysqlConn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);

                Global.log.Info("AddAdxDefaultAccount mysqlConn=" + mysqlConn.Database);

                // The resolved table name stays in tableName and is reused by the insert in phase
                // two, so this lookup must run before the insert text is built.
                tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                // Only rows with deleteflag 0 and both the ADX channel and media ids count, so a
                // deleted ADX account does not block a new one.
                selectSql = string.Format(@"SELECT accid,deleteflag FROM {0} WHERE cid={1} AND deleteflag = 0 
            AND channelid = {2} AND mediaid ={3} ",
                 tableName, cid, Constants.ADX_CHANNEL_ID, Constants.ADX_MEDIA_ID);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---查询默认Adx账户是否存在，sql=" + selectSql);

                // No parameters are passed because every value in selectSql is an integer
                // formatted into the text.
                reader = MySqlHelperBase.ExcuteReader(mysqlConn, CommandType.Text, selectSql, null);

                // One matching row is enough to mark the account as existing; further rows are not
                // read.
                if (reader.Read())
                {
                    isAccountExist = true;
                }
            }
            catch (Exception ex)
            {
                // Because the exception is rethrown below, this filled-in response is never
                // returned; the caller receives the exception, and the finally block still closes
                // the reader and connection.
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                error.errmsg = "DB_SELECT_EXCEPTION";
                response.errors.Add(error);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---查询默认Adx账户是否存在，抛出异常sql=" + selectSql, ex);
                throw ex;
            }
            finally
            {
                //释放资源
                if (reader != null)
                {
                    // The reader is closed before its connection, and each may still be null if
                    // CreateCidConnection or ExcuteReader threw, hence the null checks.
                    reader.Close();
                }
                if (mysqlConn != null)
                {
                    mysqlConn.Close();
                }
            }

            // An existing live ADX account ends the call with FAIL and
            // ADX_DEFAULT_ACCOUNT_ALREADY_EXIST before any accid is taken or any row is written.
            if (isAccountExist)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADX_DEFAULT_ACCOUNT_ALREADY_EXIST;
                error.errmsg = "ADX_DEFAULT_ACCOUNT_ALREADY_EXIST";
                response.errors.Add(error);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时查到已经存在Adx账户");

                return response;
            }

            //第二阶段：添加新账户信息
            //查询新账户的accid
            try
            {
                // The new accid is the cid's current maximum plus one, so a maximum of 57 gives
                // 58, and the insert writes this value explicitly into the accid column.
                insertAccid = GetMaxAccid(cid) + 1;

                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时获取的accid=" + insertAccid);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so control still reaches the insert below
                // with insertAccid at its initial 0.
                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时获取accid抛出异常", ex);
            }
            //执行sql
            try
            {
                //sql拼接
                mysqlConn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);

                string taskSchedWebServiceAddr = System.Configuration.ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();

                // Ids, media and channel constants, budget, balance and pause are formatted
                // straight into the text, while string and nullable fields go through parameters.
                // deleteflag and quota are written as 0, so the new row matches the existence
                // query above on later calls. @createtime fills both createtime and updatetime, so
                // the two columns start equal.
                insertSql = string.Format(@"INSERT INTO {0} (accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,pause,deleteflag,
                createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime)VALUES({1},@accname,@realaccname,@accpass,@token,@devtoken,{2},{3},{4},@clientid,{5},{6},{7},0,@createtime,@createtime,@mccname,@mccpass,@mccclientid,0,@budgetofflinetime)",
                                         tableName, insertAccid, cid, Constants.ADX_MEDIA_ID, Constants.ADX_CHANNEL_ID, account.Budget, account.Balance, account.Pause);
                // The parameter names built here must match the @ placeholders in insertSql; each
                // of the eleven distinct placeholders has one entry.
                MySqlParameter[] insertParams = CreateAdxInsertParameters(account);

                Global.log.Info("AccountManager---AddAdxDefaultAccount---新添默认Adx账户insertSql=" + insertSql);

                // A positive affected-row count counts as success; zero rows without an exception
                // falls to the ADD_ACCOUNT_FAIL branch.
                if (MySqlHelperBase.ExecuteNonQuery(mysqlConn, CommandType.Text, insertSql, insertParams) > 0)
                {
                    //返回数据
                    account.CreateTime = DateTime.Now;//默认返回当前时间
                    // These timestamps come from separate DateTime.Now calls, not from the value
                    // bound to @createtime, so the returned times can differ slightly from the
                    // stored ones.
                    account.UpdateTime = DateTime.Now;//默认返回当前时间
                    account.Cid = cid;
                    // The caller's own Account object receives the new accid and is returned
                    // inside the response list, so the caller sees these changes on its instance
                    // too.
                    account.Accid = insertAccid;
                    response.value = new List<Account> { account }; ;
                    response.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AccountManager---AddAdxDefaultAccount---新添默认Adx账户sql执行成功");

                    // The task is registered only after the row exists; its result is only logged,
                    // and the response stays SUCCESS whether AddTask returns true or false.
                    bool issuccess = AddTask(cid, insertAccid, Constants.ADX_MEDIA_ID, Constants.ADX_CHANNEL_ID);
                    if (issuccess)
                        Global.log.Info("AccountManager---AddAdxDefaultAccount---AddTask Success! cid=" + cid + ",accid=" + insertAccid + ",mediaId=" + Constants.ADX_MEDIA_ID + ",chananelId=" + Constants.ADX_CHANNEL_ID);
                    else
                        Global.log.Info("AccountManager---AddAdxDefaultAccount---AddTask Fail! cid=" + cid + ",accid=" + insertAccid + ",mediaId=" + Constants.ADX_MEDIA_ID + ",chananelId=" + Constants.ADX_CHANNEL_ID);

                }
                else
                {
                    // Zero affected rows gives FAIL with ADD_ACCOUNT_FAIL and a null value list.
                    response.value = null;
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_FAIL;
                    error.errmsg = "ADD_ACCOUNT_FAIL";
                    response.errors.Add(error);
                }

            }
            catch (Exception ex)
            {
                // Insert failures are logged with the full SQL and rethrown, and the finally block
                // closes the second connection either way.
                Global.log.Error("AccountManager---AddAdxDefaultAccount--插入账户抛出异常sql=" + insertSql, ex);
                throw ex;
            }
            finally
            {
                if (mysqlConn != null)
                {
                    mysqlConn.Close();
                }
            }
            // Reached with SUCCESS after an insert, or with FAIL when no row was affected; the
            // already-exists case returned earlier.
            return response;

        }
        /// <summary>
        /// 添加adx默认账户（不发送拉数据task，用于导入的默认账户）
        /// </summary>
        public AccountListResponse AddAdxDefaultAccountWithNoTask(Account account)
        {
            // Runs the same check-then-insert sequence as AddAdxDefaultAccount, with the same SQL,
            // parameters and error codes; the only difference is that no AddTask call follows a
            // successful insert.
            account.Realaccname = "AG网盟广告";
            //创建返回的结果实体
            AccountListResponse response = new AccountListResponse();
            int cid = account.Cid;
            //新添账户id
            int insertAccid = 0;
            MySqlConnection mysqlConn = null;
            //读取数据库结果
            MySqlDataReader reader = null;
            //账户表名
            string tableName = string.Empty;
            //查询账户信息sql
            string selectSql = string.Empty;
            //插入账户信息sql
            string insertSql = string.Empty;
            //是否已经存在该账户标识
            bool isAccountExist = false;
            //第一阶段：在对应的cid中查询adx账户是否存在
            try
            {
                mysqlConn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);
                Global.log.Info("AddAdxDefaultAccount mysqlConn=" + mysqlConn.Database);
                // tableName is resolved here and reused by the insert in phase two, as in the
                // task-sending variant.
                tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                selectSql = string.Format(@"SELECT accid,deleteflag FROM {0} WHERE cid={1} AND deleteflag = 0 
            AND channelid = {2} AND mediaid ={3} ",
                 tableName, cid, Constants.ADX_CHANNEL_ID, Constants.ADX_MEDIA_ID);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---查询默认Adx账户是否存在，sql=" + selectSql);
                reader = MySqlHelperBase.ExcuteReader(mysqlConn, CommandType.Text, selectSql, null);
                if (reader.Read())
                {
                    isAccountExist = true;
                }
            }
            catch (Exception ex)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                error.errmsg = "DB_SELECT_EXCEPTION";
                response.errors.Add(error);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---查询默认Adx账户是否存在，抛出异常sql=" + selectSql, ex);
                throw ex;
            }
            finally
            {
                //释放资源
                if (reader != null)
                {
                    reader.Close();
                }
                if (mysqlConn != null)
                {
                    mysqlConn.Close();
                }
            }

            // Returns before the accid lookup, so no accid is taken and nothing is written.
            if (isAccountExist)
            {
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.ADX_DEFAULT_ACCOUNT_ALREADY_EXIST;
                error.errmsg = "ADX_DEFAULT_ACCOUNT_ALREADY_EXIST";
                response.errors.Add(error);
                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时查到已经存在Adx账户");

                return response;
            }

            //第二阶段：添加新账户信息
            //查询新账户的accid
            try
            {
                // Same maximum-plus-one rule as AddAdxDefaultAccount, and the accid is chosen
                // before the second connection is opened.
                insertAccid = GetMaxAccid(cid) + 1;

                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时获取的accid=" + insertAccid);
            }
            catch (Exception ex)
            {
                Global.log.Info("AccountManager---AddAdxDefaultAccount---添加默认Adx账户时获取accid抛出异常", ex);
            }
            //执行sql
            try
            {
                //sql拼接
                mysqlConn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);

                string taskSchedWebServiceAddr = System.Configuration.ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();

                // Identical insert to the task-sending variant: inline ids and amounts, eleven
                // named parameters, and deleteflag and quota written as 0.
                insertSql = string.Format(@"INSERT INTO {0} (accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,pause,deleteflag,
                createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime)VALUES({1},@accname,@realaccname,@accpass,@token,@devtoken,{2},{3},{4},@clientid,{5},{6},{7},0,@createtime,@createtime,@mccname,@mccpass,@mccclientid,0,@budgetofflinetime)",
                                         tableName, insertAccid, cid, Constants.ADX_MEDIA_ID, Constants.ADX_CHANNEL_ID, account.Budget, account.Balance, account.Pause);
                MySqlParameter[] insertParams = CreateAdxInsertParameters(account);

                Global.log.Info("AccountManager---AddAdxDefaultAccount---新添默认Adx账户insertSql=" + insertSql);

                if (MySqlHelperBase.ExecuteNonQuery(mysqlConn, CommandType.Text, insertSql, insertParams) > 0)
                {
                    //返回数据
                    account.CreateTime = DateTime.Now;//默认返回当前时间
                    account.UpdateTime = DateTime.Now;//默认返回当前时间
                    account.Cid = cid;
                    account.Accid = insertAccid;
                    response.value = new List<Account> { account }; ;
                    // Unlike AddAdxDefaultAccount, success here ends without calling AddTask.
                    response.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AccountManager---AddAdxDefaultAccount---新添默认Adx账户sql执行成功");
                }
                else
                {
                    response.value = null;
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_FAIL;
                    error.errmsg = "ADD_ACCOUNT_FAIL";
                    response.errors.Add(error);
                }

            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---AddAdxDefaultAccount--插入账户抛出异常sql=" + insertSql, ex);
                throw ex;
            }
            finally
            {
                if (mysqlConn != null)
                {
                    mysqlConn.Close();
                }
            }
            return response;

        }

        /// <summary>
        /// 插入adx默认账户时使用的sql参数
        /// </summary>
        private static MySqlParameter[] CreateAdxInsertParameters(Account account)
        {
            // accname is a fixed literal regardless of account.AccName. Each other field is cast
            // to object and replaced by DBNull.Value when null, so a missing value is written as
            // SQL NULL. The creation time is sent as the string from DateTime.Now.ToString(),
            // which follows the current culture's format.
            return new MySqlParameter[]
            {
                new MySqlParameter("@accname", "agalliance"),
                new MySqlParameter("@realaccname", (object)account.Realaccname ?? DBNull.Value),
                new MySqlParameter("@accpass", (object)account.AccPass ?? DBNull.Value),
                new MySqlParameter("@token", (object)account.Token ?? DBNull.Value),
                new MySqlParameter("@devtoken", (object)account.DevToken ?? DBNull.Value),
                new MySqlParameter("@clientid", (object)account.ClientId ?? DBNull.Value),
                new MySqlParameter("@createtime", DateTime.Now.ToString()),
                new MySqlParameter("@mccname", (object)account.MccName ?? DBNull.Value),
                new MySqlParameter("@mccpass", (object)account.MccPass ?? DBNull.Value),
                new MySqlParameter("@mccclientid", (object)account.MccClientId ?? DBNull.Value),
                new MySqlParameter("@budgetofflinetime", (object)account.BudgetOfflineTime ?? DBNull.Value)
            };
        }

        /// <summary>
        /// 删除搜索引擎账户及其对应的信息流账户 (根据账户名称删除)
        /// </summary>
        public AccountListResponse DeleteSearchAndAllianceAccount(string accname, int cid)
        {
            AccountListResponse response = new AccountListResponse();
            int accid = 0;
            AccountDic accountDic = new AccountDic(cid);
            // The name is resolved to an accid through AccountDic, and that accid then supplies
            // the media and channel ids that decide whether a companion account exists.
            accid = accountDic.GetAccountId(accname);
            int mediaid = accountDic.GetMediaId(accid);
            int channelid = accountDic.GetChannelId(accid);
            string allianceAccname = string.Empty;
            // Only the two media/search-channel pairs get a companion name, built as a fixed
            // prefix plus the search name, so a search account abc maps to that prefix followed by
            // abc; any other pair leaves allianceAccname empty.
            if (mediaid == Constants.BAIDU_MEDIA_ID && channelid == Constants.BAIDU_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "百度联盟-" + accname;
            }
            else if (mediaid == Constants.GOOGLE_MEDIA_ID && channelid == Constants.GOOGLE_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "谷歌联盟-" + accname;
            }
            // With no companion only the named account is deleted; a failed delete is logged and
            // sets no status or error here.
            if (string.IsNullOrEmpty(allianceAccname))//不存在对应的信息流
            {
                if (DeleteAccount(accname, cid) > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AccountManager---DeleteSearchAndNetWorkAccount--仅删除搜索引擎账户accname=" + accname);
                }
                else
                {
                    Global.log.Info("AccountManager---DeleteSearchAndNetWorkAccount--未能成功删除搜索引擎账户accname=" + accname);
                }
            }
            else //存在对应的信息流
            {
                // Both deletes run independently, so one failing does not stop the other and
                // neither is undone.
                int isDeleteSearchSucc = DeleteAccount(accname, cid);
                int isDeleteNetWorkSucc = DeleteAccount(allianceAccname, cid);
                if (isDeleteSearchSucc > 0 && isDeleteNetWorkSucc > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    // Each account is read back by name after its delete, so the response carries
                    // what GetAccountByAccname returns for it at that point.
                    response.value.Add(GetAccountByAccname(cid, accname));
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                }
                else if (isDeleteSearchSucc > 0)
                {
                    // The search account was removed but the companion was not, so the result is
                    // FAIL with FAIL_TO_DELETE_ASSOCIATED_ACCOUNT and only the search account is
                    // returned.
                    response.value.Add(GetAccountByAccname(cid, accname));
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_DELETE_ASSOCIATED_ACCOUNT;
                    error.errmsg = "FAIL_TO_DELETE_ASSOCIATED_ACCOUNT";
                    response.errors.Add(error);
                }
                else if (isDeleteNetWorkSucc > 0)
                {
                    // The reverse case: only the companion was deleted, and it is reported with
                    // its own error code.
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT;
                    error.errmsg = "FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT";
                    response.errors.Add(error);
                }
                else
                {
                    // Neither delete affected a row, so the value list stays unchanged and
                    // DELETE_ACCOUNT_FAIL is added.
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_ACCOUNT_FAIL;
                    error.errmsg = "DELETE_ACCOUNT_FAIL";
                    response.errors.Add(error);
                }
            }
            return response;
        }

        /// <summary>
        /// 删除搜索引擎账户及其对应的信息流账户 (根据accid)
        /// </summary>
        public AccountListResponse DeleteSearchAndAllianceAccountByAccid(int cid, int accid)
        {
            AccountListResponse response = new AccountListResponse();
            string accname = string.Empty;
            AccountDic accountDic = new AccountDic(cid);
            // The name is resolved from the accid because the companion account is still found by
            // name.
            accname = accountDic.GetAccountName(accid);
            int mediaid = accountDic.GetMediaId(accid);
            int channelid = accountDic.GetChannelId(accid);
            string allianceAccname = string.Empty;
            // Companion naming follows the same two media/channel pairs as the by-name delete.
            if (mediaid == Constants.BAIDU_MEDIA_ID && channelid == Constants.BAIDU_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "百度联盟-" + accname;
            }
            else if (mediaid == Constants.GOOGLE_MEDIA_ID && channelid == Constants.GOOGLE_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "谷歌联盟-" + accname;
            }
            if (string.IsNullOrEmpty(allianceAccname))//不存在对应的信息流
            {
                if (DeleteAccountByAccid(cid, accid) > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AccountManager---DeleteSearchAndNetWorkAccount--仅删除搜索引擎账户accname=" + accname);
                }
                else
                {
                    Global.log.Info("AccountManager---DeleteSearchAndNetWorkAccount--未能成功删除搜索引擎账户accname=" + accname);
                }
            }
            else //存在对应的信息流
            {
                // The search account is deleted by accid while the companion is deleted by its
                // derived name; the outcome branches below mirror DeleteSearchAndAllianceAccount.
                int isDeleteSearchSucc = DeleteAccountByAccid(cid, accid);
                int isDeleteNetWorkSucc = DeleteAccount(allianceAccname, cid);
                if (isDeleteSearchSucc > 0 && isDeleteNetWorkSucc > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    response.value.Add(GetAccountByAccname(cid, accname));
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                }
                else if (isDeleteSearchSucc > 0)
                {
                    response.value.Add(GetAccountByAccname(cid, accname));
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_DELETE_ASSOCIATED_ACCOUNT;
                    error.errmsg = "FAIL_TO_DELETE_ASSOCIATED_ACCOUNT";
                    response.errors.Add(error);
                }
                else if (isDeleteNetWorkSucc > 0)
                {
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT;
                    error.errmsg = "FAIL_TO_DELETE_ACCOUNT_BUT_SUCCESS_TO_DELETE_ASSOCIATED_ACCOUNT";
                    response.errors.Add(error);
                }
                else
                {
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.DELETE_ACCOUNT_FAIL;
                    error.errmsg = "DELETE_ACCOUNT_FAIL";
                    response.errors.Add(error);
                }
            }
            return response;
        }

        /// <summary>
        /// 修改搜索与信息流联盟账户状态
        /// </summary>
        public AccountListResponse UpdateSearchAndAllianceAccountStatus(string accname, int status, int cid)
        {
            AccountListResponse response = new AccountListResponse();
            int accid = 0;
            string statusStr = string.Empty;
            if (status == Constants.PAUSED_ACCOUNT_STATUS)
            {
                statusStr = "暂停";
            }
            else if (status == Constants.NORMAL_ACCOUNT_STATUS)
            {
                statusStr = "启用";
            }
            AccountDic accountDic = new AccountDic(cid);
            // Same name-to-accid lookup as the delete path; the status value is passed unchanged
            // to UpdateAccountStatus for each account.
            accid = accountDic.GetAccountId(accname);
            int mediaid = accountDic.GetMediaId(accid);
            int channelid = accountDic.GetChannelId(accid);
            string allianceAccname = string.Empty;
            if (mediaid == Constants.BAIDU_MEDIA_ID && channelid == Constants.BAIDU_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "百度联盟-" + accname;
            }
            else if (mediaid == Constants.GOOGLE_MEDIA_ID && channelid == Constants.GOOGLE_SEARCH_CHANNEL_ID)
            {
                allianceAccname = "谷歌联盟-" + accname;
            }
            if (string.IsNullOrEmpty(allianceAccname))//不存在对应的信息流
            {
                // Without a companion only the named account is updated, and a failure is only
                // logged.
                if (UpdateAccountStatus(accname, status, cid) > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    Global.log.Info("AccountManager---UpdateSearchAndAllianceAccountStatus--修改状态的账户accname=" + accname);
                }
                else
                {
                    Global.log.Info("AccountManager---UpdateSearchAndAllianceAccountStatus--未能成功修改状态的账户accname=" + accname);
                }
            }
            else //存在对应的信息流
            {
                int isUpdateSearchAccountSucc = UpdateAccountStatus(accname, status, cid);
                // The companion gets the same status value as the search account, and both updates
                // run even if the first fails.
                int isUpdateNetWorkAccountSucc = UpdateAccountStatus(allianceAccname, status, cid);
                if (isUpdateSearchAccountSucc > 0 && isUpdateNetWorkAccountSucc > 0)
                {
                    response.status = Constants.ResponseStatus.SUCCESS;
                    response.value.Add(GetAccountByAccname(cid, accname));
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                }
                else if (isUpdateSearchAccountSucc > 0)
                {
                    response.value.Add(GetAccountByAccname(cid, accname));
                    // One-sided outcomes here report PARTIAL_FAIL, whereas the delete methods
                    // report FAIL for the same one-sided result.
                    response.status = Constants.ResponseStatus.PARTIAL_FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_ALLIANCE_ACCOUNT_STATUS_FAIL;
                    error.errmsg = "UPDATE_ALLIANCE_ACCOUNT_STATUS_FAIL";
                    response.errors.Add(error);
                }
                else if (isUpdateNetWorkAccountSucc > 0)
                {
                    // Only the companion changed, and UPDATE_SEARCH_ACCOUNT_STATUS_FAIL names the
                    // side that did not.
                    response.value.Add(GetAccountByAccname(cid, allianceAccname));
                    response.status = Constants.ResponseStatus.PARTIAL_FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_SEARCH_ACCOUNT_STATUS_FAIL;
                    error.errmsg = "UPDATE_SEARCH_ACCOUNT_STATUS_FAIL";
                    response.errors.Add(error);
                }
                else
                {
                    // Neither update affected a row.
                    response.status = Constants.ResponseStatus.FAIL;
                    WebServiceError error = new WebServiceError();
                    error.errorCode = Constants.WebServiceErrorCode.UPDATE_SEARCH_AND_ALLIANCE_ACCOUNT_STATUS_FAIL;
                    error.errmsg = "UPDATE_SEARCH_AND_ALLIANCE_ACCOUNT_STATUS_FAIL";
                    response.errors.Add(error);
                }
            }
            return response;
        }

        /// <summary>
        /// 修改搜索与信息流联盟账户（修改账户状态时，会修改与它对应的联盟账户）
        /// </summary>
        public AccountListResponse UpdateSearchAndAllianceAccount(Account account)
        {
            AccountListResponse response = new AccountListResponse();
            string allianceAccname = string.Empty;
            Account accountTmp = null;
            // A positive Accid selects lookup by id; zero or negative falls back to lookup by
            // AccName within the same cid.
            if (account.Accid > 0)
            {
                accountTmp = GetAccount(account.Accid, account.Cid);
            }
            else
            {
                accountTmp = GetAccountByAccname(account.Cid, account.AccName);
            }
            // accountTmp holds the stored state before the update, and both the pause comparison
            // and the media/channel test read it.
            if (accountTmp != null)
            {
                // With Pause unchanged only this account is written and the companion is left
                // alone, even if other fields such as the name change.
                if (accountTmp.Pause == account.Pause)//暂停状态不改变时，仅修改账户
                {
                    if (UpdateAccount(account) == Constants.UPDATE_ACCOUNT_SUCCESS)
                    {
                        response.status = Constants.ResponseStatus.SUCCESS;
                        // The result is re-read by the stored accid and cid, so the response shows
                        // the saved row.
                        response.value.Add(GetAccount(accountTmp.Accid, accountTmp.Cid));
                    }
                    else
                    {
                        response.status = Constants.ResponseStatus.FAIL;
                        WebServiceError error = new WebServiceError();
                        error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_FAIL;
                        error.errmsg = "UPDATE_ACCOUNT_FAIL";
                        response.errors.Add(error);
                    }
                }
                else//暂停状态发生改变时，修改对应关联联盟账户
                {
                    #region
                    // An empty incoming AccName falls back to the stored name, so the companion
                    // name is still derived when the caller sends only an accid and a new Pause.
                    string searchAccname = string.IsNullOrEmpty(account.AccName) ? accountTmp.AccName : account.AccName;
                    if (accountTmp.MediaId == Constants.BAIDU_MEDIA_ID && accountTmp.ChannelId == Constants.BAIDU_SEARCH_CHANNEL_ID)
                    {
                        // The alliance name is built from the incoming AccName when one is given,
                        // so a rename in the same call points it at the new name.
                        allianceAccname = "百度联盟-" + searchAccname;
                    }
                    else if (accountTmp.MediaId == Constants.GOOGLE_MEDIA_ID && accountTmp.ChannelId == Constants.GOOGLE_SEARCH_CHANNEL_ID)
                    {
                        allianceAccname = "谷歌联盟-" + searchAccname;
                    }
                    // The media and channel test uses the stored account, not the incoming one.
                    if (string.IsNullOrEmpty(allianceAccname))//不存在对应的信息流
                    {
                        if (UpdateAccount(account) == Constants.UPDATE_ACCOUNT_SUCCESS)
                        {
                            response.status = Constants.ResponseStatus.SUCCESS;
                            response.value.Add(GetAccount(accountTmp.Accid, accountTmp.Cid));
                        }
                        else
                        {
                            response.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.UPDATE_ACCOUNT_FAIL;
                            error.errmsg = "UPDATE_ACCOUNT_FAIL";
                            response.errors.Add(error);
                        }
                    }
                    else //存在对应的信息流
                    {
                        // The search account gets the full update, while the companion only
                        // receives the new Pause value as its status through UpdateAccountStatus.
                        int isUpdateSearchAccountSucc = UpdateAccount(account);
                        int isUpdateNetWorkAccountSucc = UpdateAccountStatus(allianceAccname, account.Pause, account.Cid);
                        if (isUpdateSearchAccountSucc > 0 && isUpdateNetWorkAccountSucc > 0)
                        {
                            response.status = Constants.ResponseStatus.SUCCESS;
                            // Accounts are re-read by name using searchAccname, so a renamed
                            // account is found under its new name.
                            response.value.Add(GetAccountByAccname(account.Cid, searchAccname));
                            response.value.Add(GetAccountByAccname(account.Cid, allianceAccname));
                        }
                        else if (isUpdateSearchAccountSucc > 0)
                        {
                            response.value.Add(GetAccountByAccname(account.Cid, searchAccname));
                            // One-sided outcomes here are reported as FAIL, with codes naming
                            // which side succeeded.
                            response.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.SUCCESS_TO_UPDATE_ACCOUNT_BUT_FAIL_TO_UPDATE_ASSOCIATED_ACCOUNT;
                            error.errmsg = "SUCCESS_TO_UPDATE_ACCOUNT_BUT_FAIL_TO_UPDATE_ASSOCIATED_ACCOUNT";
                            response.errors.Add(error);
                        }
                        else if (isUpdateNetWorkAccountSucc > 0)
                        {
                            response.value.Add(GetAccountByAccname(account.Cid, allianceAccname));
                            response.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_UPDATE_ACCOUNT_BUT_SUCCESS_TO_UPDATE_ASSOCIATED_ACCOUNT;
                            error.errmsg = "FAIL_TO_UPDATE_ACCOUNT_BUT_SUCCESS_TO_UPDATE_ASSOCIATED_ACCOUNT";
                            response.errors.Add(error);
                        }
                        else
                        {
                            response.status = Constants.ResponseStatus.FAIL;
                            WebServiceError error = new WebServiceError();
                            error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_UPDATE_ACCOUNT_AND_ASSOCIATED_ACCOUNT;
                            error.errmsg = "FAIL_TO_UPDATE_ACCOUNT_AND_ASSOCIATED_ACCOUNT";
                            response.errors.Add(error);
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // Neither the accid nor the name matched a stored account, so nothing is updated.
                response.status = Constants.ResponseStatus.FAIL;
                WebServiceError error = new WebServiceError();
                error.errorCode = Constants.WebServiceErrorCode.FAIL_TO_GET_ACCOUNT_INFO_WITH_THE_ACCID_OR_ACCNAME_INPUT;
                error.errmsg = "FAIL_TO_GET_ACCOUNT_INFO_WITH_THE_ACCID_OR_ACCNAME_INPUT";
                response.errors.Add(error);
            }
            return response;
        }

        /// <summary>
        /// 获取所有channeltype
        /// </summary>
        public List<ChannelType> GetAllChannelType()
        {
            List<ChannelType> channeltypes = null;
            try
            {
                ChannelTypeOperator channelTypeOperator = new ChannelTypeOperator();
                channeltypes = channelTypeOperator.GetAllChannelType();
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace only, and the method then returns
                // null, so callers get null rather than an exception.
                Global.log.Info("ex:" + ex.StackTrace);
            }

            return channeltypes;
        }

    }
}
