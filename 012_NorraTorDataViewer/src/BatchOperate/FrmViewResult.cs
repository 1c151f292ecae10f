/*
 * Shows the result of a batch operation. The constructor copies a DataTable into the AGCell sheet
 * block by block, names and formats the sheet, and tints each row whose status cell reads 忽略 or
 * 错误. It also shows the operation log in a collapsible text pane under the grid. Double-clicking a
 * log line that starts with 【错误】 or 【警告】 selects the sheet row it names. Every workbook access is
 * wrapped in GetLock/ReleaseLock on the WorkbookView. The same namespace block holds a plain
 * holder of creative match lists, and another holds two comparers that order creatives and
 * keywords by plan name, then unit name.
 */
using SEAPICommons.common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;

namespace NorraTor.DataViewer.BatchOperate
{
    public partial class FrmViewResult : Form
    {
        /// <summary>
        /// Log text split on "\r\n". It is filled the first time getErrorLine runs.
        /// </summary>
        private string[] resultInfo = null;
        /// <summary>
        /// Item name passed to the constructor, used as one segment of the export remark. It stays
        /// null when the parameterless constructor is used.
        /// </summary>
        private string grain = null;

        public FrmViewResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the grid's WorkbookView so callers can read or change the shown data.
        /// </summary>
        public SpreadsheetGear.Windows.Forms.WorkbookView WorkBookData
        {
            get { return agCell.Workbook; }
        }

        /// <summary>
        /// Loads the data before taking the lock below, because DataTableToAGcell takes and
        /// releases its own lock for each block it writes.
        /// </summary>
        public FrmViewResult(string itemName, string[] formatBaidu, double[] formatBaiduWidth, string msg, DataTable dt)
        {

            InitializeComponent();
            grain = itemName;
            txtInfo.Text += msg;
            // Putting the caret at the end and scrolling to it keeps the latest log text in view.
            txtInfo.Select(txtInfo.TextLength, 0);
            txtInfo.ScrollToCaret();
            DataTableToAGcell(dt);

            agCell.Workbook.GetLock();
            agCell.Workbook.ActiveWorkbook.Worksheets[0].Name = itemName;
            agCell.InitWorkbookFormat(itemName, formatBaidu, formatBaiduWidth);
            // Clearing both menus leaves the grid with no right-click menu.
            agCell.Workbook.ContextMenu = null;
            agCell.Workbook.ContextMenuStrip = null;

            // Starts at row 1, skipping row 0, and runs to RowCount - 1 of the used range. Only
            // columns 0 to formatBaidu.Length - 1 are tinted.
            for (int i = 1; i < agCell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount; i++)
            {
                SpreadsheetGear.IRange rangeRow = agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, 0, i, formatBaidu.Length - 1];
                // The status column is counted back from the end of formatBaidu: 4 for 关键词调价, 3
                // for 关键词, 2 otherwise. With 10 columns this reads column 6, 7 or 8.
                if (itemName == "关键词调价")
                    SetagCellColor(rangeRow, i, formatBaidu, 4);
                else if (itemName == "关键词")
                    SetagCellColor(rangeRow, i, formatBaidu, 3);
                else
                    SetagCellColor(rangeRow, i, formatBaidu, 2);
            }

            // Autofit runs after tinting and while still under the lock.
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.Columns.AutoFit();
            agCell.Workbook.ReleaseLock();
        }


        /// <summary>
        /// Reads the status text in column formatBaidu.Length - num of row i. 忽略 paints the row
        /// span with WarningColor and 错误 with FailColor. Any other value leaves the row as it is.
        /// </summary>
        private void SetagCellColor(SpreadsheetGear.IRange rangeRow, int i, string[] formatBaidu, int num)
        {
            if (agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, formatBaidu.Length - num].Text.ToString() == "忽略")
                rangeRow[0, 0, 0, formatBaidu.Length - 1].Interior.Color = Const.WarningColor;
            else if (agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i, formatBaidu.Length - num].Text.ToString() == "错误")
                rangeRow[0, 0, 0, formatBaidu.Length - 1].Interior.Color = Const.FailColor;
        }

        /// <summary>
        /// Buffers rows into newdt and writes each full block of Const.MaxCount rows at row page *
        /// 1000 + 1, column 0, without headers. For example, page 2 starts at row 2001. The buffer
        /// is cleared after each write, and any leftover rows are written after the loop. An empty
        /// table writes nothing.
        /// </summary>
        private void DataTableToAGcell(DataTable dt)
        {
            int count = 0;
            int page = 0;
            // Clone copies only the schema, so newdt holds just the current block.
            DataTable newdt = dt.Clone();
            DataRow dr = null;
            foreach (DataRow r in dt.Rows)
            {
                dr = newdt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    dr[i] = r[i];
                }
                newdt.Rows.Add(dr);
                count++;
                if (count == Const.MaxCount)
                {
                    agCell.Workbook.GetLock();
                    agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[page * 1000 + 1, 0].CopyFromDataTable(newdt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                    agCell.Workbook.ReleaseLock();
                    newdt.Clear();
                    count = 0;
                    page++;
                }
            }
            if (newdt.Rows.Count > 0)
            {
                agCell.Workbook.GetLock();
                agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[page * 1000 + 1, 0].CopyFromDataTable(newdt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                agCell.Workbook.ReleaseLock();
                newdt.Clear();
                count = 0;
            }
        }

        /// <summary>
        /// Sets the number format of the whole column col on the active sheet.
        /// </summary>
        public void SetWorkBookColumnFormat(int col, string format)
        {
            agCell.Workbook.GetLock();
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, col].EntireColumn.NumberFormat = format;
            agCell.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Protects with no password. btnSave_Click unprotects with null before exporting.
        /// </summary>
        public void ProtectWorkBook()
        {
            agCell.Workbook.GetLock();
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Protect(null);
            agCell.Workbook.ReleaseLock();
        }


        /// <summary>
        /// Toggles the log pane between 23 and 200 pixels high. Any other height is left unchanged.
        /// The grid is docked Fill beside this bottom-docked pane, so it shrinks as the pane grows.
        /// txtInfo is anchored on all sides, so it grows from zero height with the pane.
        /// </summary>
        private void pnldock_t_Click(object sender, EventArgs e)
        {
            if (pnl_Dock.Height == 23)
            {
                pnl_Dock.Height = 200;
                pnl_Dock.BackColor = Color.White;
            }
            else if (pnl_Dock.Height == 200)
            {
                pnl_Dock.Height = 23;
                pnl_Dock.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// A log row number n selects sheet row index n - 1; for example, 【行号】：5 selects index 4.
        /// The i &gt; 0 check skips the -1 returned for lines that are not errors or warnings.
        /// </summary>
        private void txtInfo_DoubleClick(object sender, EventArgs e)
        {
            //定位错误行
            int i = getErrorLine(txtInfo.SelectionStart);
            if (i > 0)
            {
                // finally releases the lock even if Select throws.
                try
                {
                    agCell.Workbook.GetLock();
                    agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[i - 1, 0].EntireRow.Select();
                }
                finally
                {
                    agCell.Workbook.ReleaseLock();
                }
            }

        }

        private void linkutf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void workbookView1_ShowError(object sender, SpreadsheetGear.Windows.Forms.ShowErrorEventArgs e)
        {
            e.Caption = "提示";
            if (e.Message == "Locked cells cannot be modified when protection is enabled." || e.Message == "Operation is not valid on locked cells.")
            {
                e.Message = "当前单元格不允许编辑！";
            }
        }

        private void btnCorrect_Click(object sender)
        {
            // Setting DialogResult closes a form shown with ShowDialog and reports OK to the
            // caller, unlike btnClose.
            this.DialogResult = DialogResult.OK;
        }

        private void btnSave_Click(object sender)
        {
            // Builds a remark of the form username_批量操作_itemname_yyyyMMdd. A null grain formats as
            // an empty segment.
            string remark = string.Format("{0}_{1}_{2}_{3}", UserInfoHelper.GetInstance().Account.UserName, "批量操作", grain, DateTime.Now.ToString("yyyyMMdd"));

            agCell.Workbook.GetLock();
            // Undoes the no-password protection set by ProtectWorkBook before the sheet is handed
            // to SaveAsExcel.
            agCell.Workbook.ActiveWorkbook.ActiveWorksheet.Unprotect(null);
            agCell.Workbook.ReleaseLock();

            agCell.SaveAsExcel(remark);
        }

        private void btnClose_Click(object sender)
        {
            Close();
        }

        #region 获取错误行

        /// <summary>
        /// 获取错误行
        /// </summary>
        /// <param name="selectionStart"></param>
        /// <returns></returns>
        private int getErrorLine(int selectionStart)
        {
            // An empty log has no lines to match, so it returns -1.
            if (txtInfo.Text == string.Empty)
                return -1;

            if (resultInfo == null)
            {
                resultInfo = txtInfo.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            }
            for (int i = 0; i < resultInfo.Length; i++)
            {
                // This walks the log line by line, taking off each line's length plus two for the
                // line break. The split text is cached on first use, so text appended to txtInfo
                // afterwards is not seen.
                if (selectionStart > resultInfo[i].Length + 1)
                {
                    selectionStart = selectionStart - resultInfo[i].Length - 2;
                }
                else
                {
                    // Takes the text after 【行号】： on the clicked line as the row number. int.Parse
                    // throws FormatException if that text is not a plain integer.
                    if (resultInfo[i].StartsWith("【错误】"))
                    {
                        return int.Parse(resultInfo[i].Substring(resultInfo[i].IndexOf("【行号】：") + "【行号】：".Length).Trim());
                    }
                    else if (resultInfo[i].StartsWith("【警告】"))
                    {
                        return int.Parse(resultInfo[i].Substring(resultInfo[i].IndexOf("【行号】：") + "【行号】：".Length).Trim());
                    }
                    else
                    {
                        // The clicked line is neither an error nor a warning, so there is no row
                        // to select.
                        return -1;
                    }
                }
            }
            // The caret lies beyond every line.
            return -1;
        }
        #endregion

    }
}

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Holds seven creative lists, matched and unmatched at plan level, unit level and overall,
    /// plus an ignored list. All of them are null until assigned, and the class has no logic.
    /// </summary>
    internal class CreativeMatchInfo
    {
        List<SECreative> creatives_planUnmatched = null;
        List<SECreative> creatives_planMatched = null;
        List<SECreative> creatives_unitUnmatched = null;
        List<SECreative> creatives_unitMatched = null;
        List<SECreative> creatives_unmatched = null;
        List<SECreative> creatives_matched = null;
        List<SECreative> ignoredList = null;

        public List<SECreative> Creatives_planUnmatched
        {
            get { return creatives_planUnmatched; }
            set { creatives_planUnmatched = value; }
        }

        public List<SECreative> Creatives_planMatched
        {
            get { return creatives_planMatched; }
            set { creatives_planMatched = value; }
        }

        public List<SECreative> Creatives_unitUnmatched
        {
            get { return creatives_unitUnmatched; }
            set { creatives_unitUnmatched = value; }
        }

        public List<SECreative> Creatives_unitMatched
        {
            get { return creatives_unitMatched; }
            set { creatives_unitMatched = value; }
        }

        public List<SECreative> Creatives_unmatched
        {
            get { return creatives_unmatched; }
            set { creatives_unmatched = value; }
        }

        public List<SECreative> Creatives_matched
        {
            get { return creatives_matched; }
            set { creatives_matched = value; }
        }

        public List<SECreative> IgnoredList
        {
            get { return ignoredList; }
            set { ignoredList = value; }
        }

        public CreativeMatchInfo()
        {
        }

    }

    /// <summary>
    /// Casts both items to SECreativeBaiduV2, so any other subtype throws InvalidCastException. It
    /// orders by PlanName, then AdgroupName.
    /// </summary>
    internal class SortIdea : IComparer<SECreative>
    {
        public int Compare(SECreative a, SECreative b)
        {
            SECreativeBaiduV2 ideaA = (SECreativeBaiduV2)a;
            SECreativeBaiduV2 ideaB = (SECreativeBaiduV2)b;
            // A null name sorts before a non-null one. When both PlanNames are null, it returns 0
            // without comparing AdgroupName.
            if (ideaA.PlanName == null && ideaB.PlanName == null) return 0;
            if (ideaA.PlanName != null && ideaB.PlanName == null) return 1;
            if (ideaA.PlanName == null && ideaB.PlanName != null) return -1;
            int result = ideaA.PlanName.CompareTo(ideaB.PlanName);
            // AdgroupName breaks ties only when the PlanNames are equal, with the same null
            // ordering.
            if (result == 0)
            {
                if (ideaA.AdgroupName == null && ideaB.AdgroupName == null) return 0;
                if (ideaA.AdgroupName != null && ideaB.AdgroupName == null) return 1;
                if (ideaA.AdgroupName == null && ideaB.AdgroupName != null) return -1;
                return ideaA.AdgroupName.CompareTo(ideaB.AdgroupName);
            }
            else
            {
                return result;
            }
        }
    }

    /// <summary>
    /// Same ordering as SortIdea, but for SEKeywordBaiduV2 keywords, with UnitName as the tiebreak.
    /// Other subtypes throw InvalidCastException on the cast.
    /// </summary>
    internal class SortKeyword : IComparer<SEKeyword>
    {
        public int Compare(SEKeyword a, SEKeyword b)
        {
            SEKeywordBaiduV2 keywordA = (SEKeywordBaiduV2)a;
            SEKeywordBaiduV2 keywordB = (SEKeywordBaiduV2)b;
            if (keywordA.PlanName == null && keywordB.PlanName == null) return 0;
            if (keywordA.PlanName != null && keywordB.PlanName == null) return 1;
            if (keywordA.PlanName == null && keywordB.PlanName != null) return -1;
            int result = keywordA.PlanName.CompareTo(keywordB.PlanName);
            if (result == 0)
            {
                if (keywordA.UnitName == null && keywordB.UnitName == null) return 0;
                if (keywordA.UnitName != null && keywordB.UnitName == null) return 1;
                if (keywordA.UnitName == null && keywordB.UnitName != null) return -1;
                return keywordA.UnitName.CompareTo(keywordB.UnitName);
            }
            else
            {
                return result;
            }
        }
    }
}
