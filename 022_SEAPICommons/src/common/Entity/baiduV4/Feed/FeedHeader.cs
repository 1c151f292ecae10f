/*
 * Carries two account name and password pairs, prefixed op and tg, plus a bceUser string.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class FeedHeader
    {
        public string opUsername { get; set; }

        public string tgUsername { get; set; }

        public string bceUser { get; set; }

        public string opPassword { get; set; }

        public string tgPassword { get; set; }
    }
}
