/*
 * Hosts a set of batch-operation sub-controls (plan, unit, keyword, keyword bid, creative and
 * negative words) on a header-less tab control and drives them from one shared toolbar. The
 * toolbar has a media picker, an account picker, a multi-account box and per-item option check
 * boxes. Clicking an ImgButton in paneltop stores its Tag as _curBaiduItem and selects the
 * matching page, and every toolbar handler then routes its change to that item's sub-control. Only
 * the plan control exists from the start; the others are created on first visit and recorded in
 * initInfo. Init must run after construction and before any item switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using NorraTor.Entity;
using NorraTor.Common;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using DevExpress.XtraTab;

namespace NorraTor.DataViewer.BatchOperate
{
    public class BatchOperateControl:NorraTor.Controls.BaseOperationControl
    {
        /// <summary>
        /// Key of the item whose sub-control receives toolbar changes. It is set from the clicked
        /// button's Tag and matched against the literal keys plan, unit, keyword, keywordbid,
        /// creative and negative. It starts at plan because the designer leaves the plan button and
        /// page selected.
        /// </summary>
        private string _curBaiduItem = "plan";

        /// <summary>
        /// Maps each item key to whether its sub-control has been created. It is null until Init
        /// runs, so switching pages before Init fails on the lookup in
        /// tabControl_SelectedPageChanging.
        /// </summary>
        private Dictionary<string, bool> initInfo = null;

        /// <summary>
        /// Top strip holding the item buttons and the option pages. It is also handed to every
        /// sub-control as OprPanel.
        /// </summary>
        private System.Windows.Forms.Panel paneltop;

        /// <summary>
        /// Page host for the sub-controls, with tab headers hidden, so pages change only through
        /// the buttons in paneltop. Its SelectedPageChanging event performs the lazy creation of
        /// sub-controls.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        /// <summary>
        /// Each page's Tag equals one item key, which tabControl_SelectedPageChanging and
        /// SetCheckBoxChceked read after ToLower and Trim.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage pageUnit;
        private DevExpress.XtraTab.XtraTabPage pageKW;
        private DevExpress.XtraTab.XtraTabPage pagekeywordbid;
        private DevExpress.XtraTab.XtraTabPage pageCreative;

        /// <summary>
        /// Stays null until the unit page is first shown. The same holds for kwOperate,
        /// keywordBidOperate, creativeOperate and negativeOperate, which is why CloseThread and
        /// setGoogleIsIDStyle test them for null.
        /// </summary>
        private UnitOperateControl unitOperate;
        private KeywordOperateControl kwOperate;
        private keywordBidOperateControl keywordBidOperate;
        private CreativeOperateControl creativeOperate;

        private System.Windows.Forms.LinkLabel linkHelp;
        /// <summary>
        /// Each item button's Tag holds an item key, and its ControlSelected event is handled by
        /// pnlOpr_ControlSelected.
        /// </summary>
        private NorraTor.Controls.ImgButton btnUnit;
        private NorraTor.Controls.ImgButton btnCreative;
        private NorraTor.Controls.ImgButton btnKeyWordBid;
        private NorraTor.Controls.ImgButton btnKW;
        private System.Windows.Forms.Panel panelAcc;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Checked state mirrors the active sub-control's IsMultiAccount. Its handler is
        /// detached while pnlOpr_ControlSelected copies that state in.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_MultiAccount;
        private System.Windows.Forms.LinkLabel linkBaiduDefaultSettings;
        private ImageList imglistSort;
        private ImageList imageList1;
        private XtraTabPage pagePlan;
        /// <summary>
        /// Created by the designer, so it is not null after construction, unlike the other
        /// sub-controls. It is the source of AccountTree and ParentControl for the controls created
        /// later.
        /// </summary>
        private PlanOperateControl planOperate;
        private NorraTor.Controls.ImgButton btnPlan;
        private ToolTip toolTip1;
        private Label label2;
        /// <summary>
        /// Item values are numeric strings that are parsed with int.Parse and used as the SE filter
        /// for the account list. The value 0 means all media.
        /// </summary>
        private ImageComboBoxEdit cmbMedium;
        /// <summary>
        /// Each item's value is the SE and the account name joined by an underscore, and its image
        /// index comes from GetMediaIndex. A placeholder item with image index 0 is inserted when
        /// no account is chosen.
        /// </summary>
        private ImageComboBoxEdit cmbAccount;
        private NorraTor.Controls.ImgButton btnNegative;
        private XtraTabPage pageNegative;
        private NegativeOperateControl negativeOperate;
        /// <summary>
        /// Header-less tab control with one options page per item. pnlOpr_ControlSelected selects
        /// the page matching the current item, so the check boxes and links of one item are shown
        /// at a time.
        /// </summary>
        private XtraTabControl tabControl2;
        private XtraTabPage tabpage_keyword;
        private CheckBox cb_tracking;
        private CheckBox cb_updatebyid_keyword;
        private CheckBox cb_addparent_keyword;
        private XtraTabPage tabpage_plan;
        private Label lb_plan1;
        private LinkLabel lc_schedule;
        private LinkLabel lc_region;
        private XtraTabPage tabpage_unit;
        private CheckBox cb_addparent_unit;
        private XtraTabPage tabpage_keywordbid;
        private XtraTabPage tabpage_idea;
        private CheckBox cb_updatebyid_idea;
        private CheckBox cb_addparent_idea;
        private XtraTabPage tabpage_negativewords;
        private CheckBox cb_negative;
        private LinkLabel linkTacking;
        private CheckBox cb_updatebyid_plan;
        private CheckBox cb_updatebyid_unit;
        private LinkLabel linkTabsSetting;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void BindEvents()
        {
            // These option controls are wired here, after InitializeComponent, instead of in the
            // designer code. Each handler reads _curBaiduItem to decide which sub-control the
            // change belongs to.
            this.cb_negative.CheckedChanged += new System.EventHandler(this.chkSetNegative_CheckedChanged);

            // The three add-parent boxes share one handler, which takes the new value from the
            // sender but the target control from _curBaiduItem.
            this.cb_addparent_keyword.CheckedChanged += new System.EventHandler(this.checkBox_Config_CheckedChanged);
            this.cb_addparent_idea.CheckedChanged += new System.EventHandler(this.checkBox_Config_CheckedChanged);
            this.cb_addparent_unit.CheckedChanged += new System.EventHandler(this.checkBox_Config_CheckedChanged);

            // The four ID-update boxes share chkIDCreative_CheckedChanged, which reads the box of
            // the current item rather than the sender.
            this.cb_updatebyid_keyword.CheckedChanged += new System.EventHandler(this.chkIDCreative_CheckedChanged);
            this.cb_updatebyid_idea.CheckedChanged += new System.EventHandler(this.chkIDCreative_CheckedChanged);
            this.cb_updatebyid_plan.CheckedChanged += new System.EventHandler(this.chkIDCreative_CheckedChanged);
            this.cb_updatebyid_unit.CheckedChanged += new System.EventHandler(this.chkIDCreative_CheckedChanged);

            this.cb_tracking.CheckedChanged += new System.EventHandler(this.checkBox_Tracking_CheckedChanged);

            this.lc_region.Click += new System.EventHandler(this.linkLabel1_Click);
            this.lc_schedule.Click += new System.EventHandler(this.linkLabel2_Click);

            this.linkTabsSetting.Click += new System.EventHandler(this.linkLabel3_Click);

            this.linkTacking.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTacking_LinkClicked);
        }

        public BatchOperateControl()
        {
            // The child controls must exist before BindEvents attaches handlers to them.
            this.InitializeComponent();
            this.BindEvents();

            // The designer leaves the keyword options page selected. This line matches the options
            // strip to the plan item, which is the initially selected button and page.
            this.tabControl2.SelectedTabPage = this.tabpage_plan;
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        public void CloseThread()
        {
            // The lazily created controls stay null until their page is first shown, so each one
            // is checked. planOperate needs no check because the designer creates it.
            if (creativeOperate != null)
            {
                creativeOperate.CloseThread();
            }

            if (keywordBidOperate != null)
            {
                keywordBidOperate.CloseThread();
            }

            if (kwOperate != null)
            {
                kwOperate.CloseThread();
            }

            if (unitOperate != null)
            {
                unitOperate.CloseThread();
            }

            if (negativeOperate != null)
            {
                negativeOperate.CloseThread();
            }

            this.planOperate.CloseThread();
        }

        #region Public Attributes
        /// <summary>
        /// 值显示面板
        /// </summary>
        public Panel OprPanel
        {
            set
            {
                // Only the plan control receives this panel, and Init later overwrites it with
                // paneltop. Sub-controls created afterwards are given paneltop directly.
                planOperate.OprPanel = value;
            }
        }       

        /// <summary>
        /// 账户树
        /// </summary>
        public AccountTree.AccountTreeView AccountTree
        {
            set
            {
                // Only planOperate stores the tree. Every other sub-control copies
                // planOperate.AccountTree when it is created, so a tree set after a page was first
                // opened does not reach that page's control.
                planOperate.AccountTree = value;
            }
        }

        /// <summary>
        /// 是否允许多账户操作
        /// </summary>
        public bool AllowMultiAccount
        {
            // Shows or hides the box only. Its Checked state and the sub-controls' IsMultiAccount
            // are left unchanged.
            get { return checkBox_MultiAccount.Visible; }
            set { checkBox_MultiAccount.Visible = value; }
        }

        #endregion 

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Fills the media picker while _curBaiduItem is still plan, so the account state it
            // produces is written to planOperate.
            initcmbMedium();

            initInfo = new Dictionary<string, bool>();
            // Plan starts as created because its control comes from the designer. The other keys
            // are set to true by tabControl_SelectedPageChanging on first visit, and all keys must
            // equal the pages' Tag values after ToLower and Trim.
            initInfo.Add("plan", true);
            initInfo.Add("unit", false);
            initInfo.Add("keyword", false);
            initInfo.Add("keywordbid", false);
            initInfo.Add("creative", false);
            initInfo.Add("negative", false);

            planOperate.Init();
            
            // ParentControl set here is copied into every lazily created sub-control, so Init must
            // run before another page is first shown.
            planOperate.ParentControl = this;

            planOperate.OprPanel = this.paneltop;
        }

        /// <summary>
        /// 重新初始化账户树
        /// </summary>
        public void ReInitAccount()
        {
            // Rebuilds the account picker with medium value 0 (no media filter), then restores the
            // previous account name or picks the first entry.
            setcmbAccountItem(0);
        }

        /// <summary>
        /// 设置检测框是否选中
        /// </summary>
        /// <param name="checkBoxName"></param>
        /// <param name="isChecked"></param>
        /// <param name="accName"></param>
        /// <remarks>根据名称设置是否选中</remarks>
        public void SetCheckBoxChceked(CheckBoxName checkBoxName, bool isChecked, string accName = null)
        {
            // Setting Checked on these boxes raises the handlers wired in BindEvents when the
            // value changes. Each change is therefore also pushed into the sub-control of the
            // current item.
            switch (checkBoxName)
            {
                case CheckBoxName.AccName:
                    // Only the account text is set for this case; isChecked is ignored.
                    this.cmbAccount.Text = accName;
                    break;
                case CheckBoxName.MultiAccount:
                    checkBox_MultiAccount.Checked = isChecked;
                    break;
                case CheckBoxName.Tracking:
                    cb_tracking.Checked = isChecked;
                    break;
                case CheckBoxName.Config:
                    // The target box depends on which page is showing. On the plan, keyword bid
                    // and negative pages nothing is changed.
                    switch (tabControl.SelectedTabPage.Tag.ToString().ToLower().Trim())
                    {
                        case "unit":
                            cb_addparent_unit.Checked = isChecked;
                            break;
                        case "keyword":
                            cb_addparent_keyword.Checked = isChecked;
                            break;
                        case "creative":
                            cb_addparent_idea.Checked = isChecked;
                            break;
                    }
                    break;
                case CheckBoxName.IDCreative:
                    // Sets both the keyword and creative ID boxes; the plan and unit ID boxes are
                    // left alone.
                    cb_updatebyid_keyword.Checked = isChecked;
                    cb_updatebyid_idea.Checked = isChecked;
                    break;
                case CheckBoxName.SetUnitNegative:
                    cb_negative.Checked = isChecked;
                    break;
            }
        }

        #region 私有事件

        /// <summary>
        /// 选项卡页改变前事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Runs before the page changes, so the sub-control is created and initialised before
            // pnlOpr_ControlSelected reads its properties. A page whose Tag is not a key of
            // initInfo makes the lookup throw.
            DevExpress.XtraTab.XtraTabPage c = e.Page;
            string item = c.Tag.ToString().ToLower().Trim();
            
            // Controls that already exist are kept, so their settings survive leaving the page and
            // coming back to it.
            if(initInfo[item])   return;

            switch (item)
            {
                case "unit":
                    //初始化单元
                    unitOperate = new UnitOperateControl();
                    unitOperate.AccountTree = this.planOperate.AccountTree;
                    unitOperate.curAccname = "";
                    unitOperate.Dock = System.Windows.Forms.DockStyle.Fill;
                    unitOperate.IsConfigChecked = false;
                    unitOperate.IsMultiAccount = false;
                    unitOperate.Location = new System.Drawing.Point(0, 0);
                    unitOperate.MediumIndex = -2;
                    unitOperate.Name = "unitOperate";
                    unitOperate.ParentControl = this.planOperate.ParentControl;
                    unitOperate.Size = new System.Drawing.Size(1265, 435);
                    unitOperate.TabIndex = 0;
                    unitOperate.OprPanel = this.paneltop;
                    // Init runs after AccountTree, ParentControl and OprPanel are assigned, and
                    // before the control is added to its page.
                    unitOperate.Init();
                    this.pageUnit.Controls.Add(unitOperate);
                    break;
                case "keyword":
                    //初始化关键词
                    kwOperate = new KeywordOperateControl();
                    // Same setup as the unit control, plus keyword-specific defaults: no data list
                    // or format, tracking off, bottom panel shown and progress bar hidden.
                    kwOperate.AccountTree = this.planOperate.AccountTree;
                    kwOperate.curAccname = "";
                    kwOperate.DataList = null;
                    kwOperate.Dock = System.Windows.Forms.DockStyle.Fill;
                    kwOperate.Format = null;
                    kwOperate.IsConfigChecked = false;
                    kwOperate.IsMultiAccount = false;
                    kwOperate.IsTrackingChecked = false;
                    kwOperate.Location = new System.Drawing.Point(0, 0);
                    kwOperate.MediumIndex = -2;
                    kwOperate.Name = "kwOperate";
                    kwOperate.PanelBottomVisible = true;
                    kwOperate.PanelProgressBarVisible = false;
                    kwOperate.ParentControl = this.planOperate.ParentControl;
                    kwOperate.Size = new System.Drawing.Size(1265, 435);
                    kwOperate.TabIndex = 0;
                    kwOperate.OprPanel = this.paneltop;
                    kwOperate.Init();
                    this.pageKW.Controls.Add(kwOperate);
                    break;
                case "keywordbid":
                    //初始化关键词调价
                    this.keywordBidOperate = new keywordBidOperateControl();
                    this.keywordBidOperate.AccountTree = this.planOperate.AccountTree;
                    this.keywordBidOperate.curAccname = "";
                    this.keywordBidOperate.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.keywordBidOperate.IsMultiAccount = false;
                    this.keywordBidOperate.Location = new System.Drawing.Point(0, 0);
                    this.keywordBidOperate.MediumIndex = -2;
                    this.keywordBidOperate.Name = "keywordBidOperate";
                    this.keywordBidOperate.ParentControl = this.planOperate.ParentControl;
                    this.keywordBidOperate.Size = new System.Drawing.Size(1265, 435);
                    this.keywordBidOperate.TabIndex = 0;
                    keywordBidOperate.OprPanel = this.paneltop;
                    keywordBidOperate.Init();
                    this.pagekeywordbid.Controls.Add(this.keywordBidOperate);
                    break;
                case "creative":
                    //初始化创意
                    creativeOperate = new CreativeOperateControl();
                    creativeOperate.AccountTree = this.planOperate.AccountTree;
                    creativeOperate.curAccname = "";
                    creativeOperate.Dock = System.Windows.Forms.DockStyle.Fill;
                    creativeOperate.IsConfigChecked = false;
                    creativeOperate.IsIDStyle = false;
                    creativeOperate.IsMultiAccount = false;
                    creativeOperate.Location = new System.Drawing.Point(0, 0);
                    creativeOperate.MediumIndex = -2;
                    creativeOperate.Name = "creativeOperate";
                    creativeOperate.ParentControl = this.planOperate.ParentControl;
                    creativeOperate.Size = new System.Drawing.Size(1265, 435);
                    creativeOperate.TabIndex = 0;
                    creativeOperate.OprPanel = this.paneltop;
                    creativeOperate.Init();
                    this.pageCreative.Controls.Add(creativeOperate);
                    break;
                case "negative":
                    //初始化否定词
                    negativeOperate = new NegativeOperateControl();
                    negativeOperate.AccountTree = this.planOperate.AccountTree;
                    negativeOperate.curAccname = "";
                    negativeOperate.Dock = System.Windows.Forms.DockStyle.Fill;
                    negativeOperate.IsMultiAccount = false;
                    negativeOperate.IsSetNegativeChecked = false;
                    negativeOperate.Location = new System.Drawing.Point(0, 0);
                    negativeOperate.MediumIndex = -2;
                    negativeOperate.Name = "negativeOperate";
                    negativeOperate.ParentControl = this.planOperate.ParentControl;
                    negativeOperate.Size = new System.Drawing.Size(1265, 435);
                    negativeOperate.TabIndex = 0;
                    negativeOperate.OprPanel = this.paneltop;
                    negativeOperate.Init();
                    this.pageNegative.Controls.Add(negativeOperate);
                    break;
            }

            // Recorded after creation, so a later visit to the same page returns at the check
            // above.
            initInfo[item] = true;
        }

        private void linkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Fallback link, used when the selected page matches none of the six checks below.
            string url = "http://support.vendorhelp.example/enterprise/faq/#guide";
            if (tabControl.SelectedTabPage == pagePlan)
            {
                url = "http://help.partnerdocs.example/?p=1612/#campaign";
            }
            else if (tabControl.SelectedTabPage == pageUnit)
            {
                url = "http://help.partnerdocs.example/?p=1612/#group";
            }
            else if (tabControl.SelectedTabPage == pageKW)
            {
                url = "http://help.partnerdocs.example/?p=1612/#keyword";
            }
            else if (tabControl.SelectedTabPage == pageCreative)
            {
                url = "http://help.partnerdocs.example/?p=1612/#creative";
            }
            else if (tabControl.SelectedTabPage == pagekeywordbid)
            {
                url = "http://support.vendorhelp.example/enterprise/plcz/#kwprice";
            }
            else if (tabControl.SelectedTabPage == pageNegative)
            {
                url = "http://help.partnerdocs.example/?p=1612/#negativeWords";
            }

            // Opens the chosen link with a fixed browser executable rather than the system default
            // handler.
            System.Diagnostics.Process.Start("iexplore.exe", url);
        }

        private void pnlOpr_ControlSelected(object sender)
        {
            // Every ImgButton in paneltop is deselected first, and then only the clicked one is
            // marked selected.
            Controls.ImgButton imgbtn = sender as Controls.ImgButton;
            foreach (Control item in this.paneltop.Controls)
            {
                if (item is Controls.ImgButton)
                {
                    (item as Controls.ImgButton).ThisControlSelected = false;
                }
            }

            // Assigned before the switch because the Checked assignments below can raise
            // option-box handlers, and those must route to the new item.
            _curBaiduItem = imgbtn.Tag.ToString().ToLower().Trim();
            // Detached so that copying the sub-control's IsMultiAccount into the box does not run
            // checkBox_MultiAccount_CheckedChanged, which would write the value back and rebuild
            // the pickers. It is reattached at the end of this method.
            this.checkBox_MultiAccount.CheckedChanged -= new EventHandler(this.checkBox_MultiAccount_CheckedChanged);
            imgbtn.ThisControlSelected = true;

            switch (_curBaiduItem)
            {
                case "plan":
                    // Selecting the page raises SelectedPageChanging, which creates the
                    // sub-control on first visit. Reading the sub-control's properties before this
                    // line would hit null.
                    this.tabControl.SelectedTabPage = pagePlan;
                    this.checkBox_MultiAccount.Checked = this.planOperate.IsMultiAccount;
                    // The tracking link and the tab-settings link belong to the keyword item, so
                    // they are hidden here.
                    this.linkTacking.Visible = false;
                    this.tabControl2.SelectedTabPage = tabpage_plan;
                    linkTabsSetting.Visible = false;
                    break;
                case "unit":
                    this.tabControl.SelectedTabPage = pageUnit;
                    this.checkBox_MultiAccount.Checked = this.unitOperate.IsMultiAccount;
                    // The default-settings link follows the unit add-parent box, whose state is
                    // kept in the box itself and not copied back from unitOperate.
                    this.linkBaiduDefaultSettings.Visible = this.cb_addparent_unit.Checked;
                    this.linkTacking.Visible = false;
                    this.linkTabsSetting.Visible = false;
                    this.tabControl2.SelectedTabPage = tabpage_unit;
                    break;
                case "keyword":
                    this.tabControl.SelectedTabPage = pageKW;
                    // When the value differs from the box's current state, these assignments raise
                    // checkBox_Tracking_CheckedChanged and checkBox_Config_CheckedChanged. Those
                    // handlers write the same values back to kwOperate and refresh linkTacking,
                    // cb_updatebyid_keyword.Enabled and linkBaiduDefaultSettings.
                    this.cb_tracking.Checked = this.kwOperate.IsTrackingChecked;
                    this.cb_addparent_keyword.Checked = this.kwOperate.IsConfigChecked;
                    this.checkBox_MultiAccount.Checked = this.kwOperate.IsMultiAccount;
                    this.linkBaiduDefaultSettings.Visible = this.cb_addparent_keyword.Checked;
                    this.linkTacking.Visible = this.cb_tracking.Checked;
                    this.tabControl2.SelectedTabPage = tabpage_keyword;
                    this.linkTabsSetting.Visible = true;
                    break;
                case "keywordbid":
                    this.tabControl.SelectedTabPage = pagekeywordbid;
                    this.linkBaiduDefaultSettings.Visible = false;
                    this.checkBox_MultiAccount.Checked = this.keywordBidOperate.IsMultiAccount;
                    this.linkTacking.Visible = false;
                    this.linkTabsSetting.Visible = false;
                    this.tabControl2.SelectedTabPage = tabpage_keywordbid;
                    break;
                case "creative":
                    this.tabControl.SelectedTabPage = pageCreative;
                    // ID update and add-parent exclude each other for creatives, so the add-parent
                    // box is disabled while ID style is on.
                    this.cb_updatebyid_idea.Checked = this.creativeOperate.IsIDStyle;
                    this.cb_addparent_idea.Enabled = !this.creativeOperate.IsIDStyle;
                    this.cb_addparent_idea.Checked = this.creativeOperate.IsConfigChecked;
                    this.checkBox_MultiAccount.Checked = this.creativeOperate.IsMultiAccount;
                    this.linkBaiduDefaultSettings.Visible = this.cb_addparent_idea.Checked;
                    this.linkTacking.Visible = false;
                    this.linkTabsSetting.Visible = false;
                    this.tabControl2.SelectedTabPage = tabpage_idea;
                    // Re-evaluates whether the negative-word box may be enabled, based on the
                    // negative control's media if that control exists.
                    setGoogleIsIDStyle();
                    break;
                case "negative":
                    this.tabControl.SelectedTabPage = pageNegative;
                    this.checkBox_MultiAccount.Checked = this.negativeOperate.IsMultiAccount;
                    this.linkBaiduDefaultSettings.Visible = false;
                    this.linkTacking.Visible = false;
                    this.linkTabsSetting.Visible = false;
                    this.tabControl2.SelectedTabPage = tabpage_negativewords;
                    break;
            }

            // Restores the media and account pickers from the newly active sub-control, or locks
            // them in multi-account mode.
            setMediumAndText();

            this.checkBox_MultiAccount.CheckedChanged += new EventHandler(this.checkBox_MultiAccount_CheckedChanged);
        }

        #region 顶部操作区域

        /// <summary>
        /// Raised when the user picks an account, and also when setcmbAccount selects its first
        /// entry while the handler is attached.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the new account and its media into the active sub-control, then re-checks the
            // negative-word box.
            getMediumAndText();
            setGoogleIsIDStyle();
        }

        private void checkBox_MultiAccount_CheckedChanged(object sender, EventArgs e)
        {
            // Each case stores the flag on the current item's control and lets that control react;
            // the other sub-controls do not see the change.
            switch (_curBaiduItem)
            {
                case "plan":
                    this.planOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.planOperate.checkBox_MultiAccount_CheckedChanged();
                    break;
                case "unit":
                    this.unitOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.unitOperate.checkBox_MultiAccount_CheckedChanged();
                    break;
                case "keyword":
                    this.kwOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.kwOperate.checkBox_MultiAccount_CheckedChanged();
                    break;
                case "keywordbid":
                    this.keywordBidOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.keywordBidOperate.checkBox_MultiAccount_CheckedChanged();
                    break;
                case "creative":
                    this.creativeOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.creativeOperate.checkBox_MultiAccount_CheckedChanged();
                    break;
                case "negative":
                    this.negativeOperate.IsMultiAccount = checkBox_MultiAccount.Checked;
                    this.negativeOperate.checkBox_MultiAccount_CheckedChanged();
                    // In multi-account mode the negative-word box is enabled. In single-account
                    // mode setGoogleIsIDStyle disables and clears it when the negative control's
                    // media is MediaType.Sogou.
                    if (this.negativeOperate.IsMultiAccount)
                    {
                        this.cb_negative.Enabled = true;
                    }
                    else
                    {
                        setGoogleIsIDStyle();
                    }
                    break;
            }
            // Locks and clears the pickers when multi-account is on, and otherwise restores them
            // from the sub-control.
            setMediumAndText();
        }

        private void checkBox_Tracking_CheckedChanged(object sender, EventArgs e)
        {
            // Expects kwOperate to exist; cb_tracking sits on the keyword options page.
            this.kwOperate.IsTrackingChecked = cb_tracking.Checked;
            this.linkTacking.Visible = cb_tracking.Checked;
        }

        private void checkBox_Config_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // The target control comes from _curBaiduItem, while the value comes from the sender
            // box.
            switch (_curBaiduItem)
            {
                case "plan":
                    planOperate.IsConfigChecked = false;
                    break;
                case "unit":
                    this.unitOperate.IsConfigChecked = cb.Checked;
                    // For units the ID box is only disabled, not cleared. For keywords and
                    // creatives it is also unchecked, which raises chkIDCreative_CheckedChanged
                    // and turns ID style off in that control.
                    this.cb_updatebyid_unit.Enabled = !this.unitOperate.IsConfigChecked;
                    break;
                case "keyword":
                    this.kwOperate.IsConfigChecked = cb.Checked;
                    this.cb_updatebyid_keyword.Enabled = !this.kwOperate.IsConfigChecked;
                    if (this.kwOperate.IsConfigChecked)
                    {
                        this.cb_updatebyid_keyword.Checked = false;
                    }
                    break;
                case "creative":
                    this.creativeOperate.IsConfigChecked = cb.Checked;
                    this.cb_updatebyid_idea.Enabled = !this.creativeOperate.IsConfigChecked;
                    if (this.creativeOperate.IsConfigChecked)
                    {
                        this.cb_updatebyid_idea.Checked = false;
                    }
                    setGoogleIsIDStyle();
                    break;
            }

            // The default-settings link follows the state of the box that raised the event.
            this.linkBaiduDefaultSettings.Visible = cb.Checked;
        }

        private void chkIDCreative_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of checkBox_Config_CheckedChanged: turning ID update on disables the
            // add-parent box, and for keywords and creatives also clears it. The keyword bid and
            // negative items are ignored.
            if (_curBaiduItem == "creative")
            {
                this.creativeOperate.IsIDStyle = this.cb_updatebyid_idea.Checked;
                this.creativeOperate.checkBox_IsUpdateStyle_CheckedChanged();

                this.cb_addparent_idea.Enabled = !this.creativeOperate.IsIDStyle;
                if (this.creativeOperate.IsIDStyle)
                {
                    this.cb_addparent_idea.Checked = false;
                }
            }
            else if (_curBaiduItem == "keyword")
            {
                this.kwOperate.IsIDStyle = this.cb_updatebyid_keyword.Checked;
                // The control rebuilds its columns from IsIDStyle, so the flag must be set before
                // this call.
                this.kwOperate.ChangedColumnByStaticValue();

                this.cb_addparent_keyword.Enabled = !this.kwOperate.IsIDStyle;
                if(this.kwOperate.IsIDStyle)
                {
                    this.cb_addparent_keyword.Checked = false;
                }
            }
            else if (_curBaiduItem == "plan")
            {
                this.planOperate.IsIDStyle = this.cb_updatebyid_plan.Checked;
                this.planOperate.ChangedColumnByStaticValue();
            }
            else if(_curBaiduItem == "unit")
            {
                // For units the add-parent box is disabled but not cleared, and the flag is stored
                // before the column rebuild.
                this.unitOperate.IsIdStyle = this.cb_updatebyid_unit.Checked;
                this.cb_addparent_unit.Enabled = !this.unitOperate.IsIdStyle;
                this.unitOperate.ChangedColumnByStaticValue();
            }
        }

        private void linkBaiduDefaultSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmDefaultSettings fds = new FrmDefaultSettings();
            // The dialog is owned by the parent form when there is one and is centred on its
            // parent. Its result is not read here.
            if (this.ParentForm != null)
            {
                this.ParentForm.AddOwnedForm(fds);
            }
            fds.StartPosition = FormStartPosition.CenterParent;
            // Modal, so this method returns only after the dialog closes.
            fds.ShowDialog();
        }

        private void linkTacking_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Passes the keyword control's current Format to the dialog. The link is shown only on
            // the keyword options page after tracking is checked, so kwOperate exists by then.
            FrmKWManagerSet fkws = new FrmKWManagerSet(kwOperate.Format);
            fkws.StartPosition = FormStartPosition.CenterParent;
            fkws.ShowDialog();           
        }

        #region --- 设置管理列与ID更新框显示状态 ---
        /// <summary>
        /// 设置管理列与ID更新框显示状态
        /// </summary>
        private void setGoogleIsIDStyle()
        {
            int MediaId = -1;

            // Starts from enabled and disables only for the negative control's media.
            this.cb_negative.Enabled = true;

            //创意
            if (creativeOperate != null)
            {
                MediaId = creativeOperate.CurMediaId;
            }

            //否定词
            if (negativeOperate != null)
            {
                MediaId = negativeOperate.CurMediaId;
                if (MediaId == (int)MediaType.Sogou)
                {
                    this.cb_negative.Enabled = false;
                    // Unchecking raises chkSetNegative_CheckedChanged, so the negative control's
                    // IsSetNegativeChecked is cleared as well.
                    this.cb_negative.Checked = false;
                }
            }

        }

        #endregion
        #endregion

        #region 媒体选择器与账户选择器
        /// <summary>
        /// 构造媒体选择器数据
        /// </summary>
        private void initcmbMedium()
        {
            // Counts the user's accounts per media, so a media entry is offered only when at least
            // one account uses it. Accounts with any other SE value are not counted.
            int baiduCount = 0, googleCount = 0, sogouCount = 0, qihuCount = 0;

            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (item.SE == (int)MediaType.Baidu)
                    baiduCount++;
                else if (item.SE == (int)MediaType.Google)
                    googleCount++;
                else if (item.SE == (int)MediaType.Sogou)
                    sogouCount++;
                else if(item.SE == (int)MediaType.Qihoo)
                    qihuCount++;
            }

            // The all-media entry is added first with value 0, so SelectedIndex 0 means no media
            // filter in setcmbAccountItem and setMediumAndText.
            this.cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("所有搜索引擎", "0"));
            
            if (baiduCount != 0)
                this.cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("百度搜索推广", "1"));
            if (googleCount != 0)
                this.cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("谷歌搜索推广", "2"));
            if (sogouCount != 0)
                this.cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("搜狗搜索推广", "3"));
            // These item values are the SE codes that setcmbAccount compares with each account's
            // SE.
            if (qihuCount != 0)
                this.cmbMedium.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("360搜索推广", "10"));
            

            this.cmbMedium.SelectedIndex = 0;           
            // The placeholder goes in at the head of the account list with image index 0, which
            // GetMediaId maps to -1.
            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
            this.cmbAccount.Text = "请选择账户";
            
            // Seeds the plan control so its MediumIndex is no longer -2 and its account name is
            // not empty. setMediumAndText then restores this state when plan is shown again.
            this.planOperate.MediumIndex = this.cmbMedium.SelectedIndex;
            this.planOperate.curAccname = this.cmbAccount.Text;
        }

        /// <summary>
        /// 操作账户项
        /// </summary>
        /// <param name="mediumValue">媒体值</param>
        private void setcmbAccountItem(int mediumValue)
        {
            //记录账户选择器选中的名称
            string SelectedAccname = this.cmbAccount.Text;  

            //构造账户选择器账户
            this.setcmbAccount(mediumValue); 
           
            //若记录中的账户不为空并且媒体当前选择的是请选择媒体，则按第一个账户
            if (!string.IsNullOrEmpty(SelectedAccname) && this.cmbMedium.SelectedIndex == 0)
            {
                // With the all-media entry selected, the first account is picked even if the
                // previous name is also in the list. An empty list gives -1.
                this.cmbAccount.SelectedIndex = this.cmbAccount.Properties.Items.Count == 0 ? -1 : 0;
            }
            else
            {
                //检查记录账户项是否在账户选择器当前账户集中
                int accountFound = 0;
                //遍历账户
                foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
                {
                    //用户的账户名称==记录名称
                    if (item.Accname.Equals(SelectedAccname, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The search runs over all of the user's accounts, not only the listed
                        // ones, and compares names case-insensitively. A match counts only when
                        // that account's SE equals the new medium value. Example: previous account
                        // A with SE 2 and new medium value 2 keeps A, while medium value 3 falls
                        // back to the first listed account.
                        if (item.SE == mediumValue)
                        {
                            accountFound = 1;
                        }
                    }
                }
                //若在账户集中，则选中
                if (accountFound == 1)
                {
                    this.cmbAccount.Text = SelectedAccname;
                }
                else//否则按第一个账户
                {
                    this.cmbAccount.SelectedIndex = this.cmbAccount.Properties.Items.Count == 0 ? -1 : 0;
                }
            }

            // Pushes the final medium and account into the active sub-control.
            this.getMediumAndText(); 
        }

        /// <summary>
        /// Translates an account item's image index into a MediaType value. Indexes 1 to 5 map in
        /// order to MediaType.Baidu, Google, Sogou, Qihoo and Shenma; any other index, including 0
        /// for the placeholder, gives -1.
        /// </summary>
        private int GetMediaId(int imgIndex)
        {
            int mediaId = -1;
            switch (imgIndex)
            {
                case 1 :
                    mediaId = (int)MediaType.Baidu;
                    break;
                case 2:
                    mediaId = (int)MediaType.Google;
                    break;
                case 3:
                    mediaId = (int)MediaType.Sogou;
                    break;
                case 4:
                    mediaId = (int)MediaType.Qihoo;
                    break;
                case 5:
                    mediaId = (int)MediaType.Shenma;
                    break;
            }
            return mediaId;
        }

        /// <summary>
        /// Inverse of GetMediaId: a MediaType value becomes an index into the account picker's
        /// SmallImages. Unknown types give -1.
        /// </summary>
        private int GetMediaIndex(int mid)
        {
            int mediaId = -1;
            switch (mid)
            {
                case (int)MediaType.Baidu:
                    mediaId = 1;
                    break;
                case (int)MediaType.Google:
                    mediaId = 2;
                    break;
                case (int)MediaType.Sogou:
                    mediaId = 3;
                    break;
                case (int)MediaType.Qihoo:
                    mediaId = 4;
                    break;
                case (int)MediaType.Shenma:
                    mediaId = 5;
                    break;
            }
            return mediaId;
        }

        /// <summary>
        /// Fills the account picker for a medium value, where 0 means every medium, and selects the
        /// first entry.
        /// </summary>
        private void setcmbAccount(int mediumValue)
        {
            // The list is rebuilt from scratch on every call, so a placeholder inserted earlier is
            // lost. Callers that want the placeholder must insert it again afterwards.
            this.cmbAccount.Properties.Items.Clear();
            this.cmbAccount.SelectedItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();

            // With no account info the list stays empty, and the first-item selection at the end
            // is skipped.
            if (UserInfoHelper.GetInstance().Account.CurUserAccountInfo == null)
                return;


            // Accounts are skipped when they are paused, local while local accounts are off, not
            // search-engine accounts, of an SE not in AGAPICache.MediaList, or in one of three
            // excluded media and channel pairs.
            string itemValue;
            //遍历账户
            foreach (TalneVan item in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                //判断是否为暂停账户
                if (item.IsPaused)
                    continue;

                //百度本地账户判断 
                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && item.IsLocalAccount)
                    continue;

                //判断是否为搜索引擎账户
                if (!item.IsSEAccount)   
                    continue;

                //判断账户的搜索引擎是否支持
                if (!AGAPICache.MediaList.Contains(item.SE))
                    continue;

                //如果百度搜索，并且渠道为360台子，排除
                if (item.MediaId == (int)MediaType.Baidu && item.ChannelId == 47)
                {
                    continue;
                }

                //如果搜狗搜索，并且渠道为19，排除
                if (item.MediaId == (int)MediaType.Sogou && item.ChannelId == 19)
                {
                    continue;
                }
                //神马账户取消
                if (item.MediaId == (int)MediaType.Shenma && item.ChannelId == 80)
                {
                    continue;
                }

                // Value format example: SE 1 and account name abc give 1_abc.
                itemValue = string.Format("{0}_{1}", item.SE, item.Accname);
                // Only accounts on channels 1, 5 and 51 are added; accounts on other channels are
                // dropped without notice. A non-zero mediumValue further restricts the list to
                // accounts whose SE equals it.
                if (item.ChannelId == 1 || item.ChannelId == 5 || item.ChannelId == 51)
                {
                    if (mediumValue != 0)
                    {
                            if (item.SE == mediumValue)
                            {
                                cmbAccount.Properties.Items.Add(
                                        new DevExpress.XtraEditors.Controls.ImageComboBoxItem(item.Accname,
                                                                                              itemValue,
                                                                                              GetMediaIndex(item.SE)));
                            }
                            
                    }
                    else
                        cmbAccount.Properties.Items.Add(
                                new DevExpress.XtraEditors.Controls.ImageComboBoxItem(item.Accname,
                                                                                      itemValue,
                                                                                      GetMediaIndex(item.SE)));


                }
            }

            // The first account, if any, is selected after the list is filled. The account change handler
            // may fire here unless the caller has detached it.
            this.cmbAccount.SelectedIndex = this.cmbAccount.Properties.Items.Count == 0 ? -1 : 0;
        }

        /// <summary>
        /// 媒体选择器改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMedium_SelectedIndexChanged(object sender, EventArgs e)
        {
            // EditValue is the selected item's value string, for example 0 for all media, and it
            // becomes the filter for the account list.
            setcmbAccountItem(int.Parse(cmbMedium.EditValue.ToString()));
        }

        /// <summary>
        /// 获取媒体选择器值和账户文本值
        /// </summary>
        private void getMediumAndText()
        {
            // The media id is taken from the account item's image index, while SE below comes from
            // the media picker. Example: an account item with image index 3 gives MediaType.Sogou,
            // and the placeholder or no selection gives -1.
            int MediaId = -1;

            if (cmbAccount.SelectedItem == null)
                MediaId = -1;
            else
            {
                MediaId = (this.cmbAccount.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).ImageIndex;
            }

            // Only the current item's control is updated. The others keep what they last stored,
            // and setMediumAndText later restores the pickers from that.
            switch (_curBaiduItem)
            {
                case "plan":
                    this.planOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.planOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.planOperate.CurMediaId = GetMediaId(MediaId);
                    this.planOperate.curAccname = this.cmbAccount.Text;
                    break;
                case "unit":
                    this.unitOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.unitOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.unitOperate.CurMediaId = GetMediaId(MediaId);
                    this.unitOperate.curAccname = this.cmbAccount.Text;
                    break;
                case "keyword":
                    this.kwOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.kwOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.kwOperate.CurMediaId = GetMediaId(MediaId);
                    this.kwOperate.curAccname = this.cmbAccount.Text;
                    break;
                case "keywordbid":
                    this.keywordBidOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.keywordBidOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.keywordBidOperate.CurMediaId = GetMediaId(MediaId);
                    this.keywordBidOperate.curAccname = this.cmbAccount.Text;
                    break;
                case "creative":
                    this.creativeOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.creativeOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.creativeOperate.CurMediaId = GetMediaId(MediaId);
                    this.creativeOperate.curAccname = this.cmbAccount.Text;
                    break;
                case "negative":
                    this.negativeOperate.MediumIndex = this.cmbMedium.SelectedIndex;
                    this.negativeOperate.SE = int.Parse(cmbMedium.EditValue.ToString());
                    this.negativeOperate.CurMediaId = GetMediaId(MediaId);
                    this.negativeOperate.curAccname = this.cmbAccount.Text;
                    break;
            }
        }

        /// <summary>
        /// 设置媒体选择器值和账户文本值
        /// </summary>
        private void setMediumAndText()
        {
            // Handlers are detached around these programmatic changes so that setting
            // SelectedIndex does not rebuild the account list or overwrite the sub-control's
            // stored state.
            if (checkBox_MultiAccount.Checked)
            {
                this.cmbAccount.SelectedIndexChanged -= new EventHandler(this.cmbAccount_SelectedIndexChanged);
                this.cmbMedium.SelectedIndexChanged -= new EventHandler(this.cmbMedium_SelectedIndexChanged);
                // In multi-account mode no single account applies, so the account picker is
                // emptied, the media is reset to all, and both pickers are locked.
                this.cmbAccount.SelectedIndex = -1;
                this.cmbMedium.SelectedIndex = 0;
                
                this.cmbAccount.Enabled = false;
                this.cmbMedium.Enabled = false;

                this.cmbAccount.SelectedIndexChanged += new EventHandler(this.cmbAccount_SelectedIndexChanged);
                this.cmbMedium.SelectedIndexChanged += new EventHandler(this.cmbMedium_SelectedIndexChanged);
            }
            else
            {
                this.cmbAccount.SelectedIndexChanged -= new EventHandler(this.cmbAccount_SelectedIndexChanged);
                this.cmbMedium.SelectedIndexChanged -= new EventHandler(this.cmbMedium_SelectedIndexChanged);

                switch (_curBaiduItem)
                {
                    case "plan":
                        // MediumIndex -2 or an empty account name means the control was never
                        // given a selection. It is reset to all media with the placeholder, and
                        // getMediumAndText stores that state, so the next visit takes the restore
                        // branch.
                        if (this.planOperate.MediumIndex == -2 || this.planOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            // Rebuilds the list for the stored SE before restoring the media index
                            // and the name, so the stored name can be found among the items.
                            this.setcmbAccount(this.planOperate.SE);
                            this.cmbMedium.SelectedIndex = this.planOperate.MediumIndex;
                            // setcmbAccount does not produce the placeholder, so it is re-inserted
                            // when the placeholder is what the control stored.
                            if (this.planOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            }
                            this.cmbAccount.Text = this.planOperate.curAccname;
                        }
                        
                        break;
                    case "unit":
                        if (this.unitOperate.MediumIndex == -2 || this.unitOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            this.setcmbAccount(this.unitOperate.SE);
                            this.cmbMedium.SelectedIndex = this.unitOperate.MediumIndex;
                            if (this.unitOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0)); 
                            }
                            this.cmbAccount.Text = this.unitOperate.curAccname;
                        }
                       
                        break;
                    case "keyword":
                        if (this.kwOperate.MediumIndex == -2 || this.kwOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            this.setcmbAccount(this.kwOperate.SE);
                            this.cmbMedium.SelectedIndex = this.kwOperate.MediumIndex;
                            if (this.kwOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                                this.cmbAccount.Text = "请选择账户";
                            }
                            this.cmbAccount.Text = this.kwOperate.curAccname;
                        }
                        break;
                    case "keywordbid":
                        if (this.keywordBidOperate.MediumIndex == -2 || this.keywordBidOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            this.setcmbAccount(this.keywordBidOperate.SE);
                            this.cmbMedium.SelectedIndex = this.keywordBidOperate.MediumIndex;
                            if (this.keywordBidOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                                this.cmbAccount.Text = "请选择账户";
                            }
                            this.cmbAccount.Text = this.keywordBidOperate.curAccname;
                        }
                        break;
                    case "creative":
                        if (this.creativeOperate.MediumIndex == -2 || this.creativeOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            this.setcmbAccount(this.creativeOperate.SE);
                            this.cmbMedium.SelectedIndex = this.creativeOperate.MediumIndex;
                            if (this.creativeOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                                this.cmbAccount.Text = "请选择账户";
                            }
                            this.cmbAccount.Text = this.creativeOperate.curAccname;
                        }
                        break;
                    case "negative":
                        if (this.negativeOperate.MediumIndex == -2 || this.negativeOperate.curAccname == string.Empty)
                        {
                            this.cmbMedium.SelectedIndex = 0;
                            this.setcmbAccount(0);
                            this.cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            this.cmbAccount.Text = "请选择账户";
                            this.getMediumAndText();
                        }else
                        {
                            this.setcmbAccount(this.negativeOperate.SE);
                            this.cmbMedium.SelectedIndex = this.negativeOperate.MediumIndex;
                            if (this.negativeOperate.curAccname == "请选择账户")
                            {
                                cmbAccount.Properties.Items.Insert(0, new DevExpress.XtraEditors.Controls.ImageComboBoxItem("请选择账户", "请选择账户", 0));
                            }
                            this.cmbAccount.Text = this.negativeOperate.curAccname;
                        }
                        break;
                }

                // Handlers are reattached only after both pickers hold their final values.
                this.cmbAccount.SelectedIndexChanged += new EventHandler(this.cmbAccount_SelectedIndexChanged);
                this.cmbMedium.SelectedIndexChanged += new EventHandler(this.cmbMedium_SelectedIndexChanged);

                this.cmbAccount.Enabled = true;
                this.cmbMedium.Enabled = true;
            }
        }

        #endregion

        private void chkSetNegative_CheckedChanged(object sender, EventArgs e)
        {
            
            // Pushes the flag into the negative control and lets that control react.
            negativeOperate.IsSetNegativeChecked = cb_negative.Checked;
            negativeOperate.checkBox_SetNegative_CheckedChanged();
        }
        #endregion

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            // Opens the region picker for plans, preselected with the regions of the plan
            // control's current cell.
            FrmRegion fr = new FrmRegion(RegionType.Plan);

            string selectd = planOperate.SelectedCellRegion;
            if (!string.IsNullOrEmpty(selectd))
            {
                // Commas separate region entries and empty entries are dropped; for example, a,,b
                // yields a and b.
                string[] delectds = selectd.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<string> Regions = new List<string>(delectds);
                fr.InitList = Regions;
            }

            if (fr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<string> selected = fr.SelectedRegion;
                // Only an OK result changes the plan; cancelling leaves its regions untouched.
                planOperate.SetRegions(selected);
            }
        }

        private void linkLabel2_Click(object sender, EventArgs e)
        {
            FrmSchedule f = new FrmSchedule();
            // The schedule string of the current cell seeds the dialog, and only OK writes the new
            // schedule back.
            f.InitString = planOperate.SelectedCellSchedule;
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                planOperate.SetSchedule(f.Schedule);
            }
        }

        private void linkLabel3_Click(object sender, EventArgs e)
        {
            bool isMulti = this.checkBox_MultiAccount.Checked;
            string curAccName = this.cmbAccount.Text;
            // Single-account mode needs a real account, so an empty name or the placeholder stops
            // here with a message. In multi-account mode the dialog receives all instead of an
            // account name.
            if (!isMulti )
            {
                if (string.IsNullOrEmpty(curAccName)||curAccName=="请选择账户")
                {
                    InfoBox.Show("请选择账户！");
                    return;
                }  
            }
            else
            {
                curAccName = "all";
            }
            
            FrmTabsSettings ftabSetting = new FrmTabsSettings(curAccName);
            if (ftabSetting.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<SETabs> tabs = ftabSetting.SelectedTabs;
                // The chosen tabs are applied to the keyword control, which is the only item that
                // shows linkTabsSetting.
                this.kwOperate.SetTabs(tabs);
            }
        }
        #region 建立私有
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the image lists that are created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchOperateControl));
            this.paneltop = new System.Windows.Forms.Panel();
            this.tabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.tabpage_keyword = new DevExpress.XtraTab.XtraTabPage();
            this.linkTacking = new System.Windows.Forms.LinkLabel();
            this.cb_tracking = new System.Windows.Forms.CheckBox();
            this.cb_updatebyid_keyword = new System.Windows.Forms.CheckBox();
            this.cb_addparent_keyword = new System.Windows.Forms.CheckBox();
            this.tabpage_plan = new DevExpress.XtraTab.XtraTabPage();
            this.cb_updatebyid_plan = new System.Windows.Forms.CheckBox();
            this.lb_plan1 = new System.Windows.Forms.Label();
            this.lc_schedule = new System.Windows.Forms.LinkLabel();
            this.lc_region = new System.Windows.Forms.LinkLabel();
            this.tabpage_unit = new DevExpress.XtraTab.XtraTabPage();
            this.cb_updatebyid_unit = new System.Windows.Forms.CheckBox();
            this.cb_addparent_unit = new System.Windows.Forms.CheckBox();
            this.tabpage_keywordbid = new DevExpress.XtraTab.XtraTabPage();
            this.tabpage_idea = new DevExpress.XtraTab.XtraTabPage();
            this.cb_updatebyid_idea = new System.Windows.Forms.CheckBox();
            this.cb_addparent_idea = new System.Windows.Forms.CheckBox();
            this.tabpage_negativewords = new DevExpress.XtraTab.XtraTabPage();
            this.cb_negative = new System.Windows.Forms.CheckBox();
            this.btnNegative = new NorraTor.Controls.ImgButton();
            this.btnPlan = new NorraTor.Controls.ImgButton();
            this.linkBaiduDefaultSettings = new System.Windows.Forms.LinkLabel();
            this.btnCreative = new NorraTor.Controls.ImgButton();
            this.btnKeyWordBid = new NorraTor.Controls.ImgButton();
            this.btnKW = new NorraTor.Controls.ImgButton();
            this.btnUnit = new NorraTor.Controls.ImgButton();
            this.imglistSort = new System.Windows.Forms.ImageList(this.components);
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pagePlan = new DevExpress.XtraTab.XtraTabPage();
            this.planOperate = new NorraTor.DataViewer.BatchOperate.PlanOperateControl();
            this.pageUnit = new DevExpress.XtraTab.XtraTabPage();
            this.pageKW = new DevExpress.XtraTab.XtraTabPage();
            this.pagekeywordbid = new DevExpress.XtraTab.XtraTabPage();
            this.pageCreative = new DevExpress.XtraTab.XtraTabPage();
            this.pageNegative = new DevExpress.XtraTab.XtraTabPage();
            this.panelAcc = new System.Windows.Forms.Panel();
            this.linkTabsSetting = new System.Windows.Forms.LinkLabel();
            this.cmbAccount = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmbMedium = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_MultiAccount = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.paneltop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabpage_keyword.SuspendLayout();
            this.tabpage_plan.SuspendLayout();
            this.tabpage_unit.SuspendLayout();
            this.tabpage_idea.SuspendLayout();
            this.tabpage_negativewords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pagePlan.SuspendLayout();
            this.panelAcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMedium.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltop
            // 
            this.paneltop.Controls.Add(this.tabControl2);
            this.paneltop.Controls.Add(this.btnNegative);
            this.paneltop.Controls.Add(this.btnPlan);
            this.paneltop.Controls.Add(this.linkBaiduDefaultSettings);
            this.paneltop.Controls.Add(this.btnCreative);
            this.paneltop.Controls.Add(this.btnKeyWordBid);
            this.paneltop.Controls.Add(this.btnKW);
            this.paneltop.Controls.Add(this.btnUnit);
            this.paneltop.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneltop.Location = new System.Drawing.Point(0, 34);
            this.paneltop.Name = "paneltop";
            this.paneltop.Size = new System.Drawing.Size(1271, 32);
            this.paneltop.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl2.Location = new System.Drawing.Point(536, 1);
            this.tabControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tabControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedTabPage = this.tabpage_keyword;
            this.tabControl2.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl2.Size = new System.Drawing.Size(668, 30);
            this.tabControl2.TabIndex = 171;
            this.tabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabpage_plan,
            this.tabpage_unit,
            this.tabpage_keyword,
            this.tabpage_keywordbid,
            this.tabpage_idea,
            this.tabpage_negativewords});
            // 
            // tabpage_keyword
            // 
            this.tabpage_keyword.Controls.Add(this.linkTacking);
            this.tabpage_keyword.Controls.Add(this.cb_tracking);
            this.tabpage_keyword.Controls.Add(this.cb_updatebyid_keyword);
            this.tabpage_keyword.Controls.Add(this.cb_addparent_keyword);
            this.tabpage_keyword.Name = "tabpage_keyword";
            this.tabpage_keyword.Size = new System.Drawing.Size(668, 30);
            this.tabpage_keyword.Text = "xtraTabPage1";
            // 
            // linkTacking
            // 
            this.linkTacking.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkTacking.AutoSize = true;
            this.linkTacking.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkTacking.Location = new System.Drawing.Point(574, 5);
            this.linkTacking.Name = "linkTacking";
            this.linkTacking.Size = new System.Drawing.Size(132, 27);
            this.linkTacking.TabIndex = 111;
            this.linkTacking.TabStop = true;
            this.linkTacking.Text = "设置跟踪信息";
            this.linkTacking.Visible = false;
            // 
            // cb_tracking
            // 
            this.cb_tracking.AutoSize = true;
            this.cb_tracking.BackColor = System.Drawing.Color.Transparent;
            this.cb_tracking.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_tracking.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_tracking.Location = new System.Drawing.Point(288, 5);
            this.cb_tracking.Name = "cb_tracking";
            this.cb_tracking.Size = new System.Drawing.Size(118, 31);
            this.cb_tracking.TabIndex = 110;
            this.cb_tracking.Text = "使用跟踪";
            this.cb_tracking.UseVisualStyleBackColor = false;
            // 
            // cb_updatebyid_keyword
            // 
            this.cb_updatebyid_keyword.AutoSize = true;
            this.cb_updatebyid_keyword.BackColor = System.Drawing.Color.Transparent;
            this.cb_updatebyid_keyword.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_updatebyid_keyword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_updatebyid_keyword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_updatebyid_keyword.Location = new System.Drawing.Point(188, 5);
            this.cb_updatebyid_keyword.Name = "cb_updatebyid_keyword";
            this.cb_updatebyid_keyword.Size = new System.Drawing.Size(139, 31);
            this.cb_updatebyid_keyword.TabIndex = 109;
            this.cb_updatebyid_keyword.Text = "使用ID更新";
            this.cb_updatebyid_keyword.UseVisualStyleBackColor = false;
            // 
            // cb_addparent_keyword
            // 
            this.cb_addparent_keyword.AutoSize = true;
            this.cb_addparent_keyword.BackColor = System.Drawing.Color.Transparent;
            this.cb_addparent_keyword.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_addparent_keyword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_addparent_keyword.Location = new System.Drawing.Point(13, 4);
            this.cb_addparent_keyword.Name = "cb_addparent_keyword";
            this.cb_addparent_keyword.Size = new System.Drawing.Size(258, 31);
            this.cb_addparent_keyword.TabIndex = 105;
            this.cb_addparent_keyword.Text = "增加不存在的计划、单元";
            this.cb_addparent_keyword.UseVisualStyleBackColor = false;
            // 
            // tabpage_plan
            // 
            this.tabpage_plan.Controls.Add(this.cb_updatebyid_plan);
            this.tabpage_plan.Controls.Add(this.lb_plan1);
            this.tabpage_plan.Controls.Add(this.lc_schedule);
            this.tabpage_plan.Controls.Add(this.lc_region);
            this.tabpage_plan.Name = "tabpage_plan";
            this.tabpage_plan.Size = new System.Drawing.Size(668, 30);
            this.tabpage_plan.Text = "xtraTabPage1";
            // 
            // cb_updatebyid_plan
            // 
            this.cb_updatebyid_plan.AutoSize = true;
            this.cb_updatebyid_plan.BackColor = System.Drawing.Color.Transparent;
            this.cb_updatebyid_plan.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_updatebyid_plan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_updatebyid_plan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_updatebyid_plan.Location = new System.Drawing.Point(403, 5);
            this.cb_updatebyid_plan.Name = "cb_updatebyid_plan";
            this.cb_updatebyid_plan.Size = new System.Drawing.Size(139, 31);
            this.cb_updatebyid_plan.TabIndex = 119;
            this.cb_updatebyid_plan.Text = "使用ID更新";
            this.cb_updatebyid_plan.UseVisualStyleBackColor = false;
            // 
            // lb_plan1
            // 
            this.lb_plan1.AutoSize = true;
            this.lb_plan1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lb_plan1.Location = new System.Drawing.Point(175, 6);
            this.lb_plan1.Name = "lb_plan1";
            this.lb_plan1.Size = new System.Drawing.Size(352, 27);
            this.lb_plan1.TabIndex = 118;
            this.lb_plan1.Text = "（请使用设置项设置推广地域或时段）";
            // 
            // lc_schedule
            // 
            this.lc_schedule.AutoSize = true;
            this.lc_schedule.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_schedule.Location = new System.Drawing.Point(-4, 6);
            this.lc_schedule.Name = "lc_schedule";
            this.lc_schedule.Size = new System.Drawing.Size(132, 27);
            this.lc_schedule.TabIndex = 117;
            this.lc_schedule.TabStop = true;
            this.lc_schedule.Text = "推广时段设置";
            // 
            // lc_region
            // 
            this.lc_region.AutoSize = true;
            this.lc_region.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_region.Location = new System.Drawing.Point(89, 6);
            this.lc_region.Name = "lc_region";
            this.lc_region.Size = new System.Drawing.Size(132, 27);
            this.lc_region.TabIndex = 116;
            this.lc_region.TabStop = true;
            this.lc_region.Text = "推广地域设置";
            // 
            // tabpage_unit
            // 
            this.tabpage_unit.Controls.Add(this.cb_updatebyid_unit);
            this.tabpage_unit.Controls.Add(this.cb_addparent_unit);
            this.tabpage_unit.Name = "tabpage_unit";
            this.tabpage_unit.Size = new System.Drawing.Size(668, 30);
            this.tabpage_unit.Text = "xtraTabPage2";
            // 
            // cb_updatebyid_unit
            // 
            this.cb_updatebyid_unit.AutoSize = true;
            this.cb_updatebyid_unit.BackColor = System.Drawing.Color.Transparent;
            this.cb_updatebyid_unit.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_updatebyid_unit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_updatebyid_unit.Location = new System.Drawing.Point(149, 5);
            this.cb_updatebyid_unit.Name = "cb_updatebyid_unit";
            this.cb_updatebyid_unit.Size = new System.Drawing.Size(139, 31);
            this.cb_updatebyid_unit.TabIndex = 106;
            this.cb_updatebyid_unit.Text = "使用ID更新";
            this.cb_updatebyid_unit.UseVisualStyleBackColor = false;
            // 
            // cb_addparent_unit
            // 
            this.cb_addparent_unit.AutoSize = true;
            this.cb_addparent_unit.BackColor = System.Drawing.Color.Transparent;
            this.cb_addparent_unit.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_addparent_unit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_addparent_unit.Location = new System.Drawing.Point(15, 4);
            this.cb_addparent_unit.Name = "cb_addparent_unit";
            this.cb_addparent_unit.Size = new System.Drawing.Size(198, 31);
            this.cb_addparent_unit.TabIndex = 104;
            this.cb_addparent_unit.Text = "增加不存在的计划";
            this.cb_addparent_unit.UseVisualStyleBackColor = false;
            // 
            // tabpage_keywordbid
            // 
            this.tabpage_keywordbid.Name = "tabpage_keywordbid";
            this.tabpage_keywordbid.Size = new System.Drawing.Size(668, 30);
            this.tabpage_keywordbid.Text = "xtraTabPage1";
            // 
            // tabpage_idea
            // 
            this.tabpage_idea.Controls.Add(this.cb_updatebyid_idea);
            this.tabpage_idea.Controls.Add(this.cb_addparent_idea);
            this.tabpage_idea.Name = "tabpage_idea";
            this.tabpage_idea.Size = new System.Drawing.Size(668, 30);
            this.tabpage_idea.Text = "xtraTabPage1";
            // 
            // cb_updatebyid_idea
            // 
            this.cb_updatebyid_idea.AutoSize = true;
            this.cb_updatebyid_idea.BackColor = System.Drawing.Color.Transparent;
            this.cb_updatebyid_idea.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_updatebyid_idea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cb_updatebyid_idea.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_updatebyid_idea.Location = new System.Drawing.Point(193, 4);
            this.cb_updatebyid_idea.Name = "cb_updatebyid_idea";
            this.cb_updatebyid_idea.Size = new System.Drawing.Size(139, 31);
            this.cb_updatebyid_idea.TabIndex = 110;
            this.cb_updatebyid_idea.Text = "使用ID更新";
            this.cb_updatebyid_idea.UseVisualStyleBackColor = false;
            // 
            // cb_addparent_idea
            // 
            this.cb_addparent_idea.AutoSize = true;
            this.cb_addparent_idea.BackColor = System.Drawing.Color.Transparent;
            this.cb_addparent_idea.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cb_addparent_idea.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cb_addparent_idea.Location = new System.Drawing.Point(13, 4);
            this.cb_addparent_idea.Name = "cb_addparent_idea";
            this.cb_addparent_idea.Size = new System.Drawing.Size(258, 31);
            this.cb_addparent_idea.TabIndex = 106;
            this.cb_addparent_idea.Text = "增加不存在的计划、单元";
            this.cb_addparent_idea.UseVisualStyleBackColor = false;
            // 
            // tabpage_negativewords
            // 
            this.tabpage_negativewords.Controls.Add(this.cb_negative);
            this.tabpage_negativewords.Name = "tabpage_negativewords";
            this.tabpage_negativewords.Size = new System.Drawing.Size(668, 30);
            this.tabpage_negativewords.Text = "xtraTabPage1";
            // 
            // cb_negative
            // 
            this.cb_negative.AutoSize = true;
            this.cb_negative.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_negative.Location = new System.Drawing.Point(7, 4);
            this.cb_negative.Name = "cb_negative";
            this.cb_negative.Size = new System.Drawing.Size(218, 31);
            this.cb_negative.TabIndex = 113;
            this.cb_negative.Text = "针对单元设置否定词";
            this.cb_negative.UseVisualStyleBackColor = false;
            // 
            // btnNegative
            // 
            this.btnNegative.BackColor = System.Drawing.Color.Transparent;
            this.btnNegative.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnNegative.BodyImage")));
            this.btnNegative.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnNegative.BodyImage_Move")));
            this.btnNegative.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnNegative.BodyImage_Selected")));
            this.btnNegative.ControlSize = new System.Drawing.Size(87, 26);
            this.btnNegative.LeftImage = null;
            this.btnNegative.LeftImage_Move = null;
            this.btnNegative.LeftImage_Selected = null;
            this.btnNegative.Location = new System.Drawing.Point(443, 3);
            this.btnNegative.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnNegative.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNegative.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnNegative.MainText = "否定词";
            this.btnNegative.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNegative.MainTextPaddingLeft = 0;
            this.btnNegative.Name = "btnNegative";
            this.btnNegative.Size = new System.Drawing.Size(87, 26);
            this.btnNegative.TabIndex = 111;
            this.btnNegative.Tag = "negative";
            this.btnNegative.ThisControlSelected = false;
            this.btnNegative.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnPlan
            // 
            this.btnPlan.BackColor = System.Drawing.Color.Transparent;
            this.btnPlan.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnPlan.BodyImage")));
            this.btnPlan.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnPlan.BodyImage_Move")));
            this.btnPlan.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnPlan.BodyImage_Selected")));
            this.btnPlan.ControlSize = new System.Drawing.Size(87, 26);
            this.btnPlan.LeftImage = null;
            this.btnPlan.LeftImage_Move = null;
            this.btnPlan.LeftImage_Selected = null;
            this.btnPlan.Location = new System.Drawing.Point(3, 3);
            this.btnPlan.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnPlan.MainForeColor = System.Drawing.Color.Black;
            this.btnPlan.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnPlan.MainText = "计划";
            this.btnPlan.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPlan.MainTextPaddingLeft = 0;
            this.btnPlan.Name = "btnPlan";
            this.btnPlan.Size = new System.Drawing.Size(87, 26);
            this.btnPlan.TabIndex = 109;
            this.btnPlan.Tag = "plan";
            this.btnPlan.ThisControlSelected = true;
            this.btnPlan.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // linkBaiduDefaultSettings
            // 
            this.linkBaiduDefaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkBaiduDefaultSettings.AutoSize = true;
            this.linkBaiduDefaultSettings.BackColor = System.Drawing.Color.Transparent;
            this.linkBaiduDefaultSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkBaiduDefaultSettings.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkBaiduDefaultSettings.Location = new System.Drawing.Point(1202, 6);
            this.linkBaiduDefaultSettings.Name = "linkBaiduDefaultSettings";
            this.linkBaiduDefaultSettings.Size = new System.Drawing.Size(92, 27);
            this.linkBaiduDefaultSettings.TabIndex = 104;
            this.linkBaiduDefaultSettings.TabStop = true;
            this.linkBaiduDefaultSettings.Text = "默认设置";
            this.toolTip1.SetToolTip(this.linkBaiduDefaultSettings, "设置计划、单元信息");
            this.linkBaiduDefaultSettings.Visible = false;
            this.linkBaiduDefaultSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBaiduDefaultSettings_LinkClicked);
            // 
            // btnCreative
            // 
            this.btnCreative.BackColor = System.Drawing.Color.Transparent;
            this.btnCreative.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnCreative.BodyImage")));
            this.btnCreative.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnCreative.BodyImage_Move")));
            this.btnCreative.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnCreative.BodyImage_Selected")));
            this.btnCreative.ControlSize = new System.Drawing.Size(87, 26);
            this.btnCreative.LeftImage = null;
            this.btnCreative.LeftImage_Move = null;
            this.btnCreative.LeftImage_Selected = null;
            this.btnCreative.Location = new System.Drawing.Point(355, 3);
            this.btnCreative.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCreative.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCreative.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnCreative.MainText = "创意";
            this.btnCreative.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCreative.MainTextPaddingLeft = 0;
            this.btnCreative.Name = "btnCreative";
            this.btnCreative.Size = new System.Drawing.Size(87, 26);
            this.btnCreative.TabIndex = 8;
            this.btnCreative.Tag = "creative";
            this.btnCreative.ThisControlSelected = false;
            this.btnCreative.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnKeyWordBid
            // 
            this.btnKeyWordBid.BackColor = System.Drawing.Color.Transparent;
            this.btnKeyWordBid.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnKeyWordBid.BodyImage")));
            this.btnKeyWordBid.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnKeyWordBid.BodyImage_Move")));
            this.btnKeyWordBid.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnKeyWordBid.BodyImage_Selected")));
            this.btnKeyWordBid.ControlSize = new System.Drawing.Size(87, 26);
            this.btnKeyWordBid.LeftImage = null;
            this.btnKeyWordBid.LeftImage_Move = null;
            this.btnKeyWordBid.LeftImage_Selected = null;
            this.btnKeyWordBid.Location = new System.Drawing.Point(267, 3);
            this.btnKeyWordBid.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnKeyWordBid.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnKeyWordBid.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnKeyWordBid.MainText = "关键词调价";
            this.btnKeyWordBid.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyWordBid.MainTextPaddingLeft = 0;
            this.btnKeyWordBid.Name = "btnKeyWordBid";
            this.btnKeyWordBid.Size = new System.Drawing.Size(87, 26);
            this.btnKeyWordBid.TabIndex = 7;
            this.btnKeyWordBid.Tag = "keywordbid";
            this.btnKeyWordBid.ThisControlSelected = false;
            this.btnKeyWordBid.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnKW
            // 
            this.btnKW.BackColor = System.Drawing.Color.Transparent;
            this.btnKW.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnKW.BodyImage")));
            this.btnKW.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnKW.BodyImage_Move")));
            this.btnKW.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnKW.BodyImage_Selected")));
            this.btnKW.ControlSize = new System.Drawing.Size(87, 26);
            this.btnKW.LeftImage = null;
            this.btnKW.LeftImage_Move = null;
            this.btnKW.LeftImage_Selected = null;
            this.btnKW.Location = new System.Drawing.Point(179, 3);
            this.btnKW.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnKW.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnKW.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnKW.MainText = "关键词";
            this.btnKW.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKW.MainTextPaddingLeft = 0;
            this.btnKW.Name = "btnKW";
            this.btnKW.Size = new System.Drawing.Size(87, 26);
            this.btnKW.TabIndex = 6;
            this.btnKW.Tag = "keyword";
            this.btnKW.ThisControlSelected = false;
            this.btnKW.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // btnUnit
            // 
            this.btnUnit.BackColor = System.Drawing.Color.Transparent;
            this.btnUnit.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnUnit.BodyImage")));
            this.btnUnit.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnUnit.BodyImage_Move")));
            this.btnUnit.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnUnit.BodyImage_Selected")));
            this.btnUnit.ControlSize = new System.Drawing.Size(87, 26);
            this.btnUnit.LeftImage = null;
            this.btnUnit.LeftImage_Move = null;
            this.btnUnit.LeftImage_Selected = null;
            this.btnUnit.Location = new System.Drawing.Point(91, 3);
            this.btnUnit.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnUnit.MainForeColor = System.Drawing.Color.Black;
            this.btnUnit.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUnit.MainText = "单元";
            this.btnUnit.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnit.MainTextPaddingLeft = 0;
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(87, 26);
            this.btnUnit.TabIndex = 5;
            this.btnUnit.Tag = "unit";
            this.btnUnit.ThisControlSelected = false;
            this.btnUnit.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.pnlOpr_ControlSelected);
            // 
            // imglistSort
            // 
            this.imglistSort.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistSort.ImageStream")));
            this.imglistSort.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistSort.Images.SetKeyName(0, "排顺序上图标.png");
            this.imglistSort.Images.SetKeyName(1, "排序下图标.png");
            // 
            // linkHelp
            // 
            this.linkHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkHelp.AutoSize = true;
            this.linkHelp.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.linkHelp.Location = new System.Drawing.Point(1206, 8);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(52, 27);
            this.linkHelp.TabIndex = 4;
            this.linkHelp.TabStop = true;
            this.linkHelp.Text = "帮助";
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // tabControl
            // 
            this.tabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.Appearance.Options.UseBackColor = true;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 66);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pagePlan;
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.Size = new System.Drawing.Size(1271, 441);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pagePlan,
            this.pageUnit,
            this.pageKW,
            this.pagekeywordbid,
            this.pageCreative,
            this.pageNegative});
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabControl_SelectedPageChanging);
            // 
            // pagePlan
            // 
            this.pagePlan.Controls.Add(this.planOperate);
            this.pagePlan.Name = "pagePlan";
            this.pagePlan.Size = new System.Drawing.Size(1265, 435);
            this.pagePlan.TabStop = true;
            this.pagePlan.Tag = "plan";
            this.pagePlan.Text = "计划";
            // 
            // planOperate
            // 
            this.planOperate.AccountTree = null;
            this.planOperate.curAccname = "";
            this.planOperate.CurMediaId = 0;
            this.planOperate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planOperate.IsConfigChecked = false;
            this.planOperate.IsIDStyle = false;
            this.planOperate.IsMultiAccount = false;
            this.planOperate.Location = new System.Drawing.Point(0, 0);
            this.planOperate.MediumIndex = -2;
            this.planOperate.Name = "planOperate";
            this.planOperate.ParentControl = null;
            this.planOperate.SE = -1;
            this.planOperate.Size = new System.Drawing.Size(1265, 435);
            this.planOperate.TabIndex = 0;
            // 
            // pageUnit
            // 
            this.pageUnit.Name = "pageUnit";
            this.pageUnit.Size = new System.Drawing.Size(1265, 435);
            this.pageUnit.TabStop = true;
            this.pageUnit.Tag = "unit";
            this.pageUnit.Text = "单元";
            // 
            // pageKW
            // 
            this.pageKW.Name = "pageKW";
            this.pageKW.Size = new System.Drawing.Size(1265, 435);
            this.pageKW.TabStop = true;
            this.pageKW.Tag = "keyword";
            this.pageKW.Text = "关键词";
            // 
            // pagekeywordbid
            // 
            this.pagekeywordbid.Name = "pagekeywordbid";
            this.pagekeywordbid.Size = new System.Drawing.Size(1265, 435);
            this.pagekeywordbid.TabStop = true;
            this.pagekeywordbid.Tag = "keywordbid";
            this.pagekeywordbid.Text = "关键词调价";
            // 
            // pageCreative
            // 
            this.pageCreative.Name = "pageCreative";
            this.pageCreative.Size = new System.Drawing.Size(1265, 435);
            this.pageCreative.TabStop = true;
            this.pageCreative.Tag = "creative";
            this.pageCreative.Text = "创意";
            // 
            // pageNegative
            // 
            this.pageNegative.Name = "pageNegative";
            this.pageNegative.Size = new System.Drawing.Size(1265, 435);
            this.pageNegative.Tag = "negative";
            this.pageNegative.Text = "否定词";
            // 
            // panelAcc
            // 
            this.panelAcc.Controls.Add(this.linkTabsSetting);
            this.panelAcc.Controls.Add(this.cmbAccount);
            this.panelAcc.Controls.Add(this.cmbMedium);
            this.panelAcc.Controls.Add(this.label2);
            this.panelAcc.Controls.Add(this.label1);
            this.panelAcc.Controls.Add(this.checkBox_MultiAccount);
            this.panelAcc.Controls.Add(this.linkHelp);
            this.panelAcc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAcc.Location = new System.Drawing.Point(0, 0);
            this.panelAcc.Name = "panelAcc";
            this.panelAcc.Size = new System.Drawing.Size(1271, 34);
            this.panelAcc.TabIndex = 1;
            // 
            // linkTabsSetting
            // 
            this.linkTabsSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkTabsSetting.AutoSize = true;
            this.linkTabsSetting.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkTabsSetting.Location = new System.Drawing.Point(947, 6);
            this.linkTabsSetting.Name = "linkTabsSetting";
            this.linkTabsSetting.Size = new System.Drawing.Size(92, 27);
            this.linkTabsSetting.TabIndex = 170;
            this.linkTabsSetting.TabStop = true;
            this.linkTabsSetting.Text = "设置标签";
            this.linkTabsSetting.Visible = false;
            // 
            // cmbAccount
            // 
            this.cmbAccount.Location = new System.Drawing.Point(312, 4);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Properties.AllowMouseWheel = false;
            this.cmbAccount.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.Appearance.Options.UseFont = true;
            this.cmbAccount.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAccount.Properties.SmallImages = this.imageList1;
            this.cmbAccount.Size = new System.Drawing.Size(268, 34);
            this.cmbAccount.TabIndex = 169;
            this.cmbAccount.SelectedIndexChanged += new System.EventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            this.imageList1.Images.SetKeyName(1, "baidu.png");
            this.imageList1.Images.SetKeyName(2, "google.png");
            this.imageList1.Images.SetKeyName(3, "sogou.png");
            this.imageList1.Images.SetKeyName(4, "qihoo.png");
            this.imageList1.Images.SetKeyName(5, "神马图标.png");
            // 
            // cmbMedium
            // 
            this.cmbMedium.Location = new System.Drawing.Point(59, 4);
            this.cmbMedium.Name = "cmbMedium";
            this.cmbMedium.Properties.AllowMouseWheel = false;
            this.cmbMedium.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbMedium.Properties.Appearance.Options.UseFont = true;
            this.cmbMedium.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbMedium.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbMedium.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMedium.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.cmbMedium.Size = new System.Drawing.Size(173, 34);
            this.cmbMedium.TabIndex = 169;
            this.cmbMedium.SelectedIndexChanged += new System.EventHandler(this.cmbMedium_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.Location = new System.Drawing.Point(10, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 27);
            this.label2.TabIndex = 109;
            this.label2.Text = "媒体：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.Location = new System.Drawing.Point(263, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 27);
            this.label1.TabIndex = 107;
            this.label1.Text = "账户：";
            // 
            // checkBox_MultiAccount
            // 
            this.checkBox_MultiAccount.AutoSize = true;
            this.checkBox_MultiAccount.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_MultiAccount.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.checkBox_MultiAccount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_MultiAccount.Location = new System.Drawing.Point(598, 7);
            this.checkBox_MultiAccount.Name = "checkBox_MultiAccount";
            this.checkBox_MultiAccount.Size = new System.Drawing.Size(138, 31);
            this.checkBox_MultiAccount.TabIndex = 105;
            this.checkBox_MultiAccount.Text = "多账户操作";
            this.checkBox_MultiAccount.UseVisualStyleBackColor = false;
            this.checkBox_MultiAccount.CheckedChanged += new System.EventHandler(this.checkBox_MultiAccount_CheckedChanged);
            // 
            // BatchOperateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.paneltop);
            this.Controls.Add(this.panelAcc);
            this.Name = "BatchOperateControl";
            this.Size = new System.Drawing.Size(1271, 507);
            this.paneltop.ResumeLayout(false);
            this.paneltop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabpage_keyword.ResumeLayout(false);
            this.tabpage_keyword.PerformLayout();
            this.tabpage_plan.ResumeLayout(false);
            this.tabpage_plan.PerformLayout();
            this.tabpage_unit.ResumeLayout(false);
            this.tabpage_unit.PerformLayout();
            this.tabpage_idea.ResumeLayout(false);
            this.tabpage_idea.PerformLayout();
            this.tabpage_negativewords.ResumeLayout(false);
            this.tabpage_negativewords.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pagePlan.ResumeLayout(false);
            this.panelAcc.ResumeLayout(false);
            this.panelAcc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMedium.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
