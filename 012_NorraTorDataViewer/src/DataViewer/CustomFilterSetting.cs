/*
 * Swaps the grid's built-in custom filter dialog for CustomFilterDialog. SetGridViewColumnFilter
 * subscribes the handler, which opens the dialog for the chosen column and, on OK, joins its
 * condition to any existing column filter with "and". Cancelling keeps the current filter.
 */
using System.Linq;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using NorraTor.DataViewer.SEMTool;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
namespace NorraTor.DataViewer.DataViewer
{
    public class CustomFilterSetting
    {
        /// <summary>
        /// 設定該欄位能夠自己選填條件進行篩選
        /// </summary>
        public static void SetGridViewColumnFilter(GridView gv)
        {
            gv.CustomFilterDialog += new CustomFilterDialogEventHandler(gv_CustomFilterDialog);
        }
        public static void gv_CustomFilterDialog(object sender, CustomFilterDialogEventArgs e)
        {
            CustomFilterDialog d = new CustomFilterDialog();
            d.ColName = e.Column.FieldName;
            d.StartPosition = FormStartPosition.CenterParent;
            d.ColType = e.Column.ColumnType;
            if (d.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                if (!string.IsNullOrEmpty(e.Column.FilterInfo.FilterString))
                {
                    // Existing "[A] > 1" plus Info "[A] < 5" gives "( [A] > 1 ) and ( [A] < 5 )";
                    // the parentheses keep any or-terms inside each side.
                    sb.Append("( ").Append(e.Column.FilterInfo.FilterString).Append(" ) and ( ").Append(d.Info).Append(" )");
                }
                else
                {
                    sb.Append(d.Info);
                }

                e.FilterInfo = new ColumnFilterInfo(ColumnFilterType.Custom, null,
                    sb.ToString());
            }
            else
            {
                e.FilterInfo = e.Column.FilterInfo;
            }

            // Marks the event handled so the grid skips its own dialog and applies e.FilterInfo
            // instead.
            e.Handled = true;
        }
    }
}
