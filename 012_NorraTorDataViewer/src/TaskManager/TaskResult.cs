/*
 * Shows the run history of one task. The constructor stores the task record, maps its group to a
 * type label, converts it to a task object and loads that task's results through the data reader
 * into the grid. Clicking the download cell of a row lets the user save that run's result file
 * under a name built from the account, the task kind, the task name and the run date. The click
 * handler relies on the task field that init fills.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.DataController.TaskManager;
using NorraTor.Entity.TaskManager;

namespace NorraTor.DataViewer.TaskManager
{
    public partial class TaskResult : FrmBaseWithoutBottom
    {
        public AGTaskListClass taskInfo = new AGTaskListClass();
        private AGTask task = new AGTask();
        private DataReader dr = new DataReader();
        private BindingList<AGTaskExcuteResult> resultList = new BindingList<AGTaskExcuteResult>();

        public TaskResult(AGTaskListClass taskInfo)
        {
            InitializeComponent();
            // Assigned before init because init reads this field, and after InitializeComponent
            // because init writes into the labels and the grid.
            this.taskInfo = taskInfo;
            init();
        }

        private void init()
        {
            taskNameLb.Text = taskInfo.Name;
            if (taskInfo.Groupid == AGTask.groupid.AutoOnline)
            {
                taskTypeLb.Text = "自动上线";
            }
            else if (taskInfo.Groupid == AGTask.groupid.AutoOffline)
            {
                taskTypeLb.Text = "自动下线";
            }
            else if (taskInfo.Groupid == AGTask.groupid.RankMonitor || taskInfo.Groupid == AGTask.groupid.ranktask)
            {
                // Any other group leaves the designer placeholder text in the type label.
                taskTypeLb.Text = "排名监测";
            }

            // Kept in a field because the click handler later reads its TaskType and TaskName.
            task = TaskListClassToAGTask.TaskInfoToTask(taskInfo);
            resultList = dr.CheckTaskResult(task);
            gridControl1.DataSource = resultList;
        }

        private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column.FieldName != "DownLoad")
                return;

            AGTaskExcuteResult result = (AGTaskExcuteResult)gridView1.GetRow(e.RowHandle);
            // Only rows whose Status is 10 offer a download; clicks on any other row do nothing.
            if (result.Status != 10)
                return;

            string fileNameFormat = "{0}_{1}_{2}_{3}";
            DateTime runTime = DateTime.MinValue;
            // If ExcuteTime does not parse, runTime stays DateTime.MinValue, so the date part of
            // the name becomes "00010101".
            DateTime.TryParse(result.ExcuteTime, out runTime);

            SaveFileDialog saveDialog = new SaveFileDialog();
            string userName = UserInfoHelper.GetInstance().Account.UserName;
            if (task.TaskType == AGTask.groupid.AutoOnline || task.TaskType == AGTask.groupid.AutoOffline)
            {
                saveDialog.Filter = "文本(*.txt)|*.txt";
                // Produces a name shaped like account_label_taskName_yyyyMMdd.
                saveDialog.FileName = string.Format(fileNameFormat, userName, "自动上下线", task.TaskName, runTime.ToString("yyyyMMdd"));
            }
            else if (task.TaskType == AGTask.groupid.RankMonitor)
            {
                saveDialog.Filter = "Excel(*.xlsx)|*.xlsx";
                saveDialog.FileName = string.Format(fileNameFormat, userName, "排名监测", task.TaskName, runTime.ToString("yyyyMMdd"));
            }

            // Task types other than the ones handled above set neither a filter nor a file name,
            // so the dialog opens with its defaults.
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                FileZipAndUnzip downloader = new FileZipAndUnzip();
                downloader.downloadTaskResultFile(result.TaskResultUrl, saveDialog.FileName);
            }
        }
    }
}
