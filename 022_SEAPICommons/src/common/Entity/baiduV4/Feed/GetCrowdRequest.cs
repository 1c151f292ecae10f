/*
 * Selects ad groups by an ids array and an int idType, naming the fields to return.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class GetCrowdRequest
    {
        public string[] adgroupFeedFields { get; set; }

        public int idType { get; set; }

        public long[] ids { get; set; }
    }
}
