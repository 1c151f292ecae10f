/*
 * Pairs an SEAuthHeader with a generic body of type T; both stay null until set.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class FeedRequest<T>
    {
        public SEAuthHeader header { get; set; }

        public T body { get; set; }
    }
}
