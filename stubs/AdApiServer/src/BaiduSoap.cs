// Stand-in for Baidu's SOAP services: v3 FolderService and RankService (/baidu/sem/sms/v3/<Service>),
// network-ads CodeService and GroupConfigService (/baidu/sem/nms/v2/<Service>). See Server.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    public partial class Baidu
    {
        private static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace CommonNs = "http://api.baidu.com/sem/common/v2";

        private Reply Soap(string[] seg, string body, HttpListenerRequest request)
        {
            // /baidu/sem/sms/v3/<Service> or /baidu/sem/nms/v2/<Service>
            string service = seg[4];
            XDocument doc = XDocument.Parse(body);
            XElement auth = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "AuthHeader");
            XElement call = doc.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            XNamespace ns = call.Name.Namespace;
            XNamespace commonNs = auth != null ? auth.Name.Namespace : CommonNs;
            // the v3 proxies qualify the members of their types, the network-ads ones do not
            members = seg[2] == "sms" ? ns : XNamespace.None;
            string method = call.Name.LocalName.Replace("Request", "");
            Func<string, string> h = n => auth == null ? null : (string)auth.Elements().FirstOrDefault(e => e.Name.LocalName == n);
            Account acct = server.Find("baidu", h("username"));
            List<JObject> failures = new List<JObject>();
            List<XElement> result = new List<XElement>();
            if (acct == null || acct.Password != h("password")) failures.Add(Failure(8101, "username or password is wrong", ""));
            else if (acct.Token != h("token")) failures.Add(Failure(8402, "token is invalid", ""));
            else result = SoapCall(acct, service, method, call, failures);
            return SoapReply(commonNs, ns, method, failures, result);
        }

        /// <summary>A SOAP reply: the engine's ResHeader (in the namespace of the request's
        /// AuthHeader) and "&lt;method&gt;Response" holding the result.</summary>
        internal static Reply SoapReply(XNamespace commonNs, XNamespace ns, string method, List<JObject> failures, List<XElement> result)
        {
            int status = failures.Count == 0 ? 0 : result.Count > 0 ? 1 : 2;
            XNamespace cns = commonNs;
            // Unlike the live service, whose ResHeader reports the quota a call used and the quota
            // that remains, this stub always sends quota 1, rquota 100000 and oprtime 0, whatever
            // the call did.
            XElement res = new XElement(cns + "ResHeader",
                new XElement(cns + "desc", status == 0 ? "success" : "failure"),
                failures.Select(f => new XElement(cns + "failures",
                    new XElement(cns + "code", (long)f["code"]), new XElement(cns + "message", (string)f["message"]),
                    new XElement(cns + "position", (string)f["position"]), new XElement(cns + "content", ""))),
                new XElement(cns + "oprs", result.Count), new XElement(cns + "oprtime", 0),
                new XElement(cns + "quota", 1), new XElement(cns + "rquota", 100000), new XElement(cns + "status", status));
            XElement env = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
                new XElement(SoapNs + "Header", res),
                new XElement(SoapNs + "Body", new XElement(ns + (method + "Response"), result)));
            return Reply.Xml(new XDeclaration("1.0", "utf-8", null) + env.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>The values of the request's elements of that name.</summary>
        internal static IEnumerable<XElement> Args(XElement call, string name)
        {
            return call.Elements().Where(e => e.Name.LocalName == name);
        }

        internal static string Val(XElement e, string name)
        {
            XElement c = e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return c == null ? null : c.Value;
        }

        private XNamespace members = XNamespace.None;

        /// <summary>An element of a reply: unqualified name, members in the service's form.</summary>
        private XElement Item(string name, params object[] fields)
        {
            return new XElement(name, fields);
        }

        private XElement F(string name, object value) { return new XElement(members + name, value); }

        private static List<long> Longs(XElement call, string name)
        {
            return Args(call, name).Select(e => long.Parse(e.Value)).ToList();
        }

        private List<XElement> SoapCall(Account acct, string service, string method, XElement call, List<JObject> failures)
        {
            switch (service + "/" + method)
            {
                case "FolderService/addFolder":
                case "FolderService/updateFolder":
                {
                    List<XElement> r = new List<XElement>();
                    int i = 0;
                    foreach (XElement f in Args(call, "folders"))
                    {
                        JObject folder;
                        if (method == "addFolder")
                        {
                            folder = new JObject { ["folderId"] = server.NewId(), ["folderName"] = Val(f, "folderName") };
                            acct.Table("folder").Add(folder);
                        }
                        else
                        {
                            folder = acct.Find("folder", "folderId", long.Parse(Val(f, "folderId") ?? "0"));
                            if (folder == null) { failures.Add(Failure(9014, "folder does not exist", "folders[" + i++ + "]")); continue; }
                            folder["folderName"] = Val(f, "folderName");
                        }
                        i++;
                        r.Add(Item("folders", F("folderId", (long)folder["folderId"]), F("folderName", (string)folder["folderName"])));
                    }
                    return r;
                }
                case "FolderService/getFolder":
                {
                    List<long> ids = Longs(call, "folderIds");
                    return acct.Table("folder").Where(f => ids.Count == 0 || ids.Contains((long)f["folderId"]))
                        .Select(f => Item("getFolderReturn", F("folderId", (long)f["folderId"]), F("folderName", (string)f["folderName"]))).ToList();
                }
                case "FolderService/deleteFolder":
                {
                    List<long> ids = Longs(call, "folderIds");
                    int n = acct.Table("folder").RemoveAll(f => ids.Contains((long)f["folderId"]));
                    acct.Table("monitor").RemoveAll(m => ids.Contains((long)m["folderId"]));
                    if (n < ids.Count) failures.Add(Failure(9014, "folder does not exist", "folderIds"));
                    return new List<XElement> { Item("deleteFolderReturn", n > 0 ? "success" : "failure") };
                }
                case "FolderService/addMonitorWord":
                {
                    List<XElement> r = new List<XElement>();
                    int i = 0;
                    foreach (XElement m in Args(call, "monitors"))
                    {
                        long folderId = long.Parse(Val(m, "folderId") ?? "0"), id = long.Parse(Val(m, "id") ?? "0");
                        string pos = "monitors[" + i++ + "]";
                        if (acct.Find("folder", "folderId", folderId) == null) { failures.Add(Failure(9014, "folder does not exist", pos)); continue; }
                        if (acct.Find("keyword", "keywordId", id) == null) { failures.Add(Failure(90113, "keyword does not exist", pos)); continue; }
                        JObject monitor = new JObject { ["monitorId"] = server.NewId(), ["folderId"] = folderId, ["id"] = id, ["type"] = int.Parse(Val(m, "type") ?? "11") };
                        acct.Table("monitor").Add(monitor);
                        r.Add(Monitor("monitors", monitor));
                    }
                    return r;
                }
                case "FolderService/getMonitorWordByMonitorId":
                {
                    List<long> ids = Longs(call, "monitorIds");
                    return acct.Table("monitor").Where(m => ids.Contains((long)m["monitorId"])).Select(m => Monitor("getMonitorWordByMonitorIdReturn", m)).ToList();
                }
                case "FolderService/getMonitorWordByFolderId":
                {
                    List<long> ids = Longs(call, "folderIds");
                    return acct.Table("folder").Where(f => ids.Contains((long)f["folderId"])).Select(f => Item("getMonitorWordByFolderIdReturn",
                        F("folderId", (long)f["folderId"]),
                        acct.Table("monitor").Where(m => (long)m["folderId"] == (long)f["folderId"]).Select(m => Monitor(members + "monitors", m)))).ToList();
                }
                case "FolderService/getMonitorWordByKeywordId":
                {
                    List<long> ids = Longs(call, "keywordIds");
                    return acct.Table("monitor").Where(m => ids.Contains((long)m["id"])).Select(m => Item("getMonitorWordByKeywordIdReturn",
                        F("keywordId", (long)m["id"]), F("monitorId", (long)m["monitorId"]), F("folderId", (long)m["folderId"]))).ToList();
                }
                case "FolderService/deleteMonitorWord":
                {
                    List<long> ids = Longs(call, "monitorIds");
                    int n = acct.Table("monitor").RemoveAll(m => ids.Contains((long)m["monitorId"]));
                    return new List<XElement> { Item("deleteMonitorWordReturn", n > 0 ? "success" : "failure") };
                }
                case "RankService/getPreview":
                    // The live getPreview answers from Baidu's own search results; this stub
                    // builds its data only from the keywords and creatives held for the Baidu
                    // accounts on this server (see PreviewData), so a preview can only show ads
                    // that were added here.
                    return Args(call, "keyWords").Select(k => Item("getPreviewReturn", F("data", PreviewData(k.Value)), F("keyword", k.Value))).ToList();
                // The live CodeService returns the engine's full category and region trees; these
                // two cases serve only the short fixed tables in Codes, so any category or region
                // id outside them is unknown to this stub.
                case "CodeService/getAllCategory":
                    return Codes.Categories.Select(c => Item("getAllCategoryReturn", F("categoryId", c.Item1), F("name", c.Item2), F("parentId", c.Item3))).ToList();
                case "CodeService/getAllRegion":
                    return Codes.Regions.Select(c => Item("getAllRegionReturn", F("regionId", c.Item1), F("name", c.Item2), F("parentId", c.Item3), F("type", c.Item3 == 0 ? 1 : 2))).ToList();
            }
            string[] nms;
            if (members == XNamespace.None && NmsKinds.TryGetValue(service, out nms)) return NmsCall(acct, nms, method, call, failures);
            if (service == "GroupConfigService" && (method.StartsWith("set") || method.StartsWith("get")))
            {
                // set<X>(<x>) keeps the group's setting as sent; get<X>(groupIds) gives it back as "<x>s"
                string x = char.ToLower(method[3]) + method.Substring(4);
                if (method.StartsWith("set"))
                {
                    XElement sent = Args(call, x).FirstOrDefault();
                    if (sent == null) { failures.Add(Failure(9014, x + " is missing", x)); return new List<XElement>(); }
                    string groupId = Val(sent, "groupId");
                    acct.Table("groupConfig").RemoveAll(c => (string)c["kind"] == x && (string)c["groupId"] == groupId);
                    acct.Table("groupConfig").Add(new JObject { ["kind"] = x, ["groupId"] = groupId, ["xml"] = sent.ToString(SaveOptions.DisableFormatting) });
                    return new List<XElement> { Item("response", "success") };
                }
                List<string> groups = Args(call, "groupIds").Select(e => e.Value).ToList();
                return acct.Table("groupConfig").Where(c => (string)c["kind"] == x && groups.Contains((string)c["groupId"]))
                    .Select(c => { XElement e = XElement.Parse((string)c["xml"]); e.Name = x + "s"; return e; }).ToList();
            }
            failures.Add(Failure(9013, "unknown method " + service + "/" + method, ""));
            return new List<XElement>();
        }

        // network-ads SOAP service -> table, id field, parent id field, element of the objects, its fields' defaults
        private static readonly Dictionary<string, string[]> NmsKinds = new Dictionary<string, string[]>
        {
            { "CampaignService", new[] { "nmsCampaign", "campaignId", null, "campaignTypes" } },
            { "GroupService", new[] { "nmsGroup", "groupId", "campaignId", "groupTypes" } },
            { "AdService2", new[] { "nmsAd", "adId", "groupId", "adTypes" } },
        };

        // what a new network-ads object holds besides what was sent
        internal static readonly Dictionary<string, JObject> NmsDefaults = new Dictionary<string, JObject>
        {
            { "nmsCampaign", new JObject { ["status"] = 0, ["budget"] = 0 } },
            { "nmsGroup", new JObject { ["status"] = 0, ["price"] = 0 } },
            { "nmsAd", new JObject { ["status"] = 0, ["localId"] = 0, ["title"] = "", ["displayUrl"] = "", ["destinationUrl"] = "", ["appDisplayUrl"] = "", ["appDestinationUrl"] = "", ["description1"] = "", ["description2"] = "", ["imageUrl"] = "" } },
        };

        /// <summary>Network-ads plans and groups over SOAP: add/update keep what was sent (new id on
        /// add, parent checked), get&lt;X&gt;By&lt;Y&gt;Id and get&lt;X&gt;Id answer from what is held.</summary>
        private List<XElement> NmsCall(Account acct, string[] kind, string method, XElement call, List<JObject> failures)
        {
            string table = kind[0], idField = kind[1], parent = kind[2], element = kind[3];
            List<JObject> rows = acct.Table(table);
            List<XElement> r = new List<XElement>();
            if (method.StartsWith("add") || method.StartsWith("update"))
            {
                int i = 0;
                foreach (XElement x in Args(call, element))
                {
                    string pos = element + "[" + i++ + "]";
                    JObject sent = FromXml(x);
                    JObject o;
                    if (method.StartsWith("add"))
                    {
                        if (parent != null && acct.Find(parent == "campaignId" ? "nmsCampaign" : "nmsGroup", parent, (long?)sent[parent] ?? 0) == null) { failures.Add(Failure(NotFound(parent), parent + " does not exist", pos)); continue; }
                        o = sent;
                        o[idField] = server.NewId();
                        foreach (JProperty d in NmsDefaults[table].Properties()) if (o[d.Name] == null) o[d.Name] = d.Value.DeepClone();
                        rows.Add(o);
                    }
                    else
                    {
                        o = acct.Find(table, idField, (long?)sent[idField] ?? 0);
                        if (o == null) { failures.Add(Failure(NotFound(idField), idField + " does not exist", pos)); continue; }
                        Server.Merge(o, sent, idField);
                    }
                    r.Add(ToXml(element, o));
                }
                return r;
            }
            if (method.StartsWith("delete"))
            {
                List<long> ids = Longs(call, idField + "s");
                foreach (long id in ids)
                    if (rows.RemoveAll(o => (long)o[idField] == id) == 0) failures.Add(Failure(NotFound(idField), idField + " " + id + " does not exist", idField + "s"));
                return new List<XElement> { Item("response", failures.Count == 0 ? "success" : "failure") };
            }
            // get<X>, get<X>By<Y>Id(<y>Ids | <y>Id), get<X>Id[By<Y>Id]
            IEnumerable<JObject> found = rows;
            int by = method.IndexOf("By", StringComparison.Ordinal);
            if (by > 0)
            {
                string field = char.ToLower(method[by + 2]) + method.Substring(by + 3);
                List<long> ids = Longs(call, field + "s").Concat(Longs(call, field)).ToList();
                found = found.Where(o => o[field] != null && ids.Contains((long)o[field]));
            }
            string ret = method + "Return";
            if (method == "getCampaign" || method == "getCampaignByCampaignId" || table == "nmsAd") ret = element;
            if (method == "getCampaignId") ret = "campaignIds";
            if (method.Contains("Id") && (by < 0 || method.Substring(0, by).EndsWith("Id")))
                return found.Select(o => Item(ret, (long)o[idField])).ToList();
            return found.Select(o => ToXml(ret, o)).ToList();
        }

        /// <summary>The leaf members of a sent object, numbers and flags as such.</summary>
        private static JObject FromXml(XElement x)
        {
            JObject o = new JObject();
            foreach (XElement c in x.Elements())
            {
                long l; double d; bool b;
                JToken v = long.TryParse(c.Value, out l) ? new JValue(l) : double.TryParse(c.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? new JValue(d)
                    : bool.TryParse(c.Value, out b) ? new JValue(b) : new JValue(c.Value);
                if (o[c.Name.LocalName] is JArray) ((JArray)o[c.Name.LocalName]).Add(v);
                else if (o[c.Name.LocalName] != null) o[c.Name.LocalName] = new JArray(o[c.Name.LocalName], v);
                else o[c.Name.LocalName] = v;
            }
            return o;
        }

        private XElement ToXml(string name, JObject o)
        {
            return Item(name, o.Properties().SelectMany(p => p.Value is JArray ? p.Value.Select(v => F(p.Name, Text(v))) : new[] { F(p.Name, Text(p.Value)) }));
        }

        private static string Text(JToken v)
        {
            return v.Type == JTokenType.Boolean ? ((bool)v ? "true" : "false") : v.Type == JTokenType.Float ? ((double)v).ToString(System.Globalization.CultureInfo.InvariantCulture) : v.ToString();
        }

        private XElement Monitor(XName name, JObject m)
        {
            return new XElement(name, F("monitorId", (long)m["monitorId"]), F("folderId", (long)m["folderId"]), F("id", (long)m["id"]), F("type", (int)m["type"]));
        }

        /// <summary>The ads that a search for the query would show: creatives of every Baidu account
        /// whose ad group holds a keyword that the query contains, the highest price first, as the
        /// JSON text that getPreview carries in "data".</summary>
        private string PreviewData(string query)
        {
            JArray ads = new JArray();
            foreach (Account a in server.AllAccounts("baidu"))
                foreach (JObject kw in a.Table("keyword").Where(k => !string.IsNullOrEmpty((string)k["keyword"]) && query.Contains((string)k["keyword"]))
                    .OrderByDescending(k => (double?)k["price"] ?? 0))
                    foreach (JObject c in a.Table("creative").Where(c => (long?)c["adgroupId"] == (long?)kw["adgroupId"]))
                        ads.Add(new JObject { ["title"] = c["title"], ["desc1"] = c["description1"], ["desc2"] = c["description2"], ["showUrl"] = c["pcDisplayUrl"], ["keyword"] = kw["keyword"] });
            return new JObject { ["query"] = query, ["ads"] = ads }.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
