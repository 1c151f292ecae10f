// Stand-in for the outside "Kudu" REST API of the client (005 NorraTor.DDL, appSetting
// WebServiceAddrForKudu): `mono KuduRest.exe <port>` listens on 127.0.0.1:<port> and answers
// GET searchword/get?cid&filtering&startDate&endDate&sorts&page&size (header token): the customer's
// search words of AD_BASE.SearchWordCostAndRev (009's schema on MariaDB) in the date range, filtered
// by account (filtering [{"field":"accid","operator":"IN"|"EQUALS","values":["1,2"]}]), sorted
// (sorts [{"field":"click"|"searchword"|"orev"|"dateline","type":"DESC"|"ASC"}]) and paged, with the
// names of account, media, channel, plan, unit and keyword, as
// {"code":0,"data":{"total":n,"list":[...]}}.
// GET trackingdetailed/get?cid&days&startDate&endDate&device&page&size&eid (header token): the
// customer's conversion events of that event id in AD_BASE.TEs_EvtDate (device 2: every device),
// paged, and in "levellist" the clicks of AD_BASE.TEs_Route that led to the listed events within
// `days` days before each event (days <= 0: any time), with the same names.
// GET report/get?type=1&cid&accids=[..]&fields=[".."]&statLevel&startDate&endDate&device&timeLevel
// (header token) makes an offline report at once and answers {"code":0,"data":{"id":..}}:
// statLevel 3 account, 4 plan, 5 unit, 7 keyword (AD_BASE.KWCost: impression, click, cost,
// position) or 6 search word (AD_BASE.SearchWordCostAndRev: impression, click, cost, orev,
// rev1..rev12), per day (timeLevel 1), month (2), year (3) or over the whole period (otherwise),
// device 0 for every device; a field or level it does not hold makes the job FAILED.
// GET report/get?id= answers {"code":0,"data":{"status":"SUCCEED"|"FAILED","detail":{"publicFile":url}}}
// and the report (CSV, UTF-8) is served at files/<id>.csv. Jobs live in memory while it runs.
// A request without a token answers code 401.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KuduRest
{
    public static class Program
    {
        /// <summary>
        /// Whitelist of sort columns: a sort field reaches the ORDER BY text, which is built by
        /// concatenation, only if it is one of these names; any other field is dropped.
        /// </summary>
        static readonly string[] SortFields = { "click", "searchword", "orev", "dateline" };

        /// <summary>
        /// Runs forever on one thread, so requests are answered one at a time in arrival order. A
        /// missing or non-numeric port argument returns exit code 2 before anything is bound.
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono KuduRest.exe <port>");
                return 2;
            }
            HttpListener listener = new HttpListener();
            // Binds only to the loopback address, so only processes on the same machine can reach
            // it.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                // Report files are sent before Handle runs, so downloading files/<id>.csv needs no
                // token header.
                if (ctx.Request.Url.AbsolutePath.StartsWith("/files/"))
                {
                    ServeFile(ctx);
                    continue;
                }
                JObject answer;
                try
                {
                    answer = Handle(ctx.Request);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    // Any exception from a handler becomes a JSON body with code 500. The HTTP
                    // status is never set on this path, so it stays the default 200, and clients
                    // must read "code" to detect the failure.
                    answer = new JObject { ["code"] = 500, ["msg"] = e.Message };
                }
                byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Routes a request by its path after checking that a token header is present. Only the
        /// header's presence is checked; its value is never compared to anything.
        /// </summary>
        static JObject Handle(HttpListenerRequest request)
        {
            if (string.IsNullOrEmpty(request.Headers["token"]))
                return new JObject { ["code"] = 401, ["msg"] = "token required" };
            // Trimming slashes lets "/searchword/get/" and "/searchword/get" reach the same
            // handler.
            string path = request.Url.AbsolutePath.Trim('/');
            NameValueCollection q = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
            if (path == "searchword/get")
                return SearchWords(q);
            if (path == "trackingdetailed/get")
                return TrackingDetails(q);
            if (path == "report/get")
                return q["id"] != null ? ReportStatus(q["id"], request.Url) : AddReport(q);
            return new JObject { ["code"] = 404, ["msg"] = "unknown path " + path };
        }

        /// <summary>
        /// In-memory state of one report job. File is a bare file name inside Folder(), turned into
        /// a URL only by ReportStatus. Error is set only when validation rejected the request.
        /// </summary>
        class Job
        {
            public string Status;
            public string File;
            public string Error;
        }

        /// <summary>
        /// Holds every job created since start; entries are never removed, and all of them are lost
        /// when the process exits.
        /// </summary>
        static readonly Dictionary<string, Job> jobs = new Dictionary<string, Job>();
        /// <summary>
        /// Columns that may be summed at levels 3, 4, 5 and 7. A requested field is concatenated
        /// into SUM(...) only after it is found here.
        /// </summary>
        static readonly string[] KwFields = { "impression", "click", "cost", "position" };
        /// <summary>
        /// Columns that may be summed at level 6 (search words).
        /// </summary>
        static readonly string[] SearchWordFields = { "impression", "click", "cost", "orev", "rev1", "rev2", "rev3", "rev4", "rev5", "rev6", "rev7", "rev8", "rev9", "rev10", "rev11", "rev12" };

        /// <summary>
        /// Creates the folder under the system temp path on every call, which does nothing if it
        /// already exists. Files in it outlive the process, unlike the jobs dictionary.
        /// </summary>
        static string Folder()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "KuduRest-files");
            System.IO.Directory.CreateDirectory(folder);
            return folder;
        }

        static void ServeFile(HttpListenerContext ctx)
        {
            // GetFileName keeps only the last path segment. For example, /files/abc.csv maps to
            // <temp>/KuduRest-files/abc.csv, and subfolders cannot be reached.
            string path = System.IO.Path.Combine(Folder(), System.IO.Path.GetFileName(ctx.Request.Url.AbsolutePath));
            if (!System.IO.File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            byte[] body = System.IO.File.ReadAllBytes(path);
            ctx.Response.ContentType = "text/csv; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// Answers a poll for a job. The lock covers only the lookup; the Job fields are read
        /// afterwards.
        /// </summary>
        static JObject ReportStatus(string id, Uri url)
        {
            Job job;
            lock (jobs)
            {
                if (!jobs.TryGetValue(id, out job))
                    return new JObject { ["code"] = 404, ["msg"] = "no report " + id };
            }
            JObject detail = new JObject();
            // The download URL is built from the scheme and host:port the caller used, so it
            // points back at this listener however it was addressed.
            if (job.File != null) detail["publicFile"] = url.Scheme + "://" + url.Authority + "/files/" + job.File;
            if (job.Error != null) detail["msg"] = job.Error;
            return new JObject { ["code"] = 0, ["data"] = new JObject { ["status"] = job.Status, ["detail"] = detail } };
        }

        /// <summary>
        /// Builds the whole report during the request and returns only its id. The caller learns
        /// success or failure by polling report/get?id=.
        /// </summary>
        static JObject AddReport(NameValueCollection q)
        {
            string id = Guid.NewGuid().ToString("N");
            // The job is stored as FAILED before any parsing. If a later step throws (a missing
            // cid, a bad date, a database error), it stays FAILED, while the caller gets code 500
            // and never sees this id.
            Job job = new Job { Status = "FAILED" };
            lock (jobs) jobs[id] = job;

            // cid and statLevel are required: a missing value makes int.Parse throw, which Main
            // reports as code 500.
            int cid = int.Parse(q["cid"]);
            int statLevel = int.Parse(q["statLevel"]);
            int timeLevel = int.Parse(q["timeLevel"] ?? "0");
            int device = int.Parse(q["device"] ?? "0");
            List<int> accids = JArray.Parse(q["accids"] ?? "[]").Select(t => (int)t).ToList();
            // Field names are trimmed and lower-cased before the whitelist check, so " Click" is
            // accepted as "click".
            List<string> fields = JArray.Parse(q["fields"] ?? "[]").Select(t => ((string)t).Trim().ToLowerInvariant()).ToList();
            string table = statLevel == 6 ? "AD_BASE.SearchWordCostAndRev" : "AD_BASE.KWCost";
            string[] known = statLevel == 6 ? SearchWordFields : KwFields;
            string keys;
            // Grouping columns for each statLevel. Level 6 groups by keyword (src3) and search
            // word instead of plan and unit; any other level leaves keys null.
            switch (statLevel)
            {
                case 3: keys = "accid"; break;
                case 4: keys = "accid, src1"; break;
                case 5: keys = "accid, src1, src2"; break;
                case 6: keys = "accid, src3, searchword"; break;
                case 7: keys = "accid, src1, src2, src3"; break;
                default: keys = null; break;
            }
            // Finds the first requested field that the chosen table does not hold, or null when
            // every field is known.
            string unknown = fields.FirstOrDefault(f => !known.Contains(f));
            if (keys == null || accids.Count == 0 || fields.Count == 0 || unknown != null)
            {
                // When several checks fail, only one message is kept, in this order: unserved
                // level, then unknown field, then an empty account or field list. Code 0 with an
                // id is still returned, and the job stays FAILED.
                job.Error = keys == null ? "statLevel " + statLevel + " is not served" : unknown != null ? "field " + unknown + " is not held at this level" : "no accounts or fields";
                return new JObject { ["code"] = 0, ["data"] = new JObject { ["id"] = id } };
            }
            string period;
            // The period column groups the rows. With a timeLevel other than 1, 2 or 3, every row
            // gets the same constant label, such as "2014-03-01~2014-03-31", so each key gets one
            // row for the whole range.
            switch (timeLevel)
            {
                case 1: period = "DATE_FORMAT(dateline, '%Y-%m-%d')"; break;
                case 2: period = "DATE_FORMAT(dateline, '%Y-%m')"; break;
                case 3: period = "DATE_FORMAT(dateline, '%Y')"; break;
                default: period = "CONCAT(@start, '~', @end)"; break;
            }
            List<string> accNames = new List<string>();
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["AdBaseConnection"]))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand("", conn);
                cmd.Parameters.AddWithValue("@cid", cid);
                // Dates are reduced to yyyy-MM-dd strings, and BETWEEN includes both the start and
                // the end day.
                cmd.Parameters.AddWithValue("@start", DateTime.Parse(q["startDate"]).ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@end", DateTime.Parse(q["endDate"]).ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@device", device);
                // Each account id gets its own parameter (@a0, @a1, ...) that the IN list names,
                // so no id text enters the SQL.
                for (int i = 0; i < accids.Count; i++)
                {
                    accNames.Add("@a" + i);
                    cmd.Parameters.AddWithValue("@a" + i, accids[i]);
                }
                // The column order is period, then the grouping keys, then the sums in the
                // requested order. For statLevel 4 and fields ["click","cost"], the header is
                // period,accid,src1,click,cost. Device 0 drops the device filter.
                cmd.CommandText = "SELECT " + period + " AS period, " + keys + ", " + string.Join(", ", fields.Select(f => "SUM(" + f + ") AS " + f))
                    + " FROM " + table + " WHERE cid=@cid AND dateline BETWEEN @start AND @end" + (device == 0 ? "" : " AND device=@device")
                    + " AND accid IN (" + string.Join(",", accNames) + ") GROUP BY period, " + keys + " ORDER BY period, " + keys;
                StringBuilder csv = new StringBuilder();
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    string[] names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray();
                    csv.Append(string.Join(",", names)).Append("\r\n");
                    while (r.Read())
                        csv.Append(string.Join(",", Enumerable.Range(0, r.FieldCount).Select(i => Csv(r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))))).Append("\r\n");
                }
                // Written as UTF-8 without a byte-order mark, with CRLF line ends.
                System.IO.File.WriteAllText(System.IO.Path.Combine(Folder(), id + ".csv"), csv.ToString(), new UTF8Encoding(false));
            }
            // The job turns SUCCEED only after the file is on disk.
            job.File = id + ".csv";
            job.Status = "SUCCEED";
            return new JObject { ["code"] = 0, ["data"] = new JObject { ["id"] = id } };
        }

        /// <summary>
        /// Quotes a CSV cell only when it contains a comma, quote, CR or LF, and doubles inner
        /// quotes. For example, a"b,c becomes "a""b,c".
        /// </summary>
        static string Csv(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        // Names of account, media, channel, plan, unit and keyword of a row holding cid, accid, src3 (alias x).
        const string Names = " JOIN AD_BASE.Account a ON a.cid=x.cid AND a.accid=x.accid"
            + " LEFT JOIN AD_MEDIA.Media m ON m.mediaid=a.mediaid"
            + " LEFT JOIN AD_MEDIA.Channel ch ON ch.channelid=a.channelid AND ch.mediaid=a.mediaid"
            + " LEFT JOIN AD_BASE.AD3 k ON k.cid=x.cid AND k.accid=x.accid AND k.src3=x.src3"
            + " LEFT JOIN AD_BASE.AD1 p ON p.cid=k.cid AND p.accid=k.accid AND p.src1=k.src1"
            + " LEFT JOIN AD_BASE.AD2 u ON u.cid=k.cid AND u.accid=k.accid AND u.src1=k.src1 AND u.src2=k.src2";
        /// <summary>
        /// Select list matching the aliases of Names, which must be joined with the base table
        /// aliased as x. Plan and unit come through the keyword row k, so a row with no matching
        /// keyword gets empty plan, unit and keyword names.
        /// </summary>
        const string NameColumns = "x.accid, a.accname, m.medianame, ch.channelname, p.des1 AS campaignname, u.des2 AS adgroupname, k.des1 AS adname";

        /// <summary>
        /// Lists one page of conversion events, then the clicks that led to the events on that
        /// page. Device 2, the default, means every device, and the page size defaults to 1000.
        /// </summary>
        static JObject TrackingDetails(NameValueCollection q)
        {
            int cid = int.Parse(q["cid"]);
            int eid = int.Parse(q["eid"]);
            int days = int.Parse(q["days"] ?? "0");
            int device = int.Parse(q["device"] ?? "2");
            int page = Math.Max(1, int.Parse(q["page"] ?? "1"));
            int size = Math.Max(1, int.Parse(q["size"] ?? "1000"));
            DateTime start = DateTime.Parse(q["startDate"]).Date;
            // The end date is moved to the next midnight and compared with "<", so the whole end
            // day counts. For example, endDate 2014-03-31 gives evtdatetime < 2014-04-01 00:00.
            DateTime end = DateTime.Parse(q["endDate"]).Date.AddDays(1);
            string where = " WHERE x.cid=@cid AND x.eventid=@eid AND x.evtdatetime >= @start AND x.evtdatetime < @end" + (device == 2 ? "" : " AND x.device=@device");

            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["AdBaseConnection"]))
            {
                conn.Open();
                // Every command gets all five parameters, whether or not its SQL uses @device.
                Func<string, MySqlCommand> command = sql =>
                {
                    MySqlCommand c = new MySqlCommand(sql, conn);
                    c.Parameters.AddWithValue("@cid", cid);
                    c.Parameters.AddWithValue("@eid", eid);
                    c.Parameters.AddWithValue("@start", start);
                    c.Parameters.AddWithValue("@end", end);
                    c.Parameters.AddWithValue("@device", device);
                    return c;
                };
                // The total counts matching events over all pages. Because Account is an inner
                // join, events whose account row is missing are left out of both the total and the
                // list.
                long total = Convert.ToInt64(command("SELECT COUNT(*) FROM AD_BASE.TEs_EvtDate x" + Names + where).ExecuteScalar());

                // Ordering by time and then id keeps the order between pages stable when events
                // share a timestamp.
                MySqlCommand rows = command("SELECT " + NameColumns + ", x.searchword, x.src3, x.evtp1, x.evtp2, x.evtp3, x.evtp4, x.rkey,"
                    + " x.eventid, x.evtdatetime, x.indatetime FROM AD_BASE.TEs_EvtDate x" + Names + where + " ORDER BY x.evtdatetime, x.id LIMIT @offset, @size");
                // For page 3 and size 100, the offset is 200.
                rows.Parameters.AddWithValue("@offset", (page - 1) * size);
                rows.Parameters.AddWithValue("@size", size);
                JArray list = new JArray();
                // Maps each event's rkey to its event time, only for events on this page. Events
                // without an rkey get no click rows, and a repeated rkey keeps the time of the
                // last row read.
                Dictionary<string, DateTime> events = new Dictionary<string, DateTime>();
                using (MySqlDataReader r = rows.ExecuteReader())
                {
                    while (r.Read())
                    {
                        JObject row = Row(r, "accid", "accname", "medianame", "channelname", "campaignname", "adgroupname", "adname", "searchword", "src3", "evtp1", "evtp2", "evtp3", "evtp4", "rkey", "eventid", "evtdatetime", "indatetime");
                        list.Add(row);
                        if (!r.IsDBNull(r.GetOrdinal("rkey")))
                            events[r.GetString(r.GetOrdinal("rkey"))] = r.GetDateTime(r.GetOrdinal("evtdatetime"));
                    }
                }

                JArray levels = new JArray();
                // The route query runs only when there is at least one rkey, since an empty IN ()
                // list is not valid SQL.
                if (events.Count > 0)
                {
                    List<string> names = new List<string>();
                    MySqlCommand route = new MySqlCommand("", conn);
                    route.Parameters.AddWithValue("@cid", cid);
                    foreach (string rkey in events.Keys)
                    {
                        // One parameter per rkey (@r0, @r1, ...), named by the IN list.
                        names.Add("@r" + names.Count);
                        route.Parameters.AddWithValue(names[names.Count - 1], rkey);
                    }
                    route.CommandText = "SELECT " + NameColumns + ", x.rkey AS eventrkey, x.level AS clicklevel, x.indatetime FROM AD_BASE.TEs_Route x"
                        + Names + " WHERE x.cid=@cid AND x.rkey IN (" + string.Join(",", names) + ") ORDER BY x.rkey, x.level";
                    using (MySqlDataReader r = route.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            int inOrd = r.GetOrdinal("indatetime");
                            DateTime evt = events[r.GetString(r.GetOrdinal("eventrkey"))];
                            // With days > 0, a click is kept only if its time falls between (event
                            // time - days) and the event time, both inclusive; clicks with no time
                            // are dropped. For example, days 7 and an event at 2014-03-10 12:00
                            // keep clicks from 2014-03-03 12:00 up to that moment. With days <= 0,
                            // every click of the event is kept.
                            if (days > 0 && (r.IsDBNull(inOrd) || r.GetDateTime(inOrd) < evt.AddDays(-days) || r.GetDateTime(inOrd) > evt)) continue;
                            levels.Add(Row(r, "accid", "accname", "medianame", "channelname", "campaignname", "adgroupname", "adname", "eventrkey", "clicklevel", "indatetime"));
                        }
                    }
                }
                // levellist is not paged or counted; it holds the clicks of the listed events
                // only.
                return new JObject { ["code"] = 0, ["data"] = new JObject { ["total"] = total, ["list"] = list, ["levellist"] = levels } };
            }
        }

        /// <summary>The named columns as strings (dates as yyyy-MM-dd HH:mm:ss, nulls as "").</summary>
        static JObject Row(MySqlDataReader r, params string[] columns)
        {
            JObject row = new JObject();
            foreach (string name in columns)
            {
                // GetOrdinal throws for a column the query did not select, so every name passed
                // here must appear in the SELECT list.
                int ord = r.GetOrdinal(name);
                object v = r.IsDBNull(ord) ? null : r.GetValue(ord);
                // Every DateTime gets a time part, so a date-only column would show 00:00:00.
                row[name] = v == null ? "" : v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
            return row;
        }

        /// <summary>
        /// Lists one page of search-word rows in the date range. Both dates are cut to whole days
        /// and BETWEEN includes both ends; the page size defaults to 500.
        /// </summary>
        static JObject SearchWords(NameValueCollection q)
        {
            int cid = int.Parse(q["cid"]);
            int page = Math.Max(1, int.Parse(q["page"] ?? "1"));
            int size = Math.Max(1, int.Parse(q["size"] ?? "500"));
            DateTime start = DateTime.Parse(q["startDate"]);
            DateTime end = DateTime.Parse(q["endDate"]);

            // These parameters are shared by the count and row queries. The count gets clones, so
            // one parameter object is never held by two commands.
            List<MySqlParameter> ps = new List<MySqlParameter>
            {
                new MySqlParameter("@cid", cid), new MySqlParameter("@start", start.Date), new MySqlParameter("@end", end.Date)
            };
            string where = " WHERE s.cid=@cid AND s.dateline BETWEEN @start AND @end";
            if (!string.IsNullOrEmpty(q["filtering"]))
            {
                // Only filters on "accid" are used, and their operator is ignored, so EQUALS acts
                // like IN. Each filter adds its own AND, so two accid filters intersect.
                foreach (JToken filter in JArray.Parse(q["filtering"]))
                {
                    if ((string)filter["field"] != "accid") continue;
                    List<string> names = new List<string>();
                    // A value may list several ids. ["1,2","3"] gives @a0, @a1 and @a2 for ids 1,
                    // 2 and 3, and empty pieces between commas are skipped.
                    foreach (JToken value in filter["values"])
                        foreach (string id in ((string)value).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            names.Add("@a" + names.Count);
                            ps.Add(new MySqlParameter(names[names.Count - 1], int.Parse(id.Trim())));
                        }
                    where += names.Count == 0 ? " AND 1=0" : " AND s.accid IN (" + string.Join(",", names) + ")";
                }
            }
            List<string> order = new List<string>();
            if (!string.IsNullOrEmpty(q["sorts"]))
            {
                foreach (JToken sort in JArray.Parse(q["sorts"]))
                {
                    // A sort with a missing or unknown field is skipped. A type of "ASC" in any
                    // case sorts ascending; any other or missing type sorts descending.
                    string field = ((string)sort["field"] ?? "").Trim().ToLowerInvariant();
                    if (!SortFields.Contains(field)) continue;
                    order.Add("s." + field + ("ASC".Equals((string)sort["type"], StringComparison.OrdinalIgnoreCase) ? " ASC" : " DESC"));
                }
            }
            // s.id is always the last sort key, so rows that tie on the requested fields keep a
            // fixed order between pages.
            order.Add("s.id");

            // The same name joins as Names, written for alias s. Rows whose account is not in
            // AD_BASE.Account are dropped from both the count and the page.
            const string from = " FROM AD_BASE.SearchWordCostAndRev s"
                + " JOIN AD_BASE.Account a ON a.cid=s.cid AND a.accid=s.accid"
                + " LEFT JOIN AD_MEDIA.Media m ON m.mediaid=a.mediaid"
                + " LEFT JOIN AD_MEDIA.Channel ch ON ch.channelid=a.channelid AND ch.mediaid=a.mediaid"
                + " LEFT JOIN AD_BASE.AD3 k ON k.cid=s.cid AND k.accid=s.accid AND k.src3=s.src3"
                + " LEFT JOIN AD_BASE.AD1 p ON p.cid=k.cid AND p.accid=k.accid AND p.src1=k.src1"
                + " LEFT JOIN AD_BASE.AD2 u ON u.cid=k.cid AND u.accid=k.accid AND u.src1=k.src1 AND u.src2=k.src2";

            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["AdBaseConnection"]))
            {
                conn.Open();
                MySqlCommand count = new MySqlCommand("SELECT COUNT(*)" + from + where, conn);
                count.Parameters.AddRange(ps.Select(p => p.Clone()).ToArray());
                long total = Convert.ToInt64(count.ExecuteScalar());

                MySqlCommand rows = new MySqlCommand("SELECT s.accid, a.accname, m.medianame, ch.channelname, p.des1 AS campaignname,"
                    + " u.des2 AS adgroupname, k.des1 AS adname, s.searchword, s.src3, k.matchtype, s.orev, s.click, s.dateline,"
                    + " s.rev1, s.rev2, s.rev3, s.rev4, s.rev5, s.rev6, s.rev7, s.rev8, s.rev9, s.rev10, s.rev11, s.rev12"
                    + from + where + " ORDER BY " + string.Join(", ", order) + " LIMIT @offset, @size", conn);
                rows.Parameters.AddRange(ps.ToArray());
                rows.Parameters.AddWithValue("@offset", (page - 1) * size);
                rows.Parameters.AddWithValue("@size", size);
                JArray list = new JArray();
                using (MySqlDataReader r = rows.ExecuteReader())
                {
                    while (r.Read())
                    {
                        JObject row = new JObject();
                        foreach (string name in new[] { "accid", "accname", "medianame", "channelname", "campaignname", "adgroupname", "adname", "searchword", "src3", "matchtype", "orev", "click" })
                            row[name] = r.IsDBNull(r.GetOrdinal(name)) ? "" : Convert.ToString(r[name], System.Globalization.CultureInfo.InvariantCulture);
                        // Dates are written without a time part. A NULL dateline would make
                        // GetDateTime throw.
                        row["dateline"] = r.GetDateTime(r.GetOrdinal("dateline")).ToString("yyyy-MM-dd");
                        for (int i = 1; i <= 24; i++)
                        {
                            // the table holds rev1..rev12; later revenue columns are 0
                            int ord = i <= 12 ? r.GetOrdinal("rev" + i) : -1;
                            // A NULL revenue is written as "0". Stored values are read as doubles
                            // and printed with the invariant culture.
                            row["rev" + i] = ord < 0 || r.IsDBNull(ord) ? "0" : Convert.ToString(r.GetDouble(ord), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        list.Add(row);
                    }
                }
                return new JObject { ["code"] = 0, ["data"] = new JObject { ["total"] = total, ["list"] = list } };
            }
        }
    }
}
