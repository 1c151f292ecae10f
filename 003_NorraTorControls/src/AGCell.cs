using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// The spreadsheet view the client shows data and results in: a WorkbookView (Workbook)
    /// whose sheets start with a header row of the given captions and column widths.
    /// </summary>
    public class AGCell : UserControl
    {
        public WorkbookView Workbook;

        private string[] agCellFormat;
        private double[] agCellFormatWidth;

        public AGCell()
        {
            Workbook = new WorkbookView();
            Workbook.Dock = DockStyle.Fill;
            Controls.Add(Workbook);
        }

        /// <summary>
        /// Header captions of the sheet.
        /// </summary>
        public string[] AGCellFormat
        {
            get { return agCellFormat; }
            set { agCellFormat = value; }
        }

        /// <summary>
        /// Column widths (in characters) of the header captions.
        /// </summary>
        public double[] AGCellFormatWidth
        {
            get { return agCellFormatWidth; }
            set { agCellFormatWidth = value; }
        }

        /// <summary>
        /// Whether deleting removes whole rows rather than cell contents.
        /// </summary>
        public bool DelAsWholeRow { get; set; }

        /// <summary>
        /// Column whose cells name files (-1: none).
        /// </summary>
        public int LinkColumn { get; set; } = -1;

        /// <summary>
        /// Row to the file that the row's link cell names.
        /// </summary>
        public Dictionary<int, string> LinkFileNameDic { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// True when the active sheet holds nothing below its header row.
        /// </summary>
        public bool IsEmptyWorkbookView()
        {
            IWorksheet ws = Workbook.ActiveWorksheet;
            IRange used = ws.UsedRange;
            for (int r = 1; r < used.RowCount; r++)
            {
                for (int c = 0; c < used.ColumnCount; c++)
                {
                    if (ws.Cells[r, c].Value != null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sorts the data rows (below the header) of the active sheet by the selected column.
        /// </summary>
        public void SortData(bool ascending)
        {
            SortData(Workbook.RangeSelection.Column, ascending);
        }

        /// <summary>
        /// Sorts the data rows (below the header) of the active sheet by a column: numbers
        /// before texts, empty cells last.
        /// </summary>
        public void SortData(int column, bool ascending)
        {
            IWorksheet ws = Workbook.ActiveWorksheet;
            IRange used = ws.UsedRange;
            int rows = used.RowCount, cols = used.ColumnCount;
            if (rows <= 2)
            {
                return;
            }
            List<object[]> data = new List<object[]>();
            for (int r = 1; r < rows; r++)
            {
                object[] values = new object[cols];
                for (int c = 0; c < cols; c++) values[c] = ws.Cells[r, c].Value;
                data.Add(values);
            }
            Comparison<object[]> byColumn = (a, b) =>
            {
                object x = column < cols ? a[column] : null, y = column < cols ? b[column] : null;
                if (x == null || y == null) return x == null ? (y == null ? 0 : 1) : -1;
                int result;
                double dx, dy;
                if (double.TryParse(Convert.ToString(x), out dx) && double.TryParse(Convert.ToString(y), out dy)) result = dx.CompareTo(dy);
                else result = string.CompareOrdinal(Convert.ToString(x), Convert.ToString(y));
                return ascending ? result : -result;
            };
            // A stable sort keeps rows with equal keys in their order.
            List<KeyValuePair<int, object[]>> indexed = new List<KeyValuePair<int, object[]>>();
            for (int i = 0; i < data.Count; i++) indexed.Add(new KeyValuePair<int, object[]>(i, data[i]));
            indexed.Sort((a, b) => { int r = byColumn(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
            Workbook.GetLock();
            for (int r = 0; r < indexed.Count; r++)
                for (int c = 0; c < cols; c++)
                    ws.Cells[r + 1, c].Value = indexed[r].Value[c];
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Asks for an xlsx, xls or csv file and loads its data rows (below its header row)
        /// into the active sheet below the header, keeping columns from startColumn on, as many
        /// as columnCount.
        /// </summary>
        public void OpenFile(int startColumn, int columnCount)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel(*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                LoadFile(dialog.FileName, startColumn, columnCount);
            }
        }

        private void LoadFile(string fileName, int startColumn, int columnCount)
        {
            IWorksheet source = Factory.GetWorkbook(fileName).Worksheets[0];
            IWorksheet target = Workbook.ActiveWorksheet;
            int rows = source.UsedRange.RowCount;
            Workbook.GetLock();
            target.Cells[1, 0, Math.Max(1, target.UsedRange.RowCount), Math.Max(columnCount, target.UsedRange.ColumnCount)].Clear();
            for (int r = 1; r < rows; r++)
                for (int c = 0; c < columnCount; c++)
                    target.Cells[r, c].Value = source.Cells[r, startColumn + c].Value;
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Asks where to save the workbook (proposing fileName) and saves it in the chosen
        /// format.
        /// </summary>
        public void SaveAsExcel(string fileName)
        {
            FileFormat[] formats = { FileFormat.OpenXMLWorkbook, FileFormat.Excel8, FileFormat.CSV };
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|CSV(*.csv)|*.csv";
                dialog.FileName = fileName;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Workbook.ActiveWorkbook.SaveAs(dialog.FileName, formats[dialog.FilterIndex - 1]);
                }
            }
        }

        /// <summary>
        /// Saves the workbook as filePath/fileName + extendName, in the format of the extension
        /// (.xls, .csv, otherwise xlsx); the folder is created when missing.
        /// </summary>
        public void SaveAsExcel(string fileName, string extendName, string filePath)
        {
            string ext = (extendName ?? string.Empty).Trim();
            if (ext.Length > 0 && !ext.StartsWith(".")) ext = "." + ext;
            if (ext.Length == 0) ext = ".xlsx";
            string dir = (filePath ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
            if (dir.Length > 0) Directory.CreateDirectory(dir);
            FileFormat format = ext.ToLowerInvariant() == ".xls" ? FileFormat.Excel8 : (ext.ToLowerInvariant() == ".csv" ? FileFormat.CSV : FileFormat.OpenXMLWorkbook);
            Workbook.ActiveWorkbook.SaveAs(Path.Combine(dir, fileName + ext), format);
        }

        /// <summary>
        /// Protects every sheet of the workbook without a password, so the cells can be read but
        /// not edited.
        /// </summary>
        public void ProtectWorkbook()
        {
            Workbook.GetLock();
            try
            {
                for (int i = 0; i < Workbook.ActiveWorkbook.Worksheets.Count; i++)
                    Workbook.ActiveWorkbook.Worksheets[i].Protect(null);
            }
            finally { Workbook.ReleaseLock(); }
        }

        /// <summary>
        /// Names the first sheet sheetName and writes the header row over row 0; the rows below
        /// stay (result views load their rows first, and pages re-apply the format after loading).
        /// </summary>
        public void InitWorkbookFormat(string sheetName, string[] format, double[] formatWidth)
        {
            Workbook.GetLock();
            IWorksheet ws = Workbook.ActiveWorkbook.Worksheets[0];
            ws.Name = sheetName;
            ws.Cells[0, 0].EntireRow.Clear();
            WriteHeader(ws, format, formatWidth, false);
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Starts a new workbook with one sheet and the header row.
        /// </summary>
        public void InitWorkbookFormat(string[] format, double[] formatWidth)
        {
            Workbook.GetLock();
            IWorkbook wb = Factory.GetWorkbook();
            Workbook.ActiveWorkbook = wb;
            WriteHeader(wb.Worksheets[0], format, formatWidth);
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Writes the header row of the named sheet.
        /// </summary>
        public void InitWorkSheetFormat(string sheetName, string[] format)
        {
            InitWorkSheetFormat(sheetName, format, null);
        }

        public void InitWorkSheetFormat(string sheetName, string[] format, double[] formatWidth)
        {
            IWorksheet ws = Workbook.ActiveWorkbook.Worksheets[sheetName];
            if (ws == null)
            {
                return;
            }
            Workbook.GetLock();
            WriteHeader(ws, format, formatWidth);
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Writes the header row of the active sheet.
        /// </summary>
        public void InitWorkSheetFormat(string[] format, double[] formatWidth)
        {
            Workbook.GetLock();
            WriteHeader(Workbook.ActiveWorksheet, format, formatWidth);
            Workbook.ReleaseLock();
        }

        private void WriteHeader(IWorksheet ws, string[] format, double[] formatWidth, bool clear = true)
        {
            agCellFormat = format;
            agCellFormatWidth = formatWidth;
            if (clear) ws.Cells.Clear();
            if (format == null)
            {
                return;
            }
            for (int i = 0; i < format.Length; i++)
            {
                ws.Cells[0, i].Value = format[i];
                if (formatWidth != null && i < formatWidth.Length)
                {
                    ws.Cells[0, i].ColumnWidth = formatWidth[i];
                }
            }
        }

        /// <summary>
        /// Clears every cell of the sheet at sheetIndex.
        /// </summary>
        public void EmptyWorkbookView(int sheetIndex)
        {
            IWorkbook wb = Workbook.ActiveWorkbook;
            if (sheetIndex < 0 || sheetIndex >= wb.Worksheets.Count)
            {
                return;
            }
            Workbook.GetLock();
            wb.Worksheets[sheetIndex].Cells.Clear();
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Adds a sheet named sheetName and makes it the active one.
        /// </summary>
        public void AddWorkbookSheet(string sheetName)
        {
            Workbook.GetLock();
            IWorksheet ws = Workbook.ActiveWorkbook.Worksheets.Add();
            ws.Name = sheetName;
            ws.Select();
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Removes the sheet at sheetIndex; the last sheet stays.
        /// </summary>
        public void DeleteWorkbookSheet(int sheetIndex)
        {
            IWorkbook wb = Workbook.ActiveWorkbook;
            if (wb.Worksheets.Count <= 1 || sheetIndex < 0 || sheetIndex >= wb.Worksheets.Count)
            {
                return;
            }
            Workbook.GetLock();
            wb.Worksheets[sheetIndex].Delete();
            Workbook.ReleaseLock();
        }

        /// <summary>
        /// Writes the table's rows (without its column names) into the active sheet from the
        /// given 0-based row and column.
        /// </summary>
        public void CopyFromDataTable(int row, int column, DataTable dt)
        {
            Workbook.GetLock();
            Workbook.ActiveWorksheet.Cells[row, column].CopyFromDataTable(dt, SetDataFlags.NoColumnHeaders);
            Workbook.ReleaseLock();
        }
    }
}
