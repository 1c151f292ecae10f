/*
 * Builds one MySQL SELECT that joins a PV rate table, named by MonthDepart, with the cid's Idea
 * table on src3, and orders the result by dateline. The constructor stores the options, cid, date
 * range and table name. build then calls prepare, which fills the private string fields: escaped
 * filter lists, the select list, GROUP BY, the inner WHERE and the outer WHERE. The time level
 * picks the GROUP BY date bucket, and the stat level picks the grouping columns and aggregated
 * fields. device decides both whether device is a grouping column and which device rows are read.
 */
using FennoRix.Util;
using CustomerReportWebServiceV4.entity;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomerReportWebServiceV4.operation
{
    public class NetPvRateConstructor
    {
        /// <summary>
        /// SQL fragments written by prepare and substituted into build's template. They live on the
        /// instance between prepare and the final Format.
        /// </summary>
        String group_by = "";
        String a_where = "";
        String d_where = "";
        String total_where = "";
        String data_need = "";
        String datatemplate = "";
        String accidlist = "";

        String pvRateName = string.Empty;
        int cid = -1;
        int device = -1;
        NetReportOption opt = null;

        public bool isidea = false;
        String src1ListStr = "";
        String des4list = "";
        String des5list = "";
        String src2List = "";
        String src3ListStr = "";

        /// <summary>
        /// Overwritten by the constructor with the MonthDepart range; the DateTime.Now defaults are
        /// not used by build.
        /// </summary>
        DateTime startDate = DateTime.Now;
        DateTime endDate = DateTime.Now;

        public NetPvRateConstructor(NetReportOption this_opt, MonthDepart mdpt)
        {
            this.opt = this_opt;
            this.cid = mdpt.cid;

            this.startDate = mdpt.startDate;
            this.endDate = mdpt.endDate;

            this.pvRateName = mdpt.pvRateName;
        }

        public string build()
        {
            prepare();
            // {0} is the select list and {1} the WHERE applied to the rate table inside the
            // subquery, so rows are filtered before the join. {2} is the WHERE on the joined rows
            // and {3} the GROUP BY.
            String sqlstr = "SELECT  {0} FROM ( SELECT cid,accid,device, src3, pv,entryvisit,uv,nuv,ip,bounce,pagenum,avgduration,dateline ";
            sqlstr += " FROM ";
            sqlstr += this.pvRateName;
            sqlstr += " {1} )  A JOIN ";
            // The Idea table name is resolved per cid, so each cid reads its own table.
            sqlstr += CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            sqlstr += "   B ON A.src3 = B.src3  ";
            
            sqlstr += " {2} {3} ";
            sqlstr += "   ORDER BY dateline ";
            return string.Format(sqlstr, data_need, a_where, total_where, group_by);
        }

        /// <summary>
        /// Must run before the Format in build. The filter strings and level are computed before
        /// the WHERE clauses that depend on them, and sql_src is set before group_by uses it.
        /// </summary>
        private void prepare()
        {
            device = opt.device;
            Global.log.Info("NetPvRateConstructor device="+device);
            if (opt.accidList != null)
            {
                CommonMethod commonMethod = new CommonMethod();
                // Turns the account id list into a comma-separated SQL list; for example [3, 7]
                // becomes "3, 7". A null list leaves accidlist empty, and no accid clause is
                // added.
                List<String> StrList = opt.accidList.ConvertAll<String>(commonMethod.IntToString);
                accidlist = string.Join(", ", StrList.ToArray());
            }

            if (opt.src1FilterList != null)
            {
                // Each value is passed through Utility.SqlFormat and then comma-joined for an IN
                // list. An empty list yields an empty string, and the later IN filter is skipped.
                // The four blocks below follow the same pattern.
                String[] arr = opt.src1FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = Utility.SqlFormat(arr[i]);
                }
                src1ListStr = string.Join(",", arr);
            }

            if (opt.src2FilterList != null)
            {
                String[] arr = opt.src2FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = Utility.SqlFormat(arr[i]);
                }
                src2List = string.Join(",", arr);
            }

            if (opt.des4FilterList != null)
            {
                String[] arr = opt.des4FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = Utility.SqlFormat(arr[i]);
                }
                des4list = string.Join(",", arr);
            }

            if (opt.des5FilterList != null)
            {
                String[] arr = opt.des5FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = Utility.SqlFormat(arr[i]);
                }
                des5list = string.Join(",", arr);
            }

            if (opt.src3FilterList != null)
            {
                String[] arr = opt.src3FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = Utility.SqlFormat(arr[i]);
                }
                src3ListStr = string.Join(",", arr);
            }

            String sql_date_format = null;
            String sql_src = null;

            int level = -1;

            // WEEK and WEEK2 both use week buckets. Any other level leaves sql_date_format null,
            // which falls to the default branch and adds no GROUP BY.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    sql_date_format = "day";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    sql_date_format = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    sql_date_format = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    sql_date_format = "month";
                    break;
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    sql_date_format = "sum";
                    break;
            }


            // level stays -1 for AD1 and AD2 and becomes 5 for AD3 and 7 for the account-based
            // levels. The src3, des4 and des5 filters are applied only when level is 5 or more.
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    // device 2 drops A.device from the grouping columns, so rows for different
                    // devices merge into one group.
                    if (device == 2)
                    {
                        sql_src = " A.accid,B.src1 ";
                    }
                    else
                    {
                        sql_src = " A.accid,A.device,B.src1 ";
                    }

                    // avgduration is weighted by entryvisit: rows with (avg 10, entries 2) and
                    // (avg 40, entries 1) give (20+40)/3 = 20.
                    datatemplate = " {0},B.uid, MAX(des1) AS des1, MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype, MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, MIN(trackingurl) AS ideatrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration,dateline ";
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    if (device == 2)
                    {
                        sql_src = " A.accid, B.src1, B.src2 ";
                    }
                    else
                    {
                        sql_src = " A.accid,A.device, B.src1, B.src2 ";
                    }

                    datatemplate = " {0},B.uid, MAX(des1) AS des1, MAX(des2) AS des2, MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype, MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, MIN(trackingurl) AS ideatrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration,dateline ";

                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    level = 5;
                    if (device == 2)
                    {
                        sql_src = " A.accid,B.src1, B.src2, B.src3 ";
                    }
                    else
                    {
                        sql_src = " A.accid,A.device,B.src1, B.src2, B.src3 ";
                    }

                    datatemplate = " {0},B.uid, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype, MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, MIN(trackingurl) AS ideatrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration,dateline ";
                    break;
                // Account, media and channel levels all group by B.accid alone and select no des
                // fields.
                case NetReportOption.NET_STAT_LEVEL.ACCID:case NetReportOption.NET_STAT_LEVEL.MEDIA:case NetReportOption.NET_STAT_LEVEL.CHANNEL:
                    sql_src = " B.accid ";
                    level = 7;
                    datatemplate = " {0},B.uid, MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype, MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, MIN(trackingurl) AS ideatrackingurl,MAX(B.createtime) AS createtime,B.updatetime,SUM(pv) AS pv,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(avgduration*entryvisit)/SUM(entryvisit) AS avgduration,dateline ";
                    break;
              
            }
            // Puts the grouping columns at the front of the select list. An unmatched stat level
            // leaves both empty, and the select list is then empty.
            data_need = string.Format(datatemplate, sql_src);

            switch (sql_date_format)
            {
                case "day": //BY_DAY 
                    // Each dateline is its own bucket, refined by the grouping columns when
                    // sql_src is set.
                    group_by = string.IsNullOrEmpty(sql_src) ? " GROUP BY dateline " : " GROUP BY dateline, " + sql_src;
                    break;

                case "week": //BY_WEEK
                    //DATE_FORMAT(dateline,'%x-%v') :2009-33
                    group_by = string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", sql_src);
                    break;

                case "month": //BY_MONTH
                    // Buckets by calendar year and month.
                    group_by = string.IsNullOrEmpty(sql_src) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : string.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", sql_src);
                    break;

                case "sum": //SUM
                    // No date bucket, so each combination of grouping columns yields one row for
                    // the whole range.
                    group_by = string.Format(" GROUP BY  {0} ", sql_src);
                    break;

                default:
                    break;
            }

            // device 2 or 3 reads rows stored as device 0 and 1. Any other value must match
            // exactly, e.g. device 1 gives " device=1 ".
            if (device == 2 || device==3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format(" device={0} ", device);
            }

            // When set, this is placed right after the cid test through placeholder {4}.
            String accid_list_sql = string.IsNullOrEmpty(accidlist) ? string.Empty : (" AND accid in (" + accidlist + ") ");

            // Both date bounds are inclusive and formatted yyyy-MM-dd. Only rows whose level is
            // greater than -1 and less than 2 are read.
            a_where = string.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND level > -1 AND level < 2 AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"),d_where, accid_list_sql);

            // Filters the joined rows by B.cid. The src1 filter applies at every stat level.
            total_where = string.Format(" WHERE B.cid={0}", cid);
            if (string.IsNullOrEmpty(src1ListStr) == false)
            {
                total_where = total_where + " AND src1 IN (" + src1ListStr + ")";
            }

            // The src2 filter applies only at AD2 and AD3, whose grouping includes src2.
            if ((opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2 || opt.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3) && string.IsNullOrEmpty(src2List) == false)
            {
                total_where = total_where + " AND src2 IN (" + src2List + ") ";
            }

            // True for AD3 (5) and for the account, media and channel levels (7), so those levels
            // also take the src3, des4 and des5 filters.
            if (level >= 5)
            {
                if (string.IsNullOrEmpty(src3ListStr) == false)
                {
                    total_where = total_where + " AND B.src3 IN (" + src3ListStr + " ) ";
                }
                if (string.IsNullOrEmpty(des4list) == false)
                {
                    total_where = total_where + " AND des4 IN (" + des4list + " ) ";
                }
                if (string.IsNullOrEmpty(des5list) == false)
                {
                    total_where = total_where + " AND des5 IN (" + des5list + " ) ";
                }
            }
        }
    }
}
