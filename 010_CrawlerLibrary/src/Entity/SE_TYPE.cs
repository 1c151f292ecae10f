namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// Search engine a crawler is made for (CrawlerFactory.CreateCralwer). The lower-case names
    /// are the spelling GarraVia uses; each stands for the same member. 4 is Baidu mobile.
    /// </summary>
    public enum SE_TYPE
    {
        BAIDU = 0,
        GOOGLE = 1,
        SOGOU = 2,
        QIHOO = 3,
        BAIDUMOBILE = 4,
        SOGOUMOBILE = 5,
        QIHOOMOBILE = 6,
        SELENIUM = 7,
        BAIDUCLOUD = 8,
        BAIDUCLOUDMOBILE = 9,

        baidu = BAIDU,
        google = GOOGLE,
        sougou = SOGOU,
        Qihoo = QIHOO,
        baiduMobile = BAIDUMOBILE,
        sougouMobile = SOGOUMOBILE,
        QihooMobile = QIHOOMOBILE
    }
}
