/*
 * Refresh-token query: cid starts at -1, accName and clientId as empty strings.
 */
namespace CustomerReportWebServiceV4.entity {
    public class GetRefreshTokenRequest {
        public int cid = -1;
        public string accName = string.Empty;
        public string clientId = string.Empty; 
    }
}
