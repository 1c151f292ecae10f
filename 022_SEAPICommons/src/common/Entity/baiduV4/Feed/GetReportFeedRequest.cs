/*
 * Groups the shapes used around feed reports. They are a request class with preset defaults, four
 * subclasses that each add one int, and a wrapper typed object that can hold any of them. Three
 * small types round it out, carrying a reportId string, a file path or an int isGenerated.
 * FeedReportRequest backs each value with an initialized private field. A new instance therefore
 * already has reportType 2, levelOfDetails 2, format 2, unitOfTime 5, statRange 2, idOnly false
 * and producttype 0.
 */
using System;
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    #region GetReportFilePath接口
    /// <summary>
    /// getReportFilePath 参数
    /// </summary> 
    public class GetReportFeedRequest
    {
        public string reportId { get; set; }
    }
    /// <summary>
    /// getReportFilePath 返回结果 
    /// </summary>
    public class GetReportFilePathResponse
    {
        public string reportFilePath { get; set; }
    }
    #endregion

    #region 与获取报告相关
    /// <summary>
    /// 万象报告request类
    /// </summary>
    public class FeedReportRequest
    {
        /// <summary>
        /// performanceData starts null rather than empty, so an unset instance carries no field
        /// list at all.
        /// </summary>
        private string[] _performanceData = null;
        /// <summary>
        /// DateTime.MinValue formatted as yyyy-MM-dd gives 0001-01-01 under the Gregorian calendar,
        /// so an instance whose dates were never set carries that date instead of null.
        /// </summary>
        private string _startDate = DateTime.MinValue.ToString("yyyy-MM-dd");
        /// <summary>
        /// endDate uses the same default, so with neither date set the start and end are equal.
        /// </summary>
        private string _endDate = DateTime.MinValue.ToString("yyyy-MM-dd");
        private bool _idOnly = false;//false
        private int _reportType = 2;//2
        private int _levelOfDetails = 2;//2
        private int _format = 2;//2
        private int _unitOfTime = 5;//5
        /// <summary>
        /// statRange starts at 2 while statIds starts null, so a new instance pairs a range value
        /// of 2 with no ids until statIds is set.
        /// </summary>
        private int _statRange = 2;
        private long[] _statIds = null;
        private int _producttype = 0;//0
        /// <summary>
        /// 效果数据：ALL代表所有字段数据，PCPN表示推广与账户数据；其余效果数据具体参考API文档
        /// </summary>
        public string[] performanceData
        {
            get { return _performanceData; }
            set { _performanceData = value; }
        }
        
        /// <summary>
        /// 开始时间：格式YYYY-MM-DD
        /// </summary>
        public string startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        /// <summary>
        /// 结束时间：格式YYYY-MM-DD
        /// </summary>
        public string endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        /// <summary>
        /// 仅统计推广计划/推广组ID，如果为true，只返回推广组ID和推广计划ID和效果数据，反之则返回所有物料名称和物料ID以及效果数据；默认为false
        /// </summary>
        public bool idOnly
        {
            get { return _idOnly; }
            set { _idOnly = value; }
        }
        /// <summary>
        /// 报告类型：账户为1，推广组为2，物料为4，地域报告为8
        /// </summary>
        public int reportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }
        /// <summary>
        /// 细化维度:账户为0，计划为1，推广组(单元)为2，地域报告中包括1为省份，16为城市，4为区县
        /// </summary>
        public int levelOfDetails
        {
            get { return _levelOfDetails; }
            set { _levelOfDetails = value; }
        }
        /// <summary>
        /// 返回格式，默认为2
        /// </summary>
        public int format
        {
            get { return _format; }
            set { _format = value; }
        }
        /// <summary>
        /// 时间维度：0汇总，1小时，2早中晚，3星期（与日均消耗不适用），4日，5计算小结
        /// </summary>
        public int unitOfTime
        {
            get { return _unitOfTime; }
            set { _unitOfTime = value; }
        }
        /// <summary>
        /// 统计范围：1all 2特定的推广计划或者推广组;
        /// </summary>
        public int statRange
        {
            get { return _statRange; }
            set { _statRange = value; }
        }
        /// <summary>
        /// 统计对象，如果只统计几个推广计划/推广组则需要设置这个字段。
        /// </summary>
        public long[] statIds
        {
            get { return _statIds; }
            set { _statIds = value; }
        }
        /// <summary>
        /// 产品线
        /// </summary>
        public int producttype
        {
            get { return _producttype; }
            set { _producttype = value; }
        }
    }
    /// <summary>
    /// 万象账户报告类
    /// </summary>
    public class FeedReportRequestAccount : FeedReportRequest
    {
        /// <summary>
        /// This bstype sits directly on a subclass of FeedReportRequest, so unlike
        /// FeedReportRequest2 this type has no subject field.
        /// </summary>
        public int bstype { get; set; }
    }
    /// <summary>
    /// 万象报告类1
    /// </summary>
    public class FeedReportRequest1 : FeedReportRequest
    {
        /// <summary>
        /// 活动形态
        /// </summary>
        public int subject { get; set; }
    }
    /// <summary>
    /// 万象报告类2
    /// </summary>
    public class FeedReportRequest2 : FeedReportRequest1
    {
        /// <summary>
        /// 投放形态
        /// </summary>
        public int bstype { get; set; }
    }
    /// <summary>
    /// 万象报告类3
    /// </summary>
    public class FeedReportRequest3 : FeedReportRequest2
    {
        /// <summary>
        /// 素材类型
        /// </summary>
        public int materialStyle { get; set; }
    }
    /// <summary>
    /// 判断类型
    /// </summary>
    public class FeedReportRequestType
    {
        /// <summary>
        /// Typed object, so any of the request classes above, or any other value, can be stored,
        /// and the compiler checks none of them.
        /// </summary>
        public object reportRequestType { get; set; }
    }

    public class GetFeedCostResponse
    {
        /// <summary>
        /// A string reportId, the same type as GetReportFeedRequest.reportId, so one can be copied
        /// straight into the other.
        /// </summary>
        public string reportId { get; set; }
    }
    #endregion
    #region 与查看生成状态相关
    /// <summary>
    /// 获取生成状态
    /// </summary>
    public class GetReportSateResponse
    {
        /// <summary>
        /// An int, not a bool; DataBulkJob in BaiduV4JsonBulkJob.cs holds an int of the same name.
        /// </summary>
        public int isGenerated { get; set; }
    }
    #endregion
}
