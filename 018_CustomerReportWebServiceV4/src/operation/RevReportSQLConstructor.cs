/*
 * Builds one MySQL SELECT that sums revenue columns from the MonthDepart's table, left-joins it on
 * src3 to a per-cid ad table, and groups the result by time bucket and statistic level. The
 * constructor records the options, the date range, revNum and the ad1 and ad2 table names. build
 * calls prepare, which turns the ReportOption into select, filter and grouping fragments stored in
 * fields, and then places them in a fixed template. After that, build rewrites table and
 * date-column names, first for idea reports and then for in-date mode. isidea, isindate and
 * accidlist are public and hold the last prepare's values.
 */
using System;
using System.Collections.Generic;

using Util = FennoRix.Util.Utility;


namespace CustomerReportWebServiceV4.operation
{
	public class RevReportSQLConstructor
	{
		/// <summary>
		/// prepare compares these ranks with &gt;=. The UID value 6 is reached here by the UID,
		/// UIDKEYWORD and UIDIDEA levels, and it enables the uid filter.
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

		private string group_by = "";
		private string a_where = "";
		private string d_where = "";
		private string total_where = "";
		private string data_need = "";
		/// <summary>
		/// Template whose {0} takes object_stat. Every variant ends with a comma, so build can
		/// append MIN(srcid) directly.
		/// </summary>
		private string datatemplate = "";
		private string revName = "";
		private int cid = -1;
		private int device = -1;

        public string accidlist = "";

		private CustomerReportWebServiceV4.entity.ReportOption opt = null;

		/// <summary>
		/// Set by the IDEA and UIDIDEA levels and never cleared. build uses it to rename the tables
		/// and the date column.
		/// </summary>
		public bool isidea = false;

		public int isindate = 1; // 是否按照入库时间进行处理

		public int revNum = 0;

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

        private string ad1Name = "";
        private string ad2Name = "";

		/// <summary>
		/// 重载构造函数。
		/// </summary>
		public RevReportSQLConstructor(CustomerReportWebServiceV4.entity.ReportOption this_opt, CustomerReportWebServiceV4.entity.MonthDepart mdpt, int _revNum)
		{
			opt = this_opt;
			cid = mdpt.cid;

			startDate = mdpt.startDate;
			endDate = mdpt.endDate;

			revNum = _revNum;

			revName = mdpt.revName;

            // These tables serve only the planseid and unitseid subqueries. The table for the main
            // join is chosen in prepare.
            ad1Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD1", cid);
            ad2Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid);

		}

		/// <summary>
		/// 构建数据库查询语句。
		/// </summary>
		public string build()
		{

			// prepare fills adName, isidea, isindate and the SQL fragments that the template below
			// depends on.
			prepare();

			string sqlTemplate = @"SELECT {0}  MIN(srcid) AS srcid, MAX(evtdatetime) AS datetime,MAX(A.updatetime) AS updatetime, MAX(B.createtime) AS createtime,MIN(seid) AS seid";

			string revstr = string.Empty;
			string revsel = string.Empty;

			// With revNum = 3, the outer select gets sumrev1 to sumrev3 and the subquery gets
			// ',rev1,rev2,rev3'.
			for (int i = 1; i <= revNum; i++)
			{
				revstr += ",IFNULL(SUM(rev" + i + "),0) AS sumrev" + i;
				revsel += ",rev" + i;
			}

			sqlTemplate += revstr;
			sqlTemplate += ", IFNULL(SUM(orev),-1) AS sumorev ";

			sqlTemplate += " FROM ";
			sqlTemplate += "(SELECT  cid, src3,evtdatetime" + revsel + ", orev, srcid, updatetime,device,accid FROM ";
			sqlTemplate += revName;
			sqlTemplate += "  {1}) A LEFT JOIN ";
			sqlTemplate += adName;
			sqlTemplate += "   B ON A.src3 = B.src3   ";
            sqlTemplate += "   {2} {3} ";
            sqlTemplate += "   ORDER BY datetime ";

            
            string sqlString = string.Format(sqlTemplate, data_need, a_where, total_where,group_by);
			// Idea queries rename TEs_EvtDate to IdeaRev, TEs_InDate to Q and evtdatetime to
			// dateline. This step runs before the in-date step, so an idea query with isindate 2
			// has neither TEs_EvtDate nor evtdatetime left for that step to replace.
			if (this.isidea)
			{
				sqlString = sqlString.Replace("TEs_EvtDate", "IdeaRev");
				sqlString = sqlString.Replace("TEs_InDate", "Q");
				sqlString = sqlString.Replace("evtdatetime", "dateline");
			}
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

            //账户过滤条件
            if (opt.accidList != null)
            {
                CommonMethod tmp = new CommonMethod();
                List<string> itemList = opt.accidList.ConvertAll(tmp.IntToString);
                this.accidlist = string.Join(", ", itemList.ToArray());

            }

			// Each string filter item passes through Util.SqlFormat and is comma-joined. An empty
			// list yields '' and adds no filter later.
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

			// Read from opt.revDateMode, so build's isindate == 2 check follows the option.
			this.isindate = opt.revDateMode;

			// 获取统计维度
			string time_stat = null;
			string object_stat = null;
			int select_object_level = -1;

            // Default join table. The IDEA and UIDIDEA levels switch it to the Idea table.
            adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD3", cid);
            
            // WEEK2 groups exactly like WEEK. Time levels not listed here leave group_by
            // unchanged.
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

			switch (opt.reportStatLevel)
			{
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.IDEA:
					// 展点下报表维度组建
					object_stat = " B.src1, B.src2, B.src3 ";
                    // The IDEA level joins the Idea table and reads des4, des5 and its url columns
                    // from it, each taken with MIN.
                    adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
					if (!String.IsNullOrEmpty(accidlist))
					{
                        object_stat = " A.accid, " + object_stat;
					}
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.IDEA;
					isidea = true;
					// 报表数据维度关联
					datatemplate = " {0}, MIN(des1) AS des1, MIN(des2) AS des2,MIN(des3) AS des3,MIN(des4) AS des4,MIN(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl,MIN(trackingurl) AS ideatrackingurl,";

					if (opt.columnList.Contains("planseid"))
					{
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
					}

					if (opt.columnList.Contains("unitseid"))
					{
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
					}

					break;
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD1:
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.AD1;
					// 展点下报表维度组建
					object_stat = " B.src1";

					// Without account ids there is no accid column. With them, device is also
					// grouped unless device is 2, which merges devices 0 and 1.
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
					break;
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD2:
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.AD2;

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

					break;
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.AD3:
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.AD3;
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
					datatemplate = " {0},MIN(uid) AS uid, MIN(des1) AS des1, MIN(des2) AS des2, MIN(des3) AS des3, MIN(matchtype) AS matchtype,\r\n                    MIN(seid) AS seid,MIN(tag) AS tag, AVG(qs) AS avgqs,MIN(mqs) AS avgmqs,MIN(B.price) AS avgbid, MIN(pause) AS pause, MIN(status) AS status,MIN(url) AS kwurl, MIN(trackingurl) AS kwtrackingurl,MIN(murl) AS murl,MIN(mtrackingurl) AS mtrackingurl,";

					if (opt.columnList.Contains("planseid"))
					{
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
					}
					if (opt.columnList.Contains("unitseid"))
					{
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
					}

					break;
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UID:
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.UID;
                    // UID level groups down to uid under its account and ad path, adding A.device
                    // unless device is 2.
                    if (device == 2)
						object_stat = " A.accid, B.src1, B.src2,  B.src3, uid ";
					else
						object_stat = " A.accid, A.device, B.src1, B.src2,  B.src3, uid ";
					datatemplate = "{0},MIN(des1) AS des1,MIN(des2) AS des2,MIN(des3) AS des3,MIN(matchtype) AS matchtype,";
					// When the option's set-level is also UID, the grouping collapses to uid alone
					// (plus device) and no descriptive columns are selected. With device 1, for
					// example, data_need becomes '  A.device, uid , '.
					if (opt.reportOptSetStatLevel == CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UID)
					{
						if (device == 2)
							object_stat = " uid ";
						else
							object_stat = " A.device, uid ";
						datatemplate = " {0}, ";
					}
					break;
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UIDKEYWORD:
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UIDIDEA:
					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.UID;
					// UIDIDEA joins the Idea table and sets isidea, so build renames to the idea
					// tables. UIDKEYWORD keeps the AD3 table.
					if (opt.reportStatLevel == CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.UIDIDEA)
					{
                        adName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
						isidea = true;
					}
					if (device == 2)
						object_stat = " uid ";
					else
						object_stat = " A.device, uid ";
					// Counts rows in each uid group. A.accid is selected without aggregation.
					datatemplate = " {0}, COUNT(uid) AS uidcount,A.accid as accid,";
					break;


				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.ACCID:
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.MEDIA:
				case CustomerReportWebServiceV4.entity.ReportOption.STAT_LEVEL.CHANNEL:

					// Account-level grouping shared by three levels. accid is grouped even when
					// there is no account filter.
					if (device == 2)
						object_stat = "A.accid ";
					else
						object_stat = "A.accid,A.device ";

					select_object_level = (int)operation.RevReportSQLConstructor.LEVEL.MEDIA;
					datatemplate = "{0}, ";

					break;

			}
			// For example, object_stat ' uid ' placed into ' {0}, COUNT(uid)...' yields '  uid ,
			// COUNT(uid) AS uidcount,A.accid as accid,'.
			data_need = string.Format(datatemplate, object_stat);
            if(time_stat != null)
            {
                switch (time_stat)
                {
                    case "day":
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
            

			// Device 2 or 3 selects device 0 or 1. Any other number must match exactly.
			if (device == 2 || device == 3)
			{
				d_where = "(device=0 or device=1)";
			}
			else
			{
				d_where = string.Format("device={0} ", device);
			}
            string acc_where = (!String.IsNullOrEmpty(accidlist)) ? " AND accid IN (" + accidlist + ")" : string.Empty;
			// Inclusive date range on the revenue table, with both dates formatted yyyy-MM-dd.
			// acc_where sits right after cid, at {4}.
			a_where = string.Format("WHERE cid={0} {4} AND evtdatetime>='{1}' AND evtdatetime<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, acc_where);
			total_where = string.Format("WHERE B.cid={0}", cid);

			// IDEA level only: the src1, src2, src3, des4 and des5 filters all apply after the
			// join. A.src3 equals B.src3 there because of the join condition.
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
                    total_where += " AND A.src3 IN (" + idealist + " ) ";
                }
				if (!String.IsNullOrEmpty(des4list))
				{
					total_where += " AND des4 IN (" + des4list + " ) ";
				}
				if (!String.IsNullOrEmpty(des5list))
				{
					total_where += " AND des5 IN (" + des5list + " ) ";
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(planlist))
				{
					total_where += " AND src1 IN (" + planlist + ")";
				}
				if (select_object_level >= (int)operation.RevReportSQLConstructor.LEVEL.AD2)
				{
					if (!string.IsNullOrEmpty(grouplist))
					{
						total_where += " AND src2 IN (" + grouplist + " ) ";
					}
				}
				// The AD3, UID and MEDIA levels pass this gate. Their src3 filter narrows the
				// revenue subquery, and a positive matchType adds a matchtype condition after the
				// join.
				if (select_object_level >= (int)operation.RevReportSQLConstructor.LEVEL.AD3)
				{
					if (!string.IsNullOrEmpty(kwslist))
					{
						a_where += " AND src3 IN (" + kwslist + " ) ";
					}
					if (select_object_level == (int)operation.RevReportSQLConstructor.LEVEL.UID)
					{
						if (!String.IsNullOrEmpty(uidlist))
						{
							total_where += " AND uid IN (" + uidlist + " ) ";
						}
					}
					// Only a positive matchType adds a condition. Zero or a negative value leaves
					// match types unfiltered.
					if (opt.matchType > 0)
					{
						total_where += " AND matchtype = " + opt.matchType;
					}
				}

			}



		}
	
	}

}
