// Stand-in for Baidu's ad API: the JSON services ("sms v4" under /baidu/json/sms/service, network
// ads under /baidu/json/nms/v2) and the SOAP services (v3 under /baidu/sem/sms/v3, network ads
// under /baidu/sem/nms/v2). See Server.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    public partial class Baidu
    {
        private readonly Server server;
        public Baidu(Server server) { this.server = server; }

        // service -> table, id field, parent id field, method suffix
        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "CampaignService", new[] { "campaign", "campaignId", null, "Campaign" } },
            { "AdgroupService", new[] { "adgroup", "adgroupId", "campaignId", "Adgroup" } },
            { "KeywordService", new[] { "keyword", "keywordId", "adgroupId", "Word" } },
            { "CreativeService", new[] { "creative", "creativeId", "adgroupId", "Creative" } },
        };

        // idType of a V4 query -> the field it names
        private static readonly Dictionary<int, string> IdTypes = new Dictionary<int, string>
        {
            { 3, "campaignId" }, { 5, "adgroupId" }, { 11, "keywordId" }, { 7, "creativeId" },
        };

        // status of a new object (Baidu's "valid" codes)
        private static readonly Dictionary<string, int> NewStatus = new Dictionary<string, int>
        {
            { "campaign", 21 }, { "adgroup", 31 }, { "keyword", 41 }, { "creative", 51 },
        };

        // status of a paused object (Baidu's "paused" codes)
        private static readonly Dictionary<string, int> PausedStatus = new Dictionary<string, int>
        {
            { "campaign", 23 }, { "adgroup", 32 }, { "keyword", 42 }, { "creative", 52 },
        };

        public Reply Handle(string[] seg, string body, HttpListenerRequest request)
        {
            if (seg.Length > 2 && seg[1] == "sem") return Soap(seg, body, request);
            // /baidu/json/sms/service/<Service>/<method> or /baidu/json/nms/v2/<Service>/<method>
            string service = seg[seg.Length - 2], method = seg[seg.Length - 1];
            JObject req = JObject.Parse(body);
            JObject header = req["header"] as JObject ?? new JObject();
            JObject b = req["body"] as JObject ?? new JObject();
            Account acct;
            JObject fail = Auth(header, out acct);
            if (fail != null) return Reply.Json(fail);
            List<JObject> failures = new List<JObject>();
            if (seg[2] == "nms") return Reply.Json(Nms(acct, service, method, b, failures));
            JArray data = Call(acct, service, method, b, failures);
            return Reply.Json(Envelope(data, failures, data.Count));
        }

        private JObject Auth(JObject header, out Account acct)
        {
            acct = server.Find("baidu", (string)header["username"]);
            if (acct == null || acct.Password != (string)header["password"])
                return Envelope(new JArray(), new List<JObject> { Failure(8101, "username or password is wrong", "") }, 0);
            if (acct.Token != (string)header["token"])
                return Envelope(new JArray(), new List<JObject> { Failure(8402, "token is invalid", "") }, 0);
            return null;
        }

        public static JObject Failure(long code, string message, string position)
        {
            return new JObject { ["code"] = code, ["message"] = message, ["position"] = position, ["content"] = position };
        }

        /// <summary>Baidu's reply: status 0 all done, 1 part failed, 2 nothing done.</summary>
        public static JObject Envelope(JArray data, List<JObject> failures, int done)
        {
            int status = failures.Count == 0 ? 0 : done > 0 ? 1 : 2;
            // The quota fields here are fixed or derived from the count of objects handled: rquota
            // is always 100000, oprtime always 0, and quota is that count but at least 1. Baidu
            // reports the quota an operation actually used and the account's remaining quota,
            // which falls as the account uses it.
            return new JObject
            {
                ["header"] = new JObject
                {
                    ["desc"] = status == 0 ? "success" : status == 1 ? "partial" : "failure",
                    ["failures"] = new JArray(failures),
                    ["oprs"] = done, ["oprtime"] = 0, ["quota"] = Math.Max(1, done), ["rquota"] = 100000, ["status"] = status,
                },
                ["body"] = new JObject { ["data"] = data },
            };
        }

        /// <summary>The network-ads JSON services (json/nms/v2): plans and groups that the SOAP
        /// services keep (BaiduSoap.cs), ads kept here; the body names the objects "&lt;x&gt;Types".</summary>
        private JObject Nms(Account acct, string service, string method, JObject b, List<JObject> failures)
        {
            string element;
            List<JObject> found;
            switch (service + "/" + method)
            {
                case "CampaignService/getCampaign":
                {
                    // "campaignId":[] asks for every plan
                    List<long> ids = (b["campaignId"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    found = acct.Table("nmsCampaign").Where(o => ids.Count == 0 || ids.Contains((long)o["campaignId"])).ToList();
                    element = "campaignTypes";
                    break;
                }
                case "GroupService/getGroupByCampaignId":
                {
                    List<long> ids = (b["campaignId"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    found = acct.Table("nmsGroup").Where(o => ids.Contains((long)o["campaignId"])).ToList();
                    element = "groupTypes";
                    break;
                }
                case "AdService2/getAdByGroupId":
                    found = acct.Table("nmsAd").Where(o => (long)o["groupId"] == ((long?)b["groupId"] ?? 0)).ToList();
                    element = "adTypes";
                    break;
                case "AdService2/updateAd":
                {
                    found = new List<JObject>();
                    JArray sent = b["adTypes"] as JArray ?? new JArray();
                    for (int i = 0; i < sent.Count; i++)
                    {
                        JObject o = acct.Find("nmsAd", "adId", (long?)sent[i]["adId"] ?? 0);
                        if (o == null) { failures.Add(Failure(NotFound("creativeId"), "adId does not exist", "adTypes[" + i + "]")); continue; }
                        Server.Merge(o, (JObject)sent[i], "adId");
                        found.Add(o);
                    }
                    element = "adTypes";
                    break;
                }
                default:
                    failures.Add(Failure(9013, "unknown method " + service + "/" + method, ""));
                    return Envelope(new JArray(), failures, 0);
            }
            JObject reply = Envelope(new JArray(), failures, found.Count);
            reply["body"] = new JObject { [element] = new JArray(found.Select(o => o.DeepClone())) };
            return reply;
        }

        private JArray Call(Account acct, string service, string method, JObject b, List<JObject> failures)
        {
            string[] kind;
            if (Kinds.TryGetValue(service, out kind)) return Crud(acct, kind, method, b, failures);
            switch (service + "/" + method)
            {
                case "AccountService/getAccountInfo": return new JArray(acct.Info.DeepClone());
                case "AccountService/updateAccountInfo":
                    Server.Merge(acct.Info, (JObject)b["accountInfo"], "userId");
                    return new JArray(acct.Info.DeepClone());
                case "ReportService/getProfessionalReportId": return new JArray(new JObject { ["reportId"] = Report(acct, (JObject)b["reportRequestType"]) });
                // In this stub, the report file is written completely inside
                // getProfessionalReportId. So getReportState answers 3 for any report id the
                // account has saved, and 0 with a failure for an unknown id. Baidu builds reports
                // asynchronously, so its clients may first see states that mean the report is not
                // ready.
                case "ReportService/getReportState": return new JArray(new JObject { ["isGenerated"] = Known(acct, "report", b, failures) ? 3 : 0 });
                case "ReportService/getReportFileUrl":
                    return Known(acct, "report", b, failures) ? new JArray(new JObject { ["reportFilePath"] = server.Prefix + "files/" + (string)b["reportId"] + ".csv" }) : new JArray();
                case "BulkJobService/getAllObjects": return new JArray(new JObject { ["fileId"] = Bulk(acct, b["campaignIds"] as JArray), ["isGenerated"] = 3 });
                case "BulkJobService/getFileStatus": return new JArray(new JObject { ["isGenerated"] = Known(acct, "bulk", b, failures) ? 3 : 0 });
                case "BulkJobService/getFilePath": return Known(acct, "bulk", b, failures) ? new JArray(BulkPaths((string)b["fileId"])) : new JArray();
                case "KRService/getKRByQuery": return KR(acct, (string)b["query"]);
                case "TabService/getTabs": return Tabs(acct, (int?)b["idType"] ?? 0);
                case "KeywordAsyncService/updateKeyword": return AsyncPrice(acct, b);
                case "AsyncKeywordService/getTaskDetailList":
                    JObject task = acct.Table("priceTask").FirstOrDefault(t => (long)t["taskinfo"]["taskId"] == ((long?)b["taskId"] ?? 0));
                    if (task == null) { failures.Add(Failure(9014, "no such task", "taskId")); return new JArray(); }
                    return new JArray(task.DeepClone());
                default:
                    failures.Add(Failure(9013, "unknown method " + service + "/" + method, ""));
                    return new JArray();
            }
        }

        private JArray Crud(Account acct, string[] kind, string method, JObject b, List<JObject> failures)
        {
            return Crud(server, acct, kind, method, b, failures, new JObject { ["status"] = NewStatus[kind[0]], ["pause"] = false }, "", PausedStatus[kind[0]]);
        }

        /// <summary>The objects (or, for a list named ...Ids, their ids) of each parent id asked for, one entry per
        /// parent: { parent field: id, list: [...] } (Sogou's and Shenma's reads by parent).</summary>
        internal static JArray PerParent(JArray rows, JToken asked, string[] kind, string list)
        {
            return new JArray(((JArray)asked ?? new JArray()).Select(p => new JObject
            {
                [kind[2]] = p,
                [list] = new JArray(rows.Where(r => (long?)r[kind[2]] == (long)p).Select(r => list.EndsWith("Ids") ? r[kind[1]] : r)),
            }));
        }

        /// <summary>get/add/update/delete of campaigns, ad groups, keywords and creatives, shared by
        /// the engines whose JSON APIs follow Baidu's (Shenma): kind is table, id field, parent id
        /// field; a new object gets the defaults that the engine gives. With pausedStatus (Baidu) the
        /// status is the server's own: what a client sends is ignored, a paused object has
        /// pausedStatus and any other the default status.</summary>
        internal static JArray Crud(Server server, Account acct, string[] kind, string method, JObject b, List<JObject> failures, JObject defaults, string positionPrefix, int pausedStatus = 0)
        {
            Action<JObject, JToken> setStatus = (o, old) =>
            {
                if (pausedStatus == 0) return;
                o["status"] = (bool?)o["pause"] == true ? pausedStatus : old == null || (int)old == pausedStatus ? (int)defaults["status"] : (int)old;
            };
            string table = kind[0], idField = kind[1], parent = kind[2];
            List<JObject> rows = acct.Table(table);
            JArray data = new JArray();
            if (method.StartsWith("get"))
            {
                IEnumerable<JObject> found = rows;
                // "<x>Ids": the objects whose <x>Id is listed (their own ids or their parents')
                foreach (JProperty p in b.Properties().Where(p => p.Name.EndsWith("Ids") && p.Value is JArray).ToList())
                {
                    string field = p.Name.Substring(0, p.Name.Length - 1);
                    JArray list = (JArray)p.Value;
                    found = found.Where(o => o[field] != null && list.Any(i => (long)i == (long)o[field]));
                }
                if (b["ids"] is JArray)
                {
                    string field;
                    if (!IdTypes.TryGetValue((int?)b["idType"] ?? 0, out field)) { failures.Add(Failure(9014, "idType " + b["idType"] + " is not known", "idType")); return data; }
                    JArray ids = (JArray)b["ids"];
                    found = found.Where(o => o[field] != null && ids.Any(i => (long)i == (long)o[field]));
                }
                foreach (JObject o in found) data.Add(o.DeepClone());
                return data;
            }
            JArray items = (JArray)(b[table + "Types"] ?? b[table + "Ids"]) ?? new JArray();
            for (int i = 0; i < items.Count; i++)
            {
                string pos = positionPrefix + table + (method.StartsWith("delete") ? "Ids" : "Types") + "[" + i + "]";
                if (method.StartsWith("add"))
                {
                    JObject o = (JObject)items[i].DeepClone();
                    if (parent != null)
                    {
                        // the parent's table is named by its id field (campaignId -> campaign)
                        JObject p = acct.Find(parent.Substring(0, parent.Length - 2), parent, (long?)o[parent] ?? 0);
                        if (p == null) { failures.Add(Failure(NotFound(parent), parent + " does not exist", pos)); continue; }
                        foreach (JProperty up in p.Properties().Where(x => x.Name.EndsWith("Id") && x.Name != parent && o[x.Name] == null).ToList())
                            o[up.Name] = up.Value.DeepClone();
                    }
                    o[idField] = server.NewId();
                    foreach (JProperty d in defaults.Properties()) if (o[d.Name] == null) o[d.Name] = d.Value.DeepClone();
                    setStatus(o, null);
                    rows.Add(o);
                    data.Add(o.DeepClone());
                }
                else
                {
                    long id = method.StartsWith("delete") ? (long)items[i] : (long?)items[i][idField] ?? 0;
                    JObject o = acct.Find(table, idField, id);
                    if (o == null) { failures.Add(Failure(NotFound(idField), idField + " " + id + " does not exist", pos)); continue; }
                    if (method.StartsWith("update")) { JToken old = o["status"]; Server.Merge(o, (JObject)items[i], idField); setStatus(o, old); data.Add(o.DeepClone()); }
                    else
                    {
                        rows.Remove(o);
                        // children go with their parent
                        foreach (KeyValuePair<string, List<JObject>> t in acct.Tables.Where(t => t.Key != table))
                            t.Value.RemoveAll(c => c[idField] != null && c[idField].Type == JTokenType.Integer && (long)c[idField] == id);
                    }
                }
            }
            return data;
        }

        /// <summary>Baidu's "id does not exist" codes.</summary>
        internal static int NotFound(string idField)
        {
            switch (idField)
            {
                case "campaignId": return 90111;
                case "adgroupId": return 90112;
                case "keywordId": return 90113;
                case "creativeId": return 90114;
                default: return 9014;
            }
        }

        private bool Known(Account acct, string table, JObject b, List<JObject> failures)
        {
            string id = (string)(b["reportId"] ?? b["fileId"]);
            if (acct.Table(table).Any(o => (string)o["id"] == id)) return true;
            failures.Add(Failure(9014, "no such " + table + " " + id, ""));
            return false;
        }

        // levelOfDetails -> table and columns of a report
        private static readonly Dictionary<int, string[]> Levels = new Dictionary<int, string[]>
        {
            { 2, new[] { "account" } }, { 3, new[] { "campaign", "campaignId", "campaignName" } },
            { 5, new[] { "adgroup", "campaignId", "adgroupId", "adgroupName" } },
            { 11, new[] { "keyword", "campaignId", "adgroupId", "keywordId", "keyword" } },
            { 7, new[] { "creative", "campaignId", "adgroupId", "creativeId", "title" } },
        };

        /// <summary>Builds the report file at once: a row per object of the level asked for, with its
        /// performance columns (no traffic reaches a stand-in, so they count 0).</summary>
        private string Report(Account acct, JObject r)
        {
            string id = Guid.NewGuid().ToString("N");
            int level = (int?)r["levelOfDetails"] ?? 2;
            string[] perf = ((JArray)r["performanceData"] ?? new JArray()).Select(x => (string)x).ToArray();
            string[] cols;
            if (!Levels.TryGetValue(level, out cols)) cols = Levels[11];
            List<JObject> rows = cols[0] == "account" ? new List<JObject> { new JObject { ["userName"] = acct.User } } : acct.Table(cols[0]).Select(o => (JObject)o.DeepClone()).ToList();
            string[] fields = new[] { "date" }.Concat(cols.Length > 1 ? cols.Skip(1) : new[] { "userName" }).Concat(perf).ToArray();
            foreach (JObject o in rows)
            {
                o["date"] = (string)r["startDate"];
                // Every performance column asked for is set to 0 in this stub. Baidu fills these
                // columns with the account's actual statistics for the date range.
                foreach (string p in perf) o[p] = 0;
            }
            server.SaveFile(id + ".csv", Encoding.UTF8.GetBytes(Server.Tsv(rows, fields)));
            acct.Table("report").Add(new JObject { ["id"] = id });
            return id;
        }

        // the columns of Baidu's whole-account files that the client reads (fields the stand-in does not keep stay empty)
        private static readonly string[] CampaignCols = { "campaignId", "campaignName", "budget", "regionTarget", "negativeWords", "exactNegativeWords", "schedule(weekday startHour endHour)", "excludeIp", "showProb", "device", "priceRatio", "pcPriceRatio", "bidPrefer", "equipmentType", "pause", "status" };
        private static readonly string[] AdgroupCols = { "campaignId", "adgroupId", "adgroupName", "maxPrice", "negativeWords", "exactNegativeWords", "accuPriceFactor", "wordPriceFactor", "widePriceFactor", "matchPriceFactorStatus", "priceRatio", "pcPriceRatio", "pause", "status" };
        private static readonly string[] KeywordCols = { "campaignId", "adgroupId", "keywordId", "keyword", "price", "pcDestinationUrl", "mobileDestinationUrl", "matchType", "phraseType", "pause", "status", "quality", "reason", "reliable", "mobileQuality", "mobileReason", "mobileReliable", "temp", "tabs", "leftPriceGuide", "mPriceGuide", "miniProgramUrl" };
        private static readonly string[] CreativeCols = { "campaignId", "adgroupId", "creativeId", "title", "description1", "description2", "pcDestinationUrl", "pcDisplayUrl", "mobileDestinationUrl", "mobileDisplayUrl", "devicePreference", "temp", "pause", "status" };

        /// <summary>Whole-account download: gzip files of the campaigns asked for (all when null).</summary>
        private string Bulk(Account acct, JArray campaignIds)
        {
            string id = Guid.NewGuid().ToString("N");
            Func<JObject, bool> inScope = o => campaignIds == null || campaignIds.Any(c => (long)c == (long)o["campaignId"]);
            server.SaveFile(id + "-campaign.gz", Server.Gzip(Server.Tsv(acct.Table("campaign").Where(inScope), CampaignCols)));
            server.SaveFile(id + "-adgroup.gz", Server.Gzip(Server.Tsv(acct.Table("adgroup").Where(inScope), AdgroupCols)));
            // Baidu writes "-" where a keyword has no price guide
            server.SaveFile(id + "-keyword.gz", Server.Gzip(Server.Tsv(acct.Table("keyword").Where(inScope).Select(k => { JObject o = (JObject)k.DeepClone(); foreach (string g in new[] { "leftPriceGuide", "mPriceGuide" }) if (o[g] == null) o[g] = "-"; return o; }), KeywordCols)));
            server.SaveFile(id + "-creative.gz", Server.Gzip(Server.Tsv(acct.Table("creative").Where(inScope), CreativeCols)));
            server.SaveFile(id + "-account.gz", Server.Gzip(Server.Tsv(new[] { acct.Info }, new[] { "userId", "userName", "balance", "budget" })));
            acct.Table("bulk").Add(new JObject { ["id"] = id });
            return id;
        }

        private JObject BulkPaths(string id)
        {
            JObject o = new JObject();
            foreach (string t in new[] { "account", "campaign", "adgroup", "keyword", "creative" })
            {
                o[t + "FilePath"] = server.Prefix + "files/" + id + "-" + t + ".gz";
                // The MD5 of each file is left empty in this stub, although the gzip files are
                // written. Baidu gives each file's MD5 so that a client can check its download.
                o[t + "FileMd5"] = "";
            }
            return o;
        }

        /// <summary>Price update of every keyword under the plans or units named (checkAllCondition:
        /// ids of idType 3 or 5, or 2 for the account, fieldFilters "field in values"), done at once as a task whose
        /// details (old and new price of each keyword) getTaskDetailList gives; the new price is
        /// items.price (or the old one changed by it), kept within itemsHelper's limits when they are set.</summary>
        private JArray AsyncPrice(Account acct, JObject b)
        {
            JObject cond = b["checkAllCondition"] as JObject ?? new JObject();
            string field;
            if (!IdTypes.TryGetValue((int?)cond["idType"] ?? 5, out field)) field = "adgroupId";
            List<long> ids = ((JArray)cond["ids"] ?? new JArray()).Select(x => (long)x).ToList();
            // idType 2: the whole account (ids holds its userId)
            IEnumerable<JObject> words = (int?)cond["idType"] == 2 ? acct.Table("keyword") : acct.Table("keyword").Where(k => ids.Contains((long?)k[field] ?? 0));
            foreach (JObject f in ((JArray)cond["fieldFilters"] ?? new JArray()).OfType<JObject>())
            {
                string name = (string)f["field"];
                List<string> values = ((JArray)f["values"] ?? new JArray()).Select(v => v.ToString()).ToList();
                words = words.Where(k => k[name] != null && (k[name] is JArray a ? a.Any(v => values.Contains(v.ToString())) : values.Contains(k[name].ToString())));
            }
            // items.price: a new price, or a change of the old one: "+0.5", "-0.5", "+10%", "-10%"
            string expr = (string)b["items"]?["price"] ?? "0";
            double value = double.Parse(expr.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture);
            JObject helper = b["itemsHelper"] as JObject;
            long taskId = server.NewId();
            JArray details = new JArray();
            // Every matching keyword's price is changed during this call. The task is then stored
            // as already finished: status 2, processRate 1.0, and every detail with status 1.
            // Baidu runs such keyword tasks in the background, so their progress and per-keyword
            // results can come later.
            foreach (JObject k in words.ToList())
            {
                double old = (double?)k["price"] ?? 0;
                double price = !"+-".Contains(expr[0]) ? value : Math.Round(expr.EndsWith("%") ? old * (1 + value / 100) : old + value, 2);
                if (helper != null && (double?)helper["upperLimit"] > 0) price = Math.Min(price, (double)helper["upperLimit"]);
                if (helper != null && (double?)helper["lowerLimit"] > 0) price = Math.Max(price, (double)helper["lowerLimit"]);
                details.Add(new JObject { ["id"] = server.NewId(), ["taskId"] = taskId, ["mtlId"] = k["keywordId"], ["mtlName"] = k["keyword"], ["oldValue"] = (k["price"] ?? "").ToString(), ["newValue"] = price.ToString(System.Globalization.CultureInfo.InvariantCulture), ["status"] = 1 });
                k["price"] = price;
            }
            acct.Table("priceTask").Add(new JObject
            {
                ["taskdetaillist"] = details,
                ["taskinfo"] = new JObject { ["taskId"] = taskId, ["id"] = taskId, ["processRate"] = 1.0, ["createTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), ["status"] = 2, ["optType"] = "price", ["optName"] = "price", ["totalCount"] = details.Count, ["totalDealedCount"] = details.Count, ["successDealedCount"] = details.Count, ["failDealedCount"] = 0, ["levelIdType"] = (int?)cond["idType"] ?? 5 },
            });
            return new JArray(new JObject { ["isAsyncTask"] = true, ["taskId"] = taskId.ToString(), ["dataList"] = new JArray() });
        }

        /// <summary>The account's tabs (labels) of the level asked for (idType as in queries, 0 all):
        /// the named tabs kept in its "tab" table (tabId, tabName, tabColor, idType), then every other
        /// tab id that the objects of that level carry in "tabs", named by its id.</summary>
        private JArray Tabs(Account acct, int idType)
        {
            JArray data = new JArray();
            foreach (JObject t in acct.Table("tab").Where(t => idType == 0 || ((int?)t["idType"] ?? 0) == idType))
                data.Add(t.DeepClone());
            string field;
            IEnumerable<string> tables = IdTypes.TryGetValue(idType, out field) ? new[] { field.Substring(0, field.Length - 2) } : IdTypes.Values.Select(f => f.Substring(0, f.Length - 2));
            foreach (string table in tables)
            {
                int level = IdTypes.First(p => p.Value == table + "Id").Key;
                foreach (int id in acct.Table(table).Where(o => o["tabs"] is JArray).SelectMany(o => o["tabs"].Select(x => (int)x)).Distinct().ToList())
                    if (!data.Any(t => (int)t["tabId"] == id))
                        data.Add(new JObject { ["tabId"] = id, ["tabName"] = id.ToString(), ["tabColor"] = 0, ["idType"] = level });
            }
            return data;
        }

        /// <summary>Keyword ideas for a query: the query itself and the account's keywords that share
        /// a word or a character with it, ranked by how much they share.</summary>
        private JArray KR(Account acct, string query)
        {
            JArray data = new JArray();
            if (string.IsNullOrEmpty(query)) return data;
            // Ideas in this stub come only from the query itself and the account's own keywords.
            // Each one's competition is 10 per distinct character shared with the query, capped at
            // 100; for example, two shared characters give 20. Baidu draws its ideas and
            // competition values from its own keyword data.
            data.Add(new JObject { ["word"] = query, ["competition"] = 0, ["wordPackage"] = query, ["businessPoints"] = new JArray() });
            foreach (var k in acct.Table("keyword").Select(o => (string)o["keyword"]).Where(w => !string.IsNullOrEmpty(w) && w != query)
                .Select(w => new { w, shared = w.Distinct().Count(c => query.IndexOf(c) >= 0) }).Where(x => x.shared > 0).OrderByDescending(x => x.shared).Distinct())
                data.Add(new JObject { ["word"] = k.w, ["competition"] = Math.Min(100, k.shared * 10), ["wordPackage"] = query, ["businessPoints"] = new JArray() });
            return data;
        }
    }
}
