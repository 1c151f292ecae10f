using System;
using System.Collections.Generic;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Wraps the idea web service: builds a configured proxy per call, converts between service
    /// ideas and AGDescription records, and logs each call's status and errors.
    /// </summary>
    class IdeaServiceDataSource
    {
        #region "   获取创意GetIdea方法   "

        /// <summary>
        /// Returns null when the status is not 1000 or anything throws, so callers cannot tell a
        /// failed call from an error; a success with no ideas gives an empty array.
        /// </summary>
        public AGDescription[] GetIdea(int accid, string plan, string group)
        {
            try
            {
                ideaService.IdeaService webservice1 = GetInstance();
                ideaService.IdeaListResponse response1 = webservice1.GetIdeaByUnitId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan, group);
                CLLog.Debug("[IdeaServiceDataSource.GetIdea] - RetCode=" + response1.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response1.errors));
                // Only status 1000 is treated as success; any other code falls through to the null
                // return after being logged above.
                if (response1.status == 1000)
                {
                    int num1 = response1.value.Length;
                    AGDescription[] descriptionArray1 = new AGDescription[num1];
                    for (int num2 = 0; num2 < num1; num2++)
                    {
                        // An element can be null if its conversion threw, so the array may hold
                        // gaps.
                        AGDescription dataInfo1 = transGetIdeaData(response1.value[num2]);
                        descriptionArray1[num2] = dataInfo1;
                    }
                    return descriptionArray1;
                }
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行GetIdea()时发生错误！", exception1);
            }
            return null;
        }

        /// <summary>
        /// Service fields shift by two on the way in: Des1 to Des5 land in Des3 to Des7, the
        /// service Id goes to Src5, and Src3 becomes Ukey.
        /// </summary>
        private AGDescription transGetIdeaData(ideaService.Idea idea)
        {
            try
            {
                AGDescription descriptionInfo1 = new AGDescription();
                descriptionInfo1.Accid = idea.Accid;
                descriptionInfo1.Cid = idea.Cid;
                descriptionInfo1.Des3 = idea.Des1;
                descriptionInfo1.Des4 = idea.Des2;
                descriptionInfo1.Des5 = idea.Des3;
                descriptionInfo1.Des6 = idea.Des4;
                descriptionInfo1.Des7 = idea.Des5;
                descriptionInfo1.Pause = idea.Pause;
                descriptionInfo1.Seid = idea.SeId;
                descriptionInfo1.Src5 = idea.Id;
                descriptionInfo1.Status = idea.Status;
                descriptionInfo1.Tag = idea.Tag;
                descriptionInfo1.TrackingURL = idea.TrackingUrl;
                descriptionInfo1.Uid = idea.Uid;
                descriptionInfo1.Ukey = idea.Src3;
                descriptionInfo1.UpdateTime = idea.UpdateTime;
                descriptionInfo1.URL = idea.Url;
                return descriptionInfo1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行transGetIdeaData()时发生错误！", exception1);
            }
            return null;
        }

        #endregion

        #region "   根据创意获取对应ukey方法   "

        /// <summary>
        /// On an empty or null reply this returns one empty string per input idea, so callers can
        /// index results alongside ideaList; null comes back only on an exception.
        /// </summary>
        public string[] GetSrc3ByIdea(List<AGDescription> ideaList)
        {
            try
            {
                string[] strArray1 = null;
                ideaService.IdeaService webservice1 = GetInstance();
                ideaService.Idea[] ideaArray1 = transAGDescriptionToIdea(ideaList);
                ideaService.StringListResponse response1 = webservice1.GetSrc3ByIdea(ideaArray1, UserInfoHelper.GetInstance().Account.UserCID);
                CLLog.Debug("[IdeaServiceDataSource.GetSrc3ByIdea] - RetCode=" + response1.status.ToString() + ", ErrorMessage=" + GetErrorMessage(response1.errors));

                // The service's reply is returned as is; nothing here checks that its length
                // matches ideaList.Count.
                if (response1.value != null && response1.value.Length > 0)
                {
                    strArray1 = response1.value;
                }
                else
                {
                    // If ideaList is null this throws, and the catch below turns it into a null
                    // result.
                    strArray1 = new string[ideaList.Count];
                    for (int num1 = 0; num1 < strArray1.Length; num1++)
                    {
                        strArray1[num1] = string.Empty;
                    }
                }
                return strArray1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行GetSrc3ByIdea()时发生错误！", exception1);
            }
            return null;
        }

        /// <summary>
        /// A null or empty list gives null rather than an empty array, and that null is passed on
        /// to the service.
        /// </summary>
        private ideaService.Idea[] transAGDescriptionToIdea(List<AGDescription> ideaInfos)
        {
            if (ideaInfos == null || ideaInfos.Count == 0)
                return null;

            ideaService.Idea[] ideaArray1 = new ideaService.Idea[ideaInfos.Count];
            for (int num1 = 0; num1 < ideaInfos.Count; num1++)
            {
                ideaArray1[num1] = transAGDescriptionToIdea(ideaInfos[num1]);
            }
            return ideaArray1;
        }

        /// <summary>
        /// Only Accid, Des1 to Des3 and Seid are sent; the record's own Des1 to Des3 are used here,
        /// not the shifted Des3 to Des5 filled in by transGetIdeaData.
        /// </summary>
        private ideaService.Idea transAGDescriptionToIdea(AGDescription ideaInfo)
        {
            try
            {
                ideaService.Idea idea1 = new ideaService.Idea();
                idea1.Accid = ideaInfo.Accid;
                idea1.Des1 = ideaInfo.Des1;
                idea1.Des2 = ideaInfo.Des2;
                idea1.Des3 = ideaInfo.Des3;
                idea1.SeId = ideaInfo.Seid;
                return idea1;
            }
            catch (Exception exception1)
            {
                CLLog.Error("执行transAGDescriptionToKeyword()时发生错误！", exception1);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Joins every error as "[errorCode:x,errmsg:y];" so a whole batch fits on one log line;
        /// null gives an empty string.
        /// </summary>
        private string GetErrorMessage(ideaService.WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;

            string text1 = string.Empty;
            foreach (ideaService.WebServiceError error1 in errors)
            {
                text1 = text1 + "[errorCode:" + error1.errorCode + ",errmsg:" + error1.errmsg + "];";
            }
            return text1;
        }

        /// <summary>
        /// A new proxy is built on every call, so a changed config address or login token takes
        /// effect straight away. Returns null if the address is empty or reading it throws, and
        /// callers then fail on the null proxy.
        /// </summary>
        private ideaService.IdeaService GetInstance()
        {
            ideaService.IdeaService service1 = null;

            try
            {
                // A missing key makes ToString throw; the catch logs it and null is returned.
                string url1 = ConfigurationSettings.AppSettings["IdeaServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(url1))
                {
                    service1 = new ideaService.IdeaService();
                    service1.Url = url1;

                    // The SOAP header carries the current account's UserID, ProductID and Token,
                    // so the session must be logged in before any call.
                    ideaService.MySoapHeader header1 = new ideaService.MySoapHeader();
                    header1.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header1.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header1.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    service1.MySoapHeaderValue = header1;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.ideaService.IdeaService URL is null.");
                }
            }
            catch (Exception exception1)
            {
                CLLog.Error(exception1.Message, exception1);
            }
            return service1;
        }

        /// <summary>
        /// Unlike the other public calls this has no catch, so service and conversion exceptions
        /// reach the caller.
        /// </summary>
        internal ideaService.Idea[] GetIdeaByMatch(List<AGDescription> datas)
        {

            ideaService.IdeaService service1 = this.GetInstance();
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            ideaService.Idea[] ideaArray1 = this.TransToIdea(datas);

            return service1.GetIdeaByMatch(cid, ideaArray1);

        }

        /// <summary>
        /// Unlike transAGDescriptionToIdea this keeps an empty list as an empty array, and a null
        /// list throws.
        /// </summary>
        private ideaService.Idea[] TransToIdea(List<AGDescription> datas)
        {
            ideaService.Idea[] ideaArray1 = new ideaService.Idea[datas.Count];
            for (int num1 = 0; num1 < datas.Count; num1++)
            {
                ideaArray1[num1] = this.transAGDescriptionToIdea(datas[num1]);
            }
            return ideaArray1;
        }
    }
}
