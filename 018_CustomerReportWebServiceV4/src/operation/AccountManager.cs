/*
 * Looks up advertising accounts for one cid and reads and writes per-cid refresh tokens. Each
 * account lookup runs in two stages. First a query on the shared admedia database turns channel
 * type ids into a comma-joined list of channel ids. Then that list filters the cid's account
 * table, and each row is copied into an account object, with NULL columns becoming an empty
 * string, zero or DateTime.MinValue. Failures in either stage are logged and the list built so far
 * is returned. The refresh-token methods each run one statement on the cid's master connection and
 * report the outcome through the response's status and errors instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System.Data;
using FennoRix.Util;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public partial class AccountManager
    {

        /// <summary>
        /// 根据channelType查询Account
        /// </summary>
        /// <param name="channelTypeIdList"></param>
        /// <returns></returns>
        public List<AccountV1> GetAccountByChannelTypeV1(List<int> channelTypeIdList, int cid)
        {
            // Returned as is, so callers get an empty list when the input is null or empty, when
            // no channel ids are found, or when stage one fails.
            List<AccountV1> accountList = new List<AccountV1>();
            // Skipping empty input avoids building "IN ()", which MySQL rejects as a syntax error.
            if (channelTypeIdList != null && channelTypeIdList.Count != 0)
            {
                // conn serves the admedia lookup and conn2 the cid database. The single reader
                // variable is reused for both stages, which is why the first finally sets it back
                // to null.
                MySqlConnection conn = null, conn2 = null;
                MySqlDataReader read = null;
                // Declared outside the try so stage two can read it. It stays "" when stage one
                // throws before the loop or matches no channels, and that skips stage two.
                string channelIdStr = "";
                try
                {
                    //根据channelTypeId查channelId
                    conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia");
                    string inChannelTypeIdStr="";
                    // Joins the ids with commas and adds none after the last one; for [3, 7, 9]
                    // the loop yields "3,7,9".
                    for(int i=0;i<channelTypeIdList.Count;i++){
                        if (channelTypeIdList.Count - 1 == i)
                        {
                            inChannelTypeIdStr += channelTypeIdList[i];
                        }
                        else
                        {
                            inChannelTypeIdStr += channelTypeIdList[i] + ",";
                        }
                    }
                    string sql = "SELECT channelid FROM AD_MEDIA.Channel WHERE channeltypeid IN (" + inChannelTypeIdStr + ");";
                    Global.log.Info("根据channelTypeId查channelId,sql=" + sql);
                    read = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                    while (read.Read())
                    {
                        // Every channel id is appended followed by a comma; the trailing one is
                        // removed after the loop.
                        channelIdStr += read.GetInt32("channelid") + ",";
                    }
                    if (!string.IsNullOrEmpty(channelIdStr))
                    {
                        // Drops the final comma, for example "12,15," becomes "12,15". The
                        // IsNullOrEmpty guard keeps Substring from getting a length of -1 when no
                        // rows came back.
                        channelIdStr = channelIdStr.Substring(0, channelIdStr.Length - 1);
                    }
                }
                catch (Exception e)
                {
                    // Only the stack trace is logged. Execution carries on to stage two with
                    // whatever channelIdStr holds at this point.
                    Global.log.Error("连接数据库，查询channelId异常" + e.StackTrace);
                }
                finally
                {
                    // The reader is closed before its connection. Setting it to null lets the
                    // second stage's finally test only the reader that stage opens.
                    if (read != null)
                    {
                        read.Close();
                        read = null;
                    }
                    if (conn != null)
                    {
                        conn.Close();
                        conn = null;
                    }
                }
                // Stage two runs only when at least one channel id was collected.
                if (!string.IsNullOrEmpty(channelIdStr))
                {
                    //根据channelId查Account
                    string accountTable = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                    // This connection is opened outside the try, so an exception while opening it
                    // goes to the caller instead of being logged here.
                    conn2 = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.SUPER, cid);
                    try
                    {
                        // The channel ids and cid are plain integers written straight into the
                        // statement. The cid is also repeated in the WHERE clause, so only this
                        // cid's rows come back even though the table is chosen per cid.
                        string cidSql = "SELECT * FROM " + accountTable + " WHERE channelid IN(" + channelIdStr + ") AND cid = " + cid + ";";
                        Global.log.Info("根据channelId查Account,sql=" + cidSql);
                        read = MySqlHelperBase.ExcuteReader(conn2, CommandType.Text, cidSql);
                        while (read.Read())
                        {
                            // One object per row. Each column is compared with DBNull first
                            // because the typed getters throw on NULL.
                            AccountV1 account = new AccountV1();
                            account.Realaccname = DBNull.Value == read["realaccname"] ? string.Empty : read["realaccname"].ToString();
                            account.Accid = DBNull.Value == read["accid"] ? 0 : read.GetInt32("accid");
                            account.AccName = DBNull.Value == read["accname"] ? string.Empty : read["accname"].ToString();
                            account.AccPass = DBNull.Value == read["accpass"] ? string.Empty : read["accpass"].ToString();
                            account.Token = DBNull.Value == read["token"] ? string.Empty : read["token"].ToString();
                            account.DevToken = DBNull.Value == read["devtoken"] ? string.Empty : read["devtoken"].ToString();
                            // Cid is taken from the parameter, not from the row, so it always
                            // matches the cid that was queried.
                            account.Cid = cid;
                            account.MediaId = DBNull.Value == read["mediaid"] ? 0 : read.GetInt32("mediaid");
                            account.ChannelId = DBNull.Value == read["channelid"] ? 0 : read.GetInt32("channelid");
                            account.ClientId = DBNull.Value == read["clientid"] ? string.Empty : read["clientid"].ToString();
                            // Budget and Balance are read with GetFloat, so they are held as
                            // single-precision values.
                            account.Budget = DBNull.Value == read["budget"] ? 0 : read.GetFloat("budget");
                            account.Balance = DBNull.Value == read["balance"] ? 0 : read.GetFloat("balance");
                            account.Region = DBNull.Value == read["region"] ? string.Empty : read["region"].ToString();
                            account.ErrCode = DBNull.Value == read["errcode"] ? 0 : read.GetInt32("errcode");
                            account.ErrMsg = DBNull.Value == read["errmsg"] ? string.Empty : read["errmsg"].ToString();
                            // Dates are converted to text and parsed back with Convert.ToDateTime,
                            // which follows the current culture. NULL becomes DateTime.MinValue.
                            account.CheckTime = DBNull.Value == read["checktime"] ? DateTime.MinValue : Convert.ToDateTime(read["checktime"].ToString());
                            account.Pause = DBNull.Value == read["pause"] ? 0 : read.GetInt32("pause");
                            account.DeleteFlag = DBNull.Value == read["deleteflag"] ? 0 : read.GetInt32("deleteflag");
                            account.CreateTime = DBNull.Value == read["createtime"] ? DateTime.MinValue : Convert.ToDateTime(read["createtime"].ToString());
                            account.UpdateTime = DBNull.Value == read["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(read["updatetime"].ToString());
                            account.MccName = DBNull.Value == read["mccname"] ? string.Empty : read["mccname"].ToString();
                            account.MccPass = DBNull.Value == read["mccpass"] ? string.Empty : read["mccpass"].ToString();
                            account.MccClientId = DBNull.Value == read["mccclientid"] ? string.Empty : read["mccclientid"].ToString();
                            account.Quota = DBNull.Value == read["quota"] ? 0 : read.GetInt32("quota");
                            // A row is added only after every column is read. If one column
                            // throws, the loop stops and the rows added earlier stay in the list.
                            accountList.Add(account);
                        }
                    }
                    catch (Exception e)
                    {
                        // On failure the method still returns normally, carrying the rows read
                        // before the error.
                        Global.log.Error("连接数据库，查询Account异常" + e.StackTrace);

                    }
                    finally
                    {
                        if (read != null)
                        {
                            read.Close();
                            read = null;
                        }
                        if (conn2 != null)
                        {
                            conn2.Close();
                            conn2 = null;
                        }
                    }
                }
            }
            // The order follows what the database returned, since neither query has an ORDER BY.
            return accountList;
        }


        /// <summary>
        /// 根据channelType查询Account
        /// </summary>
        /// <param name="channelTypeIdList"></param>
        /// <returns></returns>
        public List<Account> GetAccountByChannelType(List<int> channelTypeIdList, int cid)
        {
            // Same two-stage lookup as GetAccountByChannelTypeV1 and with the same empty-input and
            // failure behaviour, but it returns Account objects.
            List<Account> accountList = new List<Account>();
            if (channelTypeIdList != null && channelTypeIdList.Count != 0)
            {
                MySqlConnection conn = null, conn2 = null;
                MySqlDataReader read = null;
                // As in the V1 method, an empty string after stage one means stage two is skipped
                // and an empty list is returned.
                string channelIdStr = "";
                try
                {
                    //根据channelTypeId查channelId
                    conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia");
                    string inChannelTypeIdStr = "";
                    for (int i = 0; i < channelTypeIdList.Count; i++)
                    {
                        if (channelTypeIdList.Count - 1 == i)
                        {
                            inChannelTypeIdStr += channelTypeIdList[i];
                        }
                        else
                        {
                            inChannelTypeIdStr += channelTypeIdList[i] + ",";
                        }
                    }
                    string sql = "SELECT channelid FROM AD_MEDIA.Channel WHERE channeltypeid IN (" + inChannelTypeIdStr + ");";
                    Global.log.Info("根据channelTypeId查channelId,sql=" + sql);
                    read = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                    while (read.Read())
                    {
                        // Builds the channel list the same way, with a trailing comma that is
                        // trimmed right after the loop.
                        channelIdStr += read.GetInt32("channelid") + ",";
                    }
                    if (!string.IsNullOrEmpty(channelIdStr))
                    {
                        channelIdStr = channelIdStr.Substring(0, channelIdStr.Length - 1);
                    }
                }
                catch (Exception e)
                {
                    Global.log.Error("连接数据库，查询channelId异常" + e.StackTrace);
                }
                finally
                {
                    if (read != null)
                    {
                        read.Close();
                        read = null;
                    }
                    if (conn != null)
                    {
                        conn.Close();
                        conn = null;
                    }
                }
                if (!string.IsNullOrEmpty(channelIdStr))
                {
                    //根据channelId查Account
                    string accountTable = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                    // Opened outside the try, so an exception while connecting reaches the caller.
                    conn2 = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.SUPER, cid);
                    try
                    {
                        string cidSql = "SELECT * FROM " + accountTable + " WHERE channelid IN(" + channelIdStr + ") AND cid = " + cid + ";";
                        Global.log.Info("根据channelId查Account,sql=" + cidSql);
                        read = MySqlHelperBase.ExcuteReader(conn2, CommandType.Text, cidSql);
                        while (read.Read())
                        {
                            // Maps the same columns as the V1 method except region, which is not
                            // read here.
                            Account account = new Account();
                            account.Realaccname = DBNull.Value == read["realaccname"] ? string.Empty : read["realaccname"].ToString();
                            account.Accid = DBNull.Value == read["accid"] ? 0 : read.GetInt32("accid");
                            account.AccName = DBNull.Value == read["accname"] ? string.Empty : read["accname"].ToString();
                            account.AccPass = DBNull.Value == read["accpass"] ? string.Empty : read["accpass"].ToString();
                            account.Token = DBNull.Value == read["token"] ? string.Empty : read["token"].ToString();
                            account.DevToken = DBNull.Value == read["devtoken"] ? string.Empty : read["devtoken"].ToString();
                            account.Cid = cid;
                            account.MediaId = DBNull.Value == read["mediaid"] ? 0 : read.GetInt32("mediaid");
                            account.ChannelId = DBNull.Value == read["channelid"] ? 0 : read.GetInt32("channelid");
                            account.ClientId = DBNull.Value == read["clientid"] ? string.Empty : read["clientid"].ToString();
                            account.Budget = DBNull.Value == read["budget"] ? 0 : read.GetFloat("budget");
                            account.Balance = DBNull.Value == read["balance"] ? 0 : read.GetFloat("balance");
                            account.ErrCode = DBNull.Value == read["errcode"] ? 0 : read.GetInt32("errcode");
                            account.ErrMsg = DBNull.Value == read["errmsg"] ? string.Empty : read["errmsg"].ToString();
                            account.CheckTime = DBNull.Value == read["checktime"] ? DateTime.MinValue : Convert.ToDateTime(read["checktime"].ToString());
                            account.Pause = DBNull.Value == read["pause"] ? 0 : read.GetInt32("pause");
                            account.DeleteFlag = DBNull.Value == read["deleteflag"] ? 0 : read.GetInt32("deleteflag");
                            account.CreateTime = DBNull.Value == read["createtime"] ? DateTime.MinValue : Convert.ToDateTime(read["createtime"].ToString());
                            account.UpdateTime = DBNull.Value == read["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(read["updatetime"].ToString());
                            account.MccName = DBNull.Value == read["mccname"] ? string.Empty : read["mccname"].ToString();
                            account.MccPass = DBNull.Value == read["mccpass"] ? string.Empty : read["mccpass"].ToString();
                            account.MccClientId = DBNull.Value == read["mccclientid"] ? string.Empty : read["mccclientid"].ToString();
                            account.Quota = DBNull.Value == read["quota"] ? 0 : read.GetInt32("quota");
                            accountList.Add(account);
                        }
                    }
                    catch (Exception e)
                    {
                        // The error is logged and the rows gathered before the failure are
                        // returned.
                        Global.log.Error("连接数据库，查询Account异常" + e.StackTrace);

                    }
                    finally
                    {
                        if (read != null)
                        {
                            read.Close();
                            read = null;
                        }
                        if (conn2 != null)
                        {
                            conn2.Close();
                            conn2 = null;
                        }
                    }
                }
            }
            return accountList;
        }
        
        public CustomerReportWebServiceV4.entity.UDic udic = new CustomerReportWebServiceV4.entity.UDic();

        /// <summary>
        /// Overwrites clientid and refreshtoken on the token row that matches cid and accName.
        /// Success requires at least one affected row.
        /// </summary>
        public UpdateRefreshTokenResponse UpdateRefreshToken(int cid, string accName, string clientId, string refreshToken)
        { 
            UpdateRefreshTokenResponse response = new UpdateRefreshTokenResponse();
            MySqlConnection conn = null;
            Global.log.Info("UpdateRefreshToken cid="+cid+",accName="+accName+",clientId="+clientId);
            // The three string values go through Utility.SqlFormat before being formatted into the
            // statement. cid is inserted as a number, and the table name is resolved per cid.
            string sql = string.Format("UPDATE {0} SET clientid={1},refreshtoken={2} WHERE cid={3} AND accname={4}",
                CidConfigHelper.GetTableName("AD_BASE.BizAppToken", cid),
                Utility.SqlFormat(clientId),
                Utility.SqlFormat(refreshToken),
                cid, 
                Utility.SqlFormat(accName));
            try
            {
                // MASTER is used because this statement writes.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.MASTER, cid);
                int result = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql);
                // When no row matches the cid and accName, for example an account that was never
                // stored with SetRefreshToken, result is 0. That ends in EXCEPTION with
                // UPDATEREFRESHTOKEN_FAIL. Both branches echo the clientId and refreshToken that
                // were passed in.
                if (result > 0)
                {
                    response.clientId = clientId;
                    response.refreshToken = refreshToken;
                    Global.log.Info("ret.clientId="+response.clientId);
                    response.status = StatusCode.SUCCESS;
                }
                else
                {
                    response.clientId = clientId;
                    response.refreshToken = refreshToken;
                    response.status = StatusCode.EXCEPTION;
                    WebServiceError wsexcep = new WebServiceError();
                    wsexcep.errorCode = ErrorCode.UPDATEREFRESHTOKEN_FAIL;
                    wsexcep.errmsg = "UPDATEREFRESHTOKEN_FAIL";
                    response.errors.Add(wsexcep);
                    Global.log.Error("UpdateRefreshToken UPDATEREFRESHTOKEN_FAIL cid=" + cid + ",accName=" + accName);
                }
            }
            catch (Exception e)
            {
                // On the exception path clientId and refreshToken are not set on the response, so
                // they keep their defaults.
                response.status = StatusCode.EXCEPTION;
                WebServiceError wsexcep = new WebServiceError();
                wsexcep.errorCode = ErrorCode.DB_INSERT_EXCEPTION;
                wsexcep.errmsg = "DB_INSERT_EXCEPTION";
                response.errors.Add(wsexcep);
                Global.log.Error("GetRefreshToken cid=" + cid + ",accName=" + accName, e);
            }
            finally
            {
                // Closed only if creating the connection succeeded; conn stays null if
                // CreateCidConnection threw.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return response;
        }
        /// <summary>
        /// Inserts a new token row built from the request; it does not check for an existing row
        /// first. Any exception from the insert is reported as DB_INSERT_EXCEPTION.
        /// </summary>
        public SetRefreshTokenResponse SetRefreshToken(SetRefreshTokenRequest request)
        { 
            SetRefreshTokenResponse response = new SetRefreshTokenResponse();
            MySqlConnection conn = null;
            // String fields go through Utility.SqlFormat as in UpdateRefreshToken, and request.cid
            // is written as a number and also selects the table.
            string sql = string.Format("INSERT INTO {0} (cid,accname,clientid,refreshtoken)VALUES({1},{2},{3},{4})",
                CidConfigHelper.GetTableName("AD_BASE.BizAppToken", request.cid),
                request.cid,
                Utility.SqlFormat(request.accName),
                Utility.SqlFormat(request.clientId),
                Utility.SqlFormat(request.refreshToken));
            try
            {
                Global.log.Info("SetRefreshToken cid=" + request.cid + ",accName=" + request.accName + ",clientId=" + request.clientId);
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.MASTER, request.cid);
                int result = MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql);
                // An insert that affects no rows is reported as SETREFRESHTOKEN_FAIL, separately
                // from the exception case below.
                if (result > 0)
                {
                    response.status = StatusCode.SUCCESS;
                }
                else
                {
                    response.status = StatusCode.EXCEPTION;
                    WebServiceError wsexcep = new WebServiceError();
                    wsexcep.errorCode = ErrorCode.SETREFRESHTOKEN_FAIL;
                    wsexcep.errmsg = "SETREFRESHTOKEN_FAIL";
                    response.errors.Add(wsexcep);
                    Global.log.Error("GetRefreshToken SETREFRESHTOKEN_FAIL cid=" + request.cid + ",accName=" + request.accName);
                }
            }
            catch (Exception e)
            {
                response.status = StatusCode.EXCEPTION;
                WebServiceError wsexcep = new WebServiceError();
                wsexcep.errorCode = ErrorCode.DB_INSERT_EXCEPTION;
                wsexcep.errmsg = "DB_INSERT_EXCEPTION";
                response.errors.Add(wsexcep);
                Global.log.Error("GetRefreshToken cid=" + request.cid + ",accName=" + request.accName, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return response;
        }
        /// <summary>
        /// Reads the stored refresh token for one cid, accname and clientid. accname and clientid
        /// are bound as parameters, while cid is formatted into the text.
        /// </summary>
        public GetRefreshTokenResponse GetRefreshToken(int cid, string accname, string clientid)
        {
            GetRefreshTokenResponse response = new GetRefreshTokenResponse();
            MySqlConnection conn = null;
            MySqlDataReader dataReader = null;
            string sql = string.Format("SELECT refreshtoken FROM {0} WHERE cid={1} AND accname=@accname AND clientid=@clientid",
                CidConfigHelper.GetTableName("AD_BASE.BizAppToken", cid), cid);
            MySqlParameter[] parameters = new MySqlParameter[]
            {
                new MySqlParameter("@accname", accname),
                new MySqlParameter("@clientid", clientid)
            };
            try
            {
                // Reads from MASTER, so a token written just before by SetRefreshToken or
                // UpdateRefreshToken is visible.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.MASTER, cid);
                dataReader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters);
                // When nothing matches, neither status nor refreshToken is assigned, so both keep
                // the defaults of GetRefreshTokenResponse. Callers should not read a missing token
                // as a success.
                if (dataReader.HasRows)
                {
                    // Only the first matching row is used; any further rows for the same key are
                    // ignored.
                    if (dataReader.Read())
                    {
                        // A NULL token is returned as "" together with SUCCESS, which makes it
                        // look like an empty token.
                        response.refreshToken = dataReader["refreshtoken"] == DBNull.Value ? "" : dataReader["refreshtoken"].ToString();
                    }
                    response.status = StatusCode.SUCCESS;
                }
            }
            catch (Exception e)
            {
                response.status = StatusCode.EXCEPTION;
                WebServiceError wsexcep = new WebServiceError();
                wsexcep.errorCode = ErrorCode.DB_DELETE_EXCEPTION;
                wsexcep.errmsg = "DB_DELETE_EXCEPTION";
                response.errors.Add(wsexcep);
                // The log includes the SQL text, which holds the parameter placeholders rather
                // than the values.
                Global.log.Error("GetRefreshToken sql=" + sql, e);
            }
            finally
            {
                // The reader is closed before the connection it uses.
                if (dataReader != null)
                {
                    dataReader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return response;
        }
        /// <summary>
        /// 查询cid下 realAccname 和 channelType 下Account
        /// </summary>
        /// <param name="realaccname">realaccname集合</param>
        /// <param name="channelTypeId"></param>
        /// <returns></returns>
        public List<Account> GetAccountByRealAccName(List<string> realaccname, List<int> channelTypeId, int cid)
        {
            List<Account> accountList = new List<Account>();
            if (realaccname != null && realaccname.Count != 0 && channelTypeId != null && channelTypeId.Count != 0)
            {
                MySqlConnection conn = null, conn2 = null;
                MySqlDataReader read = null;
                // An empty value after stage one, from no matching channels or a failure, skips
                // the account query.
                string channelIdStr = "";
                try
                {
                    //根据channelTypeId查channelId
                    conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia");
                    string inChannelTypeIdStr = "";
                    // Builds the channel type list the same way as GetAccountByChannelType; for
                    // [2, 5] the result is "2,5".
                    for (int i = 0; i < channelTypeId.Count; i++)
                    {
                        if (channelTypeId.Count - 1 == i)
                        {
                            inChannelTypeIdStr += channelTypeId[i];
                        }
                        else
                        {
                            inChannelTypeIdStr += channelTypeId[i] + ",";
                        }
                    }
                    string sql = "SELECT channelid FROM AD_MEDIA.Channel WHERE channeltypeid IN (" + inChannelTypeIdStr + ");";
                    Global.log.Info("根据channelTypeId查channelId,sql=" + sql);
                    read = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                    while (read.Read())
                    {
                        channelIdStr += read.GetInt32("channelid") + ",";
                    }
                    if (!string.IsNullOrEmpty(channelIdStr))
                    {
                        channelIdStr = channelIdStr.Substring(0, channelIdStr.Length - 1);
                    }
                }
                catch (Exception e)
                {
                    Global.log.Error("连接数据库，查询channelId异常" + e.StackTrace);
                }
                finally
                {
                    if (read != null)
                    {
                        read.Close();
                        read = null;
                    }
                    if (conn != null)
                    {
                        conn.Close();
                        conn = null;
                    }
                }
                if (!string.IsNullOrEmpty(channelIdStr))
                {
                    //根据channelId、realaccname查Account
                    string accountTable = CidConfigHelper.GetTableName("AD_BASE.Account", cid);
                    // Each realaccname gets its own numbered parameter. For ["a", "b"] the
                    // placeholders are "@realaccname0,@realaccname1", and the list binds "a" and
                    // "b" to them.
                    List<MySqlParameter> parameters = new List<MySqlParameter>();
                    List<string> accnameParams = new List<string>();
                    for (int j = 0; j < realaccname.Count; j++)
                    {
                        accnameParams.Add("@realaccname" + j);
                        parameters.Add(new MySqlParameter("@realaccname" + j, realaccname[j]));
                    }
                    string accnames = string.Join(",", accnameParams.ToArray());
                    // Only the realaccname values are bound as parameters; the channel ids and cid
                    // are integers placed directly in the text.
                    string cidSql = "SELECT * FROM " + accountTable + " WHERE realaccname IN (" + accnames + ") AND channelid IN(" + channelIdStr + ") AND cid = " + cid + ";";
                    Global.log.Info("cidsql=" + cidSql);
                    try
                    {
                        // Unlike the other lookups, this connection is opened inside the try, so a
                        // connection failure is logged and an empty list is returned.
                        conn2 = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.SUPER, cid);
                        // The parameter array must line up with the placeholder names built above,
                        // or the command fails when it runs.
                        read = MySqlHelperBase.ExcuteReader(conn2, CommandType.Text, cidSql, parameters.ToArray());
                        while (read.Read())
                        {
                            Account account = new Account();
                            // Maps the same columns as GetAccountByChannelType, with the same NULL
                            // defaults and the same culture-based date parsing.
                            account.Realaccname = DBNull.Value == read["realaccname"] ? string.Empty : read["realaccname"].ToString();
                            account.Accid = DBNull.Value == read["accid"] ? 0 : read.GetInt32("accid");
                            account.AccName = DBNull.Value == read["accname"] ? string.Empty : read["accname"].ToString();
                            account.AccPass = DBNull.Value == read["accpass"] ? string.Empty : read["accpass"].ToString();
                            account.Token = DBNull.Value == read["token"] ? string.Empty : read["token"].ToString();
                            account.DevToken = DBNull.Value == read["devtoken"] ? string.Empty : read["devtoken"].ToString();
                            account.Cid = cid;
                            account.MediaId = DBNull.Value == read["mediaid"] ? 0 : read.GetInt32("mediaid");
                            account.ChannelId = DBNull.Value == read["channelid"] ? 0 : read.GetInt32("channelid");
                            account.ClientId = DBNull.Value == read["clientid"] ? string.Empty : read["clientid"].ToString();
                            account.Budget = DBNull.Value == read["budget"] ? 0 : read.GetFloat("budget");
                            account.Balance = DBNull.Value == read["balance"] ? 0 : read.GetFloat("balance");
                            account.ErrCode = DBNull.Value == read["errcode"] ? 0 : read.GetInt32("errcode");
                            account.ErrMsg = DBNull.Value == read["errmsg"] ? string.Empty : read["errmsg"].ToString();
                            account.CheckTime = DBNull.Value == read["checktime"] ? DateTime.MinValue : Convert.ToDateTime(read["checktime"].ToString());
                            account.Pause = DBNull.Value == read["pause"] ? 0 : read.GetInt32("pause");
                            account.DeleteFlag = DBNull.Value == read["deleteflag"] ? 0 : read.GetInt32("deleteflag");
                            account.CreateTime = DBNull.Value == read["createtime"] ? DateTime.MinValue : Convert.ToDateTime(read["createtime"].ToString());
                            account.UpdateTime = DBNull.Value == read["updatetime"] ? DateTime.MinValue : Convert.ToDateTime(read["updatetime"].ToString());
                            account.MccName = DBNull.Value == read["mccname"] ? string.Empty : read["mccname"].ToString();
                            account.MccPass = DBNull.Value == read["mccpass"] ? string.Empty : read["mccpass"].ToString();
                            account.MccClientId = DBNull.Value == read["mccclientid"] ? string.Empty : read["mccclientid"].ToString();
                            account.Quota = DBNull.Value == read["quota"] ? 0 : read.GetInt32("quota");
                            accountList.Add(account);
                        }
                    }
                    catch (Exception e)
                    {
                        // The error is logged and the accounts read before the failure are still
                        // returned.
                        Global.log.Error("GetAccountByRealAccName，查询Account异常" + e.StackTrace);
                    }
                    finally
                    {
                        if (read != null)
                        {
                            read.Close();
                            read = null;
                        }
                        if (conn2 != null)
                        {
                            conn2.Close();
                            conn2 = null;
                        }
                    }
                }
            }
            // The result can hold several accounts per realaccname when that name appears under
            // more than one matching channel.
            return accountList;
        }
    }
}
