/*
 * Request fields for updating a refresh token: cid starts at -1 and each string starts empty.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class UpdateRefreshTokenRequest
    {
        public int cid = -1;
        public string accName = string.Empty;
        public string clientId = string.Empty;
        public string refreshToken = string.Empty;
    }
}
