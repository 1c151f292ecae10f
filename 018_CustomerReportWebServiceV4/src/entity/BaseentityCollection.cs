/*
 * Response wrappers that each add one value list, created empty, to BaseResponse. They cover Gdt,
 * Dsp and Feed plans, units and operation results. Two protobuf-net report rows extend
 * NewReportDataRes with channel-specific metrics. Because value is never null on a new instance,
 * callers can add to it directly.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    public class GdtCreativeOpResultListResponse : BaseResponse
    {
        public List<GdtCreativeOpResult> value = new List<GdtCreativeOpResult>();
    }
    public class DspCreativeOpResultListResponse : BaseResponse
    {
        public List<DspCreativeOpResult> value = new List<DspCreativeOpResult>();
    }
    


    public class GdtPlanListResponse : BaseResponse
    {
        public List<GdtPlan> value = new List<GdtPlan>();
    }

    public class GdtPlanOpResultListResponse : BaseResponse
    {
        public List<GdtPlanOpResult> value = new List<GdtPlanOpResult>();
    }

    public class DspPlanOpResultListResponse : BaseResponse
    {
        public List<DspPlanOpResult> value = new List<DspPlanOpResult>();
    }
    public class DspPlanListResponse : BaseResponse
    {
        public List<DspPlan> value = new List<DspPlan>();
    }
    public class GdtUnitListResponse : BaseResponse
    {
        public List<GdtUnit> value = new List<GdtUnit>();
    }
    public class DspUnitListResponse : BaseResponse
    {
        public List<DspUnit> value = new List<DspUnit>();
    }

    public class GdtUnitOpResultListResponse : BaseResponse
    {
        public List<GdtUnitOpResult> value = new List<GdtUnitOpResult>();
    }
    public class DspUnitOpResultListResponse : BaseResponse
    {
        public List<DspUnitOpResult> value = new List<DspUnitOpResult>();
    }

    /// <summary>
    /// ProtoMember numbers, not declaration order, identify each value on the wire, so renumbering
    /// 85 to 90 makes previously serialized rows read wrongly. IsRequired = true makes protobuf-net
    /// write a member even when it holds its default, such as conversion = 0.
    /// </summary>
    [ProtoContract()]
    public class GdtReportDataRes : NewReportDataRes
    {
        [ProtoMember(85, IsRequired = true)]
        public int conversion = 0;//转化量
        [ProtoMember(86, IsRequired = true)]
        public int download = 0;//下载量
        [ProtoMember(87, IsRequired = true)]
        public double cpm=0;
        [ProtoMember(88, IsRequired = true)]
        public string ad1seid = "";
        [ProtoMember(89, IsRequired = true)]
        public string ad2seid = "";
        [ProtoMember(90, IsRequired = true)]
        public string ad3seid = "";
    }

    public class FeedPlanListResponse : BaseResponse
    {
        public List<FeedPlan> value = new List<FeedPlan>();
    }

    /// <summary>
    /// Uses tags 85 to 88 for different members than GdtReportDataRes, so the same number means a
    /// different value in each type, and a row must be read back as the type it was written as.
    /// </summary>
    [ProtoContract()]
    public class DspReportDataRes : NewReportDataRes
    {
        /// <summary>
        /// Feed 浏览UV
        /// </summary>
        [ProtoMember(85, IsRequired = true)]
        public int srchuv = 0;
        /// <summary>
        /// Feed 浏览次数
        /// </summary>
        [ProtoMember(86, IsRequired = true)]
        public int srsur = 0;
        /// <summary>
        /// Feed 点击UV
        /// </summary>
        [ProtoMember(87, IsRequired = true)]
        public int clickuv = 0;
        /// <summary>
        /// Feed CPM
        /// </summary>
        [ProtoMember(88, IsRequired = true)]
        public double cpm = 0;
    }

    public class FeedUnitOpResultListResponse : BaseResponse
    {
        public List<FeedUnitOpResult> value = new List<FeedUnitOpResult>();
    }

    public class FeedUnitListResponse : BaseResponse
    {
        public List<FeedUnit> value = new List<FeedUnit>();
    }
}
