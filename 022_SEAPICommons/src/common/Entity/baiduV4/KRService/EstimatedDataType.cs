/*
 * Estimates for one bid: bid, click and charget as doubles, and show as a long.
 */
namespace SEAPICommons.common.Entity.baiduV4.KRService
{
    public class EstimatedDataType
    {
        public double bid { get; set; }
        public long show { get; set; }
        public double click { get; set; }
        public double charget { get; set; }
    }
}
