/*
 * Retrieves an account's operation records from Baidu's V4 ToolkitService. The typed request is
 * wrapped with a header built from the stored credentials, serialized and posted, and the reply is
 * deserialized into a typed response.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV4;
using System.Web.Script.Serialization;
using SEAPICommons.API.baiduV3;

namespace SEAPICommons.API.baiduV4
{
    public class ToolkitService : BaseService
    {
        private SEAuthHeader header = null;
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        private JavaScriptSerializer ser = new JavaScriptSerializer();

        #region member access methods
        public ToolkitService(SEAuthHeader seheader)
        {
            this.header = seheader;
            // Raising the limit lets long operation logs deserialize instead of hitting the
            // serializer's default cap.
            ser.MaxJsonLength = int.MaxValue;
        }

        public BaiduV4Response<SEAPICommons.common.Entity.baiduV4.ToolkitService.OptlogType> getOperationRecord(SEAPICommons.common.Entity.baiduV4.ToolkitService.GetOperationRecordParams request)
        {
            //百度获取账户操作记录
            string reqUrl = host_baidu + "/ToolkitService/getOperationRecord";
            var drequest = new BaiduV4Request<SEAPICommons.common.Entity.baiduV4.ToolkitService.GetOperationRecordParams>();
            drequest.body = request;
            drequest.header = this.TransToV4Header(this.header);
            // This per-call instance, built from the header, hides the httpBase field.
            BaiduHTTPBase httpBase = new BaiduHTTPBase(header);
            string json = ser.Serialize(drequest);
            string responseJson = httpBase.Post(reqUrl, json);
            return ser.Deserialize<BaiduV4Response<SEAPICommons.common.Entity.baiduV4.ToolkitService.OptlogType>>(responseJson);
        }

        private RequestHeader TransToV4Header(SEAuthHeader sEAuthHeader)
        {
            RequestHeader dd = new RequestHeader();
            dd.username = sEAuthHeader.User;

            // An encrypted stored token is passed through CryptoProvider.DesDecode; otherwise it
            // and the other credentials are copied unchanged.
            if (SEAPICommons.common.GlobalSetting.GetInstance().IsTokenEncrypted)
            {
                dd.token = CryptoProvider.DesDecode(sEAuthHeader.Token);
            }
            else
            {
                dd.token = sEAuthHeader.Token;
            }
            dd.password = sEAuthHeader.Password;
            dd.target = sEAuthHeader.Target;

            return dd;
        }
        #endregion
    }
}
