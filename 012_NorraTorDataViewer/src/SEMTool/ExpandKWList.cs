/*
 * Reads root lines from the text box, drops blank and repeated lines, and expands each root on a
 * background thread. Each expansion calls DataReader.GetKeywordsByModeOrderLimit and asks for up
 * to LimitPerRoot words. All results collect in one table with one row per distinct word per root.
 * showResult then runs on the UI thread through BeginInvoke: it stores the table as Result, copies
 * it into the sheet, re-enables the buttons and shows any collected messages. Export saves the
 * sheet's workbook under a name made from the user name, the title and today's date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// 词根拓词: expands roots (one a line; words of a line separated by spaces must all occur)
    /// into the search words of the word service (019, through DataReader), most searched first,
    /// shown in the sheet and exported to Excel.
    /// </summary>
    public class ExpandKWList : NorraTor.Controls.BaseOperationControl
    {
        /// <summary>Most words asked for per root.</summary>
        public const int LimitPerRoot = 500;

        /// <summary>
        /// These captions pair by index with the widths below and follow the column order of the
        /// table built in expand.
        /// </summary>
        private readonly string[] formatExpand = new string[] { "词根", "关键词", "搜索量", "展现量", "点击量" };
        private readonly double[] formatExpandWidth = new double[] { 15, 30, 10, 10, 10 };

        private TextBox txtRoots;
        private Button btnExpand;
        private Button btnExport;
        private Label lblRoots;
        private Label lblInfo;
        private NorraTor.Controls.AGCell agCell;
        /// <summary>
        /// Holds the thread of the last run, which AbortThread stops.
        /// </summary>
        private Thread workthread = null;

        /// <summary>The expanded words of the last run (root, keyword, pv, imp, click).</summary>
        public DataTable Result { get; private set; }

        public ExpandKWList()
        {
            InitializeComponent();
        }

        /// <summary>Lays out the sheet with its header row.</summary>
        public void Init()
        {
            agCell.InitWorkbookFormat("词根拓词", formatExpand, formatExpandWidth);
        }

        /// <summary>Stops a running expansion (the page is closing).</summary>
        public void AbortThread()
        {
            if (workthread != null && workthread.IsAlive)
            {
                try { workthread.Abort(); } catch (Exception ex) { CLLog.Error("AbortThread", ex); }
            }
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            // Splitting on both CR and LF and dropping empty entries turns "a\r\n\r\nb" into "a"
            // and "b".
            string[] roots = txtRoots.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> list = new List<string>();
            foreach (string r in roots)
            {
                string root = r.Trim();
                // The comparison is made after trimming, so " 鲜花 " and "鲜花" count once; it is
                // case-sensitive.
                if (root.Length > 0 && !list.Contains(root)) list.Add(root);
            }
            if (list.Count == 0)
            {
                InfoBox.ShowOKMessageBox("请输入词根！");
                return;
            }
            // Both buttons stay disabled until showResult, so the page starts no second run while
            // one is in progress.
            btnExpand.Enabled = btnExport.Enabled = false;
            lblInfo.Text = "拓词中...";
            workthread = new Thread(() => expand(list));
            workthread.IsBackground = true;
            workthread.Start();
        }

        private void expand(List<string> roots)
        {
            DataTable dt = new DataTable("ExpandKW");
            dt.Columns.Add("Root", typeof(string));
            dt.Columns.Add("KeyWord", typeof(string));
            dt.Columns.Add("Pv", typeof(int));
            dt.Columns.Add("Imp", typeof(int));
            dt.Columns.Add("Click", typeof(int));
            string msg = string.Empty;
            try
            {
                DataReader reader = new DataReader();
                foreach (string root in roots)
                {
                    // Words split on spaces, tabs and the full-width space, so "a b" is passed as
                    // two words.
                    string[] words = root.Split(new char[] { ' ', '\t', '　' }, StringSplitOptions.RemoveEmptyEntries);
                    List<BaiduSearchKeyword> found = reader.GetKeywordsByModeOrderLimit(words, 1, LimitPerRoot, 1);
                    // When the service returns nothing, a message is recorded for that root and
                    // the remaining roots still run.
                    if (found == null)
                    {
                        msg += string.Format("词根\"{0}\"：拓词服务无返回。\r\n", root);
                        continue;
                    }
                    // The seen set is rebuilt for each root, so the same word can appear once
                    // under each of two roots.
                    HashSet<string> seen = new HashSet<string>();
                    foreach (BaiduSearchKeyword k in found)
                    {
                        // Query is preferred and RawQuery is the fallback; a word with both empty
                        // is skipped.
                        string word = string.IsNullOrEmpty(k.Query) ? k.RawQuery : k.Query;
                        if (string.IsNullOrEmpty(word) || !seen.Add(word)) continue;
                        dt.Rows.Add(root, word, k.Pv, k.Imp, k.Click);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // When the page aborts the thread, nothing is posted back to the page.
                return;
            }
            catch (Exception ex)
            {
                // Other failures keep the rows collected so far and append the error text, so
                // partial results are still shown.
                CLLog.Error("词根拓词失败！", ex);
                msg += ex.Message;
            }
            // BeginInvoke moves the display onto the UI thread, because the sheet and labels must
            // not be touched from this worker thread.
            this.BeginInvoke(new Action(() => showResult(dt, msg)));
        }

        private void showResult(DataTable dt, string msg)
        {
            Result = dt;
            // Resetting the sheet clears the previous run; the data is copied in from row 1, below
            // the header in row 0.
            agCell.InitWorkbookFormat("词根拓词", formatExpand, formatExpandWidth);
            if (dt.Rows.Count > 0) agCell.CopyFromDataTable(1, 0, dt);
            lblInfo.Text = string.Format("共拓展出{0}个关键词。", dt.Rows.Count);
            btnExpand.Enabled = btnExport.Enabled = true;
            if (!string.IsNullOrEmpty(msg)) InfoBox.ShowOKMessageBox(msg.Trim());
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Result is null until the first run finishes.
            if (Result == null || Result.Rows.Count == 0)
            {
                InfoBox.ShowOKMessageBox("没有可导出的数据！");
                return;
            }
            // The date part is today's date in yyyyMMdd form.
            string fileName = string.Format("{0}_{1}_{2}", UserInfoHelper.GetInstance().Account.UserName, "词根拓词", DateTime.Now.ToString("yyyyMMdd"));
            CLFunction.SaveAsExcel(agCell.Workbook, fileName);
        }

        private void InitializeComponent()
        {
            this.lblRoots = new Label();
            this.txtRoots = new TextBox();
            this.btnExpand = new Button();
            this.btnExport = new Button();
            this.lblInfo = new Label();
            this.agCell = new NorraTor.Controls.AGCell();
            this.SuspendLayout();
            this.lblRoots.Text = "词根（每行一个）：";
            this.lblRoots.Location = new Point(8, 8);
            this.lblRoots.AutoSize = true;
            this.txtRoots.Name = "txtRoots";
            this.txtRoots.Multiline = true;
            this.txtRoots.ScrollBars = ScrollBars.Vertical;
            this.txtRoots.Location = new Point(8, 30);
            this.txtRoots.Size = new Size(200, 300);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Text = "拓词";
            this.btnExpand.Location = new Point(8, 340);
            this.btnExpand.Click += new EventHandler(this.btnExpand_Click);
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "导出";
            this.btnExport.Location = new Point(100, 340);
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Location = new Point(8, 372);
            this.lblInfo.Size = new Size(200, 40);
            this.agCell.Name = "agCell";
            this.agCell.Location = new Point(216, 8);
            this.agCell.Size = new Size(600, 420);
            this.agCell.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.lblRoots);
            this.Controls.Add(this.txtRoots);
            this.Controls.Add(this.btnExpand);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.agCell);
            this.Name = "ExpandKWList";
            this.Size = new Size(830, 440);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
