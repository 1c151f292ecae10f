// Stand-in for 360's dianjing ad API (/qihoo/account/clientLogin, /qihoo/dianjing/<object>/<method>):
// form parameters in, JSON (format=json) or XML (format=xml) out, system parameters (apiKey,
// accessToken) as HTTP headers, quota in the reply headers. See Server.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    /// <summary>
    /// Serves the 360 calls from per-account JSON tables: clientLogin checks the encrypted password
    /// and hands out an access token held in memory, and every other call looks that token up and
    /// goes to Call, which reads or edits the account's rows. The apiKey header is never checked
    /// here, unlike the real API.
    /// </summary>
    public class Qihoo
    {
        private readonly Server server;
        public Qihoo(Server server) { this.server = server; }

        private static readonly Dictionary<string, Account> Tokens = new Dictionary<string, Account>();

        public Reply Handle(string[] seg, string body, HttpListenerRequest request)
        {
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            // a format in the form wins over the one in the URL
            bool xml = (form["format"] ?? query["format"] ?? "").ToLower() == "xml";
            foreach (string k in query.AllKeys) if (k != "format" && form[k] == null) form[k] = query[k];
            form.Remove("format");
            string call = string.Join("/", seg.Skip(seg[1] == "dianjing" ? 2 : 1));
            JObject result;
            if (call == "account/clientLogin") result = Login(form);
            else
            {
                Account acct;
                lock (Tokens) Tokens.TryGetValue(request.Headers["accessToken"] ?? "", out acct);
                result = acct == null ? Fail(80102, "access token is invalid") : Call(acct, call, form);
            }
            Reply r = xml ? Reply.Xml(ToXml(call.Replace('/', '_') + "_response", result).ToString(SaveOptions.DisableFormatting)) : Reply.Json(result);
            // Fixed quota values on every reply; the real service reports what the call cost and a
            // remaining quota that falls as calls are made.
            r.Headers["quotaCost"] = "1";
            r.Headers["quotaRemain"] = "10000";
            return r;
        }

        private static JObject Fail(int code, string message)
        {
            return new JObject { ["failures"] = new JArray(new JObject { ["code"] = code.ToString(), ["message"] = message }) };
        }

        /// <summary>The password comes as hex of AES-CBC (key and IV from the account's API secret,
        /// zero padding) over the MD5 hex of the password.</summary>
        private JObject Login(NameValueCollection form)
        {
            Account acct = server.Find("qihoo", form["username"]);
            if (acct == null) return Fail(80101, "no such user");
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(acct.Password)).Select(b => b.ToString("x2")));
            string passwd = form["passwd"] ?? "";
            byte[] cipher = Enumerable.Range(0, passwd.Length / 2).Select(i => Convert.ToByte(passwd.Substring(i * 2, 2), 16)).ToArray();
            Rijndael aes = Rijndael.Create();
            aes.Key = Encoding.ASCII.GetBytes(acct.Token.Substring(0, 16));
            aes.IV = Encoding.ASCII.GetBytes(acct.Token.Substring(16, 16));
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.Zeros;
            string plain;
            try { plain = Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length)).TrimEnd('\0'); }
            catch (CryptographicException) { plain = null; }
            if (plain != md5) return Fail(80103, "password is wrong");
            server.CountLogin(acct.User);
            string token = Guid.NewGuid().ToString("N");
            lock (Tokens) Tokens[token] = acct;
            return new JObject { ["uid"] = (long)acct.Info["userId"], ["accessToken"] = token };
        }

        /// <summary>The JSON list of objects that a batch call sends (groups, keywords, creatives).</summary>
        private static JArray Batch(NameValueCollection form)
        {
            foreach (string k in new[] { "campaigns", "groups", "keywords", "creatives" })
                if (!string.IsNullOrEmpty(form[k])) return JArray.Parse(form[k]);
            return null;
        }

        private static List<long> Ids(string list)
        {
            return string.IsNullOrEmpty(list) ? new List<long>() : JArray.Parse(list).Select(x => (long)x).ToList();
        }

        // object of the path -> table, parent field
        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "campaign", new[] { "campaign", null } }, { "group", new[] { "group", "campaignId" } },
            { "keyword", new[] { "keyword", "groupId" } }, { "creative", new[] { "creative", "groupId" } },
        };

        private JObject Call(Account acct, string call, NameValueCollection form)
        {
            string[] p = call.Split('/');
            string[] kind;
            if (Kinds.TryGetValue(p[0], out kind))
            {
                List<JObject> rows = acct.Table(kind[0]);
                switch (p[1])
                {
                    case "add":
                    case "batchAdd":
                        JArray batch = Batch(form);
                        if (batch != null)
                        {
                            // a JSON list of objects: new ids in "<object>IdList", refused ones in failures
                            JArray added = new JArray(), failures = new JArray();
                            foreach (JObject item in batch)
                            {
                                JObject n = (JObject)item.DeepClone();
                                long parentId = (long?)n[kind[1]] ?? 0;
                                if (acct.Find(kind[1] == "campaignId" ? "campaign" : "group", "id", parentId) == null)
                                {
                                    failures.Add(new JObject { ["code"] = kind[1] == "campaignId" ? "30101" : "40101", ["message"] = kind[1] + " " + parentId + " does not exist", ["existId"] = 0 });
                                    continue;
                                }
                                n["id"] = server.NewId();
                                if (n["status"] == null) n["status"] = "enable";
                                rows.Add(n);
                                added.Add(n["id"]);
                            }
                            return new JObject { [kind[0] + "IdList"] = added, ["failures"] = failures };
                        }
                        JObject o = new JObject { ["id"] = server.NewId(), ["status"] = "enable", ["negtiveWords"] = new JArray(), ["exactNegtiveWords"] = new JArray() };
                        if (kind[0] == "campaign")
                        {
                            // what 360 keeps for a new campaign besides what was sent
                            o["device"] = "0"; o["mobilePriceRate"] = "1"; o["hasServiceRatio"] = 0;
                            o["planServiceRatio"] = new JArray(); o["mobilehq_switch"] = 0; o["mobilehq_premium"] = 0;
                        }
                        foreach (string k in form.AllKeys) o[k] = form[k];
                        if (kind[1] != null && acct.Find(kind[1] == "campaignId" ? "campaign" : "group", "id", long.Parse(form[kind[1]] ?? "0")) == null)
                            return Fail(kind[1] == "campaignId" ? 30101 : 40101, kind[1] + " does not exist");
                        rows.Add(o);
                        return new JObject { ["id"] = o["id"].ToString() };
                    case "update":
                    case "batchUpdate":
                        JArray changes = Batch(form);
                        if (changes != null)
                        {
                            // batchUpdate answers the ids changed, update how many and which failed
                            JArray changed = new JArray(), failed = new JArray(), failures = new JArray();
                            foreach (JObject item in changes)
                            {
                                long id = (long?)item["id"] ?? 0;
                                JObject row = acct.Find(kind[0], "id", id);
                                if (row == null)
                                {
                                    failed.Add(id);
                                    failures.Add(new JObject { ["id"] = id, ["code"] = kind[0] == "campaign" ? "30101" : "40101", ["message"] = "id " + id + " does not exist" });
                                    continue;
                                }
                                Server.Merge(row, item, "id");
                                changed.Add(id);
                            }
                            return p[1] == "batchUpdate"
                                ? new JObject { ["affectedRecords"] = changed, ["failures"] = failures }
                                : new JObject { ["affectedRecords"] = changed.Count, ["fail" + char.ToUpper(kind[0][0]) + kind[0].Substring(1) + "Ids"] = failed.ToString(Newtonsoft.Json.Formatting.None), ["failures"] = failures };
                        }
                        JObject u = acct.Find(kind[0], "id", long.Parse(form["id"] ?? "0"));
                        if (u == null) return Fail(30101, "id does not exist");
                        foreach (string k in form.AllKeys) if (k != "id") u[k] = form[k];
                        return new JObject { ["id"] = u["id"].ToString() };
                    case "deleteById":
                    case "deleteByIdList":
                        List<long> del = p[1] == "deleteById" ? new List<long> { long.Parse(form["id"] ?? "0") } : Ids(form["idList"]);
                        int gone = rows.RemoveAll(r => del.Contains((long)r["id"]));
                        return new JObject { ["affectedRecords"] = gone };
                    case "getInfoByIdList":
                    case "getStatusByIdList":
                        List<long> ids = Ids(form["idList"]);
                        return new JObject { [kind[0] + "List"] = new JArray(rows.Where(r => ids.Contains((long)r["id"])).Select(r => Shown(kind[0], r))) };
                    case "getIdListByCampaignId":
                    case "getIdListByGroupId":
                        long parent = long.Parse(form[kind[1]] ?? "0");
                        return new JObject { [kind[0] + "IdList"] = new JArray(rows.Where(r => (long?)r[kind[1]] == parent).Select(r => r["id"])) };
                }
            }
            switch (call)
            {
                case "account/getInfo":
                    return new JObject
                    {
                        ["uid"] = (long)acct.Info["userId"], ["userName"] = acct.User, ["balance"] = acct.Info["balance"].ToString(),
                        ["budget"] = acct.Info["budget"].ToString(), ["allowDomain"] = (string)acct.Info["regDomain"], ["status"] = "1",
                    };
                case "account/updateBudget":
                    acct.Info["budget"] = double.Parse(form["budget"]);
                    return new JObject { ["affectedRecords"] = 1 };
                case "account/getExcludeIp":
                    return new JObject { ["excludeIpList"] = acct.Info["excludeIp"].DeepClone() };
                case "account/updateExcludeIp":
                    acct.Info["excludeIp"] = JArray.Parse(form["excludeIpList"] ?? "[]");
                    return new JObject { ["affectedRecords"] = ((JArray)acct.Info["excludeIp"]).Count };
                case "account/getCampaignIdList":
                    return new JObject { ["campaignIdList"] = new JArray(acct.Table("campaign").Select(r => (long)r["id"])) };
                case "account/getAllObjects":
                    return new JObject { ["fileId"] = Bulk(acct, Ids(form["idList"])) };
                case "account/getFileState":
                    JObject file = acct.Table("bulk").FirstOrDefault(f => (string)f["id"] == form["fileId"]);
                    if (file == null) return Fail(10001, "no such file");
                    return new JObject { ["isGenerated"] = "success", ["filePath"] = server.Prefix + "files/" + file["id"] + ".zip", ["fileMd5"] = file["md5"] };
                case "tool/realTimeQueryResult":
                    // The region is only echoed back and does not narrow the ads, which come from
                    // the accounts held by this server rather than a live search.
                    return Preview(form["queryInfo"], form["region"]);
            }
            return Fail(10001, "unknown method " + call);
        }

        /// <summary>An object as 360 answers it: the negative words sent as {"phrase":[..],"exact":[..]} are a campaign's
        /// lists negtiveWords and exactNegtiveWords, a group's comma-joined texts negativeWords and exactNegativeWords.</summary>
        private static JObject Shown(string table, JObject row)
        {
            JObject o = (JObject)row.DeepClone();
            JObject sent = null;
            try { sent = o["negativeWords"] as JObject ?? JObject.Parse((string)o["negativeWords"] ?? "{}"); } catch (Newtonsoft.Json.JsonException) { }
            Func<string, JArray> words = k => sent != null && sent[k] is JArray a ? a : new JArray();
            if (table == "campaign")
            {
                if (sent != null && sent.Count > 0 || o["negtiveWords"] == null) { o["negtiveWords"] = words("phrase"); o["exactNegtiveWords"] = words("exact"); }
            }
            else if (table == "group")
            {
                o["negativeWords"] = string.Join(",", words("phrase"));
                o["exactNegativeWords"] = string.Join(",", words("exact"));
            }
            return o;
        }

        private static readonly Dictionary<string, string[]> FileCols = new Dictionary<string, string[]>
        {
            { "campaign", new[] { "id", "name", "budget", "status" } },
            { "group", new[] { "campaignId", "id", "name", "price", "status" } },
            { "keyword", new[] { "groupId", "id", "word", "price", "matchType", "status" } },
            { "creative", new[] { "groupId", "id", "title", "description1", "descSecondLine", "displayUrl", "status" } },
        };

        /// <summary>Whole-account download: a zip of tab-separated files of the campaigns asked for
        /// (all when none) and what they hold, built at once.</summary>
        private string Bulk(Account acct, List<long> campaignIds)
        {
            HashSet<long> campaigns = new HashSet<long>(acct.Table("campaign").Select(c => (long)c["id"]).Where(id => campaignIds.Count == 0 || campaignIds.Contains(id)));
            HashSet<long> groups = new HashSet<long>(acct.Table("group").Where(g => campaigns.Contains(long.Parse(g["campaignId"].ToString()))).Select(g => (long)g["id"]));
            Func<string, JObject, bool> inScope = (t, o) => t == "campaign" ? campaigns.Contains((long)o["id"]) : t == "group" ? groups.Contains((long)o["id"]) : groups.Contains(long.Parse(o["groupId"].ToString()));
            string id = Guid.NewGuid().ToString("N");
            byte[] zipped;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create))
                    foreach (KeyValuePair<string, string[]> t in FileCols)
                        using (System.IO.StreamWriter w = new System.IO.StreamWriter(zip.CreateEntry(t.Key + ".csv").Open(), Encoding.UTF8))
                            w.Write(Server.Tsv(acct.Table(t.Key).Where(o => inScope(t.Key, o)), t.Value));
                zipped = ms.ToArray();
            }
            server.SaveFile(id + ".zip", zipped);
            acct.Table("bulk").Add(new JObject { ["id"] = id, ["md5"] = string.Concat(MD5.Create().ComputeHash(zipped).Select(b => b.ToString("x2"))) });
            return id;
        }

        /// <summary>The ads that a search for the query would show: creatives of every account whose
        /// group holds a keyword that the query contains, the highest price first.</summary>
        private JObject Preview(string query, string region)
        {
            JArray ads = new JArray();
            foreach (Account a in new[] { "qihoo" }.SelectMany(e => server.AllAccounts(e)))
            {
                foreach (JObject kw in a.Table("keyword").Where(k => !string.IsNullOrEmpty((string)k["word"]) && query.Contains((string)k["word"]))
                    .OrderByDescending(k => double.Parse((string)k["price"] ?? "0")))
                    foreach (JObject c in a.Table("creative").Where(c => (long)c["groupId"] == (long)kw["groupId"]))
                        ads.Add(new JObject { ["title"] = c["title"], ["description"] = c["description1"], ["url"] = c["displayUrl"], ["keyword"] = kw["word"] });
            }
            return new JObject { ["query"] = query, ["region"] = region, ["adList"] = ads };
        }

        /// <summary>JSON to 360's XML form: arrays become &lt;item&gt; elements.</summary>
        private static XElement ToXml(string name, JToken t)
        {
            if (t is JObject o) return new XElement(name, o.Properties().Select(p => ToXml(p.Name, p.Value)));
            if (t is JArray a) return new XElement(name, a.Select(x => ToXml("item", x)));
            return new XElement(name, t.Type == JTokenType.Null ? "" : t.ToString());
        }
    }
}
