/*
 * Builds per-source traffic report rows (page views, visitors, entry visits, bounces and time) for
 * one customer id. It sums rows of a per-customer table over a date range and device set, then
 * derives ratios and averages in a second pass. GetPVAnalysisData is the referer entry point: on
 * one connection it fetches totals and a top referer list and runs GetDetailedPVAnalysisData once
 * per requested device. It then closes the connection and passes each list through
 * SortPVAnalysisDataResAndImproveData. The keyword methods follow the same two-pass pattern, and
 * each query method closes its reader before returning so the shared connection can run the next
 * query.
 */
using System;
using CustomerReportWebServiceV4.entity;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Threading;
using System.Data.Common;
using MySQLPackage;
using System.Linq;
using System.Text;


namespace CustomerReportWebServiceV4.operation
{
    public partial class PvReportManager
    {
        /// <summary>
        /// 详细指标的PV流量概况数据获取
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="connectedConnection"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="device"></param>
        /// <param name="refererdomains"></param>
        /// <returns></returns>
        public List<PVAnalysisData> GetDetailedPVAnalysisData(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate, int device, List<object> refererdomains, GetPVAnalysisDataRequest.SRC_STAT_LEVEL statLevel, bool isSum,string domain,int level,bool isFirstRefDomain)
        {
            // Each returned row holds raw sums only. Ratios and averages are filled in later by
            // SortPVAnalysisDataResAndImproveData.
            List<PVAnalysisData> pVAnalysisDatas = new List<PVAnalysisData>();

            // client.device 值:0.PC  1.移动  2.汇总[条件PC+移动]
            string deviceArrStr = "";
            // Maps device to the SQL IN list: 0 gives "0", 1 gives "1", and any other value, not
            // only 2, gives "0,1" so PC and mobile rows are summed together.
            if (device == 0) { deviceArrStr = "0"; } else if (device == 1) { deviceArrStr = "1"; } else { deviceArrStr = "0,1"; }

            // The table name is resolved from the cid and formatted directly into every query
            // below.
            string pvRefTable = CidConfigHelper.GetTableName("AD_BASE.PvRef", cid);
            List<MySqlParameter> parameterList = new List<MySqlParameter>();
            List<string> refererPlaceHolderList = new List<string>();
            int index = 0;
            // Each referer domain becomes its own numbered parameter. For example, three domains
            // give ?refererdomain0,?refererdomain1,?refererdomain2, joined into the IN lists below
            // so domain values are bound rather than written into the SQL text.
            foreach (object refererdomain in refererdomains)
            {
                string placeHolder = "?refererdomain" + index;
                parameterList.Add(new MySqlParameter(placeHolder, refererdomain));
                refererPlaceHolderList.Add(placeHolder);
                index++;
            }
            // An empty domain list still yields a parseable IN('') clause instead of IN(), which
            // MySQL rejects as a syntax error.
            string refererDomainStr = refererPlaceHolderList.Count == 0 ? "''" : string.Join(",", refererPlaceHolderList.ToArray());
            // ?domain is bound only when a domain is given; the queries below reference it only in
            // that case and otherwise filter by level.
            if (!string.IsNullOrEmpty(domain))
            {
                parameterList.Add(new MySqlParameter("?domain", domain));
            }
            string sql = "";

            // 根据客户指定粒度进行统计
            if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE == statLevel)
            {
                //数据库没存默认来源网站，代码自己处理    type<>10 该条件放在full join 外是为了增加过滤效率
                if (isFirstRefDomain)    //是否按照初始来源域名进行统计
                {
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // Sums are grouped by the first referer domain, aliased to refererdomain
                        // so the reader and the later matching treat both variants alike. duration
                        // is SUM(avgduration*entryvisit), turning per-row averages into total time
                        // so a weighted average can be rebuilt: rows averaging 10 s over 3 entries
                        // and 20 s over 1 entry give 50, later divided by 4 to get 12.5 s.
                        sql = string.Format("SELECT refererfirstdomain AS refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain = ?domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererfirstdomain IN({5})  GROUP BY refererfirstdomain ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr, refererDomainStr);
                    }
                    else
                    {
                        // Without a domain, the level argument (format index 6) replaces the
                        // ?domain filter.
                        sql = string.Format("SELECT refererfirstdomain AS refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = {6} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererfirstdomain IN({5})  GROUP BY refererfirstdomain ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr, refererDomainStr, level);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(domain))
                    {
                        // Same shape as the first-domain queries, but grouped on the direct
                        // refererdomain column.
                        sql = string.Format("SELECT refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain = ?domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain IN({5})  GROUP BY refererdomain ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr, refererDomainStr);
                    }
                    else
                    {
                        sql = string.Format("SELECT refererdomain,type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = {6} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 AND refererdomain IN({5})  GROUP BY refererdomain ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr, refererDomainStr, level);
                    }
                }
            }
            else if (statLevel == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE)
            {
                if (!string.IsNullOrEmpty(domain))
                {
                    // By-type queries group on type and do not filter on the referer domain list;
                    // here level is format index 5.
                    sql = string.Format("SELECT type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND domain = ?domain AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 GROUP BY type ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr);
                }
                else
                {
                    sql = string.Format("SELECT type,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = {5} AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) AND type<>10 GROUP BY type ORDER BY pv DESC;", pvRefTable, cid, startDate, endDate, deviceArrStr, level);
                }
            }

            Global.log.Info("GetDetailedPVAnalysisData sql=" + sql);
            // The reader runs on the caller's open connection; parameterList carries the domain
            // placeholders and, when set, ?domain.
            MySqlDataReader msread = MySqlHelperBase.ExcuteReader(connectedConnection, System.Data.CommandType.Text, sql, parameterList.ToArray());
            while (msread.Read())
            {
                PVAnalysisData pVAnalysisData = new PVAnalysisData();
                // A NULL column is read as 0 (or as an empty string for the domain) instead of
                // making the typed getter throw.
                pVAnalysisData.pv = DBNull.Value == msread["pv"] ? 0 : msread.GetInt32("pv");
                pVAnalysisData.uv = DBNull.Value == msread["uv"] ? 0 : msread.GetInt32("uv");
                pVAnalysisData.type = DBNull.Value == msread["type"] ? 0 : msread.GetInt32("type");
                pVAnalysisData.ip = DBNull.Value == msread["ip"] ? 0 : msread.GetInt32("ip");
                pVAnalysisData.entryvisit = DBNull.Value == msread["entryvisit"] ? 0 : msread.GetInt32("entryvisit");
                pVAnalysisData.nuv = DBNull.Value == msread["nuv"] ? 0 : msread.GetInt32("nuv");
                pVAnalysisData.bounce = DBNull.Value == msread["bounce"] ? 0 : msread.GetInt32("bounce");
                pVAnalysisData.duration = DBNull.Value == msread["duration"] ? 0L : msread.GetDouble("duration");
                // Only website-level queries select refererdomain; by-type results have no such
                // column to read.
                if (statLevel == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE)
                {
                    pVAnalysisData.refererdomain = DBNull.Value == msread["refererdomain"] ? "" : msread.GetString("refererdomain");
                }
                pVAnalysisDatas.Add(pVAnalysisData);
            }
            // The reader is closed before returning so the shared connection is free for the
            // caller's next query.
            msread.Close();
            // With isSum, every row is folded into one new row holding the summed counters; its
            // type and refererdomain are not set. For example, rows with pv 300 and 200 become one
            // row with pv 500.
            if (isSum)
            {
                PVAnalysisData pVAnalysisData = new PVAnalysisData();
                foreach (PVAnalysisData temp in pVAnalysisDatas)
                {
                    pVAnalysisData.pv += temp.pv;
                    pVAnalysisData.uv += temp.uv;
                    pVAnalysisData.ip += temp.ip;
                    pVAnalysisData.entryvisit += temp.entryvisit;
                    pVAnalysisData.nuv += temp.nuv;
                    pVAnalysisData.bounce += temp.bounce;
                    pVAnalysisData.duration += temp.duration;
                }
                pVAnalysisDatas.Clear();
                pVAnalysisDatas.Add(pVAnalysisData);
                return pVAnalysisDatas;
            }
            else
            {
                return pVAnalysisDatas;
            }

        }


        //===================================================================明细


        /// <summary>
        /// PV明细报表数据
        /// </summary>
        /// <param name="getPVAnalysisDataRequest"></param>
        /// <returns></returns>
        public GetPVAnalysisDataResponse GetPVAnalysisData(GetPVAnalysisDataRequest getPVAnalysisDataRequest)
        {
            // These totals are declared outside the try block so the post-processing after it can
            // use them as ratio denominators: the _outPC pair holds PC totals, _mob holds mobile
            // and _SUM holds both devices.
            int detailTotal_pv_outPC = 0;//当level==域名时、求出对应域名的左侧3行数据指标数据
            int detailTotal_uv_outPC = 0;
            int totalKWPV_mob = 0;
            int totalKWUV_mob = 0;
            int totalKWPV_SUM = 0;
            int totalKWUV_SUM = 0;
            List<object> refererdomains = new List<object >();
            GetPVAnalysisDataResponse getPVAnalysisDataResponse = new GetPVAnalysisDataResponse();
            MySqlConnection connectedConnection = null;
            // A non-positive top is replaced with 1000000000 before the top referer list is
            // fetched. This writes back into the request object.
            if (!(getPVAnalysisDataRequest.top > 0)) { getPVAnalysisDataRequest.top = 1000000000; }
            try
            {
                // One connection serves every query below. It is closed in finally before any
                // ratios are computed, since the post-processing reads only the lists already
                // loaded.
                connectedConnection = ConnectionFactory.GetInstance().CreateCidConnection(getPVAnalysisDataRequest.cid);
                // Totals are fetched for device 2, 1 and 0 in turn; element 0 of each array is
                // stored as the PV total and element 1 as the UV total.
                int[] sumArr = getTotalPVAndUVForPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 2, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                totalKWPV_SUM = sumArr[0];
                totalKWUV_SUM = sumArr[1];
                int[] mobArr = getTotalPVAndUVForPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 1, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                totalKWPV_mob = mobArr[0];
                totalKWUV_mob = mobArr[1];
                int[] pcArr = getTotalPVAndUVForPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 0, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel);
                detailTotal_pv_outPC = pcArr[0];
                detailTotal_uv_outPC = pcArr[1];
                // The top referer list is fetched for the requested device only. The same list
                // then serves as the IN filter and later as the display order for every device's
                // rows.
                refererdomains = GetTopRefererDomainsFromPvRef(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, getPVAnalysisDataRequest.device, getPVAnalysisDataRequest.top);
                // device 0 fills only pcValue and 1 fills only mobValue; any other value fills
                // pcValue, mobValue and totalValue with device 0, 1 and 2 queries.
                if (getPVAnalysisDataRequest.device == 0)
                {
                    getPVAnalysisDataResponse.pcValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 0, refererdomains,getPVAnalysisDataRequest.level, getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel,getPVAnalysisDataRequest.isFirstRefDomain);
                }
                else if (1 == getPVAnalysisDataRequest.device)
                {
                    getPVAnalysisDataResponse.mobValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 1, refererdomains,getPVAnalysisDataRequest.level, getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                }
                else
                {
                    getPVAnalysisDataResponse.pcValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 0, refererdomains,getPVAnalysisDataRequest.level, getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                    getPVAnalysisDataResponse.mobValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 1, refererdomains,getPVAnalysisDataRequest.level, getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel, getPVAnalysisDataRequest.isFirstRefDomain);
                    getPVAnalysisDataResponse.totalValue = GetDetailedPVAnalysisData(getPVAnalysisDataRequest.cid, connectedConnection, getPVAnalysisDataRequest.startTime, getPVAnalysisDataRequest.endTime, 2, refererdomains,getPVAnalysisDataRequest.level, getPVAnalysisDataRequest.isSum, getPVAnalysisDataRequest.domain, getPVAnalysisDataRequest.domainlevel,getPVAnalysisDataRequest.isFirstRefDomain );
                }
                getPVAnalysisDataResponse.status = Constants.ResponseStatus.SUCCESS;
            }
            catch (Exception e)
            {
                // A query failure is reported as a FAIL status with a DB_SELECT_EXCEPTION error
                // entry instead of being thrown to the caller.
                getPVAnalysisDataResponse.status = Constants.ResponseStatus.FAIL;
                WebServiceError webServiceError = new WebServiceError();
                Global.log.Error("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + e);
                webServiceError.errorCode = Constants.WebServiceErrorCode.DB_SELECT_EXCEPTION;
                webServiceError.errmsg = "DB_SELECT_EXCEPTION";
                getPVAnalysisDataResponse.errors.Add(webServiceError);
            }
            finally
            {
                if (null != connectedConnection) { connectedConnection.Close(); }
            }
            //数据库没存默认来源网站，代码自己处理，若请求来源网站/全部 会有默认来源网站 直接返回
            if (getPVAnalysisDataRequest.level == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE && 2 == getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)//来源网站且汇总的且是全部的补齐数据
            {
                // Website level, all devices, not summed: each list is reordered to follow
                // refererdomains, with a null at every position whose domain has no row for that
                // device. This lines up the PC, mobile and total lists index by index. Each
                // pvRatio is divided by that device's own PV total.
                getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, refererdomains, detailTotal_pv_outPC, getPVAnalysisDataRequest.level, -1);
                getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, refererdomains, totalKWPV_mob, getPVAnalysisDataRequest.level, -1);
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, refererdomains, totalKWPV_SUM, getPVAnalysisDataRequest.level, -1);
            }
            else if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE == getPVAnalysisDataRequest.level && 2 == getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)//来源类型且汇总的且是全部的补齐数据
            {
                // Type level: totalValue is passed with no base list, so it keeps its query order
                // (PV descending) and only gets its ratios. Its types then become the order for
                // mobValue and pcValue, which receive a null where a type appears in the total but
                // not for that device.
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, totalKWPV_SUM, getPVAnalysisDataRequest.level, -1);
                List<object> statLevelDic = new List<object>();
                foreach (PVAnalysisData pVAnalysisData in getPVAnalysisDataResponse.totalValue)
                {
                    statLevelDic.Add(pVAnalysisData.type);
                }
                getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, statLevelDic, totalKWPV_mob, getPVAnalysisDataRequest.level, -1);
                getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, statLevelDic, detailTotal_pv_outPC, getPVAnalysisDataRequest.level, -1);
            }
            else if (2 != getPVAnalysisDataRequest.device && !getPVAnalysisDataRequest.isSum)//非全部数据、无需补齐数据
            {
                // Single-device requests need no alignment; passing -1 as uv makes nuvRatio divide
                // by each row's own uv.
                getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, null, detailTotal_pv_outPC, getPVAnalysisDataRequest.level, -1);
                getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, null, totalKWPV_mob, getPVAnalysisDataRequest.level, -1);
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, totalKWPV_SUM, getPVAnalysisDataRequest.level, -1);
            }
            else
            {
                // Summed requests land here. The summed row's nuvRatio is divided by the device's
                // overall UV total rather than its own uv; for example, nuv 40 over a total uv of
                // 200 gives 0.2.
                getPVAnalysisDataResponse.pcValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.pcValue, null, detailTotal_pv_outPC, getPVAnalysisDataRequest.level, detailTotal_uv_outPC);
                getPVAnalysisDataResponse.mobValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.mobValue, null, totalKWPV_mob, getPVAnalysisDataRequest.level, totalKWUV_mob);
                getPVAnalysisDataResponse.totalValue = SortPVAnalysisDataResAndImproveData(getPVAnalysisDataResponse.totalValue, null, totalKWPV_SUM, getPVAnalysisDataRequest.level, totalKWUV_SUM);
            }
            return getPVAnalysisDataResponse;
        }


        /// <summary>
        /// 对PV流量概况数据进行排序，并且补齐baseList中的数据
        /// </summary>
        public List<PVAnalysisData> SortPVAnalysisDataResAndImproveData(List<PVAnalysisData> rawData, List<object> baseList, int pv, GetPVAnalysisDataRequest.SRC_STAT_LEVEL statLevel, int uv)
        {
            List<PVAnalysisData> result = new List<PVAnalysisData>();
            // With a website base list, output follows baseList order exactly: one entry per base
            // item, holding either the first rawData row with the same refererdomain or null. Rows
            // whose domain is not in baseList are dropped, and a domain listed twice yields the
            // same row object twice. Matching is a linear scan of rawData for each base item.
            if (statLevel == GetPVAnalysisDataRequest.SRC_STAT_LEVEL.WEBSITE && baseList != null)
            {
                foreach (object baseItem in baseList)
                {
                    // Base items must be strings here; any other type makes the cast throw.
                    string refererdomain = (string)baseItem;
                    bool isCurrentIn = false;//判断来源域名是否在域名词库中
                    foreach (PVAnalysisData item in rawData)
                    {
                        int tpuv = 0;
                        // A uv of -1 is a marker meaning the row's own uv is the new-visitor
                        // denominator; any other value is a shared total.
                        if (-1 == uv) tpuv = item.uv; else tpuv = uv;
                        if (item.refererdomain == refererdomain)
                        {
                            // Every ratio checks its divisor and gives 0 instead of dividing by
                            // zero. For example, pv 250 of a total of 1000 gives pvRatio 0.25,
                            // bounce 30 over entryvisit 120 gives bouncerate 0.25, and duration
                            // 600 over 120 entries gives avgduration 5.
                            item.pvRatio = pv == 0 ? 0 : (double)item.pv / (double)pv;
                            item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce / (double)item.entryvisit;
                            item.avgPV = item.entryvisit == 0 ? 0 : (double)item.pv / (double)item.entryvisit;
                            item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                            item.nuvRatio = tpuv == 0 ? 0 : (double)item.nuv / (double)tpuv;
                            result.Add(item);
                            isCurrentIn = true;
                            break;
                        }
                    }
                    // The null keeps later positions aligned with the other device lists.
                    if (!isCurrentIn) result.Add(null);
                }
            }
            else if (GetPVAnalysisDataRequest.SRC_STAT_LEVEL.TYPE == statLevel && baseList != null)
            {
                foreach (object baseItem in baseList)
                {
                    // Type base items are unboxed as int, matching the boxed type values collected
                    // from totalValue.
                    int temptype = (int)baseItem;
                    bool isCurrentIn_type = false;
                    foreach (PVAnalysisData item in rawData)
                    {
                        int tpuv = 0;
                        if (-1 == uv) tpuv = item.uv; else tpuv = uv;
                        if (item.type == temptype)
                        {
                            item.pvRatio = pv == 0 ? 0 : (double)item.pv / (double)pv;
                            item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce / (double)item.entryvisit;
                            item.avgPV = item.entryvisit == 0 ? 0 : (double)item.pv / (double)item.entryvisit;
                            item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                            item.nuvRatio = tpuv == 0 ? 0 : (double)item.nuv / (double)tpuv;
                            result.Add(item);
                            isCurrentIn_type = true;
                            break;
                        }
                    }
                    if (!isCurrentIn_type) result.Add(null);
                }
            }
            else
            {
                // Without a base list, or at any other stat level, the rows are updated in place
                // and the same list instance is returned in query order.
                foreach (PVAnalysisData item in rawData)
                {
                    int tpuv = 0;
                    if (-1 == uv) tpuv = item.uv; else tpuv = uv;
                    item.pvRatio = pv == 0 ? 0 : (double)item.pv /(double)pv;
                    item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce / (double)item.entryvisit;
                    item.avgPV = item.entryvisit == 0 ? 0 : (double)item.pv / (double)item.entryvisit;
                    item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                    item.nuvRatio = tpuv == 0 ? 0 : (double)item.nuv / (double)tpuv;
                }
                result = rawData;
            }
            return result;
        }


        //===================================================================================================================
        /// <summary>
        /// PV流量概况里需要的PV和UV数据接口 
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int[] getTotalPVAndUVForKWPVAnalysisData(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate, int device, string domain, int domainlevel)
        {
            // Element 0 receives the PV sum and element 1 the UV sum; both stay 0 if no row is
            // read.
            int[] pvuvarr = new int[2];
            // client.device 值:0.PC  1.移动  2.汇总[条件PC+移动]
            string deviceArrStr = "";
            if (device == 0) { deviceArrStr = "0"; } else if (1 == device) { deviceArrStr = "1"; } else if (2 == device) { deviceArrStr = "0,1";    }

            string condition = "";
            MySqlParameter[] parameters = null;
            string PvSearchWord_SUMTable = CidConfigHelper.GetTableName("AD_BASE.PvSearchWord", cid);
            // With a domain, the filter is the bound ?domain; without one, it is the domainlevel
            // number and parameters stays null. Both variants keep only rows with level = 1.
            if (!string.IsNullOrEmpty(domain))
            {
                condition = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1}  AND domain = ?domain AND dateline>='{2}' AND dateline <='{3}' AND level = 1 AND device IN({4});", PvSearchWord_SUMTable, cid, startDate, endDate, deviceArrStr);
                parameters = new MySqlParameter[] { new MySqlParameter("?domain", domain) };
            }
            else
            {//没有域名 仍然需要根据站点对应几级域名查询 有可能站点下没有域名
                condition = string.Format("SELECT SUM(pv) AS pv,SUM(uv) AS uv FROM {0} WHERE cid = {1} AND domainlevel = {5} AND dateline>='{2}' AND dateline <='{3}' AND level = 1 AND device IN({4});", PvSearchWord_SUMTable, cid, startDate, endDate, deviceArrStr, domainlevel);
            } 

            Global.log.Info("getTotalPVAndUVForKWPVAnalysisData, sql=" + condition);
            MySqlDataReader msread = MySqlHelperBase.ExcuteReader(connectedConnection, System.Data.CommandType.Text, condition, parameters);
            // The aggregate has no GROUP BY, so it returns one row; a SUM over no matching rows is
            // NULL and is read as 0.
            while (msread.Read())
            {
                pvuvarr[0] = DBNull.Value == msread["pv"] ? 0 : msread.GetInt32("pv");
                pvuvarr[1] = DBNull.Value == msread["uv"] ? 0 : msread.GetInt32("uv");
            }
            msread.Close();
            return pvuvarr;
        }

        /// <summary>
        /// PV流量概况详细指标行的数据获取逻辑
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="connectedConnection"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="device"></param>
        /// <param name="words"></param>
        /// <returns></returns>
        public List<KWPVAnalysisData> GetDetailKWPVAnalysisData(int cid, MySqlConnection connectedConnection, DateTime startDate, DateTime endDate, int device, List<string> words, bool isSum)
        {
            List<KWPVAnalysisData> kwPVAnalysisDataList = new List<KWPVAnalysisData>();

            // client.device 值:0.PC  1.移动  2.汇总[条件PC+移动]
            string deviceArrStr = "";
            if (device == 0) { deviceArrStr = "0"; } else if (1 == device) { deviceArrStr = "1"; } else if (2 == device) { deviceArrStr = "0,1";    }

            List<string> inWordForSqlList = new List<string>();
            List<MySqlParameter> myParameterList = new List<MySqlParameter>();
            // Word placeholders are numbered from 1000; for example, two words give ?topword1000
            // and ?topword1001.
            int i = 1000;
            foreach (string word in words)
            {
                string placeHolder = "?topword" + i;
                MySqlParameter myParameter = new MySqlParameter(placeHolder, word);
                inWordForSqlList.Add(placeHolder);
                myParameterList.Add(myParameter);
                i++;
            }

            string inWordForSql = "";
            // An empty word list drops the word filter altogether, so every word in the range is
            // returned. The referer query instead falls back to IN('').
            if (inWordForSqlList.Count != 0)
            {
                inWordForSql = " AND word IN( " + string.Join(",", inWordForSqlList.ToArray()) + ") ";
            }

            string PvSearchWord_SUMTable = CidConfigHelper.GetTableName("AD_BASE.PvSearchWord", cid);
            // Rows are grouped by word and ordered by PV descending; refererdomain is selected but
            // not read below.
            string sql = string.Format("SELECT refererdomain,word,SUM(pv) AS pv,SUM(ip) AS ip,SUM(entryvisit) AS entryvisit,SUM(uv) AS uv,SUM(nuv) AS nuv,SUM(bounce) AS bounce,SUM(avgduration*entryvisit) AS duration FROM {0} WHERE cid = {1} AND level = 1 AND dateline>='{2}' AND dateline <='{3}' AND device IN({4}) {5} GROUP BY word ORDER BY pv DESC;", PvSearchWord_SUMTable, cid, startDate, endDate, deviceArrStr, inWordForSql);
            Global.log.Info("GetDetailKWPVAnalysisData sql=" + sql);
            MySqlDataReader msread = MySqlHelperBase.ExcuteReader(connectedConnection, System.Data.CommandType.Text, sql, myParameterList.ToArray());
            while (msread.Read())
            {
                KWPVAnalysisData kwPVAnalysisData = new KWPVAnalysisData();
                kwPVAnalysisData.pv = DBNull.Value == msread["pv"] ? 0 : msread.GetInt32("pv");
                kwPVAnalysisData.uv = DBNull.Value == msread["uv"] ? 0 : msread.GetInt32("uv");
                kwPVAnalysisData.keyword = DBNull.Value == msread["word"] ? "" : msread.GetString("word");
                kwPVAnalysisData.ip = DBNull.Value == msread["ip"] ? 0 : msread.GetInt32("ip");
                kwPVAnalysisData.entryvisit = DBNull.Value == msread["entryvisit"] ? 0 : msread.GetInt32("entryvisit");
                kwPVAnalysisData.nuv = DBNull.Value == msread["nuv"] ? 0 : msread.GetInt32("nuv");
                kwPVAnalysisData.bounce = DBNull.Value == msread["bounce"] ? 0 : msread.GetInt32("bounce");
                // duration holds total time (average times entries);
                // SortKWPVAnalysisDataResAndImproveData divides it by entryvisit.
                kwPVAnalysisData.duration = DBNull.Value == msread["duration"] ? 0L : msread.GetDouble("duration");
                kwPVAnalysisDataList.Add(kwPVAnalysisData);
            }
            // The reader is closed before returning so the caller's connection can run its next
            // query.
            msread.Close();
            // isSum folds every word row into one row whose keyword is not set; for example, rows
            // with uv 80 and 20 become one row with uv 100.
            if(isSum){
                KWPVAnalysisData kwPVAnalysisData = new KWPVAnalysisData();
                foreach(KWPVAnalysisData temp in kwPVAnalysisDataList){
                   kwPVAnalysisData.pv += temp.pv;
                    kwPVAnalysisData.uv += temp.uv;
                    kwPVAnalysisData.ip += temp.ip;
                   kwPVAnalysisData.entryvisit += temp.entryvisit;
                    kwPVAnalysisData.nuv += temp.nuv;
                    kwPVAnalysisData.bounce += temp.bounce;
                    kwPVAnalysisData.duration += temp.duration;
                }
           
                kwPVAnalysisDataList.Clear();
                kwPVAnalysisDataList.Add(kwPVAnalysisData);
                return kwPVAnalysisDataList;
            }else{
                 return kwPVAnalysisDataList;
            }
           
            
        }

        /// <summary>
        /// 如果通过排序 排好序就行了 去数据首先需要从数据中取出，确保数据库
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="words"></param>
        /// <returns></returns>
        public List<KWPVAnalysisData> SortKWPVAnalysisDataResAndImproveData(List<KWPVAnalysisData> rawData, List<string> words, int pv, bool isSum, int uv)
        {
            List<KWPVAnalysisData> result = new List<KWPVAnalysisData>();
            // When not summed, output follows the order of words, with one entry per word. Each
            // entry holds the first row with that keyword, or null when the word has no data; rows
            // for words not listed are dropped.
            if (!isSum)
            {
                foreach (string word in words)
                {
                    bool isCurrentIn = false;
                    foreach (KWPVAnalysisData item in rawData)
                    {
                        int tpuv = 0;
                        // A uv of -1 means nuv is divided by the row's own uv; any other value is
                        // used as a shared total.
                        if (-1 == uv) tpuv = item.uv; else tpuv = uv;
                        if (item.keyword == word)
                        {
                            item.pvRatio = pv == 0 ? 0: (double)item.pv/(double) pv;
                            item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce /(double) item.entryvisit;
                            item.avgPV = item.entryvisit == 0 ? 0 : (double)item.pv / (double)item.entryvisit;
                            item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                            item.nuvRatio = tpuv == 0 ? 0 : (double)item.nuv /(double) tpuv;
                            result.Add(item);
                            isCurrentIn = true;
                            break;
                        }
                    }
                    if (!isCurrentIn) result.Add(null);
                }
            }
            else
            {
                // When summed, the rows, normally the single folded row, are updated in place and
                // the same list instance is returned.
                foreach (KWPVAnalysisData item in rawData)
                {
                    int tpuv = 0;
                    if (-1 == uv) tpuv = item.uv; else tpuv = uv;
                    // Logs the row's PV next to the denominator so a wrong pvRatio can be traced
                    // from the log.
                    Global.log.Info("item.pv=" + item.pv + ",pv=" + pv);
                    item.pvRatio = pv ==0? 0: (double)item.pv /(double) pv; //修复pv占比
                    item.bouncerate = item.entryvisit == 0 ? 0 : (double)item.bounce / (double)item.entryvisit;
                    item.avgPV = item.entryvisit == 0 ? 0 :(double) item.pv / (double)item.entryvisit;
                    item.avgduration = item.entryvisit == 0 ? 0 : item.duration / item.entryvisit;
                    item.nuvRatio = tpuv == 0 ? 0 : (double)item.nuv /(double) tpuv;
                }
                return rawData;
            }
            return result;
        }

    }
}
