// Stand-in for SpreadsheetGear (SpreadsheetGear, SpreadsheetGear.Data): the members the suite
// calls. A workbook keeps its sheets' cells in memory; files are read and written through NPOI
// (xlsx, xlsm, xls), as CSV, or (any other file) as tab-delimited text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SpreadsheetGear
{
    public enum FileFormat
    {
        Excel8,
        OpenXMLWorkbook,
        OpenXMLWorkbookMacroEnabled,
        CSV,
    }

    public static class Factory
    {
        public static IWorkbook GetWorkbook()
        {
            Workbook wb = new Workbook();
            wb.AddSheet("Sheet1");
            return wb;
        }

        public static IWorkbook GetWorkbook(string fileName)
        {
            return Workbook.Open(fileName);
        }

        // The culture only steers how SpreadsheetGear parses typed-in text; cells read from a file
        // keep their stored values here, so it is not needed.
        public static IWorkbook GetWorkbook(string fileName, CultureInfo culture)
        {
            return Workbook.Open(fileName);
        }
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        IWorksheet ActiveWorksheet { get; }
        string Name { get; }
        string FullName { get; }
        void SaveAs(string fileName, FileFormat fileFormat);
        void Save();
        void Close();
        System.Data.DataSet GetDataSet(Data.GetDataFlags flags);
        ISheets Sheets { get; }
    }

    public interface ISheets
    {
        int Count { get; }
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet this[string name] { get; }
        IWorksheet Add();
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        int Index { get; }
        IWorkbook Workbook { get; }
        IRange Cells { get; }
        IRange UsedRange { get; }
        void Select();
        void Delete();
        void Protect(string password);
        void Unprotect(string password);
        bool ProtectContents { get; }
        IWindowInfo WindowInfo { get; }
        IHyperlinks Hyperlinks { get; }
        Shapes.IShapes Shapes { get; }
    }

    public interface IWindowInfo
    {
        int SplitRows { get; set; }
        int SplitColumns { get; set; }
        bool FreezePanes { get; set; }
    }

    public interface IHyperlinks
    {
        int Count { get; }
        void Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay);
    }

    public enum LineStyle
    {
        None,
        Continuous,
        Dash,
        DashDot,
        DashDotDot,
        Dot,
        Double,
        SlantDashDot,
    }

    public enum HAlign
    {
        General,
        Left,
        Center,
        Right,
        Fill,
        Justify,
        CenterAcrossSelection,
        Distributed,
    }

    public enum VAlign
    {
        Top,
        Center,
        Bottom,
        Justify,
        Distributed,
    }

    public interface IBorders
    {
        LineStyle LineStyle { get; set; }
        System.Drawing.Color Color { get; set; }
    }

    public interface IInterior
    {
        System.Drawing.Color Color { get; set; }
    }

    public interface IAreas
    {
        int Count { get; }
        IRange this[int index] { get; }
    }

    public interface IRange
    {
        void Select();
        IRange this[int row, int column] { get; }
        IRange this[string address] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }
        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        object Value { get; set; }
        string Text { get; }
        string Formula { get; set; }
        double ColumnWidth { get; set; }
        IRange EntireColumn { get; }
        IRange EntireRow { get; }
        void Clear();
        void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags);
        IRange Cells { get; }
        IRange Columns { get; }
        IAreas Areas { get; }
        int AreaCount { get; }
        IBorders Borders { get; }
        IInterior Interior { get; }
        string NumberFormat { get; set; }
        HAlign HorizontalAlignment { get; set; }
        VAlign VerticalAlignment { get; set; }
        bool WrapText { get; set; }
        bool MergeCells { get; }
        void Merge();
        void AutoFit();
        /// <summary>Groups the range's columns into an outline level.</summary>
        void Group();
        /// <summary>Turns the sheet's auto filter on for this range, or off when it is on.</summary>
        object AutoFilter();
        void Delete();
        void Insert();
    }

    internal class Workbook : IWorkbook
    {
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        private readonly WorksheetList list;
        internal int ActiveIndex;
        private string fullName = "Book1";

        internal Workbook()
        {
            list = new WorksheetList(this);
        }

        internal Worksheet AddSheet(string name)
        {
            Worksheet ws = new Worksheet(this, name);
            Sheets.Add(ws);
            return ws;
        }

        public IWorksheets Worksheets { get { return list; } }
        ISheets IWorkbook.Sheets { get { return list; } }
        public IWorksheet ActiveWorksheet { get { return Sheets.Count == 0 ? null : Sheets[Math.Min(ActiveIndex, Sheets.Count - 1)]; } }
        public string Name { get { return Path.GetFileName(fullName); } }
        public string FullName { get { return fullName; } }

        public void Save()
        {
            SaveAs(fullName, FormatOf(fullName));
        }

        /// <summary>
        /// Close does nothing here, so the workbook stays usable after it; SpreadsheetGear closes
        /// the workbook.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// One table per sheet, named after it: the first row gives the column names, the other
        /// rows the values (as their text with FormattedText).
        /// </summary>
        public DataSet GetDataSet(Data.GetDataFlags flags)
        {
            DataSet ds = new DataSet();
            foreach (Worksheet ws in Sheets)
            {
                DataTable dt = new DataTable(ws.Name);
                int rows = ws.MaxRow + 1, cols = ws.MaxColumn + 1;
                bool header = (flags & Data.GetDataFlags.NoColumnHeaders) == 0;
                for (int c = 0; c < cols; c++)
                {
                    string name = header ? ws.TextOf(0, c) : "Column" + (c + 1);
                    if (name.Length == 0 || dt.Columns.Contains(name)) name = "Column" + (c + 1);
                    dt.Columns.Add(name, typeof(object));
                }
                for (int r = header ? 1 : 0; r < rows; r++)
                {
                    DataRow dr = dt.NewRow();
                    for (int c = 0; c < cols; c++)
                    {
                        object v = ws.Get(r, c);
                        dr[c] = v == null ? DBNull.Value : ((flags & Data.GetDataFlags.FormattedText) != 0 ? (object)ws.TextOf(r, c) : v);
                    }
                    dt.Rows.Add(dr);
                }
                ds.Tables.Add(dt);
            }
            return ds;
        }

        private static FileFormat FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".xls": return FileFormat.Excel8;
                case ".csv": return FileFormat.CSV;
                case ".xlsm": return FileFormat.OpenXMLWorkbookMacroEnabled;
                default: return FileFormat.OpenXMLWorkbook;
            }
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            if (fileFormat == FileFormat.CSV)
            {
                WriteCsv(fileName, (Worksheet)ActiveWorksheet);
            }
            else
            {
                NPOI.SS.UserModel.IWorkbook npoi = fileFormat == FileFormat.Excel8 ? (NPOI.SS.UserModel.IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
                // Only cell values, column number formats and column widths reach the file.
                // Styles, merges, hyperlinks, pictures, protection, frozen panes, grouping and the
                // filter are dropped, where SpreadsheetGear saves them all.
                foreach (Worksheet ws in Sheets)
                {
                    ISheet sheet = npoi.CreateSheet(ws.Name);
                    foreach (KeyValuePair<long, object> cell in ws.Values)
                    {
                        int r = (int)(cell.Key >> 32), c = (int)(cell.Key & 0xffffffff);
                        IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                        ICell nc = row.CreateCell(c);
                        object v = cell.Value;
                        // A DateTime is written as text, not as the date serial number
                        // SpreadsheetGear stores, so the saved cell is a string rather than a
                        // date.
                        if (v is double || v is int || v is long || v is float || v is decimal || v is short)
                            nc.SetCellValue(Convert.ToDouble(v));
                        else if (v is bool)
                            nc.SetCellValue((bool)v);
                        else if (v is DateTime)
                            nc.SetCellValue(((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss"));
                        else
                            nc.SetCellValue(Convert.ToString(v, CultureInfo.InvariantCulture));
                        // the number format set on the cell's column
                        string format = ws.FormatOf(c);
                        if (format != "General")
                        {
                            ICellStyle style;
                            if (!styles.TryGetValue(format, out style))
                            {
                                style = npoi.CreateCellStyle();
                                style.DataFormat = npoi.CreateDataFormat().GetFormat(format);
                                styles[format] = style;
                            }
                            nc.CellStyle = style;
                        }
                    }
                    foreach (KeyValuePair<int, double> w in ws.ColumnWidths)
                        sheet.SetColumnWidth(w.Key, (int)(w.Value * 256));
                }
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    npoi.Write(fs);
                }
            }
            fullName = fileName;
        }

        private static void WriteCsv(string fileName, Worksheet ws)
        {
            StringBuilder sb = new StringBuilder();
            int rows = ws.MaxRow + 1, cols = ws.MaxColumn + 1;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    if (c > 0) sb.Append(',');
                    string s = ws.TextOf(r, c);
                    if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                        s = "\"" + s.Replace("\"", "\"\"") + "\"";
                    sb.Append(s);
                }
                sb.Append("\r\n");
            }
            File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(true));
        }

        internal static Workbook Open(string fileName)
        {
            Workbook wb = new Workbook();
            wb.fullName = fileName;
            bool csv = Path.GetExtension(fileName).ToLowerInvariant() == ".csv";
            if (csv || !IsWorkbookFile(fileName))
            {
                // a file that is neither xlsx/xls nor .csv opens as tab-delimited text
                Worksheet ws = wb.AddSheet(Path.GetFileNameWithoutExtension(fileName));
                string[] lines = csv ? ReadCsvRecords(File.ReadAllText(fileName, Encoding.UTF8)).ToArray() : File.ReadAllText(fileName, Encoding.UTF8).TrimStart('\uFEFF').Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                for (int r = 0; r < lines.Length; r++)
                {
                    // Every field stays a string, and numeric text is not converted;
                    // SpreadsheetGear, like Excel, reads numbers in a CSV file as numeric values.
                    List<string> fields = csv ? SplitCsv(lines[r]) : new List<string>(lines[r].Split('\t'));
                    for (int c = 0; c < fields.Count; c++)
                        if (fields[c].Length > 0) ws.Set(r, c, fields[c]);
                }
                return wb;
            }
            NPOI.SS.UserModel.IWorkbook npoi;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                npoi = WorkbookFactory.Create(fs);
            }
            for (int i = 0; i < npoi.NumberOfSheets; i++)
            {
                ISheet sheet = npoi.GetSheetAt(i);
                Worksheet ws = wb.AddSheet(sheet.SheetName);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null) continue;
                    for (int c = Math.Max((int)row.FirstCellNum, 0); c < row.LastCellNum; c++)
                    {
                        ICell cell = row.GetCell(c);
                        if (cell == null) continue;
                        // A formula cell keeps only its cached result, and an error result is
                        // skipped; SpreadsheetGear keeps the formula itself and can recalculate
                        // it.
                        CellType t = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        switch (t)
                        {
                            case CellType.Numeric: ws.Set(r, c, cell.NumericCellValue); break;
                            case CellType.Boolean: ws.Set(r, c, cell.BooleanCellValue); break;
                            case CellType.String: if (cell.StringCellValue.Length > 0) ws.Set(r, c, cell.StringCellValue); break;
                        }
                    }
                }
            }
            return wb;
        }

        // xlsx/xlsm (zip) or xls (OLE2) by the file's first bytes.
        private static bool IsWorkbookFile(string fileName)
        {
            byte[] head = new byte[2];
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                if (fs.Read(head, 0, 2) < 2) return false;
            return (head[0] == (byte)'P' && head[1] == (byte)'K') || (head[0] == 0xD0 && head[1] == 0xCF);
        }

        // Splits CSV text into records, keeping line breaks that stand inside quotes.
        private static List<string> ReadCsvRecords(string text)
        {
            List<string> records = new List<string>();
            if (text.Length > 0 && text[0] == '\uFEFF') text = text.Substring(1);
            StringBuilder sb = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '"') inQuotes = !inQuotes;
                if (!inQuotes && (ch == '\n' || ch == '\r'))
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    records.Add(sb.ToString());
                    sb.Length = 0;
                    continue;
                }
                sb.Append(ch);
            }
            if (sb.Length > 0) records.Add(sb.ToString());
            return records;
        }

        private static List<string> SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (inQuotes)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                        else inQuotes = false;
                    }
                    else sb.Append(ch);
                }
                else if (ch == '"') inQuotes = true;
                else if (ch == ',') { fields.Add(sb.ToString()); sb.Length = 0; }
                else sb.Append(ch);
            }
            fields.Add(sb.ToString());
            return fields;
        }
    }

    internal class WorksheetList : IWorksheets, ISheets
    {
        private readonly Workbook wb;
        internal WorksheetList(Workbook wb) { this.wb = wb; }
        public int Count { get { return wb.Sheets.Count; } }
        public IWorksheet this[int index] { get { return wb.Sheets[index]; } }
        public IWorksheet this[string name] { get { return wb.Sheets.Find(s => s.Name == name); } }
        public IWorksheet Add()
        {
            return wb.AddSheet("Sheet" + (wb.Sheets.Count + 1));
        }
        public IEnumerator<IWorksheet> GetEnumerator() { foreach (Worksheet ws in wb.Sheets) yield return ws; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    internal class Worksheet : IWorksheet
    {
        internal readonly Dictionary<long, object> Values = new Dictionary<long, object>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        private readonly Workbook wb;

        internal Worksheet(Workbook wb, string name)
        {
            this.wb = wb;
            Name = name;
        }

        internal event EventHandler Changed;
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public string Name { get; set; }
        public int Index { get { return wb.Sheets.IndexOf(this); } }
        public Shapes.IShapes Shapes { get; } = new Shapes.ShapeList();
        public IWorkbook Workbook { get { return wb; } }
        public IRange Cells { get { return new Range(this, 0, 0, Range.MaxRows, Range.MaxColumns); } }
        public IRange UsedRange
        {
            get
            {
                if (Values.Count == 0) return new Range(this, 0, 0, 1, 1);
                return new Range(this, 0, 0, MaxRow + 1, MaxColumn + 1);
            }
        }
        public void Select() { wb.ActiveIndex = Index; }
        public void Delete()
        {
            int i = Index;
            wb.Sheets.RemoveAt(i);
            if (wb.ActiveIndex >= wb.Sheets.Count) wb.ActiveIndex = Math.Max(0, wb.Sheets.Count - 1);
        }

        private bool protectContents;
        private readonly WindowInfo windowInfo = new WindowInfo();
        private readonly Hyperlinks hyperlinks = new Hyperlinks();
        internal readonly Dictionary<long, CellStyle> Styles = new Dictionary<long, CellStyle>();
        internal readonly Dictionary<int, string> ColumnFormats = new Dictionary<int, string>();
        internal bool AutoFilterOn;
        internal readonly HashSet<int> GroupedColumns = new HashSet<int>();

        public void Protect(string password) { protectContents = true; }
        public void Unprotect(string password) { protectContents = false; }
        public bool ProtectContents { get { return protectContents; } }
        public IWindowInfo WindowInfo { get { return windowInfo; } }
        public IHyperlinks Hyperlinks { get { return hyperlinks; } }

        internal CellStyle Style(int r, int c)
        {
            CellStyle st;
            if (!Styles.TryGetValue(Key(r, c), out st)) { st = new CellStyle(); Styles[Key(r, c)] = st; }
            return st;
        }

        // Moves every cell at or after index along rows or columns by delta; with a negative
        // delta the cells of the deleted rows or columns (index + delta .. index - 1) are dropped.
        internal void Shift(bool rows, int index, int delta)
        {
            // Only values and column widths move here. Cell styles, merges and column number
            // formats stay at their old positions, where SpreadsheetGear moves them with the
            // cells.
            Dictionary<long, object> values = new Dictionary<long, object>(Values);
            Values.Clear();
            foreach (KeyValuePair<long, object> kv in values)
            {
                int r = (int)(kv.Key >> 32), c = (int)(kv.Key & 0xffffffff);
                int pos = rows ? r : c;
                if (delta < 0 && pos >= index + delta && pos < index) continue;
                if (pos >= index) pos += delta;
                Values[rows ? Key(pos, c) : Key(r, pos)] = kv.Value;
            }
            if (!rows)
            {
                Dictionary<int, double> widths = new Dictionary<int, double>(ColumnWidths);
                ColumnWidths.Clear();
                foreach (KeyValuePair<int, double> w in widths)
                {
                    int pos = w.Key;
                    if (delta < 0 && pos >= index + delta && pos < index) continue;
                    if (pos >= index) pos += delta;
                    ColumnWidths[pos] = w.Value;
                }
            }
            OnChanged();
        }

        internal static long Key(int r, int c) { return ((long)r << 32) | (uint)c; }
        internal object Get(int r, int c) { object v; return Values.TryGetValue(Key(r, c), out v) ? v : null; }
        internal void Set(int r, int c, object v)
        {
            if (v == null || v is DBNull || (v is string && ((string)v).Length == 0)) Values.Remove(Key(r, c));
            else Values[Key(r, c)] = v;
        }
        internal string FormatOf(int c)
        {
            string f;
            if (ColumnFormats.TryGetValue(c, out f) || ColumnFormats.TryGetValue(-1, out f)) return f;
            return "General";
        }

        internal string TextOf(int r, int c)
        {
            object v = Get(r, c);
            if (v == null) return string.Empty;
            string format = FormatOf(c);
            bool numeric = v is double || v is int || v is long || v is float || v is decimal;
            // The format is applied as a .NET numeric format string, so an Excel date code such as
            // m/d/yyyy does not render a serial number as a date, as it does in SpreadsheetGear.
            if (numeric && format != "General" && format != "@")
                return Convert.ToDouble(v).ToString(format, CultureInfo.InvariantCulture);
            if (v is double) return ((double)v).ToString(CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "TRUE" : "FALSE";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
        internal int MaxRow { get { int m = -1; foreach (long k in Values.Keys) m = Math.Max(m, (int)(k >> 32)); return m; } }
        internal int MaxColumn { get { int m = -1; foreach (long k in Values.Keys) m = Math.Max(m, (int)(k & 0xffffffff)); return m; } }
    }

    internal class Range : IRange
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;
        private readonly Worksheet ws;
        private readonly int row, col, rows, cols;

        internal Range(Worksheet ws, int row, int col, int rows, int cols)
        {
            this.ws = ws; this.row = row; this.col = col; this.rows = rows; this.cols = cols;
        }

        /// <summary>Makes the range's sheet the active one (this stand-in keeps no cell selection of its own).</summary>
        public void Select() { ws.Select(); }

        public IRange this[int r, int c] { get { return new Range(ws, row + r, col + c, 1, 1); } }
        public IRange this[int r1, int c1, int r2, int c2] { get { return new Range(ws, row + r1, col + c1, r2 - r1 + 1, c2 - c1 + 1); } }
        public IRange this[string address]
        {
            get
            {
                string[] parts = address.Split(':');
                int r1, c1, r2, c2;
                ParseCell(parts[0], out r1, out c1);
                if (parts.Length > 1) ParseCell(parts[1], out r2, out c2); else { r2 = r1; c2 = c1; }
                return new Range(ws, row + r1, col + c1, r2 - r1 + 1, c2 - c1 + 1);
            }
        }

        private static void ParseCell(string a, out int r, out int c)
        {
            int i = 0; c = 0;
            a = a.Replace("$", "").ToUpperInvariant();
            while (i < a.Length && char.IsLetter(a[i])) { c = c * 26 + (a[i] - 'A' + 1); i++; }
            c -= 1;
            r = int.Parse(a.Substring(i), CultureInfo.InvariantCulture) - 1;
        }

        public int Row { get { return row; } }
        public int Column { get { return col; } }
        public int RowCount { get { return rows; } }
        public int ColumnCount { get { return cols; } }

        public object Value
        {
            // The getter returns only the top-left cell, and the setter writes the same object
            // into every cell. SpreadsheetGear returns and accepts an object[,] for a multi-cell
            // range.
            get { return ws.Get(row, col); }
            set
            {
                // A leading apostrophe marks the rest as text (the quote prefix); it is not part of the value.
                string text = value as string;
                if (text != null && text.StartsWith("'")) value = text.Substring(1);
                // Whole rows or columns are bounded by the cells in use.
                int lastRow = Math.Min(row + rows, Math.Max(ws.MaxRow + 1, row + 1));
                int lastCol = Math.Min(col + cols, Math.Max(ws.MaxColumn + 1, col + 1));
                if (rows < MaxRows) lastRow = row + rows;
                if (cols < MaxColumns) lastCol = col + cols;
                for (int r = row; r < lastRow; r++)
                    for (int c = col; c < lastCol; c++)
                        ws.Set(r, c, value);
                ws.OnChanged();
            }
        }

        public string Text { get { return ws.TextOf(row, col); } }

        /// <summary>
        /// The formula text is stored as a plain value and never evaluated: setting =1+1 stores
        /// that string, where SpreadsheetGear calculates 2.
        /// </summary>
        public string Formula
        {
            get { return ws.TextOf(row, col); }
            set { Value = value; }
        }

        public double ColumnWidth
        {
            get { double w; return ws.ColumnWidths.TryGetValue(col, out w) ? w : 8.43; }
            set { for (int c = 0; c < Math.Min(cols, MaxColumns); c++) { ws.ColumnWidths[col + c] = value; if (cols == MaxColumns) break; } }
        }

        public IRange Cells { get { return this; } }
        public IRange Columns { get { return this; } }
        /// <summary>
        /// A range always has exactly one area, and the address indexer reads only A1 or A1:B2
        /// forms. A comma-separated address such as A1,C3 fails in int.Parse, where SpreadsheetGear
        /// gives a range of two areas.
        /// </summary>
        public IAreas Areas { get { return new Areas(this); } }
        public int AreaCount { get { return 1; } }
        /// <summary>
        /// Borders, Interior and the alignment and wrap properties below read and write only the
        /// top-left cell's style. SpreadsheetGear applies such a setting to every cell of the
        /// range.
        /// </summary>
        public IBorders Borders { get { return ws.Style(row, col); } }
        public IInterior Interior { get { return ws.Style(row, col); } }

        /// <summary>Number format of the range's columns ("General" when none was set).</summary>
        public string NumberFormat
        {
            get { return ws.FormatOf(col); }
            set
            {
                // Number formats are kept per column: setting one on a single cell applies it to
                // that cell's whole column, where SpreadsheetGear keeps a format for each cell.
                if (cols >= MaxColumns) { ws.ColumnFormats.Clear(); ws.ColumnFormats[-1] = value; }
                else for (int c = col; c < col + cols; c++) ws.ColumnFormats[c] = value;
                ws.OnChanged();
            }
        }

        public HAlign HorizontalAlignment { get { return ws.Style(row, col).HAlign; } set { ws.Style(row, col).HAlign = value; } }
        public VAlign VerticalAlignment { get { return ws.Style(row, col).VAlign; } set { ws.Style(row, col).VAlign = value; } }
        public bool WrapText { get { return ws.Style(row, col).Wrap; } set { ws.Style(row, col).Wrap = value; } }
        public bool MergeCells { get { return ws.Style(row, col).MergedWith != null; } }

        /// <summary>Merges the range: its top-left cell keeps its value, the others are cleared.</summary>
        public void Merge()
        {
            for (int r = row; r < row + rows; r++)
                for (int c = col; c < col + cols; c++)
                {
                    if (r != row || c != col) ws.Set(r, c, null);
                    ws.Style(r, c).MergedWith = new int[] { row, col, rows, cols };
                }
            ws.OnChanged();
        }

        /// <summary>Sets each column's width to its longest text.</summary>
        public void AutoFit()
        {
            // The width is the character count of the longest text plus 2, not the measured width
            // of the rendered text as in SpreadsheetGear.
            int last = Math.Min(col + cols, ws.MaxColumn + 1);
            for (int c = col; c < last; c++)
            {
                int longest = 0;
                for (int r = 0; r <= ws.MaxRow; r++) longest = Math.Max(longest, ws.TextOf(r, c).Length);
                ws.ColumnWidths[c] = Math.Max(8.43, longest + 2);
            }
        }

        public void Group()
        {
            for (int c = col; c < col + cols && c < MaxColumns; c++) ws.GroupedColumns.Add(c);
        }

        public object AutoFilter()
        {
            ws.AutoFilterOn = !ws.AutoFilterOn;
            return true;
        }

        /// <summary>Deletes the rows or columns of an entire row or column range; otherwise clears it.</summary>
        public void Delete()
        {
            // A range that is not whole rows or columns is only cleared here. SpreadsheetGear
            // deletes those cells and moves the neighbouring cells into their place.
            if (rows == MaxRows) ws.Shift(false, col + cols, -cols);
            else if (cols == MaxColumns) ws.Shift(true, row + rows, -rows);
            else Clear();
        }

        /// <summary>Inserts empty rows or columns before an entire row or column range.</summary>
        public void Insert()
        {
            // A range that is not whole columns inserts whole rows, moving the cells of every
            // column at or below its top row. SpreadsheetGear moves only the cells next to the
            // range.
            if (rows == MaxRows) ws.Shift(false, col, cols);
            else ws.Shift(true, row, rows);
        }

        public IRange EntireColumn { get { return new Range(ws, 0, col, MaxRows, cols); } }
        public IRange EntireRow { get { return new Range(ws, row, 0, rows, MaxColumns); } }

        public void Clear()
        {
            List<long> remove = new List<long>();
            foreach (long k in ws.Values.Keys)
            {
                int r = (int)(k >> 32), c = (int)(k & 0xffffffff);
                if (r >= row && r < row + rows && c >= col && c < col + cols) remove.Add(k);
            }
            foreach (long k in remove) ws.Values.Remove(k);
            ws.OnChanged();
        }

        /// <summary>
        /// Writes the table from this range's top-left cell: the column names first (unless
        /// NoColumnHeaders), then the rows.
        /// </summary>
        public void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags)
        {
            int r = row;
            if ((flags & Data.SetDataFlags.NoColumnHeaders) == 0)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    ws.Set(r, col + c, dataTable.Columns[c].ColumnName);
                r++;
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object v = dr[c];
                    if ((flags & Data.SetDataFlags.AllText) != 0 && v != null && !(v is DBNull))
                        v = Convert.ToString(v, CultureInfo.InvariantCulture);
                    ws.Set(r, col + c, v);
                }
                r++;
            }
            ws.OnChanged();
        }
    }
}

namespace SpreadsheetGear
{
    internal class CellStyle : IBorders, IInterior
    {
        internal LineStyle Line = LineStyle.None;
        internal System.Drawing.Color BorderColor = System.Drawing.Color.Black;
        internal System.Drawing.Color Fill = System.Drawing.Color.Empty;
        internal HAlign HAlign = HAlign.General;
        internal VAlign VAlign = VAlign.Bottom;
        internal bool Wrap;
        internal int[] MergedWith;

        LineStyle IBorders.LineStyle { get { return Line; } set { Line = value; } }
        System.Drawing.Color IBorders.Color { get { return BorderColor; } set { BorderColor = value; } }
        System.Drawing.Color IInterior.Color { get { return Fill; } set { Fill = value; } }
    }

    internal class WindowInfo : IWindowInfo
    {
        public int SplitRows { get; set; }
        public int SplitColumns { get; set; }
        public bool FreezePanes { get; set; }
    }

    internal class Hyperlinks : IHyperlinks
    {
        private readonly List<string[]> links = new List<string[]>();
        public int Count { get { return links.Count; } }
        public void Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay)
        {
            links.Add(new string[] { anchor.Row + "," + anchor.Column, address, subAddress, screenTip, textToDisplay });
            if (textToDisplay != null) anchor.Value = textToDisplay;
            else if (anchor.Value == null) anchor.Value = address;
        }
    }

    internal class Areas : IAreas
    {
        private readonly IRange range;
        internal Areas(IRange range) { this.range = range; }
        public int Count { get { return 1; } }
        public IRange this[int index] { get { if (index != 0) throw new ArgumentOutOfRangeException("index"); return range; } }
    }
}

namespace SpreadsheetGear.Data
{
    [Flags]
    public enum GetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1,
        FormattedText = 2,
    }

    [Flags]
    public enum SetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1,
        AllText = 2,
    }
}
