/*
 * Drives tool pages whose work reaches outside the client and checks the result there: a rule
 * scheme is uploaded and fetched back, tasks are imported into the scheduler and read back from
 * it, and two side programs are started by the more-tools page. The class shares
 * ToolServicesFixture through the toolservices collection, and Root locates the files that fixture
 * serves. A background Answer thread clicks through 提示 and message boxes, recording their text,
 * and acts on the dialog a test expects, while the test thread calls private handlers with
 * Page.Call and waits with WaitFor. The static Main is what the child process runs in the
 * more-tools test, and WindowTitles reads X11 window titles so windows of other processes can be
 * seen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataViewer.Condition;
using NorraTor.Entity;
using NorraTor.Entity.TaskManager;
using NorraTor.DDL.TaskConfAndTrigger;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>Tool pages whose work leaves the client: rule schemes at 016, tasks imported to the scheduler, WordGroup and AGStockDocking started.</summary>
    [Collection("toolservices")]
    public class ToolFlowPagesTests
    {
        /// <summary>
        /// The fixture supplies Root, under which the rule service keeps uploaded scheme files.
        /// </summary>
        readonly ToolServicesFixture fx;
        public ToolFlowPagesTests(ToolServicesFixture fx) { this.fx = fx; }

        /// <summary>Answers each 提示 or message box with OK (its text into messages) and runs act on a matching form.</summary>
        static void Answer(List<string> messages, Func<Form, bool> match, Action<Form> act, Func<bool> stop) => new Thread(() =>
        {
            // A form stays in OpenForms until it closes, so seen makes sure each form is answered
            // only once.
            HashSet<Form> seen = new HashSet<Form>();
            // The loop runs up to 1200 passes of 50 ms, about 60 s, or until stop returns true;
            // the sleep sits in the increment, so it follows every pass.
            for (int i = 0; i < 1200 && !stop(); i++, Thread.Sleep(50))
                try
                {
                    // ToList takes a snapshot of OpenForms; if the collection changes during the
                    // snapshot, InvalidOperationException is caught below and the next pass
                    // retries.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.IsHandleCreated && !seen.Contains(x)).ToList())
                        if (f.Text == "提示" || f.GetType().Name == "MessageBoxForm") { seen.Add(f); f.BeginInvoke((MethodInvoker)(() => { lock (messages) messages.Add(f.Text == "提示" ? f.Controls.OfType<Label>().First().Text : Field<string>(f, "msgbox_text")); f.DialogResult = DialogResult.OK; })); }
                        else if (match(f)) { seen.Add(f); f.BeginInvoke((MethodInvoker)(() => act(f))); }
                }
                catch (InvalidOperationException) { }
        }) { IsBackground = true }.Start();

        static SchemeSettings OpenSchemes(FrmSchemeSettings form)
        {
            form.Show();
            SchemeSettings page = Field<SchemeSettings>(form, "schemeSettings");
            // The test waits until the server part dictionary is loaded and the add button is
            // enabled; the final DoEvents lets pending updates land.
            WaitFor(() => Field<object>(page, "agSchemaSerPartDic") != null && Field<Control>(page, "btnAddScheme").Enabled);
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// This returns null when no row has the key and throws if more than one does.
        /// </summary>
        static DataRow SchemeRow(SchemeSettings page, string key) => Field<DataTable>(page, "dtSchema").Rows.Cast<DataRow>().SingleOrDefault(r => (string)r["schemakey"] == key);

        [Fact]
        public void RuleScheme_UploadedToTheRuleService_DownloadedBack_AndListedAgainOnReopen()
        {
            // A fresh data folder and a random scheme name keep this run's files apart from any
            // other run's.
            string dir = Path.Combine(Path.GetTempPath(), "dv_scheme_" + Guid.NewGuid().ToString("N")), name = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Path.Combine(dir, "AGSchema"));
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = dir;
            // served is where the rule service stores the uploaded file; the same name is used for
            // the local copy deleted later.
            string file = "demo^" + name + "^1.schema", served = Path.Combine(fx.Root, "016_AGTaskWebService", "AGSchemaFiles", file);
            List<string> messages = new List<string>();
            bool done = false;
            string key;
            try
            {
                using (FrmSchemeSettings form = new FrmSchemeSettings())
                {
                    SchemeSettings page = OpenSchemes(form);
                    // Handlers are called directly, with a null sender, instead of clicking.
                    Call(page, "btnAddScheme_ControlSelected", (object)null);
                    Field<Control>(page, "txtName").Text = name;
                    // This is registered before the import, whose handler shows the scope dialog
                    // modally; the watcher fills that dialog with one row and saves it.
                    Answer(messages, f => f is FrmScopeSettings, f =>
                    {
                        DataTable scope = new DataTable();
                        // CopyFromDataTable(1, 0, scope) writes the six values starting at row 1,
                        // column 0.
                        foreach (string c in "m a p u k t".Split(' ')) scope.Columns.Add(c);
                        scope.Rows.Add("百度", "acc", "plan", "unit", "word", "精确");
                        Field<NorraTor.Controls.AGCell>(f, "agCell").CopyFromDataTable(1, 0, scope);
                        Call(f, "btnsave_ControlSelected", (object)null);
                    }, () => done);
                    Call(page, "btnImport_ControlSelected", (object)null);
                    Call(page, "btnupLoading_ControlSelected", (object)null);
                    // The key is read after the upload so the service can be asked about it.
                    key = Field<AGSchema>(page, "agSchema_current").SchemaKey;
                }
                Assert.Contains("保存成功！", messages);
                // Service version 1 for the key shows that the upload reached the rule service.
                Assert.Equal(1f, new NorraTor.DDL.DataReader().GetServiceVer(key));

                // with no local copy the page lists the server's scheme and downloads it
                File.Delete(Path.Combine(dir, "AGSchema", file));
                // With the local file gone, the reopened page must list the scheme with source
                // Service.
                using (FrmSchemeSettings form = new FrmSchemeSettings())
                {
                    SchemeSettings page = OpenSchemes(form);
                    DataRow row = SchemeRow(page, key);
                    Assert.Equal("Service", row["source"]);
                    Field<DevExpress.XtraGrid.Views.Grid.GridView>(page, "gridSchemaView").FocusedRowHandle = row.Table.Rows.IndexOf(row);
                    // Setting FocusedRowHandle from code is followed by a direct call to the
                    // handler, so the page's current scheme follows the row before the download.
                    Call(page, "gridSchemaView_FocusedRowChanged", null, null);
                    Call(page, "btndownLoading_ControlSelected", (object)null);
                    // The download ends with a message box, and the watcher records its text.
                    WaitFor(() => messages.Contains("下载完成！"));
                    Assert.Equal("Local", row["source"]);
                }

                // A third opening confirms that the downloaded file is now found locally.
                using (FrmSchemeSettings form = new FrmSchemeSettings())
                    Assert.Equal("Local", SchemeRow(OpenSchemes(form), key)?["source"]);
            }
            finally
            {
                // done stops the Answer thread, and the served file and data folder are removed
                // even when an assertion fails.
                done = true;
                File.Delete(served);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TaskManager_ImportsAPauseAndAResumeTaskFromASheet()
        {
            // The sheet holds one unit with a pause and a resume action, both dated three days
            // ahead.
            string sheet = Path.Combine(Path.GetTempPath(), "dv_units_" + Guid.NewGuid().ToString("N") + ".xlsx"), day = DateTime.Today.AddDays(3).ToString("yyyy-MM-dd");
            SpreadsheetGear.IWorkbook book = SpreadsheetGear.Factory.GetWorkbook();
            string[][] cells = { new[] { "媒体", "账号", "计划", "单元", "开始时间", "开始操作", "结束时间", "结束操作" }, new[] { "百度", "acc", "plan", "unit", day, "暂停", day, "启用" } };
            for (int r = 0; r < 2; r++) for (int c = 0; c < 8; c++) book.Worksheets[0].Cells[r, c].Value = cells[r][c];
            book.SaveAs(sheet, SpreadsheetGear.FileFormat.OpenXMLWorkbook);
            UserInfoHelper.GetInstance().Custom.AppInfo.DataPath = Path.GetTempPath();
            // the scheduler's own list (the page lists only groups 2, 8, 9, 68)
            Type type = typeof(TaskConfWithTriggerList).Assembly.GetType("NorraTor.DDL.TaskConfAndTrigger.TaskConfAndTrigger");
            // The scheduler's client is built by reflection and pointed at the configured address,
            // so customer 1001's whole task list can be read directly.
            object scheduler = Activator.CreateInstance(type);
            type.GetProperty("Url").SetValue(scheduler, System.Configuration.ConfigurationSettings.AppSettings["taskConfAndTriggerServiceAddr"]);
            Func<TaskConfWithTriggerList[]> all = () => (TaskConfWithTriggerList[])type.GetMethod("GetTaskConfigWithTriggerListListByCid").Invoke(scheduler, new object[] { 1001 });
            // Keys taken before the import tell the new tasks apart from ones already there.
            HashSet<string> before = new HashSet<string>(all().Select(t => t.TaskConfKey.KeyStr));
            List<string> messages = new List<string>();
            bool done = false;
            using (FrmTaskManager frm = new FrmTaskManager())
            {
                frm.Show();
                // The import dialog gets the sheet path and then its confirm handler is called.
                Answer(messages, f => f is NorraTor.DataViewer.DataViewer.TaskManager.FrmImportUnit, f =>
                {
                    Field<Control>(f, "lb_filename").Text = sheet;
                    Call(f, "simpleButton1_Click", null, EventArgs.Empty);
                }, () => done);
                // The import handler returns only after its modal dialog closes, and only then is
                // done set.
                Call(frm.TaskManageControl, "btnImport_Click", null, EventArgs.Empty);
                done = true;
            }
            File.Delete(sheet);
            Assert.Contains("任务添加完成", messages);
            var added = all().Where(t => !before.Contains(t.TaskConfKey.KeyStr)).OrderBy(t => t.TaskConfKey.GroupId).ToList();
            // Exactly two tasks are added, groups 104 and 105, in that order.
            Assert.Equal(new[] { 104, 105 }, added.Select(t => t.TaskConfKey.GroupId));
            // Group 104 starts one day after the sheet's date (today plus 4) and group 105 on it
            // (today plus 3).
            Assert.Equal(new[] { DateTime.Today.AddDays(4), DateTime.Today.AddDays(3) }, added.Select(t => t.triggerlist[0].StartTime));
            // The first task's input file is downloaded and unpacked to check that it carries the
            // sheet's account, plan and unit.
            AGTaskScope scope = NorraTor.DataController.TaskManager.FileZipAndUnzip.DownLoadUrlToTaskScope(added[0].InputFileUrl, 2, 104).TaskScope.Single();
            Assert.Equal("acc/plan/unit", scope.AccName + "/" + scope.PlanName + "/" + scope.UnitName);
        }

        /// <summary>
        /// The child process of the more-tools test, run from the folder that holds the programs:
        /// signs in as the client does, then clicks 关键词分组 and 库存对接 on the page.
        /// </summary>
        static int Main()
        {
            // The exit code is 2 if sign-in fails and 0 after both clicks; the parent test
            // requires 0.
            if (!NorraTor.Login.Function.ValidUser("demo", "demo123")) return 2;
            using (FrmMoreTools form = new FrmMoreTools())
            {
                form.Show();
                Call(form, "wordGroup_ControlSelected", (object)null);
                Call(form, "stockDocking_ControlSelected", (object)null);
            }
            return 0;
        }

        /// <summary>
        /// These Xlib calls list window titles across processes; libX11.so.6 is loaded at run time.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>The titles of the top-level windows on this display, whichever process shows them.</summary>
        static List<string> WindowTitles()
        {
            List<string> titles = new List<string>();
            // XOpenDisplay with a null name opens the display named by the DISPLAY environment
            // variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero), children;
            // XQueryTree returns the root's children as a native array of count window IDs, which
            // must be freed with XFree.
            XQueryTree(display, XDefaultRootWindow(display), out _, out _, out children, out int count);
            // Each window ID is read at its offset in that array; XFetchName returns 0 for a
            // window with no name, and such windows are skipped.
            for (int i = 0; i < count; i++)
                if (XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out IntPtr name) != 0)
                {
                    // The name is copied into a managed string before its native buffer is freed.
                    titles.Add(Marshal.PtrToStringAnsi(name));
                    XFree(name);
                }
            XFree(children);
            XCloseDisplay(display);
            return titles;
        }

        [Fact]
        public void MoreTools_WordGroupAndStockDocking_StartTheProgramsBeside_WhichSignInFromTheHandOff()
        {
            // the page writes the hand-off files beside its program and starts the side programs from
            // there: a child process runs it from this folder, where the build lays them
            string dir = AppDomain.CurrentDomain.BaseDirectory, mark = Guid.NewGuid().ToString("N");
            // This test assembly runs under mono as a separate process with dir as its working
            // directory.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "NorraTor.DataViewer.Tests.exe") + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            // Environment variables pass to the processes the child starts, and that is how
            // finally finds them.
            psi.EnvironmentVariables["NORRATOR_TEST_RUN"] = mark;
            try
            {
                using (Process child = Process.Start(psi))
                {
                    // The child gets two minutes to exit.
                    Assert.True(child.WaitForExit(120000));
                    Assert.Equal(0, child.ExitCode);
                }
                // This waits up to 120 s until both side programs' windows are up, matched by
                // their exact titles.
                WaitFor(() => { List<string> titles = WindowTitles(); return titles.Contains("关键词自动分组（demo，当前客户：1001）") && titles.Contains("库存对接"); }, 120);
                // Neither hand-off file may be left beside the programs.
                Assert.False(File.Exists(Path.Combine(dir, "wordgroup.ld")));
                Assert.False(File.Exists(Path.Combine(dir, "stockdocking.ld")));
            }
            finally
            {
                // the programs the page started, found by the mark in their environment
                foreach (string pid in Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)))
                    try
                    {
                        // Numeric /proc entries are process IDs; processes that have exited or
                        // cannot be read throw, and those errors are ignored.
                        if (File.ReadAllText("/proc/" + pid + "/environ").Contains(mark)) Process.GetProcessById(int.Parse(pid)).Kill();
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is InvalidOperationException) { }
            }
        }

        [Fact]
        public void MoreTools_BidHelper_MovesAPackageWithASubfolderIntoTheInstallFolder()
        {
            // The package folder has a file and an x86 subfolder, so the copy has to recurse.
            string root = Path.Combine(Path.GetTempPath(), "dv_smb_" + Guid.NewGuid().ToString("N")), src = Path.Combine(root, "CymeLix"), dst = Path.Combine(root, "AGSmb");
            Directory.CreateDirectory(Path.Combine(src, "x86"));
            Directory.CreateDirectory(dst);
            File.WriteAllText(Path.Combine(src, "angsmb.exe"), "a");
            File.WriteAllText(Path.Combine(src, "x86", "sqlite.dll"), "b");
            // MoreToolAnGSmb is built with null, and its private CopyFile is called by reflection.
            Call(new NorraTor.DataViewer.DataViewer.SEMTool.MoreToolAnGSmb(null), "CopyFile", src, dst);
            Assert.True(File.Exists(Path.Combine(dst, "x86", "sqlite.dll")));
            // The source folder is gone afterwards, so the package was moved and not just copied.
            Assert.False(Directory.Exists(src));
            Directory.Delete(root, true);
        }
    }
}
