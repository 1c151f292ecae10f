/*
 * Wraps one advertising account's session: SetAuthHead builds an SEAuthHeader from an account
 * record, and the other methods call a CLService built from that header. Through it they read
 * account info, read or set keyword bids and pause state, look up plans, units and keywords, list
 * tabs, and start or page tab-based price updates. The header and the CLService are instance
 * fields shared by every call, so SetAuthHead (or the Authheader setter) must run first; the read
 * methods return null or false while the header is null. Several methods hold lock(this), and the
 * keyword and lookup methods retry only on thrown exceptions, up to maxretry times. A
 * default-account list read through DataReader supplies fallback tokens and agent credentials,
 * chosen by NextProxyIndex, and static DesEncode helpers produce Base64 DES output under a key
 * that changes each month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using SEAPICommons.common;
using System.Net;
using NorraTor.DDL;
using System.Security.Cryptography;
using System.IO;
using SEAPICommons.common.Entity.baiduV4;

namespace NorraTor.RENTETIX
{
    // The callers name this class AGAPI (NorraTor.RENTETIX.AGAPI, AGAPI.AGAPI); Operate/* name it RENTETIX.
    public class AGAPI
    {
        /// <summary>
        /// Set by SetAuthHead or the Authheader property and null until then; every CLService this
        /// class creates is built from it.
        /// </summary>
        private SEAuthHeader authheader;
        /// <summary>
        /// Attempt limit for the retry loops, fixed at 10 by the constructor.
        /// </summary>
        private int maxretry;
        /// <summary>
        /// When false, GetNextProxy returns null, so SetAuthHead keeps the account's own token and
        /// sets no agent fields.
        /// </summary>
        private Boolean useProxy = true;
        /// <summary>
        /// Most methods create this lazily and reuse it, but GetAccountInfo(ref), GetAccountTabs,
        /// UpdateKeywordPriceByTabs and getTaskDetailList replace it on every call.
        /// </summary>
        public CLService clService = null;
        /// <summary>
        /// -1 means no default account has been chosen; GetNextProxy moves it to 0 when the
        /// account's token is blank, and any value from 0 up indexes the default-account list.
        /// </summary>
        private int nextProxyIndex = -1;
        private string[] _openDomains = null;
        private long accLevel_UserId = 0;
        public AGAPI()
        {
            maxretry = 10;
            authheader = null;
            clService = null;
        }
        /// <summary>
        /// Delegates to the current service, so clService must already exist, either set directly
        /// or created by an earlier call.
        /// </summary>
        public void ClearCache()
        {
            clService.ClearCache();
        }

        /// <summary>
        /// 允许搜狗账户开通的网站域名
        /// </summary>
        public string[] OpenDomains { get { return _openDomains; } set { _openDomains = value; } }


        /// <summary>
        /// 账户等级，主账户Id
        /// </summary>
        public long AccLevelUserId { get { return accLevel_UserId; } set { accLevel_UserId = value; } }
        /// <summary>
        /// Returns -1 before any header has been set.
        /// </summary>
        public int SE
        {
            get
            {
                if (authheader != null)
                {
                    return authheader.Se;
                }
                return -1;
            }
        }
        public Boolean UseProxy
        {
            get
            {
                return useProxy;

            }
            set
            {
                useProxy = value;
            }
        }
        public int NextProxyIndex { get { return nextProxyIndex; } set { nextProxyIndex = value; } }
        public SEAuthHeader Authheader { get { return authheader; } set { authheader = value; } }

        /// <summary>
        /// POSTs to the address in the SogouKeyAddr app setting, or the built-in default, with the
        /// agent name as the username query value, and reads the first response line as a key. It
        /// then returns md5hex(md5hex(agentPassword) + key), which is 32 lowercase hex characters.
        /// </summary>
        String GetSogouPassword(String agentName, String agentPassword)
        {
            Encoding encoding = Encoding.GetEncoding("utf-8");
            string url = (System.Configuration.ConfigurationManager.AppSettings["SogouKeyAddr"] ?? "http://api.agent.sogou.com:80/getkey.do") + "?username=" + agentName;
            HttpWebResponse webResponse = CustomerReportWebServiceV4.operation.HttpWebResponseUtility.CreatePostHttpResponse(url, null, null, null, encoding, null);

            StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), encoding);
            string str = streamReader.ReadLine();
            webResponse.Close();
            // The password is hashed on its own first and the key is appended to that hex string,
            // so the order of the two hashes matters.
            str = GetMD5Str(Encoding.UTF8, GetMD5Str(Encoding.UTF8, agentPassword) + str);

            return str;
        }

        #region md5
        /// <summary>
        /// 获取签名
        /// </summary>
        private String GetMD5Str(Encoding eCode, String sourceStr)
        {
            // Hashes the bytes in the given encoding and writes two lowercase hex digits per byte,
            // so the 16-byte MD5 digest becomes a 32-character string.
            byte[] bytes = eCode.GetBytes(sourceStr);
            byte[] arrayBytes = MD5.Create().ComputeHash(bytes);
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < arrayBytes.Length; i++)
            {
                strBuilder.Append(arrayBytes[i].ToString("x2"));
            }
            return strBuilder.ToString();
        }
        #endregion
        /// <summary>
        /// Replaces the whole header under the lock, then fills it according to accInfo.SE. An SE
        /// value other than 1, 2, 3, 10 or 15 leaves a fresh header with none of these fields set.
        /// </summary>
        public void SetAuthHead(Entity.TalneVan accInfo)
        {
            lock (this)
            {
                authheader = new SEAuthHeader();
                if (accInfo.SE == 2)
                {
                    String developToken = accInfo.DeveloperToken;
                    // A blank or whitespace developer token falls back to the token of the first
                    // default account for the same MediaId and ChannelId; if that list is null or
                    // empty, the blank token is kept.
                    if (String.IsNullOrEmpty(developToken) || developToken.Trim().Length == 0)
                    {
                        NorraTor.DDL.DataReader dr = new NorraTor.DDL.DataReader();
                        List<Entity.TalneVan> infoList = dr.GetAGDefaultAccount(accInfo.MediaId, accInfo.ChannelId);
                        if (infoList != null && infoList.Count > 0)
                        {
                            developToken = infoList[0].DeveloperToken;
                        }
                    }

                    authheader.ClientID = accInfo.ClientID;
                    authheader.DeveloperToken = developToken;
                    authheader.Token = accInfo.Token;
                    authheader.Se = 2;
                    authheader.User = accInfo.Accname;
                }
                else if (accInfo.SE == 3)
                {
                    String accToken = accInfo.Token;
                    // When a default account is returned, its name and derived password become the
                    // agent credentials, ClientID is fixed at "1.0.0", and its token replaces the
                    // account's own. User and Password always stay the account's own. Deriving the
                    // password makes a network call while the lock is held.
                    Entity.TalneVan pInfo = GetNextProxy(accInfo);
                    if (pInfo != null)
                    {
                        authheader.AgentUserName = pInfo.Accname;

                        authheader.AgentPassword = GetSogouPassword(pInfo.Accname, pInfo.Accpass);
                        authheader.ClientID = "1.0.0";
                        accToken = pInfo.Token;
                    }
                    authheader.User = accInfo.Accname;
                    authheader.Password = accInfo.Accpass;
                    authheader.Token = accToken;
                    authheader.Se = accInfo.SE;
                }
                else if (accInfo.SE == 1)
                {
                    String accToken = accInfo.Token;
                    // Here a returned default account only supplies its token, and the switch is
                    // logged; no agent fields are set for SE 1.
                    Entity.TalneVan pInfo = GetNextProxy(accInfo);
                    if (pInfo != null)
                    {
                        NorraTor.Function.CLLog.Info(String.Format("账户：{0} 的token失效。", accInfo.Accname));
                        accToken = pInfo.Token;
                    }
                    authheader.User = accInfo.Accname;
                    authheader.Password = accInfo.Accpass;
                    authheader.Se = accInfo.SE;
                    authheader.Token = accToken;
                }
                else if (accInfo.SE == 10)
                {
                    //快车
                    authheader.Se = accInfo.SE;
                    authheader.User = accInfo.Accname;
                    authheader.Password = accInfo.Accpass;
                    // SE 10 and SE 15 copy the account fields directly with no default-account
                    // lookup; SE 10 also sets fixed agent credentials.
                    authheader.AgentUserName = "AGENT_USERNAME_PLACEHOLDER";
                    authheader.AgentPassword = "AGENT_PASSWORD_PLACEHOLDER";
                    authheader.Token = accInfo.Token;
                    authheader.DeveloperToken = accInfo.DeveloperToken;

                }
                else if (accInfo.SE == 15)
                {
                    //云推广
                    authheader.Se = accInfo.SE;
                    authheader.User = accInfo.Accname;
                    authheader.Password = accInfo.Accpass;
                    authheader.Token = accInfo.Token;
                    authheader.DeveloperToken = accInfo.DeveloperToken;
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty input. The key depends on the current month, so text
        /// encoded in one month is encoded differently after the month changes, and decoding it
        /// needs the key of the month it was encoded in.
        /// </summary>
        public static String DesEncode(String plainText)
        {
            if (String.IsNullOrEmpty(plainText)) return null;
            String result = DesEncode(plainText, DesKey(System.DateTime.Now));
            return result;
        }
        //加密
        static String DesKey(System.DateTime date)
        {
            // MD5Encode returns a 24-character Base64 string, and its first 8 characters form the
            // 8-byte DES key. Because the input includes the year and month in "yyyyMM" form, the
            // key is the same for every call within one calendar month.
            return MD5Encode("DES_KEY_SEED_PLACEHOLDER" + date.ToString("yyyyMM")).Substring(0, 8);
        }
        static String MD5Encode(String plainText)
        {
            byte[] textBytes = Encoding.UTF8.GetBytes(plainText);
            // Unlike GetMD5Str, this returns Base64 rather than hex: the 16 hash bytes become 24
            // characters ending in "==".
            return Convert.ToBase64String((new MD5CryptoServiceProvider()).ComputeHash(textBytes));
        }
        static String DesEncode(String plainText, String key)
        {
            if (String.IsNullOrEmpty(plainText) || String.IsNullOrEmpty(key)) return null;
            // The same string serves as both key and IV.
            return DesEncode(plainText, key, key);
        }
        static String DesEncode(String plainText, String key, String iv)
        {
            if (String.IsNullOrEmpty(plainText) || String.IsNullOrEmpty(key) || String.IsNullOrEmpty(iv)) return null;
            String encryptText = null;
            try
            {
                // DES needs an 8-byte key and IV; an 8-character Base64 string from DesKey is
                // plain ASCII, so it gives exactly 8 bytes.
                byte[] keyBytes = Encoding.ASCII.GetBytes(key);
                byte[] ivBytes = Encoding.ASCII.GetBytes(iv);
                MemoryStream ms = new MemoryStream();
                using (ms)
                {
                    ICryptoTransform desProvider = (new DESCryptoServiceProvider()).CreateEncryptor(keyBytes, ivBytes);
                    CryptoStream cs = new CryptoStream(ms, desProvider, CryptoStreamMode.Write);
                    using (cs)
                    {
                        using (StreamWriter sw = new StreamWriter(cs))
                        {
                            sw.Write(plainText);
                            sw.Flush();
                            // FlushFinalBlock writes the last padded block before the buffer is
                            // read. GetBuffer can return an array longer than the data, so only
                            // ms.Length bytes are encoded; any exception leaves the result null.
                            cs.FlushFinalBlock();
                            sw.Flush();
                            encryptText = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return encryptText;
        }

        /// <summary>
        /// Returns null when proxies are off. A blank token with the index still at -1 moves the
        /// index to 0. With index 0 or above, the default-account list is read on every call and
        /// the entry at that index is returned, or null if the list is too short. Example: an index
        /// of 2 against a two-entry list gives null, and a non-blank token with the index at -1
        /// gives null without any database read.
        /// </summary>
        public Entity.TalneVan GetNextProxy(Entity.TalneVan accInfo)
        {
            if (!useProxy) return null;
            String accToken = accInfo.Token;
            if ((String.IsNullOrEmpty(accToken) || accToken.Trim().Length == 0) && nextProxyIndex == -1)
            {
                nextProxyIndex = 0;
            }
            if (nextProxyIndex >= 0)
            {
                NorraTor.DDL.DataReader dr = new NorraTor.DDL.DataReader();
                List<Entity.TalneVan> infoList = dr.GetAGDefaultAccount(accInfo.MediaId, accInfo.ChannelId);
                if (infoList != null)
                {
                    if (infoList.Count > nextProxyIndex)
                    {
                        return infoList[nextProxyIndex];
                    }
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Always builds a new CLService. For SE 2 it returns a local SEAccountInfo with Rquota
        /// 10000 and makes no service call. A service error is logged and put in msg, yet the info
        /// is still returned. For SE 3 with an agent user, Rquota is forced to 10000. An exception
        /// sets msg and returns null.
        /// </summary>
        public SEAccountInfo GetAccountInfo(ref String msg)
        {
            lock (this)
            {
                if (authheader == null)
                {
                    msg = "用户密码不正确！";
                    return null;
                }
                clService = new CLService(authheader);
                try
                {
                    if (authheader.Se == 2)
                    {
                        SEAccountInfo info = new SEAccountInfo();
                        info.Rquota = 10000;
                        return info;
                    }
                    SEAccountInfo accInfo = clService.GetAccountInfo();
                    if (!String.IsNullOrEmpty(accInfo.Error))
                    {
                        msg = "账户" + authheader.User + accInfo.Error;
                        NorraTor.Function.CLLog.Error(msg);
                    }
                    else if (authheader.Se == 3 && (!String.IsNullOrEmpty(authheader.AgentUserName)))
                    {
                        accInfo.Rquota = 10000;
                    }
                    return accInfo;
                }
                catch (Exception ex)
                {
                    NorraTor.Function.CLLog.Error(ex.Message, ex);
                    msg = "账户" + authheader.User + "不能使用！" + ex.Message;
                    NorraTor.Function.CLLog.Error(msg);
                    return null;
                }
            }
        }
        /// <summary>
        /// Same account lookup without a message: it reuses an existing service, and an exception
        /// returns null.
        /// </summary>
        public SEAccountInfo GetAccountInfo()
        {
            lock (this)
            {
                if (authheader == null) return null;
                if (clService == null)
                {
                    clService = new CLService(authheader);
                }
                try
                {
                    if (authheader.Se == 2)
                    {
                        SEAccountInfo info = new SEAccountInfo();
                        info.Rquota = 10000;
                        return info;
                    }
                    return clService.GetAccountInfo();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Only thrown exceptions are retried. A keyword that is not found returns false at once. A
        /// price of 0 or below falls back to the unit's MaxPrice, and a missing unit returns false.
        /// Example: keyword price 0 and unit MaxPrice 1.5 give price 1.5 and true. When all
        /// maxretry attempts throw, the result is false.
        /// </summary>
        public bool GetKeywordBid(String Campname, String Gpname, String Kwname, out double price, out String status)
        {
            lock (this)
            {
                price = 0;
                status = String.Empty;
                if (authheader == null) return false;
                if (clService == null)
                {
                    clService = new CLService(authheader);
                }
                bool ret = true;
                for (int i = 0; i < maxretry; i++)
                {
                    try
                    {
                        SEKeyword keyword = clService.GetKeywordByName(Campname, Gpname, Kwname);
                        if (keyword != null)
                        {
                            price = keyword.Price;
                            status = Function.CLFunction.GetAGStatusDes(keyword.Status);
                            if (price <= 0)
                            {
                                SEUnit unit = clService.GetUnitByUnitName(Campname, Gpname);
                                if (unit != null)
                                {
                                    price = unit.MaxPrice;
                                }
                                else return false;
                            }
                        }
                        else return false;
                        break;
                    }
                    catch (Exception)
                    {
                        if (i < maxretry - 1)
                        {
                            continue;
                        }
                        ret = false;
                        break;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Same lookup, with the status text discarded.
        /// </summary>
        public bool GetKeywordBid(String Campname, String Gpname, String Kwname, out double price)
        {
            String status = String.Empty;
            return GetKeywordBid(Campname, Gpname, Kwname, out price, out status);
        }

        /// <summary>
        /// Reads the current keyword so the update resends its match type and both destination
        /// URLs, with the Specified flags set. A keyword that is not found ends the loop with true
        /// and sends no update. A null result.Obj gives false; exceptions are retried up to
        /// maxretry times, and the last one is logged.
        /// </summary>
        public bool SetKeywordBid(String Campname, String Gpname, String Kwname, double price)
        {
            lock (this)
            {
                bool ret = true;
                if (clService == null) clService = new CLService(authheader);

                for (int i = 0; i < maxretry; i++)
                {
                    try
                    {
                        SEKeyword keyword = clService.GetKeywordByName(Campname, Gpname, Kwname);
                        if (keyword != null)
                        {
                            SEKeyword[] keywords = new SEKeyword[1];
                            keywords[0] = new SEKeyword();
                            keywords[0].PlanName = Campname;
                            keywords[0].UnitName = Gpname;
                            keywords[0].Keyword = Kwname;
                            keywords[0].Price = price;
                            keywords[0].PriceSpecified = true;
                            keywords[0].MatchType = keyword.MatchType;
                            keywords[0].PcDestinationUrl = keyword.PcDestinationUrl;
                            keywords[0].PcDestinationUrlSpecified = true;
                            keywords[0].MobileDestinationUrl = keyword.MobileDestinationUrl;
                            keywords[0].MobileDestinationUrlSpecified = true;
                            OperResult result = clService.UpdateKeyword(keywords);
                            if (result.Obj != null)
                            {
                                // After an accepted update, the keyword is looked up again and the
                                // price and status returned by the update are copied onto that
                                // object.
                                SEKeyword currentKeyword = clService.GetKeywordByName(Campname, Gpname, Kwname);
                                if (currentKeyword != null)
                                {
                                    // Expects Obj to be an SEKeyword array with at least one
                                    // element; a cast or index failure here counts as an exception
                                    // and triggers a retry.
                                    SEKeyword updatedKeyword = (result.Obj as SEKeyword[])[0];
                                    currentKeyword.Price = updatedKeyword.Price;
                                    currentKeyword.Status = updatedKeyword.Status;
                                }
                            }
                            else ret = false;
                        }
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (i < maxretry - 1)
                        {
                            continue;
                        }
                        ret = false;
                        NorraTor.Function.CLLog.Error(ex.Message, ex);
                        break;
                    }
                }
                return ret;

            }
        }
        public bool SetKeywordPause(String Campname, String Gpname, String Kwname, bool pause)
        {
            lock (this)
            {
                bool ret = true;

                // The request is built once, outside the loop, so every retry sends the same
                // object: Pause from the argument, PauseStatus 1 and a null PcDestinationUrl.
                SEKeyword[] keywords = new SEKeyword[1];
                keywords[0] = new SEKeyword();
                keywords[0].PlanName = Campname;
                keywords[0].UnitName = Gpname;
                keywords[0].Keyword = Kwname;
                keywords[0].Pause = pause;
                keywords[0].PauseStatus = 1;
                keywords[0].PcDestinationUrl = null;
                if (clService == null) clService = new CLService(authheader);
                for (int i = 0; i < maxretry; i++)
                {
                    try
                    {
                        // A null result.Obj gives false with no retry; only exceptions are
                        // retried, and the last one is logged.
                        OperResult result = clService.UpdateKeyword(keywords);
                        if (result.Obj != null)
                        {
                            SEKeyword currentKeyword = clService.GetKeywordByName(Campname, Gpname, Kwname);
                            if (currentKeyword != null)
                            {
                                SEKeyword updatedKeyword = (result.Obj as SEKeyword[])[0];
                                currentKeyword.Pause = updatedKeyword.Pause;
                            }
                        }
                        else ret = false;
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (i < maxretry - 1)
                        {
                            continue;
                        }
                        ret = false;
                        NorraTor.Function.CLLog.Error(ex.Message, ex);
                        break;
                    }
                }
                return ret;
            }

        }
        /// <summary>
        /// Takes no lock. Each exception is logged and retried, and after maxretry failures null is
        /// returned. An empty array makes plans[0] throw inside the try, so it is retried like a
        /// service error. A null array returns null at once.
        /// </summary>
        public SEPlan GetPlanByName(String campname)
        {
            if (authheader == null) return null;

            SEPlan plan = null;
            if (clService == null)
            {
                clService = new CLService(authheader);
            }
            int i = 0;
            while (i < maxretry)
            {
                try
                {
                    SEPlan[] plans = clService.GetPlanByName(new string[] { campname });
                    if (plans != null)
                    {
                        plan = plans[0];
                    }
                }
                catch (Exception ex)
                {
                    i++;
                    NorraTor.Function.CLLog.Error("GetPlanByName(" + campname + ") err.", ex);
                    continue;
                }
                break;
            }
            return plan;
        }
        public SEUnit GetUnitByName(String campname, String gpname)
        {
            if (authheader == null) return null;

            SEUnit unitTemp = null;
            if (clService == null)
            {
                clService = new CLService(authheader);
            }
            int i = 0;
            // Only thrown exceptions advance the counter, so a null unit returns on the first
            // attempt; maxretry logged failures give null.
            while (i < maxretry)
            {
                try
                {
                    unitTemp = clService.GetUnitByUnitName(campname, gpname);
                }
                catch (Exception ex)
                {
                    i++;
                    NorraTor.Function.CLLog.Error("GetUnitByName(" + campname + "," + gpname + ") err.", ex);
                    continue;
                }
                break;
            }
            return unitTemp;
        }
        public SEKeyword GetKeywordByName(String Campname, String Gpname, String Kwname)
        {
            if (authheader == null) return null;

            SEKeyword keyword = null;
            if (clService == null)
            {
                clService = new CLService(authheader);
            }
            int i = 0;
            // Same retry pattern as GetUnitByName; the log text names GetKeywordStatus.
            while (i < maxretry)
            {
                try
                {
                    keyword = clService.GetKeywordByName(Campname, Gpname, Kwname);
                }
                catch (Exception ex)
                {
                    i++;
                    NorraTor.Function.CLLog.Error("GetKeywordStatus(" + Campname + "," + Gpname + "," + Kwname + ") err.", ex);
                    continue;
                }
                break;
            }
            return keyword;
        }
        /// <summary>
        /// Holds the lock while calling GetKeywordByName, which has no lock of its own. The result
        /// is false when no keyword comes back, and true with the converted status otherwise.
        /// </summary>
        public bool GetKeywordStatus(String Campname, String Gpname, String Kwname, out String status)
        {
            lock (this)
            {
                status = "";
                bool ret = true;
                SEKeyword keyword = GetKeywordByName(Campname, Gpname, Kwname);
                if (keyword != null)
                {
                    status = Function.CLFunction.GetAGStatusDes(keyword.Status);
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
        }


        /**
     * 根据账户获取其下所有标签
     */
        public SETabs[] GetAccountTabs(int idType)
        {
            // Replaces clService on each call and passes idType through unchanged. A null header
            // or any exception is logged and returns null.
            lock (this)
            {
                if (authheader == null)
                {
                    String msg = "用户密码不正确！";
                    NorraTor.Function.CLLog.Error(msg);
                    return null;
                }
                clService = new CLService(authheader);
                try
                {
                    return clService.GetTabs(idType);
                }
                catch (Exception ex)
                {
                    NorraTor.Function.CLLog.Error(ex.Message, ex);
                    string msg = "账户" + authheader.User + "下标签不能使用！" + ex.Message;
                    NorraTor.Function.CLLog.Error(msg);
                    return null;
                }

            }

        }

        //keywordPrice更新，按标签
        public OperResult UpdateKeywordPriceByTabs(long userId, Boolean isUpper, String expression, double limit, List<int> tabs)
        {

            // Builds an asynchronous update over the whole account. The price expression is used
            // as the new value, and limit is set as the upper bound when isUpper is true or the
            // lower bound otherwise. Rows are filtered to the field "tabs" with operator "in". The
            // scope uses idType 2, with userId as both the owner and the only id. Any exception,
            // including a null tabs list, is logged and returns null.
            clService = new CLService(authheader);
            try
            {
                AsyncUpdateWordRequest asyRequest = new AsyncUpdateWordRequest();

                asyRequest.checkAll = true;
                //将表达式修改为新值，指定为自定义调价 
                item tempItems = new item();
                tempItems.price = expression;
                asyRequest.items = tempItems;

                itemhelper tempHelper = new itemhelper();
                if (isUpper)
                {
                    tempHelper.upperLimit = limit;
                }
                else//默认按小于调价
                {
                    tempHelper.lowerLimit = limit;
                }
                asyRequest.itemsHelper = tempHelper;

                //数据过滤：账号全选
                checkcondition tempCondition = new checkcondition();
                ConditionFilter tabFilter = new ConditionFilter();
                tabFilter.field = "tabs";
                tabFilter.op = "in";

                tabFilter.values = tabs.ToArray();

                tempCondition.fieldFilters = new ConditionFilter[] { tabFilter };

                tempCondition.userId = userId;
                tempCondition.idType = 2;//2 账户

                tempCondition.ids = new long[] { userId };
                asyRequest.checkAllCondition = tempCondition;

                return clService.UpdateKeywordPriceByTabs(asyRequest);

            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                return null;
            }
        }

        public OperResult getTaskDetailList(long taskId, int pageNum, int pagesize)
        {
            clService = new CLService(authheader);
            try
            {
                AsyncGetTaskDataRequest req = new AsyncGetTaskDataRequest();
                req.taskId = taskId;
                // The limit array holds the page number first and the page size second.
                req.limit = new int[] { pageNum, pagesize };
                return clService.getTaskDetailList(req);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                return null;
            }
        }
    }
}
