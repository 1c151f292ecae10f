/*
 * Builds one MySQL query that sums revenue per report bucket from the idea-website revenue table,
 * joined to the idea table on src3 at every stat level. The constructor records the options, date
 * range, revenue table name, customer id and number of revenue slots. build calls prepare, which
 * turns the option's lists and levels into SQL fragments held in fields. It then writes one
 * IFNULL(SUM(revN),0) AS sumrevN column for each slot and fills four placeholders. The column
 * names it emits, including sumorev and the optional description and URL columns, are the names
 * the revenue formatter reads.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FennoRix.Entity;
using log4net;
using CustomerReportWebServiceV4.operation;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    public class NetWebRevSqlBuilder
    {
        private string ideaWebsiteRev = "";
        private string group_by = "";
        private string a_where = "";
        private string total_where = "";
        private string data_need = "";
        private string datatemplate = "";
        private int cid = -1;
        public string accidlist = "";
        private NetReportOption opt = null;
        /// <summary>
        /// This is the number of rev columns summed, and whatever reads this query must use the
        /// same count.
        /// </summary>
        public int revNum = 0;
        private string src1ListStr = "";
        private string des4ListStr = "";
        private string des5ListStr = "";
        private string src2ListStr = "";
        private string src3ListStr = "";
        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        /// <summary>
        /// The cid comes from this_cid rather than mdpt, and the revenue table name comes from
        /// mdpt.ideaWebRevName.
        /// </summary>
        public NetWebRevSqlBuilder(NetReportOption this_opt,MonthDepart mdpt,int _revNum,int this_cid)
        {
            this.opt = this_opt;
            this.cid = this_cid;
            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;
            this.revNum = _revNum;
            this.ideaWebsiteRev = mdpt.ideaWebRevName;
        }
        public string build()
        {
            this.prepare();
            StringBuilder sql = new StringBuilder();
            // Here datetime is MAX(dateline), the latest day in each bucket, and createtime comes
            // from the joined idea row.
            sql.Append("SELECT {0}  MIN(srcid) AS srcid, MAX(dateline) AS datetime,MAX(A.updatetime) AS updatetime, MAX(B.createtime) AS createtime,MIN(seid) AS seid");
            string revnum = string.Empty;
            string needrev = string.Empty;

            // For revNum 2 this builds ',IFNULL(SUM(rev1),0) AS sumrev1,IFNULL(SUM(rev2),0) AS
            // sumrev2' for the outer list and ',rev1,rev2' for the subquery. A revNum of 0 adds
            // neither.
            for (int i = 1; i <= this.revNum; i++)
            {
                revnum = revnum + ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
                needrev = needrev + ",rev" + i;
            }
            // A group with no orev values reports -1, and the formatter turns that into 0.
            sql.Append(revnum + ", IFNULL(SUM(orev),-1) AS sumorev  FROM ");
            // The subquery exposes no src1, src2 or description columns, so those names in the
            // select list and filters resolve to the joined table B. src3 exists on both sides,
            // which is why filters write A.src3.
            sql.Append("(SELECT  cid, src3,dateline"+needrev+", orev, srcid, updatetime,accid,website FROM ");
            sql.Append(this.ideaWebsiteRev);
            sql.Append("  {1}) A LEFT JOIN ");
            sql.Append(MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid));
            sql.Append("   B ON A.src3 = B.src3   ");
            sql.Append("   {2} {3} ");
            sql.Append("   ORDER BY datetime ");

            // The placeholders are {0} data_need, {1} a_where inside the subquery, {2} total_where
            // after the join and {3} group_by. Table names are appended before formatting, so they
            // must not contain braces.
            return string.Format(sql.ToString(), this.data_need, this.a_where, total_where, this.group_by);
        }

        private void prepare()
        {
            // Account ids are joined with ', '. Each filter list is escaped, single-quoted and
            // comma-joined, and an empty list leaves an empty string that the checks below treat
            // as no filter.
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> temp = opt.accidList.ConvertAll<string>(cm.IntToString);
                this.accidlist = string.Join(", ", temp.ToArray());
            }
            if (opt.src1FilterList != null)
            {
              string[] src1_array = opt.src1FilterList.ToArray();
              for (int i = 0; i < src1_array.Length; i++)
              {
                  src1_array[i] = QuoteLiteral(src1_array[i]);
              }
              this.src1ListStr = String.Join(",", src1_array);
            }

            if (opt.src2FilterList != null)
            {
                string[] src2_array = opt.src2FilterList.ToArray();
                for (int i = 0; i < src2_array.Length; i++)
                {
                    src2_array[i] = QuoteLiteral(src2_array[i]);
                }
                this.src2ListStr = String.Join(",", src2_array);
            }
            if (opt.des4FilterList != null)
            {
                string[] des4_array = opt.des4FilterList.ToArray();
                for (int i = 0; i < des4_array.Length; i++)
                {
                    des4_array[i] = QuoteLiteral(des4_array[i]);
                }
                this.des4ListStr = String.Join(",", des4_array);
            }
            if (opt.des5FilterList != null)
            {
                string[] des5_array = opt.des5FilterList.ToArray();
                for (int i = 0; i < des5_array.Length; i++)
                {
                    des5_array[i] = QuoteLiteral(des5_array[i]);
                }
                this.des5ListStr = String.Join(",", des5_array);
            }
            if (opt.src3FilterList != null)
            {
                string[] src3_array = opt.src3FilterList.ToArray();
                for (int i = 0; i < src3_array.Length; i++)
                {
                    src3_array[i] = QuoteLiteral(src3_array[i]);
                }
                this.src3ListStr = String.Join(",", src3_array);
            }
            string time_level =null;
            string data_level = null;
            int net_type = -1;


            // WEEK2 shares the ISO year-and-week grouping with WEEK. Any other level leaves
            // time_level null, which no case below matches, so group_by stays empty.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    time_level = "day";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    time_level = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    time_level = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    time_level = "month";
                    break;
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    time_level = "sum";
                    break;

            }
            // net_type is 3, 4 and 5 for AD1 to AD3 and 7 for ACCID, and it decides which filters
            // join total_where. An unlisted level leaves datatemplate empty, so data_need formats
            // to empty and the select list starts at MIN(srcid).
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    net_type = 3;
                    data_level = " A.accid, src1,A.website ";
                    this.datatemplate = " {0}, MAX(des1) AS des1, ";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    net_type = 4;
                    data_level = " A.accid, src1, src2 ,A.website ";
                    this.datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    net_type = 5;
                    data_level = " A.accid, src1, src2 ,A.src3,A.website ";
                    // AD3 also returns imageurl, which the formatter reads only when that column
                    // is present.
                    this.datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3,MAX(des4) AS des4,MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl,MIN(imageurl) AS imageurl,MIN(trackingurl) AS trackingurl,";
                    break;
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                    data_level = " A.accid,A.website ";
                    net_type = 7;
                    this.datatemplate = " {0},";
                    break;

            }
            this.data_need = string.Format(datatemplate, data_level);

            switch (time_level)
            {
                case "day":
                    this.group_by = String.IsNullOrEmpty(data_level)?" GROUP BY dateline ": " GROUP BY dateline, " + data_level;
                    break;
                case "week":
                    this.group_by = String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", data_level);
                    break;
                case "month":
                    this.group_by = String.IsNullOrEmpty(data_level) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", data_level);
                    break;
                case "sum":
                    this.group_by = String.Format(" GROUP BY  {0} ", data_level);
                    break;
                default: break;
            }//获得查询条件

            string a_need = string.Empty;
            if (!string.IsNullOrEmpty(accidlist))
            {
                a_need = " AND accid IN (" + accidlist + ")";
            }

            // a_where filters raw revenue rows by cid, the optional account list, and the date
            // range with both ends inclusive. The remaining filters go into total_where because
            // they test joined columns.
            this.a_where = String.Format("WHERE cid={0} {3} AND dateline>='{1}' AND dateline<='{2}'", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), a_need);
            this.total_where = string.Format("WHERE B.cid={0}", cid);
            // The src1 filter applies at every stat level.
            if (!string.IsNullOrEmpty(src1ListStr))
            {
                this.total_where += " AND src1 IN (" + src1ListStr + ")";
            }
            // src2 applies for AD2, AD3 and ACCID, and src3, des4 and des5 apply only at AD3,
            // where net_type is 5.
            if (net_type >= 4)
            {

                if (!string.IsNullOrEmpty(src2ListStr))
                {
                    this.total_where += " AND src2 IN (" + src2ListStr + " ) ";
                }
                if (net_type==5)
                {
                    if (!string.IsNullOrEmpty(src3ListStr))
                    {
                        this.total_where += " AND A.src3 IN (" + src3ListStr + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des4ListStr))
                    {
                        this.total_where += " AND B.des4 IN (" + des4ListStr + " ) ";
                    }
                    if (!string.IsNullOrEmpty(des5ListStr))
                    {
                        this.total_where += " AND B.des5 IN (" + des5ListStr + " ) ";
                    }
                }
            }

        }

        /// <summary>
        /// Escapes the value with MySqlHelper.EscapeString and wraps it in single quotes, so null
        /// becomes ''.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return "'" + MySqlHelper.EscapeString(value ?? string.Empty) + "'";
        }
    }
}
