/*
 * Covers second actions on the tool pages. The keyword recommendation page has its result exported
 * to an xlsx file after an account is picked. A rank task is created through the task services,
 * edited in the task manager, and then its result dialog is read. Both tests run in the
 * "toolservices" collection, so they share ToolServicesFixture. Dialogs are answered through
 * Answer before the call that opens them, and private handlers are invoked by reflection with null
 * or empty arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataViewer.DataViewer;
using NorraTor.DataViewer.SEMTool;
using NorraTor.DataController.TaskManager;
using NorraTor.DataViewer.TaskManager;
using NorraTor.Entity;
using NorraTor.Entity.TaskManager;
using Xunit;
using static NorraTor.DataViewer.Tests.ReportDownloadPageTests;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>Tool pages' second jobs: recommended words exported, tasks edited and their results read.</summary>
    [Collection("toolservices")]
    public class ToolMorePagesTests
    {
        /// <summary>
        /// The fixture parameter only ties the class to the shared tool-services fixture; it is not
        /// used in the body.
        /// </summary>
        public ToolMorePagesTests(ToolServicesFixture fx) { }

        [Fact]
        public void KeywordRecommendation_ExportsTheWordsToXlsxUnderTheChosenAccount()
        {
            // The single account set here is the one offered in the account picker, whose tree
            // must have nodes before OK is pressed.
            UserInfoHelper.GetInstance().Account.CurUserAccountInfo = new List<TalneVan> { new TalneVan { Accid = 11, Accname = "bdA", ChannelName = "搜索", MediaId = 1, ChannelId = 1, ChannelTypeId = 1 } };
            string dir = Path.Combine(Path.GetTempPath(), "dv_kr_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (FrmSEMKR frm = new FrmSEMKR())
            {
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Show();
                SEMKR page = Field<SEMKR>(frm, "semkr");
                Field<TextBox>(page, "txtkeyword").Text = "快递";
                Field<CheckBox>(page, "chkBaidu").Checked = false;
                Field<CheckBox>(page, "chkAG").Checked = true;
                Call(page, "btnGetData_ControlSelected", new object[] { null });
                // Recommendation runs on the page's workthread; the test waits for that thread to
                // end and then pumps messages so that results posted back to the UI are applied.
                WaitFor(() => !Field<System.Threading.Thread>(page, "workthread").IsAlive);
                Application.DoEvents();

                // The picker is confirmed only once its tree has loaded nodes, and the
                // confirmation is set up before the link that opens the picker is clicked.
                Answer<FrmSelectAccount>(dlg => Call(dlg, "okButton_Click", null, null), dlg => Field<DevExpress.XtraTreeList.TreeList>(dlg, "treeList").Nodes.Count > 0);
                Call(page, "link_selectAccount_OpenLink", null, null);
                string xlsx = Path.Combine(dir, "kr.xlsx");
                // The save path is set before the export handler runs, so the export writes to
                // this file.
                SaveAs(xlsx);
                Call(page, "btnExcel_Click", new object[] { null });

                using (FileStream fs = File.OpenRead(xlsx))
                {
                    var book = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                    var sheet = book.GetSheetAt(0);
                    Assert.Equal("推荐结果", book.GetSheetName(0));
                    // Rows start at 1 because row 0 holds the header; LastRowNum is the last data
                    // row index, so Range(1, LastRowNum) covers every data row. Columns 0 and 1
                    // are joined as seed and word.
                    Assert.Equal(new[] { "快递:快递公司", "快递:鲜花快递" }, Enumerable.Range(1, sheet.LastRowNum).Select(r => sheet.GetRow(r).GetCell(0) + ":" + sheet.GetRow(r).GetCell(1)).OrderBy(x => x));
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TaskManager_EditsARankTasksKeywordsAndMail_AndReadsItsResults()
        {
            // Task files are written under DataPath, which is pointed at the temp directory here.
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = Path.GetTempPath();
            string name = "rank-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A random name keeps this task apart from the tasks of earlier runs within the same
            // customer 1001.
            AGTask task = new AGTask { AppId = 2, Cid = 1001, TaskName = name, TaskType = AGTask.groupid.ranktask };
            task.TaskSchedule.ScheduleType = Schedule_Type.Daily;
            // A daily schedule that recurs every 1 day, with its first run tomorrow at 10:00. The
            // cron expression asserted below is built from this.
            task.TaskSchedule.ReccurringDate = "1";
            task.TaskSchedule.StartDate = task.TaskSchedule.ExcuteTime = DateTime.Today.AddDays(1).AddHours(10);
            task.TaskSchedule.EndDate = DateTime.Today.AddDays(5);
            GarraViaTask rank = new GarraViaTask { OurDomain = "a.com", CompetitorDomains = "", PageCount = 1, SE = new[] { "1" }, RegionName = "北京", TaskName = name, TaskScope = new List<AGTaskScope> { new AGTaskScope { Keyword = "鲜花" } } };
            // The task and its rank settings are zipped and uploaded first, then the cron
            // expression is built, and only then is the task config added. The edit later reads
            // the uploaded file back through TriggerUrl.
            Assert.True(new FileZipAndUnzip().XmlToZipAndWeb(task, rank, true));
            CronAndUncron.CronSchedule(task);
            Assert.True(new NorraTor.DDL.DataReader().AddTaskConifg(task));

            using (FrmTaskManager frm = new FrmTaskManager())
            {
                frm.Show();
                TaskManager.TaskManager page = frm.TaskManageControl;
                DataGridView grid = Field<DataGridView>(page, "taskGrid");
                // The row is looked up by name on every call, because the grid's order may change
                // when the list is reloaded.
                Action select = () => grid.CurrentCell = grid.Rows[page.TaskList.ToList().FindIndex(t => t.Name == name)].Cells[0];
                select();
                Answer<EditTaskForm>(dlg =>
                {
                    Field<TextBox>(Field<NewRankMonitorTaskControl>(dlg, "newRankMonitorTaskControl1"), "ipt_keywordList").AppendText("快递\r\n");
                    Field<CheckBox>(dlg, "sendEmailCb").Checked = true;
                    Field<TextBox>(dlg, "emailAddrTb").Text = "a@b.com";
                    Call(dlg, "sureBt_Click", null, EventArgs.Empty);
                }, dlg => Field<Button>(dlg, "sureBt").Enabled && Field<TextBox>(Field<NewRankMonitorTaskControl>(dlg, "newRankMonitorTaskControl1"), "ipt_keywordList").Text.Contains("鲜花"));
                Call(page, "btnEdit_Click", null, EventArgs.Empty);

                AGTaskListClass info = page.TaskList.Single(t => t.Name == name);
                // This is a Quartz-style cron expression: seconds 0, minutes 0, hour 10, every 1
                // day starting on day 1, and any weekday.
                Assert.Equal("0 0 10 1/1 * ?", info.Cronexp);
                GarraViaTask saved = FileZipAndUnzip.DownLoadUrlToRankXml(info.TriggerUrl, 2, 2);
                // The order 鲜花 then 快递 shows that the edit kept the original keyword and appended
                // the new one.
                Assert.Equal(new[] { "鲜花", "快递" }, saved.TaskScope.Select(s => s.Keyword));
                Assert.Equal("a@b.com", saved.EmailAddress);
                Assert.True(saved.SendEmail);

                string[] shown = null;
                Answer<TaskResult>(dlg => { shown = new[] { Field<Label>(dlg, "taskNameLb").Text, Field<Label>(dlg, "taskTypeLb").Text, Field<DevExpress.XtraGrid.Views.Grid.GridView>(dlg, "gridView1").RowCount.ToString() }; dlg.Close(); });
                select(); // the list is read again after the edit
                Call(page, "btnResult_Click", null, EventArgs.Empty);
                // The row count of 0 is expected, because the task has never run.
                Assert.Equal(new[] { name, "排名监测", "0" }, shown);
            }
        }
    }
}
