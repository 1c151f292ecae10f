/*
 * Defines two protobuf-net message contracts, each holding one report row as public fields: query
 * dimensions and ids (tags 1–41), then cost and traffic metrics, timestamps and an error message
 * (42–63), then fields that differ per class. NewReportDataRes goes on with alliance and
 * site-visit counters, raw click and cost figures and markup amounts. NetReportDataRes goes on
 * with ad slot size, image and site data. Both use the same names and types for tags 1–63, but
 * from tag 64 the same number means a different field, so a payload written as one type must be
 * read as that same type. Each parameterless constructor fills in defaults, and protobuf-net keeps
 * those values for any field the incoming data does not carry.
 */
using ProtoBuf;
using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// Tag numbers, not field names, identify each value on the wire, so renumbering or reusing a
    /// tag changes how data that was already written is read. IsRequired = true makes protobuf-net
    /// write a value member even when it equals its default, such as a zero count.
    /// </summary>
    [ProtoContract]
    public class NewReportDataRes
    {
        /// <summary>
        /// 根据哪种粒度进行统计
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public ReportOption.STAT_LEVEL statLevel;
        /// <summary>
        /// 统计时间粒度
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public ReportOption.TIME_LEVEL reportTimeLevel;
        /// <summary>
        /// 统计日期起始
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public DateTime startDate;
        /// <summary>
        /// 统计日期结束
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public DateTime endDate;
        /// <summary>
        /// 环比开始
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public DateTime startDiff;
        /// <summary>
        /// 环比结束
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public DateTime endDiff;

        //查询附加信息
        /// <summary>
        /// 渠道名
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public String channelname;
        /// <summary>
        /// 媒体名
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
        public String medianame;
        /// <summary>
        /// 地域
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public String des1;
        /// <summary>
        /// 关键词
        /// </summary>
        [ProtoMember(10, IsRequired = true)]
        public String des2;
        /// <summary>
        /// 客户端
        /// </summary>
        [ProtoMember(11, IsRequired = true)]
        public String des3;
        /// <summary>
        /// 维度
        /// </summary>
        [ProtoMember(12, IsRequired = true)]
        public String des4;
        /// <summary>
        /// 匹配方式
        /// </summary>
        [ProtoMember(13, IsRequired = true)]
        public String des5;
        /// <summary>
        /// 渠道
        /// </summary>
        [ProtoMember(14, IsRequired = true)]
        public int channelid;
        /// <summary>
        /// 媒体
        /// </summary>
        [ProtoMember(15, IsRequired = true)]
        public int medialid;
        /// <summary>
        /// 来源1
        /// </summary>
        [ProtoMember(16, IsRequired = true)]
        public String src1;
        /// <summary>
        /// 来源2
        /// </summary>
        [ProtoMember(17, IsRequired = true)]
        public String src2;
        /// <summary>
        /// 来源3
        /// </summary>
        [ProtoMember(18, IsRequired = true)]
        public String src3;
        /// <summary>
        /// 客户端
        /// </summary>
        [ProtoMember(19, IsRequired = true)]
        public int device;
        /// <summary>
        /// 计划id（CPC端）
        /// </summary>
        [ProtoMember(20, IsRequired = true)]
        public int cid;
        /// <summary>
        /// 账户名称（CPC端）
        /// </summary>
        [ProtoMember(21, IsRequired = true)]
        public String accname;
        /// <summary>
        /// 账户id（CPC端）
        /// </summary>
        [ProtoMember(22, IsRequired = true)]
        public int accid;
        /// <summary>
        /// 匹配方式
        /// </summary>
        [ProtoMember(23, IsRequired = true)]
        public int matchType;
        /// <summary>
        /// 关键词id(CPC端)
        /// </summary>
        [ProtoMember(24, IsRequired = true)]
        public String seid;
        /// <summary>
        /// 来源3的opttag码(CPC端)
        /// </summary>
        [ProtoMember(25, IsRequired = true)]
        public int tag;
        /// <summary>
        /// 来源3对应的uid(CPC端)
        /// </summary>
        [ProtoMember(26, IsRequired = true)]
        public int uid;
        /// <summary>
        /// 单元名称(CPC端)
        /// </summary>
        [ProtoMember(27, IsRequired = true)]
       public String uname;
        /// <summary>
        /// Ov质量度(CPC端)
        /// </summary>
        [ProtoMember(28, IsRequired = true)]
        public double qs;
        /// <summary>
        /// 移动质量度(CPC端)
        /// </summary>
        [ProtoMember(29, IsRequired = true)]
        public double mqs;
        /// <summary>
        /// 推广计划(CPC端)
        /// </summary>
         [ProtoMember(30, IsRequired = true)]
        public int status;
        /// <summary>
        /// 开启计划(CPC端)
        /// </summary>
         [ProtoMember(31, IsRequired = true)]
        public int pause;
        /// <summary>
        /// 增改关键词回传URL(CPC端)
        /// </summary>
         [ProtoMember(32, IsRequired = true)]
        public String kwurl;
        /// <summary>
        /// 关键词监测URL (CPC端)
        /// </summary>
         [ProtoMember(33, IsRequired = true)]
        public String kwtrackingurl;
        /// <summary>
        /// 无线目的URL(CPC端)
        /// </summary>
         [ProtoMember(34, IsRequired = true)]
        public String murl;
        /// <summary>
        /// 移动落地URL(CPC端)
        /// </summary>
         [ProtoMember(35, IsRequired = true)]
         
        public String mtrackingurl;
        /// <summary>
        /// 增改创意回传URL(CPC端)
        /// </summary>
         [ProtoMember(36, IsRequired = true)]
        public String ideaurl;
        /// <summary>
        /// 增改关键词回传URL(CPC端)
        /// </summary>
         [ProtoMember(37, IsRequired = true)]
        public String ukey;
        /// <summary>
        /// 搜索推广排除地域(CPC端)
        /// </summary>
         [ProtoMember(38, IsRequired = true)]
        public String regiontarget;
        /// <summary>
        /// 推广计划投放时间(CPC端)
        /// </summary>
         [ProtoMember(39, IsRequired = true)]
        public String scheduletime;
        /// <summary>
        /// 移动出价比例(CPC端)
        /// </summary>
         [ProtoMember(40, IsRequired = true)]
        public double priceratio;
        /// <summary>
        /// 预算下线时间(CPC端)
        /// </summary>
         [ProtoMember(41, IsRequired = true)]
        public String budgetofflinetime;
        //统计报表
        /// <summary>
        /// 到达数
        /// </summary>
         [ProtoMember(42, IsRequired = true)]
        public int arrive;
        /// <summary>
        /// uv数
        /// </summary>
         [ProtoMember(43, IsRequired = true)]
        public int uv;
        /// <summary>
        /// 展现数
        /// </summary>
         [ProtoMember(44, IsRequired = true)]
        public int imp;
        /// <summary>
        /// 消费（单位：分）
        /// </summary>
         [ProtoMember(45, IsRequired = true)]
        public double cost;
        /// <summary>
        /// 点击数
        /// </summary>
         [ProtoMember(46, IsRequired = true)]
        public int click;
        /// <summary>
        /// ctr
        /// </summary>
         [ProtoMember(47, IsRequired = true)]
        public double ctr;
        /// <summary>
        /// cpc
        /// </summary>
         [ProtoMember(48, IsRequired = true)]
        public double cpc;
        /// <summary>
        /// roi
        /// </summary>
         [ProtoMember(49, IsRequired = true)]
        public double roi;
        /// <summary>
        /// 排名
        /// </summary>
         [ProtoMember(50, IsRequired = true)]
        public double position;
        /// <summary>
        /// 出价(CPC端)
        /// </summary>
         [ProtoMember(51, IsRequired = true)]
        public double bid;
        /// <summary>
        /// 展现概率(CPC端)
        /// </summary>
         [ProtoMember(52, IsRequired = true)]
        public int showprob;
        /// <summary>
        /// 预算
        /// </summary>
         [ProtoMember(53, IsRequired = true)]
        public float budget;
        /// <summary>
        /// 上限
        /// </summary>
         [ProtoMember(54, IsRequired = true)]
        public float maxprice;
        /// <summary>
        /// miniprice is a float like maxprice at tag 54, and the constructor starts it at 0.0F.
        /// </summary>
        [ProtoMember(55, IsRequired = true)]
        public float miniprice;
        /// <summary>
        /// Tags 53–56 are float, while bid (51) and cost (45) are double. An expression mixing them
        /// is computed as double, so storing the result back into one of these fields needs an
        /// explicit cast.
        /// </summary>
        [ProtoMember(56, IsRequired = true)]
        public float price;
        /// <summary>
        /// 网站转化次数（原始数据）
        /// </summary>
        [ProtoMember(57, IsRequired = true)]
        public double orev;
        /// <summary>
        /// 网站转化次数（含一次转化与二次转化）
        /// V419接口版本中不返回此字段。
        /// </summary>
        [ProtoMember(58, IsRequired = true)]
        public double[] rev;
        /// <summary>
        /// 网站转化来源编号
        /// </summary>
        [ProtoMember(59, IsRequired = true)]
        public int revSrcId;
        /// <summary>
        /// 搜索词(CPC端)
        /// </summary>
        [ProtoMember(60, IsRequired = true)]
        public String searchword;

         /// <summary>
         /// createTime starts at DateTime.MinValue.Date, which is the same instant as
         /// default(DateTime), so a row that is never given a timestamp shows year 1.
         /// </summary>
         [ProtoMember(61, IsRequired = true)]
        public DateTime createTime;
         /// <summary>
         /// updateTime is set separately from createTime, and nothing in this class keeps the two
         /// in order.
         /// </summary>
         [ProtoMember(62, IsRequired = true)]
        public DateTime updateTime;
         /// <summary>
         /// errorMsg starts as string.Empty rather than null, so a fresh instance can be read with
         /// string methods without a null check.
         /// </summary>
         [ProtoMember(63, IsRequired = true)]
        public string errorMsg;

         /***********************以下用于联盟统计***********************/
         /// <summary>
         /// 计费设备 (LU)
         /// </summary>
         [ProtoMember(64, IsRequired = true)]
         public string ideatrackingurl;
         /// <summary>
         /// 入口点次数
         /// </summary>
         [ProtoMember(65, IsRequired = true)]
         public int entryvisit;
         /// <summary>
         /// 有效访客数（去重）
         /// </summary>
         [ProtoMember(66, IsRequired = true)]
         public int da_uv;
         /// <summary>
         /// ip数（去重）
         /// </summary>
         [ProtoMember(67, IsRequired = true)]
         public int ip;
         /// <summary>
         /// 跳出次数
         /// </summary>
         [ProtoMember(68, IsRequired = true)]
         public int bounce;
         /// <summary>
         /// 跳出率
         /// </summary>
         [ProtoMember(69, IsRequired = true)]
         public float bouncerate;
         /// <summary>
         /// 平均浏览页数
         /// </summary>
         [ProtoMember(70, IsRequired = true)]
         public float pagenum;
         /// <summary>
         /// 平均停留时长
         /// </summary>
         [ProtoMember(71, IsRequired = true)]
         public float avgduration;
         /// <summary>
         /// 新访客数（去重）
         /// </summary>
         [ProtoMember(72, IsRequired = true)]
         public int nuv;
         /// <summary>
         /// 域名
         /// </summary>
         [ProtoMember(73, IsRequired = true)]
         public string domain;
         /// <summary>
         /// 访问量
         /// </summary>
         [ProtoMember(74, IsRequired = true)]
         public int pv;

         /// <summary>
         /// 计费设备数
         /// </summary>
         [ProtoMember(75, IsRequired = true)]
         public int uidCount;

         /* 备注：新增目标地址字段 （广告在手机上的目标地址(手机落地页)） */
         /// <summary>
         /// 目标地址
         /// </summary>
         [ProtoMember(76, IsRequired = true)]
         public string mideaurl;

         /// <summary>
         /// 目标地址监测
         /// </summary>
         [ProtoMember(77, IsRequired = true)]
         public string mideatrackingurl;
         //以上用于联盟统计

         /// <summary>
         /// 会话次数（ Session ）
         /// </summary>
         [ProtoMember(78, IsRequired = true)]
         public int sessions;

         /// <summary>
         /// 浏览量（ Page View ）
         /// </summary>
         [ProtoMember(79, IsRequired = true)]
         public int pageviews;

         /// <summary>
         /// 访客数（ User ）
         /// </summary>
         [ProtoMember(80, IsRequired = true)]
         public int users;

         /// <summary>
         /// 新访客数
         /// </summary>
         [ProtoMember(81, IsRequired = true)]
         public int newUsers;

         /// <summary>
         /// 跳出次数
         /// </summary>
         [ProtoMember(82, IsRequired = true)]
         public int bounces;

         /// <summary>
         /// 浏览时长（单位：毫秒）
         /// </summary>
         [ProtoMember(83, IsRequired = true)]
         public double durations;

         /// <summary>
         /// 转化按目标完成次数
         /// </summary>
         [ProtoMember(84, IsRequired = true)]
         public int goalCompletions;

         /// <summary>
         /// 交易次数
         /// </summary>
         [ProtoMember(85, IsRequired = true)]
         public int transactions;

         /// <summary>
         /// 原始点击数(仅假点击去除前的数据)
         /// </summary>
         [ProtoMember(86, IsRequired = true)]
         public int clicks;

         /// <summary>
         /// 原始消费(仅假点击去除前的数据，单位：分)
         /// </summary>
         [ProtoMember(87, IsRequired = true)]
         public double costs;

         /// <summary>
         /// 加价策略加价费用
         /// </summary>
         [ProtoMember(88, IsRequired = true)]
         public double revenues;

         /// <summary>
         /// 加价策略可用余额
         /// </summary>
         [ProtoMember(89, IsRequired = true)]
         public double leftPriceGuide;
         /// <summary>
         /// 累积加价费用
         /// </summary>
         [ProtoMember(90, IsRequired = true)]
         public double mPriceGuide;

         /// <summary>
         /// 推广计划名称
         /// </summary>
         [ProtoMember(91, IsRequired = true)]
         public string planseid;

         /// <summary>
         /// 所属推广单元名称
         /// </summary>
         [ProtoMember(92, IsRequired = true)]
         public string unitseid;

         /// <summary>
         /// 构造函数
         /// </summary>
         public NewReportDataRes() {
             // statLevel starts at ACCID and reportTimeLevel at DAY, so a row whose data sets
             // neither reports at those levels.
             this.statLevel = ReportOption.STAT_LEVEL.ACCID;
             this.reportTimeLevel = ReportOption.TIME_LEVEL.DAY;
             // The four range dates start at DateTime.MinValue.Date. MinValue is already midnight,
             // so .Date leaves it unchanged and the result equals default(DateTime).
             this.startDate = DateTime.MinValue.Date;
             this.endDate = DateTime.MinValue.Date;
             this.startDiff = DateTime.MinValue.Date;
             this.endDiff = DateTime.MinValue.Date;
             // Name and description strings start as null, so callers must null-check them. In
             // this class only errorMsg, ideatrackingurl, domain, planseid and unitseid start as
             // string.Empty.
             this.channelname = null;
             this.medianame = null;
             this.des1 = null;
             this.des2 = null;
             this.des3 = null;
             this.des4 = null;
             this.des5 = null;
             // Ids start at -1 rather than the int default 0, so an id that was never assigned
             // stays distinct from a real id of 0. A test for an assigned id must therefore
             // compare against -1, not 0.
             this.channelid = -1;
             this.medialid = -1;
             this.src1 = null;
             this.src2 = null;
             this.src3 = null;
             // device starts at 0, not -1 like the ids around it, so for this field 0 is the value
             // of a fresh instance.
             this.device = 0;
             this.cid = -1;
             this.accname = null;
             this.accid = -1;
             // matchType follows the id convention and starts at -1, while the text form des5
             // starts null.
             this.matchType = -1;
             this.seid = null;
             this.tag = -1;
             this.uid = -1;
             this.uname = null;
             // Both quality scores start at 0.0, which matches a real zero score, so a reader
             // cannot tell from the value whether a score was supplied.
             this.qs = 0.0;
             this.mqs = 0.0;
             // status and pause start at -1 like the ids, not at 0.
             this.status = -1;
             this.pause = -1;
             // All CPC URL and key strings from tag 32 to tag 41 start null, so code building
             // links from them must handle null.
             this.kwurl = null;
             this.kwtrackingurl = null;
             this.murl = null;
             this.mtrackingurl = null;
             this.ideaurl = null;
             this.ukey = null;
             this.regiontarget = null;
             this.scheduletime = null;
             // priceratio starts at 0.0. If it is used as a multiplier on bid, a fresh row gives
             // 0.0; for example, bid 2.5 times ratio 0.0 is 0.0.
             this.priceratio = 0.0;
             this.budgetofflinetime = null;
             // Every numeric metric starts at zero, so adding rows into a fresh instance sums
             // correctly. For example, adding rows whose click is 2, 5 and 0 would give 7.
             this.arrive = 0;
             this.uv = 0;
             this.imp = 0;
             // Per its doc comment, cost is held in fen (1/100 yuan), so a value of 1234.0 means
             // 12.34 yuan.
             this.cost = 0.0;
             this.click = 0;
             // ctr, cpc and roi start at 0.0. Nothing here derives them from click, imp or cost,
             // so they stay 0.0 until something assigns them.
             this.ctr = 0.0;
             this.cpc = 0.0;
             this.roi = 0.0;
             this.position = 0.0;
             this.bid = 0.0;
             this.showprob = 0;
             this.budget = 0.0F;
             this.maxprice = 0.0F;
             this.miniprice = 0.0F;
             this.price = 0.0F;
             this.orev = 0.0;
             // rev starts as null, not an empty array, so code must null-check it before reading
             // rev.Length or any element.
             this.rev = null;
             this.revSrcId = 0;
             this.searchword = null;
             // Both timestamps start at the same default as the range dates.
             this.createTime = DateTime.MinValue.Date;
             this.updateTime = DateTime.MinValue.Date;
             // errorMsg starting empty lets a check such as errorMsg.Length == 0 run on a fresh
             // instance without throwing.
             this.errorMsg = string.Empty;

             // In the alliance block, ideatrackingurl and domain start empty while mideaurl and
             // mideatrackingurl start null. The two groups therefore need different emptiness
             // checks; string.IsNullOrEmpty covers both.
             this.ideatrackingurl = string.Empty;
             this.entryvisit = 0;
             this.da_uv = 0;
             this.ip = 0;
             this.bounce = 0;
             // bouncerate, pagenum and avgduration are floats starting at 0.0F, and none of them
             // is derived here from bounce, pv or entryvisit.
             this.bouncerate = 0.0F;
             this.pagenum = 0.0F;
             this.avgduration = 0.0F;
             this.nuv = 0;
             this.domain = string.Empty;
             this.pv = 0;
             // uidCount starts at 0, like the other alliance counters.
             this.uidCount = 0;

             // The mobile target URLs start null, unlike domain and ideatrackingurl just above.
             this.mideaurl = null;
             this.mideatrackingurl = null;

             // The session, page-view and user counters start at zero. Per its doc comment,
             // durations is in milliseconds, so 90000.0 would mean 90 seconds.
             this.sessions = 0;
             this.pageviews = 0;
             this.users = 0;
             this.newUsers = 0;
             this.bounces = 0;
             this.durations = 0.0;
             this.goalCompletions = 0;
             this.transactions = 0;
             // clicks and costs are the raw figures taken before fake clicks are removed, kept
             // beside click and cost. The line costs = 0 assigns an int literal, which C# widens
             // to 0.0.
             this.clicks = 0;
             this.costs = 0;
             // The three markup amounts start at 0.0, and none is computed from another field
             // here.
             this.revenues = 0.0;
             this.leftPriceGuide = 0.0;
             this.mPriceGuide = 0.0;

             // planseid and unitseid start empty, unlike the other name strings, which start null.
             this.planseid = string.Empty;
             this.unitseid = string.Empty;
         }
    }

     /// <summary>
     /// NetReportDataRes repeats the NewReportDataRes layout for tags 1–63, then uses tags 64–85
     /// for its own alliance fields: ad type, slot size, image and site, visit counters, luKw, the
     /// mobile target URLs, ideatrackingurl and the plan and unit names. It has no session, raw
     /// click and cost, or markup fields.
     /// </summary>
     [ProtoContract]
     public class NetReportDataRes
    {
        /// <summary>
        /// 根据哪种粒度进行统计
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
         public ReportOption.STAT_LEVEL statLevel;
        /// <summary>
        /// 统计时间粒度
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
         public ReportOption.TIME_LEVEL reportTimeLevel;
        /// <summary>
        /// 统计日期起始
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
         public DateTime startDate;
        /// <summary>
        /// 统计日期结束
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
         public DateTime endDate;
        /// <summary>
        /// 环比开始
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
         public DateTime startDiff;
        /// <summary>
        /// 环比结束
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
         public DateTime endDiff;

        //查询附加信息
        /// <summary>
        /// 渠道名
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
         public String channelname;
        /// <summary>
        /// 媒体名
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
         public String medianame;
        /// <summary>
        /// 地域
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
         public String des1;
        /// <summary>
        /// 关键词
        /// </summary>
        [ProtoMember(10, IsRequired = true)]
        public String des2;
        /// <summary>
        /// 客户端
        /// </summary>
        [ProtoMember(11, IsRequired = true)]
         public String des3;
        /// <summary>
        /// 维度
        /// </summary>
        [ProtoMember(12, IsRequired = true)]
         public String des4;
        /// <summary>
        /// 匹配方式
        /// </summary>
        [ProtoMember(13, IsRequired = true)]
        public String des5;
        /// <summary>
        /// 渠道
        /// </summary>
        [ProtoMember(14, IsRequired = true)]
         public int channelid;
        /// <summary>
        /// 媒体
        /// </summary>
        [ProtoMember(15, IsRequired = true)]
        public int medialid;
        /// <summary>
        /// 来源1
        /// </summary>
        [ProtoMember(16, IsRequired = true)]
        public String src1;
        /// <summary>
        /// 来源2
        /// </summary>
        [ProtoMember(17, IsRequired = true)]
         public String src2;
        /// <summary>
        /// 来源3
        /// </summary>
        [ProtoMember(18, IsRequired = true)]
         public String src3;
        /// <summary>
        /// 客户端
        /// </summary>
        [ProtoMember(19, IsRequired = true)]
         public int device;
        /// <summary>
        /// 计划id（CPC端）
        /// </summary>
        [ProtoMember(20, IsRequired = true)]
        public int cid;
        /// <summary>
        /// 账户名称（CPC端）
        /// </summary>
        [ProtoMember(21, IsRequired = true)]
         public String accname;
        /// <summary>
        /// 账户id（CPC端）
        /// </summary>
        [ProtoMember(22, IsRequired = true)]
        public int accid;
        /// <summary>
        /// 匹配方式
        /// </summary>
        [ProtoMember(23, IsRequired = true)]
         public int matchType;
        /// <summary>
        /// 关键词id(CPC端)
        /// </summary>
        [ProtoMember(24, IsRequired = true)]
        public String seid;
        /// <summary>
        /// 来源3的opttag码(CPC端)
        /// </summary>
        [ProtoMember(25, IsRequired = true)]
         public int tag;
        /// <summary>
        /// 来源3对应的uid(CPC端)
        /// </summary>
         [ProtoMember(26, IsRequired = true)]
        public int uid;
        /// <summary>
        /// 单元名称(CPC端)
        /// </summary>
         [ProtoMember(27, IsRequired = true)]
        public String uname;
        /// <summary>
        /// Ov质量度(CPC端)
        /// </summary>
         [ProtoMember(28, IsRequired = true)]
        public double qs;
        /// <summary>
        /// 移动质量度(CPC端)
        /// </summary>
         [ProtoMember(29, IsRequired = true)]
        public double mqs;
        /// <summary>
        /// 推广计划(CPC端)
        /// </summary>
         [ProtoMember(30, IsRequired = true)]
        public int status;
        /// <summary>
        /// 开启计划(CPC端)
        /// </summary>
         [ProtoMember(31, IsRequired = true)]
        public int pause;
        /// <summary>
        /// 增改关键词回传URL(CPC端)
        /// </summary>
         [ProtoMember(32, IsRequired = true)]
        public String kwurl;
        /// <summary>
        /// 关键词监测URL (CPC端)
        /// </summary>
         [ProtoMember(33, IsRequired = true)]
        public String kwtrackingurl;
        /// <summary>
        /// 无线目的URL(CPC端)
        /// </summary>
         [ProtoMember(34, IsRequired = true)]
        public String murl;
        /// <summary>
        /// 移动落地URL(CPC端)
        /// </summary>
         [ProtoMember(35, IsRequired = true)]
        public String mtrackingurl;
        /// <summary>
        /// 增改创意回传URL(CPC端)
        /// </summary>
         [ProtoMember(36, IsRequired = true)]
        public String ideaurl;
        /// <summary>
        /// 增改关键词回传URL(CPC端)
        /// </summary>
         [ProtoMember(37, IsRequired = true)]
        public String ukey;
        /// <summary>
        /// 搜索推广排除地域(CPC端)
        /// </summary>
         [ProtoMember(38, IsRequired = true)]
        public String regiontarget;
        /// <summary>
        /// 推广计划投放时间(CPC端)
        /// </summary>
         [ProtoMember(39, IsRequired = true)]
        public String scheduletime;
        /// <summary>
        /// 移动出价比例(CPC端)
        /// </summary>
         [ProtoMember(40, IsRequired = true)]
        public double priceratio;
        /// <summary>
        /// 预算下线时间(CPC端)
        /// </summary>
         [ProtoMember(41, IsRequired = true)]
        public String budgetofflinetime;
        //统计报表
        /// <summary>
        /// 到达数
        /// </summary>
         [ProtoMember(42, IsRequired = true)]
        public int arrive;
        /// <summary>
        /// uv数
        /// </summary>
         [ProtoMember(43, IsRequired = true)]
        public int uv;
        /// <summary>
        /// 展现数
        /// </summary>
         [ProtoMember(44, IsRequired = true)]
        public int imp;
        /// <summary>
        /// 消费（单位：分）
        /// </summary>
         [ProtoMember(45, IsRequired = true)]
        public double cost;
        /// <summary>
        /// 点击数
        /// </summary>
         [ProtoMember(46, IsRequired = true)]
        public int click;
        /// <summary>
        /// ctr
        /// </summary>
         [ProtoMember(47, IsRequired = true)]
        public double ctr;
        /// <summary>
        /// cpc
        /// </summary>
         [ProtoMember(48, IsRequired = true)]
        public double cpc;
        /// <summary>
        /// roi
        /// </summary>
         [ProtoMember(49, IsRequired = true)]
        public double roi;
        /// <summary>
        /// 排名
        /// </summary>
         [ProtoMember(50, IsRequired = true)]
        public double position;
        /// <summary>
        /// 出价(CPC端)
        /// </summary>
         [ProtoMember(51, IsRequired = true)]
        public double bid;
        /// <summary>
        /// 展现概率(CPC端)
        /// </summary>
         [ProtoMember(52, IsRequired = true)]
        public int showprob;
        /// <summary>
        /// 预算
        /// </summary>
         [ProtoMember(53, IsRequired = true)]
        public float budget;
        /// <summary>
        /// 上限
        /// </summary>
         [ProtoMember(54, IsRequired = true)]
        public float maxprice;
        /// <summary>
        /// As in NewReportDataRes, miniprice is a float that the constructor sets to 0.0F.
        /// </summary>
        [ProtoMember(55, IsRequired = true)]
        public float miniprice;
        /// <summary>
        /// price uses the same tag (56) and type as in NewReportDataRes.
        /// </summary>
        [ProtoMember(56, IsRequired = true)]
        public float price;
        /// <summary>
        /// 网站转化次数（原始数据）
        /// </summary>
         [ProtoMember(57, IsRequired = true)]
        public double orev;
        /// <summary>
        /// 网站转化次数（含一次转化与二次转化）
        /// V419接口版本中不返回此字段。
        /// </summary>
         [ProtoMember(58, IsRequired = true)]
        public double[] rev;
        /// <summary>
        /// 网站转化来源编号
        /// </summary>
         [ProtoMember(59, IsRequired = true)]
        public int revSrcId;
        /// <summary>
        /// 搜索词(CPC端)
        /// </summary>
         [ProtoMember(60, IsRequired = true)]
        public String searchword;

         /// <summary>
         /// createTime keeps the same tag and default as in the other class, so the two types agree
         /// on it.
         /// </summary>
         [ProtoMember(61, IsRequired = true)]
        public DateTime createTime;
         /// <summary>
         /// updateTime is also tag 62 in both classes.
         /// </summary>
         [ProtoMember(62, IsRequired = true)]
        public DateTime updateTime;
         /// <summary>
         /// errorMsg is the last field the two classes share with the same tag. From tag 64 onward
         /// the numbering diverges.
         /// </summary>
         [ProtoMember(63, IsRequired = true)]
        public string errorMsg;
         
         /***********************以下用于联盟统计***********************/
         /// <summary>
         /// 广告类型
         /// </summary>
         [ProtoMember(64, IsRequired = true)]
         public int AdType;
         /// <summary>
         /// 广告位的宽度 （LU）
         /// </summary>
         [ProtoMember(65, IsRequired = true)]
         public int Width;
         /// <summary>
         /// 广告位的高度（LU）
         /// </summary>
         [ProtoMember(66, IsRequired = true)]
         public int Height;
         /// <summary>
         /// 广告的图片地址
         /// </summary>
         [ProtoMember(67, IsRequired = true)]
         public string ImageUrl;
         /// <summary>
         /// 计费设备 (LU)
         /// </summary>
         [ProtoMember(68, IsRequired = true)]
         public string IdeaTrackUrl;
         /// <summary>
         /// 广告放在网站的域名
         /// </summary>
         [ProtoMember(69, IsRequired = true)]
         public string WebSite;

         /// <summary>
         /// 访问量
         /// </summary>
         [ProtoMember(70, IsRequired = true)]
         public int pv;
         /// <summary>
         /// 入口点次数
         /// </summary>
         [ProtoMember(71, IsRequired = true)]
         public int entryvisit;
         /// <summary>
         /// 有效访客数（去重）
         /// </summary>
         [ProtoMember(72, IsRequired = true)]
         public int da_uv;
         /// <summary>
         /// ip数（去重）
         /// </summary>
         [ProtoMember(73, IsRequired = true)]
         public int ip;
         /// <summary>
         /// 跳出次数
         /// </summary>
         [ProtoMember(74, IsRequired = true)]
         public int bounce;
         /// <summary>
         /// 跳出率
         /// </summary>
         [ProtoMember(75, IsRequired = true)]
         public float bouncerate;
         /// <summary>
         /// 平均浏览页数
         /// </summary>
         [ProtoMember(76, IsRequired = true)]
         public float pagenum;
         /// <summary>
         /// 平均停留时长
         /// </summary>
         [ProtoMember(77, IsRequired = true)]
         public float avgduration;
         /// <summary>
         /// 新访客数（去重）
         /// </summary>
         [ProtoMember(78, IsRequired = true)]
         public int nuv;
         /// <summary>
         /// 域名
         /// </summary>
         [ProtoMember(79, IsRequired = true)]
         public string domain;
         /// <summary>
         /// 浏览物料关键词（LU)
         /// </summary>
         [ProtoMember(80, IsRequired = true)]
         public string luKw;

         /* 备注：新增目标地址字段 （广告在手机上的目标地址(手机落地页)） */
         /// <summary>
         /// 目标地址
         /// </summary>
         [ProtoMember(81, IsRequired = true)]
         public string mideaurl;

         /// <summary>
         /// 目标地址监测
         /// </summary>
         [ProtoMember(82, IsRequired = true)]
         public string mideatrackingurl;
         //以上用于联盟统计

         [ProtoMember(83, IsRequired = true)]
         public string ideatrackingurl;


         /// <summary>
         /// 推广计划名称
         /// </summary>
         [ProtoMember(84, IsRequired = true)]
         public string planseid;

         /// <summary>
         /// 所属推广单元名称
         /// </summary>
         [ProtoMember(85, IsRequired = true)]
         public string unitseid;

            /// <summary>
            /// 构造函数
            /// </summary>
         public  NetReportDataRes()
         {
             // The assignments up to errorMsg give the same defaults as NewReportDataRes, so rows
             // of either type start alike for tags 1–63.
             this.statLevel = ReportOption.STAT_LEVEL.ACCID;
             this.reportTimeLevel = ReportOption.TIME_LEVEL.DAY;
             this.startDate = DateTime.MinValue.Date;
             this.endDate = DateTime.MinValue.Date;
             this.startDiff = DateTime.MinValue.Date;
             this.endDiff = DateTime.MinValue.Date;
             this.channelname = null;
             this.medianame = null;
             this.des1 = null;
             this.des2 = null;
             this.des3 = null;
             this.des4 = null;
             this.des5 = null;
             // Ids start at -1 here as well, so a check for an assigned id compares against -1.
             this.channelid = -1; 
             this.medialid = -1;
             this.src1 = null ;
             this.src2 = null;
             this.src3 = null;
             // device again starts at 0 rather than -1.
             this.device = 0;
             this.cid = -1 ;
             this.accname = null;
             this.accid = -1 ;
             this.matchType = -1;
             this.seid = null;
             this.tag = -1 ;
             this.uid = -1;
             this.uname = null;
             this.qs = 0.0;
             this.mqs = 0.0;
             this.status = -1;
             this.pause = -1;
             this.kwurl = null;
             this.kwtrackingurl = null;
             this.murl = null;
             this.mtrackingurl = null;
             this.ideaurl = null;
             this.ukey = null;
             this.regiontarget = null;
             this.scheduletime = null;
             this.priceratio = 0.0;
             this.budgetofflinetime = null;
             // The metrics start at zero, so summing rows into a fresh instance gives the plain
             // total.
             this.arrive  = 0;
             this.uv = 0;
             this.imp = 0;
             this.cost = 0.0;
             this.click = 0;
             this.ctr = 0.0;
             this.cpc = 0.0;
             this.roi = 0.0;
             this.position = 0.0;
             this.bid = 0.0;
             this.showprob = 0;
             this.budget = 0.0F;
             this.maxprice = 0.0F;
             this.miniprice = 0.0F;
             this.price = 0.0F;
             this.orev = 0.0;
             // rev starts as null here too and must be null-checked before use.
             this.rev = null;
             this.revSrcId = 0;
             this.searchword = null;
             this.createTime = DateTime.MinValue.Date;
             this.updateTime = DateTime.MinValue.Date;
             // errorMsg starts empty rather than null, as in the other class.
             this.errorMsg = string.Empty;

             // AdType, Width, Height, ImageUrl, IdeaTrackUrl and WebSite are not assigned in this
             // constructor, so they keep the CLR defaults of 0 and null.
             this.pv = 0;
             this.entryvisit = 0;
             this.da_uv = 0;
             this.ip = 0;
             this.bounce = 0;
             this.bouncerate = 0.0F;
             this.pagenum = 0.0F;
             this.avgduration = 0.0F;
             this.nuv = 0;
             this.domain = string.Empty;
             // luKw starts empty, like domain, rather than null.
             this.luKw = string.Empty;

             // The mobile target URLs start null, matching NewReportDataRes.
             this.mideaurl = null;
             this.mideatrackingurl = null;

             // ideatrackingurl (tag 83) starts empty while IdeaTrackUrl (tag 68) stays null. They
             // are separate fields despite the similar names.
             this.ideatrackingurl = string.Empty;

             // Plan and unit names start empty, as in NewReportDataRes.
             this.planseid = string.Empty;
             this.unitseid = string.Empty;
         }
    }
}
