using System.Collections.Generic;

namespace NorraTor.Common
{
    /// <summary>
    /// Layout of one table of the client's local SQLite files, as DBConfig.xml gives it: its
    /// columns, its primary key and whether a copy is kept per account (table_accid).
    /// </summary>
    public class AGDataTable
    {
        public string Name { get; set; }

        /// <summary>True when each account gets its own table, named baseName_accid.</summary>
        public bool BranchedByAccid { get; set; }

        public List<AGDataColumn> Columns { get; } = new List<AGDataColumn>();
    }

    /// <summary>One column of an AGDataTable.</summary>
    public class AGDataColumn
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public bool PrimaryKey { get; set; }
    }
}
