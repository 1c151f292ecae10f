/*
 * Holds one phone number entry for a plan and an ad group, with a pause flag, a status and an
 * audit status. The ids and the status start at -1, and the names and audit status start null. The
 * phone number starts as string.Empty. Two boolean Specified flags sit beside the phone number and
 * the pause value, and changing those values never updates the flags. Every property is a plain
 * stored value with no validation.
 */
using System;

namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 组装组件对象
    /// </summary>
    public class SEPhoneType
    {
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
        private long phoneId = -1;
        public long PhoneId
        {
            get { return phoneId; }
            set { phoneId = value; }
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
        /// <summary>
        /// PhoneNum starts as string.Empty rather than null, unlike the plan and unit names, so
        /// reading it before assignment returns a non-null string.
        /// </summary>
        private string phoneNum = string.Empty;
        public string PhoneNum
        {
            get { return phoneNum; }
            set { phoneNum = value; }
        }

        private bool pause = false;
        public bool Pause
        {
            get { return pause; }
            set { pause = value; }
        }

        private int status = -1;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private bool phoneNumSpecified = false;
        public bool PhoneNumSpecified
        {
            get { return phoneNumSpecified; }
            set { phoneNumSpecified = value; }
        }

        private bool pauseSpecified = false;
        public bool PauseSpecified
        {
            get { return pauseSpecified; }
            set { pauseSpecified = value; }
        }

        /// <summary>
        /// AuditStatus has no Specified flag and starts null.
        /// </summary>
        private String auditStatus = null;
        public String AuditStatus
        {
            get { return auditStatus; }
            set { auditStatus = value; }
        }
    }
}
