// Stand-in for Google's AdWords API v201402 (the server that the AdWords library stand-in
// stubs/GoogleAdWords calls for 022's API/google services): the SOAP services CampaignService,
// BudgetService, AdGroupService, AdGroupAdService, AdGroupCriterionService (cm) and
// ManagedCustomerService (mcm) under /google/api/adwords/<group>/v201402/<Service>, and the report
// download under /google/api/adwords/reportdownload/v201402. The account is the request header's
// clientCustomerId (a user of engine "google"), its developerToken must be the account's token.
// Entities are kept as the operands were sent; get filters them by the selector's predicates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    /// <summary>
    /// Answers AdWords SOAP calls from per-account tables: Handle checks the header's customer id
    /// and developer token, then sends the call to the fixed managed-customer reply, to Get or to
    /// Mutate, and turns an ApiError into a fault with its error type and field path, while report
    /// downloads go to Report. Unlike the real API, no OAuth or authToken credential is checked,
    /// only the customer id and developer token.
    /// </summary>
    public class Google
    {
        private static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private const string TypeAttr = "xsitype";

        private readonly Server server;
        public Google(Server server) { this.server = server; }

        // service -> table, path of the id, path of the parent id, status element
        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "BudgetService", new[] { "budget", "budgetId", null, null } },
            { "CampaignService", new[] { "campaign", "id", null, "status" } },
            { "AdGroupService", new[] { "adgroup", "id", "campaignId", "status" } },
            { "AdGroupAdService", new[] { "ad", "ad/id", "adGroupId", "status" } },
            { "AdGroupCriterionService", new[] { "criterion", "criterion/id", "adGroupId", "userStatus" } },
        };

        // the table a parent id names
        private static readonly Dictionary<string, string> Parents = new Dictionary<string, string>
        {
            { "campaignId", "campaign" }, { "adGroupId", "adgroup" },
        };

        public Reply Handle(string[] seg, string body, HttpListenerRequest request)
        {
            // /google/api/adwords/reportdownload/<version> or /google/api/adwords/<group>/<version>/<Service>
            if (seg[3] == "reportdownload") return Report(body, request);
            string service = seg[5];
            XDocument doc = XDocument.Parse(body);
            XElement header = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "RequestHeader");
            XElement call = doc.Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            XNamespace ns = call.Name.Namespace;
            string error;
            Account acct = Auth(header == null ? null : Val(header, "clientCustomerId"), header == null ? null : Val(header, "developerToken"), out error);
            if (acct == null) return Fault(ns, error, "");
            try
            {
                List<XElement> result;
                // Every ManagedCustomerService call gets the one entry of the account itself,
                // whatever its method or selector; the real service answers from the selector and
                // the account's client hierarchy.
                if (service == "ManagedCustomerService")
                {
                    result = new List<XElement> { new XElement("entries",
                        new XElement("canManageClients", "false"), new XElement("companyName", acct.User),
                        new XElement("customerId", (long)acct.Info["userId"]), new XElement("login", acct.User)) };
                    return SoapReply(ns, call.Name.LocalName, new XElement("rval", result));
                }
                if (call.Name.LocalName == "get")
                {
                    result = Get(acct, service, call);
                    return SoapReply(ns, "get", new XElement("rval", new XElement("totalNumEntries", result.Count), result.Select(e => Rename(e, "entries"))));
                }
                result = Mutate(acct, service, call);
                return SoapReply(ns, "mutate", new XElement("rval", result.Select(e => Rename(e, "value"))));
            }
            catch (ApiError ex)
            {
                return Fault(ns, ex.Message, ex.FieldPath);
            }
        }

        private class ApiError : Exception
        {
            public readonly string FieldPath;
            public ApiError(string type, string fieldPath) : base(type) { FieldPath = fieldPath; }
        }

        private Account Auth(string customerId, string developerToken, out string error)
        {
            error = null;
            Account acct = server.AllAccounts("google").FirstOrDefault(a => a.User == customerId || ((long)a.Info["userId"]).ToString() == customerId);
            if (acct == null) { error = "AuthenticationError.CLIENT_CUSTOMER_ID_INVALID"; return null; }
            if (acct.Token != developerToken) { error = "QuotaCheckError.INVALID_TOKEN_HEADER"; return null; }
            return acct;
        }

        private List<XElement> Get(Account acct, string service, XElement call)
        {
            string[] kind = Kinds[service];
            XElement selector = call.Elements().First();
            List<XElement> items = acct.Table(kind[0]).Select(o => XElement.Parse((string)o["xml"])).ToList();
            bool statusAsked = false;
            foreach (XElement p in selector.Elements().Where(e => e.Name.LocalName == "predicates"))
            {
                string field = Val(p, "field"), op = Val(p, "operator");
                List<string> values = p.Elements().Where(e => e.Name.LocalName == "values").Select(e => e.Value).ToList();
                string path = FieldPath(service, field);
                if (path == kind[3]) statusAsked = true;
                items = items.Where(i =>
                {
                    bool has = values.Contains(Path(i, path) ?? "");
                    return op == "NOT_EQUALS" || op == "NOT_IN" ? !has : has;
                }).ToList();
            }
            // removed entities are left out unless their status is asked for
            if (!statusAsked && kind[3] != null)
                items = items.Where(i => Path(i, kind[3]) != "DELETED" && Path(i, kind[3]) != "REMOVED").ToList();
            return items;
        }

        /// <summary>The element path of a selector field in the service's entity.</summary>
        private static string FieldPath(string service, string field)
        {
            string[] kind = Kinds[service];
            switch (field)
            {
                case "Id": return kind[1];
                case "Status": return kind[3];
                case "CampaignId": return service == "CampaignService" ? "id" : "campaignId";
                case "AdGroupId": return service == "AdGroupService" ? "id" : "adGroupId";
                case "BudgetId": return service == "BudgetService" ? "budgetId" : "budget/budgetId";
                default: return char.ToLower(field[0]) + field.Substring(1);
            }
        }

        private List<XElement> Mutate(Account acct, string service, XElement call)
        {
            string[] kind = Kinds[service];
            List<JObject> table = acct.Table(kind[0]);
            List<XElement> result = new List<XElement>();
            int i = 0;
            // Each operation changes the table as it runs, so when a later operation throws, the
            // earlier ones of the same call stay applied; the real API, without partial failure,
            // applies none of them.
            foreach (XElement op in call.Elements().Where(e => e.Name.LocalName == "operations"))
            {
                string pos = "operations[" + i++ + "]";
                string oper = Val(op, "operator");
                XElement operand = Clean(op.Elements().First(e => e.Name.LocalName == "operand"));
                if (oper == "ADD")
                {
                    if (kind[2] != null && Find(acct, Parents[kind[2]], Path(operand, kind[2])) == null)
                        throw new ApiError("EntityNotFound.INVALID_ID", pos + ".operand." + kind[2]);
                    SetPath(operand, kind[1], server.NewId().ToString());
                    table.Add(new JObject { ["id"] = Path(operand, kind[1]), ["xml"] = operand.ToString(SaveOptions.DisableFormatting) });
                    result.Add(operand);
                    continue;
                }
                JObject stored = table.FirstOrDefault(o => (string)o["id"] == Path(operand, kind[1]));
                if (stored == null) throw new ApiError("EntityNotFound.INVALID_ID", pos + ".operand." + kind[1].Replace('/', '.'));
                XElement item = XElement.Parse((string)stored["xml"]);
                if (oper == "REMOVE")
                {
                    table.Remove(stored);
                    result.Add(item);
                    continue;
                }
                Merge(item, operand);
                stored["xml"] = item.ToString(SaveOptions.DisableFormatting);
                result.Add(item);
            }
            return result;
        }

        private static XElement Find(Account acct, string table, string id)
        {
            JObject o = acct.Table(table).FirstOrDefault(x => (string)x["id"] == id);
            return o == null ? null : XElement.Parse((string)o["xml"]);
        }

        /// <summary>Copies the sent members over the stored ones, member by member.</summary>
        private static void Merge(XElement stored, XElement sent)
        {
            foreach (XElement s in sent.Elements())
            {
                XElement t = stored.Element(s.Name);
                if (t == null) stored.Add(new XElement(s));
                else if (s.HasElements && t.HasElements) Merge(t, s);
                else t.ReplaceWith(new XElement(s));
            }
        }

        /// <summary>The element without namespaces; an xsi:type is kept as attribute "xsitype".</summary>
        private static XElement Clean(XElement e)
        {
            XAttribute type = e.Attribute(Xsi + "type");
            XElement c = new XElement(e.Name.LocalName);
            if (type != null) c.SetAttributeValue(TypeAttr, type.Value.Substring(type.Value.IndexOf(':') + 1));
            if (e.HasElements) foreach (XElement x in e.Elements()) c.Add(Clean(x));
            else c.Value = e.Value;
            return c;
        }

        private static XElement Rename(XElement e, string name)
        {
            XElement c = new XElement(e) { Name = name };
            return c;
        }

        private static string Path(XElement e, string path)
        {
            foreach (string p in path.Split('/'))
            {
                e = e == null ? null : e.Element(p);
            }
            return e == null ? null : e.Value;
        }

        private static void SetPath(XElement e, string path, string value)
        {
            foreach (string p in path.Split('/'))
            {
                XElement c = e.Element(p);
                if (c == null) e.Add(c = new XElement(p));
                e = c;
            }
            e.Value = value;
        }

        internal static string Val(XElement e, string name)
        {
            XElement c = e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return c == null ? null : c.Value;
        }

        /// <summary>The element in the service's namespace, xsitype back as xsi:type.</summary>
        private static XElement Qualify(XElement e, XNamespace ns)
        {
            XElement c = new XElement(ns + e.Name.LocalName);
            XAttribute type = e.Attribute(TypeAttr);
            if (type != null) c.Add(new XAttribute(Xsi + "type", type.Value));
            if (e.HasElements) foreach (XElement x in e.Elements()) c.Add(Qualify(x, ns));
            else c.Value = e.Value;
            return c;
        }

        private static Reply SoapReply(XNamespace ns, string method, XElement rval)
        {
            XElement env = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(SoapNs + "Body", new XElement(ns + (method + "Response"), new XAttribute("xmlns", ns.NamespaceName), Qualify(rval, ns))));
            return Reply.Xml(new XDeclaration("1.0", "utf-8", null) + env.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>A SOAP fault carrying the ApiException with the one error.</summary>
        private static Reply Fault(XNamespace ns, string type, string fieldPath)
        {
            XElement env = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
                new XElement(SoapNs + "Body", new XElement(SoapNs + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", "[" + type + " @ " + fieldPath + "]"),
                    new XElement("detail", new XElement(ns + "ApiExceptionFault", new XAttribute("xmlns", ns.NamespaceName),
                        new XElement(ns + "message", "[" + type + " @ " + fieldPath + "]"),
                        new XElement(ns + "errors",
                            new XElement(ns + "ApiErrorType", type.Substring(0, type.IndexOf('.'))),
                            new XElement(ns + "errorString", type),
                            new XElement(ns + "fieldPath", fieldPath),
                            new XElement(ns + "trigger", "")))))));
            Reply r = Reply.Xml(new XDeclaration("1.0", "utf-8", null) + env.ToString(SaveOptions.DisableFormatting));
            r.Status = 500;
            return r;
        }

        // report type -> table
        private static readonly Dictionary<string, string> ReportTables = new Dictionary<string, string>
        {
            { "CAMPAIGN_PERFORMANCE_REPORT", "campaign" }, { "ADGROUP_PERFORMANCE_REPORT", "adgroup" },
            { "AD_PERFORMANCE_REPORT", "ad" }, { "KEYWORDS_PERFORMANCE_REPORT", "criterion" },
        };

        // report column -> element path of the entity (per table where they differ)
        private static string Column(string table, string field)
        {
            switch (field)
            {
                case "CampaignId": return table == "campaign" ? "id" : "campaignId";
                case "CampaignName": return table == "campaign" ? "name" : null;
                case "AdGroupId": return table == "adgroup" ? "id" : "adGroupId";
                case "AdGroupName": return table == "adgroup" ? "name" : null;
                case "Id": return table == "ad" ? "ad/id" : table == "criterion" ? "criterion/id" : "id";
                case "Status": return table == "criterion" ? "userStatus" : "status";
                case "KeywordText": case "Criteria": return "criterion/text";
                case "KeywordMatchType": return "criterion/matchType";
                case "Headline": return "ad/headline";
                case "Description1": return "ad/description1";
                case "Description2": return "ad/description2";
                case "DisplayUrl": return "ad/displayUrl";
                case "Url": case "DestinationUrl": return table == "ad" ? "ad/url" : "destinationUrl";
                case "MaxCpc": case "CpcBid": return "biddingStrategyConfiguration/bids/bid/microAmount";
                default: return null;
            }
        }

        private static readonly HashSet<string> Metrics = new HashSet<string>
        {
            "Impressions", "Clicks", "Cost", "AverageCpc", "AveragePosition", "Ctr", "Conversions", "AverageCpm",
        };

        /// <summary>A report built from the entities held: header line of the fields asked, one line
        /// per entity; the stand-in serves no ads, so the metrics are 0. Gzipped for GZIPPED_* formats.</summary>
        private Reply Report(string body, HttpListenerRequest request)
        {
            string error;
            Account acct = Auth(request.Headers["clientCustomerId"], request.Headers["developerToken"], out error);
            // Errors come back here as plain text with status 400, where the real download answers
            // with an XML reportDownloadError.
            if (acct == null) return new Reply(400, "text/plain", error);
            var form = HttpUtility.ParseQueryString(body);
            string type, format;
            List<string> fields;
            if (form["__rdxml"] != null)
            {
                XElement def = Clean(XElement.Parse(form["__rdxml"]));
                type = (string)def.Element("reportType");
                format = (string)def.Element("downloadFormat") ?? "CSV";
                fields = def.Element("selector") == null ? new List<string>() : def.Element("selector").Elements("fields").Select(f => f.Value).ToList();
            }
            else
            {
                // AWQL: SELECT a, b FROM X_REPORT ...
                string q = form["__rdquery"] ?? "";
                int from = q.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
                if (from < 0) return new Reply(400, "text/plain", "QueryError.INVALID_FROM_CLAUSE");
                fields = q.Substring(6, from - 6).Split(',').Select(f => f.Trim()).ToList();
                type = q.Substring(from + 6).Trim().Split(' ')[0];
                format = form["__fmt"] ?? "CSV";
            }
            string table;
            if (type == null || !ReportTables.TryGetValue(type, out table)) return new Reply(400, "text/plain", "ReportDefinitionError.INVALID_REPORT_DEFINITION");
            // Only the requested field names form the header, and every entity of the table gives
            // a line: the definition's predicates and date range are not applied. The real CSV
            // report also has a title line, display-name column headers and a total line.
            StringBuilder sb = new StringBuilder(string.Join(",", fields)).Append('\n');
            foreach (JObject o in acct.Table(table))
            {
                XElement e = XElement.Parse((string)o["xml"]);
                // ad groups of an ad or keyword name their campaign
                XElement group = table == "ad" || table == "criterion" ? Find(acct, "adgroup", Path(e, "adGroupId")) : null;
                sb.Append(string.Join(",", fields.Select(f =>
                {
                    if (Metrics.Contains(f)) return "0";
                    if (f == "AccountId") return ((long)acct.Info["userId"]).ToString();
                    if (f == "Amount" && table == "campaign")
                    {
                        XElement budget = Find(acct, "budget", Path(e, "budget/budgetId"));
                        return budget == null ? "" : Path(budget, "amount/microAmount");
                    }
                    string path = Column(table, f);
                    if (path == null) return "";
                    string v = Path(e, path);
                    if (v == null && group != null && f == "CampaignId") v = Path(group, "campaignId");
                    if (v == null && group != null && f == "AdGroupName") v = Path(group, "name");
                    return Csv(v ?? "");
                }))).Append('\n');
            }
            // Any format not starting with GZIPPED, XML and TSV included, gets this same
            // comma-separated text.
            byte[] data = format.StartsWith("GZIPPED") ? Server.Gzip(sb.ToString()) : Encoding.UTF8.GetBytes(sb.ToString());
            return new Reply(data, "application/octet-stream");
        }

        private static string Csv(string v)
        {
            return v.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
        }
    }
}
