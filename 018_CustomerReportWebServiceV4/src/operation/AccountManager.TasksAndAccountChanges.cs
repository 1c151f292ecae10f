/*
 * Queues data-collection tasks for customers (cid) and their accounts through a remote AddTask
 * service, and changes rows in the per-cid Account table: password, token, pause state and a soft
 * delete flag. Each method that calls the AddTask service reads its address from app settings and
 * builds a fresh proxy. It treats a return code above zero as success, and logs and swallows
 * exceptions, so callers see false. AddBaiduSubscribeAccountTask and AddBackCidAndAccidTask chain
 * these calls: the customer-level task must succeed before any account-level task is queued. The
 * update methods return 100 when at least one row changed and -1 otherwise. UpdateAccountStatus
 * and both delete methods then mirror the change onto a separate SOAP task manager through
 * UpdateTaskStatus, catching its exceptions so their own return code stays as the database step
 * set it.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using FennoRix;
using MySql.Data.MySqlClient;
using FennoRix.Entity;
using MySqlPackage = MySQLPackage;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.AddTaskService;

#endregion

namespace CustomerReportWebServiceV4.operation
{
    public partial class AccountManager
    {
        /// <summary>
        /// 添加百度补贴账户 AddAccount
        /// </summary>
        public bool AddBaiduSubscribeAccountTask(int cid, int accid)
        {
            // The result becomes true as soon as AddNewCid succeeds. Every later step only logs
            // its outcome, so true means the customer was registered, not that the account tasks
            // were queued.
            bool status = false;
            // The address is read before the try block and logged together with the start time.
            // The proxy below is built from it and used only for AddNewCid.
            string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
            try
            {
                Global.log.Info("CID:" + cid + "addTaskServiceAddr=" + addTaskServiceAddr + ",AddTaskService.AddTask StartTime:" + System.DateTime.Now);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                int ret = addTask.AddNewCid(cid);
                // A return of zero or less skips every account-level step. Only the failure is
                // logged, and the method returns false.
                if (ret > 0)
                {
                    status = true;
                    FennoRix.Entity.Account item = new FennoRix.Entity.Account();
                    item.Cid = cid;
                    // The Account passed here carries only Cid. The outcome of
                    // AddAdxDefaultAccount is logged, but a failure does not stop the account
                    // tasks that follow.
                    CustomerReportWebServiceV4.entity.AccountListResponse list = AddAdxDefaultAccount(item);
                    if (list.status == Constants.ResponseStatus.SUCCESS)
                    {
                        Global.log.Info("AdxDefaultAccount Success cid=" + cid + ",status=" + ret);
                    }
                    else
                    {
                        Global.log.Error("fail to add AdxDefaultAccount");
                    }

                    FennoRix.Entity.Account acc = new FennoRix.Entity.Account();
                    // The stored account supplies MediaId and ChannelId for AddTask. For a channel
                    // that AddTask short-circuits, breTask is true without any remote call, and
                    // AddBizAppTask still runs.
                    acc = this.GetAccount(accid, cid);
                    bool breTask = AddTask(cid, accid, acc.MediaId, acc.ChannelId);
                    if (breTask)
                    {
                        // AddBizAppTask is reached only when the account task was queued. It runs
                        // on a new AccountManager, so no instance state is shared with this one.
                        bool breAdd = new AccountManager().AddBizAppTask(cid, accid);
                        // 添加任务完成后，将DEFAULT赋值给这个账户的获取数据类型
                        if (breAdd)
                        {
                            Global.log.Info("AddBizAppTask---AddTask Success! cid=" + cid + ",accid=" + accid);
                        }
                        else
                        {
                            Global.log.Info("AddBizAppTask---AddTask Fail! cid=" + cid + ",accid=" + accid);
                        }
                        Global.log.Info("AccountManager---AddAccountV2---AddTask Success! cid=" + cid + ",accid=" + accid + ",mediaId=" + item.MediaId + ",chananelId=" + item.ChannelId);
                    }
                    else
                    {
                        Global.log.Info("AccountManager---AddAccountV2---AddTask Fail! cid=" + cid + ",accid=" + accid + ",mediaId=" + item.MediaId + ",chananelId=" + item.ChannelId);
                    }

                    //创建csv专用账户
                    FennoRix.Entity.Account accConsumeCsv = new FennoRix.Entity.Account();
                    // The CSV account is found by name: a fixed prefix followed by the main
                    // account's name. For an account named "abc", the lookup name is the prefix
                    // plus "abc". Its task is queued whether or not the main account's task
                    // succeeded.
                    string accnameConsumeCsv = "百度联盟-" + acc.AccName;
                    accConsumeCsv = this.GetAccountByAccname(cid, accnameConsumeCsv);
                    // The values from GetAccountByAccname are passed to AddTask unchecked, so its
                    // Accid, MediaId and ChannelId decide what is queued.
                    bool breAccConsumeCsv = AddTask(cid, accConsumeCsv.Accid, accConsumeCsv.MediaId, accConsumeCsv.ChannelId);
                    if (breAccConsumeCsv)
                    {
                        Global.log.Info("AccountManager---AddAccountV2---AddTask Success! cid=" + cid + ",accid=" + accConsumeCsv.Accid + ",mediaId=" + item.MediaId + ",chananelId=" + item.ChannelId);
                    }
                    else
                    {
                        Global.log.Info("AccountManager---AddAccountV2---AddTask Fail! cid=" + cid + ",accid=" + accConsumeCsv.Accid + ",mediaId=" + item.MediaId + ",chananelId=" + item.ChannelId);
                    }
                }
                else
                {
                    Global.log.Info("AddTask.AddNewCid Fail!，cid=" + cid + ",status=" + ret);
                }
                // The end-time log is written only when no exception escaped the steps above,
                // whichever branch ran.
                Global.log.Info("CID:" + cid + ",AddTaskService.AddTask EndTime:" + System.DateTime.Now);
            }
            catch (Exception ex)
            {
                // An exception after AddNewCid succeeded still returns true, because status was
                // already set. Only an exception before that point yields false.
                Global.log.Error("AddBaiduAccountTask", ex);
            }
            return status;
        }

        #region 扩展 AddBizAppTask
        /// <summary>
        /// 扩展 AddBizAppTask 账户专属（全部数据获取功能，包括媒体访问Channel扩展数据）
        /// </summary>
        public bool AddBizAppTask(int cid, int accid)
        {
            // The result stays false unless AddBizApp returns a positive code. Exceptions,
            // including ones from reading the configuration, are logged and turn into false.
            bool status = false;
            try
            {
                string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
                Global.log.Info("addTaskServiceAddr:" + addTaskServiceAddr);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                //对账户添加任务
                int retCode = addTask.AddBizApp(cid, accid);
                // A positive code means the task was accepted. Zero or a negative code is only
                // logged at info level, not as an error.
                if (retCode > 0)
                {
                    status = true;
                    Global.log.Info("addTask.AddBizAppTask Success cid=" + cid + ",accid=" + accid + ",status=" + retCode);
                }
                else
                {
                    Global.log.Info("addTask.AddBizAppTask Fail cid=" + cid + ",accid=" + accid + ",status=" + retCode);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AddTask AddBizAppTask", ex);
            }
            return status;
        }
        #endregion

        #region 扩展 AddBaiduBizAppTask
        /// <summary>
        /// 扩展 AddBaiduBizAppTask 账户专属（全部数据获取功能，包括媒体访问Channel扩展数据）
        /// </summary>
        public bool AddBaiduBizAppTask(int cid, int accid)
        {
            // Same pattern as AddBizAppTask, but the remote call is AddBaiDuBizApp. Success still
            // means only a return code above zero.
            bool status = false;
            try
            {
                string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
                Global.log.Info("addTaskServiceAddr:" + addTaskServiceAddr);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                //对账户添加任务
                int retCode = addTask.AddBaiDuBizApp(cid, accid);
                if (retCode > 0)
                {
                    status = true;
                    Global.log.Info("addTask.AddBaiduBizAppTask Success cid=" + cid + ",accid=" + accid + ",status=" + retCode);
                }
                else
                {
                    Global.log.Info("addTask.AddBaiduBizAppTask Fail cid=" + cid + ",accid=" + accid + ",status=" + retCode);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AddTask AddBaiduBizAppTask", ex);
            }
            return status;
        }
        #endregion
        
        #region 扩充账户完成后增加数据处理
        /// <summary>
        /// 扩充账户完成后增加数据处理
        /// </summary>
        public void AddBackCidAndAccidTask(object obj)
        {
            // The object parameter lets this method serve as a parameterized thread or work-queue
            // callback. obj must be a TaskJobInfo: any other type makes the cast throw, and
            // nothing in this method catches it.
            Global.log.Info("AddBackCidAndAccidTask StartTime:" + System.DateTime.Now);
            TaskJobInfo taskJobInfo = (TaskJobInfo)obj;
            // The customer-level task is queued first. The account task and the daily-report task
            // below run only after it succeeds.
            bool status = new AccountManager().AddCidTask(taskJobInfo.cid);
            if (status)
            {
                Global.log.Info("AddCidTask Success! cid=" + taskJobInfo.cid);
                //初始化账户任务
                bool breAcc = new AccountManager().AddTask(taskJobInfo.cid, taskJobInfo.accid, taskJobInfo.mediaId, taskJobInfo.channelId);
                if (breAcc)
                {
                    Global.log.Info("AddTask Success! cid=" + taskJobInfo.cid + ",accid=" + taskJobInfo.accid);
                }
                else
                {
                    Global.log.Info("AddTask Fail! cid=" + taskJobInfo.cid + ",accid=" + taskJobInfo.accid);
                }
                Global.log.Info("Add360Task Success! cid=" + taskJobInfo.cid);
                //360推广日报
                bool bre = new AccountManager().Add360Task(taskJobInfo.cid, taskJobInfo.accid);
                if (bre)
                {
                    Global.log.Info("is360Task Success! cid=" + taskJobInfo.cid + ",accid=" + taskJobInfo.accid);
                }
                else
                {
                    Global.log.Info("is360Task Fail! cid=" + taskJobInfo.cid + ",accid=" + taskJobInfo.accid);
                }
            }
            else
            {
                Global.log.Info("AddCidTask Fail! cid=" + taskJobInfo.cid);
            }
        }
        #endregion
        
        #region 添加账户任务队列

        /// <summary>
        /// 添加账户任务队列
        /// </summary>
        /// <param name="cid">cid</param>
        /// <returns>是否成功</returns>
        public bool AddCidTask(int cid)
        {
            // Registers the customer with AddNewCid and maps a positive code to true.
            // AddBaiduSubscribeAccountTask makes the same call inline, while
            // AddBackCidAndAccidTask goes through this method.
            bool status = false;
            try
            {
                string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
                Global.log.Info("addTaskServiceAddr:" + addTaskServiceAddr);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                int ret = addTask.AddNewCid(cid);
                if (ret > 0)
                {
                    status = true;
                    Global.log.Info("addTask.AddNewCid Success cid=" + cid + ",status=" + ret);
                }
                else
                {
                    Global.log.Info("addTask.AddNewCid Fail cid=" + cid + ",status=" + ret);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AddTask AddNewAccid", ex);
            }
            return status;
        }
        /// <summary>
        /// 360推广日报
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        public bool Add360Task(int cid, int accid)
        {
            bool status = false;
            try
            {
                string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
                Global.log.Info("addTaskServiceAddr:" + addTaskServiceAddr);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                // The remote call is AddBizAppDailyAssistant. Success is judged only by a return
                // code above zero, like the other task methods.
                int ret = addTask.AddBizAppDailyAssistant(cid, accid);
                if (ret > 0)
                {
                    status = true;
                    Global.log.Info("addTask.Add360Task Success cid=" + cid + ",status=" + ret);
                }
                else
                {
                    Global.log.Info("addTask.Add360Task Fail cid=" + cid + ",status=" + ret);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AddTask Add360Task", ex);
            }
            return status;
        }
        /// <summary>
        /// 入账户任务队列
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="mediaid"></param>
        /// <param name="channelid"></param>
        /// <returns></returns>
        public bool AddTask(int cid, int accid, int mediaid, int channelid)
        {
            //FAQ search 渠道不需要账户初始化
            if (channelid == 85)
            {
                // Returning true here means callers log success and go on to their next steps,
                // even though nothing was queued.
                return true;
            }

            bool status = false;
            try
            {
                string addTaskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["AddTaskServiceAddr"];
                Global.log.Info("addTaskServiceAddr:" + addTaskServiceAddr);
                AddTask addTask = new AddTask(addTaskServiceAddr);
                // All four ids go to AddNewAccid. A positive code is success, and any exception is
                // logged and becomes false.
                int ret = addTask.AddNewAccid(cid, accid, mediaid, channelid);
                if (ret > 0)
                {
                    status = true;
                    Global.log.Info("addTask.AddNewAccid Success cid=" + cid + ",status=" + ret);
                }
                else
                {
                    Global.log.Info("addTask.AddNewAccid Fail cid=" + cid + ",status=" + ret);
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AddTask AddNewAccid", ex);
            }
            return status;
        }
        #endregion

        #region 修改账户状态

        /// <summary>
        /// 同步账户状态
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int UpdateTaskStatus(int cid, int accid, int status)
        {
            // Returns 1 when the task manager reports a positive result and 0 otherwise. Unlike
            // the task methods above, it rethrows exceptions instead of swallowing them.
            int ret = 0;

            // The address is read before the try block. If the setting is absent, ToString throws
            // before anything is logged.
            string taskServiceAddr = System.Configuration.ConfigurationManager.AppSettings["SemTaskManagerServiceAddr"].ToString();
            try
            {
                CustomerReportWebServiceV4.SemTaskManagerService.SemTaskManager semTaskManager = new CustomerReportWebServiceV4.SemTaskManagerService.SemTaskManager(taskServiceAddr);
                // The SOAP header has to be set on the proxy before SetTaskStatusByAccid is
                // called, because the credentials travel with that request.
                semTaskManager.MySoapHeaderValue = new CustomerReportWebServiceV4.SemTaskManagerService.MySoapHeader()
                {
                    Username = "agsem",
                    Password = "<SOAP_PASSWORD>"
                };
                Global.log.Info(string.Format("AccountManager---UpdateTaskStatus---SetTaskStatusByAccid({0}, [{1}], {2})", cid, accid, status));
                // The service takes an array of accids. It is wrapped here so one account is
                // updated at a time.
                int result = semTaskManager.SetTaskStatusByAccid(cid, new int[] { accid }, status);
                Global.log.Info(string.Format("AccountManager---UpdateTaskStatus---SetTaskStatusByAccid({0}, [{1}], {2}), result={3}", cid, accid, status, result));
                // Any positive result is reduced to 1. For example, a result of 3 gives 1 and a
                // result of 0 gives 0.
                ret = (result > 0) ? 1 : 0;
            }
            catch (Exception ex)
            {
                Global.log.Error(string.Format("AccountManager---UpdateTaskStatus---SetTaskStatusByAccid({0}, [{1}], {2}), error={3}", cid, accid, status, ex.Message), ex);
                // The exception is logged and then passed on. Every caller in this file wraps this
                // call in its own try/catch.
                throw ex;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// 添加默认优化组
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="accid"></param>
        public void AddDefaultOpt(int cid, int accid)
        {
            // The table name is resolved per cid, so the insert lands in that customer's
            // OptSetting table.
            string tbOptSetting = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.OptSetting", cid);
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            // The group name is a fixed prefix followed by the accid. For accid 7, the name is the
            // prefix followed by "7".
            string optName = "默认优化组" + accid;
            // Inserts one row with level 1, parameter name 'uname', type 0, st 0 and delflag -1.
            // The creation time comes from DateTime.Now.ToString(), whose format follows the
            // current culture.
            string sql = string.Format("INSERT INTO {0}(cid,uid,lv,paramname,paramvalue,type,st,delflag,createtime)" +
                @"VALUES({1},{2},1,'uname',{3},0,0,-1,{4})",
                tbOptSetting, cid, accid, Utility.SqlFormat(optName), Utility.SqlFormat(DateTime.Now.ToString()));
            Global.log.Info("AccountManager---AddDefaultOpt---sql=" + sql);
            try
            {
                // Failures are logged and swallowed. Because the method returns void, callers
                // cannot tell whether the row was inserted.
                MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---AddDefaultOpt--异常sql=" + sql, ex);
            }
            finally
            {
                // The connection is closed on both success and failure.
                conn.Close();
            }
        }

        /// <summary>
        /// 获取cid下accid最大值
        /// </summary>
        public int GetMaxAccid(int cid)
        {
            // Returns 0 when the customer has no accounts. MAX over no rows yields a single NULL
            // row, which the DBNull check below maps to 0. For accids 3, 5 and 9, the result is 9.
            int accid = 0;
            MySqlConnection conn = null;
            MySqlDataReader reader = null;
            try
            {
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
                string tbAccount = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                string sql = string.Format("SELECT MAX(accid) AS accid FROM {0} WHERE cid={1}", tbAccount, cid);
                Global.log.Info("AccountManager---GetMaxAccid---sql=" + sql);
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                if (reader.Read())
                {
                    accid = (reader["accid"] == DBNull.Value) ? 0 : reader.GetInt32("accid");
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                // Unlike most methods here, database errors reach the caller. The finally block
                // still closes the reader and the connection.
                throw ex;
            }
            finally
            {
                if (reader != null) reader.Close();
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return accid;
        }

        /// <summary>
        /// 获取cid下注册信息
        /// </summary>
        private List<string> GetRegistry(int cid)
        {
            // At most one tag is returned, since only the first row is read. The list is empty
            // when there is no row or the query fails.
            List<string> list = new List<string>();
            // Registry is queried through the named "aguser" connection rather than a per-cid
            // connection.
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateNormalConnection("aguser");
            MySqlDataReader reader = null;
            string sql = string.Format(@"SELECT tag FROM AGUsers.Registry WHERE cid={0}", cid);
            Global.log.Info("AccountManager---GetRegistry---sql=" + sql);
            try
            {
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                if (reader.Read())
                {
                    string tg = reader.GetString("tag");
                    list.Add(tg);
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---GetRegistry---获取registry异常,sql=" + sql, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 更新账户密码
        /// </summary>
        /// <param name="accname">账户名称</param>
        /// <param name="password">新密码</param>
        /// <param name="cid">cid</param>
        /// <returns></returns>
        public int UpdateAccountPassword(string accname, string password, int cid)
        {
            // -1 is returned on failure and when no row matched the name. Every row of this cid
            // whose accname matches is updated.
            int ret = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            // The password and name are bound as parameters, and a null for either is sent as
            // DBNull.
            string sql = string.Format(@"UPDATE {0} SET accpass=@accpass WHERE cid={1} AND accname=@accname", tbAcc, cid);
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@accpass", (object)password ?? DBNull.Value),
                new MySqlParameter("@accname", (object)accname ?? DBNull.Value)
            };

            Global.log.Info("AccountManager---UpdateAccountPassword---sql=" + sql);
            try
            {
                // The affected-row count is reduced to 100 or -1. Callers get no count and no
                // error detail; the exception only goes to the log.
                ret = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---UpdateAccountPassword---sql=" + sql, ex);
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }
        /// <summary>
        /// 更新账户状态
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accname">账户名</param>
        /// <param name="pause">是否暂停</param>
        public int UpdateAccountStatus(string accname, int pause, int cid)
        {
            int ret = -1;
            int accid = 0;
            //通过缓存获取cid下所有账户状态
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            // AccountDic is built from cid, and the lookup below happens before the update is
            // attempted, whatever its outcome.
            AccountDic accountDic = new AccountDic(cid);
            // The accid is looked up from the cached account dictionary before the update; it is
            // what UpdateTaskStatus receives.
            accid = accountDic.GetAccountId(accname);

            Global.log.Info(string.Format("AccountManager---UpdateAccountStatus---更新账户状态找到对应的accname={0}的accid={1}", accname, accid));
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            // The timestamp is formatted from DateTime.Now as yyyy-MM-dd HH:mm:ss
            // format. The pause value is written as given, with no range check.
            string sql = string.Format(@"UPDATE {2} SET pause={0},updatetime='{3}' WHERE cid={1} AND accname=@accname",
                            pause, cid, tbAcc, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@accname", (object)accname ?? DBNull.Value)
            };

            Global.log.Info("AccountManager---UpdateAccountStatus---更新账户状态 sql=" + sql);
            try
            {
                // 100 means at least one row with this name was updated. Only then is the task
                // manager told about the change.
                ret = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---UpdateAccountStatus---sql=" + sql, ex);
            }
            finally
            {
                conn.Close();
            }
            Global.log.Info("AccountManager---UpdateAccountStatus---更新账户状态返回值ret=" + ret);
            if (ret == 100)
            {
                // A pause of 0 sets the account's tasks to status 1. Any other pause value sets
                // them to 0. For example, pause 1 gives 0 and pause 0 gives 1.
                int actionStatus = (pause == 0) ? 1 : 0;
                int taskUpdateResult = 0;
                try
                {
                    // A task-manager exception is logged here, and ret keeps 100, because the
                    // database change already went through.
                    taskUpdateResult = UpdateTaskStatus(cid, accid, actionStatus);
                }
                catch (Exception ex)
                {
                    Global.log.Error(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}时,修改账户任务状态抛出异常", accname, pause), ex);
                }
                // taskUpdateResult stays 0 after an exception, so the failure branch logs in that
                // case as well.
                if (taskUpdateResult > 0)
                {
                    Global.log.Info(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}成功，修改账户任务状态成功", accname, pause));
                }
                else
                {
                    Global.log.Info(string.Format("AccountManager---UpdateAccountStatus---将账户accname={0}状态修改为{1}成功，但修改账户任务状态失败", accname, pause));
                }
            }
            return ret;
        }

        /// <summary>
        /// 更新账户token
        /// </summary>
        /// <param name="accname">账户名称</param>
        /// <param name="token">和百度交互密文</param>
        /// <param name="cid">cid</param>
        public int UpdateAccountToken(string accname, string token, int cid)
        {
            // Same shape as UpdateAccountPassword, but writes the token column. A null token is
            // stored as DBNull.
            int ret = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            string sql = string.Format(@"UPDATE {0} SET token=@token WHERE cid={1} AND accname=@accname", tbAcc, cid);
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@token", (object)token ?? DBNull.Value),
                new MySqlParameter("@accname", (object)accname ?? DBNull.Value)
            };
            Global.log.Info("AccountManager---UpdateAccountToken---sql=" + sql);
            try
            {
                // 100 when at least one row matched cid and accname, -1 otherwise or on error.
                ret = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---UpdateAccountToken---Account Update token sql=" + sql, ex);
            }
            finally
            {
                conn.Close();
            }
            Global.log.Info("AccountManager---UpdateAccountToken---Account Update token ret=" + ret);
            return ret;
        }
        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="accname">账户名称</param>
        /// <param name="cid">cid</param>
        public int DeleteAccount(string accname, int cid)
        {
            // accid keeps -1 unless the update succeeds and the dictionary lookup below runs.
            int retCode = -1;
            int accid = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            // This is a soft delete: the row stays, with deleteflag 1 and a new updatetime.
            // GetAccountM filters on deleteflag=0, so it no longer returns the account.
            string sql = string.Format(@"UPDATE {1} SET deleteflag=1,updatetime='{2}' WHERE cid={0} AND accname=@accname",
                        cid, tbAcc, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@accname", (object)accname ?? DBNull.Value)
            };
            Global.log.Info("AccountManager---DeleteAccount---sql=" + sql);
            try
            {
                retCode = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, parameters) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---DeleteAccount---删除账户抛出异常! sql=" + sql, ex);
            }
            finally
            {
                conn.Close();
            }

            if (retCode == 100)
            {
                // The accid is looked up only after a successful update, because UpdateTaskStatus
                // needs an id and this method receives only the name.
                AccountDic accountDic = new AccountDic(cid);
                accid = accountDic.GetAccountId(accname);
                int taskUpdateResult = 0;
                try
                {
                    // Status -1 is sent to the task manager for the deleted account. Its failure
                    // is logged but leaves retCode at 100.
                    taskUpdateResult = UpdateTaskStatus(cid, accid, -1);
                }
                catch (Exception ex)
                {
                    Global.log.Error(string.Format("AccountManager---DeleteAccount---删除账户修改账户任务状态时，抛出异常"), ex);
                }
                if (taskUpdateResult > 0)
                {
                    Global.log.Info("AccountManager---DeleteAccount---删除账户, 同时暂停账户任务成功");
                }
                else
                {
                    Global.log.Info("AccountManager---DeleteAccount---删除账户成功，但修改账户任务状态失败");
                }
            }
            return retCode;
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">accid</param>
        public int DeleteAccountByAccid(int cid, int accid)
        {
            int retCode = -1;
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(MySQLPackage.ReadFlag.READ, cid);
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            // The row is matched by accid instead of by name, so no parameters are needed and no
            // dictionary lookup follows.
            string sql = string.Format(@"UPDATE {1} SET deleteflag=1,updatetime='{3}' WHERE cid={0} AND accid={2}",
                        cid, tbAcc, accid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Global.log.Info("AccountManager---DeleteAccountByAccid---sql=" + sql);
            try
            {
                // 100 when the row for this cid and accid was flagged, -1 otherwise or on error.
                retCode = MySQLPackage.MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql) > 0 ? 100 : -1;
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---DeleteAccountByAccid---删除账户抛出异常! sql=" + sql, ex);
            }
            finally
            {
                conn.Close();
            }

            if (retCode == 100)
            {
                int taskUpdateResult = 0;
                try
                {
                    // The caller's accid goes straight to the task manager with status -1, as in
                    // DeleteAccount.
                    taskUpdateResult = UpdateTaskStatus(cid, accid, -1);
                }
                catch (Exception ex)
                {
                    Global.log.Error(string.Format("AccountManager---DeleteAccountByAccid---删除账户修改账户任务状态时，抛出异常"), ex);
                }
                if (taskUpdateResult > 0)
                {
                    Global.log.Info("AccountManager---DeleteAccountByAccid---删除账户, 同时暂停账户任务成功");
                }
                else
                {
                    Global.log.Info("AccountManager---DeleteAccountByAccid---删除账户成功，但修改账户任务状态失败");
                }
            }
            return retCode;
        }

        /// <summary>
        /// 获取账户
        /// </summary>
        /// <param name="cid">cid</param>
        /// <param name="accid">accid</param>
        /// <returns>账户实体</returns>
        public FennoRix.Entity.Account GetAccountM(int cid, int accid)
        {
            // If no row is found or reading fails, this empty default Account is returned. The
            // result is never null.
            FennoRix.Entity.Account entity = new FennoRix.Entity.Account();
            MySqlDataReader reader = null;
            // This connection is created from the cid alone, without the read flag the other
            // methods here pass.
            MySqlConnection conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
            string tbAcc = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            string tbExt = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);
            // The LEFT JOIN keeps accounts that have no extension row; columns only that table
            // supplies then come back as NULL. Only accounts with deleteflag=0 are matched.
            string sql = string.Format(@"SELECT A.cid,A.accid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile FROM {2} A LEFT JOIN {3} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} AND A.accid={1} AND deleteflag=0", cid, accid, tbAcc, tbExt);

            Global.log.Info("AccountManager---DeleteAccount---sql1=" + sql);
            try
            {
                reader = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                // Only the first matching row is read.
                if (reader.Read())
                {
                    FennoRix.Entity.Account item = new FennoRix.Entity.Account();
                    item.Accid = reader["accid"] == DBNull.Value ? 0 : reader.GetInt32("accid");
                    item.Realaccname = reader["realaccname"] == DBNull.Value ? string.Empty : reader["realaccname"].ToString();
                    // accname and accpass are read without a DBNull check. A NULL in either
                    // throws, and the catch below leaves the empty default entity as the result.
                    item.AccName = reader.GetString("accname");
                    item.AccPass = reader.GetString("accpass");
                    // DBNull.ToString() returns an empty string, so a NULL token or devtoken
                    // becomes "".
                    item.Token = reader["token"].ToString();
                    item.DevToken = reader["devtoken"].ToString();
                    item.Cid = cid;
                    item.MediaId = reader["mediaid"] == DBNull.Value ? 0 : reader.GetInt32("mediaid");
                    item.ChannelId = reader["channelid"] == DBNull.Value ? 0 : reader.GetInt32("channelid");
                    item.ClientId = reader["clientid"] == DBNull.Value ? string.Empty : reader["clientid"].ToString();
                    item.Budget = reader["budget"] == DBNull.Value ? 0 : reader.GetFloat("budget");
                    item.Balance = reader["balance"] == DBNull.Value ? 0 : reader.GetFloat("balance");
                    item.ErrCode = reader["errcode"] == DBNull.Value ? 0 : reader.GetInt32("errcode");
                    item.ErrMsg = reader["errmsg"] == DBNull.Value ? string.Empty : reader["errmsg"].ToString();
                    // Dates go through a string round trip with Convert.ToDateTime. A NULL maps to
                    // DateTime.MinValue.
                    item.CheckTime = reader["checktime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["checktime"].ToString());
                    item.Pause = reader["pause"] == DBNull.Value ? 0 : reader.GetInt32("pause");
                    item.DeleteFlag = reader["deleteflag"] == DBNull.Value ? 0 : reader.GetInt32("deleteflag");
                    item.CreateTime = reader["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["createtime"].ToString());
                    item.UpdateTime = reader["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["updatetime"].ToString());
                    item.MccName = reader["mccname"].ToString();
                    item.MccPass = reader["mccpass"].ToString();
                    item.MccClientId = reader["mccclientid"].ToString();
                    item.Quota = reader["quota"] == DBNull.Value ? 0 : reader.GetInt32("quota");
                    item.BudgetOfflineTime = reader["budgetofflinetime"] == DBNull.Value ? string.Empty : reader["budgetofflinetime"].ToString();

                    item.PwdQuestion = reader["pwdquestion"] == DBNull.Value ? string.Empty : reader["pwdquestion"].ToString();
                    item.PwdAnswer = reader["pwdanswer"] == DBNull.Value ? string.Empty : reader["pwdanswer"].ToString();
                    item.PwdMobile = reader["pwdmobile"] == DBNull.Value ? string.Empty : reader["pwdmobile"].ToString();
                    // entity is replaced only after every field was read, so a failure part-way
                    // returns the empty default, not a half-filled account.
                    entity = item;
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---GetAccountM---Get account Exception! sql=" + sql, ex);
            }
            finally
            {
                if (reader != null) reader.Close();
                conn.Close();
            }
            // This log line is written whether or not a row was found or an exception occurred.
            Global.log.Info("AccountManager---GetAccountM---Get account");
            return entity;
        }
    }
}
