/*
 * Lists the plans of one account from a SOAP plan service and converts each returned plan into an
 * AGDescription, answering null when the call fails or the status is not 1000.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.DDL.planService;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// The plans of an account through 018's PlanService.asmx (appSetting PlanServiceAddr).
    /// Null means the call failed or the service answered an error status.
    /// </summary>
    class PlanServiceDataSource
    {
        public AGDescription[] GetPlan(int accid)
        {
            try
            {
                // This proxy is built inline, with its address from appSettings and its header
                // from the current user's auth header, each read again through UserInfoHelper.
                PlanService service = new PlanService();
                service.Url = ConfigurationManager.AppSettings["PlanServiceAddr"];
                MySoapHeader header = new MySoapHeader();
                header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                service.MySoapHeaderValue = header;
                // The current user's CID goes first, then the requested account id.
                PlanListResponse response = service.GetPlanByAccid(UserInfoHelper.GetInstance().Account.UserCID, accid);
                if (response.status != 1000 || response.value == null)
                {
                    CLLog.Debug("[PlanServiceDataSource.GetPlan] - RetCode=" + response.status);
                    return null;
                }
                // Only Accid, Cid, Des1, SeId, Pause and Status are copied, one element per plan
                // in the service's order; other AGDescription fields keep their defaults.
                return Array.ConvertAll(response.value, p => new AGDescription
                {
                    Accid = p.Accid,
                    Cid = p.Cid,
                    Des1 = p.Des1,
                    Seid = p.SeId,
                    Pause = p.Pause,
                    Status = p.Status
                });
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetPlan()时发生错误！", ex);
            }
            return null;
        }
    }
}
