/*
 * Builds the MySQL query text for traffic report rows (pv, visits, uv, ip, bounce, page count,
 * duration), summed per time bucket and per account, plan, unit or idea level. The constructor
 * records the option, customer id, traffic table name, per-customer idea table name and date
 * range. build() first calls prepare(), which turns the option's device, levels and filter lists
 * into SQL fragments held in fields. build() then drops those fragments into a fixed template.
 * Every build() call recomputes the fragments from opt, so the fields are only meaningful after it
 * runs.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.operation
{
    public class NetPvRateReportSQLConstructor
    {
        /// <summary>
        /// group_by, a_where, kws_where and data_need are written only by prepare() and fill
        /// build()'s Format slots {3}, {1}, {2} and {0}; d_where is never placed directly and only
        /// ends up nested inside a_where.
        /// </summary>
        private string group_by; // 分组条件
        private string a_where; // WHERE条件
        private string kws_where;//kws 条件
        private string d_where;//device字段对应的条件
        private string data_need;//需要的数据
        private string datatemplate;// 数据补充模板
        private int device = -1; // 客户端类型
        private DateTime startDate = DateTime.Now; // 开始时间
        private DateTime endDate = DateTime.Now; // 结束时间
        private string a_need = string.Empty; // 来自告诉A表的列
        private int cid = -1; // 客户ID
        /// <summary>
        /// Comma-and-space separated account ids set by prepare(); it stays empty when
        /// opt.accidList is null, and then no accid condition is added to the inner WHERE.
        /// </summary>
        public string accidlist = "";

        public int isindate = 1;
        /// <summary>
        /// Each list below is built from one option list: kwlist from src3, planlist from src1,
        /// grouplist from src2, plus idealist, des4list and des5list. The outer WHERE uses
        /// planlist, grouplist, kwlist, des4list and des5list, and any of them left empty adds no
        /// condition.
        /// </summary>
        private string kwlist = string.Empty;
        private string idealist = string.Empty;
        private string planlist = string.Empty;
        private string grouplist = string.Empty;
        private string des4list = string.Empty;
        private string des5list = string.Empty;
        public string pvRateName = string.Empty;
        public string adName = string.Empty;

        private CustomerReportWebServiceV4.entity.NetReportOption opt = null;

        /// <summary>
        /// The date fields start at DateTime.Now but are overwritten here from mdpt, so the range
        /// always comes from the caller.
        /// </summary>
        public NetPvRateReportSQLConstructor(CustomerReportWebServiceV4.entity.NetReportOption this_opt, CustomerReportWebServiceV4.entity.MonthDepart mdpt, int _revNum)
        {
            opt = this_opt;
            cid = mdpt.cid;
            pvRateName = mdpt.pvRateName;
            // The joined idea table is resolved per customer through CidConfigHelper, so two
            // customers can join different physical tables.
            adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;
        }
        /// <summary>
        /// 构建SQL
        /// </summary>
        /// <returns></returns>
        public string build()
        {
            // prepare() has to run first, because data_need, a_where, kws_where and group_by are
            // null until it fills them.
            prepare();
            string sql = " ";
            // Subquery A takes raw traffic rows filtered by a_where, and the join to B on src3
            // adds the descriptive columns. avgduration is weighted by entryvisit: rows (10, 2
            // visits) and (40, 1 visit) give (20+40)/3 = 20 rather than the plain mean 25.
            sql += @" SELECT {0} MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,
                    SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum, SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration FROM ( SELECT cid, accid,src1,src2,src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,device,dateline FROM ";
            // The table names are concatenated before string.Format runs, so they pass through
            // Format too; a literal brace in either name would make Format throw FormatException.
            sql += pvRateName;
            sql += @" {1} ) A  JOIN ";
            sql += adName;
            sql += @" B ON A.src3 = B.src3 ";
            // Slot {2} takes the outer WHERE on A's columns and slot {3} takes the GROUP BY. A
            // null group_by formats as an empty string, which leaves no grouping.
            sql += @"  {2} {3}  ";
            string sql_sum = string.Format(sql, data_need, a_where, kws_where, group_by);
            // ORDER BY is appended after formatting and relies on the trailing space that each
            // group_by and kws_where variant ends with.
            sql_sum += "ORDER BY dateline";
            return sql_sum;
        }

        private void prepare()
        {
            // Replaces the -1 default. Later steps treat 2 and 3 as combined devices and any other
            // value as an exact device match.
            device = opt.device;
            if (opt.accidList != null)
            {
                CommonMethod method = new CommonMethod();
                // Converts the int ids to strings through CommonMethod.IntToString before joining
                // them, e.g. ids 3 and 8 become "3, 8". An empty list yields an empty string.
                List<string> accidlist1 = opt.accidList.ConvertAll<string>(method.IntToString);
                accidlist = string.Join(", ", accidlist1.ToArray());
            }

            // This block and the five after it follow one pattern: copy the list to an array, pass
            // each element through Utility.SqlFormat, and join the results with commas. A null
            // list leaves its field empty.
            if (opt.ideaFilterList != null)
            {
                string[] x = opt.ideaFilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                idealist = string.Join(",", x);
            }

            if (opt.des4FilterList != null)
            {
                string[] x = opt.des4FilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                des4list = string.Join(",", x);
            }

            if (opt.des5FilterList != null)
            {
                string[] x = opt.des5FilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                des5list = string.Join(",", x);
            }
            if (opt.src1FilterList != null)
            {
                string[] x = opt.src1FilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                planlist = string.Join(",", x);
            }
            if (opt.src2FilterList != null)
            {
                string[] x = opt.src2FilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                grouplist = string.Join(",", x);
            }
            if (opt.src3FilterList != null)
            {
                string[] x = opt.src3FilterList.ToArray();
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = Utility.SqlFormat(x[i]);
                }
                kwlist = string.Join(",", x);
            }

            isindate = opt.revDateMode;

            string time = string.Empty;
            string stat = string.Empty;

            int _lvl = -1;

            // WEEK and WEEK2 both map to week buckets. A time level not listed leaves time empty,
            // so no case below matches and group_by stays null.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    time = "day";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    time = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    time = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    time = "month";
                    break;
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    time = "sum";
                    break;
            }

            // With device 2, the device column is left out of both the select list and the
            // grouping, so rows for different devices merge. Other device values keep device as a
            // separate group. _lvl becomes 5 for AD3 and 7 for account, media and channel, and
            // stays -1 otherwise.
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    if (device == 2)
                    {
                        stat = " B.accid,  B.src1 ";
                    }
                    else
                    {
                        stat = " B.accid,  B.src1, device ";
                    }
                    // Slot {0} receives stat. The trailing ", " is needed because the result is
                    // placed directly before MAX(B.createtime); AD1 with device 1 gives " B.accid,
                    // B.src1, device ,MAX(des1) AS des1, ".
                    datatemplate = @"{0},MAX(des1) AS des1, ";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    if (device == 2)
                    {
                        stat = " B.accid,  B.src1, B.src2 ";
                    }
                    else
                    {
                        stat = " B.accid,  B.src1, B.src2 , device ";
                    }
                    datatemplate = @"{0},MAX(des1) AS des1, MAX(des2) AS des2, ";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    _lvl = 5;
                    if (device == 2)
                    {
                        stat = " B.accid,  B.src1, B.src2 , B.src3 ";
                    }
                    else
                    {
                        stat = " B.accid,  B.src1, B.src2 , B.src3, device ";
                    }
                    // Only the AD3 level pulls every idea-level descriptive column. MIN/MAX pick a
                    // single value per group, because these columns are not part of the GROUP BY.
                    datatemplate = @" {0},MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype,
                    MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, 
                    MIN(trackingurl) AS ideatrackingurl, ";
                    break;
                // Account, media and channel levels share one grouping by A.accid, so any media or
                // channel split must happen after the query.
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                case NetReportOption.NET_STAT_LEVEL.MEDIA:
                case NetReportOption.NET_STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        stat = "A.accid ";
                    }
                    else
                    {
                        stat = "A.accid,A.device ";
                    }
                    _lvl = 7;
                    datatemplate = @"{0}, ";
                    break;
            }
            // One of the listed stat levels must have set datatemplate; otherwise Format receives
            // null and throws ArgumentNullException.
            data_need = string.Format(datatemplate, stat);

            if (time != null)
            {
                switch (time)
                {
                    case "day":
                        // Day buckets group on the raw dateline plus the stat columns; an empty
                        // stat falls back to dateline alone.
                        group_by = !string.IsNullOrEmpty(stat) ? " GROUP BY dateline, " + stat : " GROUP BY dateline ";
                        break;
                    case "week":
                        // MySQL's '%x-%v' gives the ISO year and ISO week number, so all days of
                        // one ISO week share a bucket, even across a year boundary.
                        group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", stat);
                        break;
                    case "month":
                        // '%Y-%m' gives calendar year and month, so each month of the range
                        // becomes one bucket.
                        group_by = !string.IsNullOrEmpty(stat) ? string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", stat) : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                        break;
                    case "sum":
                        // Sum groups by the stat columns only, so the whole date range collapses
                        // into one row per group.
                        group_by = string.Format(" GROUP BY  {0} ", stat);
                        break;
                }
            }

            // Device 2 and device 3 both select rows for device 0 and device 1. Any other value
            // matches exactly, e.g. device 1 gives " device=1 ".
            if (device == 2 || device == 3) // 全部和移动合并成一个
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }

            string accidwhere = !string.IsNullOrEmpty(accidlist) ? "  AND accid IN (" + accidlist + ") " : string.Empty;
            // The dates are compared as 'yyyy-MM-dd' strings and both ends are inclusive, so a
            // one-day range has equal start and end. level=1 is fixed, and d_where is appended
            // last without parentheses of its own.
            a_where = string.Format(@" WHERE cid={0} {5} AND dateline>='{2}' AND dateline<='{3}' AND level=1  AND {4}", cid, _lvl, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, accidwhere);
            // The outer WHERE always starts with the customer id on A; each filter below is
            // appended with AND.
            kws_where = string.Format(@" WHERE A.cid={0} ", cid);
            if (!string.IsNullOrEmpty(planlist))
            {
                kws_where += " AND A.src1 IN (" + planlist + ")";
            }
            // The unit filter applies at every level but the plan level, as in the cost SQL.
            if (opt.reportStatLevel != NetReportOption.NET_STAT_LEVEL.AD1)
            {
                if (!string.IsNullOrEmpty(grouplist))
                {
                    kws_where += " AND A.src2 IN (" + grouplist + " ) ";
                }
            }
            // The src3 filter applies only at the AD3 level (_lvl 5), the only level that groups
            // by src3.
            if (_lvl == 5)
            {
                if (!string.IsNullOrEmpty(kwlist))
                {
                    kws_where += " AND A.src3 IN (" + kwlist + " ) ";
                }
            }
            // The des4 and des5 filters apply from the idea level (_lvl 5) up, as in the cost SQL.
            if (_lvl >= 5)
            {
                if (!string.IsNullOrEmpty(des4list))
                {
                    // des4 and des5 carry no table prefix and subquery A does not select them, so
                    // they resolve against the joined table B.
                    kws_where += " AND des4 IN (" + des4list + " ) ";
                }
                if (!string.IsNullOrEmpty(des5list))
                {
                    kws_where += " AND des5 IN (" + des5list + " ) ";
                }
            }
        }
    }
}
