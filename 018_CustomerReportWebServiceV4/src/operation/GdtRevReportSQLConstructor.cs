/*
 * Builds one MySQL SELECT that sums conversion columns for a GDT report. The constructor copies
 * the cid, date range, rev table name and rev column count from a MonthDepart, and resolves the
 * GdtAD1/GdtAD2 tables used for seid lookups. build() first runs prepare(), which derives select
 * columns, GROUP BY and two WHERE clauses from the ReportOption and stores them in fields. build()
 * then formats them into a query that left-joins the filtered rev rows (A) to the GdtAD3 table (B)
 * on src3 and sums rev1..revN and orev per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;


namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 广点通转化数据构造器
    /// </summary>
    public class GdtRevReportSQLConstructor
    {
        /// <summary>
        /// GROUP BY clause for slot {3}; stays empty when no time level matched.
        /// </summary>
        private string group_by = "";
        /// <summary>
        /// Inner WHERE on the rev table for slot {1}: cid, date range, device, optional accid and
        /// src3 filters, applied before the join.
        /// </summary>
        private string a_where = "";
        /// <summary>
        /// Device condition built by prepare and embedded in a_where.
        /// </summary>
        private string d_where = "";
        /// <summary>
        /// Outer WHERE for slot {2}; it starts as B.cid and may gain src1/src2/src3/uid filters
        /// depending on statflag.
        /// </summary>
        private string total_where = "";
        /// <summary>
        /// Leading select columns for slot {0}: datatemplate with the grouping columns put in for
        /// {0}.
        /// </summary>
        private string data_need = "";
        /// <summary>
        /// Per-level select template; it must end in a comma because build appends MIN(srcid)
        /// straight after it.
        /// </summary>
        private string datatemplate = "";
        private string revName = "";
        private int cid = -1;
        private int device = -1;
        /// <summary>
        /// Account ids joined with ", "; empty means no accid filter and no accid grouping at the
        /// ad levels.
        /// </summary>
        public string accidlist = "";

        private ReportOption opt = null;

        /// <summary>
        /// Becomes true only in the IDEA branch; prepare never sets it back to false.
        /// </summary>
        public bool isidea = false;
        /// <summary>
        /// Replaced by opt.revDateMode in prepare; 2 makes build switch the date column names.
        /// </summary>
        public int isindate = 1;
       /// <summary>
       /// Count of rev columns; each i from 1 to revNum yields a sumrev{i} result column.
       /// </summary>
       public int revNum = 0;

        /// <summary>
        /// Comma-joined filter values, each run through SqlFormat; a null option list leaves the
        /// field empty and no filter is added.
        /// </summary>
        private string planlist = "";
        private string idealist = "";
        private string des4list = "";
        private string des5list = "";
        private string grouplist = "";
        private string kwslist = "";
        private string uidlist = "";

        /// <summary>
        /// Table joined as B, resolved in prepare.
        /// </summary>
        private string adName = "";

        private DateTime startDate = DateTime.Now;
        private DateTime endDate = DateTime.Now;
        /// <summary>
        /// Tables read by the correlated ad1seid/ad2seid subqueries.
        /// </summary>
        private string ad1 = "";
        private string ad2 = "";


        public GdtRevReportSQLConstructor(ReportOption this_opt, MonthDepart mdpt,int _revNum)
        {
            this.opt = this_opt;
            cid = mdpt.cid;
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
            revNum = _revNum;
            this.revName = mdpt.revName;
            // The value returned for each key and this cid is used verbatim as a table name in the
            // SQL.
            ad1 = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.GdtAD1", cid);
            ad2 = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.GdtAD2", cid);
        }

     
        public string build()
        {
            prepare();
            
            // Slot {0} receives data_need, whose trailing comma joins it to these fixed
            // aggregates.
            string sqltemplate = "SELECT {0}  MIN(srcid) AS srcid, MAX(evtdatetime) AS datetime,MAX(A.updatetime) AS updatetime, MAX(B.createtime) AS createtime,MIN(seid) AS seid";
            String rname = "";
            String rname2 = "";
            // revNum=3 gives rname ",IFNULL(SUM(rev1),0) AS sumrev1,...,IFNULL(SUM(rev3),0) AS
            // sumrev3" and rname2 ",rev1,rev2,rev3"; revNum=0 adds no rev columns.
            for (int i = 1; i <= revNum; i++)
            {
                rname = rname + ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
                rname2 = rname2 + ",rev" + i;
            }
            // When a group has no non-null orev, sumorev is -1 rather than 0.
            sqltemplate = sqltemplate+rname + ", IFNULL(SUM(orev),-1) AS sumorev ";

            sqltemplate += " FROM ";
             // The subquery must list every rev column the outer SUMs reference, which is why
             // rname2 is built in the same loop as rname.
             sqltemplate += "(SELECT  cid, src3,evtdatetime"+rname2+", orev, srcid, updatetime,device,accid FROM " + revName + "  {1}) A LEFT JOIN ";
            sqltemplate += adName ;
            // B columns are null for rev rows with no src3 match, and the B.cid test in
            // total_where drops those rows.
            sqltemplate += "   B ON A.src3 = B.src3   ";

            sqltemplate += "   {2} {3} ";
            sqltemplate += "   ORDER BY datetime ";

            // Arguments map to the slots in order: data_need, a_where, total_where, group_by.
            string sql = string.Format(sqltemplate, data_need, a_where, total_where, group_by);

            // Plain text replacement across the whole statement, so WHERE, GROUP BY and
            // MAX(evtdatetime) all switch to indatetime.
            if (isindate == 2)//表示转化库按照界面提交数据
            {
                sql = sql.Replace("TEs_EvtDate", "TEs_InDate");
                sql = sql.Replace("evtdatetime", "indatetime");
            }

            return sql;
        }


        //根据列名组装需要的数据
        private void prepare()
        {
            // Used both for the device filter and to decide whether A.device joins the grouping.
            device = opt.device;

            // An empty accidList yields an empty string, which the later checks read as no account
            // filter.
            if (opt.accidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> accid_str = opt.accidList.ConvertAll(new Converter<int, string>(cm.IntToString));
                accidlist = String.Join(", ", accid_str.ToArray());
            }

            if (opt.src1FilterList != null)
            {
                string[] arr = opt.src1FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                 planlist =  String.Join(",", arr) ;
            }

            if (opt.src2FilterList != null)
            {
                string[] arr = opt.src2FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                grouplist = String.Join(",", arr);
            }

            if (opt.ideaFilterList != null)
            {
                string[] arr = opt.ideaFilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                idealist = String.Join(",", arr) ;
            }
            if (opt.des4FilterList != null)
            {
                string[] arr = opt.des4FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                des4list = String.Join(",", arr);
            }
            if (opt.des5FilterList != null)
            {
                string[] arr = opt.des5FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                des5list = String.Join(",", arr);
            }

            if (opt.src3FilterList != null)
            {
                string[] arr = opt.src3FilterList.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = FennoRix.Util.Utility.SqlFormat(arr[i]);
                }
                kwslist = String.Join(",", arr);
            }
            if (opt.uidList != null)
            {
                CommonMethod cm = new CommonMethod();
                List<string> uid_str = opt.uidList.ConvertAll(new Converter<int, string>(cm.IntToString));
                uidlist = String.Join(",", uid_str.ToArray());
            }

            // Copied here so that build's rename step follows the report option.
            isindate = opt.revDateMode;

            // tmp stays null for an unmatched time level, and group_by is then not assigned.
            string tmp = null;
            string groupby = null;
            int statflag = -1;

            // Assigned before the stat-level switch so that every level, the default included, has
            // a join table.
            adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.GdtAD3", cid);
            // WEEK and WEEK2 map to the same weekly grouping.
            switch (opt.reportTimeLevel)
            {
                case ReportOption.TIME_LEVEL.DAY:
                    tmp = "day";
                    break;
                
                case ReportOption.TIME_LEVEL.WEEK:
                    tmp = "week";
                    break;
                case ReportOption.TIME_LEVEL.WEEK2:
                    tmp = "week";
                    break;

                case ReportOption.TIME_LEVEL.MONTH:
                    tmp = "month";
                    break;
                case ReportOption.TIME_LEVEL.SUM:
                    tmp = "sum";
                    break;
                default:
                    break;
            }

            // Chooses the grouping columns, the select template and statflag (0, 3, 4, 5, 7, or -1
            // by default); statflag then governs which filters are added.
            switch (opt.reportStatLevel)
            {
                case ReportOption.STAT_LEVEL.IDEA:
                    // A.accid is prepended whenever accids are given, whatever the device;
                    // A.device is not grouped at this level.
                    groupby = " B.src1, B.src2, B.src3 ";
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.GdtAD3", cid);
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        groupby = " A.accid, " + groupby;
                    }

                    statflag = 0;
                    isidea = true;
                    // At this level the URL columns are empty constants, and the row's own seid is
                    // exposed as ad3seid.
                    datatemplate = " {0}, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, '' AS des4, '' AS des5, '' AS ideaurl, '' AS mideaurl, '' AS mideatrackingurl, '' AS ideatrackingurl, seid AS ad3seid, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        // The correlated subquery returns one seid from the ad1 table for the
                        // group's src1, limited to a single row.
                        datatemplate += "(SELECT seid FROM " +ad1+" WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " +ad2+" WHERE src2 = B.src2 LIMIT 1) AS ad2seid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD1:
                    statflag = 3;
                    groupby = " B.src1";
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        // device 2 merges devices 0 and 1 in d_where, so grouping by A.device is
                        // skipped; any other device with accids gives " A.accid,A.device,
                        // B.src1".
                        if (device == 2)
                        {
                            groupby = " A.accid," + groupby;
                        }
                        else
                        {
                            groupby = " A.accid,A.device, " + groupby;
                        }
                    }
                    datatemplate = " {0}, MIN(des1) AS des1, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD2:
                    statflag = 4;
                    groupby = " B.src1, B.src2 ";
                    
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        if (device == 2)
                        {
                            groupby = " A.accid," + groupby;
                        }
                        else
                        {
                            groupby = " A.accid,A.device," + groupby;
                        }
                    }
                    datatemplate = "{0},MIN(des1) AS des1, MIN(des2) AS des2, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " +ad1+" WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }

                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " +ad2+" WHERE src2 = B.src2 LIMIT 1) AS ad2seid, " ;
                    }
                    break;
                case ReportOption.STAT_LEVEL.AD3:
                    statflag = 5;
                    
                    groupby = " B.src1, B.src2, B.src3 ";
                    
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        if (device == 2)
                        {
                            groupby = " A.accid," + groupby;
                        }
                        else
                        {
                            groupby = " A.accid,A.device," + groupby;
                        }

                    }
                    // Fields the join cannot supply are returned as constants (0 or ''), and seid
                    // is also returned as ad3seid.
                    datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, 0 AS matchtype,\r\n                    MIN(seid) AS seid, 0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, '' AS kwurl, '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl, seid AS ad3seid, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1 + " WHERE src1 = B.src1 LIMIT 1) AS ad1seid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2 + " WHERE src2 = B.src2 LIMIT 1) AS ad2seid, ";
                    }
                  
                  
                    break;
                // Account-level reports always group by A.accid, adding A.device unless device is
                // 2, even when no accids are given.
                case ReportOption.STAT_LEVEL.ACCID:
                case ReportOption.STAT_LEVEL.MEDIA:
                case ReportOption.STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        groupby = "A.accid ";
                    }
                    else
                    {
                        groupby = "A.accid,A.device ";
                    }
                    statflag = 7;    //统计接入商
                    datatemplate = "{0}, ";
                    break;
                default:
                    break;
            }
            // With the default stat level both the template and groupby are empty or null, so
            // data_need is empty.
            data_need = string.Format(datatemplate, groupby);

            // Daily grouping uses evtdatetime as stored; weekly uses MySQL '%x-%v' (year plus
            // Monday-based week); monthly '%Y-%m'; sum groups by groupby only.
            if (tmp != null)
            {
                switch (tmp)
                {
                    case "day":
                        if (!String.IsNullOrEmpty(groupby))
                        {
                            group_by = " GROUP BY evtdatetime, " + groupby;
                        }
                        else
                        {
                            group_by = " GROUP BY evtdatetime ";
                        }
                        break;
                    case "week":
                        group_by = string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%x-%v'),{0} ", groupby);
                        break;
                    case "month":
                        if (!String.IsNullOrEmpty(groupby))
                        {
                            group_by = string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m'),{0} ", groupby);
                        }
                        else
                        {
                            group_by = " GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m') ";
                        }
                        break;
                    case "sum":
                        group_by = string.Format(" GROUP BY  {0} ", groupby);
                        break;
                    default:
                        break;
                }
            }

            // Example: device 3 gives "(device=0 or device=1)" and device 0 gives "device=0 ".
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = string.Format("device={0} ", device);
            }

            // The leading " AND " lets this fragment sit between the cid and date conditions
            // below.
            string ac_where = String.IsNullOrEmpty(accidlist) ? String.Empty : " AND accid IN (" + accidlist + ")";

            // Dates are written as 'yyyy-MM-dd' with no time part; e.g. cid 7, no accids and
            // device 2 give "WHERE cid=7  AND evtdatetime>='yyyy-MM-dd' AND
            // evtdatetime<='yyyy-MM-dd' AND (device=0 or device=1)".
            a_where = string.Format("WHERE cid={0} {4} AND evtdatetime>='{1}' AND evtdatetime<='{2}' AND {3}",
                           cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, ac_where);

            // Outer filter tests the joined table's cid, not the rev table's.
            total_where = string.Format("WHERE B.cid={0}", cid);

            // IDEA level puts the src1, src2 and B.src3 filters on the outer query.
            if (statflag == 0)
            {
               
                if (!String.IsNullOrEmpty(planlist))
                {
                    total_where = total_where + " AND src1 IN (" + planlist + ")";
                }


                if (!String.IsNullOrEmpty(grouplist))
                {
                    total_where = total_where + " AND src2 IN (" + grouplist + " ) ";
                }

                if (!String.IsNullOrEmpty(idealist))
                {
                    total_where = total_where + " AND B.src3 IN (" + idealist + " ) ";
                }
            }

            else
            {
               
                // The other levels add filters step by step: src1 at any level, src2 from statflag
                // 4, the src3 list from 5; the account levels (7) pass both thresholds.
                if (!String.IsNullOrEmpty(planlist))
                {
                    total_where = total_where + " AND src1 IN (" + planlist + ")";
                }
                if (statflag >= 4)
                {
                    if (!String.IsNullOrEmpty(grouplist))
                    {
                        total_where = total_where + " AND src2 IN (" + grouplist + " ) ";
                    }
                    if (statflag >= 5)
                    {
                        if (!String.IsNullOrEmpty(kwslist))
                        {
                            // This src3 filter is appended to the inner subquery's WHERE, so it
                            // tests the rev table's src3.
                            a_where = a_where + " AND src3 IN (" + kwslist + " ) ";
                        }

                        if (statflag == 6)
                        {
                            if (!String.IsNullOrEmpty(uidlist))
                            {
                                total_where = total_where + " AND uid IN (" + uidlist + " ) ";
                            }
                        }
                    }
                }
            }
           
        }
    }
}
