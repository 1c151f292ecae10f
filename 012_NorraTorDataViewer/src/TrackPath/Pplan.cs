/*
 * Shows a modal, fixed-size list of plans drawn from the current user's accounts, and writes the
 * chosen plan into the selected shape of a TrackPathControl diagram. Loading and searching run on
 * background threads, and each UI step is marshalled back through Invoke. Each qualifying
 * account's rows are merged into the shared dtTable, which is then bound to the grid. A row click,
 * the confirm button or a double click stores the plan text and account name, then updates the
 * shape and closes. The dialog must be opened through ShowDialog(TrackPathControl) so that control
 * is set before a row is applied.
 */
using System;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.Entity;
using NorraTor.Function;
using Crainiate.ERM4;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using ComboBox = System.Windows.Forms.ComboBox;
using System.Data;

namespace NorraTor.DataViewer.TrackPath
{
    public partial class Pplan : FrmBase
    {
        /// <summary>
        /// Single table reused by every load and search. It is cleared and refilled in place rather
        /// than replaced, so the grid's binding keeps pointing at the same object.
        /// </summary>
        private DataTable dtTable;
        public Pplan()
        {
            InitializeComponent();
            // Starts with no columns. The first Merge brings in the schema of the first
            // per-account table.
            dtTable = new DataTable();
            selectedRow = -1;
        }
        private int selectedRow;//账户树中选中的行号
        private string selectedValue;//选中的计划
        private string accName; //所属账户
        private TrackPathControl control;

        private void gridplan_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region 公共方法
        /// <summary>
        /// 以对话框的形式打开窗口
        /// </summary>
        /// <param name="control">轨迹路径控件</param>
        public void ShowDialog(TrackPathControl control)
        {
            // Must be assigned before the modal loop starts, because gridViewPlan_DoubleClick
            // dereferences control when a row is applied.
            this.control = control;//双击时赋值
            ShowDialog();
        }
        #endregion

        #region 自定义方法 
        /// <summary>
        /// Runs on the background thread started by Pplan_Load. Database reads happen here, while
        /// all control and table changes go through Invoke. If no rows result, a message is shown
        /// and the dialog closes.
        /// </summary>
        private void initTable()
        {
            // Disabling first shows the progress panel and blocks the buttons while data is
            // fetched.
            Invoke(new Action<bool>(enableControls),false);
            Invoke(new Action(initCmbAccid));
            Invoke(new Action(tableClear));
            foreach (TalneVan account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Only these five media types are listed. Paused accounts are skipped, and local
                // accounts are skipped unless local accounts are enabled. initCmbAccid and search
                // apply the same filter.
                if (account.SE != (int)NorraTor.GlobelRes.SystemTypes.BD
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.GG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.QH
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SM)      // 暂时不能批量修改其它的
                    continue;

                if (account.IsPaused) continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && account.IsLocalAccount)
                    continue;
                DataTable dt = null;
                // An empty search box loads every plan of the account; otherwise the text is
                // passed as a filter.
                if (iptSearch.Text == null || "".Equals(iptSearch.Text))
                    dt = AccTreeData.DBToPlanByAccount(account.MediaId, account.Accname);
                else
                    dt = AccTreeData.DBToPlanByAccount(account.MediaId, account.Accname, iptSearch.Text);
                // A null result means the account contributes nothing, and the loop moves on to
                // the next account.
                if (dt != null)
                    Invoke(new Action<DataTable>(mergeTable), new Object[] { dt });
            }
            Invoke(new Action(bindDataTableToGrid));
            Invoke(new Action<bool>(enableControls), new object[] { true });
            if (dtTable == null || dtTable.Rows.Count == 0)
            {
                Invoke(new Action<string>(m => InfoBox.Show(m)), new object[] { "未读取到该账户的数据！\n请到管理->账户树下载数据！" }); Invoke(new Action(this.Close));
            }
        }
        /// <summary>
        /// Same flow as initTable, but it leaves the account combo as is and does not close the
        /// dialog on an empty result.
        /// </summary>
        private void search()
        {
            Invoke(new Action<bool>(enableControls), false);
            Invoke(new Action(tableClear));
            foreach (TalneVan account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (account.SE != (int)NorraTor.GlobelRes.SystemTypes.BD
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.GG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.QH
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SM)      // 暂时不能批量修改其它的
                    continue;

                if (account.IsPaused) continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && account.IsLocalAccount)
                    continue;
                DataTable dt = null;
                if (iptSearch.Text == null || "".Equals(iptSearch.Text))
                    dt = AccTreeData.DBToPlanByAccount(account.MediaId, account.Accname);
                else
                    dt = AccTreeData.DBToPlanByAccount(account.MediaId, account.Accname, iptSearch.Text);
                if (dt != null)
                    Invoke(new Action<DataTable>(mergeTable), new Object[] { dt });
            }
            Invoke(new Action(bindDataTableToGrid));
            Invoke(new Action<bool>(enableControls), new object[] { true });
        }
        #endregion

        #region 控件事件
        private void Pplan_Load(object sender, EventArgs e)
        {
            // Background thread so the form can paint and show the progress panel while accounts
            // are read. IsBackground lets the process exit without waiting for it.
            new System.Threading.Thread(new System.Threading.ThreadStart(initTable))
            { IsBackground = true }.Start();
        }
        /// <summary>
        /// Builds the lookup that maps an accid value to its account name. The accid column
        /// displays through this editor, and the click handlers read names back from it. Image
        /// index -1 means no icon.
        /// </summary>
        private void initCmbAccid()
        {
            cmbplanAccid.Items.Clear();
            foreach (TalneVan account in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (account.SE != (int)NorraTor.GlobelRes.SystemTypes.BD
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.GG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SG
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.QH
                    && account.SE != (int)NorraTor.GlobelRes.SystemTypes.SM)      // 暂时不能批量修改其它的
                    continue;
                if (account.IsPaused) continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && account.IsLocalAccount)
                    continue;
                int accid = account.Accid;
                cmbplanAccid.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(account.Accname, accid, -1));
            }
        }
        private void bindDataTableToGrid()
        {
            gridplan.DataSource = dtTable;
        }
        private void tableClear()
        {
            dtTable.Clear();
        }
        /// <summary>
        /// DataTable.Merge appends the incoming rows, so plans from several accounts accumulate in
        /// one table. Rows whose primary key matches an existing row are updated instead.
        /// </summary>
        private void mergeTable(DataTable dt)
        {
            dtTable.Merge(dt);
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(new System.Threading.ThreadStart(search)) { IsBackground = true }.Start();
        }
        
        private void gridViewPlan_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {            
            DataRow dr = gridViewPlan.GetFocusedDataRow();

            selectedValue = dr["des1"].ToString();
            // Maps the row's accid back to the combo item built in initCmbAccid, whose text is the
            // account name.
            accName = cmbplanAccid.Items.GetItem(Convert.ToInt32(gridViewPlan.GetFocusedRowCellValue("accid"))).ToString();
        }
        #endregion
        /// <summary>
        /// true enables the inputs and hides the progress panel; false disables them and shows it.
        /// </summary>
        private void enableControls(bool enable)
        {
            iptSearch.Enabled = enable;
            btnCancel.Enabled = enable;
            btnConfirm.Enabled = enable;
            btnSearch.Enabled = enable;

            if (enable) progressImage.Visible = false; else progressImage.Visible = true;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DataRow dr = gridViewPlan.GetFocusedDataRow();
            // With no focused row, the dialog stays open and nothing is applied.
            if (dr == null) return;

            selectedValue = dr["des1"].ToString();
            accName = cmbplanAccid.Items.GetItem(Convert.ToInt32(gridViewPlan.GetFocusedRowCellValue("accid"))).ToString();
            // Reuses the double-click path so confirming and double-clicking update the shape
            // identically.
            gridViewPlan_DoubleClick(sender,e);
        }

        private void iptSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key, which starts the same background search as the search button.
            if (e.KeyValue == 13) 
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(search)) { IsBackground = true }.Start();
            }
        }

        private void gridViewPlan_DoubleClick(object sender, EventArgs e)
        {
            Crainiate.ERM4.Elements shapes = control.Model.SelectedShapes();
            if (shapes != null && shapes.Count > 0) 
            {
                // Only the shape under control.SelectedShapeKey is changed, even if several shapes
                // are selected.
                Crainiate.ERM4.Shape shape = (Shape)shapes[control.SelectedShapeKey];
                // The tag is pipe-separated and its second field is the level name. For example,
                // tag "acc|单元|old" gives "单元".
                string levelName = shape.Tag.ToString().Split("|".ToCharArray())[1];
                shape.Label.Text = levelName + ":" + "\n" + selectedValue;
                shape.Tooltip = "账户：" + accName + "\n" + levelName + "：" + selectedValue;
                // Continuing the example, picking plan "P1" under account "A" makes the tag
                // "A|单元|P1", the label "单元:\nP1" and the tooltip list both the account and the
                // plan.
                shape.Tag = accName + "|" + levelName + "|" + selectedValue;
            }
            Close();
        }

        private void gridViewPlan_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // A two-click row click is routed to the same handler that applies the selection and
            // closes.
            if (e.Clicks == 2)
            {
                gridViewPlan_DoubleClick(sender, e);
            }
        }
    }
}
