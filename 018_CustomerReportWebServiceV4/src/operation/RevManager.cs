/*
 * Each public method builds a response, marks it SUCCESS once all of its reads are done, and on
 * any exception logs the error and passes it to Fail. The event and route queries loop over the
 * date-split tables that CidConfigHelper returns for the range. For each table, EventWhere builds
 * the shared parameterized filter, and the query LEFT JOINs the customer's AD3 table on cid and
 * src3 to get keyword text, match type and uid. Rows come back through callbacks to
 * NewReportManager.Read. Account, media, channel and user names are then looked up in AccountDic,
 * UDic, MediaCache and ChannelCache. RevConfig supplies the number of rev columns, and the three
 * update-time methods share UpdateTimes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.Cache;
using CustomerReportWebServiceV4.entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace CustomerReportWebServiceV4.operation
{
    /// <summary>
    /// Revenue definitions (FennoRix RevConfig, AGUsers.RevConfig), the tracked events of a
    /// customer (date-split AD_BASE.TEs_EvtDate) and their click routes (date-split
    /// AD_BASE.TEs_Route: one row per click that led to a conversion rkey, level 1 the last click),
    /// for RevWebService and CustomerReportService.
    /// </summary>
    public class RevManager
    {
        /// <summary>
        /// Logical name, resolved to date-split tables through CidConfigHelper in the same way as
        /// the ReportTables constants.
        /// </summary>
        public const string RouteTable = "AD_BASE.TEs_Route";

        public ZipOperator zp = new ZipOperator();

        /// <summary>The number of revenue items of the customer; 0 without a revenue config.</summary>
        public static int RevCount(int cid)
        {
            // When there is no config, the count is 0, so the rev loops elsewhere do nothing and
            // the rev arrays come out empty.
            RevConfig rc = RevConfig.getRevConfig(cid);
            return rc == null ? 0 : rc.getRevCount();
        }

        /// <summary>The customer's events of the given ids (all when eid is empty) and device.</summary>
        public TrackEvtDataResListResponse GetTrackingEvent(DateTime startTime, DateTime endTime, int[] eid, int cid, int device)
        {
            TrackEvtDataResListResponse response = new TrackEvtDataResListResponse();
            try
            {
                int revNum = RevCount(cid);
                // The dictionaries are built once per call and shared by the reads of every table,
                // so they do not reload for each table.
                AccountDic accountDic = new AccountDic(cid);
                UDic uDic = new UDic(cid);
                // One query per table; rows are appended in table order and sorted by evtdatetime
                // within each table.
                foreach (string table in CidConfigHelper.GetTableNames(startTime, endTime, ReportTables.Rev, cid))
                {
                    List<MySqlParameter> ps = new List<MySqlParameter>();
                    // The AD3 columns are aliased kdes1..kmatchtype because ReadEvent reads them
                    // by those names; the LEFT JOIN keeps events whose src3 has no AD3 row, with
                    // those columns null.
                    string sql = "SELECT A.*, B.des1 AS kdes1, B.des2 AS kdes2, B.des3 AS kdes3, B.matchtype AS kmatchtype FROM " + table
                        + " A LEFT JOIN " + CidConfigHelper.GetTableName("AD_BASE.AD3", cid) + " B ON A.cid = B.cid AND A.src3 = B.src3"
                        + " WHERE " + EventWhere("A.", "evtdatetime", startTime, endTime, eid, cid, device, ps) + " ORDER BY A.evtdatetime";
                    // The callback maps each row with ReadEvent straight into response.value, so
                    // if a later table fails, the rows already read stay in the failed response.
                    NewReportManager.Read(cid, sql, dr => response.value.Add(ReadEvent(dr, revNum, accountDic, uDic)), ps.ToArray());
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetTrackingEvent", ex);
                Fail(response, OperCode.GET_REVDATA_FAIL, ex);
            }
            return response;
        }

        /// <summary>The events of the customer with the names and value types of their parameters.</summary>
        public NewRevDetailDefListResponse GetRevDetailDef(int cid)
        {
            NewRevDetailDefListResponse response = new NewRevDetailDefListResponse();
            try
            {
                RevConfig rc = RevConfig.getRevConfig(cid);
                if (rc != null)
                {
                    // One definition per event of the config, in the map's enumeration order.
                    foreach (KeyValuePair<int, string> evt in rc.getEvtMap())
                    {
                        NewRevDetailDef def = new NewRevDetailDef();
                        def.eid = evt.Key;
                        def.ename = evt.Value;
                        foreach (RevDetailDef d in rc.getRevDetailListByEid(evt.Key))
                        {
                            // Only parameter indexes 1 to 4 fill a slot; other indexes are
                            // ignored, and a repeated index keeps the last definition read.
                            switch (d.paramIndex)
                            {
                                case 1: def.evtp1 = d.name; def.valtype1 = d.valtype; break;
                                case 2: def.evtp2 = d.name; def.valtype2 = d.valtype; break;
                                case 3: def.evtp3 = d.name; def.valtype3 = d.valtype; break;
                                case 4: def.evtp4 = d.name; def.valtype4 = d.valtype; break;
                            }
                        }
                        response.value.Add(def);
                    }
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetRevDetailDef", ex);
                Fail(response, OperCode.GET_REV_DETAIL_DEF_FAIL, ex);
            }
            return response;
        }

        /// <summary>The revenue items (rev1..revN) of the customer, in index order.</summary>
        public RevDefListResponse GetRevDef(int cid)
        {
            RevDefListResponse response = new RevDefListResponse();
            try
            {
                RevConfig rc = RevConfig.getRevConfig(cid);
                if (rc != null)
                {
                    // With no config, value is left as the response created it, while status is
                    // still SUCCESS.
                    response.value = rc.getRevList().OrderBy(r => r.revIndex).ToList();
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetRevDef", ex);
                Fail(response, OperCode.GET_REVCONFIG_FAIL, ex);
            }
            return response;
        }

        /// <summary>The names of the revenue items, comma-separated in index order.</summary>
        public StringResponse GetRevName(int cid)
        {
            StringResponse response = new StringResponse();
            try
            {
                RevConfig rc = RevConfig.getRevConfig(cid);
                if (rc != null)
                {
                    // An empty revenue list yields an empty string; with no config, value keeps
                    // its initial value.
                    response.value = string.Join(",", rc.getRevList().OrderBy(r => r.revIndex).Select(r => r.name).ToArray());
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetRevName", ex);
                Fail(response, OperCode.GET_REVCONFIG_FAIL, ex);
            }
            return response;
        }

        /// <summary>
        /// Revenue by click level of the route (level 1 the last click before the conversion), by
        /// src3 (AD3) or optimizing group (UID), in the option's time buckets.
        /// </summary>
        public RevLevelDataResListResponse GetRevRoute(ReportOption option, int cid)
        {
            RevLevelDataResListResponse response = new RevLevelDataResListResponse();
            try
            {
                int revNum = RevCount(cid);
                UDic uDic = new UDic(cid);
                // In UID mode, rows of different src3 that share a uid are summed into one result
                // row per time bucket.
                bool byUid = option.reportStatLevel == ReportOption.STAT_LEVEL.UID;
                CommonMethod cm = new CommonMethod();
                // Keyed by group and bucket, and shared by all tables, so a bucket whose rows lie
                // in two date-split tables is summed into one row.
                Dictionary<string, RevLevelDataRes> rows = new Dictionary<string, RevLevelDataRes>();
                foreach (string table in CidConfigHelper.GetTableNames(option.startDate, option.endDate, RouteTable, cid))
                {
                    List<MySqlParameter> ps = new List<MySqlParameter>();
                    string revCols = string.Empty;
                    // For revNum 2 this builds ",SUM(A.rev1) AS sumrev1,SUM(A.rev2) AS sumrev2",
                    // the column names the reader loop looks up.
                    for (int i = 1; i <= revNum; i++)
                    {
                        revCols += ",SUM(A.rev" + i + ") AS sumrev" + i;
                    }
                    // A src3 with no AD3 row reports uid -1, and in UID mode all such rows fall
                    // into a single -1 group. The end bound is moved to 23:59:59 of endDate's day
                    // so that EventWhere's inclusive <= takes the whole last day; the start is
                    // used as given, and a null event list means every event.
                    string sql = "SELECT A.src3, IFNULL(B.uid,-1) AS uid, A.level, A.evtdatetime, SUM(A.orev) AS sumorev" + revCols
                        + " FROM " + table + " A LEFT JOIN " + CidConfigHelper.GetTableName("AD_BASE.AD3", cid) + " B ON A.cid = B.cid AND A.src3 = B.src3"
                        + " WHERE " + EventWhere("A.", "evtdatetime", option.startDate, option.endDate.Date.AddDays(1).AddSeconds(-1), null, cid, option.device, ps);
                    // The account filter uses one parameter per id, such as @accid0 and @accid1,
                    // appended to the same list as EventWhere's.
                    if (option.accidList != null && option.accidList.Count > 0)
                    {
                        List<string> names = new List<string>();
                        for (int i = 0; i < option.accidList.Count; i++)
                        {
                            names.Add("@accid" + i);
                            ps.Add(new MySqlParameter("@accid" + i, option.accidList[i]));
                        }
                        sql += " AND A.accid IN (" + string.Join(",", names.ToArray()) + ")";
                    }
                    // Grouping by the exact evtdatetime returns one row per timestamp; folding
                    // those rows into option-sized buckets happens in the callback.
                    sql += " GROUP BY A.src3, B.uid, A.level, A.evtdatetime";
                    NewReportManager.Read(cid, sql, dr =>
                    {
                        DateTime day = Convert.ToDateTime(dr["evtdatetime"]);
                        // diff[0] and diff[1] become the row's bucket start and end; only
                        // diff[0]'s day goes into the key.
                        List<DateTime> diff = cm.GetStartAndEnd(day, option);
                        int uid = Convert.ToInt32(dr["uid"]);
                        string src3 = dr["src3"].ToString();
                        // For uid 12 this key is "u12|" plus the bucket start as yyyyMMdd; in src3
                        // mode it is "s" plus the src3 text.
                        string key = (byUid ? "u" + uid : "s" + src3) + "|" + diff[0].ToString("yyyyMMdd");
                        RevLevelDataRes row;
                        if (!rows.TryGetValue(key, out row))
                        {
                            row = new RevLevelDataRes();
                            row.cid = cid;
                            row.startdiff = diff[0];
                            row.enddiff = diff[1];
                            row.uid = uid;
                            // An uid missing from UDic, including -1, leaves the name null.
                            row.uname = uDic.uDic.ContainsKey(uid) ? uDic.GetUName(uid) : null;
                            row.src3 = byUid ? null : src3;
                            row.LevelRevList = new List<LevelRev>();
                            rows.Add(key, row);
                        }
                        int level = Convert.ToInt32(dr["level"]);
                        // Levels are found by a linear search of the row's short list, and each
                        // level is created the first time it is seen.
                        LevelRev lr = row.LevelRevList.FirstOrDefault(l => l.level == level);
                        if (lr == null)
                        {
                            // The rev array is sized to revNum, matching the sumrevN columns
                            // summed into it below.
                            lr = new LevelRev { level = level, orev = 0, rev = new double[revNum] };
                            row.LevelRevList.Add(lr);
                        }
                        // A NULL sum counts as 0, so a level with no values still shows zeros.
                        lr.orev += dr["sumorev"] == DBNull.Value ? 0 : Convert.ToDouble(dr["sumorev"]);
                        for (int i = 0; i < revNum; i++)
                        {
                            object v = dr["sumrev" + (i + 1)];
                            lr.rev[i] += v == DBNull.Value ? 0 : Convert.ToDouble(v);
                        }
                    }, ps.ToArray());
                }
                // The values are returned without any sorting.
                response.value = rows.Values.ToList();
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetRevRoute", ex);
                Fail(response, OperCode.GET_REVDATA_FAIL, ex);
            }
            return response;
        }

        /// <summary>The clicks of each conversion (rkey) of the events, level 1 first.</summary>
        public ClickLevelDataResListResponse GetTrackingEventRoute(DateTime startTime, DateTime endTime, int[] eid, int cid, int device)
        {
            ClickLevelDataResListResponse response = new ClickLevelDataResListResponse();
            try
            {
                foreach (KeyValuePair<string, List<LevelClickV1>> route in ReadRoutes(startTime, endTime, eid, cid, device))
                {
                    ClickLevelDataRes res = new ClickLevelDataRes();
                    res.rkey = route.Key;
                    foreach (LevelClickV1 c in route.Value)
                    {
                        int ideaid;
                        // An ideaid that is not an integer, including the empty string ReadRoutes
                        // stores for NULL, becomes -1.
                        if (!int.TryParse(c.ideaid, out ideaid))
                        {
                            ideaid = -1;
                        }
                        res.LevelClicklist.Add(new LevelClick
                        {
                            accid = c.accid, level = c.level, des1 = c.des1, des2 = c.des2, des3 = c.des3, media = c.media,
                            channel = c.channel, matchtype = c.matchtype, indatetime = c.indatetime, refurl = c.refurl, ukey = c.ukey,
                            src3 = c.src3, seachword = c.seachword, ideaid = ideaid,
                            uid = c.uid, uname = c.uname, accname = c.accname
                        });
                    }
                    response.value.Add(res);
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetTrackingEventRoute", ex);
                Fail(response, OperCode.GET_REVDATA_FAIL, ex);
            }
            return response;
        }

        /// <summary>The same as GetTrackingEventRoute, with the idea id as the engine's text id.</summary>
        public ClickLevelDataResListResponseV1 GetTrackingEventRouteV1(DateTime startTime, DateTime endTime, int[] eid, int cid, int device)
        {
            ClickLevelDataResListResponseV1 response = new ClickLevelDataResListResponseV1();
            try
            {
                foreach (KeyValuePair<string, List<LevelClickV1>> route in ReadRoutes(startTime, endTime, eid, cid, device))
                {
                    ClickLevelDataResV1 res = new ClickLevelDataResV1();
                    res.rkey = route.Key;
                    // The LevelClickV1 list from ReadRoutes is passed on as it is, keeping ideaid
                    // as text.
                    res.LevelClicklist = route.Value;
                    response.value.Add(res);
                }
                response.status = OperCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Global.log.Error("RevManager.GetTrackingEventRouteV1", ex);
                Fail(response, OperCode.GET_REVDATA_FAIL, ex);
            }
            return response;
        }

        /// <summary>For each account and day asked: the earliest update time of its events.</summary>
        public List<UpdateTimeInfo> GetRevMinUpdateTimeByDate(List<UpdateTimeInfo> updateList, int cid)
        {
            // Uses the event table's evtdatetime day and the earliest updatetime on it.
            return UpdateTimes(updateList, cid, ReportTables.Rev, "MIN", "evtdatetime");
        }

        /// <summary>For each account and day asked: the latest update time of its click routes.</summary>
        public List<UpdateTimeInfo> GetRevRouteMaxUpdateTime(List<UpdateTimeInfo> updateList, int cid)
        {
            // Uses the route table and its latest updatetime.
            return UpdateTimes(updateList, cid, RouteTable, "MAX", "evtdatetime");
        }

        /// <summary>For each account and day asked: the latest update time of its website revenue.</summary>
        public List<UpdateTimeInfo> GetIdeaWebRevMaxUpdateTimeByDate(List<UpdateTimeInfo> updateList, int cid)
        {
            // This table is filtered on its dateline column rather than evtdatetime.
            return UpdateTimes(updateList, cid, ReportTables.IdeaWebRev, "MAX", "dateline");
        }

        /// <summary>
        /// Runs one query per entry, picking the table for that entry's own rptDate. agg and
        /// dateColumn are spliced into the SQL as text and come only from the three callers'
        /// literals.
        /// </summary>
        private List<UpdateTimeInfo> UpdateTimes(List<UpdateTimeInfo> updateList, int cid, string logicalTable, string agg, string dateColumn)
        {
            List<UpdateTimeInfo> result = new List<UpdateTimeInfo>();
            // A null list gives an empty result without querying.
            if (updateList == null)
            {
                return result;
            }
            foreach (UpdateTimeInfo info in updateList)
            {
                string table = ReportTables.Name(logicalTable, info.rptDate, cid);
                // The day is half-open, from its midnight up to but not including the next
                // midnight, so any time of day in rptDate is ignored.
                string sql = "SELECT " + agg + "(updatetime) FROM " + table + " WHERE cid=@cid AND accid=@accid AND "
                    + dateColumn + ">=@day AND " + dateColumn + "<@next";
                List<MySqlParameter> ps = new List<MySqlParameter>
                {
                    new MySqlParameter("@cid", cid), new MySqlParameter("@accid", info.accid),
                    new MySqlParameter("@day", info.rptDate.Date), new MySqlParameter("@next", info.rptDate.Date.AddDays(1))
                };
                // As in EventWhere, only devices 0 and 1 add a filter; any other value covers
                // both.
                if (info.device == 0 || info.device == 1)
                {
                    sql += " AND device=@device";
                    ps.Add(new MySqlParameter("@device", info.device));
                }
                // The passed-in objects themselves are filled and returned in their input order.
                info.cid = cid;
                info.updateTime = NewReportManager.MaxTime(cid, sql, ps.ToArray());
                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Groups the route rows of the range into clicks per conversion rkey. The ORDER BY keeps
        /// each rkey's clicks in level order within one table; an rkey found in more than one table
        /// has its later table's clicks appended after the earlier ones.
        /// </summary>
        private Dictionary<string, List<LevelClickV1>> ReadRoutes(DateTime startTime, DateTime endTime, int[] eid, int cid, int device)
        {
            AccountDic accountDic = new AccountDic(cid);
            UDic uDic = new UDic(cid);
            Dictionary<string, List<LevelClickV1>> routes = new Dictionary<string, List<LevelClickV1>>();
            foreach (string table in CidConfigHelper.GetTableNames(startTime, endTime, RouteTable, cid))
            {
                List<MySqlParameter> ps = new List<MySqlParameter>();
                string sql = "SELECT A.rkey, A.level, A.accid, A.src3, A.ukey, A.ideaid, A.indatetime, A.refurl, A.searchword,"
                    + " B.des1, B.des2, B.des3, B.matchtype, B.uid FROM " + table + " A LEFT JOIN "
                    + CidConfigHelper.GetTableName("AD_BASE.AD3", cid) + " B ON A.cid = B.cid AND A.src3 = B.src3"
                    + " WHERE " + EventWhere("A.", "evtdatetime", startTime, endTime, eid, cid, device, ps) + " ORDER BY A.rkey, A.level";
                NewReportManager.Read(cid, sql, dr =>
                {
                    LevelClickV1 c = new LevelClickV1();
                    c.accid = Convert.ToInt32(dr["accid"]);
                    c.level = Convert.ToInt32(dr["level"]);
                    c.des1 = Text(dr["des1"]);
                    c.des2 = Text(dr["des2"]);
                    c.des3 = Text(dr["des3"]);
                    // -1 marks a click whose src3 has no AD3 row.
                    c.matchtype = dr["matchtype"] == DBNull.Value ? -1 : Convert.ToInt32(dr["matchtype"]);
                    c.indatetime = Convert.ToDateTime(dr["indatetime"]);
                    c.refurl = Text(dr["refurl"]);
                    c.ukey = Text(dr["ukey"]);
                    c.src3 = Text(dr["src3"]);
                    c.seachword = Text(dr["searchword"]);
                    // A NULL ideaid is kept as an empty string, and callers turn that into -1.
                    c.ideaid = dr["ideaid"] == DBNull.Value ? string.Empty : dr["ideaid"].ToString();
                    // uid -1 when the join found no AD3 row, which also leaves uname null.
                    c.uid = dr["uid"] == DBNull.Value ? -1 : Convert.ToInt32(dr["uid"]);
                    c.uname = uDic.uDic.ContainsKey(c.uid) ? uDic.GetUName(c.uid) : null;
                    FillAccount(accountDic, c.accid, out c.accname, out c.media, out c.channel);
                    string rkey = dr["rkey"].ToString();
                    // The first row of an rkey creates its list, and later rows are appended in
                    // read order.
                    if (!routes.ContainsKey(rkey))
                    {
                        routes.Add(rkey, new List<LevelClickV1>());
                    }
                    routes[rkey].Add(c);
                }, ps.ToArray());
            }
            return routes;
        }

        /// <summary>
        /// Reads the event table's own columns by name plus the k-aliased AD3 columns; columns rev1
        /// to revNum must exist in the result for the loop below.
        /// </summary>
        private static TrackEvtDataRes ReadEvent(MySqlDataReader dr, int revNum, AccountDic accountDic, UDic uDic)
        {
            TrackEvtDataRes e = new TrackEvtDataRes();
            e.cid = Convert.ToInt32(dr["cid"]);
            e.accid = Convert.ToInt32(dr["accid"]);
            e.uid = dr["uid"] == DBNull.Value ? -1 : Convert.ToInt32(dr["uid"]);
            e.device = Convert.ToInt32(dr["device"]);
            e.evtdatetime = Convert.ToDateTime(dr["evtdatetime"]);
            // With no landing time, the value is DateTime.MinValue rather than an exception.
            e.indatetime = dr["indatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["indatetime"]);
            e.tid = Text(dr["tid"]);
            e.ukey = Text(dr["ukey"]);
            e.src3 = Text(dr["src3"]);
            e.rkey = Text(dr["rkey"]);
            e.userid = Text(dr["userid"]);
            e.userip = Text(dr["userip"]);
            e.refurl = Text(dr["refurl"]);
            e.refwebsite = Text(dr["refwebsite"]);
            e.region1 = Convert.ToInt32(dr["region1"]);
            e.region2 = Convert.ToInt32(dr["region2"]);
            e.region3 = Convert.ToInt32(dr["region3"]);
            e.eventid = Convert.ToInt32(dr["eventid"]);
            e.param = Text(dr["param"]);
            e.evtp1 = Text(dr["evtp1"]);
            e.evtp2 = Text(dr["evtp2"]);
            e.evtp3 = Text(dr["evtp3"]);
            e.evtp4 = Text(dr["evtp4"]);
            e.rev = new double[revNum];
            for (int i = 0; i < revNum; i++)
            {
                object v = dr["rev" + (i + 1)];
                // NULL revenue counts as 0 here, while a NULL orev below becomes -1, so a missing
                // orev can be told apart from a zero one.
                e.rev[i] = v == DBNull.Value ? 0 : Convert.ToDouble(v);
            }
            e.orev = dr["orev"] == DBNull.Value ? -1 : Convert.ToDouble(dr["orev"]);
            e.inurl = Text(dr["inurl"]);
            e.des1 = Text(dr["kdes1"]);
            e.des2 = Text(dr["kdes2"]);
            e.des3 = Text(dr["kdes3"]);
            e.matchtype = dr["kmatchtype"] == DBNull.Value ? -1 : Convert.ToInt32(dr["kmatchtype"]);
            e.searchword = Text(dr["searchword"]);
            e.uname = uDic.uDic.ContainsKey(e.uid) ? uDic.GetUName(e.uid) : null;
            FillAccount(accountDic, e.accid, out e.accname, out e.media, out e.channel);
            return e;
        }

        /// <summary>
        /// All three outputs stay null for an account missing from the dictionary; media or channel
        /// alone stays null when its cache has no entry for the id.
        /// </summary>
        private static void FillAccount(AccountDic accountDic, int accid, out string accname, out string media, out string channel)
        {
            accname = null;
            media = null;
            channel = null;
            if (accountDic.accountDic.ContainsKey(accid))
            {
                accname = accountDic.GetAccountName(accid);
                // The caches are keyed by the id's string form.
                FennoRix.Entity.Media m = MediaCache.GetInstance().Get(accountDic.GetMediaId(accid).ToString());
                FennoRix.Entity.Channel c = ChannelCache.GetInstance().Get(accountDic.GetChannelId(accid).ToString());
                media = m != null ? m.MediaName : null;
                channel = c != null ? c.ChannelName : null;
            }
        }

        /// <summary>cid, the time range, the event ids and the device (0 PC, 1 mobile, else both).</summary>
        private static string EventWhere(string alias, string dateColumn, DateTime startTime, DateTime endTime, int[] eid, int cid, int device, List<MySqlParameter> ps)
        {
            // Both ends of the range are inclusive, so a caller's end time of day decides how much
            // of the last day is covered.
            string where = alias + "cid=@cid AND " + alias + dateColumn + ">=@start AND " + alias + dateColumn + "<=@end";
            // The parameters are added to the caller's list, and the caller must pass that same
            // list to the query.
            ps.Add(new MySqlParameter("@cid", cid));
            ps.Add(new MySqlParameter("@start", startTime));
            ps.Add(new MySqlParameter("@end", endTime));
            // A null or empty array applies no event filter; the array {3,5} adds "eventid IN
            // (@eid0,@eid1)".
            if (eid != null && eid.Length > 0)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < eid.Length; i++)
                {
                    names.Add("@eid" + i);
                    ps.Add(new MySqlParameter("@eid" + i, eid[i]));
                }
                where += " AND " + alias + "eventid IN (" + string.Join(",", names.ToArray()) + ")";
            }
            if (device == 0 || device == 1)
            {
                where += " AND " + alias + "device=@device";
                ps.Add(new MySqlParameter("@device", device));
            }
            return where;
        }

        private static string Text(object value)
        {
            // Maps DBNull to null, and any other value to its string form.
            return value == DBNull.Value ? null : value.ToString();
        }

        private static void Fail(BaseResponse response, int code, Exception ex)
        {
            // The response's value is left as it was, so partial data can sit next to the error.
            response.status = OperCode.FAIL;
            response.errors.Add(new WebServiceError { errorCode = code, errmsg = ex.Message });
        }
    }
}
