/*
 * Builds the customer's search report results. Most reports split the date range into MonthDepart
 * runs with ReportTables.Split, build SQL for each run, and pass the rows to format managers that
 * add them to one keyed dictionary, which lives for the whole call. The keyword helpers (top
 * keywords, quality score, plan cost) build a SUM-level option with KeywordOption and run only the
 * cost pass through CostRows. The account report reuses GetCostAndRev at account level and then
 * rolls the rows up by media, channel, channel type or account in ToAccRows. Direct queries go
 * through Read, which opens a connection for the cid and closes the reader and the connection even
 * when the query throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Search (CPC) cost and revenue reports of CustomerReportService. Each report runs the SQL
    /// builders of this folder over the customer's date-split tables (one MonthDepart per run of
    /// months in the same tables, see ReportTables) and merges the rows with the format managers,
    /// which key them by FormatDataCreator.GetKey.
    /// </summary>
    public class NewReportManager
    {
        public ZipOperator zp = new ZipOperator();

        /// <summary>Cost, revenue and traffic rows at the option's stat and time level.</summary>
        public List<NewReportDataRes> GetCostAndRev(ReportOption option, int cid)
        {
            // revNum is passed to every builder and format manager, so the revenue columns in SQL
            // and result rows match the customer's revenue count.
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            UDic uDic = new UDic(cid);
            PlanDic planDic = new PlanDic(cid);
            // This one dictionary is shared by every month run and by all three passes (cost, then
            // revenue, then pv rate). That lets the managers merge rows with the same key across
            // passes and across table splits.
            Dictionary<string, NewReportDataRes> dic = new Dictionary<string, NewReportDataRes>();
            foreach (MonthDepart mdpt in ReportTables.Split(option.startDate, option.endDate, cid))
            {
                new CostFormatManager().CostFormat(new CostReportSQLConstructor(option, mdpt).build(), cid, option, dic, revNum, accountDic, uDic, planDic);
                new RevFormatManager().RevFormat(new RevReportSQLConstructor(option, mdpt, revNum).build(), cid, option, dic, revNum, accountDic, uDic, planDic);
                new PvRateFormatManager().PvFormat(new PvRateReportSQLConstructor(option, mdpt, revNum).build(), cid, option, dic, revNum, accountDic, uDic, planDic);
            }
            return dic.Values.ToList();
        }

        /// <summary>Cost and revenue of the search words or pages (src3) of the request.</summary>
        public GetCostAndRevByKeywordResponse GetCostAndRevByKeyword(GetCostAndRevByKeywordRequest request)
        {
            // The response lists are filled only after every month run has been merged into dic.
            GetCostAndRevByKeywordResponse response = new GetCostAndRevByKeywordResponse();
            int cid = request.cid;
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            Dictionary<string, KWReportDataRes> dic = new Dictionary<string, KWReportDataRes>();
            foreach (MonthDepart mdpt in ReportTables.Split(request.startDate, request.endDate, cid))
            {
                KWReportSQLConstructor builder = new KWReportSQLConstructor(request, mdpt, revNum);
                new KWCostFormatManager().CostFormat(builder.CostSqlBuild(), cid, request, dic, revNum, accountDic);
                new KWRevFormatManager().RevFormat(builder.RevSqlBuild(), cid, request, dic, revNum, accountDic);
            }
            response.value = dic.Values.ToList();
            // Counts distinct accounts, skipping accid 0 or below. For example, rows with accid 5,
            // 5, 7 and 0 give an accCount of 2.
            response.accCount = response.value.Where(r => r.accid > 0).Select(r => r.accid).Distinct().Count();
            // Keyword identity is src3, or des3 when src3 is null, and empty values are skipped.
            // So a row with src3 "x" and a row with null src3 and des3 "x" count as one keyword.
            response.kwCount = response.value.Select(r => r.src3 ?? r.des3).Where(k => !string.IsNullOrEmpty(k)).Distinct().Count();
            return response;
        }

        /// <summary>The account's top keywords by impressions, clicks and cost.</summary>
        public GetTopKwCostResp GetTopKwCost(GetTopKwCostReq request)
        {
            GetTopKwCostResp response = new GetTopKwCostResp();
            // AD3 level at SUM time gives one row per keyword over the whole range, so each
            // ranking below compares whole-period totals.
            ReportOption option = KeywordOption(request.accid, request.device, request.startDate, request.endDate, ReportOption.STAT_LEVEL.AD3);
            List<NewReportDataRes> rows = CostRows(option, request.cid);
            // The three lists rank the same rows. LINQ ordering is stable, so ties keep the order
            // of rows. requestType marks the list: 0 is impressions, 1 is clicks, 2 is cost.
            response.impKwList = Top(rows.OrderByDescending(r => r.imp), request, 0);
            response.clickKwList = Top(rows.OrderByDescending(r => r.click), request, 1);
            response.costKwList = Top(rows.OrderByDescending(r => r.cost), request, 2);
            response.status = OperCode.SUCCESS;
            return response;
        }

        /// <summary>Keyword counts, impressions, clicks and cost by quality score.</summary>
        public GetKwQsCostResp GetKwQsCost(GetKwQsCostReq request)
        {
            GetKwQsCostResp response = new GetKwQsCostResp();
            ReportOption option = KeywordOption(request.accid, request.device, request.startDate, request.endDate, ReportOption.STAT_LEVEL.AD3);
            List<NewReportDataRes> rows = CostRows(option, request.cid);
            // Keyword counts per quality score come from the AD3 table itself, so keywords with no
            // traffic in the range are still counted.
            Dictionary<int, int> allCounts = KeywordCountByQs(request.cid, request.accid);
            // Maps each keyword's src3 to its quality score in the AD3 table. This score takes
            // precedence over the score carried on the cost row.
            Dictionary<string, int> qsBySrc3 = KeywordQs(request.cid, request.accid);
            // These totals cover every cost row, and the loop below adds every row to exactly one
            // score, so the per-score rates share these denominators.
            double totalCost = rows.Sum(r => r.cost);
            int totalImp = rows.Sum(r => r.imp);
            int totalClick = rows.Sum(r => r.click);
            // SortedDictionary makes the response list come out in ascending quality-score order.
            SortedDictionary<int, KwQsInfo> byQs = new SortedDictionary<int, KwQsInfo>();
            // Seeds an entry for every score present in AD3, even if no cost row lands on it.
            foreach (KeyValuePair<int, int> c in allCounts)
            {
                byQs[c.Key] = NewQsInfo(request, c.Key);
                byQs[c.Key].kwAllCount = c.Value;
            }
            foreach (NewReportDataRes r in rows)
            {
                int qs;
                // A row whose src3 is null or not in AD3 falls back to its own qs. The int cast
                // truncates, so a qs of 6.0 gives 6.
                if (r.src3 == null || !qsBySrc3.TryGetValue(r.src3, out qs))
                {
                    qs = (int)r.qs;
                }
                // A score that appears only in cost rows gets a new entry whose kwAllCount stays
                // 0.
                if (!byQs.ContainsKey(qs))
                {
                    byQs[qs] = NewQsInfo(request, qs);
                }
                KwQsInfo info = byQs[qs];
                info.imp += r.imp;
                info.click += r.click;
                info.cost += r.cost;
                // kwImpCount and kwClickCount count keywords (rows) with any impressions or
                // clicks, not the impressions or clicks themselves.
                if (r.imp > 0)
                {
                    info.kwImpCount++;
                }
                if (r.click > 0)
                {
                    info.kwClickCount++;
                }
            }
            // Rates are computed only after all rows are summed. For example, 50 of 200
            // impressions gives impRate "25.00%".
            foreach (KwQsInfo info in byQs.Values)
            {
                info.impRate = Rate(info.imp, totalImp);
                info.clickRate = Rate(info.click, totalClick);
                info.costRate = Rate(info.cost, totalCost);
                response.KwQsInfoList.Add(info);
            }
            response.status = OperCode.SUCCESS;
            return response;
        }

        /// <summary>The account's cost by plan (AD1) over the whole range.</summary>
        public GetPlanCostResp GetPlanCost(GetPlanCostReq request)
        {
            GetPlanCostResp response = new GetPlanCostResp();
            // Plan level (AD1) at SUM time gives one row per plan over the range, listed with the
            // highest cost first.
            ReportOption option = KeywordOption(request.accid, request.device, request.startDate, request.endDate, ReportOption.STAT_LEVEL.AD1);
            response.value = CostRows(option, request.cid).OrderByDescending(r => r.cost).ToList();
            response.status = OperCode.SUCCESS;
            return response;
        }

        /// <summary>Search words with their cost and revenue (the accounts of option.accidList).</summary>
        public List<NewReportDataRes> GetSearchWord(ReportOption option, int cid)
        {
            List<NewReportDataRes> result = new List<NewReportDataRes>();
            // Unlike GetCostAndRev, rows are appended and never merged, so a word that spans two
            // table runs comes back as two rows.
            foreach (MonthDepart mdpt in ReportTables.Split(option.startDate, option.endDate, cid))
            {
                string sql = new SearchWordSQLConstructor(option, mdpt, cid).build();
                result.AddRange(new FormatDataCreator().fetchResult(sql, cid, option));
            }
            return result;
        }

        /// <summary>Idea (creative) cost and revenue of the accounts of option.accidList.</summary>
        public List<NewReportDataRes> GetIdeaRev(ReportOption option, int cid)
        {
            // The idea SQL is built once for the whole range, with no MonthDepart split.
            string sql = new IdeaRevSQLConstructor(option, cid).build();
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            List<NewReportDataRes> result = new List<NewReportDataRes>();
            // The idea query gives its time bucket as startdiff/enddiff (not the datetime that
            // FormatDataCreator reads), so its rows are read here.
            Read(cid, sql, dr =>
            {
                NewReportDataRes r = new NewReportDataRes();
                r.statLevel = option.reportStatLevel;
                r.reportTimeLevel = option.reportTimeLevel;
                r.startDate = option.startDate;
                r.endDate = option.endDate;
                r.startDiff = Convert.ToDateTime(dr["startdiff"]);
                r.endDiff = Convert.ToDateTime(dr["enddiff"]);
                r.cid = cid;
                r.accid = Convert.ToInt32(dr["accid"]);
                // Accounts missing from accountDic keep the default name, media and channel rather
                // than failing.
                if (accountDic.accountDic.ContainsKey(r.accid))
                {
                    r.accname = accountDic.GetAccountName(r.accid);
                    r.medialid = accountDic.GetMediaId(r.accid);
                    r.channelid = accountDic.GetChannelId(r.accid);
                }
                // A null ideaid or des5 becomes null instead of throwing in ToString.
                r.seid = dr["ideaid"] == DBNull.Value ? null : dr["ideaid"].ToString();
                r.des5 = dr["des5"] == DBNull.Value ? null : dr["des5"].ToString();
                r.device = option.device;
                r.imp = Convert.ToInt32(dr["sumimpression"]);
                r.click = Convert.ToInt32(dr["sumclick"]);
                // Cost is rounded to 2 places before the ratios below use it. A null orev counts
                // as 0.
                r.cost = Math.Round(Convert.ToDouble(dr["sumcost"]), 2);
                r.orev = dr["sumorev"] == DBNull.Value ? 0 : Convert.ToDouble(dr["sumorev"]);
                // The array holds revNum slots read from columns sumrev1 to sumrevN. For example,
                // revNum 3 reads sumrev1, sumrev2 and sumrev3, and a null column becomes 0.
                r.rev = new double[revNum];
                for (int i = 0; i < revNum; i++)
                {
                    object v = dr["sumrev" + (i + 1)];
                    r.rev[i] = v == DBNull.Value ? 0 : Convert.ToDouble(v);
                }
                // Zero denominators give 0. For example, cost 10, clicks 4, impressions 200 and
                // orev 30 give cpc 2.5, ctr 0.02 and roi 3.
                r.cpc = r.click != 0 ? Math.Round(r.cost / r.click, 2) : 0;
                r.ctr = r.imp != 0 ? Math.Round((double)r.click / r.imp, 4) : 0;
                r.roi = r.cost != 0 ? Math.Round(r.orev / r.cost, 2) : 0;
                result.Add(r);
            });
            return result;
        }

        /// <summary>The latest update time of each account's cost rows of the given day.</summary>
        public List<UpdateTimeInfo> GetUpdateTime(List<UpdateTimeInfo> updateList)
        {
            List<UpdateTimeInfo> result = new List<UpdateTimeInfo>();
            // A null request gives an empty list, not null.
            if (updateList == null)
            {
                return result;
            }
            foreach (UpdateTimeInfo info in updateList)
            {
                // Each entry reads the KWCost table for its own rptDate, so entries of different
                // days can hit different tables.
                string table = ReportTables.Name(ReportTables.KWCost, info.rptDate, info.cid);
                string sql = "SELECT MAX(updatetime) FROM " + table + " WHERE cid=@cid AND accid=@accid AND dateline=@dateline AND device=@device";
                // The entry is updated in place and returned in input order. updateTime is
                // DateTime.MinValue when no cost row matches.
                info.updateTime = MaxTime(info.cid, sql,
                    new MySqlParameter("@cid", info.cid), new MySqlParameter("@accid", info.accid),
                    new MySqlParameter("@dateline", info.rptDate.Date), new MySqlParameter("@device", info.device));
                result.Add(info);
            }
            return result;
        }

        /// <summary>Cost and revenue by account, media, channel or channel type.</summary>
        public List<AccReportDataRes> GetAccCostAndRev(AccoutReportOption option, int cid)
        {
            ReportOption reportOption = new ReportOption();
            reportOption.reportStatLevel = ReportOption.STAT_LEVEL.ACCID;
            // The time level is cast through int, so the two enums must keep the same numeric
            // values. isSUM overrides the level.
            reportOption.reportTimeLevel = (ReportOption.TIME_LEVEL)(int)option.timeLevel;
            if (option.isSUM)
            {
                reportOption.reportTimeLevel = ReportOption.TIME_LEVEL.SUM;
            }
            reportOption.startDate = option.startDate;
            reportOption.endDate = option.endDate;
            reportOption.device = (int)option.device;
            reportOption.accidList = option.accidList;
            // The account-level rows come from the full cost, revenue and pv pipeline and are then
            // regrouped by option.statLevel.
            List<NewReportDataRes> rows = GetCostAndRev(reportOption, cid);
            return ToAccRows(rows, option, cid);
        }

        /// <summary>The customer's automatic report files of a day, type and channel type.</summary>
        public List<AutoReportDataRes> GetAutoReport(AutoReportOption option, int cid)
        {
            List<AutoReportDataRes> result = new List<AutoReportDataRes>();
            // The table name is resolved per customer through CidConfigHelper.
            string sql = "SELECT cid,channeltype,reporttype,dateline,device,fileurl,status,description,createtime,updatetime FROM "
                + CidConfigHelper.GetTableName("AD_BASE.AutoReport", cid) + " WHERE cid=@cid";
            List<MySqlParameter> ps = new List<MySqlParameter> { new MySqlParameter("@cid", cid) };
            // A negative reportType or channeltype drops that filter. In the same way, a dateLine
            // equal to DateTime.MinValue.Date (the default) means any day.
            if (option.reportType >= 0)
            {
                sql += " AND reporttype=@reporttype";
                ps.Add(new MySqlParameter("@reporttype", option.reportType));
            }
            if (option.channeltype >= 0)
            {
                sql += " AND channeltype=@channeltype";
                ps.Add(new MySqlParameter("@channeltype", option.channeltype));
            }
            if (option.dateLine != DateTime.MinValue.Date)
            {
                sql += " AND dateline=@dateline";
                ps.Add(new MySqlParameter("@dateline", option.dateLine.Date));
            }
            // Rows are ordered by day, then report type, then device, and are read into the result
            // in that order.
            sql += " ORDER BY dateline, reporttype, device";
            // Unlike KuduStore, this connection is opened without a ReadFlag.
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
            MySqlDataReader dr = null;
            try
            {
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps.ToArray());
                while (dr.Read())
                {
                    AutoReportDataRes r = new AutoReportDataRes();
                    r.cid = Convert.ToInt32(dr["cid"]);
                    r.channeltype = Convert.ToInt32(dr["channeltype"]);
                    r.reporttype = Convert.ToInt32(dr["reporttype"]);
                    r.dateline = Convert.ToDateTime(dr["dateline"]);
                    // device is cast straight to the AutoDevice enum, so stored values must match
                    // its members.
                    r.device = (AutoReportDataRes.AutoDevice)Convert.ToInt32(dr["device"]);
                    r.fileurl = dr["fileurl"] == DBNull.Value ? null : dr["fileurl"].ToString();
                    r.reportStatus = Convert.ToInt32(dr["status"]);
                    r.description = dr["description"] == DBNull.Value ? null : dr["description"].ToString();
                    // Null create and update times become DateTime.MinValue.
                    r.createtime = dr["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["createtime"]);
                    r.updatetime = dr["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["updatetime"]);
                    result.Add(r);
                }
            }
            finally
            {
                // The reader is closed before its connection, on success and on exception.
                if (dr != null)
                {
                    dr.Close();
                }
                conn.Close();
            }
            return result;
        }

        private static ReportOption KeywordOption(int accid, int device, DateTime startDate, DateTime endDate, ReportOption.STAT_LEVEL level)
        {
            ReportOption option = new ReportOption();
            option.reportStatLevel = level;
            option.reportTimeLevel = ReportOption.TIME_LEVEL.SUM;
            option.startDate = startDate;
            option.endDate = endDate;
            // -1: both devices in one row, as device 2 of the report options.
            option.device = device < 0 ? 2 : device;
            // An accid of 0 or below leaves accidList unset.
            if (accid > 0)
            {
                option.accidList = new List<int> { accid };
            }
            return option;
        }

        /// <summary>
        /// Only the cost pass runs here, so rows from this path carry no revenue-pass or pv-pass
        /// data. The UDic and PlanDic passed in are new and not loaded for the cid.
        /// </summary>
        private static List<NewReportDataRes> CostRows(ReportOption option, int cid)
        {
            int revNum = RevManager.RevCount(cid);
            AccountDic accountDic = new AccountDic(cid);
            Dictionary<string, NewReportDataRes> dic = new Dictionary<string, NewReportDataRes>();
            foreach (MonthDepart mdpt in ReportTables.Split(option.startDate, option.endDate, cid))
            {
                new CostFormatManager().CostFormat(new CostReportSQLConstructor(option, mdpt).build(), cid, option, dic, revNum, accountDic, new UDic(), new PlanDic());
            }
            return dic.Values.ToList();
        }

        /// <summary>
        /// Takes at most request.topNum rows from the given order. cost is narrowed to float, and
        /// des3 becomes the description.
        /// </summary>
        private static List<KWsTopInfo> Top(IEnumerable<NewReportDataRes> ordered, GetTopKwCostReq request, int requestType)
        {
            List<KWsTopInfo> list = new List<KWsTopInfo>();
            foreach (NewReportDataRes r in ordered.Take(request.topNum))
            {
                KWsTopInfo info = new KWsTopInfo();
                info.cid = request.cid;
                info.accid = r.accid;
                info.device = request.device;
                info.requestType = requestType;
                info.imp = r.imp;
                info.click = r.click;
                info.cost = (float)r.cost;
                info.desc = r.des3;
                info.startDate = request.startDate;
                info.endDate = request.endDate;
                info.startDiff = r.startDiff;
                info.endDiff = r.endDiff;
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// startDiff and endDiff equal the request range because the quality-score report is a
        /// single SUM bucket.
        /// </summary>
        private static KwQsInfo NewQsInfo(GetKwQsCostReq request, int qs)
        {
            KwQsInfo info = new KwQsInfo();
            info.cid = request.cid;
            info.accid = request.accid;
            info.device = request.device;
            info.qs = qs;
            info.startDate = request.startDate;
            info.endDate = request.endDate;
            info.startDiff = request.startDate;
            info.endDiff = request.endDate;
            return info;
        }

        /// <summary>
        /// Invariant "P2" formats 0.125 as "12.50 %", so the space is removed to give "12.50%". A
        /// zero total gives "0.00%" instead of dividing.
        /// </summary>
        private static string Rate(double part, double total)
        {
            return total == 0 ? "0.00%" : (part / total).ToString("P2", System.Globalization.CultureInfo.InvariantCulture).Replace(" ", "");
        }

        /// <summary>
        /// One row per distinct qs value of the account's keywords, mapped to how many keywords
        /// have it.
        /// </summary>
        private static Dictionary<int, int> KeywordCountByQs(int cid, int accid)
        {
            Dictionary<int, int> counts = new Dictionary<int, int>();
            string sql = "SELECT qs, COUNT(*) AS cnt FROM " + CidConfigHelper.GetTableName("AD_BASE.AD3", cid) + " WHERE cid=@cid AND accid=@accid GROUP BY qs";
            Read(cid, sql, dr => counts[Convert.ToInt32(dr["qs"])] = Convert.ToInt32(dr["cnt"]),
                new MySqlParameter("@cid", cid), new MySqlParameter("@accid", accid));
            return counts;
        }

        /// <summary>
        /// If several AD3 rows share a src3, the last one read sets its score.
        /// </summary>
        private static Dictionary<string, int> KeywordQs(int cid, int accid)
        {
            Dictionary<string, int> qs = new Dictionary<string, int>();
            string sql = "SELECT src3, qs FROM " + CidConfigHelper.GetTableName("AD_BASE.AD3", cid) + " WHERE cid=@cid AND accid=@accid";
            Read(cid, sql, dr => qs[dr["src3"].ToString()] = Convert.ToInt32(dr["qs"]),
                new MySqlParameter("@cid", cid), new MySqlParameter("@accid", accid));
            return qs;
        }

        private static List<AccReportDataRes> ToAccRows(List<NewReportDataRes> rows, AccoutReportOption option, int cid)
        {
            // Several report rows can fall into one bucket, for example all accounts of one media
            // on one day, so sums are built here.
            Dictionary<string, AccReportDataRes> merged = new Dictionary<string, AccReportDataRes>();
            foreach (NewReportDataRes r in rows)
            {
                // The channel type comes from ChannelCache by channel id. An unknown channel gives
                // -1.
                FennoRix.Entity.Channel channel = ChannelCache.GetInstance().Get(r.channelid.ToString());
                int channelType = channel != null ? channel.ChannelTypeId : -1;
                string id;
                switch (option.statLevel)
                {
                    case AccoutReportOption.ACC_STAT_LEVEL.MEDIA: id = "m" + r.medialid; break;
                    case AccoutReportOption.ACC_STAT_LEVEL.CHANNEL: id = "c" + r.channelid; break;
                    case AccoutReportOption.ACC_STAT_LEVEL.CHANNELTYPE: id = "t" + channelType; break;
                    default: id = "a" + r.accid; break;
                }
                // The key is level prefix, bucket start day and device. For example, media 3 on
                // device 1 gives "m3|<yyyyMMdd>|1", so buckets of different levels or devices
                // never collide.
                string key = id + "|" + r.startDiff.ToString("yyyyMMdd") + "|" + r.device;
                AccReportDataRes a;
                if (!merged.TryGetValue(key, out a))
                {
                    a = new AccReportDataRes();
                    a.cid = cid;
                    a.startDate = option.startDate;
                    a.endDate = option.endDate;
                    a.startDiff = r.startDiff;
                    a.endDiff = r.endDiff;
                    a.device = (AccoutReportOption.Device)r.device;
                    a.channeltypeid = channelType;
                    a.channelid = r.channelid;
                    a.channelname = r.channelname;
                    a.medialid = r.medialid;
                    a.medianame = r.medianame;
                    // Account id and name are set only at account level, since other levels mix
                    // several accounts.
                    if (option.statLevel == AccoutReportOption.ACC_STAT_LEVEL.ACCID)
                    {
                        a.accid = r.accid;
                        a.accname = r.accname;
                    }
                    a.createTime = r.createTime;
                    merged.Add(key, a);
                }
                a.imp += r.imp;
                a.click += r.click;
                a.cost += r.cost;
                // impCount and clickCount take the same sums as imp and click.
                a.impCount += r.imp;
                a.clickCount += r.click;
                // Only positive orev is added, so negative values never lower the bucket total.
                if (r.orev > 0)
                {
                    a.orev += r.orev;
                }
                if (r.rev != null)
                {
                    // The first row that has revenue sets the array length. Later rows add only up
                    // to the shorter length, so differing lengths cannot index out of range.
                    if (a.rev == null)
                    {
                        a.rev = new double[r.rev.Length];
                    }
                    for (int i = 0; i < r.rev.Length && i < a.rev.Length; i++)
                    {
                        a.rev[i] += r.rev[i];
                    }
                }
                // Keeps the latest update time seen across the bucket's rows.
                a.updateTime = r.updateTime > a.updateTime ? r.updateTime : a.updateTime;
            }
            // Ratios are computed from the bucket sums, not averaged from rows. For example, cost
            // 20 over 8 clicks gives cpc 2.5.
            foreach (AccReportDataRes a in merged.Values)
            {
                a.cpc = a.click != 0 ? Math.Round(a.cost / a.click, 2) : 0;
                a.ctr = a.imp != 0 ? Math.Round((double)a.click / a.imp, 4) : 0;
                a.roi = a.cost != 0 ? Math.Round(a.orev / a.cost, 2) : 0;
            }
            return merged.Values.ToList();
        }

        /// <summary>
        /// Reads the first column of each row, and the last non-null value wins. DateTime.MinValue
        /// means no row or only nulls.
        /// </summary>
        internal static DateTime MaxTime(int cid, string sql, params MySqlParameter[] ps)
        {
            DateTime time = DateTime.MinValue;
            Read(cid, sql, dr =>
            {
                if (dr[0] != DBNull.Value)
                {
                    time = Convert.ToDateTime(dr[0]);
                }
            }, ps);
            return time;
        }

        /// <summary>
        /// Calls row once for each row. The reader is only valid inside that call, since it and the
        /// connection are closed in finally.
        /// </summary>
        internal static void Read(int cid, string sql, Action<MySqlDataReader> row, params MySqlParameter[] ps)
        {
            MySqlConnection conn = ConnectionFactory.GetInstance().CreateCidConnection(cid);
            MySqlDataReader dr = null;
            try
            {
                dr = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, sql, ps);
                while (dr.Read())
                {
                    row(dr);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                conn.Close();
            }
        }
    }
}
