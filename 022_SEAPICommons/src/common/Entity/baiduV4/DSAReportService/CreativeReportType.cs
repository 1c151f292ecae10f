/*
 * Holds one report row keyed by a date string, a paMtId with material type name and category, and
 * plan and unit ids and names. Its figures are show and click as longs and charge, ctr and acp as
 * doubles, and nothing here computes one figure from the others.
 */
namespace SEAPICommons.common.Entity.baiduV4.DSAReportService
{
    /// <summary>
    /// 万象报告类型返回实体
    /// </summary>
    public class CreativeReportType
    {

        public string date { get; set; }

        public int paMtId { get; set; }

        public string materialTypeName { get; set; }

        public string materialTypeCategory { get; set; }

        public long planId { get; set; }

        public string planName { get; set; }

        public long unitId { get; set; }

        public string unitName { get; set; }

        public long show { get; set; }

        public long click { get; set; }

        public double charge { get; set; }

        public double ctr { get; set; }

        public double acp { get; set; }
    }
}
