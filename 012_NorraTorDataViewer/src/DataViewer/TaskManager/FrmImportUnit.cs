/*
 * Imports batch pause and unpause tasks from the first sheet of an .xlsx workbook. The browse
 * button checks the sheet's column headers and keeps the path in lb_filename. The confirm button
 * starts a BackgroundWorker whose DoWork turns each complete row into two scopes, one for the
 * start time and one for the end time. Those scopes are sorted by level (unit or plan) and by
 * operation, grouped by time with duplicates dropped, and passed to SetTask. SetTask uploads and
 * saves one task per distinct time. Progress values 0, 80 and 100 carry start, failure and success
 * back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataController;
using NorraTor.DataController.TaskManager;
using NorraTor.DDL;
using NorraTor.Function;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.ComponentModel;
using NorraTor.Entity.TaskManager;
using DevExpress.XtraWaitForm;

namespace NorraTor.DataViewer.DataViewer.TaskManager
{
    public partial class FrmImportUnit : Form
    {
        /// <summary>
        /// Created once in the constructor and reused for every import, so a second run can only
        /// start after the previous DoWork has returned.
        /// </summary>
        private BackgroundWorker worker = null;

        public FrmImportUnit()
        {
            InitializeComponent();

            #region 定义异步线程相关
            // DoWork runs on a pool thread, while ProgressChanged is raised back on the form's
            // thread, so every control change happens in worker_ProgressChanged.
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.WorkerReportsProgress = true;//报告进度更新
            worker.WorkerSupportsCancellation = true;//取消正在执行的异步进度
            //传递已执行工作的进度和已完成任务的百分比
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            #endregion
        }
        #region 异步线程
        /// <summary>
        /// 传递已执行工作的进度和已完成任务的百分比
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
             // Progress values act as status codes rather than percentages: 0 means started, 80
             // means failed, 100 means finished, and any other value is ignored.
             if (e.ProgressPercentage == 0)
            {
                progressPanel1.Visible = true;
                // Disabling all three buttons keeps a second RunWorkerAsync or a new file choice
                // from starting while the import is running.
                this.simpleButton1.Enabled = this.simpleButton2.Enabled = this.simpleButton3.Enabled = false;
            }
            else if (e.ProgressPercentage == 80)
            {
                MessageBox.Show("添加任务的时候报出异常");
                this.progressPanel1.Visible = false;
                this.simpleButton1.Enabled = this.simpleButton2.Enabled = this.simpleButton3.Enabled = true;
            }
            else if (e.ProgressPercentage == 100)
            {
                this.progressPanel1.Visible = false;
                this.simpleButton1.Enabled = this.simpleButton2.Enabled = this.simpleButton3.Enabled = true;
                MessageBox.Show("任务添加完成");
                // Setting DialogResult closes the form when it is shown modally, handing OK to the
                // caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// 执行异步操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reported before any file work, so the progress panel appears and the buttons lock
            // even if opening the workbook fails at once.
            worker.ReportProgress(0);//传递已完成任务的百分比
            try
            {
                // The path comes from the label that simpleButton2_Click fills only after
                // CheckImportFile has accepted the file.
                IWorkbook workbook = Factory.GetWorkbook(this.lb_filename.Text);
                // FormattedText returns each cell as its displayed text, so the time columns reach
                // GetUnitInfoFromRow and GetPlanInfoFromRow as strings and are parsed there.
                DataSet ds = workbook.GetDataSet(GetDataFlags.FormattedText);
                DataTable tdata = ds.Tables[0];
                Dictionary<DateTime, List<AGTaskScope>> unitPauseScopes = new Dictionary<DateTime, List<AGTaskScope>>();
                Dictionary<DateTime, List<AGTaskScope>> unitUnPauseScopes = new Dictionary<DateTime, List<AGTaskScope>>();
                // Unit-level scopes from every row, split by operation; both the start and the end
                // of a row land in one of these two lists.
                List<AGTaskScope> dicPause = new List<AGTaskScope>();
                List<AGTaskScope> dicUnPause = new List<AGTaskScope>();

                // Plan-level counterparts of dicPause and dicUnPause, filled from rows whose "单元"
                // cell is empty.
                List<AGTaskScope> planPauseScopes = new List<AGTaskScope>();
                List<AGTaskScope> planUnPauseScopes = new List<AGTaskScope>();

                int index = 0;
                KeywordTaskInfo Kinfo;
                KeywordTaskInfo EKinfo;
                foreach (DataRow dr in tdata.Rows)
                {
                    // index counts data rows from 1, so the log entry for a skipped row names its
                    // position in the sheet.
                    index++;
                    if (CheckRow(dr))
                    {
                        // A filled "单元" cell makes the row unit-level, and an empty one makes it
                        // plan-level, so one sheet can mix both levels.
                        if (!dr.IsNull("单元")&&!string.IsNullOrEmpty(dr["单元"].ToString()))
                        {
                            Kinfo = GetUnitInfoFromRow(dr, "开始时间", "开始操作");
                            EKinfo = GetUnitInfoFromRow(dr, "结束时间", "结束操作");
                            // Only the exact text "启用" goes to the unpause list, and any other
                            // operation text counts as a pause. For example, a row with start "启用"
                            // and a different end operation yields an unpause scope at its start
                            // time and a pause scope at its end time.
                            if (Kinfo.Opname == "启用") dicUnPause.Add(TransToUnitAGScope(Kinfo));
                            else dicPause.Add(TransToUnitAGScope(Kinfo));

                            if (EKinfo.Opname == "启用") dicUnPause.Add(TransToUnitAGScope(EKinfo));
                            else dicPause.Add(TransToUnitAGScope(EKinfo));

                        }
                        else
                        {

                            Kinfo = GetPlanInfoFromRow(dr, "开始时间", "开始操作");
                            EKinfo = GetPlanInfoFromRow(dr, "结束时间", "结束操作");

                            if (Kinfo.Opname=="启用") planUnPauseScopes.Add(TransToPlanAGScope(Kinfo));
                            else planPauseScopes.Add(TransToPlanAGScope(Kinfo));

                            if (EKinfo.Opname == "启用") planUnPauseScopes.Add(TransToPlanAGScope(EKinfo));
                            else planPauseScopes.Add(TransToPlanAGScope(EKinfo));
                        }
                    }
                    else
                    {
                        CLLog.Error(string.Format("{0}行有空", index));
                    }
                }

                // Each list becomes a time-keyed dictionary with repeated targets removed; each
                // key later becomes one task.
                Dictionary<DateTime, List<AGTaskScope>> unitaskDicPause = TransToUnitScopeDic(dicPause);
                Dictionary<DateTime, List<AGTaskScope>> unittaskDicUnPause = TransToUnitScopeDic(dicUnPause);
                Dictionary<DateTime, List<AGTaskScope>> plantaskDicPause = TransToPlanScopeDic(planPauseScopes);
                Dictionary<DateTime, List<AGTaskScope>> plantaskDicUnPause = TransToPlanScopeDic(planUnPauseScopes);
                // SetTask, which creates both pause and unpause tasks, is called for a level only
                // when that level has pause entries. A level whose rows are all "启用" therefore
                // gets no tasks at all.
                if (unitaskDicPause.Count > 0)
                    SetTask(unitaskDicPause, unittaskDicUnPause, "单元");
                if (plantaskDicPause.Count > 0)
                    SetTask(plantaskDicPause, plantaskDicUnPause, "计划");

            }
            catch (Exception ex)
            {
                // Any exception from reading, parsing or SetTask ends the run here, so tasks saved
                // before the exception stay saved while the UI shows the failure message.
                CLLog.Error(ex.Message, ex);
                worker.ReportProgress(80);
                return;
            }
            // Reached only when no exception was thrown, which is what shows the completion
            // message and closes the form.
            worker.ReportProgress(100);
        }

        /// <summary>
        /// A row counts as complete only when each of the six columns is neither DBNull nor empty
        /// text. "单元" is not checked, because an empty unit is what selects the plan level.
        /// </summary>
        private bool CheckRow(DataRow dr)
        {
            if (dr.IsNull("账号")) return false;
            if (dr.IsNull("计划")) return false;
            if (dr.IsNull("开始时间")) return false;
            if (dr.IsNull("开始操作")) return false;
            if (dr.IsNull("结束时间")) return false;
            if (dr.IsNull("结束操作")) return false;

            if (string.IsNullOrEmpty(dr["账号"].ToString())) return false;
            if (string.IsNullOrEmpty(dr["计划"].ToString())) return false;
            if (string.IsNullOrEmpty(dr["开始时间"].ToString())) return false;
            if (string.IsNullOrEmpty(dr["开始操作"].ToString())) return false;
            if (string.IsNullOrEmpty(dr["结束时间"].ToString())) return false;
            if (string.IsNullOrEmpty(dr["结束操作"].ToString())) return false;
            return true;
        }
        #endregion
        /// <summary>
        /// Checks only that the first sheet's headers include the seven columns, not the cell
        /// contents. An unreadable file is logged and treated the same as a wrong header.
        /// </summary>
        private bool CheckImportFile(string filename)
        {
            try
            {
                IWorkbook workbook = Factory.GetWorkbook(filename);
                DataSet ds = workbook.GetDataSet(GetDataFlags.FormattedText);
                DataTable tdata = ds.Tables[0];
                if (!tdata.Columns.Contains("账号")) return false;
                if (!tdata.Columns.Contains("计划")) return false;
                if (!tdata.Columns.Contains("单元")) return false;
                if (!tdata.Columns.Contains("开始时间")) return false;
                if (!tdata.Columns.Contains("开始操作")) return false;
                if (!tdata.Columns.Contains("结束时间")) return false;
                if (!tdata.Columns.Contains("结束操作")) return false;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                return false;
            }
            return true;
        }



        private void simpleButton2_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Multiselect = true;
            fd.Title = "请选择文件";
            fd.Filter = "所有文件(*.xlsx)|*.xlsx";

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On failure the label keeps its previous value, so an earlier valid file stays
                // selected.
                if (this.CheckImportFile(fd.FileName))
                {
                    this.lb_filename.Text = fd.FileName;
                }
                else
                {
                    MessageBox.Show("导入文件的列名称有误");
                    return;
                }
            }
        }

        /// <summary>
        /// Convert.ToDateTime parses the displayed text using the current culture, and text it
        /// cannot read throws a FormatException. DoWork catches that and reports 80. The indexers
        /// also throw if a column such as "媒体" is missing from the sheet.
        /// </summary>
        private KeywordTaskInfo GetUnitInfoFromRow(DataRow dr, string timeField, string opField)
        {
            string time = dr[timeField].ToString();
            DateTime dt = Convert.ToDateTime(time);
            string op = dr[opField].ToString();
            string media = dr["媒体"].ToString();
            string accname = dr["账号"].ToString();
            string plan = dr["计划"].ToString();
            string unit = dr["单元"].ToString();
            KeywordTaskInfo info = new KeywordTaskInfo()
            {
                Media = media,
                Accname = accname,
                Plan = plan,
                Unit = unit,
                Opname = op,
                Time = dt
            };
            return info;
        }

        /// <summary>
        /// Same as GetUnitInfoFromRow except that Unit is left unset, because plan-level scopes
        /// carry no unit name.
        /// </summary>
        private KeywordTaskInfo GetPlanInfoFromRow(DataRow dr,string timeField,string opField)
        {
            string time = dr[timeField].ToString();
            DateTime dt = Convert.ToDateTime(time);
            string op = dr[opField].ToString();
            string media = dr["媒体"].ToString();
            string accname = dr["账号"].ToString();
            string plan = dr["计划"].ToString();
            KeywordTaskInfo info = new KeywordTaskInfo()
            {
                Media = media,
                Accname = accname,
                Plan = plan,
                Opname = op,
                Time = dt
            };
            return info;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The label text is the only sign that a checked file was chosen, and it is empty
            // until simpleButton2_Click accepts one.
            if (!string.IsNullOrEmpty(lb_filename.Text))
            {
                worker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("请先导入文件");
                return;
            }
        }

        /// <summary>
        /// 将任务按照时间分类
        /// </summary>
        /// <param name="scopes"></param>
        /// <returns></returns>
        private Dictionary<DateTime, List<AGTaskScope>> TransToUnitScopeDic(List<AGTaskScope> scopes)
        {
            // Groups scopes by their full Time value and keeps only the first scope for each
            // account, plan and unit at that time. For example, inputs (T1,a,p,u1), (T1,a,p,u1),
            // (T1,a,p,u2) and (T2,a,p,u1) give T1:[u1,u2] and T2:[u1]. Every key gets at least one
            // scope, because the first scope with a new time always passes the check. Times on the
            // same day but at different hours form separate keys.
            Dictionary<DateTime, List<AGTaskScope>> taskDic = new Dictionary<DateTime, List<AGTaskScope>>();
            Dictionary<DateTime, Dictionary<string, Dictionary<string, List<string>>>> unitDic = new Dictionary<DateTime, Dictionary<string, Dictionary<string, List<string>>>>();
            List<string> unitArr;
            foreach (AGTaskScope scope in scopes)
            {
                if (!unitDic.ContainsKey(scope.Time))
                {
                    unitDic.Add(scope.Time, new Dictionary<string, Dictionary<string, List<string>>>());
                }
                if (!taskDic.ContainsKey(scope.Time))
                {
                    taskDic.Add(scope.Time,new List<AGTaskScope>());
                }
                if (!unitDic[scope.Time].ContainsKey(scope.AccName))
                {
                    unitDic[scope.Time].Add(scope.AccName, new Dictionary<string, List<string>>());
                }
                if (!unitDic[scope.Time][scope.AccName].ContainsKey(scope.PlanName))
                {
                    unitDic[scope.Time][scope.AccName].Add(scope.PlanName, new List<string>());
                }
                unitArr = unitDic[scope.Time][scope.AccName][scope.PlanName];
                if (!unitArr.Contains(scope.UnitName))
                {
                    unitArr.Add(scope.UnitName);
                    taskDic[scope.Time].Add(scope);
                }

            }
            return taskDic;
        }

        /// <summary>
        /// Plan-level version of TransToUnitScopeDic: the duplicate key is the account and plan at
        /// each Time, so two rows for the same plan and time produce one scope.
        /// </summary>
        private Dictionary<DateTime, List<AGTaskScope>> TransToPlanScopeDic(List<AGTaskScope> scopes)
        {
            Dictionary<DateTime, List<AGTaskScope>> taskDic = new Dictionary<DateTime, List<AGTaskScope>>();
            Dictionary<DateTime, Dictionary<string, List<string>>> unitDic = new Dictionary<DateTime, Dictionary<string, List<string>>>();
            List<string> unitArr;
            foreach (AGTaskScope scope in scopes)
            {
                if (!unitDic.ContainsKey(scope.Time))
                {
                    unitDic.Add(scope.Time, new Dictionary<string, List<string>>());
                }
                if (!taskDic.ContainsKey(scope.Time))
                {
                    taskDic.Add(scope.Time, new List<AGTaskScope>());
                }
                if (!unitDic[scope.Time].ContainsKey(scope.AccName))
                {
                    unitDic[scope.Time].Add(scope.AccName, new List<string>());
                }
                unitArr = unitDic[scope.Time][scope.AccName];
                if (!unitArr.Contains(scope.PlanName))
                {
                    unitArr.Add(scope.PlanName);
                    taskDic[scope.Time].Add(scope);
                }
            }
            return taskDic;
        }

        /// <summary>
        /// Creates one pause task per key of pauseDic and then one unpause task per key of
        /// unpauseDic. For each task it uploads the scope list, computes the schedule and saves the
        /// configuration, in that order. The first failure throws, and tasks already saved in this
        /// call are not undone here.
        /// </summary>
        private void SetTask(Dictionary<DateTime, List<AGTaskScope>> pauseDic, Dictionary<DateTime, List<AGTaskScope>> unpauseDic,string level)
        {
            // The current user's CID is read once and stamped on every task created in this call.
            int cid = UserInfoHelper.GetInstance().Account.UserCID;
            FileZipAndUnzip fileZipUnzip = new FileZipAndUnzip();
            DataReader reader = new DataReader();
            int pauseIndex = 0;
            int unpauseIndex = 0;
            foreach (DateTime time in pauseDic.Keys)
            {
                DateTime dt = time;
                List<AGTaskScope> scopes = pauseDic[dt];
                AGTask agt = new AGTask();
                // The email text is trimmed and stored as typed; separating several addresses with
                // ';' is left to whatever sends the mail.
                if (!string.IsNullOrEmpty(this.txt_email.Text.Trim()))
                {
                    agt.SendEmail = true;
                    agt.EmailAddress = this.txt_email.Text.Trim();
                }
                agt.AppId = 2;
                agt.Cid = cid;
                agt.TaskType = AGTask.groupid.Pause;
                agt.Pause = true;
                // The name joins the level, a timestamp taken to the second and a running index.
                // The index (0, 1, 2 ...) keeps tasks created within the same second distinct.
                agt.TaskName = level + "-下线任务" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + pauseIndex.ToString();
                agt.CronType = AGTask.scheduleType.Never;

                agt.TaskSchedule.ScheduleType = Schedule_Type.Daily;
                agt.TaskSchedule.ReccurringDate = "1";
                // A pause takes effect from midnight after the given date, as the form's
                // instructions describe. For example, a time of day D at 15:30 gives an execution
                // time of midnight on day D+1 and an end at midnight on day D+2.
                agt.TaskSchedule.ExcuteTime = dt.Date.AddDays(1);
                agt.TaskSchedule.StartDate = agt.TaskSchedule.ExcuteTime;
                agt.TaskSchedule.EndDate = agt.TaskSchedule.ExcuteTime.AddDays(1);

                // The scope list is packaged and uploaded before the schedule is computed and the
                // task config is saved. A false flag throws, which ends the run with signal 80.
                bool xml = fileZipUnzip.XmlToZipAndWeb(agt, true, scopes );
                if (!xml) throw new InvalidOperationException("任务范围上传失败: " + agt.TaskName);
                CronAndUncron.CronSchedule(agt);
                bool success = reader.AddTaskConifg(agt);
                CLLog.Info("success = " + success);
                if (!success) throw new InvalidOperationException("任务配置保存失败: " + agt.TaskName);
                pauseIndex++;
            }
            foreach (DateTime time in unpauseDic.Keys)
            {
                DateTime dt = time;
                List<AGTaskScope> scopes = unpauseDic[dt];
                AGTask agt = new AGTask();
                if (!string.IsNullOrEmpty(this.txt_email.Text.Trim()))
                {
                    agt.SendEmail = true;
                    agt.EmailAddress = this.txt_email.Text.Trim();
                }
                agt.AppId = 2;
                agt.Cid = cid;
                agt.TaskType = AGTask.groupid.UnPause;
                agt.Pause = false;
                // Numbered separately from pause tasks, so a pause task and an unpause task can
                // both end in "_0" with different level labels.
                agt.TaskName = level + "-上线任务" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + unpauseIndex.ToString();
                agt.CronType = AGTask.scheduleType.Never;

                agt.TaskSchedule.ScheduleType = Schedule_Type.Daily;
                agt.TaskSchedule.ReccurringDate = "1";
                // An unpause takes effect from midnight at the start of the given date itself. For
                // example, any time on day D gives an execution time of midnight on day D and an
                // end at midnight on day D+1.
                agt.TaskSchedule.ExcuteTime = dt.Date;
                agt.TaskSchedule.StartDate = agt.TaskSchedule.ExcuteTime;
                agt.TaskSchedule.EndDate = agt.TaskSchedule.ExcuteTime.AddDays(1);

                // Follows the same upload, schedule and save order as the pause loop, with the
                // same exceptions ending the run with signal 80.
                bool xml = fileZipUnzip.XmlToZipAndWeb(agt, true, scopes);
                if (!xml) throw new InvalidOperationException("任务范围上传失败: " + agt.TaskName);
                CronAndUncron.CronSchedule(agt);
                bool success = reader.AddTaskConifg(agt);
                CLLog.Info("success = " + success);
                if (!success) throw new InvalidOperationException("任务配置保存失败: " + agt.TaskName);
                unpauseIndex++;
            }
        }

        private List<AGTask> GetAGTasksFromUnpause(List<AGTaskScope> scopes)
        {
            List<AGTask> tasks = new List<AGTask>();
            AGTask task;
            foreach (AGTaskScope scope in scopes)
            {
                task = new AGTask();
                task.TaskType = AGTask.groupid.UnPause;
                task.Pause = false;

            }
            return tasks;
        }

        private List<AGTask> GetAGTasksFrompause(List<AGTaskScope> scopes)
        {
            List<AGTask> tasks = new List<AGTask>();
            AGTask task;
            foreach (AGTaskScope scope in scopes)
            {
                task = new AGTask();
                task.TaskType = AGTask.groupid.Pause;
                task.Pause = true;

            }
            return tasks;
        }

        /// <summary>
        /// Copies the row's account, plan, unit and time into a unit-grain scope. Media and
        /// operation are not carried over, because the choice of list already records the
        /// operation.
        /// </summary>
        private AGTaskScope TransToUnitAGScope(KeywordTaskInfo info)
        {
            AGTaskScope scope = new AGTaskScope()
            {
                Grain = GrainLevel.GL_Unit,
                AccName = info.Accname,
                PlanName = info.Plan,
                UnitName = info.Unit,
                Time = info.Time
            };
            return scope;
        }
        /// <summary>
        /// Plan-grain scope with no unit name; TransToPlanScopeDic groups these by account and plan
        /// only.
        /// </summary>
        private AGTaskScope TransToPlanAGScope(KeywordTaskInfo info)
        {
            AGTaskScope scope = new AGTaskScope()
            {
                Grain = GrainLevel.GL_Plan,
                AccName = info.Accname,
                PlanName = info.Plan,
                Time = info.Time
            };
            return scope;
        }

        /// <summary>
        /// Closes the form without importing; this button is disabled while an import runs.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

    }
}
