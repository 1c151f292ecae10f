/*
 * Builds one MySQL query that sums session, pageview, user, goal, transaction, click, cost and
 * revenue figures from the ad3GARevName table, left-joined to the AD3 table on src3 for
 * descriptive and bid columns. build calls prepare, which turns the ReportOption stat level, time
 * level, device and filter lists into the select prefix, the inner and post-join WHERE clauses and
 * the GROUP BY, and then fills them into a fixed template. The src1, src2, src3 and matchtype
 * filters go into the inner query, while the uid, des4 and des5 filters go after the join.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using FennoRix.Util;
namespace CustomerReportWebServiceV4.operation
{
    public class GARevReportSQLConstructor
    {
        private String a_need = String.Empty;
        /// <summary>
        /// group_by, a_where, kws_where and data_need are filled by prepare for build. avgposition
        /// and a_need hold empty strings, so placeholders {1} and {2} add nothing.
        /// </summary>
        private String group_by;
        private String a_where;
        private String d_where;
        private String avgposition;
        private String kws_where;

        private int cid = -1;
        private int device = -1;

        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        private String data_need;
        private String datatemplate;
        public String accidlist = "";

        public String ad3GARevName = String.Empty;
        public String adName = String.Empty;

        private String idealist;
        private String planlist;
        private String grouplist;
        private String des4list;
        private String des5list;

        ReportOption opt = null;
        public int isindate = 1;

        /// <summary>
        /// kwlist starts null and uidlist starts empty; both count as no filter because the checks
        /// use IsNullOrEmpty.
        /// </summary>
        private String kwlist;

        private String uidlist = String.Empty;
        

        /// <summary>
        /// Resolves the AD3 table name for this cid through CidConfigHelper and copies the revenue
        /// table name and date range from the MonthDepart. The options are read later in prepare.
        /// </summary>
        public GARevReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            opt = this_opt;
            
            cid = mdpt.cid;
            adName = CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            
            ad3GARevName = mdpt.ad3GARevName;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }

        /// <summary>
        /// The placeholders are {0} the grouping and descriptive columns, {1} avgposition, {2}
        /// extra inner columns, {3} the inner filter, {4} the post-join filter and {5} the GROUP
        /// BY.
        /// </summary>
        public String build()
        {
            prepare();
            // Backticks make names such as session, user and transaction read as column names.
            // Each metric is a plain SUM over the group; no ratios are computed here.
            String KWS_REPORT_SQL = @" SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, 
            SUM(`session`) AS sessions, 
            SUM(`pageview`) AS pageviews, 
            SUM(`user`) AS users, 
            SUM(`newUser`) AS newUsers, 
            SUM(`bounce`) AS bounces, 
            SUM(`SessionDur`) AS durations, 
            SUM(`goalCom`) AS goalCompletions, 
            SUM(`transaction`) AS transactions, 
            SUM(`click`) AS clicks, 
            SUM(`cost`) AS costs, 
            SUM(`revenue`) AS revenues 
            FROM 
            (SELECT cid, accid, device, src1, src2, src3, `session`, `pageview`, `user`, `newUser`, `bounce`, `SessionDur`, `goalCom`, `transaction`, `click`, `cost`, `revenue`, dateline, updatetime {2} FROM ";
            KWS_REPORT_SQL += ad3GARevName;
            KWS_REPORT_SQL += @" {3}) A";
            

            // The LEFT JOIN keeps revenue rows whose src3 has no AD3 row, and their B columns are
            // NULL. The templates wrap B.price and B.matchtype in IFNULL so that these rows give
            // 0.
            KWS_REPORT_SQL += @" LEFT JOIN ";
            KWS_REPORT_SQL += adName;
            KWS_REPORT_SQL += @" B ON A.src3 = B.src3 ";

            KWS_REPORT_SQL += @" {4} {5} ";

            
            String KWS_REPORT_SQL_NEW = String.Format(KWS_REPORT_SQL, data_need, avgposition, a_need, a_where, kws_where, group_by);

            // datetime is the alias of MIN(dateline), the earliest day in each group.
            KWS_REPORT_SQL_NEW += "ORDER BY datetime";
            return KWS_REPORT_SQL_NEW;
        }


        private void prepare()
        {
            device = opt.device;

            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> ls = opt.accidList.ConvertAll<string>(new Converter<int, string>(cm.IntToString));
                accidlist = string.Join(", ", ls.ToArray());
            }

            // Each filter value is passed through Utility.SqlFormat, and the results are joined
            // with commas into text placed verbatim inside an IN (...) list. A null option list
            // leaves its field as it was.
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

            // uid values are converted with CommonMethod.IntToString and joined with "," for the
            // uid IN list, which is applied only when reportType is 6.
            if (opt.uidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> ls = opt.uidList.ConvertAll<string>(new Converter<int, string>(cm.IntToString));
                uidlist = string.Join(",", ls.ToArray());
            }

            isindate = opt.revDateMode;
            String report_time_level = string.Empty;
            String GROUP_BY_SRC = string.Empty;
            // reportType ranks the stat levels: 0 IDEA, 3 AD1, 4 AD2, 5 AD3, 6 the UID levels and
            // 7 the account levels. The filter code compares it with >=, so higher levels also
            // take the src2 and src3 filters.
            int reportType = -1;

            // WEEK and WEEK2 give the same query. An unmatched time level leaves no GROUP BY.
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
            avgposition = "";

            // A stat level with no case leaves datatemplate null, so the string.Format after the
            // switch throws ArgumentNullException.
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    
                        // Unlike the other levels, the idea level groups by device even when
                        // device is 2. accid is added only when an account filter exists.
                        GROUP_BY_SRC = " A.src1, A.device, A.src2, A.src3 ";
                        if (!string.IsNullOrEmpty(accidlist))
                        {
                            GROUP_BY_SRC = " A.accid, " + GROUP_BY_SRC;
                        }

                    reportType = 0;
                    a_where = string.Empty;
                    datatemplate = "{0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl,MIN(trackingurl) AS ideatrackingurl, MIN(seid) AS seid,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl, ";
                    break;

                case ReportOption.STAT_LEVEL.AD1:
                    reportType = 3;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " A.accid, A.src1 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.accid, A.device, A.src1 ";
                    }
                    
                    datatemplate = " {0}, MAX(des1) AS des1, ";
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    reportType = 4;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " A.accid, A.src1, A.src2 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.accid, A.device, A.src1, A.src2 ";
                    }
                    

                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
                    break;
                case ReportOption.STAT_LEVEL.AD3:
                    reportType = 5;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " A.accid,  A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.accid,  A.src1, A.src2 , A.src3, A.device ";

                    }
                    
                    
                    // MIN(IFNULL(B.matchtype, 0)) counts unjoined rows as match type 0, so a group
                    // that mixes joined and unjoined rows reports 0. IFNULL(MIN(B.price), 0) takes
                    // the lowest joined price, since MIN skips NULLs, and gives 0 when no row
                    // joined.
                    datatemplate = @" {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(IFNULL(B.matchtype, 0)) AS matchtype,
                    MIN(seid) AS seid, MIN(tag) AS tag, MIN(B.qs) AS avgqs, MIN(B.mqs) AS avgmqs, IFNULL(MIN(B.price), 0) AS avgbid, MIN(pause) AS pause, MIN(status) AS status,MIN(url) AS kwurl, 
                    MIN(trackingurl) AS kwtrackingurl,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl,";
                    break;
                case ReportOption.STAT_LEVEL.UID:
                    
                    reportType = 6;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " A.accid,A.src1, A.src2 , A.src3, uid ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.accid,A.device, A.src1, A.src2 , A.src3, uid  ";
                    }
                    
                    
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(B.matchtype) AS matchtype, ";

                    // When the option set's own stat level is also UID, the grouping narrows to
                    // uid (plus device), merging each uid across plans, units and keywords.
                    if (opt.reportOptSetStatLevel == ReportOption.STAT_LEVEL.UID)
                    {
                        if (device == 2)
                        {
                            GROUP_BY_SRC = " uid ";
                        }
                        else
                        {
                            GROUP_BY_SRC = " A.device, uid ";
                        }

                    }
                    break;
                case ReportOption.STAT_LEVEL.UIDKEYWORD:
                case ReportOption.STAT_LEVEL.UIDIDEA:
                    reportType = 6;
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " uid ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.device, uid ";

                    }
                    // COUNT(uid) counts the rows in each uid group.
                    datatemplate = " {0}, COUNT(uid) AS uidcount, A.accid as accid,";
                    break;
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        GROUP_BY_SRC = " A.accid ";
                    }
                    else
                    {
                        GROUP_BY_SRC = " A.accid, A.device ";

                    }
                    reportType = 7;

                    datatemplate = " {0} , MIN(B.qs) AS avgqs,MIN(B.mqs) AS avgmqs, IFNULL(MIN(B.price), 0) AS avgbid,";
                    break;
            }
            // For example, AD1 with device 1 gives " A.accid, A.device, A.src1 , MAX(des1) AS
            // des1, ".
            data_need = string.Format(datatemplate, GROUP_BY_SRC);



            if (report_time_level != null)
            {
                switch (report_time_level)
                {
                    case "day":

                        group_by = !string.IsNullOrEmpty(GROUP_BY_SRC) ? " GROUP BY dateline, " + GROUP_BY_SRC : " GROUP BY dateline ";


                        break;
                    case "week":

                        group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", GROUP_BY_SRC);

                        break;
                    case "month":

                        group_by = !string.IsNullOrEmpty(GROUP_BY_SRC) ? string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", GROUP_BY_SRC) : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";

                        break;
                    case "sum":
                        group_by = string.Format(" GROUP BY  {0} ", GROUP_BY_SRC);
                        break;


                }
            }
            // Values 2 and 3 both read device 0 and 1 rows, but only 2 drops device from the
            // grouping. Other values, the default -1 included, are matched exactly.
            if (device == 2 || device == 3)
            {

                d_where = "(device=0 or device=1)";
            }
            else if (device == 0)
            {
                d_where = " device=0 ";
            }
            else if (device == 1)
            {
                d_where = " device=1 ";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }

            
            string accFilter = !String.IsNullOrEmpty(accidlist) ? "  AND accid IN (" + accidlist + ") " : String.Empty;


            // This inner filter has no level condition. Both date bounds are inclusive
            // 'yyyy-MM-dd' strings.
            a_where = string.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, accFilter);
            kws_where = string.Format("WHERE A.cid={0} ", cid);
            // At idea level the three ID filters go into the inner query, where src1, src2 and
            // src3 are the revenue table's columns. des4 and des5 are not in the inner select
            // list, so after the join they resolve to the AD3 table's columns.
            if (reportType == 0)
            {
                if (!string.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 in (" + planlist + ")";
                }
                if (!string.IsNullOrEmpty(grouplist))
                {
                    a_where += " AND src2 IN (" + grouplist + " ) ";

                }
                if (!string.IsNullOrEmpty(idealist))
                {
                    a_where += " AND src3 IN (" + idealist + ") ";
                }
                if (!string.IsNullOrEmpty(des4list))
                {
                    kws_where += " AND des4 IN (" + des4list + " ) ";
                }
                if (!string.IsNullOrEmpty(des5list))
                {
                    kws_where += " AND des5 IN (" + des5list + " ) ";
                }
            }
            else
            {



                // The plan filter applies at every level other than idea.
                if (!string.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 IN (" + planlist + ")";
                }
                // reportType >= 4 adds the src2 filter for AD2, AD3, the UID levels and the
                // account levels; an account report (7) given a src2 list is still narrowed by it.
                // AD1 (3) and levels left at -1 skip it.
                if (reportType >= 4)
                {
                    if (!string.IsNullOrEmpty(grouplist))
                    {
                        a_where += " AND src2 IN (" + grouplist + " ) ";

                    }
                }
                if (reportType >= 5)
                {
                    if (!string.IsNullOrEmpty(kwlist))
                    {
                        a_where += " AND src3 IN (" + kwlist + " ) ";
                    }

                    if (reportType == 6)
                    {
                        // uid is filtered after the join, and only at the UID levels.
                        if (!string.IsNullOrEmpty(uidlist))
                        {
                            kws_where += " AND uid IN (" + uidlist + " ) ";

                        }
                    }

                    // A matchType above 0 filters inside the inner query, on the revenue table's
                    // matchtype column, for reportType 5 and up. A value of 0 or less adds
                    // nothing.
                    if (opt.matchType > 0)
                    {
                        a_where = a_where + " AND matchtype = " + opt.matchType;
                    }
                }
                
                
            }
        }
    }
}
