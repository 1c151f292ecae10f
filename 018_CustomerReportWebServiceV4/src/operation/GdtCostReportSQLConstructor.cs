/*
 * Builds the MySQL text of a cost report query for one customer id and date range: a per-month
 * cost table, filtered in a subquery and left-joined to the matching ad table. The constructor
 * resolves table names from the customer's configuration. build() then calls prepare(), which
 * turns the report option into a column list, a WHERE clause for the cost table, an outer WHERE
 * and a GROUP BY, and places them into a fixed SELECT template. Grouping columns follow the
 * report's stat level and time level. Id filter lists from the option are run through SqlFormat
 * and inlined. Column aliases such as sumcost, sumclick, totalCPC and avgposition are the names
 * DspCostFormatManager reads from each row.
 */
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using System.Linq;
using MySQLPackage;
namespace CustomerReportWebServiceV4.operation
{
    public class GdtCostReportSQLConstructor
    {
        string group_by; //group by 聚合条件
        string a_where;  //and 语句
        string d_where;   //device条件
        string avgposition; //平均排名，通用特性
        string kws_where; //uid查询时聚合条件
        /*关键特性模板-优先初始化*/
        string data_need;    //内容获取模板
        string datatemplate; //内容克隆基础模板
        /*mat过滤条件-优先初始化*/
        string idealist;
        string planlist;
        string grouplist;
        string des4list;
        string des5list;
        string kwlist;
        int cid = -1;     //用户编号
        string a_need = string.Empty;     //统计特性
        int device = -1;      //端口特性
        DateTime startDate = DateTime.Now;
        DateTime endDate = DateTime.Now;

        string webTable; //媒体cost表名
        public string accidlist = "";//账户列表
        public string costName = string.Empty;//消费
        public string adName = string.Empty;//url

        private ReportOption opt = null;
        public int isindate = 1;//转化计算调用点击
        string uidlist = string.Empty;//UID 列表
        /// <summary>
        /// Level-one and level-two ad table names for this customer, used in correlated subqueries
        /// for des1 and the seid columns; ad2 is resolved from the same key as adName.
        /// </summary>
        private string ad1 = "";
        private string ad2 = "";
        /// <summary>
        /// 媒体类表，工具查询模板构造器构造器
        /// </summary>
        public GdtCostReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt)
        {
            // The constructor only stores values. Nothing is derived until build() runs prepare().
            this.opt = this_opt;
            this.cid = mdpt.cid;
            this.adName = CidConfigHelper.GetTableName("AD_BASE.GdtAD2", this.cid);
            // Cost table for the month slice held by mdpt. For the AD3 and IDEA levels, build()
            // derives a different table name from it by text replacement.
            this.costName = mdpt.adCostName;

            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;

            this.ad1 = CidConfigHelper.GetTableName("AD_BASE.GdtAD1", this.cid);
            this.ad2 = CidConfigHelper.GetTableName("AD_BASE.GdtAD2", this.cid);
        }

        /// <summary>
        /// url推广构造方法，构造查询sql

        /// 根据获取的数据模板和查询条件构造出查询表达式。
        /// </summary>
        /// <returns></returns>
        public string build()
        {
            //1.根据查询表达式将查询需求解析成template条件

            //2.构造sql
            prepare();

            //模板：数据获取template|数据状态template|错误信息template
            string buildTemplate = " ";

            // Placeholders: {0} grouped and descriptive columns, {1} average position, {2} extra
            // inner columns, {3} WHERE on the cost table, {4} outer WHERE, {5} GROUP BY. {0} and
            // {1} must each end in a comma because MIN(dateline) follows them directly. The rates
            // guard against zero: a cost of 16 over 8 clicks gives a totalCPC of 2, and 0 clicks
            // gives 0.
            buildTemplate += " SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, \r\n" +
                             "            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,\r\n" +
                             "            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC,\r\n" +
                             "            (CASE WHEN IFNULL(SUM(A.impression),0)!=0 THEN SUM(A.cost)*1000/SUM(A.impression) ELSE 0 END) AS cpm, \r\n" +
                             "            SUM(conversion) AS sumconversion, SUM(download) AS sumdownload ";
            // Creative-level reports read the cost table whose name has AD2Cost replaced by
            // AdCost, and join the GdtAD3 table on src3. Their inner query also selects src3 and
            // returns 0 for conversion and download.
            if (this.opt.reportStatLevel == ReportOption.STAT_LEVEL.AD3 || this.opt.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)
            {
                buildTemplate += " FROM  ( SELECT  cid, accid,device,src1,src2,src3,impression, click, cost, cpc, 0 AS position, 0 AS conversion, 0 AS download, dateline, '' AS ukey,updatetime {2} FROM ";
                buildTemplate += this.costName.Replace("AD2Cost", "AdCost");
                buildTemplate += " {3}) A";
                buildTemplate += "    LEFT JOIN ";
                buildTemplate += this.adName.Replace("GdtAD2", "GdtAD3");
                buildTemplate += " B ON A.src3 = B.src3 ";
            }
            else
            {
                // Other levels join the level-two ad table on src2. a_where sits inside the
                // subquery, so the date, device, account and id filters cut cost rows before the
                // join.
                buildTemplate += " FROM  ( SELECT  cid, accid,device,src1,src2,impression, click, cost, cpc, 0 AS position, conversion, download, dateline, '' AS ukey,updatetime {2} FROM ";
                buildTemplate += this.costName;
                buildTemplate += " {3}) A";
                buildTemplate += "    LEFT JOIN ";
                buildTemplate += this.adName;
                buildTemplate += " B ON A.src2 = B.src2 ";
            }
            buildTemplate += "  {4} {5}  ";
            string result = string.Format(buildTemplate, this.data_need, this.avgposition, this.a_need, this.a_where, this.kws_where, this.group_by);
            // Rows come out in ascending order of each group's earliest dateline.
            result += "ORDER BY datetime";

            return result;
        }

        /// <summary>
        /// 根据查询条件出查询template条件
        /// 初始化各阶类的查询模板
        /// </summary>
        /// <returns></returns>
        private void prepare()
        {
            device = this.opt.device;

            if (this.opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                // Account ids are joined with ", " and inlined unquoted. A null list leaves
                // accidlist as it was, and an empty one gives an empty string; either way no
                // account filter is added when it is empty.
                List<string> str = this.opt.accidList.ConvertAll<string>(cm.IntToString);
                this.accidlist = string.Join(", ", str.ToArray());
            }
            if (this.opt.ideaFilterList != null)
            {
                String[] FilterStrs = this.opt.ideaFilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    // Each id filter value is run through SqlFormat and then joined with commas
                    // into an IN list. An empty list gives an empty string, which later adds no
                    // condition.
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }


                this.idealist = string.Join(",", FilterStrs);
            }
            if (this.opt.des4FilterList != null)
            {
                String[] FilterStrs = this.opt.des4FilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }
                this.des4list = string.Join(",", FilterStrs);
            }
            if (this.opt.des5FilterList != null)
            {
                String[] FilterStrs = this.opt.des5FilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }


                this.des5list = string.Join(",", FilterStrs);
            }
            if (this.opt.src1FilterList != null)
            {
                String[] FilterStrs = this.opt.src1FilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }


                this.planlist = string.Join(",", FilterStrs);
            }
            if (this.opt.src2FilterList != null)
            {
                String[] FilterStrs = this.opt.src2FilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }


                this.grouplist = string.Join(",", FilterStrs);
            }
            if (this.opt.src3FilterList != null)
            {
                String[] FilterStrs = this.opt.src3FilterList.ToArray();
                for (int i = 0; i < FilterStrs.Length; i++)
                {
                    FilterStrs[i] = FennoRix.Util.Utility.SqlFormat(FilterStrs[i]);
                }


                this.kwlist = string.Join(",", FilterStrs);
            }
            if (this.opt.uidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> temp = this.opt.uidList.ConvertAll<string>(cm.IntToString);
                this.uidlist = string.Join(",", temp.ToArray());
            }
            //默认值1 转化日期添加点击

            isindate = this.opt.revDateMode;


            string group_period = String.Empty;//初始化过滤条件聚合粒度 ,计算update_time最大值条件，计算过滤条件要求严格聚合
            string group_type = String.Empty;

            int group_level = -1;

            //给聚合粒度加个中间变量，聚合粒度的获取有后续字段影响 先设为空 防止日报中聚合多余字段
            a_need = "";
            //初始化period特性
            switch (this.opt.reportTimeLevel)
            {
                //日统计
                case ReportOption.TIME_LEVEL.DAY:
                    group_period = "day";
                    break;
                //周统计
                case ReportOption.TIME_LEVEL.WEEK:
                    group_period = "week";
                    break;
                //双周统计
                case ReportOption.TIME_LEVEL.WEEK2:
                    // Two-week reports group by single weeks here, the same as WEEK.
                    group_period = "week";
                    break;
                //月统计
                case ReportOption.TIME_LEVEL.MONTH:
                    group_period = "month";
                    break;
                //截至统计
                case ReportOption.TIME_LEVEL.SUM:
                    group_period = "sum";
                    break;
            }

            // Average position weighted by impressions. The subquery supplies 0 AS position, so
            // this gives 0, but the column is still needed because DspCostFormatManager reads
            // avgposition without checking for it.
            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";
            //初始化聚合粒度规则和聚合粒度
            switch (this.opt.reportStatLevel)
            {
                // The stat level must be one of these cases; any other value leaves datatemplate
                // unassigned in this call. group_level is 3 for AD1, 4 for AD2, 5 for AD3 and
                // IDEA, and 7 for ACCID, MEDIA and CHANNEL, and it decides which lower-level
                // filters apply further down.
                case ReportOption.STAT_LEVEL.AD1:
                    group_level = 3;
                    // Device 2 leaves device out of the grouping, so both devices merge into one
                    // row. This matches DspCostFormatManager not reading a device column for that
                    // option.
                    if (device == 2)
                    {
                        group_type = " A.accid,A.src1 ";
                    }
                    else
                    {
                        group_type = " A.accid,A.device, A.src1 ";
                    }

                    //数据列需求模板扩充，参数总列
                    datatemplate = " {0}, (SELECT des1 FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS des1, (SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    group_level = 4;
                    if (device == 2)
                    {
                        group_type = " A.accid,A.src1, A.src2 ";
                    }
                    else
                    {
                        group_type = " A.accid,A.device, A.src1, A.src2 ";
                    }
                    // {0} becomes group_type, so the grouped columns are selected too. des1 and
                    // ad1seid come from the first matching level-one ad row through correlated
                    // subqueries on B.src1.
                    datatemplate = " {0}, (SELECT des1 FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS des1, MAX(des2) AS des2, (SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, seid AS ad2seid, ";
                    break;
                case ReportOption.STAT_LEVEL.AD3:
                case ReportOption.STAT_LEVEL.IDEA:
                    group_level = 5;
                    if (device == 2)
                    {
                        group_type = " A.accid,  A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        group_type = " A.accid,  A.src1, A.src2 , A.src3, A.device ";
                    }
                    // Creative levels also select MIN(uid), which DspCostFormatManager turns into
                    // an optimizer name when that column is present.
                    datatemplate = " {0}, MIN(uid) AS uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, (SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, (SELECT seid FROM " + ad2 + " WHERE src2 = B.src2 LIMIT 1) AS ad2seid, seid AS ad3seid, ";
                    break;
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        group_type = " A.accid ";
                    }
                    else
                    {
                        group_type = " A.accid,A.device ";
                    }
                    group_level = 7;
                    // Account-type levels take no ad attributes and return 0 for the quality and
                    // bid averages.
                    datatemplate = " {0} , 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid,";
                    break;

            }

            //根据聚合粒度规则初始化查询模板，初始化完成

            this.data_need = String.Format(datatemplate, group_type);

            //给group_by赋值
            switch (group_period)
            {
                // Day groups by the raw dateline. Week groups by MySQL's %x-%v year and
                // Monday-based week number, and month by year and month. Sum groups by the group
                // columns only, so the whole range collapses to one row per group, and datetime is
                // its earliest day. Any other time level leaves group_by as it was; on a first
                // call that is null, which String.Format renders as nothing.
                case "day":
                    this.group_by = !string.IsNullOrEmpty(group_type) ? " GROUP BY dateline, " + group_type : " GROUP BY dateline ";
                    break;
                case "week":
                    this.group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", group_type);
                    break;
                case "month":
                    this.group_by = !string.IsNullOrEmpty(group_type) ? string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", group_type) : " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') ";
                    break;
                case "sum":
                    this.group_by = string.Format(" GROUP BY  {0} ", group_type);
                    break;
            }

            // Device 2 or 3 matches devices 0 and 1. Any other value is matched exactly; for
            // example 1 gives device=1.
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }

            //账户筛选条件
            string A_Filter = (!string.IsNullOrEmpty(this.accidlist)) ? "  AND accid IN (" + this.accidlist + ") " : string.Empty;

            // The account filter {4} comes right after cid. Dates are inclusive whole days in
            // yyyy-MM-dd form. The device condition ends the clause, so the id filters below are
            // appended with AND.
            a_where = string.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, A_Filter);
            // Outer WHERE on the joined rows; it checks only the customer id.
            kws_where = string.Format("WHERE A.cid={0} ", cid);

            //添加多过滤条件
            //除key外根据level加下级过滤条件
            // The idea level shares group level 5 with AD3, so it is told by the report level.
            if (this.opt.reportStatLevel == ReportOption.STAT_LEVEL.IDEA)
            {
                // IDEA filters src3 with idealist rather than kwlist, and applies the src1, src2
                // and src3 filters whatever the group_level.
                if (!string.IsNullOrEmpty(planlist))
                {
                    this.a_where += " AND src1 in (" + planlist + ")";
                }
                if (!string.IsNullOrEmpty(grouplist))
                {
                    this.a_where += " AND src2 IN (" + grouplist + " ) ";
                }
                if (!string.IsNullOrEmpty(idealist))
                {
                    this.a_where += " AND src3 IN (" + idealist + ") ";
                }
            }
            else
            {
                // The src1 filter applies at every level. src2 needs a group_level of 4 or more
                // and src3 needs 5 or more, so the account-type levels (7) take all three filters
                // and AD1 takes only src1.
                if (!string.IsNullOrEmpty(planlist))
                {
                    this.a_where += " AND src1 IN (" + planlist + ")";
                }
                if (group_level >= 4)
                {
                    if (!string.IsNullOrEmpty(grouplist))
                    {
                        this.a_where += " AND src2 IN (" + grouplist + " ) ";
                    }
                    if (group_level >= 5)
                    {
                        if (!string.IsNullOrEmpty(kwlist))
                        {
                            this.a_where += " AND src3 IN (" + kwlist + " ) ";

                        }
                        if (group_level == 6)
                        {

                            if (!string.IsNullOrEmpty(uidlist))
                            {
                                this.kws_where += " AND uid IN (" + uidlist + " ) ";
                            }
                        }

                    }
                }
            }
        }
    }
}
