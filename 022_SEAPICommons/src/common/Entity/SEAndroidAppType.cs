/*
 * Holds one Android app entry tied to a plan and an ad group, with its names, download and detail
 * links, image link and a status code. The ids and the status start at -1, and the plan and unit
 * names start null. Every property stores and returns its value with no check. Each boolean
 * Specified flag sits beside the value it names, and that value's setter never changes it.
 */
namespace SEAPICommons.common.Entity
{
    public class SEAndroidAppType
    {
        /// <summary>
        /// Pause and PauseSpecified both start false. Assigning Pause later leaves PauseSpecified
        /// false, so the flag has to be set on its own.
        /// </summary>
        public SEAndroidAppType()
        {
            Pause = false;
            PauseSpecified = false;
        }
        private long planId = -1;
        public long PlanId
        {
            get { return planId; }
            set { planId = value; }
        }
        private long adgroupId = -1;
        public long AdgroupId
        {
            get { return adgroupId; }
            set { adgroupId = value; }
        }
        private long appId = -1;
        public long AppId
        {
            get { return appId; }
            set { appId = value; }
        }
        private string planName = null;
        public string PlanName
        {
            get { return planName; }
            set { planName = value; }
        }
        private string unitName = null;
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public string AndroidAppName { get; set; }
        public string AndroidChannelName { get; set; }
        public bool Pause { get; set; }
        private int status = -1;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        public bool AndroidAppNameSpecified { get; set; }
        public bool AndroidChannelNameSpecified { get; set; }
        public bool PauseSpecified { get; set; }
        public string AppName { get; set; }
        public string AndroidDownloadUrl { get; set; }
        public string AndroidDetailUrl { get; set; }
        public string IosDownloadUrl { get; set; }
        public string ImgUrl { get; set; }
    }
}
