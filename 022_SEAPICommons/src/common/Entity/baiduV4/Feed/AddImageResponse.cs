/*
 * Wraps an array of FeedImageType entries under imageTypes, null until set.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class AddImageResponse
    {
        public FeedImageType[] imageTypes { get; set; }

    }
}
