/*
 * Reads page-view statistics for one customer id from date-split MySQL tables, whose names
 * CidConfigHelper resolves from a date range, and packs them into web-service response objects.
 * Each method first resolves table names, then builds SQL text. Table names, dates, ids and
 * filters are formatted into that text, while page, domain and fuzzy-match values are bound as
 * parameters. It then opens a connection for the cid through ConnectionFactory, reads rows through
 * MySqlHelperBase, and closes the reader and the connection in a finally block. When a range
 * resolves to two tables, the queries merge both with UNION or UNION ALL before grouping.
 * GetPvByPageAndDate also pads each page's daily series so days with no stored rows still appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Threading;

using log4net;

using MySql.Data.MySqlClient;
using System.Data.Common;

using MySQLPackage;
using CustomerReportWebServiceV4.entity;
using System.Text;
using System.Data;

namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        #region 获取跟踪页面列表(months为2时包含上月)
        /// <summary>
        /// Returns the distinct page values stored for the request's cid, optionally limited to one
        /// domain. A months value of 2 includes the previous month; any other value reads only the
        /// current month. If no table name resolves, the response comes back with no pages and its
        /// default status, before any connection is opened.
        /// </summary>
        internal GetTrackedPagesResponse GetTrackedPages(GetTrackedPagesRequest getTrackedPagesRequest,int months)
        {
            GetTrackedPagesResponse getTrackedPagesResponse = new GetTrackedPagesResponse();
            List<string> pvPageTableList = new List<string>();
            if (2 == months)
            {
                // The range runs from one month ago to now, so it can touch two tables. For
                // example, on the 15th it spans from the 15th of last month to today. The query
                // building below handles a two-name result specially.
                pvPageTableList = CidConfigHelper.GetTableNames(DateTime.Now.AddMonths(-1), DateTime.Now, "AD_BASE.PvPage", getTrackedPagesRequest.cid);
            }
            else
            {
                pvPageTableList = CidConfigHelper.GetTableNames(DateTime.Now, DateTime.Now, "AD_BASE.PvPage", getTrackedPagesRequest.cid);
            }

            foreach (string tableName in pvPageTableList)
            {
                Global.log.Info(tableName + "；");
            }
            // Returning here skips the connection, so the finally block below has nothing to close
            // on this path.
            if (pvPageTableList.Count == 0)
            {
                return getTrackedPagesResponse;
            }
            var conn = default(MySqlConnection);
            var reader = default(MySqlDataReader);
            string sql = string.Empty;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // With two tables, plain UNION removes duplicates, so a page seen in both months is
            // listed once. With any other count, only the first table name is queried.
            if (pvPageTableList.Count == 2)
            {
                if (string.IsNullOrEmpty(getTrackedPagesRequest.domain))
                {
                    sql = string.Format("(SELECT DISTINCT page FROM {0}) UNION (SELECT DISTINCT page FROM {1});", pvPageTableList[0], pvPageTableList[1]);

                }
                else
                {
                    sql = string.Format("(SELECT DISTINCT page FROM {0} WHERE DOMAIN=@domain) UNION (SELECT DISTINCT page FROM {1} WHERE DOMAIN=@domain);", pvPageTableList[0], pvPageTableList[1]);
                    // The same @domain name appears in both halves of the UNION but is bound only
                    // once, because MySQL parameters are matched by name.
                    parameters.Add(new MySqlParameter("@domain", getTrackedPagesRequest.domain));
                }
            }
            else
            {
                if (string.IsNullOrEmpty(getTrackedPagesRequest.domain))
                {
                    sql = string.Format("SELECT DISTINCT page FROM {0};", pvPageTableList[0]);

                }
                else
                {
                    sql = string.Format("SELECT DISTINCT page FROM {0} WHERE DOMAIN=@domain;", pvPageTableList[0]);
                    parameters.Add(new MySqlParameter("@domain", getTrackedPagesRequest.domain));
                }
            }
            Global.log.Info("GetTrackedPages sql：" + sql);

            try
            {
                //Pool ConnectionString
                conn = ConnectionFactory.GetInstance().CreateCidConnection(getTrackedPagesRequest.cid);
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, parameters.ToArray());

               
                List<string> pvPageUrlList = new List<string>();
                while (reader.Read())
                {
                    string pvPageUrl = string.Empty;
                    // A NULL page is kept as an empty string, so every row read yields one entry
                    // in the list.
                    pvPageUrl = (reader["page"] == DBNull.Value) ? "" : reader.GetString("page");
                    pvPageUrlList.Add(pvPageUrl);
                }

                getTrackedPagesResponse.pvPages = pvPageUrlList;
                getTrackedPagesResponse.status = Constants.ResponseStatus.SUCCESS;
                return getTrackedPagesResponse;
            }
            catch (Exception e)
            {
                // The FAIL status set next is overwritten when the two-month retry below runs.
                // That retry's response replaces this one entirely.
                Global.log.Error("GetTrackedPages exception：" + e);
                getTrackedPagesResponse.status = Constants.ResponseStatus.FAIL;

                #region 查询异常时改为只查本月
                // The retry passes months=1, which does not retry again, so the recursion is at
                // most one level deep. This call's finally block closes its own reader and
                // connection only after the retry returns, and the retry opens a connection of its
                // own.
                if (2 == months)
                {
                    getTrackedPagesResponse = GetTrackedPages(getTrackedPagesRequest, 1);
                }
                #endregion
            }
            finally
            {
                // The reader is closed before its connection. This block runs on the success path
                // too, after the response has been prepared for return.
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return getTrackedPagesResponse;
        }
        #endregion

        #region 获取页面统计开通时间

        /// <summary>
        /// Takes the earliest dateline in the cid's PvHour table as the open date and returns it as
        /// a string. An empty table gives an empty openDate with SUCCESS. An exception is only
        /// logged, so openDate and status keep whatever defaults the response object has.
        /// </summary>
        internal GetOpenDateResponse GetOpenDate(GetOpenDateRequest getOpenDateRequest)
        {
            GetOpenDateResponse getOpenDateResponse = new GetOpenDateResponse();
            string openDateStr = string.Empty;
            string table = CidConfigHelper.GetTableName("AD_BASE.PvHour", getOpenDateRequest.cid);
            // Ordering by dateline and taking one row yields the oldest row. Only its dateline
            // column is read below.
            string sql = string.Format("SELECT * FROM {0} ORDER BY dateline LIMIT 1;",table);
            Global.log.Info("GetOpenDate sql: " + sql);
            var conn = default(MySqlConnection);
            var reader = default(MySqlDataReader);

             try
             {
                conn = ConnectionFactory.GetInstance().CreateCidConnection(getOpenDateRequest.cid);
                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql);
                if (reader.Read())
                {
                    openDateStr = (reader["dateline"] == DBNull.Value) ? "" : reader.GetString("dateline");
                }
                getOpenDateResponse.openDate = openDateStr;
                getOpenDateResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                Global.log.Error("GetOpenDate exception:" + e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            
            return getOpenDateResponse;
        }

        #endregion

        #region 获取page、时间日维度的基本数据并处理日期数据
        /// <summary>
        /// Builds a daily series for each requested page between startDate and endDate, with one
        /// list per page. Days missing from the database are padded with placeholder rows that
        /// carry only the date, cid and page. All pages share one connection, which the finally
        /// block closes.
        /// </summary>
        internal GetPvByPageAndDateResponse GetPvByPageAndDate(GetPvByPageAndDateRequest pvRequest)
        {
            GetPvByPageAndDateResponse getPvByPageAndDateResponse = new GetPvByPageAndDateResponse();
            var conn = default(MySqlConnection);

            int cid = pvRequest.cid;
            int top = pvRequest.top;
            // Zero or a negative top means no caller limit. It becomes LIMIT 1000000, so a top of
            // 0 returns every grouped day row up to that bound.
            if (top <= 0)
            {
                top = 1000000;
            }
            string domain = pvRequest.domain;
            int level = pvRequest.level;
            try
            {
                //Pool ConnectionString
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);

                #region 获取表数量
                // The query construction below handles one or two table names for the requested
                // range.
                List<string> pvPageTableList = CidConfigHelper.GetTableNames(pvRequest.startDate, pvRequest.endDate, "AD_BASE.PvPage", cid);
                #endregion

                #region 设备条件
                // Device codes map to the SQL IN list: 0 gives "0", 1 gives "1", and 2 gives
                // "0,1", covering both. Any other value leaves the list empty.
                string device = "";
                if (pvRequest.device == 0)
                {
                    device = "0";
                }
                else if (1 == pvRequest.device)
                {
                    device = "1";
                }
                else if (2 == pvRequest.device)
                {
                    device = "0,1";
                }
                #endregion

                
                // A null or empty page list returns a response without data or a status set here.
                // The connection opened above is still closed by the finally block.
                if ((pvRequest.pagesList == null) || (pvRequest.pagesList.Count() == 0))
                {
                    return getPvByPageAndDateResponse;
                }
                // The reader variable is reused for every page and closed at the end of each
                // iteration. MySql.Data allows only one open reader per connection, so the next
                // page's query on the same connection needs that close first.
                var reader = default(MySqlDataReader);
                foreach (var page in pvRequest.pagesList)
                {
                    List<PvPageDataRes> pvPageList = new List<PvPageDataRes>();
                    
                    #region 页面条件

                    // Every page gets a fresh parameter list, so @page and @domain are bound anew
                    // for each query.
                    string pageword = "AND page=@page";
                    List<MySqlParameter> parameters = new List<MySqlParameter>();
                    parameters.Add(new MySqlParameter("@page", page));
                    #endregion

                    #region 构造SQL
                    string pageSQL = "";
                    //要查询表的数量

                    if (1 == pvPageTableList.Count)
                    {
                        #region 域名存在，则以域名为主
                        // When a domain is given, it filters the rows and level is ignored;
                        // otherwise, level filters them. Grouping by dateline sums all device and
                        // domain rows of a day into one row. SUM(avgduration*entryvisit) rebuilds
                        // total duration so the average can be weighted: rows averaging 10s over 4
                        // entries and 20s over 1 give duration 60 and an average of 12.
                        if (!string.IsNullOrEmpty(domain))
                        {
                             pageSQL = string.Format("SELECT cid,MIN(domain) AS domain,SUM(pv)AS pv,SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) as pagenum,SUM(entryvisit) AS entryvisit,MIN(dateline) AS dateline,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}' AND device IN({6}) {4}  GROUP BY dateline ORDER BY dateline ASC LIMIT {5}",
                                                       pvPageTableList[0], cid, pvRequest.startDate, pvRequest.endDate, pageword, top, device);
                             parameters.Add(new MySqlParameter("@domain", domain));
                        }
                        else
                        {
                            pageSQL = string.Format("SELECT cid,MIN(domain) AS domain,SUM(pv)AS pv,SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) as pagenum,SUM(entryvisit) AS entryvisit,MIN(dateline) AS dateline,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid={1} AND level={7} AND dateline>='{2}' AND dateline<='{3}' AND device IN({6}) {4}  GROUP BY dateline ORDER BY dateline ASC LIMIT {5}",
                                           pvPageTableList[0], cid, pvRequest.startDate, pvRequest.endDate, pageword, top, device, level);
                        }
                        #endregion
                    }
                    else if (2 == pvPageTableList.Count)
                    {
                        #region 域名存在，则以域名为主
                        if (!string.IsNullOrEmpty(domain))
                        {
                            // UNION ALL keeps identical rows from both tables, so a day's figures
                            // from each month add up instead of collapsing. The merged set is
                            // aliased A so it can be grouped by dateline.
                            pageSQL = string.Format("SELECT cid,MIN(domain) AS domain,SUM(pv)AS pv,SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) as pagenum,SUM(entryvisit) AS entryvisit,MIN(dateline) AS dateline,SUM(avgduration*entryvisit) AS duration FROM ((SELECT * FROM {0} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}' AND device IN({7}) {4}) UNION ALL (SELECT * FROM {6} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}'  AND device IN({7}) {4}))A GROUP BY dateline ORDER BY dateline ASC LIMIT {5}  ",
                                                           pvPageTableList[0], cid, pvRequest.startDate, pvRequest.endDate, pageword, top, pvPageTableList[1], device);
                            parameters.Add(new MySqlParameter("@domain", domain));
                        }
                        else
                        {
                            pageSQL = string.Format("SELECT cid,MIN(domain) AS domain,SUM(pv)AS pv,SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) as pagenum,SUM(entryvisit) AS entryvisit,MIN(dateline) AS dateline,SUM(avgduration*entryvisit) AS duration FROM ((SELECT * FROM {0} WHERE cid={1} AND level={8} AND dateline>='{2}' AND dateline<='{3}' AND device IN({7}) {4}) UNION ALL (SELECT * FROM {6} WHERE cid={1} AND level={8} AND dateline>='{2}' AND dateline<='{3}'  AND device IN({7}) {4}))A GROUP BY dateline ORDER BY dateline ASC LIMIT {5}  ",
                                                           pvPageTableList[0], cid, pvRequest.startDate, pvRequest.endDate, pageword, top, pvPageTableList[1], device,level);
                        }
                        #endregion
                    }
                    else
                    {
                        // With any other table count, pageSQL stays an empty string at this point.
                        log.Error(" pvPageTableList.Count>2 or pvPageTableList.Count==0");
                    }
                    #endregion
                    
                    log.Info("GetTopPageFromPvPage,pageSQL=" + pageSQL);
                    //真正执行sql
                    reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, pageSQL, parameters.ToArray());

                    #region 处理查询的结果
                    bool IsRead = false;
                    // dateTime starts one day before startDate and advances once per row read, so
                    // it holds the next expected day. For example, with startDate March 1 and rows
                    // for March 1 and March 4, the first row matches directly. At the second row,
                    // placeholders for March 2 and 3 are added, then the March 4 row.
                    DateTime dateTime = pvRequest.startDate.AddDays(-1);
                    while (reader.Read())
                    {


                        IsRead = true;
                        dateTime = dateTime.AddDays(1.0);
                        PvPageDataRes pvPageData = new PvPageDataRes();
                        pvPageData.cid = (reader["cid"] == DBNull.Value) ? 0 : reader.GetInt32("cid");
                        pvPageData.domain = (reader["domain"] == DBNull.Value) ? string.Empty : reader.GetString("domain");
                        pvPageData.page = page;
                        pvPageData.device = pvRequest.device;
                        pvPageData.pv = (reader["pv"] == DBNull.Value) ? 0 : reader.GetInt32("pv");
                        pvPageData.uv = (reader["uv"] == DBNull.Value) ? 0 : reader.GetInt32("uv");
                        pvPageData.ip = (reader["ip"] == DBNull.Value) ? 0 : reader.GetInt32("ip");
                        pvPageData.dateline = (reader["dateline"] == DBNull.Value) ? DateTime.MinValue.Date : reader.GetDateTime("dateline");
                        pvPageData.bounce = (reader["bounce"] == DBNull.Value) ? 0 : reader.GetInt32("bounce");
                        pvPageData.entryvisit = (reader["entryvisit"] == DBNull.Value) ? 0 : reader.GetInt32("entryvisit");
                        pvPageData.pagenum = (reader["pagenum"] == DBNull.Value) ? 0 : reader.GetInt32("pagenum");
                        pvPageData.duration = (reader["duration"] == DBNull.Value) ? 0 : reader.GetDouble("duration");

                        // The averages are weighted by entry visits and rounded to two decimals.
                        // An entryvisit of 0 yields 0 instead of dividing by zero. For example,
                        // bounce 1 with entryvisit 3 gives a bouncerate of 0.33.
                        pvPageData.avgduration = pvPageData.entryvisit == 0 ? 0 : Math.Round(pvPageData.duration / pvPageData.entryvisit, 2);
                        pvPageData.bouncerate = pvPageData.entryvisit == 0 ? 0 : Math.Round((double)pvPageData.bounce / pvPageData.entryvisit, 2);
                        pvPageData.avgpv = pvPageData.entryvisit == 0 ? 0 : Math.Round((double)pvPageData.pagenum / pvPageData.entryvisit, 2);

                        #region 数据库里面没有数据的日期补0处理
                        //pvPageData.dateline != dateTime 不相等则补0处理
                        while (dateTime < pvPageData.dateline)
                        {
                            // A placeholder row sets only the date, cid and page. Its counters
                            // keep their defaults and its device is not set.
                            PvPageDataRes pvRow = new PvPageDataRes();
                            pvRow.dateline = dateTime;
                            pvRow.cid = pvRequest.cid;
                            pvRow.page = page;
                            pvPageList.Add(pvRow);
                            dateTime = dateTime.AddDays(1.0);//日期加1，再次判断是否相等

                        }

                        #endregion

                        pvPageList.Add(pvPageData);
                    }

                    if (IsRead)
                    {
                        // The last list element is the last database row, because placeholders are
                        // inserted before each row. Trailing days then run from the day after it
                        // through endDate inclusive. For example, a last row on March 4 with
                        // endDate March 6 adds March 5 and March 6.
                        for (DateTime i = pvPageList[pvPageList.Count - 1].dateline.AddDays(1.0); i <= pvRequest.endDate; i = i.AddDays(1.0))
                        {
                            PvPageDataRes pvRow = new PvPageDataRes();
                            pvRow.dateline = i;
                            pvRow.cid = pvRequest.cid;
                            pvRow.page = page;
                            pvPageList.Add(pvRow);
                        }

                    }
                    else
                    {
                        // When no row came back at all, the whole range is placeholders: startDate
                        // March 1 to endDate March 3 gives three rows.
                        for (DateTime i = pvRequest.startDate; i <= pvRequest.endDate; i = i.AddDays(1.0))
                        {
                            PvPageDataRes pvRow = new PvPageDataRes();
                            pvRow.dateline = i;
                            pvRow.cid = pvRequest.cid;
                            pvRow.page = page;
                            pvPageList.Add(pvRow);
                        }
                    }
                    #endregion

                    // Lists are appended in the order of pagesList, so position i of
                    // pvPageListList belongs to pagesList[i].
                    getPvByPageAndDateResponse.pvPageListList.Add(pvPageList);
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                // SUCCESS is set only after every page has been processed. An exception on a later
                // page sets FAIL, but lists already added for earlier pages stay in the response.
                getPvByPageAndDateResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + ",GetPvByPageAndDate", e);
                getPvByPageAndDateResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = Constants.WebServiceErrorCode.DB_EXCEPTION;
                wse.errmsg = "DB_EXCEPTION";
                getPvByPageAndDateResponse.errors.Add(wse);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return getPvByPageAndDateResponse;
        }
        #endregion

        #region 核心页面/所有页面

        /// <summary>
        /// Ranks pages over the range by the requested order column, joined with the key-page table
        /// for alias and status. FOCUS keeps only key pages with status 1, fuzzyPages filters page
        /// or alias by substring, and isSum collapses the ranked rows into one total row. Ratios
        /// are taken against site totals fetched separately.
        /// </summary>
        internal GetPvPageByXResponse GetPvPageByX(GetPvPageByXRequest pvRequest)
        {
            GetPvPageByXResponse getPvPageByXResponse = new GetPvPageByXResponse();
            var conn = default(MySqlConnection);
            var reader = default(MySqlDataReader);
            int cid = pvRequest.cid;
            int top = pvRequest.top;
            DateTime startTime = pvRequest.startDate;
            DateTime endTime = pvRequest.endDate;
            List<string> fuzzyPages = new List<string>();
            // The request's list replaces the empty one. A null list throws at the Count loop
            // below, which the catch turns into FAIL.
            fuzzyPages = pvRequest.fuzzyPages;
           
            List<PvPageDataRes> pvPageDataResList = new List<PvPageDataRes>();
            string domain = pvRequest.domain;
            int level = pvRequest.level;
            if (top <= 0)
            {
                top = 1000000;
            }
            try
            {
                #region 设备和表的计算
                List<string> pvPageTableList = CidConfigHelper.GetTableNames(startTime, endTime, "AD_BASE.PvPage", cid);
                string keyPageTable = CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid);
                //Pool ConnectionString
                conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);

                // The helper receives the same cid, connection, dates, device, domain and level.
                // Element 0 is the PV total used for pvRatio below.
                int[] totalPVUVSum = getTotalPVAndUVForPVAnalysisDataByPvPage(pvRequest.cid, conn, pvRequest.startDate, pvRequest.endDate, pvRequest.device,pvRequest.domain,pvRequest.level);
                int totalPVSum = totalPVUVSum[0];
                int totalUVSum = totalPVUVSum[1];

                string pageCondition = "";
                string pagePattern = "";
                StringBuilder deviceCondition = new StringBuilder();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                List<string> fuzzyPageParams = new List<string>();
                // Every fuzzy term gets its own parameter, @fuzzyPage0, @fuzzyPage1 and so on,
                // wrapped in % for a substring LIKE: "news" becomes "%news%".
                for (int index = 0; index < fuzzyPages.Count; index++)
                {
                    string paramName = "@fuzzyPage" + index;
                    fuzzyPageParams.Add(paramName);
                    parameters.Add(new MySqlParameter(paramName, "%" + fuzzyPages[index] + "%"));
                }
                // FOCUS matches against page1, the key-page table's page, while ALL matches
                // B.page, the traffic page; both also match pagealias. Two terms give WHERE (page1
                // LIKE @fuzzyPage0 OR page1 LIKE @fuzzyPage1 OR pagealias LIKE @fuzzyPage0 OR
                // pagealias LIKE @fuzzyPage1).
                if (fuzzyPages.Count != 0 && pvRequest.type == GetPvPageByXRequest.KP_TYPE.FOCUS)
                {
                    pagePattern = "WHERE (page1 LIKE " + string.Join(" OR page1 LIKE ", fuzzyPageParams) + " OR pagealias LIKE " +
                        string.Join(" OR pagealias LIKE ", fuzzyPageParams) + ")";
                }
                else if(fuzzyPages.Count != 0 && pvRequest.type == GetPvPageByXRequest.KP_TYPE.ALL)
                {
                    pagePattern = "WHERE (B.page LIKE " + string.Join(" OR B.page LIKE ", fuzzyPageParams) + " OR pagealias LIKE " +
                        string.Join(" OR pagealias LIKE ", fuzzyPageParams) + ")";
                }
               
                // whereCondition is placed right after pagePattern in the SQL. It continues an
                // existing WHERE with AND, or starts one when there is no pattern. For types other
                // than FOCUS it stays empty, and with the LEFT JOIN, pages without a key-page
                // entry then remain with NULL alias and status.
                string whereCondition = string.Empty;
                string joinCondition = " LEFT JOIN";
                if (pvRequest.type == GetPvPageByXRequest.KP_TYPE.FOCUS)
                {
                    if (fuzzyPages.Count != 0)
                    {
                        whereCondition = " AND ";
                    }
                    else {
                        whereCondition = "WHERE";
                    }
                    whereCondition += " `status`=1 ";
                    joinCondition = " LEFT JOIN";
                }

                //下面构造设备条件
                #region 构造设备查询条件
                if (pvRequest.device == 0)
                {
                    deviceCondition.Append("0");

                }
                else if (1 == pvRequest.device)
                {
                    deviceCondition.Append("1");
                }
                else if (2 == pvRequest.device)
                {
                    deviceCondition.Append("0,1");
                }
                #endregion

                string orderByCondition;
                // The lowercased order word serves as a column name twice. It appears in "{4}<>0",
                // which drops raw rows where that column is 0 before grouping, and in the final
                // descending ORDER BY. For example, an order word whose text is "pv" ranks pages
                // by summed pv.
                orderByCondition = orderByCondition = pvRequest.orderWord.ToString().ToLower();//取出排序
                #endregion

                #region 构造SQL
                string pageSQL = "";
                if (1 == pvPageTableList.Count)
                {
                    #region 域名存在，则以域名为主
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // B sums the traffic of each page. C is the key-page rows whose status is
                        // not -1, and the two are joined on page and cid. The outer query applies
                        // the fuzzy and status filters, then orders and limits. dateline in B is
                        // not aggregated, so it comes from one row of the group.
                        pageSQL = string.Format("SELECT * FROM ((SELECT cid,domain,page,SUM(pv) AS pv, SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(entryvisit) AS entryvisit,dateline,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}' AND device IN({6}) AND {4}<>0  GROUP BY page )B {10} (SELECT cid,page AS page1,pagealias,`status` FROM {7} WHERE `status`<>-1)C ON B.page=C.page1 AND B.cid=C.cid) {8}{9} ORDER BY {4} DESC LIMIT {5}",
                                                 pvPageTableList[0], cid, startTime, endTime, orderByCondition, top, deviceCondition.ToString(), keyPageTable, pagePattern, whereCondition, joinCondition);
                        parameters.Add(new MySqlParameter("@domain", domain));
                    }
                    else
                    {
                        // Here level is concatenated into the format string directly rather than
                        // passed as a numbered placeholder.
                        pageSQL = string.Format("SELECT * FROM ((SELECT cid,domain,page,SUM(pv) AS pv, SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(entryvisit) AS entryvisit,dateline,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid={1} AND level="+level+" AND dateline>='{2}' AND dateline<='{3}' AND device IN({6}) AND {4}<>0  GROUP BY page )B {10} (SELECT cid,page AS page1,pagealias,`status` FROM {7} WHERE `status`<>-1)C ON B.page=C.page1 AND B.cid=C.cid) {8}{9} ORDER BY {4} DESC LIMIT {5}",
                                               pvPageTableList[0], cid, startTime, endTime, orderByCondition, top, deviceCondition.ToString(), keyPageTable, pagePattern, whereCondition, joinCondition);
                    }
                    #endregion
                }
                else if (2 == pvPageTableList.Count)
                {
                    #region 域名存在，则以域名为主
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // Both monthly tables are filtered identically and merged with UNION ALL
                        // as A before the per-page grouping, so a page's rows from both months sum
                        // together.
                        pageSQL = string.Format("SELECT * FROM ((SELECT cid,domain,page,SUM(pv) AS pv, SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(entryvisit) AS entryvisit,dateline,SUM(avgduration*entryvisit) AS duration FROM ((SELECT * FROM {0} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}' AND device IN({7}) AND {4}<>0) UNION ALL (SELECT * FROM {6} WHERE cid={1} AND domain=@domain AND dateline>='{2}' AND dateline<='{3}'  AND device IN({7}) AND {4}<>0))A  GROUP BY page )B {11} (SELECT cid,page AS page1,pagealias,`status` FROM {8} WHERE `status`<>-1)C ON B.page=C.page1 AND B.cid=C.cid) {9}{10} ORDER BY {4} DESC LIMIT {5}  ",
                                                    pvPageTableList[0], cid, startTime, endTime, orderByCondition, top, pvPageTableList[1], deviceCondition.ToString(), keyPageTable, pagePattern, whereCondition, joinCondition);
                        parameters.Add(new MySqlParameter("@domain", domain));
                    }
                    else
                    {
                        pageSQL = string.Format("SELECT * FROM ((SELECT cid,domain,page,SUM(pv) AS pv, SUM(uv) AS uv,SUM(ip) AS ip,SUM(bounce) AS bounce,SUM(pagenum) AS pagenum,SUM(entryvisit) AS entryvisit,dateline,SUM(avgduration*entryvisit) AS duration FROM ((SELECT * FROM {0} WHERE cid={1} AND level=" + level + " AND dateline>='{2}' AND dateline<='{3}' AND device IN({7}) AND {4}<>0) UNION ALL (SELECT * FROM {6} WHERE cid={1} AND level=" + level + " AND dateline>='{2}' AND dateline<='{3}'  AND device IN({7}) AND {4}<>0))A  GROUP BY page )B {11} (SELECT cid,page AS page1,pagealias,`status` FROM {8} WHERE `status`<>-1)C ON B.page=C.page1 AND B.cid=C.cid) {9}{10} ORDER BY {4} DESC LIMIT {5}  ",
                                                     pvPageTableList[0], cid, startTime, endTime, orderByCondition, top, pvPageTableList[1], deviceCondition.ToString(), keyPageTable, pagePattern, whereCondition, joinCondition);
                    }
                    #endregion
                }
                else
                {
                    log.Error(" pvPageTableList.Count>2 or pvPageTableList.Count==0");
                }
                #endregion

                log.Info("GetPvPageByX, xSQL=" + pageSQL);
                //真正执行sql

                reader = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, pageSQL, parameters.ToArray());

                while (reader.Read())
                {
                    PvPageDataRes pvPageData = new PvPageDataRes();
                    pvPageData.cid = (reader["cid"] == DBNull.Value) ? 0 : reader.GetInt32("cid");
                    pvPageData.domain = (reader["domain"] == DBNull.Value) ? string.Empty : reader.GetString("domain"); 
                    // page1 from the key-page table is used only when the traffic page column is
                    // NULL.
                    pvPageData.page = (reader["page"] == DBNull.Value) ? reader.GetString("page1") : reader.GetString("page");
                    pvPageData.device = pvRequest.device;
                    pvPageData.pv = (reader["pv"] == DBNull.Value) ? 0 : reader.GetInt32("pv");
                    pvPageData.uv = (reader["uv"] == DBNull.Value) ? 0 : reader.GetInt32("uv");
                    pvPageData.ip = (reader["ip"] == DBNull.Value) ? 0 : reader.GetInt32("ip");
                    pvPageData.dateline = (reader["dateline"] == DBNull.Value) ? DateTime.MinValue.Date : reader.GetDateTime("dateline");
                    pvPageData.bounce = (reader["bounce"] == DBNull.Value) ? 0 : reader.GetInt32("bounce");
                    pvPageData.entryvisit = (reader["entryvisit"] == DBNull.Value) ? 0 : reader.GetInt32("entryvisit");
                    pvPageData.pagenum = (reader["pagenum"] == DBNull.Value) ? 0 : reader.GetInt32("pagenum");
                    pvPageData.duration = (reader["duration"] == DBNull.Value) ? 0 : reader.GetDouble("duration");
                    pvPageData.alias = (reader["pagealias"] == DBNull.Value) ? string.Empty : reader.GetString("pagealias");
                    // A page counts as key only when status reads "1". A NULL status from an
                    // unmatched LEFT JOIN converts to an empty string and so gives false.
                    pvPageData.key = "1" == reader["status"].ToString() ? true : false;
                    
                    pvPageDataResList.Add(pvPageData);
                    
                }
                // The counters of the already filtered and top-limited rows are summed into one
                // row that replaces the list. Its page, domain and alias are left unset. The
                // averages computed below then come from the sums, so they are weighted by entry
                // visits: durations 60 and 40 over 5 and 5 entries give 10.
                if (pvRequest.isSum)
                {
                    PvPageDataRes pvPageData = new PvPageDataRes();
                    pvPageData.cid = cid;
                    pvPageData.device = pvRequest.device;
                    foreach (var item in pvPageDataResList)
                    {
                        pvPageData.bounce += item.bounce;
                        pvPageData.duration += item.duration;
                        pvPageData.entryvisit += item.entryvisit;
                        pvPageData.ip += item.ip;
                        pvPageData.pagenum += item.pagenum;
                        pvPageData.pv += item.pv;
                        pvPageData.uv += item.uv;
                    }
                    pvPageDataResList.Clear();
                    pvPageDataResList.Add(pvPageData);
                }
                getPvPageByXResponse.pvPageData = pvPageDataResList;
                foreach (var item in getPvPageByXResponse.pvPageData)
                {
                    //计算百分比以及avg值
                    item.pvRatio = totalPVSum == 0 ? 0 : (double)item.pv / totalPVSum;
                    // Unlike GetPvByPageAndDate, these averages are not rounded. pvRatio divides
                    // by the site-wide PV total, so 250 page views out of 1000 give 0.25.
                    item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                    item.avgpv = item.entryvisit == 0 ? 0 : (double)item.pagenum / (double)item.entryvisit;
                    item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce / (double)item.entryvisit;
                }
                getPvPageByXResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + ",GetPvPageByX", e);
                getPvPageByXResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                wse.errorCode = Constants.WebServiceErrorCode.DB_EXCEPTION;
                wse.errmsg = "DB_EXCEPTION";
                getPvPageByXResponse.errors.Add(wse);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return getPvPageByXResponse;
        }

        #endregion
        #region PV分析PVAnalysisData 按时间  得到 bounce,entryvisit,pv,ip,uv,avgduration,avgpv PV分析用
        /// <summary>
        /// Opens the connection for the cid here and passes it to GetDetailedPVAnalysisDataByDate,
        /// which builds the list. This method keeps ownership and closes the connection in finally.
        /// Any exception is reported as DB_SELECT_EXCEPTION with status FAIL.
        /// </summary>
        internal GetPVAnalysisDataByDateResponse GetPVAnalysisDataByDate(GetPVAnalysisDataByDateRequest getPVAnalysisDataByDateRequest)
        {
            GetPVAnalysisDataByDateResponse getPVAnalysisDataByDateResponse = new GetPVAnalysisDataByDateResponse();
            var conn = default(MySqlConnection);
            try
            {
                //Pool ConnectionString
                conn = ConnectionFactory.GetInstance().CreateCidConnection(getPVAnalysisDataByDateRequest.cid);
                List<PVAnalysisData> pvAnalysisDataList = new List<PVAnalysisData>();
                pvAnalysisDataList = GetDetailedPVAnalysisDataByDate(getPVAnalysisDataByDateRequest.cid,getPVAnalysisDataByDateRequest.level,conn, getPVAnalysisDataByDateRequest.startTime, getPVAnalysisDataByDateRequest.endTime, getPVAnalysisDataByDateRequest.device,getPVAnalysisDataByDateRequest.isSum);
                getPVAnalysisDataByDateResponse.pvAnalysisDataList = pvAnalysisDataList;
                getPVAnalysisDataByDateResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                getPVAnalysisDataByDateResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError wse = new WebServiceError();
                // The log entry concatenates the thread id and the exception text into one
                // message.
                Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + e);
                wse.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                wse.errmsg = "DB_SELECT_EXCEPTION";
                getPVAnalysisDataByDateResponse.errors.Add(wse);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return getPVAnalysisDataByDateResponse;
        }
        #endregion
       
    }
}
