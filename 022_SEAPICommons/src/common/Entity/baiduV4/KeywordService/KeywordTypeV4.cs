/*
 * Holds one keyword record as plain properties. These cover ad group, campaign and keyword ids,
 * the text, matchType, phraseType, quality and reason codes, pause, urls, deeplink, price, status,
 * offlineReasons and a string BudgetOfflineTime. It does not extend KeywordType, so it shares no
 * members with KeywordTypeWithTabs and keeps its own copies of fields such as pcQuality.
 */
using BaiduAPIV3.AdgroupServiceV3;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.KeywordService
{
    public class KeywordTypeV4 
    {
        public long adgroupId{ get; set; }

        public long campaignId{ get; set; }

        public string keyword{ get; set; }

        public long keywordId{ get; set; }

        public int matchType{ get; set; }

        public int mobileQuality{ get; set; }

        public int mobileReason{ get; set; }

        public int mobileReliable { get; set; }

        public bool pause{ get; set; }

        public string pcDestinationUrl{ get; set; }

        public string mobileDestinationUrl{ get; set; }

        public string deeplink{ get; set; }

        public int pcQuality{ get; set; }

        public int phraseType{ get; set; }

        public double price{ get; set; }

        public int status{ get; set; }

        public OfflineReason[] offlineReasons { get; set; }

        public string BudgetOfflineTime { get; set; }

    }
}
