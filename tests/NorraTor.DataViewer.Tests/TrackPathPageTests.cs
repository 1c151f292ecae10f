/*
 * Drives the path-analysis page and the keyword-choice dialog by calling their own handlers
 * through reflection, not through real input. The path test drops five palette shapes into the
 * page's columns and links them in link mode into one chain from account to goal. It then feeds
 * four tracking events through the page's path-building and counting routines and reads the counts
 * and percentages back from label shapes and link labels. The keyword tests first write a keyword
 * cache of a chosen size to a fresh temporary database. They then open the dialog and check its
 * batch loading, show-all and search, and that its table and controls change only on the test's
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Crainiate.ERM4;
using Crainiate.ERM4.Editing;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.DataController.TrackPath;
using NorraTor.DataViewer.TrackPath;
using NorraTor.Entity;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The path analysis (分析 → 关联分析) opened as MainForm opens it: shapes dropped from the
    /// palette, linked in link mode, then counted over the tracking events the test gives.</summary>
    public class TrackPathPageTests
    {
        /// <summary>
        /// Looks the method up on the given type rather than on o's runtime type, so protected
        /// members declared on a base such as Control can be reached, static and non-public ones
        /// included. GetMethod throws when the name matches more than one overload, and an
        /// exception thrown inside the method arrives wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object o, Type t, string name, params object[] args) =>
            t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        /// <summary>
        /// Raises the named mouse handler on the model with a single left click at the shape's
        /// centre, cut to whole pixels: a shape at (100, 40) sized 80 by 60 is clicked at (140,
        /// 70).
        /// </summary>
        static void Mouse(Model model, string method, Shape at) =>
            Call(model, typeof(Control), method, new MouseEventArgs(MouseButtons.Left, 1,
                (int)(at.Location.X + at.Width / 2), (int)(at.Location.Y + at.Height / 2), 0));

        // drops a palette item on the diagram (what the palette's drag and drop ends in) and fills in its
        // Tag and text as the page's choice dialog does
        static Shape Drop(TrackPathControl page, Palette palette, string paletteText, int column, string tag, string text)
        {
            // Takes the first palette shape whose label reads paletteText; First throws when none
            // does, so a renamed palette entry fails here rather than later.
            Shape item = palette.Shapes.Keys.Cast<string>().Select(k => palette.Shapes[k]).First(s => s.Label.Text == paletteText);
            // The drag data is keyed by Shape's full type name and holds a new Shape built from
            // the palette item, not the palette item itself.
            var data = new DataObject(typeof(Shape).FullName, new Shape(item));
            // Row 0 of the page's location grid gives the drop point for the column; DragEventArgs
            // carries screen coordinates, hence the conversion on the next line.
            PointF cell = Field<PointF[,]>(page, "location")[0, column];
            Point screen = page.Model.PointToScreen(new Point((int)cell.X, (int)cell.Y));
            Call(page.Model, typeof(Control), "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Copy));
            // The dropped shape is taken to be the last key, in the collection's key order, whose
            // stencil key is not "Rectangle"; Last throws if there is no such shape.
            Shape shape = page.Model.Shapes[page.Model.Shapes.Keys.Cast<string>().Last(k => page.Model.Shapes[k].StencilItem.Key != "Rectangle")];
            // Tag reads account|type|value, as in "bdacc|计划|P1"; the goal's tag leaves the account
            // part empty.
            shape.Tag = tag;
            shape.Label.Text = text;
            return shape;
        }

        /// <summary>
        /// In link mode, a press on one shape and a release on another draw a line from the first
        /// to the second, both at the shapes' centres.
        /// </summary>
        static void Link(Model model, Shape from, Shape to)
        {
            Mouse(model, "OnMouseDown", from);
            Mouse(model, "OnMouseUp", to);
        }

        /// <summary>
        /// Builds an event for account bdacc with its plan, unit and keyword in Des3 to Des5, and
        /// one ClickLevel holding route as the earlier clicks; with no route that list is empty.
        /// </summary>
        static AGTrackingEvt Evt(int eid, string plan, string unit, string kw, params LevelClick[] route) =>
            new AGTrackingEvt
            {
                EvenTid = eid, AccName = "bdacc", Des3 = plan, Des4 = unit, Des5 = kw,
                ClickLevelList = new List<ClickLevel> { new ClickLevel { Rkey = "r", LevelClickList = route.ToList() } }
            };

        [Fact]
        public void PathAnalysis_CountsWrittenOnTheLinks()
        {
            // any message box the page raises is closed and kept, so a refusal fails the test instead of blocking it
            var messages = new List<string>();
            // A Windows Forms timer ticks only while a message loop runs, which a modal box's own
            // loop or Application.DoEvents provides; every 100 ms it records and closes each open
            // modal form.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The box's text is taken from its Label controls, joined with spaces, so a
                    // failing assertion on messages shows what the page said.
                    messages.Add(string.Join(" ", box.Controls.OfType<System.Windows.Forms.Label>().Select(l => l.Text)));
                    box.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            // Event id 3 is named 下单, the goal's text; event id 4 has no entry, and the counts
            // asserted below only add up with e4 left out.
            UserInfoHelper.GetInstance().Custom.EidCols = new List<AGNewRevDetailDef> { new AGNewRevDetailDef { Eid = 3, Ename = "下单" } };
            using (var frm = new FrmTrackPathControl())
            {
                frm.Text = "关联分析";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Size = new Size(1400, 900);   // MainForm fills its window with the page
                frm.Show();
                // Lets the form lay out and create its handles before the page's controls are read
                // and its handlers called.
                Application.DoEvents();
                TrackPathControl page = Field<TrackPathControl>(frm, "trackPathControl");
                Palette palette = Field<Palette>(page, "palette1");
                Model model = page.Model;

                // Columns 0 to 2 take account, plan and unit and column 3 the goal; each call must
                // add exactly one shape.
                Shape acc = Drop(page, palette, "账户", 0, "bdacc|账户|bdacc", "账户:\nbdacc");
                Shape plan = Drop(page, palette, "计划", 1, "bdacc|计划|P1", "计划:\nP1");
                Shape unit = Drop(page, palette, "单元", 2, "bdacc|单元|U1", "单元:\nU1");
                Shape goal = Drop(page, palette, "转化项目", 3, "|转化项目|下单", "下单");
                // the keyword goes under the unit's column: columns 0 to 2 hold nodes, 3 the goal
                Shape kw = Drop(page, palette, "关键词", 2, "bdacc|关键词|鲜花", "关键词:\n鲜花");
                Assert.Equal(5, model.Shapes.Count);

                model.Runtime.InteractiveMode = InteractiveMode.Link;   // the toolbar's link button
                // The chain runs account, plan, unit, keyword, goal; messages must stay empty, so
                // the page raised no box against any of the four links.
                Link(model, acc, plan);
                Link(model, plan, unit);
                Link(model, unit, kw);
                Link(model, kw, goal);
                Assert.Empty(messages);
                Assert.Equal(4, model.Lines.Count);
                // Every drawn line must be a Link, the line type link mode produces.
                Assert.All(model.Lines.Values.Cast<Line>(), l => Assert.IsType<Link>(l));
                // The page's own check of the drawn lines must accept the chain before anything is
                // counted.
                Assert.True((bool)Call(page, typeof(TrackPathControl), "checkLinesCorrectYn"));

                // e1 direct on every step; e2 another unit and keyword; e3 clicked P1/U1/鲜花 before
                // converting elsewhere (indirect); e4 is another event
                var events = new List<AGTrackingEvt>
                {
                    Evt(3, "P1", "U1", "鲜花"),
                    Evt(3, "P1", "U2", "玫瑰"),
                    Evt(3, "P2", "U9", "别的", new LevelClick { AccName = "bdacc", Des3 = "P1", Des4 = "U1", Des5 = "鲜花" }),
                    Evt(4, "P1", "U1", "鲜花"),
                };
                // DiagramTool is looked up by name in the page's assembly, and its methods are
                // called as statics with a null target.
                Type tool = typeof(TrackPathControl).Assembly.GetType("NorraTor.DataViewer.TrackPath.DiagramTool");
                // constructRelationsFromStart turns the linked shapes into start nodes; each start
                // yields its paths, and each path is counted over only the events TrackTool picks
                // for it, with the page passed in to take the results.
                var starts = (List<DNode>)Call(null, tool, "constructRelationsFromStart", model);
                foreach (DNode start in starts)
                    foreach (TrackItem path in TrackTool.generateAllPathsByStart(start))
                        Call(null, tool, "calTransStatistics", path, TrackTool.getAGTrackingEvtsByEname(events, path), page);

                // Each counted shape gets a label shape tagged "label|" plus its key; Single fails
                // if counting left none or more than one.
                Func<Shape, string> count = s => model.Shapes.Keys.Cast<string>().Select(k => model.Shapes[k])
                    .Single(l => (string)l.Tag == "label|" + s.Key).Label.Text;
                // A link's label is found by its exact start and end shapes, so a link drawn in
                // the other direction would not match.
                Func<Shape, Shape, string> onLink = (a, b) => model.Lines.Values.Cast<Line>()
                    .Single(l => l.Start.Shape == a && l.End.Shape == b).Label.Text;
                // Worked counts: e4 drops out, so the account has e1, e2 and e3 (3); plan P1 has
                // e1 and e2 directly and e3 through its route (3); unit U1 and keyword 鲜花 have e1
                // and e3 (2 each).
                Assert.Equal(new[] { "3", "3", "2", "2" }, new[] { count(acc), count(plan), count(unit), count(kw) });
                // Each link shows the next node's count over the previous one's, to one decimal:
                // 3/3 is 100.0%, 2/3 is 66.7% and 2/2 is 100.0%.
                Assert.Equal(new[] { "100.0%", "66.7%", "100.0%" }, new[] { onLink(acc, plan), onLink(plan, unit), onLink(unit, kw) });
                string tip = model.Shapes.Keys.Cast<string>().Select(k => model.Shapes[k]).Single(l => (string)l.Tag == "label|" + plan.Key).Tooltip;
                // The one indirect conversion on the plan is e3, whose route clicked P1 before it
                // converted under P2.
                Assert.Contains("1个间接转化", tip);

                // Drawing the counted diagram to a bitmap has no assertion; it only has to finish
                // without throwing.
                using (var bmp = new Bitmap(model.Width, model.Height))
                    model.DrawToBitmap(bmp, new Rectangle(0, 0, model.Width, model.Height));
            }
            timer.Stop();
        }

        // the local cache as a download leaves it: one plan and unit with the given number of keywords
        static void KeywordCache(int keywords)
        {
            // A new folder for each call keeps each test's database apart, and its BatchData/local
            // subfolder is created along with it.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dv_pkeyword_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "BatchData", "local"));
            // The open shared database is closed before Const.DB_AGDATA is pointed at the new
            // file.
            AccTreeData.CloseDB();
            Const.DB_AGDATA = System.IO.Path.Combine(dir, "agdata.db");
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            UserAccount account = UserInfoHelper.GetInstance().Account;
            account.UserCID = 7;
            account.UseLocalAccount = true;
            // One account, cid 7 and account id 301, named bdacc on media 1, matching the account
            // name on the plan, unit and keyword rows written below.
            account.CurUserAccountInfo = new List<TalneVan> { new TalneVan { Cid = 7, Accid = 301, Accname = "bdacc", MediaId = 1, ChannelId = 1, ChannelTypeId = 1, AccountType = 1 } };
            NorraTor.RENTETIX.AGAPICache.InitMediaList();
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            AccTreeData.AddAccNameToDic(1, "bdacc");
            var db = new NorraTor.DataController.AccData.AGAccDBCommand();
            db.AddPlanToDB(new List<OperateInfo> { new PlanInfo { MediaID = 1, AccName = "bdacc", ID = "11", Name = "P1", Pause = "false", Budget = "100" } });
            db.AddUnitToDB(new List<OperateInfo> { new UnitInfo { MediaID = 1, AccName = "bdacc", PID = "11", ID = "21", Name = "U1", Pause = "false" } }, 0);
            // Keyword i gets id 100 + i and name kw + i: 2100 keywords give ids 101 to 2200 and
            // names kw1 to kw2100, all under unit 21 of plan 11.
            db.AddKeywordToDB(Enumerable.Range(1, keywords).Select(i => (OperateInfo)new KeyWordInfo { MediaID = 1, AccName = "bdacc", PID = "11", UID = "21", ID = (100 + i).ToString(), Name = "kw" + i, MatchType = "1", Price = "1", Pause = "false", Temp = "0" }).ToList(), 0);
            // The command is closed before returning, leaving the database to the dialog.
            db.CloseDB();
        }

        [Fact]
        public void KeywordChoice_ScrollingTwiceToTheEnd_LoadsTheNextBatchOnce()
        {
            // 2100 keywords fill a first batch of 1000 and a second of 1000 and leave 100, so any
            // extra load would push the table past 2000.
            KeywordCache(2100);

            using (var dlg = new Pkeyword())
            {
                dlg.Show();
                var table = Field<System.Data.DataTable>(dlg, "dtTable");
                Func<bool> idle = () => !Field<Panel>(dlg, "progressImage").Visible;
                // The progress panel is visible while a load runs; waiting for both the row count
                // and the hidden panel avoids reading a table that is still filling.
                WaitFor(() => table.Rows.Count == 1000 && idle());
                // two scroll events at the end of the first batch, before the second batch arrives
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(dlg, "gridViewkeyWord").TopRowIndex = 999;
                // Row 999 is the last of the first batch; both calls arrive before the second
                // batch lands, so only one load may follow from them.
                Call(dlg, typeof(Pkeyword), "topRowChangedEvent", null, EventArgs.Empty);
                Call(dlg, typeof(Pkeyword), "topRowChangedEvent", null, EventArgs.Empty);
                WaitFor(() => table.Rows.Count >= 2000 && idle());
                // About half a second more of pumped messages gives a duplicate load time to show
                // up before the exact count is checked.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.Equal(2000, table.Rows.Count);
            }
        }

        [Fact]
        public void KeywordChoice_FillsItsGridsTableAndHidesTheShowAllLinkOnThePagesThread()
        {
            // 1001 keywords leave one row beyond the first batch of 1000, so the show-all link is
            // shown.
            KeywordCache(1001);
            using (var dlg = new Pkeyword())
            {
                var table = Field<System.Data.DataTable>(dlg, "dtTable");
                var threads = new HashSet<int>();
                // The handler is attached before Show, so the first batch's rows are recorded as
                // well as the rest.
                table.RowChanged += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
                dlg.Show();
                Func<bool> idle = () => !Field<Panel>(dlg, "progressImage").Visible;
                WaitFor(() => table.Rows.Count == 1000 && idle());
                LinkLabel showAll = Field<LinkLabel>(dlg, "linkLabel1");
                Assert.True(showAll.Visible);
                showAll.VisibleChanged += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
                Call(dlg, typeof(Pkeyword), "linkLabel1_LinkClicked", null, null);   // 显示全部
                WaitFor(() => table.Rows.Count == 1001 && idle());
                Assert.False(showAll.Visible);
                // Every row change and the link's hiding must have run on the test's thread, which
                // created the dialog; any other thread's id in the set fails the test.
                Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads);
            }
        }

        [Fact]
        public void KeywordChoice_Search_ListsAndCountsTheMatchesOnThePagesThread()
        {
            // With 1001 keywords, kw100 starts the names kw100, kw1000 and kw1001, which gives the
            // count of 3.
            KeywordCache(1001);
            using (var dlg = new Pkeyword())
            {
                var table = Field<System.Data.DataTable>(dlg, "dtTable");
                dlg.Show();
                Func<bool> idle = () => !Field<Panel>(dlg, "progressImage").Visible;
                WaitFor(() => table.Rows.Count == 1000 && idle());
                var count = Field<System.Windows.Forms.Label>(dlg, "label4");
                var threads = new HashSet<int>();
                // Attached after the first batch has loaded, so only the search's change to the
                // count label is recorded.
                count.TextChanged += (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
                Field<TextBox>(dlg, "iptSearch").Text = "kw100";
                Call(dlg, typeof(Pkeyword), "btn_Search_Click", null, EventArgs.Empty);   // 搜索
                WaitFor(() => table.Rows.Count == 3 && idle());
                // Column des3 holds the keyword names; they are sorted before comparing, since the
                // table's row order is not checked.
                Assert.Equal(new[] { "kw100", "kw1000", "kw1001" }, table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["des3"]).OrderBy(n => n));
                Assert.Equal("3", count.Text);
                Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads);
            }
        }
    }
}
