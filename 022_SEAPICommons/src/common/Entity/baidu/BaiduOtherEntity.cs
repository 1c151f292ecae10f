/*
 * Defines the result shape of a tabs bid task. It has one wide record of keyword, price, quality,
 * status and campaign fields, and a wrapper that holds an array of those records along with an
 * async flag and a task id. Neither type has any logic, because every member is an auto property.
 * Any value left unfilled stays at its type default: 0, false or null. The tabs bid response body
 * in the V4 entity file stores an array of these wrappers as its data. A response therefore holds
 * several wrappers, and each wrapper holds several records.
 */
using BaiduAPIV3.KeywordServiceV3;

namespace SEAPICommons.common.Entity.baidu
{
    #region ModifyTabs
    /// <summary>
    /// The properties are independent of each other. Nothing links ids, prices and status codes,
    /// and nothing checks their ranges. Numeric fields read 0 when not filled, so a price or status
    /// of 0 cannot be told from an unset one. The arrays read null, not empty.
    /// </summary>
    public class TabsBidTaskResult
    {
        public long campaignId
        {
            get;
            set;
        }
        public int blockReason
        {
            get;
            set;
        }
        public double pcTransPrice
        {
            get;
            set;
        }
        public int showQuality
        {
            get;
            set;
        }
        public int pcBusinessRelationship
        {
            get;
            set;
        }
        public int tab
        {
            get;
            set;
        }
        public double mobileTransPrice
        {
            get;
            set;
        }
        public int updateFrom
        {
            get;
            set;
        }
        public int mobileReason
        {
            get;
            set;
        }
        public int temperature
        {
            get;
            set;
        }
        public bool pause
        {
            get;
            set;
        }
        public bool isDelete
        {
            get;
            set;
        }
        public int mobileTransPoints
        {
            get;
            set;
        }
        public double campaignMobilePriceFactor
        {
            get;
            set;
        }
        public long userId
        {
            get;
            set;
        }
        public int bidPrefer
        {
            get;
            set;
        }
        public int addFrom
        {
            get;
            set;
        }
        public int adType
        {
            get;
            set;
        }
        public int pcShowQuality
        {
            get;
            set;
        }
        public int pcQuality
        {
            get;
            set;
        }
        public int mobileBusinessRelationship
        {
            get;
            set;
        }
        public int phraseType
        {
            get;
            set;
        }
        public long index
        {
            get;
            set;
        }
        public double campaignPcPriceFactor
        {
            get;
            set;
        }
        public int pcTransPoints
        {
            get;
            set;
        }
        public int status
        {
            get;
            set;
        }
        public int pcReason
        {
            get;
            set;
        }
        public int matchType
        {
            get;
            set;
        }
        public bool hasMobileShadowStatus
        {
            get;
            set;
        }
        public string adgroupName
        {
            get;
            set;
        }
        public int owmatch
        {
            get;
            set;
        }
        public double price
        {
            get;
            set;
        }
        public double pcMinPrice
        {
            get;
            set;
        }
        public int pcLandPageExperience
        {
            get;
            set;
        }
        public int pcReliable
        {
            get;
            set;
        }
        public string addTime
        {
            get;
            set;
        }
        public string campaignName
        {
            get;
            set;
        }
        /// <summary>
        /// wordId is stored as a string, while every other member here named with Id is a long or
        /// an int. Matching it against a numeric id means parsing it first: for example, "42" must
        /// become 42 before it can equal keywordId 42.
        /// </summary>
        public string wordId
        {
            get;
            set;
        }
        public string mobileTransPriceReason
        {
            get;
            set;
        }
        public int marketingTargetId
        {
            get;
            set;
        }
        public long adgroupId
        {
            get;
            set;
        }
        public int showQualityScore
        {
            get;
            set;
        }
        public long id
        {
            get;
            set;
        }
        public int mobileShowQuality
        {
            get;
            set;
        }
        /// <summary>
        /// showQualityCount, mobileShowQualityCount, pcShowQualityCount and tabs all default to
        /// null. Check for null before iterating or reading Length.
        /// </summary>
        public int[] showQualityCount
        {
            get;
            set;
        }
        public int wmatchprefer
        {
            get;
            set;
        }
        public int businessPointId
        {
            get;
            set;
        }
        public int mobileQuality
        {
            get;
            set;
        }
        public double adgroupPrice
        {
            get;
            set;
        }
        public long keywordId
        {
            get;
            set;
        }
        public int pcTransPriceReason
        {
            get;
            set;
        }
        public int optSug
        {
            get;
            set;
        }
        public int mobileLandPageExperience
        {
            get;
            set;
        }
        public int[] mobileShowQualityCount
        {
            get;
            set;
        }
        public string keyword
        {
            get;
            set;
        }
        public int mobileEstimatedClickRate
        {
            get;
            set;
        }
        public bool activeStatus
        {
            get;
            set;
        }
        public int deviceprefer
        {
            get;
            set;
        }
        public int pcEstimatedClickRate
        {
            get;
            set;
        }
        public int confidence
        {
            get;
            set;
        }
        public double mobileMinPrice
        {
            get;
            set;
        }
        public int[] pcShowQualityCount
        {
            get;
            set;
        }
        public int shadowStatus
        {
            get;
            set;
        }
        public bool matchPriceStatus
        {
            get;
            set;
        }
        /// <summary>
        /// keywordStatus1 to keywordStatus4 are declared out of numeric order. Reflection is not
        /// guaranteed to return properties in declaration order, so rely on the names rather than
        /// on position.
        /// </summary>
        public int keywordStatus2
        {
            get;
            set;
        }
        public int keywordStatus1
        {
            get;
            set;
        }
        public int mobileReliable
        {
            get;
            set;
        }
        public bool hasShadowStatus
        {
            get;
            set;
        }
        public int keywordStatus4
        {
            get;
            set;
        }
        public int[] tabs
        {
            get;
            set;
        }
        public int keywordStatus3
        {
            get;
            set;
        }
        public double minPrice
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups the records of one task reply. dataList holds the records, and isAsyncTask and taskId
    /// describe the task. dataList starts null, not as an empty array.
    /// </summary>
    public class TBidTaskResult
    {
        public TabsBidTaskResult[] dataList
        {
            get;
            set;
        }
        public bool isAsyncTask
        {
            get;
            set;
        }
        /// <summary>
        /// taskId is a string here, but the async task request in the V4 entity file takes a long
        /// taskId. Passing this value on needs a parse, for example "1001" to 1001.
        /// </summary>
        public string taskId
        {
            get;
            set;
        }
    }
    #endregion
}
