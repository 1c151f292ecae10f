/*
 * Round-trips AGCell workbooks through SpreadsheetGear: it writes a header row and a DataTable,
 * saves as xlsx or CSV, reads the file back with Factory.GetWorkbook and compares cell by cell.
 * The second test checks that emptying the view clears one sheet and leaves the others alone.
 */
using System.Data;
using System.IO;
using NorraTor.Controls;
using SpreadsheetGear;
using Xunit;

namespace NorraTor.Controls.Tests
{
    public class AGCellTests
    {
        /// <summary>
        /// A comma inside a value and embedded quotes check that CSV saving quotes and escapes
        /// cells so they read back unchanged.
        /// </summary>
        private static DataTable Sample()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("关键词");
            dt.Columns.Add("出价");
            dt.Rows.Add("鲜花, 速递", "1.5");
            dt.Rows.Add("say \"hi\"", "2");
            return dt;
        }

        [Theory]
        [InlineData(".xlsx", FileFormat.OpenXMLWorkbook)]
        [InlineData(".csv", FileFormat.CSV)]
        public void LoadedTable_SavedAndReadBack_IsEqual(string ext, FileFormat format)
        {
            AGCell agCell = new AGCell();
            agCell.InitWorkbookFormat("关键词", new[] { "关键词", "出价" }, new double[] { 20, 8 });
            // Data starts at row 1, column 0, below the header row that InitWorkbookFormat writes
            // at row 0.
            agCell.CopyFromDataTable(1, 0, Sample());
            // The path is fixed per extension, so each run overwrites the last file.
            string path = Path.Combine(Path.GetTempPath(), "agcell_test" + ext);

            agCell.Workbook.ActiveWorkbook.SaveAs(path, format);
            IWorksheet read = Factory.GetWorkbook(path).Worksheets[0];

            // One header row plus two data rows across two columns.
            Assert.Equal(3, read.UsedRange.RowCount);
            Assert.Equal(2, read.UsedRange.ColumnCount);
            string[,] expected = { { "关键词", "出价" }, { "鲜花, 速递", "1.5" }, { "say \"hi\"", "2" } };
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 2; c++)
                    Assert.Equal(expected[r, c], read.Cells[r, c].Text);
        }

        [Fact]
        public void EmptyWorkbookView_ClearsOnlyTheGivenSheet()
        {
            AGCell agCell = new AGCell();
            agCell.InitWorkbookFormat("计划", new[] { "计划" }, null);
            agCell.AddWorkbookSheet("单元");
            agCell.InitWorkSheetFormat("单元", new[] { "单元" });

            // Index 0 is the first sheet, 计划; the 单元 sheet keeps its header.
            agCell.EmptyWorkbookView(0);

            Assert.Equal("", agCell.Workbook.ActiveWorkbook.Worksheets[0].Cells["A1"].Text);
            Assert.Equal("单元", agCell.Workbook.ActiveWorkbook.Worksheets["单元"].Cells["A1"].Text);
        }
    }
}
