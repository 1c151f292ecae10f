/*
 * Assembles the MySQL text for the keyword analysis of one cid. The constructor keeps the option
 * and the device. prepare turns the option into SQL fragments stored in the public fields, and
 * build combines those fragments and the per-cid table names into one format template. The query
 * joins events to keyword cost rows per day, groups them by qs or matchtype (and by account when
 * asked), and attaches the day's ad status counts, with missing values turned into 0. build runs
 * prepare itself, so the fragments exist only after build is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySQLPackage;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation {
    public class AnalysisSQLConstructor
    {
        private int cid = -1;
        private int device = -1;
        /// <summary>
        /// The string fields are SQL fragments. They start empty, so a placeholder whose fragment
        /// prepare does not set inserts nothing.
        /// </summary>
        public string accidlist = "";
        public string startdate = "";
        public string enddate = "";
        public string objectstr = "";
        public string totalselect = "";
        public string evtkwsaccidselect = "";
        public string evtkwsaccid = "";
        public string adstatusaccid = "";
        public string AdStatusCountSelect = "";
        public string AdStatusGroupBy = "";
        public string AdStatusOn = "";
        public string Evt_KWSon = "";
        private AnalysisOption opt = null;

        public AnalysisSQLConstructor(AnalysisOption the_opt, int the_cid)
        {
            opt = the_opt;
            cid = the_cid;
            // device is fixed here from the option and goes into both the event filter and the
            // cost filter.
            device = the_opt.device;
        }
        /// <summary>
        /// Acc综合分析sql构造机制:
        /// 1. 首先明确需要那些表的数据，包括AD3,KWCost,Evt_Date(及cid相应表),AdStatusCount; 
        /// 2. 明确表之间的关联关系；
        /// 3. 明确需要关联的数据；
        /// 4. 链接mysql，添加条件，完成sql；
        /// 5. 待查询出结果数据后，按不同业务需求处理结果数据。
        /// </summary>
        public string build(DateTime startDate,DateTime endDate)
        {
            // The date filters in the text come from opt through prepare, while the startDate and
            // endDate parameters only choose which tables are read. GetKWAnalysisData passes the
            // same dates for both.
            prepare();
            // Every table that holds a month of the date range is read, as one union, so a range
            // spanning several tables reads all of them.
            string TE = "(SELECT * FROM " + string.Join(" UNION ALL SELECT * FROM ", CidConfigHelper.GetTableNames(startDate, endDate, "AD_BASE.TEs_EvtDate", cid)) + ") TE";
            // AD3 and AdStatusCount are single tables per cid, unlike the unioned event and cost
            // tables.
            string AD3 = CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            string KWCost = "(SELECT * FROM " + string.Join(" UNION ALL SELECT * FROM ", CidConfigHelper.GetTableNames(startDate, endDate, "AD_BASE.KWCost", cid)) + ") KWCost";
            string AdStatusCount = CidConfigHelper.GetTableName("AD_BASE.AdStatusCount", cid);
            // Placeholder map: {0} cid, {1} accid list, {2}/{3} dates, {4} qs or matchtype, {5}
            // device, {6} ",KWS.accid" group, {7}/{12} accid select (or empty), {9} AdStatus
            // aggregates, {10} AdStatus group, {11} accid join.
            string AnalysisSql =
                   @" SELECT IFNULL(Evt_KWS.cid,AdStatusCount.cid)AS cid{12},
			                            IFNULL(valid,0) AS valid,
			                            IFNULL(invalid,0) AS invalid,
			                            IFNULL(Evt_KWS.dateline,AdStatusCount.dateline) AS dateline,
			                            IFNULL(match1,0) AS match1,
			                            IFNULL(match2,0) AS match2,
			                            IFNULL(match3,0) AS match3,
			                            IFNULL(quality1,0) AS quality1,
			                            IFNULL(quality2,0) AS quality2,
			                            IFNULL(quality3,0) AS quality3,
			                            IFNULL({4},0) AS {4},
			                            IFNULL(sumorevkw,0) AS sumorevkw,
			                            IFNULL(sumclickkw,0) AS sumclickkw,
			                            IFNULL(sumcostkw,0) AS sumcostkw,
			                            IFNULL(sumimpressionkw,0) AS sumimpressionkw,
			                            IFNULL(sumorev,0) AS sumorev,
			                            IFNULL(sumclick,0) AS sumclick,
			                            IFNULL(sumcost,0) AS sumcost,
			                            IFNULL(sumimpression,0) as sumimpression
		                             FROM
			                            (
				                            SELECT KWS.cid AS cid{7}, KWS.dateline AS dateline,
							                            {4},
                                                        SUM(CASE  WHEN orev>0 THEN 1 ELSE 0 END ) AS sumorevkw,
							                            SUM(CASE  WHEN cost>0 THEN 1 ELSE 0 END) AS sumcostkw,
							                            SUM(CASE  WHEN click>0 THEN 1 ELSE 0 END) AS sumclickkw,
							                            SUM(CASE  WHEN impression>0 THEN 1 ELSE 0 END ) AS sumimpressionkw,
                                                        SUM(CASE  WHEN orev>0 THEN orev ELSE 0 END ) AS sumorev,
							                            SUM(CASE  WHEN cost>0 THEN cost ELSE 0 END) AS sumcost,
							                            SUM(CASE  WHEN click>0 THEN click ELSE 0 END) AS sumclick,
							                            SUM(CASE  WHEN impression>0 THEN impression ELSE 0 END ) AS sumimpression  
					                            FROM
					                            ( 
						                            SELECT accid,Evt.cid,evtdatetime,orev,Evt.src3
						                            FROM
						                            (
							                           (SELECT cid,src3,orev,evtdatetime FROM " + TE + @"   WHERE cid={0} AND device={5} AND evtdatetime>='{2}' AND evtdatetime<='{3}') Evt LEFT JOIN " + AD3 + @" ON Evt.src3 = AD3.src3 ) WHERE AD3.cid={0}  AND AD3.accid IN({1}))ADEvt RIGHT JOIN ( SELECT  cid,accid,dateline,{4},cost,click,impression,src3 FROM ";

            // The event part matches the cid's events for the device and date range to AD3 by src3
            // and keeps those of the listed accounts. It is right-joined to the cost rows appended
            // here, matching on src3 and on event time equal to dateline, so each cost row stays
            // even when it has no event. Each group then counts rows with a positive orev, cost,
            // click or impression (the kw columns) and sums those positive values.
            AnalysisSql += KWCost;
            AnalysisSql +=
                 @" WHERE cid={0} AND device={5} AND accid IN ({1})  AND dateline>='{2}' AND dateline<='{3}'
				                            )KWS
				                            ON 
				                            ADEvt.src3= KWS.src3
				                            AND ADEvt.evtdatetime= KWS.dateline
				                            GROUP BY KWS.cid{6},dateline,{4}
				                            )Evt_KWS
				                            LEFT JOIN(
                                                SELECT cid,dateline{9}
					                            FROM ";

            // The status counts are left-joined per dateline, and also per account when grouped.
            // Days with cost rows but no status row get 0 through IFNULL, while status days with
            // no cost row are left out.
            AnalysisSql += AdStatusCount;
                AnalysisSql +=
                @"
					                            WHERE cid={0} AND accid IN ({1}) AND dateline>='{2}' AND dateline<='{3}'
					                            GROUP BY cid,dateline{10}
				                            )AdStatusCount
				                            ON  AdStatusCount.dateline= Evt_KWS.dateline {11}";

            // The arguments follow the placeholder map above ({8} is not used by the template).
            return string.Format(AnalysisSql, cid, accidlist,startdate,enddate,objectstr, device, evtkwsaccid, evtkwsaccidselect,totalselect,AdStatusCountSelect,AdStatusGroupBy,AdStatusOn, totalselect);
        }

        private void prepare()
        {
            // Only a non-empty account list is written. An empty one leaves accidlist empty, so
            // the IN lists in the query are empty.
            if (opt.accidList.Count != 0)
            {
                CommonMethod cs = new CommonMethod();
                List<String> acc_id_list = opt.accidList.ConvertAll<String>(cs.IntToString);
                accidlist = String.Join(", ", acc_id_list.ToArray());
            }
            // Without account grouping, the status subquery sums the counts per cid and day.
            AdStatusCountSelect = @" ,SUM(match1) AS match1,SUM(match2) AS match2,SUM(match3) AS match3,
                                                SUM(quality1) AS quality1,SUM(quality2) AS quality2,SUM(quality3) AS quality3,
                                                SUM(valid) AS valid,SUM(invalid) AS invalid";
            AdStatusGroupBy = " ";
            if (opt.isgroupbyaccid)
            {
                evtkwsaccidselect = " ,KWS.accid AS accid ";
                totalselect = " ,IFNULL(Evt_KWS.accid,AdStatusCount.accid) AS accid ";
                evtkwsaccid = " ,KWS.accid ";
                // With account grouping, the status columns are selected and grouped as stored
                // instead of summed, and the same text serves as both select list and GROUP BY,
                // giving one row per account and distinct count combination. The accid fragments
                // also add accid to the cost grouping and to the final join.
                AdStatusGroupBy = AdStatusCountSelect = " ,accid, match1, match2, match3,quality1, quality2, quality3, valid, invalid ";
                AdStatusOn = @"  AND AdStatusCount.accid= Evt_KWS.accid ";
            }
            // The dates use DateTime.ToString without a format, so their text follows the current
            // culture.
            startdate = opt.startDate.ToString();
            enddate = opt.endDate.ToString();
            // QS and any unlisted type select qs, and only MATCHTYPE selects matchtype. objectstr
            // names the column that is selected, grouped on and returned, so fetchResult finds
            // exactly one of qs or matchtype.
            switch (opt.reportStatType)
            {
                case AnalysisOption.STAT_TYPE.QS:
                    objectstr = "qs";
                    Evt_KWSon = " AND ADEvt.qs= KWS.qs ";
                    break;
                case AnalysisOption.STAT_TYPE.MATCHTYPE:
                    objectstr = "matchtype";
                    Evt_KWSon = " AND ADEvt.matchtype= KWS.matchtype ";
                    break;
                default:
                    objectstr = "qs";
                    Evt_KWSon = " AND ADEvt.qs= KWS.qs ";
                    break;
            }

        }
    }
}
