/*
 * Pairs a list of field names to request with the type that receives them. accountFeedFields is a
 * public field, not a property, and each new instance gets its own copy of the seven names. Those
 * seven names match the seven properties of FeedAccountType, so a field added to one should be
 * added to the other to keep them aligned.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    /// <summary>
    /// 万象账户请求字段
    /// </summary>
    public class FeedAccountFields
    {
        public string[] accountFeedFields = {"userId","balance" , "budget", "userStat","balancePackage","uaStatus","validFlows" };
    }

    /// <summary>
    /// 万象账户信息
    /// </summary>
    public class FeedAccountType
    {

        public long userId { get; set; }

        public double balance { get; set; }

        public double budget { get; set; }

        public int userStat { get; set; }

        public int balancePackage { get; set; }

        public int uaStatus { get; set; }

        public int[] validFlows { get; set; }
    }
}
