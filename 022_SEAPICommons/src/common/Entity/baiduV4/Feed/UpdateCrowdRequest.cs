/*
 * Sends ad group audience updates as a list of FeedCrowdRequest items. Each item has an id, a name
 * and an audience map from string keys to string values. Because those values are strings, any id
 * list has to be written as text.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class UpdateCrowdRequest
    {

        public List<FeedCrowdRequest> adgroupFeedTypes { get; set; }
    }

    public class FeedCrowdRequest
    {

        public long adgroupFeedId { get; set; }

        public string adgroupFeedName { get; set; }

        ///<summary>
        ///basic:基础人群包[int[],int[],int[]] 
        ///common:兴趣人群包[int[],int[],int[]]
        ///exclude:否定人群包[int[]]
        ///</summary>
        public Dictionary<string, string> audience { get; set; }
    }

}
