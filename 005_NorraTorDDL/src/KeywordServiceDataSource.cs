using System;
using System.Configuration;
using System.Collections.Generic;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DDL.keywordService;

namespace NorraTor.DDL
{
    /// <summary>
    /// Wraps the keyword web service the same way the idea source wraps its service, adding match
    /// type and price fields in both directions.
    /// </summary>
    class KeywordServiceDataSource
    {
        #region "   根据ukeys获取关键词信息 - GetKWInfoByUkey   "

        /// <summary>
        /// A failed lookup returns null, whether from a non-1000 status or an exception.
        /// </summary>
        public AGDescription[] GetKWInfoByUkey(string[] ukeys)
        {
            try
            {
                // getKWInfoByUkey returns null on failure, so reading status then throws and the
                // catch below logs it and yields null.
                KeywordListResponse response1 = getKWInfoByUkey(ukeys);
                CLLog.Debug("[KeywordServiceDataSource.getKWInfoByUkey] - RetCode=" + response1.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response1.errors));

                if (response1.status == 1000)
                {
                    // The mapping is written out inline instead of calling transGetKWData, so
                    // changes to the field mapping must be made in both places.
                    Keyword[] keywordArray1 = response1.value;
                    AGDescription[] descriptionArray1 = new AGDescription[keywordArray1.Length];
                    for (int num1 = 0; num1 < keywordArray1.Length; num1++)
                    {
                        AGDescription description1 = new AGDescription();
                        description1.Accid = keywordArray1[num1].Accid;
                        description1.Cid = keywordArray1[num1].Cid;
                        // Service Des1 to Des3 are shifted into Des3 to Des5, as in
                        // transGetKWData.
                        description1.Des3 = keywordArray1[num1].Des1;
                        description1.Des4 = keywordArray1[num1].Des2;
                        description1.Des5 = keywordArray1[num1].Des3;
                        description1.MatchType = (int)keywordArray1[num1].MatchType;
                        // Prices and quality score are cast to double, so any decimal values may
                        // lose precision.
                        description1.MiniPrice = (double)keywordArray1[num1].MiniPrice;
                        description1.Pause = keywordArray1[num1].Pause;
                        description1.Price = (double)keywordArray1[num1].Price;
                        description1.QS = (double)keywordArray1[num1].Qs;
                        description1.Seid = keywordArray1[num1].SeId;
                        description1.Status = keywordArray1[num1].Status;
                        description1.Tag = keywordArray1[num1].Tag;
                        description1.TrackingURL = keywordArray1[num1].TrackingUrl;
                        description1.Uid = keywordArray1[num1].Uid;
                        description1.Ukey = keywordArray1[num1].Src3;
                        description1.UpdateTime = keywordArray1[num1].UpdateTime;
                        description1.URL = keywordArray1[num1].Url;
                        descriptionArray1[num1] = description1;
                    }
                    return descriptionArray1;
                }
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行GetKWInfoByUkey()时发生错误！", exception1);
            }
            return null;
        }

        /// <summary>
        /// Returns null instead of throwing, so the caller must expect a null response.
        /// </summary>
        private KeywordListResponse getKWInfoByUkey(string[] ukeys)
        {
            try
            {
                KeywordService keywordService = GetInstance();
                return keywordService.GetKeywordByUkey(ukeys, UserInfoHelper.GetInstance().Account.UserCID);
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行getKWInfoByUkey()时发生错误！", exception1);
            }
            return null;
        }
        #endregion

        #region "   获取关键字GetKW方法   "

        /// <summary>
        /// Status 1000 alone means success. A null value array on success throws and is logged, and
        /// any failure gives null.
        /// </summary>
        public AGDescription[] GetKW(int accid, string plan, string group)
        {
            try
            {
                KeywordService webservice1 = GetInstance();
                KeywordListResponse response1 = webservice1.GetKeywordByUnitId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan, group);
                CLLog.Debug("[KeywordServiceDataSource.GetKW] - RetCode=" + response1.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response1.errors));
                if (response1.status == 1000)
                {
                    int num1 = response1.value.Length;
                    AGDescription[] descriptionArray1 = new AGDescription[num1];
                    for (int num2 = 0; num2 < num1; num2++)
                    {
                        // Elements whose conversion failed are left null in the result.
                        AGDescription dataInfo1 = transGetKWData(response1.value[num2]);
                        descriptionArray1[num2] = dataInfo1;
                    }
                    return descriptionArray1;
                }
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行GetKW()时发生错误！", exception1);
            }
            return null;
        }
        #endregion

        #region "   根据关键词获取对应ukey   "

        /// <summary>
        /// Mirrors GetSrc3ByIdea: an empty reply gives one empty string per keyword so indexes stay
        /// aligned, and only an exception gives null. Status is logged at Info, not Debug.
        /// </summary>
        public string[] GetSrc3ByKeyWord(List<AGDescription> kwList)
        {
            try
            {
                string[] strArray1 = null;
                KeywordService keywordService = GetInstance();
                Keyword[] keywordArray1 = transAGDescriptionToKeyword(kwList);
                StringListResponse response1 = keywordService.GetSrc3ByKeyWord(keywordArray1, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Info("[KeywordServiceDataSource.GetSrc3ByKeyWord] - RetCode=" + response1.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response1.errors));

                if (response1.value != null && response1.value.Length > 0)
                {
                    strArray1 = response1.value;
                }
                else
                {
                    strArray1 = new string[kwList.Count];
                    for (int num1 = 0; num1 < strArray1.Length; num1++)
                    {
                        strArray1[num1] = string.Empty;
                    }
                }
                return strArray1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行GetSrc3ByKeyWord()时发生错误！", exception1);
            }
            return null;
        }

        /// <summary>
        /// A null or empty list is sent to the service as null, not an empty array.
        /// </summary>
        private Keyword[] transAGDescriptionToKeyword(List<AGDescription> kwInfos)
        {
            if (kwInfos == null || kwInfos.Count == 0)
                return null;

            Keyword[] info = new Keyword[kwInfos.Count];
            for (int num1 = 0; num1 < kwInfos.Count; num1++)
            {
                info[num1] = transAGDescriptionToKeyword(kwInfos[num1]);
            }
            return info;
        }

        /// <summary>
        /// Maps the numeric match type codes 1, 2, 3, 5, 31, 32 and 33 to MATCH_TYPE values. Any
        /// other code becomes UNKNOWN, so an unlisted code can be sent without an error.
        /// </summary>
        private Keyword transAGDescriptionToKeyword(AGDescription kwInfo)
        {
            try
            {
                Keyword keyword1 = new Keyword();
                keyword1.Accid = kwInfo.Accid;
                keyword1.Des1 = kwInfo.Des1;
                keyword1.Des2 = kwInfo.Des2;
                keyword1.Des3 = kwInfo.Des3;
                // The reverse direction uses (int)MatchType, so a code read from the service comes
                // back unchanged only if the enum's numeric values match these cases.
                switch (kwInfo.MatchType)
                {
                    case 1: keyword1.MatchType = MATCH_TYPE.EXACT; break;
                    case 2: keyword1.MatchType = MATCH_TYPE.BROAD; break;
                    case 3: keyword1.MatchType = MATCH_TYPE.PHRASE; break;
                    case 5: keyword1.MatchType = MATCH_TYPE.PHRASE_INTELLIGENCE; break;
                    case 31: keyword1.MatchType = MATCH_TYPE.SYNONYMS_INCLUDE; break;
                    case 32: keyword1.MatchType = MATCH_TYPE.EXACT_INCLUDE; break;
                    case 33: keyword1.MatchType = MATCH_TYPE.CORE_INCLUDE; break;
                    default: keyword1.MatchType = MATCH_TYPE.UNKNOWN; break;
                }
                return keyword1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", exception1);
            }
            return null;
        }
        #endregion

        #region "   获取针对某一数组对象的总体信息方法   "

        /// <summary>
        /// Converts one service keyword to an AGDescription with the same Des shift and Src3 to
        /// Ukey mapping as GetKWInfoByUkey. Null comes back if any field access throws.
        /// </summary>
        private AGDescription transGetKWData(NorraTor.DDL.keywordService.Keyword keyword)
        {
            try
            {
                AGDescription description1 = new AGDescription();
                description1.Accid = keyword.Accid;
                description1.Cid = keyword.Cid;
                description1.Des3 = keyword.Des1;
                description1.Des4 = keyword.Des2;
                description1.Des5 = keyword.Des3;
                description1.MatchType = (int)keyword.MatchType;
                description1.MiniPrice = (double)keyword.MiniPrice;
                description1.Pause = keyword.Pause;
                description1.Price = (double)keyword.Price;
                description1.QS = (double)keyword.Qs;
                description1.Seid = keyword.SeId;
                description1.Status = keyword.Status;
                description1.Tag = keyword.Tag;
                description1.TrackingURL = keyword.TrackingUrl;
                description1.Uid = keyword.Uid;
                description1.Ukey = keyword.Src3;
                description1.UpdateTime = keyword.UpdateTime;
                description1.URL = keyword.Url;
                return description1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行transGetKWData()时发生错误！", exception1);
            }
            return null;
        }
        #endregion

        #region "   获取错误信息方法   "

        private string GetErrorMessage(keywordService.WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string text1 = string.Empty;
            foreach (keywordService.WebServiceError error1 in errors)
            {
                text1 = text1 + "[errorCode:" + error1.errorCode + ",errmsg:" + error1.errmsg + "];";
            }
            return text1;
        }
        #endregion

        #region "   创建KeywordService服务实例方法   "
        /// <summary>
        /// A new proxy and auth header are built per call from config and the logged-in account,
        /// and null is returned if the KeywordServiceAddr address is missing or empty.
        /// </summary>
        private KeywordService GetInstance()
        {
            NorraTor.DDL.keywordService.KeywordService service1 = null;

            try
            {
                string url1 = ConfigurationSettings.AppSettings["KeywordServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url1))
                {
                    service1 = new NorraTor.DDL.keywordService.KeywordService();
                    service1.Url = url1;

                    NorraTor.DDL.keywordService.MySoapHeader header1 = new NorraTor.DDL.keywordService.MySoapHeader();
                    header1.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header1.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header1.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service1.MySoapHeaderValue = header1;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.keywordService.KeywordService URL is null.");
                }
            }
            catch (Exception exception1)
            {
                CLLog.Error(exception1.Message, exception1);
            }
            return service1;
        } 
        #endregion


        /// <summary>
        /// Has no try/catch: a null proxy, a null list or a service fault all throw to the caller.
        /// </summary>
        public Keyword[] GetKeywordByMatch(List<AGDescription> datas)
        {
            KeywordService keywordService = this.GetInstance();
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            Keyword[] keywordArray = this.TransToKeyword(datas);

            return keywordService.GetKeyWordByMatch(keywordArray, cid);

        }

        /// <summary>
        /// An empty list is kept as an empty array here, unlike transAGDescriptionToKeyword, which
        /// turns it into null.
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
