/*
 * Builds the MySQL query that RevFormat reads: revenue rows for one cid and date range, grouped by
 * time period and by account/device/ad level. The constructor fixes the revenue table and dates.
 * build() calls prepare(), which turns the NetReportOption into grouping columns, selected columns
 * and WHERE fragments stored in fields. build() then substitutes these into one template. The
 * inner subquery filters the revenue table, which is LEFT JOINed to the per-cid idea table on
 * src3, then filtered again, grouped and ordered by datetime. Filter values are escaped and
 * quoted, and account ids are inserted as formatted integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CustomerReportWebServiceV4.entity;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.operation
{
    public class NetRevReportSQLConstructor
    {

        // variable 
        private string revName = "";
        /// <summary>
        /// The SQL fragments below are filled by prepare() and substituted by build(): data_need is
        /// {0}, a_where is {1}, total_where is {2} and group_by is {3}.
        /// </summary>
        private string group_by = "";
        private string a_where = "";
        private string d_where = "";
        private string total_where = "";
        private string data_need = "";
        private string datatemplate = "";

        private int cid = -1;
        private int device = -1;

        /// <summary>
        /// Comma-separated account ids, filled from opt.accidList. An empty value drops the accid
        /// condition entirely.
        /// </summary>
        public string accidlist = "";

        private NetReportOption opt = null;

        /// <summary>
        /// Copied from opt.revDateMode. The value 2 makes build() switch from event-date columns
        /// and tables to in-date ones.
        /// </summary>
        public int isindate = 1;
        /// <summary>
        /// Number of revN columns to sum, named rev1..revN in the table and sumrev1..sumrevN in the
        /// result.
        /// </summary>
        public int revNum = 0; //收益字段

        private string src1ListStr = "";
        private string des4ListStr = "";
        private string des5ListStr = "";
        private string src2ListStr = "";
        private string src3ListStr = "";


        /// <summary>
        /// Overwritten by both constructors. The range is formatted as yyyy-MM-dd and used
        /// inclusively in a_where.
        /// </summary>
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;

        /// <summary>
        /// 指定统计周期生成SQL
        /// </summary>
        public NetRevReportSQLConstructor(NetReportOption this_opt, int _revNum, int this_cid)
        {
            opt = this_opt;
            cid = this_cid;
            startDate = this_opt.startDate;
            endDate = this_opt.endDate;
            revNum = _revNum;
            // The revenue table name is derived from the option's start date and the cid. The
            // month-split constructor below instead takes both the table and the dates from the
            // MonthDepart.
            revName = ReportTables.Name(ReportTables.Rev, this_opt.startDate, this_cid);
        }

        /// <summary>
        /// 跨月统计生成SQL
        /// </summary>
        public NetRevReportSQLConstructor(NetReportOption this_opt, MonthDepart mdpt, int _revNum, int this_cid)
        {
            opt = this_opt;
            cid = this_cid;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
            revNum = _revNum;
            revName = mdpt.revName;
        }

        /// <summary>
        /// 组装SQL
        /// </summary>
        /// <returns>SQL语句</returns>
        public string build()
        {
            prepare();

            //构造一般数据SQL
            string sql = @"SELECT {0} " +
                    " MIN(srcid) AS srcid," +
                    " MAX(evtdatetime) AS datetime," +
                    "MAX(A.updatetime) AS updatetime," +
                    " MAX(B.createtime) AS createtime," +
                    "MIN(seid) AS seid";
            string revStr = string.Empty;
            string subRevStr = string.Empty;
            for (int i = 1; i <= revNum; i++)
            {
                // With revNum 2 this yields ",IFNULL(SUM(rev1),0) AS sumrev1,IFNULL(SUM(rev2),0)
                // AS sumrev2" and ",rev1,rev2". The SUM list and the subquery's column list must
                // stay in step.
                revStr += ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
                subRevStr += ",rev" + i;

            }
            // sumorev defaults to -1 rather than 0 when a group has no orev. RevFormat maps that
            // -1 back to 0.
            sql = sql + revStr + ", IFNULL(SUM(orev),-1) AS sumorev ";
            sql += " FROM ";
            sql += "(SELECT " + " cid,accid,device," + " src3,evtdatetime"
                + subRevStr + ", orev, srcid, updatetime FROM ";

            sql += revName + "  {1}) A LEFT JOIN ";
            sql += MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid) + "   B ON A.src3 = B.src3   ";
            sql += "   {2} {3} ";

            sql += "   ORDER BY datetime ";
            // The placeholders are filled in this order: {0} grouping and description columns
            // (ending in a comma), {1} inner WHERE, {2} outer WHERE, {3} GROUP BY.
            string end = string.Format(sql, data_need, a_where, total_where, group_by);
            // The replacement runs on the finished text, so it also rewrites the selected column,
            // the date filter and the GROUP BY expressions, as well as the table name.
            if (isindate == 2)
            {
                end = end.Replace("TEs_EvtDate", "TEs_InDate");
                end = end.Replace("evtdatetime", "indatetime");
            }
            return end;
        }




        private static string QuoteList(IEnumerable<string> values)
        {
            // A null value becomes an empty string. Each value is escaped with
            // MySqlHelper.EscapeString and wrapped in single quotes, so ["a", "b"] becomes
            // 'a','b'.
            return string.Join(",", values.Select(v => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(v ?? string.Empty) + "'").ToArray());
        }

        /// <summary>
        /// build sql step 1
        /// </summary>
        private void prepare()
        {
            device = opt.device;
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> strArr = opt.accidList.ConvertAll<string>(cm.IntToString);
                // Ids are inserted unquoted, for example "12, 34", inside "accid IN (...)".
                accidlist = string.Join(", ", strArr.ToArray());
            }

            #region src1, des4,des5过滤条件build
            // A filter string is only set when the option list is non-null. An empty list gives an
            // empty string, which adds no condition below.
            if (opt.src1FilterList != null)
            {
                src1ListStr = QuoteList(opt.src1FilterList);
            }

            if (opt.src2FilterList != null)
            {
                src2ListStr = QuoteList(opt.src2FilterList);
            }

            if (opt.des4FilterList != null)
            {
                des4ListStr = QuoteList(opt.des4FilterList);
            }
            if (opt.des5FilterList != null)
            {
                des5ListStr = QuoteList(opt.des5FilterList);
            }
            if (opt.src3FilterList != null)
            {
                src3ListStr = QuoteList(opt.src3FilterList);
            }


            #endregion
            isindate = opt.revDateMode;

            string tLevel = null;
            string sLevel = null;
            int level = -1;

            // WEEK and WEEK2 share the same weekly grouping. An unlisted level leaves tLevel null,
            // and no GROUP BY is set.
            switch (opt.reportTimeLevel)
            {
                //按天            
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    tLevel = "day";
                    break;
                //按周
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    tLevel = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    tLevel = "week";
                    break;
                //按月
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    tLevel = "month";
                    break;
                //按总数
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    tLevel = "sum";
                    break;
                default:
                    break;
            }
            // level records depth (3 plan, 4 unit, 5 idea, 7 account/media/channel) for the filter
            // checks at the end. sLevel lists the grouping columns, which omit A.device when
            // device is 2. datatemplate prefixes those columns to the selected descriptive
            // columns.
            switch (opt.reportStatLevel)
            {
                //按计划
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    level = 3;
                    if (device == 2)
                    {//双端展现 ，device指定为2 则不按device分
                        sLevel = " A.accid,B.src1 ";
                    }
                    else
                    {
                        sLevel = " A.accid,A.device,B.src1 ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, ";
                    break;
                //按单元
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    level = 4;
                    if (device == 2)
                    {//双端展现 ，device指定为2 则不按device分
                        sLevel = " A.accid, B.src1, B.src2 ";
                    }
                    else
                    {
                        sLevel = " A.accid,A.device, B.src1, B.src2 ";
                    }
                    datatemplate = "{0},MAX(des1) AS des1, MAX(des2) AS des2, ";
                    break;
                //按创意
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    level = 5;
                    if (device == 2)
                    {//双端展现 ，device指定为2 则不按device分
                        sLevel = " A.accid,B.src1, B.src2, B.src3 ";
                    }
                    else
                    {
                        sLevel = " A.accid,A.device,B.src1, B.src2, B.src3 ";
                    }
                    datatemplate = @" {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype,
                    MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, 
                    MIN(trackingurl) AS ideatrackingurl,";
                    break;
                //按账户
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                //只按媒体
                case NetReportOption.NET_STAT_LEVEL.MEDIA:
                //只按渠道
                case NetReportOption.NET_STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        sLevel = " A.accid ";
                    }
                    else
                    {
                        sLevel = " A.accid,A.device ";
                    }
                    level = 7;
                    datatemplate = "{0}, ";
                    break;
            }

            // If the stat level matched no case, both datatemplate and sLevel are empty, so no
            // grouping columns are selected.
            data_need = string.Format(datatemplate, sLevel);

            if (tLevel != null)
            {
                switch (tLevel)
                {
                    //按天
                    case "day":
                        group_by = " GROUP BY evtdatetime" + (string.IsNullOrEmpty(sLevel) ? " " : ", " + sLevel);
                        break;
                    //按周
                    case "week":
                        // '%x-%v' groups by week number with Monday as first day, paired with its
                        // matching year. The month case uses '%Y-%m'.
                        group_by = (string.IsNullOrEmpty(sLevel)) ? " GROUP BY  DATE_FORMAT(evtdatetime ,'%x-%v') " : (string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%x-%v'),{0} ", sLevel));
                        break;
                    //按月
                    case "month":
                        group_by = (string.IsNullOrEmpty(sLevel)) ? " GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m') " : (string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m'),{0} ", sLevel));
                        break;
                    case "sum":
                        group_by = string.Format(" GROUP BY  {0} ", sLevel);
                        break;

                }
            }

            // Devices 2 and 3 both select rows of device 0 and 1. Any other value is matched
            // exactly.
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }
            string temp = (!string.IsNullOrEmpty(accidlist)) ? " AND accid IN (" + accidlist + ")" : string.Empty;
            // Argument {4}, the optional accid condition, is placed right after cid, ahead of the
            // date and device conditions.
            a_where = string.Format("WHERE cid={0} {4} AND evtdatetime>='{1}' AND evtdatetime<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, temp);
            // Conditions on B filter the joined idea rows after the LEFT JOIN. The src3 filter
            // instead goes into the inner a_where.
            total_where = string.Format("WHERE B.cid={0}", cid);
            if (!string.IsNullOrEmpty(src1ListStr))
            {
                total_where = total_where + " AND src1 IN (" + src1ListStr + ")";
            }
            // Level 7 also passes both checks, so account, media and channel reports apply the
            // src2, src3, des4 and des5 filters as well as src1.
            if (level >= 4)
            {
                if (!string.IsNullOrEmpty(src2ListStr))
                {
                    total_where = total_where + " AND src2 IN (" + src2ListStr + " ) ";
                }
                if (level >= 5)
                {
                    if (!string.IsNullOrEmpty(src3ListStr))
                    {
                        a_where = a_where + " AND src3 IN (" + src3ListStr + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des4ListStr))
                    {
                        total_where = total_where + " AND des4 IN (" + des4ListStr + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des5ListStr))
                    {
                        total_where = total_where + " AND des5 IN (" + des5ListStr + " ) ";
                    }
                }
            }
        }
    }
}
