/*
 * Rewrites keyword destination URLs into tracking URLs. SetTrackingURL reads flags from the
 * current user's SEM settings and replaces each keyword's non-empty PC and mobile destination URL
 * with the result of the private TrackingURL. GenTrackingURL does the same for one URL with fixed
 * flags. TrackingURL fills a keyword entity from the customer id, the looked-up account id and the
 * plan, unit and keyword names, then hands it to BaseOperate.GetTrackingURL.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.RENTETIX.Operate;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;
using NorraTor.Function;
using NorraTor.RENTETIX;
using System.Web;
using FennoRix.Entity;
using NorraTor.DataViewer.BatchOperate;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    class TrackingUrlController
    {
        public static void SetTrackingURL(int mediaId, string accname, List<SEKeyword> keywords)
        {
            // The setting is a comma-separated list and entries 0, 1 and 8 are read, so it needs
            // at least nine entries or indexing throws.
            string[] isChecked = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsChecked.Split(',');

            bool isAppendKeyword = false;
            bool isAnG = false;
            bool isGA = false;
            // TryParse leaves a flag false when its entry is not "true" or "false" text, compared
            // case-insensitively.
            bool.TryParse(isChecked[0], out isAppendKeyword);
            bool.TryParse(isChecked[1], out isAnG);
            bool.TryParse(isChecked[8], out isGA);

            foreach (var key in keywords)
            {
                // Each key is cast to both SEKeywordBaiduV2 and SEKeywordBaiduV3, so a key of
                // neither type throws InvalidCastException.
                SEKeywordBaiduV2 pcKey = (SEKeywordBaiduV2)key;
                if (!string.IsNullOrEmpty(pcKey.PcDestinationUrl))
                {
                    pcKey.PcDestinationUrl = TrackingURL(false, pcKey.PcDestinationUrl, mediaId, accname, pcKey.PlanName, pcKey.UnitName, pcKey.Keyword,
                        pcKey.MatchType, isAppendKeyword, isAnG, isGA);
                }
                SEKeywordBaiduV3 mobileKey = (SEKeywordBaiduV3)key;
                if (!string.IsNullOrEmpty(mobileKey.MobileDestinationUrl))
                {
                    // pcKey and mobileKey refer to the same object, so the mobile URL is built
                    // from the same plan, unit, keyword and match type as the PC URL.
                    mobileKey.MobileDestinationUrl = TrackingURL(true, mobileKey.MobileDestinationUrl, mediaId, accname, pcKey.PlanName, pcKey.UnitName, pcKey.Keyword,
                        pcKey.MatchType, isAppendKeyword, isAnG, isGA);
                }
            }
        }

        /// <summary>
        /// 组织Tracking URL
        /// </summary>
        public static string GenTrackingURL(bool isMobile, string url, int mediaId, string accname, string pname, string gpname, string kwname, string matchType)
        {
            // Callers of this overload cannot choose the flags; they are always these three
            // values.
            bool isAnG = true;
            bool isGA = false;
            bool isConvert = false;
            return TrackingURL(isMobile, url, mediaId, accname, pname, gpname, kwname, matchType, isAnG, isGA, isConvert);
        }

        /// <summary>
        /// Returns null for an empty URL. When any step throws, the error is logged and the URL is
        /// returned unchanged, so a failure keeps the destination field as it was.
        /// </summary>
        private static string TrackingURL(bool isMobile, string url, int mediaId, string accname, string pname, string gpname, string kwname, string matchType, bool isAnG, bool isGA, bool isConvert)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                    return null;

                string orgUrl = url;
                string trackingUrl = null;

                FennoRix.Entity.Keyword kw = new FennoRix.Entity.Keyword();
                kw.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                // The account id is looked up from the media id and account name.
                kw.Accid = AGAPICache.GetAccID(mediaId, accname) ;
                kw.Des1 = pname;
                kw.Des2 = gpname;
                kw.Des3 = kwname;
                kw.MatchType = (FennoRix.Entity.Keyword.MATCH_TYPE)CLFunction.GetAGMatchTypeCode(matchType);
                kw.Url = orgUrl;
                kw.TrackingUrl = trackingUrl;

                // With an account id of zero or below, the original URL comes back unchanged.
                if (kw.Accid > 0)
                {
                    orgUrl = BaseOperate.GetTrackingURL(isMobile, mediaId, kw, isAnG, isGA, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, isConvert);
                }
                return orgUrl;
            }
            catch (Exception ex)
            {
                // Only the message and exception are logged; the method then falls through and
                // returns the input URL.
                CLLog.Error(ex.Message, ex);
            }
            return url;
        }

        private static List<URLSettings> analyseURLSettings(string urlFormat)
        {
            if (string.IsNullOrEmpty(urlFormat)) return null;

            return new List<URLSettings>();
        }
    }
}
