namespace NorraTor.DataViewer.AccountTree
{
    /// <summary>
    /// The filter conditions kept per shown table of the account page
    /// (AccountTreeView.allFilterCondition, cleared with the tables on each load). The page
    /// stores none yet, so the class holds nothing.
    /// </summary>
    public class FilterCollections
    {
    }
}
