/*
 * Trigger keyed to a single start time: GetFireTimeAfter yields StartTime while the given time is
 * not after it, and NULL_DATETIME afterwards. CompareTo orders triggers by NextFireTime.
 * GetNextFireTimeByMisFireInstruction derives the next run from PrevFireTime.
 */
using System;
using System.Collections.Generic;
using DravaVo.Entity;
using DravaVo.Util;

namespace DravaVo
{
    class SimpleTrigger : ITrigger
    {

        private const int type = TriggerType.SIMPLE;
        private SchedKey trigKey = null;
        private string taskConfKey = null;
        private DateTime startTime = DateTime.MinValue;
        private DateTime endTime = DateTime.MaxValue;
        /// <summary>
        /// Starts null and TriggerFactory does not set it, so users of TrigDepList must handle a
        /// null list.
        /// </summary>
        private List<TriggerDependency> trigDepList = null;
        private int misfireInstruction = 0;
        private DateTime prevFireTime = SchedConst.NULL_DATETIME;
        private DateTime nextFireTime = SchedConst.NULL_DATETIME;

        public int Type
        {
            get { return type; }
        }

	    public SchedKey TrigKey
	    {
		    get { return trigKey;}
		    set { trigKey = value;}
	    }
	
	    public string TaskConfKey
	    {
		    get { return taskConfKey;}
		    set { taskConfKey = value;}
	    }
	
	    public DateTime StartTime
	    {
		    get { return startTime;}
		    set { startTime = value;}
	    }
	
	    public DateTime EndTime
	    {
		    get { return endTime;}
		    set { endTime = value;}
	    }
	
	    /// <summary>
	    /// 保存依赖的trigger列表
	    /// </summary>
	    public List< TriggerDependency> TrigDepList
	    {
		    get { return trigDepList;}
		    set { trigDepList = value;}
	    }

	    public int MisfireInstruction
	    {
		    get { return misfireInstruction;}
		    set { misfireInstruction = value;}
	    }
	
	    /// <summary>
	    /// Example: with StartTime 09:00, an afterTime of 08:00 or exactly 09:00 returns 09:00,
	    /// while 09:01 returns NULL_DATETIME.
	    /// </summary>
	    public DateTime GetFireTimeAfter(DateTime afterTime)
	    {
		    DateTime d = SchedConst.NULL_DATETIME;
		    if (afterTime > startTime)
		    {
			    //严格保证prevFireTime为NULL_DATETIME时才返回startTime
			    d = SchedConst.NULL_DATETIME;
		    }
		    else
		    {
			    d = startTime;
		    }
		    return d;
	    }
	
	    public DateTime PrevFireTime
	    {
		    get { return prevFireTime;}
		    set { prevFireTime = value;}
	    }

	    public DateTime NextFireTime
	    {
		    get { return nextFireTime;}
		    set { nextFireTime = value;}
	    }

	    #region ICloneable 成员

	    /// <summary>
	    /// MemberwiseClone is shallow: the clone shares TrigKey and the same TrigDepList instance
	    /// with the original.
	    /// </summary>
	    public object Clone()
	    {
		    return this.MemberwiseClone();
	    }

	    #endregion

	    #region IComparable Members

	    public int CompareTo(ITrigger other)
	    {
		    // Earlier NextFireTime sorts first, and the trigger type is not considered, so a
		    // simple and a cron trigger due at the same moment compare as equal.
		    return this.nextFireTime.CompareTo(other.NextFireTime);
	    }

	    #endregion

	    /// <summary>
	    /// Only SMART_POLICY and IGNORE_MISFIRE_POLICY are handled, and each of them yields
	    /// GetFireTimeAfter(PrevFireTime). Any other instruction returns DateTime.MinValue.
	    /// </summary>
	    public DateTime GetNextFireTimeByMisFireInstruction()
        {
            DateTime d = DateTime.MinValue;
            if (this.misfireInstruction == (int)Misfireinstruction.SMART_POLICY)
            {
                d = GetFireTimeAfter(this.prevFireTime);
            }
            else if (this.misfireInstruction == (int)Misfireinstruction.IGNORE_MISFIRE_POLICY)
            {
                DateTime fireTime = GetFireTimeAfter(this.prevFireTime);
                if (fireTime < DateTime.Now)
                {
                    d = fireTime;
                }
                else
                {
                    d = fireTime;
                }
            }

            return d;

        }
    }
}
