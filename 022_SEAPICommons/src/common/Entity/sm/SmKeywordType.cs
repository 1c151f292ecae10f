/*
 * One keyword record with ids, text, match type, pause flag, price, status, URL and reason, each a
 * plain value defaulting to zero, false or null.
 */
namespace SEAPICommons.common.Entity.sm
{
    public class SmKeywordType
    {
        public long adgroupId { get; set; }
        public long keywordId { get; set; }
        public string keyword { get; set; }
        public int matchType { get; set; }
        public bool pause { get; set; }
        public double price { get; set; }
        public int status { get; set; }
        public string destinationUrl { get; set; }
        public string negativeReason { get; set; }
    }
}
