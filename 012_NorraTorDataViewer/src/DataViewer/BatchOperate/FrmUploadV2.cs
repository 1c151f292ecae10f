/*
 * Runs a three-step batch workflow over an .xlsx file: the user picks media, material level and
 * operation mode, imports a workbook, can rewrite its URL columns with tracking URLs, then hands
 * the file to FrmUploadBoard for an update or a delete. The path shown in lc_path is the shared
 * state that import writes and that tracking generation, the open links and the board all read.
 * Tracking generation runs on a background thread and reaches the controls only through Invoke. It
 * maps header names to column indexes from row 0, rewrites the URL cells of every later row in
 * place, and saves through a temporary file that replaces the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NorraTor.DataController;
using NPOI.HSSF.UserModel;
using NorraTor.Function;
using NorraTor.Common;
using System.IO;
using System.Threading;
using System.Data;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.Reflection;
using NorraTor.Controls;
using Newtonsoft.Json;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public partial class FrmUploadV2 : Form
    {
        public FrmUploadV2()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, because the controls they reference
            // do not exist before it runs.
            bindEvents();
        }
        private void bindEvents()
        {
            this.ll_template1.Click += new EventHandler(ll_template1_Click);
            this.ll_template2.Click += new EventHandler(ll_template2_Click);
            this.btn_import.Click += new EventHandler(btn_import_Click);
            this.btn_update.Click += new EventHandler(btn_update_Click);
            this.btn_delete.Click += new EventHandler(btn_delete_Click);
            this.lc_record.Click += new EventHandler(lc_record_Click);
            this.lc_openimportfile1.Click += new EventHandler(lc_openimportfile1_Click);
            this.btn_genTrackingurl.Click += new EventHandler(btn_genTrackingurl_Click);
            // Both links share one handler, so either one opens the file whose path is in lc_path.
            this.lc_opentracking.Click += new EventHandler(lc_openimportfile1_Click);
            this.lc_planunitset.Click += new EventHandler(lc_planunitset_Click);
            // Tracking generation is only offered for keyword level, so the button state follows
            // the level combo.
            this.cmb_materialLevel.SelectedIndexChanged += new EventHandler(cmb_materialLevel_SelectedValueChanged);
        }

        private void cmb_materialLevel_SelectedValueChanged(object sender, EventArgs e)
        {
            // EditValue comes from the combo items: 1 is keyword and 2 is creative; any other
            // value leaves the button unchanged.
            int level = Convert.ToInt32(this.cmb_materialLevel.EditValue);
            if (level == 1)
            {
                this.btn_genTrackingurl.Enabled = true;
            }
            else if (level == 2)
            {
                this.btn_genTrackingurl.Enabled = false;
            }
        }

        void lc_planunitset_Click(object sender, EventArgs e)
        {
            FrmDefaultSettings frm = new FrmDefaultSettings();
            frm.ShowDialog();
        }
        void btn_genTrackingurl_Click(object sender, EventArgs e)
        {
            // A background thread keeps the form responsive while large workbooks are processed;
            // IsBackground lets the process exit without waiting for it.
            Thread t = new Thread(new ThreadStart(SetTrackingURL));
            t.IsBackground = true;
            t.Start();
        }
        private void SetControlEnable(bool enable)
        {
            // One assignment chain switches every input and action control together, so nothing
            // can be started or changed while a run is in progress.
            this.cmb_materialLevel.Enabled = this.cmb_media.Enabled = this.cmb_uploadType.Enabled = this.ce_createplanunit.Enabled = this.btn_delete.Enabled = this.btn_update.Enabled = this.btn_import.Enabled = this.btn_genTrackingurl.Enabled = this.lc_opentracking.Enabled = enable;
            // The open link is hidden rather than disabled, and it reappears on re-enable even
            // before any file has been imported.
            this.lc_openimportfile1.Visible = enable;
        }
        /// <summary>
        /// 获取excel标题栏
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string[] GetHeaders(IRow row)
        {
            // Indexes are positions in row.Cells, and every header cell must hold text because
            // StringCellValue is read.
            string[] headers = new string[row.Cells.Count];
            int headerscnt = row.Cells.Count;
            for (int i = 0; i < headerscnt; i++)
            {
                headers[i] = row.Cells[i].StringCellValue;
            }
            return headers;
        }
        /// <summary>
        /// 获取该行的文本
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colcnt"></param>
        /// <returns></returns>
        private string GetTextFromRow(IRow row, int colcnt)
        {
            // Columns 0 to colcnt-1 are joined with tabs, and a missing or blank cell counts as an
            // empty string. For example, "a", blank, "c" with colcnt 3 gives "a\t\tc"; a null row
            // gives "".
            StringBuilder sb = new StringBuilder();
            if (row != null)
            {
                for (int j = 0; j < colcnt; j++)
                {
                    ICell cell = row.GetCell(j, MissingCellPolicy.RETURN_BLANK_AS_NULL);
                    string val = cell == null ? "" : cell.ToString();
                    if (j == 0)
                    {
                        sb.Append(val);
                    }
                    else
                    {
                        sb.Append("\t").Append(val);
                    }
                }
            }
            return sb.ToString();
        }
        void SetTrackingURL()
        {
            try
            {

                string filename=null;
                // Invoke is synchronous, so filename is set before the workbook is opened below,
                // and the controls are only touched on the UI thread.
                this.Invoke(new MethodInvoker(()=>{
                    this.progressBar.EditValue = 0;
                    this.SetControlEnable(false);
                    this.Cursor = Cursors.WaitCursor;
                    filename = this.lc_path.Text;                    
                }));
                IWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(filename);
                ISheet sheet = workbook.GetSheetAt(0);
                // LastRowNum is the zero-based index of the last row, so the loop runs to it
                // inclusively and row 0 is the header.
                int lastRowNum = sheet.LastRowNum;
                this.Invoke(new MethodInvoker(() => { this.progressBar.Properties.Maximum = lastRowNum; }));
                DataTable headerdt = new DataTable();
                string[] headers=null;
                Dictionary<string,int> headerDic = null;
                int cnt = 0;
                for (int i = 0; i <= lastRowNum; i++)
                {
                    // cnt counts the header row too. With LastRowNum 2500, progress moves at cnt
                    // 1000 and 2000, and the final update sets it to 2501.
                    cnt++;
                    IRow row = sheet.GetRow(i);
                    //标题
                    if (i == 0)
                    {
                        // The header dictionary must be built on row 0 before any data row reaches
                        // AddTracking, which looks up columns by name.
                        headers = GetHeaders(row);
                        //获取标题栏字典
                        headerDic=GetHeaderDic(headers);
                        //设置datatable字段
                        SetTableColumns(headerdt, headers);
                    }
                    else
                    {
                        //添加tracking信息
                        AddTracking(row, headerDic);
                        if (cnt % 1000 == 0)
                        {
                            // The bar is refreshed only every 1000 rows, which limits cross-thread
                            // Invoke calls on large sheets.
                            this.Invoke(new MethodInvoker(() => { this.progressBar.EditValue = cnt; }));
                        }
                    }
                }
                // The workbook was loaded from filename, so it is written to a separate file in
                // the same folder, which is then swapped in for the original.
                string tempfile = Path.GetDirectoryName(filename) + "\\tempexcel.xlsx";
                //新建temp文件流
                FileStream stream = File.Create(tempfile);
                //保存工作簿
                workbook.Write(stream);
                stream.Close();
                // The stream is closed before the delete and move, so the temp file is no longer
                // held open when it is renamed.
                workbook.Close();
                //移除旧文件
                File.Delete(filename);
                //临时文件改名为原文件
                File.Move(tempfile, filename);

                this.Invoke(new MethodInvoker(() => {
                    this.progressBar.EditValue = cnt;
                    this.SetControlEnable(true);
                    this.Cursor = Cursors.Default;
                    XtraMessageBox.Show("完成生成追踪URL", "提示", MessageBoxButtons.OK);
                }));

            }
            catch (Exception ex)
            {
                // Any failure, from opening the file through the final rename, is logged and
                // leaves the form usable again with the progress reset.
                CLLog.Error(ex.Message, ex);
                this.Invoke(new MethodInvoker(() =>
                {
                    this.progressBar.EditValue = 0;
                    this.SetControlEnable(true);
                    this.Cursor = Cursors.Default;
                    XtraMessageBox.Show("报错", "提示", MessageBoxButtons.OK);
                }));

            }
        }
        /// <summary>
        /// Rewrites the PC and mobile URL cells of one data row in place with the result of
        /// TrackingUrlController.GenTrackingURL. Account, plan, unit, keyword and match type from
        /// the same row are passed along with the selected media.
        /// </summary>
        private void AddTracking(IRow row, Dictionary<string, int> headerDic)
        {
            int media = Convert.ToInt32(this.cmb_media.EditValue);
            string planname=null, unitname = null, keyword=null,matchtype=null,acct=null;
            // Without plan and unit headers, no row of the sheet is changed.
            if (!headerDic.ContainsKey("计划")) return;
            if (!headerDic.ContainsKey("单元")) return;
            int pccol = headerDic["URL-PC端"];
            int mobcol = headerDic["URL-移动端"];
            if (row != null)
            {
                // RETURN_BLANK_AS_NULL makes blank cells come back as null, so blank key fields
                // are caught by the check below.
                ICell cell_acct = row.GetCell(headerDic["账户"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_plan = row.GetCell(headerDic["计划"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_unit = row.GetCell(headerDic["单元"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_kw = row.GetCell(headerDic["关键词"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_mt = row.GetCell(headerDic["匹配方式"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_pctrk = row.GetCell(headerDic["URL-PC端"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                ICell cell_mobtrk = row.GetCell(headerDic["URL-移动端"], MissingCellPolicy.RETURN_BLANK_AS_NULL);
                //检查关键列
                if (cell_acct == null || cell_plan == null || cell_unit == null || cell_kw == null || cell_mt == null) return;
                acct = (cell_acct).ToString();
                planname = cell_plan.ToString();
                unitname = cell_unit.ToString();
                keyword = cell_kw.ToString();
                matchtype = cell_mt.ToString();
                if (headerDic.ContainsKey("URL-PC端") && cell_pctrk != null)
                {
                    string urlval = cell_pctrk.ToString();
                    if (!String.IsNullOrEmpty(urlval))
                    {
                        // The first argument is false for the PC URL and true for the mobile URL;
                        // empty URL cells are skipped, so no tracking URL is made from nothing.
                        cell_pctrk.SetCellValue(TrackingUrlController.GenTrackingURL(false, urlval, media, acct, planname, unitname, keyword, matchtype));
                    }
                }
                if (headerDic.ContainsKey("URL-移动端") && cell_mobtrk != null)
                {
                    string urlval = cell_mobtrk.ToString();
                    if (!String.IsNullOrEmpty(urlval))
                    {
                        cell_mobtrk.SetCellValue(TrackingUrlController.GenTrackingURL(true, urlval, media, acct, planname, unitname, keyword, matchtype));
                    }
                }
            }
        }
        /// <summary>
        /// 从标题栏获取字段字典
        /// </summary>
        /// <param name="headers"></param>
        /// <returns></returns>
        private Dictionary<string,int> GetHeaderDic(string[] headers)
        {
            // Maps each header text to its column index. Duplicate header text makes
            // Dictionary.Add throw, and that surfaces through the catch in SetTrackingURL.
            Dictionary<string, int> headerdic=new Dictionary<string,int>();
            for (int i = 0; i < headers.Length; i++)
            {
                headerdic.Add(headers[i], i);
            }
            return headerdic;
        }
        private void SetTableColumns(DataTable dt, string[] headers)
        {
            int headerscnt = headers.Length;
            for (int i = 0; i < headerscnt; i++)
            {
                dt.Columns.Add(headers[i]);
            }
        }
        /// <summary>
        /// Does the same URL rewrite as AddTracking, but on a DataRow. Only the account column is
        /// required; every other column is read only if the table has it.
        /// </summary>
        void SetTrackingURL(DataRow dr, DataColumnCollection cols)
        {
            int media = Convert.ToInt32(this.cmb_media.EditValue);
            string plan = null, unit = null, keyword=null,matchtype=null,acct=null;
            acct = dr["账户"].ToString();
            if (cols.Contains("计划"))
                plan = dr["计划"].ToString();
            if (cols.Contains("单元"))
                unit = dr["单元"].ToString();
            if (cols.Contains("关键词"))
                keyword = dr["关键词"].ToString();
            if (cols.Contains("匹配方式"))
                matchtype = dr["匹配方式"].ToString();
            //pc url
            if (cols.Contains("URL-PC端"))
            {
                string urlval = dr["URL-PC端"].ToString();
                if (!String.IsNullOrEmpty(urlval))
                {
                    dr["URL-PC端"] = TrackingUrlController.GenTrackingURL(false,urlval, media, acct, plan, unit, keyword, matchtype);
                }
            }
            if (cols.Contains("URL-移动端"))
            {
                string urlval = dr["URL-移动端"].ToString();
                if (!String.IsNullOrEmpty(urlval))
                {
                    dr["URL-移动端"] = TrackingUrlController.GenTrackingURL(true, urlval, media, acct, plan, unit, keyword, matchtype);
                }
            }
        }



        void lc_openimportfile1_Click(object sender, EventArgs e)
        {
            // Process.Start with a file path opens the file in the application Windows associates
            // with .xlsx.
            Process.Start(this.lc_path.Text);
        }

        void lc_record_Click(object sender, EventArgs e)
        {
            FrmUploadRecord frm = new FrmUploadRecord();
            frm.ShowDialog();
        }

        void btn_delete_Click(object sender, EventArgs e)
        {
            // The user must confirm before the board opens; isUpdate false puts the board in
            // delete mode.
            if (XtraMessageBox.Show("是否执行删除操作", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                FrmUploadBoard frm = createNewBoard(false);
                // The form is disabled while the board is open and re-enabled by frm_FormClosed,
                // which is attached in createNewBoard.
                this.Enabled = false;
                frm.Show(this);
            }
        }
        /// <summary>
        /// 新建生成面板
        /// </summary>
        /// <returns></returns>
        FrmUploadBoard createNewBoard(bool isUpdate)
        {
            // All choices are read when the board is created, so changing the combos afterwards
            // does not affect an open board.
            var materialLevel = Convert.ToInt32(this.cmb_materialLevel.EditValue);
            int media = Convert.ToInt32(this.cmb_media.EditValue);
            int uploadType = Convert.ToInt32(this.cmb_uploadType.EditValue);
            string path = this.lc_path.Text;
            // classify is true only for upload type 2, the by-ID mode. This cast requires
            // EditValue to hold a boxed int, unlike the Convert calls above.
            bool classify = (int)this.cmb_uploadType.EditValue == 2;
            bool createUnit = ce_createplanunit.Checked;
            FrmUploadBoard frm = new FrmUploadBoard(media, materialLevel, uploadType, createUnit, classify, path,isUpdate);
            // The board's closing handler restores this form, so every path that shows a board
            // must create it here.
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            return frm;
        }
        void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }
        void btn_update_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("是否执行更新操作", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                FrmUploadBoard frm = createNewBoard(true);
                // IsUpdate is also set after construction, in addition to the constructor
                // argument.
                frm.IsUpdate = true;
                this.Enabled = false;
                frm.Show(this);
            }
        }
        #region
        private void ll_template2_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel(*.xlsx)|*.xlsx";
            // The material level chooses both the suggested file name and the embedded by-ID
            // template resource. A level other than 1 or 2 leaves respath null.
            int materiallevel = Convert.ToInt32(this.cmb_materialLevel.EditValue);
            string respath = null;
            if (materiallevel == 1)
            {
                dlg.FileName = "按ID更新模板-关键词.xlsx";
                respath = "NorraTor.RES.keywordtemplate2.xlsx";
            }
            else if (materiallevel == 2)
            {
                dlg.FileName = "按ID更新模板-创意.xlsx";
                respath = "NorraTor.RES.创意-ID模板.xlsx";
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                NorraTor.RES.ResClass res = new NorraTor.RES.ResClass();
                int length = 1024;
                byte[] buffer = new byte[length];
                // The template is read from the manifest resources of the assembly that holds
                // ResClass, so respath must match an embedded resource name exactly.
                using (Stream fromStream = (res.GetType()).Assembly.GetManifestResourceStream(respath))
                {
                    using (Stream toStream = new FileStream(dlg.FileName, FileMode.Create))
                    {
                        int count = 0;
                        // The resource is copied in 1024-byte chunks until Read returns 0, and
                        // only count bytes are written, so the last partial chunk is not padded.
                        while ((count = fromStream.Read(buffer, 0, length)) > 0)
                        {
                            toStream.Write(buffer, 0, count);
                        }
                    }
                }
            }
        }
        private void ll_template1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel(*.xlsx)|*.xlsx";
            // Same flow as ll_template2_Click, but with the account-structure templates for each
            // material level.
            int materiallevel = Convert.ToInt32(this.cmb_materialLevel.EditValue);
            string respath = null;
            if (materiallevel == 1)
            {
                dlg.FileName = "按账户结构更新模板-关键词.xlsx";
                respath = "NorraTor.RES.keywordtemplate1.xlsx";
            }
            else if (materiallevel == 2)
            {
                dlg.FileName = "按账户结构更新模板-创意.xlsx";
                respath = "NorraTor.RES.创意按账户结构.xlsx";
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                NorraTor.RES.ResClass res = new NorraTor.RES.ResClass();
                int length = 1024;
                byte[] buffer = new byte[length];
                using (Stream fromStream = (res.GetType()).Assembly.GetManifestResourceStream(respath))
                {
                    using (Stream toStream = new FileStream(dlg.FileName, FileMode.Create))
                    {
                        int count = 0;
                        while ((count = fromStream.Read(buffer, 0, length)) > 0)
                        {
                            toStream.Write(buffer, 0, count);
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 导入文件
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg1 = new OpenFileDialog();
            // Several files can be selected, but FileName returns only the first, so only that one
            // file is used.
            dlg1.Multiselect = true;
            dlg1.Title = "请选择文件";
            dlg1.Filter = "所有文件(*.xlsx)|*.xlsx";
            if (dlg1.ShowDialog() == DialogResult.OK)
            {
                // The path becomes the input for tracking generation, the open links and the
                // upload board.
                this.lc_path.Text = dlg1.FileName;
                this.lc_openimportfile1.Visible = true;
                this.btn_update.Enabled=this.btn_delete.Enabled = true;
                //生成追踪url只支持关键词
                int materiallevel = Convert.ToInt32(this.cmb_materialLevel.EditValue);
                // Tracking generation is enabled only when keyword level is selected at import
                // time; the level handler keeps it in step later.
                this.btn_genTrackingurl.Enabled = materiallevel == 1;
            }
        }
    }
}
