/*
 * Lets the user pick an Excel or CSV file and reads its first worksheet with SpreadsheetGear. The
 * header row must match the template for the chosen type. Each non-blank row becomes an
 * AGDescription, filed under its group name. The account id is resolved from media and account
 * name, and the company id comes from the logged-in user. The OK handler closes the dialog with OK
 * only when ReadFile returns an empty message. Otherwise it shows the message and stays open so
 * another file can be picked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Entity;
using SpreadsheetGear;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    /// <summary>
    /// Batch import of an optimisation-group sheet (the page's template: 优化组, 媒体, 账户, 计划,
    /// 单元, 关键词 for keywords; 优化组, 媒体, 创意ID, 账户, 计划, 单元, 创意标题, 创意描述第一行,
    /// 创意描述第二行 for creatives). Datas holds the rows per group name once the dialog returns OK.
    /// </summary>
    public class FrmImprtGroup : Form
    {
        /// <summary>
        /// 1 selects the keyword template; any other value selects the creative template.
        /// </summary>
        private readonly int optType;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>The imported rows, keyed by group name (1 = keywords, 2 = creatives).</summary>
        public Dictionary<string, List<AGDescription>> Datas { get; private set; }

        public FrmImprtGroup(int optType)
        {
            this.optType = optType;
            InitializeComponent();
            this.Text = optType == 1 ? "批量导入关键词" : "批量导入创意";
        }

        /// <summary>The media id of a sheet's media name (百度, 搜狗, 360, 神马, 谷歌); 0 when unknown.</summary>
        public static int MediaIdOf(string name)
        {
            // Null and outer spaces are tolerated, but the name must otherwise match exactly, so
            // "Baidu" gives 0, which ReadFile then rejects as an incomplete row.
            switch ((name ?? string.Empty).Trim())
            {
                case "百度": return (int)NorraTor.Common.MediaType.Baidu;
                case "搜狗": return (int)NorraTor.Common.MediaType.Sogou;
                case "360": return (int)NorraTor.Common.MediaType.Qihoo;
                case "神马": return (int)NorraTor.Common.MediaType.Shenma;
                case "谷歌": return (int)NorraTor.Common.MediaType.Google;
                default: return 0;
            }
        }

        /// <summary>
        /// Reads the sheet's rows (the first row holds the headers); the message says what is
        /// wrong with the sheet, empty when it was read.
        /// </summary>
        public string ReadFile(string path)
        {
            // An unreadable or locked file throws here; btnOK_Click catches it and shows the
            // exception message.
            IWorkbook book = Factory.GetWorkbook(path);
            IWorksheet sheet = book.Worksheets[0];
            string[] headers = optType == 1
                ? new string[] { "优化组", "媒体", "账户", "计划", "单元", "关键词" }
                : new string[] { "优化组", "媒体", "创意ID", "账户", "计划", "单元", "创意标题", "创意描述第一行", "创意描述第二行" };
            IRange used = sheet.UsedRange;
            // Only the first headers.Length columns are compared, in order; extra columns to the
            // right are neither checked nor read.
            for (int c = 0; c < headers.Length; c++)
            {
                if (sheet.Cells[0, c].Text.Trim() != headers[c])
                    return string.Format("第{0}列应为\"{1}\"，请使用模板导入！", c + 1, headers[c]);
            }
            Dictionary<string, List<AGDescription>> datas = new Dictionary<string, List<AGDescription>>();
            // Row 0 holds the headers and is non-empty, so the used range starts at row 0 and
            // RowCount reaches the last used row.
            for (int r = 1; r < used.RowCount; r++)
            {
                string[] v = new string[headers.Length];
                bool empty = true;
                for (int c = 0; c < headers.Length; c++)
                {
                    v[c] = sheet.Cells[r, c].Text.Trim();
                    if (v[c].Length > 0) empty = false;
                }
                // Wholly blank rows are skipped rather than rejected, so gaps in the sheet are
                // allowed.
                if (empty) continue;
                AGDescription d = new AGDescription();
                d.Uname = v[0];
                d.MediaId = MediaIdOf(v[1]);
                // k walks the columns after 优化组 and 媒体. For keywords, 账户, 计划, 单元 and 关键词 go to
                // AccName, Des1, Des2 and Des3. For creatives, 创意ID goes to Seid first, 创意标题 lands
                // in Des3, and the two description lines go to Des4 and Des5.
                int k = 2;
                if (optType == 2) d.Seid = v[k++];
                d.AccName = v[k++];
                d.Des1 = v[k++];
                d.Des2 = v[k++];
                d.Des3 = v[k++];
                if (optType == 2)
                {
                    d.Des4 = v[k++];
                    d.Des5 = v[k++];
                }
                // The first bad row ends the whole read and nothing is kept; r + 1 is the sheet
                // row, so data row r = 1 is reported as row 2. Seid, Des4 and Des5 may stay empty.
                if (d.Uname.Length == 0 || d.MediaId == 0 || d.AccName.Length == 0 || d.Des1.Length == 0 || d.Des2.Length == 0 || d.Des3.Length == 0)
                    return string.Format("第{0}行数据不完整或媒体不正确！", r + 1);
                d.Accid = NorraTor.RENTETIX.AGAPICache.GetAccID(d.MediaId, d.AccName);
                d.Cid = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;
                // Rows with the same group name collect in one list in sheet order; names are
                // compared exactly and case-sensitively after trimming.
                if (!datas.ContainsKey(d.Uname)) datas.Add(d.Uname, new List<AGDescription>());
                datas[d.Uname].Add(d);
            }
            if (datas.Count == 0) return "文件中没有数据！";
            // Datas is assigned only on success, so a failed read leaves any earlier result in
            // place.
            Datas = datas;
            return string.Empty;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel(*.xlsx;*.xls)|*.xlsx;*.xls|CSV(*.csv)|*.csv";
                if (dialog.ShowDialog() == DialogResult.OK) txtFile.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty or mistyped path stops here before anything is read.
            if (!System.IO.File.Exists(txtFile.Text))
            {
                InfoBox.ShowOKMessageBox("请选择要导入的文件！");
                return;
            }
            string msg;
            try
            {
                msg = ReadFile(txtFile.Text);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("导入优化组文件失败！", ex);
                msg = "读取文件失败：" + ex.Message;
            }
            if (msg.Length > 0)
            {
                InfoBox.ShowOKMessageBox(msg);
                return;
            }
            // Setting DialogResult closes the modal dialog; every failure returns earlier so the
            // user can retry.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Label lbl = new Label { Text = "导入文件：", Location = new Point(12, 18), AutoSize = true };
            this.SuspendLayout();
            this.txtFile.Name = "txtFile";
            this.txtFile.Location = new Point(86, 14);
            this.txtFile.Size = new Size(260, 22);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Location = new Point(352, 13);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "导入";
            this.btnOK.Location = new Point(270, 52);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(352, 52);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 88);
            this.Controls.AddRange(new Control[] { lbl, this.txtFile, this.btnBrowse, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrmImprtGroup";
            this.ResumeLayout(false);
        }
    }
}
