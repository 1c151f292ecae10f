/*
 * Each public method builds a fresh proxy through GetInstance, forwards its arguments unchanged
 * and returns the service's number. Any exception thrown while building the proxy, reading the
 * current account or making the call is logged and becomes -1. No state is kept between calls.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.DDL.QuotaService;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// The quota service (appSetting QuotaServiceAddr): a customer's quota per account name is set,
    /// topped up, spent and read. -1 means the call failed.
    /// </summary>
    class AGQuotaServiceDataSource
    {
        /// <summary>
        /// Only the initial setting takes a media id; the top-up, spend and read calls identify the
        /// quota by customer id and account name alone, or by account name only for the read.
        /// </summary>
        public int InitQuota(int cid, int mediaId, string accname, int quota)
        {
            try
            {
                return GetInstance().InitQuota(cid, mediaId, accname, quota);
            }
            catch (Exception ex)
            {
                // Control falls through past the catch to the shared return of -1, so a failed
                // call never throws to the caller.
                CLLog.Error("执行InitQuota()时发生错误！", ex);
            }
            return -1;
        }

        public int AddQuota(int cid, string accname, int quota)
        {
            try
            {
                return GetInstance().AddQuota(cid, accname, quota);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddQuota()时发生错误！", ex);
            }
            return -1;
        }

        public int ExpendQuota(int cid, string accname, int quota)
        {
            try
            {
                return GetInstance().ExpendQuota(cid, accname, quota);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行ExpendQuota()时发生错误！", ex);
            }
            return -1;
        }

        public int GetQuota(string accname)
        {
            try
            {
                // The read is keyed by account name alone; the customer id does not take part in
                // the call.
                return GetInstance().GetQuota(accname);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetQuota()时发生错误！", ex);
            }
            return -1;
        }

        /// <summary>
        /// A new proxy and header are made on every call, so the user id, product id and token are
        /// read from the current account at that moment rather than cached.
        /// </summary>
        private QuotaService.QuotaService GetInstance()
        {
            QuotaService.QuotaService service = new QuotaService.QuotaService();
            service.Url = ConfigurationManager.AppSettings["QuotaServiceAddr"];
            MySoapHeader header = new MySoapHeader();
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
