/*
 * Builds one MySQL SELECT that sums page-view traffic (pv, visits, uv, ip, bounce, pages and a
 * weighted duration) for a company id and date range, grouped by a time level and an account,
 * plan, unit or idea level. The constructor copies the company id, dates and source table from a
 * MonthDepart. Build then calls prepare, which turns the NetReportOption into SQL fragments stored
 * in fields, and fills them into a fixed template. Rows are filtered in an inner subquery on the
 * pv table, LEFT JOINed to a plan, unit or idea table for its des columns, filtered again after
 * the join, and grouped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 构造流量消费SQL
    /// </summary>
    public class NetWebPvSqlBuilder
    {
        /// <summary>
        /// The fields below are written by prepare and read by Build, and they keep their values
        /// between calls on the same instance.
        /// </summary>
        private NetReportOption opt = null;
        /// <summary>
        /// Fills slot {1} just before MIN(dateline); prepare never sets it, so only its initial
        /// value is used.
        /// </summary>
        private string avgposition = string.Empty;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        private int cid = -1;
        private string group_by;
        /// <summary>
        /// Conditions for the inner subquery on the pv table (slot {2}); the accid and src filters
        /// go here, so rows are dropped before the join.
        /// </summary>
        private string a_where;
        private string a_need = string.Empty;
        private string datatemplate;
        private string data_need;
        /// <summary>
        /// Conditions applied after the join (slot {3}); the des4 and des5 filters test B columns
        /// in WHERE, so they also drop pv rows that have no matching idea.
        /// </summary>
        private string total_where;
        private string pvTableName = null;
        /// <summary>
        /// Each of these holds comma-joined filter values escaped with SqlFormat, ready for an IN
        /// (...) list; it stays null when the option's list is null.
        /// </summary>
        private string src1ListStr;
        private string src2ListStr;
        private string des4ListStr;
        private string des5ListStr;
        private string src3ListStr;
        // 如果传accid 直接用accid
        public string accidlist = "";
        /// <summary>
        /// Only copies values; all SQL assembly waits for Build, and pvRateName is put into the
        /// query exactly as given.
        /// </summary>
        public NetWebPvSqlBuilder(NetReportOption opt, MonthDepart mdpt)
        {
            this.opt = opt;
            this.cid = mdpt.cid;
            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;
            this.pvTableName = mdpt.pvRateName;
        }

        /// <summary>
        /// Returns the finished SQL text. The slots are {0} grouping and des columns, {1}
        /// avgposition, {2} inner WHERE, {3} outer WHERE and {4} GROUP BY. prepare must run first
        /// because it writes all of them.
        /// </summary>
        public string Build(bool isADXReport)
        {
            // The idea (AD3) level reads src3 and joins the idea table, as NetWebCostSqlBuilder does.
            isADXReport = isADXReport || opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3;
            prepare(isADXReport);
            StringBuilder sb = new StringBuilder();
            string adx_field = "";
            // src3 is read in the subquery only for the idea join, which matches on A.src3.
            if (isADXReport)
            {
                adx_field = "src3,";
            }
            // Each data_need template ends in a comma, so the aggregates follow directly. Duration
            // is weighted by entry visits: 10 s on 2 visits and 40 s on 1 visit give (20+40)/3 =
            // 20 s, not the plain mean of 25.
            sb.Append("SELECT {0} {1} MIN(dateline) AS datetime,MAX(A.createtime) AS createtime,MAX(A.updatetime) AS updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration  FROM (SELECT cid,accid,src1,src2," + adx_field + "website,pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,dateline,updatetime,createtime FROM ");
            sb.Append(pvTableName);
            sb.Append(" {2}) A");
            sb.Append(" LEFT JOIN ");
            if (isADXReport)
            {
                sb.Append(CidConfigHelper.GetTableName("AD_BASE.Idea", cid));
                sb.Append(" B ON A.src3 = B.src3  {3} {4}  ");
            }
            else
            {
                // The unit table is joined on the unit (src2), as NetWebCostSqlBuilder does: on src1
                // each row would meet every unit of its plan and be counted once per unit.
                if (opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2)
                    sb.Append(CidConfigHelper.GetTableName("AD_BASE.AD2", cid) + " B ON A.src2 = B.src2  {3} {4}  ");
                else
                    sb.Append(CidConfigHelper.GetTableName("AD_BASE.AD1", cid) + " B ON A.src1 = B.src1  {3} {4}  ");
            }
            // datetime is MIN(dateline) of each group, so weeks or months come out in the order of
            // their first day.
            sb.Append(" ORDER BY datetime");
            // The DATE_FORMAT '%' codes in group_by are passed in as values, so Format does not
            // read them as format items.
            return string.Format(sb.ToString(), this.data_need, this.avgposition, this.a_where, this.total_where, this.group_by);
        }

        private void prepare(bool isADXReport)
        {
            // refilter accid here
            if (opt.accidList != null)
            {
                CommonMethod tool = new CommonMethod();
                // Account ids become text joined with ', ', so [3, 7] gives "3, 7". An empty list
                // gives an empty string and no accid filter. When opt.accidList is null, any value
                // the caller put into accidlist is used instead.
                List<string> list = opt.accidList.ConvertAll<string>(new Converter<int, string>(tool.IntToString));
                accidlist = String.Join(", ", list.ToArray());
            }
            if (opt.des4FilterList != null)
            {
                string[] list = opt.des4FilterList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    // Every filter value is escaped with Utility.SqlFormat before the join,
                    // because the joined string is inserted into IN (...) as it stands.
                    list[i] = Utility.SqlFormat(list[i]);
                }
                this.des4ListStr = String.Join(",", list);
            }
            if (opt.des5FilterList != null)
            {
                string[] list = opt.des5FilterList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i] = Utility.SqlFormat(list[i]);
                }
                this.des5ListStr = String.Join(",", list);
            }
            if (opt.src1FilterList != null)
            {
                string[] list = opt.src1FilterList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i] = Utility.SqlFormat(list[i]);
                }
                this.src1ListStr = String.Join(",", list);
            }
            if (opt.src2FilterList != null)
            {
                string[] list = opt.src2FilterList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i] = Utility.SqlFormat(list[i]);
                }
                this.src2ListStr = String.Join(",", list);
            }
            if (opt.src3FilterList != null)
            {

                string[] list = opt.src3FilterList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i] = Utility.SqlFormat(list[i]);
                }
                this.src3ListStr = String.Join(",", list);
            }
            // 处理报表时间级别
            string time_level = string.Empty;
            string stat_level = string.Empty;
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
            // max limits how deep the filters go: src2 filters apply only when max is at least 4,
            // so AD1 (3) ignores them while AD2, AD3 and ACCID (7) use them.
            int max = -1;
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    max = 3;
                    // stat_level is placed in both the select list and the GROUP BY, so every
                    // column selected without an aggregate is also grouped.
                    stat_level = " A.accid, A.src1,A.website ";
                    this.datatemplate = " {0}, MAX(des1) AS des1, ";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    max = 4;
                    stat_level = " A.accid, A.src1, A.src2 ,A.website ";
                    // Within this case the level is already AD2, so the test depends only on
                    // isADXReport: a plain AD2 report joins the unit table and takes des2, while
                    // an ADX report also takes des1.
                    if (!isADXReport && opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2)
                        this.datatemplate = " {0}, MAX(des2) AS des2,";
                    else
                        this.datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    max = 4;
                    stat_level = " A.accid, A.src1, A.src2,A.src3,A.website ";
                    // The idea-level des and URL columns come from B, the idea table that Build
                    // joins for this level.
                    this.datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,MAX(B.des3) AS des3,MAX(B.des4) AS des4,MAX(B.des5) AS des5,MIN(B.seid) AS seid,MIN(B.url) AS ideaurl,MIN(B.murl) AS mideaurl,MIN(B.mtrackingurl) AS mideatrackingurl,MIN(B.trackingurl) AS trackingurl,";
                    break;
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                    stat_level = " A.accid,A.website ";
                    max = 7;
                    this.datatemplate = " {0},";
                    break;
            }
            // For AD1 this gives " A.accid, A.src1,A.website , MAX(des1) AS des1, ".
            this.data_need = string.Format(this.datatemplate, stat_level);
            // 生成group by语句
            if (time_level != null)
            {
                switch (time_level)
                {
                    case "day":
                        if (!string.IsNullOrEmpty(stat_level))
                            this.group_by = " GROUP BY dateline, " + stat_level;
                        else
                            this.group_by = " GROUP BY dateline ";
                        break;
                    case "week":
                        // '%x-%v' is a MySQL year-and-week key with Monday-started weeks, so days
                        // on either side of a year boundary can fall into one week.
                        this.group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", stat_level);
                        break;
                    case "month":
                        if (!string.IsNullOrEmpty(stat_level))
                            this.group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", stat_level);
                        else
                            this.group_by = " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                        break;
                    case "sum":
                        // With sum, grouping is by stat_level only, which gives one row per entity
                        // for the whole range.
                        this.group_by = string.Format(" GROUP BY  {0} ", stat_level);
                        break;
                }
            }
            // 构造where 语句
            string accidstr = "";
            if (!string.IsNullOrEmpty(accidlist))
            {
                accidstr = "  AND accid IN (" + accidlist +") ";
            }
            // Slot {3} places the accid clause before the date test. With cid 12 and accids 3 and
            // 7 this reads WHERE cid=12   AND accid IN (3, 7)  AND dateline>='start' AND
            // dateline<='end'; both bounds are inclusive and formatted as yyyy-MM-dd.
            this.a_where = string.Format("WHERE cid={0} {3} AND dateline>='{1}' AND dateline<='{2}'",
                this.cid, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), accidstr);

            // The outer WHERE checks cid again, this time on A after the join.
            this.total_where = string.Format("WHERE A.cid={0}", this.cid);

            if (!string.IsNullOrEmpty(src1ListStr))
            {
                this.a_where = this.a_where + " AND src1 IN (" + src1ListStr + ")";
            }

            if (max >= 4)
            {
                if (!string.IsNullOrEmpty(src2ListStr))
                {
                    this.a_where = this.a_where + " AND src2 IN (" + src2ListStr + " ) ";
                }
            }

            // The src3, des4 and des5 filters apply only when the idea table is joined, because
            // only then is src3 in the subquery and B the idea table.
            if (isADXReport)
            {
                if (!string.IsNullOrEmpty(src3ListStr))
                {
                    this.a_where = this.a_where + " AND src3 IN (" + src3ListStr + ")";
                }
                if (!string.IsNullOrEmpty(des4ListStr))
                {
                    this.total_where = this.total_where + " AND B.des4 IN (" + des4ListStr + ")";
                }
                if (!string.IsNullOrEmpty(des5ListStr))
                {
                    this.total_where = this.total_where + " AND B.des5 IN (" + des5ListStr + ")";
                }
            }
        }

    }
}
