/*
 * A rule editor whose grid is expected to have a DataTable as its DataSource, with columns GroupA,
 * GroupB, GroupC, Seq, Tag1 and Tag2 in that order. The move-up and move-down handlers swap cell
 * values between neighbouring rows, and the delete handler removes selected grid rows. Both the
 * apply and save paths first pass the table through CheckRules and then DoRulesWithID, which
 * builds a copy with a 1-based number column in front. Applying stores that copy in dtNewRules,
 * sets isApply and closes the form; saving writes the copy to an Excel file through
 * SpreadsheetGear or to an XML file.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using SpreadsheetGear;

namespace WordGroup
{
    public partial class FormRules : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only by the apply handler, just before closing; closing through Cancel or
        /// the window leaves it false.
        /// </summary>
        public bool isApply = false;
        /// <summary>
        /// Holds the numbered copy built by DoRulesWithID. Both the apply and save handlers
        /// overwrite it, and saving does so even if the file dialog is then cancelled.
        /// </summary>
        public DataTable dtNewRules = null;

        public FormRules()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the column names in sheet row 0 and the data from row 1 on, so table row i lands
        /// in sheet row i + 1. An empty or null table writes nothing.
        /// </summary>
        private void saveRulesToExcel(string rulesFileName, System.Data.DataTable dt)
        {
            SpreadsheetGear.Windows.Forms.WorkbookView wkbView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            // The workbook is accessed only between this lock and the ReleaseLock call below.
            wkbView.GetLock();
            SpreadsheetGear.IWorksheet sheet = wkbView.ActiveWorksheet;

            if (dt == null || dt.Rows.Count == 0)
            { }
            else
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sheet.Cells[0, i].Value = dt.Columns[i].ColumnName;
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Every value is written as text with an apostrophe in front of it,
                        // including the number column and DBNull cells, which become empty text.
                        string temp = "'" + dt.Rows[i][j].ToString();
                        sheet.Cells[i + 1, j].Value = temp;
                    }
                }
                sheet.Name = "规则";
                sheet.UsedRange.Borders.LineStyle = SpreadsheetGear.LineStyle.Continuous;
                // The check for .xlsx must come first, since an extension test for .xls alone
                // would not match it; any other extension saves nothing but the workbook is still
                // closed. A file that cannot be written shows its error, and the workbook is
                // still closed.
                try
                {
                    if (rulesFileName.ToLower().EndsWith(".xlsx"))
                    {
                        wkbView.ActiveWorkbook.SaveAs(rulesFileName, FileFormat.OpenXMLWorkbook);

                    }
                    else if (rulesFileName.ToLower().EndsWith(".xls"))
                    {
                        wkbView.ActiveWorkbook.SaveAs(rulesFileName, FileFormat.Excel8);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                wkbView.ActiveWorkbook.Close();
                wkbView.ReleaseLock();
                wkbView.Dispose();
                wkbView = null;
                dt = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns 1 if every row passes, 0 for a null table, or -1 to -5 for the first failed
        /// check in the first bad row, after showing its message. Both callers go on only on 1, so
        /// a null table also blocks them. GroupB and GroupC are not checked and may be empty.
        /// </summary>
        private int CheckRules(DataTable dt)
        {
            if (null == dt)
                return 0;

            for(int i=0;i<dt.Rows.Count;i++)
            {
                DataRow dr = dt.Rows[i];
                // A DBNull cell gives an empty string from ToString, so DBNull fails this length
                // check as well as blank text.
                if (dr["GroupA"] == null || dr["GroupA"].ToString().Trim().Length ==0)
                {
                    MessageBox.Show("元素A不能为空");
                    return (-1);
                }
                if (dr["Seq"] == null || dr["Seq"].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("顺序匹配不能为空");
                    return (-2);
                }
                // Values are trimmed before the comparison, so " 是 " passes but any other text
                // fails.
                if (dr["Seq"].ToString().Trim() != "是" && dr["Seq"].ToString().Trim() != "否")
                {
                    MessageBox.Show("顺序匹配，请选择“是”或“否”");
                    return (-3);
                }
                if (dr["Tag1"] == null || dr["Tag1"].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("一级标签不能为空");
                    return (-4);
                }
                if (dr["Tag2"] == null || dr["Tag2"].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("二级标签不能为空");
                    return (-5);
                }
            }
            return 1;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Swaps the focused row's values with the row above instead of moving the DataRow itself.
        /// Tables with zero or one row, no focused row, or a focused first row are left unchanged.
        /// </summary>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)gridControlRules.DataSource;
            if (dt.Rows.Count == 0 || 1 == dt.Rows.Count)
            { }
            else
            {
                if (null  == gridViewRules.GetFocusedDataRow())
                {
                    return;
                }
                //记录
                int index = gridViewRules.GetFocusedDataSourceRowIndex();
                if (index == 0)
                    return;
                // Saves the focused row as strings, so after the swap the upper row holds string
                // copies. For example, with index 2, row 2 takes row 1's values and row 1 takes
                // the saved strings of row 2.
                List<string> list = new List<string>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    list.Add(dt.Rows[index][i].ToString());
                }
                //重置
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    dt.Rows[index][j] = dt.Rows[index - 1][j];
                    dt.Rows[index - 1][j] = list[j].ToString();
                }
            }
        }

        /// <summary>
        /// Mirrors the move-up handler against the row below. A focused last row (index Rows.Count
        /// - 1) is left unchanged.
        /// </summary>
        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)gridControlRules.DataSource;
            if (dt.Rows.Count == 0 || 1 == dt.Rows.Count)
            { }
            else
            {
                if (null == gridViewRules.GetFocusedDataRow())
                {
                    return;
                }
                //记录
                int index = gridViewRules.GetFocusedDataSourceRowIndex();
                if (index == dt.Rows.Count - 1)
                    return;
                List<string> list = new List<string>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    list.Add(dt.Rows[index][i].ToString());
                }
                //重置
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    dt.Rows[index][j] = dt.Rows[index + 1][j];
                    dt.Rows[index + 1][j] = list[j].ToString();
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            gridViewRules.DeleteSelectedRows();
        }

        /// <summary>
        /// Validation must pass before dtNewRules and isApply are set; on failure the form stays
        /// open with the message already shown.
        /// </summary>
        private void buttonApplyRules_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)gridControlRules.DataSource;
            if (1 != CheckRules(dt))
                return;

            dtNewRules = DoRulesWithID(dt);

            isApply = true;
            this.Close();
        }

        /// <summary>
        /// A null or empty table is rejected here, before CheckRules runs, so a saved file always
        /// has at least one rule row.
        /// </summary>
        private void buttonSaveRules_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)gridControlRules.DataSource;
            if (dt == null || 0 == dt.Rows.Count)
            {
                MessageBox.Show("没有规则内容，请输入规则后再保存");
                return;
            }
            if (1 != CheckRules(dt))
                return;

            dtNewRules = DoRulesWithID(dt);

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel2007文件|*.xlsx|Excel文件|*.xls|XML文件|*.xml";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            if (0 == dlg.FileName.Trim().Length)
                return;
            string rulesFileName = dlg.FileName;
            // Extensions are matched in lower case, so ".XLSX" also goes to Excel. A name with any
            // other extension is not written.
            if (rulesFileName.ToLower().EndsWith(".xls") || rulesFileName.ToLower().EndsWith(".xlsx"))
            {
                //Excel
                saveRulesToExcel(rulesFileName, dtNewRules);
            }
            else if (rulesFileName.ToLower().EndsWith(".xml"))
            {
                //XML
                DataTable dtXML = new DataTable();
                // These English names replace the numbered copy's Chinese column names. Values are
                // copied by position, so the order here must match DoRulesWithID.
                dtXML.Columns.Add("ID");
                dtXML.Columns.Add("GroupA");
                dtXML.Columns.Add("GroupB");
                dtXML.Columns.Add("GroupC");
                dtXML.Columns.Add("Seq");
                dtXML.Columns.Add("Tag1");
                dtXML.Columns.Add("Tag2");
                for (int i = 0; i < dtNewRules.Rows.Count; i++)
                {
                    DataRow dr1 = dtXML.NewRow();
                    for (int j = 0; j < dtNewRules.Columns.Count; j++)
                    {
                        dr1[j] = dtNewRules.Rows[i][j];
                    }
                    dtXML.Rows.Add(dr1);
                }
                // WriteXml uses the table name as the element name for each row, and IgnoreSchema
                // leaves out the schema.
                dtXML.TableName = "Rule";
                try
                {
                    dtXML.WriteXml(rulesFileName, XmlWriteMode.IgnoreSchema, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            { }
        }

        /// <summary>
        /// Copies source column j into target column j + 1 after the row number. The source must
        /// therefore have at most six columns, in the grid's order. For example, the third source
        /// row gets number 3.
        /// </summary>
        private DataTable DoRulesWithID(DataTable dtWithoutID)
        {
            DataTable dtWithID = new DataTable();
            dtWithID.Columns.Add("编号");
            dtWithID.Columns.Add("元素A");
            dtWithID.Columns.Add("元素B");
            dtWithID.Columns.Add("元素C");
            dtWithID.Columns.Add("顺序匹配");
            dtWithID.Columns.Add("一级标签");
            dtWithID.Columns.Add("二级标签");

            for (int i = 0; i < dtWithoutID.Rows.Count; i++)
            {
                DataRow dr = dtWithID.NewRow();
                dr[0] = i+1;
                for(int j=0;j<dtWithoutID.Columns.Count;j++)
                {
                    dr[j+1] = dtWithoutID.Rows[i][j];
                }
                dtWithID.Rows.Add(dr);
            }

            return dtWithID;
        }
    }
}
