/*
 * Builds one MySQL SELECT that sums revenue columns from the revenue table named by the
 * MonthDepart, left-joins it on src3 to a per-cid FeedAD3 table, and groups the result by a time
 * bucket and by the report's statistic level. The constructor records the options, the date range,
 * revNum and the ad1 and ad2 table names. build calls prepare, which turns the ReportOption into
 * select, filter and grouping fragments held in fields, and then places those fragments in a fixed
 * template. In in-date mode build finally renames the date column. The public fields isidea,
 * isindate and accidlist hold the values set by the last prepare.
 */
using System;
using System.Collections.Generic;

using Util = FennoRix.Util.Utility;


namespace CustomerReportWebServiceV4.operation
{
	public class FeedRevReportSQLConstructor
	{
		/// <summary>
		/// Numeric ranks that prepare compares with &gt;=, so a level enables its own filters and
		/// all coarser ones: AD2 (4) adds the src2 filter, AD3 (5) adds src3 and UID (6) the uid
		/// check. MEDIA (7) passes both of these gates too. IDEA (0) has a branch of its own.
		/// </summary>
		private enum LEVEL
		{
			IDEA = 0,
			AD1 = 3,
			AD2 = 4,
			AD3 = 5,
			UID = 6,
			MEDIA = 7
		}

		/// <summary>
		/// prepare fills the four fragments below and build substitutes them into its template:
		/// group_by at {3}, a_where inside the revenue subquery at {1}, total_where after the join
		/// at {2}, and data_need at {0}.
		/// </summary>
		private string group_by = "";

		private string a_where = "";

		/// <summary>
		/// Device condition, which is only used as part of a_where.
		/// </summary>
		private string d_where = "";


		private string total_where = "";

		private string data_need = "";

		/// <summary>
		/// Select-list template whose {0} receives the grouping columns. It must end in a comma,
		/// because build appends MIN(srcid) directly after the filled-in text.
		/// </summary>
		private string datatemplate = "";

		private string revName = "";

		private int cid = -1;

		private int device = -1;

        /// <summary>
        /// Account ids joined by commas. When this is non-empty, the query filters on accid and
        /// adds A.accid to the grouping at the IDEA, AD1, AD2 and AD3 levels.
        /// </summary>
        public string accidlist = "";

		private CustomerReportWebServiceV4.entity.ReportOption opt = null;

		public bool isidea = false;

		/// <summary>
		/// prepare overwrites this from opt.revDateMode, so the initial 1 only shows before the
		/// first build. build switches to the in-date column when the value is 2.
		/// </summary>
		public int isindate = 1; // 是否按照入库时间进行处理

		/// <summary>
		/// Number of revenue columns to sum, named rev1 through revN.
		/// </summary>
		public int revNum = 0;

		/// <summary>
		/// Filter strings built by prepare from the option lists. An empty string means no filter.
		/// </summary>
		private string planlist = "";
		private string idealist = "";
		private string des4list = "";
		private string des5list = "";
		private string grouplist = "";
		private string kwslist = "";
		private string uidlist = "";
		private string adName = "";

		private DateTime startDate = DateTime.Now;
		private DateTime endDate = DateTime.Now;

        /// <summary>
        /// Per-cid ad1 and ad2 tables, used only by the correlated subqueries that fetch planseid,
        /// unitseid and sbf. The table used in the main join is chosen later in prepare.
        /// </summary>
        private string ad1Name = "";
        private string ad2Name = "";

        /// <summary>
        /// 重载构造函数。
        /// </summary>
        public FeedRevReportSQLConstructor(CustomerReportWebServiceV4.entity.ReportOption this_opt, CustomerReportWebServiceV4.entity.MonthDepart mdpt, int _revNum)
        {
            opt = this_opt;
            cid = mdpt.cid;

            startDate = mdpt.startDate;
            endDate = mdpt.endDate;

            revNum = _revNum;

            // Table read by the inner revenue subquery.
            revName = mdpt.revName;

            ad1Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.FeedAD1", cid);
            ad2Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.FeedAD2", cid);

        }

		/// <summary>
		/// 构建数据库查询语句。
		/// </summary>
		public string build()
		{

			// prepare must run first, because it fills data_need, a_where, total_where, group_by
			// and adName, and the template below reads all of them.
			prepare();

			string sqlTemplate = @"SELECT {0}  MIN(srcid) AS srcid, MAX(evtdatetime) AS datetime,MAX(A.updatetime) AS updatetime, MAX(B.createtime) AS createtime,MIN(seid) AS seid";

			string revstr = string.Empty;
			string revsel = string.Empty;

			// With revNum = 2 this builds ',IFNULL(SUM(rev1),0) AS sumrev1,IFNULL(SUM(rev2),0) AS
			// sumrev2' for the outer select and ',rev1,rev2' for the inner column list. With
			// revNum = 0 neither part appears.
			for (int i = 1; i <= revNum; i++)
			{
				revstr += ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
				revsel += ",rev" + i;
			}

			sqlTemplate += revstr;
			// When every orev value in a group is NULL, the sum comes back as -1 rather than 0.
			sqlTemplate += ", IFNULL(SUM(orev),-1) AS sumorev ";

			sqlTemplate += " FROM ";
			// The subquery projects only these columns. Unqualified src1, src2 and uid in
			// total_where can therefore only resolve to B.
			sqlTemplate += "(SELECT  cid, src3,evtdatetime" + revsel + ", orev, srcid, updatetime,device,accid FROM ";
			sqlTemplate += revName;
			sqlTemplate += "  {1}) A LEFT JOIN ";
			sqlTemplate += adName;
			// total_where starts with B.cid = cid, and that test fails for rows with no matching
			// B. As a result this LEFT JOIN keeps only revenue rows that have an ad match.
			sqlTemplate += "   B ON A.src3 = B.src3   ";
            sqlTemplate += "   {2} {3} ";
            sqlTemplate += "   ORDER BY datetime ";


            string sqlString = string.Format(sqlTemplate, data_need, a_where, total_where, group_by);
            // The replacement runs on the finished text, so every evtdatetime changes together: in
            // the inner select, the date range, the grouping and the MAX. Any TEs_EvtDate in the
            // table names becomes TEs_InDate.
            if (this.isindate == 2) //按照收费时间查询
            {

                sqlString = sqlString.Replace("TEs_EvtDate", "TEs_InDate");
                sqlString = sqlString.Replace("evtdatetime", "indatetime");
            }
            return sqlString;
		}
		/// <summary>
		/// 预处理。
		/// </summary>
		private void prepare()
		{
			//简化到设备级别
			device = opt.device;
            // Account ids are not passed through SqlFormat. They are joined with ', ', so [12, 34]
            // becomes '12, 34' in the IN list.
            if (opt.accidList != null)
            {
                CommonMethod tmp = new CommonMethod();
                List<string> itemList = opt.accidList.ConvertAll(tmp.IntToString);
                this.accidlist = string.Join(", ", itemList.ToArray());

            }

			// Each string filter item goes through Util.SqlFormat before it is comma-joined into
			// an IN list. A list that is non-null but empty joins to '' and adds no filter, the
			// same as a null list.
			if (opt.src1FilterList != null)
			{
				string[] itemList = opt.src1FilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = Util.SqlFormat(itemList[i]);
				}
                planlist = string.Join(",", itemList);
			}
			if (opt.src2FilterList != null)
			{
				string[] itemList = opt.src2FilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = (Util.SqlFormat(itemList[i]));
				}
                grouplist = string.Join(",", itemList);
			}
			if (opt.ideaFilterList != null)
			{
				string[] itemList = opt.ideaFilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = (Util.SqlFormat(itemList[i]));
				}
                idealist = string.Join(",", itemList);
            }
			if (opt.des4FilterList != null)
			{
				string[] itemList = opt.des4FilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = (Util.SqlFormat(itemList[i]));
				}
				des4list = string.Join(",", itemList);
			}
			if (opt.des5FilterList != null)
			{
				string[] itemList = opt.des5FilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = (Util.SqlFormat(itemList[i]));
				}
                des5list = string.Join(",", itemList);
			}
			if (opt.src3FilterList != null)
			{
				string[] itemList = opt.src3FilterList.ToArray();
				for (int i = 0; i < itemList.Length; i++)
				{
					itemList[i] = (Util.SqlFormat(itemList[i]));
				}
                kwslist = string.Join(",", itemList);
			}
			if (opt.uidList != null)
			{
                CommonMethod tmp = new CommonMethod();
                List<string> itemList = opt.uidList.ConvertAll(tmp.IntToString);
                this.uidlist = string.Join(",", itemList.ToArray());
			}

			// Read from the options here, so build's in-date check follows the report option.
			this.isindate = opt.revDateMode;

			string time_stat = null;
            string object_stat = null;
            int select_object_level = -1;

            // Default join table. The IDEA case sets the same table again.
            adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid);
            
            // WEEK and WEEK2 both group by week. Any other time level leaves time_stat null, so
            // group_by keeps its earlier value; on a first build that value is empty and the query
            // returns one aggregate row.
            switch (opt.reportTimeLevel)
            {
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.DAY:
                    time_stat = "day";
                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.WEEK:
                    time_stat = "week";
                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.WEEK2:
                    time_stat = "week";
                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.MONTH:
                    time_stat = "month";
                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.TIME_LEVEL.SUM:
                    time_stat = "sum";
                    break;
                default:
                    break;
            }

            // Each case sets object_stat (the grouping columns, which are also selected first),
            // select_object_level and datatemplate. A level that matches no case leaves
            // object_stat null and select_object_level at -1.
            switch (opt.reportStatLevel)
            {
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.IDEA:
                    // 展点下报表维度组建
                    object_stat = " B.src1, B.src2, B.src3 ";
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.FeedAD3", cid);

                    // At IDEA level accid is prepended without device, whatever the device
                    // setting.
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        object_stat = " A.accid, " + object_stat;
                    }

                    select_object_level = (int)operation.FeedRevReportSQLConstructor.LEVEL.IDEA;

                    // isidea is only ever set to true, never cleared, on this instance.
                    isidea = true;
                    // 报表数据维度关联
                    datatemplate = " {0}, MIN(des1) AS des1, MIN(des2) AS des2,MIN(des3) AS des3,'' AS des4,'' AS des5,'' AS ideaurl,'' AS mideaurl,'' AS mideatrackingurl,'' AS ideatrackingurl, MIN(des3) AS feedname, title, content, pictures1, pictures2, pictures3, url AS feedurl, ";

                    // Optional columns are appended only when the caller asks for them. Each
                    // correlated subquery takes one seid row per src1 or src2 through LIMIT 1.
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }

                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    if (opt.columnList.Contains("biztype"))
                    {
                        datatemplate += "bizType AS biztype, ";
                    }
                    if (opt.columnList.Contains("adspec"))
                    {
                        datatemplate += "adSpec AS adspec, ";
                    }
                    if (opt.columnList.Contains("price"))
                    {
                        datatemplate += "price, ";
                    }
                    if (opt.columnList.Contains("billingtype"))
                    {
                        datatemplate += "billingType, ";
                    }
                    if (opt.columnList.Contains("auditstatus"))
                    {
                        datatemplate += "auditStatus AS auditstatus, ";
                    }
                    if (opt.columnList.Contains("materialstyle"))
                    {
                        datatemplate += "materialstyle, ";
                    }
                    if (opt.columnList.Contains("apppackage"))
                    {
                        datatemplate += "apppackage, ";
                    }
                    
                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD1:
                    select_object_level = (int)operation.FeedRevReportSQLConstructor.LEVEL.AD1;
                    // 展点下报表维度组建
                    object_stat = " B.src1";

                    // Device 2 leaves the device column out of the grouping. Other values group by
                    // A.device, so device 3 filters to devices 0 and 1 but still returns a
                    // separate row for each.
                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        if (device == 2)
                            object_stat = " A.accid," + object_stat;
                        else
                            object_stat = " A.accid,A.device, " + object_stat;
                    }

                    // 报表数据维度
                    datatemplate = " {0}, MIN(des1) AS des1, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("subject") || opt.columnList.Contains("budget") || opt.columnList.Contains("ftype"))
                    {
                        // The three ad1 fields are packed into one column with nulls replaced by
                        // 0. For example, subject null, budget 100 and ftype 2 give '0|100|2'.
                        datatemplate += "(SELECT CONCAT(IFNULL(`subject`, 0), '|', IFNULL(`budget`, 0), '|', IFNULL(`ftype`, 0)) AS sbf FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS sbf, ";
                    }

                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD2:
                    select_object_level = (int)operation.FeedRevReportSQLConstructor.LEVEL.AD2;

                    // 展点下报表维度组建
                    object_stat = " B.src1, B.src2 ";

                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        if (device == 2)
                            object_stat = " A.accid," + object_stat;
                        else
                            object_stat = " A.accid,A.device," + object_stat;
                    }
                    // 报表数据维度
                    datatemplate = "{0},MIN(des1) AS des1, MIN(des2) AS des2, ";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }

                    if (opt.columnList.Contains("showprob") || opt.columnList.Contains("targettype") || opt.columnList.Contains("schedule"))
                    {
                        // The same packing applies to the ad2 fields, in the order
                        // showprob|targettype|schedule.
                        datatemplate += "(SELECT CONCAT(IFNULL(`showprob`, 0), '|', IFNULL(`targettype`, 0), '|', IFNULL(`schedule`, 0)) AS sts FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS sts, ";
                    }

                    break;
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD3:
                    select_object_level = (int)operation.FeedRevReportSQLConstructor.LEVEL.AD3;
                    // 展点下报表维度组建
                    object_stat = " B.src1, B.src2, B.src3 ";

                    if (!String.IsNullOrEmpty(accidlist))
                    {
                        if (device == 2)
                            object_stat = " A.accid," + object_stat;
                        else
                            object_stat = " A.accid,A.device," + object_stat;
                    }
                    // 报表数据维度
                    datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, 0 AS matchtype,\r\n                    MIN(seid) AS seid, 0 AS tag, 0 AS avgqs, 0 AS avgmqs, 0 AS avgbid, MIN(pause) AS pause, MIN(status) AS status, '' AS kwurl, '' AS kwtrackingurl, '' AS murl, '' AS mtrackingurl,";

                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }

                    if (opt.columnList.Contains("biztype"))
                    {
                        datatemplate += "bizType AS biztype, ";
                    }
                    if (opt.columnList.Contains("adspec"))
                    {
                        datatemplate += "adSpec AS adspec, ";
                    }
                    if (opt.columnList.Contains("price"))
                    {
                        datatemplate += "price, ";
                    }
                    if (opt.columnList.Contains("billingtype"))
                    {
                        datatemplate += "billingType, ";
                    }
                    if (opt.columnList.Contains("auditstatus"))
                    {
                        datatemplate += "auditStatus AS auditstatus, ";
                    }
                    if (opt.columnList.Contains("materialstyle"))
                    {
                        datatemplate += "materialstyle, ";
                    }
                    if (opt.columnList.Contains("apppackage"))
                    {
                        datatemplate += "apppackage, ";
                    }
                    
                    break;


                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.ACCID:
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.MEDIA:
                case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.CHANNEL:

                    // These three levels share one grouping by account, plus device unless device
                    // is 2, with no ad columns. accid is grouped even when accidlist is empty.
                    if (device == 2)
                        object_stat = "A.accid ";
                    else
                        object_stat = "A.accid,A.device ";

                    // MEDIA (7) is greater than AD2 and AD3, so the src2 and src3 filters below
                    // still apply at these levels.
                    select_object_level = (int)operation.FeedRevReportSQLConstructor.LEVEL.MEDIA;
                    datatemplate = "{0}, ";

                    break;

            }
		
			// Puts the grouping columns at the front of the select list. For example, ' B.src1'
			// placed into ' {0}, MIN(des1) AS des1, ' gives '  B.src1, MIN(des1) AS des1, '.
			data_need = string.Format(datatemplate, object_stat);
			if (time_stat != null)
            {
                switch (time_stat)
                {
                    case "day":
                        // day groups by the raw evtdatetime value. week uses MySQL's '%x-%v' (ISO
                        // year and Monday-based week number) and month uses '%Y-%m'; each is
                        // followed by the object columns.
                        group_by = String.IsNullOrEmpty(object_stat) ? " GROUP BY evtdatetime " : " GROUP BY evtdatetime, " + object_stat;
                        break;
                    case "week":
                        group_by = string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%x-%v'),{0} ", object_stat);
                        break;
                    case "month":
                        group_by = String.IsNullOrEmpty(object_stat) ? " GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m') " : string.Format(" GROUP BY  DATE_FORMAT(evtdatetime ,'%Y-%m'),{0} ", object_stat);
                        break;
                    case "sum":
                        group_by = " GROUP BY  " + object_stat + " ";
                        break;
                    default:
                        break;
                }
            }
            // 报表查询条件
			if (device == 2 || device == 3)
			{
				d_where = "(device=0 or device=1)";
			}
			else
			{
				d_where = string.Format("device={0} ", device);
			}
            string acc_where = (!String.IsNullOrEmpty(accidlist)) ? " AND accid IN (" + accidlist + ")" : string.Empty;
            // Inner filter on the revenue table. Both dates are cut to yyyy-MM-dd and both ends
            // are inclusive. acc_where goes at {4}, right after cid.
            a_where = string.Format("WHERE cid={0} {4} AND evtdatetime>='{1}' AND evtdatetime<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, acc_where);
			total_where = string.Format("WHERE B.cid={0}", cid);

			// The IDEA level filters src1, src2 and src3 on the joined rows. src3 is qualified
			// with B because A also has a src3 column.
			if (select_object_level == 0)
			{
				if (!string.IsNullOrEmpty(planlist))
				{
					total_where += " AND src1 IN (" + planlist + ")";
				}
				if (!string.IsNullOrEmpty(grouplist))
				{
					total_where += " AND src2 IN (" + grouplist + " ) ";
				}
                if (!String.IsNullOrEmpty(idealist))
                {
                    total_where += " AND B.src3 IN (" + idealist + " ) ";
                }
			}
			else
			{
				// The src1 filter applies at every other level, including -1 for a stat level that
				// matched no case.
				if (!string.IsNullOrEmpty(planlist))
				{
					total_where += " AND src1 IN (" + planlist + ")";
				}
				if (select_object_level >= (int)operation.FeedRevReportSQLConstructor.LEVEL.AD2)
				{
					if (!string.IsNullOrEmpty(grouplist))
					{
						total_where += " AND src2 IN (" + grouplist + " ) ";
					}
				}
				if (select_object_level >= (int)operation.FeedRevReportSQLConstructor.LEVEL.AD3)
				{
					// The src3 filter goes into a_where, so it narrows the revenue rows before the
					// join, not after.
					if (!string.IsNullOrEmpty(kwslist))
					{
						a_where += " AND src3 IN (" + kwslist + " ) ";
					}
					if (select_object_level == (int)operation.FeedRevReportSQLConstructor.LEVEL.UID)
					{
						if (!String.IsNullOrEmpty(uidlist))
						{
							total_where += " AND uid IN (" + uidlist + " ) ";
						}
					}
				}

			}

        }

	}

}
