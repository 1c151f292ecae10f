/*
 * Holds one ad group's audience reply. audience is typed object, so unlike the arrays in
 * FeedCrowdType its shape is left to the serializer.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class GetCrowdResponse
    {
        public long campaignFeedId { get; set; }

        public long adgroupFeedId { get; set; }

        public string adgroupFeedName { get; set; }

        public object audience { get; set; }

        public bool pause { get; set; }

        public int status { get; set; }
    }
}
