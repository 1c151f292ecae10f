/*
 * Shows the stored operation records of one page in a read-only grid, newest first, and opens a
 * record's file on double click. The constructor keeps the page key and builds the grid. The
 * form's Load event calls LoadRecords, which asks RecordController for that page's rows, sorts
 * them by startTime descending and copies each into a fixed eight-column table. That table becomes
 * both Records and the grid's DataSource. The subclasses only fix the page key and the window
 * title.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NorraTor.DataController;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// The operation records (004 RecordController, table RecordInfo) of one page, newest first;
    /// a double click on a row opens its file.
    /// </summary>
    public class FrmRecordList : Form
    {
        /// <summary>
        /// Key handed to RecordController.GetRecords, such as "uploadv2" for the upload subclass.
        /// </summary>
        private readonly string page;
        protected DataGridView grid;

        public FrmRecordList(string page, string title)
        {
            this.page = page;
            this.Text = title;
            this.Size = new Size(860, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellDoubleClick += grid_CellDoubleClick;
            this.Controls.Add(grid);
            this.Load += (s, e) => LoadRecords();
        }

        /// <summary>The records as shown: one row per run.</summary>
        public DataTable Records { get; private set; }

        public void LoadRecords()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("媒体");
            dt.Columns.Add("操作");
            dt.Columns.Add("类型");
            dt.Columns.Add("成功数", typeof(int));
            dt.Columns.Add("总数", typeof(int));
            dt.Columns.Add("文件");
            DataTable records = new RecordController().GetRecords(page);
            // A null result still binds the empty table, so the grid shows only the column
            // headers.
            if (records != null)
            {
                DataView view = records.DefaultView;
                // Sorting the view orders the loop below without reordering the returned table
                // itself.
                view.Sort = "startTime DESC";
                foreach (DataRowView r in view)
                {
                    int mediaId;
                    // An unparsable mediaId leaves 0, which is then passed to GetMediaName as is.
                    int.TryParse(r["mediaId"].ToString(), out mediaId);
                    // Replacing 'T' turns a stored "yyyy-MM-ddTHH:mm:ss" value into "yyyy-MM-dd
                    // HH:mm:ss" for display.
                    dt.Rows.Add(r["startTime"].ToString().Replace('T', ' '), r["endTime"].ToString().Replace('T', ' '),
                        NorraTor.Function.CLFunction.GetMediaName(mediaId), r["des1"], r["des2"],
                        Convert.ToInt32(r["cnt1"]), Convert.ToInt32(r["cnt2"]), r["fileName"]);
                }
            }
            Records = dt;
            grid.DataSource = dt;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            string file = Convert.ToString(grid.Rows[e.RowIndex].Cells["文件"].Value);
            // An empty path or a file that no longer exists shows a message instead of starting a
            // process.
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
                Process.Start(file);
            else
                MessageBox.Show("文件不存在！", "提示");
        }
    }

    /// <summary>Records of the quick-upload page (FrmUploadV2/FrmUploadBoard, IxdatoDBController page "uploadv2").</summary>
    public class FrmUploadRecord : FrmRecordList
    {
        public FrmUploadRecord() : base("uploadv2", "快速上传记录") { }
    }

    /// <summary>Records of the quick-bid page (FrmQuickBid, Des3 "快速调价").</summary>
    public class FrmUpdatePriceRecord : FrmRecordList
    {
        public FrmUpdatePriceRecord() : base("快速调价", "快速调价记录") { }
    }
}
