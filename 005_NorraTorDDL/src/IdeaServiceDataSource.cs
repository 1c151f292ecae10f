/*
 * Wraps a SOAP idea service for the data layer and converts between its Idea type and the app's
 * AGDescription. Each public call builds a fresh proxy through GetInstance, which carries the
 * current account's credentials from UserInfoHelper, and passes the account's UserCID with the
 * request. Reads pass each returned Idea through transGetIdeaData, and writes build Idea objects
 * through transAGDescriptionToIdea. GetIdea and GetSrc3ByIdea log the status and joined error
 * text, catch exceptions and return null on failure. GetIdeaByMatch lets exceptions reach its
 * caller. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    class IdeaServiceDataSource
    {
        #region "   获取创意GetIdea方法   "

        /// <summary>
        /// Only a status of 1000 builds a result, with one entry per returned Idea in the service's
        /// order. Any other status ends in null, as does any exception, including the one raised
        /// when GetInstance returns a null proxy because no URL is configured.
        /// </summary>
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            try
            {
                ideaService.IdeaService webservice = GetInstance();
                ideaService.IdeaListResponse response = webservice.GetIdeaByUnitId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan, group);
                // GetErrorMessage turns a null error list into an empty string, so this log line
                // is still built when the service reports no errors.
                CLLog.Debug("[IdeaServiceDataSource.GetIdea] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));
                if (response.status == 1000)
                {
                    // A 1000 status with a null value array throws here; the catch below logs it
                    // and the method returns null.
                    int count = response.value.Length;
                    AGDescription[] descriptionArray = new AGDescription[count];
                    for (int i = 0; i < count; i++)
                    {
                        AGDescription dataInfo = transGetIdeaData(response.value[i]);
                        descriptionArray[i] = dataInfo;
                    }
                    return descriptionArray;
                }
            }
            catch (Exception exception)
            {
                CLLog.Error("执行GetIdea()时发生错误！", exception);
            }
            return null;
        }

        /// <summary>
        /// The service's Des1–Des5 land in Des3–Des7, its Id goes to Src5 and its Src3 goes to
        /// Ukey; other fields keep their names. An exception is logged and yields a null element in
        /// the caller's array.
        /// </summary>
        private AGDescription transGetIdeaData(ideaService.Idea idea)
        {
            try
            {
                AGDescription descriptionInfo = new AGDescription();
                descriptionInfo.Accid = idea.Accid;
                descriptionInfo.Cid = idea.Cid;
                descriptionInfo.Des3 = idea.Des1;
                descriptionInfo.Des4 = idea.Des2;
                descriptionInfo.Des5 = idea.Des3;
                descriptionInfo.Des6 = idea.Des4;
                descriptionInfo.Des7 = idea.Des5;
                descriptionInfo.Pause = idea.Pause;
                descriptionInfo.Seid = idea.SeId;
                descriptionInfo.Src5 = idea.Id;
                descriptionInfo.Status = idea.Status;
                descriptionInfo.Tag = idea.Tag;
                descriptionInfo.TrackingURL = idea.TrackingUrl;
                descriptionInfo.Uid = idea.Uid;
                descriptionInfo.Ukey = idea.Src3;
                descriptionInfo.UpdateTime = idea.UpdateTime;
                descriptionInfo.URL = idea.Url;
                return descriptionInfo;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行transGetIdeaData()时发生错误！", exception);
            }
            return null;
        }

        #endregion

        #region "   根据创意获取对应ukey方法   "

        /// <summary>
        /// When the service returns at least one string, that array is returned unchanged.
        /// Otherwise the method returns one empty string per input item, so 3 ideas give {"", "",
        /// ""}. Exceptions give null.
        /// </summary>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            try
            {
                string[] strArray = null;
                ideaService.IdeaService webservice = GetInstance();
                // A null or empty list becomes a null array here, and that null array is what the
                // service receives.
                ideaService.Idea[] ideaArray = transAGDescriptionToIdea(ideaList);
                ideaService.StringListResponse response = webservice.GetSrc3ByIdea(ideaArray, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[IdeaServiceDataSource.GetSrc3ByIdea] - RetCode=" + response.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response.errors));

                if (response.value != null && response.value.Length > 0)
                {
                    strArray = response.value;
                }
                else
                {
                    strArray = new string[ideaList.Count];
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        strArray[i] = string.Empty;
                    }
                }
                return strArray;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行GetSrc3ByIdea()时发生错误！", exception);
            }
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty array for null or empty input. TransToIdea instead
        /// returns an empty array for an empty list and throws on null.
        /// </summary>
        private ideaService.Idea[] transAGDescriptionToIdea(List<AGDescription> ideaInfos)
        {
            if (ideaInfos == null || ideaInfos.Count == 0)
                return null;

            ideaService.Idea[] ideaArray = new ideaService.Idea[ideaInfos.Count];
            for (int i = 0; i < ideaInfos.Count; i++)
            {
                ideaArray[i] = transAGDescriptionToIdea(ideaInfos[i]);
            }
            return ideaArray;
        }

        /// <summary>
        /// Sends only Accid, Des1–Des3 and SeId. The Des fields are copied under the same names,
        /// not shifted as they are in transGetIdeaData.
        /// </summary>
        private ideaService.Idea transAGDescriptionToIdea(AGDescription ideaInfo)
        {
            try
            {
                ideaService.Idea idea = new ideaService.Idea();
                idea.Accid = ideaInfo.Accid;
                idea.Des1 = ideaInfo.Des1;
                idea.Des2 = ideaInfo.Des2;
                idea.Des3 = ideaInfo.Des3;
                idea.SeId = ideaInfo.Seid;
                return idea;
            }
            catch (Exception exception)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", exception);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Appends each error as "[errorCode:X,errmsg:Y];" with nothing between entries. For
        /// example, errors 7/"a" and 8/"b" give "[errorCode:7,errmsg:a];[errorCode:8,errmsg:b];".
        /// </summary>
        private string GetErrorMessage(ideaService.WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string text = string.Empty;
            foreach (ideaService.WebServiceError error in errors)
            {
                text = text + "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return text;
        }

        /// <summary>
        /// Builds a new proxy on each call, so the header carries whatever credentials
        /// UserInfoHelper holds at that moment. Returns null when the IdeaServiceAddr setting is
        /// empty, or when reading it throws because the key is missing and ToString runs on null. A
        /// null proxy makes the caller's next service call throw.
        /// </summary>
        private ideaService.IdeaService GetInstance()
        {
            ideaService.IdeaService service = null;

            try
            {
                string url = ConfigurationSettings.AppSettings["IdeaServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url))
                {
                    service = new ideaService.IdeaService();
                    service.Url = url;

                    ideaService.MySoapHeader header = new ideaService.MySoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service.MySoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.ideaService.IdeaService URL is null.");
                }
            }
            catch (Exception exception)
            {
                CLLog.Error(exception.Message, exception);
            }
            return service;
        }

        /// <summary>
        /// Has no try/catch, so a null proxy, a null list or a service fault reaches the caller as
        /// an exception rather than null. Returns the service's Idea objects without converting
        /// them to AGDescription.
        /// </summary>
        internal ideaService.Idea[] GetIdeaByMatch(List<AGDescription> datas)
        {

            ideaService.IdeaService service = this.GetInstance();
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            ideaService.Idea[] ideaArray = this.TransToIdea(datas);

            return service.GetIdeaByMatch(cid, ideaArray);

        }

        /// <summary>
        /// Unlike the list overload of transAGDescriptionToIdea, an empty list yields an empty
        /// array here.
        /// </summary>
        private ideaService.Idea[] TransToIdea(List<AGDescription> datas)
        {
            ideaService.Idea[] ideaArray = new ideaService.Idea[datas.Count];
            for (int i = 0; i < datas.Count; i++)
            {
                ideaArray[i] = this.transAGDescriptionToIdea(datas[i]);
            }
            return ideaArray;
        }
    }
}
