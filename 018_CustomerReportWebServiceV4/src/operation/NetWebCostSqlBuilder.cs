/*
 * Builds one MySQL query that totals impressions, clicks and cost for a customer's date range,
 * grouped by a time bucket and by the account, ad and website or keyword columns that the report's
 * stat level calls for. The constructor copies the customer id, the dates and both raw table
 * names. Build first calls prepare, which turns the option's lists and levels into SQL fragments
 * held in fields. Build then appends the raw-data subquery, the join to the matching ad base table
 * and the ORDER BY, and fills five placeholders with one string.Format. Filter values pass through
 * QuoteLiteral before they are joined into IN lists.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FennoRix.Entity;
using log4net;
using CustomerReportWebServiceV4.operation;
using MySql.Data.MySqlClient;
namespace CustomerReportWebServiceV4.operation
{
    public class NetWebCostSqlBuilder
    {

        /// <summary>
        /// These are the fragments that prepare fills and Build substitutes: data_need goes into
        /// {0}, avgposition into {1}, a_where into {2} inside the subquery, total_where into {3}
        /// after the join, and group_by into {4}.
        /// </summary>
        private string group_by = null;
        private string a_where = null;
        private string avgposition = null;
        /// <summary>
        /// This is the per-level select template whose {0} receives the grouping columns. It ends
        /// with a comma because Build follows it with avgposition and then MIN(dateline).
        /// </summary>
        private string datatemplate = null;
        private string data_need = null;
        private string total_where = null;

        private NetReportOption opt = null;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        private int cid = -1;
        /// <summary>
        /// This is the account clause placed between cid and dateline in a_where. It starts empty,
        /// and prepare only ever sets it.
        /// </summary>
        private string a_need = String.Empty;
        private string kwsName = null;
        private string webKwsName = null;
        /// <summary>
        /// Holds account ids joined with ', ', for example 3, 7, 9. An empty value means there is
        /// no account filter.
        /// </summary>
        public string accidlist = "";
        /// <summary>
        /// Each of these holds single-quoted, comma-joined filter values, for example 'a','b'. When
        /// one is null or empty, its filter is skipped.
        /// </summary>
        private string src1ListStr = null;
        private string src2ListStr = null;
        private string des4ListStr = null;
        private string des5ListStr = null;
        private string src3ListStr = null;

        /// <summary>
        /// Copies the customer id, the date range and both raw table names out of mdpt. Build later
        /// chooses between kwsName and webKwsName.
        /// </summary>
        public NetWebCostSqlBuilder(NetReportOption opt, MonthDepart mdpt)
        {
            this.opt = opt;
            this.cid = mdpt.cid;
            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;
            this.kwsName = mdpt.kwsName;
            this.webKwsName = mdpt.webKwsName;
        }
        /// <summary>
        /// isADXReport 是否是ADX报表
        /// </summary>
        public string Build(NetReportOption opt, bool isADXReport, bool isLuKw,bool isNetWorkReport)
        {

            // prepare must run before the format at the end, because every placeholder value comes
            // from the fields it sets.
            this.prepare(isLuKw);
            // Network reports read the web table instead. The swap stays on the instance, so a
            // later Build on the same object also reads the web table.
            if (isNetWorkReport)
            {
                this.kwsName = webKwsName;
            }
            StringBuilder sql = new StringBuilder();
            string a_des2 = "";
            // src3 is selected in every case except a non-ADX network report at AD1, AD2 or ACCID.
            // Every path that joins the idea table on A.src3 below falls outside that exception,
            // so the column is present whenever that join needs it.
            if (isADXReport || !(isNetWorkReport && (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD1 || opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2 || opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.ACCID)))
            {
                a_des2 = "src3,";
            }
            // The keyword variant selects kw and leaves out des2 and cpc, while the other variant
            // selects des2 and cpc. The grouping columns set by prepare name A.kw or A.website to
            // match.
            if (isLuKw)
            {
                // totalCPC divides summed cost by summed clicks; for example, cost 50 over 20
                // clicks gives 2.5. It is 0 when clicks sum to 0 or NULL. The table name is
                // appended as text, but the whole string still passes through string.Format, so
                // the name must not contain braces.
                sql.Append("SELECT {0} {1} MIN(dateline) AS datetime,MAX(A.createtime) AS createtime,MAX(A.updatetime) AS updatetime,SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,(CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC FROM (SELECT cid,accid,src1,src2,"+a_des2+"website,kw,impression,click,cost,position,dateline,updatetime,createtime FROM ");
                sql.Append(kwsName);
                sql.Append(" {2}) A");
                sql.Append(" LEFT JOIN ");
            }
            else
            {
                sql.Append("SELECT {0} {1} MIN(dateline) AS datetime,MAX(A.createtime) AS createtime,MAX(A.updatetime) AS updatetime,SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,(CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC FROM (SELECT cid,accid,src1,src2,"+ a_des2 + "des2,website,impression,click,cost,cpc,position,dateline,updatetime,createtime FROM ");
                sql.Append(kwsName);
                sql.Append(" {2}) A");
                sql.Append(" LEFT JOIN ");
            }
            // Network reports at AD1, AD2 or ACCID join an ad base table on src1 or src2, and
            // every other case joins the idea table on src3. CidConfigHelper resolves each table
            // name for this cid, and total_where and group_by follow the ON clause.
            if (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2 & isNetWorkReport)
            {
                sql.Append(CidConfigHelper.GetTableName("AD_BASE.AD2", cid));
                sql.Append(" B ON A.src2 = B.src2  {3} {4}  ");
            }
            else if (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD1 & isNetWorkReport)
            {
                sql.Append(CidConfigHelper.GetTableName("AD_BASE.AD1", cid));
                sql.Append(" B ON A.src1 = B.src1  {3} {4}  ");
            }
            else if (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.ACCID & isNetWorkReport)
            {
                sql.Append(CidConfigHelper.GetTableName("AD_BASE.AD2", cid));
                sql.Append(" B ON A.src2 = B.src2  {3} {4}  ");
            }
            else
            {
                sql.Append(CidConfigHelper.GetTableName("AD_BASE.Idea", cid));
                sql.Append(" B ON A.src3 = B.src3  {3} {4}  ");
            }
            // datetime is MIN(dateline) for each group, so rows come out ordered by the earliest
            // day in each bucket.
            sql.Append(" ORDER BY datetime");

            // A null fragment formats as empty text here. For example, group_by is still null when
            // no time case matched.
            return string.Format(sql.ToString(), data_need, avgposition, a_where, total_where, group_by);
        }

        /// <summary>
        /// Fills the SQL fragments that Build inserts.
        /// </summary>
        private void prepare(bool isLuKw)
        {
            // Account ids are turned into text by CommonMethod.IntToString and joined with ', '.
            // An empty list gives an empty string and so no account filter.
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> temp = opt.accidList.ConvertAll<string>(cm.IntToString);
                this.accidlist = string.Join(", ", temp.ToArray());
            }
            if (opt.des4FilterList != null)
            {
                // Each filter list is copied to an array, and every value is escaped and
                // single-quoted before the values are joined with commas. An empty list yields an
                // empty string, which the IsNullOrEmpty checks below treat as no filter.
                string[] des4_array = opt.des4FilterList.ToArray();
                for (int i = 0; i < des4_array.Length; i++)
                {
                    des4_array[i] = QuoteLiteral(des4_array[i]);
                }
                this.des4ListStr = String.Join(",", des4_array);
            }
            if (opt.des5FilterList != null)
            {
                string[] des5_array = opt.des5FilterList.ToArray();
                for (int i = 0; i < des5_array.Length; i++)
                {
                    des5_array[i] = QuoteLiteral(des5_array[i]);
                }
                this.des5ListStr = String.Join(",", des5_array);
            }
            if (opt.src1FilterList != null)
            {
                string[] src1_array = opt.src1FilterList.ToArray();
                for (int i = 0; i < src1_array.Length; i++)
                {
                    src1_array[i] = QuoteLiteral(src1_array[i]);
                }
                this.src1ListStr = String.Join(",", src1_array);
            }

            if (opt.src2FilterList != null)
            {
                string[] src2_array = opt.src2FilterList.ToArray();
                for (int i = 0; i < src2_array.Length; i++)
                {
                    src2_array[i] = QuoteLiteral(src2_array[i]);
                }
                this.src2ListStr = String.Join(",", src2_array);
            }
            if (opt.src3FilterList != null)
            {
                string[] src3_array = opt.src3FilterList.ToArray();
                for (int i = 0; i < src3_array.Length; i++)
                {
                    src3_array[i] = QuoteLiteral(src3_array[i]);
                }
                this.src3ListStr = String.Join(",", src3_array);
            }


            string time_level = string.Empty;
            string data_level = String.Empty;
            // A time level outside these four leaves time_level empty. The GROUP BY switch below
            // then matches nothing, and group_by keeps its current value, which is null on a new
            // instance.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    time_level = "day";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    time_level = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    time_level = "month";
                    break;
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    time_level = "sum";
                    break;

            }

            // This is the impression-weighted mean position: position 1 over 100 impressions and
            // position 3 over 300 give (100 + 900) / 400 = 2.5. Zero impressions give 0 instead of
            // dividing by zero.
            this.avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";

            int net_type = -1;
            // Each level sets net_type, the grouping columns and a select template. On a new
            // instance an unlisted level leaves datatemplate null, and the string.Format after
            // this switch then throws.
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    net_type = 3;
                    if (isLuKw)
                    {
                        data_level = " A.accid, A.src1,A.kw ";
                        this.datatemplate = " {0}, MAX(des1) AS des1, ";
                    }
                    else
                    {
                        data_level = " A.accid, A.src1,A.website ";
                        this.datatemplate = " {0}, MAX(des1) AS des1, ";
                    }

                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    net_type = 4;
                    // The keyword variant groups by src1, website and kw and adds no description
                    // column. The other variant groups down to src2 and takes des2 from B.
                    if (isLuKw)
                    {
                        data_level = " A.accid, A.src1,A.website,A.kw ";
                        this.datatemplate = " {0}, ";
                    }
                    else
                    {
                        data_level = " A.accid, A.src1, A.src2 ,A.website ";
                        this.datatemplate = " {0}, MAX(B.des2) AS des2,";
                    }

                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    net_type = 4;
                    if (isLuKw)
                    {
                        data_level = " A.accid, A.src1, A.src2,A.src3,A.kw ";
                        this.datatemplate = " {0}, MAX(des1) AS des1, MAX(B.des2) AS des2,MAX(B.des3) AS des3,MAX(B.des4) AS des4,MAX(B.des5) AS des5,MIN(B.seid) AS seid,MIN(B.url) AS ideaurl,MIN(B.murl) AS mideaurl,MIN(B.mtrackingurl) AS mideatrackingurl,MIN(B.trackingurl) AS trackingurl,";
                    }
                    else
                    {
                        data_level = " A.accid, A.src1, A.src2,A.src3,A.website ";
                        this.datatemplate = " {0}, MAX(des1) AS des1, MAX(B.des2) AS des2,MAX(B.des3) AS des3,MAX(B.des4) AS des4,MAX(B.des5) AS des5,MIN(B.seid) AS seid,MIN(B.url) AS ideaurl,MIN(B.murl) AS mideaurl,MIN(B.mtrackingurl) AS mideatrackingurl,MIN(B.trackingurl) AS trackingurl,";
                    }

                    break;
                    case NetReportOption.NET_STAT_LEVEL.ACCID:
                    data_level = " A.accid,A.website ";
                    net_type = 7;
                    this.datatemplate = " {0},";
                    break;

            }
            // Example at AD1 without keywords: data_need becomes ' A.accid, A.src1,A.website ,
            // MAX(des1) AS des1, ', which opens the SELECT list.
            this.data_need = string.Format(datatemplate, data_level);

            switch (time_level)
            {
                case "day":
                    // Day buckets group by the raw dateline plus the level's columns.
                    this.group_by = String.IsNullOrEmpty(data_level) ? " GROUP BY dateline " : " GROUP BY dateline, " + data_level;
                    break;
                case "week":
                    // '%x-%v' is the ISO year and week, so days around the new year group under
                    // the ISO week's year. '%Y-%m' below pairs the calendar year with the calendar
                    // month.
                    this.group_by = String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", data_level);
                    break;
                case "month":
                    this.group_by = String.IsNullOrEmpty(data_level) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", data_level);
                    break;
                case "sum":
                    // The sum level drops the time bucket, so each group spans the whole date
                    // range.
                    this.group_by = String.Format(" GROUP BY  {0} ", data_level);
                    break;
                default: break;
            }

            if (!string.IsNullOrEmpty(accidlist))
            {
                a_need = "  AND accid IN (" + accidlist + ") ";
            }

            // a_where filters raw rows inside the subquery by cid, the optional account list, and
            // both date ends inclusive, formatted as yyyy-MM-dd. total_where is applied after the
            // join and uses A.cid and B columns.
            this.a_where = String.Format("WHERE cid={0} {3} AND dateline>='{1}' AND dateline<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), a_need);
            this.total_where = String.Format("WHERE A.cid={0}", cid);
            // The src1 filter applies at every level. It sits inside the subquery, so it removes
            // raw rows before the join.
            if (!string.IsNullOrEmpty(src1ListStr))
            {
                this.a_where += " AND src1 IN (" + src1ListStr + ")";
            }
            // net_type is 4 or more for AD2, AD3 and ACCID, so only AD1 skips the src2 filter.
            if (net_type >= 4)
            {
                if (!string.IsNullOrEmpty(src2ListStr))
                {
                    this.a_where += " AND src2 IN (" + src2ListStr + " ) ";
                }
            }
            // The src3, des4 and des5 filters apply only at AD3, which joins the idea table.
            if (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3)
            {
                if (!string.IsNullOrEmpty(src3ListStr))
                {
                    this.a_where += " AND src3 IN (" + src3ListStr + " ) ";
                }
                // des4 and des5 are columns of the joined table B, so they go into total_where
                // rather than the subquery filter.
                if (!string.IsNullOrEmpty(des4ListStr))
                {
                    this.total_where += " AND B.des4 IN (" + des4ListStr + " ) ";
                }
                if (!string.IsNullOrEmpty(des5ListStr))
                {
                    this.total_where += " AND B.des5 IN (" + des5ListStr + " ) ";
                }
            }
        }

        /// <summary>
        /// Escapes the value with MySqlHelper.EscapeString and wraps it in single quotes, so null
        /// becomes '' and ab'c becomes 'ab\'c'.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return "'" + MySqlHelper.EscapeString(value ?? string.Empty) + "'";
        }
    }
}
