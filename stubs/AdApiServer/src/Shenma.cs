// Stand-in for Shenma's ad API (/shenma/api/<object>/<method>, OAuth under /shenma/auth/OAuth2):
// Baidu-like JSON envelopes whose body names the objects "<object>Types"; template creatives under
// /shenma/api/templateCreative/<method>. See Server.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    public class Shenma
    {
        private readonly Server server;
        public Shenma(Server server) { this.server = server; }

        /// <summary>OAuth access tokens given out, and their accounts.</summary>
        private static readonly Dictionary<string, Account> AccessTokens = new Dictionary<string, Account>();

        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "campaign", new[] { "campaign", "campaignId", null } },
            { "adgroup", new[] { "adgroup", "adgroupId", "campaignId" } },
            { "keyword", new[] { "keyword", "keywordId", "adgroupId" } },
        };

        // what Shenma keeps for a new object besides what was sent
        private static readonly Dictionary<string, JObject> Defaults = new Dictionary<string, JObject>
        {
            { "campaign", new JObject { ["status"] = 4, ["pause"] = false, ["budget"] = 0, ["showProb"] = 1, ["regionTarget"] = new JArray(), ["excludeIp"] = new JArray(), ["negativeWords"] = new JArray(), ["exactNegativeWords"] = new JArray(), ["schedule"] = new JArray() } },
            { "adgroup", new JObject { ["status"] = 2, ["pause"] = false, ["maxPrice"] = 0, ["negativeWords"] = new JArray(), ["exactNegativeWords"] = new JArray() } },
            { "keyword", new JObject { ["status"] = 7, ["pause"] = false, ["price"] = 0, ["matchType"] = 1, ["destinationUrl"] = "" } },
        };

        // reads by parent ids: a list per parent asked for, named as the client reads them
        private static readonly Dictionary<string, string[]> ByParent = new Dictionary<string, string[]>
        {
            { "getAdgroupByCampaignId", new[] { "campaignAdgroups", "adgroupTypes" } }, { "getAdgroupIdByCampaignId", new[] { "campaignAdgroupIds", "adgroupIds" } },
            { "getKeywordByAdgroupId", new[] { "groupKeywords", "keywordTypes" } }, { "getKeywordIdByAdgroupId", new[] { "groupKeywordIds", "keywordIds" } },
        };

        public Reply Handle(string[] seg, string body, HttpListenerRequest request)
        {
            // /shenma/api/<object>/<method> or /shenma/auth/OAuth2/<method>
            JObject req = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
            JObject header = req["header"] as JObject ?? new JObject();
            JObject b = req["body"] as JObject ?? new JObject();
            List<JObject> failures = new List<JObject>();
            JObject data = new JObject();
            Account acct = server.Find("shenma", (string)header["username"]);
            if (seg[1] == "auth")
            {
                if (acct == null || acct.Password != (string)header["password"] || acct.Token != (string)header["token"])
                    failures.Add(Baidu.Failure(8402, "username, password or token is wrong", ""));
                else
                {
                    server.CountLogin(acct.User);
                    string token = Guid.NewGuid().ToString("N");
                    lock (AccessTokens) AccessTokens[token] = acct;
                    // An access token stays in the static table for as long as the process runs
                    // and is never checked against expires_in, so it keeps working after the 3600
                    // seconds announced. An OAuth2 server ends a token's use when its stated
                    // lifetime is over.
                    data = new JObject { ["access_token"] = token, ["refresh_token"] = Guid.NewGuid().ToString("N"), ["expires_in"] = 3600 };
                }
                return Reply.Json(Envelope(data, failures));
            }
            Account byToken;
            lock (AccessTokens) AccessTokens.TryGetValue((string)header["token"] ?? "", out byToken);
            if (byToken != null) acct = byToken;
            else if (acct == null || acct.Password != (string)header["password"] || acct.Token != (string)header["token"])
            {
                failures.Add(Baidu.Failure(8402, "token is invalid", ""));
                return Reply.Json(Envelope(data, failures));
            }
            string obj = seg[2], method = seg[3];
            string[] kind;
            if (Kinds.TryGetValue(obj, out kind))
            {
                JArray rows = Baidu.Crud(server, acct, kind, method, b, failures, Defaults[obj], "body.");
                string[] by;
                if (ByParent.TryGetValue(method, out by))
                    // the objects (or their ids) of each parent asked for
                    data[by[0]] = Baidu.PerParent(rows, b[kind[2] + "s"], kind, by[1]);
                else if (!method.StartsWith("delete")) data[obj + "Types"] = rows;
            }
            else if (obj == "templateCreative")
                data = TemplateCreative(acct, method, b, failures);
            else if (obj == "bulkJob" && method == "getAllObjects")
                data["taskId"] = Bulk(acct, b["bulkJobRequestType"] as JObject);
            else if (obj == "task" && method == "getTaskState")
            {
                // Any task found here reports FINISHED, with success and its fileId, on the first
                // call, because Bulk has already written the zip before returning the taskId.
                // There is no pending or running state to poll through.
                JObject task = acct.Find("task", "taskId", (long?)b["taskId"] ?? 0);
                if (task == null) failures.Add(Baidu.Failure(9014, "no such task", "taskId"));
                else data = new JObject { ["taskId"] = task["taskId"], ["status"] = "FINISHED", ["success"] = true, ["fileId"] = task["fileId"] };
            }
            else if (obj == "file" && method == "download")
            {
                JObject task = acct.Table("task").FirstOrDefault(t => (long)t["fileId"] == ((long?)b["fileId"] ?? 0));
                if (task != null) return new Reply(server.File((string)task["file"]), "application/zip");
                failures.Add(Baidu.Failure(9014, "no such file", "fileId"));
            }
            else if (obj == "account" && method == "getAccount")
                data["accountInfoType"] = acct.Info.DeepClone();
            else if (obj == "account" && method == "updateAccount")
            {
                Server.Merge(acct.Info, (JObject)b["accountInfoType"] ?? b, "userId");
                data["accountInfoType"] = acct.Info.DeepClone();
            }
            else failures.Add(Baidu.Failure(9013, "unknown method " + obj + "/" + method, ""));
            return Reply.Json(Envelope(data, failures));
        }

        // Shenma's creative templates (its catalog, as getCreativeTemplates lists it)
        private static readonly string[] Templates = { "普通创意", "图文混排", "图文双子链", "黄金地带", "Android-App强样式", "IOS-App强样式" };

        /// <summary>Template creatives: add/update keep what was sent (creativeContent is the
        /// template's JSON text), get by creative or ad group ids within a template, delete.</summary>
        private JObject TemplateCreative(Account acct, string method, JObject b, List<JObject> failures)
        {
            List<JObject> rows = acct.Table("templateCreative");
            int? template = (int?)b["creativeTemplateId"];
            Func<JObject, bool> inTemplate = o => template == null || (int)o["creativeTemplateId"] == template;
            switch (method)
            {
                case "getCreativeTemplates":
                    return new JObject { ["creativeTemplates"] = new JArray(Templates.Select((t, i) => new JObject
                    {
                        ["creativeTemplateId"] = i + 1, ["creativeTemplateName"] = t, ["creativeTemplateCategory"] = 1, ["creativeTemplateContent"] = "{}",
                    })) };
                case "addCreative":
                case "updateCreative":
                {
                    JArray done = new JArray();
                    JArray sent = b["creatives"] as JArray ?? new JArray();
                    for (int i = 0; i < sent.Count; i++)
                    {
                        JObject c = (JObject)sent[i];
                        string pos = "body.creatives[" + i + "]";
                        JObject o;
                        if (method == "addCreative")
                        {
                            if (acct.Find("adgroup", "adgroupId", (long?)c["adgroupId"] ?? 0) == null) { failures.Add(Baidu.Failure(Baidu.NotFound("adgroupId"), "adgroupId does not exist", pos)); continue; }
                            int t = (int?)c["creativeTemplateId"] ?? 0;
                            if (t < 1 || t > Templates.Length) { failures.Add(Baidu.Failure(9014, "creativeTemplateId is not known", pos)); continue; }
                            o = (JObject)c.DeepClone();
                            o["creativeId"] = server.NewId();
                            o["status"] = 2;
                            if (o["creativeContent"] == null) o["creativeContent"] = "{}";
                            rows.Add(o);
                        }
                        else
                        {
                            o = rows.FirstOrDefault(r => (long)r["creativeId"] == ((long?)c["creativeId"] ?? 0));
                            if (o == null) { failures.Add(Baidu.Failure(Baidu.NotFound("creativeId"), "creativeId does not exist", pos)); continue; }
                            Server.Merge(o, c, "creativeId");
                        }
                        done.Add(o.DeepClone());
                    }
                    return new JObject { ["creatives"] = done };
                }
                case "deleteCreative":
                {
                    foreach (JToken id in b["creativeIds"] as JArray ?? new JArray())
                        if (rows.RemoveAll(r => (long)r["creativeId"] == (long)id && inTemplate(r)) == 0) failures.Add(Baidu.Failure(Baidu.NotFound("creativeId"), "creativeId " + id + " does not exist", "body.creativeIds"));
                    return new JObject();
                }
                case "getCreativeByCreativeIds":
                {
                    List<long> ids = (b["creativeIds"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    return new JObject { ["creatives"] = new JArray(rows.Where(r => ids.Contains((long)r["creativeId"]) && inTemplate(r)).Select(r => r.DeepClone())) };
                }
                case "getCreativeByAdgroupIds":
                case "getCreativeIdByAdgroupIds":
                {
                    List<long> ids = (b["adgroupIds"] as JArray ?? new JArray()).Select(i => (long)i).ToList();
                    bool idsOnly = method == "getCreativeIdByAdgroupIds";
                    JArray groups = new JArray(ids.Select(g =>
                    {
                        IEnumerable<JObject> of = rows.Where(r => (long)r["adgroupId"] == g && inTemplate(r));
                        return idsOnly ? new JObject { ["adgroupId"] = g, ["groupCreativeIds"] = new JArray(of.Select(r => r["creativeId"])) }
                                       : new JObject { ["adgroupId"] = g, ["creatives"] = new JArray(of.Select(r => r.DeepClone())) };
                    }));
                    return new JObject { [idsOnly ? "groupCreativeIds" : "groupCreatives"] = groups };
                }
            }
            failures.Add(Baidu.Failure(9013, "unknown method templateCreative/" + method, ""));
            return new JObject();
        }

        private static readonly Dictionary<string, string[]> FileCols = new Dictionary<string, string[]>
        {
            { "campaign", new[] { "campaignId", "campaignName", "budget", "pause", "status" } },
            { "adgroup", new[] { "campaignId", "adgroupId", "adgroupName", "maxPrice", "pause", "status" } },
            { "keyword", new[] { "campaignId", "adgroupId", "keywordId", "keyword", "price", "matchType", "pause", "status" } },
        };

        /// <summary>Whole-account download: a task whose file is a zip of tab-separated files of the
        /// campaigns asked for (all when none), built at once.</summary>
        private long Bulk(Account acct, JObject request)
        {
            JArray ids = request == null ? null : request["campaignIds"] as JArray;
            Func<JObject, bool> inScope = o => ids == null || ids.Count == 0 || ids.Any(c => (long)c == (long?)o["campaignId"]);
            string name = Guid.NewGuid().ToString("N") + ".zip";
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create))
                    foreach (KeyValuePair<string, string[]> t in FileCols)
                        // comma-separated: campaign and adgroup files in GB2312, the keyword file in UTF-8 (as the client reads them)
                        using (StreamWriter w = new StreamWriter(zip.CreateEntry(t.Key + ".csv").Open(), t.Key == "keyword" ? Encoding.UTF8 : Encoding.GetEncoding("GB2312")))
                            w.Write(Csv(acct.Table(t.Key).Where(inScope), t.Value));
                server.SaveFile(name, ms.ToArray());
            }
            long taskId = server.NewId();
            acct.Table("task").Add(new JObject { ["taskId"] = taskId, ["fileId"] = server.NewId(), ["file"] = name });
            return taskId;
        }

        /// <summary>Comma-separated rows of the objects held (a field with a comma or quote is quoted).</summary>
        private static string Csv(IEnumerable<JObject> rows, string[] fields)
        {
            Func<string, string> q = v => v.IndexOfAny(new[] { ',', '"' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"";
            StringBuilder sb = new StringBuilder(string.Join(",", fields)).Append("\r\n");
            foreach (JObject o in rows)
                sb.Append(string.Join(",", fields.Select(f => q(o[f] == null ? "" : o[f] is JArray ? string.Join("||", o[f].Select(x => x.ToString())) : o[f].ToString())))).Append("\r\n");
            return sb.ToString();
        }

        private static JObject Envelope(JObject body, List<JObject> failures)
        {
            int status = failures.Count == 0 ? 0 : body.Properties().Any(p => p.Value is JArray a && a.Count > 0) ? 1 : 2;
            // quota and rquota are fixed numbers in this stub, so the remaining quota reported
            // never falls, however many calls are made.
            return new JObject
            {
                ["header"] = new JObject { ["desc"] = status == 0 ? "success" : "failure", ["failures"] = new JArray(failures), ["status"] = status, ["quota"] = 1, ["rquota"] = 100000 },
                ["body"] = body,
            };
        }
    }
}
