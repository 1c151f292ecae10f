/*
 * Tracked-pages query: cid -1, domain empty and level 1 by default.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetTrackedPagesRequest
    {
        public int cid = -1;
        public string domain = string.Empty;
        public int level = 1;
    }
}
