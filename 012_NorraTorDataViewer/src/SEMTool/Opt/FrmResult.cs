/*
 * Shows a DataTable of operation results in a spreadsheet grid for viewing and export to Excel.
 * The constructor copies the rows below a header row, renames and formats the first worksheet,
 * shades rows whose status column reads "错误" or "失败", and auto-fits the columns. Callers may then
 * set column number formats or protect the sheet. Export removes that protection first. Each
 * direct workbook edit is wrapped in GetLock/ReleaseLock on the view.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Interface;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using NorraTor.Controls;
using NorraTor.DDL;
using SpreadsheetGear.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DataController;

namespace NorraTor.DataViewer.SEMTool.Opt
{
    public class FrmResult : Form
    {
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkutf;
        private NorraTor.Controls.ImgButton btnCorrect;
        private NorraTor.Controls.ImgButton btnSave;
        private NorraTor.Controls.ImgButton btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 升序排列ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 降序排列ToolStripMenuItem;
        private NorraTor.Controls.AGCell agCell;
        private System.ComponentModel.IContainer components = null;

        public FrmResult()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 操作结果单元格
        /// </summary>
        public SpreadsheetGear.Windows.Forms.WorkbookView AGCellData
        {
            get { return this.agCell.Workbook; }
        }
        string[] resultInfo = null;

        public FrmResult(string grain, string[] format, double[] formatWidth, System.Data.DataTable dt)
        {
            InitializeComponent();
            agCell.Workbook.GetLock();
            // Rows land from row 1 down, with no column headers, so row 0 stays free for the
            // header row that initFormat clears and InitWorkbookFormat sets up.
            agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[1, 0].CopyFromDataTable(dt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
            agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = grain;
            initFormat(agCell.Workbook, grain, format, formatWidth);
            // File.Delete raises no error when the file does not exist, so this line is harmless
            // when no earlier run left the CSV behind.
            System.IO.File.Delete(System.IO.Path.GetTempPath() + "\\optimi.csv");
            agCell.Workbook.ContextMenu = null;
            agCell.Workbook.ContextMenuStrip = null;
            // Row 0 is the header, so the scan begins at row 1.
            for (int i = 1; i < agCell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; i++)
            {
                IRange range = agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, format.Length - 1];
                // The status is read from the second-to-last format column. With 5 format entries,
                // column 3 is tested and columns 0 to 4 of that row are shaded.
                if (agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, format.Length - 2].Text.ToString() == "错误")
                {
                    range[0, 0, 0, format.Length - 1].Interior.Color = Const.WarningColor;
                }
                else if (agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, format.Length - 2].Text.ToString() == "失败")
                {
                    range[0, 0, 0, format.Length - 1].Interior.Color = Const.WarningColor;
                }
            }
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.Columns.AutoFit();
            agCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Clears row 0 and renames the sheet under the lock, then releases the lock before
        /// InitWorkbookFormat applies the formats and widths for each column.
        /// </summary>
        private void initFormat(SpreadsheetGear.Windows.Forms.WorkbookView wbv, string grain,
          string[] format, double[] formatWidth)
        {
            wbv.GetLock();
            wbv.ActiveWorkbook.Worksheets[0].Name = grain;
            wbv.ActiveWorkbook.Worksheets[0].Cells[0, 0].EntireRow.Clear();
            wbv.ReleaseLock();
            agCell.InitWorkbookFormat(grain, format, formatWidth);
        }

        /// <summary>
        /// col is a zero-based column index, and the format applies to the whole column, header
        /// cell included.
        /// </summary>
        public void SetWorkBookColumnFormat(int col, string format)
        {
            this.agCell.Workbook.GetLock();
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, col].EntireColumn.NumberFormat = format;
            this.agCell.Workbook.ReleaseLock();
        }

        public void ProtectWorkBook()
        {
            this.agCell.Workbook.GetLock();
            // A null password means Unprotect(null) in btnSave_Click can lift the protection
            // again.
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Protect(null);
            this.agCell.Workbook.ReleaseLock();
        }

        private void btnCorrect_Click(object sender)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnSave_Click(object sender)
        {
            agCell.Workbook.GetLock();
            // Protection set by ProtectWorkBook is lifted before export and is not restored
            // afterwards.
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
            agCell.Workbook.ReleaseLock();
            CLFunction.SaveAsExcel(agCell.Workbook);
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Sorting is ascending only when the clicked item's text is exactly "升序排列", and
            // descending for any other item.
            agCell.SortData(e.ClickedItem.Text == "升序排列");
        }

        private void btnClose_Click(object sender)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCorrect starts hidden, and agCell fills panel2, which is anchored on all four sides
        /// so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmResult));
            this.panel2 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.升序排列ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.降序排列ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkutf = new System.Windows.Forms.LinkLabel();
            this.btnClose = new NorraTor.Controls.ImgButton();
            this.btnSave = new NorraTor.Controls.ImgButton();
            this.btnCorrect = new NorraTor.Controls.ImgButton();
            this.agCell = new NorraTor.Controls.AGCell();
            this.panel2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.agCell);
            this.panel2.Location = new System.Drawing.Point(3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(885, 447);
            this.panel2.TabIndex = 46;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.升序排列ToolStripMenuItem,
            this.降序排列ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // 升序排列ToolStripMenuItem
            // 
            this.升序排列ToolStripMenuItem.Name = "升序排列ToolStripMenuItem";
            this.升序排列ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.升序排列ToolStripMenuItem.Text = "升序排列";
            // 
            // 降序排列ToolStripMenuItem
            // 
            this.降序排列ToolStripMenuItem.Name = "降序排列ToolStripMenuItem";
            this.降序排列ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.降序排列ToolStripMenuItem.Text = "降序排列";
            // 
            // linkutf
            // 
            this.linkutf.AutoSize = true;
            this.linkutf.Location = new System.Drawing.Point(4, 459);
            this.linkutf.Name = "linkutf";
            this.linkutf.Size = new System.Drawing.Size(0, 13);
            this.linkutf.TabIndex = 61;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage")));
            this.btnClose.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Move")));
            this.btnClose.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnClose.BodyImage_Selected")));
            this.btnClose.ControlSize = new System.Drawing.Size(87, 26);
            this.btnClose.LeftImage = null;
            this.btnClose.LeftImage_Move = null;
            this.btnClose.LeftImage_Selected = null;
            this.btnClose.Location = new System.Drawing.Point(801, 456);
            this.btnClose.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnClose.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnClose.MainText = "关闭";
            this.btnClose.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.MainTextPaddingLeft = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 26);
            this.btnClose.TabIndex = 90;
            this.btnClose.ThisControlSelected = false;
            this.btnClose.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage")));
            this.btnSave.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage_Move")));
            this.btnSave.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSave.BodyImage_Selected")));
            this.btnSave.ControlSize = new System.Drawing.Size(87, 26);
            this.btnSave.LeftImage = null;
            this.btnSave.LeftImage_Move = null;
            this.btnSave.LeftImage_Selected = null;
            this.btnSave.Location = new System.Drawing.Point(711, 456);
            this.btnSave.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSave.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnSave.MainText = "导出数据";
            this.btnSave.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.MainTextPaddingLeft = 0;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 26);
            this.btnSave.TabIndex = 89;
            this.btnSave.ThisControlSelected = false;
            this.btnSave.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnSave_Click);
            // 
            // btnCorrect
            // 
            this.btnCorrect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCorrect.BackColor = System.Drawing.Color.Transparent;
            this.btnCorrect.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage")));
            this.btnCorrect.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage_Move")));
            this.btnCorrect.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCorrect.BodyImage_Selected")));
            this.btnCorrect.ControlSize = new System.Drawing.Size(140, 26);
            this.btnCorrect.LeftImage = null;
            this.btnCorrect.LeftImage_Move = null;
            this.btnCorrect.LeftImage_Selected = null;
            this.btnCorrect.Location = new System.Drawing.Point(567, 456);
            this.btnCorrect.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCorrect.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCorrect.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCorrect.MainText = "重新编辑出错条目";
            this.btnCorrect.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCorrect.MainTextPaddingLeft = 10;
            this.btnCorrect.Name = "btnCorrect";
            this.btnCorrect.Size = new System.Drawing.Size(140, 26);
            this.btnCorrect.TabIndex = 88;
            this.btnCorrect.ThisControlSelected = false;
            this.btnCorrect.Visible = false;
            // 
            // agCell
            // 
            this.agCell.AGCellFormat = null;
            this.agCell.AGCellFormatWidth = null;
            this.agCell.DelAsWholeRow = false;
            this.agCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell.LinkColumn = -1;
            this.agCell.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell.LinkFileNameDic")));
            this.agCell.Location = new System.Drawing.Point(0, 0);
            this.agCell.Name = "agCell";
            this.agCell.Size = new System.Drawing.Size(885, 447);
            this.agCell.TabIndex = 4;
            // 
            // FrmResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(891, 486);
            this.Controls.Add(this.linkutf);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCorrect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看操作结果";
            this.panel2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
