/*
 * Turns the embedded regionConfig XML (RegionSettings, then countries, then regions, then child
 * regions) into three shapes: a flat id/pid/name DataTable built by the constructor, an id-to-name
 * dictionary parsed afresh on every GetMap call, and a RegionNode tree built on first read of
 * TreeListSource and then cached. GetInstance hands out one shared instance. Each shape reads the
 * resource itself, so none depends on another being built first.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using NorraTor.Entity.Config;

namespace NorraTor.DataViewer
{
    /// <summary>
    /// 统一配置文件加载类
    /// </summary>
    public class RegionConfig
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable SourceTable
        {
            get
            {
                return sourceTable;
            }
            set
            {
                // Replaces the table for every holder of the shared instance; GetMap and
                // TreeListSource keep reading the resource, not this table.
                sourceTable = value;
            }
        }

        private static RegionConfig instance = null;

        private DataTable sourceTable = null;

        private RegionConfig()
        {
            sourceTable = GetSource();
        }

        /// <summary>
        /// Maps each region and child region code to its name; country elements have no code and
        /// are left out.
        /// </summary>
        public Dictionary<int, string> GetMap()
        {
            Dictionary<int, string> regionMap = new Dictionary<int, string>();
            DataTable regionTable = GetSource();
            int id;
            string name;
            foreach (DataRow dr in regionTable.Rows)
            {
                id = Convert.ToInt32(dr["id"]);
                name = dr["name"].ToString();
                // On a duplicate code the first row in document order keeps its name, e.g. two
                // rows with id 10 leave the earlier name.
                if (!regionMap.ContainsKey(id))
                    regionMap.Add(id, name);
            }
            return regionMap;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        private DataTable GetSource()
        {
            // Columns: id is the element's Code, pid is 0 for a region or the region's Code for a
            // child, name is its Name.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("pid", typeof(int));
            dt.Columns.Add("name", typeof(string));
            // The resource must be embedded under exactly this name; GetTree opens the same one.
            using (Stream xmlStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraTor.DataViewer.DataViewer.SEMTool.regionConfig.xml"))
            {
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the XML.
                    xDoc.XmlResolver = null;
                    xDoc.Load(reader);
                    XmlNode root = xDoc.SelectSingleNode("RegionSettings");
                    int parentCode;//parent attribute code
                    string parentName;//parent attribute name
                    DataRow parentRow;//parent datarow
                    foreach (XmlNode n in root.ChildNodes)//country
                    {
                        foreach (XmlNode parent in n.ChildNodes)//region
                        {
                            // Every region and child element needs an integer Code and a Name
                            // attribute, or parsing throws.
                            parentCode = Convert.ToInt32(parent.Attributes["Code"].Value);
                            parentName = parent.Attributes["Name"].Value;
                            parentRow = dt.NewRow();
                            parentRow["id"] = parentCode;
                            parentRow["pid"] = 0;
                            parentRow["name"] = parentName;
                            dt.Rows.Add(parentRow);
                            // Example: region Code 10 with children 11 and 12 yields rows (10, 0),
                            // (11, 10), (12, 10), parent first.
                            if (parent.HasChildNodes)
                            {
                                DataRow row;
                                foreach (XmlNode child in parent.ChildNodes)//child node
                                {
                                    row = dt.NewRow();
                                    row["id"] = Convert.ToInt32(child.Attributes["Code"].Value);
                                    row["pid"] = parentCode;
                                    row["name"] = child.Attributes["Name"].Value;
                                    dt.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
            }
            return dt;
        }

        private List<RegionNode> treeListSource = null;

        /// <summary>
        /// The region tree that FrmRegion binds (KeyFieldName Id, ParentFieldName Pid), read once
        /// from the same embedded XML: each country is a group with a negative Id (-1, -2, ...)
        /// and Pid 0, listed before its regions; each region has its Code as Id, the group's Id as
        /// Pid and its child regions as Children.
        /// </summary>
        public List<RegionNode> TreeListSource
        {
            get
            {
                // Built once on first access; later reads return the same list, so changes to it
                // are seen by all callers.
                if (treeListSource == null)
                {
                    treeListSource = GetTree();
                }
                return treeListSource;
            }
        }

        private List<RegionNode> GetTree()
        {
            List<RegionNode> list = new List<RegionNode>();
            using (Stream xmlStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraTor.DataViewer.DataViewer.SEMTool.regionConfig.xml"))
            {
                using (StreamReader reader = new StreamReader(xmlStream))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(reader);
                    XmlNode root = xDoc.SelectSingleNode("RegionSettings");
                    // Counts down so each country gets its own negative Id (first -1, second -2),
                    // with Pid 0 marking these as roots.
                    int groupId = 0;
                    foreach (XmlNode n in root.ChildNodes)//country
                    {
                        groupId--;
                        list.Add(new RegionNode { Id = groupId, Pid = 0, Des = n.Attributes["Name"].Value });
                        foreach (XmlNode parent in n.ChildNodes)//region
                        {
                            RegionNode region = new RegionNode { Id = Convert.ToInt32(parent.Attributes["Code"].Value), Pid = groupId, Des = parent.Attributes["Name"].Value };
                            foreach (XmlNode child in parent.ChildNodes)//child node
                            {
                                // Child regions go only into region.Children, not into the flat
                                // list, each with Pid set to its region's Code.
                                region.Children.Add(new RegionNode { Id = Convert.ToInt32(child.Attributes["Code"].Value), Pid = region.Id, Des = child.Attributes["Name"].Value });
                            }
                            // The region is appended after its children are filled and after its
                            // country's entry, keeping each group ahead of its regions.
                            list.Add(region);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取实例，单例模式
        /// </summary>
        /// <returns></returns>
        public static RegionConfig GetInstance()
        {
            // The first call constructs the instance, which parses the XML; later calls return
            // that same object.
            if (instance == null)
            {
                instance = new RegionConfig();
            }
            return instance;
        }
    }
}
