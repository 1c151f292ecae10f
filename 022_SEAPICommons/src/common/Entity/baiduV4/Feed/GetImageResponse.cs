/*
 * Returns one page of FeedImageType entries together with its PageInfo totals.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class GetImageResponse
    {
        public FeedImageType[] images { get; set; }

        public PageInfo pageInfo { get; set; }
    }
}
