/*
 * Plain holder in which cid, accid, mediaId and channelId all start at -1.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class TaskJobInfo
    {
        public int cid = -1;
        public int accid = -1;

        public int mediaId = -1;

        public int channelId = -1;
    }
}
