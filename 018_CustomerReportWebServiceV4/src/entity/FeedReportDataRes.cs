/*
 * Protobuf-net report row for Feed ads, extending NewReportDataRes with tags 78 to 95. Every one
 * of these members is marked IsRequired, so it is written even when it holds its default. Coded
 * attributes such as biztype, adspec and auditstatus are strings holding the numeric codes listed
 * in their comments, not enums. activatedcount and download are Int64.
 */
using System;

using ProtoBuf;

namespace CustomerReportWebServiceV4.entity
{
    [ProtoContract()]
    public class FeedReportDataRes : NewReportDataRes
    {
        // bizType:业务类型，说明:0游戏类,1应用类,2电商类,3新闻类,4视频类,5团购类,6导购类,7邮箱类,8山寨类,9金融类,10商品类,11网址类
        [ProtoMember(87, IsRequired = true)]
        public string biztype;                

        // adSpec:广告样式，说明:1.图文,2.自定义,3.邮箱11.App下载
        [ProtoMember(88, IsRequired = true)]
        public string adspec;

        // billingType:计费方式，说明:0.CPM
        [ProtoMember(89, IsRequired = true)]
        public string billingtype;

        // auditStatus:审核状态，说明:0未提交,1等待审核, 2审核通过,3审核未通过,4过期,5已过保护期,6受限,7自动审核中，8自动审核未通过
        [ProtoMember(90, IsRequired = true)]
        public string auditstatus;

        // materialStyle:素材样式:1图文,2图刊,3文字链
        [ProtoMember(91, IsRequired = true)]
        public string materialstyle;

        // appPackage:应用的Android应用包名，说明:如果是苹果应用：又如果应用包名小于4，视为非应用1;
        //                                                                                           大于4:视为应用；苹果应用：视为苹果程序编号，不解析；Android应用等价于非应用1
        //                   应用包名的格式定义:123#Package*234#Package  A#PackageName*B#PackageName
        [ProtoMember(92, IsRequired = true)]
        public string apppackage;

        // 落地页url
        [ProtoMember(93, IsRequired = true)]
        public string sts;

        // 展现url
        [ProtoMember(94, IsRequired = true)]
        public string sbf;

        // 激活数
        [ProtoMember(95, IsRequired = true)]
        public Int64 activatedcount;

        /// <summary>
        /// These members are declared after tags 87 to 95 but numbered lower; their meaning follows
        /// the tag number, so moving them in the source is harmless while renumbering breaks
        /// existing data.
        /// </summary>
        [ProtoMember(78, IsRequired = true)]
        public string feedname = null;              //Feed广告位名称

        [ProtoMember(79, IsRequired = true)]
        public string title = null;              //创意标题

        [ProtoMember(80, IsRequired = true)]
        public string content = null;               //创意文本

        [ProtoMember(81, IsRequired = true)]
        public string pictures1 = null;             //创意图片地址1

        [ProtoMember(82, IsRequired = true)]
        public string pictures2 = null;             //创意图片地址2

        [ProtoMember(83, IsRequired = true)]
        public string pictures3 = null;             //创意图片地址3

        [ProtoMember(84, IsRequired = true)]
        public string feedurl = null;               //落地页URL

        /// <summary>
        /// Only the members from tag 78 on have initializers; the tag 87 to 95 strings start null
        /// and activatedcount at 0.
        /// </summary>
        [ProtoMember(85, IsRequired = true)]
        public double cpm = 0;                  //CPM

        [ProtoMember(86, IsRequired = true)]
        public Int64 download = 0;                  //下载量
    }
}
