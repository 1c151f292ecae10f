using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// A column of a report: its name, type, format and how it is shown and exported.
    /// </summary>
    public class Column
    {
        public int ColumnIndex { get; set; }
        public string ColumnName { get; set; }
        public string ColumnType { get; set; }
        public int CustomColIndex { get; set; }
        public bool DefaultChecked { get; set; }
        public bool DefaultItem { get; set; }
        public int Device { get; set; }
        public string Format { get; set; }
        public bool Hidden { get; set; }
        public bool IsCustomCol { get; set; }
        public bool IsEidCol { get; set; }
        public string KuduField { get; set; }
        public int RevIndex { get; set; }
        public bool RevenueCol { get; set; }
        public int SpecialIndex { get; set; }
    }
}
