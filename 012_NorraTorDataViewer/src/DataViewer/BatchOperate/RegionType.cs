namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// The explicit values make the numbers stable, so code that stores or compares them by number
    /// keeps working if members are reordered.
    /// </summary>
    public enum RegionType
    {
        Account = 0,
        Plan = 1
    }

}
