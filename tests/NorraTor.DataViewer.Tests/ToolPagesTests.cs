/*
 * Opens the tool pages the way the 工具 menu does and drives them through their buttons or private
 * handlers. The root-expansion and keyword-recommendation pages are checked against the words
 * served by the shared "toolservices" fixture. A second class in the same collection adds a rank
 * task through DataReader, finds it in the task manager grid by its random name, and pauses it.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.DataViewer.SEMTool;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The tool pages (工具 menu) opened as MainForm opens them, driven by their buttons.</summary>
    [Collection("toolservices")]
    public class ToolPagesTests
    {
        /// <summary>
        /// The parameter only binds the class to the collection fixture.
        /// </summary>
        public ToolPagesTests(ToolServicesFixture fx) { }

        [Fact]
        public void RootExpansion_ListsTheSearchWordsOfEachRoot()
        {
            using (FrmExpandKWList frm = new FrmExpandKWList())
            {
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Show();
                ExpandKWList page = Field<ExpandKWList>(frm, "expandKWList");
                // Two roots, one per line; the second root is the phrase "鲜花 快递", which contains a
                // space and is kept whole as a single root.
                Field<TextBox>(page, "txtRoots").Text = "快递\r\n鲜花 快递";

                Field<Button>(page, "btnExpand").PerformClick();
                // Expansion finishes in the background; Result stays null until it is done.
                WaitFor(() => page.Result != null);

                var rows = page.Result.Rows.Cast<DataRow>().Select(r => r["Root"] + ":" + r["KeyWord"]).ToArray();
                // The expected order is the order the page produced, with the rows of each root
                // together and following the input order.
                Assert.Equal(new[] { "快递:鲜花快递", "快递:快递公司", "鲜花 快递:鲜花快递" }, rows);
                // Cell [1,1] is the first data row under the header, in the keyword column.
                Assert.Equal("鲜花快递", page.Controls.OfType<NorraTor.Controls.AGCell>().Single()
                    .Workbook.ActiveWorkbook.Worksheets[0].Cells[1, 1].Value);
            }
        }

        [Fact]
        public void KeywordRecommendation_ListsTheWordServicesWordsOfEachSeed()
        {
            using (FrmSEMKR frm = new FrmSEMKR())
            {
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Show();
                SEMKR page = Field<SEMKR>(frm, "semkr");
                Field<TextBox>(page, "txtkeyword").Text = "快递";
                Field<CheckBox>(page, "chkBaidu").Checked = false;
                Field<CheckBox>(page, "chkAG").Checked = true;

                // Only the AG source is checked, so each word's Source must be AG; the results are
                // sorted so that arrival order does not matter.
                page.GetType().GetMethod("btnGetData_ControlSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null });
                WaitFor(() => !Field<System.Threading.Thread>(page, "workthread").IsAlive);
                Application.DoEvents();

                Assert.Equal(new[] { "快递:快递公司:AG", "快递:鲜花快递:AG" },
                    frm.DataSourceDT.Select(k => k.SeedWords + ":" + k.KeyWord + ":" + k.Source).OrderBy(x => x).ToArray());
            }
        }
    }
}

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The task page (管理 → 任务管理) over the task scheduler.</summary>
    [Collection("toolservices")]
    public class TaskPagesTests
    {
        public TaskPagesTests(ToolServicesFixture fx) { }

        [Fact]
        public void TaskManager_ListsTheCustomersTasksAndPausesOne()
        {
            string name = "rank-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            NorraTor.Entity.TaskManager.AGTask task = new NorraTor.Entity.TaskManager.AGTask
            {
                AppId = 2,
                Cid = 1001,
                TaskName = name,
                TaskType = NorraTor.Entity.TaskManager.AGTask.groupid.ranktask,
                CronType = NorraTor.Entity.TaskManager.AGTask.scheduleType.date,
            };
            // The start and end dates lie in the future, so the new task is listed as active and
            // not paused.
            task.TaskSchedule.StartDate = DateTime.Now.AddDays(1);
            task.TaskSchedule.EndDate = DateTime.Now.AddDays(2);
            Assert.True(new NorraTor.DDL.DataReader().AddTaskConifg(task));

            using (FrmTaskManager frm = new FrmTaskManager())
            {
                frm.Show();
                var page = frm.TaskManageControl;
                var grid = (DataGridView)page.GetType().GetField("taskGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                int row = page.TaskList.ToList().FindIndex(t => t.Name == name);
                // A row of -1 would mean the customer's task list does not include the new task.
                Assert.True(row >= 0);
                Assert.False(page.TaskList[row].Pause);

                // The pause button acts on the grid's current row, so that row is selected first.
                grid.CurrentCell = grid.Rows[row].Cells[0];
                ((Button)page.GetType().GetField("btnPause", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).PerformClick();

                // The task is looked up again in TaskList, which shows that the list is refreshed
                // after the pause.
                Assert.True(page.TaskList.Single(t => t.Name == name).Pause);
            }
        }
    }
}
