namespace NorraTor.Common.Config
{
    /// <summary>
    /// Defaults that the batch uploads give new plans and units, per media, as the default
    /// settings page sets them for the session.
    /// </summary>
    public static class DefaultSettings
    {
        public static double planBudget_baidu = 0;
        public static double untiMaxPrice_baidu = 1.0;
        public static bool planPause_baidu = false;
        public static bool unitPause_baidu = false;
        public static int marketingTargetId = 0;
        public static int adType = 0;
        public static int bidPrefer = 1;

        public static double planBudget_360 = 0;
        public static double unitMaxPrice_360 = 1.0;
        /// <summary>Mobile bid ratio of 360, in percent (20 to 990).</summary>
        public static double PriceRatio_360 = 100;
        public static bool planPause_360 = false;

        public static double planBudget_sogou = 0;
        public static double unitMaxPrice_sogou = 1.0;
        /// <summary>Mobile bid ratio of Sogou (above 0, at most 10).</summary>
        public static double PriceRatio_sogou = 1.0;
        public static bool planPause_sogou = false;

        public static double planBudget_sm = 0;
        public static double unitMaxPrice_sm = 1.0;
        public static bool planPause_sm = false;
        /// <summary>Device system of Shenma app units (NorraTor.Common.Const.SMADPlatform).</summary>
        public static int adPlatForm_sm = (int)NorraTor.Common.Const.SMADPlatform.Other;

        /// <summary>Plan budget of new plans of the media (0: no limit).</summary>
        public static double GetDefaultPlanBudget(int media)
        {
            switch (media)
            {
                case NorraTor.Common.Const.AdPlatForm.Baidu: return planBudget_baidu;
                case NorraTor.Common.Const.AdPlatForm.Qihoo: return planBudget_360;
                case NorraTor.Common.Const.AdPlatForm.SoGou: return planBudget_sogou;
                case NorraTor.Common.Const.AdPlatForm.ShenMa: return planBudget_sm;
                default: return 0;
            }
        }

        /// <summary>Highest bid of new units of the media.</summary>
        public static double GetDefaultMaxPrice(int media)
        {
            switch (media)
            {
                case NorraTor.Common.Const.AdPlatForm.Baidu: return untiMaxPrice_baidu;
                case NorraTor.Common.Const.AdPlatForm.Qihoo: return unitMaxPrice_360;
                case NorraTor.Common.Const.AdPlatForm.SoGou: return unitMaxPrice_sogou;
                case NorraTor.Common.Const.AdPlatForm.ShenMa: return unitMaxPrice_sm;
                default: return untiMaxPrice_baidu;
            }
        }

        /// <summary>Whether new plans of the media start paused.</summary>
        public static bool GetDefaultPause(int media)
        {
            switch (media)
            {
                case NorraTor.Common.Const.AdPlatForm.Baidu: return planPause_baidu;
                case NorraTor.Common.Const.AdPlatForm.Qihoo: return planPause_360;
                case NorraTor.Common.Const.AdPlatForm.SoGou: return planPause_sogou;
                case NorraTor.Common.Const.AdPlatForm.ShenMa: return planPause_sm;
                default: return false;
            }
        }

        /// <summary>Whether new units start paused (set for Baidu only).</summary>
        public static bool GetDefaultUnitPause(int media)
        {
            return media == NorraTor.Common.Const.AdPlatForm.Baidu && unitPause_baidu;
        }

        /// <summary>Mobile bid ratio of new plans of the media (1 where the page sets none).</summary>
        public static double GetDefaultRatio(int media)
        {
            switch (media)
            {
                case NorraTor.Common.Const.AdPlatForm.Qihoo: return PriceRatio_360;
                case NorraTor.Common.Const.AdPlatForm.SoGou: return PriceRatio_sogou;
                default: return 1.0;
            }
        }
    }
}
