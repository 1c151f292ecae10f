/*
 * Creates advertising accounts in a per-cid account table, either reactivating a soft-deleted row
 * that matches on name, media and channel, or inserting a new row whose accid is one above the
 * current maximum. AddAccountV2 and AddBaiduAccount follow the same sequence. First they fill
 * Realaccname from the channel list when it is empty, then look up an existing row on a master
 * connection, and insert only when no row matched. AddAccountV2 also writes AccountExtension rows
 * for some channels and registers a task for each new account. AddBaiduSearchAndNetWorkAccount
 * routes by MediaId and ChannelId to AddBaiduAccount, and adds a second network account after a
 * MediaId 2, ChannelId 4 add succeeds. All SQL goes through CreateAccountCommand, which opens the
 * connection and binds its arguments in order as @p0, @p1 and so on.
 */
using System;
using System.Collections.Generic;
using FennoRix.Entity;
using Newtonsoft.Json.Linq;
using FennoRix.Util;
using FennoRix.Operation;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using MySql.Data.MySqlClient;
using System.Data;
using System.Configuration;

namespace CustomerReportWebServiceV4.operation
{
    public partial class AccountManager
    {

        /// <summary>
        /// 添加搜索引擎+网盟的账户
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public AccountListResponse AddBaiduSearchAndNetWorkAccount(Account account)
        {
            // resp starts as an empty response. It is returned as it stands when MediaId is 1 but
            // ChannelId is not 1, because that combination calls nothing.
            AccountListResponse resp = new AccountListResponse();

            #region 添加百度搜索引擎账户
            //媒体渠道ID 百度=1 渠道ID 搜索=1
            if (account.MediaId == 1)
            {

                if (account.ChannelId == 1)
                {
                    try
                    {
                        Global.log.Info("AccountManager--Search--AddAccountV2--添加搜索引擎账户");

                        // Only this branch fills Realaccname before the call, which makes
                        // AddBaiduAccount skip its channel-list lookup. Other routes leave it for
                        // AddBaiduAccount to resolve.
                        if (string.IsNullOrEmpty(account.Realaccname)) account.Realaccname = account.AccName;
                        resp = AddBaiduAccount(account);
                        // If AddBaiduAccount returns a null value list (no accid could be taken,
                        // or the insert affected no rows), this indexing throws. The catch below
                        // logs it, resp keeps the response AddBaiduAccount returned, and account
                        // stays the caller's object.
                        account = resp.value[0];

                        Global.log.Info("AccountManager--Search--AddAccountV2--添加搜索引擎账户accid=" + account.Accid);
                    }
                    catch (Exception e)
                    {
                        Global.log.Error("AccountManager--Search--AddAccountV2--添加账户抛出异常", e);
                    }
                }
                // The account, updated with its accid where one was set, is written back as the
                // returned value. This is skipped if value is null or empty.
                if (resp.value != null && resp.value.Count > 0) resp.value[0] = account;
            }
            #endregion
            #region  添加谷歌搜索引擎账户以及谷歌网盟账户
            else if (account.MediaId == 2 && account.ChannelId == 4)
            {


                try
                {
                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户");
                    // Unlike the MediaId 1 branch, Realaccname is left as given, so
                    // AddBaiduAccount resolves it from the channel list when it is empty. Because
                    // MediaId is 2, AddBaiduAccount also overwrites DevToken.
                    resp = AddBaiduAccount(account);
                    account = resp.value[0];

                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户accid=" + account.Accid);
                }
                catch (Exception e)
                {
                    Global.log.Error("AccountManager--Search--AddAccountV2--添加谷歌搜索引擎账户抛出异常", e);
                }
                //判断是否添加谷歌搜索引擎账户是否成功-成功添加谷歌网盟账户
                if (resp.status == Constants.ResponseStatus.SUCCESS)
                {
                    // The network account is attempted only after the search add reports SUCCESS.
                    // That includes reactivating a soft-deleted search row, not just a fresh
                    // insert.
                    Global.log.Info("AccountManager--Search--AddAccountV2--添加谷歌默认网盟账户");
                    AccountListResponse respGoogleNetWork = new AccountListResponse();
                    // The network account copies only Cid, MediaId and Pause from the search
                    // account. Budget, balance, client and MCC fields stay at whatever a new
                    // Account holds, and AccName is the search name with a fixed prefix.
                    Account accountGoogleNetWork = new Account();
                    accountGoogleNetWork.Cid = account.Cid;
                    accountGoogleNetWork.MediaId = account.MediaId;
                    accountGoogleNetWork.Pause = account.Pause;
                    accountGoogleNetWork.AccName = "谷歌联盟-" + account.AccName;
                    accountGoogleNetWork.AccPass = "";
                    accountGoogleNetWork.Token = "";
                    //渠道ID为26标示谷歌联盟
                    accountGoogleNetWork.ChannelId = 26;
                    // Setting Realaccname to the unprefixed search name keeps AddBaiduAccount from
                    // replacing it with the prefixed AccName or with the channel's name.
                    accountGoogleNetWork.Realaccname = account.AccName;
                    try
                    {
                         // The outcome of this second add is only logged, and the caller gets back
                         // the search account's response alone. An active network row with the
                         // prefixed name comes back as FAIL with ACCOUNT_ALREADY_EXIST and is
                         // logged like any other failure.
                         respGoogleNetWork = AddBaiduAccount(accountGoogleNetWork);

                    }
                    catch (Exception e)
                    {
                        Global.log.Error("AccountManager--Network--AddAccountV2--添加谷歌默认网盟账户抛出异常", e);
                    }
                    // If the call above threw, respGoogleNetWork is still the empty response
                    // created before it, so this check takes the failure branch.
                    if (respGoogleNetWork.status == Constants.ResponseStatus.SUCCESS)
                    {
                        Global.log.Error("AccountManager---AddAccountV2--添加谷歌默认网盟账户成功");
                    }
                    else
                    {
                        Global.log.Error("AccountManager---AddAccountV2--添加谷歌默认网盟账户失败" + respGoogleNetWork.status);
                    }

                }
                else
                {
                    Global.log.Error("AccountManager---AddAccountV2--添加谷歌搜索引擎账户失败");
                }


                // resp.value may be null after a failed add, so the write is skipped then.
                if (resp.value != null && resp.value.Count > 0) resp.value[0] = account;
            }
            #endregion
            else
            {
                try
                {
                    // Every other MediaId and ChannelId pair goes straight to AddBaiduAccount with
                    // the account as given. The status only selects the log message, and
                    // resp.value is not rewritten.
                    resp = AddBaiduAccount(account);
                }
                catch (Exception e)
                {
                    Global.log.Error("AccountManager--AddAccountV2--添加账户抛出异常", e);
                }
                if (resp.status == Constants.ResponseStatus.SUCCESS)
                {
                    Global.log.Error("Add Account success");
                }
                else
                {
                    Global.log.Error("Add Account fail" + resp.status);
                }
            }
            // This is skipped when resp.value is null or empty, for example when the insert failed or
            // maxAccid stayed -1.
            if (resp.value != null && resp.value.Count > 0) Global.log.Info("account info" + resp.value[0].AccName);
            // Status and errors are those AddBaiduAccount returned for the first account, or those
            // of the initial empty response when the call threw before returning.
            return resp;
        }
        /// <summary>
        /// 创建账户(重构版本，考虑到幂等性)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public AccountListResponse AddAccountV2(Account account)
        {
            //传过来的cid和token都不用检查，MediaAccessTokenValidateFilter已经检查过了
            if (string.IsNullOrEmpty(account.Realaccname))
            {
                // The first channel whose ChannelId matches is used. An unknown ChannelId only
                // logs and leaves Realaccname empty, and the add still goes on. GetAllChannel runs
                // outside any try, so an exception there reaches the caller.
                List<Channel> channelListCatch = new ChannelOperator().GetAllChannel();
                Channel channelCatchTemp = null;
                foreach (Channel c in channelListCatch)
                {
                    if (account.ChannelId == c.ChannelId)
                    {
                        channelCatchTemp = c;
                        break;
                    }
                }
                if (channelCatchTemp == null)
                {
                    Global.log.Info("添加账户，不存在该ChannelId");
                }
                else
                {
                    //如果渠道是搜索或者是网盟，那么账户名==账户的原名
                    if (1 == channelCatchTemp.ChannelTypeId || 3 == channelCatchTemp.ChannelTypeId)
                    {
                        account.Realaccname = account.AccName;
                    }
                    else
                    {
                        account.Realaccname = channelCatchTemp.ChannelName;
                    }
                }
            }
            // Every MediaId 2 account has DevToken overwritten with this fixed value before either
            // the reactivation update or the insert binds it.
            if (2 == account.MediaId)
            {
                account.DevToken = "YOUR_DEVELOPER_TOKEN";
            }
            AccountListResponse resp = new AccountListResponse();

            //先检查账户是否已经存在
            int maxAccid = -1;
            int cid = account.Cid;
            // retAccount is what the lookup branch returns. It is the updated account after a
            // successful reactivation, or a new Account carrying cid, accid and name for an active
            // duplicate.
            Account retAccount = new Account();
            retAccount.Cid = cid;
            AccountDic accDic = new AccountDic(cid);

            var conn = (MySqlConnection)null;
            var reader = (MySqlDataReader)null;
            string tableName = string.Empty;
            try
            {
                // The lookup runs on the same master connection that any reactivation update then
                // writes through.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.Master, cid);
                tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                // Only the account name is bound, as @p0; cid, MediaId and ChannelId are formatted
                // into the SQL text as numbers. Because the match key is cid, name, media and
                // channel together, the same name may already exist under another channel without
                // counting as a match.
                string selectSql = string.Format("SELECT accid,accname,deleteflag FROM {0} WHERE cid={1} AND accname=@p0 AND mediaid={2} AND channelid={3}", tableName, cid
                                               , account.MediaId, account.ChannelId);
                Global.log.Info("AccountManager---AddAccountV2---selectSql=" + selectSql);
                reader = CreateAccountCommand(conn, selectSql, account.AccName).ExecuteReader();
                // Only the first matching row is read. When nothing matches, the reader stays open
                // here and is closed in finally before the insert path runs.
                if (reader.Read())
                {
                    // A NULL accid becomes 0. AccName is replaced by the stored name, so the
                    // response carries the name as the table holds it.
                    account.Accid = (System.DBNull.Value == reader["accid"]) ? 0 : Convert.ToInt32(reader["accid"].ToString());
                    account.AccName = reader["accname"].ToString();
                    int deleteFlag = Convert.ToInt32(reader["deleteflag"].ToString());
                    string updateSql = string.Empty;
                    // The reader is closed before any other command runs on conn, because a
                    // MySqlConnection allows only one open data reader at a time.
                    reader.Close();


                    if (deleteFlag == 1)//如果删除状态为“已删除”，则重启该账户
                    {


                        // {0} to {6} take cid, MediaId, ChannelId, the table name, Budget, Balance
                        // and Pause as text. The @p names map by position to the arguments of the
                        // call below, so @p0 is AccName and @p9 is BudgetOfflineTime, and
                        // reordering either list binds the wrong value. realaccname is not in the
                        // SET list, so a reactivated row keeps its stored value.
                        updateSql = string.Format(@"UPDATE {3} SET accpass=@p1,token=@p2,devtoken=@p3,clientid=@p4,budget={4},balance={5},pause={6},deleteflag=0,
                        updatetime=@p5,mccname=@p6,mccpass=@p7,mccclientid=@p8,budgetofflinetime=@p9 WHERE cid={0} AND accname=@p0 AND mediaid={1} AND channelid={2} "
                                , cid, account.MediaId, account.ChannelId,
                                tableName, account.Budget, account.Balance, account.Pause);
                        Global.log.Info("AccountManager---AddAccountV2---updateSql cid=" + cid + ",accid=" + account.Accid);
                        int result = CreateAccountCommand(conn, updateSql, account.AccName, account.AccPass, account.Token,
                                account.DevToken, account.ClientId, System.DateTime.Now.ToString(),
                                account.MccName, account.MccPass, account.MccClientId, account.BudgetOfflineTime).ExecuteNonQuery();
                        Global.log.Info("AccountManager---AddAccountV2---update Sql 结果result=" + result);
                        // On zero affected rows retAccount becomes a fresh Account, so the
                        // response value then holds an object without the cid set earlier.
                        retAccount = result > 0 ? account : new Account();
                        if (result > 0)
                        {
                            resp.status = Constants.ResponseStatus.SUCCESS;


                            int res = 0;
                            // 添加以下部分代码以处理之前创建账户时没有考虑到备用邮箱和密保问题的AccountExtension表问题，当前创建账户也需要处理
                            string updateExtSql = string.Empty;
                            // Channels 1 and 12 also get the security question, answer and mobile
                            // written to AccountExtension, as an update when cid and accid already
                            // have a row and as an insert otherwise. An exception here is logged
                            // and does not change the SUCCESS status set above.
                            if (account.ChannelId == 1 || account.ChannelId == 12) // 如果是百度搜索引擎账户或者是百度网盟账户
                            {
                                try
                                {
                                    // SELECT * serves only as an existence test. In both branches
                                    // the reader is closed right after Read so the next command
                                    // can use conn.
                                    string selectExtSql = string.Format("SELECT * FROM {0} WHERE cid={1} AND accid={2}", CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid), cid, account.Accid);
                                    reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, selectExtSql, null);
                                    if (reader.Read())
                                    {
                                        reader.Close();
                                        //当前账户已存在与AccountExtension表中，执行更新语句，将邮箱和答案一起更新
                                        updateExtSql = string.Format(@"UPDATE {0} SET pwdquestion=@p0,pwdanswer=@p1,pwdmobile=@p2,updatetime=@p3 WHERE cid={1} AND accid={2} "
                                                    , CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid)
                                                    , cid, account.Accid);
                                        // Here @p0 to @p3 are PwdQuestion, PwdAnswer, PwdMobile
                                        // and the current time as a string.
                                        int extResult = CreateAccountCommand(conn, updateExtSql, account.PwdQuestion, account.PwdAnswer, account.PwdMobile, System.DateTime.Now.ToString()).ExecuteNonQuery();
                                        if (extResult > 0)
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--del--extResult--update--success");
                                        }
                                        else
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--del--extResult--update--fail");
                                        }
                                    }
                                    else
                                    {
                                        reader.Close();
                                        // The insert binds the current time twice, as @p3 for
                                        // createtime and @p4 for updatetime.
                                        updateExtSql = string.Format(@"INSERT INTO {0} (cid,accid,pwdquestion,pwdanswer,pwdmobile,createtime,updatetime)VALUES({1},{2},@p0,@p1,@p2,@p3,@p4)",
                                                        CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid), cid, account.Accid);
                                        int extResult = CreateAccountCommand(conn, updateExtSql,
                                                        account.PwdQuestion, account.PwdAnswer, account.PwdMobile, System.DateTime.Now.ToString(), System.DateTime.Now.ToString()).ExecuteNonQuery();
                                        if (extResult > 0)
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--del--extResult--insert--success");
                                        }
                                        else
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--del--extResult--insert--fail");
                                        }
                                                            
                                    }
                                }
                                catch(Exception e2)
                                {
                                    Global.log.Error("AccountManager---AddAccountV2--AccountExtension--重启的账户任务时，抛出异常", e2);
                                }


                            }


                            try
                            {
                                // UpdateTaskStatus gets status 1 for the reactivated accid. Its
                                // result only selects the log message, and a zero result or an
                                // exception leaves resp at SUCCESS.
                                res = UpdateTaskStatus(cid, account.Accid, 1);
                            }
                            catch (Exception e1)
                            {
                                Global.log.Error(string.Format("AccountManager---AddAccountV2---重启的账户任务时，抛出异常"), e1);
                            }
                            if (res > 0)
                            {
                                Global.log.Info("AccountManager---AddAccountV2---重新启用已经删除的账户，并且重新启用该账户的任务成功");
                            }
                            else
                            {
                                Global.log.Info("AccountManager---AddAccountV2---重新启用已经删除的账户，但重新启用该账户的任务失败");
                            }
                        }
                        else
                        {
                            // resp.value is still set further down, holding the empty Account
                            // produced when the update matched no row.
                            resp.status = Constants.ResponseStatus.FAIL;
                            WebServiceError enableError = new WebServiceError();
                            enableError.errorCode = Constants.WebServiceErrorCode.ENABLE_EXISTING_ACCOUNT_FAIL;
                            enableError.errmsg = "ENABLE_EXISTING_ACCOUNT_FAIL";
                            resp.errors.Add(enableError);
                        }
                    }
                    else if (deleteFlag == 0)//账户状态已经是“在用中”，则返回创建账户重复，创建失败
                    {
                        // An active match is a duplicate: the response is FAIL with
                        // ACCOUNT_ALREADY_EXIST, and value carries the existing accid and stored
                        // name.
                        Global.log.Info("AccountManager---AddAccountV2---delflag=0，RetCode.AlreadyExist");
                        retAccount.Accid = account.Accid;
                        retAccount.AccName = account.AccName;
                        resp.status = Constants.ResponseStatus.FAIL;

                        WebServiceError existError = new WebServiceError();
                        existError.errorCode = Constants.WebServiceErrorCode.ACCOUNT_ALREADY_EXIST;
                        existError.errmsg = "ACCOUNT_ALREADY_EXIST";
                        resp.errors.Add(existError);
                    }
                    // A deleteflag other than 0 or 1 adds no status or error, and the response
                    // value holds a retAccount with only cid set.
                    Global.log.Info("AccountManager---AccountAdd返回值:AccountName=" + retAccount.AccName + "Account.Accid=" + retAccount.Accid);
                    resp.value = new List<Account>() { retAccount };

                    // Returning here still runs finally, which closes the connection. The insert
                    // path below is reached only when no row matched or an exception was caught.
                    return resp;
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookup or reactivation is logged, including one raised
                // after the reactivation update already ran. Control then falls through to the
                // insert path, which takes a new accid.
                Global.log.Error("AccountManager---AccountAdd--查询账户是否存在并或操作已有账户抛出异常", e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            //获取maxAccid，用于生成新的accid
            try
            {
                // If GetMaxAccid throws, maxAccid keeps -1 and the insert block is skipped.
                maxAccid = GetMaxAccid(cid) + 1;
            }
            catch (Exception e)
            {
                Global.log.Error("AccountManager---AccountAdd--GetMaxAccid---添加账户取得accid抛出异常", e);
            }
            //cid查最大accid
            Global.log.Info("AccountManager---AccountAdd---获取accid=" + maxAccid);
            if (maxAccid > 0)
            {

                // accid 1 is never assigned by this method. When GetMaxAccid returns 0, maxAccid
                // is 1 and is raised to 2, while a return of 5 simply gives 6. AddBaiduAccount has
                // no such step.
                if (maxAccid == 1)
                {
                    maxAccid = 2;
                }

                //插入账户表中
                string strInsert = null;
                // A new master connection is opened, because the lookup's connection was closed in
                // finally.
                conn = null;
                try
                {
                    conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.Master, cid);
                     string taskSchedWsHost = ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();
                    // {1} to {8} are maxAccid, cid, MediaId, ChannelId, Budget, Balance, Pause and
                    // a deleteflag of 0. @p6 appears twice, so createtime and updatetime get the
                    // same timestamp string, and quota is fixed at 0.
                    strInsert = string.Format(@"INSERT INTO {0} (accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,pause,deleteflag,
                createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime)VALUES({1},@p0,@p1,@p2,@p3,@p4,{2},{3},{4},@p5,{5},{6},{7},{8},@p6,@p6,@p7,@p8,@p9,0,@p10)",
                       tableName, maxAccid, cid, account.MediaId, account.ChannelId,
                       account.Budget, account.Balance, account.Pause, 0);
                    Global.log.Info("AccountManager---AccountAdd---新添账户cid=" + cid + ",accid=" + maxAccid);

                    // Arguments bind by position: @p0 AccName, @p1 Realaccname, @p2 AccPass, @p3
                    // Token, @p4 DevToken, @p5 ClientId, @p6 the current time, @p7 to @p9 the MCC
                    // fields and @p10 BudgetOfflineTime.
                    int result = CreateAccountCommand(conn, strInsert, account.AccName, account.Realaccname, account.AccPass,
                       account.Token, account.DevToken, account.ClientId, System.DateTime.Now.ToString(),
                       account.MccName, account.MccPass, account.MccClientId, account.BudgetOfflineTime).ExecuteNonQuery();
                    if (result > 0)
                    {
                        string updateExtSql =string.Empty;
                        // Reactivation covers channels 1 and 12, but on insert only channel 1 gets
                        // an AccountExtension row, and it is always an insert because the accid is
                        // new. A failure is logged and leaves the account row in place.
                        if (account.ChannelId == 1) // 如果是百度搜索引擎账户，将验证邮箱和答案与账户所在的base库
                        {
                             try
                                {
                                    updateExtSql = string.Format(@"INSERT INTO {0} (cid,accid,pwdquestion,pwdanswer,pwdmobile,createtime,updatetime)VALUES({1},{2},@p0,@p1,@p2,@p3,@p4)",
                                                        CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid), cid, maxAccid);
                                        int extResult = CreateAccountCommand(conn, updateExtSql,
                                                        account.PwdQuestion, account.PwdAnswer, account.PwdMobile, System.DateTime.Now.ToString(), System.DateTime.Now.ToString()).ExecuteNonQuery();
                                        if (extResult > 0)
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--extResult--insert--success");
                                        }
                                        else
                                        {
                                            Global.log.Info("AccountManager---AddAccountV2--extResult--insert--fail");
                                        }
                                }
                                catch(Exception e2)
                                {
                                    Global.log.Error("AccountManager---AddAccountV2--AccountExtension--重启的账户任务时，抛出异常", e2);
                                }
        
                        }
                        // The returned account is the caller's object, updated in place with cid,
                        // the new accid and local timestamps rather than values read back from the
                        // table.
                        account.CreateTime = System.DateTime.Now;
                        account.UpdateTime = System.DateTime.Now;
                        account.Cid = cid;
                        account.Accid = maxAccid;
                        resp.value = new List<Account>() { account };
                        resp.status = Constants.ResponseStatus.SUCCESS;
                        Global.log.Info("AccountManager---AccountAdd---新添账户sql执行成功");
                        // AddTask runs after status is already SUCCESS. A false result only
                        // changes the log message, and an exception from it is caught below with
                        // resp still at SUCCESS.
                        bool retVal = AddTask(cid, maxAccid, account.MediaId, account.ChannelId);
                        if (retVal == true)
                        {
                            Global.log.Info("AccountManager---AddAccountV2---AddTask Success! cid=" + cid + ",accid=" + maxAccid
                                + ",mediaId=" + account.MediaId + ",chananelId=" + account.ChannelId);
                        }
                        else
                        {
                            Global.log.Info("AccountManager---AddAccountV2---AddTask Fail! cid=" + cid + ",accid=" + maxAccid
                                + ",mediaId=" + account.MediaId + ",chananelId=" + account.ChannelId);
                        }

                    }
                    else
                    {
                        // On a zero-row insert, value is set to null rather than to an empty list.
                        resp.value = null;
                        resp.status = Constants.ResponseStatus.FAIL;
                        WebServiceError addError = new WebServiceError();
                        addError.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_FAIL;
                        addError.errmsg = "ADD_ACCOUNT_FAIL";
                        resp.errors.Add(addError);
                    }
                }
                catch (Exception e)
                {
                    // An exception leaves resp as it stood when it was thrown, so a throw from the
                    // insert itself adds no status or error.
                    Global.log.Error("AccountManager---AccountAdd--插入账户抛出异常", e);
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            // When maxAccid is not positive, resp is returned as constructed, with no status,
            // value or error added by this method.
            return resp;
        }

        /// <summary>
        /// Follows the same lookup, then reactivate or insert sequence as AddAccountV2, with three
        /// differences. It writes no AccountExtension rows, calls no AddTask for a new account, and
        /// has no step that moves accid 1 to 2, so a GetMaxAccid result of 0 gives accid 1.
        /// Response shapes match: value holds one account after a reactivation, a duplicate or a
        /// successful insert, and is null after a zero-row insert.
        /// </summary>
        public AccountListResponse AddBaiduAccount(Account account)
        {
            //传过来的cid和token都不用检查，MediaAccessTokenValidateFilter已经检查过了
            if (string.IsNullOrEmpty(account.Realaccname)) 
            { 
                // An unknown ChannelId only logs and leaves Realaccname empty. An exception from
                // GetAllChannel is not caught here, so it reaches the caller, where
                // AddBaiduSearchAndNetWorkAccount's try blocks log it.
                List<Channel> channelListCatch = new ChannelOperator().GetAllChannel();
                Channel channelCatchTemp = null;
                foreach (Channel c in channelListCatch)
                {
                    if (account.ChannelId == c.ChannelId)
                    {
                        channelCatchTemp = c;
                        break;
                    }
                }
                if (channelCatchTemp == null)
                {
                    Global.log.Info("添加账户，不存在该ChannelId");
                }
                else
                {
                    //如果渠道是搜索或者是网盟，那么账户名==账户的原名
                    if (1 == channelCatchTemp.ChannelTypeId || 3 == channelCatchTemp.ChannelTypeId)
                    {
                        account.Realaccname = account.AccName;
                    }
                    else
                    {
                        account.Realaccname = channelCatchTemp.ChannelName;
                    }
                }
            }
            if (2 == account.MediaId)
            {
                // MediaId 2 covers both accounts that AddBaiduSearchAndNetWorkAccount creates in
                // its second branch, so each gets this DevToken.
                account.DevToken = "YOUR_DEVELOPER_TOKEN";
            }
            AccountListResponse resp = new AccountListResponse();

            //先检查账户是否已经存在
            int maxAccid = -1;
            int cid = account.Cid;
            Account retAccount = new Account();
            retAccount.Cid = cid;
            AccountDic accDic = new AccountDic(cid);

            var conn = (MySqlConnection)null;
            var reader = (MySqlDataReader)null;
            string tableName = string.Empty;
            try
            {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.Master, cid);
                tableName = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                string selectSql = string.Format("SELECT accid,accname,deleteflag FROM {0} WHERE cid={1} AND accname=@p0 AND mediaid={2} AND channelid={3}", tableName, cid
                                               , account.MediaId, account.ChannelId);
                Global.log.Info("AccountManager---AddAccountV2---selectSql=" + selectSql);
                reader = CreateAccountCommand(conn, selectSql, account.AccName).ExecuteReader();
                // A match on cid, name, media and channel decides between reactivation and
                // duplicate. No match falls through to the insert path after finally closes reader
                // and connection.
                if (reader.Read())
                {
                    account.Accid = (System.DBNull.Value == reader["accid"]) ? 0 : Convert.ToInt32(reader["accid"].ToString());
                    account.AccName = reader["accname"].ToString();
                    int deleteFlag = Convert.ToInt32(reader["deleteflag"].ToString());
                    string updateSql = string.Empty;
                    // Closing the reader frees conn for the update below, because only one data
                    // reader may be open on it.
                    reader.Close();


                    if (deleteFlag == 1)//如果删除状态为“已删除”，则重启该账户
                    {


                        // The placeholder order and the @p order must stay aligned with the
                        // argument list below: @p0 AccName through @p9 BudgetOfflineTime.
                        updateSql = string.Format(@"UPDATE {3} SET accpass=@p1,token=@p2,devtoken=@p3,clientid=@p4,budget={4},balance={5},pause={6},deleteflag=0,
                        updatetime=@p5,mccname=@p6,mccpass=@p7,mccclientid=@p8,budgetofflinetime=@p9 WHERE cid={0} AND accname=@p0 AND mediaid={1} AND channelid={2} "
                                , cid, account.MediaId, account.ChannelId,
                                tableName, account.Budget, account.Balance, account.Pause);
                        Global.log.Info("AccountManager---AddAccountV2---updateSql cid=" + cid + ",accid=" + account.Accid);
                        int result = CreateAccountCommand(conn, updateSql, account.AccName, account.AccPass, account.Token,
                                account.DevToken, account.ClientId, System.DateTime.Now.ToString(),
                                account.MccName, account.MccPass, account.MccClientId, account.BudgetOfflineTime).ExecuteNonQuery();
                        Global.log.Info("AccountManager---AddAccountV2---update Sql 结果result=" + result);
                        retAccount = result > 0 ? account : new Account();
                        if (result > 0)
                        {
                            resp.status = Constants.ResponseStatus.SUCCESS;


                            int res = 0;
                            try
                            {
                                // UpdateTaskStatus is passed status 1 for the reactivated accid.
                                // Its outcome only picks the log message, and resp stays SUCCESS
                                // either way.
                                res = UpdateTaskStatus(cid, account.Accid, 1);
                            }
                            catch (Exception e1)
                            {
                                Global.log.Error(string.Format("AccountManager---AddAccountV2---重启的账户任务时，抛出异常"), e1);
                            }
                            if (res > 0)
                            {
                                Global.log.Info("AccountManager---AddAccountV2---重新启用已经删除的账户，并且重新启用该账户的任务成功");
                            }
                            else
                            {
                                Global.log.Info("AccountManager---AddAccountV2---重新启用已经删除的账户，但重新启用该账户的任务失败");
                            }
                        }
                        else
                        {
                            resp.status = Constants.ResponseStatus.FAIL;
                            WebServiceError enableError = new WebServiceError();
                            enableError.errorCode = Constants.WebServiceErrorCode.ENABLE_EXISTING_ACCOUNT_FAIL;
                            enableError.errmsg = "ENABLE_EXISTING_ACCOUNT_FAIL";
                            resp.errors.Add(enableError);
                        }
                    }
                    else if (deleteFlag == 0)//账户状态已经是“在用中”，则返回创建账户重复，创建失败
                    {
                        Global.log.Info("AccountManager---AddAccountV2---delflag=0，RetCode.AlreadyExist");
                        retAccount.Accid = account.Accid;
                        retAccount.AccName = account.AccName;
                        resp.status = Constants.ResponseStatus.FAIL;

                        WebServiceError existError = new WebServiceError();
                        existError.errorCode = Constants.WebServiceErrorCode.ACCOUNT_ALREADY_EXIST;
                        existError.errmsg = "ACCOUNT_ALREADY_EXIST";
                        resp.errors.Add(existError);
                    }
                    Global.log.Info("AccountManager---AccountAdd返回值:AccountName=" + retAccount.AccName + "Account.Accid=" + retAccount.Accid);
                    resp.value = new List<Account>() { retAccount };

                    // The early return skips GetMaxAccid entirely, so a reactivation or duplicate
                    // never consumes a new accid.
                    return resp;
                }
            }
            catch (Exception e)
            {
                // An exception here is logged and the method goes on to insert a new row with a
                // new accid.
                Global.log.Error("AccountManager---AccountAdd--查询账户是否存在并或操作已有账户抛出异常", e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            //获取maxAccid，用于生成新的accid
            try
            {
                // The new accid is one above GetMaxAccid's result. If the call throws, maxAccid
                // stays -1 and nothing is inserted.
                maxAccid = GetMaxAccid(cid) + 1;
            }
            catch (Exception e)
            {
                Global.log.Error("AccountManager---AccountAdd--GetMaxAccid---添加账户取得accid抛出异常", e);
            }
            //cid查最大accid
            Global.log.Info("AccountManager---AccountAdd---获取accid=" + maxAccid);
            // Any positive value is used as the accid, including 1.
            if (maxAccid > 0)
            {

                //插入账户表中
                string strInsert = null;
                conn = null;
                try
                {
                    // The lookup's connection was closed in finally, so a new master connection is
                    // opened for the insert.
                    conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.Master, cid);
                     string taskSchedWsHost = ConfigurationManager.AppSettings["TaskSchedWebServiceAddr"].ToString();
                    // The column list, formatted values and @p0 to @p10 bindings are the same as
                    // the insert in AddAccountV2.
                    strInsert = string.Format(@"INSERT INTO {0} (accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,pause,deleteflag,
                createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime)VALUES({1},@p0,@p1,@p2,@p3,@p4,{2},{3},{4},@p5,{5},{6},{7},{8},@p6,@p6,@p7,@p8,@p9,0,@p10)",
                       tableName, maxAccid, cid, account.MediaId, account.ChannelId,
                       account.Budget, account.Balance, account.Pause, 0);
                    Global.log.Info("AccountManager---AccountAdd---新添账户cid=" + cid + ",accid=" + maxAccid);

                    int result = CreateAccountCommand(conn, strInsert, account.AccName, account.Realaccname, account.AccPass,
                       account.Token, account.DevToken, account.ClientId, System.DateTime.Now.ToString(),
                       account.MccName, account.MccPass, account.MccClientId, account.BudgetOfflineTime).ExecuteNonQuery();
                    if (result > 0)
                    {
                        account.CreateTime = System.DateTime.Now;
                        account.UpdateTime = System.DateTime.Now;
                        account.Cid = cid;
                        account.Accid = maxAccid;
                        // The caller's account object is returned, updated in place with cid, the
                        // new accid and local timestamps. No task is registered for it here.
                        resp.value = new List<Account>() { account };
                        resp.status = Constants.ResponseStatus.SUCCESS;
                        Global.log.Info("AccountManager---AccountAdd---新添账户sql执行成功");
                    }
                    else
                    {
                        // value is null rather than an empty list, which is the case
                        // AddBaiduSearchAndNetWorkAccount's write-back guard skips.
                        resp.value = null;
                        resp.status = Constants.ResponseStatus.FAIL;
                        WebServiceError addError = new WebServiceError();
                        addError.errorCode = Constants.WebServiceErrorCode.ADD_ACCOUNT_FAIL;
                        addError.errmsg = "ADD_ACCOUNT_FAIL";
                        resp.errors.Add(addError);
                    }
                }
                catch (Exception e)
                {
                    Global.log.Error("AccountManager---AccountAdd--插入账户抛出异常", e);
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            return resp;
        }

        private static MySqlCommand CreateAccountCommand(MySqlConnection conn, string sql, params object[] values)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }


    }
}
