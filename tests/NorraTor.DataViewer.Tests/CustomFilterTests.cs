/*
 * Drives the column filter dialog as a user would: it shows the dialog, picks an operator, types a
 * value and clicks OK. It then applies the returned filter string as a DataView.RowFilter over a
 * three-row table, checking that a numeric comparison and a text containment each keep exactly one
 * row.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorraTor.DataViewer.SEMTool;
using Xunit;
using static NorraTor.DataViewer.Tests.Page;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>The column filter that the account, tool and report grids open from a column header.</summary>
    public class CustomFilterTests
    {
        /// <summary>
        /// Asserts OK before reading Info, so a value the dialog rejects fails here rather than
        /// surfacing later as a bad RowFilter.
        /// </summary>
        private static string Filter(string column, System.Type type, string op, string value)
        {
            using (CustomFilterDialog d = new CustomFilterDialog { ColName = column, ColType = type })
            {
                d.Show();
                Field<ComboBox>(d, "cmbOperator").SelectedItem = op;
                Field<TextBox>(d, "txtValue").Text = value;
                Field<Button>(d, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, d.DialogResult);
                return d.Info;
            }
        }

        [Fact]
        public void NumberAndTextConditions_FilterTheRows()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("关键词", typeof(string));
            dt.Columns.Add("出价", typeof(double));
            dt.Rows.Add("鲜花速递", 2.5);
            dt.Rows.Add("it's 100%", 0.8);
            dt.Rows.Add("蛋糕", 1.5);

            // With 大于 and 1.5, only the 2.5 row passes: 0.8 and 1.5 are not greater than 1.5, so
            // the boundary row is left out.
            DataView view = new DataView(dt) { RowFilter = Filter("出价", typeof(double), "大于", "1.5") };
            Assert.Equal("鲜花速递", Assert.Single(view.Cast<DataRowView>())["关键词"]);

            // The value holds a quote and a percent sign, both special in RowFilter syntax; the
            // single match on 0.8 shows the returned filter escapes them.
            view.RowFilter = Filter("关键词", typeof(string), "包含", "'s 100%");
            Assert.Equal(0.8, Assert.Single(view.Cast<DataRowView>())["出价"]);
        }
    }
}
