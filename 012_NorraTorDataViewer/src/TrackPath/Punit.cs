/*
 * Shows a picker dialog that lists units from the current user's active accounts of five search
 * engine types and writes the chosen unit into a shape selected on a TrackPathControl. Load and
 * search each run on a background thread, which sends every UI step through Invoke: it disables
 * the controls, clears the shared dtTable, queries units per account, merges each result into
 * dtTable and binds it to the grid. A row click, the confirm button or a double-click records the
 * focused row's unit and account name and then updates the selected shape. The dialog must be
 * opened with ShowDialog(control), because the update reads the control's model.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.DataController;
using NorraTor.Entity;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Crainiate.ERM4;
using NorraTor.Controls;

namespace NorraTor.DataViewer.TrackPath
{
    public partial class Punit : FrmBase
    {
        /// <summary>
        /// Shared result table for all accounts, cleared and refilled by each load or search and
        /// used as the grid's data source.
        /// </summary>
        private DataTable dtTable;
        private DataTable dtPlan;
        private int selectedRow;
        /// <summary>
        /// Unit text (column des2) of the focused row, written into the shape.
        /// </summary>
        private string selectedValue;
        /// <summary>
        /// Set only by ShowDialog(TrackPathControl); gridViewUnit_DoubleClick needs it.
        /// </summary>
        private TrackPathControl control;
        private string accName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Punit()
        {
            InitializeComponent();
            // Created once, so clearing and merging always work on the same table the grid shows.
            dtTable = new DataTable();
            
            selectedRow = -1;
        }

        private void initCmbAccid()
        {
            // Runs on the UI thread through Invoke from initTable, so it can change the editors'
            // item lists.
            this.cmbUnitaccid.Items.Clear();
            int tempid;
            DataTable tempDt;
            foreach (TalneVan agaccinfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // 只这5种作用
                if (agaccinfo.SE != (int)SE.BAIDU && agaccinfo.SE != (int)SE.GOOGLE && agaccinfo.SE != (int)SE.SOGOU && agaccinfo.SE != (int)SE.QIHOO && agaccinfo.SE != (int)SE.SHENMA)
                {
                    continue;
                }

                if (agaccinfo.IsPaused)
                    continue;

                // Local accounts are skipped unless the user setting allows them; the same three
                // filters are repeated in initTable and search.
                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && agaccinfo.IsLocalAccount)
                    continue;

                //加载账户
                tempid = agaccinfo.Accid;
                // The item's value is the account id, so the accid column shows the account name,
                // and the click handlers look up that name by id.
                cmbUnitaccid.Items.Add(new ImageComboBoxItem(agaccinfo.Accname, tempid, -1));

                //读取计划
                tempDt = AccTreeData.DBToPlanIDAndName(agaccinfo.MediaId, agaccinfo.Accname);
                if (tempDt != null)
                {
                    foreach (DataRow row in tempDt.Rows)
                    {
                        // Plan items map the src1 value to the des1 text for the plan column.
                        cmbUnitdes1.Items.Add(new ImageComboBoxItem(row["des1"].ToString(), row["src1"], -1));
                    }
                }
            }

            
        }
        /// <summary>
        /// 初始表格
        /// </summary>
        private void initTable()
        {
            // initTable runs on a worker thread, so each UI step is marshalled through Invoke and
            // finishes before the loop goes on.
            this.Invoke((Action)initCmbAccid);
            this.Invoke((Action<bool>)enableControls, false);

            this.Invoke((Action)tableClear);
            DataTable dt;
            //遍历账户信息，读取计划
            foreach (TalneVan agaccinfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // 只这5种作用
                if (agaccinfo.SE != (int)SE.BAIDU && agaccinfo.SE != (int)SE.GOOGLE && agaccinfo.SE != (int)SE.SOGOU && agaccinfo.SE != (int)SE.QIHOO && agaccinfo.SE != (int)SE.SHENMA)
                {
                    continue;
                }
                
                if (agaccinfo.IsPaused)
                    continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && agaccinfo.IsLocalAccount)
                    continue;

                dt = null;
                // An empty search box queries all units of the account; any other text is passed
                // as an extra argument to the query.
                if (iptSearch.Text == null || "".Equals(iptSearch.Text))
                {
                    dt = AccTreeData.DBToUnitByAccount(agaccinfo.MediaId, agaccinfo.Accname);
                }
                else
                {
                    dt = AccTreeData.DBToUnitByAccount(agaccinfo.MediaId, agaccinfo.Accname, iptSearch.Text);
                }
                if (dt != null)
                {
                    // Merge appends this account's rows to dtTable and adds any columns it lacks.
                    this.Invoke((Action<DataTable>)mergeTable, dt);
                }
            }
            // Binding happens after every account has been merged.
            this.Invoke((Action)bindDataTableToGrid);

            this.Invoke((Action<bool>)enableControls, true);
            // No plan items means no account data was loaded, so the user is told to download it
            // and the dialog closes.
            if (cmbUnitdes1.Items.Count == 0)
            {
                this.Invoke((Action<string>)(m => InfoBox.Show(m)), "未读取到该账户的数据！\n请到管理->账户树下载数据！");
                // The close goes through Invoke like the steps above.
                this.Invoke((Action)this.Close);
            }
        }

        /// <summary>
        /// Same loop as initTable but without reloading the combo items; started by the search
        /// button or Enter.
        /// </summary>
        private void search()
        {
            this.Invoke((Action<bool>)enableControls, false);

            this.Invoke((Action)tableClear);
            DataTable dt;
            
            //遍历账户信息，读取计划
            foreach (TalneVan agaccinfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // 只这5种作用
                if (agaccinfo.SE != (int)SE.BAIDU && agaccinfo.SE != (int)SE.GOOGLE && agaccinfo.SE != (int)SE.SOGOU && agaccinfo.SE != (int)SE.QIHOO && agaccinfo.SE != (int)SE.SHENMA)
                {
                    continue;
                }

                if (agaccinfo.IsPaused)
                    continue;

                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && agaccinfo.IsLocalAccount)
                    continue;

                dt = null;
                if (iptSearch.Text == null || "".Equals(iptSearch.Text))
                {
                    dt = AccTreeData.DBToUnitByAccount(agaccinfo.MediaId, agaccinfo.Accname);
                }
                else
                {
                    dt = AccTreeData.DBToUnitByAccount(agaccinfo.MediaId, agaccinfo.Accname, iptSearch.Text);
                }

                if (dt != null)
                {
                    this.Invoke((Action<DataTable>)mergeTable, dt);
                }
            }
            this.Invoke((Action)bindDataTableToGrid);
            this.Invoke((Action<bool>)enableControls, true);
        }

        private void Punit_Load(object sender, EventArgs e)
        {
            new System.Threading.Thread(new System.Threading.ThreadStart(initTable)) { IsBackground = true }.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bindDataTableToGrid()
        {
            gridunit.DataSource = dtTable;
        }

        public void ShowDialog(TrackPathControl control)
        {
            this.control = control;
            ShowDialog();
        }

        public void tableClear()
        {
            dtTable.Clear();
        }

        private void mergeTable(DataTable dt)
        {
            dtTable.Merge(dt);
        }
        
        /// <summary>
        /// Disabling the inputs and showing the progress panel together prevents a second load from
        /// starting mid-run.
        /// </summary>
        private void enableControls(bool enable)
        {
            iptSearch.Enabled = enable;
            btnCancel.Enabled = enable;
            btnConfirm.Enabled = enable;
            btnSearch.Enabled = enable;
            if (enable)
                progressImage.Visible = false;
            else
                progressImage.Visible = true;
        }


        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            new System.Threading.Thread(new System.Threading.ThreadStart(search)) { IsBackground = true }.Start();
        }

        private void gridViewUnit_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            DataRow row = gridViewUnit.GetFocusedDataRow();
            selectedValue = row["des2"].ToString();
            // GetItem finds the account item whose value equals the row's accid, and its text
            // becomes accName.
            accName = cmbUnitaccid.Items.GetItem(Convert.ToInt32(gridViewUnit.GetFocusedRowCellValue("accid"))).ToString();
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DataRow row = gridViewUnit.GetFocusedDataRow();
            // Nothing is focused, so confirming does nothing and the dialog stays open.
            if (row == null)
                return;
            selectedValue = row["des2"].ToString();
            accName = cmbUnitaccid.Items.GetItem(Convert.ToInt32(gridViewUnit.GetFocusedRowCellValue("accid"))).ToString();
            // Confirm reuses the double-click path; that handler ignores its arguments.
            gridViewUnit_DoubleClick(sender, e);
        }

        private void iptSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Key code 13 is Enter, which runs the same search as the button.
            if (e.KeyValue == 13)
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(search)) { IsBackground = true }.Start();
            }
        }

        private void gridViewUnit_DoubleClick(object sender, EventArgs e)
        {
            // If no shape is selected, the dialog just closes without changes.
            Elements elements = control.Model.SelectedShapes();
            if (elements != null && elements.Count > 0)
            {
                Shape selectedShape = (Shape)elements[control.SelectedShapeKey];
                // The Tag holds fields split by "|" and the second one is the keyword, so the Tag
                // needs at least one "|". For example, "a|词|u" gives keyWord "词".
                string keyWord = selectedShape.Tag.ToString().Split("|".ToCharArray())[1];
                selectedShape.Label.Text = keyWord + ":\n" + selectedValue;
                selectedShape.Tooltip = "账户：" + accName + "\n" + keyWord + "：" + selectedValue;
                // Rewrites the Tag in the same three-field shape, e.g. accName "acc1" and unit
                // "u2" give "acc1|词|u2", so a later edit finds the keyword again at index 1.
                selectedShape.Tag = accName + "|" + keyWord + "|" + selectedValue;
            }
            this.Close();
        }

        private void gridViewUnit_RowClick(object sender, RowClickEventArgs e)
        {
            // A double-click arrives here as a RowClick with Clicks equal to 2.
            if (e.Clicks == 2)
            {
                gridViewUnit_DoubleClick(sender, e);
            }
        }
    }
}
