/*
 * Selects campaigns by field names and ids. campaignFeedFilter is typed object, so any value
 * compiles and its shape is left to the serializer.
 */
using System.Xml.Serialization;

namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    #region [获取商品计划相关实体类]
    /// <summary>
    /// 万象获取商品计划参数
    /// </summary>
    public class GetCampaignFeedRequest
    {
        public string[] campaignFeedFields { get; set; }

        public long[] campaignFeedIds { get; set; }

        public object campaignFeedFilter { get; set; }
    }
    #endregion
}
