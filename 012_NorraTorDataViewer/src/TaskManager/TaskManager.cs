/*
 * Lists the current user's scheduled tasks in a read-only grid and routes each toolbar action to a
 * dialog or to DataReader. InitCtr reloads taskList from the reader and rebinds the grid. Each
 * action that reports success, by an OK dialog result or a true return, calls InitCtr again, so
 * the grid is reloaded after every change. Row-based actions go through selectedTask, which maps
 * the grid's current row index back into taskList.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.DDL;
using NorraTor.DataController.TaskManager;
using NorraTor.DataViewer.DataViewer.TaskManager;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataViewer.TaskManager
{
    /// <summary>
    /// 任务管理: the user's scheduled tasks at the task scheduler (through DataReader), with
    /// their last and next run; tasks are imported from Excel (FrmImportUnit), edited
    /// (EditTaskForm; budget tasks in FrmUpdateBudgetConf), paused or resumed, deleted, and their
    /// results read (TaskResult).
    /// </summary>
    public class TaskManager : UserControl
    {
        private readonly DataReader dataReader = new DataReader();
        private BindingList<AGTaskListClass> taskList = new BindingList<AGTaskListClass>();

        private DataGridView taskGrid;
        private FlowLayoutPanel toolPanel;
        private Button btnRefresh;
        private Button btnImport;
        private Button btnEdit;
        private Button btnResult;
        private Button btnPause;
        private Button btnDelete;

        public TaskManager()
        {
            InitializeComponent();
        }

        /// <summary>The tasks listed.</summary>
        public BindingList<AGTaskListClass> TaskList { get { return taskList; } }

        /// <summary>Loads the task list.</summary>
        public void InitCtr()
        {
            try
            {
                // A null result becomes an empty list, and a thrown exception is logged and also
                // gives an empty list. Either way the grid stays bound and selectedTask finds no
                // row.
                taskList = dataReader.GetClientTaskBindingList() ?? new BindingList<AGTaskListClass>();
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("加载任务列表失败！", ex);
                taskList = new BindingList<AGTaskListClass>();
            }
            taskGrid.DataSource = taskList;
        }

        private AGTaskListClass selectedTask()
        {
            // The row index is used directly as the list index, which matches because the grid is
            // bound straight to taskList and users cannot add rows. The bounds check also catches
            // an index left over from an earlier list.
            if (taskGrid.CurrentRow == null || taskGrid.CurrentRow.Index < 0 || taskGrid.CurrentRow.Index >= taskList.Count)
            {
                InfoBox.ShowOKMessageBox("请选择任务！");
                return null;
            }
            return taskList[taskGrid.CurrentRow.Index];
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            InitCtr();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (FrmImportUnit frm = new FrmImportUnit())
            {
                if (frm.ShowDialog() == DialogResult.OK) InitCtr();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            AGTaskListClass info = selectedTask();
            if (info == null) return;
            // Budget tasks use their own dialog and skip the conversion and rewriting below.
            if (info.Groupid == AGTask.groupid.taskToSetBudget)
            {
                using (FrmUpdateBudgetConf frm = new FrmUpdateBudgetConf(info))
                {
                    if (frm.ShowDialog() == DialogResult.OK) InitCtr();
                }
                return;
            }
            // Converts the listed row into an editable task. Any of the three rank group ids then
            // becomes RANK. Every other task is classed by its name: a name containing 下线 becomes
            // a download task, and any other name, including a null one, an upload task.
            AGTask task = TaskListClassToAGTask.TaskInfoToTask(info);
            // The edit form loads the scope of a rank task or of an on-/off-line task, and
            // unpacks a periodic (cron) or one-off (date) trigger into the schedule page.
            if (info.Groupid == AGTask.groupid.ranktask || info.Groupid == AGTask.groupid.RANK || info.Groupid == AGTask.groupid.RankMonitor)
                task.TaskType = AGTask.groupid.RANK;
            else
                task.TaskType = (info.Name ?? string.Empty).Contains("下线") ? AGTask.groupid.WEIXIN_DOWNLOAD : AGTask.groupid.WEIXIN_UPLOAD;
            // The scheduler's cron and date kinds are renamed to PERIOD and ONCE; any other kind
            // passes through unchanged.
            if (task.CronType == AGTask.scheduleType.cron) task.CronType = AGTask.scheduleType.PERIOD;
            else if (task.CronType == AGTask.scheduleType.date) task.CronType = AGTask.scheduleType.ONCE;
            using (EditTaskForm frm = new EditTaskForm())
            {
                frm.task = task;
                frm.taskInfoList = taskList;
                if (frm.ShowDialog() == DialogResult.OK) InitCtr();
            }
        }

        private void btnResult_Click(object sender, EventArgs e)
        {
            AGTaskListClass info = selectedTask();
            if (info == null) return;
            using (TaskResult frm = new TaskResult(info))
            {
                frm.ShowDialog();
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            AGTaskListClass info = selectedTask();
            if (info == null) return;
            // Pause is the task's current state: a paused task is resumed, a running one paused.
            if (dataReader.UpdateTaskConfigStatus(info, !info.Pause)) InitCtr();
            else InfoBox.ShowOKMessageBox("操作失败！");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            AGTaskListClass info = selectedTask();
            if (info == null) return;
            // Only an OK answer goes on to the delete; the task name is quoted in the prompt.
            if (InfoBox.Show(string.Format("确定删除任务\"{0}\"吗？", info.Name), "提示", true, true) != DialogResult.OK) return;
            if (dataReader.DeleteTaskConfig(info)) InitCtr();
            else InfoBox.ShowOKMessageBox("删除失败！");
        }

        /// <summary>
        /// Each toolbar button sizes itself to its text and gets its click handler here, so
        /// InitializeComponent builds each button in one line.
        /// </summary>
        private static Button toolButton(string name, string text, EventHandler click)
        {
            Button b = new Button { Name = name, Text = text, AutoSize = true };
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            this.toolPanel = new FlowLayoutPanel();
            this.taskGrid = new DataGridView();
            this.btnRefresh = toolButton("btnRefresh", "刷新", this.btnRefresh_Click);
            this.btnImport = toolButton("btnImport", "导入上下线任务", this.btnImport_Click);
            this.btnEdit = toolButton("btnEdit", "编辑", this.btnEdit_Click);
            this.btnResult = toolButton("btnResult", "查看结果", this.btnResult_Click);
            this.btnPause = toolButton("btnPause", "暂停/启用", this.btnPause_Click);
            this.btnDelete = toolButton("btnDelete", "删除", this.btnDelete_Click);
            ((ISupportInitialize)this.taskGrid).BeginInit();
            this.SuspendLayout();
            this.toolPanel.Dock = DockStyle.Top;
            this.toolPanel.Height = 34;
            this.toolPanel.Controls.AddRange(new Control[] { btnRefresh, btnImport, btnEdit, btnResult, btnPause, btnDelete });
            this.taskGrid.Name = "taskGrid";
            this.taskGrid.Dock = DockStyle.Fill;
            this.taskGrid.ReadOnly = true;
            this.taskGrid.AllowUserToAddRows = false;
            this.taskGrid.AllowUserToDeleteRows = false;
            this.taskGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.taskGrid.MultiSelect = false;
            this.taskGrid.AutoGenerateColumns = false;
            this.taskGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "任务名称", Width = 220 });
            this.taskGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Groupid", HeaderText = "任务类型", Width = 120 });
            this.taskGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "PreTime", HeaderText = "上次执行", Width = 140 });
            this.taskGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "NextTime", HeaderText = "下次执行", Width = 140 });
            this.taskGrid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Pause", HeaderText = "已暂停", Width = 60 });
            this.taskGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Status", HeaderText = "状态", Width = 60 });
            this.Controls.Add(this.taskGrid);
            this.Controls.Add(this.toolPanel);
            this.Name = "TaskManager";
            this.Size = new Size(830, 498);
            ((ISupportInitialize)this.taskGrid).EndInit();
            this.ResumeLayout(false);
        }
    }
}
