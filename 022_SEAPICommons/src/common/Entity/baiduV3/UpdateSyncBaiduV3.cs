/*
 * Holds the request and result shapes for two jobs: reporting which campaigns, ad groups, keywords
 * and creatives changed, and requesting real-time report rows. Change results carry an end time
 * and arrays of small id records, each with an int _operator and its parent ids. One record type
 * is reused for both changed keywords and changed creatives. The scale result adds long arrays, a
 * quota count, a failure collection and a status code. The real-time request types pair several
 * ints with a Status int that starts at -1. The result types return string arrays for names or
 * info and for KPIs.
 */
using System;


namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// 最新实体
    /// </summary>
    #region GetChangedCampaignIdV3
    public class GetChangedCampaignIdResultV3
    {
        /// <summary>
        /// endTime is a DateTime value type, so an unfilled result reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime endTime { get; set; }

        public ChangedCampaignIdTypeV3[] changedCampaignIds { get; set; }
    }

    #endregion

    #region GetChangedScaleV3
    #region BaiduV3细粒度相关接口返回结果（2014.8新增）

   
        public class ChangedNewCreativeScaleTypeV3
        {
            public long[] ChangedNewCreativeScale { get; set; }

        }

        public class ChangedNewCreativeTypeV3
        {
            /// <summary>
            /// The leading underscore is needed because operator is a reserved C# keyword and
            /// cannot be a bare property name. The value is a plain int code.
            /// </summary>
            public int _operator { get; set; }

            public long Id { get; set; }

            public long adgroupId { get; set; }

            public long campaignId { get; set; }
        }

        public class ChangedAdgroupIdTypeV3
        {
            public int _operator { get; set; }

            public long adgroupId { get; set; }

            public long campaignId { get; set; }
        }

        public class ChangedCampaignIdTypeV3
        {
            public int _operator { get; set; }

            public long campaignId { get; set; }
        }

        /// <summary>
        /// This one type fills both changedKeywordIds and changedCreativeIds in
        /// GetChangedIdResultV3. Only the array an entry sits in tells which kind of item its
        /// itemId refers to.
        /// </summary>
        public class ChangedItemIdTypeV3
        {
            public int _operator { get; set; }

            public long itemId { get; set; }

            public long adgroupId { get; set; }

            public long campaignId { get; set; }
        }

        /// <summary>
        /// All five arrays default to null, and endTime defaults to DateTime.MinValue.
        /// </summary>
        public class GetChangedIdResultV3
        {

            public System.DateTime endTime { get; set; }

            public ChangedCampaignIdTypeV3[] changedCampaignIds { get; set; }

            public ChangedAdgroupIdTypeV3[] changedAdgroupIds { get; set; }

            public ChangedItemIdTypeV3[] changedKeywordIds { get; set; }

            public ChangedItemIdTypeV3[] changedCreativeIds { get; set; }

            public ChangedNewCreativeTypeV3[] changedNewCreativeIds { get; set; }
        }

        public class GetChangedNewCreativeIdResultV3
        {
            public System.DateTime endTime { get; set; }

            public ChangedNewCreativeTypeV3[] changedNewCreativeIds { get; set; }
        }

        #endregion

    public class GetChangedScaleResultV3
    {
        private int rquota;

        public long[] changedCampaignScale { get; set; }

        public long[] changedAdgroupScale { get; set; }

        public long[] changedKeywordScale { get; set; }

        public long[] changedCreativeScale { get; set; }

        public ChangedNewCreativeScaleTypeV3[] changedNewCreativeScales { get; set; }

        public int Rquota
        {
            get { return rquota; }
            set { rquota = value; }
        }

        /// <summary>
        /// The failure collection is created together with the result, so FailureCollection is
        /// non-null unless a caller assigns null to it.
        /// </summary>
        private OperFailureCollection orfc = new OperFailureCollection();
        public OperFailureCollection FailureCollection
        {
            get { return orfc; }
            set { orfc = value; }
        }

        /// <summary>
        /// code is public and also backs Code, so writing either one changes both. It starts at
        /// AGSTATUS.SUCESS, so a new result already reports that value until code or Code is set to
        /// something else.
        /// </summary>
        public AGSTATUS code = AGSTATUS.SUCESS;
        public AGSTATUS Code
        {
            get { return code; }
            set { code = value; }
        }
    }

    #endregion

    #region GetRealTimeQueryReportV3
    /// <summary>
    /// pairInfo and KPIs are plain string arrays with no fixed length here. date stays a string,
    /// unlike the DateTime dates of the request types.
    /// </summary>
    public class RealTimePairResultTypeV3
    {

        public long keywordId { get; set; }

        public long creativeId { get; set; }

        public string[] pairInfo { get; set; }

        public string date { get; set; }

        public string[] KPIs { get; set; }
    }
    #endregion

    #region RealTimeQueryReportV3
    /// <summary>
    /// Each Status int starts at -1, while the value it sits beside (device, levelOfDetails,
    /// statRange, unitOfTime or number) starts at 0. For example, a request with number left alone
    /// holds number 0 and NumberStatus -1.
    /// </summary>
    public class RealTimeQueryRequestTypeV3
    {
        public string[] performanceData { get; set; }

        /// <summary>
        /// Nothing here checks that endDate falls after startDate.
        /// </summary>
        public System.DateTime startDate { get; set; }

        public System.DateTime endDate { get; set; }

        public int levelOfDetails { get; set; }

        public SEReportAttribute[] attributes { get; set; }

        public int reportType { get; set; }

        /// <summary>
        /// statIds and attributes start null.
        /// </summary>
        public long[] statIds { get; set; }

        public int statRange { get; set; }

        public int unitOfTime { get; set; }
        public int number { get; set; }
        public int device { get; set; }

        private int deviceStatus = -1;
        public int DeviceStatus
        {
            get { return deviceStatus; }
            set { deviceStatus = value; }
        }

        private int levelOfDetailsStatus = -1;
        public int LevelOfDetailsStatus
        {
            get { return levelOfDetailsStatus; }
            set { levelOfDetailsStatus = value; }
        }

        private int statRangeStatus = -1;
        public int StatRangeStatus
        {
            get { return statRangeStatus; }
            set { statRangeStatus = value; }
        }

        private int unitOfTimeStatus = -1;
        public int UnitOfTimeStatus
        {
            get { return unitOfTimeStatus; }
            set { unitOfTimeStatus = value; }
        }

        private int numberStatus = -1;
        public int NumberStatus
        {
            get { return numberStatus; }
            set { numberStatus = value; }
        }
    }
    #endregion

    #region RealTimeQueryResultV3 由跨层查询返回的结果
    public class RealTimeQueryResultTypeV3
    {
        /// <summary>
        /// 检索词
        /// </summary>
        public string query { get; set; }
        public long keywordId { get; set; }

        public long creativeId { get; set; }

        public string[] queryInfo { get; set; }

        public string date { get; set; }

        public string[] KPIs { get; set; }
    }
    #endregion

    #region RealTimeQueryReportV3

    /// <summary>
    /// Repeats every field of RealTimeQueryRequestTypeV3 and adds order. order is a bool defaulting
    /// to false, and its OrderStatus starts at -1 like the other status ints.
    /// </summary>
    public class RealTimeRequestTypeV3
    {

        public string[] performanceData { get; set; }

        public bool order { get; set; }



        public System.DateTime startDate { get; set; }

        public System.DateTime endDate { get; set; }

        public int levelOfDetails { get; set; }

        public SEReportAttribute[] attributes { get; set; }

        public int reportType { get; set; }

        public long[] statIds { get; set; }

        public int statRange { get; set; }

        public int unitOfTime { get; set; }

        public int number { get; set; }

        public int device { get; set; }

        private int deviceStatus = -1;
        public int DeviceStatus
        {
            get { return deviceStatus; }
            set { deviceStatus = value; }
        }


        private int levelOfDetailsStatus = -1;
        public int LevelOfDetailsStatus
        {
            get { return levelOfDetailsStatus; }
            set { levelOfDetailsStatus = value; }
        }


        private int statRangeStatus = -1;
        public int StatRangeStatus
        {
            get { return statRangeStatus; }
            set { statRangeStatus = value; }
        }


        private int unitOfTimeStatus = -1;
        public int UnitOfTimeStatus
        {
            get { return unitOfTimeStatus; }
            set { unitOfTimeStatus = value; }
        }


        private int numberStatus = -1;
        public int NumberStatus
        {
            get { return numberStatus; }
            set { numberStatus = value; }
        }

        private int orderStatus = -1;
        public int OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }
    }
    #endregion



    #region RealTimeQueryResultV3
    /// <summary>
    /// ID and relatedId are longs defaulting to 0, and name is a string array rather than a single
    /// string.
    /// </summary>
    public class RealTimeResultTypeV3
    {

        public long ID { get; set; }

        public string[] name { get; set; }

        public long relatedId { get; set; }

        public string date { get; set; }

        public string[] KPIs { get; set; }
    }
    #endregion
}
