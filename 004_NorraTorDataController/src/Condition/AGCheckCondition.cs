/*
 * Checks every rule of a scheme against the local caches and returns one row per keyword the rule
 * takes. CheckSchma resolves each scope line to a keyword row through FindKeyword and asks
 * GetValue for each condition's metric. GetValue reads report-based metrics through Report.
 * FindKeyword and Report fill the instance caches accKeywords and reports on first use. These
 * caches are never cleared, so a second CheckSchma on the same instance reuses the keyword and
 * report data loaded by the first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using NorraTor.RENTETIX;

namespace NorraTor.DataController.Condition
{
    /// <summary>
    /// Runs a rule scheme (AGSchema) over the client's local cache: the keywords of each rule's scope
    /// (the scheme's scope when the rule has none) from the account cache, their report sums over
    /// each condition's time range from the revenue report cache (BaseREVReport), the conditions
    /// joined by AND (ConditionType "0") or OR ("1"), and the operation as FrmRuleSettings defines
    /// it: OprType "0" enable, "1" pause, "2" bid changed by BidValue (an amount, or a percent of
    /// the bid when it ends with '%'), raised for BidType "0" and lowered for "1". Rules run in
    /// order; a keyword taken by a rule is not offered to the later ones. The result table has
    /// the columns FrmRuleResults reads, and one column per condition (named in AllConditionCol).
    /// </summary>
    public class AGCheckCondition
    {
        /// <summary>
        /// Optional; when null no progress is shown.
        /// </summary>
        public NorraTor.Controls.ProgressBar AGProgressBar { get; set; }

        /// <summary>The condition columns of the last result, e.g. "昨天点击".</summary>
        public List<string> AllConditionCol { get; private set; }

        // FrmRuleSettings' time ranges: code -> (name, days ending yesterday)
        private static readonly Dictionary<string, KeyValuePair<string, int>> timeLevels = new Dictionary<string, KeyValuePair<string, int>>
        {
            { "1", new KeyValuePair<string, int>("昨天", 1) },
            { "4", new KeyValuePair<string, int>("最近3天", 3) },
            { "2", new KeyValuePair<string, int>("最近7天", 7) },
            { "3", new KeyValuePair<string, int>("最近两周", 14) },
        };

        /// <summary>
        /// Per "mediaId_accName", maps both "id:"+src3 and the tab-joined plan, unit, keyword and
        /// match-type names to the keyword's row.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, DataRow>> accKeywords = new Dictionary<string, Dictionary<string, DataRow>>();
        /// <summary>
        /// Per "accid_timeLevel", maps a keyword's src3 to its summed report row over that range.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, DataRow>> reports = new Dictionary<string, Dictionary<string, DataRow>>();

        public DataTable CheckSchma(AGSchema schema)
        {
            // Reset on each call; condition columns are added in the order they are first met
            // across all rules.
            AllConditionCol = new List<string>();
            DataTable dt = new DataTable();
            foreach (string col in new[] { "rkey", "medianame", "accName", "plan", "unit", "keyword", "matchType", "obid", "curbid", "opause", "curpause" })
                dt.Columns.Add(col);
            // A null scheme or rule list yields the fixed columns with no rows.
            if (schema == null || schema.AllRules == null) return dt;
            // Holds "accid_src3" of keywords already matched, so a later rule skips them even when
            // its own conditions hold.
            HashSet<string> taken = new HashSet<string>();
            for (int r = 0; r < schema.AllRules.Count; r++)
            {
                AGRule rule = schema.AllRules[r];
                // With 4 rules, the rule at index 2 reports 50 percent.
                Progress(r * 100 / schema.AllRules.Count, "正在检查规则：" + rule.Name);
                List<string[]> scope = rule.Scope != null && rule.Scope.Count > 0 ? rule.Scope : schema.Scope;
                // Skipping rules with no conditions matters because an empty AND would otherwise
                // match every keyword in scope.
                if (scope == null || rule.AllConditions == null || rule.AllConditions.Count == 0) continue;
                foreach (AGConditon c in rule.AllConditions)
                {
                    string col = ColumnName(c);
                    if (!AllConditionCol.Contains(col)) { AllConditionCol.Add(col); dt.Columns.Add(col); }
                }
                foreach (string[] item in scope)
                {
                    // item[0] is the media name and item[1] the account name.
                    int mediaId = NorraTor.Common.Function.GetMediaId(item[0]);
                    int accid = AGAPICache.GetAccID(mediaId, item[1]);
                    DataRow kw = FindKeyword(mediaId, item);
                    // A keyword absent from the account cache, or already taken, produces no row.
                    if (kw == null || taken.Contains(accid + "_" + kw["src3"])) continue;
                    bool all = true, any = false;
                    double[] values = new double[rule.AllConditions.Count];
                    // Every condition is evaluated, without stopping early, because each value is
                    // also written to its own column.
                    for (int i = 0; i < values.Length; i++)
                    {
                        AGConditon c = rule.AllConditions[i];
                        values[i] = GetValue(c, accid, kw);
                        bool hit = Compare(values[i], c.LogicSymbol, Convert.ToDouble(c.TargetValue));
                        all &= hit;
                        any |= hit;
                    }
                    // ConditionType "1" passes on any hit; any other value needs all hits. For
                    // hits true and false, OR passes and AND fails.
                    if (!(rule.ConditionType == "1" ? any : all)) continue;
                    taken.Add(accid + "_" + kw["src3"]);
                    DataRow row = dt.NewRow();
                    row["rkey"] = rule.RuleKey;
                    row["medianame"] = item[0];
                    row["accName"] = item[1];
                    row["plan"] = item[2];
                    row["unit"] = item[3];
                    row["keyword"] = item[4];
                    row["matchType"] = item[5];
                    // Values are rounded to four decimals, so a CTR of 0.123456 shows as "0.1235".
                    for (int i = 0; i < values.Length; i++) row[ColumnName(rule.AllConditions[i])] = Math.Round(values[i], 4).ToString();
                    double bid = ToDouble(kw["price"]);
                    // Only a pause value of 1 counts as paused; an empty or unparsable value
                    // counts as enabled.
                    string pause = ToDouble(kw["pause"]) == 1 ? "暂停" : "启用";
                    row["obid"] = bid.ToString();
                    row["opause"] = pause;
                    // The bid changes only for OprType "2"; otherwise it is the current bid.
                    row["curbid"] = (rule.OprType == "2" ? NewBid(bid, rule.BidType, rule.BidValue) : bid).ToString();
                    // OprType "2" and unknown types keep the current state.
                    row["curpause"] = rule.OprType == "0" ? "启用" : rule.OprType == "1" ? "暂停" : pause;
                    dt.Rows.Add(row);
                }
            }
            AccTreeData.CloseDB();
            Progress(100, "规则检查完毕");
            return dt;
        }

        /// <summary>BidValue "10%" changes the bid by 10 percent of it, "0.5" by 0.5; BidType "1" lowers it.</summary>
        public static double NewBid(double bid, string bidType, string bidValue)
        {
            // With bid 2.00 and "10%", step is 0.2, giving 2.2 (BidType "0") or 1.8 (BidType "1").
            // A null value is a zero step.
            string v = (bidValue ?? "0").Trim();
            double step = v.EndsWith("%") ? bid * Convert.ToDouble(v.TrimEnd('%')) / 100 : Convert.ToDouble(v);
            // Any BidType other than "1" raises the bid.
            return Math.Round(bidType == "1" ? bid - step : bid + step, 2);
        }

        public static bool Compare(double value, string symbol, double target)
        {
            // An unknown symbol returns false, so that condition never hits; "=" compares doubles
            // exactly.
            switch (symbol)
            {
                case ">": return value > target;
                case ">=": return value >= target;
                case "=": return value == target;
                case "!=": return value != target;
                case "<=": return value <= target;
                case "<": return value < target;
            }
            return false;
        }

        private static string ColumnName(AGConditon c)
        {
            // TimeLevel "2" with Target "点击" gives "最近7天点击". An unknown or null TimeLevel leaves
            // only the target name, so such conditions share one column.
            return (timeLevels.ContainsKey(c.TimeLevel ?? "") ? timeLevels[c.TimeLevel].Key : "") + c.Target;
        }

        /// <summary>The keyword of a scope line (media, account, plan, unit, keyword, match type[, id]) in the account cache.</summary>
        private DataRow FindKeyword(int mediaId, string[] item)
        {
            string acc = mediaId + "_" + item[1];
            if (!accKeywords.ContainsKey(acc))
            {
                Dictionary<string, DataRow> map = new Dictionary<string, DataRow>();
                Dictionary<string, string> plans = new Dictionary<string, string>();
                Dictionary<string, string> units = new Dictionary<string, string>();
                DataTable dtPlan = AccTreeData.DBToPlanByAccount(mediaId, item[1]);
                DataTable dtUnit = AccTreeData.DBToUnitByAccount(mediaId, item[1]);
                DataTable dtKw = AccTreeData.DBToKeywordByAccount(mediaId, item[1]);
                if (dtPlan != null) foreach (DataRow p in dtPlan.Rows) plans[p["src1"].ToString()] = p["des1"].ToString();
                // Units are keyed by plan ID plus unit ID, so equal unit names in different plans
                // stay apart.
                if (dtUnit != null) foreach (DataRow u in dtUnit.Rows) units[u["src1"] + "_" + u["src2"]] = u["des2"].ToString();
                if (dtKw != null)
                    foreach (DataRow k in dtKw.Rows)
                    {
                        string plan, unit;
                        plans.TryGetValue(k["src1"].ToString(), out plan);
                        units.TryGetValue(k["src1"] + "_" + k["src2"], out unit);
                        // A keyword is stored under its ID and its text key; a later row with the
                        // same text key replaces the earlier one.
                        map["id:" + k["src3"]] = k;
                        // The key follows the scope line's order, item[2] to item[5]; a plan or
                        // unit missing from the cache joins as an empty part.
                        map[string.Join("\t", plan, unit, k["des3"], MatchTypeService.TransMatchType_CN(mediaId, k["matchType"].ToString()))] = k;
                    }
                accKeywords[acc] = map;
            }
            DataRow row;
            // An ID in item[6] is preferred; if it is not found, the text key is tried.
            if (item.Length > 6 && !string.IsNullOrEmpty(item[6]) && accKeywords[acc].TryGetValue("id:" + item[6], out row)) return row;
            accKeywords[acc].TryGetValue(string.Join("\t", item[2], item[3], item[4], item[5]), out row);
            return row;
        }

        /// <summary>The condition's metric: bid and quality from the account cache, the others from the report sums.</summary>
        private double GetValue(AGConditon c, int accid, DataRow kw)
        {
            // Bid and quality come straight from the keyword row and need no report.
            if (c.Target == "出价") return ToDouble(kw["price"]);
            if (c.Target == "质量度") return ToDouble(kw["quality"]);
            DataRow rpt = Report(accid, c.TimeLevel, kw["src3"].ToString());
            // A keyword with no report row in the range yields 0 for every report metric.
            if (rpt == null) return 0;
            switch (c.Target)
            {
                case "展示": return ToDouble(rpt["sumimp"]);
                case "点击": return ToDouble(rpt["sumclick"]);
                case "消费": return ToDouble(rpt["sumcost"]);
                case "CPC": return ToDouble(rpt["totalCPC"]);
                // Clicks over impressions: 5 clicks on 200 impressions give 0.025. Zero
                // impressions give 0 instead of dividing.
                case "CTR": return ToDouble(rpt["sumimp"]) == 0 ? 0 : ToDouble(rpt["sumclick"]) / ToDouble(rpt["sumimp"]);
                case "收益": return ToDouble(rpt["orev"]);
                case "ROI": return ToDouble(rpt["ROI"]);
                case "平均排名": return ToDouble(rpt["position"]);
            }
            // Other targets are matched by name to the user's custom revenue columns, read from
            // "rev" plus RevIndex. A target that matches nothing yields 0.
            List<AGRevDef> custom = UserInfoHelper.GetInstance().Custom.CustomCols;
            if (custom != null)
                foreach (AGRevDef def in custom)
                    if (def.Name == c.Target && rpt.Table.Columns.Contains("rev" + def.RevIndex)) return ToDouble(rpt["rev" + def.RevIndex]);
            return 0;
        }

        /// <summary>The keyword's report sums over the time range, from the revenue report cache (downloaded first where missing).</summary>
        private DataRow Report(int accid, string timeLevel, string src3)
        {
            string key = accid + "_" + timeLevel;
            if (!reports.ContainsKey(key))
            {
                Dictionary<string, DataRow> map = new Dictionary<string, DataRow>();
                // An unknown time level counts as one day, yesterday only.
                int days = timeLevels.ContainsKey(timeLevel ?? "") ? timeLevels[timeLevel].Value : 1;
                DateTime end = DateTime.Today.AddDays(-1);
                // The range ends yesterday and includes both ends. For 7 days starting from
                // today's day 10, end is day 9 and start is day 3.
                DataTable dt = new BaseREVReport().GetKeywordReportData(new[] { accid }, end.AddDays(1 - days), end, "sum", false, (int)DeviceType.All);
                // Rows are keyed by src3; a repeated src3 keeps the last row.
                if (dt != null) foreach (DataRow row in dt.Rows) map[row["src3"].ToString()] = row;
                reports[key] = map;
            }
            DataRow r;
            reports[key].TryGetValue(src3, out r);
            return r;
        }

        private static double ToDouble(object value)
        {
            double d;
            // Null, DBNull and non-numeric text all become 0; parsing uses the current culture.
            return double.TryParse(Convert.ToString(value), out d) ? d : 0;
        }

        private void Progress(int value, string msg)
        {
            NorraTor.Controls.ProgressBar bar = AGProgressBar;
            if (bar == null) return;
            // Value and message are set together. BeginInvoke returns at once, so the checking
            // thread does not wait for the UI thread.
            MethodInvoker set = () => { bar.SetProgressBarValue(value); bar.SetProgressBarMsg(msg); };
            if (bar.InvokeRequired) bar.BeginInvoke(set); else set();
        }
    }
}
