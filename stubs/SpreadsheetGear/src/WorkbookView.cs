// Stand-in for SpreadsheetGear.Windows.Forms.WorkbookView: shows the active worksheet of its
// workbook in a DataGridView with a tab per sheet. Typed and pasted (Ctrl+V, tab-separated)
// values are written to the sheet, Delete clears the selected cells; a protected sheet refuses
// edits through ShowError. GetLock/ReleaseLock bracket changes made in code, and the grid is
// refreshed on release.
using System;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class ActiveTabChangedEventArgs : EventArgs
    {
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    public class ShowErrorEventArgs : EventArgs
    {
        public ShowErrorEventArgs(string message)
        {
            Message = message;
            Caption = "SpreadsheetGear";
        }

        public string Caption { get; set; }
        public string Message { get; set; }
    }

    public delegate void ShowErrorEventHandler(object sender, ShowErrorEventArgs e);

    public class WorkbookView : UserControl
    {
        /// <summary>Blank rows shown below the used range for input.</summary>
        private const int SpareRows = 100;
        private const string LockedMessage = "Locked cells cannot be modified when protection is enabled.";

        private readonly DataGridView grid = new DataGridView();
        private readonly ToolStrip tabs = new ToolStrip();
        private IWorkbook workbook;
        private int lockCount;
        private bool filling;

        public WorkbookView()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = true;
            grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.CellValueChanged += Grid_CellValueChanged;
            grid.KeyDown += Grid_KeyDown;
            tabs.Dock = DockStyle.Bottom;
            tabs.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(grid);
            Controls.Add(tabs);
            ActiveWorkbook = Factory.GetWorkbook();
        }

        public event ActiveTabChangedEventHandler ActiveTabChanged;
        public event ShowErrorEventHandler ShowError;

        public IWorkbook ActiveWorkbook
        {
            get { return workbook; }
            set
            {
                workbook = value;
                RaiseActiveTabChanged();
                RefreshGrid();
            }
        }

        public IWorksheet ActiveWorksheet
        {
            get { return workbook == null ? null : workbook.ActiveWorksheet; }
        }

        /// <summary>
        /// Index of the active worksheet.
        /// </summary>
        public int ActiveTabIndex
        {
            get { return ActiveWorksheet == null ? -1 : ActiveWorksheet.Index; }
            set
            {
                if (workbook == null || value < 0 || value >= workbook.Worksheets.Count) return;
                workbook.Worksheets[value].Select();
                RaiseActiveTabChanged();
                RefreshGrid();
            }
        }

        /// <summary>
        /// The cells selected in the grid (the first cell when nothing is selected).
        /// </summary>
        public IRange RangeSelection
        {
            get
            {
                IWorksheet ws = ActiveWorksheet;
                if (grid.SelectedCells.Count == 0) return ws.Cells[0, 0];
                int r1 = int.MaxValue, c1 = int.MaxValue, r2 = -1, c2 = -1;
                foreach (DataGridViewCell cell in grid.SelectedCells)
                {
                    r1 = Math.Min(r1, cell.RowIndex); c1 = Math.Min(c1, cell.ColumnIndex);
                    r2 = Math.Max(r2, cell.RowIndex); c2 = Math.Max(c2, cell.ColumnIndex);
                }
                return ws.Cells[r1, c1, r2, c2];
            }
        }

        /// <summary>
        /// Ends an edit in progress in the grid.
        /// </summary>
        public void EndEdit()
        {
            grid.EndEdit();
        }

        /// <summary>
        /// GetLock only counts nested calls here and takes no thread lock. SpreadsheetGear's
        /// GetLock acquires the lock on the workbook set so that other threads wait. In this stub,
        /// ReleaseLock's only effect is refreshing the grid once the count is back at zero.
        /// </summary>
        public void GetLock()
        {
            lockCount++;
        }

        public void ReleaseLock()
        {
            if (lockCount > 0) lockCount--;
            if (lockCount == 0) RefreshGrid();
        }

        private void RaiseActiveTabChanged()
        {
            if (ActiveTabChanged != null) ActiveTabChanged(this, new ActiveTabChangedEventArgs());
        }

        /// <summary>
        /// Shows the active worksheet's used range (and blank rows for input) in the grid.
        /// </summary>
        public void RefreshGrid()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshGrid));
                return;
            }
            filling = true;
            // the selection outlives the refresh, as a lock taken in code leaves it as it was
            System.Collections.Generic.List<System.Drawing.Point> selected = new System.Collections.Generic.List<System.Drawing.Point>();
            foreach (DataGridViewCell cell in grid.SelectedCells) selected.Add(new System.Drawing.Point(cell.ColumnIndex, cell.RowIndex));
            try
            {
                grid.Rows.Clear();
                grid.Columns.Clear();
                RefreshTabs();
                IWorksheet ws = ActiveWorksheet;
                if (ws == null) return;
                IRange used = ws.UsedRange;
                int cols = Math.Max(used.ColumnCount, 1);
                for (int c = 0; c < cols; c++)
                {
                    string name = ColumnName(c);
                    int i = grid.Columns.Add(name, name);
                    grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    grid.Columns[i].Width = (int)(ws.Cells[0, c].ColumnWidth * 7 + 5);
                }
                int rows = used.RowCount + SpareRows;
                for (int r = 0; r < rows; r++)
                {
                    string[] values = new string[cols];
                    if (r < used.RowCount)
                        for (int c = 0; c < cols; c++) values[c] = ws.Cells[r, c].Text;
                    grid.Rows.Add(values);
                }
                if (selected.Count > 0) grid.ClearSelection();
                foreach (System.Drawing.Point cell in selected)
                    if (cell.Y < grid.RowCount && cell.X < grid.ColumnCount) grid[cell.X, cell.Y].Selected = true;
            }
            finally
            {
                filling = false;
            }
        }

        private void RefreshTabs()
        {
            tabs.Items.Clear();
            if (workbook == null) return;
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                int index = i;
                ToolStripButton tab = new ToolStripButton(workbook.Worksheets[i].Name);
                tab.Checked = index == ActiveTabIndex;
                tab.Click += delegate { ActiveTabIndex = index; };
                tabs.Items.Add(tab);
            }
        }

        // A protected sheet refuses the edit: ShowError may reword the message.
        private bool RefuseWhenProtected()
        {
            IWorksheet ws = ActiveWorksheet;
            // Every cell of a protected sheet is refused here, whatever its Locked setting. In
            // SpreadsheetGear, as in Excel, cells that are not locked stay editable while
            // protection is on.
            if (ws == null || !ws.ProtectContents) return false;
            ShowErrorEventArgs e = new ShowErrorEventArgs(LockedMessage);
            if (ShowError != null) ShowError(this, e);
            MessageBox.Show(this, e.Message, e.Caption);
            return true;
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (RefuseWhenProtected()) e.Cancel = true;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0 || e.ColumnIndex < 0 || ActiveWorksheet == null) return;
            object value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            ActiveWorksheet.Cells[e.RowIndex, e.ColumnIndex].Value = value == null ? null : value.ToString();
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (!RefuseWhenProtected() && grid.CurrentCell != null && Clipboard.ContainsText())
                    Paste(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, Clipboard.GetText());
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && !grid.IsCurrentCellInEditMode)
            {
                if (!RefuseWhenProtected())
                {
                    foreach (DataGridViewCell cell in grid.SelectedCells)
                        ActiveWorksheet.Cells[cell.RowIndex, cell.ColumnIndex].Value = null;
                    RefreshGrid();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes tab-separated lines into the active sheet from the given cell.
        /// </summary>
        private void Paste(int row, int column, string text)
        {
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int r = 0; r < lines.Length; r++)
            {
                string[] fields = lines[r].Split('\t');
                for (int c = 0; c < fields.Length; c++)
                    ActiveWorksheet.Cells[row + r, column + c].Value = fields[c];
            }
            RefreshGrid();
        }

        private static string ColumnName(int c)
        {
            string s = string.Empty;
            c++;
            while (c > 0) { int m = (c - 1) % 26; s = (char)('A' + m) + s; c = (c - 1) / 26; }
            return s;
        }
    }
}
