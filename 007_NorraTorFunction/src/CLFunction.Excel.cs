using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorraTor.Entity;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.Function
{
    /// <summary>
    /// CLFunction's helpers for workbooks and account pickers.
    /// </summary>
    public static partial class CLFunction
    {
        /// <summary>
        /// Asks where to save the view's workbook and saves it in the chosen format.
        /// </summary>
        public static void SaveAsExcel(WorkbookView workbookView)
        {
            SaveAsExcel(workbookView, string.Empty);
        }

        /// <summary>
        /// Asks where to save the view's workbook (proposing fileName) and saves it in the chosen
        /// format: xlsx, xls or csv.
        /// </summary>
        public static void SaveAsExcel(WorkbookView workbookView, string fileName)
        {
            FileFormat[] formats = { FileFormat.OpenXMLWorkbook, FileFormat.Excel8, FileFormat.CSV };
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls|CSV(*.csv)|*.csv";
                dialog.FileName = fileName;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                workbookView.GetLock();
                try
                {
                    workbookView.ActiveWorkbook.SaveAs(dialog.FileName, formats[dialog.FilterIndex - 1]);
                }
                finally
                {
                    workbookView.ReleaseLock();
                }
            }
        }

        /// <summary>
        /// Writes the tables one after another below the header row: table i starts at row
        /// i * maxCount + 1. With withHeader the first table's column names go to row 0.
        /// </summary>
        public static void CopyFromDataTable(IWorksheet worksheet, List<DataTable> tables, int maxCount, bool withHeader)
        {
            if (tables == null)
            {
                return;
            }
            for (int i = 0; i < tables.Count; i++)
            {
                if (withHeader && i == 0)
                {
                    worksheet.Cells[0, 0].CopyFromDataTable(tables[i], SetDataFlags.None);
                }
                else
                {
                    worksheet.Cells[i * maxCount + 1, 0].CopyFromDataTable(tables[i], SetDataFlags.NoColumnHeaders);
                }
            }
        }

        /// <summary>
        /// Fills an account picker with the names of the accounts of the given media; local
        /// accounts only when useLocalAccount. The first account is selected.
        /// </summary>
        public static void InitCmbAccount(ImageComboBoxEdit cmbAccount, int mediaId, List<TalneVan> accounts, bool useLocalAccount)
        {
            cmbAccount.Properties.Items.Clear();
            if (accounts != null)
            {
                foreach (TalneVan account in accounts)
                {
                    if (account.MediaId != mediaId || (account.IsLocalAccount && !useLocalAccount))
                    {
                        continue;
                    }
                    cmbAccount.Properties.Items.Add(new ImageComboBoxItem(account.Accname, account.Accname));
                }
            }
            if (cmbAccount.Properties.Items.Count > 0)
            {
                cmbAccount.SelectedIndex = 0;
            }
        }
    }
}
