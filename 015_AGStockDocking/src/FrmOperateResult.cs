/*
 * Shows a list of upload results in a spreadsheet-style grid and lets the user save it as an Excel
 * file or close the window. The caller must assign OperateResult before calling Init, because both
 * the table columns and the row loop read that list. Init first names the sheet, applies text
 * formatting and sets up the eight-column header layout. It then turns each OperateResultInfo into
 * a DataTable row and copies the rows onto the sheet in batches of Const.MaxCount, starting below
 * the header row.
 */
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Function;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

namespace AGStockDocking
{
    public partial class FrmOperateResult : Form
    {
        #region 成员变量
        /// <summary>
        /// Holds one entry per result row; if it is null when Init runs, building the table fails.
        /// </summary>
        private List<OperateResultInfo> operateResult = null;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private AGCell adjustResultPage_AGCell;
        private Button exportData;
        private Button close;
        #endregion

        #region 构造方法
        public FrmOperateResult()
        {
            InitializeComponent();
        }
        #endregion

        #region 成员方法
        public void Init()
        {
            initAGcell();
            setResultData2AGcell();
        }
        #endregion

        #region 属性
        public List<OperateResultInfo> OperateResult
        {
            get { return operateResult; }
            set { operateResult = value; }
        }
        #endregion
        #region 事件

        /// <summary>
        /// 关闭按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 导出数据: saves the result sheet where the user chooses, as user_上传结果_yyyyMMdd.
        /// </summary>
        private void exportData_Click(object sender, System.EventArgs e)
        {
            // The name joins the signed-in user name, the sheet name and today's date, for example
            // user_上传结果_20240115; the workbook is passed as it stands to SaveAsExcel.
            string fileName = string.Format("{0}_{1}_{2}", UserInfoHelper.GetInstance().Account.UserName, this.itemNameCN, System.DateTime.Now.ToString("yyyyMMdd"));
            CLFunction.SaveAsExcel(adjustResultPage_AGCell.Workbook, fileName);
        }
        #endregion

        #region AGCell
        #region 成员变量
        /// <summary>
        /// Serves as the worksheet name, the format name passed to InitWorkbookFormat, and the
        /// middle part of the export file name.
        /// </summary>
        private string itemNameCN = "上传结果";
        private string[] formatResult = null;
        private double[] formatResultWidth = null;
        #endregion

        private void initAGcell()
        {
            try
            {
                // The workbook lock is held while the sheet is renamed and formatted. Any
                // exception is ignored, and the lock is always released in finally.
                adjustResultPage_AGCell.Workbook.GetLock();
                adjustResultPage_AGCell.Workbook.ActiveWorkbook.Worksheets[0].Name = this.itemNameCN;
                // The "@" number format makes every cell hold text, so values such as ids or
                // numeric strings are not turned into numbers.
                adjustResultPage_AGCell.Workbook.ActiveWorkbook.Worksheets[0].Cells.NumberFormat = "@";
            }
            catch (System.Exception)
            {
            }
            finally
            {
                adjustResultPage_AGCell.Workbook.ReleaseLock();
            }
            initItemFormat();
        }

        private System.Data.DataTable initDataTable()
        {
            DataTable dtItem = new DataTable();
            // Columns are added only when there are results. Their order matches both the header
            // list in getResultFormat and the field order used in setResultData2DataTable.
            if (operateResult.Count > 0)
            {
                dtItem.Columns.Add("Account");
                dtItem.Columns.Add("Plan");
                dtItem.Columns.Add("Unit");
                dtItem.Columns.Add("Keyword");
                dtItem.Columns.Add("StockStatus");
                dtItem.Columns.Add("InitialState");
                dtItem.Columns.Add("AdjustTo");
                dtItem.Columns.Add("Result");
            }

            return dtItem;
        }

        private void setResultData2AGcell()
        {
            DataTable dt = setResultData2DataTable();
            DataTableToAGcell(dt);
        }

        private DataTable setResultData2DataTable()
        {
            DataTable dt = initDataTable();
            List<string> items = new List<string>();
            for (int i = 0; i < operateResult.Count; i++)
            {
                items = new List<string>();
                OperateResultInfo resultInfo = operateResult[i];
                items.Add(resultInfo.Account);
                items.Add(resultInfo.Plan);
                items.Add(resultInfo.Unit);
                items.Add(resultInfo.Keyword);
                items.Add(resultInfo.StockStatus);
                items.Add(resultInfo.InitialState);
                items.Add(resultInfo.AdjustTo);
                items.Add(resultInfo.Result);
                dt.Rows.Add(items.ToArray());
            }
            return dt;
        }

        private void DataTableToAGcell(System.Data.DataTable dt)
        {
            int iCount = 0;
            int iTurn = 0;
            // Clone copies only the column layout, so aGdt serves as an empty buffer for one
            // batch.
            System.Data.DataTable aGdt = dt.Clone();
            System.Data.DataRow aGdr = null;

            foreach (System.Data.DataRow dr in dt.Rows)
            {
                aGdr = aGdt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    aGdr[i] = dr[i];
                }

                aGdt.Rows.Add(aGdr);
                iCount += 1;

                // A full batch is written at row iTurn * Const.MaxCount + 1. The buffer is then cleared and
                // the turn advanced, so the next batch starts further down the sheet.
                if (iCount == Const.MaxCount)
                {
                    adjustResultPage_AGCell.Workbook.GetLock();
                    adjustResultPage_AGCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[iTurn * Const.MaxCount + 1, 0].CopyFromDataTable(aGdt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                    adjustResultPage_AGCell.Workbook.ReleaseLock();
                    aGdt.Clear();
                    iCount = 0;
                    iTurn += 1;
                }
            }

            // Any leftover partial batch goes to the next row offset. Example with a batch size of
            // 500 and 1200 rows: two full batches start at rows 1 and 501, and the last 200 start
            // at 1001. With no rows, nothing is written.
            if (aGdt.Rows.Count > 0 && aGdt.Rows[0] != null)
            {
                adjustResultPage_AGCell.Workbook.GetLock();
                adjustResultPage_AGCell.Workbook.ActiveWorkbook.Worksheets[0].Cells[iTurn * Const.MaxCount + 1, 0].CopyFromDataTable(aGdt, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
                adjustResultPage_AGCell.Workbook.ReleaseLock();
                aGdt.Clear();
                iCount = 0;
            }
        }

        private void initItemFormat()
        {
            formatResult = getResultFormat(false, ref formatResultWidth);
            adjustResultPage_AGCell.InitWorkbookFormat(this.itemNameCN, formatResult, formatResultWidth);
        }

        /// <summary>
        /// Returns the eight header captions and fills the width array by ref, with widths paired
        /// with captions by index. It also stores both on the grid before InitWorkbookFormat uses
        /// them.
        /// </summary>
        private string[] getResultFormat(bool resultFormat, ref double[] width)
        {
            string[] result = null;
            result = new string[]
            {
                "账户", "计划", "单元", "关键词", "库存状态", "初始状态", "调整为", "执行结果"
            };
            width = new double[] { 20, 14, 14, 14, 12, 12, 14, 20 };
            adjustResultPage_AGCell.AGCellFormat = result;
            adjustResultPage_AGCell.AGCellFormatWidth = width;
            return result;
        }

        #endregion
    }
}
