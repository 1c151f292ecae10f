/*
 * Starts the desktop client once per class, signs in as demo and drives the main window through
 * its private fields, which Client.Field reaches by name. Changes to controls run on the UI thread
 * through Client.Do or Invoke, and Client.Settle or Client.WaitFor then waits until the window has
 * finished reacting before anything is asserted. All tests share one started MainForm, so
 * switching the advertiser leaves the other customer selected for whatever test runs next.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using Xunit;

namespace NorraTor.Tests
{
    public class StartedClient
    {
        /// <summary>
        /// Client.Start runs the client's own start-up, sign-in included, when xUnit builds the
        /// class fixture.
        /// </summary>
        public readonly MainForm Main = Client.Start();
    }

    /// <summary>The main window after the client's own start and a sign-in as demo (customers 1001, 1002).</summary>
    [Collection("client")]
    public class MainFormTests : IClassFixture<StartedClient>
    {
        readonly MainForm main;
        /// <summary>
        /// Services comes from the "client" collection's fixture; only the started window is kept.
        /// </summary>
        public MainFormTests(Services s, StartedClient c) { main = c.Main; }

        /// <summary>
        /// Reads a private field of the main window by name.
        /// </summary>
        T F<T>(string name) => Client.Field<T>(main, name);

        void Click(string button)
        {
            // OnClick is protected on Control, so it is called through reflection, on the UI
            // thread because the handler touches controls.
            Client.Do(main, () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(F<ImgButton>(button), new object[] { System.EventArgs.Empty }));
            Client.Settle(main);
        }

        [Fact]
        public void Start_ShowsTheSignIn_ThenTheTabsAndTheUsersAdvertisers()
        {
            Assert.Equal("登录", Client.LoginTitle);
            // Returning null keeps the wait going while a splash screen is still open.
            Client.WaitFor(() => Application.OpenForms.OfType<Login.SplashScreen>().Any() ? null : main);
            Assert.Equal("demo", F<LinkLabel>("lblInfo").Text);
            main.Invoke(new MethodInvoker(() =>
            {
                // Only visible buttons count, ordered left to right as they sit on the bar.
                Assert.Equal(new[] { "概览", "管理", "报表", "分析", "工具" }, F<Panel>("pnlOpr").Controls.OfType<ImgButton>().Where(b => b.Visible).OrderBy(b => b.Left).Select(b => b.MainText));
                Assert.Equal(new[] { "1001", "1002" }, F<DevExpress.XtraEditors.ImageComboBoxEdit>("cmbAvdUserName").Properties.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().Select(i => (string)i.Value).OrderBy(v => v));
            }));
        }

        [Fact]
        public void SwitchingTheAdvertiser_ReloadsItsData()
        {
            UserAccount account = UserInfoHelper.GetInstance().Account;
            var before = account.DTCompeSite;
            // Whichever customer is current, the test switches to the other one, so it passes in
            // any order.
            string other = account.UserCID == 1001 ? "1002" : "1001";

            // Setting EditValue alone triggers the switch; the texts shown while it runs come back
            // in asked, here the single confirmation.
            List<string> asked = Client.Do(main, () => F<DevExpress.XtraEditors.ImageComboBoxEdit>("cmbAvdUserName").EditValue = other);
            // The operation panel is disabled while the data reloads, so its being enabled again
            // marks the end.
            Client.WaitFor(() => F<Panel>("pnlOpr").Enabled ? main : null);

            Assert.Equal(new[] { "提示: 确认切换至广告主\"" + other + "\"吗？" }, asked);
            Assert.Equal(other, account.UserCID.ToString());
            // A different DTCompeSite object shows the account's data was loaded again.
            Assert.NotSame(before, account.DTCompeSite);
            Assert.EndsWith("/" + other, ((DataViewer.FrmOverviewControl)F<Dictionary<string, Form>>("dicAllForms")["overview"]).Url);
        }

        // Each menu button opens its bar's selected page, then each button of the bar its own page; every
        // page settles (the UI thread goes idle).
        [Fact]
        public void EveryButton_OpensItsPage()
        {
            var pages = new[]
            {
                "btnOverview overview", "btnManage acctreeview", "btnAccTreeView acctreeview", "btnBatchOperate batchoperate",
                "btnTask taskmanage", "btnAccSetting accsetting", "btn_newBatch newbatch", "btn_quitckbid quickbid",
                "btn_tabsbid tabsbid", "btn_deeplinkquery deeplinkquery", "btnReport acctreemap", "btnAccTreemap acctreemap",
                "btnNewAGReport newagreport", "btnTrackingEvent trackingevent", "btnSearchWord searchword",
                "btnAnalyse analysetime", "btnAnalyseTime analysetime", "btnTrackPath trackPathAnalyse", "btnOpt optSettings",
                "btnOptSettings optSettings", "btnRuleOpt ruleOpt", "btnTools rank", "btnRank_Price rank",
                "btnSouSuoWuXiao_Price sousuowuxiao", "btnKR_Price semkr", "btnExpandKWList_price expandkwlist",
                "btnMntBrandSteal mntbrandsteal", "btnMoreTools_Price moretools",
            };
            // Each entry is "button key"; splitting on the space gives the field name and the page
            // key.
            foreach (string[] p in pages.Select(p => p.Split(' ')))
            {
                Click(p[0]);
                var open = F<Dictionary<string, Form>>("dicAllForms");
                // The button name is the failure message, so a failing entry names itself.
                Assert.True(open.ContainsKey(p[1]), p[0]);
                // Exactly one page is visible after each click, so opening a page hides the one
                // before.
                Assert.Equal(new[] { p[1] }, open.Where(f => f.Value.Visible).Select(f => f.Key));
            }
        }
    }
}
