/*
 * Fetches the units of a plan for an account from the unit service and converts them into
 * AGDescription entities, answering null on any failure. GetGroup builds a proxy addressed by the
 * UnitServiceAddr setting, attaches a header filled from the signed-in account, calls
 * GetUnitByPlanId with the user's CID, the account id and the plan, and maps each unit field by
 * field.
 */
using System;
using System.Configuration;
using NorraTor.Common;
using NorraTor.DDL.unitService;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// The units (groups) of a plan through 018's UnitService.asmx (appSetting UnitServiceAddr).
    /// Null means the call failed or the service answered an error status.
    /// </summary>
    class UnitServiceDataSource
    {
        public AGDescription[] GetGroup(int accid, string plan)
        {
            try
            {
                UnitService service = new UnitService();
                service.Url = ConfigurationManager.AppSettings["UnitServiceAddr"];
                MySoapHeader header = new MySoapHeader();
                header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                service.MySoapHeaderValue = header;
                UnitListResponse response = service.GetUnitByPlanId(UserInfoHelper.GetInstance().Account.UserCID, accid, plan);
                // Only status 1000 counts as success: status 1000 with three units yields three
                // entries, while any other status, such as 1001, or 1000 with no value, is logged
                // at debug level and gives null.
                if (response.status != 1000 || response.value == null)
                {
                    CLLog.Debug("[UnitServiceDataSource.GetGroup] - RetCode=" + response.status);
                    return null;
                }
                // An empty unit array yields an empty result rather than null.
                return Array.ConvertAll(response.value, u => new AGDescription
                {
                    Accid = u.Accid,
                    Cid = u.Cid,
                    Des1 = u.Src1,
                    Des2 = u.Des2,
                    Seid = u.SeId,
                    Pause = u.Pause,
                    Status = u.Status
                });
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetGroup()时发生错误！", ex);
            }
            return null;
        }
    }
}
