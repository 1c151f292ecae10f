namespace NorraTor.Common
{
    /// <summary>
    /// Media (search engine) ids, the same values as TalneVan.MediaId in 006.
    /// </summary>
    public enum MediaType
    {
        Baidu = 1,
        Google = 2,
        Sogou = 3,
        Taobao = 4,
        Tencent = 5,
        Bing = 6,
        Netease = 8,
        Qihoo = 10,
        Weibo = 11,
        Edm = 12,
        Dianxin = 13,
        Sm = 15,
        /// <summary>Same media as Sm; 012 names it Shenma.</summary>
        Shenma = 15,
        /// <summary>Same media as Sm; 012's account settings page names it SM.</summary>
        SM = 15
    }
}
