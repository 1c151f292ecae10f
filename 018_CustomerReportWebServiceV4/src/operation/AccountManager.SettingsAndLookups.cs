/*
 * Reads account rows, per-customer settings and daily keyword totals from MySQL, fetches and
 * stores a Google login token, and checks Baidu account credentials. Each database method opens
 * its own connection from ConnectionFactory, builds SQL text by string formatting, maps rows into
 * entity objects and closes the reader and connection in finally. Errors are logged and swallowed,
 * so callers get an empty or partly filled result, never an exception. UpdateMccGoogleToken
 * depends on GetGoogleToken, which calls GetAccount. Both ValidateAccount overloads pass the
 * caller's token through DesEncode, whose DES key and IV come from MD5Encode over a month stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Data;
using MySql.Data.MySqlClient;

using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;

using MySQLPackage;

using SEAPICommons.common;
using SEAPICommons.API.baiduV4;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 账户相关操作类
    /// </summary>
    public partial class AccountManager
    {

        /// <summary>
        /// 根据cid获取对应客户所有账户信息
        /// </summary>
        /// <param name="cid">cid</param>
        /// <returns>Account列表</returns>
        public List<Account> GetAllAccountM(int cid)
        {
            // Filled row by row; if the read throws partway, the accounts already added are still
            // returned.
            List<Account> list = new List<Account>();
            string sqlStr = string.Empty;
            MySqlDataReader reader = null;
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);

            // Both table names are resolved for this cid rather than hard-coded, so the query
            // reads whichever physical tables the cid maps to.
            string tableA = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
            string tableB = CidConfigHelper.GetTableName("AD_BASE.AccountExtension", cid);
            // LEFT JOIN keeps accounts that have no extension row; their mcc, quota and
            // password-recovery columns come back as DBNull and are mapped to empty strings or 0
            // below. Only rows with deleteflag=0 are selected.
            sqlStr = string.Format("SELECT A.cid,A.accid,realaccname,accname,accpass,token,devtoken,mediaid,channelid,clientid,"
                    + "budget,balance,region,errcode,errmsg,checktime,pause,deleteflag,budgetofflinetime,"
                    + "A.createtime,A.updatetime,mccname,mccpass,mccclientid,quota,pwdquestion,pwdanswer,pwdmobile "
                    + "FROM {1} A LEFT JOIN {2} B ON A.cid=B.cid AND A.accid=B.accid WHERE A.cid={0} AND deleteflag=0", cid,
                    tableA, tableB);
            Global.log.Info("AccountManager---GetAllAccountM---sql1=" + sqlStr);
            
            try
            {
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sqlStr, null);
                while (reader.Read())
                {
                    Account account = new Account();
                    // Every nullable column falls back to a default: 0 for numbers, String.Empty
                    // for text and DateTime.MinValue for timestamps, so callers never see DBNull.
                    account.Accid = DBNull.Value == reader["accid"] ? 0 : reader.GetInt32("accid");
                    account.Realaccname = DBNull.Value == reader["realaccname"] ? String.Empty : reader["realaccname"].ToString();
                    account.AccName = DBNull.Value == reader["accname"] ? String.Empty : reader.GetString("accname");
                    account.AccPass = DBNull.Value == reader["accpass"] ? String.Empty : reader.GetString("accpass");
                    account.Token = DBNull.Value == reader["token"] ? String.Empty : reader.GetString("token");
                    account.DevToken = DBNull.Value == reader["devtoken"] ? String.Empty : reader.GetString("devtoken");
                    // Cid comes from the argument, not the selected A.cid column; the WHERE clause
                    // makes them equal.
                    account.Cid = cid;
                    account.MediaId = DBNull.Value == reader["mediaid"] ? 0 : reader.GetInt32("mediaid");
                    account.ChannelId = DBNull.Value == reader["channelid"] ? 0 : reader.GetInt32("channelid");
                    account.ClientId = DBNull.Value == reader["clientid"] ? String.Empty : reader["clientid"].ToString();
                    account.Budget = DBNull.Value == reader["budget"] ? 0 : reader.GetFloat("budget");
                    account.Balance = DBNull.Value == reader["balance"] ? 0 : reader.GetFloat("balance");
                    account.ErrCode = DBNull.Value == reader["errcode"] ? 0 : reader.GetInt32("errcode");
                    account.ErrMsg = DBNull.Value == reader["errmsg"] ? String.Empty : reader["errmsg"].ToString();
                    // Timestamps go through ToString and Convert.ToDateTime, so the conversion
                    // depends on the current culture's date format.
                    account.CheckTime = DBNull.Value == reader["checktime"] ? DateTime.MinValue : Convert.ToDateTime(reader["checktime"].ToString());
                    account.Pause = DBNull.Value == reader["pause"] ? 0 : reader.GetInt32("pause");
                    account.DeleteFlag = DBNull.Value == reader["deleteflag"] ? 0 : reader.GetInt32("deleteflag");
                    account.CreateTime = DBNull.Value == reader["createtime"] ? DateTime.MinValue : Convert.ToDateTime(reader["createtime"].ToString());
                    account.UpdateTime = DBNull.Value == reader["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(reader["updatetime"].ToString());
                    account.MccName = DBNull.Value == reader["mccname"] ? String.Empty : reader["mccname"].ToString();
                    account.MccPass = DBNull.Value == reader["mccpass"] ? String.Empty : reader["mccpass"].ToString();
                    account.MccClientId = DBNull.Value == reader["mccclientid"] ? String.Empty : reader["mccclientid"].ToString();
                    account.Quota = DBNull.Value == reader["quota"] ? 0 : reader.GetInt32("quota");
                    // budgetofflinetime is kept as raw text, not parsed into a DateTime.
                    account.BudgetOfflineTime = DBNull.Value == reader["budgetofflinetime"] ? string.Empty : reader["budgetofflinetime"].ToString();
                    account.PwdQuestion = DBNull.Value == reader["pwdquestion"] ? String.Empty : reader["pwdquestion"].ToString();
                    account.PwdAnswer = DBNull.Value == reader["pwdanswer"] ? String.Empty : reader["pwdanswer"].ToString();
                    account.PwdMobile = DBNull.Value == reader["pwdmobile"] ? String.Empty : reader["pwdmobile"].ToString();
                    list.Add(account);
                }
            }
            catch (Exception ex)
            { 
                // The exception is logged with the full SQL and then dropped, so a failed query
                // gives an empty list rather than an error.
                Global.log.Error("AccountManager---GetAllAccountM---使用cid=" + cid + "查询全部账户信息异常sql=" + sqlStr, ex);
                
            }
            finally
            {
                if (reader != null) { reader.Close(); }
                // The connection is closed after the reader because the reader holds it open while
                // rows are read.
                conn.Close();
            }
            return list;
        }
       
        /// <summary>
        /// 获取客户配置信息
        /// </summary>
        /// <param name="cid">需要查询的cid</param>
        public CustomerSetting GetCustomerSettings(int cid)
        {
            // Reassigned below; the method always returns a new CustomerSetting, even when the
            // query fails.
            CustomerSetting settings = null;
            // Collects tag/val pairs first; the indexer lets a duplicate tag replace the earlier
            // one, so the last row read wins.
            Dictionary<string, string> settingMap = new Dictionary<string, string>();
            string table = "AGUsers.Registry";
            // Registry rows are looked up by cid alone on the shared aguser connection, not on a
            // per-cid connection.
            string sqlStr = string.Format("SELECT tag,val FROM {1} WHERE cid={0}", cid, table);
            Global.log.Info("AccountManager---GetCustomerSettings---sql=" + sqlStr);

            MySqlConnection conn = ConnectionFactory.GetInstance().CreateNormalConnection("aguser");
            MySqlDataReader reader = null;
            try
            {
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sqlStr, null);
                while (reader.Read())
                {
                    string key = reader.GetString("tag");
                    // GetString throws on a NULL val; the catch then ends the loop and the
                    // settings are built from the pairs read before that row.
                    string val = reader.GetString("val");
                    settingMap[key] = val;
                }
               reader.Close();
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---GetCustomerSettings---查询客户配置信息失败sql=" + sqlStr, ex);

            }
            finally
            {
                if (reader != null) { reader.Close(); }
                conn.Close();
            }

            // Settings are built after the connection is closed, from whatever settingMap holds;
            // an empty map yields defaults plus cid and useLocalAccount.
            settings = new CustomerSetting();
            settings.cid = cid;
            foreach (string key in settingMap.Keys)
            {

                Global.log.Info("settingMap当中包含Keys:"+ key);
                // Only the presence of usingAGTracking matters; its stored value is never read, so
                // any value, even "0", turns tracking on.
                if (key == "usingAGTracking")
                {
                    settings.useAgTracking = true;
                }
                else if (key == "AGT_EntryPoint")
                {
                    settings.agTrackingEntry = settingMap[key];
                }
                else if (key == "AG_CLICK_MODE")
                {
                    // TryParse sets useClickMode to 0 when the value is not an integer, e.g. "2"
                    // gives 2 while "abc" gives 0.
                    int.TryParse(settingMap[key], out settings.useClickMode);
                    Global.log.Info("settingMap当中包含Keys:"+ key+"转换settingMap[key]值ret.useClickMode=" + settings.useClickMode);
                }

            }
            // Set to true in every case, whatever the registry holds.
            settings.useLocalAccount = true;
            Global.log.Info("AccountManager---GetCustomerSettings---查询客户配置信息");
            
            return settings;
        }

        /// <summary>
        /// 获取客户配置信息
        /// </summary>
        /// <param name="cid">需要查询的cid</param>
        public CustomerSetting GetCustomerSettingsM(int cid)
        {

            // Same registry lookup as GetCustomerSettings but it does not read AG_CLICK_MODE and
            // does not log each key, so useClickMode keeps its default.
            CustomerSetting settings = new CustomerSetting();
            Dictionary<string, string> settingMap = new Dictionary<string, string>();
            string table = "AGUsers.Registry";
            string sqlStr = string.Format("SELECT tag, val FROM {1} WHERE cid={0}", cid, table);
            Global.log.Info("AccountManager---GetCustomerSettingsM---sql=" + sqlStr);

            MySqlConnection conn = ConnectionFactory.GetInstance().CreateNormalConnection("aguser");
            MySqlDataReader reader = null;
            
            try
            {
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sqlStr, null);
                while (reader.Read())
                {
                    string key = reader.GetString("tag");
                    string val = reader.GetString("val");
                    settingMap[key] = val;
                }
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---GetCustomerSettingsM---查询客户设置信息失败sql=" + sqlStr, ex);
 
            }
            finally
            {
                if (reader != null) { reader.Close(); }
                conn.Close();
            }
            // Applied after the finally block, so cid and useLocalAccount are set even when the
            // query failed.
            settings.cid = cid;
            foreach (string key in settingMap.Keys)
            {
                // As in GetCustomerSettings, the key's presence alone enables tracking.
                if (key == "usingAGTracking")
                {
                    settings.useAgTracking = true;
                }
                else if (key == "AGT_EntryPoint")
                {
                    settings.agTrackingEntry = settingMap[key];
                }
            }
            settings.useLocalAccount = true;
            Global.log.Info("AccountManager---GetCustomerSettingsM---后台管理员查询客户配置");
            return settings;
        }

        /// <summary>
        /// 获取账户汇总消费信息
        /// </summary>
        /// <param name="dateline">查询日期</param>
        public KWsInfo GetKWInfoM(DateTime dateline)
        {
            // Returned even when nothing is found; its fields then keep their defaults.
            KWsInfo kwsinfo = new KWsInfo();
            MySqlConnection aginfoConn = ConnectionFactory.GetInstance().CreateNormalConnection("aginfo");
            MySqlDataReader reader = null;
            MySqlDataReader reader_latest = null;
            string table = "AGInfo.KWsInfo";
            // The date is formatted as yyyy-MM-dd inside quotes to match the dateline column; no
            // cid filter is applied.
            string sqlStr = string.Format("SELECT cid,accid,impression,click,cost FROM {0} WHERE dateline='{1}'; ", table, dateline.ToString("yyyy-MM-dd"));
            Global.log.Info("AccountManager---GetKWsInfoM---sql=" + sqlStr);
            try
            {
                reader = MySqlHelperBase.ExcuteReader(aginfoConn, CommandType.Text, sqlStr, null);
                // Only the first row returned is read, so for a date with many cid/accid rows the
                // result holds one of them, in whatever order the server returns.
                if (reader.Read())
                {
                    kwsinfo.cid = reader.GetInt32("cid");
                    kwsinfo.accid = reader.GetInt32("accid");
                    kwsinfo.imp = reader.GetFloat("impression");
                    kwsinfo.click = reader.GetFloat("click");
                    kwsinfo.cost = reader.GetFloat("cost");
                    kwsinfo.dateline = dateline;
                }
                else
                {
                    // The first reader is closed before the second query runs on the same
                    // connection, and set to null so finally does not close it again.
                    reader.Close();
                    reader = null;
                    // Fallback: with no row for the date, the row with the highest id across the
                    // whole table is used.
                    sqlStr = string.Format("SELECT cid,accid,impression,click,cost FROM {0}  ORDER BY id DESC LIMIT 0, 1; ", table);
                    reader_latest = MySqlHelperBase.ExcuteReader(aginfoConn, CommandType.Text, sqlStr, null);
                    if (reader_latest.Read())
                    {
                        kwsinfo.cid = reader_latest.GetInt32("cid");
                        kwsinfo.accid = reader_latest.GetInt32("accid");
                        kwsinfo.imp = reader_latest.GetFloat("impression");
                        kwsinfo.click = reader_latest.GetFloat("click");
                        kwsinfo.cost = reader_latest.GetFloat("cost");
                        // The requested date is stored, not the fallback row's own date, so a
                        // caller cannot tell the values came from another day.
                        kwsinfo.dateline = dateline;
                    }

                    reader_latest.Close();
                }

            }
            catch (Exception ex)
            {
                // On the fallback path sqlStr holds the second query, so the log shows the
                // statement that was running.
                Global.log.Error("AccountManager---GetKWsInfoM---查询全部账户信息异常sql=" + sqlStr, ex);

            }
            finally
            {
                if (reader != null) { reader.Close(); }
                if (reader_latest != null) { reader_latest.Close(); }
                aginfoConn.Close();
            }
            // Logged after finally on every path, including after an exception.
            Global.log.Info("AccountManager---GetKWsInfoM---使用查询全部账户信息成功");
            return kwsinfo;


        }

        /// <summary>
        /// 获取账户汇总消费信息
        /// </summary>
        /// <param name="dateline">查询日期</param>
        /// <param name="cid">cid</param>
        public DailyData GetKWsInfoM(DateTime dateline, int cid)
        {
            // Same two-step lookup as GetKWInfoM, limited to one cid, returning only impression,
            // click and cost.
            DailyData kwsinfo = new DailyData();
            MySqlConnection aginfoConn = ConnectionFactory.GetInstance().CreateNormalConnection("aginfo");
            MySqlDataReader reader = null;
            MySqlDataReader reader_latest = null;
            string table = "AGInfo.KWsInfo";
            // If several rows match this cid and date, only the first one read is used.
            string sqlStr = string.Format("SELECT impression,click,cost FROM {0} WHERE dateline='{1}' AND cid={2}; ", table, dateline.ToString("yyyy-MM-dd"), cid);
            Global.log.Info("AccountManager---GetKWsInfoM---sql=" + sqlStr);
            try
            {
                reader = MySqlHelperBase.ExcuteReader(aginfoConn, CommandType.Text, sqlStr, null);
                if (reader.Read())
                {
                    kwsinfo.imp = reader.GetFloat("impression");
                    kwsinfo.click = reader.GetFloat("click");
                    kwsinfo.cost = reader.GetFloat("cost");
                    kwsinfo.dateline = dateline;
                }
                else
                {
                    reader.Close();
                    reader = null;
                    // Fallback picks this cid's row with the highest id, ignoring date.
                    sqlStr = string.Format("SELECT impression,click,cost FROM {0} WHERE cid={1} ORDER BY id DESC LIMIT 0, 1; ", table, cid);
                    reader_latest = MySqlHelperBase.ExcuteReader(aginfoConn, CommandType.Text, sqlStr, null);
                    if (reader_latest.Read())
                    {

                        kwsinfo.imp = reader_latest.GetFloat("impression");
                        kwsinfo.click = reader_latest.GetFloat("click");
                        kwsinfo.cost = reader_latest.GetFloat("cost");
                        // As in GetKWInfoM, the requested date is stored even when the values come
                        // from the fallback row.
                        kwsinfo.dateline = dateline;
                    }
                    reader_latest.Close();
                }

            }
            catch (Exception ex)
            {
                // An exception leaves the DailyData with its default values, and the success
                // message below is still logged.
                Global.log.Error("AccountManager---GetKWsInfoM---使用cid=" + cid + "查询全部账户信息异常sql=" + sqlStr, ex);
            }
            finally
            {
                if (reader != null) { reader.Close(); }
                if (reader_latest != null)
                    reader_latest.Close();

                aginfoConn.Close();
            }
            Global.log.Info("AccountManager---GetKWsInfoM---使用cid=" + cid + "查询全部账户信息成功");
            return kwsinfo;
        }

        /// <summary>
        /// 获取google账户token
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="cid">cid</param>
        /// <returns>token，未获取到时为null</returns>
        public string GetGoogleToken(int accid, int cid)
        {
            // Stays null unless the response body contains "Auth=".
            string userToken = null;
            string Url = "https://www.google.com/accounts/ClientLogin";
            Account account = new Account();
            // The MCC login name and password of this account are sent as the form fields below.
            account = GetAccount(accid, cid);
            string MccName = account.MccName;
            string MccPass = account.MccPass;

            Encoding dataEncode = Encoding.GetEncoding("utf-8");
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            // The four fields are posted as form data to the ClientLogin address with UTF-8
            // encoding.
            parameters.Add("Email", MccName);
            parameters.Add("Passwd", MccPass);
            parameters.Add("accountType", "HOSTED_OR_GOOGLE");
            parameters.Add("service", "adwords");
            string sData;
            // The response and its reader are disposed by using blocks; errors from the request
            // are not caught here and reach the caller.
            using (HttpWebResponse m_httpPostResponse = HttpWebResponseUtility.CreatePostHttpResponse(Url, parameters, null, null, dataEncode, null))
            using (StreamReader srReader = new StreamReader(m_httpPostResponse.GetResponseStream(), dataEncode))
            {
                sData = srReader.ReadToEnd();
            }
            if (sData.Contains("Auth="))
            {
                // Takes everything after the first "Auth=" to the end of the body; for
                // "X=1\nAuth=abc", IndexOf gives 4, the start is 9 and the length is 12-4-5=3,
                // giving "abc".
                userToken = sData.Substring(sData.IndexOf("Auth=") + 5, sData.Length - sData.IndexOf("Auth=") - 5);
            }
            return userToken;
        }

        /// <summary>
        /// 更新mcc google账户token
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="cid">cid</param>
        /// <returns>1--成功 0--未成功</returns>
        public int UpdateMccGoogleToken(int accid, int cid)
        {
            // Stays 0 when no token is obtained or the update throws; otherwise holds the value
            // ExecuteNonQuery returns.
            int ret = 0;
            string accountToken = GetGoogleToken(accid, cid);
            // Uses the write connection for this cid because the statement below changes data.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);
            string sqlStr = string.Empty;
            // A null or empty token skips the update entirely and the method returns 0.
            if (!string.IsNullOrEmpty(accountToken))
            {
                try
                {
                    // The token goes through Utility.SqlFormat before being placed in the
                    // statement; the row is matched on both cid and accid.
                    sqlStr = string.Format("UPDATE {0} SET token={1},token1='YOUR_DEVELOPER_TOKEN' WHERE cid={2} AND accid={3}", CidConfigHelper.GetTableName("AD_BASE.Account", cid), Utility.SqlFormat(accountToken), cid, accid);
                    Global.log.Info("AccountManager---UpdateMccGoogleToken---cid=" + cid + " accid=" + accid);
                    ret = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sqlStr, null);
                }
                catch (Exception ex)
                {
                    Global.log.Error("AccountManager---UpdateGoogleToken---cid=" + cid + " accid=" + accid, ex);

                }
                finally
                {
                    conn.Close();
                }
            }
            return ret;
        }
              
        /// <summary>
        /// 获取默认广告账户
        /// </summary>
        /// <param name="mediaid">媒体ID</param>
        /// <param name="channelid">渠道ID</param>
        /// <returns>默认广告账户列表</returns>
        public List<Account> GetAGDefaultAccount(int mediaid, int channelid)
        {
          
            // Returns an empty list on error or when no shared account matches.
            List<Account> accountList = new List<Account>();
            // Default accounts are rows with cid=0, filtered by channel and media and excluding
            // deleted ones; unlike GetAllAccountM, there is no extension join, so
            // password-recovery fields stay unset.
            string sql = @"SELECT accid,accname,realaccname,accpass,token,devtoken,cid,mediaid,channelid,clientid,budget,balance,errcode,errmsg,checktime,
            pause,deleteflag,createtime,updatetime,mccname,mccpass,mccclientid,quota,budgetofflinetime " +
            " FROM AD_BASE.Account WHERE cid=0 AND deleteflag = 0 AND channelid = " + channelid + " AND mediaid = " + mediaid;
            
            // Connection is taken for cid 0 to match the rows being read.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(0);
            Global.log.Info("AccountManager---GetAGDefaultAccount---sql=" + sql);
            MySqlDataReader reader = null;
            try
            {
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (reader.Read())
                {
                    Account account = new Account();
                    // Same null-to-default mapping as GetAllAccountM.
                    account.Accid = DBNull.Value == reader["accid"] ? 0 : reader.GetInt32("accid");
                    account.AccName = DBNull.Value == reader["accname"] ? String.Empty : reader["accname"].ToString();
                    account.Realaccname = DBNull.Value == reader["realaccname"] ? String.Empty : reader["realaccname"].ToString();
                    account.AccPass = DBNull.Value == reader["accpass"] ? String.Empty : reader["accpass"].ToString();
                    account.Token = DBNull.Value == reader["token"] ? String.Empty : reader["token"].ToString();
                    account.DevToken = DBNull.Value == reader["devtoken"] ? String.Empty : reader["devtoken"].ToString();
                    // Cid is fixed at 0, the value the WHERE clause requires.
                    account.Cid = 0;
                    account.MediaId = DBNull.Value == reader["mediaid"] ? 0 : reader.GetInt32("mediaid");
                    account.ChannelId = DBNull.Value == reader["channelid"] ? 0 : reader.GetInt32("channelid");
                    account.ClientId = DBNull.Value == reader["clientid"] ? String.Empty : reader["clientid"].ToString();
                    account.Budget = DBNull.Value == reader["budget"] ? 0 : reader.GetFloat("budget");
                    account.Balance = DBNull.Value == reader["balance"] ? 0 : reader.GetFloat("balance");
                    account.ErrCode = DBNull.Value == reader["errcode"] ? 0 : reader.GetInt32("errcode");
                    account.ErrMsg = DBNull.Value == reader["errmsg"] ? String.Empty : reader["errmsg"].ToString();
                    account.CheckTime = DBNull.Value == reader["checktime"] ? DateTime.MinValue : Convert.ToDateTime(reader["checktime"].ToString());
                    account.Pause = DBNull.Value == reader["pause"] ? 0 : reader.GetInt32("pause");
                    account.DeleteFlag = DBNull.Value == reader["deleteflag"] ? 0 : reader.GetInt32("deleteflag");
                    account.CreateTime = DBNull.Value == reader["createtime"] ? DateTime.MinValue : Convert.ToDateTime(reader["createtime"].ToString());
                    account.UpdateTime = DBNull.Value == reader["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(reader["updatetime"].ToString());
                    account.MccName = DBNull.Value == reader["mccname"] ? String.Empty : reader["mccname"].ToString();
                    account.MccPass = DBNull.Value == reader["mccpass"] ? String.Empty : reader["mccpass"].ToString();
                    account.MccClientId = DBNull.Value == reader["mccclientid"] ? String.Empty : reader["mccclientid"].ToString();
                    account.Quota = DBNull.Value == reader["quota"] ? 0 : reader.GetInt32("quota");
                    account.BudgetOfflineTime = DBNull.Value == reader["budgetofflinetime"] ? string.Empty : reader["budgetofflinetime"].ToString();
                    accountList.Add(account);
                }
                // Closed here on success; the check in finally covers the error path.
                reader.Close();
            }
            catch (Exception ex)
            {
                Global.log.Error("AccountManager---GetAGDefaultAccount---sql=" + sql, ex);


            }
            finally
            {
                if (reader != null) { reader.Close(); }
                conn.Close();
            }
            return accountList;
        }
        /// <summary>
        /// 验证账户是否有效
        /// </summary>
        /// <param name="accname">账户名</param>
        /// <param name="accpwd">密码</param>
        /// <param name="token">python api传来的token</param>
        /// <param name="se">搜索引擎类型1百度2google3yahoo</param>
        /// <returns>AccountStatus</returns>
        public CustomerReportWebServiceV4.entity.AccountStatus ValidateAccount(string accname, string accpwd, string token, int se)
        {
            // An empty status is returned when se is not Baidu or when the call fails.
            AccountStatus _fromAccountStatus = new AccountStatus();
            SEAuthHeader author = new SEAuthHeader();
            author.User = accname;
            author.Password = accpwd;
            // The caller's token is DES-encoded with this month's key before it is sent; a null or
            // empty token becomes null.
            author.Token = DesEncode(token);
            // An empty Target checks the account itself; the MCC overload below puts the
            // sub-account name here.
            author.Target = "";

            Global.log.Info("验证百度账户accname=" + accname + " 是否有效");
            // Only Baidu is handled; other se values return the status without any remote call.
            if (se == (int)SEType.Baidu)
            {
                try
                {
                    BaiduV4AccountService accountservice = new BaiduV4AccountService(author);
                    SEAPICommons.common.SEAccountInfo accountInfo = accountservice.GetAccountInfo();
                    // The result is cast to SEAccountInfoBaiduV2; if the service returns another
                    // type, the cast throws and is caught below.
                    _fromAccountStatus.userid = ((SEAccountInfoBaiduV2)accountInfo).Userid;
                    _fromAccountStatus.error = ((SEAccountInfoBaiduV2)accountInfo).Error;
                }
                catch (Exception ex)
                {
                    Global.log.Error("请求百度账户验证出现异常", ex);
                }
            }

            return _fromAccountStatus;

        }
        //获取账户验证信息
        public CustomerReportWebServiceV4.entity.AccountStatus ValidateAccount(string mccname, string mccpwd, string mcctoken, string accname, int se)
        {
            // Checks a sub-account through MCC credentials: the MCC login authenticates and Target
            // names the account to check.
            AccountStatus _fromAccountStatus = new AccountStatus();
            SEAuthHeader author = new SEAuthHeader();
            author.User = mccname;
            author.Password = mccpwd;
            // Encoded the same way as in the single-account overload, so the month key applies
            // here too.
            author.Token = DesEncode(mcctoken);
            author.Target = accname;
            //验证百度MCC账户只验证accountService
            Global.log.Info("验证百度MCC账户mccname=" + mccname + " accname="+accname+" 是否有效");
            if (se == (int)SEType.Baidu)
            {
                try
                {
                    BaiduV4AccountService accountservice = new BaiduV4AccountService(author);
                    SEAPICommons.common.SEAccountInfo accountInfo = accountservice.GetAccountInfo();
                    // Any failure, including a failed cast, is logged and leaves userid and error
                    // at their defaults.
                    _fromAccountStatus.userid = ((SEAccountInfoBaiduV2)accountInfo).Userid;
                    _fromAccountStatus.error = ((SEAccountInfoBaiduV2)accountInfo).Error;
                }
                catch (Exception ex)
                {
                    Global.log.Error("请求百度账户验证出现异常", ex);
                }
            }
            return _fromAccountStatus;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="plainText">待加密的字符串</param>
        /// <returns>加密结果字符串，如果失败返回null</returns>
        public static string DesEncode(string plainText)
        {
            // Empty input returns null without computing a key.
            if (string.IsNullOrEmpty(plainText))
                return null;
            // The key depends on the current month, so the same text encodes differently once the
            // month changes, and the receiver must use the same month to decode.
            return DesEncode(plainText, DesKey(DateTime.Now));
        }

        private static string DesKey(DateTime date)
        {

            // The MD5 hash is 16 bytes, so its Base64 form is 24 characters; the first 8 become
            // the key, which ASCII turns into the 8 bytes DES requires.
            return MD5Encode("SEMCLIENT" + date.ToString("yyyyMM")).Substring(0, 8);

        }
        private static string DesEncode(string plainText, string key)
        {
            if (string.IsNullOrEmpty(plainText) || string.IsNullOrEmpty(key))
                return null;

            // The key doubles as the IV, so equal text under the same key always gives equal
            // output.
            return DesEncode(plainText, key, key);
        }

        private static string DesEncode(string plainText, string key, string iv)
        {
            // Any null or empty part gives null, before any crypto object is created.
            if (string.IsNullOrEmpty(plainText) || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(iv))
                return null;

            string enc = null;
            try
            {
                // DES needs an 8-byte key and IV; a string of another length makes CreateEncryptor
                // throw, and the empty catch turns that into null.
                byte[] byt = Encoding.ASCII.GetBytes(key);
                byte[] byt1 = Encoding.ASCII.GetBytes(iv);
                using (var memoryStream = new MemoryStream())
                {
                    ICryptoTransform desencrypt = new DESCryptoServiceProvider().CreateEncryptor(byt, byt1);
                    using (var cryptoStream = new CryptoStream(memoryStream, desencrypt, CryptoStreamMode.Write))
                    {
                        // StreamWriter writes the text as UTF-8 into the crypto stream.
                        using (var writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(plainText);
                            // The writer is flushed first so all buffered characters reach the
                            // crypto stream before FlushFinalBlock pads and writes the last block.
                            writer.Flush();
                            cryptoStream.FlushFinalBlock();
                            writer.Flush();

                            // Read before the using blocks end, because disposing the crypto
                            // stream closes the memory stream; Length limits GetBuffer to the
                            // written bytes, excluding spare capacity.
                            enc = Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                        }//end using
                    }//end using
                }//end using
            }
            catch (Exception)
            { }

            // Null if any step threw, because the empty catch leaves enc unset.
            return enc;
        }

        private static string MD5Encode(string plainText)
        {

            // Hashes the UTF-8 bytes and returns the 16-byte digest as Base64 text, not hex.
            byte[] b = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(b));
        }
        ///<summary>
        ///获取所有媒体网站列表
        ///</summary>
        ///<returns>List[Media] mediaList</returns>
        public List<Media> GetAllMedia()
        {
            // The empty list is replaced by the result of MediaOperator.GetAllMedia and serves
            // only as the initial value.
            List<Media> mediaList = new List<Media>();
            MediaOperator operatorMedia = new MediaOperator();
            mediaList = operatorMedia.GetAllMedia();
            return mediaList;
        }

        ///<summary>
        ///获取所有渠道
        ///</summary>
        ///<returns>List[Channel] ChannelList</returns>
        public List<Channel> GetAllChannel()
        {
            // As in GetAllMedia, the list is replaced by the result of
            // ChannelOperator.GetAllChannel.
            List<Channel> ChannelList = new List<Channel>();
            ChannelOperator operatorChannel = new ChannelOperator();
            ChannelList = operatorChannel.GetAllChannel();
            return ChannelList;
        }
    }
}
