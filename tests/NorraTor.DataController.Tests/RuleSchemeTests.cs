/*
 * Runs a bid-rule scheme over two stored keywords. It builds a plan, a unit and two keywords in
 * the local account database, stores yesterday's revenue rows for them, then checks which rule
 * each keyword falls under. The expected rows show three things: a rule of condition type 0 needs
 * all of its conditions, type 1 needs any, and a keyword is taken by the first rule in list order
 * that it meets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NorraTor.DataController.AccData;
using NorraTor.DataController.Condition;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace NorraTor.DataController.Tests
{
    [Collection("local db")]
    public class RuleSchemeTests
    {
        public RuleSchemeTests() { LocalEnv.Init(); }

        /// <summary>Stores yesterday's downloaded revenue rows of account 101 as the report download does.</summary>
        private class Yesterday : BaseREVReport
        {
            public void Store(params string[] rows)
            {
                DateTime day = DateTime.Today.AddDays(-1);
                string file = Path.Combine(LocalEnv.Dir, "rule.csv");
                // Each row string supplies keyword id, impressions and clicks; account 101 and
                // yesterday's date are put in front to match the header.
                File.WriteAllLines(file, new[] { "accid\tstartdiff\tsrc3\tsumimp\tsumclick" }.Concat(rows.Select(r => "101\t" + day.ToString("yyyy-MM-dd") + "\t" + r)));
                AGDownLoadInfo info = new AGDownLoadInfo { CKey = "101_" + day.ToString("yyyyMMdd") + "_2", Accid = 101, RptDate = day, Device = 2, UpdateTime = DateTime.Now, FileName = file };
                var days = new Dictionary<string, AGDownLoadInfo> { { info.CKey, info } };
                // The tables are created first, then the download record is added, then the file's
                // rows are stored.
                CreateDataTable(days);
                AddDownLoadInfoToDB(new Dictionary<int, AGReportDownloadTask> { { 1, new AGReportDownloadTask { Device = 2, StartDate = day, EndDate = day, AccountList = new List<TalneVan> { new TalneVan { Accid = 101 } } } } }, days);
                AddREVDataToDB(info);
            }
        }

        private static KeyWordInfo Kw(string id, string name, string price) =>
            new KeyWordInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "11", UID = "21", ID = id, Name = name, MatchType = "EXACT", Price = price, Pause = "false", Temp = "0" };

        private static AGRule Rule(string key, string type, string opr, string bid, params string[] conds) => new AGRule
        {
            RuleKey = key, ConditionType = type, OprType = opr, BidType = "0", BidValue = bid,
            AllConditions = conds.Select(c => c.Split(' ')).Select(c => new AGConditon { TimeLevel = "1", Target = c[0], LogicSymbol = c[1], TargetValue = c[2] }).ToList()
        };

        [Fact]
        public void RulesRunInOrder_AllOrAnyCondition_AndAKeywordGoesToTheFirstRuleItMeets()
        {
            AGAccDBCommand cmd = new AGAccDBCommand();
            // Clearing the account's rows first keeps keywords from earlier tests out of the
            // scheme.
            cmd.DeleteAccnameAllRowsData(1, LocalEnv.BaiduAcc);
            cmd.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, ID = "11", Name = "plan A", Pause = "false" } });
            cmd.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = 1, AccName = LocalEnv.BaiduAcc, PID = "11", ID = "21", Name = "unit A", Pause = "false" } }, 0);
            cmd.AddKeywordToDB(new List<OperateInfo> { Kw("31", "flowers", "1.50"), Kw("32", "roses", "0.80") }, 0);
            cmd.CloseDB();
            // Keyword 31 gets 120 impressions and 2 clicks; keyword 32 gets 20 and 8.
            new Yesterday().Store("31\t120\t2", "32\t20\t8");

            AGSchema schema = new AGSchema
            {
                Scope = new[] { "flowers", "roses" }.Select(k => new[] { "百度", LocalEnv.BaiduAcc, "plan A", "unit A", k, "精确" }).ToList(),
                AllRules = new List<AGRule> { Rule("pause", "0", "1", "", "展示 > 100", "点击 < 5"), Rule("raise", "1", "2", "0.2", "展示 > 100", "点击 > 5") },
            };
            AGCheckCondition check = new AGCheckCondition();
            DataTable dt = check.CheckSchma(schema);

            Assert.Equal(new[] { "昨天展示", "昨天点击" }, check.AllConditionCol);
            // Keyword 31 meets both conditions of the first rule and is paused at its bid of 1.5,
            // even though the second rule would also match it. Keyword 32 fails the impression
            // condition but meets the click one, so it falls to the second rule, whose expected
            // bid is 0.80 plus 0.2.
            Assert.Equal(new[] { "pause flowers 1.5 暂停 120", "raise roses 1 启用 20" },
                dt.Rows.Cast<DataRow>().Select(r => r["rkey"] + " " + r["keyword"] + " " + r["curbid"] + " " + r["curpause"] + " " + r["昨天展示"]));
        }
    }
}
