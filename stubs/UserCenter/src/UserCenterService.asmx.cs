// Stand-in for the outside user centre's older UserCenter service (called by 019 as
// MongoDBWebService.UserCenter.UserCenter): signs in the users of Web.config by name and password.
using System.Web.Services;

namespace UserCenter
{
    [WebService(Name = "UserCenter", Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UserCenterService : WebService
    {
        [WebMethod]
        public LoginStatus ValidateUser(AuthHeader ah, int systemID)
        {
            return Users.Status(ah == null ? null : Users.SignIn(ah.userName, ah.password, null));
        }
    }
}
