/*
 * Response carrying one refresh token string, empty until set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetRefreshTokenResponse :BaseResponse
    {
        public string refreshToken = string.Empty;
    }
}
