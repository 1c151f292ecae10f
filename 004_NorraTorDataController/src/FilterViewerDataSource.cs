namespace NorraTor.DataController
{
    /// <summary>
    /// The filtered data source of one grid of the account tree page, kept per tab in
    /// AccountTreeView.allFilterData and dropped with it; the page reads no members of it.
    /// </summary>
    public class FilterViewerDataSource
    {
    }
}
