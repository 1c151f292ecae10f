// Stand-in for the outside account service that 016 AGTaskWebService calls through its web
// reference AGTaskWebService.AccountService: Validate(AuthHeader) signs the user in against the
// users listed in this folder's Web.config (appSetting "Users") and answers the user's CID, or -1.
using System.Configuration;
using System.Web.Services;

namespace AccountServiceStub
{
    public class AuthHeader
    {
        public string userid;
        public string password;
        public string version;
        public int systemid;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class AccountService : WebService
    {
        [WebMethod]
        public int Validate(AuthHeader header)
        {
            if (header == null || string.IsNullOrEmpty(header.userid)) return -1;
            string users = ConfigurationManager.AppSettings["Users"] ?? "";
            foreach (string entry in users.Split(','))
            {
                string[] parts = entry.Trim().Split(':');
                if (parts.Length == 3 && parts[0] == header.userid && parts[1] == (header.password ?? ""))
                {
                    int cid;
                    return int.TryParse(parts[2], out cid) ? cid : -1;
                }
            }
            return -1;
        }
    }
}
