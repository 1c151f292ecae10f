/*
 * Builds one MySQL query that totals search-word report rows by time bucket for a customer. The
 * caller constructs it with a ReportOption, then calls build, which runs prepare first. prepare
 * turns the account list into accidlist and picks the bucket columns (datepart_item) and GROUP BY
 * clause (group_by) for the time level. build adds one revenue sum per configured revenue column
 * and a device filter, then fills the statement template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
namespace CustomerReportWebServiceV4.operation
{
    public class SearchWordSQLConstructor
    {
        /// <summary>
        /// Name of table A in the FROM clause. The first constructor derives it from the start date
        /// and cid; the second takes it from the MonthDepart.
        /// </summary>
        private string searchWordAndRevName = "";
        /// <summary>
        /// A value of 2 means devices 0 and 1 combined; any other value filters on that exact
        /// device.
        /// </summary>
        private int device = -1;
        private int cid = -1;
        /// <summary>
        /// These three public fields are written by prepare and read by build. A field prepare does
        /// not assign keeps its previous value.
        /// </summary>
        public string accidlist = null;
        public string datepart_item = null;
        public string group_by = null;
        private ReportOption opt = null;

        public SearchWordSQLConstructor(ReportOption the_opt, int the_cid)
        {
            this.opt = the_opt;
            this.cid = the_cid;
            this.device = the_opt.device;
            this.searchWordAndRevName = ReportTables.Name(ReportTables.SearchWord, the_opt.startDate, the_cid);
        }

        public SearchWordSQLConstructor(ReportOption the_opt, MonthDepart mdpt, int the_cid)
        {
            this.opt = the_opt;
            this.cid = the_cid;
            this.device = the_opt.device;
            this.searchWordAndRevName = mdpt.SearchWordCostAndRevName;
        }


        /// <summary>
        /// Template placeholders: {0} cid, {1} account list, {2} and {3} quoted start and end
        /// dates, {4} bucket columns, {5} GROUP BY, {6} and {7} tables A and B, {8} revenue sums,
        /// {9} device filter.
        /// </summary>
        public string build()
        {
            prepare();
            string sql = "";
            string device_sql = "";
            // If reading the revenue configuration throws, the error is logged and revCount stays
            // 0, so no sumrev columns are produced.
            int revCount = 0;
            try
            {
                FennoRix.Util.RevConfig revConfig = FennoRix.Util.RevConfig.getRevConfig(cid);
                revCount = revConfig.getRevCount();
            }
            catch (Exception e)
            {

                Global.log.Error("CustomerReportWebService---NewReportManager---GetCostAndRev---Commons获取收益配置抛出异常", e);
            }
            String searchWordSumRevSql = string.Empty;
            String searchWordSumRevNameSql = string.Empty;
            // With revCount 3 this yields ",IFNULL(SUM(rev1),0) AS sumrev1" and the same for rev2
            // and rev3, so each column name matches its index.
            for (int i = 1; i <= revCount; i++)
            {
                searchWordSumRevSql += ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i + "";
            }
            if (device == 2)
            {
                device_sql = "(device=0 or device=1)";
            }
            else
            {
                device_sql = String.Format("device={0} ", device);
            }
            sql += @" SELECT A.cid,A.accid ,A.device,A.ukey,A.src3,MAX(B.createtime) AS createtime ,matchtype,des1  ,des2  ,des3 ,searchword ,SUM(impression) AS sumimpression
                                      ,SUM(click) AS sumclick ,SUM(cost) AS sumcost  ,SUM(orev) AS sumorev {8} ,MIN(dateline) AS datetime,{4} ";
            sql += @" FROM {6} A, {7} B
                                      WHERE  A.src3=B.src3 AND A.cid={0} AND A.accid IN ({1}) AND dateline >= {2} AND dateline <= {3} AND {9} {5} ";
            sql = string.Format(sql,cid,accidlist,Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")),Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")),datepart_item,group_by,searchWordAndRevName,CidConfigHelper.GetTableName("AD_BASE.AD3", cid),searchWordSumRevSql,device_sql);

            // This is appended after string.Format, so it follows group_by, which ends with a
            // space.
            sql += "ORDER BY datetime";
            Global.log.Info("Get Search word sql="+sql);
            return sql;
        }


        private void prepare()
        {
            // With an empty account list, accidlist is left unchanged.
            if (opt.accidList.Count != 0)
            {
                CommonMethod commonMethod = new CommonMethod();
                List<string> schstr = opt.accidList.ConvertAll<string>(new Converter<int, string>(commonMethod.IntToString));
                this.accidlist = string.Join(", ", schstr.ToArray());
            }

            string datepart = null;
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    datepart = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    datepart = "week";
                    break;
                // WEEK2 uses the same weekly buckets as WEEK.
                case ReportOption.TIME_LEVEL.WEEK2:
                    datepart = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    datepart = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    datepart = "sum";
                    break;
                // Other time levels leave datepart null, so datepart_item and group_by are not
                // set.
                default:
                    break;

            }
            if (datepart != null)
            {
                switch (datepart)
                {
                    case "day":
                        datepart_item = " dateline AS startdiff, dateline AS enddiff ";
                        if (device == 2)
                        {
                            // With combined devices, A.device is left out of the grouping, so
                            // device 0 and 1 rows for the same key add into one row.
                            group_by = " GROUP BY A.cid,A.accid,searchword,des1,des2,des3,A.src3,dateline ";
                        }
                        else
                        {
                            group_by = " GROUP BY A.cid,A.accid,A.device,searchword,des1,des2,des3,A.src3,dateline ";
                        }

                        break;

                    case "week":
                        // MySQL %w counts Sunday as 0 and Monday as 1. startdiff moves
                        // MIN(dateline) back by (w+6)%7 days to its Monday, so Wednesday (3) goes
                        // back 2 days. If MIN(dateline) is within 7 days after the report start,
                        // the start date is used instead. enddiff moves MAX(dateline) forward 7-w
                        // days to its Sunday, so Wednesday goes ahead 4 days, clamped to the
                        // report end date.
                        datepart_item = String.Format(@"(CASE WHEN DATE_FORMAT(MIN(dateline),'%w')<>1 THEN 
                                                        CASE WHEN  datediff(MIN(dateline),{0}) <7 THEN {0}
                                                        ELSE SUBDATE(MIN(dateline),(DATE_FORMAT(MIN(dateline),'%w')+6)%7) END
                                                        ELSE MIN(dateline) END) AS startdiff,
                                                        (CASE WHEN DATE_FORMAT(MAX(dateline),'%w')>0 THEN  
                                                        CASE WHEN SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7)>{1} THEN {1} ELSE SUBDATE(MAX(dateline),DATE_FORMAT(MAX(dateline),'%w')-7) END 
                                                        ELSE MAX(dateline) END) AS enddiff", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        if (device == 2)
                        {
                            // The %x-%v format is the year and week number with weeks starting on
                            // Monday, matching the Monday start computed above.
                            group_by = " GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),A.cid,A.accid,searchword,des1,des2,des3,A.src3 ";
                        }
                        else
                        {
                            group_by = " GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),A.cid,A.accid,A.device,searchword,des1,des2,des3,A.src3 ";
                        }

                        break;

                    case "month":
                        // startdiff takes MIN(dateline) back to the 1st of its month (a date on
                        // the 17th moves -17+1 = -16 days) unless the report start is later.
                        // enddiff is LAST_DAY(MAX(dateline)), unless the report end date is
                        // earlier.
                        datepart_item = string.Format(@"(CASE WHEN {0}> DATE_ADD(MIN(dateline),INTERVAL -DAY(MIN(dateline))+1 DAY) 
                                                                                                        THEN {0}
                                                                                                        ELSE DATE_ADD(MIN(dateline),INTERVAL -DAY(MIN(dateline))+1 DAY)  END) AS startdiff,

                                                                                                        (CASE WHEN {1}<LAST_DAY(MAX(dateline))
                                                                                                        THEN {1}
                                                                                                        ELSE LAST_DAY(MAX(dateline)) END) AS enddiff", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        if (device == 2)
                        {
                            group_by = " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),A.cid,A.accid,searchword,des1,des2,des3,A.src3 ";
                        }
                        else
                        {
                            group_by = " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),A.cid,A.accid,A.device,searchword,des1,des2,des3,A.src3 ";
                        }

                        break;
                    case "sum":
                        // One bucket for the whole range, so both bounds are the requested start
                        // and end dates.
                        datepart_item = String.Format(" {0} AS startdiff, {1}  AS enddiff ", Utility.SqlFormat(opt.startDate.ToString("yyyy-MM-dd")), Utility.SqlFormat(opt.endDate.ToString("yyyy-MM-dd")));
                        if (device == 2)
                        {
                            group_by = " GROUP BY  A.cid,A.accid,searchword,des1,des2,des3,A.src3 ";
                        }
                        else
                        {
                            group_by = " GROUP BY  A.cid,A.accid,A.device,searchword,des1,des2,des3,A.src3 ";
                        }


                        break;
                    default:
                        break;
                }
            }
        }
    }
}
