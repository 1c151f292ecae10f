/*
 * Holds one creative row for an ad account. It carries the account, customer, user and media
 * identifiers, up to seven description lines, the match and bid fields kept beside them, the plan
 * and unit it belongs to, tracking and landing URLs, and status and review text. Properties are
 * plain get/set pairs with no checks, so numbers start at 0 and strings at null until assigned.
 * Several int fields use codes listed on the properties, and nothing in the class limits them to
 * those codes.
 */
using System;

namespace NorraTor.Entity
{
    #region 创意
    /// <summary>
    /// 创意表
    /// </summary>
    public class AGDescription
    {
        public AGDescription() { }

        private int accid;
        /// <summary>
        /// 账户编号，在AG数据库里面标识一个账户的ID，确保每个账户所属的关键词不会重复
        /// </summary>
        public int Accid
        {
            set { accid = value; }
            get { return accid; }
        }

        private string accname;
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccName
        {
            set { accname = value; }
            get { return accname; }
        }

        //媒体ID
        private int mediaID;
        /// <summary>
        /// 媒体ID
        /// (百度为1，谷歌为2，搜狗为3，淘宝为4，诺亚为15，腾讯为5，360为10，网盟为12，奇虎预留为14，当搜索推广平台没有提供媒体ID的时候使用这个)
        /// </summary>
        public int MediaId
        {
            set { mediaID = value; }
            get { return mediaID; }
        }

        private int cid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public int Cid
        {
            set { cid = value; }
            get { return cid; }
        }

        /// <summary>
        /// Des1 through Des7 are separate fields rather than an array, so code that walks the lines
        /// must name each one. Any of them may be null.
        /// </summary>
        private string des1;
        /// <summary>
        /// 第1行创意
        /// </summary>
        public string Des1
        {
            set { des1 = value; }
            get { return des1; }
        }

        private string des2;
        /// <summary>
        /// 第2行创意
        /// </summary>
        public string Des2
        {
            set { des2 = value; }
            get { return des2; }
        }

        private string des3;
        /// <summary>
        /// 第3行创意
        /// </summary>
        public string Des3
        {
            set { des3 = value; }
            get { return des3; }
        }

        private string des4;
        /// <summary>
        /// 第4行创意
        /// </summary>
        public string Des4
        {
            set { des4 = value; }
            get { return des4; }
        }

        private string des5;
        /// <summary>
        /// 第5行创意
        /// </summary>
        public string Des5
        {
            set { des5 = value; }
            get { return des5; }
        }

        private string des6;
        /// <summary>
        /// 第6行创意
        /// </summary>
        public string Des6
        {
            set { des6 = value; }
            get { return des6; }
        }

         private string des7;
        /// <summary>
        /// 第7行创意
        /// </summary>
        public string Des7
        {
            set { des7 = value; }
            get { return des7; }
        }

        /// <summary>
        /// This text form sits beside the numeric MatchType. The class does not keep the two in
        /// step, so setting one leaves the other unchanged.
        /// </summary>
        private string matchtype_CN;
        /// <summary>
        /// 关键词类型
        /// </summary>
        public string MatchType_CN
        {
            set { matchtype_CN = value; }
            get { return matchtype_CN; }
        }

        private int matchtype;
        /// <summary>
        /// 匹配类型。0-精确匹配，1-匹配，2-短语匹配，3-广泛匹配。
        /// </summary>
        public int MatchType
        {
            set { matchtype = value; }
            get { return matchtype; }
        }

        /// <summary>
        /// MiniPrice, Price and QS are doubles held exactly as assigned, with no rounding to
        /// currency units.
        /// </summary>
        private double miniprice;
        /// <summary>
        /// 最低价格
        /// </summary>
        public double MiniPrice
        {
            set { miniprice = value; }
            get { return miniprice; }
        }

        /// <summary>
        /// An int flag rather than a bool, so values other than the listed 0 and 1 can be stored.
        /// </summary>
        private int modified;
        /// <summary>
        /// 是否已经修改过了。1-修改，0-未修改
        /// </summary>
        public int Modified
        {
            set { modified = value; }
            get { return modified; }
        }

        /// <summary>
        /// Pause records only the creative's own switch. Status below holds the wider serving
        /// state, which can also show paused for other reasons, such as 1 for the account or 8 for
        /// the plan.
        /// </summary>
        private int pause;
        /// <summary>
        /// 创意暂停状态。0-开启，1-暂停
        /// </summary>
        public int Pause
        {
            set { pause = value; }
            get { return pause; }
        }

        private double price;
        /// <summary>
        /// 出价
        /// </summary>
        public double Price
        {
            set { price = value; }
            get { return price; }
        }

        private double qs;
        /// <summary>
        /// 质量度
        /// </summary>
        public double QS
        {
            set { qs = value; }
            get { return qs; }
        }

        private string seid;
        /// <summary>
        /// 搜索引擎给关键词的ID
        /// </summary>
        public string Seid
        {
            set { seid = value; }
            get { return seid; }
        }

        /// <summary>
        /// Src1 and Src2 together place the creative inside its plan and unit. Both are ints, so 0
        /// is what an unassigned plan or unit reads.
        /// </summary>
        private int src1;
        /// <summary>
        /// 计划ID
        /// </summary>
        public int Src1
        {
            set { src1 = value; }
            get { return src1; }
        }

        private int src2;
        /// <summary>
        /// 单元ID
        /// </summary>
        public int Src2
        {
            set { src2 = value; }
            get { return src2; }
        }

        private int src3;
        /// <summary>
        /// 投放位置。1-搜索网络，2-百科
        /// </summary>
        public int Src3
        {
            set { src3 = value; }
            get { return src3; }
        }

        private int src4;
        /// <summary>
        /// 投放设备。1-计算机，2-WAP，3-计算机和WAP
        /// </summary>
        public int Src4
        {
            set { src4 = value; }
            get { return src4; }
        }

        /// <summary>
        /// These channel codes differ from MediaId for some media. The network is 13 here but 12
        /// under MediaId, so the two fields cannot be copied into each other without a mapping.
        /// </summary>
        private long src5;
        /// <summary>
        /// 模拟搜索渠道。1-百度，2-谷歌，3-搜狗，4-淘宝直通车，5-腾讯，10-360,15-神马,999-有道，6-必应，11-新浪，12-edm，13-网盟
        /// </summary>
        public long Src5
        {
            set { src5 = value; }
            get { return src5; }
        }

        /// <summary>
        /// Codes 6, 7 and 10 are not listed, so a switch on Status needs a default branch for
        /// values outside the list.
        /// </summary>
        private int status;
        /// <summary>
        /// 当前创意状态（推广状态）
        /// 0 -有效，1-暂停(账户暂停)，2-创意未通过审核，3-创意审核中, 4-审核过, 5-物料转换状态异常，计划预算不足，8-计划暂停，9-创意暂停， 11-已删除
        /// </summary>
        public int Status
        {
            set { status = value; }
            get { return status; }
        }

        private int tag;
        /// <summary>
        /// 标签
        /// </summary>
        public int Tag
        {
            set { tag = value; }
            get { return tag; }
        }

        /// <summary>
        /// Neither TrackingURL nor URL is checked for format, so either may be null, empty or a
        /// relative string.
        /// </summary>
        private string trackingurl;
        /// <summary>
        /// 跟踪URL
        /// </summary>
        public string TrackingURL
        {
            set { trackingurl = value; }
            get { return trackingurl; }
        }

        private int uid;
        /// <summary>
        /// 用户ID，标识该关键词是属于哪个用户的
        /// </summary>
        public int Uid
        {
            set { uid = value; }
            get { return uid; }
        }

        /// <summary>
        /// A string while most other IDs here are ints, so matching against performance data
        /// compares text, where spacing or leading zeros change the match.
        /// </summary>
        private string ukey;
        /// <summary>
        /// 创意的ID，这个关联效果数据
        /// </summary>
        public string Ukey
        {
            set { ukey = value; }
            get { return ukey; }
        }

        private string uname;
        /// <summary>
        /// 创意的显示、访问的域名
        /// </summary>
        public string Uname
        {
            set { uname = value; }
            get { return uname; }
        }

        /// <summary>
        /// An update time that was never assigned reads as DateTime.MinValue.
        /// </summary>
        private DateTime updatetime;
        /// <summary>
        /// 数据最近更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { updatetime = value; }
            get { return updatetime; }
        }

        private string url;
        /// <summary>
        /// 跳转URL
        /// </summary>
        public string URL
        {
            set { url = value; }
            get { return url; }
        }

        /// <summary>
        /// Free text kept beside the numeric review codes 2, 3 and 4 in Status. Nothing links the
        /// two.
        /// </summary>
        private string result;
        /// <summary>
        /// 审核结果
        /// </summary>
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
    }
    #endregion
}
