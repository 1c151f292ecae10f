using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The columns of a report, in display order.
    /// </summary>
    public class ColumnCollection : List<Column>
    {
    }
}
