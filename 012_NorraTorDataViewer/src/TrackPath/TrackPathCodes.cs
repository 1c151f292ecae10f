namespace NorraTor.DataViewer.TrackPath
{
    /// <summary>
    /// Search-engine codes the path dialogs compare with an account's SE (Punit.cs): the same
    /// values as NorraTor.Common.MediaType.
    /// </summary>
    public enum SE
    {
        BAIDU = 1,
        GOOGLE = 2,
        SOGOU = 3,
        QIHOO = 10,
        SHENMA = 15
    }

    /// <summary>
    /// Account codes the keyword dialog compares with an account's SE (Pkeyword.cs). Both 360
    /// names carry 360's media id, as MediaType has only the one.
    /// </summary>
    public enum ACCOUNT_SE
    {
        BAIDU = 1,
        GOOGLE = 2,
        SOGOU = 3,
        O360 = 10,
        TM360 = 10
    }
}

namespace NorraTor.GlobelRes
{
    /// <summary>System (media) codes the plan dialog compares with an account's SE (Pplan.cs).</summary>
    public enum SystemTypes
    {
        BD = 1,
        GG = 2,
        SG = 3,
        QH = 10,
        SM = 15
    }
}
