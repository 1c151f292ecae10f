/*
 * Shows a dialog that lists keywords from the user's active accounts in a grid and writes the
 * chosen keyword into the selected shape of a TrackPathControl. Lookup combos for account, plan
 * and unit names are filled on the UI thread first. Keyword rows are then fetched on background
 * threads, which marshal grid and control updates back through Invoke. Rows build up in one
 * DataTable bound to the grid. The initial load and each search fetch a first batch, scrolling
 * near the end appends further batches keyed by nextId, and the link label loads every account in
 * full.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.DataController;
using System.Threading;


namespace NorraTor.DataViewer.TrackPath
{
    public class Pkeyword : FrmBase
    {
        /// <summary>
        /// Rows shown in the grid; batches are merged into it and it is cleared, never replaced, so
        /// the grid stays bound to this one instance.
        /// </summary>
        DataTable dtTable;
        /// <summary>
        /// Plan lookup for the account being processed in initCmbAccid; overwritten for each
        /// account.
        /// </summary>
        DataTable dtPlan;
        /// <summary>
        /// Unit lookup, overwritten for each account in the same way as dtPlan.
        /// </summary>
        DataTable dtUnit;
        int selectedRow;
        /// <summary>
        /// Keyword text (des3) of the last picked row, set by the cell-click and confirm handlers
        /// and written into the shape by the double-click handler.
        /// </summary>
        string selectedValue;
        string accName;
        /// <summary>
        /// Diagram control whose selected shape receives the choice; it is set only by the
        /// ShowDialog overload below, which must be used to open this form.
        /// </summary>
        TrackPathControl control;
        /// <summary>
        /// True only when the last batch signalled more rows and no batch is loading; the scroll
        /// handler checks it before fetching.
        /// </summary>
        bool remainYn;
        /// <summary>
        /// id taken from the extra row of the last full batch and passed as the start point of the
        /// next batch; it is reset to 0 whenever the table is rebuilt.
        /// </summary>
        int nextId;
        /// <summary>
        /// Passed by ref to the batch query so the query can carry its position across calls; only
        /// the search button resets it to 0.
        /// </summary>
        int accIndex;
        /// <summary>
        /// When true, loadData and getGridData keep the existing rows and append the new batch
        /// instead of clearing the table first.
        /// </summary>
        bool appendYn;

        private DevExpress.XtraGrid.GridControl gridkeyWord;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewkeyWord;
        private DevExpress.XtraGrid.Columns.GridColumn KcurAccname;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwaccid;
        private DevExpress.XtraGrid.Columns.GridColumn KplanName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes1;
        private DevExpress.XtraGrid.Columns.GridColumn KunitName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox cmbKwdes2;
        private DevExpress.XtraGrid.Columns.GridColumn KkwName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox5;
        private System.Windows.Forms.TextBox iptSearch;
        private System.Windows.Forms.Button btn_Search;
        private System.Windows.Forms.Button btn_confirm;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Panel progressImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picProgress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraGrid.Columns.GridColumn PMedia;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components = null;

        public Pkeyword()
        {
            InitializeComponent();
            dtTable = new DataTable();
            selectedRow = -1;
            // TopRowChanged drives scroll paging through topRowChangedEvent.
            gridViewkeyWord.TopRowChanged += new EventHandler(topRowChangedEvent);
            remainYn = true;
            appendYn = false;
            nextId = 0;
            accIndex = 0;
        }

        /// <summary>
        /// Fills the three combo repositories that the account, plan and unit columns use to show
        /// names for each row's accid, src1 and src2 values. Paused accounts are skipped, and so
        /// are local accounts unless local accounts are enabled. Unlike the keyword loaders, this
        /// method applies no search-engine filter, and items from all accounts go into the same
        /// lists.
        /// </summary>
        private void initCmbAccid()
        {
            cmbKwaccid.Items.Clear();
            cmbKwdes1.Items.Clear();
            cmbKwdes2.Items.Clear();

            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.IsPaused) continue;
                else if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                {
                    continue;
                }
                int accid = item.Accid;
                cmbKwaccid.Items.Add(new ImageComboBoxItem(item.Accname, accid));
                // A null plan result adds no plan items for this account.
                this.bindToPlan(item.MediaId, item.Accname);
                if(dtPlan != null)
                {
                    foreach (DataRow dr in dtPlan.Rows )
                    {
                        cmbKwdes1.Items.Add(new ImageComboBoxItem(dr["des1"].ToString(), dr["src1"]));
                    }
                }
                this.bindToUnit(item.MediaId, item.Accname);
                if(dtUnit != null)
                {
                    foreach (DataRow dr in dtUnit.Rows)
                    {
                        cmbKwdes2.Items.Add(new ImageComboBoxItem(dr["des2"].ToString(), dr["src2"]));
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads every keyword of every qualifying account in one pass, without batching, for the
        /// show-all link. remainYn is set to false first, so scrolling does not start a batch load
        /// during or after this pass. Each account's rows are merged on the UI thread as they
        /// arrive, and the grid is rebound at the end.
        /// </summary>
        private void initTable()
        {
            this.Invoke(new Action<bool>(enableControls), false);
            this.Invoke(new Action(unbinTable));

            this.Invoke(new MethodInvoker(delegate()
            {
                linkLabel1.Visible = false;
            }));
            remainYn = false;
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Only accounts of the five listed search engines are read. Paused accounts are
                // skipped too, as are local ones when local accounts are disabled.
                if (item.SE != (int)ACCOUNT_SE.BAIDU && item.SE != (int)ACCOUNT_SE.GOOGLE && item.SE != (int)ACCOUNT_SE.SOGOU && item.SE != (int)ACCOUNT_SE.O360 && item.SE != (int)ACCOUNT_SE.TM360) continue;
                if (item.IsPaused) continue;
                else if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                {
                    continue;
                }
                DataTable dt = null;
                // An empty search box selects the overload without a filter.
                if (string.IsNullOrEmpty(iptSearch.Text))
                {
                    dt = AccTreeData.DBToKeywordByAccount(item.MediaId, item.Accname);
                }
                else
                {
                    dt = AccTreeData.DBToKeywordByAccount(item.MediaId, item.Accname, iptSearch.Text);
                }
                if(dt != null)
                    this.Invoke(new Action<DataTable>(mergeTable), dt);
            }
            this.Invoke(new Action(bindDataTableToGrid));
            this.Invoke(new Action<bool>(enableControls), true);
        }

        /// <summary>
        /// Runs the initial load, started from Load. It fetches the first batch across all
        /// qualifying accounts from one list of media-id/name pairs. Each pair sits in its own
        /// dictionary, so the same media id can appear more than once.
        /// </summary>
        private void loadData()
        {
            this.Invoke(new Action<bool>(enableControls), false);
            if (!appendYn)
            {
                this.Invoke(new Action(unbinTable));
                this.Invoke(new Action(bindDataTableToGrid));
            }

            List<Dictionary<int, string>> mediaNameList = new List<Dictionary<int, string>>();
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.SE != (int)ACCOUNT_SE.BAIDU && item.SE != (int)ACCOUNT_SE.GOOGLE && item.SE != (int)ACCOUNT_SE.SOGOU && item.SE != (int)ACCOUNT_SE.O360 && item.SE != (int)ACCOUNT_SE.TM360) continue;
                if (item.IsPaused) continue;
                else if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                {
                    continue;
                }
                Dictionary<int, string> temp = new Dictionary<int, string>();
                temp.Add(item.MediaId, item.Accname);
                mediaNameList.Add(temp);
            }

            if (!appendYn) nextId = 0;
            DataTable dt = AccTreeData.DBToKeywordByAccount(mediaNameList, nextId, ref accIndex, iptSearch.Text);
            // A batch of 1001 or more rows means more remain: the last row's id becomes nextId and
            // that row is dropped from this batch. For example, 1001 rows whose last id is 5230
            // leave 1000 rows shown and nextId set to 5230. Fewer rows, or null, end paging and
            // hide the link.
            if (dt == null || dt.Rows.Count < 1001)
            {
                remainYn = false;
                this.Invoke(new MethodInvoker(delegate()
                {
                    linkLabel1.Visible = false;
                }));
            }
            else
            {
                remainYn = true;
                nextId = Convert.ToInt32(dt.Rows[dt.Rows.Count - 1]["id"]);
                dt.Rows.RemoveAt(dt.Rows.Count - 1);
                this.Invoke(new MethodInvoker(delegate()
                {
                    linkLabel1.Visible = true;
                }));
            }
            // mergeTable ignores null, so an empty result still reaches enableControls.
            this.Invoke(new Action<DataTable>(mergeTable), dt);
            this.Invoke(new Action<bool>(enableControls), true);

            // An empty plan combo means initCmbAccid found no plan data for any account, so the
            // dialog shows a message and closes instead of showing an empty list.
            if (cmbKwdes1.Items.Count == 0)
            {
                this.Invoke(new Action<string>(m => InfoBox.Show(m)), "未读取到该账户的数据！\n请到管理->账户树下载数据！");
                this.Invoke(new Action(this.Close));
            }
        }

        /// <summary>
        /// Performs the same batch load as loadData and is used by search and by scroll paging. It
        /// also fetches the total row count for label4, passing media ids grouped with their
        /// account names rather than the pair list.
        /// </summary>
        private void getGridData()
        {
            this.Invoke(new Action<bool>(enableControls), false);

            if (!appendYn)
            {
                this.Invoke(new Action(unbinTable));
                this.Invoke(new Action(bindDataTableToGrid));
            }

            List<Dictionary<int, string>> mediaNameList = new List<Dictionary<int, string>>();
            Dictionary<int, List<string>> mediaNameList1 = new Dictionary<int, List<string>>();
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.SE != (int)ACCOUNT_SE.BAIDU && item.SE != (int)ACCOUNT_SE.GOOGLE && item.SE != (int)ACCOUNT_SE.SOGOU && item.SE != (int)ACCOUNT_SE.O360 && item.SE != (int)ACCOUNT_SE.TM360) continue;
                if (item.IsPaused) continue;
                else if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                {
                    continue;
                }
                Dictionary<int, string> temp = new Dictionary<int, string>();
                temp.Add(item.MediaId, item.Accname);
                if (!mediaNameList1.ContainsKey(item.MediaId))
                {
                    mediaNameList1.Add(item.MediaId, new List<string>());
                }
                mediaNameList1[item.MediaId].Add(item.Accname);
                mediaNameList.Add(temp);
            }
            // The count query runs on this background thread; only the label write is marshalled.
            this.Invoke(new Action<string>(t => label4.Text = t), AccTreeData.getDBToKeywordDataCnt(mediaNameList1, iptSearch.Text).ToString());

            if (!appendYn) nextId = 0;
            DataTable dt = AccTreeData.DBToKeywordByAccount(mediaNameList, nextId, ref accIndex, iptSearch.Text);
            if (dt == null || dt.Rows.Count < 1001)
            {
                remainYn = false;
                this.Invoke(new MethodInvoker(delegate()
                {
                    linkLabel1.Visible = false;
                }));
            }
            else
            {
                remainYn = true;
                nextId = Convert.ToInt32(dt.Rows[dt.Rows.Count - 1]["id"]);
                dt.Rows.RemoveAt(dt.Rows.Count - 1);
                this.Invoke(new MethodInvoker(delegate()
                {
                    linkLabel1.Visible = true;
                }));
            }
            this.Invoke(new Action<DataTable>(mergeTable), dt);
            this.Invoke(new Action<bool>(enableControls), true);
        }

        /// <summary>
        /// 显示该账户所有数据
        /// </summary>
        private void getAllGridData()
        {
            this.Invoke(new Action<bool>(enableControls), false);
            this.Invoke(new Action(unbinTable));
            this.Invoke(new Action(bindDataTableToGrid));

            // Unlike initTable, accounts of any search engine are included.
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.IsPaused) continue;
                else if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                {
                    continue;
                }
                DataTable dt = null;
                if (!"".Equals(iptSearch.Text))
                {
                    dt = AccTreeData.DBToKeywordByAccount(item.MediaId, item.Accname, iptSearch.Text);
                }
                else
                {
                    dt = AccTreeData.DBToKeywordByAccount(item.MediaId, item.Accname);
                }
                if (dt != null)
                    mergeTable(dt);
            }
            this.Invoke(new Action<bool>(enableControls), true);
        }

        private void Pkeyword_Load(object sender, EventArgs e)
        {
            // Invoke called from the UI thread runs initCmbAccid synchronously, so the combos are
            // filled before loadData checks cmbKwdes1.
            this.Invoke(new Action(initCmbAccid));

            appendYn = false;
            remainYn = false;
            nextId = 0;
            // A background thread keeps the dialog responsive, and IsBackground lets the process
            // exit without waiting for it.
            Thread thread = new Thread(new ThreadStart(loadData));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Inputs are disabled while the progress panel shows and enabled again when it hides.
        /// </summary>
        private void enableControls(bool enable)
        {
            this.iptSearch.Enabled = enable;
            this.btn_cancel.Enabled = enable;
            this.btn_confirm.Enabled = enable;
            this.btn_Search.Enabled = enable;

            if(enable)
                this.progressImage.Visible = false;
            else
                this.progressImage.Visible = true;
        }

        private void bindDataTableToGrid()
        {
            gridkeyWord.DataSource = dtTable;
        }

        private void bindToPlan( int mediaId, string accName)
        {
            dtPlan = AccTreeData.DBToPlanIDAndName(mediaId, accName);
        }

        private void unbinTable()
        {
            this.dtTable.Clear();
        }

        private void mergeTable(DataTable dt)
        {
            if (dt != null)
            {
                dtTable.Merge(dt);
            }
        }

        private void bindToUnit( int mediaId, string accName)
        {
            dtUnit = AccTreeData.DBToUnitIDAndNameByAccount(mediaId, accName);
        }
        #region


        /// <summary>
        /// Records the focused row's keyword and account name. The account name comes from
        /// cmbKwaccid by matching the row's accid value, so it depends on initCmbAccid having added
        /// that account.
        /// </summary>
        private void gridViewkeyWord_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            System.Data.DataRow dr = gridViewkeyWord.GetFocusedDataRow();
            selectedValue = dr["des3"].ToString();
            accName = cmbKwaccid.Items.GetItem(Convert.ToInt32(gridViewkeyWord.GetFocusedRowCellValue("accid"))).ToString();
        }



        /// <summary>
        /// Hides the base ShowDialog so the caller supplies the control whose selected shape will
        /// be updated before the modal dialog opens.
        /// </summary>
        public new void ShowDialog(TrackPathControl control)
        {
            this.control = control;
            base.ShowDialog();
        }


        /// <summary>
        /// Does nothing when no row has focus; otherwise it reads the same values as a cell click
        /// and applies them through the double-click handler.
        /// </summary>
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            System.Data.DataRow dr = gridViewkeyWord.GetFocusedDataRow();
            if (dr == null) return;
            selectedValue = dr["des3"].ToString();
            accName = cmbKwaccid.Items.GetItem(Convert.ToInt32(gridViewkeyWord.GetFocusedRowCellValue("accid"))).ToString();
            gridViewkeyWord_DoubleClick(sender, e);
        }

        /// <summary>
        /// A new search starts over: paging state is cleared, and getGridData, with appendYn false,
        /// empties the table before loading the first batch.
        /// </summary>
        private void btn_Search_Click(object sender, EventArgs e)
        {
            appendYn = false;
            remainYn = false;
            nextId = 0;
            accIndex = 0;
            Thread thread = null;

            thread = new Thread(new ThreadStart(getGridData));
            thread.IsBackground = true;
            thread.Start();

        }

        private void iptSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is the Enter key, so pressing Enter in the search box runs a search.
            if (e.KeyValue == 13)
            {
                btn_Search_Click(sender, e);
            }
        }

        private void topRowChangedEvent(object sender, EventArgs e)
        {
            Int32 view = gridViewkeyWord.TopRowIndex;
            Int32 rows = dtTable.Rows.Count;
            // This loads the next batch when fewer than 15 rows remain below the top visible row.
            // remainYn stops further requests while a batch is loading, once the last batch has
            // arrived or a full load has run.
            if (rows - view < 15 && remainYn == true)
            {
                // appendYn keeps getGridData from clearing dtTable, so the new batch is added
                // below the rows already shown. getGridData sets remainYn again when it ends.
                appendYn = true;
                remainYn = false;
                Thread thread = new Thread(new ThreadStart(getGridData));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Applies the pick to the shape at control.SelectedShapeKey when any shape is selected,
        /// then closes the dialog either way. The shape's Tag is account|type|value and needs at
        /// least one '|'; only the type part is kept. For example, Tag "acc1|Keyword|old" with
        /// accName "acc2" and selectedValue "shoes" becomes Tag "acc2|Keyword|shoes" and label
        /// "Keyword:\nshoes".
        /// </summary>
        private void gridViewkeyWord_DoubleClick(object sender, EventArgs e)
        {
            Crainiate.ERM4.Elements eles = control.Model.SelectedShapes();
            if (eles != null && eles.Count > 0)
            {
                Crainiate.ERM4.Shape selectedShape = (Crainiate.ERM4.Shape)eles[control.SelectedShapeKey];
                string type = selectedShape.Tag.ToString().Split("|".ToCharArray())[1];
                selectedShape.Label.Text = type + ":\n" + selectedValue;
                selectedShape.Tooltip = "账户：" + accName + "\n" + type + "：" + selectedValue;
                selectedShape.Tag = accName + "|" + type + "|" + selectedValue;
            }
            this.Close();
        }

        /// <summary>
        /// A row click with a click count of two is handled as a double-click.
        /// </summary>
        private void gridViewkeyWord_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.Clicks == 2)
            {
                gridViewkeyWord_DoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Loads everything through initTable on a background thread; initTable hides the link once
        /// it starts.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(initTable));
            thread.IsBackground = true;
            thread.Start();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns imageList1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog. The grid columns bind Media, accid, src1, src2 and des3. The account,
        /// plan and unit columns show names through the combos filled by initCmbAccid, and the
        /// media column shows an icon from imageList1 for each media value. The count labels and
        /// the link start hidden, and the progress panel stays visible until enableControls(true)
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pkeyword));
            this.gridkeyWord = new DevExpress.XtraGrid.GridControl();
            this.gridViewkeyWord = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PMedia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.KcurAccname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwaccid = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KplanName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwdes1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KunitName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cmbKwdes2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.KkwName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.iptSearch = new System.Windows.Forms.TextBox();
            this.btn_Search = new System.Windows.Forms.Button();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.progressImage = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.picProgress = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).BeginInit();
            this.progressImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // gridkeyWord
            // 
            this.gridkeyWord.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridkeyWord.EmbeddedNavigator.TextStringFormat = " {0}/ {1}";
            this.gridkeyWord.Location = new System.Drawing.Point(3, 61);
            this.gridkeyWord.MainView = this.gridViewkeyWord;
            this.gridkeyWord.Name = "gridkeyWord";
            this.gridkeyWord.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbKwaccid,
            this.cmbKwdes1,
            this.cmbKwdes2,
            this.repositoryItemImageComboBox4,
            this.repositoryItemImageComboBox5,
            this.repositoryItemImageComboBox1});
            this.gridkeyWord.Size = new System.Drawing.Size(602, 355);
            this.gridkeyWord.TabIndex = 1;
            this.gridkeyWord.UseEmbeddedNavigator = true;
            this.gridkeyWord.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewkeyWord});
            // 
            // gridViewkeyWord
            // 
            this.gridViewkeyWord.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PMedia,
            this.KcurAccname,
            this.KplanName,
            this.KunitName,
            this.KkwName});
            this.gridViewkeyWord.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewkeyWord.GridControl = this.gridkeyWord;
            this.gridViewkeyWord.Name = "gridViewkeyWord";
            this.gridViewkeyWord.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridViewkeyWord.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewkeyWord.OptionsSelection.MultiSelect = true;
            this.gridViewkeyWord.OptionsView.ColumnAutoWidth = false;
            this.gridViewkeyWord.OptionsView.ShowGroupPanel = false;
            this.gridViewkeyWord.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewkeyWord_RowClick);
            this.gridViewkeyWord.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewkeyWord_RowCellClick);
            // 
            // PMedia
            // 
            this.PMedia.AppearanceHeader.Options.UseTextOptions = true;
            this.PMedia.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PMedia.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PMedia.Caption = "媒体";
            this.PMedia.ColumnEdit = this.repositoryItemImageComboBox1;
            this.PMedia.FieldName = "Media";
            this.PMedia.Name = "PMedia";
            this.PMedia.OptionsColumn.AllowEdit = false;
            this.PMedia.OptionsColumn.AllowMove = false;
            this.PMedia.OptionsColumn.AllowShowHide = false;
            this.PMedia.Visible = true;
            this.PMedia.VisibleIndex = 0;
            this.PMedia.Width = 35;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 15, 4)});
            this.repositoryItemImageComboBox1.LargeImages = this.imageList1;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "baidu.png");
            this.imageList1.Images.SetKeyName(1, "google.png");
            this.imageList1.Images.SetKeyName(2, "sogou.png");
            this.imageList1.Images.SetKeyName(3, "qihoo.png");
            this.imageList1.Images.SetKeyName(4, "shenma.png");
            // 
            // KcurAccname
            // 
            this.KcurAccname.AppearanceHeader.Options.UseTextOptions = true;
            this.KcurAccname.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KcurAccname.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KcurAccname.Caption = "账户";
            this.KcurAccname.ColumnEdit = this.cmbKwaccid;
            this.KcurAccname.FieldName = "accid";
            this.KcurAccname.Name = "KcurAccname";
            this.KcurAccname.OptionsColumn.AllowEdit = false;
            this.KcurAccname.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.KcurAccname.OptionsColumn.AllowMove = false;
            this.KcurAccname.OptionsColumn.AllowShowHide = false;
            this.KcurAccname.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.KcurAccname.Visible = true;
            this.KcurAccname.VisibleIndex = 1;
            this.KcurAccname.Width = 150;
            // 
            // cmbKwaccid
            // 
            this.cmbKwaccid.AutoHeight = false;
            this.cmbKwaccid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwaccid.Name = "cmbKwaccid";
            // 
            // KplanName
            // 
            this.KplanName.AppearanceHeader.Options.UseTextOptions = true;
            this.KplanName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KplanName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KplanName.Caption = "计划";
            this.KplanName.ColumnEdit = this.cmbKwdes1;
            this.KplanName.FieldName = "src1";
            this.KplanName.Name = "KplanName";
            this.KplanName.OptionsColumn.AllowEdit = false;
            this.KplanName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.KplanName.OptionsColumn.AllowMove = false;
            this.KplanName.OptionsColumn.AllowShowHide = false;
            this.KplanName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.KplanName.Visible = true;
            this.KplanName.VisibleIndex = 2;
            this.KplanName.Width = 132;
            // 
            // cmbKwdes1
            // 
            this.cmbKwdes1.AutoHeight = false;
            this.cmbKwdes1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwdes1.Name = "cmbKwdes1";
            // 
            // KunitName
            // 
            this.KunitName.AppearanceHeader.Options.UseTextOptions = true;
            this.KunitName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KunitName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KunitName.Caption = "单元";
            this.KunitName.ColumnEdit = this.cmbKwdes2;
            this.KunitName.FieldName = "src2";
            this.KunitName.Name = "KunitName";
            this.KunitName.OptionsColumn.AllowEdit = false;
            this.KunitName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.KunitName.OptionsColumn.AllowMove = false;
            this.KunitName.OptionsColumn.AllowShowHide = false;
            this.KunitName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.KunitName.Visible = true;
            this.KunitName.VisibleIndex = 3;
            this.KunitName.Width = 132;
            // 
            // cmbKwdes2
            // 
            this.cmbKwdes2.AutoHeight = false;
            this.cmbKwdes2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKwdes2.Name = "cmbKwdes2";
            // 
            // KkwName
            // 
            this.KkwName.AppearanceHeader.Options.UseTextOptions = true;
            this.KkwName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.KkwName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.KkwName.Caption = "关键词";
            this.KkwName.FieldName = "des3";
            this.KkwName.Name = "KkwName";
            this.KkwName.OptionsColumn.AllowEdit = false;
            this.KkwName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.KkwName.OptionsColumn.AllowMove = false;
            this.KkwName.OptionsColumn.AllowShowHide = false;
            this.KkwName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.KkwName.Visible = true;
            this.KkwName.VisibleIndex = 4;
            this.KkwName.Width = 132;
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox4.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("精确匹配", "EXACT", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("短语匹配", "PHRASE", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("广泛匹配", "BROAD", -1)});
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            // 
            // repositoryItemImageComboBox5
            // 
            this.repositoryItemImageComboBox5.AutoHeight = false;
            this.repositoryItemImageComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox5.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1)});
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            // 
            // iptSearch
            // 
            this.iptSearch.ImeMode = System.Windows.Forms.ImeMode.On;
            this.iptSearch.Location = new System.Drawing.Point(60, 36);
            this.iptSearch.Name = "iptSearch";
            this.iptSearch.Size = new System.Drawing.Size(209, 28);
            this.iptSearch.TabIndex = 2;
            this.iptSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.iptSearch_KeyDown);
            // 
            // btn_Search
            // 
            this.btn_Search.Location = new System.Drawing.Point(293, 34);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(75, 25);
            this.btn_Search.TabIndex = 3;
            this.btn_Search.Text = "搜索";
            this.btn_Search.UseVisualStyleBackColor = true;
            this.btn_Search.Click += new System.EventHandler(this.btn_Search_Click);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(431, 424);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_confirm.TabIndex = 4;
            this.btn_confirm.Text = "确认";
            this.btn_confirm.UseVisualStyleBackColor = true;
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(522, 423);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 5;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressImage
            // 
            this.progressImage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.progressImage.Controls.Add(this.label1);
            this.progressImage.Controls.Add(this.picProgress);
            this.progressImage.Location = new System.Drawing.Point(216, 223);
            this.progressImage.Name = "progressImage";
            this.progressImage.Size = new System.Drawing.Size(152, 30);
            this.progressImage.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(41, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "正在获取数据";
            // 
            // picProgress
            // 
            this.picProgress.BackColor = System.Drawing.Color.Transparent;
            this.picProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.picProgress.Image = ((System.Drawing.Image)(resources.GetObject("picProgress.Image")));
            this.picProgress.Location = new System.Drawing.Point(0, 0);
            this.picProgress.Name = "picProgress";
            this.picProgress.Size = new System.Drawing.Size(37, 30);
            this.picProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picProgress.TabIndex = 4;
            this.picProgress.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "关键词 ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 428);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "共";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 428);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "0";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(80, 428);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "条";
            this.label5.Visible = false;
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(136, 429);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(188, 18);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "显示所有未显示的数据";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Pkeyword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(606, 479);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.iptSearch);
            this.Controls.Add(this.gridkeyWord);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btn_Search);
            this.FormText = "设置信息";
            this.MaximumSize = new System.Drawing.Size(606, 479);
            this.MinimumSize = new System.Drawing.Size(606, 479);
            this.Name = "Pkeyword";
            this.Text = "设置信息";
            this.Load += new System.EventHandler(this.Pkeyword_Load);
            this.Controls.SetChildIndex(this.btn_Search, 0);
            this.Controls.SetChildIndex(this.linkLabel1, 0);
            this.Controls.SetChildIndex(this.btn_confirm, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.gridkeyWord, 0);
            this.Controls.SetChildIndex(this.iptSearch, 0);
            this.Controls.SetChildIndex(this.progressImage, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewkeyWord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwaccid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKwdes2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).EndInit();
            this.progressImage.ResumeLayout(false);
            this.progressImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
