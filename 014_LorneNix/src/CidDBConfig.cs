using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LorneNix
{
    /// <summary>
    /// Map from customer id (CID) to the customer's database: the suffix of its AD_BASE{suffix}
    /// database and the named datasource that holds it. Read once from AGUsers.dbo.CidDBConfig
    /// (CID, DBSuffix, DataSource) through a datasource loaded by DBConfig.
    /// </summary>
    public abstract class CidDBConfig
    {
        private static Dictionary<int, string[]> cidMap = new Dictionary<int, string[]>();

        private static string defaultConfigName;

        /// <summary>
        /// Loads the CID map through the named datasource; that datasource also serves every CID
        /// whose row names none.
        /// </summary>
        public static void LoadCidDBConfig(string configName)
        {
            Dictionary<int, string[]> map = new Dictionary<int, string[]>();
            DBHelper dh = new DBHelper(configName);
            using (SqlConnection conn = dh.GetConnection())
            using (SqlDataReader dr = dh.GetDataReader(conn, "SELECT CID,DBSuffix,DataSource FROM AGUsers.dbo.CidDBConfig"))
            {
                while (dr.Read())
                {
                    string dataSource = dr["DataSource"].ToString().Trim();
                    map[Convert.ToInt32(dr["CID"])] = new string[] { dr["DBSuffix"].ToString().Trim(), dataSource.Length == 0 ? configName : dataSource };
                }
            }
            cidMap = map;
            defaultConfigName = configName;
        }

        /// <summary>
        /// Suffix and datasource name of the CID; a CID with no row uses the base database
        /// (empty suffix) on the default datasource.
        /// </summary>
        internal static string[] Lookup(int cid)
        {
            if (defaultConfigName == null)
            {
                throw new Exception("未加载CID数据库配置，请先调用CidDBConfig.LoadCidDBConfig");
            }
            string[] entry;
            if (cidMap.TryGetValue(cid, out entry)) return entry;
            return new string[] { string.Empty, defaultConfigName };
        }
    }

    /// <summary>
    /// Picks the per-customer database of a CID, as loaded by CidDBConfig.
    /// </summary>
    public abstract class CidDBSelector
    {
        /// <summary>
        /// Suffix of the customer's database name: AD_BASE{suffix}.
        /// </summary>
        public static string GetSuffix(int cid)
        {
            return CidDBConfig.Lookup(cid)[0];
        }

        /// <summary>
        /// A DBHelper on the datasource that holds the customer's database.
        /// </summary>
        public static DBHelper GetDBHelper(int cid)
        {
            return new DBHelper(CidDBConfig.Lookup(cid)[1]);
        }
    }
}
