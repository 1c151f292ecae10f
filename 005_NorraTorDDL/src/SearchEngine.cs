namespace NorraTor.DDL
{
    /// <summary>
    /// Engines whose account-structure files 005 unpacks, by media id (TalneVan.SE); Baidu and
    /// Google have the media ids of NorraTor.Common.MediaType. No media id of the suite names
    /// Yahoo: it takes 7, which no media uses.
    /// </summary>
    enum SearchEngine
    {
        Baidu = 1,
        Google = 2,
        Yahoo = 7
    }
}
