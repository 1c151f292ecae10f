namespace NorraTor.DataViewer.Condition
{
    /// <summary>The media (search engine) ids of the rule scopes, the same as NorraTor.Common.MediaType.</summary>
    public enum MediaIDEnumeration
    {
        ENGINEID_BAIDU = 1,
        ENGINEID_GOOGLE = 2,
        ENGINEID_SOUGOU = 3,
        ENGINEID_360 = 10,
        ENGINEID_SHENMA = 15,
    }
}
