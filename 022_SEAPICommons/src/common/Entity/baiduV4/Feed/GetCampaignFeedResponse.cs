/*
 * Describes one campaign and wraps it in GetCampaignFeedResponse, which holds a single
 * FeedCampaignType rather than an array. budget is a decimal here, unlike the double budgets in
 * the account types. appinfo and schedule are typed object, so nothing here checks their content.
 * starttime and endtime are plain strings with no format enforced.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    #region [获取商品计划相关实体类]
    /// <summary>
    /// 商品计划Type
    /// </summary>
    public class FeedCampaignType
    {

        public long campaignFeedId { get; set; }

        public string campaignFeedName { get; set; }

        public int subject { get; set; }

        public object appinfo { get; set; }

        public decimal budget { get; set; }

        public string starttime { get; set; }

        public string endtime { get; set; }

        public object[] schedule { get; set; }

        public int bgtctltype { get; set; }

        public bool pause { get; set; }

        public int status { get; set; }

        public int bstype { get; set; }
    }

    /// <summary>
    /// 获取商品计划返回结果
    /// </summary>
    public class GetCampaignFeedResponse
    {
        public FeedCampaignType camptype { get; set; }
    }
    #endregion
}
