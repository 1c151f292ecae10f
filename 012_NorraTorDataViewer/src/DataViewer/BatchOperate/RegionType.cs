namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// The explicit values make the numbers stable, so code that stores or compares them by number
    /// keeps working if members are reordered.
    /// </summary>
    public enum RegionType
    {
        Account = 0,
        Plan = 1,
        /// <summary>Unit (ad group) level; FrmRegion limits Sogou (media 3) to whole provinces here.</summary>
        Ad = 2
    }

}
