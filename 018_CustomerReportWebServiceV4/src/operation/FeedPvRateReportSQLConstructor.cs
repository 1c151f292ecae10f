/*
 * Builds one MySQL query for a feed page-view report. Rows from the page-view rate table are
 * filtered in an inner query by customer, account, date, level and device, joined to the feed ad3
 * table on src3, then grouped and summed. The constructor records the table names, cid and date
 * range. build calls prepare, which turns the ReportOption stat level, time level, device and
 * filter lists into the select prefix, the two WHERE clauses and the GROUP BY, and then drops them
 * into a fixed template. The instance fields carry these fragments from prepare to build, so build
 * is the entry point that sets them before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using FennoRix.Util;
namespace CustomerReportWebServiceV4.operation
{
    public class FeedPvRateReportSQLConstructor
    {
        private String a_need = String.Empty;
        /// <summary>
        /// group_by, a_where, kws_where and data_need are filled by prepare for build. group_by
        /// stays null when the time level matches no case, and String.Format then writes nothing in
        /// its place.
        /// </summary>
        private String group_by;
        private String a_where;
        private String d_where;
        private String kws_where;

        private int cid = -1;
        /// <summary>
        /// Copied from the options in prepare. Values 2 and 3 both select device 0 and 1 rows, but
        /// only 2 also drops device from the grouping.
        /// </summary>
        private int device = -1;

        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        private String data_need;
        private String datatemplate;
        /// <summary>
        /// Comma-separated account ids. It stays "" when the options carry no account list, which
        /// turns off both the accid filter and, at idea level, grouping by accid.
        /// </summary>
        public String accidlist = "";

        public String pvRateName = String.Empty;
        public String adName = String.Empty;

        private String idealist;
        private String planlist;
        private String grouplist;
        private String des4list;
        private String des5list;

        ReportOption opt = null;
        public int isindate = 1;

        /// <summary>
        /// kwlist starts empty while the other filter lists start null; both states skip their
        /// filter because every check uses IsNullOrEmpty.
        /// </summary>
        private String kwlist = String.Empty;
        private String ad1Name = "";
        private String ad2Name = "";
        /// <summary>
        /// Takes the page-view table name and date range from the MonthDepart and resolves the
        /// three feed ad table names for this cid through CidConfigHelper. The options are only
        /// stored here and are read later in prepare.
        /// </summary>
        public FeedPvRateReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt, int _revNum)
        {
            opt = this_opt;
            
            cid = mdpt.cid;
            pvRateName = mdpt.pvRateName;
            // adName is the table joined as B in build; ad1Name and ad2Name only feed the
            // planseid, unitseid and packed-field subqueries.
            adName = CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid);
            
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;

            ad1Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD1", cid);
            ad2Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid);
        }

        /// <summary>
        /// prepare must run first because every placeholder value comes from it: {0} the grouping
        /// and descriptive columns, {1} the inner-query filter, {2} the post-join filter, {3} the
        /// GROUP BY and {4} the extra zero columns.
        /// </summary>
        public String build()
        {
            prepare();
            string needStrTp = " ";
            string avgBidTp = string.Empty;
            // Only AD3 reports get the constant avgqs, avgmqs and avgbid columns; every other
            // level passes an empty string for {4}.
            if (opt.reportStatLevel == ReportOption.STAT_LEVEL.AD3)
            {
                avgBidTp = ", 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid";
            }
            // data_need ends with ", " so MIN(dateline) can follow it directly. avgduration is
            // weighted by entry visits: rows of 10 with 2 visits and 40 with 1 give (20 + 40) / 3
            // = 20. A group with no entry visits divides by zero, which MySQL returns as NULL.
            needStrTp += @" SELECT {0} MIN(dateline) AS dateline {4}, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status,'' AS kwurl, '' AS murl,'' AS mtrackingurl,
                    '' AS kwtrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,
                    SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum, SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration FROM ( SELECT cid, accid,src1,src2,src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,device,dateline FROM ";
            // The table names are appended before String.Format runs, so they become part of the
            // format string and must contain no braces.
            needStrTp += pvRateName;
            // The inner query, filtered by a_where, keeps only the listed columns. The plain JOIN
            // then drops page-view rows whose src3 has no row in the feed ad3 table.
            needStrTp += @" {1} ) A  JOIN ";
            needStrTp += adName;
            needStrTp += @" B ON A.src3 = B.src3 ";
            needStrTp += @"  {2} {3}  ";

            String KWS_REPORT_SQL = String.Format(needStrTp, data_need, a_where, kws_where, group_by, avgBidTp);

            // group_by ends in spaces, so ORDER BY can be appended straight after it. dateline
            // here is MIN(dateline), the earliest day in each group.
            KWS_REPORT_SQL += "ORDER BY dateline";
            return KWS_REPORT_SQL;
        }


        private void prepare()
        {
            // Read before the stat-level switch, which uses it to decide whether device is a
            // grouping column.
            device = opt.device;

            // A null list leaves accidlist as it was. An empty list gives an empty string, which
            // later counts as no account filter.
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> ls = opt.accidList.ConvertAll<string>(new Converter<int, string>(cm.IntToString));
                accidlist = string.Join(", ", ls.ToArray());
            }

            // Each filter value is passed through Utility.SqlFormat, and the results are joined by
            // commas into text placed verbatim inside an IN (...) list. A null option list leaves
            // its field untouched. The same pattern repeats for des4, des5, src1, src2 and src3.
            if (opt.ideaFilterList != null)
            {
                string[] past = opt.ideaFilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                idealist = string.Join(",", past);
            }

            if (opt.des4FilterList != null)
            {
                string[] past = opt.des4FilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                des4list = string.Join(",", past);
            }

            if (opt.des5FilterList != null)
            {
                string[] past = opt.des5FilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                des5list = string.Join(",", past);
            }

            // src1 values become planlist, src2 values become grouplist and src3 values become
            // kwlist; the filter code at the end uses these names.
            if (opt.src1FilterList != null)
            {
                string[] past = opt.src1FilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                planlist = string.Join(",", past);
            }
            if (opt.src2FilterList != null)
            {
                string[] past = opt.src2FilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                grouplist = string.Join(",", past);
            }

            if (opt.src3FilterList != null)
            {
                string[] past = opt.src3FilterList.ToArray();
                for (int i = 0; i < past.Length; i++)
                {
                    past[i] = Utility.SqlFormat(past[i]);
                }
                kwlist = string.Join(",", past);
            }

            isindate = opt.revDateMode;
            String report_time_level = string.Empty;
            String GROUP_BY_SRC = string.Empty;
            // Stays -1 unless the stat level sets it: 0 for IDEA, 5 for AD3 and 7 for the
            // account-type levels. AD1 and AD2 keep -1, and the src3 filters at the end key off
            // these values.
            int reportType = -1;

            // WEEK and WEEK2 build the same query. A time level outside these cases leaves
            // report_time_level empty, no case matches later, and the query then has no GROUP BY.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    report_time_level = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    report_time_level = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    report_time_level = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    report_time_level = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    report_time_level = "sum";
                    break;
            }


            // Each case sets GROUP_BY_SRC and a datatemplate whose {0} receives it, so the
            // grouping columns also lead the select list. The IDEA and AD cases need a non-null
            // columnList. A level with no case leaves datatemplate null, and the string.Format
            // after the switch throws ArgumentNullException.
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    
                        // Device is not grouped at idea level. Without an account filter, rows
                        // from different accounts that share src1, src2 and src3 merge into one.
                        GROUP_BY_SRC = " A.src1, A.src2, A.src3 ";
                        if (!string.IsNullOrEmpty(accidlist))
                        {
                            GROUP_BY_SRC = " A.accid, " + GROUP_BY_SRC;
                        }

                    reportType = 0;
                    a_where = string.Empty;
                    // Description and URL columns that this data lacks come back as empty strings,
                    // and des3 is returned twice, as des3 and as feedname. Optional columns are
                    // added in the order of these checks, not the order of columnList. Each ends
                    // with ", " so the select list stays valid.
                    datatemplate = "{0}, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, '' AS des4, '' AS des5,'' AS ideaurl,'' AS mideaurl,'' AS mideatrackingurl,'' AS ideatrackingurl, MIN(seid) AS seid, MIN(des3) AS feedname, title, content, pictures1, pictures2, pictures3, url AS feedurl, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        // The correlated subquery takes seid from an ad1 row whose src1 equals the
                        // joined row's src1. LIMIT 1 without ORDER BY does not fix which row is
                        // used when several match.
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    if (opt.columnList.Contains("biztype"))
                    {
                        datatemplate += "bizType AS biztype, ";
                    }
                    if (opt.columnList.Contains("adspec"))
                    {
                        datatemplate += "adSpec AS adspec, ";
                    }
                    if (opt.columnList.Contains("price"))
                    {
                        datatemplate += "price, ";
                    }
                    if (opt.columnList.Contains("billingtype"))
                    {
                        datatemplate += "billingType, ";
                    }
                    if (opt.columnList.Contains("auditstatus"))
                    {
                        datatemplate += "auditStatus AS auditstatus, ";
                    }
                    if (opt.columnList.Contains("materialstyle"))
                    {
                        datatemplate += "materialstyle, ";
                    }
                    if (opt.columnList.Contains("apppackage"))
                    {
                        datatemplate += "apppackage, ";
                    }
                    break;

                case ReportOption.STAT_LEVEL.AD1:
                    // With device 2, both devices merge into one row per plan. Device 3 filters
                    // the same two devices but keeps them as separate rows, because device stays
                    // in the grouping.
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1, device ";
                    }
                    datatemplate = "{0},MIN(des1) AS des1, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("subject") || opt.columnList.Contains("budget") || opt.columnList.Contains("ftype"))
                    {
                        // Asking for any of subject, budget or ftype returns all three packed into
                        // one sbf string, with nulls as 0. For example, subject 3, no budget and
                        // ftype 1 give '3|0|1', which the caller must split on '|'.
                        datatemplate += "(SELECT CONCAT(IFNULL(`subject`, 0), '|', IFNULL(`budget`, 0), '|', IFNULL(`ftype`, 0)) AS sbf FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS sbf, ";
                    }

                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1, B.src2 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1, B.src2 , device ";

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
                    if (opt.columnList.Contains("showprob") || opt.columnList.Contains("targettype") || opt.columnList.Contains("schedule"))
                    {
                        // Same packing for the unit fields: showprob, targettype and schedule come
                        // back as one '|'-separated sts column, with nulls as 0.
                        datatemplate += "(SELECT CONCAT(IFNULL(`showprob`, 0), '|', IFNULL(`targettype`, 0), '|', IFNULL(`schedule`, 0)) AS sts FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS sts, ";
                    }

                    break;
                case ReportOption.STAT_LEVEL.AD3:
                    reportType = 5;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1, B.src2 , B.src3 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " B.accid,  B.src1, B.src2 , B.src3, device ";
                    }
                    
                    
                    // At AD3 level matchtype is the constant 0, and the optional columns are the
                    // same set as at idea level.
                    datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, 0 AS matchtype, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    if (opt.columnList.Contains("biztype"))
                    {
                        datatemplate += "bizType AS biztype, ";
                    }
                    if (opt.columnList.Contains("adspec"))
                    {
                        datatemplate += "adSpec AS adspec, ";
                    }
                    if (opt.columnList.Contains("price"))
                    {
                        datatemplate += "price, ";
                    }
                    if (opt.columnList.Contains("billingtype"))
                    {
                        datatemplate += "billingType, ";
                    }
                    if (opt.columnList.Contains("auditstatus"))
                    {
                        datatemplate += "auditStatus AS auditstatus, ";
                    }
                    if (opt.columnList.Contains("materialstyle"))
                    {
                        datatemplate += "materialstyle, ";
                    }
                    if (opt.columnList.Contains("apppackage"))
                    {
                        datatemplate += "apppackage, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    // These levels group by A.accid only, plus A.device unless device is 2, and
                    // select nothing beyond the grouping columns and the sums.
                    if (device==2)
                    {
                        GROUP_BY_SRC = "A.accid ";
                    }
                    else
                    {
                        GROUP_BY_SRC = "A.accid,A.device ";
                    }
                    reportType = 7;
                    datatemplate = "{0}, ";
                    break;
            }
            // Inserts GROUP_BY_SRC at {0}. For example, AD1 with device 1 gives " B.accid,
            // B.src1, device ,MIN(des1) AS des1, ".
            data_need = string.Format(datatemplate, GROUP_BY_SRC);



            // report_time_level starts as an empty string, so this check always passes; an empty
            // value just matches no case.
            if (report_time_level != null)
            {
                switch (report_time_level)
                {
                    case "day":

                        group_by = !string.IsNullOrEmpty(GROUP_BY_SRC) ? " GROUP BY dateline, " + GROUP_BY_SRC : " GROUP BY dateline ";


                        break;
                    case "week":

                        // '%x-%v' labels rows by ISO year and Monday-based week number, so days
                        // around New Year can fall into the previous or next year's week.
                        group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", GROUP_BY_SRC);

                        break;
                    case "month":

                        // '%Y-%m' buckets by calendar month, and falls back to grouping by month
                        // alone when there are no src columns.
                        group_by = !string.IsNullOrEmpty(GROUP_BY_SRC) ? string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", GROUP_BY_SRC) : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";

                        break;
                    case "sum":
                        // Sum groups only by the src columns, giving one row per entity over the
                        // whole range, with dateline as its earliest day.
                        group_by = string.Format(" GROUP BY  {0} ", GROUP_BY_SRC);
                        break;


                }
            }

            // Any other value, including the default -1, is matched exactly; for example, device 1
            // gives " device=1 ".
            if (device == 2 || device == 3)
            {

                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }
            // The leading AND lets this text sit right after cid={0} in a_where.
            string accFilter = !String.IsNullOrEmpty(accidlist) ? "  AND accid IN (" + accidlist + ") " : String.Empty;


            // Applied inside the inner query, so the column names refer to the page-view table.
            // Both date bounds are inclusive day strings, so equal start and end dates select one
            // day. level must lie strictly between -1 and 2. This replaces the empty a_where set
            // at idea level.
            a_where = string.Format(" WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND level > -1 AND level < 2 AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, accFilter);
            // This clause is applied after the join, so src1 and src3 in the additions below
            // carry the A. prefix to resolve without ambiguity in the joined row.
            kws_where = string.Format(" WHERE A.cid={0} ", cid);
            // The plan filter is added at every stat level.
            if (!String.IsNullOrEmpty(planlist))
            {
                kws_where += " AND A.src1 IN (" + planlist + ")";
            }
            // The unit filter applies at every level but the plan level, as in the cost SQL.
            if (opt.reportStatLevel != ReportOption.STAT_LEVEL.AD1)
            {
                if (!string.IsNullOrEmpty(grouplist))
                {
                    kws_where += " AND A.src2 IN (" + grouplist + " ) ";
                }
            }
            // The src3 filter is added only at AD3 level (reportType 5), and the idea filter on
            // src3 only at the idea level (0), as in the cost SQL. The des4 and des5 lists are
            // prepared but not used in this builder.
            if (reportType == 5)
            {
                if (!string.IsNullOrEmpty(kwlist))
                {
                    kws_where += " AND A.src3 IN (" + kwlist + " ) ";
                }
            }
            if (reportType == 0)
            {
                if (!string.IsNullOrEmpty(idealist))
                {
                    kws_where += " AND A.src3 IN (" + idealist + " ) ";
                }
            }
        }
    }
}
