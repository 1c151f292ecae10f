/*
 * Serves page-view report requests for one customer id: focus keywords, per-page PV/UV, and
 * referer-domain analysis by device, level and an optional domain filter. Each internal entry
 * method opens one connection for the cid, runs its queries on it through the private helpers, and
 * closes it in finally. A failure becomes a FAIL status plus one WebServiceError instead of an
 * exception. Referer analysis runs in order: total PV/UV, then a ranked referer-domain list (top
 * or fuzzy), then detail rows for those domains, then sorting against the total. The helpers read
 * the per-cid PvRef table, map device 0, 1 and any other value to PC, mobile and both, and close
 * their readers after reading.
 */
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        /// <summary>
        /// Lists the focus keywords with status 0 for the customer from the customer's own table.
        /// count equals the number of keywords returned.
        /// </summary>
        internal FocusKeywordsResponse GetAllFocusKeywords(int cid)
        {
            // With no matching rows the loop never runs, so the response is SUCCESS with an empty
            // results list and count is never incremented.
            FocusKeywordsResponse focusKeywordsResponse = new FocusKeywordsResponse();
            List<KeywordResult> res = new List<KeywordResult>();
            string sql = string.Empty;
            // The table name is resolved per cid, so each customer may read from its own table.
            string tableNameWithCID = CidConfigHelper.GetTableName("AD_BASE.DAFocusKeyword", cid);
            MySqlConnection connectedConnection = null;
            MySqlDataReader reader = null;
            WebServiceError wee = new WebServiceError(); ;
            try
            {
                Global.log.Info("Enter try");
                // The table name and the integer cid are both placed into the text with
                // string.Format, so the reader call below passes null for parameters.
                sql = string.Format("SELECT keyword FROM {0} WHERE cid={1} AND `status`=0;",
                tableNameWithCID, cid);
                Global.log.Info("Select FocusKeyword sql = " + sql);
                // The connection is created for the same cid that picked the table name, so the
                // query runs where that customer's table is reached.
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(cid);
                reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, sql, null);
                while (reader.Read())
                {
                    KeywordResult keywordResult = new KeywordResult();
                    // ToString on a DBNull value gives an empty string, so a NULL keyword becomes
                    // an empty KeywordResult instead of an exception.
                    keywordResult.keyword = reader["keyword"].ToString();
                    res.Add(keywordResult);
                    focusKeywordsResponse.count++;
                }
                // results is assigned only on success. On a database error, only the error entry
                // and status 1001 are set.
                focusKeywordsResponse.results = res;
                focusKeywordsResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception lands here, including one thrown while the connection is created,
                // and it is always reported as DB_SELECT_EXCEPTION.
                Global.log.Error("DB_EXCEPTION:" + ex);
                wee.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                wee.errmsg = "DB_SELECT_EXCEPTION";
                focusKeywordsResponse.errors.Add(wee);
                focusKeywordsResponse.status = Constants.ResponseStatus.FAIL;
            }
            finally
            {
                // The null check covers a failure inside CreateCidConnection, where no connection
                // was ever assigned.
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            return focusKeywordsResponse;
        }
        //4.2 pv-report/getpvbypagelist - 获取PV/UV
        internal GetPvByPageListResponse GetPvByPageList(GetPvByPageListRequest pvRequest)
        {
            // Gets per-page PV/UV for the requested pages, dates and device on one cid connection,
            // and hands the isSUM flag on to GetDetailPvPage. The result list is wrapped in the
            // response.
            GetPvByPageListResponse getPvByPageListResponse = new GetPvByPageListResponse();
            List<PvPageDataRes> pagePvList = new List<PvPageDataRes>();
            MySqlConnection connectedConnection = null;
            WebServiceError wee = new WebServiceError();
            try
            {
                connectedConnection = ConnectionFactory.GetInstance()
                    .CreateCidConnection(pvRequest.cid);
                //获取当前页面数据
                pagePvList = GetDetailPvPage(pvRequest.cid, connectedConnection, pvRequest.startDate,
                    pvRequest.endDate, pvRequest.pagesList, pvRequest.device, pvRequest.pagesList,
                    pvRequest.isSUM);
                // PagePvList is assigned only when GetDetailPvPage returns normally. After an
                // exception it is left unassigned and the response carries FAIL and one error
                // entry.
                getPvByPageListResponse.PagePvList = pagePvList;
                getPvByPageListResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString()
                    + ",GetPvByPageList", ex);
                getPvByPageListResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError err = new WebServiceError();
                // This method reports DB_EXCEPTION, while the keyword and analysis methods here
                // report DB_SELECT_EXCEPTION, so a client sees different codes depending on the
                // endpoint.
                err.errorCode = Constants.WebServiceErrorCode.DB_EXCEPTION;
                err.errmsg = "DB_EXCEPTION";
                getPvByPageListResponse.errors.Add(err);
            }
            finally
            {
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            return getPvByPageListResponse;
        }
        //4.3 pv-report/getpvanalysisdatav2 - 获取pv分析数据
        internal GetPVAnalysisDataResponse GetPVAnalysisDataV1(
         GetPVAnalysisDataRequestV1 getPVAnalysisDataRequestV1)
        {

             // The inner request carries all filters. The V1 wrapper only adds the optional
             // website list used for fuzzy matching.
             GetPVAnalysisDataRequest getPVAnalysisDataRequest = new GetPVAnalysisDataRequest();
            getPVAnalysisDataRequest = getPVAnalysisDataRequestV1.request;
            List<string> websiteList = new List<string>();
            // websiteList picks between the top and the fuzzy referer query below, and an empty
            // list selects the top query. A null list makes the Count check throw inside the try,
            // which ends as FAIL.
            websiteList = getPVAnalysisDataRequestV1.websitesList;
            int PCtotalpv = 0, PCtotaluv = 0, Mobiletotalpv = 0, Mobiletotaluv = 0, alltotalpv = 0, alltotaluv;
            // Every total starts at zero. The sorter below reads the total for the requested
            // device even if the total query above threw.
            alltotalpv = alltotaluv=Mobiletotaluv = Mobiletotalpv = PCtotaluv = PCtotalpv = 0;
            // Starts empty, so the sort step after the try still gets a list when the referer
            // query threw before assigning it.
            List<object> refdomains = new List<object>();
            GetPVAnalysisDataResponse getPVAnalysisDataResponse = new GetPVAnalysisDataResponse();
            MySqlConnection connectedConnection = null;
            //当前top为0表示不做top限制
            if (getPVAnalysisDataRequest.top <= 0) getPVAnalysisDataRequest.top = 1000000000;
            try
            {
                // One connection serves the total, referer and detail queries in turn. Each helper
                // closes its reader before the next command runs on it.
                connectedConnection = ConnectionFactory.GetInstance()
                    .CreateCidConnection(getPVAnalysisDataRequest.cid);
                //计算当前所有数据的总量
                if (1 == getPVAnalysisDataRequest.device)
                {
                    // Note the argument mapping: the request's level goes in as the statistic
                    // level, which decides the empty-referer filter, while domainlevel goes in as
                    // the int level that fills the SQL level= filter.
                    int[] result = getTotalPVAndUVForPVAnalysisDataV1(getPVAnalysisDataRequest.cid,
                        getPVAnalysisDataRequest.level, connectedConnection, getPVAnalysisDataRequest.startTime,
                        getPVAnalysisDataRequest.endTime, 1, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                    // Only the pair for the requested device is filled, and the other two pairs
                    // stay at 0.
                    Mobiletotalpv = result[0];
                    Mobiletotaluv = result[1];
                }
                else if (getPVAnalysisDataRequest.device == 0)
                {
                    int[] result = getTotalPVAndUVForPVAnalysisDataV1(getPVAnalysisDataRequest.cid,
                       getPVAnalysisDataRequest.level, connectedConnection, getPVAnalysisDataRequest.startTime,
                       getPVAnalysisDataRequest.endTime, 0, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                    PCtotalpv = result[0];
                    PCtotaluv = result[1];
                }
                else
                {
                    //get alltotalpv and alltotaluv
                    int[] result = getTotalPVAndUVForPVAnalysisDataV1(getPVAnalysisDataRequest.cid,
                       getPVAnalysisDataRequest.level, connectedConnection, getPVAnalysisDataRequest.startTime,
                       getPVAnalysisDataRequest.endTime, 2, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                    // Any device other than 0 or 1 is totalled over both devices, not only the
                    // value 2. It is passed as 2, and the result is stored in the all pair.
                    alltotalpv = result[0];
                    alltotaluv = result[1];
                }

                //获取top来源域名
                if (websiteList.Count == 0
                    || getPVAnalysisDataRequestV1.request.level == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE)
                {
                    // At TYPE level the website list is ignored, so fuzzy matching only applies at
                    // other levels. The raw device value is passed, and the helper maps 0, 1 and
                    // anything else itself.
                    refdomains = GetTopRefererDomainsFromPvRefV1(getPVAnalysisDataRequest.cid,
                        getPVAnalysisDataRequest.level, connectedConnection, getPVAnalysisDataRequest.startTime,
                        getPVAnalysisDataRequest.endTime, getPVAnalysisDataRequest.device, getPVAnalysisDataRequest.top
                        , getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                }
                else
                {
                    // Reached only with a non-empty website list at a level other than TYPE. The
                    // returned order follows summed PV descending, cut to top rows.
                    refdomains = GetFuzzyRefererDomainsFromPvRef(getPVAnalysisDataRequest.cid, websiteList,
                        connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime,
                        getPVAnalysisDataRequest.device, getPVAnalysisDataRequest.top
                        , getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                }

                //检查交叉部分是否为空
                if (refdomains.Count == 0 && getPVAnalysisDataRequestV1.request.isSum)
                {
                    // One empty PVAnalysisData instance is added to all three lists, so they share
                    // the same object. Because isSum is set, the sort step below then handles the
                    // list for the requested device and passes its UV total.
                    PVAnalysisData pVAnalysisData = new PVAnalysisData();
                    getPVAnalysisDataResponse.mobValue.Add(pVAnalysisData);
                    getPVAnalysisDataResponse.pcValue.Add(pVAnalysisData);
                    getPVAnalysisDataResponse.totalValue.Add(pVAnalysisData);
                }
                else
                {
                    //获取具体的详细数据
                    if (getPVAnalysisDataRequest.device == 0)
                    {
                        // Reached when refdomains is non-empty, or when it is empty and isSum is
                        // false. In the latter case the detail call still runs with an empty
                        // domain list. Only the list for the requested device is replaced.
                        getPVAnalysisDataResponse.pcValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid,
                            connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime,
                            0, refdomains, getPVAnalysisDataRequest.level,
                            getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain
                            , getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                    }
                    else if (1 == getPVAnalysisDataRequest.device)
                    {
                        getPVAnalysisDataResponse.mobValue = GetDetailedPVAnalysisData(
                          getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime,
                          getPVAnalysisDataRequest.endTime, 1, refdomains, getPVAnalysisDataRequest.level,
                          getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain
                          , getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                    }
                    else
                    {
                        // Device 2 and any other value outside 0 and 1 fill totalValue and are
                        // queried as device 2, in line with the total query above.
                        getPVAnalysisDataResponse.totalValue = GetDetailedPVAnalysisData(
                          getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime,
                          getPVAnalysisDataRequest.endTime, 2, refdomains, getPVAnalysisDataRequest.level,
                          getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain
                          , getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                    }
                }
                // SUCCESS is set only after every query above returned. The sort step after the
                // finally block can still replace the device list.
                getPVAnalysisDataResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                getPVAnalysisDataResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError wee = new WebServiceError();
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + e);
                wee.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                wee.errmsg = "DB_SELECT_EXCEPTION";
                getPVAnalysisDataResponse.errors.Add(wee);
            }
            finally
            {
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }

            // This post-processing runs after the finally block, so it also runs when the try
            // failed with status 1001. It then works on whatever lists were filled before the
            // exception. The last argument is -1 for per-domain rows and the device's UV total
            // only when isSum is set.
            if (getPVAnalysisDataRequest.level == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE
                && 2 == getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)
            {
                // Only the WEBSITE level with both devices passes refdomains here, so the sorter
                // can line rows up with the referer order returned by the top or fuzzy query.
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, refdomains, alltotalpv, getPVAnalysisDataRequest.level, -1);
            }
            else if (0 == getPVAnalysisDataRequest.level
                && 2 == getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)
            {
                // Level value 0 with both devices is sorted against alltotalpv without a domain
                // list.
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, alltotalpv, getPVAnalysisDataRequest.level, -1);
            }
            else if (2 != getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)
            {
                // This branch takes device 0 or 1 without isSum, and also any device value other
                // than 0, 1 and 2 without isSum. Those other values, such as 3 or -1, sort
                // totalValue against alltotalpv with -1 as the last argument.
                if (getPVAnalysisDataRequest.device == 0)
                {
                    getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, null, PCtotalpv, getPVAnalysisDataRequest.level, -1);
                }
                else if (1 == getPVAnalysisDataRequest.device)
                {
                    getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, null, Mobiletotalpv, getPVAnalysisDataRequest.level, -1);
                }
                else
                {
                    getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, alltotalpv, getPVAnalysisDataRequest.level, -1);
                }
            }
            else
            {
                // This final branch runs when isSum is set. It also runs when device is 2 without
                // isSum at a level that is neither WEBSITE nor value 0. In both cases the device's
                // UV total is passed as the last argument instead of -1.
                if (getPVAnalysisDataRequest.device == 0)
                {
                    getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, null, PCtotalpv, getPVAnalysisDataRequest.level, PCtotaluv);
                }
                else if (1 == getPVAnalysisDataRequest.device)
                {
                    getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, null, Mobiletotalpv, getPVAnalysisDataRequest.level, Mobiletotaluv);
                }
                else
                {
                    // For device 2 with isSum, both alltotalpv and alltotaluv come from the
                    // both-devices total query run with device 2.
                    getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, alltotalpv, getPVAnalysisDataRequest.level, alltotaluv);
                }
            }
            return getPVAnalysisDataResponse;
        }
        //获取模糊匹配的来源域名
        private List<object> GetFuzzyRefererDomainsFromPvRef(int cid, List<string> websiteList,
           MySqlConnection connectedConnection, DateTime startDate, DateTime endDate,
           int device, int top, string domain, int level, bool isFirstRefDomain)
        {
            // Returns the referer domains, or first-level referer domains, that contain any given
            // website as a substring. They are ranked by summed PV and cut to top. The caller then
            // passes this string list as the domain set to the detail and sort steps.
            List<object> refDomains = new List<object>();
            String device_str = "";
            // Device 0 selects PC rows, 1 selects mobile rows, and any other value selects both
            // through IN (0,1).
            if (device == 0)
                device_str = "0";
            else if (device == 1)
                device_str = "1";
            else
                device_str = "0,1";
            // One parameter list collects the @website values and, later, @domain, and it is
            // passed whole to the reader.
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            List<string> websitePatterns = new List<string>();
            // Each website gets its own numbered parameter, @website0, @website1 and so on. Two
            // websites give "(refererdomain LIKE CONCAT('%', @website0, '%') OR refererdomain LIKE
            // CONCAT('%', @website1, '%'))". The % wildcards are added in SQL, so the values are
            // bound as parameters and matched as substrings.
            for (int index = 0; index < websiteList.Count; index++)
            {
                websitePatterns.Add("CONCAT('%', @website" + index + ", '%')");
                parameters.Add(new MySqlParameter("@website" + index, websiteList[index]));
            }
            string refererCondition = "(refererdomain LIKE " + String.Join(" OR refererdomain LIKE ", websitePatterns) + ")";
            // When grouping by first-level domain, the LIKE match is also done against
            // refererfirstdomain, so the filter and the grouping use the same column.
            if (isFirstRefDomain)
            {
                refererCondition = "(refererfirstdomain LIKE " + String.Join(" OR refererfirstdomain LIKE ", websitePatterns) + ")";
            }
            // The PvRef table name is resolved per cid here and in the other two helpers, so they
            // all read the same customer table.
            string tableNameWithCID = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            string sql = string.Empty;
            // Four SQL variants are used: first-level or full referer grouping, each with a domain
            // or a level filter. In the first-level variants the empty check still tests
            // refererdomain, while LIKE and GROUP BY use refererfirstdomain. Dates go in as quoted
            // text from DateTime's default ToString, which follows the current culture, and both
            // bounds are inclusive.
            if (isFirstRefDomain)
            {
                //按照一级域名统计
                if (!string.IsNullOrEmpty(domain))
                {
                    //如果域名不为空
                    sql = @"SELECT refererfirstdomain AS refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" AND {5} GROUP BY refererfirstdomain ORDER BY sumpv DESC LIMIT {6};";
                    // A non-empty domain filters on domain instead of level. The level argument is
                    // then not passed, because {7} does not occur in this string. The @domain
                    // parameter is added after the LIKE parameters, so every parameter name must
                    // stay unique.
                    sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, refererCondition, top);
                    parameters.Add(new MySqlParameter("@domain", domain));
                }
                else
                {
                    //域名为空
                    sql = @"SELECT refererfirstdomain AS refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level={7} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" AND {5} GROUP BY refererfirstdomain ORDER BY sumpv DESC LIMIT {6};";
                    // Without a domain the rows are filtered by level through placeholder {7}.
                    // Rows with type 10 and rows with an empty refererdomain are always excluded.
                    sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, refererCondition, top, level);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    //如果域名不为空
                    sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" AND {5} GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {6};";
                    sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, refererCondition, top);
                    // In this branch the format arguments stop at top, since {7} does not occur
                    // and only placeholders 0 to 6 are filled.
                    parameters.Add(new MySqlParameter("@domain", domain));
                }
                else
                {
                    //域名为空
                    sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level={7} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" AND {5} GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {6};";
                    // top fills LIMIT {6} and level fills {7}. That level is the int passed in,
                    // which the caller takes from domainlevel rather than from the statistic
                    // level.
                    sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, refererCondition, top, level);
                }
            }

            // The logged SQL shows the @website and @domain names but not their values, because
            // those travel only in the parameter list.
            Global.log.Info("GetFuzzyRefererDomainsFromPvRef sql=" + sql);
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection,
                CommandType.Text, sql, parameters.ToArray());
            // Rows come back sorted by sumpv descending, and the list keeps that order. sumpv
            // itself is not read.
            while (reader.Read())
            {
                // A NULL referer domain becomes an empty string, so the list never holds DBNull.
                String refererDomain = (System.DBNull.Value == reader["refererdomain"]) ?
                    "" : reader.GetString("refererdomain");
                refDomains.Add(refererDomain);
            }
            // The reader must be closed before the caller runs its next command on the same
            // connection, since a MySQL connection allows only one open reader at a time.
            reader.Close();
            return refDomains;
        }
        /// <summary>
        /// Returns up to top referer domains by summed PV. At TYPE level, rows with an empty
        /// referer are kept, so an empty string can be one of the returned domains. At other levels
        /// they are excluded.
        /// </summary>
        private List<object> GetTopRefererDomainsFromPvRefV1(int cid, GetPVAnalysisDataRequest.SRC_STAT_LEVEL sRC_STAT_LEVEL,
            MySqlConnection connectedConnection, DateTime startDate, DateTime endDate,
            int device, int top, string domain, int level, bool isFirstRefDomain)
        {
            // Six SQL variants are chosen by domain versus level filter, TYPE versus other levels,
            // and, below TYPE level, full versus first-level referer. At TYPE level
            // isFirstRefDomain is ignored and grouping is always by refererdomain.
            List<object> refDomains = new List<object>();
            String device_str = "";
            if (device == 0)
                device_str = "0";
            else if (device == 1)
                device_str = "1";
            else
                device_str = "0,1";
            string tableNameWithCID = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            string sql = string.Empty;
            // Only the domain branch fills parameters. The level branch leaves it null and formats
            // level into the text.
            MySqlParameter[] parameters = null;
            if (!string.IsNullOrEmpty(domain))
            {
                //如果域名不为空
                if (sRC_STAT_LEVEL == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE)
                {
                    sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                else
                {
                    // Below TYPE level, the first-level variant checks refererfirstdomain for
                    // emptiness, the same column it groups by.
                    if (isFirstRefDomain)
                    {
                        // The first-level column is aliased as refererdomain, so the reading loop
                        // below works the same for both columns.
                        sql = @"SELECT refererfirstdomain AS refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererfirstdomain<>"""" GROUP BY refererfirstdomain ORDER BY sumpv DESC LIMIT {5};";
                    }
                    else
                    {
                        sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                    }
                }

                // Only indices 0 to 5 are used in the domain branch. @domain is bound as a
                // parameter rather than formatted in.
                sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, top);
                parameters = new MySqlParameter[] { new MySqlParameter("@domain", domain) };
            }
            else
            {
                // Without a domain the rows are filtered by level={6}, where level is the int
                // argument that the caller takes from domainlevel.
                if (sRC_STAT_LEVEL == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE)
                {
                    sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level={6} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                else
                {

                    if (isFirstRefDomain)
                    {
                        //域名为空
                        sql = @"SELECT refererfirstdomain AS refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level={6} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererfirstdomain<>"""" GROUP BY refererfirstdomain ORDER BY sumpv DESC LIMIT {5};";
                    }
                    else
                    {
                        //域名为空
                        sql = @"SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level={6} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type<>10 AND refererdomain<>"""" GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                    }
                }

                // Level fills {6} only when no domain is given. In the domain branch, parameters
                // stays null.
                sql = string.Format(sql, tableNameWithCID, cid, startDate, endDate, device_str, top, level);
            }

            Global.log.Info("GetTopRefererDomainsFromPvRefV1 sql=" + sql);
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection,
                CommandType.Text, sql, parameters);
            while (reader.Read())
            {
                // A NULL referer, possible at TYPE level where no empty filter applies, becomes an
                // empty string, the same value an empty referer gives.
                String refererDomain = (System.DBNull.Value == reader["refererdomain"]) ?
                    "" : reader.GetString("refererdomain");

                refDomains.Add(refererDomain);
            }
            // The reader is closed here, but the shared connection stays open for the caller's
            // next query.
            reader.Close();
            return refDomains;
        }
        //获取总pv和uv
        private int[] getTotalPVAndUVForPVAnalysisDataV1(int cid, GetPVAnalysisDataRequest.SRC_STAT_LEVEL sRC_STAT_LEVEL,
            MySqlConnection connectedConnection, DateTime startDate,
            DateTime endDate, int device, string domain, int level)
        {
            // Returns a two-element array with summed PV at index 0 and summed UV at index 1 for
            // the cid, date range and device. WEBSITE level drops rows with an empty referer and
            // every other level keeps them. A non-empty domain replaces the level filter with
            // domain=@domain, and type 10 rows are excluded in all four variants.
            int[] pvUv = new int[2];
            String device_str = "";
            if (device == 0)
                device_str = "0";
            else if (device == 1)
                device_str = "1";
            else
                device_str = "0,1";
            string tableNameWithCID = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            string sql = string.Empty;
            MySqlParameter[] parameters = null;
            if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE == sRC_STAT_LEVEL)
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    //如果域名不为空
                    sql = string.Format(@"SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain<>"""";",
                        tableNameWithCID, cid, startDate, endDate, device_str);
                    parameters = new MySqlParameter[] { new MySqlParameter("@domain", domain) };
                }
                else
                {
                    // Without a domain, the int level fills placeholder {5} after the device list
                    // in {4}.
                    sql = string.Format(@"SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1} AND level={5} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain<>"""";",
                        tableNameWithCID, cid, startDate, endDate, device_str, level);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    //如果域名不为空
                    sql = string.Format(@"SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1} AND domain=@domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 ;",
                        tableNameWithCID, cid, startDate, endDate, device_str);
                    parameters = new MySqlParameter[] { new MySqlParameter("@domain", domain) };
                }
                else
                {
                    sql = string.Format(@"SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1} AND level={5} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 ;",
                        tableNameWithCID, cid, startDate, endDate, device_str, level);
                }
            }
            Global.log.Info("getTotalPVAndUVForPVAnalysisDataV1, sql=" + sql);
            // SUM over no matching rows yields one row of NULLs, so both slots become 0. For
            // example, matching rows with pv 40 and 60 give pvUv[0] = 100.
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection,
                 CommandType.Text, sql, parameters);
            // The aggregate returns a single row, so the loop assigns at most once.
            while (reader.Read())
            {
                pvUv[0] = (System.DBNull.Value == reader["pv"]) ?
                    0 : reader.GetInt32("pv");
                pvUv[1] = (System.DBNull.Value == reader["uv"]) ?
                   0 : reader.GetInt32("uv");
            }
            reader.Close();
            return pvUv;
        }
        //4.4 pv-report/getpvanalysisdatabytypewebsite - 获取pv分析图表
        internal GetPVAnalysisDataByTypeWebsiteResponse GetPVAnalysisDataByTypeWebsite(
           GetPVAnalysisDataByTypeWebsiteRequest getPVAnalysisDataByTypeWebsiteRequest)
        {
            // Both totals stay 0 if the total query fails. The ratios below treat a zero total as
            // a ratio of 0 rather than dividing by it.
            int CURtotalpv = 0, CURtotaluv = 0;
            // Builds per-type PV analysis in three stages. getTotalPVAndUVForPVAnalysisData gives
            // one total row per type, the V1 total query gives a platform-wide PV/UV total, and
            // each type then gets its top referer domains and their detail rows.
            List<object> refdomains = new List<object>();
            GetPVAnalysisDataByTypeWebsiteResponse getPVAnalysisDataByTypeWebsiteResponse = new GetPVAnalysisDataByTypeWebsiteResponse();
            List<TypeDataList> detailValue = new List<TypeDataList>();
            MySqlConnection connectedConnection = null;

            //当前top为0表示不做top限制
            if (getPVAnalysisDataByTypeWebsiteRequest.top <= 0) getPVAnalysisDataByTypeWebsiteRequest.top = 1000000000;
            try
            {
                connectedConnection = ConnectionFactory.GetInstance()
                    .CreateCidConnection(getPVAnalysisDataByTypeWebsiteRequest.cid);
                //先获取当前平台的总量，方便下面计算key和ratio
                List<PVAnalysisData> SumValue = getTotalPVAndUVForPVAnalysisData(getPVAnalysisDataByTypeWebsiteRequest.cid,
                        GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE, connectedConnection,
                        getPVAnalysisDataByTypeWebsiteRequest.startTime, getPVAnalysisDataByTypeWebsiteRequest.endTime,
                        getPVAnalysisDataByTypeWebsiteRequest.device, getPVAnalysisDataByTypeWebsiteRequest.typeList,
                        getPVAnalysisDataByTypeWebsiteRequest.domain, getPVAnalysisDataByTypeWebsiteRequest.level);
                // This total query is called with the TYPE level, so it counts rows with an empty
                // referer as well. Here the device value is passed unmapped, and 2 or any other
                // value means both devices.
                int[] result = getTotalPVAndUVForPVAnalysisDataV1(getPVAnalysisDataByTypeWebsiteRequest.cid,
                        GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE, connectedConnection,
                        getPVAnalysisDataByTypeWebsiteRequest.startTime, getPVAnalysisDataByTypeWebsiteRequest.endTime,
                        getPVAnalysisDataByTypeWebsiteRequest.device, getPVAnalysisDataByTypeWebsiteRequest.domain, getPVAnalysisDataByTypeWebsiteRequest.level);
                // CURtotalpv is the denominator for every pvRatio below: the summed row, each type
                // row and each detail row alike.
                CURtotalpv = result[0];
                CURtotaluv = result[1];

                // Sum mode adds up all per-type rows into one row and returns early. The finally
                // block still closes the connection. The detailValue assignment at the end is
                // skipped, so detailValue is never set in this case.
                if (getPVAnalysisDataByTypeWebsiteRequest.isSum)
                {
                    // For example, type rows with pv 300 and 700 add up to pv 1000. With
                    // CURtotalpv 1000 the summed row's pvRatio is then 1.0.
                    PVAnalysisData pVAnalysisData = new PVAnalysisData();
                    pVAnalysisData.type = 1000000;
                    //只需要汇总
                    foreach (PVAnalysisData eachPVAnalysisData in SumValue)
                    {
                        pVAnalysisData.pv += eachPVAnalysisData.pv;
                        pVAnalysisData.uv += eachPVAnalysisData.uv;
                        pVAnalysisData.entryvisit += eachPVAnalysisData.entryvisit;
                        pVAnalysisData.nuv += eachPVAnalysisData.nuv;
                        pVAnalysisData.ip += eachPVAnalysisData.ip;
                        pVAnalysisData.bounce += eachPVAnalysisData.bounce;
                        pVAnalysisData.duration += eachPVAnalysisData.duration;
                    }
                    // For example, pv 250 with CURtotalpv 1000 gives a pvRatio of 0.25. Bounce 30
                    // over entryvisit 120 gives a bounce rate of 0.25, and pv 600 over entryvisit
                    // 120 gives an avgPV of 5. A zero denominator gives 0.
                    pVAnalysisData.pvRatio = CURtotalpv == 0 ? 0 : (double)(pVAnalysisData.pv) / CURtotalpv;
                    pVAnalysisData.bouncerate = pVAnalysisData.entryvisit == 0 ? 0 : ((double)(pVAnalysisData.bounce) / pVAnalysisData.entryvisit);
                    pVAnalysisData.avgPV = pVAnalysisData.entryvisit == 0 ? 0 : ((double)(pVAnalysisData.pv) / pVAnalysisData.entryvisit);
                    // avgduration divides duration by entryvisit in the field's own numeric type,
                    // without the double cast that the other ratios use.
                    pVAnalysisData.avgduration = pVAnalysisData.entryvisit == 0 ? 0 : (pVAnalysisData.duration / pVAnalysisData.entryvisit);

                    List<PVAnalysisData> sumDataList = new List<PVAnalysisData>();
                    sumDataList.Add(pVAnalysisData);
                    getPVAnalysisDataByTypeWebsiteResponse.sumValue = sumDataList;
                    getPVAnalysisDataByTypeWebsiteResponse.status = Constants.ResponseStatus.SUCCESS;

                    return getPVAnalysisDataByTypeWebsiteResponse;
                }

                // The same ratios are computed per type. These rows are returned as sumValue in
                // addition to the detail lists.
                foreach (PVAnalysisData tmp in SumValue)
                {
                    tmp.pvRatio = CURtotalpv == 0 ? 0 : ((double)(tmp.pv) / CURtotalpv);
                    tmp.bouncerate = tmp.entryvisit == 0 ? 0 : ((double)(tmp.bounce) / tmp.entryvisit);
                    tmp.avgPV = tmp.entryvisit == 0 ? 0 : ((double)(tmp.pv) / tmp.entryvisit);
                    tmp.avgduration = tmp.entryvisit == 0 ? 0 : (tmp.duration / tmp.entryvisit);
                }
                // sumValue holds the same SumValue list whose rows were just updated in place, so
                // the ratios are visible through it.
                getPVAnalysisDataByTypeWebsiteResponse.sumValue = SumValue;

                //获取具体的详细数据
                foreach (PVAnalysisData sumdata in SumValue)
                {//获取top来源域名
                    // Each type gets its own top referer query at TYPE level, using the type value
                    // from its total row. refdomains is overwritten on each pass, so only the last
                    // type's domains remain afterwards.
                    refdomains = GetTopRefererDomainsFromPvRef(getPVAnalysisDataByTypeWebsiteRequest.cid,
                        GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE, connectedConnection, getPVAnalysisDataByTypeWebsiteRequest.startTime,
                        getPVAnalysisDataByTypeWebsiteRequest.endTime, getPVAnalysisDataByTypeWebsiteRequest.device,
                        getPVAnalysisDataByTypeWebsiteRequest.top, sumdata.type,
                    getPVAnalysisDataByTypeWebsiteRequest.domain, getPVAnalysisDataByTypeWebsiteRequest.level);
                    // Detail rows are fetched per type for the referer domains just found, with
                    // the request's device passed unmapped.
                    List<PVAnalysisData> detailedPVAnalysisData = new List<PVAnalysisData>();
                    //获取当年的pc/mobile top的详细数据
                    detailedPVAnalysisData = GetDetailedPVAnalysisData(getPVAnalysisDataByTypeWebsiteRequest.cid,
                        connectedConnection, getPVAnalysisDataByTypeWebsiteRequest.startTime,
                        getPVAnalysisDataByTypeWebsiteRequest.endTime, getPVAnalysisDataByTypeWebsiteRequest.device,
                        refdomains, sumdata.type,
                    getPVAnalysisDataByTypeWebsiteRequest.domain, getPVAnalysisDataByTypeWebsiteRequest.level);
                    //计算pv的比例和key值
                    TypeDataList typeDataList = new TypeDataList();
                    foreach (PVAnalysisData tmp in detailedPVAnalysisData)
                    {
                        // Detail rows get only pvRatio, taken against the platform total rather
                        // than the type's own total. Bounce and average figures are not computed
                        // for them here.
                        tmp.pvRatio = CURtotalpv == 0 ? 0 : ((double)(tmp.pv) / CURtotalpv);
                        typeDataList.pvValue.Add(tmp);
                    }
                    // detailValue gets one TypeDataList per type in SumValue order, so
                    // detailValue[i] lines up with sumValue[i] when every type finishes.
                    detailValue.Add(typeDataList);
                }
                getPVAnalysisDataByTypeWebsiteResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                // If the failure happened inside the per-type loop, sumValue is already set, so a
                // FAIL response can still carry the type rows with their ratios.
                getPVAnalysisDataByTypeWebsiteResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError wee = new WebServiceError();
                Global.log.Error("ThreadId=" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString() + e);
                wee.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                wee.errmsg = "DB_SELECT_EXCEPTION";
                getPVAnalysisDataByTypeWebsiteResponse.errors.Add(wee);
            }
            finally
            {
                if (connectedConnection != null)
                {
                    connectedConnection.Close();
                }
            }
            // This is set after the try, so after an exception the response carries the detail
            // lists for the types finished before the failure.
            getPVAnalysisDataByTypeWebsiteResponse.detailValue = detailValue;
            return getPVAnalysisDataByTypeWebsiteResponse;
        }
    }

}
