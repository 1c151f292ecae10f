/*
 * Opens the treemap and period-comparison pages as borderless stand-alone forms and checks what
 * they lay out. Each test first replaces the shared account list that the pages read. The treemap
 * test lays out cells for a fixed size and checks how the area is split. The period-comparison
 * tests wait for the page's initial load and press compare through the button's protected OnClick.
 * They then check either the drawn chart and banded grid, or the prompt for a reversed period.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;
using NorraTor.Common;
using NorraTor.Controls.Graph;
using NorraTor.DataViewer.Graph;
using NorraTor.DataViewer.Treemap;
using NorraTor.Entity;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>
    /// The report and analysis pages (报表, 分析), opened as MainForm opens them. The period
    /// comparison reads 018 through the client's proxies; without a licence 018 refuses, so the
    /// page compares empty periods.
    /// </summary>
    public class ReportPagesTests
    {
        // Closes the next InfoBox that opens and gives back its message.
        static Func<string> AnswerInfoBox()
        {
            // Polls every 100 ms for a modal form titled 提示, reads its first label, closes it with
            // OK and stops. The returned function gives null until then, so callers can WaitFor
            // it.
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "提示" && f.Modal);
                if (box == null) return;
                text = box.Controls.OfType<Label>().First().Text;
                box.DialogResult = DialogResult.OK;
                timer.Stop();
            };
            timer.Start();
            return () => text;
        }

        static void Host(Form form, string text)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.Text = text;
            form.ShowInTaskbar = false;
            form.Show();
        }

        static TalneVan Account(int accid, string name, int media, string mediaName, int status = 0) =>
            new TalneVan { Accid = accid, Accname = name, MediaId = media, MediaName = mediaName, ChannelId = 1, ChannelTypeId = 1, Status = status };

        [Fact]
        public void Treemap_DrawsTheAccountsHeldPerMedia()
        {
            // Two 百度 accounts, one with status 1, and one 搜狗 account form groups of two and one.
            // The status-1 account still counts toward its group.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan>
            {
                Account(11, "百度A", 1, "百度"), Account(12, "百度B", 1, "百度", status: 1), Account(31, "搜狗A", 3, "搜狗")
            };
            using (FrmTreemap frm = new FrmTreemap())
            {
                Host(frm, "账户全景图");
                frm.ClientSize = new System.Drawing.Size(300, 220);
                // Lays the cells out for an explicit size instead of waiting for a resize, so the
                // bounds below are exact.
                frm.LayoutCells(new System.Drawing.Size(300, 220));

                Assert.Equal(new[] { "百度 (2)", "百度A", "百度B", "搜狗 (1)", "搜狗A" }, frm.Cells.Select(c => c.Text).ToArray());
                var baidu = frm.Cells.Single(c => c.Text == "百度A").Bounds;
                var sogou = frm.Cells.Single(c => c.Text == "搜狗A").Bounds;
                // Worked split of 300×220: 百度 holds two of the three accounts, so it takes 200 of
                // the width and 搜狗 takes 100. Its two cells then stack 100 high each, while 搜狗A
                // alone is 200 high.
                Assert.Equal(200f, baidu.Width, 3);
                Assert.Equal(100f, sogou.Width, 3);
                Assert.Equal(100f, baidu.Height, 3);
                Assert.Equal(200f, sogou.Height, 3);
            }
        }

        static AnalyseDataGraph OpenPeriodComparison(FrmAnalyseDataGraph frm)
        {
            // A single account, so the comparison reads one account's data.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan> { Account(11, "百度A", 1, "百度") };
            // The client's folder for the all-accounts cache (GraphData.xml).
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "LogFile", "Graph"));
            Host(frm, "时间段对比");
            AnalyseDataGraph page = Field<AnalyseDataGraph>(frm, "analyseDataGraph");
            // Init fills the page, then draws the all-accounts line and hides its progress bar.
            WaitFor(() => Field<object[]>(page, "_xxData") != null && !Field<NorraTor.Controls.ProgressBar>(page, "progressBar").Visible);
            return page;
        }

        [Fact]
        public void PeriodComparison_DrawsBothPeriodsAndTheBandedGrid()
        {
            using (FrmAnalyseDataGraph frm = new FrmAnalyseDataGraph())
            {
                AnalyseDataGraph page = OpenPeriodComparison(frm);
                DateTime today = DateTime.Now.Date;
                // Period 1 defaults to seven days back, and period 2 starts seven days before
                // that.
                Assert.Equal(today.AddDays(-7), Field<DateEdit>(page, "timeBegin1").DateTime);
                Assert.Equal(today.AddDays(-14), Field<DateEdit>(page, "timeBegin2").DateTime);

                // ImgButton's OnClick is protected, so it is invoked by reflection to raise Click
                // as a user press would.
                Field<NorraTor.Controls.ImgButton>(page, "btnCompare").GetType()
                    .GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<NorraTor.Controls.ImgButton>(page, "btnCompare"), new object[] { EventArgs.Empty });
                // btnReset becomes enabled when the comparison finishes, so it serves as the
                // completion signal.
                WaitFor(() => Field<NorraTor.Controls.ImgButton>(page, "btnReset").Enabled);

                // The chart: a tab with both periods' lines, one point per day of period 1.
                XtraTabControl tabGraph = Field<XtraTabControl>(page, "tabGraph");
                // The comparison chart is added as the last tab.
                XtraTabPage compare = tabGraph.TabPages[tabGraph.TabPages.Count - 1];
                Assert.Contains("对比", compare.Text);
                AGLineGraph graph = compare.Controls.OfType<AGLineGraph>().Single();
                Assert.Equal(2, graph.AllLineInfo.Count);
                // Both lines have 7 points, one per day of period 1, even though no data came
                // back.
                Assert.All(graph.AllLineInfo, l => Assert.Equal(7, l.Y.Length));

                // The banded grid: one band per metric, its columns titled with the two periods.
                BandedGridView account = Field<BandedGridView>(page, "bandedGridAccountView");
                Assert.Equal("基本信息", account.Bands[0].Caption);
                Assert.Contains(account.Bands.Cast<GridBand>(), b => b.Caption == "消费");
                // Period 1's caption is its start, seven days back, and its end, yesterday, joined
                // by ~.
                string p1 = today.AddDays(-7).ToString("yyyy-MM-dd") + "~" + today.AddDays(-1).ToString("yyyy-MM-dd");
                Assert.Equal(p1, account.Columns["cost_P1"].Caption);
                // The inputs stay locked until reset.
                Assert.False(Field<DateEdit>(page, "timeBegin1").Enabled);
            }
        }

        [Fact]
        public void PeriodComparison_RefusesAPeriodEndingBeforeItStarts()
        {
            using (FrmAnalyseDataGraph frm = new FrmAnalyseDataGraph())
            {
                AnalyseDataGraph page = OpenPeriodComparison(frm);
                // Period 1 now ends one day before it starts, which compare must reject.
                Field<DateEdit>(page, "timeEnd1").DateTime = Field<DateEdit>(page, "timeBegin1").DateTime.AddDays(-1);

                // Started before the click, because the message box blocks inside the click
                // handler.
                Func<string> message = AnswerInfoBox();
                var btn = Field<NorraTor.Controls.ImgButton>(page, "btnCompare");
                btn.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(btn, new object[] { EventArgs.Empty });
                WaitFor(() => message() != null);

                Assert.Equal("结束时间不能早于开始时间！", message());
                Assert.True(Field<DateEdit>(page, "timeBegin1").Enabled);
                // The dates stay enabled and no worker thread exists, so the rejection happens
                // before any loading starts.
                Assert.Null(Field<System.Threading.Thread>(page, "workthread"));
            }
        }
    }
}
