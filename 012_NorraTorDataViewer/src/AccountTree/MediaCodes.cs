namespace NorraTor.DataViewer.AccountTree
{
    /// <summary>
    /// Media ids as the account page compares them (AccountTreeView.MergedExportAndDownload.cs); the same values as
    /// NorraTor.Common.MediaType and TalneVan.MediaId.
    /// </summary>
    public enum MEDIA_TYPE
    {
        Baidu = 1,
        Google = 2,
        Sogou = 3,
        Qihu = 10,
        Shenma = 15
    }

    /// <summary>Codes the account page's download compares with TalneVan.SE (AccountTreeView.KeywordCreativeTablesAndUnzip.cs).</summary>
    public class EnumCommon
    {
        /// <summary>
        /// Search engine ids: TalneVan.SE gives the media id of a search account. MSN is Bing's
        /// id; Zol has no id in the media list, it takes an unused one.
        /// </summary>
        public enum SE
        {
            Baidu = 1,
            Sogou = 3,
            MSN = 6,
            Zol = 9,
            Qihoo = 10
        }
    }
}
