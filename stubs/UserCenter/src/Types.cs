// Stand-in for the outside user centre: the SOAP types its callers' proxies read
// (018 CustomerReportWebServiceV4.UserWebService, 019 UserWebServiceV3 and UserCenter).
using System.Web.Services.Protocols;

namespace UserCenter
{
    public class MySoapHeader : SoapHeader
    {
        public string Username;
        public string Password;
        public string Token;
        public int ProductId;
    }

    public class AuthHeader
    {
        public string userName;
        public string password;
    }

    public enum StatusCode
    {
        SUCCESS,
        FAIL,
    }

    public enum OperateCode
    {
        SUCCESS,
        FAIL,
    }

    public class LoginStatus
    {
        public StatusCode statusCode;
        public string errMsg;
        public CusRoleLicense[] cusRoleLicensList;
    }

    public class CusRoleLicense
    {
        public int cid;
        public LicenseInfo licenseInfo;
    }

    public class LicenseInfo
    {
        public bool effective;
    }

    public class CheckStatus
    {
        public bool ValidateResult;
    }

    public class GetAccessTokenResp
    {
        public OperateCode OperateCode;
        public string Value;
    }
}
