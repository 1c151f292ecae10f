/*
 * Shows a DataTable in a DevExpress banded grid, under a top strip that holds a tip label and an
 * export button. Setting DtAGGrid stores the table and binds it, through a descending DataView
 * when SortColumn names one of its columns. Export asks for a file and takes a copy of the bound
 * rows on the UI thread. A background thread then drops the DeleteColumnNameList columns and
 * writes the AGGridHeader captions, with an optional second row of child captions, followed by the
 * rows, into a new SpreadsheetGear workbook. CloseThread aborts the export thread started most
 * recently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using NorraTor.Entity;
using NorraTor.Function;
using SpreadsheetGear;

namespace NorraTor.Controls
{
    /// <summary>
    /// A banded grid (Grid) showing DtAGGrid, sorted by SortColumn, with a tip line and an
    /// export button that saves the shown rows under the AGGridHeader captions.
    /// </summary>
    public class AGGridControl : UserControl
    {
        private readonly GridControl gridControl = new GridControl();
        private readonly Panel pnlTop = new Panel();
        private readonly Label lblTip = new Label();
        private readonly Button btnExport = new Button();
        private DataTable dtAGGrid;
        /// <summary>
        /// Replaced by each export, so it holds only the latest export thread.
        /// </summary>
        private Thread exportThread;

        public AGGridControl()
        {
            Grid = new BandedGridView();
            gridControl.MainView = Grid;
            gridControl.Dock = DockStyle.Fill;
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 32;
            lblTip.AutoSize = true;
            lblTip.Location = new Point(6, 9);
            btnExport.Text = "导出";
            btnExport.Size = new Size(70, 26);
            btnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Placed from the panel's width at construction; the Right anchor then keeps it at the
            // right edge as the control resizes.
            btnExport.Location = new Point(pnlTop.Width - 76, 3);
            btnExport.Click += delegate { Export(); };
            pnlTop.Controls.Add(lblTip);
            pnlTop.Controls.Add(btnExport);
            Controls.Add(gridControl);
            // The control added last is docked first, so the panel takes the top strip and the
            // grid fills what is left.
            Controls.Add(pnlTop);
        }

        public BandedGridView Grid { get; private set; }

        /// <summary>
        /// Captions the export writes; when null or empty, the export uses the table's own column
        /// names.
        /// </summary>
        public List<AGGridHeader> AGGridHeader { get; set; }
        public List<AGFilterColumn> FilterColumnList { get; set; }
        /// <summary>Filter conditions in force (null: none).</summary>
        public object FilterCollection { get; set; }
        /// <summary>Columns left out of the export.</summary>
        public List<string> DeleteColumnNameList { get; set; }
        /// <summary>
        /// File name proposed in the export save dialog.
        /// </summary>
        public string DefaultExportFileName { get; set; } = string.Empty;
        public string ExportWorkSheetName { get; set; } = "导出文件";
        /// <summary>Column the rows are sorted on, descending (empty: no sort).</summary>
        public string SortColumn { get; set; } = string.Empty;

        public string LabelTipText
        {
            get { return lblTip.Text; }
            set { lblTip.Text = value; }
        }

        public bool BtnExportEnable
        {
            get { return btnExport.Enabled; }
            set { btnExport.Enabled = value; }
        }

        public bool BtnExportVisible
        {
            get { return btnExport.Visible; }
            set { btnExport.Visible = value; }
        }

        /// <summary>
        /// The rows shown.
        /// </summary>
        public DataTable DtAGGrid
        {
            get { return dtAGGrid; }
            set
            {
                dtAGGrid = value;
                // Every assignment rebinds, so SortColumn must be set before DtAGGrid; a later
                // change takes effect only after another setDataSource call.
                setDataSource(value);
            }
        }

        /// <summary>
        /// Shows the table, sorted by SortColumn when it has that column.
        /// </summary>
        public void setDataSource(DataTable dt)
        {
            if (dt != null && !string.IsNullOrEmpty(SortColumn) && dt.Columns.Contains(SortColumn))
            {
                DataView view = dt.DefaultView;
                // For example, SortColumn "Cost" gives "Cost DESC". DefaultView belongs to dt, so
                // this sort also applies to any other use of dt.DefaultView.
                view.Sort = SortColumn + " DESC";
                gridControl.DataSource = view;
            }
            else
            {
                gridControl.DataSource = dt;
            }
        }

        public void SetGridNavigatorVisible(bool visible)
        {
            gridControl.UseEmbeddedNavigator = visible;
        }

        /// <summary>
        /// Stops an export still running.
        /// </summary>
        public void CloseThread()
        {
            if (exportThread != null && exportThread.IsAlive)
            {
                // Abort raises ThreadAbortException inside ExportTo, where its first catch ends
                // the export quietly.
                exportThread.Abort();
            }
        }

        private void Export()
        {
            if (dtAGGrid == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|CSV(*.csv)|*.csv";
                dialog.FileName = DefaultExportFileName;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                FileFormat[] formats = { FileFormat.OpenXMLWorkbook, FileFormat.Excel8, FileFormat.CSV };
                string file = dialog.FileName;
                // FilterIndex is 1-based, so 1 selects xlsx, 2 selects xls and 3 selects csv.
                FileFormat format = formats[dialog.FilterIndex - 1];
                // Copied on the UI thread. A bound view becomes a table through ToTable, which
                // keeps the shown order; otherwise the table is copied. Either way, the column
                // removal on the export thread leaves the grid's table untouched.
                DataTable data = (gridControl.DataSource as DataView) != null ? ((DataView)gridControl.DataSource).ToTable() : dtAGGrid.Copy();
                // As a background thread, it does not keep the process alive when an export is
                // still running.
                exportThread = new Thread(() => ExportTo(data, file, format)) { IsBackground = true };
                exportThread.Start();
            }
        }

        private void ExportTo(DataTable data, string file, FileFormat format)
        {
            try
            {
                if (DeleteColumnNameList != null)
                {
                    foreach (string name in DeleteColumnNameList)
                    {
                        // Names missing from the export table are skipped.
                        if (data.Columns.Contains(name)) data.Columns.Remove(name);
                    }
                }
                IWorkbook workbook = Factory.GetWorkbook();
                IWorksheet ws = workbook.Worksheets[0];
                ws.Name = ExportWorkSheetName;
                int headerRows = WriteHeader(ws, data);
                // Data starts directly below the header: at row 1 after a single header row, or at
                // row 2 when any caption has children.
                ws.Cells[headerRows, 0].CopyFromDataTable(data, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                workbook.SaveAs(file, format);
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and no message is shown to the user.
                CLLog.Error("导出数据时发生错误！", ex);
            }
        }

        // Writes the captions (and the child captions below them); returns the rows used.
        private int WriteHeader(IWorksheet ws, DataTable data)
        {
            if (AGGridHeader == null || AGGridHeader.Count == 0)
            {
                // Fallback header of one row made of the export table's own column names.
                for (int c = 0; c < data.Columns.Count; c++) ws.Cells[0, c].Value = data.Columns[c].ColumnName;
                return 1;
            }
            // One child caption anywhere makes the header two rows, and captions without children
            // leave their row-1 cell empty.
            bool twoRows = AGGridHeader.Exists(h => h.ChildcolsCaption != null && h.ChildcolsCaption.Count > 0);
            int col = 0;
            foreach (AGGridHeader header in AGGridHeader)
            {
                ws.Cells[0, col].Value = header.ColumnsCaption;
                if (header.ChildcolsCaption != null && header.ChildcolsCaption.Count > 0)
                {
                    // Each child takes its own column, and the parent caption sits only above the
                    // first of them. For example, A (no children), B (children x, y) and C put A,
                    // B and C in row 0 at columns 0, 1 and 3, and x and y in row 1 at columns 1
                    // and 2.
                    foreach (string child in header.ChildcolsCaption) ws.Cells[1, col++].Value = child;
                }
                else
                {
                    col++;
                }
            }
            return twoRows ? 2 : 1;
        }
    }
}
