/*
 * Builds one MySQL query for a page-view rate report from a ReportOption and a MonthDepart.
 * build() first calls prepare(), which turns the option's filters, time level and stat level into
 * SQL fragments stored in private fields. build() then formats those fragments into a fixed
 * template. In that template, rows from the pvRateName table are filtered in a subquery, joined to
 * the adName table on src3, and then filtered again, grouped and ordered by dateline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using CustomerReportWebServiceV4.entity;
using log4net;
using MySQLPackage;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    public class DspPvRateReportSQLConstructor
    {
        /// <summary>
        /// These fragments are written by prepare() and read by build(). a_where goes inside the
        /// subquery, kws_where goes after the JOIN, data_need opens the SELECT list, and group_by
        /// closes the query before ORDER BY.
        /// </summary>
        private string group_by;
        private string a_where;
        private string d_where;
        private string kws_where;
        private string data_need;
        private string datatemplate;
        private string idealist;
        private string planlist;
        private string grouplist;
        private string des4list;
        private string des5list;

        private string a_need = string.Empty;

        private int cid = -1;
        private int device = -1;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        public string accidlist = "";

        public string pvRateName = string.Empty;
        public string adName = string.Empty;
        private ReportOption opt = null;

        public int isindate = 1;
        private string kwlist = string.Empty;

        private string ad1Name = "";
        private string ad2Name = "";

        /// <summary>
        /// The customer id, source table name and date range come from mdpt. The three joined table
        /// names are looked up for that cid through CidConfigHelper, so ad1Name and ad2Name must be
        /// set before prepare() builds its seid subqueries.
        /// </summary>
        public DspPvRateReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt, int _revNum)
        {
            this.opt = this_opt;
            this.cid = mdpt.cid;
            this.pvRateName = mdpt.pvRateName;
            this.adName = CidConfigHelper.GetTableName("AD_BASE.DSP3", cid);

            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;

            this.ad1Name=CidConfigHelper.GetTableName("AD_BASE.DSP1", cid);
            this.ad2Name=CidConfigHelper.GetTableName("AD_BASE.DSP2", cid);
        }



        /// <summary>
        /// Calls prepare() on every call, so each fragment is recomputed from opt before
        /// formatting. The placeholders map as follows: {0} to data_need, {1} to a_where, {2} to
        /// kws_where, {3} to group_by and {4} to seidcolumn.
        /// </summary>
        public string build()
        {
            this.prepare();

            string localSQL = " ";

            string seidcolumn = string.Empty;

            // Only the AD3 level gets the extra zero columns, which are placed right after
            // MIN(dateline). At every other level {4} formats to an empty string.
            if (opt.reportStatLevel == ReportOption.STAT_LEVEL.AD3)
            {
                seidcolumn = ", 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid";
            }
            // avgduration is weighted by entryvisit rather than averaged plainly. For example,
            // rows of 30 with 10 visits and 60 with 30 visits give (300+1800)/40 = 52.5.
            localSQL += @" SELECT {0} MIN(dateline) AS dateline {4}, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status,'' AS kwurl, '' AS murl,'' AS mtrackingurl,
                    '' AS kwtrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,
                    SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum, SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration FROM ( SELECT cid, accid,src1,src2,src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,device,dateline FROM ";
            localSQL += pvRateName;
            // The JOIN follows the subquery alias A directly, so kws_where (placeholder {2}) must
            // begin with WHERE and refer to A's columns.
            localSQL += " {1} ) A  JOIN ";
            localSQL += adName;
            localSQL += " B ON A.src3 = B.src3 ";
            localSQL += "  {2} {3}  ";

            string sql = string.Format(localSQL,
                            data_need,
                            a_where,
                            kws_where,
                            group_by,
                             seidcolumn

                );

            // This clause is appended after string.Format, so braces in it are never treated as
            // placeholders. The trailing spaces after {3} keep it apart from the GROUP BY.
            sql += "ORDER BY dateline";

            return sql;
        }


        /// <summary>
        /// Fills the fragments that build() formats in. The filter lists are passed through
        /// Utility.SqlFormat and joined with commas. The des4list and des5list are built but never
        /// read here, as in the cost SQL.
        /// </summary>
        private void prepare()
        {
            this.device = opt.device;

            // Account ids are turned into strings with cm.IntToString and joined with ", ", so [3,
            // 5] becomes "3, 5". When opt.accidList is null, accidlist keeps its current value,
            // which is "" on a fresh instance.
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> export_ml_temp = opt.accidList.ConvertAll(new Converter<int, string>(cm.IntToString));
                accidlist = string.Join(", ", export_ml_temp.ToArray());
            }

            if (opt.ideaFilterList != null)
            {
                string[] temp = opt.ideaFilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                idealist = string.Join(",", temp);
            }

            if (opt.des4FilterList != null)
            {
                string[] temp = opt.des4FilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                des4list = string.Join(",", temp);
            }

            if (opt.des5FilterList != null)
            {
                string[] temp = opt.des5FilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                des5list = string.Join(",", temp);
            }

            // src1 filters feed planlist, src2 filters feed grouplist and src3 filters feed
            // kwlist. These three lists are then used in kws_where below.
            if (opt.src1FilterList != null)
            {
                string[] temp = opt.src1FilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                planlist = string.Join(",", temp);

            }

            if (opt.src2FilterList != null)
            {
                string[] temp = opt.src2FilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                grouplist = string.Join(",", temp);
            }

            if (opt.src3FilterList != null)
            {
                string[] temp = opt.src3FilterList.ToArray();

                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                kwlist = string.Join(",", temp);
            }

            isindate = opt.revDateMode;


            string time_level = string.Empty;
            string group_level = string.Empty;
            // This value marks which src3 filter applies later: 0 for IDEA, 5 for AD3 and 7 for
            // the account-like levels. AD1 and AD2 keep -1, and only 0 and 5 are tested below.
            int set_limits_of_group = -1;

            // WEEK and WEEK2 both map to "week". An unknown level leaves time_level empty, so
            // group_by is not assigned; build() then gets group_by's existing value, which is null
            // on a first call and formats to nothing.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    time_level = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    time_level = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    time_level = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    time_level = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    time_level = "sum";
                    break;
                default:
                    break;
            }

            switch (opt.reportStatLevel)
            {
                // IDEA groups on the subquery's A columns instead of B. The account column is
                // added in front only when account ids were given, so per-account rows appear only
                // under an account filter.
                case ReportOption.STAT_LEVEL.IDEA:
                    group_level = " A.src1, A.src2, A.src3 ";
                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        group_level = " A.accid, " + group_level;
                    }
                    set_limits_of_group = 0;
                    a_where = string.Empty;

                    datatemplate = "{0}, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, '' AS des4, '' AS des5,displayurl AS ideaurl,appdisplayurl AS mideaurl,mtrackingurl AS mideatrackingurl,trackingurl AS ideatrackingurl, MIN(seid) AS seid, ";

                    // Each seid column is a correlated subquery that takes one seid row from the
                    // plan (ad1Name) or unit (ad2Name) table matching B's src1 or src2. It is
                    // added only when the caller asked for that column.
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM "+ ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }

                    break;

                case ReportOption.STAT_LEVEL.AD1:
                    // Device 2 leaves device out of the grouping, so rows for device 0 and device
                    // 1 merge into one. Any other value also groups by device.
                    if (device == 2)
                    {
                        group_level = " B.accid,  B.src1 ";
                    }
                    else
                    {
                        group_level = " B.accid,  B.src1, device ";
                    }
                    datatemplate = "{0},MIN(des1) AS des1, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    break;

                case ReportOption.STAT_LEVEL.AD2:
                    if (device == 2)
                    {
                        group_level = " B.accid,  B.src1, B.src2 ";
                    }
                    else
                    {
                        group_level = " B.accid,  B.src1, B.src2 , device ";
                    }
                    datatemplate = "{0},MIN(des1) AS des1, MIN(des2) AS des2, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    break;

                case ReportOption.STAT_LEVEL.AD3:
                    set_limits_of_group = 5;

                    if (device == 2)
                    {
                        group_level = " B.accid,  B.src1, B.src2 , B.src3 ";
                    }
                    else
                    {
                        group_level = " B.accid,  B.src1, B.src2 , B.src3, device ";
                    }
                    datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, 0 AS matchtype, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }

                    break;

                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:

                    if (device == 2)
                    {
                        group_level = "A.accid ";
                    }
                    else
                    {
                        group_level = "A.accid,A.device ";
                    }

                    set_limits_of_group = 7; //跳过判断groupby src3中数据是否过滤

                    datatemplate = "{0}, ";
                    break;

            }

            // The group columns replace {0}, so they lead the SELECT list. For example, AD1 with
            // device 2 gives " B.accid,  B.src1 ,MIN(des1) AS des1, ", which is followed by
            // MIN(dateline) in build(). A stat level outside these cases leaves datatemplate as it
            // was, and on a first call it is null, which makes string.Format throw.
            data_need = string.Format(datatemplate, group_level);
            //设置A表项 结束 =====================

            // 设置分组列===============================================
            switch (time_level)
            {
                case "day":
                    // Day and month drop the column list when group_level is empty. Week and sum
                    // always append it. Week groups by MySQL's ISO year-week '%x-%v', and month
                    // groups by '%Y-%m'.
                    group_by = string.IsNullOrEmpty(group_level) ? " GROUP BY dateline " : " GROUP BY dateline, " + group_level;
                    break;
                case "week":
                    group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", group_level);
                    break;
                case "month":
                    group_by = string.IsNullOrEmpty(group_level) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", group_level);
                    break;
                case "sum":
                    group_by = string.Format(" GROUP BY  {0} ", group_level);
                    break;

                default:
                    break;

            }

            // Devices 2 and 3 both select device 0 or 1 rows. Any other value matches exactly, so
            // device 1 gives " device=1 ".
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else {
                d_where = string.Format(" device={0} ",device);
            }

            // The accid clause is placed at {4} so that it sits between cid and the date range.
            // The dates are compared as inclusive yyyy-MM-dd strings, and only rows with level
            // strictly between -1 and 2 pass.
            string tempWhere = string.IsNullOrEmpty(accidlist) ? string.Empty : "  AND accid IN (" + accidlist + ") ";
            // WHERE 条件
            a_where = string.Format(" WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND level > -1 AND level < 2 AND {3}", 
                cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, tempWhere);

            // cid is filtered again on the joined rows, so the optional AND clauses below always
            // have a WHERE to extend.
            kws_where = string.Format(" WHERE A.cid={0} ", cid);


            // The plan filter applies at every stat level.
            if (!string.IsNullOrEmpty(planlist))
                kws_where += " AND A.src1 IN (" + planlist + ")";

            // The unit filter applies at every level but the plan level, as in the cost SQL.
            if (opt.reportStatLevel != ReportOption.STAT_LEVEL.AD1)
            {
                if (!string.IsNullOrEmpty(grouplist))
                {
                    kws_where += " AND A.src2 IN (" + grouplist + " ) ";
                }
            }

            // Only AD3, marked 5, filters src3 by the src3 filter list.
            if (set_limits_of_group == 5)
            {
                if (!string.IsNullOrEmpty(kwlist))
                {
                    kws_where += " AND A.src3 IN (" + kwlist + " ) ";
                }
            }

            // The idea level (0) filters src3 by the idea list, as in the cost SQL.
            if (set_limits_of_group == 0)
            {
                if (!string.IsNullOrEmpty(idealist))
                {
                    kws_where += " AND A.src3 IN (" + idealist + " ) ";
                }
            }
        }
    }
}
