using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace NorraTor.DataController.Report
{
    /// <summary>An index of a monthly report table: Name and SQLText are format strings ({0} = table name).</summary>
    public class AGDB
    {
        public string Name { get; set; }
        public string SQLText { get; set; }
    }

    /// <summary>A monthly report table: SQLText creates it ({0} = table name), Indexs create its indexes.</summary>
    public class AGDBTable
    {
        public string Name { get; set; }
        public string SQLText { get; set; }
        public List<AGDB> Indexs { get; } = new List<AGDB>();
    }

    /// <summary>The table definitions of one local database file, by lower-case table name.</summary>
    public class AGDataBase
    {
        public string Name { get; set; }
        public Dictionary<string, AGDBTable> Tables { get; } = new Dictionary<string, AGDBTable>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The DDL of the tables that the report download creates per month (TrackingREVReport_yyyyMM,
    /// TrackingLevelInfo_yyyyMM), read from AGDBConfig.xml beside the program:
    /// &lt;AGDBConfig&gt;&lt;DataBase name=&gt;&lt;Table name=&gt;&lt;SQL&gt;..&lt;/SQL&gt;&lt;Index name=&gt;SQL&lt;/Index&gt;.
    /// </summary>
    public class AGDBConfig
    {
        private Dictionary<string, AGDataBase> dbs;

        public static string ConfigFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AGDBConfig.xml"); }
        }

        public Dictionary<string, AGDataBase> AGDBs
        {
            get
            {
                if (dbs == null) dbs = Load(ConfigFile);
                return dbs;
            }
        }

        private static Dictionary<string, AGDataBase> Load(string file)
        {
            Dictionary<string, AGDataBase> result = new Dictionary<string, AGDataBase>(StringComparer.OrdinalIgnoreCase);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement dbNode in doc.SelectNodes("/AGDBConfig/DataBase"))
            {
                AGDataBase db = new AGDataBase { Name = dbNode.GetAttribute("name") };
                foreach (XmlElement t in dbNode.SelectNodes("Table"))
                {
                    AGDBTable table = new AGDBTable { Name = t.GetAttribute("name") };
                    XmlNode sql = t.SelectSingleNode("SQL");
                    table.SQLText = sql == null ? null : sql.InnerText.Trim();
                    foreach (XmlElement i in t.SelectNodes("Index"))
                        table.Indexs.Add(new AGDB { Name = i.GetAttribute("name"), SQLText = i.InnerText.Trim() });
                    db.Tables[table.Name] = table;
                }
                result[db.Name] = db;
            }
            return result;
        }
    }
}
