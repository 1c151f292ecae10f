/*
 * Runs the application's main window. Load first shows a modal login dialog, and only when it
 * returns OK does it fill the customer combo box, place the header labels, hide role-restricted
 * toolbar buttons, open the overview page and start a background processing thread, then record
 * the login. Each feature page is a borderless child MDI form that is created on first request,
 * cached in dicAllForms under a lowercase key and reused on later requests. Toolbar buttons are
 * matched to permission keys by their Tag text. Hiding them slides the buttons to their right
 * leftward by a fixed pixel width, and refreshPermission shows them again and slides the others
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Controls;
using NorraTor.Login;
using NorraTor.DataViewer;
using System.Threading;
using NorraTor.DataController;
using NorraTor.DataController.BackGroundPro;

using AnGBusinessLogHelper;
using AGLogonHist;

namespace NorraTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Designer-created panels, tab pages and image buttons. The toolbar panels pnlOpr,
        /// pnlManage and pnlSEMOpr are scanned by Tag in the permission methods, and their direct
        /// children are moved by changing Left.
        /// </summary>
        private System.Windows.Forms.Panel pnlMainBottom;
        private System.Windows.Forms.Panel pnlMainTop;
        private System.Windows.Forms.Panel pnlMainline;
        private System.Windows.Forms.Panel pnlOpr;
        private NorraTor.Controls.ImgButton btnOverview;
        private NorraTor.Controls.ImgButton btnReport;
        private NorraTor.Controls.ImgButton btnManage;
        private NorraTor.Controls.ImgButton btnSettings;
        private NorraTor.Controls.ImgButton btnTools;
        private NorraTor.Controls.ImgButton btnOpt;
        private NorraTor.Controls.ImgButton btnAnalyse;
        private System.Windows.Forms.LinkLabel llblQuit;
        private System.Windows.Forms.LinkLabel linkLogOff;
        private System.Windows.Forms.LinkLabel lblInfo;
        private System.Windows.Forms.LinkLabel llblset;
        private System.Windows.Forms.Label lbltxt;
        private System.Windows.Forms.Label lblMainversion;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTab.XtraTabControl uiTabMain;
        private DevExpress.XtraTab.XtraTabPage pageOverview;
        private DevExpress.XtraTab.XtraTabPage pageManage;
        private DevExpress.XtraTab.XtraTabPage pageReport;
        private System.Windows.Forms.Panel pnlReportBar;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Panel panel29;
        private NorraTor.Controls.ImgButton btnSearchWord;
        private NorraTor.Controls.ImgButton btnTrackingEvent;
        private DevExpress.XtraTab.XtraTabPage pageAnalyse;
        private DevExpress.XtraTab.XtraTabPage pageOpt;
        private System.Windows.Forms.Panel pnlOptBar;
        private NorraTor.Controls.ImgButton btnOptSettings;
        private NorraTor.Controls.ImgButton btnRuleOpt;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel pnlAnalyse;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private NorraTor.Controls.ImgButton btnAnalyseTime;
        private NorraTor.Controls.ImgButton btnTrackPath;
        private DevExpress.XtraTab.XtraTabPage pageTools;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel7;
        private DevExpress.XtraTab.XtraTabPage pageSettings;
        private System.Windows.Forms.Panel pnlSettings;
        private NorraTor.Controls.ImgButton btnAdvertiserAcc;
        private NorraTor.Controls.ImgButton btnAnGAcc;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Panel panel21;
        private NorraTor.Controls.ProgressBar progressBar;
        private System.Windows.Forms.Panel panel28;
        private NorraTor.Controls.ImgButton btnNewAGReport;
        private System.Windows.Forms.Panel pnlManage;
        private NorraTor.Controls.ImgButton btnTask;
        private NorraTor.Controls.ImgButton btnBatchOperate;
        private NorraTor.Controls.ImgButton btnAccTreeView;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel32;
        private System.Windows.Forms.Panel pnlOverview;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel pnlSEMOpr;
        private System.Windows.Forms.Panel pnltlLine6;
        private System.Windows.Forms.Panel pnltlLine5;
        private System.Windows.Forms.Panel pnltlLine4;
        private System.Windows.Forms.Panel pnltlLine2;
        private System.Windows.Forms.Panel pnltlLine1;
        private System.Windows.Forms.Panel pnlNext;
        private System.Windows.Forms.Panel pnlRightDefault;
        private System.Windows.Forms.Panel pnlPre;
        private System.Windows.Forms.Panel pnlLeftDefault;
        private NorraTor.Controls.ImgButton btnRank_Price;
        private NorraTor.Controls.ImgButton btnExpandKWList_price;
        private NorraTor.Controls.ImgButton btnKR_Price;
        private NorraTor.Controls.ImgButton btnSouSuoWuXiao_Price;
        private System.Windows.Forms.Panel pnlQuitBtns;
        private System.Windows.Forms.Label lblAdv;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbAvdUserName;
        private System.Windows.Forms.LinkLabel linkChangeCid;
        private System.Windows.Forms.Panel panel5;
        private NorraTor.Controls.ImgButton btnMntBrandSteal;
        private NorraTor.Controls.ImgButton btnMoreTools_Price;
        private System.Windows.Forms.Panel panel24;
        private NorraTor.Controls.ImgButton btnAccTreemap;
        private System.Windows.Forms.PictureBox pictureBox1;
        private NorraTor.Controls.ImgButton btnAccSetting;
        private System.Windows.Forms.Panel panel30;
        private NorraTor.Controls.ImgButton btn_newBatch;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Panel panel33;
        private NorraTor.Controls.ImgButton btn_quitckbid;
        private NorraTor.Controls.ImgButton btn_tabsbid;
        private NorraTor.Controls.ImgButton btn_deeplinkquery;

        List<int> location = new List<int>();
        List<ImgButton> btn = new List<ImgButton>();
        Thread threadInit = null;
        /// <summary>
        /// Runs BackGroundProManager's StartBackGroundPro. It is created in MainForm_Load only
        /// after a successful login.
        /// </summary>
        Thread threadBackGroundProController = null;

        /// <summary>
        /// Cache of child MDI pages, keyed by the same lowercase string passed to ActivateForm,
        /// such as "rank" or "overview". A key present here means the page was already built, so
        /// the init methods skip construction and only activate it.
        /// </summary>
        Dictionary<string, Form> dicAllForms = new Dictionary<string, Form>();

        /// <summary>
        /// refreshPermission does nothing unless this equals 5. Role 5 is also the account role
        /// that setPermission hides buttons for.
        /// </summary>
        int _preRoleID = 3;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs before Load, so the proxy is already configured when the login dialog appears.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            //设置系统代理
            ProxySetting.SetProxy();
        }
      
        /// <summary>
        /// Order matters. pnlOpr is disabled while the combo box and labels are filled so its
        /// buttons cannot be clicked half-initialised. setPermission runs only after initLoad has
        /// positioned the buttons. DoEvents lets the window repaint before the overview page is
        /// built. The logon-history worker reads cmbAvdUserName.Text, so it must run after
        /// initCmbAvdUserName.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            FrmLogin frmLogin = new FrmLogin();
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                // The "HH:00" format shows only the hour of the build time. For example, a build
                // at 14:37 on 2 March is shown as that date followed by 14:00.
                string buildTime = string.Concat("发布时间：", GetBuildTime().ToString("yyyy-MM-dd HH:00"));
                this.Mainversion = string.Concat(frmLogin.Mainversion," ", buildTime);
                pnlOpr.Enabled = false;
                this.initCmbAvdUserName();
                this.initLoad();
                pnlOpr.Enabled = true;
                setPermission();
                Application.DoEvents();
                initOverViewPage();
                // IsBackground is set so this thread does not keep the process alive after the
                // main window closes.
                threadBackGroundProController = new Thread(BackGroundProManager.GetInstance().StartBackGroundPro);
                threadBackGroundProController.IsBackground = true;
                threadBackGroundProController.Start();

                // The handler is attached only on the successful-login path, so a cancelled login
                // closes the form without it.
                this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

                this.InitBusinessLog();
                this.AddLogonHist();
            }
            else
            {
                // Login was cancelled or failed. The splash screen is closed explicitly, otherwise
                // it would stay up after the main window closes.
                SplashScreen.CloseSplashScreen();
                this.Close();
            }

        }

        /// <summary>
        /// Writes the logon-history record off the UI thread so a slow or failing remote call does
        /// not block startup. No completion handler is attached, so the result is seen only in the
        /// log.
        /// </summary>
        private void AddLogonHist()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(Worker_DoWork);

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Any exception from the logging or history call is caught and logged here, so a failed
        /// history write never reaches the user or stops the client.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                CLLog.Info(string.Format("用户登录日志：{0} 版本 -> {1} 用户名 -> {2} 客户名 -> {3} 时间 -> {4}.", "客户端旗舰版", Const.CurrentVersion
                    , UserInfoHelper.GetInstance().Account.AuthHeader.UserID, this.cmbAvdUserName.Text, DateTime.Now));
                string id = LogonHistUtils.Add("客户端旗舰版", GetVersion(Const.CurrentVersion),
                                     UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                                     this.cmbAvdUserName.Text,
                                     null, null, DateTime.Now);
                CLLog.Info("LogonHistUtils.Add:" + id);
            }
            catch (Exception ex)
            {
                CLLog.Error(string.Format("AddLogonHist:{0}", ex));
            }


        }

        /// <summary>
        /// Turns the numeric version into dotted text. With 2.125, "F3" gives "2.125", inserting at
        /// index 3 gives "2.1.25", and no trailing zero remains. With 2.13, "F3" gives "2.130",
        /// which becomes "2.1.30" and then "2.1.3". Index 3 lands after the first fractional digit
        /// only when the integer part is a single digit.
        /// </summary>
        private string GetVersion(float version)
        {
            string result = version.ToString("F3");
            result = result.Insert(3, ".");
            if (result.EndsWith("0"))
            {
                // Only one trailing zero is removed. For example, 2.100 becomes "2.1.00" and then
                // "2.1.0".
                result = result.Substring(0, result.Length-1);
            }
            return result;
        }

        /// <summary>
        /// Starts the business log with the current user name and customer CID, then records a
        /// login event. That event carries whether the password was saved, as the text "True" or
        /// "False". Failures are only logged, so login continues without business logging.
        /// </summary>
        private void InitBusinessLog()
        {
            try
            {
                BusinessLog.InitLog("NorraTor", UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.UserName, UserInfoHelper.GetInstance().Account.CustomerCID, 1);
                bool pwdSaved = UserInfoHelper.GetInstance().Account.AuthHeader.IsSavedPassword;
                Dictionary<string, string> logInfo = new Dictionary<string, string>();
                logInfo.Add("pwdSaved", pwdSaved.ToString());
                BusinessLog.LogInfo("NorraTor.MainForm", "LoginFromApp", "A03001", logInfo);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

      
        /// <summary>
        /// Backed directly by the version label's text, so reading it returns whatever is currently
        /// displayed.
        /// </summary>
        public string Mainversion
        {
            get { return lblMainversion.Text; }
            set { this.lblMainversion.Text = value; }

        }
        /// <summary>
        /// Uses the same keys and pixel widths as setPermission, and must stay in step with it.
        /// Each width is the horizontal space one hidden group frees, so showing the group again
        /// pushes the others back by that amount.
        /// </summary>
        private void refreshPermission()
        {
            Dictionary<string, int> rights = new Dictionary<string, int>();
            rights.Add("opt", 111);
            refreshPermission(rights, pnlOpr);

            rights.Clear();
            rights.Add("task", 84);
            rights.Add("batchoperate", 84);
            refreshPermission(rights, pnlManage);

            rights.Clear();
            rights.Add("sousuowuxiao", 84);
            refreshPermission(rights, pnlSEMOpr);
        }
        /// <summary>
        /// Undoes setPermission for one panel. For each key it makes the tagged controls visible,
        /// takes their smallest Left, and moves every other control at or right of that position
        /// rightward by the key's width. For example, with "task" at Left 200 and width 84, a
        /// button at 200 that had slid in moves to 284. If a key finds no control, minLeft stays -1
        /// and the break stops the remaining keys as well.
        /// </summary>
        private void refreshPermission(Dictionary<string, int> rights, Control parentControl)
        {
            if (_preRoleID != 5) return;

            List<Control> controls = null;
            foreach (string key in rights.Keys)
            {
                int minLeft = -1;
                controls = getControls(key, parentControl);
                foreach (Control ctrl in controls)
                {
                    if (minLeft == -1)
                    {
                        minLeft = ctrl.Left;
                    }
                    else
                    {
                        if (minLeft > ctrl.Left)
                        {
                            minLeft = ctrl.Left;
                        }
                    }
                    ctrl.Visible = true;
                }
                // 重新排序
                if (minLeft < 0) break;
                foreach (Control ctrl in parentControl.Controls)
                {
                    // The restored controls themselves keep their position. Only their neighbours
                    // are pushed right.
                    if (controls.Contains(ctrl)) continue;
                    if (ctrl.Left < minLeft) continue;
                    ctrl.Left += rights[key];
                }
            }
        }
        /// <summary>
        /// Only role 5 loses buttons. Other roles leave every panel layout as designed.
        /// </summary>
        private void setPermission()
        {
            int roleID = UserInfoHelper.GetInstance().Account.RoleID;           


            if (roleID == 5)
            {
                Dictionary<string, int> rights = new Dictionary<string, int>();
                rights.Add("opt", 111);
                setPermission(rights,pnlOpr);

                rights.Clear();
                rights.Add("task", 84);
                rights.Add("batchoperate", 84);
                setPermission(rights, pnlManage);

                rights.Clear();
                rights.Add("sousuowuxiao", 84);
                setPermission(rights, pnlSEMOpr);
            }
        }
        /// <summary>
        /// For each key it hides the tagged controls and records their largest Left, then moves
        /// every control further right leftward by the key's width to close the gap. For example,
        /// with "opt" at Left 300 and width 111, a button at 411 moves to 300. If no control
        /// carries the key, maxLeft stays 0 and every control with Left above 0 still moves.
        /// Calling this twice without refreshPermission in between shifts controls twice.
        /// </summary>
        private void setPermission(Dictionary<string, int> rights, Control parentControl)
        {
            List<Control> controls = null;
            foreach (string key in rights.Keys)
            {
                int maxLeft = 0;
                controls = getControls(key, parentControl);
                foreach (Control ctrl in controls)
                {
                    ctrl.Visible = false;
                    if (maxLeft < ctrl.Left)
                    {
                        maxLeft = ctrl.Left;
                    }
                }
                foreach (Control ctrl in parentControl.Controls)
                {
                    // Hidden controls and anything to their left stay put. Only controls strictly
                    // right of the rightmost hidden one slide.
                    if (ctrl.Left <= maxLeft) continue;
                    ctrl.Left -= rights[key];
                }


            }
        }
        /// <summary>
        /// Looks only at direct children of the panel, not nested ones. The Tag is lowercased
        /// before comparing, so a Tag of "Opt" matches the key "opt". Keys passed in must already
        /// be lowercase.
        /// </summary>
        private List<Control> getControls(string key, Control parentControl)
        {
            List<Control> lstControl = new List<Control>();
            foreach (Control ctrl in parentControl.Controls)
            {
                if (ctrl.Tag == null) continue;
                if (ctrl.Tag.ToString().ToLower() == key)
                {
                    lstControl.Add(ctrl);
                }
            }
            return lstControl;
        }      
 
        private void initLoad()
        {
            //初始化一些配置数据，如目录等
            Login.Function.InitDirectory();

            lblInfo.Text = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            // Right-aligns the user ID 5 pixels left of the quit buttons. The caption label is
            // then placed so it overlaps the ID label by 1 pixel.
            lblInfo.Left = pnlQuitBtns.Left - 5 - lblInfo.Width;
            lbltxt.Left = lblInfo.Left - lbltxt.Width + 1;
            llblset.Left = pnlOpr.Right + 20;
            // Marks the default button of each toolbar as selected, matching the page each bar
            // opens first. initControlsSelected repeats the same set when resetting.
            btnAccTreeView.ThisControlSelected = true;
            btnRank_Price.ThisControlSelected = true;
            btnAnalyseTime.ThisControlSelected = true;
            this.btnOptSettings.ThisControlSelected = true;
            btnAccTreemap.ThisControlSelected = true;
            btnOverview.ThisControlSelected = true;
            this.btnAdvertiserAcc.ThisControlSelected = true;
        }



        /// <summary>
        /// Clears the selected state of image buttons that are direct children of the panel. Other
        /// control types and nested buttons are left unchanged.
        /// </summary>
        private void initPanelSelected(Panel panel)
        {
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is ImgButton)
                    (ctrl as ImgButton).ThisControlSelected = false;
            }
        }

        /// <summary>
        /// Resets every toolbar to its default selection and returns to the overview tab.
        /// refreshPermission runs first so any hidden buttons are shown and slid back before
        /// setPermission hides them again at the end. That restore happens only when _preRoleID is
        /// 5.
        /// </summary>
        private void initControlsSelected()
        {
            refreshPermission();
            initPanelSelected(pnlOpr);
            initPanelSelected(pnlManage);
            initPanelSelected(pnlReportBar);
            initPanelSelected(pnlOptBar);
            initPanelSelected(pnlAnalyse);
            initPanelSelected(pnlSEMOpr);
            initPanelSelected(pnlSettings);


            btnAccTreeView.ThisControlSelected = true;
            btnRank_Price.ThisControlSelected = true;
            btnAnalyseTime.ThisControlSelected = true;
            this.btnOptSettings.ThisControlSelected = true;
            btnAccTreemap.ThisControlSelected = true;
            this.btnAdvertiserAcc.ThisControlSelected = true;
            btnOverview.ThisControlSelected = true;

            //默认选中概览页面
            this.uiTabMain.SelectedTabPage = this.pageOverview;


            setPermission();
        }
        /// <summary>
        /// Lists only customer rows whose status is '1', showing the name and storing the cid as
        /// the value. If the table is null the combo box is left untouched. If the table has no
        /// active rows, the items are cleared and no handler is attached.
        /// </summary>
        private void initCmbAvdUserName()
        {
            if (UserInfoHelper.GetInstance().Custom.DTCustomerCID != null)
            {
                this.cmbAvdUserName.Properties.Items.Clear();
                DataRow[] drs = UserInfoHelper.GetInstance().Custom.DTCustomerCID.Select("status='1'");
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        cmbAvdUserName.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(drs[i]["name"].ToString(), drs[i]["cid"].ToString()));
                        cmbAvdUserName.Properties.Sorted = true; 
                    }
                    // The selection event is subscribed only after EditValue is set, so choosing
                    // the logged-in customer here does not raise
                    // cmbAvdUserName_SelectedIndexChanged.
                    cmbAvdUserName.EditValue = UserInfoHelper.GetInstance().Account.UserCID.ToString(); //当前登陆的子账户
                    cmbAvdUserName.SelectedIndexChanged += new EventHandler(cmbAvdUserName_SelectedIndexChanged); //加上事件，不然切换指定的子账户清空筛选条件导致的请求
                }
            }

        }

        /// <summary>
        /// 初始进入菜单排名监测
        /// </summary> 
        private void initRankToolsPage()
        {
            // Built once and then reused. Later calls only reach ActivateForm("rank").
            if (!dicAllForms.ContainsKey("rank"))
            {
                FrmSEMRank frm = new FrmSEMRank();
                frm.MdiParent = this;
                frm.Text = "排名监测";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;


                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;

                // The competitor-site table comes from the logged-in account and is given to the
                // page only at creation. A later account change does not refresh an already cached
                // rank page.
                frm.DtcompeSite = UserInfoHelper.GetInstance().Account.DTCompeSite;
                // LayoutMdi arranges the MDI children. Each page also docks to Fill, so the active
                // page covers the client area.
                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("rank", frm);
                frm.Show();
            }
            ActivateForm("rank");
            // Unlike the other tool pages, this one re-enables only pnlSEMOpr and leaves pnlOpr's
            // state unchanged.
            pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// Same lazy create-cache-activate pattern as the rank page, under the key "sousuowuxiao".
        /// It re-enables both pnlOpr and pnlSEMOpr.
        /// </summary>
        private void initSouSuoWuXiaoToolsPage()
        {
            if (!dicAllForms.ContainsKey("sousuowuxiao"))
            {
                FrmSEMSousuoWuxiao frm = new FrmSEMSousuoWuxiao();
                frm.MdiParent = this;
                frm.Text = "搜索无效";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;

                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;

                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("sousuowuxiao", frm);
                frm.Show();

            }
            ActivateForm("sousuowuxiao");
            pnlOpr.Enabled = pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// Creates the keyword-expansion page once under "expandkwlist", then activates it and
        /// re-enables both toolbars.
        /// </summary>
        private void initExpandKWListToolsPage()
        {
            if (!dicAllForms.ContainsKey("expandkwlist"))
            {
                FrmExpandKWList frm = new FrmExpandKWList();
                frm.MdiParent = this;
                frm.Text = "词根拓词";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;

                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;


                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("expandkwlist", frm);
                frm.Show();

            }
            ActivateForm("expandkwlist");
            pnlOpr.Enabled = pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// Creates the more-tools page once under "moretools", then activates it and re-enables
        /// both toolbars.
        /// </summary>
        private void initMoreToolsPage()
        {
            if (!dicAllForms.ContainsKey("moretools"))
            {
                FrmMoreTools frm = new FrmMoreTools();
                frm.MdiParent = this;
                frm.Text = "更多工具 >>";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;

                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;


                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("moretools", frm);
                frm.Show();

            }
            ActivateForm("moretools");
            pnlOpr.Enabled = pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// Creates the brand-monitoring page once under "mntbrandsteal", then activates it and
        /// re-enables both toolbars.
        /// </summary>
        private void initMntBrandStealPage()
        {
            if (!dicAllForms.ContainsKey("mntbrandsteal"))
            {
                FrmBrandStealControl frm = new FrmBrandStealControl();
                frm.MdiParent = this;
                frm.Text = "嵌套监测";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;

                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;


                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("mntbrandsteal", frm);
                frm.Show();

            }
            ActivateForm("mntbrandsteal");
            pnlOpr.Enabled = pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// Creates the keyword-recommendation page once under "semkr", then activates it and
        /// re-enables both toolbars.
        /// </summary>
        private void initKRToolsPage()
        {
            if (!dicAllForms.ContainsKey("semkr"))
            {
                FrmSEMKR frm = new FrmSEMKR();
                frm.MdiParent = this;
                frm.Text = "关键词推荐";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = DockStyle.Fill;

                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;


                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("semkr", frm);
                frm.Show();

            }
            ActivateForm("semkr");
            pnlOpr.Enabled = pnlSEMOpr.Enabled = true;
        }

        /// <summary>
        /// 初始概览
        /// </summary>
        private void initOverViewPage()
        {
            if (!dicAllForms.ContainsKey("overview"))
            {
                // The URL is the DashboardUrl app setting followed by "?t=" and four
                // slash-separated parts: encrypted user ID, encrypted password, SystemID and
                // UserCID. If the setting is absent, AppSettings returns null and the
                // concatenation starts the URL with "?t=".
                string urlFormat = System.Configuration.ConfigurationManager.AppSettings["DashboardUrl"] + "?t={0}/{1}/{2}/{3}";
                string url = string.Format(urlFormat,
                    AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.UserID),
                    AGSecurity.Encrypt(UserInfoHelper.GetInstance().Account.AuthHeader.PassWord),
                    UserInfoHelper.GetInstance().Account.AuthHeader.SystemID,
                    UserInfoHelper.GetInstance().Account.UserCID);
                FrmOverviewControl frm = new FrmOverviewControl();
                frm.MdiParent = this;
                frm.Text = "概览";
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Dock = DockStyle.Fill;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;
                // The URL is built once, when the page is first created. A cached overview page
                // keeps the credentials and customer CID from that moment.
                frm.Url = url;

                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("overview", frm);
                frm.Show();

            }
            // Called from Load and reused on later requests. Unlike the tool pages, it does not
            // change any toolbar panel's Enabled state.
            ActivateForm("overview");

        }

        private void initRankTaskManage()
        {
        }
        /// <summary>
        /// Creates the account tree page once under "acctreeview". Its Activated handler is
        /// attached before Show, so the first activation is also observed. It re-enables pnlOpr and
        /// pnlManage.
        /// </summary>
        private void initAccTreeViewManagePage()
        {
            if (!dicAllForms.ContainsKey("acctreeview"))
            {
                FrmAccountTreeView frm = new FrmAccountTreeView();

                frm.Activated += new EventHandler(frmAccountTreeView_Activated);


                frm.MdiParent = this;
                frm.Text = "账户";
                frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Dock = System.Windows.Forms.DockStyle.Fill;


                frm.ShowInTaskbar = false;
                frm.ShowIcon = false;

                this.LayoutMdi(MdiLayout.TileHorizontal);

                dicAllForms.Add("acctreeview", frm);
                frm.Show();

            }
            ActivateForm("acctreeview");
            pnlOpr.Enabled = pnlManage.Enabled = true;
        }

        private void frmAccountTreeView_Activated(object sender, System.EventArgs e)
        {
        }
      
    }
}
