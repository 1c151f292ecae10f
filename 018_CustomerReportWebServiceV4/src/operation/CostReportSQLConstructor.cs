/*
 * Builds a MySQL aggregate query string for a cost report from a ReportOption and a MonthDepart.
 * The constructor picks the cost table (aliased A) and the ad table joined to it (aliased B) from
 * the report's stat level and first channel id, and copies cid and the date range. build first
 * calls prepare. prepare turns the option's filter lists into joined SQL fragments, chooses
 * grouping and extra select columns for the stat level, and stores the GROUP BY and WHERE clauses
 * in fields. build then fills one of two templates with those fields: a reduced one for channel
 * "12" outside idea levels, or a full one ending in ORDER BY datetime.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class CostReportSQLConstructor
    {
        /// <summary>
        /// Comma-and-space joined account ids, filled by prepare. When non-empty it adds an accid
        /// IN filter and, at idea level, puts A.accid first in the grouping.
        /// </summary>
        public string accidlist = "";
        /// <summary>
        /// Comma-joined values from the idea filter list after each value goes through
        /// Utility.SqlFormat. An empty string means no src3 filter at idea level.
        /// </summary>
        private string idealist = string.Empty;
        /// <summary>
        /// planlist, grouplist and kwlist hold the src1, src2 and src3 filter lists, built the same
        /// way. Empty means the matching IN clause is skipped.
        /// </summary>
        private string planlist = string.Empty;
        private string grouplist = string.Empty;
        private string kwlist = string.Empty;
        private string uidlist = string.Empty;
        /// <summary>
        /// des4list and des5list filter on joined ad-table columns, so they go into kws_where
        /// rather than a_where.
        /// </summary>
        private string des4list = string.Empty;
        private string des5list = string.Empty;

        /// <summary>
        /// Cost table used in the inner subquery A. adName is the ad table joined as B on src3.
        /// </summary>
        public string costName = string.Empty;
        public string adName = string.Empty;

        /// <summary>
        /// Extra columns appended to the inner select. It starts as ",bid, matchtype,qs,mqs" and is
        /// emptied at the idea, uid-keyword and uid-idea levels.
        /// </summary>
        private string a_need = string.Empty;

        /// <summary>
        /// Holds -1 only until the constructor copies mdpt.cid. Both WHERE clauses filter on it.
        /// </summary>
        private int cid = -1;
        private int device = -1;
        /// <summary>
        /// The constructor overwrites both dates. They are written as yyyy-MM-dd for inclusive
        /// dateline bounds.
        /// </summary>
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        /// <summary>
        /// Clause fragments written by prepare and read by build. They keep their values between
        /// calls on the same instance.
        /// </summary>
        private string group_by;
        private string a_where;
        private string d_where;
        /// <summary>
        /// Impression-weighted average position. For example, positions 1 and 3 with 100 and 300
        /// impressions give (100+900)/400 = 2.5, and zero impressions give 0.
        /// </summary>
        private string avgposition;
        private string kws_where;

        private ReportOption opt = null;

        /// <summary>
        /// Public; prepare sets it from opt.revDateMode.
        /// </summary>
        public int isindate = 1;

        /// <summary>
        /// data_need is datatemplate with its {0} replaced by the grouping columns. It becomes the
        /// leading select list in the full template.
        /// </summary>
        private string data_need;
        private string datatemplate;

        /// <summary>
        /// Plan and unit table names used by the planseid and unitseid correlated subqueries.
        /// Channel "12" outside idea levels switches both to the Feed tables.
        /// </summary>
        private string ad1Name = "";
        private string ad2Name = "";

        public CostReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            opt = this_opt;
            cid = mdpt.cid;

            // An empty array makes the channel "12" test below false when no channel list is
            // given. Only the first channel id is ever checked.
            string[] channelIdArray = new string[0];
            if (opt != null && opt.channelIdList != null)
            {
                channelIdArray = opt.channelIdList.ToArray();
            }

            ad1Name = CidConfigHelper.GetTableName("AD_BASE.AD1", this.cid);
            ad2Name = CidConfigHelper.GetTableName("AD_BASE.AD2", this.cid);

            // Idea levels are tested first, so a channel "12" idea report still uses the Idea
            // table and adCostName. build relies on the same precedence to pick its template.
            if (opt.reportStatLevel == ReportOption.STAT_LEVEL.IDEA || opt.reportStatLevel == ReportOption.STAT_LEVEL.UIDIDEA)
            {
                adName = CidConfigHelper.GetTableName("AD_BASE.Idea", this.cid);
                costName = mdpt.adCostName;
            }
            else if (channelIdArray.Length > 0 && channelIdArray[0] == "12")
            {
                ad1Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD1", this.cid);
                ad2Name = CidConfigHelper.GetTableName("AD_BASE.FeedAD2", this.cid);
                adName = CidConfigHelper.GetTableName("AD_BASE.FeedAD3", this.cid);
                costName = mdpt.feedName;
            }
            else
            {
                adName = CidConfigHelper.GetTableName("AD_BASE.AD3", this.cid);
                costName = mdpt.kwsName;
            }

            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }

        /// <summary>
        /// build cannot skip prepare, because both templates read a_where, kws_where and group_by,
        /// which only prepare assigns.
        /// </summary>
        public string build()
        {
            this.prepare();
            if (opt != null && opt.channelIdList != null)
            {
                string[] channelIdArray = opt.channelIdList.ToArray();
                // This is the same condition that chose FeedAD3 and feedName in the constructor.
                // So this branch always pairs with the feed tables.
                if (channelIdArray.Length > 0 && channelIdArray[0] == "12" && opt.reportStatLevel != ReportOption.STAT_LEVEL.IDEA && opt.reportStatLevel != ReportOption.STAT_LEVEL.UIDIDEA)
                {
                    // The reduced template selects only accid and device with sums. It has no
                    // totalCPC, position or data_need columns and no ORDER BY. {0} is a_where
                    // inside the subquery, {1} is kws_where after the join, and {2} is group_by.
                    string sqltpl = " " +
                                    " SELECT A.accid,A.device,MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime,SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost FROM  ( SELECT  cid, accid,device,src1,src2,src3,impression, click, cost, cpc,dateline, updatetime  FROM ";
                    sqltpl += this.costName;
                    sqltpl += " {0}) A";
                    sqltpl += "    LEFT JOIN ";
                    sqltpl += this.adName;
                    sqltpl += " B ON A.src3 = B.src3 ";
                    sqltpl += "  {1} {2}  ";

                    return string.Format(sqltpl, a_where, kws_where, group_by);
                }

            }


            // Placeholders: {0} data_need, {1} avgposition, {2} a_need, {3} a_where, {4}
            // kws_where, {5} group_by. totalCPC is cost over clicks, or 0 with no clicks; for
            // example, cost 50 and 20 clicks give 2.5.
            string a = " ";
            a += " SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, \r\n            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,\r\n            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC\r\n             FROM  ( SELECT  cid, accid,device,src1,src2,src3,impression, click, cost, cpc, position, dateline, ukey,updatetime {2} FROM ";
            a += this.costName;
            a += " {3}) A";
            a += "    LEFT JOIN ";
            a += this.adName;
            a += " B ON A.src3 = B.src3 ";
            a += "  {4} {5}  ";
            string sql2 = string.Format(a, data_need, avgposition, a_need, a_where, kws_where, group_by);
            // The template ends in spaces after {5}, so ORDER BY stays a separate token even when
            // group_by is null and formats as empty.
            sql2 += "ORDER BY datetime";
            return sql2;
        }

        /// <summary>
        /// Fills every clause field used by build. It reads opt without a null check, so callers
        /// need a ReportOption.
        /// </summary>
        private void prepare()
        {
            #region data filter
            device = opt.device;

            // Ids are converted with CommonMethod.IntToString and joined with ", ". uidList below
            // is joined with "," instead.
            if (opt.accidList != null)
            {
                CommonMethod l_cm = new CommonMethod();
                List<string> accidlist_tmp = opt.accidList.ConvertAll<string>(new Converter<int, string>(l_cm.IntToString));
                accidlist = String.Join(", ", accidlist_tmp.ToArray());
            }
            // An empty idea list joins to an empty string, so it adds no filter, which is the same
            // outcome as the Count > 0 checks on the des lists.
            if (opt.ideaFilterList != null)
            {
                string[] fl = opt.ideaFilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                idealist = String.Join(",", fl);
            }
            if (opt.des4FilterList != null && opt.des4FilterList.Count > 0)
            {
                string[] fl = opt.des4FilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                des4list = String.Join(",", fl);
            }
            if (opt.des5FilterList != null && opt.des5FilterList.Count > 0)
            {
                string[] fl = opt.des5FilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                des5list = String.Join(",", fl);
            }

            if (opt.src1FilterList != null)
            {
                string[] fl = opt.src1FilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                planlist = String.Join(",", fl);
            }
            if (opt.src2FilterList != null)
            {
                string[] fl = opt.src2FilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                grouplist = String.Join(",", fl);
            }
            if (opt.src3FilterList != null)
            {
                string[] fl = opt.src3FilterList.ToArray();
                for (int i = 0; i < fl.Length; i++)
                {
                    fl[i] = Utility.SqlFormat(fl[i]);
                }
                kwlist = String.Join(",", fl);
            }
            if (opt.uidList != null)
            {
                CommonMethod l_cm = new CommonMethod();
                List<string> uidlist_tmp = opt.uidList.ConvertAll<string>(new Converter<int, string>(l_cm.IntToString));
                uidlist = String.Join(",", uidlist_tmp.ToArray());
            }

            // Copied out here so the public isindate field reflects the option after each build.
            isindate = opt.revDateMode;
            #endregion


            string timeDetailStr = string.Empty;
            string gbstr = string.Empty;
            int statLevel = -1;
            #region stat need according to report option
            // Reset on every call, so an earlier emptying at idea level does not carry over.
            a_need = ",bid, matchtype,qs,mqs";
            // WEEK and WEEK2 both map to "week" and produce the same weekly grouping.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    timeDetailStr = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    timeDetailStr = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    timeDetailStr = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    timeDetailStr = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    timeDetailStr = "sum";
                    break;
            }

            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";
            switch (opt.reportStatLevel)
            {
                // Idea level groups per creative (src1, src2, src3 and device). a_where is cleared
                // here but rebuilt in full further down. statLevel 0 selects the idea branch of
                // the filters.
                case ReportOption.STAT_LEVEL.IDEA:
                    gbstr = " A.src1,A.device, A.src2, A.src3 ";
                    a_need = a_need.Replace(",bid, matchtype,qs,mqs", "");
                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        gbstr = " A.accid, " + gbstr;
                    }
                    statLevel = 0;
                    a_where = string.Empty;
                    datatemplate = "{0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl,MIN(trackingurl) AS ideatrackingurl, MIN(seid) AS seid,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl, ";
                    // The seid subqueries are only added when requested, and opt.columnList must
                    // be non-null at every level that checks it.
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD1:
                    statLevel = 3;
                    // Device 2 leaves A.device out of the grouping. Combined with the device
                    // filter below, rows for devices 0 and 1 are then summed into one row per
                    // plan.
                    if (device == 2)
                    {
                        gbstr = " A.accid,A.src1 ";
                    }
                    else
                    {
                        gbstr = " A.accid,A.device, A.src1 ";
                    }

                    datatemplate = " {0}, MAX(des1) AS des1, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    statLevel = 4;
                    if (device == 2)
                    {
                        gbstr = " A.accid,A.src1, A.src2 ";
                    }
                    else
                    {
                        gbstr = " A.accid,A.device, A.src1, A.src2 ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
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
                    statLevel = 5;
                    if (device == 2)
                    {
                        gbstr = " A.accid,  A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        gbstr = " A.accid,  A.src1, A.src2 , A.src3, A.device ";
                    }
                    // For non-day periods, matchtype, quality scores and bid come from the ad
                    // table B. The day variant below prefers the daily cost row A and averages
                    // A.bid instead.
                    datatemplate = " {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(IFNULL(B.matchtype,A.matchtype)) AS matchtype,\r\n                    MIN(seid) AS seid,MIN(tag) AS tag, MIN(B.qs) AS avgqs, MIN(B.mqs) AS avgmqs, IFNULL(MIN(B.price),0) AS avgbid, MIN(pause) AS pause, MIN(status) AS status,MIN(url) AS kwurl, \r\n                    MIN(trackingurl) AS kwtrackingurl,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl,MIN(leftPriceGuide) as leftPriceGuide,MIN(mPriceGuide) as mPriceGuide,";
                    if (timeDetailStr == "day")
                    {
                        datatemplate = " {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(IFNULL(A.matchtype,B.matchtype)) AS matchtype,\r\n                    MIN(seid) AS seid,MIN(tag) AS tag, MIN(A.qs) AS avgqs, MIN(A.mqs) AS avgmqs, AVG(A.bid) AS avgbid, MIN(pause) AS pause, MIN(status) AS status,MIN(url) AS kwurl, \r\n                    MIN(trackingurl) AS kwtrackingurl,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl,MIN(leftPriceGuide) as leftPriceGuide,MIN(mPriceGuide) as mPriceGuide,";
                    }

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.UID:
                    statLevel = 6;
                    if (device == 2)
                    {
                        gbstr = " A.accid,A.src1, A.src2 , A.src3, uid ";
                    }
                    else
                    {
                        gbstr = " A.accid,A.device, A.src1, A.src2 , A.src3, uid  ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(A.matchtype) AS matchtype, ";
                    // When the option's own stat level is UID, grouping narrows to uid (plus
                    // device unless device is 2). Rows for one uid across plans and units are then
                    // merged.
                    if (opt.reportOptSetStatLevel == ReportOption.STAT_LEVEL.UID)
                    {
                        if (device == 2)
                        {
                            gbstr = " uid ";
                        }
                        else
                        {
                            gbstr = " A.device, uid ";
                        }
                    }
                    break;
                // Both levels count uid rows per uid. A.accid is selected without being grouped,
                // so MySQL must permit non-aggregated columns for this query to run.
                case ReportOption.STAT_LEVEL.UIDKEYWORD:
                case ReportOption.STAT_LEVEL.UIDIDEA:
                    statLevel = 6;
                    if (device == 2)
                    {
                        gbstr = " uid ";
                    }
                    else
                    {
                        gbstr = " A.device, uid ";
                    }
                    a_need = a_need.Replace(",bid, matchtype,qs,mqs", "");
                    datatemplate = " {0}, COUNT(uid) AS uidcount,A.accid as accid,";

                    break;
                // Account, media and channel reports share this branch. statLevel 7 also passes
                // every threshold in the filter section below.
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        gbstr = " A.accid ";
                    }
                    else
                    {
                        gbstr = " A.accid,A.device ";
                    }

                    statLevel = 7;
                    datatemplate = " {0} , MIN(A.qs) AS avgqs,MIN(A.mqs) AS avgmqs, AVG(A.bid) AS avgbid,";
                    break;
            }
            // gbstr fills the {0} slot, so the grouping columns also appear in the select list.
            data_need = String.Format(datatemplate, gbstr);
            #endregion

            #region gourp by
            // An unknown time level leaves timeDetailStr empty. group_by then keeps its previous
            // value, which is null on the first call and adds nothing to the query.
            switch (timeDetailStr)
            {
                // For example, AD1 with device 0 yields " GROUP BY dateline,  A.accid,A.device,
                // A.src1 ", which gives one row per day per plan.
                case "day":
                    group_by = string.IsNullOrEmpty(gbstr) ? " GROUP BY dateline " : (" GROUP BY dateline, " + gbstr);
                    break;
                case "week":
                    // MySQL %x-%v is the ISO year and week number, so days of the same
                    // Monday-start week share a group, even across a year boundary.
                    group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", gbstr);
                    break;
                case "month":
                    group_by = string.IsNullOrEmpty(gbstr) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", gbstr);
                    break;
                case "sum":
                    // With no date in the grouping, each group covers the whole date range, and
                    // MIN(dateline) shows where it starts.
                    group_by = string.Format(" GROUP BY  {0} ", gbstr);
                    break;
                default:
                    break;
            }
            #endregion

            #region normal part of sql
            // Device 2 and 3 both filter to devices 0 and 1. Any other value is written as an
            // exact match.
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

            // accidlike is inserted through {4} right after the cid test, ahead of the date
            // conditions.
            string accidlike = string.IsNullOrEmpty(accidlist) ? string.Empty : "  AND accid IN (" + accidlist + ") ";
            // For example, cid 5, device 1 and no accounts give "WHERE cid=5  AND
            // dateline>='start' AND dateline<='end' AND  device=1 ", with both dates as
            // yyyy-MM-dd.
            a_where = string.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, accidlike);
            // kws_where is applied after the LEFT JOIN, so it can test ad-table columns such as
            // des4, des5 and uid.
            kws_where = string.Format("WHERE A.cid={0} ", cid);

            // statLevel 0 is the idea level. It filters on src1, src2 and src3 and applies the
            // des4/des5 filters after the join.
            if (statLevel == 0)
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
            {//除了creative,都需要该筛选
                // statLevel values are 3 for AD1, 4 for AD2, 5 for AD3, 6 for the uid levels and 7
                // for account, media and channel. The nested thresholds add filters as the level
                // number rises.
                if (!string.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 IN (" + planlist + ")";
                }

                if (statLevel >= 4)
                {//除了Ad1,plan报告，都需要该筛选
                    if (!string.IsNullOrEmpty(grouplist))
                    {
                        a_where += " AND src2 IN (" + grouplist + " ) ";
                    }

                    if (statLevel >= 5)
                    {//除了Ad1,plan报告，、unit都需要该筛选
                        if (!string.IsNullOrEmpty(kwlist))
                        {
                            a_where += " AND src3 IN (" + kwlist + " ) ";
                        }

                        if (statLevel == 6)
                        {
                            if (!string.IsNullOrEmpty(uidlist))
                            {
                                // The uid filter is only applied at the uid levels. It lands in
                                // kws_where, after the join.
                                kws_where += " AND uid IN (" + uidlist + " ) ";
                            }
                        }

                        // A positive matchType adds an exact match on the matchtype column for
                        // levels 5 and above. Zero or negative means any match type.
                        if (opt.matchType > 0)
                        {
                            a_where += " AND matchtype = " + opt.matchType;
                        }
                    }
                }
            }
            #endregion
        }
    }
}
