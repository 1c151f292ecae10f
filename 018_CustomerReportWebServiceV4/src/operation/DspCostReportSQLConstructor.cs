/*
 * Builds a MySQL query string that totals cost, clicks and impressions from a cost table joined to
 * an ad table, grouped by report level and time period. The constructor captures the cid, date
 * range and table names from a MonthDepart. build() first calls prepare(), which turns the
 * ReportOption into SQL fragments stored in fields: selected columns, average position, inner and
 * outer WHERE clauses and GROUP BY. build() then splices those fragments into a fixed SELECT
 * template with String.Format. The filter-list fields are only overwritten when the matching
 * option list is non-null, so a reused instance keeps earlier lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using MySQLPackage;
using log4net;

namespace CustomerReportWebServiceV4.operation
{
    public class DspCostReportSQLConstructor
    {
        /// <summary>
        /// GROUP BY clause picked from the time level; if no time case matched it stays null, and
        /// String.Format writes a null argument as empty text.
        /// </summary>
        private string group_by;
        /// <summary>
        /// WHERE clause of the inner subquery over costName, rebuilt in prepare from cid, dates,
        /// device, accid and the filter lists.
        /// </summary>
        private string a_where;
        private string d_where;
        /// <summary>
        /// Select expression that weights position by impressions; the inner subquery supplies
        /// position as 0, so it yields 0 for every group.
        /// </summary>
        private string avgposition;
        /// <summary>
        /// Outer WHERE applied after the LEFT JOIN, on A.cid.
        /// </summary>
        private string kws_where;
        private string data_need;
        /// <summary>
        /// Column list with a {0} slot for the grouping columns; data_need is this template with
        /// the grouping columns filled in.
        /// </summary>
        private string datatemplate;
        /// <summary>
        /// Extra inner-select columns placed after updatetime; prepare resets it to empty on each
        /// build.
        /// </summary>
        private string a_need = String.Empty; 
        private int cid = -1;
        /// <summary>
        /// Copied from the option in prepare; values 2 and 3 match rows with device 0 or 1, and 2
        /// also leaves device out of most groupings.
        /// </summary>
        private int device = -1;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        // 被赋值：
        public string accidlist = "";
        public string costName = String.Empty;
        public string adName = String.Empty;

        /// <summary>
        /// Filter lists joined with commas after Utility.SqlFormat, used inside IN (...) clauses.
        /// </summary>
        private string idealist;
        private string planlist;
        private string grouplist;
        private string des4list;
        private string des5list;
        private string kwlist;
        
        private ReportOption opt = null;

        public int isindate = 1;
        private string uidlist = String.Empty;

        /// <summary>
        /// Table names used by the correlated planseid and unitseid subqueries.
        /// </summary>
        private string ad1Name = "";
        private string ad2Name = "";

        /// <summary>
        /// Table names are resolved per cid through CidConfigHelper, so the same option can target
        /// different tables for different cids.
        /// </summary>
        public DspCostReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            opt = this_opt;
            cid = mdpt.cid;
            ad1Name = CidConfigHelper.GetTableName("AD_BASE.DSP1", cid);
            ad2Name = CidConfigHelper.GetTableName("AD_BASE.DSP2", cid);
            adName = CidConfigHelper.GetTableName("AD_BASE.DSP3", cid);
            costName = mdpt.adCostName;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }



        /// <summary>
        /// Template slots: {0} grouping and descriptive columns, {1} avgposition, {2} a_need, {3}
        /// inner WHERE, {4} outer WHERE, {5} GROUP BY. The CASE guards avoid division by zero; e.g.
        /// cost 50 and 20 clicks give totalCPC 2.5, and 10000 impressions give cpm 50*1000/10000 =
        /// 5.
        /// </summary>
        public string build()
        {
            prepare();

            string optional_join_stmt = " ";

            string sql = optional_join_stmt + @" SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, 
            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,
            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC,
            (CASE WHEN IFNULL(SUM(A.impression),0)!=0 THEN SUM(A.cost)*1000/SUM(A.impression) ELSE 0 END) AS cpm, 
            SUM(srchuv) AS sumsrchuv, SUM(srsur) AS sumsrsur, SUM(clickuv) AS sumclickuv 
             FROM  ( SELECT  cid, accid,device,src1,src2,src3,impression, click, cost, cpc, 0 AS position, srchuv, srsur, clickuv, dateline, '' AS ukey,updatetime {2} FROM " + costName + @" {3}) A" +
            "    LEFT JOIN " + adName + @" B ON A.src3 = B.src3 " +
            @"  {4} {5}  ";
            string sql_all = string.Format(sql, data_need, avgposition, a_need, a_where, kws_where, group_by);
            // datetime is MIN(dateline) per group, so rows come out in the order of each group's
            // earliest day.
            sql_all += "ORDER BY datetime";
            return sql_all;
        }

        private void prepare()
        {
            device = opt.device;

            // flag records the stat level (0 IDEA, 3 AD1, 4 AD2, 5 AD3, 7 ACCID/MEDIA/CHANNEL) and
            // later decides which filter lists join the WHERE clause.
            string statelevel = String.Empty;
            string timelevel = String.Empty;
            int flag = -1;

            a_need = "";

            //accidlist
            if(opt.accidList!=null)
            {
                CommonMethod tmp = new CommonMethod();
                // Each int becomes a string and the pieces are joined with ", ", e.g. [12, 34]
                // becomes "12, 34".
                List<string> accidStrList = opt.accidList.ConvertAll<string>(new Converter<int, string>(tmp.IntToString));
                accidlist = String.Join(", ",accidStrList.ToArray());
            }

            //filterlist
            if (opt.ideaFilterList != null)
            {
                // Formatting works on an array copy, so the option's list keeps its raw values.
                string [] ideaArray = opt.ideaFilterList.ToArray();
                for (int i = 0; i < ideaArray.Length ; i ++)
                {
                    ideaArray[i] = Utility.SqlFormat(ideaArray[i]);
                }
                idealist = String.Join(",", ideaArray);
            }

            if (opt.des4FilterList != null)
            {
                string[] des4Array = opt.des4FilterList.ToArray();
                for (int i = 0; i < des4Array.Length; i++)
                {
                    des4Array[i] = Utility.SqlFormat(des4Array[i]);
                }
                des4list = String.Join(",", des4Array);
            }

            if (opt.des5FilterList != null)
            {
                string[] des5Array = opt.des5FilterList.ToArray();
                for (int i = 0; i < des5Array.Length; i++)
                {
                    des5Array[i] = Utility.SqlFormat(des5Array[i]);
                }
                des5list = String.Join(",", des5Array);
            }

            if (opt.src1FilterList != null)
            {
                string[] planArray = opt.src1FilterList.ToArray();
                for (int i = 0; i < planArray.Length; i++)
                {
                    planArray[i] = Utility.SqlFormat(planArray[i]);
                }
                planlist = String.Join(",", planArray);
            }

            if (opt.src2FilterList != null)
            {
                string[] groupArray = opt.src2FilterList.ToArray();
                for (int i = 0; i < groupArray.Length; i++)
                {
                    groupArray[i] = Utility.SqlFormat(groupArray[i]);
                }
                grouplist = String.Join(",", groupArray);
            }
            


            if (opt.src3FilterList != null)
            {
                string[] kwArray = opt.src3FilterList.ToArray();
                for (int i = 0; i < kwArray.Length; i++)
                {
                    kwArray[i] = Utility.SqlFormat(kwArray[i]);
                }
                kwlist = String.Join(",", kwArray);
            }

            if (opt.uidList != null)
            {
                CommonMethod tmp = new CommonMethod();
                List<string> uidStrList = opt.uidList.ConvertAll<string>(new Converter<int, string>(tmp.IntToString));
                uidlist = String.Join(",", uidStrList.ToArray());
            }

            this.isindate = opt.revDateMode;

            // WEEK and WEEK2 both map to "week"; any other level leaves timelevel empty, so no
            // GROUP BY is chosen below.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    timelevel = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    timelevel = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    timelevel = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    timelevel = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    timelevel = "sum";
                    break;
            }

            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    // IDEA groups by src1, device, src2 and src3, with accid added in front when
                    // accidlist is non-empty.
                    statelevel = " A.src1,A.device, A.src2, A.src3 ";
                    if (!String.IsNullOrEmpty(this.accidlist))
                    {
                        statelevel = " A.accid, " + statelevel;
                    }
                    flag = 0;
                    
                    a_where = string.Empty;
                    datatemplate = "{0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, '' AS des4, '' AS des5, displayurl AS ideaurl, appdisplayurl AS mideaurl, mtrackingurl AS mideatrackingurl, trackingurl AS ideatrackingurl, MIN(seid) AS seid, '' AS murl, '' AS mtrackingurl, ";

                    // The correlated subquery takes the first seid in ad1Name whose src1 matches
                    // the joined B row.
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
                    flag = 3;
                    // With device 2 the device column is left out of the grouping, so rows for
                    // device 0 and 1 merge into one row per group.
                    if (device == 2)
                    {
                        statelevel = " A.accid,A.src1 ";
                    }
                    else
                    {
                        statelevel = " A.accid,A.device, A.src1 ";                        
                    }

                    datatemplate = " {0}, MAX(des1) AS des1, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    flag = 4;
                    if (device == 2)
                    {
                        statelevel = " A.accid,A.src1, A.src2 ";
                    }
                    else
                    {
                        statelevel = " A.accid,A.device, A.src1, A.src2 ";                        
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
                    flag = 5;
                    if (device == 2)
                    {
                        statelevel = " A.accid,  A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        statelevel = " A.accid,  A.src1, A.src2 , A.src3, A.device ";
                    }
                    // AD3 adds uid, status and url columns; the url columns are not aggregated, so
                    // they are taken from the grouped rows.
                    datatemplate = @" {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, 0 AS matchtype,
                    MIN(seid) AS seid,0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, displayurl AS ideaurl, appdisplayurl AS mideaurl, mtrackingurl AS mideatrackingurl, trackingurl AS ideatrackingurl, 
                    '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl,";

                    if(timelevel=="day")
                    {
                        datatemplate = @" {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, 0 AS matchtype,
                    MIN(seid) AS seid,0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, displayurl AS ideaurl, appdisplayurl AS mideaurl, mtrackingurl AS mideatrackingurl, trackingurl AS ideatrackingurl, 
                    '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl,";
                       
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
                // ACCID, MEDIA and CHANNEL produce the same query, grouped only by account (and by
                // device unless device is 2).
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        statelevel = " A.accid ";
                    }
                    else
                    {
                        statelevel = " A.accid,A.device ";
                    }
                    
                    flag = 7;

                    datatemplate = " {0} , 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid,";
                    break;
            }

            // E.g. AD1 with device 2 turns " {0}, MAX(des1) AS des1, " into "  A.accid,A.src1 ,
            // MAX(des1) AS des1, ".
            data_need = String.Format(datatemplate, statelevel);

            if (timelevel != null)
            {
                // day groups by dateline, week by MySQL's '%x-%v' year-week key, month by '%Y-%m',
                // and sum by the stat columns alone. E.g. day at AD1 with device 2 gives " GROUP
                // BY dateline,  A.accid,A.src1 ".
                switch (timelevel)
                {
                    case "day":
                        group_by = !String.IsNullOrEmpty(statelevel) ? " GROUP BY dateline, " + statelevel : " GROUP BY dateline ";
                        break;
                    case "week":
                        group_by = String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", statelevel);
                        break;
                    case "month":
                        group_by = !String.IsNullOrEmpty(statelevel) ? String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", statelevel) : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                        break;
                    case "sum":
                        group_by = String.Format(" GROUP BY  {0} ", statelevel);
                        break;
                }
            }
            // E.g. device 1 gives " device=1 ", while device 2 or 3 gives "(device=0 or
            // device=1)".
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = String.Format(" device={0} ",device);
            }

            string accidConditionStr = !String.IsNullOrEmpty(accidlist) ? "  AND accid IN (" + accidlist + ") " : String.Empty;
            // Both date bounds are inclusive and formatted yyyy-MM-dd. E.g. cid 7, accidlist "12"
            // and device 1 give "WHERE cid=7   AND accid IN (12)  AND dateline>='…' AND
            // dateline<='…' AND  device=1 ".
            a_where = String.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, accidConditionStr);
            kws_where = String.Format("WHERE A.cid={0} ", cid);

            // At IDEA level the src3 filter comes from the idea list; the other levels take src3
            // from the kw list.
            if (flag == 0)
            {
                if (!String.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 in ("+planlist+")";
                }

                if (!String.IsNullOrEmpty(grouplist))
                {
                    a_where += " AND src2 IN (" + grouplist + " ) ";
                }

                if (!String.IsNullOrEmpty(idealist))
                {
                    a_where += " AND src3 IN (" + idealist + ") ";
                }
            }
            else
            {
                // src1 filters apply at every non-IDEA level. src2 filters apply from flag 4 and
                // src3 filters from flag 5, so flag 7 (ACCID, MEDIA, CHANNEL) gets all three.
                if (!String.IsNullOrEmpty(planlist))
                {
                    a_where += " AND src1 IN (" + planlist + ")";
                }

                if (flag >= 4)
                {
                    if (!String.IsNullOrEmpty(grouplist))
                    {
                        a_where += " AND src2 IN (" + grouplist + " ) ";
                    }
                    if (flag >= 5)
                    {
                        if (!String.IsNullOrEmpty(kwlist))
                        {
                            a_where += " AND src3 IN (" + kwlist + " ) ";
                        }

                        if (flag == 6)
                        {
                            if (!String.IsNullOrEmpty(uidlist))
                            {
                                // The uid filter goes into the outer clause rather than the inner
                                // subquery.
                                kws_where += " AND uid IN (" + uidlist + " ) ";
                            }
                        }
                    }
                }
            }
        }
    }
}
