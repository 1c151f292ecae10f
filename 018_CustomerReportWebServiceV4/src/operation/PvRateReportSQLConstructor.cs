/*
 * Builds one MySQL SELECT that sums traffic rows from the statistics table named by
 * MonthDepart.pvRateName, joins them on src3 to an ad-structure table, and groups them by the
 * requested stat level and time level. The constructor fixes the cid, date range and table names.
 * build runs prepare, which turns the ReportOption lists into IN lists and fills the private
 * fields holding the grouping columns, the select-column prefix, the GROUP BY clause and the two
 * WHERE clauses. build then formats those fields into its query template and appends ORDER BY
 * dateline.
 */
using System;
using CustomerReportWebServiceV4.entity;
using System.Collections.Generic;
namespace CustomerReportWebServiceV4.operation
{

    public class PvRateReportSQLConstructor
    {
        /// <summary>
        /// Account ids joined with ", " by prepare, such as "3, 7" for ids 3 and 7. It stays ""
        /// when accidList is null, which drops the accid filter and, at the idea level, the A.accid
        /// grouping column.
        /// </summary>
        public string accidlist = "";
        public string pvRateName = string.Empty;
        public string adName = string.Empty;
        private int cid = -1;
        /// <summary>
        /// Copied from opt.device in prepare. The value 2 drops device from the grouping, and 2 or
        /// 3 widen the device filter to devices 0 and 1.
        /// </summary>
        private int device = -1;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        /// <summary>
        /// Left null when the time level matches no case. string.Format renders a null argument as
        /// empty text, so the query then has no GROUP BY.
        /// </summary>
        private string group_by;
        /// <summary>
        /// Filter for the inner subquery over the statistics table, placed in slot {1}.
        /// </summary>
        private string a_where;
        private string d_where;
        /// <summary>
        /// Filter on the joined rows, placed in slot {2}. It always starts with A.cid and gains one
        /// AND clause per non-empty filter list.
        /// </summary>
        private string kws_where;
        /// <summary>
        /// Leading select columns for slot {0}. It ends with ", " so that MIN(dateline) can follow
        /// directly.
        /// </summary>
        private string data_need;
        /// <summary>
        /// Per-level column template whose {0} is replaced by the grouping columns.
        /// </summary>
        private string datatemplate;
        private string idealist;
        private string planlist;
        private string grouplist;
        private string des4list;
        private string des5list;
        private string a_need = string.Empty;
        private ReportOption opt = null;
        public int isindate = 1;
        private string kwlist = string.Empty;
        private string ad1Name = "";
        private string ad2Name = "";


        /// <summary>
        /// Takes the cid, the statistics table name and the inclusive date range from mdpt. Every
        /// table name is resolved for this cid through CidConfigHelper.
        /// </summary>
        public PvRateReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt, int _revNum)
        {

            this.opt = this_opt;
            this.cid = mdpt.cid;
            this.pvRateName = mdpt.pvRateName;
            // The idea level joins against the idea table, and every other level joins against the
            // AD3 table, both matched on src3.
            if (opt.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)
            {
                this.adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            }
            else
            {
                this.adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            }

            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;

            // The plan and unit tables are needed only by the planseid and unitseid subqueries
            // that prepare may add.
            ad1Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD1", cid);
            ad2Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid);
        }

        /// <summary>
        /// Returns the finished SQL text. Each call reruns prepare, so the fields reflect the
        /// ReportOption as it is at call time.
        /// </summary>
        public string build()
        {
            // Must run before the format below, because prepare fills data_need, a_where,
            // kws_where and group_by.
            this.prepare();
            string sql_wrap = " ";
            string addition_column = string.Empty;

            // Only the AD3 level adds the qs and mqs averages. They are inserted at {4}, just
            // after the dateline column.
            if (this.opt.reportStatLevel == ReportOption.STAT_LEVEL.AD3)
            {
                addition_column = ",AVG(qs) AS avgqs,AVG(mqs) AS avgmqs, MIN(B.price) AS avgbid";
            }

            // Slots are {0} = data_need, {1} = a_where, {2} = kws_where, {3} = group_by and {4} =
            // addition_column. avgduration is weighted by entryvisit: rows (10, 2 visits) and (40,
            // 1 visit) give (20 + 40) / 3 = 20.
            sql_wrap += " SELECT {0} MIN(dateline) AS dateline {4}, MIN(B.price) AS avgbid, MIN(pause) AS pause, MIN(status) AS status,MIN(url) AS kwurl, MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl,\r\n                    MIN(trackingurl) AS kwtrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,\r\n                    SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum, SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration FROM ( SELECT cid, accid,src1,src2,src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,device,dateline FROM ";

            sql_wrap += this.pvRateName;
            // The inner subquery applies a_where to the statistics table before the join, so the
            // date, device and account limits cut rows early.
            sql_wrap += " {1} ) A  JOIN ";
            sql_wrap += this.adName;
            sql_wrap += " B ON A.src3 = B.src3 ";
            // kws_where is followed by group_by, so the outer filter is applied before grouping.
            sql_wrap += "  {2} {3}  ";


            string sql = string.Format(sql_wrap, data_need, a_where, kws_where, group_by, addition_column);
            // The ORDER BY follows the GROUP BY, so rows come back sorted by their grouped
            // dateline.
            sql += "ORDER BY dateline";
            return sql;
        }

        /// <summary>
        /// Fills every query-fragment field from opt. The order matters: accidlist must be set
        /// before the stat-level switch, and onlyGroup must be set before the GROUP BY and
        /// data_need are built.
        /// </summary>
        private void prepare()
        {
            this.device = this.opt.device;
            if (this.opt.accidList != null)
            {
                CommonMethod util_common = new CommonMethod();
                // The ints are turned into strings through CommonMethod.IntToString and joined,
                // for example [3, 7] becomes "3, 7".
                List<string> strs = this.opt.accidList.ConvertAll(new Converter<int, string>(util_common.IntToString));
                this.accidlist = string.Join(", ", strs.ToArray());
            }

            // Each string filter list below follows the same steps. Every entry passes through
            // FennoRix.Util.Utility.SqlFormat and the results are joined with "," for use inside
            // IN (...). A null list leaves its field unset, and that filter is then skipped.
            if (opt.ideaFilterList != null)
            {
                string[] tmp_list = opt.ideaFilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.idealist = string.Join(",", tmp_list);
            }

            if (opt.des4FilterList != null)
            {
                string[] tmp_list = opt.des4FilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.des4list = string.Join(",", tmp_list);
            }

            if (opt.des5FilterList != null)
            {
                string[] tmp_list = opt.des5FilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.des5list = string.Join(",", tmp_list);
            }

            // src1 values become the plan filter list.
            if (opt.src1FilterList != null)
            {
                string[] tmp_list = opt.src1FilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.planlist = string.Join(",", tmp_list);
            }

            // src2 values become the unit filter list.
            if (opt.src2FilterList != null)
            {
                string[] tmp_list = opt.src2FilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.grouplist = string.Join(",", tmp_list);
            }

            // src3 values become the keyword filter list, which is used only at the AD3 level.
            if (opt.src3FilterList != null)
            {
                string[] tmp_list = opt.src3FilterList.ToArray();
                for (int i = 0; i < tmp_list.Length; i++)
                {
                    tmp_list[i] = FennoRix.Util.Utility.SqlFormat(tmp_list[i]);
                }
                this.kwlist = string.Join(",", tmp_list);
            }




            this.isindate = opt.revDateMode;

            string tlname = string.Empty;
            string onlyGroup = string.Empty;
            int reportLevel = -1;
            // Maps the time level to a grouping key. WEEK and WEEK2 both group by ISO week.
            // Unmatched levels leave tlname empty, so no GROUP BY is built.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    tlname = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    tlname = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    tlname = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    tlname = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    tlname = "sum";
                    break;
                default:
                    break;
            }

            // For each stat level this sets onlyGroup, which is the grouping columns and also the
            // leading select columns, and datatemplate. It also sets reportLevel, which controls
            // the extra filters at the end: 0 for idea, 5 for AD3, 7 for account, media and
            // channel, and -1 otherwise. Any other stat level leaves datatemplate null, and the
            // string.Format call below then throws ArgumentNullException.
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    onlyGroup = " A.src1, A.src2, A.src3 ";
                    a_need = a_need.Replace(",bid, matchtype,qs,mqs", "");
                    // With an account filter, the idea level also groups by account, so the same
                    // idea under two accounts yields two rows.
                    if (!string.IsNullOrEmpty(this.accidlist))
                    {
                        onlyGroup = " A.accid, " + onlyGroup;
                    }

                    reportLevel = 0;
                    this.a_where = string.Empty;
                    this.datatemplate = "{0}, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, MIN(des4) AS des4, MIN(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl,MIN(trackingurl) AS ideatrackingurl, MIN(seid) AS seid, ";

                    // Optional columns append a correlated subquery that takes the first seid of
                    // the matching plan or unit. LIMIT 1 keeps it to a single value per group.
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid" + ", ";
                    }

                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid" + ", ";
                    }

                    break;
                case ReportOption.STAT_LEVEL.AD1:

                    // At device 2 the device column is left out, so the rows for all devices merge
                    // into one row per plan.
                    if (device != 2)
                    {
                        onlyGroup = " B.accid,  B.src1, device ";
                    }
                    else
                    {
                        onlyGroup = " B.accid,  B.src1 ";
                    }

                    this.datatemplate = "{0},MIN(des1) AS des1, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid" + ", ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    if (device != 2)
                    {
                        onlyGroup = " B.accid,  B.src1, B.src2 , device ";
                    }
                    else
                    {
                        onlyGroup = " B.accid,  B.src1, B.src2 ";
                    }
                    this.datatemplate = "{0},MIN(des1) AS des1, MIN(des2) AS des2, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid" + ", ";
                    }

                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid" + ", ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD3:
                    reportLevel = 5;
                    if (device != 2)
                    {
                        onlyGroup = " B.accid,  B.src1, B.src2 , B.src3, device ";
                    }
                    else
                    {
                        onlyGroup = " B.accid,  B.src1, B.src2 , B.src3 ";
                    }

                    this.datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, MIN(seid) AS seid, MIN(matchtype) AS matchtype, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid" + ", ";
                    }

                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate = datatemplate + "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid" + ", ";
                    }
                    break;
                // The UID level normally groups by the full plan, unit and keyword path plus uid.
                case ReportOption.STAT_LEVEL.UID:
                    if (device != 2)
                    {
                        onlyGroup = " A.accid, A.device, B.src1, B.src2,  B.src3, uid ";
                    }
                    else
                    {
                        onlyGroup = " A.accid, B.src1, B.src2,  B.src3, uid ";
                    }
                    this.datatemplate = "{0},MIN(des1) AS des1,MIN(des2) AS des2,MIN(des3) AS des3,MIN(matchtype) AS matchtype,";
                    // When the option set itself is at UID level, grouping shrinks to uid (and
                    // device), and only those columns precede the aggregates.
                    if (opt.reportOptSetStatLevel == ReportOption.STAT_LEVEL.UID)
                    {
                        if (device != 2)
                        {
                            onlyGroup = " A.device, uid ";
                        }
                        else
                        {
                            onlyGroup = " uid ";
                        }
                        this.datatemplate = " {0}, ";
                    }
                    break;
                // Account, media and channel levels share one grouping, by account and optionally
                // device.
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device != 2)
                    {
                        onlyGroup = "A.accid,A.device ";
                    }
                    else
                    {
                        onlyGroup = "A.accid ";
                    }
                    reportLevel = 7;
                    this.datatemplate = "{0}, ";
                    break;
                default:
                    break;

            }

            // Example at AD1 with device 1: data_need becomes " B.accid,  B.src1, device
            // ,MIN(des1) AS des1, ".
            this.data_need = string.Format(this.datatemplate, onlyGroup);
            if (tlname != null)
            {
                switch (tlname)
                {
                    case "day":
                        // Day level example: " GROUP BY dateline,  B.accid,  B.src1, device ".
                        // With no grouping columns it groups by dateline alone.
                        this.group_by = string.IsNullOrEmpty(onlyGroup) ? " GROUP BY dateline " : " GROUP BY dateline, " + onlyGroup;
                        break;
                    case "week":
                        // %x-%v is MySQL's ISO year and week, so days from Monday to Sunday fall
                        // into one group.
                        this.group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", onlyGroup);
                        break;
                    case "month":
                        // %Y-%m groups every day of a calendar month together.
                        this.group_by = string.IsNullOrEmpty(onlyGroup) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", onlyGroup);
                        break;
                    case "sum":
                        // The sum level ignores dates and groups only by the level's columns,
                        // giving one row per entity for the whole range.
                        this.group_by = string.Format(" GROUP BY  {0} ", onlyGroup);
                        break;
                    default:
                        break;
                }
            }

            // Device 2 or 3 select both devices 0 and 1. Any other value is matched exactly, for
            // example 1 gives " device=1 ".
            if (device == 2 || device == 3)
            {
                this.d_where = "(device=0 or device=1)";
            }
            else
            {
                this.d_where = string.Format(" device={0} ", device);
            }
            string tmp_accid = string.IsNullOrEmpty(this.accidlist) ? "" : "  AND accid IN (" + this.accidlist + ") ";


            // Dates are compared as yyyy-MM-dd strings, and both ends are inclusive. The level
            // test keeps rows with -1 < level < 2. With cid 5, the range 2020-01-01 to 2020-01-31,
            // accids "3, 7" and device 1, this gives WHERE cid=5 AND accid IN (3, 7) AND
            // dateline>='2020-01-01' AND dateline<='2020-01-31' AND level > -1 AND level < 2 AND
            // device=1.
            this.a_where = string.Format(" WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND level > -1 AND level < 2 AND {3}", this.cid, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), this.d_where, tmp_accid);

            // Every later clause is appended with AND, so the base condition on A.cid must come
            // first.
            this.kws_where = string.Format(" WHERE A.cid={0} ", this.cid);
            if (!string.IsNullOrEmpty(this.planlist))
            {
                this.kws_where = this.kws_where + " AND A.src1 IN (" + this.planlist + ")";
            }
            // The unit filter applies at every level but the plan level, as in the cost SQL.
            if (opt.reportStatLevel != ReportOption.STAT_LEVEL.AD1)
            {
                if (!string.IsNullOrEmpty(this.grouplist))
                {
                    this.kws_where = this.kws_where + " AND A.src2 IN (" + this.grouplist + " ) ";
                }
            }
            // Only the AD3 level (reportLevel 5) applies the keyword list and the match type. A
            // matchType of 0 or below means no match-type filter.
            if (reportLevel == 5)
            {
                if (!string.IsNullOrEmpty(kwlist))
                {
                    this.kws_where = this.kws_where + " AND A.src3 IN (" + kwlist + " ) ";
                }

                if (opt.matchType > 0)
                {
                    this.kws_where = this.kws_where + " AND matchtype = " + opt.matchType;
                }
            }
            // The idea level (0) filters src3 by the idea list and the idea's des4 and des5, as
            // in the cost SQL.
            if (reportLevel == 0)
            {
                // The idea list filters on A.src3, because at this level src3 joins to the idea
                // table.
                if (!string.IsNullOrEmpty(this.idealist))
                {
                    this.kws_where = this.kws_where + " AND A.src3 IN (" + this.idealist + " ) ";
                }
                if (!string.IsNullOrEmpty(this.des4list))
                {
                    // des4 and des5 are unprefixed, so they resolve to the joined table's columns
                    // of those names.
                    this.kws_where = this.kws_where + " AND des4 IN (" + this.des4list + " ) ";
                }
                if (!string.IsNullOrEmpty(this.des5list))
                {
                    this.kws_where = this.kws_where + " AND des5 IN (" + this.des5list + " ) ";
                }
            }
        }
    }
}
