/*
 * Carries one image entry linked to a plan, with its link, image address, status strings, audit
 * status and add and update times held as plain strings. Every property stores its value exactly
 * as given. Nothing here converts or checks a value, so the times and statuses stay unparsed text.
 */
using System;

namespace SEAPICommons.common.Entity
{
    public class SEImageType
    {
        private long planId = -1;
        public long PlanId
        {
            get { return planId; }
            set { planId = value; }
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

        public bool Pause { get; set; }

        public long id { get; set; }

        public long groupId { get; set; }

        public string link { get; set; }

        public string imgUrl { get; set; }

        public string status { get; set; }

        public string sysStatus { get; set; }

        private String auditStatus = null;
        public String AuditStatus
        {
            get { return auditStatus; }
            set { auditStatus = value; }
        }
        public string addTime { get; set; }
        public string updateTime { get; set; }

        /// <summary>
        /// IsImgUrlSpecified starts false and does not depend on imgUrl. Assigning imgUrl leaves
        /// the flag false until it is set directly.
        /// </summary>
        private bool imgUrlSpecified = false;
        public bool IsImgUrlSpecified
        {
            get { return imgUrlSpecified; }
            set { imgUrlSpecified = value; }
        }
        private bool pauseSpecified = false;
        public bool PauseSpecified
        {
            get { return pauseSpecified; }
            set { pauseSpecified = value; }
        }
    }
}
