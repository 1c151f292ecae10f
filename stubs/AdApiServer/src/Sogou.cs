// Stand-in for Sogou's ad API: JSON under /sogou/api/v2/<object>/<method> with a flat reply
// {status, failures, rquota, data}, and the report SOAP service under /sogou/sem/ReportService.
// See Server.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    public partial class Sogou
    {
        private readonly Server server;
        public Sogou(Server server) { this.server = server; }

        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "cpcplan", new[] { "cpcPlan", "cpcPlanId", null } },
            { "cpcgrp", new[] { "cpcGrp", "cpcGrpId", "cpcPlanId" } },
            { "cpc", new[] { "cpc", "cpcId", "cpcGrpId" } },
            { "cpcidea", new[] { "cpcIdea", "cpcIdeaId", "cpcGrpId" } },
        };

        // what Sogou keeps for a new object besides what was sent
        private static readonly Dictionary<string, JObject> Defaults = new Dictionary<string, JObject>
        {
            { "cpcplan", new JObject { ["status"] = 11, ["pause"] = false, ["budget"] = 0, ["regions"] = new JArray(), ["negativeWords"] = new JArray(), ["exactNegativeWords"] = new JArray(), ["ipBlackList"] = new JArray(), ["schedule"] = new JArray() } },
            { "cpcgrp", new JObject { ["status"] = 21, ["pause"] = false, ["maxPrice"] = 0, ["negativeWords"] = new JArray(), ["exactNegativeWords"] = new JArray() } },
            { "cpc", new JObject { ["status"] = 31, ["pause"] = false, ["price"] = 0, ["matchType"] = 0 } },
            { "cpcidea", new JObject { ["status"] = 41, ["pause"] = false } },
        };

        // reads by parent ids: the objects (or their ids) in a list per parent asked for, named as the client reads them
        private static readonly Dictionary<string, string[]> ByParent = new Dictionary<string, string[]>
        {
            { "getCpcGrpByCpcPlanId", new[] { "cpcPlanGrps", "cpcGrpTypes" } }, { "getCpcGrpIdByCpcPlanId", new[] { "cpcGrpTypes", "cpcGrpIds" } },
            { "getCpcByCpcGrpId", new[] { "cpcGrpCpcs", "cpcTypeDtos" } }, { "getCpcIdByCpcGrpId", new[] { "cpcGrpCpcIds", "cpcIds" } },
            { "getCpcIdeaByCpcGrpId", new[] { "cpcGrpIdeas", "cpcIdeaTypes" } }, { "getCpcIdeaIdByCpcGrpId", new[] { "cpcGrpIdeaIds", "cpcIdeaIds" } },
        };

        // the last key handed to each agent by getkey.do
        private static readonly Dictionary<string, string> Keys = new Dictionary<string, string>();

        /// <summary>The agent key host (getkey.do?username=, served by SogouKeyHost): a new key for a known agent account,
        /// kept until the next; its agent password is md5(md5(password) + key).</summary>
        public Reply GetKey(string agent)
        {
            if (server.Find("sogou", agent ?? "") == null) return new Reply(200, "text/plain", "");
            string key = Guid.NewGuid().ToString("N").Substring(0, 16);
            lock (Keys) Keys[agent] = key;
            return new Reply(200, "text/plain", key);
        }

        /// <summary>A request signed by an agent account (agentusername, agentpassword from its last
        /// key) with the agent's token acts for the accounts it serves.</summary>
        private bool AgentSignedIn(JObject header)
        {
            Account agent = server.Find("sogou", (string)header["agentusername"] ?? "");
            string key;
            lock (Keys) if (agent == null || !Keys.TryGetValue(agent.User, out key)) return false;
            return agent.Token == (string)header["token"] && (string)header["agentpassword"] == Md5(Md5(agent.Password) + key);
        }

        private static string Md5(string s)
        {
            return string.Concat(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        public Reply Handle(string[] seg, string body, HttpListenerRequest request)
        {
            if (seg[1] == "sem") return Soap(seg, body, request);
            // /sogou/api/v2/<object>/<method>
            JObject req = JObject.Parse(body);
            JObject header = req["header"] as JObject ?? new JObject();
            JObject b = req["body"] as JObject ?? new JObject();
            List<JObject> failures = new List<JObject>();
            JObject data = new JObject();
            string obj = seg[seg.Length - 2], method = seg[seg.Length - 1];
            string[] kind;
            // the list of the objects asked for is always there, empty when nothing was done
            if (Kinds.TryGetValue(obj, out kind) && !method.StartsWith("delete")) data[kind[0] + "Types"] = new JArray();
            Account acct = server.Find("sogou", (string)header["username"]);
            if (acct == null || acct.Password != (string)header["password"])
                failures.Add(Baidu.Failure(6, "username or password is wrong", ""));
            else if (acct.Token != (string)header["token"] && !AgentSignedIn(header))
                failures.Add(Baidu.Failure(10, "token is invalid", ""));
            else
            {
                if (kind != null)
                {
                    JArray rows = Baidu.Crud(server, acct, kind, method, b, failures, Defaults[obj], "");
                    string[] by;
                    // getTemp 1 asks for the recycle bin, which the stand-in does not keep
                    if ((int?)b["getTemp"] == 1) rows.Clear();
                    if (ByParent.TryGetValue(method, out by))
                    {
                        data.Remove(kind[0] + "Types");
                        data[by[0]] = Baidu.PerParent(rows, b[kind[2] + "s"], kind, by[1]);
                    }
                    else if (method.Contains("IdBy") || method.StartsWith("getAll") && method.EndsWith("Id"))
                    {
                        data.Remove(kind[0] + "Types");
                        data[kind[1] + "s"] = new JArray(rows.Select(r => r[kind[1]]));
                    }
                    else if (!method.StartsWith("delete")) data[kind[0] + "Types"] = rows;
                }
                else if (obj == "accountdownload")
                    AccountDownload(acct, method, b, data, failures);
                else if (obj == "account" && method == "getAccountInfo")
                    data["accountInfoType"] = new JObject
                    {
                        ["accountid"] = acct.Info["userId"], ["balance"] = acct.Info["balance"], ["budget"] = acct.Info["budget"],
                        ["regions"] = acct.Info["regionTarget"].DeepClone(), ["domains"] = acct.Info["openDomains"].DeepClone(), ["accountLevel"] = acct.Info["userLevel"],
                    };
                else failures.Add(Baidu.Failure(9, "unknown method " + obj + "/" + method, ""));
            }
            int status = failures.Count == 0 ? 0 : data.Properties().Any(p => p.Value is JArray a && a.Count > 0) ? 1 : 2;
            // rquota and quota are fixed in this stub, so the remaining quota the client sees
            // stays at 100000 after any number of calls.
            return Reply.Json(new JObject { ["status"] = status, ["failures"] = new JArray(failures), ["rquota"] = 100000, ["quota"] = 1, ["data"] = data });
        }
    }
}

namespace AdApiServer
{
    public partial class Sogou
    {
        private static readonly string[] PlanCols = { "cpcPlanId", "cpcPlanName", "budget", "pause", "status" };
        private static readonly string[] GrpCols = { "cpcPlanId", "cpcGrpId", "cpcGrpName", "maxPrice", "pause", "status" };
        private static readonly string[] CpcCols = { "cpcPlanId", "cpcGrpId", "cpcId", "cpc", "price", "matchType", "pause", "status" };
        private static readonly string[] IdeaCols = { "cpcPlanId", "cpcGrpId", "cpcIdeaId", "title", "description1", "description2", "visitUrl", "showUrl", "pause", "status" };

        /// <summary>Whole-account download: getAccountFile builds a zip of tab-separated files
        /// (account, cpcplan, cpcgrp, cpc, cpcidea) of the plans asked for (all when none);
        /// getAccountFileStatus and getAccountFilePath find it.</summary>
        private void AccountDownload(Account acct, string method, JObject b, JObject data, List<JObject> failures)
        {
            if (method == "getAccountFile")
            {
                string id = Guid.NewGuid().ToString("N");
                JArray plans = b["cpcPlanIds"] as JArray;
                Func<JObject, bool> inScope = o => plans == null || plans.Any(p => (long)p == (long?)o["cpcPlanId"]);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create))
                    {
                        Action<string, string> entry = (name, text) =>
                        {
                            using (System.IO.StreamWriter w = new System.IO.StreamWriter(zip.CreateEntry(id + "_" + name + "_" + acct.User + ".txt").Open(), System.Text.Encoding.UTF8)) w.Write(text);
                        };
                        entry("account", Server.Tsv(new[] { acct.Info }, new[] { "userId", "userName", "balance", "budget" }));
                        entry("cpcplan", Server.Tsv(acct.Table("cpcPlan").Where(inScope), PlanCols));
                        entry("cpcgrp", Server.Tsv(acct.Table("cpcGrp").Where(inScope), GrpCols));
                        entry("cpc", Server.Tsv(acct.Table("cpc").Where(inScope), CpcCols));
                        entry("cpcidea", Server.Tsv(acct.Table("cpcIdea").Where(inScope), IdeaCols));
                    }
                    server.SaveFile(id + ".zip", ms.ToArray());
                }
                acct.Table("bulk").Add(new JObject { ["id"] = id });
                data["accountFileId"] = id;
                return;
            }
            string fileId = (string)b["accountFileId"];
            if (!acct.Table("bulk").Any(o => (string)o["id"] == fileId)) { failures.Add(Baidu.Failure(9, "no such file " + fileId, "accountFileId")); return; }
            // The file is already built when getAccountFile returns, so any known accountFileId
            // reports isGenerated 1 on the first status call, with no state where it is still
            // being prepared.
            if (method == "getAccountFileStatus") data["isGenerated"] = 1;
            else data["accountFilePath"] = server.Prefix + "files/" + fileId + ".zip";
        }

        // reportType -> table and columns of a report
        private static readonly Dictionary<int, string[]> ReportLevels = new Dictionary<int, string[]>
        {
            { 1, new[] { "account", "userName" } }, { 2, new[] { "cpcPlan", "cpcPlanId", "cpcPlanName" } },
            { 3, new[] { "cpcGrp", "cpcPlanId", "cpcGrpId", "cpcGrpName" } }, { 5, new[] { "cpc", "cpcPlanId", "cpcGrpId", "cpcId", "cpc" } },
            { 4, new[] { "cpcIdea", "cpcPlanId", "cpcGrpId", "cpcIdeaId", "title" } },
        };

        /// <summary>The report service (SOAP): getReportId builds the report at once from what the
        /// account holds (a gzip CSV, a row per object of the type asked for, its performance
        /// columns 0 as no traffic reaches a stand-in); getReportState and getReportPath find it.</summary>
        private Reply Soap(string[] seg, string body, HttpListenerRequest request)
        {
            XDocument doc = XDocument.Parse(body);
            XElement auth = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "AuthHeader");
            XElement call = doc.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            string method = call.Name.LocalName.Replace("Request", "");
            Func<string, string> h = n => auth == null ? null : (string)auth.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            Account acct = server.Find("sogou", h("username"));
            List<JObject> failures = new List<JObject>();
            List<XElement> result = new List<XElement>();
            if (acct == null || acct.Password != h("password")) failures.Add(Baidu.Failure(6, "username or password is wrong", ""));
            else if (acct.Token != h("token")) failures.Add(Baidu.Failure(10, "token is invalid", ""));
            else if (seg[2] == "ReportService" && method == "getReportId")
            {
                XElement r = Baidu.Args(call, "reportRequestType").First();
                string id = Guid.NewGuid().ToString("N");
                string[] level;
                if (!ReportLevels.TryGetValue(int.Parse(Baidu.Val(r, "reportType") ?? "1"), out level)) level = ReportLevels[1];
                string[] perf = r.Elements().Where(e => e.Name.LocalName == "performanceData").Select(e => e.Value).ToArray();
                List<JObject> rows = level[0] == "account" ? new List<JObject> { new JObject { ["userName"] = acct.User } } : acct.Table(level[0]).Select(o => (JObject)o.DeepClone()).ToList();
                foreach (JObject o in rows) { o["date"] = (Baidu.Val(r, "startDate") ?? "").Split('T')[0]; foreach (string p in perf) o[p] = 0; }
                server.SaveFile(id + ".csv.gz", Server.Gzip(Server.Tsv(rows, new[] { "date" }.Concat(level.Skip(1)).Concat(perf).ToArray())));
                acct.Table("report").Add(new JObject { ["id"] = id });
                result.Add(new XElement("getReportIdReturn", id));
            }
            else if (seg[2] == "ReportService" && (method == "getReportState" || method == "getReportPath"))
            {
                string id = Baidu.Val(call, "reportId");
                if (!acct.Table("report").Any(o => (string)o["id"] == id)) failures.Add(Baidu.Failure(9014, "no such report " + id, "reportId"));
                else if (method == "getReportState") { result.Add(new XElement("percent", 100)); result.Add(new XElement("isGenerated", true)); }
                else result.Add(new XElement("getReportPathReturn", server.Prefix + "files/" + id + ".csv.gz"));
            }
            else failures.Add(Baidu.Failure(9, "unknown method " + seg[2] + "/" + method, ""));
            return Baidu.SoapReply(auth != null ? auth.Name.Namespace : XNamespace.None, call.Name.Namespace, method, failures, result);
        }
    }
}
