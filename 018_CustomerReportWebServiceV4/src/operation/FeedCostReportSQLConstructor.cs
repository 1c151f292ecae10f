/*
 * Builds one MySQL SELECT string for a feed-ad cost report from a ReportOption and a MonthDepart.
 * The constructor stores the cid, the date range and the table names. build() calls prepare(),
 * which turns the option's filters, stat level and time level into SQL fragments kept in fields,
 * then drops those fragments into a fixed template. That template sums cost rows, left-joins the
 * ad table on src3 and sorts by date. The fragments are shared instance state, so prepare must run
 * before the template is formatted, and filter lists from an earlier call stay set when the
 * option's list is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using log4net;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Holds only strings and settings; no database call is made here, and the caller runs the
    /// string that build() returns.
    /// </summary>
    public class FeedCostReportSQLConstructor
    {
        /// <summary>
        /// The fields from here down are SQL fragments written by prepare() and read by build(), so
        /// their values depend on prepare() having run first.
        /// </summary>
        string group_by = string.Empty;
        string a_where = string.Empty;
        string d_where = string.Empty;
        string avgposition = string.Empty;
        string kws_where = string.Empty;
        string data_need = string.Empty;
        string datatemplate;
        /// <summary>
        /// Each list below holds comma-joined filter values that become the contents of an IN (...)
        /// clause; an empty string means no filter on that column.
        /// </summary>
        string idealist = string.Empty; 
        string planlist = string.Empty;
        string grouplist = string.Empty;
        string des4list = string.Empty;
        string des5list = string.Empty;
        string kwlist = string.Empty;
        string a_need = string.Empty;
        /// <summary>
        /// Comma-separated account ids; when non-empty it adds an accid IN filter and, at the IDEA
        /// level, an accid grouping column.
        /// </summary>
        public string accidlist = "";

        int cid = -1;
        /// <summary>
        /// Device mode from the option: 2 groups without a device column, and 2 or 3 both match
        /// rows with device 0 or 1.
        /// </summary>
        int device = -1;
        DateTime startDate = DateTime.Now;
        DateTime endDate = DateTime.Now;
        
        public string costName = string.Empty;

        public string adName = string.Empty;
        ReportOption opt = null;
        public int isindate = 1;
        string uidlist = string.Empty;

        string ad1Name = "";
        string ad2Name = "";

        /// <summary>
        /// Caches the cid, the date range and the per-cid table names from GetTableName, so the
        /// later build() call needs no further lookups.
        /// </summary>
        public FeedCostReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            opt = this_opt;

            cid = mdpt.cid;

            ad1Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD1", cid);
            ad2Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid);
            adName = CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid);

            costName = mdpt.adCostName;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }

        public string build()
        {
            prepare();

            // CPC is cost over clicks, so cost 30 over 12 clicks gives 2.5, and zero or NULL
            // clicks give 0 instead of a division error. The cpm column multiplies cost by
            // 1000 and divides by impressions, so cost 50 over 10000 impressions gives 50000 /
            // 10000 = 5.
            string group_sql = @"  SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, 
            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,
            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC,
            (CASE WHEN IFNULL(SUM(A.impression),0)!=0 THEN SUM(A.cost)*1000/SUM(A.impression) ELSE 0 END) AS cpm, SUM(download) AS download, SUM(activatedcount) AS activatedcount 
             FROM  ( SELECT  cid, accid,device,src1,src2,src3,impression, click, cost, cpc, 0 AS position, activatedcount, dateline, '' AS ukey, updatetime, download {2} FROM " + costName + @" {3}) A    LEFT JOIN " + adName + @" B ON A.src3 = B.src3   {4} {5}  ";

            // Slots are filled in order: {0} grouping and extra columns, {1} average position, {2}
            // extra inner columns (empty here), {3} inner WHERE on the cost table, {4} outer WHERE
            // after the join, {5} GROUP BY.
            group_sql = string.Format(group_sql, data_need, avgposition, a_need, a_where, kws_where, group_by);
            //排序
            group_sql += "ORDER BY datetime";


            //分页部分
            //没有分页
            return group_sql;

        }

        //处理查询条件
        void prepare()
        {
            // Every list below is handled only when it is non-null, so a null list keeps whatever
            // value the field already held.
            device = opt.device;

            if (opt.accidList != null)
            {
                CommonMethod obj = new CommonMethod();
                // Account ids are turned into strings and joined with ", ", so ids 3 and 9 become
                // "3, 9" inside the IN list.
                List<string> accidImpalaUseList = opt.accidList.ConvertAll<string>(new Converter<int, string>(obj.IntToString));
                accidlist = String.Join(", ", accidImpalaUseList.ToArray());
            }
            
            if (opt.ideaFilterList != null)
            {

                // Each filter value is passed through Utility.SqlFormat before the values are
                // joined with commas with no spaces between them.
                string[] items = opt.ideaFilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                idealist = String.Join(",", items);

            }
            if (opt.des4FilterList != null)
            {

                string[] items = opt.des4FilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                des4list = String.Join(",", items);

            }
            if (opt.des5FilterList != null)
            {

                string[] items = opt.des5FilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                des5list = String.Join(",", items);
            }
            // The src1 filter fills planlist, the src2 filter fills grouplist and the src3 filter
            // fills kwlist; idealist, which is built from the idea filter, is used only at the
            // IDEA level.
            if (opt.src1FilterList != null)
            {

                string[] items = opt.src1FilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                planlist = String.Join(",", items);

            }
            if (opt.src2FilterList != null)
            {

                string[] items = opt.src2FilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                grouplist = String.Join(",", items);

            }
            if (opt.src3FilterList != null)
            {

                string[] items = opt.src3FilterList.ToArray();
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = Utility.SqlFormat(items[i]);
                }
                kwlist = String.Join(",", items);

            }
            if (opt.uidList != null)
            {
                CommonMethod obj = new CommonMethod();
                List<string> accidImpalaUseList = opt.uidList.ConvertAll<string>(new Converter<int, string>(obj.IntToString));
                uidlist = String.Join(",", accidImpalaUseList.ToArray());
            }

            // isindate is only copied out for callers; nothing in this SQL reads it.
            isindate = opt.revDateMode;
            string timeLevel = string.Empty;
            string statLevel = string.Empty;
            int StatLeveltype = -1;

            // a_need stays empty, so the inner SELECT gets no extra columns.
            a_need = "";
            // WEEK and WEEK2 both map to "week", so they produce the same GROUP BY; an unlisted
            // level leaves timeLevel empty and group_by keeps its previous value.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    timeLevel = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    timeLevel = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    timeLevel = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    timeLevel = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    timeLevel = "sum";
                    break;
            }
            // The inner query sets position to 0, so this impression-weighted average evaluates to
            // 0 for every group, and to 0 when impressions sum to 0 or NULL.
            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";
            // Each case sets statLevel (the grouping columns), datatemplate (output columns whose
            // {0} is replaced by statLevel) and StatLeveltype, which later picks which src filters
            // apply. A level not listed here leaves datatemplate unset, and on a first call the
            // string.Format call further down then gets a null format.
            switch (opt.reportStatLevel)
            { 
                case (ReportOption.STAT_LEVEL.IDEA):
                    statLevel = " A.src1,A.device, A.src2, A.src3 ";
                    // The accid column is added to the grouping only when an account filter
                    // exists, so without one the idea rows of all accounts are merged per src1,
                    // device, src2 and src3.
                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        statLevel = " A.accid, " + statLevel;
                    }
                    StatLeveltype = 0;
                    a_where = string.Empty;
                    datatemplate = "{0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, '' AS des4, '' AS des5,'' AS ideaurl,'' AS mideaurl,'' AS mideatrackingurl,'' AS ideatrackingurl, MIN(seid) AS seid,'' AS murl,'' AS mtrackingurl, MIN(des3) AS feedname, title, content, pictures1, pictures2, pictures3, url AS feedurl, ";
                    // Each optional column is added only when the caller asked for it in
                    // columnList, and each fragment ends in ", " because the template's next
                    // column follows it directly.
                    if (opt.columnList.Contains("planseid"))
                    {
                        // Correlated subquery: for each row it takes the first seid found in the
                        // first-level ad table whose src1 matches the joined ad's src1.
                        datatemplate += "(SELECT seid FROM " + this.ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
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
                        datatemplate += "billingType AS billingtype, ";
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
                case (ReportOption.STAT_LEVEL.AD1):
                    StatLeveltype = 3;
                    // With device 2 the device column is left out of the grouping, so device 0 and
                    // 1 rows for the same account and src1 are summed into one row.
                    if (device == 2)//合计
                    {
                        statLevel = " A.accid,A.src1 ";
                    }
                    else
                    {
                        statLevel = " A.accid,A.device, A.src1 ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + this.ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }

                    // One subquery serves all three columns: the values are packed into a single
                    // sbf string, so asking for any one of them fetches all three.
                    if (opt.columnList.Contains("subject")|| opt.columnList.Contains("budget") || opt.columnList.Contains("ftype"))
                    {
                        // NULLs become 0 before joining with '|', so subject "x", budget NULL and
                        // ftype 2 give "x|0|2".
                        datatemplate += "(SELECT CONCAT(IFNULL(`subject`, 0), '|', IFNULL(`budget`, 0), '|', IFNULL(`ftype`, 0)) AS sbf FROM " + this.ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS sbf, ";
                    }

                    break;
                case (ReportOption.STAT_LEVEL.AD2):
                    StatLeveltype = 4;
                    if (device == 2)//合计
                    {
                        statLevel = " A.accid,A.src1, A.src2 ";
                    }
                    else
                    {
                        statLevel = " A.accid,A.device, A.src1, A.src2 ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + this.ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }

                    if (opt.columnList.Contains("showprob")  || opt.columnList.Contains("targettype") || opt.columnList.Contains("schedule"))
                    {
                        // Same packing as sbf, read from the second-level table by src2: showprob
                        // 1, targettype NULL and schedule NULL give "1|0|0".
                        datatemplate += "(SELECT CONCAT(IFNULL(`showprob`, 0), '|', IFNULL(`targettype`, 0), '|', IFNULL(`schedule`, 0)) AS sts FROM " + this.ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS sts, ";
                    }
                    break;
                case (ReportOption.STAT_LEVEL.AD3):
                    StatLeveltype = 5;
                    if (device == 2)//合计
                    {
                        statLevel = " A.accid,  A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        statLevel = " A.accid,  A.src1, A.src2 , A.src3, A.device ";
                    }
                    // At the keyword level, columns such as matchtype, tag and the quality and bid
                    // averages are fixed at 0 and the URL columns at '' so the result keeps a
                    // fixed shape.
                    datatemplate = @" {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, 0 AS matchtype,
                    MIN(seid) AS seid,0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, '' AS kwurl, url AS feedurl, 
                    '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl,";
                    if (timeLevel == "day")
                    {
                        datatemplate = @" {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, 0 AS matchtype,
                    MIN(seid) AS seid,0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, '' AS kwurl, url AS feedurl, 
                    '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl,";
                    }
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + this.ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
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
                // ACCID, MEDIA and CHANNEL share one branch and group only by account, plus device
                // unless device is 2.
                case (ReportOption.STAT_LEVEL.ACCID):
                case (ReportOption.STAT_LEVEL.MEDIA):
                case (ReportOption.STAT_LEVEL.CHANNEL):
                    if (device == 2)//合计
                    {
                        statLevel = " A.accid ";
                    }
                    else
                    {
                        statLevel = " A.accid,A.device ";
                    }
                    StatLeveltype = 7;
                    // StatLeveltype 7 is at least 5, so at these levels the src1, src2 and src3
                    // filters all apply below.
                    datatemplate = " {0} , 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid,";
                    break;
                default:
                    break;
            }

            // data_need starts with the grouping columns, so each group's key columns appear in
            // the result next to the sums.
            data_need = string.Format(datatemplate, statLevel);

            // The date grouping comes first, then the stat-level columns; the template's
            // MIN(dateline) then gives each group its earliest date.
            switch (timeLevel)
            {
                case ("day"):
                    // At day level an empty statLevel is allowed and yields " GROUP BY dateline ".
                    group_by = !string.IsNullOrEmpty(statLevel) ? " GROUP BY dateline, " + statLevel : " GROUP BY dateline ";
                    break;
                case ("week"):
                    // MySQL %x-%v is the ISO year and ISO week number, so all days of one
                    // Monday-to-Sunday week share one key even across a year boundary.
                    group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", statLevel);
                    break;
                case ("month"):
                    // %Y-%m groups by calendar month; an empty statLevel is handled here so no
                    // trailing comma is left.
                    group_by = string.IsNullOrEmpty(statLevel) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') "  : string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", statLevel);
                    break;
                case ("sum"):
                    // SUM level groups only by the stat-level columns, so the whole date range
                    // collapses into one row per key.
                    group_by = string.Format(" GROUP BY  {0} ", statLevel);
                    break;
                default:
                    break;
            }

            // Device 2 or 3 matches both device 0 and device 1 rows; any other value is matched
            // exactly, so device 1 gives " device=1 ".
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }
            // The accid filter goes right after the cid condition through slot {4}, giving for cid
            // 7, device 1 and no accounts: "WHERE cid=7  AND dateline>='start' AND dateline<='end'
            // AND  device=1 ", where start and end are the dates as yyyy-MM-dd.
            string accid_where = string.IsNullOrEmpty(accidlist) ? string.Empty : "  AND accid IN (" + accidlist + ") ";
            //由于现在底层没有做一级分区，统计报表常用是以dateline作为条件的查询，为了钳定分区，该条件改为建模上的dateline，而非查询条件中的dt，只要在查询区间内的数据，dt必定存在与dateline所在区间中。
            a_where = String.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where , accid_where);
            // This outer WHERE runs after the LEFT JOIN and filters on the cost row's cid, so cost
            // rows stay in the result even when no ad row matches.
            kws_where = String.Format("WHERE A.cid={0} ", cid);

            // At the IDEA level the src3 filter comes from the idea filter list, not from the src3
            // filter list used at the other levels.
            if (StatLeveltype == 0)
            {
                if (!String.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 in (" +  planlist + ")";
                }
                if (!string.IsNullOrEmpty(grouplist))
                {
                    a_where += " AND src2 IN (" + grouplist + " ) ";
                }
                if (!string.IsNullOrEmpty(idealist))
                {
                    a_where += " AND src3 IN (" + idealist + ") ";
                }
            }
            else
            {
                // The other levels add filters step by step: every level filters src1, levels 4
                // and up also filter src2, and levels 5 and up also filter src3 through kwlist.
                // AD1 (3) therefore ignores the src2 and src3 filters.
                if (!String.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 IN (" + planlist + ")";
                }
                if (StatLeveltype >= 4)
                {
                    if (!string.IsNullOrEmpty(grouplist))
                    {
                        a_where += " AND src2 IN (" + grouplist + " ) ";
                    }
                    if (StatLeveltype >= 5)
                    {

                        if (!string.IsNullOrEmpty(kwlist))
                        {
                            a_where += " AND src3 IN (" + kwlist + " ) ";
                        }
                        // The uid filter goes into the outer WHERE and is added only when
                        // StatLeveltype is 6, a value none of the cases above assigns.
                        if (StatLeveltype == 6)
                        {
                            if (!string.IsNullOrEmpty(uidlist))
                            {
                                kws_where += " AND uid IN (" + uidlist + " ) ";
                            }
                        }
                    }
                }
            }
        }
    }
}
