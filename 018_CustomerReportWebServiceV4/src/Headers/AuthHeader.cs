/*
 * Holds caller credentials, a version string and a caller system id, which defaults to -1.
 */
namespace CustomerReportWebServiceV4.Headers
{
    public class AuthHeader
    {
        public string userid = "";

        // 密码
        public string password = "";

        public string version = "";

        // 调用方
        public int systemid = -1;
    }
}
