using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// One account-day of a revenue (tracking) report download: its cache key accid_yyyyMMdd_device,
    /// the server's update time, and the state of the local copy (row of TrackingREVDownLoadInfo).
    /// </summary>
    public class AGDownLoadInfo
    {
        public string CKey { get; set; }
        public int Cid { get; set; }
        public int Accid { get; set; }
        public string AccName { get; set; }
        public DateTime RptDate { get; set; }
        public DateTime UpdateTime { get; set; }
        public int Device { get; set; }
        public bool IsContainsRouteData { get; set; }
        public int Status { get; set; }
        public string FileName { get; set; }
        public int TaskType { get; set; }
    }
}
