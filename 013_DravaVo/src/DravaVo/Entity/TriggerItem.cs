/*
 * Flat, mutable record of a stored trigger that TriggerFactory reads to build a CronTrigger or
 * SimpleTrigger. Fields start at sentinels: null for references, SchedConst.INT_DEFAULT for
 * integers and SchedConst.NULL_DATETIME for times, so code can test for unset fields against those
 * constants.
 */
using System;

using DravaVo.Entity;
using DravaVo.Util;

namespace DravaVo.Entity
{
    public class TriggerItem
    {
        private SchedKey trkey = null;
        /// <summary>
        /// Must hold TriggerType.CRON or TriggerType.SIMPLE for TriggerFactory.Create to build
        /// anything; any other value makes Create return null.
        /// </summary>
        private int type = SchedConst.INT_DEFAULT;
        /// <summary>
        /// Copied by TriggerFactory into the built trigger's TaskConfKey.
        /// </summary>
        private string tckey = null;
        /// <summary>
        /// Read only for CRON triggers, where it becomes CronTrigger.CronStr; the simple branch
        /// ignores it.
        /// </summary>
        private string cronexp = null;        
        private int misfireinstruction = SchedConst.INT_DEFAULT;
        /// <summary>
        /// Dependon, Status, Description and Trkey are not copied by TriggerFactory, so a built
        /// trigger starts without its key or dependency.
        /// </summary>
        private int dependon = SchedConst.INT_DEFAULT;
        private int status = SchedConst.INT_DEFAULT;
        private string description = null;
        private DateTime startTime = SchedConst.NULL_DATETIME;
        private DateTime endTime = SchedConst.NULL_DATETIME;
        /// <summary>
        /// Previous and next fire times are copied unchanged into the built trigger, so stored
        /// scheduling state carries over.
        /// </summary>
        private DateTime prevFireTime = SchedConst.NULL_DATETIME;
        private DateTime nextFireTime = SchedConst.NULL_DATETIME;
        private DateTime createTime = SchedConst.NULL_DATETIME;
        private DateTime updateTime = SchedConst.NULL_DATETIME;

        public SchedKey Trkey
        {
            get { return trkey; }
            set { trkey = value; }
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Tckey
        {
            get { return tckey; }
            set { tckey = value; }
        }

        public string Cronexp
        {
            get { return cronexp; }
            set { cronexp = value; }
        }

        public int Dependon
        {
            get { return dependon; }
            set { dependon = value; }
        }

        public int Misfireinstruction
        {
            get { return misfireinstruction; }
            set { misfireinstruction = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public DateTime PrevFireTime
        {
            get { return prevFireTime; }
            set { prevFireTime = value; }
        }

        public DateTime NextFireTime
        {
            get { return nextFireTime; }
            set { nextFireTime = value; }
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
    }
}
