/*
 * Builds one MySQL query string that reports cost, traffic and revenue for a single cid over a
 * date range, grouped by a chosen time granularity and statistics level. The constructor stores
 * the ReportOption and copies cid, the cost and revenue table names and the dates from
 * MonthDepart. build calls prepare, which turns the options into SQL fragments held in the private
 * fields. build then assembles a template with numbered placeholders {0} to {17} and fills them
 * with string.Format. The query joins a cost-side subquery (KWS) to a revenue-side subquery (Evt)
 * on cid, period start and level-specific key columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    public class CostAndRevReportSQLConstructor
    {
        /// <summary>
        /// GROUP BY clause for the KWS subquery, filled into placeholder {3}; it combines the time
        /// bucket with stat_name.
        /// </summary>
        private string group_by = "";
        /// <summary>
        /// startdiff/enddiff select expressions for the KWS subquery, placeholder {2}.
        /// </summary>
        private string datepart_item = "";
        /// <summary>
        /// Filter on the cost table (D) by cid, optional accid list and dateline range, placeholder
        /// {0}.
        /// </summary>
        private string a_where = "";
        /// <summary>
        /// Filter on the ad table by cid and optional accid list, placeholder {1}; used in both the
        /// B and N subqueries.
        /// </summary>
        private string b_where = "";
        /// <summary>
        /// Filter on the DayTrackStats table (C) by cid, accid and logtime range, placeholder {16}.
        /// </summary>
        private string c_where = "";
        /// <summary>
        /// Revenue-side counterparts of datepart_item and group_by, built on evtdatetime and
        /// stat_name2, placeholders {5} and {6}.
        /// </summary>
        private string datepart_item1 = "";
        private string group_by1 = "";

        /// <summary>
        /// Filter on the revenue table (M), placeholder {4}; it has no accid condition, so accid
        /// filtering on that side happens in Evt_where.
        /// </summary>
        private string m_where = "";
        /// <summary>
        /// Post-join filters on the ad-table side of each subquery, placeholders {13} and {14};
        /// they start with the cid condition and gain IN filters depending on stat_level.
        /// </summary>
        private string KWS_where = "";
        private string Evt_where = "";

        /// <summary>
        /// Impression-weighted average position expression, placeholder {15}; set by prepare before
        /// build formats the query.
        /// </summary>
        private string avgposition = null;

        /// <summary>
        /// Extra outer filter; see build for how it changes the final wrapping.
        /// </summary>
        private string total_where = "";

        /// <summary>
        /// Extra join conditions between KWS and Evt for the chosen stat level, placeholder {7},
        /// appended after the cid and startdiff match.
        /// </summary>
        private string on_item = "";
        /// <summary>
        /// Grouping columns plus per-level aggregates for KWS, placeholder {8}; produced by
        /// formatting datatemplate with stat_name in place of its {0}.
        /// </summary>
        private string data_need = "";
        private string datatemplate = "";
        /// <summary>
        /// Revenue-side equivalent of data_need, placeholder {12}, produced from data1template and
        /// stat_name2.
        /// </summary>
        private string data1_need = "";
        private string data1template = "";

        /// <summary>
        /// Outer-query column list, placeholder {11}; total_template's {0} receives total_arg0, the
        /// IFNULL(KWS.x, Evt.x) key columns.
        /// </summary>
        private string total_need = "";
        private string total_template = "";
        private string total_arg0 = "";

        /// <summary>
        /// Extra columns each level needs from the ad table (B_need, {10}), the joined cost
        /// subquery A (A_need, {9}) and the cost table D (D_need, {17}); empty means no extra
        /// columns.
        /// </summary>
        private string B_need = "";
        private string A_need = "";
        private string D_need = "";


        /// <summary>
        /// Set from MonthDepart in the constructor and written unquoted into every WHERE clause and
        /// into the table-name lookups.
        /// </summary>
        private int cid = -1;
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;


        /// <summary>
        /// Comma-separated account ids built by prepare; when empty, every accid condition is left
        /// out of the query.
        /// </summary>
        public string accidlist = "";
        private ReportOption opt = null;
        private string kwsName = string.Empty;
        private string revName = string.Empty;
        /// <summary>
        /// Overwritten by prepare from opt.revDateMode; a value of 2 makes build swap the revenue
        /// date column names.
        /// </summary>
        public int isindate = 1;
        public int matchtype = 1;
        /// <summary>
        /// Filter value lists joined with commas after each element has passed through
        /// Utility.SqlFormat; they are placed inside IN (...) clauses. planlist comes from src1,
        /// grouplist from src2, idealist from the idea list, kwslist from src3 and uidlist from the
        /// uid list.
        /// </summary>
        private string planlist = "";
        private string idealist = "";
        private string des4list = "";
        private string des5list = "";
        private string grouplist = "";
        private string kwslist = "";
        private string uidlist = "";

        /// <summary>
        /// Ad table joined on both sides; prepare sets it to AD3 and then replaces it for the IDEA,
        /// AD1 and AD2 levels.
        /// </summary>
        private string adName= "";
        /// <summary>
        /// Keeps the option object for prepare and copies the per-query values, so one instance
        /// targets one cid, one pair of tables and one date range.
        /// </summary>
        public CostAndRevReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            opt = this_opt;

            cid = mdpt.cid;
            kwsName = mdpt.kwsName;
            revName = mdpt.revName;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }

        /// <summary>
        /// Returns the complete SQL text, ordered by startdiff; suffix is not read in this method.
        /// </summary>
        public string build(string suffix)
        {
            // prepare must run first, because every string.Format argument below is one of the
            // fields it fills.
            prepare();

            string sql = " SELECT   IFNULL(KWS.cid,Evt.cid) AS cid";

            // Number of revenue columns (rev1..revN) configured for the cid; if the lookup throws,
            // the error is logged and cnt stays 0, so the query is built with no revN columns.
            int cnt = 0;
            try
            {
                RevConfig revconf = RevConfig.getRevConfig(cid);
                cnt = revconf.getRevCount();
            }
            catch (Exception ex)
            {
                Global.log.Error("CustomerReportWebService---NewReportManager---GetCostAndRev---Commons获取收益配置抛出异常", ex);
            }
            string sumsql = string.Empty;
            string sumgroupsql = string.Empty;
            string sumEvt = string.Empty;
            // For cnt = 2, the outer select gets ",IFNULL(sumrev1,0) AS sumrev1,IFNULL(sumrev2,0)
            // AS sumrev2", the Evt aggregate gets the matching SUM(rev1), SUM(rev2) columns, and
            // the innermost revenue select gets ",rev1,rev2".
            for (int i = 1; i <= cnt; i++)
            {
                sumEvt += ",IFNULL(sumrev" + i + ",0) AS sumrev" + i;
                sumsql += ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
                sumgroupsql += ",rev" + i;

            }
            sql += sumEvt;

            // Division-based columns are guarded: CTR is 0 when there are no impressions (5 clicks
            // over 100 impressions gives 0.05), and ROI is 0 when cost is 0. sumorev falls back to
            // -1 when no revenue row matched.
            sql += @",IFNULL(sumorev,-1) AS sumorev ,
                                            {11} IFNULL(sumimpression,0) AS sumimpression, IFNULL(avgposition,0) AS avgposition,  
                                            IFNULL(sumclick,0) AS sumclick, IFNULL(sumcost,0) AS sumcost, 
                                            IFNULL(KWS.sumarrive,0) AS sumarrive,  
                                            IFNULL(KWS.sumuv,0) AS sumuv,  
                                            CASE WHEN IFNULL(sumimpression,0)=0 THEN 0 ELSE  IFNULL(sumclick,0)/IFNULL(sumimpression,-1) END AS CTR,
                                            IFNULL(totalCPC,0) AS totalCPC, 
                                            CASE WHEN IFNULL(sumcost,0)=0 THEN 0 ELSE  IFNULL(sumorev,0)/IFNULL(sumcost,-1)  END AS ROI,  
                                            IFNULL(KWS.startdiff,Evt.startdiff) AS startdiff, IFNULL(KWS.enddiff ,Evt.enddiff ) AS enddiff, 
                                            IFNULL(KWS.ukey,Evt.ukey) AS ukey, IFNULL(KWS.createtime,Evt.createtime) AS createtime";

            sql += " FROM ";
            // KWS aggregates the cost rows per group; totalCPC is total cost over total clicks,
            // for example cost 20 over 4 clicks gives 5, and 0 when there are no clicks.
            sql += @" (SELECT {8}{15}  MIN(IFNULL(A.ukey,B.ukey)) AS ukey, MIN(IFNULL(A.cid,B.cid)) AS cid, MIN(dateline) AS dateline,MIN(createtime) AS createtime, 
            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost, SUM(IFNULL(arrive,0)) AS sumarrive, SUM(IFNULL(uv,0)) AS sumuv,
            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC, {2}
                                           FROM ";
            // Subquery A pairs each cost row (D) with the tracking row (C) for the same ukey and
            // day; C supplies arrive and uv, and a missing C row leaves them null, which the
            // IFNULLs above turn into 0.
            sql += @"( SELECT  {9}  IFNULL(D.cid,C.cid) as cid, IFNULL(D.accid,C.accid) AS accid,  IFNULL(D.ukey,C.ukey) as ukey, IFNULL(D.dateline,C.logtime) as dateline,
            D.impression AS impression, D.click AS click, C.click AS arrive, C.uv AS uv, D.cost AS cost, D.cpc AS cpc, D.position AS position FROM ";

            sql += @"(SELECT {17} cid, accid, impression, click, cost, cpc, position, dateline, ukey FROM ";
            sql += kwsName;
            sql += " {0}) D";

            sql += " LEFT JOIN (SELECT  cid,ukey,click,uv,logtime,accid FROM  ";
            // The tracking table name is resolved per cid, like the ad table.
            sql += MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.DayTrackStats",cid);
            sql += " \t{16} ) C  ON D.ukey=C.ukey AND D.dateline=C.logtime) A";

            sql += "    LEFT JOIN ";
            // B supplies the src1/src2/src3 key columns and the level's descriptive columns for
            // each ukey.
            sql += "(\tSELECT  src1, src2, src3, {10} ukey, accid, cid, createtime FROM ";
            sql += this.adName;
            sql += " {1}) B ";
            sql += "   ON A.ukey=B.ukey ";

            // KWS_where is applied after the join and before group_by, so ad-table filters narrow
            // the rows before aggregation.
            sql += "   {13} {3} ) KWS ";

            sql += "    LEFT JOIN ";
            // Evt aggregates revenue per group with the same time bucket and key columns as KWS,
            // so the final join can match them.
            sql += "(SELECT {12} {5}, MIN(IFNULL(N.cid,M.cid)) AS cid, MIN(IFNULL(N.ukey,M.ukey)) AS ukey, MIN(evtdatetime) AS tdate, MIN(createtime) AS createtime";

            // @sumsql is the ordinary sumsql variable; the @ only marks a verbatim identifier.
            sql += @sumsql + ", SUM(orev) AS sumorev FROM ";
            sql += "(SELECT  cid, evtdatetime";

            sql += @sumgroupsql + ", orev, srcid, ukey FROM ";
            sql += revName;
            sql += " {4}) M ";

            sql += "   LEFT JOIN ";
            sql += "(\tSELECT  src1, src2, src3,{10}  ukey, accid, cid,createtime\r\n                                           FROM ";
            sql += this.adName;
            sql += " {1}) N ";
            sql += "  ON M.ukey=N.ukey  ";

            sql += "  {14} {6} ) Evt";

            // A KWS row and an Evt row are combined only when cid and startdiff are equal and the
            // level's key columns in on_item match; Evt rows with no matching KWS row are dropped
            // by the LEFT JOIN.
            sql += "  ON KWS.cid= Evt.cid  AND KWS.startdiff= Evt.startdiff {7}  ";


            // Values are inserted without being parsed again, so braces inside the fragments are
            // harmless, but any literal brace added to the template itself would have to be
            // doubled.
            string retsql =
                    string.Format(sql, a_where, b_where, datepart_item, group_by, m_where, datepart_item1, group_by1, on_item, data_need, A_need, B_need, total_need, data1_need, KWS_where, Evt_where, avgposition, c_where, D_need);



            // This is a plain text replacement over the finished query, so it also rewrites
            // evtdatetime inside m_where, datepart_item1 and group_by1.
            if (isindate == 2)
            {
                retsql = retsql.Replace("TEs_EvtDate", "TEs_InDate");
                retsql = retsql.Replace("evtdatetime", "indatetime");
            }

            // A non-empty total_where wraps the query in an outer SELECT so the filter can apply
            // to the computed columns; otherwise ORDER BY is appended directly.
            if (!string.IsNullOrEmpty(total_where))
            {
                retsql = string.Format("SELECT * FROM ( {0} ) TOTAL {1} ORDER BY startdiff ", retsql, total_where);
            }
            else
            {
                retsql += "ORDER BY startdiff";
            }
            return retsql;
        }

        /// <summary>
        /// Turns the ReportOption into the SQL fragments build needs; the value lists are built
        /// first because the stat-level switch and the filter section below test them.
        /// </summary>
        private void prepare()
        {
            // Account ids are integers, converted to strings and joined with ", ", without
            // quoting.
            if (opt.accidList.Count != 0)
            {
                CommonMethod cm = new CommonMethod();
                List<string> accids = opt.accidList.ConvertAll(cm.IntToString);
                accidlist = string.Join(", ", accids.ToArray());
            }

            // Each string filter value goes through Utility.SqlFormat before being joined, because
            // the result is placed directly inside an IN (...) clause.
            if (opt.src1FilterList.Count != 0)
            {
                string[] Arr1 = opt.src1FilterList.ToArray();
                for (int i = 0; i < Arr1.Length; i++)
                {
                    Arr1[i] = FennoRix.Util.Utility.SqlFormat(Arr1[i]);
                }
                planlist = string.Join(",", Arr1);
            }
            if (opt.src2FilterList.Count != 0)
            {
                string[] Arr2 = opt.src2FilterList.ToArray();
                for (int i = 0; i < Arr2.Length; i++)
                {
                    Arr2[i] = FennoRix.Util.Utility.SqlFormat(Arr2[i]);
                }
                grouplist = string.Join(",", Arr2);
            }
            if (opt.ideaFilterList.Count != 0)
            {
                string[] Arr3 = opt.ideaFilterList.ToArray();
                for (int i = 0; i < Arr3.Length; i++)
                {
                    Arr3[i] = FennoRix.Util.Utility.SqlFormat(Arr3[i]);
                }
                idealist = string.Join(",", Arr3);
            }
            if (opt.des4FilterList.Count != 0)
            {
                string[] Arr4 = opt.des4FilterList.ToArray();
                for (int i = 0; i < Arr4.Length; i++)
                {
                    Arr4[i] = FennoRix.Util.Utility.SqlFormat(Arr4[i]);
                }
                des4list = string.Join(",", Arr4);
            }
            if (opt.des5FilterList.Count != 0)
            {
                string[] Arr5 = opt.des5FilterList.ToArray();
                for (int i = 0; i < Arr5.Length; i++)
                {
                    Arr5[i] = FennoRix.Util.Utility.SqlFormat(Arr5[i]);
                }
                des5list = string.Join(",", Arr5);

            }

            if (opt.src3FilterList.Count != 0)
            {
                string[] Arr6 = opt.src3FilterList.ToArray();
                for (int i = 0; i < Arr6.Length; i++)
                {
                    Arr6[i] = FennoRix.Util.Utility.SqlFormat(Arr6[i]);
                }
                kwslist = string.Join(",", Arr6);
            }
            // User ids are integers, joined without quoting, like the account ids.
            if (opt.uidList.Count != 0)
            {
                CommonMethod cm = new CommonMethod();
                List<string> uids = opt.uidList.ConvertAll(cm.IntToString);
                uidlist = string.Join(",", uids.ToArray());
            }

            isindate = opt.revDateMode;

            string datepart = null;
            string stat_name = null;
            string stat_name2 = null;
            int stat_level = -1;

            // Default ad table; the AD3, UID and ACCID levels keep it.
            adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);

            //计算时间粒度别
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    datepart = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    datepart = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    datepart = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    datepart = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    datepart = "sum";
                    break;
            }

            // Weights each row's position by its impressions: positions 1 and 3 with 100 and 300
            // impressions give (100+900)/400 = 2.5, and 0 when there are no impressions.
            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";

            //计算统计粒度
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    stat_name = stat_name2 = " src1, src2, src3 ";
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea",cid);
                    total_arg0 += "  IFNULL(KWS.src1,Evt.src1)  AS src1, IFNULL(KWS.src2,Evt.src2)  AS src2, IFNULL(KWS.src3,Evt.src3)  AS src3, ";
                    //如果有accid则保留accid列，否则略去
                    on_item = " AND KWS.src1 = Evt.src1  AND KWS.src2 = Evt.src2 AND KWS.src3 = Evt.src3 ";

                    // When account ids were given, accid becomes a grouping and join key, so
                    // results are split per account.
                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        stat_name = " B.accid," + stat_name;
                        stat_name2 = " N.accid," + stat_name2;
                        total_arg0 += " IFNULL(KWS.accid,Evt.accid) AS accid, ";

                        on_item = " AND KWS.accid = Evt.accid " + on_item;
                    }

                    stat_level = 0;

                    //需要的列名
                    B_need = " des1, des2, des3, des4, des5, url, murl, mtrackingurl,  ";
                    // {0} is replaced later with stat_name, putting the grouping columns at the
                    // start of the column list.
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5, MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, ";
                    //{0}作为占位符， AS后面的名称 是为了和后面查询统一，避免别名区分大小写
                    data1template = "  {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,";

                    total_template = " IFNULL(KWS.des1,Evt.des1)  AS des1, IFNULL(KWS.des2,Evt.des2)  AS des2, IFNULL(KWS.des3,Evt.des3)  AS des3, IFNULL(KWS.des4,Evt.des4)  AS des4 ,\r\n                     IFNULL(KWS.des5,Evt.des5)  AS des5 ,ideaurl,mideaurl,mideatrackingurl, {0} ";
                    break;
                // AD1 groups by src1 only and adds bid from the cost table and uid and qs from the
                // ad table, which are averaged into avgbid and avgqs.
                case ReportOption.STAT_LEVEL.AD1:
                    stat_level = 3;
                    stat_name = stat_name2 = " src1 ";
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD1",cid);
                    total_arg0 += "  IFNULL(KWS.src1,Evt.src1)  AS src1, ";
                    on_item = " AND KWS.src1 = Evt.src1";

                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        stat_name = " B.accid," + stat_name;
                        stat_name2 = " N.accid," + stat_name2;
                        total_arg0 += " IFNULL(KWS.accid,Evt.accid) AS accid, ";
                        on_item = " AND KWS.accid = Evt.accid " + on_item;
                    }

                    D_need = " bid, ";
                    A_need = " D.bid AS bid, ";
                    B_need = " des1,  uid, qs, ";
                    datatemplate = " {0},  MIN(uid) AS uid, MAX(des1) AS des1, AVG(qs) AS avgqs, AVG(A.bid) AS avgbid,";
                    data1template = " {0}, MAX(des1) AS des1,";
                    total_template = " uid, IFNULL(KWS.des1,Evt.des1)  AS des1, IFNULL(avgqs,0) AS avgqs, IFNULL(avgbid,0) AS avgbid,{0}";
                    break;
                // AD2 groups by src1 and src2 and adds bid, qs, uid and the first two descriptive
                // columns.
                case ReportOption.STAT_LEVEL.AD2:
                    stat_level = 4;
                    stat_name = " src1, src2 ";
                    stat_name2 = " src1, src2 ";
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2",cid);
                    total_arg0 += "  IFNULL(KWS.src1,Evt.src1)  AS src1, IFNULL(KWS.src2,Evt.src2)  AS src2, ";
                    on_item = " AND KWS.src2 = Evt.src2";

                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        stat_name = " B.accid," + stat_name;
                        stat_name2 = " N.accid," + stat_name2;
                        total_arg0 += " IFNULL(KWS.accid,Evt.accid) AS accid, ";
                        on_item = " AND KWS.accid = Evt.accid " + on_item;
                    }

                    D_need = " bid, ";
                    A_need = " D.bid AS bid, ";
                    B_need = " des1, des2, uid, qs,   ";
                    datatemplate = " {0}, MAX(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2,  AVG(qs) AS avgqs,AVG(A.bid) AS avgbid,";
                    data1template = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, ";
                    total_template = " uid, IFNULL(KWS.des1,Evt.des1)  AS des1, IFNULL(KWS.des2,Evt.des2)  AS des2, IFNULL(avgqs,0) AS avgqs, IFNULL(avgbid,0) AS avgbid, {0} ";
                    break;
                // AD3 groups by src1, src2 and src3 and also carries matchtype from both the cost
                // and ad tables.
                case ReportOption.STAT_LEVEL.AD3:
                    stat_level = 5;
                    stat_name = stat_name2 = "  src1, src2 , src3 ";
                    total_arg0 += "  IFNULL(KWS.src1,Evt.src1)  AS src1, IFNULL(KWS.src2,Evt.src2)  AS src2, IFNULL(KWS.src3,Evt.src3)  AS src3, ";
                    on_item = "  AND KWS.src1 = Evt.src1   AND KWS.src2 = Evt.src2 AND KWS.src3 = Evt.src3 ";

                    if (!string.IsNullOrEmpty(accidlist))
                    {
                        stat_name = " B.accid," + stat_name;
                        stat_name2 = " N.accid," + stat_name2;
                        total_arg0 += " IFNULL(KWS.accid,Evt.accid) AS accid, ";
                        on_item = " AND KWS.accid = Evt.accid " + on_item;
                    }

                    D_need = " bid, matchtype, ";
                    A_need = " D.bid AS bid, matchtype, ";
                    B_need = " des1, des2, des3, uid, qs, matchtype, seid, tag, ";
                    datatemplate = " {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MIN(IFNULL(A.matchtype,B.matchtype)) AS matchtype,\r\n                    MIN(seid) AS seid, MIN(tag) AS tag, AVG(qs) AS avgqs, AVG(A.bid) AS avgbid, ";
                    data1template = "  {0}, MIN(srcid) AS srcid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3,MIN(matchtype) AS matchtype, MIN(seid) AS seid, MIN(tag) AS tag, ";
                    total_template = " uid, IFNULL(KWS.des1,Evt.des1)  AS des1, IFNULL(KWS.des2,Evt.des2)  AS des2, IFNULL(KWS.des3,Evt.des3)  AS des3, \r\n                     IFNULL(avgqs,0) AS avgqs,  IFNULL(KWS.matchtype,Evt.matchtype) AS matchtype, IFNULL(KWS.seid,Evt.seid) AS seid, IFNULL(KWS.tag,Evt.tag) AS tag,  \r\n                     IFNULL(avgbid,0) AS avgbid, IFNULL(srcid,0) AS srcid , {0} ";

                    // Status, pause and URL columns are added only for daily reports.
                    if (datepart == "day")
                    {
                        B_need += " pause, status, url, trackingurl, ";
                        datatemplate += " MIN(pause) AS pause, MIN(status) AS status, MIN(url) AS kwurl, MIN(trackingurl) AS kwtrackingurl,";
                        total_template += " IFNULL(pause,0) AS pause, IFNULL(status,0) AS status, kwurl, kwtrackingurl, ";
                    }
                    break;
                // The UID level always groups and joins by accid, whatever accidlist holds.
                case ReportOption.STAT_LEVEL.UID:
                    stat_level = 6;
                    stat_name = stat_name2 = "  src1, src2,  src3,uid ";
                    stat_name = " B.accid," + stat_name;
                    stat_name2 = " N.accid," + stat_name2;
                    total_arg0 += " IFNULL(KWS.uid, Evt.uid)  AS uid, IFNULL(KWS.accid,Evt.accid) AS accid,  IFNULL(KWS.src1,Evt.src1)  AS src1, IFNULL(KWS.src2,Evt.src2)  AS src2, \r\n                                        IFNULL(KWS.src3,Evt.src3)  AS src3, ";
                    on_item = " AND KWS.accid = Evt.accid  AND KWS.src3 = Evt.src3 AND KWS.uid = Evt.uid ";

                    //需要的列名
                    B_need = " des1, des2, des3, uid, qs, matchtype,  ";
                    datatemplate = " {0},MAX(des1) AS des1,MAX(des2) AS des2,MAX(des3) AS des3,MIN(matchtype) AS matchtype,AVG(qs) AS avgqs, ";
                    data1template = "{0},MIN(srcid) AS srcid,MAX(des1) AS des1,MAX(des2) AS des2,MAX(des3) AS des3,MIN(matchtype) AS matchtype,";
                    total_template = " {0} IFNULL(KWS.des1,Evt.des1)  AS des1, IFNULL(KWS.des2,Evt.des2)  AS des2, IFNULL(KWS.des3,Evt.des3)  AS des3, \r\n                    IFNULL(avgqs,0) AS avgqs, IFNULL(KWS.matchtype,Evt.matchtype) AS matchtype,   IFNULL(srcid,0) AS srcid , ";

                    // When the option's set level is also UID, the report collapses to uid alone:
                    // all other keys and descriptive columns are dropped.
                    if (opt.reportOptSetStatLevel == CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UID)
                    {
                        stat_name = stat_name2 = "  uid ";
                        on_item = "   AND KWS.uid = Evt.uid";
                        total_arg0 = " IFNULL(KWS.uid, Evt.uid)  AS uid, ";
                        B_need = " uid, ";
                        datatemplate = data1template = " {0}, ";
                        total_template = "{0}";
                    }
                    break;
                // ACCID groups only by account, averaging qs and bid.
                case ReportOption.STAT_LEVEL.ACCID:
                    stat_name = " B.accid ";;
                    stat_name2 = "N.accid ";
                    stat_level = 7;
                    D_need = " bid, ";
                    A_need = " D.bid AS bid, ";
                    B_need = " qs, matchtype, ";
                    datatemplate = "  {0} , AVG(qs) AS avgqs,AVG(A.bid) AS avgbid,";
                    data1template = "{0}, ";
                    total_arg0 += " IFNULL(KWS.accid,Evt.accid) AS accid, ";
                    total_template = "  IFNULL(avgqs,0) AS avgqs, IFNULL(avgbid,0) AS avgbid,  {0}  ";
                    on_item = " AND KWS.accid = Evt.accid ";
                    break;
            }
            // An unmatched stat level leaves the templates empty, so these three fragments come
            // out empty too.
            data_need = string.Format(datatemplate, stat_name);
            data1_need = string.Format(data1template, stat_name2);
            total_need = string.Format(total_template, total_arg0);
            if (datepart != null)
            {
                switch (datepart)
                {
                    case "day":
                        datepart_item = " dateline AS startdiff, dateline AS enddiff ";
                        group_by = string.Format(" GROUP BY dateline,{0} ", stat_name);
                        datepart_item1 = " evtdatetime AS startdiff, evtdatetime AS enddiff ";
                        group_by1 = string.Format(" GROUP BY evtdatetime,{0} ", stat_name2);
                        break;
                    case "week":
                        // startdiff is the later of the start date and the Monday of the earliest
                        // row's week (WEEKDAY gives 0 for Monday). enddiff moves the latest row
                        // forward to its Sunday, capped at the end date: a Wednesday has %w = 3,
                        // so SUBDATE by 3-7 adds 4 days; a Sunday (%w = 0) is kept as it is.
                        datepart_item = string.Format("(CASE WHEN {0} >  SUBDATE(MIN(dateline),WEEKDAY(MIN(dateline))) THEN {0} ELSE SUBDATE(MIN(dateline),WEEKDAY(MIN(dateline))) END) AS startdiff,\r\n                                                                                    (CASE WHEN DATE_FORMAT(MAX(dateline),'%w')>0 THEN  \r\n                                                                                      CASE WHEN SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7)>{1} THEN {1} ELSE SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7) END \r\n                                                                                        ELSE MAX(dateline) END) AS enddiff", Utility.SqlFormat(startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(endDate.ToString("yyyy-MM-dd")));
                        // '%x-%v' keys weeks by year and Monday-based week number, matching the
                        // Monday start used for startdiff.
                        group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", stat_name);

                        datepart_item1 = string.Format("(CASE WHEN {0} >  SUBDATE(MIN(evtdatetime),WEEKDAY(MIN(evtdatetime))) THEN {0} ELSE SUBDATE(MIN(evtdatetime),WEEKDAY(MIN(evtdatetime))) END) AS startdiff,\r\n                                                                                    (CASE WHEN DATE_FORMAT(MAX(evtdatetime),'%w')>0 THEN  \r\n                                                                                      CASE WHEN SUBDATE(MAX(evtdatetime),DATE_FORMAT(MAX(evtdatetime),'%w')-7)>{1} THEN {1} ELSE SUBDATE(MAX(evtdatetime),DATE_FORMAT(MAX(evtdatetime),'%w')-7) END \r\n                                                                                        ELSE MAX(evtdatetime) END) AS enddiff", Utility.SqlFormat(startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(endDate.ToString("yyyy-MM-dd")));
                        group_by1 = string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%x-%v'),{0} ", stat_name2);
                        break;
                    case "month":
                        // For months, startdiff and enddiff are the requested start and end dates
                        // rather than values computed from the rows, so every group in the result
                        // carries the same pair.
                        datepart_item1 = datepart_item = string.Format("{0} AS startdiff,{1} AS enddiff", Utility.SqlFormat(startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(endDate.ToString("yyyy-MM-dd")));

                        group_by = " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                        if (!string.IsNullOrEmpty(stat_name)) group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", stat_name);

                        group_by1 = " GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m') ";
                        if (!string.IsNullOrEmpty(stat_name2)) group_by1 = string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m'),{0} ", stat_name2);
                        break;
                    case "sum":
                        // "sum" folds the whole range into one group per key, labelled with the
                        // requested start and end dates.
                        datepart_item1 = datepart_item = string.Format(" {0} AS startdiff, {1}  AS enddiff ", Utility.SqlFormat(startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(endDate.ToString("yyyy-MM-dd")));
                        group_by = string.Format(" GROUP BY  {0} ", stat_name);
                        group_by1 = string.Format(" GROUP BY  {0} ", stat_name2);
                        break;
                    default:
                        break;
                }
            }

            // An empty accidlist adds no account condition to a_where, b_where or c_where.
            string accstr = (!string.IsNullOrEmpty(accidlist)) ? ("  AND accid IN (" + accidlist + ") ") : string.Empty;

            // The dates are formatted as yyyy-MM-dd and compared inclusively at both ends.
            a_where = string.Format("WHERE cid={0} {3} AND dateline>='{1}' AND dateline<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), accstr);
            b_where = string.Format("WHERE cid={0} {1}", cid, accstr);
            c_where = string.Format("WHERE cid={0} {3} AND logtime>='{1}' AND logtime<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), accstr);
            m_where = string.Format("WHERE cid={0}  AND evtdatetime>='{1}' AND evtdatetime<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"));

            // Evt_where uses bare column names (accid, src1, …) while KWS_where qualifies some
            // with B.
            KWS_where = string.Format("WHERE B.cid={0} ", cid);
            Evt_where = string.Format("WHERE N.cid={0} ", cid);

            // The IDEA level applies every filter list that is non-empty, including des4 and des5.
            if (stat_level == 0)
            {
                if (!string.IsNullOrEmpty(accidlist))
                {
                    KWS_where = KWS_where + "  AND B.accid IN (" + accidlist + ")";
                    Evt_where = Evt_where + "  AND accid IN (" + accidlist + ")";
                }
                if (!string.IsNullOrEmpty(planlist))
                {
                    KWS_where = KWS_where + "  AND src1 in (" + planlist + ")";
                    Evt_where = Evt_where + "  AND src1 in (" + planlist + ")";
                }
                if (!string.IsNullOrEmpty(grouplist))
                {
                    KWS_where = KWS_where + " AND src2 IN (" + grouplist + " ) ";
                    Evt_where = Evt_where + " AND src2 IN (" + grouplist + " ) ";
                }
                if (!string.IsNullOrEmpty(idealist))
                {
                    KWS_where = KWS_where + " AND src3 IN (" + idealist + ") ";
                    Evt_where = Evt_where + " AND src3 IN (" + idealist + " ) ";
                }
                if (!string.IsNullOrEmpty(des4list))
                {
                    KWS_where = KWS_where + " AND des4 IN (" + des4list + " ) ";
                    Evt_where = Evt_where + " AND des4 IN (" + des4list + " ) ";
                }
                if (!string.IsNullOrEmpty(des5list))
                {
                    KWS_where = KWS_where + " AND des5 IN (" + des5list + " ) ";
                    Evt_where = Evt_where + " AND des5 IN (" + des5list + " ) ";
                }
            }
            else if (stat_level > 0 && stat_level < 7)
            {
                if (!string.IsNullOrEmpty(accidlist))
                {
                    KWS_where = KWS_where + "  AND B.accid IN (" + accidlist + ")";
                    Evt_where = Evt_where + "  AND accid IN (" + accidlist + ")";
                }
                if (stat_level > 2)
                {

                    if (!string.IsNullOrEmpty(planlist))
                    {
                        KWS_where = KWS_where + "  AND src1 IN (" + planlist + ")";
                        Evt_where = Evt_where + "  AND src1 IN (" + planlist + ")";
                    }
                    if (stat_level >= 4)
                    {
                        if (!string.IsNullOrEmpty(grouplist))
                        {
                            KWS_where = KWS_where + " AND src2 IN (" + grouplist + " ) ";
                            Evt_where = Evt_where + " AND src2 IN (" + grouplist + " ) ";
                        }
                        if (stat_level >= 5)
                        {
                            if (!string.IsNullOrEmpty(kwslist))
                            {
                                KWS_where = KWS_where + " AND src3 IN (" + kwslist + " ) ";
                                Evt_where = Evt_where + " AND src3 IN (" + kwslist + " ) ";
                            }
                            if (stat_level == 6)
                            {
                                if (!string.IsNullOrEmpty(uidlist))
                                {
                                    KWS_where = KWS_where + " AND uid IN (" + uidlist + " ) ";
                                    Evt_where = Evt_where + " AND uid IN (" + uidlist + " ) ";
                                }
                            }
                            // matchType filters only when it is positive and only at levels 5 and
                            // 6.
                            if (opt.matchType > 0)
                            {
                                KWS_where += " AND B.matchtype = " + opt.matchType;
                                Evt_where += " AND matchtype = " + opt.matchType;
                            }
                        }
                    }

                }
            }
            else if (stat_level == 7)
            {
                if (!string.IsNullOrEmpty(accidlist))
                {
                    KWS_where = KWS_where + "  AND B.accid IN (" + accidlist + ")";
                    Evt_where = Evt_where + "  AND accid IN (" + accidlist + ")";
                }
            }
        }
    }
}
