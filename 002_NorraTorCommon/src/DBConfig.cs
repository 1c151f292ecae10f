/*
 * Keeps the table layouts of the local SQLite files and creates tables from them. GetAGTableConfig
 * reads DBConfig.xml from the program folder once, on its first call, into a map keyed by database
 * file name and table name. CreateAGTable takes a layout the caller got from that lookup and runs
 * the matching CREATE TABLE statement through the given SQLite wrapper, leaving tables that
 * already exist unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace NorraTor.Common
{
    /// <summary>
    /// Table layouts of the client's local SQLite files, read from DBConfig.xml beside the program
    /// (Database elements named after the file, Table elements with their Column elements), and
    /// creation of those tables.
    /// </summary>
    public class DBConfig
    {
        /// <summary>
        /// Null until the first GetAGTableConfig call and then kept, so the XML is read only once
        /// for each DBConfig instance.
        /// </summary>
        private Dictionary<string, AGDataTable> tables;

        /// <summary>The layout of table tableName of database file db; null when it is not configured.</summary>
        public AGDataTable GetAGTableConfig(string db, string tableName)
        {
            if (tables == null) tables = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBConfig.xml"));
            AGDataTable table;
            // On a miss, TryGetValue leaves table null, which is the null result for an unknown
            // table or a missing file.
            tables.TryGetValue(Key(db, tableName), out table);
            return table;
        }

        /// <summary>Creates table tableName with the columns of agTable unless it exists.</summary>
        public void CreateAGTable(string db, string tableName, SQLite.SQLite sqlite, AGDataTable agTable)
        {
            // An existing table keeps its current columns even when the layout has since changed.
            if (sqlite.IsTableExisted(tableName)) return;
            StringBuilder sql = new StringBuilder("CREATE TABLE IF NOT EXISTS " + tableName + " (");
            List<string> keys = new List<string>();
            for (int i = 0; i < agTable.Columns.Count; i++)
            {
                AGDataColumn col = agTable.Columns[i];
                if (i > 0) sql.Append(", ");
                sql.Append(col.Name).Append(" ").Append(col.Type);
                if (col.PrimaryKey) keys.Add(col.Name);
            }
            // Every primary-key column goes into one composite constraint. For example, id INTEGER
            // and accid INTEGER, both marked primaryKey, give "CREATE TABLE t (id INTEGER, accid
            // INTEGER, PRIMARY KEY (id, accid))". Without key columns, no clause is added.
            if (keys.Count > 0) sql.Append(", PRIMARY KEY (").Append(string.Join(", ", keys)).Append(")");
            sql.Append(")");
            sqlite.ExecuteNonQuery(sql.ToString());
        }

        private static string Key(string db, string tableName)
        {
            // Only the lower-cased file name counts, so "C:\app\AgData.db" with table "Plan" and
            // "agdata.db" with "plan" both map to "agdata.db/plan".
            return (Path.GetFileName(db) + "/" + tableName).ToLowerInvariant();
        }

        private static Dictionary<string, AGDataTable> Load(string file)
        {
            Dictionary<string, AGDataTable> result = new Dictionary<string, AGDataTable>();
            // A missing file gives an empty map, so every later lookup returns null instead of
            // throwing.
            if (!File.Exists(file)) return result;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement dbNode in doc.SelectNodes("/DBConfig/Database"))
            {
                foreach (XmlElement tableNode in dbNode.SelectNodes("Table"))
                {
                    AGDataTable table = new AGDataTable();
                    table.Name = tableNode.GetAttribute("name");
                    // Only the exact text "true" sets the flag; "True" or a missing attribute
                    // gives false, and primaryKey below works the same way.
                    table.BranchedByAccid = tableNode.GetAttribute("branchedByAccid") == "true";
                    foreach (XmlElement colNode in tableNode.SelectNodes("Column"))
                    {
                        table.Columns.Add(new AGDataColumn
                        {
                            Name = colNode.GetAttribute("name"),
                            Type = colNode.GetAttribute("type"),
                            PrimaryKey = colNode.GetAttribute("primaryKey") == "true"
                        });
                    }
                    // A later Table element with the same database and table name replaces an
                    // earlier one.
                    result[Key(dbNode.GetAttribute("name"), table.Name)] = table;
                }
            }
            return result;
        }
    }
}
