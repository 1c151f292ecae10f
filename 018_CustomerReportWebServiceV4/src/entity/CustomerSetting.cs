/*
 * Per-customer settings: cid starts at -1, the flags at false, the entry at null and useClickMode
 * at 2.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class CustomerSetting
    {
        public int cid = -1;
        public bool useAgTracking = false;
        public string agTrackingEntry = null;
        public bool useLocalAccount = false;
        public int useClickMode = 2;
    }
}
