/*
 * Holds one iOS app entry for a plan and an ad group. It carries the same plan, name, status and
 * link fields as the Android app type, plus a numeric IosAppId. The ids and the status start at
 * -1, while IosAppId starts at 0. Every property is a plain stored value.
 */
namespace SEAPICommons.common.Entity
{
        public class SEIosAppType
        {
            /// <summary>
            /// Pause and PauseSpecified start false together. The Pause setter never touches
            /// PauseSpecified, so marking a pause change takes two assignments.
            /// </summary>
            public SEIosAppType()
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
            public long IosAppId { get; set; }
            public bool Pause { get; set; }
            private int   status = -1;
            public int  Status
            {
                get { return status; }
                set { status = value; }
            }
            /// <summary>
            /// IosAppId defaults to 0 rather than -1. This flag is therefore the only way to tell
            /// an id set to 0 from one that was never assigned.
            /// </summary>
            public bool IosAppIdSpecified { get; set; }
            public bool PauseSpecified { get; set; }
            public string AppName { get; set; }
            public string AndroidDownloadUrl { get; set; }
            public string AndroidDetailUrl { get; set; }
            public string IosDownloadUrl { get; set; }
            public string ImgUrl { get; set; }
        }
}
