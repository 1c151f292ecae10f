using System;
using System.Configuration;
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Base of the offline-report data source: builds the job-status proxy (appSetting
    /// AsyncJobWebServiceAddr) with the caller's SOAP header, and formats the service's errors.
    /// </summary>
    class BaseAsyncJobWebService
    {
        /// <summary>
        /// Returns null when the AsyncJobWebServiceAddr setting is missing or empty; callers then
        /// fail inside their own try.
        /// </summary>
        protected AsyncJobWebServiceV2 GetInstance(string userName, string token, int productId)
        {
            AsyncJobWebServiceV2 service = null;
            try
            {
                string url = ConfigurationManager.AppSettings["AsyncJobWebServiceAddr"];
                if (!string.IsNullOrEmpty(url))
                {
                    service = new AsyncJobWebServiceV2();
                    service.Url = url;
                    MySoapHeader header = new MySoapHeader();
                    header.Username = userName;
                    header.Token = token;
                    header.ProductId = productId;
                    service.MySoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.asyncJobWebService.AsyncJobWebServiceV2 URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return service;
        }

        /// <summary>Each error as "[errorCode:X,errmsg:Y];", empty for none.</summary>
        protected string GetErrorMessage(WebServiceError[] errors)
        {
            if (errors == null)
                return string.Empty;
            string errMsg = string.Empty;
            foreach (WebServiceError error in errors)
            {
                errMsg += "[errorCode:" + error.errorCode + ",errmsg:" + error.errmsg + "];";
            }
            return errMsg;
        }
    }
}
