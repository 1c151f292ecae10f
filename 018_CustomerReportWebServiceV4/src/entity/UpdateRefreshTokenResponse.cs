/*
 * Extends BaseResponse with clientId and refreshToken, both starting as empty strings.
 */
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    public class UpdateRefreshTokenResponse : BaseResponse
    {
        public string clientId = string.Empty;
        public string refreshToken = string.Empty;
    }
}
