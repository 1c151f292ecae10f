/*
 * Holds three long id arrays, basic, common and exclude, all null until set, unlike the empty
 * defaults in FeedCrowdType.
 */
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class PaCrowd
    {

        public long[] basic { get; set; }

        public long[] common { get; set; }

        public long[] exclude { get; set; }
    }
}
