/*
 * Shared base for the Qihoo 360 API services: it logs in with the agent's API key and an
 * AES-encrypted MD5 of the user's password, keeps the returned access token on the SEAuthHeader,
 * and builds the system parameters each request carries. GetSystemParams_Qihoo drives this flow.
 * GetAccessToken reuses the header's DeveloperToken while GlobalSetting records it as under an
 * hour old, and otherwise Get360Token logs in again and stores the new token and its creation
 * time. GetClientsByManagerLogin repeats the same password encryption against the manager login
 * and parses an XML client list. Helpers map 360 status words to ObjectStatus, unescape XML
 * entities, slice ID arrays into batches and deserialize JSON.
 */
using log4net;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace SEAPICommons.API.qihoo
{
    public class QihooBaseService : BaseService
    {
        /// <summary>
        /// Base address of the 360 API, read from the SEAPI.QihooHost app setting with a built-in
        /// fallback; it is protected static so subclasses share one value, and nothing in this
        /// class reads it.
        /// </summary>
        protected static string host_qihoo = System.Configuration.ConfigurationManager.AppSettings["SEAPI.QihooHost"] ?? "https://api.e.360.cn/dianjing";// 360API地
        
        /// <summary>
        /// 360返回结果中状态结果和我们软件不一致
        /// </summary>
        protected int TransStatus_360(string status360)
        {
            // Stays -1 for any status not listed below, so callers must treat -1 as unknown.
            int reStatus = -1;

            // Lower-casing and trimming make the match ignore case and surrounding spaces, so "
            // Pause " yields ObjectStatus.Paused; a null status throws NullReferenceException
            // here.
            status360 = status360.ToLower().Trim();

            switch (status360)
            {
                case "enable":  // 有效
                    reStatus = (int)ObjectStatus.Active;
                    break;
                case "pause":   // 暂停
                    reStatus = (int)ObjectStatus.Paused;
                    break;
                case "pending": // 审核中
                    reStatus = (int)ObjectStatus.UnActive;
                    break;
                case "reject":  // 拒绝
                    reStatus = (int)ObjectStatus.Rejected;
                    break;
                default:
                    break;   
            }

            return reStatus;
        }

        /// <summary>
        /// 替换特殊字符
        /// </summary>
        /// <returns></returns>
        protected string ReplaceSpecialChar(string data)
        { 
            if (string.IsNullOrEmpty(data))
                return data;

            // "&amp;" is decoded after "&lt;" and "&gt;", so "&amp;lt;" becomes "&lt;" and not
            // "<"; moving it first would decode twice.
            data = data.Replace("&lt;", "<");
            data = data.Replace("&gt;", ">");
            data = data.Replace("&amp;", "&");
            data = data.Replace("&apos;", "'");
            data = data.Replace("&quot;", "\"");

            return data;
        }

        /// <summary>
        /// 360的彻底批量操作由SEAPI完成，每次任务最多批量操作500個
        /// 每次dll最多500，需要分段获取Id
        /// iStart起始位置，iEnd结束位置
        /// </summary>
        /// <param name="allIDs"></param>
        /// <param name="iStart"></param>
        /// <param name="iEnd"></param>
        /// <returns></returns>
        protected long[] GetPerOperateID(long[] allIDs, int iStart, int iEnd)
        {
            // When the range covers the whole array, the same array instance is returned rather
            // than a copy, so writing into the result also changes allIDs.
            if (iStart == 0 && iEnd == allIDs.Length)
            {
                return allIDs;
            }
            else
            {
                List<long> lstIDs = new List<long>();
                // iEnd is exclusive: with 1200 IDs in batches of 500, the calls (0,500),
                // (500,1000) and (1000,1200) return 500, 500 and 200 IDs; an iEnd beyond
                // allIDs.Length throws IndexOutOfRangeException.
                for (int i = iStart; i < iEnd; i++)
                {
                    lstIDs.Add(allIDs[i]);
                }

                return lstIDs.ToArray(); 
            }
        }

        /// <summary>
        /// 获得360的系统参数
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, string> GetSystemParams_Qihoo(SEAuthHeader seheader)
        {
            // The header's agent credentials are overwritten before the token check, so the login
            // uses this apiKey and this AgentPassword, whose first 16 characters become the AES
            // key and whose remainder becomes the IV.
            seheader.AgentUserName = "YOUR-QIHOO-API-KEY";
            seheader.AgentPassword = "YOUR-QIHOO-API-SECRET-0000000000";

            Dictionary<string, string> systemParams = null;
            // A failed login makes the method return null rather than a partial dictionary, so
            // callers must check for null before sending a request.
            if (GetAccessToken(seheader))
            {
                // A fresh random serveToken is made for each call, while accessToken comes from
                // DeveloperToken, which GetAccessToken has just confirmed or refilled.
                string serveToken = GetServeToken();

                systemParams = new Dictionary<string, string>();
                systemParams.Add("apiKey", seheader.AgentUserName);               
                systemParams.Add("accessToken", seheader.DeveloperToken);
                systemParams.Add("serveToken", serveToken); 
            
                // appId is added only when ClientID is non-empty, so both null and empty leave the
                // key out.
                if (!string.IsNullOrEmpty(seheader.ClientID))
                {
                    systemParams.Add("appId", seheader.ClientID); 
                }
            }
           
            return systemParams;
        }

        /// <summary>
        /// UTC时间中国为东八区，需转化
        /// </summary>
        private uint ConvertDateTimeInt(DateTime time)
        {
            time = DateTime.Parse(time.ToString("yyyy-MM-dd HH:mm:ss"));
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            return (uint)(time - startTime).TotalSeconds;
        }
        
        /// <summary>
        /// 随机的十六位字符串
        /// </summary>
        /// <returns></returns>
        private string GetServeToken()
        {
            // A GUID's default text is 32 lowercase hex digits split into hyphenated groups, so
            // removing the hyphens leaves a 32-character hex string.
            string serveToken = Guid.NewGuid().ToString();
            serveToken = serveToken.Replace("-", string.Empty);
            return serveToken;
        }      
        
        /// <summary>
        /// AccessToken是否合法
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private bool ValidAccessToken(SEAuthHeader seheader)
        {
            // A missing header or an empty DeveloperToken means there is no token to reuse, which
            // sends GetAccessToken on to a fresh login.
            if (null == seheader || string.IsNullOrEmpty(seheader.DeveloperToken))
                return false;
            else
               return CheckAccessToken(seheader);
        }

        /// <summary>
        /// 根据历史生成的时间和当前时间的差值判断是否可以重用
        /// AccessToken存在过期时间，有一个小时有效期
        /// 检查AccessToken是否有效
        /// </summary>
        /// <param name="seheader"></param>
        private bool CheckAccessToken(SEAuthHeader seheader)
        {
            log.Debug("CheckAccessToken() starts.");

            bool flag = false;
            DateTime tokenCreatedTime = GlobalSetting.GetInstance().GetAccessTokenCreatedTime_Qihoo(seheader.DeveloperToken);
            log.Debug("tokenCreatedTime:" + tokenCreatedTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // A token is stale only when its recorded creation time is known and more than one
            // hour old. For example, created at 09:00 and checked at 10:01 gives 10:00 < 10:01, so
            // the result is false. A recorded time of DateTime.MinValue counts as valid.
            if (tokenCreatedTime != DateTime.MinValue && tokenCreatedTime.AddHours(1) < DateTime.Now)
            {
                flag = false;
            }
            else
            {
                flag = true;
                log.Debug("accessToken is valid.");
            }
           
            log.Debug("CheckAccessToken() ends. ret = " + flag.ToString());
            return flag;
        }

        /// <summary>
        /// 根据用户名和密码获取AccessToken 和 传统方式不同
        /// </summary>
        /// <returns></returns>
        public bool GetAccessToken(SEAuthHeader seheader)
        {
            log.Debug("GetAccessToken() starts.");

            bool flag = false;

            // The current token is reused first, and a login happens only when it is missing or
            // stale; Get360Token writes the new token onto seheader, so later calls within the
            // hour skip the login.
            flag = ValidAccessToken(seheader);
            if (!flag)
            {
                flag = Get360Token(seheader);
            }

            log.Debug("GetAccessToken() ends. ret = " + flag.ToString());

            return flag;
        }

        /// <summary>
        /// 通管理账户登录 后返回此管理账户下的主体客户列表
        /// </summary>
        /// <param name="seheader"></param>
        /// <param name="clientInfoList"></param>
        /// <returns></returns>
        public string GetClientsByManagerLogin(SEAuthHeader seheader, ref List<ClientInfo> clientInfoList)
        {            
            string errorMessage = null;
            try
            {
                log.Debug("GetManagers() starts.");
                // AgentPassword needs at least 32 characters: the first 16 form the key and the
                // rest the IV, of which EncryptAES uses only the first 16. A shorter value throws,
                // and the catch below turns that into the returned message.
                string key = seheader.AgentPassword.Substring(0, 16);
                string iv = seheader.AgentPassword.Substring(16);
                string s = EncryptAES(GetMD5Str(System.Text.Encoding.UTF8, seheader.Password), key, iv);
                string requestUrl = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.QihooLoginHost"] ?? "https://api.e.360.cn") + "/account/managerLogin";

                string serveToken = GetServeToken();

                Dictionary<string, string> systemParams = new Dictionary<string, string>();
                systemParams.Add("apiKey", seheader.AgentUserName);
                systemParams.Add("serveToken", serveToken);

                Dictionary<string, string> userDefParams = new Dictionary<string, string>();
                userDefParams.Add("username", seheader.User);//代理商账户名
                userDefParams.Add("passwd", s);

                HTTPBase httpBase = new HTTPBase();
                httpBase.SystemParams = systemParams;
                // This manager login goes through Post and its response is parsed as XML, whereas
                // Get360Token uses PostNew and parses JSON.
                string result = httpBase.Post(requestUrl, userDefParams);

                string logMsg = "[Qihoo.GetManagers] - resultCode=" + httpBase.ResultCode.ToString()
                    + ", quotaCost=" + httpBase.QuotaCost.ToString()
                    + ", quotaRemain=" + httpBase.QuotaRemain.ToString();

                // Result code 10000 is the success case. errorMessage then stays null, which is
                // how callers tell success from failure, and clientInfoList is replaced; it can
                // become null if the XML cannot be read.
                if (10000 == httpBase.ResultCode)
                {
                    log.Debug(logMsg);

                    clientInfoList = TransManagerResponse(result);
                }
                else
                {
                    // Any other code is turned into a message through QihooAPIInfoService, and
                    // clientInfoList is left as the caller passed it.
                    QihooAPIInfoService apiInfoService = new QihooAPIInfoService(); 
                    errorMessage = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString()) ;
                    log.Error(logMsg + ",response=" + result);
                }

                log.Debug("GetManagers() ends.");
            }
            catch(Exception ex)
            {
                // The exception's message is returned, so the caller does not take it for success.
                log.Error(ex.Message, ex);
                errorMessage = ex.Message;
            }

            return errorMessage;
        }

        /// <summary>
        /// 刷新AccessToken时间
        /// </summary>
        public void SaveAccessTokenCreatedTime(SEAuthHeader seheader)
        {
            // Records the current time as the token's creation time, which restarts the one-hour
            // window that CheckAccessToken measures.
            GlobalSetting.GetInstance().SaveAccessTokenCreatedTime_Qihoo(seheader.DeveloperToken, DateTime.Now);
        }

        private List<ClientInfo> TransManagerResponse(string response)
        {
            List<ClientInfo> customGet = null;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                long id = 0;
                ClientInfo customInfo = null;
                xmldoc.LoadXml(response);
                // Returns null when this root element is missing or the XML fails to load; the
                // root's first child holds one element per client.
                XmlNode responseNode = xmldoc.SelectSingleNode("account_managerLogin_response");
                if (responseNode != null)
                {
                    customGet = new List<ClientInfo>();
                    // If the root has no child, FirstChild is null and the exception is caught
                    // after the list was created, so the result is an empty list.
                    XmlNodeList customNodes = responseNode.FirstChild.ChildNodes;
                    if (customNodes != null)
                    {
                        string nodName = null;
                        foreach (XmlNode customNode in customNodes)
                        {
                            customInfo = new ClientInfo();
                            foreach (XmlNode childNode in customNode.ChildNodes)
                            {
                                // Field names are matched without regard to case; unknown elements
                                // are ignored, and missing ones leave the ClientInfo default.
                                nodName = childNode.Name.ToLower();
                                switch (nodName)
                                {
                                    case "uid":
                                        // A uid that does not parse gives 0, since TryParse sets
                                        // id to 0 on failure; id is shared across clients but
                                        // reset by each TryParse.
                                        long.TryParse(childNode.InnerText.ToString(), out id);
                                        customInfo.Userid = id;
                                        break;
                                    case "username":// 这是UserName
                                        customInfo.Username = childNode.InnerText;
                                        break;
                                    case "accesstoken":
                                        customInfo.AccessToken = childNode.InnerText;
                                        break;
                                }
                            }
                            customGet.Add(customInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }

            return customGet;
        }

        /// <summary>
        /// 根据用户名和密码获取360Token
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private bool Get360Token(SEAuthHeader seheader)
        {
            log.Debug("Get360Token() starts.");

            bool flag = false;
            // The UTF-8 password's MD5 is 32 lowercase hex characters, exactly two 16-byte blocks,
            // so EncryptAES adds no zero padding and returns 64 hex characters.
            string key =  seheader.AgentPassword.Substring(0,16);
            string iv = seheader.AgentPassword.Substring(16);
            string s = EncryptAES(GetMD5Str(System.Text.Encoding.UTF8, seheader.Password), key, iv);
            string requestUrl = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.QihooLoginHost"] ?? "https://api.e.360.cn") + "/account/clientLogin";
            
            string serveToken = GetServeToken();

            Dictionary<string, string> systemParams = new Dictionary<string, string>();
            systemParams.Add("apiKey", seheader.AgentUserName);
            systemParams.Add("serveToken", serveToken);

            Dictionary<string, string> userDefParams = new Dictionary<string, string>();
            userDefParams.Add("username", seheader.User);//代理商账户名
            userDefParams.Add("passwd", s);

            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = systemParams;
            string result = httpBase.PostNew(requestUrl, userDefParams);

            string logMsg = "[Qihoo.Get360Token] - resultCode=" + httpBase.ResultCode.ToString()
                + ", quotaCost=" + httpBase.QuotaCost.ToString()
                + ", quotaRemain=" + httpBase.QuotaRemain.ToString();

            // On success the token and its creation time are stored, so the next GetAccessToken
            // within an hour reuses the token instead of logging in.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logMsg);

                string token = string.Empty;
                string sessionToken = string.Empty;

                // TransResJsonFormat leaves sessionToken empty, so seheader.Token becomes empty;
                // if the JSON cannot be read, DeveloperToken becomes an empty string as well.
                token = TransResJsonFormat(result, ref sessionToken);
                seheader.DeveloperToken = token;
                seheader.Token = sessionToken;

                GlobalSetting.GetInstance().SaveAccessTokenCreatedTime_Qihoo(seheader.DeveloperToken, DateTime.Now);

                flag = true;
            }
            else
            {
                log.Error(logMsg + ",response=" + result);
            }

            log.Debug("Get360Token() ends. ret = " + flag.ToString());
            return flag;
        }

        /// <summary>
        /// 解析360返回的XML,XNode InnerText中有Xmlns的问题
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private string TransResponse(string response,ref string sessionToken)
        {
            string token = string.Empty;
            sessionToken = string.Empty;

            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.LoadXml(response);
                XmlNode tokenNode = xmldoc.SelectSingleNode("account_clientLogin_response");
                if (tokenNode != null)
                {
                    XmlNodeList tokenChildNodes = tokenNode.ChildNodes;
                    if (tokenChildNodes != null)
                    {
                        string nodName = null;
                        foreach (XmlNode tokenChildNode in tokenChildNodes)
                        {
                            nodName = tokenChildNode.Name.ToLower();
                            switch (nodName)
                            {
                                case "accesstoken":
                                    token = tokenChildNode.InnerText;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("TransResponse() ", ex);
            }

            return token;
        }

        /// <summary>
        /// 解析360返回的Json
        /// </summary>
        /// <param name="response"></param>
        /// <param name="sessionToken"></param>
        /// <returns></returns>
        private string TransResJsonFormat(string response, ref string sessionToken)
        {
            string token = string.Empty;
            sessionToken = string.Empty;

            try
            {
                // Only accessToken is taken from the result; a failed or null deserialization
                // leaves token as the empty string.
                QihooUserToken useToken = ConvertJsonToObj<QihooUserToken>(response);
                if (null != useToken)
                {
                    token = useToken.accessToken;
                }
            }
            catch (Exception ex)
            {
                log.Error("TransResponse() ", ex);
            }

            return token;
        }

		// 获得MD5加密串

		private String GetMD5Str(Encoding eCode, string sourceStr)

		{

			Byte[] bytes = eCode.GetBytes(sourceStr);

			// The digest is 16 bytes, and each byte is written as two lowercase hex digits, giving
			// 32 characters.
			Byte[] outData = MD5.Create().ComputeHash(bytes);

			StringBuilder sBuilder = new StringBuilder();

			for (int i = 0; i < outData.Length; i++)

			{

				sBuilder.Append(outData[i].ToString("x2"));

			}

			return sBuilder.ToString();

		}

        // 先确认你用的是Rijndael,而不是AES，他们有一点点不同导致结果有差异
        // 获得AES加密算法
		private String EncryptAES(string encryptString, string key, string iv)

		{

			try

			{

				byte[] originalData = Encoding.UTF8.GetBytes(encryptString);

				// Rijndael with its default 128-bit block, a 16-byte ASCII key and CBC mode is
				// AES-128; the key and IV each take the first 16 characters of their strings.
				SymmetricAlgorithm sa = Rijndael.Create();

				sa.Key = Encoding.ASCII.GetBytes(key.Substring(0, 16));

				sa.IV = Encoding.ASCII.GetBytes(iv.Substring(0, 16));

				sa.Mode = CipherMode.CBC;

				// Zero padding fills only a partial last block: 32 input bytes give 32 output
				// bytes, while 20 would give 32.
				sa.Padding = PaddingMode.Zeros;

				MemoryStream ms = new MemoryStream();

				CryptoStream cs = new CryptoStream(ms, sa.CreateEncryptor(), CryptoStreamMode.Write);

				cs.Write(originalData, 0, originalData.Length);

				// FlushFinalBlock must run before ms.ToArray(); otherwise the last block is still
				// buffered in the CryptoStream and missing from the result.
				cs.FlushFinalBlock();

				byte[] encryptedData = ms.ToArray();

				StringBuilder sBuilder = new StringBuilder();

				for (int i = 0; i < encryptedData.Length; i++)

				{

					sBuilder.Append(encryptedData[i].ToString("x2"));

				}

				ms.Close();

				cs.Close();

				return sBuilder.ToString();

			}

			catch (Exception ex)

			{

				return encryptString;

			}

		}

        /// <summary>
        /// 用JavaScriptSerializer做json和类类型的转换 
        /// </summary>
        /// <typeparam name="T">类类型</typeparam>
        /// <param name="content">json串</param>
        /// <returns></returns>
        public T ConvertJsonToObj<T>(string content)
        {
            T obj = default(T);
            try
            {
                // JavaScriptSerializer binds JSON keys to properties by name, so QihooUserToken's
                // property names must match the response keys; the raised MaxJsonLength stops long
                // responses from throwing.
                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue; // 在序列化与反列化时提高最大长度的设置
                obj = js.Deserialize<T>(content); 
            }
            catch (System.Exception ex)// 捕获异常，return null
            {
                // Failures are logged along with the raw content, and default(T) is returned,
                // which is null for class types such as QihooUserToken.
                log.Error("TransResponse() ", ex);
                log.Error(content);
            }
            return obj;
        }

    }

    /// <summary>
    /// Shape of the client-login JSON that TransResJsonFormat deserializes; only accessToken is
    /// read.
    /// </summary>
    public class QihooUserToken
    {
        /// <summary>
        /// uid
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// accessToken
        /// </summary>
        public string accessToken { get; set; }
    }
}
