using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A column the user can filter the grid on.
    /// </summary>
    public class AGFilterColumn
    {
        public string ColumnCaption { get; set; }
        public string ColumnKey { get; set; }
        /// <summary>"date", "string" or "float".</summary>
        public string ColumnType { get; set; }
    }

    /// <summary>
    /// A header of the exported sheet: a caption, over the captions of its child columns when
    /// it has some.
    /// </summary>
    public class AGGridHeader
    {
        public string ColumnsCaption { get; set; }
        public List<string> ChildcolsCaption { get; set; }
    }
}
