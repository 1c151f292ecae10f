/*
 * Lazily created singleton that holds a template query string for each media id and keeps it in a
 * GeneralSign table in the DB_AGDATA database. The constructor seeds defaults for four media, then
 * either creates the table and writes the defaults, or lays the stored rows over the defaults.
 * Assigning Generalstring writes every entry to the table before replacing the in-memory
 * dictionary. Each database use opens and closes its own session with the same database constant
 * and password.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using SQLite;
using System.Data;

namespace NorraTor.Common
{
    /// <summary>
    /// 通用标记助手
    /// </summary>
    public class GeneralSignHelper
    {
        /// <summary>
        /// Keyed by media id. Its parameter names, such as src, kw, ad, mt, ap, plid and grid, are
        /// among the names Function's tracking-parameter set removes when decoding URLs.
        /// </summary>
        private Dictionary<int, string> generalstring;

        public Dictionary<int, string> Generalstring
        {
            get {
                return generalstring;
            }
            // The database is written before the field is replaced, so an exception while writing
            // leaves the old dictionary in place.
            set {
                SQLite.SQLite sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Config.Const.DB_AGDATA, Config.Const.DB_PASSWORD);
                // Rows are written only if the GeneralSign table exists; otherwise only memory
                // changes.
                UpdateData(sqlite, value);
                generalstring = value;
                sqlite.CloseDB(Config.Const.DB_AGDATA, Config.Const.DB_PASSWORD);
            }
        }

        private GeneralSignHelper()
        {
            generalstring = new Dictionary<int, string>();

            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Config.Const.DB_AGDATA, Config.Const.DB_PASSWORD);
            string TableName = "GeneralSign";
            // Defaults are added before the table check, so a first run writes them and later runs
            // keep any media that have no stored row.
            generalstring.Add((int)MediaType.Baidu, "src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&mt={matchtype}&ap={adposition}");
            generalstring.Add((int)MediaType.Sogou, "src=sogou&kw={keywordid}&ad={creative}");
            generalstring.Add((int)MediaType.Qihoo, "src=360&kw={keywordid}&plid={planid}&grid={groupid}&ad={creativeid}");
            generalstring.Add((int)MediaType.Sm, "src=sm");
            // A missing table is created from the configured AG table definition and immediately
            // filled with the defaults.
            if (!sqlite.IsTableExisted(TableName))
            {
                AGDataTable agTB = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Config.Const.DB_AGDATA, TableName);

                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Config.Const.DB_AGDATA, TableName, sqlite, agTB);
                UpdateData(sqlite, generalstring);
            }
            else
            {
                // Stored rows override the defaults for the same media and add media that have no
                // default.
                DataTable dt = sqlite.GetDataTable(string.Format("select * from GeneralSign"));
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The se column must hold an integer; any other value makes int.Parse
                        // throw inside the constructor.
                        int se = int.Parse(dr["se"].ToString());
                        if (generalstring.ContainsKey(se))
                        {
                            generalstring[se] = dr["generalstring"].ToString();
                        }
                        else
                        {
                            generalstring.Add(se, dr["generalstring"].ToString());
                        }
                    }
                    // Only runs when stored rows were loaded: for key 1, "Nerwork={mediatype}" is
                    // rewritten to "Network={mediatype}" and "site={placement}" is removed, in
                    // memory only and not written back to the table.
                    if (generalstring.ContainsKey(1))
                    {
                        generalstring[1] = generalstring[1].Replace("Nerwork={mediatype}", "Network={mediatype}");
                        generalstring[1] = generalstring[1].Replace("site={placement}", "");
                    }
                }
            }

            sqlite.CloseDB(Config.Const.DB_AGDATA, Config.Const.DB_PASSWORD);
        }

        private static GeneralSignHelper instance = null;

        /// <summary>
        /// The first call constructs the instance, which reads or creates the table; every later
        /// call returns that same object.
        /// </summary>
        public static GeneralSignHelper GetInstance()
        {
            if (instance == null)
                instance = new GeneralSignHelper();
            return instance;
        }

        /// <summary>
        /// Writes one REPLACE INTO per entry. SQLite's REPLACE deletes a row that conflicts on a
        /// unique or primary key before inserting, so rows are overwritten in place only if the
        /// table schema makes se unique.
        /// </summary>
        private void UpdateData(SQLite.SQLite sqlite, Dictionary<int, string> generalstring)
        {
            if (sqlite.IsTableExisted("GeneralSign"))
            {
                foreach (KeyValuePair<int, string> keyvalue in generalstring)
                {
                    // Single quotes are doubled so the value stays inside the SQL string literal,
                    // and a null value is stored as an empty string.
                    string value = (keyvalue.Value ?? string.Empty).Replace("'", "''");
                    // The key is an int and is formatted directly as a number, so only the value
                    // needs quoting.
                    sqlite.ExecuteNonQuery(string.Format("replace into GeneralSign( se,generalstring) VALUES ( {0},'{1}')", keyvalue.Key, value));
                }
            }
        }

    }
}
