using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.DataViewer.AccountTree;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.RENTETIX;
using Xunit;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// The account page (账户) created as MainForm creates it, over a local account cache
    /// (agdata.db in a fresh folder) that the test fills with one Baidu account.
    /// </summary>
    public class AccountTreePagesTests
    {
        const int Baidu = 1;
        const string Acc = "bdacc";

        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void WaitFor(Func<bool> done)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(60);
            while (!done())
            {
                Application.DoEvents();
                Thread.Sleep(50);
                Assert.True(DateTime.UtcNow < deadline, "timed out");
            }
        }

        // Closes the next InfoBox (on any thread) and gives back its message.
        static Func<string> AnswerInfoBox()
        {
            string text = null;
            var t = new Thread(() =>
            {
                for (int i = 0; i < 1200 && text == null; i++)
                {
                    Thread.Sleep(50);
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示");
                    if (box == null) continue;
                    box.Invoke(new MethodInvoker(() => { text = box.Controls.OfType<Label>().First().Text; box.DialogResult = DialogResult.OK; }));
                }
            }) { IsBackground = true };
            t.Start();
            return () => text;
        }

        static void FillCache()
        {
            string dir = Path.Combine(Path.GetTempPath(), "acctree_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Const.DB_AGDATA = Path.Combine(dir, "agdata.db");
            Const.DB_AGREPORTDATA = Path.Combine(dir, "agreportdata.db");
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            UserInfoHelper.GetInstance().Account.UserCID = 7;
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                new TalneVan { Cid = 7, Accid = 101, Accname = Acc, MediaId = Baidu, ChannelId = 80 },
            };
            AGAPICache.ClearAPIsCache();
            AccTreeData.ResetAccData();
            AccTreeData.AddAccNameToDic(Baidu, Acc);
            AGAccDBCommand cmd = new AGAccDBCommand();
            try
            {
                cmd.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = Baidu, AccName = Acc, ID = "11", Name = "plan A", Pause = "false", Budget = "100", Status = "有效" } });
                cmd.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = Baidu, AccName = Acc, PID = "11", ID = "21", Name = "unit A", Pause = "false", MaxPrice = "2.0", Status = "有效" } }, 0);
                cmd.AddKeywordToDB(new List<OperateInfo>
                {
                    new KeyWordInfo { MediaID = Baidu, AccName = Acc, PID = "11", UID = "21", ID = "31", Name = "flowers", MatchType = "1", Price = "1.50", Pause = "false", Status = "有效", Temp = "0" },
                    new KeyWordInfo { MediaID = Baidu, AccName = Acc, PID = "11", UID = "21", ID = "32", Name = "roses", MatchType = "2", Price = "0.80", Pause = "false", Status = "有效", Temp = "0" },
                }, 0);
                cmd.AddCreativeToDB(new List<OperateInfo> { new CreativeInfo { MediaID = Baidu, AccName = Acc, PID = "11", UID = "21", ID = "41", Name = "Fresh flowers", Description1 = "today", Pause = "false", Status = "有效", Temp = "0" } }, 0);
            }
            finally { cmd.CloseDB(); }
            IAccountTreeData acc = AccDataFactory.GetInstance().CreateAccountTreeData(Baidu, false);
            acc.AccName = Acc;
            AccTreeData.AddAccTreeToDic(Baidu, Acc, acc);
        }

        static FrmAccountTreeView Open()
        {
            FrmAccountTreeView frm = new FrmAccountTreeView();
            frm.Text = "账户";
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            frm.ShowInTaskbar = false;
            frm.ShowIcon = false;
            frm.Show();
            return frm;
        }

        static IEnumerable<TreeListNode> All(IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                yield return n;
                foreach (TreeListNode c in All(n.Nodes.Cast<TreeListNode>())) yield return c;
            }
        }

        [Fact]
        public void AccountNode_ShowsItsPlansUnitsKeywordsAndCreatives()
        {
            FillCache();
            using (FrmAccountTreeView frm = Open())
            {
                AccountTreeView view = frm.AccountTreeView;
                var tree = (AGAccountTree)Field(view, "agAccountTree");
                TreeListNode account = All(tree.TreeView.Nodes.Cast<TreeListNode>()).First(n => tree.GetCurNode(n) == "account");
                WaitFor(() => view.Cursor != Cursors.WaitCursor);
                tree.TreeView.FocusedNode = account;
                WaitFor(() => Field(view, "dtplan") != null && view.Cursor != Cursors.WaitCursor);
                Assert.Equal("plan A", ((DataTable)Field(view, "dtplan")).Rows[0]["des1"]);

                var tabs = (XtraTabControl)Field(view, "tabControl1");
                tabs.SelectedTabPage = (XtraTabPage)Field(view, "pageUnit");
                WaitFor(() => Field(view, "dtunit") != null && view.Cursor != Cursors.WaitCursor);
                Assert.Equal("unit A", ((DataTable)Field(view, "dtunit")).Rows[0]["des2"]);

                tabs.SelectedTabPage = (XtraTabPage)Field(view, "pageKeyWord");
                WaitFor(() => Field(view, "dtkw") != null && view.Cursor != Cursors.WaitCursor);
                Assert.Equal(new[] { "flowers", "roses" }, ((DataTable)Field(view, "dtkw")).Rows.Cast<DataRow>().Select(r => r["des3"].ToString()).OrderBy(s => s));

                tabs.SelectedTabPage = (XtraTabPage)Field(view, "pageCreative");
                WaitFor(() => Field(view, "dtcreative") != null && view.Cursor != Cursors.WaitCursor);
                Assert.Equal("Fresh flowers", ((DataTable)Field(view, "dtcreative")).Rows[0]["des3"]);
            }

            // The keyword and creative maps that the repeated-keyword dialog and the optimizing
            // pages read, filled from the same cache.
            IAccountTreeData acc = AccTreeData.AccountTreeData[Baidu][Acc];
            AccTreeData.DBToKeywordDataByAccount(Baidu, Acc);
            AccTreeData.DBToCreativeDataByAccount(Baidu, Acc);
            Assert.Equal(new[] { "31", "32" }, acc.UnitKeywordMap["11_21"]);
            Assert.Equal("roses", acc.KeywordMap["11_21_32"].Name);
            Assert.Equal("today", acc.CreativeMap[acc.UnitCreativeMap["11_21"].Single().Insert(0, "11_21_")].Description1);
            AccTreeData.ClearKeywordCache(Baidu, Acc);
            Assert.Empty(acc.KeywordMap);
            AccTreeData.CloseDB();
        }

        [Fact]
        public void RepeatedKeywords_WithNoNodeChosen_AnswersWithThePagesMessage()
        {
            FillCache();
            using (FrmAccountTreeView frm = Open())
            {
                AccountTreeView view = frm.AccountTreeView;
                var tree = (AGAccountTree)Field(view, "agAccountTree");
                WaitFor(() => view.Cursor != Cursors.WaitCursor);
                tree.TreeView.FocusedNode = null;
                Func<string> message = AnswerInfoBox();
                view.GetType().GetMethod("btnReKey_ControlSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null });
                WaitFor(() => message() != null);
                Assert.Equal("请您选择节点", message());
            }
        }
    }
}
