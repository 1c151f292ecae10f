/*
 * Sentinel values that mark unset fields: -100 for ints and DateTime.MinValue for dates.
 */
using System;

namespace DravaVo.Util
{
    public class SchedConst
    {
        public const int INT_DEFAULT = -100;
        public static DateTime NULL_DATETIME = DateTime.MinValue;
        public static DateTime STOP_DATETIME = DateTime.MaxValue;

        public const string SYS_TRIGGER_KEY = "systrig";

    }

}
