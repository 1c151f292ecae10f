/*
 * Data record linking a prerequisite trigger key to a dependent trigger key, with a scope code
 * from DEP_SCOPE, a timeout and a timeout strategy from DEP_TIMEOUT_STRATEGY. Numbers start at
 * SchedConst.INT_DEFAULT, keys at null and the strategy at MARK_DEP_TIMEOUT; the setters take any
 * value, so codes are not checked here.
 */
using System;
using DravaVo.Util;

namespace DravaVo.Entity {
    public class TriggerDependency {
        //TriggerDependency.DepScope
        private int depScope = SchedConst.INT_DEFAULT;
        //TriggerDependency.PreqTrKey
        private String preqTrKey = null;
        //TriggerDependency.DepTrKey
        private string depTrKey = null;
        private int timeout = SchedConst.INT_DEFAULT;
        //@enum=MarkDepTimeout:1, RunNowRightAway:2
        private int timeoutStrategy = DEP_TIMEOUT_STRATEGY.MARK_DEP_TIMEOUT;

        /// <summary>
        /// Create and update times start at SchedConst.NULL_DATETIME and this class never sets them
        /// itself.
        /// </summary>
        private DateTime createTime = SchedConst.NULL_DATETIME;
        private DateTime updateTime = SchedConst.NULL_DATETIME;

        public int DepScope {
            get { return depScope; }
            set { depScope = value; }
        }

        public string PreqTrKey {
            get { return preqTrKey; }
            set { preqTrKey = value; }
        }

        public string DepTrKey {
            get { return depTrKey; }
            set { depTrKey = value; }
        }
        public int Timeout {
            get { return timeout; }
            set { timeout = value; }
        }
        //@enum=MarkDepTimeout:1, RunNowRightAway:2
        public int TimeoutStrategy {
            get { return timeoutStrategy; }
            set { timeoutStrategy = value; }
        }

        public DateTime CreateTime {
            get { return createTime; }
            set { createTime = value; }
        }

        public DateTime UpdateTime {
            get { return updateTime; }
            set { updateTime = value; }
        }
    }
}
