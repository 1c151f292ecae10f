/*
 * Builds and runs aggregate MySQL queries over the per-customer PvRef and PvSearchWord tables,
 * producing traffic-source and search-keyword statistics for one customer id. The referer helpers
 * filter by an exact domain (bound as @domain) or else by a numeric level, plus a date range, a
 * device set derived from the device code and a source type, and turn each row into PVAnalysisData
 * with derived rates. The keyword path starts at GetKWPVAnalysisDataV1, which opens one
 * connection, reads overall pv/uv totals, fetches per-keyword rows through
 * GetDetailKWPVAnalysisDataV1, closes the connection, and then fills in ratios through
 * SortKWPVAnalysisDataResAndImproveData. Each query method reads through a MySqlDataReader on the
 * caller's open connection and closes it before returning its list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using MySQLPackage;
using CustomerReportWebServiceV4.entity;
using System.Data;
using System.Threading;

namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        /// <summary>
        /// Returns one row per referer domain in refererdomains, each with metrics summed over the
        /// date range for a single source type, ordered by pv descending; the connection must
        /// already be open and stays open.
        /// </summary>
        private List<PVAnalysisData> GetDetailedPVAnalysisData(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate,
          int device, List<object> refererdomains, int type, string domain, int level)
        {
            List<PVAnalysisData> res = new List<PVAnalysisData>();

            //platform
            string platform = "";
            // Device code 0 or 1 selects that one device value; any other code, including
            // negatives, selects both, so the query uses device IN(0,1).
            if (device == 0)
            {
                platform = "0";
            }
            else if (device == 1)
            {
                platform = "1";
            }
            else
            {
                platform = "0,1";
            }

            //table
            string tableName = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            //referer domains
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            List<string> refererNames = new List<string>();
            // Each referer domain gets its own numbered parameter (@refererdomain0,
            // @refererdomain1, ...), so the values are bound rather than spliced into the SQL
            // text; Convert.ToString turns the object items into strings.
            for (int index = 0; index < refererdomains.Count; index++)
            {
                refererNames.Add("@refererdomain" + index);
                parameters.Add(new MySqlParameter("@refererdomain" + index, Convert.ToString(refererdomains[index])));
            }
            // An empty list would otherwise leave "IN()", which is invalid SQL; "''" keeps the
            // syntax valid, and the filter then matches only rows whose referer domain is the
            // empty string.
            string refererDomainsStr = refererNames.Count > 0 ? string.Join(",", refererNames) : "''";
            //sql
            string strSql = "";
            // A non-empty domain filters on that exact domain and ignores level; a null or empty
            // domain filters on level instead, which is format slot {7}.
            if (!string.IsNullOrEmpty(domain))
            {
                strSql = string.Format("SELECT refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain=@domain AND dateline>='{2}' AND dateline <='{3}' AND type={6} AND type<>10 AND device IN({4}) AND refererdomain IN({5})  GROUP BY refererdomain ORDER BY pv DESC;",
                        tableName, cid, startDate, endDate, platform, refererDomainsStr, type);
                parameters.Add(new MySqlParameter("@domain", domain));
            }
            else
            {
                strSql = string.Format("SELECT refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level={7} AND dateline>='{2}' AND dateline <='{3}' AND type={6} AND type<>10 AND device IN({4}) AND refererdomain IN({5})  GROUP BY refererdomain ORDER BY pv DESC;",
                        tableName, cid, startDate, endDate, platform, refererDomainsStr, type, level);
            }

            // The logged SQL shows parameter names, not their bound values.
            Global.log.Info("GetDetailedPVAnalysisData sql=" + strSql);
            // The reader is closed only after the loop finishes normally; an exception while
            // reading leaves it open.
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, strSql, parameters.ToArray());
            while (reader.Read())
            {
                PVAnalysisData pvData = new PVAnalysisData();
                // Every numeric column maps a database NULL to 0, and a NULL refererdomain becomes
                // the empty string.
                pvData.pv = ((DBNull.Value == reader["pv"]) ? 0 : reader.GetInt32("pv"));
                pvData.uv = ((DBNull.Value == reader["uv"]) ? 0 : reader.GetInt32("uv"));
                pvData.type = ((DBNull.Value == reader["type"]) ? 0 : reader.GetInt32("type"));
                pvData.ip = ((DBNull.Value == reader["ip"]) ? 0 : reader.GetInt32("ip"));
                pvData.entryvisit = ((DBNull.Value == reader["entryvisit"]) ? 0 : reader.GetInt32("entryvisit"));
                pvData.nuv = ((DBNull.Value == reader["nuv"]) ? 0 : reader.GetInt32("nuv"));
                pvData.bounce = ((DBNull.Value == reader["bounce"]) ? 0 : reader.GetInt32("bounce"));
                // duration holds SUM(avgduration*entryvisit), a total weighted by entry visits and
                // not an average; it is divided by entryvisit below.
                pvData.duration = ((DBNull.Value == reader["duration"]) ? 0 : reader.GetDouble("duration"));
                pvData.refererdomain = ((DBNull.Value == reader["refererdomain"]) ? "" : reader.GetString("refererdomain"));

                res.Add(pvData);
            }
            reader.Close();

            foreach (PVAnalysisData item in res)
            {
                // Every rate divides by entryvisit and becomes 0 when it is zero. Example: bounce
                // 3 over 12 entry visits gives 0.25.
                item.bouncerate = (item.entryvisit == 0) ? 0 : ((double)item.bounce / item.entryvisit);
                item.avgPV = (item.entryvisit == 0) ? 0 : ((double)item.pv / item.entryvisit);
                // Dividing the weighted total gives an entry-weighted mean. Example: rows with
                // avgduration 10 over 2 entries and 40 over 1 entry sum to 60, and 60 / 3 gives
                // 20.
                item.avgduration = (item.entryvisit == 0) ? 0 : (item.duration / item.entryvisit);
            }

            return res;
        }

        /// <summary>
        /// Returns up to top referer domain names, ranked by summed pv for one type, to feed as the
        /// refererdomains list of GetDetailedPVAnalysisData.
        /// </summary>
        private List<object> GetTopRefererDomainsFromPvRef(int cid, GetPVAnalysisDataRequest.SRC_STAT_LEVEL sRC_STAT_LEVEL, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate,
            int device, int top, int type, string domain, int level)
        {
            List<object> res = new List<object>();

            //platform
            string platform = "";
            if (device == 0)
            {
                platform = "0";
            }
            else if (device == 1)
            {
                platform = "1";
            }
            else
            {
                platform = "0,1";
            }

            //table
            string tableName = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            //sql
            string strSql = "";
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            if (!string.IsNullOrEmpty(domain))
            {
                // Only the WEBSITE level excludes empty referer domains; other levels keep the
                // empty-domain group, which can then appear in the ranking.
                if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE == sRC_STAT_LEVEL)
                {
                    //sRC_STAT_LEVEL=WEBSITE
                    strSql = "SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain = @domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type={6} AND type<>10 AND refererdomain<>\"\" GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                else
                {
                    //sRC_STAT_LEVEL=INDUSTRY
                    strSql = "SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND domain = @domain AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type={6} AND type<>10  GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                // top goes straight into LIMIT {5}, so it must be a non-negative integer for the
                // SQL to be valid.
                strSql = string.Format(strSql, tableName, cid, startDate, endDate, platform, top, type);
                parameters.Add(new MySqlParameter("@domain", domain));
            }
            else
            {
                if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE == sRC_STAT_LEVEL)
                {
                    //sRC_STAT_LEVEL=WEBSITE
                    strSql = "SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level = {7} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type={6} AND type<>10 AND refererdomain<>\"\" GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                else
                {
                    //sRC_STAT_LEVEL=INDUSTRY
                    strSql = "SELECT refererdomain,SUM(pv) AS sumpv FROM {0} WHERE cid = {1} AND level = {7} AND dateline >= '{2}' AND dateline <= '{3}' AND device IN ({4}) AND type={6} AND type<>10  GROUP BY refererdomain ORDER BY sumpv DESC LIMIT {5};";
                }
                // This branch passes level as the extra argument because the templates without a
                // domain use slot {7} for it.
                strSql = string.Format(strSql, tableName, cid, startDate, endDate, platform, top, type, level);
            }

            Global.log.Info("GetTopRefererDomainsFromPvRef sql=" + strSql);
            // Only the domain branch adds a parameter; with no domain the array is empty.
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, strSql, parameters.ToArray());
            while (reader.Read())
            {
                // A NULL refererdomain is added as the empty string, so the list can hold "" even
                // though no group was empty.
                string refererdomain = ((DBNull.Value == reader["refererdomain"]) ? "" : reader.GetString("refererdomain"));

                res.Add(refererdomain);

            }
            reader.Close();

            return res;
        }

        /// <summary>
        /// Returns one aggregated row per source type in typeList, ordered by summed pv descending;
        /// unlike the detail query it does not group by referer domain, so each row covers all
        /// sources of that type.
        /// </summary>
        private List<PVAnalysisData> getTotalPVAndUVForPVAnalysisData(int cid, GetPVAnalysisDataRequest.SRC_STAT_LEVEL sRC_STAT_LEVEL
            , MySqlConnection connectedConnection, DateTime startDate, DateTime endDate,
              int device, List<int> typeList, string domain, int level)
        {
            List<PVAnalysisData> res = new List<PVAnalysisData>();

            //platform
            string platform = "";
            if (device == 0)
            {
                platform = "0";
            }
            else if (device == 1)
            {
                platform = "1";
            }
            else
            {
                platform = "0,1";
            }
            //table
            string tableName = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            //type
            string typeListStr = "'" + string.Join("','", typeList) + "'";
            //sql
            string strSql = string.Empty;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // @domain is bound only when a domain is given, which matches the templates below that
            // reference it.
            if (!string.IsNullOrEmpty(domain))
            {
                parameters.Add(new MySqlParameter("@domain", domain));
            }
            // As in the top-domains query, the WEBSITE level adds refererdomain<>"" so its totals
            // leave out traffic with no referer domain, while other levels count it.
            if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE == sRC_STAT_LEVEL)
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    // The type list goes into IN ({5}) as quoted literals, built by joining the
                    // values. Example: [1,3] becomes '1','3', and an empty list becomes '', which
                    // matches no numeric type.
                    strSql = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv,type,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain = @domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain<>\"\" AND type IN ({5})GROUP BY type ORDER BY SUM(pv) DESC;",
                      tableName, cid, startDate, endDate, platform, typeListStr);

                }
                else
                {
                    strSql = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv,type,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = {6} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain<>\"\" AND type IN ({5})GROUP BY type ORDER BY SUM(pv) DESC;",
                        tableName, cid, startDate, endDate, platform, typeListStr, level);

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    strSql = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv,type,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain = @domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND type IN ({5})GROUP BY type ORDER BY SUM(pv) DESC;",
                      tableName, cid, startDate, endDate, platform, typeListStr);
                }
                else
                {
                    strSql = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv,type,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = {6} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND type IN ({5})GROUP BY type ORDER BY SUM(pv) DESC;",
                        tableName, cid, startDate, endDate, platform, typeListStr, level); 
                }
            }

            Global.log.Info("getTotalPVAndUVForPVAnalysisData, sql=" + strSql);
            // Each row's rates are not computed here; only raw sums and the type are returned.
            MySqlDataReader reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, strSql, parameters.ToArray());
            while (reader.Read())
            {
                PVAnalysisData pvData = new PVAnalysisData();
                // NULL aggregates (for example SUM over no matching rows) map to 0.
                pvData.pv = ((DBNull.Value == reader["pv"]) ? 0 : reader.GetInt32("pv"));
                pvData.uv = ((DBNull.Value == reader["uv"]) ? 0 : reader.GetInt32("uv"));
                pvData.type = ((DBNull.Value == reader["type"]) ? 0 : reader.GetInt32("type"));
                pvData.ip = ((DBNull.Value == reader["ip"]) ? 0 : reader.GetInt32("ip"));
                pvData.entryvisit = ((DBNull.Value == reader["entryvisit"]) ? 0 : reader.GetInt32("entryvisit"));
                pvData.nuv = ((DBNull.Value == reader["nuv"]) ? 0 : reader.GetInt32("nuv"));
                pvData.bounce = ((DBNull.Value == reader["bounce"]) ? 0 : reader.GetInt32("bounce"));
                pvData.duration = ((DBNull.Value == reader["duration"]) ? 0 : reader.GetDouble("duration"));

                res.Add(pvData);
            }
            reader.Close();

            return res;
        }

        /// <summary>
        /// Entry point for keyword statistics: opens a connection for the request's cid, reads
        /// total pv and uv, loads keyword rows, then computes ratios. Errors are reported in the
        /// response status and errors list rather than thrown.
        /// </summary>
        internal GetKWPVAnalysisDataResponseV1 GetKWPVAnalysisDataV1(GetKWPVAnalysisDataRequestV1 getKWPVAnalysisDataRequest)
        {
            int pv = 0;
            int uv = 0;

            GetKWPVAnalysisDataResponseV1 res = new GetKWPVAnalysisDataResponseV1();
            // A top of zero or less is replaced by 100000000, which in practice lifts the LIMIT in
            // the ALL keyword query; the request object itself is changed.
            if (getKWPVAnalysisDataRequest.top <= 0)
            {
                getKWPVAnalysisDataRequest.top = 100000000;
            }
            MySqlConnection connectedConnection = null;
            try
            {
                // The connection is owned by this method and closed in the finally block once both
                // queries are done.
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(getKWPVAnalysisDataRequest.cid);


                // The first element is treated as total pv and the second as total uv; they become
                // the denominators for pvRatio and, when summing, nuvRatio.
                int[] pvAndUv = getTotalPVAndUVForKWPVAnalysisData(getKWPVAnalysisDataRequest.cid, connectedConnection
                    , getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, getKWPVAnalysisDataRequest.device, getKWPVAnalysisDataRequest.domain, getKWPVAnalysisDataRequest.domainlevel);
                pv = pvAndUv[0];
                uv = pvAndUv[1];

                // Totals use domainlevel from the request, while the detail query gets no level
                // and filters by the domain or a fixed domain level of 1.
                res.value = GetDetailKWPVAnalysisDataV1(getKWPVAnalysisDataRequest.cid, connectedConnection
                  , getKWPVAnalysisDataRequest.startTime, getKWPVAnalysisDataRequest.endTime, getKWPVAnalysisDataRequest.device, getKWPVAnalysisDataRequest.keywords, getKWPVAnalysisDataRequest.isSUM, getKWPVAnalysisDataRequest.type, getKWPVAnalysisDataRequest.top, getKWPVAnalysisDataRequest.domain);

                res.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception is logged, the status is set to FAIL and a DB_SELECT_EXCEPTION
                // error is attached; execution then continues to the post-processing below.
                Global.log.Error("fail to GetKWPVAnalysisData,ex=" + ex);
                res.status = Constants.ResponseStatus.FAIL;

                WebServiceError wse = new WebServiceError();
                Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + ex);
                wse.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                wse.errmsg = "DB_SELECT_EXCEPTION";
                res.errors.Add(wse);
            }
            finally
            {
                if (null != connectedConnection)
                {
                    connectedConnection.Close();
                }

            }


            // When summing and no keyword matched, one default item is returned so the caller
            // still gets a single summary row, and ratio calculation is skipped.
            if (res.value.Count == 0 && getKWPVAnalysisDataRequest.isSUM)
            {
                KWPVAnalysisDataV1 item = new KWPVAnalysisDataV1();
                res.value.Add(item);
                return res;
            }
            // In sum mode the single summed row's nuv is divided by the total uv; otherwise -1
            // tells the helper to divide each row's nuv by its own uv.
            if (getKWPVAnalysisDataRequest.isSUM)
            {
                res.value = SortKWPVAnalysisDataResAndImproveData(res.value, pv, getKWPVAnalysisDataRequest.isSUM, uv);
            }
            else
            {
                // Passing -1 makes nuvRatio per keyword. Example: nuv 30 with uv 120 gives 0.25.
                res.value = SortKWPVAnalysisDataResAndImproveData(res.value, pv, getKWPVAnalysisDataRequest.isSUM, -1);
            }


            return res;
        }

        /// <summary>
        /// Fills pvRatio, bouncerate, avgPV, avgduration and nuvRatio on every item in place and
        /// keeps the input order. uv of -1 means each item's own uv is the nuvRatio denominator,
        /// and any other value is a shared denominator.
        /// </summary>
        private List<KWPVAnalysisDataV1> SortKWPVAnalysisDataResAndImproveData(List<KWPVAnalysisDataV1> rawData, int pv,
            bool isSum, int uv)
        {
            List<KWPVAnalysisDataV1> res = new List<KWPVAnalysisDataV1>();
            // Without summing, the updated items are copied into a new list; the summing branch
            // returns rawData itself.
            if (!isSum)
            {
                foreach (KWPVAnalysisDataV1 item in rawData)
                {
                    int uvvalue = 0;
                    if (-1 == uv)
                        uvvalue = item.uv;
                    else
                        uvvalue = uv;
                    // pvRatio is the item's share of the overall pv total. Example: 50 of 200
                    // gives 0.25; a zero total gives 0.
                    item.pvRatio = (pv == 0) ? 0 : ((double)item.pv / pv);
                    item.bouncerate = (item.entryvisit == 0) ? 0 : ((double)item.bounce / item.entryvisit);
                    item.avgPV = (item.entryvisit == 0) ? 0 : ((double)item.pv / item.entryvisit);
                    item.avgduration = (item.entryvisit == 0) ? 0 : (item.duration / item.entryvisit);
                    // A zero denominator, either the shared uv or the item's own, gives a ratio of
                    // 0 instead of dividing by zero.
                    item.nuvRatio = (uvvalue == 0) ? 0 : ((double)item.nuv / uvvalue);
                    res.Add(item);
                }
            }
            else
            {
                // The loop variable is typed KWPVAnalysisData, so each KWPVAnalysisDataV1 item is
                // cast to that type, and the ratios are set through its members.
                foreach (KWPVAnalysisData item in rawData)
                {
                    int uvvalue = 0;
                    if (-1 == uv)
                        uvvalue = item.uv;
                    else
                        uvvalue = uv;

                    Global.log.Info("item.pv=" + item.pv + ",pv=" + pv);
                    item.pvRatio = (pv == 0) ? 0 : ((double)item.pv / pv);
                    item.bouncerate = (item.entryvisit == 0) ? 0 : ((double)item.bounce / item.entryvisit);
                    item.avgPV = (item.entryvisit == 0) ? 0 : ((double)item.pv / item.entryvisit);
                    item.avgduration = (item.entryvisit == 0) ? 0 : (item.duration / item.entryvisit);
                    item.nuvRatio = (uvvalue == 0) ? 0 : ((double)item.nuv / uvvalue);
                }
                // The same list instance that was passed in is returned, with its items changed.
                res = rawData;
            }


            return res;
        }



        /// <summary>
        /// Loads per-keyword metrics from PvSearchWord for the date range and device set, marking
        /// keywords that have an active (status 0) focus-keyword row; with isSum the result
        /// collapses to one totals row.
        /// </summary>
        private List<KWPVAnalysisDataV1> GetDetailKWPVAnalysisDataV1(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate
            , int device, List<string> words, bool isSum, GetKWPVAnalysisDataRequestV1.KW_TYPE kW_TYPE, int top, string domain)
        {
            List<KWPVAnalysisDataV1> res = new List<KWPVAnalysisDataV1>();

            //platform
            string platform = "";
            if (device == 0)
            {
                platform = "0";
            }
            else if (device == 1)
            {
                platform = "1";
            }
            else
            {
                platform = "0,1";
            }
            // The query without a domain always uses domain level 1; the caller's level is not
            // passed in here.
            int level = 1;
            string tmpSql = string.Empty;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // Words are matched as substrings and combined with OR. Example: ["shoe","bag"] yields
            // AND (word LIKE @word0 OR word LIKE @word1) with values %shoe% and %bag%. An empty
            // list adds no word filter.
            if (words.Count > 0)
            {
                List<string> conditions = new List<string>();
                for (int index = 0; index < words.Count; index++)
                {
                    conditions.Add("word LIKE @word" + index);
                    parameters.Add(new MySqlParameter("@word" + index, "%" + words[index] + "%"));
                }
                tmpSql = "AND (" + string.Join(" OR ", conditions) + ")";
            }
            // @domain is bound whenever a domain is given, matching the templates that use
            // domain=@domain.
            if (!string.IsNullOrEmpty(domain))
            {
                parameters.Add(new MySqlParameter("@domain", domain));
            }

            // The keyword table and the focus-keyword table are both resolved per cid, so the join
            // runs within that customer's tables and also matches on cid.
            string tableName = CidConfigHelper.GetTableName("AD_BASE.PvSearchWord", cid);
            string focuskwTableName = CidConfigHelper.GetTableName("AD_BASE.DAFocusKeyword", cid);

            MySqlDataReader reader = null;

            string strSql = string.Empty;
            try
            {

                // ALL uses a LEFT JOIN and LIMIT top, so every matching keyword is kept up to top
                // rows. FOCUS uses an inner join with no LIMIT, so top has no effect there.
                if (kW_TYPE == GetKWPVAnalysisDataRequestV1.KW_TYPE.ALL)
                {
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // The inner query groups and limits before the join, so top caps distinct
                        // words ranked by pv; the outer join then adds focus-keyword columns.
                        strSql = string.Format("SELECT *,B.keyword FROM(SELECT cid,refererdomain,word,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0}  WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} AND domain=@domain AND level=1 AND device IN({4}) {5} GROUP BY word ORDER BY SUM(pv) DESC LIMIT {6})A LEFT JOIN (SELECT * FROM {7} WHERE `status`=0) B ON A.word=B.keyword AND A.cid=B.cid;",
                 tableName, startDate.ToString(), endDate.ToString(), cid, platform, tmpSql, top, focuskwTableName);
                    }
                    else
                    {
                        strSql = string.Format("SELECT *,B.keyword FROM(SELECT cid,refererdomain,word,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0}  WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} AND domainlevel={8} AND level=1 AND device IN({4}) {5} GROUP BY word ORDER BY SUM(pv) DESC LIMIT {6})A LEFT JOIN (SELECT * FROM {7} WHERE `status`=0) B ON A.word=B.keyword AND A.cid=B.cid;",
                    tableName, startDate.ToString(), endDate.ToString(), cid, platform, tmpSql, top, focuskwTableName, level);

                    }
                    Global.log.Info("GetDetailKWPVAnalysisDataV1(ALL) sql= " + strSql);
                    // The reader is shared by both branches and closed in the finally block
                    // whether or not reading fails.
                    reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, strSql, parameters.ToArray());
                    while (reader.Read())
                    {
                        KWPVAnalysisDataV1 kwpvData = new KWPVAnalysisDataV1();
                        kwpvData.pv = ((DBNull.Value == reader["pv"]) ? 0 : reader.GetInt32("pv"));
                        kwpvData.uv = ((DBNull.Value == reader["uv"]) ? 0 : reader.GetInt32("uv"));
                        kwpvData.keyword = ((DBNull.Value == reader["word"]) ? "" : reader.GetString("word"));
                        kwpvData.ip = ((DBNull.Value == reader["ip"]) ? 0 : reader.GetInt32("ip"));
                        kwpvData.entryvisit = ((DBNull.Value == reader["entryvisit"]) ? 0 : reader.GetInt32("entryvisit"));
                        kwpvData.nuv = ((DBNull.Value == reader["nuv"]) ? 0 : reader.GetInt32("nuv"));
                        kwpvData.bounce = ((DBNull.Value == reader["bounce"]) ? 0 : reader.GetInt32("bounce"));
                        kwpvData.duration = ((DBNull.Value == reader["duration"]) ? 0 : reader.GetDouble("duration"));
                        // The joined keyword column is NULL when the word has no active focus row,
                        // so isFocus is true only for words that matched one.
                        kwpvData.isFocus = ((DBNull.Value == reader["keyword"]) ? 0 : 1) == 1;

                        res.Add(kwpvData);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // The inner join keeps only words present in the focus table with status
                        // 0.
                        strSql = string.Format("SELECT *,B.keyword FROM(SELECT cid,refererdomain,word,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0}  WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} AND domain=@domain AND level=1 AND device IN({4}) {5} GROUP BY word ORDER BY SUM(pv) DESC )A  JOIN (SELECT * FROM {6} WHERE `status`=0 ) B ON A.word=B.keyword AND A.cid=B.cid;",
         tableName, startDate.ToString(), endDate.ToString(), cid, platform, tmpSql, focuskwTableName);
                    }
                    else
                    {
                        strSql = string.Format("SELECT *,B.keyword FROM(SELECT cid,refererdomain,word,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0}  WHERE dateline>='{1}' AND dateline<='{2}' AND cid={3} AND domainlevel={7} AND level=1 AND device IN({4}) {5} GROUP BY word ORDER BY SUM(pv) DESC )A  JOIN (SELECT * FROM {6} WHERE `status`=0 ) B ON A.word=B.keyword AND A.cid=B.cid;",
                   tableName, startDate.ToString(), endDate.ToString(), cid, platform, tmpSql, focuskwTableName, level);
                    }
                    Global.log.Info("GetDetailKWPVAnalysisDataV1(FOCUS) sql= " + strSql);
                    reader = MySqlHelperBase.ExcuteReader(connectedConnection, CommandType.Text, strSql, parameters.ToArray());
                    while (reader.Read())
                    {
                        // Rows whose joined keyword is NULL are skipped, so the result holds only
                        // focus matches.
                        if (DBNull.Value == reader["keyword"])
                        {
                            continue;
                        }

                        KWPVAnalysisDataV1 kwpvData = new KWPVAnalysisDataV1();
                        kwpvData.pv = ((DBNull.Value == reader["pv"]) ? 0 : reader.GetInt32("pv"));
                        kwpvData.uv = ((DBNull.Value == reader["uv"]) ? 0 : reader.GetInt32("uv"));
                        kwpvData.keyword = ((DBNull.Value == reader["word"]) ? "" : reader.GetString("word"));
                        kwpvData.ip = ((DBNull.Value == reader["ip"]) ? 0 : reader.GetInt32("ip"));
                        kwpvData.entryvisit = ((DBNull.Value == reader["entryvisit"]) ? 0 : reader.GetInt32("entryvisit"));
                        kwpvData.nuv = ((DBNull.Value == reader["nuv"]) ? 0 : reader.GetInt32("nuv"));
                        kwpvData.bounce = ((DBNull.Value == reader["bounce"]) ? 0 : reader.GetInt32("bounce"));
                        kwpvData.duration = ((DBNull.Value == reader["duration"]) ? 0 : reader.GetDouble("duration"));
                        // Every row in this branch is a focus keyword.
                        kwpvData.isFocus = true;
                        res.Add(kwpvData);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown so the caller reports the failure.
                Global.log.Error("GetDetailKWPVAnalysisDataV1 Error: " + ex);
                throw;
            }
            finally
            {
                if (null != reader)
                {
                    reader.Close();
                }
            }

            // Summing folds all rows into one new item whose keyword is left at its default. With
            // no rows, the result is a single item with zero totals.
            if (isSum)
            {
                KWPVAnalysisDataV1 kwpvData = new KWPVAnalysisDataV1();
                // Only raw counts and the weighted duration are added up; ratios are left for
                // SortKWPVAnalysisDataResAndImproveData, which works them out from these sums.
                foreach (KWPVAnalysisDataV1 kwitem in res)
                {
                    kwpvData.pv += kwitem.pv;
                    kwpvData.uv += kwitem.uv;
                    kwpvData.ip += kwitem.ip;
                    kwpvData.entryvisit += kwitem.entryvisit;
                    kwpvData.nuv += kwitem.nuv;
                    kwpvData.bounce += kwitem.bounce;
                    kwpvData.duration += kwitem.duration;
                }
                // isFocus is set on the summed row only for FOCUS requests; for ALL it keeps its
                // default even if some rows were focus keywords.
                if (GetKWPVAnalysisDataRequestV1.KW_TYPE.FOCUS == kW_TYPE)
                {
                    kwpvData.isFocus = true;
                }
                // The list is cleared and reused, so callers get a list with exactly one item.
                res.Clear();
                res.Add(kwpvData);
            }

            return res;
        }
    }


}
