/*
 * Builds and runs a MySQL report query over ad cost rows for one customer id, then turns each
 * result row into a NetReportDataRes. NetCostReportSQLConstructor.build calls prepare, which reads
 * a NetReportOption to fill the select-list, WHERE and GROUP BY fragments held in its fields.
 * build then splices those fragments and the per-customer table names into one SELECT, ordered by
 * the earliest date of each group. NetFormatDataCreator.fetchResult executes a SQL string on a
 * connection for the customer, learns the returned column names from the first row, and copies
 * present columns into result objects, with defaults for absent ones. GetKey and GetWebKey join
 * fields of a result row with underscores, choosing the fields by the report's stat level, so rows
 * of the same group get the same key.
 */
using FennoRix.Entity;
using FennoRix.Util;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// 该类是查询广告数据的Sql的组合类
    /// </summary>
    public class NetCostReportSQLConstructor
    {
        /// <summary>
        /// Fragments written by prepare and spliced by build: group_by is the GROUP BY clause,
        /// a_where filters the inner subquery on raw cost rows, d_where is the device condition
        /// embedded in a_where, total_where filters the joined outer rows, and avgposition and
        /// data_need open the select list.
        /// </summary>
        private string group_by;
        private string a_where;
        private string d_where;
        private string total_where;
        private string avgposition;
        private string data_need;

        /// <summary>
        /// datatemplate is the select-list template for the current stat level, with {0} replaced
        /// by the grouping columns; each *ListStr field holds comma-joined filter values and stays
        /// null when the option's list is null.
        /// </summary>
        private string datatemplate;
        private string src1ListStr;
        private string src2ListStr;
        private string des4ListStr;
        private string des5ListStr;
        private string src3ListStr;
        /// <summary>
        /// Table names read by build and by the planseid and unitseid subqueries; only the
        /// constructor taking a MonthDepart assigns them.
        /// </summary>
        private string adCostName = "";
        private string ideaName = "";
        int cid = -1;
        int device = -1;
        DateTime startDate = DateTime.Now;
        DateTime endDate = DateTime.Now;
        /// <summary>
        /// Comma-and-space joined account ids written by prepare; an empty value means no accid
        /// condition is added to the query.
        /// </summary>
        public string accidlist = "";
        NetReportOption opt = null;

        public int isindate = 1;//1为计算在日期范围内的数据汇总 0为不用计算

        private string ad1Name = "";
        private string ad2Name = "";

        /// <summary>
        /// Takes the date range from the option itself; the table-name fields are not assigned
        /// here.
        /// </summary>
        public NetCostReportSQLConstructor(NetReportOption this_opt, int this_cid)
        {
            opt = this_opt;
            cid = this_cid;
            startDate = this_opt.startDate;
            endDate = this_opt.endDate;
        }

        /// <summary>
        /// Takes the date range and the cost table name from the MonthDepart, so the option's own
        /// dates are not used. It also resolves the AD1, AD2 and Idea table names for this cid,
        /// which the join in build and the seid subqueries read.
        /// </summary>
        public NetCostReportSQLConstructor(NetReportOption this_opt, MonthDepart mdpt, int this_cid)
        {
            opt = this_opt;
            cid = this_cid;
            adCostName = mdpt.adCostName;
            ad1Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD1", cid);
            ad2Name = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.AD2", cid);
            ideaName = MySQLPackage.CidConfigHelper.GetTableName("AD_BASE.Idea", cid);
            startDate = mdpt.startDate;
            endDate = mdpt.endDate;
        }

        /// <summary>
        /// Runs prepare on every call, so each result reflects the option's current state; the
        /// fragment fields are overwritten, not appended to. Placeholders map as {0} data_need, {1}
        /// avgposition, {2} a_where inside the subquery, {3} total_where and {4} group_by. The
        /// inner subquery narrows raw cost rows before the LEFT JOIN to the idea table B on src3.
        /// </summary>
        public string build()
        {
            prepare();//为SQL赋值操作
            // totalCPC is cost divided by clicks per group, or 0 when clicks sum to 0 or NULL:
            // cost 50 over 20 clicks gives 2.5. MIN(dateline) is exported as datetime, which
            // fetchResult reads to compute each row's startDiff and endDiff.
            string template = @"  SELECT {0} {1} MIN(dateline) AS datetime,MAX(createtime) AS createtime,MAX(A.updatetime) AS updatetime, 
            SUM(A.impression) AS sumimpression, SUM(A.click) AS sumclick,  SUM(A.cost) AS sumcost,
            (CASE WHEN IFNULL(SUM(A.click),0)!=0 THEN SUM(A.cost)/SUM(A.click) ELSE 0 END) AS totalCPC
             FROM  ( SELECT  cid, accid, device, src1,src2,src3,impression, click, cost, cpc, position, dateline, ukey,updatetime FROM " + adCostName + " {2}) A";
            template += "    LEFT JOIN " + ideaName + " B ON A.src3 = B.src3 ";
            template += "  {3} {4}  ";
            string sql = string.Format(template, data_need, avgposition, a_where, total_where, group_by);
            // Ordering uses the datetime alias, so in a group spanning several days the earliest
            // date decides the position.
            sql += "ORDER BY datetime";
            return sql;
        }

        /// <summary>
        /// Reads the option and fills every SQL fragment field; build relies on it running first.
        /// </summary>
        private void prepare()
        {

            device = opt.device;
            // A null accidList leaves accidlist unchanged; an empty one gives an empty string,
            // which skips the accid IN clause later.
            if (opt.accidList != null)
            {
                CommonMethod commonMethod = new CommonMethod();
                var newlist = opt.accidList.ConvertAll<string>(commonMethod.IntToString);
                accidlist = string.Join(", ", newlist.ToArray()); //去除引号
            }
            // Each filter list is passed through Utility.SqlFormat element by element and joined
            // with commas without spaces; the resulting strings are placed inside IN (...) clauses
            // further down.
            if (opt.des4FilterList != null)
            {
                string[] tmplist = opt.des4FilterList.ToArray();
                for (int i = 0; i < tmplist.Length; i++)
                {
                    tmplist[i] = Utility.SqlFormat(tmplist[i]);
                }
                des4ListStr = String.Join(",", tmplist);
            }
            if (opt.des5FilterList != null)
            {
                string[] tmplist = opt.des5FilterList.ToArray();
                for (int i = 0; i < tmplist.Length; i++)
                {
                    tmplist[i] = Utility.SqlFormat(tmplist[i]);
                }
                des5ListStr = String.Join(",", tmplist);
            }

            if (opt.src1FilterList != null)
            {
                string[] tmplist = opt.src1FilterList.ToArray();
                for (int i = 0; i < tmplist.Length; i++)
                {
                    tmplist[i] = Utility.SqlFormat(tmplist[i]);
                }
                src1ListStr = String.Join(",", tmplist);
            }
            if (opt.src2FilterList != null)
            {
                string[] tmplist = opt.src2FilterList.ToArray();
                for (int i = 0; i < tmplist.Length; i++)
                {
                    tmplist[i] = Utility.SqlFormat(tmplist[i]);
                }
                src2ListStr = String.Join(",", tmplist);
            }
            if (opt.src3FilterList != null)
            {
                string[] tmplist = opt.src3FilterList.ToArray();
                for (int i = 0; i < tmplist.Length; i++)
                {
                    tmplist[i] = Utility.SqlFormat(tmplist[i]);
                }
                src3ListStr = String.Join(",", tmplist);
            }


            isindate = opt.revDateMode;

            string TIMELEVEL = string.Empty;
            string LEVEL = string.Empty;
            int statlevel = -1;
            // WEEK and WEEK2 both map to week grouping. A time level outside these five leaves
            // TIMELEVEL empty, no case below matches, and group_by keeps whatever it held before.
            switch (opt.reportTimeLevel)
            {
                case NetReportOption.NET_TIME_LEVEL.DAY:
                    TIMELEVEL = "day";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK:
                    TIMELEVEL = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.WEEK2:
                    TIMELEVEL = "week";
                    break;
                case NetReportOption.NET_TIME_LEVEL.MONTH:
                    TIMELEVEL = "month";
                    break;
                case NetReportOption.NET_TIME_LEVEL.SUM:
                    TIMELEVEL = "sum";
                    break;
            }
            //*avg position 
            avgposition = " (CASE IFNULL(SUM(A.impression),0) WHEN 0 THEN 0 ELSE SUM(A.position*A.impression)/SUM(A.impression) END) AS avgposition,";
            // Each stat level sets LEVEL, the grouping columns that are also echoed into the
            // select list, along with datatemplate and statlevel. statlevel gates which filters
            // apply later: AD1 is 3, AD2 is 4, AD3 is 5, and the account, media and channel levels
            // are 7. With device 2, A.device is left out of the grouping so PC and mobile rows
            // merge; any other device value groups per device.
            switch (opt.reportStatLevel)
            {
                case NetReportOption.NET_STAT_LEVEL.AD1:
                    statlevel = 3;
                    if (device == 2)//去除了pc/mobile“全部设备”选项
                    {
                        LEVEL = " A.accid,A.src1 ";
                    }
                    else
                    {
                        LEVEL = " A.accid,A.device, A.src1 ";
                    }
                    // MAX(des1) yields one value per group from the joined idea table. planseid is
                    // added only when the requested column list names it, so columnList must be
                    // non-null here; the subquery takes one AD1 row whose src1 matches the
                    // group's.
                    datatemplate = " {0}, MAX(des1) AS des1, ";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD2:
                    statlevel = 4;
                    if (device == 2)
                    {
                        LEVEL = " A.accid, A.src1, A.src2 ";
                    }
                    else
                    {
                        LEVEL = " A.accid,A.device, A.src1, A.src2 ";
                    }
                    datatemplate = " {0}, MAX(des1) AS des1, MAX(des2) AS des2,";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    break;
                case NetReportOption.NET_STAT_LEVEL.AD3:
                    statlevel = 5;
                    if (device == 2)
                    {
                        LEVEL = " A.accid,A.src1, A.src2 , A.src3 ";
                    }
                    else
                    {
                        LEVEL = " A.accid,A.device, A.src1, A.src2 , A.src3 ";
                    }
                    // The creative level exports the idea's descriptive columns (des1 to des5,
                    // URLs, size, image, seid, tag, pause and status) through MIN or MAX, giving
                    // one value per group; fetchResult looks them up by these aliases.
                    datatemplate = @" {0}, MAX(des1) AS des1, MAX(des2) AS des2, MAX(des3) AS des3, MAX(des4) AS des4, MAX(des5) AS des5,MIN(url) AS ideaurl,MIN(murl) AS mideaurl,MIN(mtrackingurl) AS mideatrackingurl, MIN(adtype) AS adtype,
                    MIN(width) AS width,MIN(height) AS height,MIN(imageurl) AS imageurl,MIN(seid) AS seid,MIN(tag) AS tag, MIN(pause) AS pause, MIN(status) AS status, 
                    MIN(trackingurl) AS ideatrackingurl,";
                    if (opt.columnList.Contains("planseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad1Name + " WHERE src1 = B.src1 LIMIT 1) AS planseid, ";
                    }
                    if (opt.columnList.Contains("unitseid"))
                    {
                        datatemplate += "(SELECT seid FROM " + ad2Name + " WHERE src2 = B.src2 LIMIT 1) AS unitseid, ";
                    }
                    break;
                // Account, media and channel levels produce the same SQL, grouped by account (plus
                // device unless device is 2). The query has no media or channel column; GetKey
                // tells these levels apart through medialid and channelid.
                case NetReportOption.NET_STAT_LEVEL.ACCID:
                case NetReportOption.NET_STAT_LEVEL.MEDIA:
                case NetReportOption.NET_STAT_LEVEL.CHANNEL:
                    if (device == 2)
                    {
                        LEVEL = " A.accid ";
                    }
                    else
                    {
                        LEVEL = " A.accid,A.device ";
                    }
                    statlevel = 7;
                    datatemplate = " {0},";
                    break;
            }
            // datatemplate must have been set by a matching case, because String.Format throws
            // ArgumentNullException on a null format. With AD1 and device 1, data_need comes out
            // roughly as "A.accid,A.device, A.src1 , MAX(des1) AS des1,".
            data_need = String.Format(datatemplate, LEVEL);
            if (TIMELEVEL != null)
            {
                // day groups per calendar date. week uses MySQL '%x-%v', the year and week number
                // with weeks starting on Monday. month uses year-month. sum groups by LEVEL alone,
                // collapsing the whole date range into one row per entity.
                switch (TIMELEVEL)
                {
                    case "day":
                        group_by = string.IsNullOrEmpty(LEVEL) ? " GROUP BY dateline " : " GROUP BY dateline, " + LEVEL;
                        break;
                    case "week":
                        group_by = String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%x-%v'),{0} ", LEVEL);
                        break;
                    case "month":
                        group_by = string.IsNullOrEmpty(LEVEL) ? " GROUP BY  DATE_FORMAT(dateline ,'%Y-%m') " : String.Format(" GROUP BY  DATE_FORMAT(dateline ,'%Y-%m'),{0} ", LEVEL);
                        break;
                    case "sum":
                        group_by = String.Format(" GROUP BY  {0} ", LEVEL);
                        break;
                    default:
                        break;
                }
            }
            // Devices 2 and 3 both read PC (0) and mobile (1) rows and differ only in the grouping
            // set above; any other value is matched exactly, so device 1 gives " device=1 ".
            if (device == 2 || device == 3)
            {
                d_where = "(device=0 or device=1)";
            }
            else
            {
                d_where = String.Format(" device={0} ", device);
            }
            string andaccidliststr = (!string.IsNullOrEmpty(accidlist)) ? "  AND accid IN (" + accidlist + ") " : String.Empty;
            // Both date bounds are inclusive and formatted as yyyy-MM-dd, so the time of day is
            // dropped. Placeholder {4} inserts the accid clause right after the cid condition, and
            // the device condition closes the string so the src filters can be appended with AND.
            a_where = String.Format("WHERE cid={0} {4} AND dateline>='{1}' AND dateline<='{2}' AND {3}", cid, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), d_where, andaccidliststr);
            // total_where applies after the join to the outer rows; repeating the cid condition on
            // A gives the des4 and des5 conditions a base to append to with AND.
            total_where = String.Format("WHERE A.cid={0}", cid);
            // The src1 filter applies at every level. src2 applies only from statlevel 4 (AD2, AD3
            // and the level-7 group), and src3, des4 and des5 only from 5, so at AD1 the src2 and
            // src3 lists are ignored.
            if (!String.IsNullOrEmpty(src1ListStr))
            {
                a_where += " AND src1 IN (" + src1ListStr + ")";
            }
            if (statlevel >= 4)
            {
                if (!String.IsNullOrEmpty(src2ListStr))
                {
                    a_where += " AND src2 IN (" + src2ListStr + " ) ";
                }
            }
            if (statlevel >= 5)
            {
                if (!String.IsNullOrEmpty(src3ListStr))
                {
                    a_where += " AND src3 IN (" + src3ListStr + " ) ";
                }

                // des4 and des5 belong to the joined idea table, so they filter the outer rows in
                // total_where rather than the cost subquery. Cost rows with no matching idea have
                // NULL there, and NULL IN (...) is not true, so such rows drop out whenever these
                // filters are set.
                if (!String.IsNullOrEmpty(des4ListStr))
                {
                    total_where += " AND des4 IN (" + des4ListStr + " ) ";
                }
                if (!String.IsNullOrEmpty(des5ListStr))
                {
                    total_where += " AND des5 IN (" + des5ListStr + " ) ";
                }
            }
        }


    }

    /// <summary>
    /// Reads report rows from the database into NetReportDataRes objects and builds grouping keys
    /// for them.
    /// </summary>
    public class NetFormatDataCreator
    {
        //key与对应的兑项的index
        public Dictionary<string, NetReportDataRes> Dic = new Dictionary<string, NetReportDataRes>();
        public NetFormatDataCreator()
        {
        }

        /// <summary>
        /// Keeps the caller's dictionary instance, so entries added through Dic are visible to the
        /// caller.
        /// </summary>
        public NetFormatDataCreator(Dictionary<string, NetReportDataRes> _dic)
        {
            Dic = _dic;
        }

        /// <summary>
        /// Executes sql on a connection created for cid and returns one NetReportDataRes per row,
        /// in reader order; zero rows give an empty list. revcount from the customer's RevConfig
        /// sizes the rev array and decides how many sumrevN columns are read.
        /// </summary>
        public List<NetReportDataRes> fetchResult(string sql, int cid, NetReportOption option)
        {
            List<NetReportDataRes> result = new List<NetReportDataRes>();

            // Both dictionaries are rebuilt for cid; accounts supplies each row's account name and
            // its media and channel ids.
            AccountDic accounts = new AccountDic();//所有账户
            accounts = new AccountDic(cid);
            UDic uids = new UDic();//所有url
            uids = new UDic(cid);
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "； 获取RevConfig");
            FennoRix.Util.RevConfig revconfig = FennoRix.Util.RevConfig.getRevConfig(cid);
            int revcount = revconfig.getRevCount();
            // Filled from the first row's field names and only read afterwards, so optional
            // columns are detected once per query.
            Dictionary<string, bool> existColumn = new Dictionary<string, bool>();//pre 键值对

            MySqlDataReader rdr = null;
            MySqlConnection conn = null;
            int count = 0;
            try
            {
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；开始获取搜索词及其他数据");
                conn = MySQLPackage.ConnectionFactory.GetInstance().CreateCidConnection(cid);
                rdr = MySQLPackage.MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, null);
                while (rdr.Read())
                {
                    count++;
                    // Every row of one result set has the same column names, so inspecting the
                    // first row is enough.
                    if (existColumn.Count == 0)//为 pre 添加 键值对至字典 
                    {
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            existColumn[rdr.GetName(i)] = true;
                        }
                    }
                    NetReportDataRes tmp = new NetReportDataRes();

                    // startDate and endDate carry the whole report range. startDiff and endDiff
                    // are elements 0 and 1 of what GetStartAndEnd returns for the row's datetime,
                    // so the query must supply a datetime column.
                    tmp.startDate = option.startDate;
                    tmp.endDate = option.endDate;

                    CommonMethod getstartend = new CommonMethod();
                    tmp.startDiff = getstartend.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[0];
                    tmp.endDiff = getstartend.GetStartAndEnd(Convert.ToDateTime(rdr["datetime"]), option).ToArray()[1];

                    // Set from the argument first; the TryParse further down overwrites it from
                    // the row's cid column and leaves 0 if that value does not parse.
                    tmp.cid = cid;//代表每一行信息的客户id属性
                    #region 金额部分
                    // This zero-filled array is replaced wholesale by revlist below.
                    tmp.rev = new double[revcount];
                    for (int i = 0; i < revcount; i++)
                    {
                        tmp.rev[i] = 0.0;
                    }
                    // If createtime exists but is empty for a row, createTime keeps its default;
                    // only a missing column sets DateTime.MinValue explicitly.
                    if (existColumn.ContainsKey("createtime"))
                    {
                        if (!String.IsNullOrEmpty(rdr["createtime"].ToString()))//日志时间
                        {
                            tmp.createTime = Convert.ToDateTime(rdr["createtime"].ToString());
                        }
                    }
                    else
                    {
                        tmp.createTime = DateTime.MinValue;
                    }

                    double[] revlist = new double[revcount];

                    // Columns sumrev1 through sumrevN are read without checking existColumn, so
                    // the query must return all N of them; a missing one throws and lands in the
                    // catch below. Each value is parsed, formatted with two decimals and parsed
                    // again, turning a value printed in scientific notation into a plain rounded
                    // number: 3.14159 becomes 3.14 and 1.2E-05 becomes 0.
                    for (int i = 1; i <= revcount; i++)
                    {
                        string revkey = "sumrev" + i;
                        /*解决返回原来就是科学技术法*/
                        revlist[i - 1] = Convert.ToDouble(Convert.ToDouble(rdr[revkey].ToString()).ToString("F2"));
                    }
                    tmp.rev = revlist;//用来承载rev的数组

                    // sumorev is optional; an empty value leaves orev at its default.
                    if (existColumn.ContainsKey("sumorev"))
                    {
                        if (!String.IsNullOrEmpty(rdr["sumorev"].ToString()))
                        {
                            tmp.orev = Convert.ToDouble(Convert.ToDouble(rdr["sumorev"].ToString()).ToString("F2"));
                        }
                    }

                    #endregion
                    int.TryParse(rdr["cid"].ToString(), out tmp.cid);//cid 指的是客户id
                    #region 账户部分
                    // The account name is looked up only for an id other than 0 or -1 and only
                    // when the account dictionary is non-empty; otherwise accname keeps its
                    // default. A missing accid column marks the row with -1 and "--".
                    if (existColumn.ContainsKey("accid"))
                    {
                        int.TryParse(rdr["accid"].ToString(), out tmp.accid);
                        if (tmp.accid != 0 && tmp.accid != -1 && accounts.accountDic.Count != 0)
                        {
                            tmp.accname = accounts.GetAccountName(tmp.accid);
                        }
                    }
                    else
                    {
                        tmp.accid = -1;//-1或者具体的id
                        tmp.accname = "--";
                    }

                    Media mediaEntity = null;
                    Channel channelEntity = null;

                    // Every id other than -1 goes through the media and channel lookup, including
                    // 0, which TryParse also yields for an unparsable accid. Cache misses fall
                    // back to the fixed unknown-media and unknown-channel labels below.
                    if (tmp.accid != -1)
                    {//do media channel 
                        tmp.medialid = accounts.GetMediaId(tmp.accid);
                        tmp.channelid = accounts.GetChannelId(tmp.accid);

                        mediaEntity = MediaCache.GetInstance().Get(tmp.medialid.ToString());
                        channelEntity = ChannelCache.GetInstance().Get(tmp.channelid.ToString());
                    }

                    tmp.medianame = mediaEntity != null ? mediaEntity.MediaName : "未知媒体";
                    tmp.channelname = channelEntity != null ? channelEntity.ChannelName : "未知渠道";
                    #endregion
                    #region url 部分
                    if (existColumn.ContainsKey("ukey"))
                    {
                        tmp.ukey = rdr["ukey"].ToString();
                    }
                    else
                    {
                        tmp.ukey = null;
                    }
                    #endregion
                    #region 基础指标部分
                    // sumclick, sumimpression and sumcost are read without an existence check. A
                    // value that fails Int32.TryParse gives 0, and cost is rounded to two decimals
                    // the same way as the revenue columns.
                    Int32.TryParse(rdr["sumclick"].ToString(), out tmp.click);
                    Int32.TryParse(rdr["sumimpression"].ToString(), out tmp.imp);
                    Double.TryParse(Convert.ToDouble(rdr["sumcost"].ToString()).ToString("F2"), out tmp.cost);
                    // CTR, totalCPC and ROI are optional; when present each is rounded to two
                    // decimals, and when absent the field keeps its default instead of a marker
                    // value.
                    if (existColumn.ContainsKey("CTR"))
                    {
                        Double.TryParse(Convert.ToDouble(rdr["CTR"].ToString()).ToString("F2"), out tmp.ctr);
                    }

                    if (existColumn.ContainsKey("totalCPC"))
                    {
                        Double.TryParse(Convert.ToDouble(rdr["totalCPC"].ToString()).ToString("F2"), out tmp.cpc);
                    }

                    if (existColumn.ContainsKey("ROI"))
                    {
                        Double.TryParse(Convert.ToDouble(rdr["ROI"].ToString()).ToString("F2"), out tmp.roi);
                    }

                    if (existColumn.ContainsKey("sumarrive"))
                    {
                        Int32.TryParse(rdr["sumarrive"].ToString(), out tmp.arrive);
                    }

                    if (existColumn.ContainsKey("sumuv"))
                    {
                        Int32.TryParse(rdr["sumuv"].ToString(), out tmp.uv);
                    }

                    // Text columns absent from the query are set to null, while a present column
                    // holding NULL yields an empty string from ToString, so "not selected" and "no
                    // value" stay distinguishable.
                    if (existColumn.ContainsKey("des1"))
                    {
                        tmp.des1 = rdr["des1"].ToString();
                    }
                    else
                    {
                        tmp.des1 = null;
                    }
                    if (existColumn.ContainsKey("des2"))
                    {
                        tmp.des2 = rdr["des2"].ToString();
                    }
                    else
                    {
                        tmp.des2 = null;
                    }
                    if (existColumn.ContainsKey("des3"))
                    {
                        tmp.des3 = rdr["des3"].ToString();
                    }
                    else
                    {
                        tmp.des3 = null;
                    }
                    if (existColumn.ContainsKey("des4"))
                    {
                        tmp.des4 = rdr["des4"].ToString();
                    }
                    else
                    {
                        tmp.des4 = null;
                    }
                    if (existColumn.ContainsKey("des5"))
                    {
                        tmp.des5 = rdr["des5"].ToString();
                    }
                    else
                    {
                        tmp.des5 = null;
                    }
                    if (existColumn.ContainsKey("src1"))
                    {
                        tmp.src1 = rdr["src1"].ToString();
                    }
                    else
                    {
                        tmp.src1 = null;
                    }
                    if (existColumn.ContainsKey("src2"))
                    {
                        tmp.src2 = rdr["src2"].ToString();
                    }
                    else
                    {
                        tmp.src2 = null;
                    }
                    if (existColumn.ContainsKey("src3"))
                    {
                        tmp.src3 = rdr["src3"].ToString();
                    }
                    else
                    {
                        tmp.src3 = null;
                    }
                    // Numeric creative attributes default to -1 when their column is absent; pause
                    // has no else branch and keeps its default.
                    if (existColumn.ContainsKey("adtype"))
                    {
                        Int32.TryParse(rdr["adtype"].ToString(), out tmp.AdType);
                    }
                    else
                    {
                        tmp.AdType = -1;
                    }

                    if (existColumn.ContainsKey("width"))
                    {
                        Int32.TryParse(rdr["width"].ToString(), out tmp.Width);
                    }
                    else
                    {
                        tmp.Width = -1;
                    }

                    if (existColumn.ContainsKey("height"))
                    {
                        Int32.TryParse(rdr["height"].ToString(), out tmp.Height);
                    }
                    else
                    {
                        tmp.Height = -1;
                    }

                    if (existColumn.ContainsKey("imageurl"))
                    {
                        tmp.ImageUrl = rdr["imageurl"].ToString();
                    }
                    else
                    {
                        tmp.ImageUrl = null;
                    }

                    if (existColumn.ContainsKey("seid"))
                    {
                        tmp.seid = rdr["seid"].ToString();
                    }
                    else
                    {
                        tmp.seid = null;
                    }

                    if (existColumn.ContainsKey("tag"))
                    {
                        Int32.TryParse(rdr["tag"].ToString(), out tmp.tag);
                    }
                    else
                    {
                        tmp.tag = -1;
                    }

                    if (existColumn.ContainsKey("pause"))
                    {
                        Int32.TryParse(rdr["pause"].ToString(), out tmp.pause);
                    }

                    if (existColumn.ContainsKey("status"))
                    {
                        Int32.TryParse(rdr["status"].ToString(), out tmp.status);
                    }
                    else
                    {
                        tmp.status = -1;
                    }

                    // URL columns fall back to an empty string rather than null when absent.
                    if (existColumn.ContainsKey("ideatrackingurl"))
                    {
                        tmp.IdeaTrackUrl = rdr["ideatrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.IdeaTrackUrl = "";
                    }
                    if (existColumn.ContainsKey("ideaurl"))
                    {
                        tmp.ideaurl = rdr["ideaurl"].ToString();
                    }
                    else
                    {
                        tmp.ideaurl = "";
                    }
                    if (existColumn.ContainsKey("mideaurl"))
                    {
                        tmp.mideaurl = rdr["mideaurl"].ToString();
                    }
                    else
                    {
                        tmp.mideaurl = "";
                    }

                    if (existColumn.ContainsKey("mideatrackingurl"))
                    {
                        tmp.mideatrackingurl = rdr["mideatrackingurl"].ToString();
                    }
                    else
                    {
                        tmp.mideatrackingurl = "";
                    }
                    #endregion
                    result.Add(tmp);
                }
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + "；执行SQL获取搜索词及其他数据结束");
            }
            catch (Exception e)
            {
                // Logs the failing SQL, then throws a plain Exception carrying the inner
                // exception's message, or the original's when there is none. That stack trace
                // becomes the message of a new inner exception, so the original exception type is
                // not kept.
                Global.log.Error("NewReportManager---NetFormatDataCreator-- 读数据抛出异常, sql=" + sql, e);
                Exception inner = e.InnerException ?? e;
                throw new Exception(inner.Message, new Exception(inner.StackTrace));
            }
            finally
            {
                // Closes the reader before its connection, on success and failure alike; either
                // may still be null if creating the connection or running the reader threw.
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            // count equals the number of rows in result, since every row read is added.
            Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId + ",End sql , 取到数据数量count=" + count);
            return result;
        }
        /// <summary>
        /// 保留两位小数
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public double FloatFormat(double p)
        {
            // Rounds to two decimals by formatting with F2 and parsing back, so 1.23456 gives
            // 1.23; TryParse overwrites the -1.0 start value, with 0 on failure.
            double result = -1.0;
            double.TryParse(Convert.ToDouble(p).ToString("F2"), out result);
            return result;
        }

        /// <summary>
        /// 生成key是为了使用详细数据的时候便于往汇总定义好的 账户/搜索词/a1/a2/a3修改，也是为了在过程中分辨不同
        /// </summary>
        public string GetKey(NetReportOption option, NetReportDataRes rdr, bool havetime)
        {

            // Fallback key for levels not handled below: cid, accid, src1, src2, src3, uid and
            // ukey joined by underscores.
            string key = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;
            // The time part is startDiff as yyyyMMdd only when havetime is set; otherwise it is
            // empty, which leaves a doubled or trailing underscore, e.g. MEDIA with cid 5 and
            // medialid 3 gives "5_3_".
            string time = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            // Each level keys only the fields that identify one of its groups, so detail and
            // summary rows of the same entity produce equal keys. Field order differs: time
            // precedes WebSite at ACCID, AD1 and AD2 but follows it at AD3. For AD1 with cid 5,
            // accid 12, src1 "a", WebSite "w" and no time the key is "5_12_a__w".
            if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.MEDIA)
            {
                key = String.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid, time);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.CHANNEL)
            {
                key = String.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, time);

            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.ACCID)
            {
                key = String.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, time, rdr.WebSite);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD1)
            {
                key = String.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, time, rdr.WebSite);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2)
            {
                key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, time, rdr.WebSite);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3)
            {
                key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, rdr.WebSite, time);
            }
            return key;

        }

        /// <summary>
        ///  生成key是为了使用详细数据的时候便于往汇总定义好的 账户/搜索词/a1/a2/a3修改，也是为了在过程中分辨不同
        /// </summary>
        public string GetWebKey(NetReportOption option, NetReportDataRes rdr, bool havetime,bool isADXReport,bool isLuKw)
        {
            // Same layouts as GetKey except where isLuKw is set. At AD1 and AD3 luKw replaces
            // WebSite, and at AD2 it replaces src2 while WebSite stays. Media, channel and account
            // keys match GetKey exactly, so keys from both methods agree at those levels.
            string key = rdr.cid + "_" + rdr.accid + "_" + rdr.src1 + "_" + rdr.src2 + "_" + rdr.src3 + "_" + rdr.uid + "_" + rdr.ukey;
            string time = havetime ? rdr.startDiff.ToString("yyyyMMdd") : string.Empty;
            if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.MEDIA)
            {
                key = String.Format("{0}_{1}_{2}", rdr.cid, rdr.medialid, time);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.CHANNEL)
            {
                key = String.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.medialid, rdr.channelid, time);

            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.ACCID)
            {
                key = String.Format("{0}_{1}_{2}_{3}", rdr.cid, rdr.accid, time, rdr.WebSite);
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD1)
            {
                if (isLuKw)
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, time, rdr.luKw);
                }
                else
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}", rdr.cid, rdr.accid, rdr.src1, time, rdr.WebSite);
                }
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD2)
            {
                if (isLuKw)
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.luKw, time, rdr.WebSite);    
                }
                else
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, time, rdr.WebSite);
                }
            }
            else if (option.reportStatLevel == NetReportOption.NET_STAT_LEVEL.AD3)
            {
                if (isLuKw)
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, rdr.luKw, time);    
                }
                else
                {
                    key = String.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}", rdr.cid, rdr.accid, rdr.src1, rdr.src2, rdr.src3, rdr.WebSite, time);
                }
            }
            return key;

        }
    }
}
