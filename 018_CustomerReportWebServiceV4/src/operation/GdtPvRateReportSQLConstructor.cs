/*
 * Builds the MySQL text of a traffic report query from a ReportOption and a month range. The
 * constructor stores the customer id and date range and resolves the traffic table and three ad
 * tables. build() calls prepare(), which turns the options into SQL fragments kept in fields, and
 * then splices those fragments into one template. The query sums traffic from an inner select on
 * the traffic table and joins it to the ad table on src3. It then filters the joined rows by
 * object, groups them by a time bucket plus the columns of the chosen report level and orders them
 * by dateline.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 计费引擎流量报表查询语句生成类
    /// </summary>
    public class GdtPvRateReportSQLConstructor
    {
        
        #region 全局变量

        private String group_by;
        private String a_where;
        private string d_where;
        private String kws_where;
        private String data_need;
        private String datatemplate;
        private string a_need = string.Empty;
        private int cid = -1;
        private int device = -1;
        DateTime startDate = DateTime.Now, endDate = DateTime.Now;
        public string accidlist = "";
        String idealist;
        String planlist;
        String grouplist;
        String des4list;
        String des5list;
        /// <summary>
        /// Name of the traffic table spliced into the inner select, taken from the month range.
        /// </summary>
        public string pvRateName = string.Empty;
        public string adName = string.Empty;


        private ReportOption opt = null;
        public int isindate = 1;
        string kwlist = string.Empty;

        string ad1 = "";
        string ad2 = "";

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="this_opt">参数</param>
        /// <param name="mdpt">月份区间详情</param>
        /// <param name="_revNum">收益列数</param>
        public GdtPvRateReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt, int _revNum)
        {
            opt = this_opt;
            cid = mdpt.cid;
            pvRateName = mdpt.pvRateName;
            // The ad table joined as B; ad1 and ad2 are read only by the planseid and unitseid
            // subselects.
            adName =CidConfigHelper.GetTableName("AD_BASE.GdtAD3", cid);
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
            ad1 = CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid);
            ad2 = CidConfigHelper.GetTableName("AD_BASE.GdtAD2", cid);
        }

        /// <summary>
        /// 构建流量报表查询SQL语句
        /// </summary>
        /// <returns></returns>
        public string build()
        {
            //设定参数
            prepare();

            // Placeholders: {0} takes the level columns and descriptions from data_need, {1} the
            // inner select's WHERE, {2} the WHERE on joined rows, {3} the GROUP BY and {4} the
            // extra AD3 zero columns. data_need and avgs3 carry their own separating commas.
            string sql_template = " ";
            string avgs3 = string.Empty;
            // Only AD3 queries carry these zero-valued quality-score columns, which the reader
            // then turns into avgqs and avgmqs of 0.
            if (opt.reportStatLevel == CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD3)
            {
                avgs3 = ", 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid";
            }

            // The URL columns are empty constants, and pagenum is summed here and divided by entry
            // visits only when the rows are read. avgduration is weighted by entry visits in SQL,
            // so 10 over 2 visits and 20 over 8 visits give (20 + 160) / 10 = 18.
            sql_template += @" SELECT {0} MIN(dateline) AS dateline {4}, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status,'' AS kwurl, '' AS murl,'' AS mtrackingurl,
                    '' AS kwtrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,
                    SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum, SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration FROM ( SELECT cid, accid,src1,src2,src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,device,dateline FROM ";

            sql_template += pvRateName;
            sql_template += " {1} ) A  JOIN ";
            sql_template += adName;
            sql_template += " B ON A.src3 = B.src3 ";

            sql_template += "  {2} {3}  ";
            
            String sql = string.Format(sql_template, data_need, a_where, kws_where, group_by, avgs3);
            sql += "ORDER BY dateline";

            return sql;
        }
        #region private


        /// <summary>
        /// 为语句做准备
        /// </summary>
        private void prepare()
        {

            // device decides both the inner WHERE test and whether device becomes a grouping
            // column.
            device = opt.device;

            // Account ids become a comma list for an IN clause; whether this list is empty also
            // decides whether the idea level groups by accid.
            if (opt.accidList != null)
            {
                CommonMethod method = new CommonMethod();
                List<string> accIdList = opt.accidList.ConvertAll(new Converter<int, string>(method.IntToString));
                accidlist = String.Join(", ", accIdList.ToArray());
            }

            // Each filter value goes through Utility.SqlFormat, and the values are joined with
            // commas into a list that is placed straight into an IN clause. A null list leaves the
            // field unset, and an empty list joins to an empty string; in both cases no filter is
            // added.
            if (opt.ideaFilterList != null)
            {
                String[] listarr = opt.ideaFilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                idealist = String.Join(",", listarr);
            }
            if (opt.des4FilterList != null)
            {
                String[] listarr = opt.des4FilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                des4list = String.Join(",", listarr);
            }
            if (opt.des5FilterList != null)
            {
                String[] listarr = opt.des5FilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                des5list = String.Join(",", listarr);
            }
            if (opt.src1FilterList != null)
            {
                String[] listarr = opt.src1FilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                planlist = String.Join(",", listarr);
            }
            if (opt.src2FilterList != null)
            {
                String[] listarr = opt.src2FilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                grouplist = String.Join(",", listarr);
            }

            if (opt.src3FilterList != null)
            {
                String[] listarr = opt.src3FilterList.ToArray();
                for (int i = 0; i < listarr.Length; i++)
                {
                    listarr[i] = Utility.SqlFormat(listarr[i]);
                }
                kwlist = String.Join(",", listarr);
            }

            isindate = opt.revDateMode;

            string group_by_template = string.Empty;
            string field_list = string.Empty;
            int recent_column_index = -1;

            //确定统计时间级别
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    group_by_template = "day";
                    break;
                case ReportOption.TIME_LEVEL.WEEK:
                    group_by_template = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    group_by_template = "week";
                    break;
                case ReportOption.TIME_LEVEL.MONTH:
                    group_by_template = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    group_by_template = "sum";
                    break;
            }


            //确定统计对象级别
            switch (opt.reportStatLevel)
            {
                // The idea level groups on the traffic table's own src columns, adds A.accid only
                // when accounts were requested, and fills des4, des5 and the idea URL columns with
                // empty constants.
                case ReportOption.STAT_LEVEL.IDEA:
                    /* 关键词级别,数据按照ACCID，LEVEL、PLANID、GRPOUPID、AD3ID、SEID聚合。ad统计 */
                    field_list = " A.src1, A.src2, A.src3 ";

                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        field_list = " A.accid, " + field_list;
                    }

                    // The column index serves only as a level marker for the filters at the end: 0
                    // here, 5 at AD3, 7 at account, media and channel, and -1 for AD1 and AD2.
                    recent_column_index = 0;

                    a_where = String.Empty;
                    // The template ends with a comma because the main template puts MIN(dateline)
                    // right after {0}.
                    datatemplate = "{0}, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, '' AS des4, '' AS des5,'' AS ideaurl,'' AS mideaurl,'' AS mideatrackingurl,'' AS ideatrackingurl, MIN(seid) AS seid, seid AS ad3seid, ";

                    // When the planseid or unitseid column is requested, a correlated subselect
                    // takes one seid from the plan or unit ad table for the row's src1 or src2.
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2 + " WHERE src2 = B.src2 LIMIT 1) AS ad2seid, ";
                    }

                    break;

                case ReportOption.STAT_LEVEL.AD1:
                    //计划级别,数据按照ACCID，LEVEL、PLANID聚合,ad统计表

                    if (device == 2)
                    {
                        field_list = " B.accid,  B.src1 ";
                    }
                    else
                    {
                        field_list = " B.accid,  B.src1, device ";
                    }
                    

                    datatemplate = "{0},MIN(des1) AS des1, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }

                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    //组级别,数据按照ACCID，LEVEL、PLANID、GRPOUPID聚合,ad统计表
                    if (device == 2)
                    {
                        field_list = " B.accid,  B.src1, B.src2 ";
                    }
                    else
                    {
                        field_list = " B.accid,  B.src1, B.src2 , device ";
                    }
                    

                    datatemplate = "{0},MIN(des1) AS des1, MIN(des2) AS des2, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2 + " WHERE src2 = B.src2 LIMIT 1) AS ad2seid, ";
                    }

                    break;
                case ReportOption.STAT_LEVEL.AD3:
                    //ad3级别,数据按照ACCID，LEVEL、PLANID、GRPOUPID、KWID聚合,ad统计表
                    recent_column_index = 5;
                    if (device == 2)
                    {
                        field_list = " B.accid,  B.src1, B.src2 , B.src3 ";
                    }
                    else
                    {
                        field_list = " B.accid,  B.src1, B.src2 , B.src3, device ";
                    }
                    

                    // AD3 also returns uid and a constant matchtype of 0.
                    datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, 0 AS matchtype, seid AS ad3seid, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2 + " WHERE src2 = B.src2 LIMIT 1) AS ad2seid, ";
                    }

                    break;
                // Account, media and channel levels share one grouping, by account (and by device
                // unless device is 2).
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    //账户级别：数据按照PLANID、accid聚合,kw统计表
                    if (device == 2)
                    {
                        field_list = "A.accid ";
                    }
                    else
                    {
                        field_list = "A.accid,A.device ";
                    }
                    recent_column_index = 7;
                    datatemplate = "{0}, ";
                    break;

            }
            //合成sql片段
            data_need = String.Format(datatemplate, field_list);


            //拼GROUP BY , 主键列必须使用group by , 否则查询速度极慢
            if (group_by_template != null)
            {
                switch (group_by_template)
                {
                    case "day":
                        // Day groups on the raw dateline. Week uses MySQL's '%x-%v' year-and-week
                        // label, so the days of one Monday-started week share a bucket, and month
                        // uses '%Y-%m'. Sum has no time bucket and merges the whole range for each
                        // object.
                        group_by = !string.IsNullOrEmpty(field_list) ? " GROUP BY dateline, " + field_list : " GROUP BY dateline ";
                        break;
                    case "week":
                        group_by = String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", field_list);
                        break;
                    case "month":
                        group_by = !string.IsNullOrEmpty(field_list) ?
                            String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", field_list)
                            : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                        break;
                    case "sum":
                        group_by = String.Format(" GROUP BY  {0} ", field_list);
                        break;
                    default:
                        break;
                }
            }

            // Devices 2 and 3 both read device 0 and 1 rows; any other value reads only that
            // device, so 1 gives ' device=1 '.
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }

            // The inner WHERE keeps one customer, the requested accounts, the date range compared
            // by day with both ends included, levels 0 and 1 and the device test, so these rows
            // are cut before the join.
            String accAnd = !string.IsNullOrEmpty(accidlist) ? "  AND accid IN (" + accidlist + ") " : string.Empty;
            //where field where 语句过滤
            a_where = String.Format(
                " WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND level > -1 AND level < 2 AND {3}"
                , cid
                , startDate.ToString("yyyy-MM-dd")
                , endDate.ToString("yyyy-MM-dd")
                , d_where
                , accAnd
                );

            // Object filters act on the joined rows through A; the clause starts with the customer
            // id so each filter can be added with AND.
            kws_where = String.Format(" WHERE A.cid={0} ", cid);

            

            // The plan filter applies at every level and the unit filter at every level but the
            // plan level, as in the cost SQL. The src3 filter applies only at AD3, which is the
            // level that sets the column index to 5.
            if (!String.IsNullOrEmpty(planlist))
            {
                kws_where += " AND A.src1 IN (" + planlist + ")";
            }
            if (opt.reportStatLevel != ReportOption.STAT_LEVEL.AD1)
            {
                if (!String.IsNullOrEmpty(grouplist))
                {
                    kws_where += " AND A.src2 IN (" + grouplist + " ) ";
                }
            }

            if (recent_column_index == 5)
            {
                if (!string.IsNullOrEmpty(kwlist))
                {
                    kws_where += " AND A.src3 IN (" + kwlist+" ) ";
                }

            }

            // At the idea level (column index 0) the idea filter applies to src3, as in the
            // revenue SQL. The creative table has no des4 or des5 to filter on.
            if (recent_column_index == 0)
            {
                if (!string.IsNullOrEmpty(idealist))
                {
                    kws_where += " AND A.src3 IN (" + idealist + " ) ";
                }
            }

        }

        #endregion
    }

}
