/*
 * Pairs an adgroupId with an array of keyword records.
 */
namespace SEAPICommons.common.Entity.sm
{
    public class SmGroupKeyword
    {
        public long adgroupId { get; set; }
        public SmKeywordType[] keywordTypes { get; set; }
    }
}
