/*
 * Wraps a SOAP keyword service and converts between its Keyword type and the app's AGDescription.
 * Every call gets a fresh proxy from GetInstance, which carries the current account's auth header,
 * and sends the account's UserCID. On reads, by ukey or by account, plan and group, the service's
 * Des1–Des3 shift to Des3–Des5, and match type, prices and quality score are cast to int and
 * double. On writes, Des1–Des3 are copied straight and integer match codes are mapped onto
 * MATCH_TYPE through a switch. GetKWInfoByUkey, GetKW and GetSrc3ByKeyWord log and return null on
 * failure, while GetKeywordByMatch lets exceptions propagate.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DDL.keywordService;

namespace NorraTor.DDL
{
    class KeywordServiceDataSource
    {
        #region "   根据ukeys获取关键词信息 - GetKWInfoByUkey   "

        /// <summary>
        /// Delegates the service call to getKWInfoByUkey, which returns null on any exception.
        /// Reading status from that null response then throws here and is caught, so both failures
        /// end in null. Only status 1000 builds an array, with one AGDescription per Keyword,
        /// filled by the same field mapping that transGetKWData uses.
        /// </summary>
        public AGDescription[] GetKWInfoByUkey(string[] ukeys)
        {
            try
            {
                KeywordListResponse response = getKWInfoByUkey(ukeys);
                CLLog.Debug("[KeywordServiceDataSource.getKWInfoByUkey] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));

                if (response.status == 1000)
                {
                    // A 1000 status with a null value array throws on Length below; the exception
                    // is caught and the method returns null.
                    Keyword[] keywordArray = response.value;
                    AGDescription[] descriptionArray = new AGDescription[keywordArray.Length];
                    for (int i = 0; i < keywordArray.Length; i++)
                    {
                        AGDescription description = new AGDescription();
                        description.Accid = keywordArray[i].Accid;
                        description.Cid = keywordArray[i].Cid;
                        description.Des3 = keywordArray[i].Des1;
                        description.Des4 = keywordArray[i].Des2;
                        description.Des5 = keywordArray[i].Des3;
                        description.MatchType = (int)keywordArray[i].MatchType;
                        // MiniPrice, Price and Qs are cast to double, and MatchType is cast to
                        // int, which gives the enum's underlying value.
                        description.MiniPrice = (double)keywordArray[i].MiniPrice;
                        description.Pause = keywordArray[i].Pause;
                        description.Price = (double)keywordArray[i].Price;
                        description.QS = (double)keywordArray[i].Qs;
                        description.Seid = keywordArray[i].SeId;
                        description.Status = keywordArray[i].Status;
                        description.Tag = keywordArray[i].Tag;
                        description.TrackingURL = keywordArray[i].TrackingUrl;
                        description.Uid = keywordArray[i].Uid;
                        description.Ukey = keywordArray[i].Src3;
                        description.UpdateTime = keywordArray[i].UpdateTime;
                        description.URL = keywordArray[i].Url;
                        descriptionArray[i] = description;
                    }
                    return descriptionArray;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行GetKWInfoByUkey()时发生错误！", exception);
            }
            return null;
        }

        /// <summary>
        /// Catches and logs its own exceptions and returns null, leaving its caller to cope with a
        /// null response.
        /// </summary>
        private KeywordListResponse getKWInfoByUkey(string[] ukeys)
        {
            try
            {
                KeywordService keywordService = GetInstance();
                return keywordService.GetKeywordByUkey(ukeys, UserInfoHelper.GetInstance().Account.UserCID);
            }
            catch (Exception exception)
            {
                CLLog.Error("执行getKWInfoByUkey()时发生错误！", exception);
            }
            return null;
        }
        #endregion

        #region "   获取关键字GetKW方法   "

        /// <summary>
        /// Looks keywords up by account id, plan and group rather than by ukey. Each element goes
        /// through transGetKWData, so a conversion failure leaves a null entry without stopping the
        /// loop. Only status 1000 returns an array; any other status or an exception returns null.
        /// </summary>
        public AGDescription[] GetKW(int accid, string plan, string group)
        {
            try
            {
                KeywordService webservice = GetInstance();
                KeywordListResponse response = webservice.GetKeywordByUnitId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan, group);
                CLLog.Debug("[KeywordServiceDataSource.GetKW] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                if (response.status == 1000)
                {
                    int count = response.value.Length;
                    AGDescription[] descriptionArray = new AGDescription[count];
                    for (int i = 0; i < count; i++)
                    {
                        AGDescription dataInfo = transGetKWData(response.value[i]);
                        descriptionArray[i] = dataInfo;
                    }
                    return descriptionArray;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行GetKW()时发生错误！", exception);
            }
            return null;
        }
        #endregion

        #region "   根据关键词获取对应ukey   "

        /// <summary>
        /// When the service returns at least one string, that array is returned unchanged.
        /// Otherwise the method returns one empty string per keyword in kwList, so 2 keywords give
        /// {"", ""}. Exceptions are logged and give null.
        /// </summary>
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList)
        {
            try
            {
                string[] strArray = null;
                KeywordService keywordService = GetInstance();
                // A null or empty kwList becomes a null array, which is passed to the service as
                // is.
                Keyword[] keywordArray = transAGDescriptionToKeyword(kwList);
                StringListResponse response = keywordService.GetSrc3ByKeyWord(keywordArray, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Info("[KeywordServiceDataSource.GetSrc3ByKeyWord] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));

                if (response.value != null && response.value.Length > 0)
                {
                    strArray = response.value;
                }
                else
                {
                    strArray = new string[kwList.Count];
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        strArray[i] = string.Empty;
                    }
                }
                return strArray;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行GetSrc3ByKeyWord()时发生错误！", exception);
            }
            return null;
        }

        /// <summary>
        /// Returns null for null or empty input. TransToKeyword instead returns an empty array for
        /// an empty list and throws on a null one.
        /// </summary>
        private Keyword[] transAGDescriptionToKeyword(List<AGDescription> kwInfos)
        {
            if (kwInfos == null || kwInfos.Count == 0)
                return null;

            Keyword[] info = new Keyword[kwInfos.Count];
            for (int i = 0; i < kwInfos.Count; i++)
            {
                info[i] = transAGDescriptionToKeyword(kwInfos[i]);
            }
            return info;
        }

        /// <summary>
        /// Sends only Accid, Des1–Des3 and the match type, with the Des fields under the same
        /// names. Codes 1, 2, 3, 5, 31, 32 and 33 each select a named MATCH_TYPE, and any other
        /// value, such as 0 or 4, becomes UNKNOWN. An exception is logged and leaves a null entry
        /// in the caller's array.
        /// </summary>
        private Keyword transAGDescriptionToKeyword(AGDescription kwInfo)
        {
            try
            {
                Keyword keyword = new Keyword();
                keyword.Accid = kwInfo.Accid;
                keyword.Des1 = kwInfo.Des1;
                keyword.Des2 = kwInfo.Des2;
                keyword.Des3 = kwInfo.Des3;
                switch (kwInfo.MatchType)
                {
                    case 1: keyword.MatchType = MATCH_TYPE.EXACT; break;
                    case 2: keyword.MatchType = MATCH_TYPE.BROAD; break;
                    case 3: keyword.MatchType = MATCH_TYPE.PHRASE; break;
                    case 5: keyword.MatchType = MATCH_TYPE.PHRASE_INTELLIGENCE; break;
                    case 31: keyword.MatchType = MATCH_TYPE.SYNONYMS_INCLUDE; break;
                    case 32: keyword.MatchType = MATCH_TYPE.EXACT_INCLUDE; break;
                    case 33: keyword.MatchType = MATCH_TYPE.CORE_INCLUDE; break;
                    default: keyword.MatchType = MATCH_TYPE.UNKNOWN; break;
                }
                return keyword;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", exception);
            }
            return null;
        }
        #endregion

        #region "   获取针对某一数组对象的总体信息方法   "

        /// <summary>
        /// Converts one service Keyword for GetKW. Des1–Des3 shift to Des3–Des5 and Src3 becomes
        /// Ukey, while the remaining fields keep their names. An exception is logged and returns
        /// null, which GetKW stores in its array as is.
        /// </summary>
        private AGDescription transGetKWData(NorraTor.DDL.keywordService.Keyword keyword)
        {
            try
            {
                AGDescription description = new AGDescription();
                description.Accid = keyword.Accid;
                description.Cid = keyword.Cid;
                description.Des3 = keyword.Des1;
                description.Des4 = keyword.Des2;
                description.Des5 = keyword.Des3;
                // The (int) cast stores the enum's underlying value, while the outbound switch in
                // transAGDescriptionToKeyword recognises only the codes 1, 2, 3, 5, 31, 32 and 33
                // in this property.
                description.MatchType = (int)keyword.MatchType;
                description.MiniPrice = (double)keyword.MiniPrice;
                description.Pause = keyword.Pause;
                description.Price = (double)keyword.Price;
                description.QS = (double)keyword.Qs;
                description.Seid = keyword.SeId;
                description.Status = keyword.Status;
                description.Tag = keyword.Tag;
                description.TrackingURL = keyword.TrackingUrl;
                description.Uid = keyword.Uid;
                description.Ukey = keyword.Src3;
                description.UpdateTime = keyword.UpdateTime;
                description.URL = keyword.Url;
                return description;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行transGetKWData()时发生错误！", exception);
            }
            return null;
        }
        #endregion

        #region "   获取错误信息方法   "

        /// <summary>
        /// Appends each error as "[errorCode:X,errmsg:Y];" with nothing between entries. For
        /// example, errors 7/"a" and 8/"b" give "[errorCode:7,errmsg:a];[errorCode:8,errmsg:b];". A
        /// null list returns an empty string.
        /// </summary>
        private string GetErrorMessage(keywordService.WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string text = string.Empty;
            foreach (keywordService.WebServiceError error in errors)
            {
                text = text + "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return text;
        }
        #endregion

        #region "   创建KeywordService服务实例方法   "
        /// <summary>
        /// Builds a new proxy on each call, so the header always reflects the credentials
        /// UserInfoHelper holds at that time. Returns null when the KeywordServiceAddr setting is
        /// empty, or when a missing key makes ToString throw. The caller's next use of the null
        /// proxy then throws.
        /// </summary>
        private KeywordService GetInstance()
        {
            NorraTor.DDL.keywordService.KeywordService service = null;

            try
            {
                string url = ConfigurationSettings.AppSettings["KeywordServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    service = new NorraTor.DDL.keywordService.KeywordService();
                    service.Url = url;

                    NorraTor.DDL.keywordService.MySoapHeader header = new NorraTor.DDL.keywordService.MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service.MySoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.keywordService.KeywordService URL is null.");
                }
            }
            catch (Exception exception)
            {
                CLLog.Error(exception.Message, exception);
            }
            return service;
        } 
        #endregion


        /// <summary>
        /// Has no try/catch, so a null proxy, a null list or a service fault reaches the caller as
        /// an exception. Returns the service's Keyword objects without converting them to
        /// AGDescription.
        /// </summary>
        public Keyword[] GetKeywordByMatch(List<AGDescription> datas)
        {
            KeywordService keywordService = this.GetInstance();
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            Keyword[] keywordArray = this.TransToKeyword(datas);

            return keywordService.GetKeyWordByMatch(keywordArray, cid);

        }

        /// <summary>
        /// Unlike the list overload of transAGDescriptionToKeyword, an empty list gives an empty
        /// array here, and a null list throws on Count.
        /// </summary>
        private Keyword[] TransToKeyword(List<AGDescription> datas)
        {
            Keyword[] keywordArray = new Keyword[datas.Count];
            for (int num = 0; num < datas.Count; num++)
            {
                keywordArray[num] = this.transAGDescriptionToKeyword(datas[num]);
            }
            return keywordArray;
        }

    }
}
