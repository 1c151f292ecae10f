using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using NorraTor.Entity;

namespace NorraTor.DataController.Report
{
    /// <summary>Columns looked up by name (ColumnName).</summary>
    public class NamedColumnCollection : KeyedCollection<string, Column>
    {
        protected override string GetKeyForItem(Column item)
        {
            return item.ColumnName;
        }
    }

    /// <summary>
    /// The column layout of one report (source, statement type, grain): every column it can show
    /// (VisibleColumns), the columns read in order or chosen for a task (Columns), the template of a custom revenue
    /// column (CustomColumn) and the custom and audience (eid) columns made from it.
    /// </summary>
    public class ReportSettings
    {
        public string ReportSource { get; set; }
        public string StatementType { get; set; }
        public string ReportGrain { get; set; }
        public ColumnCollection Columns { get; set; } = new ColumnCollection();
        public NamedColumnCollection VisibleColumns { get; set; } = new NamedColumnCollection();
        public Column CustomColumn { get; set; }
        public ColumnCollection CustomColumns { get; set; } = new ColumnCollection();
        public ColumnCollection EidColumns { get; set; } = new ColumnCollection();
    }

    /// <summary>All report layouts, indexed by [source, statement type, grain].</summary>
    public class ReportSettingsCollection
    {
        private readonly Dictionary<string, ReportSettings> items = new Dictionary<string, ReportSettings>();

        public ReportSettings this[string source, string statementType, string grain]
        {
            get
            {
                ReportSettings s;
                items.TryGetValue(Key(source, statementType, grain), out s);
                return s;
            }
        }

        internal void Add(ReportSettings settings)
        {
            items[Key(settings.ReportSource, settings.StatementType, settings.ReportGrain)] = settings;
        }

        private static string Key(string source, string statementType, string grain)
        {
            return (source + "|" + statementType + "|" + grain).ToLowerInvariant();
        }
    }

    /// <summary>
    /// The report column definitions, read from ReportConfig.xml beside the program:
    /// &lt;Report source= statementType= grain=&gt; with &lt;Column name= type= format= kuduField= default= /&gt;
    /// and one &lt;CustomColumn .../&gt;. Each read gives fresh objects, so callers may change them.
    /// </summary>
    public class ReportConfig
    {
        private ReportSettingsCollection all;

        public static string ConfigFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportConfig.xml"); }
        }

        public ReportSettingsCollection AllReportSettings
        {
            get
            {
                if (all == null) all = Load(ConfigFile);
                return all;
            }
        }

        private static ReportSettingsCollection Load(string file)
        {
            ReportSettingsCollection result = new ReportSettingsCollection();
            if (!File.Exists(file)) return result;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement rep in doc.SelectNodes("/ReportConfig/Report"))
            {
                ReportSettings s = new ReportSettings();
                s.ReportSource = rep.GetAttribute("source");
                s.StatementType = rep.GetAttribute("statementType");
                s.ReportGrain = rep.GetAttribute("grain");
                int index = 0;
                foreach (XmlElement c in rep.SelectNodes("Column"))
                {
                    Column col = ReadColumn(c);
                    col.ColumnIndex = index++;
                    s.Columns.Add(col);
                    if (!s.VisibleColumns.Contains(col.ColumnName)) s.VisibleColumns.Add(col);
                }
                XmlElement custom = rep.SelectSingleNode("CustomColumn") as XmlElement;
                if (custom != null) s.CustomColumn = ReadColumn(custom);
                result.Add(s);
            }
            return result;
        }

        private static Column ReadColumn(XmlElement c)
        {
            Column col = new Column();
            col.ColumnName = c.GetAttribute("name");
            col.ColumnType = c.GetAttribute("type");
            col.Format = c.GetAttribute("format");
            col.KuduField = c.GetAttribute("kuduField");
            col.DefaultChecked = c.GetAttribute("default") == "true";
            col.DefaultItem = col.DefaultChecked;
            col.RevenueCol = c.GetAttribute("revenue") == "true";
            int revIndex;
            if (int.TryParse(c.GetAttribute("revIndex"), out revIndex)) col.RevIndex = revIndex;
            return col;
        }
    }

    /// <summary>Copies of report columns (the custom column template is cloned per custom column).</summary>
    public static class ColumnExtensions
    {
        public static Column Clone(this Column col)
        {
            return new Column
            {
                ColumnIndex = col.ColumnIndex,
                ColumnName = col.ColumnName,
                ColumnType = col.ColumnType,
                CustomColIndex = col.CustomColIndex,
                DefaultChecked = col.DefaultChecked,
                DefaultItem = col.DefaultItem,
                Device = col.Device,
                Format = col.Format,
                Hidden = col.Hidden,
                IsCustomCol = col.IsCustomCol,
                IsEidCol = col.IsEidCol,
                KuduField = col.KuduField,
                RevIndex = col.RevIndex,
                RevenueCol = col.RevenueCol,
                SpecialIndex = col.SpecialIndex
            };
        }
    }
}
