/*
 * Holds estimated show, click, cpc, charge, rank and ctr figures, all as whole-number longs, so no
 * fractional value can be stored.
 */
namespace SEAPICommons.common.Entity.baiduV4.KRService
{
    public class EstimatedBidType
    {
        public long show { get; set; }
        public long click { get; set; }
        public long cpc { get; set; } //点击均价
        public long charge { get; set; }
        public long rank { get; set; } //排名
        public long ctr { get; set; } //点击率
    }
}
