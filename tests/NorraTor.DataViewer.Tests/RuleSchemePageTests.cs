/*
 * Drives the rule-optimisation page end to end. It seeds a plan, a unit and a keyword bid at 1.2,
 * both in the ad API process and in a fresh local account cache. It then builds a scheme scoped to
 * that keyword, with a rule that lowers the bid by 10% when it exceeds 1, runs it, and reads the
 * new bid back from the API. A second test saves and deletes an empty scheme and checks its file.
 * Dialogs are answered from a background thread that posts to the UI thread, and any failure is
 * kept and raised by WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.DataViewer.Condition;
using NorraTor.Entity;
using SEAPICommons.common;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>优化 → 规则优化: a new scheme with one rule, run over the local cache, its new bid sent to the ad API stand-in.</summary>
    public class RuleSchemePageTests : IClassFixture<AdApiProcess>
    {
        /// <summary>
        /// Set when an answer action throws. WaitFor asserts it is null on every poll, so a failed
        /// answer fails the test instead of waiting for the timeout.
        /// </summary>
        static Exception failed;

        /// <summary>Runs act on the UI thread once a matching form (a modal dialog too) is open.</summary>
        static void Answer(Func<Form, bool> match, Action<Form> act) => new Thread(() =>
        {
            // Runs up to 1200 polls at 50 ms, about a minute, off the UI thread. OpenForms can
            // change while it is enumerated, so that error is swallowed and the poll retried.
            for (int i = 0; i < 1200; i++, Thread.Sleep(50))
            {
                Form f = null;
                try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.IsHandleCreated && match(x)); } catch (InvalidOperationException) { }
                // BeginInvoke runs the action on the form's own thread. On failure the form is
                // closed so that a modal loop blocking the UI thread returns.
                if (f != null) { f.BeginInvoke((MethodInvoker)(() => { try { act(f); } catch (Exception e) { failed = e; f.Close(); } })); return; }
            }
        }) { IsBackground = true }.Start();

        /// <summary>
        /// Pumps messages so that dialogs and timers run while waiting, and surfaces any answer
        /// failure at once.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (DateTime stop = DateTime.UtcNow.AddSeconds(60); !done(); Thread.Sleep(20))
            {
                Application.DoEvents();
                Assert.Null(failed);
                Assert.True(DateTime.UtcNow < stop, "timed out");
            }
        }

        [Fact]
        public void Run_ListsTheKeywordsThatMeetTheRule_AndTheNewBidReachesTheAdApi()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dv_rule_" + Guid.NewGuid().ToString("N")), acc = AdApiProcess.Acc;
            Directory.CreateDirectory(Path.Combine(dir, "AGSchema"));
            // The cache file and data folder live in a fresh temp directory, so no keywords or
            // schemes from an earlier run are read.
            Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan> { new TalneVan { Cid = 7, Accid = 301, Accname = acc, Accpass = "baidu-pass", Token = AdApiProcess.Encode("baidu-token"), MediaId = 1, ChannelId = 80, ChannelTypeId = 1 } };
            NorraTor.RENTETIX.AGAPICache.InitMediaList();
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            AccTreeData.AddAccNameToDic(1, acc);

            // the keyword, bid 1.2, in the ad API and in the local account cache
            CLService cls = AdApiProcess.Cls();
            // Created in order, since each call needs the id returned by the one before. The
            // keyword starts at bid 1.2.
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "rs-plan", PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } }).Obj)[0].PlanId;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "rs-unit", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            long kw = ((SEKeyword[])cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "rs-word", KeywordNameSpecified = true, Price = 1.2, PriceSpecified = true, MatchType = "1", MatchTypeSpecified = true } }).Obj)[0].KeywordId;
            // Writes the same three objects to the local cache under the API's ids; that cache is
            // what the rule scans. CloseDB runs before the page opens it.
            AGAccDBCommand cmd = new AGAccDBCommand();
            cmd.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = acc, ID = plan.ToString(), Name = "rs-plan", Pause = "false" } });
            cmd.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = 1, AccName = acc, PID = plan.ToString(), ID = unit.ToString(), Name = "rs-unit", Pause = "false" } }, 0);
            cmd.AddKeywordToDB(new List<OperateInfo> { new KeyWordInfo { MediaID = 1, AccName = acc, PID = plan.ToString(), UID = unit.ToString(), ID = kw.ToString(), Name = "rs-word", MatchType = "EXACT", Price = "1.2", Pause = "false", Temp = "0" } }, 0);
            cmd.CloseDB();

            using (FrmSchemeSettings form = new FrmSchemeSettings { FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill })
            {
                form.Show();
                SchemeSettings page = Field<SchemeSettings>(form, "schemeSettings");
                // Waits for the page's load to finish: the scheme dictionary is set and the add
                // button is enabled again.
                WaitFor(() => Field<object>(page, "agSchemaSerPartDic") != null && Field<Control>(page, "btnAddScheme").Enabled);
                Call(page, "btnAddScheme_ControlSelected", (object)null);
                Field<Control>(page, "txtName").Text = "方案一";

                Answer(f => f is FrmScopeSettings, f =>
                {
                    DataTable scope = new DataTable();
                    foreach (string c in "m a p u k t".Split(' ')) scope.Columns.Add(c);
                    scope.Rows.Add("百度", acc, "rs-plan", "rs-unit", "rs-word", "精确");
                    Field<NorraTor.Controls.AGCell>(f, "agCell").CopyFromDataTable(1, 0, scope);
                    Call(f, "btnsave_ControlSelected", (object)null);
                });
                Call(page, "btnImport_ControlSelected", (object)null);

                Answer(f => f is FrmRuleSettings, f =>
                {
                    Field<Control>(f, "txtName").Text = "降价";
                    Call(f, "linkAdd_Click", null, EventArgs.Empty);
                    RuleConditionControl cond = Field<Panel>(f, "panelCondition").Controls.OfType<RuleConditionControl>().Single();
                    // The condition is a bid greater than 1. With option index 1 and 10%, the
                    // action turns 1.2 into 1.2 × 0.9 = 1.08.
                    cond.TimeRange = "1"; cond.Target = "出价"; cond.LogicSymbol = ">"; cond.TargetValue = "1";
                    Field<RadioButton>(f, "radioBid").Checked = true;
                    Field<DevExpress.XtraEditors.ImageComboBoxEdit>(f, "cmbplusminus").SelectedIndex = 1;
                    Field<Control>(f, "txtPercent").Text = "10%";
                    Call(f, "btnOK_ControlSelected", (object)null);
                });
                Call(page, "btnNew_ControlSelected", (object)null);

                string message = null;
                DataTable results = null;
                // Two watchers are queued before the run: one for the prompt giving the match
                // count, one for the results dialog.
                Answer(f => f.Text == "提示", f => { message = f.Controls.OfType<Label>().First().Text; f.DialogResult = DialogResult.OK; });
                Answer(f => f is FrmRuleResults, f =>
                {
                    // After confirming, a form timer waits for btnCancel's text to become 确定,
                    // which marks the run as done. It copies AllData before closing, so the
                    // results outlive the form.
                    Call(f, "btnOK_ControlSelected", (object)null);   // 确认执行
                    System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
                    t.Tick += delegate
                    {
                        if (Field<NorraTor.Controls.ImgButton>(f, "btnCancel").MainText != "确定") return;
                        t.Stop();
                        results = ((FrmRuleResults)f).AllData.Copy();
                        f.Close();
                    };
                    t.Start();
                });
                Call(page, "btnRun_ControlSelected", (object)null);
                WaitFor(() => results != null);

                Assert.Contains("共筛选到1个可执行记录", message);
                DataRow row = Assert.Single(results.Rows.Cast<DataRow>());
                // 1.2 is yesterday's bid and 1.08 is 1.2 less 10%, marked 成功.
                Assert.Equal(new object[] { "rs-word", "1.2", "1.08", "成功" }, new[] { row["keyword"], row["昨天出价"], row["curbid"], row["oprResult"] });
            }
            // Reads the keyword back from the ad API after the form is disposed and compares to
            // two decimals. This shows the bid was sent, not only shown.
            Assert.Equal(1.08, ((SEKeyword[])cls.GetKeywordsV4(new[] { unit }, 5).Obj).Single(k => k.Keyword == "rs-word").Price, 2);
        }

        [Fact]
        public void DeletingASavedScheme_RemovesItsFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dv_rule_" + Guid.NewGuid().ToString("N"));
            string schemes = Directory.CreateDirectory(Path.Combine(dir, "AGSchema")).FullName;
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;

            using (FrmSchemeSettings form = new FrmSchemeSettings { FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill })
            {
                form.Show();
                SchemeSettings page = Field<SchemeSettings>(form, "schemeSettings");
                WaitFor(() => Field<object>(page, "agSchemaSerPartDic") != null && Field<Control>(page, "btnAddScheme").Enabled);
                Call(page, "btnAddScheme_ControlSelected", (object)null);
                Field<Control>(page, "txtName").Text = "方案二";
                // Saving writes exactly one .schema file, which the delete must then remove.
                Call(page, "btnSaveScheme_ControlSelected");
                Assert.Single(Directory.GetFiles(schemes, "*.schema"));

                // Both prompts are answered by matching their label text: the delete confirmation
                // and the success notice.
                Answer(f => f.Text == "提示" && f.Controls.OfType<Label>().First().Text.StartsWith("确定要删除"), f => f.DialogResult = DialogResult.OK);
                Answer(f => f.Text == "提示" && f.Controls.OfType<Label>().First().Text == "删除成功！", f => f.DialogResult = DialogResult.OK);
                Call(page, "btnDelScheme_ControlSelected", (object)null);
            }
            Assert.Empty(Directory.GetFiles(schemes, "*.schema"));
        }
    }
}
