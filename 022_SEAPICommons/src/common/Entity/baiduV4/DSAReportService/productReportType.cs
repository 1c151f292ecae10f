/*
 * Holds one product report row: date, productId, productName, outerId, plan and unit ids and
 * names, deviceName, and the show, click, charge, ctr and acp figures. show is an int here, so it
 * cannot exceed int.MaxValue, while click is a long.
 */
namespace SEAPICommons.common.Entity.baiduV4.DSAReportService
{
    /// <summary>
    /// 万象商品报告返回实体
    /// </summary>
    public class ProductReportType
    {

        public string date { get; set; }

        public long productId { get; set; }

        public string productName { get; set; }

        public string outerId { get; set; }

        public long planId { get; set; }

        public string planName { get; set; }

        public long unitId { get; set; }

        public string unitName { get; set; }

        public string deviceName { get; set; }

        public int show { get; set; }

        public long click { get; set; }

        public double charge { get; set; }

        public double ctr { get; set; }

        public double acp { get; set; }
    }
}
