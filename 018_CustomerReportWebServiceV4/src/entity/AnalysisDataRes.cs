using System;
namespace CustomerReportWebServiceV4.entity
{
    //分析数据
    [Serializable]
    public class AnalysisDataRes
    {
        /// <summary>
        /// Every metric defaults to -1 or -1.0, so a field that was never filled can be told apart
        /// from a real zero.
        /// </summary>
        public int cid = -1;
        public int accid = -1;
        public DateTime dateline = DateTime.MinValue;
	    public int imp = -1; // 总体-展现数
	    public double cost = -1.0; // 总体-花费
	    public int click = -1; // 总体-点击数
	    public double orev = -1.0; // 总体-成交金额

	    public int impkw = -1; // 关键词-展现数
	    public double costkw = -1.0 ; // 关键词-花费
	    public int clickkw = -1; // 关键词-点击数
	    public double orevkw = -1.0; // 关键词-成交金额

	    public int matchtype1 = -1; // 精确展现
	    public int matchtype2 = -1; // 短语展现
	    public int matchtype3 = -1; // 广泛展现

	    /// <summary>
	    /// The three quality buckets split scores into below 5, 5 to 6, and above 6.
	    /// </summary>
	    public int quality1 = -1; // 质量分低于5的数量
	    public int quality2 = -1; // 质量分等于5， 6 的数量
	    public int quality3 = -1; // 质量分大于6 的数量
        public int valid = -1; // 质量合格词数量

        public int intvalid = -1;// 合格词5+6+; // 质量合格词数量
        public int qs = -1;
        public int matchtype = -1; // 匹配类型
    }
}
