/*
 * Reads one customer's addition cost rows for a date range and one addition type, optionally
 * limited to some accounts, and turns each row into an AdditionReportDataRes. CidConfigHelper
 * splits the date range into table names, and one parameterised query runs per table. The rows of
 * all tables go into one list in table order, and each table's rows are sorted by day and account.
 * Account name, media id and media name come from AccountDic and MediaCache, not from the cost
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Cost of the ad additions (app downloads, phone numbers, sub-links) by day, read from the
    /// customer's date-split AD_BASE.AdditionCost tables, whose type column holds the
    /// AdditionReportOption.StatType number.
    /// </summary>
    public class AdditionReportManager
    {
        /// <summary>
        /// This is a base name only; CidConfigHelper derives the customer's per-period table names
        /// from it together with the dates and cid.
        /// </summary>
        public const string CostTable = "AD_BASE.AdditionCost";

        public List<AdditionReportDataRes> GetCost(AdditionReportOption option, int cid)
        {
            List<AdditionReportDataRes> result = new List<AdditionReportDataRes>();
            AccountDic accountDic = new AccountDic(cid);
            foreach (string table in CidConfigHelper.GetTableNames(option.StartDate, option.EndDate, CostTable, cid))
            {
                // The dates are cut to their day, so the range covers whole days from start to
                // end, both included; the type is sent as its StatType number.
                List<MySqlParameter> ps = new List<MySqlParameter>
                {
                    new MySqlParameter("@cid", cid), new MySqlParameter("@start", option.StartDate.Date),
                    new MySqlParameter("@end", option.EndDate.Date), new MySqlParameter("@type", (int)option.Type)
                };
                string sql = "SELECT dateline,createtime,accid,seid,src3,des1,des2,des3,des4,des5,des6,des7,keyword,os,impression,click,cost FROM "
                    + table + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND type=@type";
                // Each account gets its own parameter, e.g. Accounts [7, 9] adds " AND accid IN
                // (@a0,@a1)"; a null or empty list leaves all accounts in.
                if (option.Accounts != null && option.Accounts.Count > 0)
                {
                    List<string> names = new List<string>();
                    for (int i = 0; i < option.Accounts.Count; i++)
                    {
                        names.Add("@a" + i);
                        ps.Add(new MySqlParameter("@a" + i, option.Accounts[i]));
                    }
                    sql += " AND accid IN (" + string.Join(",", names.ToArray()) + ")";
                }
                sql += " ORDER BY dateline, accid";
                NewReportManager.Read(cid, sql, dr =>
                {
                    AdditionReportDataRes r = new AdditionReportDataRes();
                    r.dateline = Convert.ToDateTime(dr["dateline"]);
                    // A NULL createtime becomes DateTime.MinValue instead of failing the
                    // conversion.
                    r.createtime = dr["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["createtime"]);
                    r.accid = Convert.ToInt32(dr["accid"]);
                    // Accounts missing from the customer's AccountDic keep accname, mediaid and
                    // medianame unset; a media the cache does not know leaves medianame null.
                    if (accountDic.accountDic.ContainsKey(r.accid))
                    {
                        r.accname = accountDic.GetAccountName(r.accid);
                        r.mediaid = accountDic.GetMediaId(r.accid);
                        FennoRix.Entity.Media media = MediaCache.GetInstance().Get(r.mediaid.ToString());
                        r.medianame = media != null ? media.MediaName : null;
                    }
                    r.seid = Text(dr["seid"]);
                    r.src3 = Text(dr["src3"]);
                    r.des1 = Text(dr["des1"]);
                    r.des2 = Text(dr["des2"]);
                    r.des3 = Text(dr["des3"]);
                    r.des4 = Text(dr["des4"]);
                    r.des5 = Text(dr["des5"]);
                    r.des6 = Text(dr["des6"]);
                    r.des7 = Text(dr["des7"]);
                    r.keyword = Text(dr["keyword"]);
                    r.os = Text(dr["os"]);
                    r.imp = Convert.ToInt32(dr["impression"]);
                    r.click = Convert.ToInt32(dr["click"]);
                    // Cost is rounded to two decimals per row, e.g. 3.14159 becomes 3.14.
                    r.cost = Math.Round(Convert.ToDouble(dr["cost"]), 2);
                    result.Add(r);
                }, ps.ToArray());
            }
            return result;
        }

        private static string Text(object value)
        {
            // NULL text columns come back as null, not as an empty string.
            return value == DBNull.Value ? null : value.ToString();
        }
    }
}
