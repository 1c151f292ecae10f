namespace NorraTor.APISetting
{
    /// <summary>Media ids of the engines as the account tree numbers them (1 Baidu, 2 Google, 3 Sogou, 10 360, 15 Shenma).</summary>
    public enum SENAME
    {
        BAIDU = 1,
        GOOGLE = 2,
        SOGOU = 3,
        QIHOO = 10,
        SHENMA = 15
    }

    /// <summary>The same media ids under the names ShenmaAccData uses.</summary>
    public enum SEnum
    {
        Baidu = 1,
        Google = 2,
        Sogou = 3,
        Qihoo = 10,
        Shenma = 15
    }
}
