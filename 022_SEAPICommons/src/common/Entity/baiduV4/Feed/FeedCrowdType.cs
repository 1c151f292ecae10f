/*
 * Describes one ad group's audience with basic, common and exclude id arrays, plus a Show string
 * for each. On a new instance the three arrays start empty, not null, so loops over them need no
 * null check.
 */
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class FeedCrowdType
    {

        public string campaignFeedName { get; set; }

        public long adgroupFeedId { get; set; }

        public string adgroupFeedName { get; set; }

        public long[] basic { get; set; } = new long[0];

        public long[] common { get; set; } = new long[0];

        public long[] exclude { get; set; } = new long[0];

        public string basicShow { get; set; }

        public string commonShow { get; set; }

        public string excludeShow { get; set; }
    }
}
