/*
 * Downloads tracking events and their click-route records for a date range, caches them per day in
 * the local report SQLite database, and turns them into rows of a caller-supplied DataTable.
 * GetTrackingEventData(start, end, eids) compares each day's remote update time with the
 * TrackingDownLoadInfo row for that day. It deletes stale days, fetches each run of consecutive
 * missing or stale days from DataReader, and stores TrackingEvent, TrackingEventRoute and
 * TrackingDownLoadInfo rows under a per-day ckey. It then reads every requested day back from the
 * cache and trims route clicks to the look-back window chosen by trackingEvtTimeLevel. The
 * DataTable overloads fill allBaseData (rkey to list of cell strings), and transData copies it
 * into allData, a schema clone of the caller's frame. GetTrackingEventDataForKudu skips the cache
 * and pulls pages straight from DataReader, raising the progress bar as each page arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Function;
using NorraTor.RENTETIX;
using NorraTor.Interface;
using NorraTor.DDL;
using System.Threading;
using SQLite;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Tracking事件分析
    /// </summary>
    public class BaseTrackingEvent : ProgressbarMethod
    {
        /// <summary>
        /// Prefix for a synthetic rkey when an event arrives without one; the same prefix is passed
        /// to DataReader.GetTrackingEventData.
        /// </summary>
        private const string preSymbol = "---AGTrackingEvent---";
        /// <summary>
        /// Window code "0" to "5" read by GetCalcDate and getTime; the paged path maps only "0",
        /// "1" and "2" to a day count. Any other value leaves GetCalcDate and getTime with their
        /// input unchanged.
        /// </summary>
        private string trackingEvtTimeLevel = "0";
        /// <summary>
        /// Maps an event id to the label written in the fourth cell of each output row; an id
        /// missing from the map is written as its number.
        /// </summary>
        private Dictionary<int, string> selectedEids = new Dictionary<int, string>();
        /// <summary>
        /// Row cells keyed by rkey, filled by the trans* methods and read by transData. Cleared at
        /// the start of every public fetch, so rows never carry over between calls; Add throws on a
        /// repeated rkey.
        /// </summary>
        private Dictionary<string, List<string>> allBaseData = new Dictionary<string, List<string>>();
        /// <summary>
        /// Cell count of the most recently built row.
        /// </summary>
        private int baseDataLen = 0;
        /// <summary>
        /// Schema-only clone of the caller's frame; transData replaces its rows, and the public
        /// DataTable methods return it.
        /// </summary>
        private DataTable allData = null;

        public BaseTrackingEvent()
        {
            // Creates the fixed report tables if needed, so the later INSERT, DELETE and SELECT
            // statements find their tables.
            LocalDBSchema.EnsureFixedTables(Const.DB_AGREPORTDATA);
        }

        public string TrackingEvtTimeLevel
        {
            // The getter and setter store the code as given, with no check that it is one of the
            // codes the switches know.
            get { return trackingEvtTimeLevel; }
            set { trackingEvtTimeLevel = value; }
        }

        public Dictionary<int, string> SelectedEidCols
        {
            // The dictionary is held by reference, so later changes the caller makes to it affect
            // rows built afterwards.
            get { return selectedEids; }
            set { selectedEids = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in the DELETE and
        /// SELECT strings below; for example a'b becomes a''b. Null is returned unchanged.
        /// </summary>
        private string escapeSqlValue(string value)
        {
            if (value == null) return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Writes one TrackingDownLoadInfo row that marks the day in keytimepair.Value as
        /// downloaded under ckey keytimepair.Name, together with the remote update time.
        /// isCkeyInTrackingDownLoadInfoDB and needupdateData read this row on later runs to find
        /// cached and stale days.
        /// </summary>
        private void addTrackingDownLoadInfoDataToDB(NameValuePair keytimepair, DateTime updateTime)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parameterList = new List<SQLiteParameter[]>();

            string ckey = keytimepair.Name;
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            int accid = 1;
            int device = 2;
            // Value holds the day as an object, so it goes through ToString and is parsed back
            // into a DateTime.
            DateTime downLoadDate = DateTime.Parse(keytimepair.Value.ToString());

            string sql = string.Empty;
            // The VALUES list is positional, so the placeholder order must follow the table's
            // column order; null fills the first column.
            sql = "INSERT INTO TrackingDownLoadInfo VALUES (null,@ckey,@cid,@accid,@device,@updateTime,@downLoadDate)";
            sqlList.Add(sql);
            SQLiteParameter[] parameters = new SQLiteParameter[6];
            parameters[0] = new SQLiteParameter("ckey", ckey);
            parameters[1] = new SQLiteParameter("cid", cid);
            parameters[2] = new SQLiteParameter("accid", accid);
            parameters[3] = new SQLiteParameter("device", device);
            // The "s" sortable format (yyyy-MM-ddTHH:mm:ss) stores dates as text that sorts in
            // time order and that DateTime.Parse reads back when days are matched.
            parameters[4] = new SQLiteParameter("updateTime", updateTime.ToString("s"));
            parameters[5] = new SQLiteParameter("downLoadDate", downLoadDate.ToString("s"));
            parameterList.Add(parameters);

            // Transaction receives the statements and their parameter sets as parallel arrays, so
            // sqlList[i] runs with parameterList[i].
            int result = sqlite.Transaction(sqlList.ToArray(), parameterList.ToArray());
            sqlList = null;
            parameterList = null;
            GC.Collect();
        }

        /// <summary>
        /// Inserts one TrackingEvent row per event in a single Transaction call and returns a map
        /// from rkey to the ckey of the event's day. addTrackingEventRouteDataToDB uses that map to
        /// file route rows under the same day. Returns null for an empty list or a null ckeyList.
        /// </summary>
        private Dictionary<string, string> addTrackingEventDataToDB(List<AGTrackingEvt> datalist,
            List<NameValuePair> ckeyList)
        {
            if ((datalist != null && datalist.Count <= 0) || ckeyList == null) return null;

            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);

            Dictionary<string, string> rkeyAndckeyDic = new Dictionary<string, string>();

            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parameterList = new List<SQLiteParameter[]>();

            foreach (AGTrackingEvt evt in datalist)
            {
                DateTime evtDateTime = evt.EvtDateTime;
                // The ckey comes from the pair whose day equals the event's calendar day; if no
                // requested day matches, the ckey is null and the row is stored with a null ckey.
                string ckey = getCkey(ckeyList, evtDateTime);
                string rkey = evt.Rkey;
                // An event without an rkey gets preSymbol plus the batch size; with 12 events the
                // key is "---AGTrackingEvent---12", so every rkey-less event in one batch shares
                // that key.
                if (string.IsNullOrEmpty(rkey))
                {
                    rkey = preSymbol + datalist.Count.ToString();
                }
                // The first event seen for an rkey decides which ckey its route rows will be filed
                // under.
                if (!rkeyAndckeyDic.ContainsKey(rkey))
                {
                    rkeyAndckeyDic.Add(rkey, ckey);
                }
                int eventId = evt.EvenTid;
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                int accid = evt.Accid;
                string accname = evt.AccName;
                string des1 = evt.Des1;
                string des2 = evt.Des2;
                string des3 = evt.Des3;
                string des4 = evt.Des4;
                string des5 = evt.Des5;
                DateTime indateTime = evt.IndateTime;
                string evtp1 = evt.Evtp1;
                string evtp2 = evt.Evtp2;
                string evtp3 = evt.Evtp3;
                string evtp4 = evt.Evtp4;
                string inurl = evt.InURL;
                int matchType = evt.MatchType;
                double orev = evt.Orev;
                // REV is widened to exactly 24 slots. With a 3-element REV, slots 0 to 2 are
                // copied and slots 3 to 23 become -1, which the loop further down writes as NULL.
                // When REV is null, all 24 slots stay 0 and are written as 0.
                double[] rev = new double[24];
                int revLen = evt.REV != null ? evt.REV.Length : 0;
                if (evt.REV != null)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        if (i < revLen)
                        {
                            rev[i] = evt.REV[i];
                        }
                        else
                        {
                            rev[i] = -1;
                        }
                    }
                }
                string param = evt.Param;
                string refurl = evt.RefURL;
                string refwebsite = evt.RefWebsite;
                int region1 = evt.Region1;
                int region2 = evt.Region2;
                int region3 = evt.Region3;
                string searchword = evt.SearchWord;
                string tid = evt.Tid;
                int uid = evt.Uid;
                string ukey = evt.Ukey;
                string uname = evt.Uname;
                string userId = evt.UserId;
                string userIp = evt.UserIp;
                int device = 2;
                string sql = string.Empty;
                // The statement has 58 placeholders: 34 fixed fields and 24 rev fields, after the
                // null first column.
                sql = "INSERT INTO TrackingEvent VALUES (null,@ckey,@rkey,@device,@cid,@accid,@accname,@des1,@des2,@des3,@des4,@des5,@eventid,@evtdatetime,@indatetime,@evtp1,@evtp2,@evtp3,@evtp4,@inurl,@matchType,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18,@rev19,@rev20,@rev21,@rev22,@rev23,@rev24,@param,@refurl,@refwebsite,@region1,@region2,@region3,@searchword,@tid,@uid,@ukey,@uname,@userid,@userip)";
                sqlList.Add(sql);
                // The parameters are named to match the @ placeholders, so their array order does
                // not have to follow the VALUES order; device, for example, sits last at index 57.
                SQLiteParameter[] parameters = new SQLiteParameter[58];
                parameters[0] = new SQLiteParameter("ckey", ckey);
                parameters[1] = new SQLiteParameter("rkey", rkey);
                parameters[2] = new SQLiteParameter("cid", cid);
                parameters[3] = new SQLiteParameter("accid", accid);
                parameters[4] = new SQLiteParameter("accname", accname);
                parameters[5] = new SQLiteParameter("des1", des1);
                parameters[6] = new SQLiteParameter("des2", des2);
                parameters[7] = new SQLiteParameter("des3", des3);
                parameters[8] = new SQLiteParameter("des4", des4);
                parameters[9] = new SQLiteParameter("des5", des5);
                parameters[10] = new SQLiteParameter("eventid", eventId);
                parameters[11] = new SQLiteParameter("evtdatetime", evtDateTime.ToString("s"));
                parameters[12] = new SQLiteParameter("indatetime", indateTime.ToString("s"));
                parameters[13] = new SQLiteParameter("evtp1", evtp1);
                parameters[14] = new SQLiteParameter("evtp2", evtp2);
                parameters[15] = new SQLiteParameter("evtp3", evtp3);
                parameters[16] = new SQLiteParameter("evtp4", evtp4);
                parameters[17] = new SQLiteParameter("inurl", inurl);
                parameters[18] = new SQLiteParameter("matchType", matchType);
                parameters[19] = new SQLiteParameter("orev", orev);
                // Slot i binds to rev{i+1} at array index 20+i, which fills indexes 20 to 43. Any
                // negative slot, whether padding or a negative source value, becomes NULL.
                for (int i = 0; i < 24; i++)
                {
                    if (rev[i] < 0)
                    {
                        parameters[20 + i] = new SQLiteParameter("rev" + (i + 1), null);
                    }
                    else
                    {
                        parameters[20 + i] = new SQLiteParameter("rev" + (i + 1), rev[i]);
                    }
                }
                parameters[44] = new SQLiteParameter("param", param);
                parameters[45] = new SQLiteParameter("refurl", refurl);
                parameters[46] = new SQLiteParameter("refwebsite", refwebsite);
                parameters[47] = new SQLiteParameter("region1", region1);
                parameters[48] = new SQLiteParameter("region2", region2);
                parameters[49] = new SQLiteParameter("region3", region3);
                parameters[50] = new SQLiteParameter("searchword", searchword);
                parameters[51] = new SQLiteParameter("tid", tid);
                parameters[52] = new SQLiteParameter("uid", uid);
                parameters[53] = new SQLiteParameter("ukey", ukey);
                parameters[54] = new SQLiteParameter("uname", uname);
                parameters[55] = new SQLiteParameter("userid", userId);
                parameters[56] = new SQLiteParameter("userip", userIp);
                parameters[57] = new SQLiteParameter("device", device);
                parameterList.Add(parameters);
            }

            int result = sqlite.Transaction(sqlList.ToArray(), parameterList.ToArray());
            sqlList = null;
            parameterList = null;
            GC.Collect();
            return rkeyAndckeyDic;
        }

        /// <summary>
        /// Compares days as yyyyMMdd strings, so the time of day on either side is ignored. Returns
        /// the first matching pair's Name, or null when no pair covers the date.
        /// </summary>
        private string getCkey(List<NameValuePair> ckeyList, DateTime date)
        {
            foreach (NameValuePair pair in ckeyList)
            {
                if (DateTime.Parse(pair.Value.ToString()).ToString("yyyyMMdd") == date.ToString("yyyyMMdd"))
                {
                    return pair.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts one TrackingEventRoute row for each LevelClick of each ClickLevel, all in one
        /// Transaction call. Each row gets the ckey that addTrackingEventDataToDB recorded for its
        /// rkey. Returns without writing when the list is empty or the map is null.
        /// </summary>
        private void addTrackingEventRouteDataToDB(List<ClickLevel> datalist, Dictionary<string, string> rkeyAndckey)
        {
            if ((datalist != null && datalist.Count <= 0) || rkeyAndckey == null) return;

            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parameterList = new List<SQLiteParameter[]>();

            foreach (ClickLevel record in datalist)
            {
                string rkey = record.Rkey;
                string ckey = getRkey(rkey, rkeyAndckey);
                // Route records whose rkey had no event in this batch have no ckey and are not
                // stored.
                if (string.IsNullOrEmpty(ckey)) continue;
                // The cid is always the current account's id, not a value carried by the route
                // record.
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                foreach (LevelClick routeData in record.LevelClickList)
                {
                    int accid = routeData.Accid;
                    string accname = routeData.AccName;
                    string des1 = routeData.Des1;
                    string des2 = routeData.Des2;
                    string des3 = routeData.Des3;
                    string des4 = routeData.Des4;
                    string des5 = routeData.Des5;
                    string ideaId = routeData.IdeaId;
                    DateTime indateTime = routeData.IndateTime;
                    int level = routeData.Level;
                    int matchtype = routeData.MatchType;
                    string refurl = routeData.RefURL;
                    string searchword = routeData.SearchWord;
                    int uid = routeData.Uid;
                    string ukey = routeData.Ukey;
                    string uname = routeData.Uname;
                    // Device is the same constant that the event and download-info inserts write.
                    int device = 2;

                    string sql = string.Empty;
                    // The 20 placeholders after the null first column must follow the table's
                    // column order, as in the event insert.
                    sql = "INSERT INTO TrackingEventRoute VALUES (null,@ckey,@rkey,@device,@cid,@accid,@accname,@des1,@des2,@des3,@des4,@des5,@ideaid,@indatetime,@level,@matchtype,@refurl,@searchword,@uid,@ukey,@uname)";
                    sqlList.Add(sql);
                    SQLiteParameter[] parameters = new SQLiteParameter[20];
                    parameters[0] = new SQLiteParameter("ckey", ckey);
                    parameters[1] = new SQLiteParameter("rkey", rkey);
                    parameters[2] = new SQLiteParameter("cid", cid);
                    parameters[3] = new SQLiteParameter("accid", accid);
                    parameters[4] = new SQLiteParameter("accname", accname);
                    parameters[5] = new SQLiteParameter("des1", des1);
                    parameters[6] = new SQLiteParameter("des2", des2);
                    parameters[7] = new SQLiteParameter("des3", des3);
                    parameters[8] = new SQLiteParameter("des4", des4);
                    parameters[9] = new SQLiteParameter("des5", des5);
                    parameters[10] = new SQLiteParameter("ideaid", ideaId);
                    parameters[11] = new SQLiteParameter("indatetime", indateTime.ToString("s"));
                    parameters[12] = new SQLiteParameter("level", level);
                    parameters[13] = new SQLiteParameter("matchtype", matchtype);
                    parameters[14] = new SQLiteParameter("refurl", refurl);
                    parameters[15] = new SQLiteParameter("searchword", searchword);
                    parameters[16] = new SQLiteParameter("uid", uid);
                    parameters[17] = new SQLiteParameter("ukey", ukey);
                    parameters[18] = new SQLiteParameter("uname", uname);
                    parameters[19] = new SQLiteParameter("device", device);
                    parameterList.Add(parameters);
                }
            }

            int result = sqlite.Transaction(sqlList.ToArray(), parameterList.ToArray());
            sqlList = null;
            parameterList = null;
            GC.Collect();
        }

        /// <summary>
        /// Returns the ckey stored for rkey, or null when the map is null or has no entry for that
        /// rkey.
        /// </summary>
        private string getRkey(string rkey, Dictionary<string, string> rkeyAndckey)
        {
            if (rkeyAndckey == null) return null;
            if (rkeyAndckey.ContainsKey(rkey))
                return rkeyAndckey[rkey];
            else
                return null;

        }


        /// <summary>
        /// Deletes a day's rows from all three tables by ckey so the day can be downloaded again;
        /// an empty or null ckey deletes nothing. The database is closed on both success and
        /// failure, and failures are only logged.
        /// </summary>
        private void deleteTrackingDataToDB(string ckey)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                if (!string.IsNullOrEmpty(ckey))
                {
                    string sql = string.Format("DELETE FROM TrackingDownLoadInfo WHERE ckey = '{0}'", escapeSqlValue(ckey));
                    sqlite.ExecuteNonQuery(sql);
                    sql = string.Format("DELETE FROM TrackingEvent WHERE ckey = '{0}'", escapeSqlValue(ckey));
                    sqlite.ExecuteNonQuery(sql);
                    sql = string.Format("DELETE FROM TrackingEventRoute  WHERE ckey = '{0}'", escapeSqlValue(ckey));
                    sqlite.ExecuteNonQuery(sql);
                }
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteTrackingREVDataFromDB() : ", ex);
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// Rebuilds AGTrackingEvt objects from the cached TrackingEvent rows of one ckey. Returns
        /// null when there are no rows; it also returns null when any row fails to parse, because
        /// the exception is logged and the partial list is dropped.
        /// </summary>
        public List<AGTrackingEvt> getTrackingEventDataFromDB(string ckey)
        {
            DataTable dt = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                string sql = string.Format("SELECT * FROM TrackingEvent WHERE ckey = '{0}'", escapeSqlValue(ckey));
                dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<AGTrackingEvt> eventDataList = new List<AGTrackingEvt>();
                    Type ttype = typeof(AGTrackingEvt);
                    string eventKey = String.Empty;
                    foreach (DataRow row in dt.Rows)
                    {
                        AGTrackingEvt eventData = new AGTrackingEvt();
                        eventData.Rkey = row["rkey"].ToString();
                        // Cid is set from the current account rather than read from the row.
                        eventData.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                        // int.Parse and DateTime.Parse throw on an empty or NULL column, which
                        // sends the whole read to the catch.
                        eventData.Accid = int.Parse(row["accid"].ToString());
                        eventData.AccName = row["accname"].ToString();
                        eventData.Des1 = row["des1"].ToString();
                        eventData.Des2 = row["des2"].ToString();
                        eventData.Des3 = row["des3"].ToString();
                        eventData.Des4 = row["des4"].ToString();
                        eventData.Des5 = row["des5"].ToString();
                        eventData.EvenTid = int.Parse(row["eventid"].ToString());
                        eventData.EvtDateTime = DateTime.Parse(row["evtdatetime"].ToString());
                        eventData.IndateTime = DateTime.Parse(row["indatetime"].ToString());
                        eventData.Evtp1 = row["evtp1"].ToString();
                        eventData.Evtp2 = row["evtp2"].ToString();
                        eventData.Evtp3 = row["evtp3"].ToString();
                        eventData.Evtp4 = row["evtp4"].ToString();
                        eventData.InURL = row["inurl"].ToString();
                        eventData.MatchType = int.Parse(row["matchType"].ToString());
                        eventData.Orev = double.Parse(row["orev"].ToString());
                        eventData.REV = new double[24];
                        // Columns rev1 to rev24 map to REV[0] to REV[23]. A NULL column reads back
                        // as an empty string and leaves its slot at the array default of 0; a
                        // non-empty column is parsed into the slot.
                        for (int i = 1; i < 25; i++)
                        {
                            if (row["rev" + i].ToString().Trim().Length > 0)
                            {
                                eventData.REV[i - 1] = -1;
                                double.TryParse(row["rev" + i].ToString(), out eventData.REV[i - 1]);
                            }
                        }
                        eventData.Param = row["param"].ToString();
                        eventData.RefURL = row["refurl"].ToString();
                        eventData.RefWebsite = row["refwebsite"].ToString();
                        eventData.Region1 = int.Parse(row["region1"].ToString());
                        eventData.Region2 = int.Parse(row["region2"].ToString());
                        eventData.Region3 = int.Parse(row["region3"].ToString());
                        eventData.SearchWord = row["searchword"].ToString();
                        eventData.Tid = row["tid"].ToString();
                        eventData.Uid = int.Parse(row["uid"].ToString());
                        eventData.Ukey = row["ukey"].ToString();
                        eventData.Uname = row["uname"].ToString();
                        eventData.UserId = row["userid"].ToString();
                        eventData.UserIp = row["userip"].ToString();
                        eventDataList.Add(eventData);
                    }
                    return eventDataList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingEventDataFromDB()", ex);
            }
            return null;
        }

        /// <summary>
        /// Groups the cached TrackingEventRoute rows of one ckey into one ClickLevel per rkey, with
        /// LevelClickList in row order. Returns null when there are no rows or when a row fails to
        /// parse.
        /// </summary>
        private Dictionary<string, ClickLevel> getTrackingEventRouteDataFromDB(string ckey)
        {
            Dictionary<string, ClickLevel> levelClickDataDic = new Dictionary<string, ClickLevel>();
            DataTable dt = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                string sql = string.Format("SELECT * FROM TrackingEventRoute WHERE ckey = '{0}'", escapeSqlValue(ckey));
                dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<ClickLevel> levelClickDataList = new List<ClickLevel>();
                    foreach (DataRow row in dt.Rows)
                    {
                        string rkey = row["rkey"].ToString();
                        // The first row for an rkey creates its ClickLevel, and later rows with
                        // that rkey append to the same list.
                        if (!levelClickDataDic.ContainsKey(rkey))
                        {
                            levelClickDataDic.Add(rkey, new ClickLevel());
                            levelClickDataDic[rkey].Rkey = rkey;
                            levelClickDataDic[rkey].LevelClickList = new List<LevelClick>();
                        }
                        ClickLevel clickLevelData = levelClickDataDic[rkey];
                        LevelClick record = new LevelClick();
                        record.Accid = int.Parse(row["accid"].ToString());
                        record.AccName = row["accname"].ToString();
                        record.Des1 = row["des1"].ToString();
                        record.Des2 = row["des2"].ToString();
                        record.Des3 = row["des3"].ToString();
                        record.Des4 = row["des4"].ToString();
                        record.Des5 = row["des5"].ToString();
                        record.IdeaId = row["ideaid"].ToString();
                        record.IndateTime = DateTime.Parse(row["indatetime"].ToString());
                        record.Level = int.Parse(row["level"].ToString());
                        record.MatchType = int.Parse(row["matchtype"].ToString());
                        record.RefURL = row["refurl"].ToString();
                        record.SearchWord = row["searchword"].ToString();
                        record.Uid = int.Parse(row["uid"].ToString());
                        record.Ukey = row["ukey"].ToString();
                        record.Uname = row["uname"].ToString();
                        clickLevelData.LevelClickList.Add(record);
                    }
                    return levelClickDataDic;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingEventRouteDataFromDB()", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a map from download day to ckey for the current account. A second row with the
        /// same day makes Add throw; the exception is logged and null is returned.
        /// </summary>
        private Dictionary<DateTime, string> getTrackingDownLoadInfoDataFromDB()
        {
            DataTable dt = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                string sql = string.Format("SELECT * FROM TrackingDownLoadInfo WHERE cid = {0}", UserInfoHelper.GetInstance().Account.UserCID);
                dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    Dictionary<DateTime, string> pairList = new Dictionary<DateTime, string>();
                    foreach (DataRow row in dt.Rows)
                    {
                        pairList.Add(DateTime.Parse(row["downLoadDate"].ToString()), row["ckey"].ToString());
                    }
                    return pairList;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingDownLoadInfoDataFromDB() Error.", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取数据下载日期是否在表中存在
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string isCkeyInTrackingDownLoadInfoDB(DateTime date)
        {
            // Returns the ckey of the current account's row whose downLoadDate equals date, or an
            // empty string when there is none or the query fails. CompareTo includes the time of
            // day, so the stored midnight value matches only when date has no time part.
            string ckey = string.Empty;
            DataTable dt = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                string sql = string.Format("SELECT * FROM TrackingDownLoadInfo WHERE cid = {0}", UserInfoHelper.GetInstance().Account.UserCID);
                dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (date.CompareTo(DateTime.Parse(row["downLoadDate"].ToString())) == 0)
                        {
                            ckey = row["ckey"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingDownLoadInfoDataFromDB() Error.", ex);
            }
            return ckey;
        }

        /// <summary>
        /// Returns true only when the row for ckey has the same downLoadDate as date and updateTime
        /// is later than the stored update time; for example, stored 08:00 and remote 09:30 gives
        /// true. If the remote time is DateTime.MinValue, the result is false.
        /// </summary>
        private bool needupdateData(string ckey,DateTime date,DateTime updateTime)
        {
            DataTable dt = null;
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            try
            {
                string sql = string.Format("SELECT updateTime,downLoadDate  FROM TrackingDownLoadInfo WHERE ckey = '{0}'", escapeSqlValue(ckey));
                dt = sqlite.GetDataTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first returned row is examined.
                    DataRow row = dt.Rows[0];
                    //Cid只有一行数据
                    if (date.CompareTo(DateTime.Parse(row["downLoadDate"].ToString())) == 0)
                    {
                        DateTime lastUpdateTime = DateTime.MinValue;
                        // If the stored time cannot be parsed, it stays MinValue, so any real
                        // remote time counts as newer.
                        DateTime.TryParse(row["updateTime"].ToString(), out lastUpdateTime);
                        if (updateTime > lastUpdateTime)
                        {
                            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingDownLoadInfoDataFromDB() Error.", ex);
                sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            }
            sqlite.CloseDB(Const.DB_AGREPORTDATA, Const.DB_PASSWORD);
            return false;
        }

        /// <summary>
        /// 获取tracking event基础数据(eventRoute一定要使用eventData中Rkey字段，否则不能进行后续合并对应）
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <returns></returns>
        public List<AGTrackingEvt> GetTrackingEventData(DateTime startDate, DateTime endDate, int[] eids)
        {
            // Null or empty eids returns null before any database or remote work.
            if (eids == null || eids.Length <= 0) return null;

            List<AGTrackingEvt> trackEvtList = new List<AGTrackingEvt>();
            List<ClickLevel> trackEvtClickLevelList = new List<ClickLevel>();
            Dictionary<NameValuePair, DateTime> keyTimepairDic = new Dictionary<NameValuePair, DateTime>();
            List<NameValuePair> keyList = new List<NameValuePair>();
            List<DateTime> allDate = new List<DateTime>();
            Dictionary<DateTime, DateTime> todbDicDate = new Dictionary<DateTime, DateTime>();
            try
            {
                // Clears rows left over from a previous call; the DataTable overloads build on
                // this list after this call returns.
                allBaseData.Clear();
                // The range is inclusive: each day from startDate up to and including endDate gets
                // its own pair.
                for (DateTime date = startDate; date.CompareTo(endDate) <= 0; date = date.AddDays(1))
                {
                    NameValuePair pair = new NameValuePair();
                    // A fresh GUID becomes the ckey for a day if that day is written this run;
                    // days that are already cached and current keep their stored ckey.
                    pair.Name = Guid.NewGuid().ToString();
                    // The pair carries the day with its time removed;
                    // addTrackingDownLoadInfoDataToDB stores this as downLoadDate.
                    pair.Value = date.Date;
                    //获取更新时间
                    DateTime updateTime = GetRevMinUpdateTimeByDate(date.Date); 
                    string ckey = isCkeyInTrackingDownLoadInfoDB(date);
                    if (!string.IsNullOrEmpty(ckey))
                    {
                        //判断是否要更新数据
                        if (needupdateData(ckey, date, updateTime))
                        {
                            //删除对应表中ckey的数据
                            deleteTrackingDataToDB(ckey);
                            if (!keyTimepairDic.ContainsKey(pair))
                            {
                                keyTimepairDic.Add(pair, updateTime);
                            }
                            allDate.Add(date);
                        }
                    }
                    else
                    {
                        // keyTimepairDic receives days that have no TrackingDownLoadInfo row yet,
                        // as well as refreshed days whose row was deleted above. Its update time is
                        // stored so the next run can compare against it.
                        if (!keyTimepairDic.ContainsKey(pair))
                        {
                            keyTimepairDic.Add(pair, updateTime);
                        }
                        allDate.Add(date);
                    }
                    // keyList holds every requested day, so getCkey can file any downloaded event
                    // under its own day.
                    keyList.Add(pair);
                }

                #region 连续获取日期段
                // Groups the queued days into runs of consecutive days so each run needs only one
                // remote request. For queued days d1, d2, d3 and d5, the gap after d3 closes the
                // run (d1, end of d3 at 23:59:59). The last day then closes (d5, end of d5),
                // because its next day is MaxValue.
                if (allDate != null && allDate.Count > 0)
                {
                    //1.获取连续日期段
                    DateTime connDateStr = allDate[0].Date;
                    for (int i = 0; i < allDate.Count; i++)
                    {
                        DateTime curday = allDate[i].Date;
                        DateTime nextday = DateTime.MaxValue;
                        if (i < allDate.Count - 1)
                        {
                            nextday = allDate[i + 1].Date;
                        }
                        if (curday.AddDays(1) < nextday)
                        {
                            if (!todbDicDate.ContainsKey(connDateStr))
                            {
                                // The run end moves to one second before the next midnight, so the
                                // whole last day is included.
                                curday = curday.AddDays(1).AddSeconds(-1);
                                todbDicDate.Add(connDateStr, curday);
                            }
                            // The next run starts at the day after the gap; after the last day
                            // this becomes MaxValue and is never used.
                            connDateStr = nextday;
                        }
                    }
                }
                #endregion

                //2.从API获取连续日期段数据保存到DB
                if (todbDicDate != null && todbDicDate.Count > 0)
                {
                    foreach (DateTime key in todbDicDate.Keys)
                    {
                        DateTime start = key;
                        DateTime end = todbDicDate[key];
                        // Events and route records for the same run are fetched separately; the
                        // routes are linked to their events afterwards through rkey.
                        List<AGTrackingEvt> eventDataList = getTrackingEventData(start, end, eids);
                        List<ClickLevel> eventRouteDataList = getTrackingEventRouteData(start, end, eids);
                        if (eventDataList != null)
                        {
                            trackEvtList.AddRange(eventDataList);
                            // The returned rkey-to-ckey map is the only link that lets the route
                            // rows be stored under the same day as their events.
                            Dictionary<string, string> rkeyAndckeyDic = addTrackingEventDataToDB(eventDataList, keyList);
                            if (eventRouteDataList != null)
                            {
                                trackEvtClickLevelList.AddRange(eventRouteDataList);
                                addTrackingEventRouteDataToDB(eventRouteDataList, rkeyAndckeyDic);
                            }
                            // The download-info rows for all queued days are written inside this
                            // branch, so days are marked downloaded only when at least one run
                            // returned a non-null event list.
                            foreach (NameValuePair pair in keyTimepairDic.Keys)
                            {
                                addTrackingDownLoadInfoDataToDB(pair, keyTimepairDic[pair]);

                            }
                        }
                    }
                }

                //3.从DB获取数据统一处理
                trackEvtList = new List<AGTrackingEvt>();
                Dictionary<string, ClickLevel> levelClickDataDic = new Dictionary<string, ClickLevel>();
                for (DateTime date = startDate; date.CompareTo(endDate) <= 0; date = date.AddDays(1))
                {
                    // The ckey is looked up again because downloaded days now have their new GUID
                    // stored in TrackingDownLoadInfo.
                    string ckey = isCkeyInTrackingDownLoadInfoDB(date);
                    List<AGTrackingEvt> eventDataList = getTrackingEventDataFromDB(ckey);
                    Dictionary<string, ClickLevel> levelList = getTrackingEventRouteDataFromDB(ckey);
                    if (eventDataList != null)
                    {
                        trackEvtList.AddRange(eventDataList);
                    }
                    if (levelList != null)
                    {
                        foreach (string rkey in levelList.Keys)
                        {
                            // When the same rkey appears on several days, the route group from the
                            // earliest day is kept.
                            if (!levelClickDataDic.ContainsKey(rkey))
                            {
                                levelClickDataDic.Add(rkey, levelList[rkey]);
                            }
                        }
                    }
                }
                // Trims each event's route clicks and drops events outside the window before the
                // list is returned.
                transTrackingEventData(trackEvtList, levelClickDataDic);
            }
            catch (Exception ex)
            {
                CLLog.Error("GetTrackingEventData() : ", ex);
            }
            // If an exception was logged, whatever was gathered before the failure is returned.
            return trackEvtList;
        }

        /// <summary>
        /// Attaches each event's route group as the single element of its ClickLevelList and keeps
        /// only clicks at or after the window start GetCalcDate derives from the event time. For
        /// code "0" and an event at 15:00 on day D, the window starts at 00:00 on D-6: a click on
        /// D-7 is dropped and one on D-3 is kept. It then removes events that have no remaining
        /// clicks and whose IndateTime is also before that window start.
        /// </summary>
        private void transTrackingEventData(List<AGTrackingEvt> trackEvtData, Dictionary<string, ClickLevel> clickLevelDataDic)
        {
            //剃出多余Route数据
            try
            {
                if (trackEvtData == null) return;
                List<AGTrackingEvt> removeEvtList = new List<AGTrackingEvt>();
                foreach (AGTrackingEvt evt in trackEvtData)
                {
                    DateTime removeTime = GetCalcDate(evt.EvtDateTime, trackingEvtTimeLevel);
                    string key = evt.Rkey;
                    if (string.IsNullOrEmpty(evt.Rkey))
                    {
                        key = preSymbol + allBaseData.Count.ToString();
                    }
                    if (clickLevelDataDic.ContainsKey(key))
                    {
                        // The dictionary's ClickLevel is modified in place, so its trimmed click
                        // list is what later reads of that entry see.
                        evt.ClickLevelList = new List<ClickLevel>();
                        if (clickLevelDataDic[key].LevelClickList != null && clickLevelDataDic[key].LevelClickList.Count > 0)
                        {
                            List<LevelClick> levelClickList = clickLevelDataDic[key].LevelClickList;
                            List<LevelClick> removedList = new List<LevelClick>();
                            foreach (LevelClick levelClick in levelClickList)
                            {
                                if (levelClick.IndateTime >= removeTime)
                                    removedList.Add(levelClick);
                            }
                            clickLevelDataDic[key].LevelClickList = removedList;
                        }
                        evt.ClickLevelList.Add(clickLevelDataDic[key]);
                    }
                }
                //剃出不在日期范围内的eventData
                foreach (AGTrackingEvt evt in trackEvtData)
                {
                    if ((evt.ClickLevelList == null || evt.ClickLevelList.Count == 0 || evt.ClickLevelList[0].LevelClickList == null || evt.ClickLevelList[0].LevelClickList.Count == 0))
                    {
                        DateTime removeTime = GetCalcDate(evt.EvtDateTime, trackingEvtTimeLevel);
                        if (evt.IndateTime < removeTime)
                        {
                            removeEvtList.Add(evt);
                        }
                    }
                }
                // Removal happens in a separate pass because removing from trackEvtData while
                // enumerating it would throw.
                foreach (AGTrackingEvt evt in removeEvtList)
                {
                    trackEvtData.Remove(evt);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transTrackingEventData()时发生错误！", ex);
            }
        }

        /// <summary>
        /// 获取tracking event基础数据
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="eids"></param>
        /// <returns></returns>
        public DataTable GetTrackingEventData(DataTable dtFrame, DateTime startDate, DateTime endDate, int[] eids)
        {
            // A null frame returns null and leaves allData and allBaseData unchanged.
            if (dtFrame == null) return null;
            // Clone copies only the columns, so each row added later must fit the frame's columns
            // in order.
            allData = dtFrame.Clone();
            allBaseData.Clear();
            //先取所有EID数据
            int[] Eids = getAllEids();
            Dictionary<string,AGTrackingEvt> agTrackingEvtList = new Dictionary<string,AGTrackingEvt>();
            List<AGTrackingEvt> agTrackingAllEvtList = GetTrackingEventData(startDate, endDate, Eids);
            // Keeps only events whose id is among the requested eids; when several events share an
            // rkey, the first one found is kept.
            foreach (int eid in eids)
            {
                foreach (AGTrackingEvt agEvt in agTrackingAllEvtList)
                {
                    if (agEvt.EvenTid == eid)
                    {
                        if (!agTrackingEvtList.ContainsKey(agEvt.Rkey))
                        {
                            agTrackingEvtList.Add(agEvt.Rkey, agEvt);
                        }
                    }
                }
            }

            // This method adds 30, 20 and 10 to the progress bar, 60 in total.
            AddProgressBarValue(30);

            // Builds one row per kept event, in the layout described at
            // transTrackingEventAndEventRouteData.
            transTrackingEventAndEventRouteData(agTrackingEvtList);

            AddProgressBarValue(20);

            // Copies the built rows into allData, which is returned.
            transData();

            AddProgressBarValue(10);

            return allData;
        }

        /// <summary>
        /// Fetches the data page by page from DataReader without the local cache. Page 1 gives the
        /// page count, and each page's events are turned into rows immediately along with the route
        /// clicks returned with them. The day count comes from the time level: "0" gives 7, "1"
        /// gives 14, "2" gives 30, and any other code gives 0.
        /// </summary>
        public DataTable GetTrackingEventDataForKudu(DataTable dtFrame, DateTime startDate, DateTime endDate,int eid)
        {
            if (dtFrame == null) return null;
            allData = dtFrame.Clone();
            allBaseData.Clear();

            int days = 0;
            int okPageNum = 1;
            int pageNo = 1000;
            switch (trackingEvtTimeLevel)
            {
                case "0"://一周
                    days = 7;
                    break;
                case "1"://14天
                    days = 14;
                    break;
                case "2"://1月
                    days = 30;
                    break;
                default:
                    break;
            }

            List<AGTrackingEvt> agTrackingEidList = new List<AGTrackingEvt>();
            List<LevelClick> levelClickList = new List<LevelClick>();
            List<LevelClick> levelClickListOk = new List<LevelClick>();
            int allPageNum = 0;
            // Page 1 fills allPageNum and the flat list of route clicks for this page's events.
            List<AGTrackingEvt> agTrackingAllEvtList = getTrackingEventDataForKudu(startDate, endDate, days, eid, 1, out allPageNum, out levelClickListOk);
            transTrackingEventAndEventDataForKudu(agTrackingAllEvtList, levelClickListOk);

            AddProgressBarValue(10);

            // The remaining 80 progress points are split across pages; with 3 pages the step is
            // ceil(26.67) = 27. Pages 2 and 3 then add 54, giving 74 with the two fixed steps of
            // 10.
            int step = (int)Math.Ceiling(80.0 / allPageNum);
            for (int j = 2; j <= allPageNum; j++)
            {
                levelClickList = new List<LevelClick>();
                // allPageNum is reassigned on every call, so the loop bound follows the latest
                // value the reader reports.
                List<AGTrackingEvt> agTracEvtList = getTrackingEventDataForKudu(startDate, endDate, days, eid, j, out allPageNum, out levelClickListOk);
                transTrackingEventAndEventDataForKudu(agTracEvtList, levelClickListOk);

                // Waits 300 ms between page requests.
                Thread.Sleep(300);

                AddProgressBarValue(step);
            }

            // Rows from all pages go into allData in one pass at the end.
            transData();

            AddProgressBarValue(10);

            return allData;
        }

        /// <summary>
        /// 获取EID16个字段
        /// </summary>
        /// <returns></returns>
        private int[] getAllEids()
        {
            // One entry per configured EidCols item, in the same order.
            int[] eids = new int[UserInfoHelper.GetInstance().Custom.EidCols.Count];
            for (int i = 0; i < UserInfoHelper.GetInstance().Custom.EidCols.Count; i++)
			{
                eids[i] = UserInfoHelper.GetInstance().Custom.EidCols[i].Eid;
			}
            return eids;
        }

        /// <summary>
        /// Builds one allBaseData row per event. The first 16 cells are rkey, Ukey, event time,
        /// event label, Evtp1 to Evtp4, in time, AccName, Des2 to Des5 and Uname. Each ClickLevel
        /// then adds a block of 28 cells, 7 for each route level from 2 to 5. An event with one
        /// ClickLevel yields 44 cells, and one without route data yields 16.
        /// </summary>
        private void transTrackingEventAndEventRouteData(Dictionary<string, AGTrackingEvt> agTrackingEvtList)
        {
            //剃出多余Route数据
            try
            {
                if (agTrackingEvtList == null) return;
                Dictionary<string, List<string>> removeEvtList = new Dictionary<string, List<string>>();
                List<string> sldivRow = new List<string>();
                foreach (string rkey in agTrackingEvtList.Keys)
                {
                    AGTrackingEvt evt = agTrackingEvtList[rkey];
                    List<string> emptyList = new List<string>();
                    string dateStr = getTimeDiff(evt.EvtDateTime);
                    emptyList.Add(rkey);
                    emptyList.Add(evt.Ukey);
                    emptyList.Add(dateStr);

                    if (selectedEids.ContainsKey(evt.EvenTid))
                    {
                        // The label comes from SelectedEidCols; an id not in it is written as its
                        // number.
                        emptyList.Add(selectedEids[evt.EvenTid]);
                    }
                    else
                    {
                        emptyList.Add(evt.EvenTid.ToString());
                    }

                    emptyList.Add(evt.Evtp1);
                    emptyList.Add(evt.Evtp2);
                    emptyList.Add(evt.Evtp3);
                    emptyList.Add(evt.Evtp4);
                    emptyList.Add(getTimeDiff(evt.IndateTime));
                    emptyList.Add(evt.AccName);
                    emptyList.Add(evt.Des2);
                    emptyList.Add(evt.Des3);
                    emptyList.Add(evt.Des4);
                    emptyList.Add(evt.Des5);
                    emptyList.Add(evt.Uname);
                    //add ClickLevel数据
                    if (evt.ClickLevelList != null)
                    {
                        foreach (ClickLevel cLevel in evt.ClickLevelList)
                        {
                            //2-5
                            string[] allUnit = new string[7 * 4];

                            foreach (LevelClick levelClick in cLevel.LevelClickList)
                            {
                                // Levels above 5 have no slot in the 28-cell block and are
                                // skipped.
                                if (levelClick.Level > 5) continue;//高于5直接插过
                                //格式化所有(7)个字段
                                int index = (levelClick.Level - 2) * 7;
                                allUnit[index] = getTimeDiff(levelClick.IndateTime);
                                allUnit[index + 1] = levelClick.AccName;
                                allUnit[index + 2] = levelClick.Des2;
                                allUnit[index + 3] = levelClick.Des3;
                                allUnit[index + 4] = levelClick.Des4;
                                allUnit[index + 5] = levelClick.Des5;
                                allUnit[index + 6] = levelClick.Uname;
                            }
                            // The number of cells per row must not exceed the frame's column
                            // count, or the row add in transData throws.
                            emptyList.AddRange(allUnit);
                        }
                    }
                    baseDataLen = emptyList.Count;
                    // A repeated rkey makes Add throw, and the catch ends the loop, so later
                    // events get no rows.
                    allBaseData.Add(rkey, emptyList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transTrackingEventAndEventRouteData()时发生错误！", ex);
            }
        }

        /// <summary>
        /// Uses the same row layout as transTrackingEventAndEventRouteData. Here the route clicks
        /// come from the page's flat list and are matched to the event through Eventrkey, so each
        /// event takes at most one 28-cell block.
        /// </summary>
        private void transTrackingEventAndEventDataForKudu(List<AGTrackingEvt> agTrackingEvtList, List<LevelClick> levelClickList)
        {
            //剃出多余Route数据
            try
            {
                if (agTrackingEvtList == null) return;
                Dictionary<string, List<string>> removeEvtList = new Dictionary<string, List<string>>();
                List<string> sldivRow = new List<string>();
                foreach (AGTrackingEvt evt in agTrackingEvtList)
                {
                    // Unlike the cached path, no synthetic key is made here, so the event's Rkey
                    // is used as the row key exactly as received.
                    string rkey = evt.Rkey;

                    List<string> emptyList = new List<string>();
                    string dateStr = getTimeDiff(evt.EvtDateTime);
                    emptyList.Add(rkey);
                    emptyList.Add(evt.Ukey);
                    emptyList.Add(dateStr);

                    if (selectedEids.ContainsKey(evt.EvenTid))
                    {
                        emptyList.Add(selectedEids[evt.EvenTid]);
                    }
                    else
                    {
                        emptyList.Add(evt.EvenTid.ToString());
                    }

                    emptyList.Add(evt.Evtp1);
                    emptyList.Add(evt.Evtp2);
                    emptyList.Add(evt.Evtp3);
                    emptyList.Add(evt.Evtp4);
                    emptyList.Add(getTimeDiff(evt.IndateTime));
                    emptyList.Add(evt.AccName);
                    emptyList.Add(evt.Des2);
                    emptyList.Add(evt.Des3);
                    emptyList.Add(evt.Des4);
                    emptyList.Add(evt.Des5);
                    emptyList.Add(evt.Uname);

                    //add ClickLevel数据
                    List<LevelClick> eventLevelClicks = levelClickList.Where<LevelClick>(q => q.Eventrkey == rkey).ToList<LevelClick>();//Tracking Event有一路径数据
                    if (eventLevelClicks != null)
                    {
                        //2-5
                        string[] allUnit = new string[7 * 4];

                        foreach (LevelClick levelClick in eventLevelClicks)
                        {
                            if (levelClick.Level > 5) continue;//高于5直接插过
                            //格式化所有(7)个字段
                            int index = (levelClick.Level - 2) * 7;
                            allUnit[index] = getTimeDiff(levelClick.IndateTime);
                            allUnit[index + 1] = levelClick.AccName;
                            allUnit[index + 2] = levelClick.Des2;
                            allUnit[index + 3] = levelClick.Des3;
                            allUnit[index + 4] = levelClick.Des4;
                            allUnit[index + 5] = levelClick.Des5;
                            allUnit[index + 6] = levelClick.Uname;
                        }
                        emptyList.AddRange(allUnit);
                    }
                    baseDataLen = emptyList.Count;
                    // allBaseData is not cleared between pages, so an rkey repeated on a later
                    // page throws. The catch then stops the rest of that page.
                    allBaseData.Add(rkey, emptyList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行transTrackingEventAndEventRouteData()时发生错误！", ex);
            }
        }

        /// <summary>
        /// Thin wrapper: a new DataReader runs each remote request, and preSymbol is passed
        /// through.
        /// </summary>
        private List<AGTrackingEvt> getTrackingEventData(DateTime startDate, DateTime endDate, int[] eids)
        {
            DataReader reader = new DataReader();
            return reader.GetTrackingEventData(startDate, endDate, eids, preSymbol);
        }
        /// <summary>
        /// Thin wrapper that passes the page number and the reader's page count and route clicks
        /// back out to GetTrackingEventDataForKudu.
        /// </summary>
        private List<AGTrackingEvt> getTrackingEventDataForKudu(DateTime startDate, DateTime endDate, int days, int eid, int page, out int allPageNum, out List<LevelClick> levelClickList)
        {
            DataReader reader = new DataReader();
            return reader.GetTrackingEventDataForKudu(startDate, endDate, days, eid, page, out allPageNum,out levelClickList);
        }

        /// <summary>
        /// Returns the update time reported for the single date, or DateTime.MinValue when the
        /// reader returns nothing. With MinValue, needupdateData never reports a cached day as
        /// stale.
        /// </summary>
        private DateTime GetRevMinUpdateTimeByDate(DateTime date)
        {
            DateTime updateTime = DateTime.MinValue;
            List<DateTime> dateList = new List<DateTime>();
            dateList.Add(date);
            AGUpdateTimeInfo[] updateInfo = GetRevMinUpdateTimeByDate(dateList);
            if (updateInfo != null && updateInfo.Length > 0)
            {
                updateTime = updateInfo[0].UpdateTime;
            }
            return updateTime;
        }

        /// <summary>
        /// Builds one request entry per date with the current account's id and only the date part,
        /// then sends them all in one reader call.
        /// </summary>
        private AGUpdateTimeInfo[] GetRevMinUpdateTimeByDate(List<DateTime> dateList)
        {
            List<AGUpdateTimeInfo> reqSet = new List<AGUpdateTimeInfo>();
            for (int i = 0; i < dateList.Count; i++)
            {
                AGUpdateTimeInfo updateInfo = new AGUpdateTimeInfo();
                updateInfo.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                updateInfo.RptDate = dateList[i].Date;
                reqSet.Add(updateInfo);
            }
            DataReader reader = new DataReader();
            return reader.GetRevMinUpdateTimeByDate(reqSet.ToArray());
        }

        /// <summary>
        /// Builds the same 16 leading cells as the other row builders, without any route block. An
        /// event without an rkey gets preSymbol plus the current row count. With 5 rows already
        /// built the key is "---AGTrackingEvent---5", so each such event gets its own key as the
        /// count grows.
        /// </summary>
        private void transTrackingEventData(List<AGTrackingEvt> trackEvtData)
        {
            try
            {
                if (trackEvtData == null) return;
                string key = string.Empty;
                foreach (AGTrackingEvt evt in trackEvtData)
                {
                    key = evt.Rkey;
                    if (string.IsNullOrEmpty(evt.Rkey))
                    {
                        key = preSymbol + allBaseData.Count.ToString();
                    }
                    List<string> emptyList = new List<string>();
                    string dateStr = getTimeDiff(evt.EvtDateTime);
                    emptyList.Add(key);
                    emptyList.Add(evt.Ukey);
                    emptyList.Add(dateStr);

                    if (selectedEids.ContainsKey(evt.EvenTid))
                    {
                        emptyList.Add(selectedEids[evt.EvenTid]);
                    }
                    else
                    {
                        emptyList.Add(evt.EvenTid.ToString());
                    }

                    emptyList.Add(evt.Evtp1);
                    emptyList.Add(evt.Evtp2);
                    emptyList.Add(evt.Evtp3);
                    emptyList.Add(evt.Evtp4);
                    emptyList.Add(getTimeDiff(evt.IndateTime));
                    emptyList.Add(evt.AccName);
                    emptyList.Add(evt.Des2);
                    emptyList.Add(evt.Des3);
                    emptyList.Add(evt.Des4);
                    emptyList.Add(evt.Des5);
                    emptyList.Add(evt.Uname);
                    
                    baseDataLen = emptyList.Count;
                    allBaseData.Add(key, emptyList);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventData()时发生错误！", ex);
            }
        }

        /// <summary>
        /// Thin wrapper returning the route groups for the run and ids from a new DataReader.
        /// </summary>
        private List<ClickLevel> getTrackingEventRouteData(DateTime startDate, DateTime endDate, int[] eids)
        {
            DataReader reader = new DataReader();
            return reader.GetTrackingEventRouteData(startDate, endDate, eids);
        }

        /// <summary>
        /// Appends a 28-cell route block to rows already in allBaseData, skipping route groups
        /// whose rkey has no row. Clicks before the window start from getTime are skipped. For code
        /// "1" that start is startDate's date minus 13 days, and there is no upper limit.
        /// </summary>
        private void transTrackingEventRouteData(List<ClickLevel> clickLevelData, DateTime startDate, DateTime endDate)
        {
            try
            {
                if (clickLevelData == null) return;

                Dictionary<string, List<string>> removeEvtList = new Dictionary<string, List<string>>();

                DateTime start = startDate.Date;
                DateTime end = DateTime.MinValue;
                getTime(ref start, ref end);
                List<string> emptyList = new List<string>();
                //add ClickLevel数据
                foreach (ClickLevel level in clickLevelData)
                {
                    if (!allBaseData.ContainsKey(level.Rkey))
                        continue;
                    //2-5
                    string[] allUnit = new string[7 * 4];

                    foreach (LevelClick levelClick in level.LevelClickList)
                    {
                        if (levelClick.IndateTime < start) continue;
                        //格式化所有(7)个字段
                        int index = (levelClick.Level-2) * 7;
                        allUnit[index] = getTimeDiff(levelClick.IndateTime);
                        allUnit[index + 1] = levelClick.AccName;
                        allUnit[index + 2] = levelClick.Des2;
                        allUnit[index + 3] = levelClick.Des3;
                        allUnit[index + 4] = levelClick.Des4;
                        allUnit[index + 5] = levelClick.Des5;
                        allUnit[index + 6] = levelClick.Uname;
                    }
                    // The block is appended even when every click was skipped, leaving 28 null
                    // cells on the row.
                    allBaseData[level.Rkey].AddRange(allUnit);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行getTrackingEventRouteData()时发生错误！", ex);
            }
        }

        private void transData()
        {
            // Without a frame set by one of the public DataTable methods there is nothing to fill.
            if (allData == null) return;
            // Existing rows are removed first, so allData always mirrors allBaseData exactly.
            allData.Rows.Clear();
            foreach (string key in allBaseData.Keys)
            {
                // Rows are added in allBaseData's enumeration order, one per key.
                allData.Rows.Add(allBaseData[key].ToArray());
            }
        }
        /// <summary>
        /// 格式化日期时间
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string getTimeDiff(DateTime date)
        {
            // DateTime.MinValue, the unset value, shows as "-". Otherwise the time is shown as
            // year/month/day and 24-hour time; in a .NET custom format "/" and ":" become the
            // current culture's date and time separators.
            if (date == DateTime.MinValue) return "-";
            return date.ToString("yyyy/MM/dd HH:mm:ss");
        }
        /// <summary>
        /// Moves startTime back to the window start counted from its own date. "0" goes back 6 days
        /// (a 7-day span), "1" goes back 13 days, "2" goes back one month and forward one day, and
        /// "3", "4" and "5" go back 2 months, 6 months and a year, each plus one day. endTime ends
        /// up equal to the new start's date, and an unknown code leaves both unchanged.
        /// </summary>
        private void getTime(ref DateTime startTime, ref DateTime endTime)
        {
            switch (trackingEvtTimeLevel)
            {
                case "0":
                    startTime = startTime.Date.AddDays(-6);
                    endTime = startTime.Date;
                    break;
                case "1":
                    startTime = startTime.Date.AddDays(-13);
                    endTime = startTime.Date;
                    break;
                case "2":
                    // For code "2", a start on the 15th becomes the 16th of the previous month, so
                    // the window covers one month including the original day.
                    startTime = startTime.Date.AddMonths(-1).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case "3":
                    startTime = startTime.Date.AddMonths(-2).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case "4":
                    startTime = startTime.Date.AddMonths(-6).AddDays(1);
                    endTime = startTime.Date;
                    break;
                case "5":
                    startTime = startTime.Date.AddYears(-1).AddDays(1);
                    endTime = startTime.Date;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the window start for an event time, using the same offsets as getTime. Code "1"
        /// keeps the time of day while the other codes cut to midnight: 15:00 on day D gives 15:00
        /// on D-13 for "1" but 00:00 on D-6 for "0". An unknown code returns the time itself, so
        /// only clicks at or after the event time survive.
        /// </summary>
        private DateTime GetCalcDate(DateTime time, string trackingEvtTimeLevel)
        {
            DateTime result = time;
            switch (trackingEvtTimeLevel)
            {
                case "0":
                    result = result.Date.AddDays(-6);
                    break;
                case "1":
                    result = result.AddDays(-13);
                    break;
                case "2":
                    result = result.Date.AddMonths(-1).AddDays(1);
                    break;
                case "3":
                    result = result.Date.AddMonths(-2).AddDays(1);
                    break;
                case "4":
                    result = result.Date.AddMonths(-6).AddDays(1);
                    break;
                case "5":
                    result = result.Date.AddYears(-1).AddDays(1);
                    break;
                default:
                    break;
            }
            return result;
        }
    }

  
}
