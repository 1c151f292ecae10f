/*
 * Caches one authenticated AGAPI per search engine and account name for the signed-in user, and
 * builds it on first request. GetAPIPro first looks in agAPIs, then in ignoreAGAPIs for a stored
 * failure. It then checks the engine against MediaList and the account against accInfoDic, and
 * finally probes the account through successive proxies until GetAccountInfo returns data.
 * accInfoDic is built lazily from the current user's account list, keyed by engine ID and by
 * trimmed, lower-cased name, and mediaList is built once from the product registration name.
 * ClearAPIsCache drops the API cache, the failure record and the account index so they are rebuilt
 * on the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Function;
using NorraTor.Entity;
using SEAPICommons.common;
using NorraTor.Common;
using SearchEngine = NorraTor.Common.MediaType;

namespace NorraTor.RENTETIX
{
    /// <summary>
    /// 调用接口API的缓存类
    /// 至少三层的缓存结构：
    /// 第一层为 Dictionary<int,Dictionary<string,AGAPI>>： 搜索引擎ID 到账户名与api的映射 
    /// 第二层为　Dictionary<string,AGAPI> API key= SE名称 + 用户登录名， value AGAPI包括所有API的实体
    /// 第三层为　AGAPI api集合　维护用户所有API缓存对象的集合
    /// </summary>
    public class AGAPICache
    {
        /// <summary>
        /// Serializes GetAPIPro so that two callers cannot build and insert an API for the same
        /// account at the same time.
        /// </summary>
        private static Object _lock = new Object();
        /// <summary>
        /// The outer key is the search engine ID; the inner key is the account name exactly as it
        /// was passed to GetAPIPro, not trimmed or lower-cased.
        /// </summary>
        private static Dictionary<int, Dictionary<string, AGAPI>> agAPIs = new Dictionary<int, Dictionary<string, AGAPI>>();

        /// <summary>
        /// 这个账户是否失败过，如果失败过，就不用再初始化，直接退出
        /// </summary>
        private static Dictionary<string, string> ignoreAGAPIs = new Dictionary<string, string>();

        /// <summary>
        /// 缓存用户登录到系统的账户 账户ID与账户名
        /// </summary>
        private static Dictionary<int, Dictionary<string, TalneVan>> accInfoDic = null;

        /// <summary>
        /// 需要secureLogin标记，用来确定是否需要进行secureLogin
        /// </summary>
        static bool needSecureLogin = true;

        /// <summary>
        /// Exposes the live cache dictionary; assigning a new one replaces the whole cache without
        /// calling ClearCache on the APIs it held.
        /// </summary>
        public static Dictionary<int, Dictionary<string, AGAPI>> AgAPIs
        {
            get { return agAPIs; }
            set { agAPIs = value; }
        }

        public static bool NeedSecureLogin
        {
            get { return needSecureLogin; }
            set { needSecureLogin = value; }
        }

        /// <summary>
        /// 账户验证
        /// </summary>
        /// <param name="seId"></param>
        /// <param name="accName"></param>
        /// <returns></returns>
        public static bool AccountValidate(int seId, string accName)
        {
            // Discards the failure message, so only the boolean result reaches the caller.
            string msg = String.Empty;
            return AccountValidate(seId, accName, ref msg);
        }

        public static bool AccountValidate(int seId, string accName,ref string msg)
        {
            // An empty name or the placeholder entry "请选择账户" is rejected before any cache or
            // network lookup.
            if (String.IsNullOrEmpty(accName) || accName == "请选择账户")
            {
                msg = "请选择帐户！";
                return false;
            }
            else
            {
                // Validity means GetAPIPro produced an API, which can involve contacting the
                // search engine on first use; when it returns null, msg carries the reason.
                AGAPI api = GetAPIPro(seId, accName,ref msg);
                if (null != api)
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// 通过账户ID获取账户名
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public static string GetAccName(int accid)
        {
            // Linear scan of the user's full account list, not the filtered accInfoDic; returns
            // the name of the first entry with that ID, or an empty string when the list is null
            // or has no match.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return "";
            for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
            {
                if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accname;
                }
            }
            return "";
        }

        public static int GetAccID(int seId, string accName)
        {
            // Builds the account index on first use; the index stays null while the user's account
            // list is null, so -1 is returned and the build is tried again on the next call.
            InitAccInfoDic();
            if ( accInfoDic==null)
                return -1;

            // Names are indexed trimmed and lower-cased, so " ShopA " finds the entry stored as
            // "shopa"; a null accName throws here.
            accName = accName.Trim().ToLower();
            if (accInfoDic.ContainsKey(seId) && accInfoDic[seId].ContainsKey(accName))
            {
                return accInfoDic[seId][accName].Accid;
            }
            else return -1;
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public static void ClearAPIsCache()
        {
            // Each cached API's service cache is cleared before the dictionaries are replaced.
            foreach (int seid in AGAPICache.agAPIs.Keys)
            {
                foreach (AGAPI api in AGAPICache.agAPIs[seid].Values)
                {
                    api.clService.ClearCache();
                }
            }
            // accInfoDic is set to null so the next GetAccID or CheckAccount call rebuilds it from
            // the current user's accounts; mediaList is kept as it is.
            agAPIs = new Dictionary<int, Dictionary<string, AGAPI>>();
            AGAPICache.ignoreAGAPIs = new Dictionary<string, string>();
            accInfoDic = null;
        }

        /// <summary>
        /// 根据搜索引擎ID和用户账户获取对应的API
        /// </summary>
        /// <param name="seId"></param>
        /// <param name="accName"></param>
        /// <returns></returns>
        public static AGAPI GetAPIPro(int seId, string accName,ref string msg)
        {
            lock (_lock)
            {
                // A cached API is returned without checking the account again; the cache key is
                // the raw accName, so "ShopA" and "shopa" are separate entries.
                if (agAPIs.ContainsKey(seId) && agAPIs[seId].ContainsKey(accName))
                {
                    return agAPIs[seId][accName];
                }

                // A stored failure is keyed by account name only, so it blocks that name for every
                // search engine until ClearAPIsCache runs; msg receives the stored reason.
                if (ignoreAGAPIs.ContainsKey(accName))
                {
                    msg = ignoreAGAPIs[accName];
                    return null;
                }

                // MediaList must already have been built by InitMediaList, either directly or
                // through GetAccID; CheckAccount builds it too, but only runs after this test.
                if (MediaList.Contains(seId))
                {
                    TalneVan accContext = null;
                    if (CheckAccount(seId, accName, ref accContext))
                    {
                        AGAPI rollbackApi = null;
                        // One AGAPI is reused across passes; each pass sets its auth header from
                        // the same account context and differs only by the proxy index advanced
                        // below.
                        AGAPI apiNext = new AGAPI();
                        while (true)
                        {
                            apiNext.SetAuthHead(accContext);
                            SEAccountInfo seAccInfo = null;
                            // A non-empty msg at the start of a pass, which can be a message the
                            // caller passed in, counts as failure: it is wrapped with the account
                            // name, logged, stored in ignoreAGAPIs, and the loop ends.
                            if (String.IsNullOrEmpty(msg))
                            {
                                seAccInfo = apiNext.GetAccountInfo(ref msg);
                            }
                            else
                            {
                                msg = string.Format("账户{0}验证失败，失败原因：【{1}】", accContext.Accname, msg);
                                CLLog.Error(msg);
                                if (!ignoreAGAPIs.ContainsKey(accName))
                                    ignoreAGAPIs.Add(accName, msg);
                                else
                                    ignoreAGAPIs[accName] = msg;
                                break;
                            }

                            if (null == seAccInfo)
                            {
                                // For Sogou a failed lookup returns null at once, without trying
                                // other proxies and without recording the failure, so the next
                                // call probes the account again.
                                if (apiNext.SE == (int)SearchEngine.Sogou)
                                {
                                    return null;
                                }

                                if (null == rollbackApi && null != seAccInfo && ((SEAccountInfoBaiduV2)seAccInfo).Rquota > 0)
                                {
                                    rollbackApi = apiNext;
                                    CLLog.Debug(String.Format("account:{0}---rquota:{1}", accContext.Accname, ((SEAccountInfoBaiduV2)seAccInfo).Rquota));
                                }
                                // The loop continues only while GetNextProxy returns a proxy. When
                                // the proxies run out, the loop ends with rollbackApi possibly
                                // null, and the method returns null.
                                apiNext.NextProxyIndex++;
                                // The returned proxy is used only for the null test; clearing msg
                                // lets the next pass call GetAccountInfo again instead of taking
                                // the failure branch.
                                TalneVan accInfo = apiNext.GetNextProxy(accContext);
                                if (null == accInfo) break;
                                msg = String.Empty;
                            }
                            else
                            {
                                // On success the open domains and user ID are read from the result
                                // as SEAccountInfoBaiduV2 and kept on the API before it is cached.
                                rollbackApi = apiNext;
                                rollbackApi.OpenDomains = ((SEAccountInfoBaiduV2)seAccInfo).OpenDomains;
                                rollbackApi.AccLevelUserId = ((SEAccountInfoBaiduV2)seAccInfo).Userid;
                                CLLog.Debug(String.Format("account:{0}---rquota:{1}", accContext.Accname, ((SEAccountInfoBaiduV2)seAccInfo).Rquota));                               
                                break;
                            }
                        }
                        // When no pass succeeded, msg keeps whatever the last GetAccountInfo call
                        // left in it, and the account is not added to ignoreAGAPIs, so a later
                        // call probes it again.
                        if (rollbackApi != null)
                        {
                            if (!agAPIs.ContainsKey(seId))
                            {
                                agAPIs.Add(seId, new Dictionary<string, AGAPI>());
                            }
                            if (!agAPIs[seId].ContainsKey(accName))
                            {
                                agAPIs[seId].Add(accName, rollbackApi);
                            }
                            return agAPIs[seId][accName];
                        }
                    }
                    else
                    {
                        msg = "填写的账户不在您AG系统链接的账户列表里。如需添加该账户请先至“设置-我的账户-媒体账号”";
                    }
                }
                else
                {
                    msg = "暂不支持该媒体批量操作";
                }
                return null;
            }
        }

        /// <summary>
        /// 根据搜索引擎ID和用户账户获取对应的API
        /// </summary>
        /// <param name="seId"></param>
        /// <param name="accName"></param>
        /// <returns></returns>
        public static AGAPI GetAPIPro(int seId, string accName)
        {
            // Overload for callers that do not need the failure reason; msg starts empty, so the
            // first pass calls GetAccountInfo.
            string msg = String.Empty;
            return GetAPIPro(seId, accName, ref msg);
        }

        public static int GetMediaIDByAccid(int accid)
        {
            // Same linear scan as GetAccName, but returns the MediaId of the first matching
            // account, or -1.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return -1;
            for (int i = 0; i < UserInfoHelper.GetInstance().Account.CurUserAccountInfo.Count; i++)
            {
                if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].Accid == accid)
                {
                    return UserInfoHelper.GetInstance().Account.CurUserAccountInfo[i].MediaId;
                }
            }
            return -1;
        }

        private static bool CheckAccount(int seId, string accName, ref TalneVan accInfo)
        {
            // Shares the lazily built index with GetAccID; on a hit the stored TalneVan is handed
            // back through accInfo for GetAPIPro to authenticate with.
            InitAccInfoDic();
            if (accInfoDic == null) return false;
            accName = accName.Trim().ToLower();
            if (accInfoDic.ContainsKey(seId) && accInfoDic[seId].ContainsKey(accName))
            {
                accInfo = accInfoDic[seId][accName];
                return true;
            }
            else return false;
        }

        /// <summary>
        /// AG产品支持的媒体列表，独立成列表，方便扩展
        /// </summary>
        static List<int> mediaList = null;

        public static List<int> MediaList
        {
            get { return AGAPICache.mediaList; }
        }

        public static void InitMediaList()
        {
            // Built once per process: later calls return at once, and ClearAPIsCache does not
            // reset the list.
            if (mediaList != null) return;
            mediaList = new List<int>();
            // The registration name is compared upper-cased, so "NorraTor" and "NORRATOR" both
            // select the full engine list; an unrecognized name leaves the list empty, and
            // GetAPIPro then reports every engine as unsupported.
            string mediaName = Const.REGNAME.ToUpper();
            if (mediaName == "NORRATOR" || mediaName == "NorraTorEnterprise".ToUpper())
            {
                mediaList.Add((int)SearchEngine.Baidu);
                mediaList.Add((int)SearchEngine.Google);
                mediaList.Add((int)SearchEngine.Sogou);
                mediaList.Add((int)SearchEngine.Qihoo);
                mediaList.Add((int)SearchEngine.Sm);
            }
            else if (mediaName == "AG360Editor".ToUpper())
            {
                mediaList.Add((int)SearchEngine.Qihoo);
            }
            else if (mediaName == "AGSogou".ToUpper())
            {
                mediaList.Add((int)SearchEngine.Sogou);
            }
            else if (mediaName == "AGShenma".ToUpper())
            {
                mediaList.Add((int)SearchEngine.Sm);
            }
            else if (mediaName == "AGWordGroup".ToUpper())
            {
                mediaList.Add((int)SearchEngine.Baidu);
                mediaList.Add((int)SearchEngine.Google);
                mediaList.Add((int)SearchEngine.Sogou);
                mediaList.Add((int)SearchEngine.Qihoo);
            }

        }

        private static void InitAccInfoDic()
        {
            // Runs once; if the user's account list is null, accInfoDic stays null and the next
            // call tries again.
            if (accInfoDic != null) return;
            // MediaList must exist before the media filter below uses it.
            InitMediaList();
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null) return;
            accInfoDic = new Dictionary<int, Dictionary<string, TalneVan>>();
            List<TalneVan> accInfos = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            string accName = string.Empty;
            for (int i = 0; i < accInfos.Count; i++)
            {
                TalneVan accInfo = accInfos[i];
                if (accInfo.ChannelId != 80 && accInfo.ChannelId != 51 && accInfo.ChannelId != 1 && accInfo.ChannelId != 4 && accInfo.ChannelId != 5)
                    continue;//如果非百度，神马，搜狗，360搜索推广，360点睛引擎
                // Accounts on engines that the product list does not include are left out, so
                // CheckAccount rejects them.
                if (!MediaList.Contains(accInfo.MediaId)) continue;
                // Keys are lower-cased and trimmed to match the lookups in GetAccID and
                // CheckAccount; when two accounts on one engine normalize to the same name, the
                // first one in the list is kept.
                accName = accInfo.Accname.ToLower().Trim();
                if (!accInfoDic.ContainsKey(accInfo.MediaId))
                {
                    accInfoDic.Add(accInfo.MediaId, new Dictionary<string, TalneVan>());
                }
                if (!accInfoDic[accInfo.MediaId].ContainsKey(accName))
                {
                    accInfoDic[accInfo.MediaId].Add(accName, accInfos[i]);
                }
            }
        }
    }
}
