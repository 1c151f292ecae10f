/*
 * Mutable data holder describing a job: its SchedKey, the class name to run, a parameter string, a
 * description with three parameter descriptions, a status and timestamps. Properties are plain
 * get/set with no checks.
 */
using System;
using DravaVo.Entity;
using DravaVo.Util;

namespace DravaVo.Entity
{
    public class JobDetail
    {
        private SchedKey jobKey = null;
        private string jobClass = null;
        private string jobParams = null;
        private string jobDescription = null;
        private string p1Desc = null;
        private string p2Desc = null;
        private string p3Desc = null;
        /// <summary>
        /// Status starts at int's zero, unlike TriggerItem, whose status starts at
        /// SchedConst.INT_DEFAULT.
        /// </summary>
        private int status;
        /// <summary>
        /// Timestamps start at SchedConst.NULL_DATETIME rather than DateTime's default, so code
        /// checking for an unset time should compare against that constant.
        /// </summary>
        private DateTime createTime = SchedConst.NULL_DATETIME;
        private DateTime updateTime = SchedConst.NULL_DATETIME;

        public SchedKey JobKey
        {
            get { return jobKey; }
            set { jobKey = value; }
        }

        public string JobClass
        {
            get { return jobClass; }
            set { jobClass = value; }
        }

        public string JobParams
        {
            get { return jobParams; }
            set { jobParams = value; }
        }

        public string JobDescription
        {
            get { return jobDescription; }
            set { jobDescription = value; }
        }

        public string P1Desc
        {
            get { return p1Desc; }
            set { p1Desc = value; }
        }

        public string P2Desc
        {
            get { return p2Desc; }
            set { p2Desc = value; }
        }

        public string P3Desc
        {
            get { return p3Desc; }
            set { p3Desc = value; }
        }

        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        public int Status { get => status; set => status = value; }
    }
}
