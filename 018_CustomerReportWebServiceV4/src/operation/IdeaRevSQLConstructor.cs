/*
 * Builds the MySQL statement for an idea cost-and-revenue report. For each cid, accid, ideaid and
 * des5 it sums impressions, clicks, cost, orev and the configured rev columns over the report's
 * date range, grouped by day, week, month or the whole range. The constructor only stores the
 * options; build must be called to get the text. build first runs prepare, which fills the public
 * fields accidlist, datepart_item and group_by, and then places them into the template.
 */
using System.Collections.Generic;
using MySQLPackage;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    public class IdeaRevSQLConstructor
    {
        private int cid = -1;		        //账户ID
        private int device = -1;

        public string accidlist = null;
        public string datepart_item = null;
        public string group_by = null;
        private CustomerReportWebServiceV4.entity.ReportOption opt = null;

        public IdeaRevSQLConstructor(CustomerReportWebServiceV4.entity.ReportOption the_opt, int the_cid)
        {
            opt = the_opt;
            cid = the_cid;
            device = the_opt.device;
        }

        public string build()
        {
            prepare();
            string sql = "";


            RevConfig revConfig = RevConfig.getRevConfig(cid);

            // The number of rev columns comes from the cid's RevConfig. With a count of 2, sumitem
            // becomes ",SUM(rev1) AS sumrev1,SUM(rev2) AS sumrev2", which lands right after
            // sumcost. A count of 0 or less leaves it empty.
            int count = revConfig.getRevCount();
            string sumitem = string.Empty;
            for (int i = 1; i <= count; i++)
            {
                sumitem += ",SUM(rev" + i + ") AS sumrev" + i;
            }

            // Placeholders: {0} is cid, {1} the account list, {2} and {3} the start and end dates,
            // {4} the startdiff/enddiff expression, {5} the GROUP BY, {6} the cid's IdeaCostAndRev
            // table and {7} the rev sums. Both date bounds are inclusive.
            sql += " SELECT cid ,accid ,des5 ,ideaid ,SUM(impression) AS sumimpression ,SUM(click) AS sumclick ,SUM(cost) AS sumcost {7} ,SUM(orev) AS sumorev ,{4}";
            sql += " FROM {6}  WHERE  cid={0}  AND accid IN ({1}) AND dateline>='{2}' AND dateline<='{3}' {5} ";
            string sqlAll = null;
            sqlAll = string.Format(sql, cid, accidlist, opt.startDate.ToString("yyyy-MM-dd"), opt.endDate.ToString("yyyy-MM-dd"), datepart_item, group_by, CidConfigHelper.GetTableName("AD_BASE.IdeaCostAndRev", cid), sumitem);
            return sqlAll;
        }

        /// <summary>
        /// 准备数据
        /// </summary>
        private void prepare()
        {
            // An accidList of [12, 34] becomes "12, 34". When the list is empty, accidlist is not
            // reassigned and keeps its earlier value, which is null on a new instance.
            if (opt.accidList.Count != 0)
            {
                CommonMethod cm = new CommonMethod();
                List<string> tempAccidList = opt.accidList.ConvertAll(cm.IntToString);
                accidlist = string.Join(", ", tempAccidList.ToArray());
            }
            string nextrangepart = null;
            // WEEK and WEEK2 produce the same SQL. Any other level leaves nextrangepart null, so
            // datepart_item and group_by keep their earlier values.
            switch (opt.reportTimeLevel)
            {
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.DAY: nextrangepart = "day"; break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.WEEK: nextrangepart = "week"; break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.WEEK2: nextrangepart = "week"; break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.MONTH: nextrangepart = "month"; break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.SUM: nextrangepart = "sum"; break;
            }
            if (nextrangepart != null)
            {
                switch (nextrangepart)
                {
                    case "day":
                        // Each day is its own group, so start and end are both that row's date.
                        datepart_item = " dateline AS startdiff, dateline AS enddiff ";
                        group_by = " GROUP BY cid,accid,ideaid,des5,dateline ";
                        break;
                    case "week":
                        // startdiff is the later of the report start and the week start of the
                        // group's first date (the days since Monday, from %w, subtracted). enddiff is clipped to
                        // the report end. For example, if the latest date is a Wednesday (%w=3),
                        // enddiff is that date plus 4 days, unless the report end is earlier.
                        datepart_item = string.Format(@"(CASE WHEN {0} >  SUBDATE(MIN(dateline),(DATE_FORMAT(MIN(dateline),'%w')+6)%7) THEN {0} ELSE SUBDATE(MIN(dateline),(DATE_FORMAT(MIN(dateline),'%w')+6)%7) END) AS startdiff,
                                                                                    (CASE WHEN DATE_FORMAT(MAX(dateline),'%w')>0 THEN  
                                                                                    CASE WHEN SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7)>{1} THEN {1} ELSE SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7) END 
                                                                                    ELSE MAX(dateline) END) AS enddiff", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        // %x-%v groups by year and week with Monday as the first day, which
                        // matches the Monday-based startdiff. The week key itself is not selected;
                        // the period is identified only by the startdiff and enddiff pair.
                        group_by = " GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),cid,accid,ideaid,des5 ";
                        break;
                    // startdiff is the first day of the month of the group's earliest date, moved
                    // forward to the report start if that is later. For an earliest date on the
                    // 17th, DAY gives 17, and adding -17+1 = -16 days lands on the 1st. enddiff is
                    // LAST_DAY of the latest date, or the report end if that is earlier.
                    case "month":
                        //mysql比 teradata更容易处理月的问题
                        datepart_item = string.Format(@"(CASE WHEN {0}> DATE_ADD(MIN(dateline),INTERVAL -DAY(MIN(dateline))+1 DAY) 
                                                                                                        THEN {0}
                                                                                                        ELSE DATE_ADD(MIN(dateline),INTERVAL -DAY(MIN(dateline))+1 DAY)  END) AS startdiff,
                                                                                                        (CASE WHEN {1}<LAST_DAY(MAX(dateline))
                                                                                                        THEN {1}
                                                                                                        ELSE LAST_DAY(MAX(dateline)) END) AS enddiff", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        // %Y-%m puts each calendar month in one group per idea.
                        group_by = " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),cid,accid,ideaid,des5 ";
                        break;
                    case "sum":
                        // There is no date grouping here, so each idea gets a single row for the
                        // whole range, labeled with the report's own start and end dates.
                        datepart_item = string.Format(" {0} AS startdiff, {1}  AS enddiff ", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        group_by = " GROUP BY  cid,accid,ideaid,des5 ";
                        break;
                }
            }
        }
    }
}
