// Stand-in for the outside user centre's UserWebService (called by 018 as
// CustomerReportWebServiceV4.UserWebService and by 019 as UserWebServiceV3): signs in the users of
// Web.config from the MySoapHeader and never grants a licence.
using System.Web.Services;
using System.Web.Services.Protocols;

namespace UserCenter
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UserWebService : WebService
    {
        public MySoapHeader MySoapHeaderValue;

        UserEntry SignedIn()
        {
            MySoapHeader h = MySoapHeaderValue;
            return h == null ? null : Users.SignIn(h.Username, h.Password, h.Token);
        }

        [WebMethod]
        [SoapHeader("MySoapHeaderValue")]
        public LoginStatus ValidateUserWithProduct(int productId)
        {
            return Users.Status(SignedIn());
        }

        [WebMethod]
        [SoapHeader("MySoapHeaderValue")]
        public CheckStatus ValidateUserWithCid(int cid)
        {
            UserEntry u = SignedIn();
            return new CheckStatus { ValidateResult = u != null && u.Cids.Contains(cid) };
        }

        [WebMethod]
        public GetAccessTokenResp GetAccessToken(string userName, string password, int productId)
        {
            UserEntry u = Users.SignIn(userName, password, null);
            if (u == null || string.IsNullOrEmpty(u.Token))
                return new GetAccessTokenResp { OperateCode = OperateCode.FAIL };
            return new GetAccessTokenResp { OperateCode = OperateCode.SUCCESS, Value = u.Token };
        }
    }
}
