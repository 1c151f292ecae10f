/*
 * Flat row of an ad report: dates, account and source identifiers with their names, the des1–des7
 * creative fields, keyword, operating system, and imp, click and cost totals. Every member is an
 * auto-property with no initializer, so a new instance holds null strings, zero numbers and
 * DateTime.MinValue dates until filled.
 */
using System;
using ProtoBuf;

namespace CustomerReportWebServiceV4.entity {
    /// <summary>
    /// Carries the ProtoBuf ProtoContract attribute; cost is a double while imp and click are int.
    /// </summary>
    [ProtoContract]
    public class AdditionReportDataRes {
        //日期
        public DateTime dateline { get; set; }
        //创建日期
        public DateTime createtime { get; set; }
        //账户ID
        public int accid { get; set; }
        //账户名称
        public string accname { get; set; }
        //来源
        public int mediaid { get; set; }
        //来源名称
        public string medianame { get; set; }
        //搜索引擎
        public string seid { get; set; }
        //搜索引擎名称
        public string src3 { get; set; } 
        //创意ID
        public string des1 { get; set; }
        //创意重点
        public string des2 { get; set; }
        //创意描述1
        public string des3 { get; set; }
        //创意描述2
        public string des4 { get; set; }
        //创意链接
        public string des5 { get; set; }
        //创意标题
        public string des6 { get; set; }
        //创意状态
        public string des7 { get; set; }
        //关键词
        public string keyword { get; set; }
        //操作系统
        public string os { get; set; }
        //曝光
        public int imp { get; set; }
        //点击
        public int click { get; set; }
        //消费
        public double cost { get; set; }
    }
}
