// Local translations for Google AdWords accounts (no server): failure position, status and match
// type between AdWords' values and the suite's, written like the other engines' APIInfo services.
// AdWords reports errors as strings (e.g. "RateExceededError.RATE_EXCEEDED"), which have no
// Chinese text here, so GetErrorMessge falls back to the base's "未知错误(code)".
using System;
using System.Collections.Generic;
using Google.Api.Ads.AdWords.v201402;
using SEAPICommons.common;

namespace SEAPICommons.API.google
{
    public class GoogleAPIInfoService : BaseService, IAPIInfoService
    {
        public GoogleAPIInfoService()
        {
        }

        /// <summary>The index in an AdWords fieldPath such as "operations[3].operand"; -1 without brackets.</summary>
        public int GetFailurePosition(string position)
        {
            if (string.IsNullOrEmpty(position)) return -1;
            int start = position.IndexOf('[');
            if (start == -1) return -1;
            int end = position.IndexOf(']', start);
            if (end == -1) return -1;
            int index;
            return int.TryParse(position.Substring(start + 1, end - start - 1), out index) ? index : -1;
        }

        /// <summary>AdWords status (CampaignStatus/AdGroupStatus order: ENABLED, PAUSED, DELETED) to the suite's code: 0 valid, 4 paused, 3 deleted.</summary>
        public int GetAGStatus(int seStatus)
        {
            switch (seStatus)
            {
                case (int)CampaignStatus.ENABLED: return 0;
                case (int)CampaignStatus.PAUSED: return 4;
                case (int)CampaignStatus.DELETED: return 3;
                default: return -1;
            }
        }

        public int GetSEStatus(int agStatus)
        {
            switch (agStatus)
            {
                case 0: return (int)CampaignStatus.ENABLED;
                case 4: return (int)CampaignStatus.PAUSED;
                case 3: return (int)CampaignStatus.DELETED;
                default: return -1;
            }
        }

        /// <summary>KeywordMatchType value to the suite's text; AdWords has no phrase subtypes.</summary>
        public string GetAGMatchType(int seMatchType, int phraseType)
        {
            switch (seMatchType)
            {
                case (int)KeywordMatchType.EXACT: return "EXACT";
                case (int)KeywordMatchType.PHRASE: return "PHRASE";
                default: return "BROAD";
            }
        }

        /// <summary>The suite's or a report's match type text to KeywordMatchType; BROAD when unknown.</summary>
        public int GetSEMatchType(string agMatchType, out int phraseType)
        {
            phraseType = -1;
            if (!string.IsNullOrEmpty(agMatchType))
            {
                string m = agMatchType.Trim().ToUpper();
                if (m == "EXACT" || m.Equals("精确") || m.Equals("精确匹配")) return (int)KeywordMatchType.EXACT;
                if (m == "PHRASE" || m.StartsWith("PHRASE-") || m.Equals("词组") || m.Equals("短语") || m.StartsWith("短语匹配")) return (int)KeywordMatchType.PHRASE;
            }
            return (int)KeywordMatchType.BROAD;
        }

        public bool CheckMatchType(string matchType)
        {
            if (string.IsNullOrEmpty(matchType)) return false;
            string m = matchType.Trim().ToUpper();
            return m == "EXACT" || m == "PHRASE" || m == "BROAD" || m.Contains("精确") || m.Contains("短语") || m.Contains("词组") || m.Contains("广泛");
        }

        public string TransMatchType_CN(string agMatchType)
        {
            switch ((agMatchType ?? string.Empty).Trim().ToUpper())
            {
                case "EXACT": return "精确";
                case "PHRASE": return "短语";
                default: return "广泛";
            }
        }
    }
}
