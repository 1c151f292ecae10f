namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// These are static, not const, so they can be reassigned at runtime. Channel IDs and media IDs
    /// are separate number spaces: the value 1 is both BAIDU_MEDIA_ID and BAIDU_SEARCH_CHANNEL_ID.
    /// ADMIN_CID is 0, which differs from the -1 "unset" cid used elsewhere.
    /// </summary>
    public static partial class Constants
    {
        //百度联盟渠道ID
        public static int BAIDU_ALLIANCE_CHANNEL_ID = 3;

        //百度媒体ID
        public static int BAIDU_MEDIA_ID = 1;

        //谷歌联盟渠道ID
        public static int GOOGLE_ALLIANCE_CHANNEL_ID = 26;

        //ADMIN账户ID
        public static int ADMIN_CID = 0;

        //谷歌媒体ID
        public static int GOOGLE_MEDIA_ID = 2;

        //ADX媒体ID
        public static int ADX_MEDIA_ID = 14;

        //暂停账户状态
        public static int PAUSED_ACCOUNT_STATUS = 1;

        //有效账户状态
        public static int NORMAL_ACCOUNT_STATUS = 0;

        //更改账户成功
        public static int UPDATE_ACCOUNT_SUCCESS = 100;

        //百度搜索渠道ID
        public static int BAIDU_SEARCH_CHANNEL_ID = 1;

        //谷歌搜索渠道ID
        public static int GOOGLE_SEARCH_CHANNEL_ID = 4;

        //ADX渠道ID
        public static int ADX_CHANNEL_ID = 76;

        //腾讯-智胜渠道ID
        public static int TENCENT_ZHISHENG_CHANNEL_ID = 37;

        //搜狗联盟渠道ID
        public static int SOUGOU_ALLIANCE_CHANNEL_ID = 18;

        //百度DSP渠道ID
        public static int BAIDU_DSP_CHANNEL_ID = 22;

        //百度移动DSP渠道ID
        public static int BAIDU_MDSP_CHANNEL_ID = 23;
    }
}
