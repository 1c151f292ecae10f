/*
 * Serves web analytics report calls for one customer id (cid): it keeps the key page and focus
 * keyword lists, where status -1 marks a deleted row, and reads page view figures by browser, OS,
 * hour, day, page and domain. Most public methods build a response and run their SQL through
 * PvRead for reads or PvExecute for writes, which opens one write connection per statement. On an
 * exception they log it and call PvFail, which marks the response failed but keeps the rows
 * already added. Table names are chosen per cid by CidConfigHelper, and date-split page tables are
 * read one by one and their figures added up. The page report shares one connection between
 * TopPages, which picks and orders the pages, and GetDetailPvPage, which fetches their figures per
 * device; PvDevices turns the device code into the IN list that the figure queries filter on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// The web analytics methods of PvWebService that the other pieces lack: key pages and focus
    /// keywords (DAKeyPage, DAFocusKeyword; status -1 marks a deleted row), the domain list,
    /// page views by browser, OS and hour, by page (date-split PvPage) and by domain, and the
    /// helpers that the other pieces call.
    /// </summary>
    public partial class PvReportManager
    {
        /// <summary>
        /// Status written for a page marked as a key page; GetDetailPvPage reads aliases only from
        /// rows with status 1.
        /// </summary>
        private const int KEY_PAGE = 1;
        /// <summary>
        /// Status of a deleted row; the SQL filters compare against the same -1 written as a
        /// literal.
        /// </summary>
        private const int DELETED = -1;

        /// <summary>The customer's key pages (status -1: every page that is not deleted).</summary>
        public KeyPagesResponse GetAllKeyPages(GetAllKeyPagesRequest request)
        {
            KeyPagesResponse response = new KeyPagesResponse();
            int cid = request.cid;
            List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@cid", cid) };
            // Deleted rows are always left out, whatever status the request asks for.
            string sql = "SELECT page, pagealias, `status` FROM " + CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid) + " WHERE cid=@cid AND `status`<>-1";
            // A request status of -1 adds no further filter, so every non-deleted page is
            // returned; any other value keeps only rows with exactly that status.
            if (request.status != -1)
            {
                sql += " AND `status`=@status";
                ps.Add(new MySqlParameter("@status", request.status));
            }
            sql += " ORDER BY page";
            try
            {
                PvRead(cid, sql, dr =>
                {
                    PageResult page = new PageResult();
                    page.page = dr["page"].ToString();
                    page.alias = dr["pagealias"] == DBNull.Value ? string.Empty : dr["pagealias"].ToString();
                    // result carries the row's status as text, for example "1" for a key page.
                    page.result = dr["status"].ToString();
                    response.results.Add(page);
                }, ps.ToArray());
                response.count = response.results.Count;
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetAllKeyPages", ex);
                // On a read failure, pages already added stay in the response next to the error.
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Marks the pages as key pages, adding the ones not there yet.</summary>
        public KeyPagesResponse AddKeyPages(KeyPagesRequest request)
        {
            KeyPagesResponse response = new KeyPagesResponse();
            int cid = request.cid;
            string table = CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid);
            try
            {
                // Distinct means a page listed twice is written once and reported once.
                foreach (string page in request.page.Distinct())
                {
                    // One timestamp per page gives an inserted row equal createtime and
                    // updatetime.
                    DateTime now = DateTime.Now;
                    // The update comes first and turns an existing non-deleted row of the page
                    // into a key page; a row with status -1 is not matched.
                    int n = PvExecute(cid, "UPDATE " + table + " SET `status`=@status, updatetime=@now WHERE cid=@cid AND page=@page AND `status`<>-1",
                        new MySqlParameter("@status", KEY_PAGE), new MySqlParameter("@now", now), new MySqlParameter("@cid", cid), new MySqlParameter("@page", page));
                    // When the update reports no row, a new row is inserted with an empty alias;
                    // this also happens when the page only has deleted rows, which stay deleted
                    // beside the new one.
                    if (n == 0)
                    {
                        PvExecute(cid, "INSERT INTO " + table + " (cid,page,pagealias,`status`,createtime,updatetime) VALUES (@cid,@page,'',@status,@now,@now)",
                            new MySqlParameter("@cid", cid), new MySqlParameter("@page", page), new MySqlParameter("@status", KEY_PAGE), new MySqlParameter("@now", now));
                    }
                    // Every distinct page is reported as success and counted, whether it was
                    // updated or inserted.
                    response.results.Add(new PageResult { page = page, result = "success" });
                    response.count++;
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("AddKeyPages", ex);
                // Update and insert run on separate connections with no transaction, so pages
                // handled before the exception stay written while the response reports failure
                // with the results gathered so far.
                PvFail(response, 2203, "DB_INSERT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Deletes the key pages; a page that is not there is reported as failed.</summary>
        public KeyPagesResponse DeleteKeyPages(KeyPagesRequest request)
        {
            KeyPagesResponse response = new KeyPagesResponse();
            int cid = request.cid;
            string table = CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid);
            try
            {
                foreach (string page in request.page.Distinct())
                {
                    // Only a non-deleted row can be deleted; n is the row count the update
                    // reports.
                    int n = PvExecute(cid, "UPDATE " + table + " SET `status`=@deleted, updatetime=@now WHERE cid=@cid AND page=@page AND `status`<>-1",
                        new MySqlParameter("@deleted", DELETED), new MySqlParameter("@now", DateTime.Now), new MySqlParameter("@cid", cid), new MySqlParameter("@page", page));
                    // A page with no non-deleted row gets "fail" and is not counted.
                    response.results.Add(new PageResult { page = page, result = n > 0 ? "success" : "fail" });
                    if (n > 0)
                    {
                        response.count++;
                    }
                }
                // The status depends on how many distinct pages were deleted: all of them gives
                // 1000, some gives 1002, none gives 1001. For example, pages a, a, b, c with a and
                // b deleted give count 2 against 3 distinct pages, so 1002. An empty page list
                // gives 0 == 0, so 1000.
                response.status = response.count == request.page.Distinct().Count() ? 1000 : (response.count > 0 ? 1002 : 1001);
            }
            catch (Exception ex)
            {
                Global.log.Error("DeleteKeyPages", ex);
                PvFail(response, 2205, "DB_DELETE_EXCEPTION");
            }
            return response;
        }

        /// <summary>Adds the focus keywords (status 0); one already there is reported as such.</summary>
        public FocusKeywordsResponse AddFocusKeywords(FocusKeywordsRequest request)
        {
            FocusKeywordsResponse response = new FocusKeywordsResponse();
            int cid = request.cid;
            string table = CidConfigHelper.GetTableName("AD_BASE.DAFocusKeyword", cid);
            try
            {
                foreach (string keyword in request.keywords.Distinct())
                {
                    DateTime now = DateTime.Now;
                    // Stays null when the keyword has no row; otherwise it holds the status of the
                    // single row that LIMIT 1 returns.
                    object exists = null;
                    PvRead(cid, "SELECT `status` FROM " + table + " WHERE cid=@cid AND keyword=@keyword LIMIT 1", dr => exists = dr[0],
                        new MySqlParameter("@cid", cid), new MySqlParameter("@keyword", keyword));
                    string result;
                    // No row leads to an insert with status 0. A nonzero status, such as -1 for
                    // deleted, leads to a revive. A status of 0 is reported as "exist" and nothing
                    // is written.
                    if (exists == null)
                    {
                        PvExecute(cid, "INSERT INTO " + table + " (cid,keyword,`status`,createtime,updatetime) VALUES (@cid,@keyword,0,@now,@now)",
                            new MySqlParameter("@cid", cid), new MySqlParameter("@keyword", keyword), new MySqlParameter("@now", now));
                        result = "success";
                    }
                    else if (Convert.ToInt32(exists) != 0)
                    {
                        // This update has no status filter, so every row of the keyword is set
                        // back to 0.
                        PvExecute(cid, "UPDATE " + table + " SET `status`=0, updatetime=@now WHERE cid=@cid AND keyword=@keyword",
                            new MySqlParameter("@cid", cid), new MySqlParameter("@keyword", keyword), new MySqlParameter("@now", now));
                        result = "success";
                    }
                    else
                    {
                        result = "exist";
                    }
                    response.results.Add(new KeywordResult { keyword = keyword, result = result });
                    // Only "success" is counted, so count is the number of keywords added or
                    // revived; three keywords with one "exist" give count 2.
                    if (result == "success")
                    {
                        response.count++;
                    }
                }
                // The status is SUCCESS even when every keyword was already there.
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("AddFocusKeywords", ex);
                PvFail(response, 2203, "DB_INSERT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Deletes the focus keywords; one that is not there is reported as failed.</summary>
        public FocusKeywordsResponse DeleteFocusKeywords(FocusKeywordsRequest request)
        {
            FocusKeywordsResponse response = new FocusKeywordsResponse();
            int cid = request.cid;
            string table = CidConfigHelper.GetTableName("AD_BASE.DAFocusKeyword", cid);
            try
            {
                foreach (string keyword in request.keywords.Distinct())
                {
                    // Only rows with status 0 are deleted, so a keyword that is missing, already
                    // deleted or has another status gets "fail".
                    int n = PvExecute(cid, "UPDATE " + table + " SET `status`=@deleted, updatetime=@now WHERE cid=@cid AND keyword=@keyword AND `status`=0",
                        new MySqlParameter("@deleted", DELETED), new MySqlParameter("@now", DateTime.Now), new MySqlParameter("@cid", cid), new MySqlParameter("@keyword", keyword));
                    response.results.Add(new KeywordResult { keyword = keyword, result = n > 0 ? "success" : "fail" });
                    if (n > 0)
                    {
                        response.count++;
                    }
                }
                // Unlike DeleteKeyPages, the status is SUCCESS however many keywords failed; the
                // per-keyword results carry the failures.
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("DeleteFocusKeywords", ex);
                PvFail(response, 2205, "DB_DELETE_EXCEPTION");
            }
            return response;
        }

        /// <summary>The domains that the customer's web analytics has figures for.</summary>
        public GetDomainListResponse GetDomainList(GetDomainListRequest request)
        {
            GetDomainListResponse response = new GetDomainListResponse();
            int cid = request.cid;
            try
            {
                // Empty domains are left out, and each remaining domain appears once, in sorted
                // order.
                PvRead(cid, "SELECT DISTINCT domain FROM " + CidConfigHelper.GetTableName("AD_BASE.PvDomain", cid) + " WHERE cid=@cid AND domain<>'' ORDER BY domain",
                    dr => response.value.Add(dr["domain"].ToString()), new MySqlParameter("@cid", cid));
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetDomainList", ex);
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Page views by browser: 9 named rows and "others", with their shares.</summary>
        public GetPvByBrowserResponse GetPvByBrowser(GetPvByBrowserRequest request)
        {
            GetPvByBrowserResponse response = new GetPvByBrowserResponse();
            try
            {
                // PvByName keeps the 9 largest browsers by page views and folds the rest into
                // "others", but only when at least 11 rows come back; legend and list share that
                // order.
                foreach (KeyValuePair<string, int> row in PvByName(request.cid, "AD_BASE.PvBrowser", "browser", request.device, request.startDate, request.endDate, 9))
                {
                    response.legend.Add(row.Key);
                    response.pvBrowserList.Add(new PvBrowserInfo { browser = row.Key, pv = row.Value });
                }
                // The total is summed as a double so pv / total is a fraction and not integer
                // division: 30 of 120 gives 0.25, and with no page views every share is 0.
                double total = response.pvBrowserList.Sum(r => (double)r.pv);
                foreach (PvBrowserInfo r in response.pvBrowserList)
                {
                    response.pvBrowserProportionList.Add(new PvBrowserProportion { browser = r.browser, proportion = total == 0 ? 0 : r.pv / total });
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetPvByBrowser", ex);
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Page views by operating system: 9 named rows and "others", with their shares.</summary>
        public GetPvByOSResponse GetPvByOS(GetPvByOSRequest request)
        {
            GetPvByOSResponse response = new GetPvByOSResponse();
            try
            {
                // Same grouping as the browser report, on the os column.
                foreach (KeyValuePair<string, int> row in PvByName(request.cid, "AD_BASE.PvOS", "os", request.device, request.startDate, request.endDate, 9))
                {
                    response.legend.Add(row.Key);
                    response.pvOSList.Add(new PvOSInfo { OS = row.Key, pv = row.Value });
                }
                // Shares are computed as in the browser report, and are 0 when there are no page
                // views.
                double total = response.pvOSList.Sum(r => (double)r.pv);
                foreach (PvOSInfo r in response.pvOSList)
                {
                    response.pvOSProportionList.Add(new PvOSProportion { OS = r.OS, proportion = total == 0 ? 0 : r.pv / total });
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetPvByOS", ex);
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Page views of each hour 0..23 over the range, with each hour's share.</summary>
        public GetPvByHourResponse GetPvByHour(GetPvByHourRequest request)
        {
            GetPvByHourResponse response = new GetPvByHourResponse();
            int cid = request.cid;
            try
            {
                // One slot per hour; hours with no row keep 0 and hour values outside 0..23 are
                // dropped, so both lists always have 24 entries in hour order.
                int[] pv = new int[24];
                // Both ends are compared against the date part of the request dates, and both are
                // inclusive.
                PvRead(cid, "SELECT hour, SUM(pv) AS pv FROM " + CidConfigHelper.GetTableName("AD_BASE.PvHour", cid)
                    + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(request.device) + ") GROUP BY hour",
                    dr =>
                    {
                        int hour = Convert.ToInt32(dr["hour"]);
                        if (hour >= 0 && hour < 24)
                        {
                            // A NULL sum counts as 0.
                            pv[hour] = dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]);
                        }
                    },
                    new MySqlParameter("@cid", cid), new MySqlParameter("@start", request.startDate.Date), new MySqlParameter("@end", request.endDate.Date));
                double total = pv.Sum(p => (double)p);
                for (int h = 0; h < 24; h++)
                {
                    response.pvHourList.Add(new PvHourInfo { pv = pv[h] });
                    // Each hour's share of the whole range: 50 of 1000 gives 0.05, and every share
                    // is 0 when the total is 0.
                    response.PvHourProportionList.Add(new PvHourProportion { proportion = total == 0 ? 0 : pv[h] / total });
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetPvByHour", ex);
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>Page views, visitors and IPs of each day, and (isSum) their sum, maximum, minimum and average over the days.</summary>
        public GetPvSumByHourResponse GetPvSumByHour(GetPvSumByHourRequest request)
        {
            GetPvSumByHourResponse response = new GetPvSumByHourResponse();
            int cid = request.cid;
            try
            {
                // One row per dateline, in date order, summed over the chosen devices.
                PvRead(cid, "SELECT dateline, SUM(pv) AS pv, SUM(uv) AS uv, SUM(ip) AS ip FROM " + CidConfigHelper.GetTableName("AD_BASE.PvHour", cid)
                    + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(request.device) + ") GROUP BY dateline ORDER BY dateline",
                    dr => response.pvDetailList.Add(new PvDetailInfo
                    {
                        dateline = Convert.ToDateTime(dr["dateline"]),
                        pvperday = dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]),
                        uvperday = dr["uv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["uv"]),
                        ipperday = dr["ip"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ip"])
                    }),
                    new MySqlParameter("@cid", cid), new MySqlParameter("@start", request.startDate.Date), new MySqlParameter("@end", request.endDate.Date));
                // The summary is built only when isSum is set and at least one day came back; Max
                // and Min would throw on an empty list.
                if (request.isSum && response.pvDetailList.Count > 0)
                {
                    List<PvDetailInfo> days = response.pvDetailList;
                    PvSumInfo sum = new PvSumInfo();
                    // Sums, maxima, minima and averages cover only days that returned rows, so a
                    // 7-day range with data on 4 days divides by 4.
                    sum.pv_sum = days.Sum(d => d.pvperday);
                    sum.pv_max = days.Max(d => d.pvperday);
                    sum.pv_min = days.Min(d => d.pvperday);
                    sum.pv_avg = sum.pv_sum / days.Count;
                    sum.uv_sum = days.Sum(d => d.uvperday);
                    sum.uv_max = days.Max(d => d.uvperday);
                    sum.uv_min = days.Min(d => d.uvperday);
                    sum.uv_avg = sum.uv_sum / days.Count;
                    sum.ip_sum = days.Sum(d => d.ipperday);
                    sum.ip_max = days.Max(d => d.ipperday);
                    sum.ip_min = days.Min(d => d.ipperday);
                    sum.ip_avg = sum.ip_sum / days.Count;
                    response.pvSumList.Add(sum);
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetPvSumByHour", ex);
                PvFail(response, 2202, "DB_SELECT_EXCEPTION");
            }
            return response;
        }

        /// <summary>The top pages of the domains by page views, for PC, mobile and both.</summary>
        public GetPvByPageResponse GetPvByPage(GetPvByPageRequest request)
        {
            GetPvByPageResponse response = new GetPvByPageResponse();
            // A top of 0 or less becomes 1000000, which takes every page in practice.
            int top = request.top > 0 ? request.top : 1000000;
            MySqlConnection conn = null;
            try
            {
                // One connection serves all the reads below and is closed in finally, also after
                // an exception.
                conn = ConnectionFactory.GetInstance().CreateCidConnection(request.cid);
                // Pages are ranked once on the request's device (both devices for 2), and that one
                // list fixes which pages appear in every device list and their order.
                List<string> pages = TopPages(request.cid, conn, request.startDate, request.endDate, request.device, request.domainList, top);
                // Device 0 fills only pcValue and 1 fills only mobValue; 2 fills pcValue, mobValue
                // and totalValue, and any other value sets none of the three.
                if (request.device == 0 || request.device == 2)
                {
                    // pages is also passed as orderPages, so the rows follow the page-view ranking
                    // from TopPages.
                    response.pcValue = GetDetailPvPage(request.cid, conn, request.startDate, request.endDate, pages, 0, pages, request.isSUM);
                }
                if (request.device == 1 || request.device == 2)
                {
                    response.mobValue = GetDetailPvPage(request.cid, conn, request.startDate, request.endDate, pages, 1, pages, request.isSUM);
                }
                if (request.device == 2)
                {
                    response.totalValue = GetDetailPvPage(request.cid, conn, request.startDate, request.endDate, pages, 2, pages, request.isSUM);
                }
                response.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("GetPvByPage", ex);
                PvFail(response, 2201, "DB_EXCEPTION");
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return response;
        }

        /// <summary>The domain figures per day or in sum: the same as GetPvByDomainV1.</summary>
        public GetPvByDomainResponse GetPvByDomain(GetPvByDomainRequest pvRequest)
        {
            return GetPvByDomainV1(pvRequest);
        }

        /// <summary>
        /// The figures of the pages (per day, or over the range when isSum) on the device (0 PC,
        /// 1 mobile, 2 both), with their key-page alias and their share of all page views of the
        /// range; the rows follow the order of orderPages.
        /// </summary>
        private List<PvPageDataRes> GetDetailPvPage(int cid, MySqlConnection conn, DateTime startDate, DateTime endDate, List<string> pages, int device, List<string> orderPages, bool isSum)
        {
            List<PvPageDataRes> result = new List<PvPageDataRes>();
            // An empty page list returns an empty result before any query, because the IN list
            // below needs at least one name.
            if (pages == null || pages.Count == 0)
            {
                return result;
            }
            // totalPv is the page views of all level-1 rows on this device over the range, with no
            // domain filter, and is the base for pvRatio.
            int totalPv = getTotalPVAndUVForPVAnalysisDataByPvPage(cid, conn, startDate, endDate, device, null, 1)[0];
            Dictionary<string, string> aliases = new Dictionary<string, string>();
            // Aliases of the current key pages (status 1). Each row later sets key and alias by a
            // lookup in this map, and if a page has several rows, the last one read wins.
            using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text,
                "SELECT page, pagealias FROM " + CidConfigHelper.GetTableName("AD_BASE.DAKeyPage", cid) + " WHERE cid=@cid AND `status`=1",
                new MySqlParameter("@cid", cid)))
            {
                while (dr.Read())
                {
                    aliases[dr["page"].ToString()] = dr["pagealias"] == DBNull.Value ? string.Empty : dr["pagealias"].ToString();
                }
            }
            List<MySqlParameter> ps = new List<MySqlParameter>
            {
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate.Date), new MySqlParameter("@end", endDate.Date)
            };
            // Each page is bound as its own parameter, @page0, @page1 and so on, and those names
            // form the IN list.
            List<string> names = new List<string>();
            for (int i = 0; i < pages.Count; i++)
            {
                names.Add("@page" + i);
                ps.Add(new MySqlParameter("@page" + i, pages[i]));
            }
            // With isSum, rows are grouped per page over the whole range within each table;
            // otherwise they are grouped per page and day.
            string group = isSum ? "page" : "page, dateline";
            // The range may span several date-split tables; each one is queried and its rows are
            // collected into result.
            foreach (string table in CidConfigHelper.GetTableNames(startDate, endDate, "AD_BASE.PvPage", cid))
            {
                // duration sums avgduration times entryvisit, a weighted total that is divided by
                // entryvisit again after merging.
                string sql = "SELECT page, MIN(domain) AS domain, MIN(dateline) AS dateline, SUM(pv) AS pv, SUM(uv) AS uv, SUM(ip) AS ip, SUM(bounce) AS bounce,"
                    + " SUM(pagenum) AS pagenum, SUM(entryvisit) AS entryvisit, SUM(avgduration*entryvisit) AS duration FROM " + table
                    + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ") AND page IN (" + string.Join(",", names.ToArray()) + ")"
                    + " GROUP BY " + group;
                // Each table's query gets fresh clones of the parameters instead of the objects
                // already handed to an earlier command.
                using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps.Select(p => (MySqlParameter)((ICloneable)p).Clone()).ToArray()))
                {
                    while (dr.Read())
                    {
                        PvPageDataRes r = new PvPageDataRes();
                        r.cid = cid;
                        r.page = dr["page"].ToString();
                        r.domain = dr["domain"] == DBNull.Value ? string.Empty : dr["domain"].ToString();
                        r.device = device;
                        r.dateline = Convert.ToDateTime(dr["dateline"]);
                        // startDiff and endDiff span the whole requested range for sums and the
                        // row's own day otherwise; startDiff is both the merge key and the sort
                        // key.
                        r.startDiff = isSum ? startDate.Date : r.dateline.Date;
                        r.endDiff = isSum ? endDate.Date : r.dateline.Date;
                        r.pv = Convert.ToInt32(dr["pv"]);
                        r.uv = Convert.ToInt32(dr["uv"]);
                        r.ip = Convert.ToInt32(dr["ip"]);
                        r.bounce = Convert.ToInt32(dr["bounce"]);
                        r.pagenum = Convert.ToInt32(dr["pagenum"]);
                        r.entryvisit = Convert.ToInt32(dr["entryvisit"]);
                        r.duration = dr["duration"] == DBNull.Value ? 0 : Convert.ToDouble(dr["duration"]);
                        result.Add(r);
                    }
                }
            }
            // Rows of the same page and day from two tables are added up.
            List<PvPageDataRes> merged = new List<PvPageDataRes>();
            // With isSum all rows of one page share a startDiff, so that page's sums from every
            // table end up in a single row.
            foreach (IGrouping<string, PvPageDataRes> g in result.GroupBy(r => r.page + "|" + r.startDiff.ToString("yyyyMMdd")))
            {
                // The first row is kept and the others are added into it, so domain and dateline
                // are taken from the first row.
                PvPageDataRes r = g.First();
                foreach (PvPageDataRes o in g.Skip(1))
                {
                    r.pv += o.pv; r.uv += o.uv; r.ip += o.ip; r.bounce += o.bounce;
                    r.pagenum += o.pagenum; r.entryvisit += o.entryvisit; r.duration += o.duration;
                }
                r.key = aliases.ContainsKey(r.page);
                r.alias = r.key ? aliases[r.page] : string.Empty;
                // Rates use the merged sums, so bounce 4 over entryvisit 20 gives 0.2; with no
                // entry visits all three rates are 0.
                r.bouncerate = r.entryvisit == 0 ? 0 : (double)r.bounce / r.entryvisit;
                r.avgpv = r.entryvisit == 0 ? 0 : (double)r.pagenum / r.entryvisit;
                // Weighted average: entry visits 10 at 30 and 30 at 10 give a duration of 600 over
                // 40 visits, so 15.
                r.avgduration = r.entryvisit == 0 ? 0 : r.duration / r.entryvisit;
                // Share of all level-1 page views: 200 of 1000 gives 0.2.
                r.pvRatio = totalPv == 0 ? 0 : (double)r.pv / totalPv;
                merged.Add(r);
            }
            List<string> order = orderPages ?? pages;
            // Rows are sorted by their page's position in the order list, with pages not in it
            // placed last, and within a page by day.
            return merged.OrderBy(r => order.IndexOf(r.page) < 0 ? int.MaxValue : order.IndexOf(r.page)).ThenBy(r => r.startDiff).ToList();
        }

        /// <summary>The page views and visitors of all pages of the range (the domain's, else the level's).</summary>
        private int[] getTotalPVAndUVForPVAnalysisDataByPvPage(int cid, MySqlConnection conn, DateTime startDate, DateTime endDate, int device, string domain, int level)
        {
            // Slot 0 holds page views and slot 1 holds visitors, each added up over every table of
            // the range.
            int[] pvuv = new int[2];
            foreach (string table in CidConfigHelper.GetTableNames(startDate, endDate, "AD_BASE.PvPage", cid))
            {
                List<MySqlParameter> ps = new List<MySqlParameter>
                {
                    new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate.Date), new MySqlParameter("@end", endDate.Date)
                };
                string sql = "SELECT SUM(pv) AS pv, SUM(uv) AS uv FROM " + table + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ")";
                // A domain narrows the totals to that domain; without one, the level picks the
                // rows instead.
                if (!string.IsNullOrEmpty(domain))
                {
                    sql += " AND domain=@domain";
                    ps.Add(new MySqlParameter("@domain", domain));
                }
                else
                {
                    sql += " AND level=@level";
                    ps.Add(new MySqlParameter("@level", level));
                }
                using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps.ToArray()))
                {
                    while (dr.Read())
                    {
                        // NULL sums, from tables with no matching rows, count as 0.
                        pvuv[0] += dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]);
                        pvuv[1] += dr["uv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["uv"]);
                    }
                }
            }
            return pvuv;
        }

        /// <summary>The page views and visitors from all referers (PvRef) of the range (the domain's, else the level's).</summary>
        private int[] getTotalPVAndUVForPVAnalysisData(int cid, MySqlConnection conn, DateTime startDate, DateTime endDate, int device, string domain, int domainlevel)
        {
            // Returns the same page view and visitor pair, but from the single PvRef table.
            int[] pvuv = new int[2];
            List<MySqlParameter> ps = new List<MySqlParameter>
            {
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate), new MySqlParameter("@end", endDate)
            };
            string sql = "SELECT SUM(pv) AS pv, SUM(uv) AS uv FROM " + CidConfigHelper.GetTableName("AD_BASE.PvRef", cid)
                + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ")";
            if (!string.IsNullOrEmpty(domain))
            {
                sql += " AND domain=@domain";
                ps.Add(new MySqlParameter("@domain", domain));
            }
            else
            {
                sql += " AND level=@level";
                ps.Add(new MySqlParameter("@level", domainlevel));
            }
            using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps.ToArray()))
            {
                while (dr.Read())
                {
                    // The query has no GROUP BY, so it returns one row, and its values are
                    // assigned rather than added.
                    pvuv[0] = dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]);
                    pvuv[1] = dr["uv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["uv"]);
                }
            }
            return pvuv;
        }

        /// <summary>The referer domains (PvRef) with the most page views of the range, at most top.</summary>
        private List<object> GetTopRefererDomainsFromPvRef(int cid, MySqlConnection conn, DateTime startDate, DateTime endDate, int device, int top)
        {
            List<object> res = new List<object>();
            // Referer domains are ranked by summed page views, largest first, and LIMIT @top keeps
            // at most top rows.
            string sql = "SELECT refererdomain, SUM(pv) AS sumpv FROM " + CidConfigHelper.GetTableName("AD_BASE.PvRef", cid)
                + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ")"
                + " GROUP BY refererdomain ORDER BY sumpv DESC LIMIT @top";
            using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql,
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate), new MySqlParameter("@end", endDate), new MySqlParameter("@top", top)))
            {
                while (dr.Read())
                {
                    // A NULL referer domain becomes an empty string; the list holds strings typed
                    // as object.
                    res.Add(dr["refererdomain"] == DBNull.Value ? string.Empty : dr["refererdomain"].ToString());
                }
            }
            return res;
        }

        /// <summary>
        /// Ranks pages by their page views summed over every date-split table of the range,
        /// optionally limited to the given domains, and returns at most top page names.
        /// </summary>
        private List<string> TopPages(int cid, MySqlConnection conn, DateTime startDate, DateTime endDate, int device, List<string> domains, int top)
        {
            Dictionary<string, int> pv = new Dictionary<string, int>();
            foreach (string table in CidConfigHelper.GetTableNames(startDate, endDate, "AD_BASE.PvPage", cid))
            {
                List<MySqlParameter> ps = new List<MySqlParameter>
                {
                    new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate.Date), new MySqlParameter("@end", endDate.Date)
                };
                string sql = "SELECT page, SUM(pv) AS pv FROM " + table + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ")";
                // A null or empty domain list leaves the domain unfiltered.
                if (domains != null && domains.Count > 0)
                {
                    List<string> names = new List<string>();
                    for (int i = 0; i < domains.Count; i++)
                    {
                        names.Add("@domain" + i);
                        ps.Add(new MySqlParameter("@domain" + i, domains[i]));
                    }
                    sql += " AND domain IN (" + string.Join(",", names.ToArray()) + ")";
                }
                sql += " GROUP BY page";
                using (MySqlDataReader dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps.ToArray()))
                {
                    while (dr.Read())
                    {
                        string page = dr["page"].ToString();
                        int n = dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]);
                        // A page found in several tables has its counts added together.
                        pv[page] = pv.ContainsKey(page) ? pv[page] + n : n;
                    }
                }
            }
            // Sorted largest first with ties broken by page name: b 50, a 50 and c 20 with top 2
            // give a, b.
            return pv.OrderByDescending(p => p.Value).ThenBy(p => p.Key).Take(top).Select(p => p.Key).ToList();
        }

        /// <summary>Page views by the name column, the first named rows and the rest as "others".</summary>
        private List<KeyValuePair<string, int>> PvByName(int cid, string logicalTable, string column, int device, DateTime startDate, DateTime endDate, int named)
        {
            List<KeyValuePair<string, int>> rows = new List<KeyValuePair<string, int>>();
            // column and logicalTable are written into the SQL text as names, while cid and the
            // dates are parameters; rows come back largest first.
            PvRead(cid, "SELECT " + column + " AS name, SUM(pv) AS pv FROM " + CidConfigHelper.GetTableName(logicalTable, cid)
                + " WHERE cid=@cid AND dateline>=@start AND dateline<=@end AND device IN (" + PvDevices(device) + ") GROUP BY " + column + " ORDER BY SUM(pv) DESC",
                dr => rows.Add(new KeyValuePair<string, int>(dr["name"].ToString(), dr["pv"] == DBNull.Value ? 0 : Convert.ToInt32(dr["pv"]))),
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", startDate.Date), new MySqlParameter("@end", endDate.Date));
            // With at most named + 1 rows, everything is returned as is, so a single leftover row
            // keeps its own name. With named 9, 10 rows stay 10 named rows, while 12 rows become 9
            // named rows plus "others" summing the last 3.
            if (rows.Count <= named + 1)
            {
                return rows;
            }
            List<KeyValuePair<string, int>> result = rows.Take(named).ToList();
            result.Add(new KeyValuePair<string, int>("others", rows.Skip(named).Sum(r => r.Value)));
            return result;
        }

        /// <summary>0 PC, 1 mobile, anything else both.</summary>
        private static string PvDevices(int device)
        {
            // The result goes straight into an IN (...) list; 2, or any value other than 0 and 1,
            // gives "0,1".
            return device == 0 ? "0" : device == 1 ? "1" : "0,1";
        }

        /// <summary>
        /// Reads go through NewReportManager.Read with the cid; the callers here use row as a
        /// callback that fills their results from each row.
        /// </summary>
        private static void PvRead(int cid, string sql, Action<MySqlDataReader> row, params MySqlParameter[] ps)
        {
            NewReportManager.Read(cid, sql, row, ps);
        }

        /// <summary>
        /// Each write opens its own write connection for the cid and closes it in finally, so no
        /// transaction spans several calls; the row count from ExecuteNonQuery is returned.
        /// </summary>
        private static int PvExecute(int cid, string sql, params MySqlParameter[] ps)
        {
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(ReadFlag.WRITE, cid);
            try
            {
                return MySqlHelperBase.ExecuteNonQuery(conn, CommandType.Text, sql, ps);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Marks the response failed and appends the error; results, counts and lists filled before
        /// the exception stay in the response.
        /// </summary>
        private static void PvFail(BaseResponse response, int code, string message)
        {
            response.status = Constants.ResponseStatus.FAIL;
            response.errors.Add(new WebServiceError { errorCode = code, errmsg = message });
        }
    }
}
