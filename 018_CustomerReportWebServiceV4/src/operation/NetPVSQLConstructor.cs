/*
 * Builds one MySQL SELECT string that sums click and uv counts from a page-view table, restricted
 * to a date range and customer id. That table is left-joined to a per-customer idea table on src3,
 * and the rows are grouped by a time bucket and a stat level. The constructor copies cid, dates
 * and the table name from a MonthDepart, and build then calls prepare. prepare turns
 * NetReportOption's lists and levels into the private clause strings that build drops into the
 * four slots of a fixed template. Filter values pass through Utility.SqlFormat and are
 * comma-joined into IN lists.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using log4net;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace CustomerReportWebServiceV4.operation
{
    public class NetPVSQLConstructor
    {
        /// <summary>
        /// prepare fills these: data_need, a_where, total_where and group_by become slots {0} to
        /// {3} of build's template, and datatemplate is the column pattern that data_need is
        /// formatted from.
        /// </summary>
        private string group_by = "";
        private string a_where = "";
        private string total_where = "";
        private string data_need = "";
        private string datatemplate = "";
        /// <summary>
        /// Comma-joined account ids; when empty, no accid condition is added and the AD levels do
        /// not group by accid.
        /// </summary>
        private string accidlist = "";
        private String pvName = string.Empty;
        private int cid = -1;
        NetReportOption opt = null;
        public bool isidea = false;
     
        /// <summary>
        /// Each of these stays empty unless the matching option list is non-null, and an empty
        /// value means no IN condition is added for that column.
        /// </summary>
        string src1ListStr = "";
        string des4list = "";
        string des5list = "";
        string src2List = "";
        string src3ListStr = "";

        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        /// <summary>
        /// opt is dereferenced throughout prepare, so it must be non-null before build is called.
        /// </summary>
        public NetPVSQLConstructor(NetReportOption this_opt, MonthDepart mdpt)
        {
            this.opt = this_opt;
            this.cid = mdpt.cid;
            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;
            this.pvName = mdpt.pvName;
        }

        /// <summary>
        /// Slot {0} puts the grouping and descriptive columns ahead of the aggregates, and slot {1}
        /// filters the page-view rows inside the subquery. Slot {2} filters after the join and slot
        /// {3} groups; ORDER BY uses the MIN(logtime) alias datetime.
        /// </summary>
        public string build()
        {
            prepare();
            string sql_total = "SELECT  {0} MIN(logtime) AS datetime,MAX(B.createtime) AS createtime,MAX(A.updatetime) AS updatetime, SUM(click) AS sumarrive , SUM(uv) AS sumuv ";
            sql_total += " FROM ";
            // Filtering inside this subquery restricts page-view rows by cid, accid and dates
            // before they are joined to the idea table.
            sql_total += "(SELECT  cid,click,uv,logtime,accid,updatetime,src3 FROM ";
            sql_total += this.pvName;
            sql_total += "  {1}) A LEFT JOIN ";
            // The idea table name is resolved per cid rather than fixed.
            sql_total += MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            sql_total += "   B ON A.src3 = B.src3  ";
            sql_total += "   {2} {3} ";
            sql_total += "   ORDER BY datetime ";
            return string.Format(sql_total, data_need, a_where, total_where, group_by);
        }

        private void prepare()
        {
            // Account ids are converted to strings and joined with ", ", so ids 12 and 34 give
            // "12, 34".
            if (opt.accidList != null)
            {
               CommonMethod method = new CommonMethod();
                List<string> tempList = opt.accidList.ConvertAll<string>(new Converter<int, string>(method.IntToString));
                this.accidlist = string.Join(", ", tempList.ToArray());
            }
            // Each src1 value is passed through Utility.SqlFormat before joining; the other four
            // lists below follow the same pattern, joined with "," and no space.
            if (opt.src1FilterList != null)
            {
                var temp = opt.src1FilterList.ToArray();
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                this.src1ListStr = string.Join(",", temp);
            }
            if (opt.src2FilterList != null)
            {
                var temp = opt.src2FilterList.ToArray();
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }

                this.src2List = string.Join(",", temp);
            }
            if (opt.des4FilterList != null)
            {
                var temp = opt.des4FilterList.ToArray();
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                this.des4list = string.Join(",", temp);
            }
            if (opt.des5FilterList != null)
            {
                var temp = opt.des5FilterList.ToArray();
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                this.des5list = string.Join(",", temp);
            }
            if (opt.src3FilterList != null)
            {
                var temp = opt.src3FilterList.ToArray();
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = Utility.SqlFormat(temp[i]);
                }
                this.src3ListStr = string.Join(",", temp);
            }
            string time_type = null;
            string group_stat = null;
            int data_level= -1;

            // WEEK and WEEK2 both map to "week". A level not listed leaves time_type null, so
            // group_by keeps its current value, which starts out empty.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    {
                        time_type = "day";
                        break;
                    }
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    {
                        time_type = "week";
                        break;
                    }
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    {
                        time_type = "week";
                        break;
                    }
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    {
                        time_type = "month";
                        break;
                    }
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    {
                        time_type = "sum";
                        break;
                    }
            }

            // data_level (3, 4, 5 or 7) decides which extra filters are added at the end, and
            // group_stat names the columns the rows are grouped by.
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    {
                        data_level = 3;
                        group_stat = " B.src1 ";
                        if (!string.IsNullOrEmpty(accidlist))
                        {
                            // With an account filter, accid is put in front of the grouping so
                            // each account gets its own rows.
                            group_stat = " A.accid," + group_stat;
                        }
                        datatemplate = " {0}, MAX(des1) AS des1, ";
                        break;
                    }
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    {
                        data_level = 4;
                        group_stat = " B.src1, B.src2 ";
                        if (!string.IsNullOrEmpty(accidlist))
                        {
                            group_stat = " A.accid," + group_stat;
                        }
                        datatemplate = "{0},MAX(des1) AS des1, MAX(des2) AS des2,";
                        break;
                    }
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    {
                        data_level = 5;
                        group_stat = " B. src1, B.src2 , B.src3 ";
                        if (!string.IsNullOrEmpty(accidlist))
                        {
                            group_stat = " A.accid," + group_stat;
                        }
                        // AD3 groups down to src3, so the creative's detail columns from the idea
                        // table are pulled in through MIN and MAX to satisfy the GROUP BY.
                        datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype,\r\n                    MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, \r\n                    MIN(trackingurl) AS ideatrackingurl,";
                        break;
                    }
                // These three levels group by account only and use level 7, which passes every
                // data_level gate below.
                case NetReportOption.NET_STAT_LEVEL.MEDIA:
                case NetReportOption.NET_STAT_LEVEL.CHANNEL:
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                    {
                        group_stat = "A.accid ";
                        data_level = 7;
                        datatemplate = "{0}, ";
                        break;
                    }
            }
            // For AD1 without accids, " {0}, MAX(des1) AS des1, " with " B.src1 " gives "  B.src1
            // , MAX(des1) AS des1, ", whose trailing comma joins onto MIN(logtime) in build.
            data_need = String.Format(datatemplate, group_stat);
            if (time_type != null)
            {
                switch (time_type)
                {
                    case "day":
                        {
                            if (!string.IsNullOrEmpty(group_stat))
                            {
                                // Day buckets group by the raw logtime value, plus the stat
                                // columns when present.
                                this.group_by = " GROUP BY logtime, " + group_stat;
                            }
                            else
                            {
                                this.group_by = " GROUP BY logtime ";
                            }
                            break;
                        }
                    case "week":
                        {
                            // MySQL's %x-%v gives the year and week number with weeks starting on
                            // Monday, so the rows of one week share a key.
                            this.group_by = String.Format(" GROUP BY  DATE_FORMAT(logtime ,'%x-%v'),{0} ", group_stat);
                            break;
                        }
                    case "month":
                        {
                            if (!string.IsNullOrEmpty(group_stat))
                            {
                                this.group_by = String.Format(" GROUP BY  DATE_FORMAT(logtime ,'%Y-%m'),{0} ", group_stat);
                            }
                            else
                            {
                                this.group_by = " GROUP BY  DATE_FORMAT(logtime ,'%Y-%m') ";
                            }
                            break;
                        }
                    case "sum":
                        {
                            // Sum groups only by the stat columns, so each group spans the whole
                            // date range.
                            this.group_by = String.Format(" GROUP BY  {0} ", group_stat);
                            break;
                        }
                }
            }
            // The accid condition is slotted in as {3}, between the cid test and the date bounds.
            string rcondition = !string.IsNullOrEmpty(accidlist) ? " AND accid in (" + accidlist + ") " : string.Empty;
            // Both dates are formatted as yyyy-MM-dd, so any time of day is dropped and both
            // bounds use >= and <=.
            a_where = String.Format("WHERE cid={0} {3} AND logtime>='{1}' AND logtime<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), rcondition);
            // Testing B.cid in the outer WHERE keeps only page-view rows that found a matching
            // idea row.
            total_where = String.Format("WHERE B.cid={0}", cid);
            if (!string.IsNullOrEmpty(accidlist))
            {
                total_where = total_where + " AND A.accid IN (" + accidlist + ")";
            }
            if (!string.IsNullOrEmpty(src1ListStr))
            {
                total_where = total_where + " AND src1 IN (" + src1ListStr + ")";
            }

            // The gates nest. AD1 (3) gets only the accid and src1 filters, and AD2 (4) adds src2.
            // AD3 (5) and the accid-only levels (7) also add src3, des4 and des5.
            if (data_level >= 4)
            {
                if (!string.IsNullOrEmpty(src2List))
                {
                    total_where = total_where + " AND src2 IN (" + src2List + " ) ";

                }
                if (data_level >= 5)
                {
                    if (!string.IsNullOrEmpty(src3ListStr))
                    {
                        total_where = total_where + " AND A.src3 IN (" + src3ListStr + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des4list))
                    {
                        total_where = total_where + " AND des4 IN (" + des4list + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des5list))
                    {
                        total_where = total_where + " AND des5 IN (" + des5list + " ) ";
                    }
                }
            }

        }
    }
}
