/*
 * The tests fill the cache, open the main window, pick nodes and press 执行. WhileShown catches the
 * modal FrmOperateResult and reads its first sheet cell by cell. The export test nests SaveAs
 * inside that callback and reopens the saved file afterwards. The batch test builds the result
 * form alone with a small Const.MaxCount.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using NorraTor.Common;
using NorraTor.Controls;
using SpreadsheetGear;
using Xunit;

namespace AGStockDocking.Tests
{
    // 执行 on the main window takes the checked nodes to FrmOperateResult, whose sheet shows the
    // result columns; 导出数据 saves it.
    [Collection("stock")]
    public class OperateResultTests
    {
        /// <summary>
        /// The eight column titles; Row reads exactly these eight columns.
        /// </summary>
        private static readonly string[] Header = { "账户", "计划", "单元", "关键词", "库存状态", "初始状态", "调整为", "执行结果" };

        public OperateResultTests() { Env.FillCache(); }

        /// <summary>
        /// Row and column are zero-based, and an empty cell reads as null.
        /// </summary>
        private static object[] Row(IWorksheet sheet, int row)
        {
            return Enumerable.Range(0, 8).Select(c => sheet.Cells[row, c].Value).ToArray();
        }

        [Fact]
        public void TheCheckedPlansKeywordsReachTheResultSheet_WhichExports()
        {
            // A unique file name inside the shared temporary folder.
            string path = Path.Combine(Env.Dir, "result-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                AccountTree accountTree = Ui.Field<AccountTree>(main, "accountTree");
                TreeList tree = Ui.Field<TreeList>(accountTree, "accTree");
                // Unchecks plan B, so only plan A and its keywords go to the run.
                Ui.ClickCheckBox(tree, tree.Nodes[0].Nodes[1]);

                // The run button opens the result form modally. The checks run while it is shown,
                // and WhileShown then closes it.
                Ui.WhileShown<FrmOperateResult>(() => Ui.Field<Button>(main, "run").PerformClick(), result =>
                {
                    IWorksheet sheet = Ui.Field<AGCell>(result, "adjustResultPage_AGCell").Workbook.ActiveWorkbook.Worksheets[0];
                    Assert.Equal("上传结果", sheet.Name);
                    Assert.Equal(Header, Row(sheet, 0));
                    // plan B (unchecked) and its keyword are not there
                    Assert.Equal(new object[] { Env.Acc, "plan A", "unit A", "flowers", null, "启用", null, null }, Row(sheet, 1));
                    // roses was written paused, so its initial state is 暂停; flowers, written
                    // unpaused, shows 启用.
                    Assert.Equal(new object[] { Env.Acc, "plan A", "unit A", "roses", null, "暂停", null, null }, Row(sheet, 2));
                    // Only plan A's two keywords appear; lilies from plan B would have been the
                    // third row.
                    Assert.Null(sheet.Cells[3, 0].Value);

                    // The dialog proposes the user name set by FillCache, the sheet title and
                    // today's date in yyyyMMdd form.
                    string proposed = string.Format("demo_上传结果_{0:yyyyMMdd}", DateTime.Now);
                    Ui.SaveAs(() => Ui.Field<Button>(result, "exportData").PerformClick(), proposed, path);
                });
            }

            // The file is read back with SpreadsheetGear after the forms are gone. roses at row 2,
            // column 3 shows that the rows were saved, not just the header.
            IWorksheet saved = Factory.GetWorkbook(path).Worksheets[0];
            Assert.Equal(Header, Row(saved, 0));
            Assert.Equal("roses", saved.Cells[2, 3].Value);
        }

        [Fact]
        public void AnEmptySelection_GivesAResultSheetWithTheHeaderOnly()
        {
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                AccountTree accountTree = Ui.Field<AccountTree>(main, "accountTree");
                // 全部取消 leaves nothing checked before the run.
                Ui.ClickLink(Ui.Field<LinkLabel>(accountTree, "cancelAll"));

                Ui.WhileShown<FrmOperateResult>(() => Ui.Field<Button>(main, "run").PerformClick(), result =>
                {
                    AGCell cell = Ui.Field<AGCell>(result, "adjustResultPage_AGCell");
                    Assert.Equal(Header, Row(cell.Workbook.ActiveWorkbook.Worksheets[0], 0));
                    Assert.True(cell.IsEmptyWorkbookView());
                });
            }
        }

        [Fact]
        public void RowsGoInBatchesOfConstMaxCount_OneBelowAnother()
        {
            int maxCount = Const.MaxCount;
            // MaxCount is a static setting, restored in finally so later tests see the old value.
            Const.MaxCount = 2;
            try
            {
                using (FrmOperateResult result = new FrmOperateResult())
                {
                    // OperateResult must be set before Init, which fills the sheet from it.
                    result.OperateResult = Enumerable.Range(0, 5).Select(i => new OperateResultInfo { Account = Env.Acc, Keyword = "k" + i }).ToList();
                    result.Init();

                    IWorksheet sheet = Ui.Field<AGCell>(result, "adjustResultPage_AGCell").Workbook.ActiveWorkbook.Worksheets[0];
                    // Five rows in batches of 2 go in as k0–k1, k2–k3, then k4, on rows 1 to 5 of
                    // the keyword column. Row 6 stays empty, so no batch overlaps another or skips
                    // a row.
                    Assert.Equal(new object[] { "k0", "k1", "k2", "k3", "k4", null }, Enumerable.Range(1, 6).Select(r => sheet.Cells[r, 3].Value).ToArray());
                }
            }
            finally { Const.MaxCount = maxCount; }
        }
    }
}
