/*
 * Shows the tasks returned by dbCommand.GetTabsBidAllTask in a read-only grid. Each task becomes
 * one row of a new table with Chinese column captions, where the numeric status is turned into
 * text and the progress rate into a percentage. LoadTasks runs when the form loads, when 刷新 is
 * clicked and after the creation dialog closes, and each run replaces both Tasks and the grid's
 * data source. Double-clicking a row builds a workbook path from ResultFolder and the row's task
 * name, then opens that file or reports that it does not exist.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorraTor.DataController.AccData;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// The page MainForm opens for 标签调价: the bid changes by Baidu account tabs run so far
    /// (table TabsBidTask, written by FrmCreateTabsBid), newest first. 新建标签调价 opens
    /// FrmCreateTabsBid (whose 选择账户及标签 opens FrmSelectTabs); a double click on a task opens
    /// its result workbook (tabsbid\&lt;task&gt;.xlsx beside the program).
    /// </summary>
    public class FrmTabsBid : Form
    {
        /// <summary>
        /// Its columns are generated from the table that LoadTasks binds, so the "任务名称" column that
        /// grid_CellDoubleClick reads exists only after a load.
        /// </summary>
        private readonly DataGridView grid;
        private readonly Button btnNew;
        private readonly Button btnRefresh;
        /// <summary>
        /// One command object is kept for the form's lifetime and reused by every call to
        /// LoadTasks.
        /// </summary>
        private readonly AGAccDBCommand dbCommand = new AGAccDBCommand();

        public FrmTabsBid()
        {
            this.Text = "标签调价";
            this.ClientSize = new Size(1000, 560);
            grid = new DataGridView
            {
                Name = "gridTasks",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            grid.CellDoubleClick += grid_CellDoubleClick;
            btnNew = new Button { Name = "btnNew", Text = "新建标签调价", Width = 120 };
            btnNew.Click += btnNew_Click;
            btnRefresh = new Button { Name = "btnRefresh", Text = "刷新", Width = 80 };
            btnRefresh.Click += (s, e) => LoadTasks();
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.Add(btnNew);
            top.Controls.Add(btnRefresh);
            // The grid is added before the top panel, so the panel docks first and the filling
            // grid takes only the space left below it.
            this.Controls.Add(grid);
            this.Controls.Add(top);
            this.Load += (s, e) => LoadTasks();
        }

        /// <summary>The tasks as shown.</summary>
        public DataTable Tasks { get; private set; }

        /// <summary>Folder of the result workbooks (the one FrmCreateTabsBid writes to).</summary>
        public static string ResultFolder
        {
            // The path ends in a backslash, so a task name plus ".xlsx" can be appended to it
            // directly.
            get { return System.AppDomain.CurrentDomain.BaseDirectory + "tabsbid\\"; }
        }

        public void LoadTasks()
        {
            // These columns are untyped, so each column holds strings and the row values are
            // converted as they are added.
            DataTable dt = new DataTable();
            dt.Columns.Add("任务名称");
            dt.Columns.Add("账户");
            dt.Columns.Add("操作");
            dt.Columns.Add("状态");
            dt.Columns.Add("进度");
            dt.Columns.Add("成功数");
            dt.Columns.Add("总数");
            dt.Columns.Add("错误信息");
            dt.Columns.Add("创建时间");
            DataTable tasks = dbCommand.GetTabsBidAllTask();
            if (tasks != null)
            {
                foreach (DataRow r in tasks.Rows)
                {
                    int status;
                    // A status that fails to parse stays 0 and is shown as 失败.
                    int.TryParse(r["status"].ToString(), out status);
                    double rate;
                    // A rate that fails to parse stays 0; a rate of 0.5 is shown as 50% because P0
                    // formats with no decimals.
                    double.TryParse(r["processRate"].ToString(), out rate);
                    // The values are given in the same order as the columns declared above.
                    dt.Rows.Add(r["taskname"], r["username"], r["operation"], StatusText(status), rate.ToString("P0"),
                        r["successDealedCount"], r["totalCount"], r["remarks"], r["createtime"]);
                }
            }
            Tasks = dt;
            grid.DataSource = dt;
        }

        /// <summary>FrmCreateTabsBid's states: 1 done, 2 running as an API task, 0 failed.</summary>
        public static string StatusText(int status)
        {
            // Any value other than 1 or 2 falls to 失败, including negative numbers.
            switch (status)
            {
                case 1: return "成功";
                case 2: return "执行中";
                default: return "失败";
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and the using block disposes it
            // afterwards. The list is reloaded whether or not a task was created.
            using (FrmCreateTabsBid frm = new FrmCreateTabsBid())
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog(this);
            }
            LoadTasks();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a header gives a row index of -1, which has no task.
            if (e.RowIndex < 0) return;
            // A null task name becomes an empty string, which gives the path "tabsbid\.xlsx".
            string file = ResultFolder + Convert.ToString(grid.Rows[e.RowIndex].Cells["任务名称"].Value) + ".xlsx";
            if (File.Exists(file))
                Process.Start(file);
            else
                MessageBox.Show("文件不存在！", "提示");
        }
    }
}
