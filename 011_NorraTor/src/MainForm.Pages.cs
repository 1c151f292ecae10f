/*
 * Opens the main window's pages as MDI child forms and routes the navigation buttons to them. Each
 * page is built once, stored in dicAllForms under a string key, and reused on later visits; every
 * page method ends by activating its form and enabling pnlOpr plus the sub-panel for its group.
 * pnlOpr_ControlSelected switches the tab and reopens whichever sub-button in that tab is marked
 * selected, while pnlManage_ControlSelected opens the page for a sub-button in the manage group.
 * Picking another advertiser in cmbAvdUserName asks for confirmation, closes the open forms,
 * reloads data on a background thread, restarts the background-processing thread and returns to
 * the overview page.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AnGBusinessLogHelper;
using NorraTor.Common;
using NorraTor.DataViewer;
using NorraTor.Function;
using NorraTor.DataController;
using NorraTor.DataController.BackGroundPro;
using NorraTor.DataViewer.Treemap;
using NorraTor.Entity;
using NorraTor.Controls;
using DevExpress.XtraEditors;
using NorraTor.DataViewer.DataViewer;
using NorraTor.DataViewer.BatchOperate;
using NorraTor.DataViewer.DataViewer.BatchOperate;

namespace NorraTor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the batch-operation page. Like the other page methods, the form is created only
        /// when its key is missing from dicAllForms and is activated on every call. This method
        /// also re-links the account tree to the batch page each time it runs.
        /// </summary>
        private void initBatchOperateManagePage()
        {
            // The key check keeps a single instance per page, so later calls skip construction and
            // settings and only bring the existing form forward.
            if (!dicAllForms.ContainsKey("batchoperate"))
            {
                FrmBatchOperateControl form = new FrmBatchOperateControl();

                // The form is borderless, docked to Fill inside the MDI parent. It
                // looks like an embedded page rather than a child window, which is why the taskbar
                // entry and icon are turned off too.
                form.MdiParent = this;
                form.Text = "批量操作";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                // The existing MDI children are tiled before the new form is shown. The new form
                // is docked to Fill, so it still covers the client area.
                this.LayoutMdi(MdiLayout.TileHorizontal);
                // The form is stored under the same key that ActivateForm receives below. The key
                // string must match in ContainsKey, Add and ActivateForm, or a second copy is
                // created on each visit.
                dicAllForms.Add("batchoperate", form);
                form.Show();
            }
            // This runs on the first visit and on every later one, so an existing page is brought
            // forward and not rebuilt.
            this.ActivateForm("batchoperate");
            (dicAllForms["batchoperate"] as FrmBatchOperateControl).AccountTree = (dicAllForms["acctreeview"] as FrmAccountTreeView).AccountTreeView;
            // The chained assignment sets pnlManage.Enabled to true and then pnlOpr.Enabled to the
            // same value. This re-enables navigation that the advertiser switch turns off.
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }

        /// <summary>
        /// Opens the task-management page under key "taskmanage", following the same create-once,
        /// activate-always steps, and enables the manage panel.
        /// </summary>
        private void initTaskManagePage()
        {
            if (!dicAllForms.ContainsKey("taskmanage"))
            {
                FrmTaskManager form = new FrmTaskManager();

                form.MdiParent = this;
                form.Text = "任务管理";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("taskmanage", form);
                form.Show();
            }
            this.ActivateForm("taskmanage");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }

        /// <summary>
        /// Opens the account-settings page under key "accsetting" and enables the manage panel.
        /// </summary>
        private void initAccSettingPage()
        {
            if (!dicAllForms.ContainsKey("accsetting"))
            {
                FrmAccSettingControl form = new FrmAccSettingControl();

                form.MdiParent = this;
                form.Text = "账户设置";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("accsetting", form);
                form.Show();
            }
            this.ActivateForm("accsetting");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }

        /// <summary>
        /// Opens the time-period comparison graph under key "analysetime". Analysis pages enable
        /// pnlAnalyse instead of pnlManage.
        /// </summary>
        private void initAnalyseTimePage()
        {
            if (!dicAllForms.ContainsKey("analysetime"))
            {
                FrmAnalyseDataGraph form = new FrmAnalyseDataGraph();

                form.MdiParent = this;
                form.Text = "时间段对比";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("analysetime", form);
                form.Show();
            }
            this.ActivateForm("analysetime");
            this.pnlOpr.Enabled = this.pnlAnalyse.Enabled = true;
        }
        /// <summary>
        /// Opens the track-path analysis page under the mixed-case key "trackPathAnalyse". The same
        /// literal is used for the lookup, the registration and the activation.
        /// </summary>
        private void initAnalyseTrackPathPage()
        {
            if (!dicAllForms.ContainsKey("trackPathAnalyse"))
            {
                FrmTrackPathControl form = new FrmTrackPathControl();

                form.MdiParent = this;
                form.Text = "关联分析";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;

                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("trackPathAnalyse", form);
                form.Show();
            }
            this.ActivateForm("trackPathAnalyse");
            this.pnlOpr.Enabled = this.pnlAnalyse.Enabled = true;
        }


        /// <summary>
        /// Opens the optimizing-group settings page under key "optSettings". Optimization pages
        /// enable pnlOptBar.
        /// </summary>
        private void initOptSettingsPage()
        {
            if (!dicAllForms.ContainsKey("optSettings"))
            {
                FrmSEMOptimizing form = new FrmSEMOptimizing();

                form.MdiParent = this;
                form.Text = "优化组设置";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("optSettings", form);
                form.Show();
            }
            this.ActivateForm("optSettings");
            this.pnlOpr.Enabled = this.pnlOptBar.Enabled = true;
        }

        /// <summary>
        /// Opens the rule-optimization scheme settings under key "ruleOpt" and enables pnlOptBar.
        /// </summary>
        private void initRuleOptPage()
        {
            if (!dicAllForms.ContainsKey("ruleOpt"))
            {
                FrmSchemeSettings form = new FrmSchemeSettings();

                form.MdiParent = this;
                form.Text = "规则优化";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("ruleOpt", form);
                form.Show();
            }
            this.ActivateForm("ruleOpt");
            this.pnlOpr.Enabled = this.pnlOptBar.Enabled = true;
        }


        /// <summary>
        /// Opens the conversion-detail page under key "trackingevent". Report pages enable
        /// pnlReportBar.
        /// </summary>
        private void initTrackingEventReportPage()
        {
            if (!dicAllForms.ContainsKey("trackingevent"))
            {
                FrmTrackingEventControl form = new FrmTrackingEventControl();

                form.MdiParent = this;
                form.Text = "转化明细";
                form.Dock = DockStyle.Fill;
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;

                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("trackingevent", form);
                form.Show();
            }
            this.ActivateForm("trackingevent");
            this.pnlOpr.Enabled = this.pnlReportBar.Enabled = true;
        }

        /// <summary>
        /// Opens the report-download grid under key "newagreport" and enables pnlReportBar.
        /// </summary>
        private void initAnGReportGridReportPage()
        {
            if (!dicAllForms.ContainsKey("newagreport"))
            {
                FrmAGReportGridControl form = new FrmAGReportGridControl();

                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Text = "报表下载";
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("newagreport", form);
                form.Show();
            }
            this.ActivateForm("newagreport");
            this.pnlOpr.Enabled = this.pnlReportBar.Enabled = true;
        }

        /// <summary>
        /// Opens the search-word report under key "searchword" and enables pnlReportBar.
        /// </summary>
        private void initSearchWordReportPage()
        {
            if (!dicAllForms.ContainsKey("searchword"))
            {
                FrmSearchWordControl form = new FrmSearchWordControl();
                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Text = "搜索词";
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("searchword", form);
                form.Show();
            }
            this.ActivateForm("searchword");
            this.pnlOpr.Enabled = this.pnlReportBar.Enabled = true;
        }

        /// <summary>
        /// Opens the account treemap under key "acctreemap" and enables pnlReportBar.
        /// </summary>
        private void initAccTreemapPage()
        {
            if (!dicAllForms.ContainsKey("acctreemap"))
            {
                FrmTreemap form = new FrmTreemap();
                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Text = "账户全景图";
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("acctreemap", form);
                form.Show();
            }
            this.ActivateForm("acctreemap");
            this.pnlOpr.Enabled = this.pnlReportBar.Enabled = true;
        }

        private void initAnGAccSettingsPage()
        {
        }

        private void initAdvertiseAccSettingsPage()
        {
        }

        /// <summary>
        /// Runs on threadInit, not the UI thread. It calls Login.Function.InitData and then
        /// AccTreeData.ResetAccData, and only after both return does it re-enable pnlOpr. The
        /// advertiser switch disabled pnlOpr before starting this thread.
        /// </summary>
        private void changeCID()
        {
            Login.Function.InitData();
            AccTreeData.ResetAccData();
            // This code runs on a worker thread, so the control change is marshalled to the UI
            // thread with Invoke and not set directly.
            this.Invoke(new MethodInvoker(delegate
            {
                this.pnlOpr.Enabled = true;
            }));
        }

        /// <summary>
        /// Finds the customer row for a cid in DTCustomerCID using a DataTable.Select filter
        /// expression. It returns the first match, or null when nothing matches.
        /// </summary>
        private System.Data.DataRow getSelectedRow(string cid)
        {
            // The value is trimmed, and each single quote is doubled so it stays inside the quoted
            // literal of the filter. For example, " 12 " becomes the filter cid='12'.
            System.Data.DataRow[] rows = UserInfoHelper.GetInstance().Custom.DTCustomerCID.Select("cid='" + cid.Trim().Replace("'", "''") + "'");
            if (rows != null && rows.Length > 0)
                return rows[0];
            return null;
        }

        /// <summary>
        /// Handles a new advertiser picked in the combo box. It switches only after the cid parses
        /// as an integer, differs from the current UserCID and the user confirms. If the user
        /// cancels, the combo box is put back to the current account.
        /// </summary>
        private void cmbAvdUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens with no selection, no customer table, or a table with zero or one
            // rows. With a single row there is no other advertiser to switch to.
            if (cmbAvdUserName.EditValue == null || UserInfoHelper.GetInstance().Custom.DTCustomerCID == null || UserInfoHelper.GetInstance().Custom.DTCustomerCID.Rows.Count <= 1)
                return;
            System.Data.DataRow row = getSelectedRow(cmbAvdUserName.EditValue.ToString());
            if (row == null)
                return;
            // cid starts at -1 and is replaced only when TryParse succeeds. A row whose cid is not
            // an integer skips the whole switch.
            int cid = -1;

            if (int.TryParse(row["cid"].ToString(), out cid))
            {
                // Picking the account that is already active is a no-op. If the cancel branch's
                // reset of EditValue raises this handler again, this check also makes that call
                // return.
                if (UserInfoHelper.GetInstance().Account.UserCID == cid)
                    return;
                string mSg = string.Format("确认切换至广告主\"{0}\"吗？", cmbAvdUserName.Text);
                // The switch goes ahead only on DialogResult.OK. Any other result reaches the else
                // branch.
                if (InfoBox.Show(mSg, "提示", "确定", "取消") == DialogResult.OK)
                {
                    AddLogonHist();
                    this.pnlOpr.Enabled = false;
                    // RoleID is stored in _preRoleID before endFormBeforeClose and InitSelectedCID
                    // run, so it keeps the value from before the switch.
                    _preRoleID = UserInfoHelper.GetInstance().Account.RoleID;
                    endFormBeforeClose();
                    Login.Function.InitSelectedCID(row);
                    // The reload in changeCID runs on a background thread so the UI thread stays
                    // responsive. As a background thread, it does not keep the process alive if
                    // the application exits.
                    threadInit = new System.Threading.Thread(this.changeCID);
                    threadInit.IsBackground = true;
                    threadInit.Start();
                    // Any previous background-processing thread is aborted before a replacement is
                    // created, so at most one such thread is held in
                    // threadBackGroundProController.
                    if (threadBackGroundProController != null)
                    {
                        threadBackGroundProController.Abort();
                    }
                    // The new thread runs StartBackGroundPro on the BackGroundProManager instance
                    // returned by GetInstance.
                    threadBackGroundProController = new System.Threading.Thread(BackGroundProManager.GetInstance().StartBackGroundPro);
                    threadBackGroundProController.IsBackground = true;
                    threadBackGroundProController.Start();
                    // These two calls run right away on the UI thread. They do not wait for
                    // changeCID to finish.
                    initControlsSelected();
                    initOverViewPage();
                }
                else
                {
                    // Puts the combo box back to the current UserCID as a string, so the display
                    // matches the account that is still active.
                    cmbAvdUserName.EditValue = UserInfoHelper.GetInstance().Account.UserCID.ToString();
                }
            }

        }
        /// <summary>
        /// Handles a click in the top navigation panel. Only one ImgButton in pnlOpr is left
        /// selected, the matching tab is shown, and then the page for the first selected sub-button
        /// in that tab is opened.
        /// </summary>
        private void pnlOpr_ControlSelected(object sender)
        {
            ImgButton sndr = sender as ImgButton;
            // Every ImgButton in pnlOpr is cleared first and then the sender is set, so the
            // buttons behave like a radio group. Controls that are not ImgButton are skipped.
            foreach (Control item in pnlOpr.Controls)
            {
                if (item is ImgButton)
                {
                    (item as ImgButton).ThisControlSelected = false;
                }
            }
            sndr.ThisControlSelected = true;
            // Tags are compared in lower case, so "Overview" and "overview" go to the same branch.
            // A tag that matches no branch leaves the tab unchanged.
            if (sndr.Tag.ToString().ToLower() == "overview")
            {
                this.uiTabMain.SelectedTabPage = this.pageOverview;
                this.initOverViewPage();
            }
            else if (sndr.Tag.ToString().ToLower() == "manage")
            {
                this.uiTabMain.SelectedTabPage = this.pageManage;
                //触发默认控件选中状态
                Application.DoEvents();
                // The sub-buttons are checked in order and the first selected one wins. If none is
                // selected, only the tab changes and no page opens.
                if (btnAccTreeView.ThisControlSelected)
                {
                    this.initAccTreeViewManagePage();
                }
                else if (btnBatchOperate.ThisControlSelected)
                {
                    this.initBatchOperateManagePage();
                }
                else if (btnTask.ThisControlSelected)
                {
                    this.initTaskManagePage();
                }
                else if (btnAccSetting.ThisControlSelected)
                {
                    this.initAccSettingPage();
                }
                else if (btn_newBatch.ThisControlSelected)
                {
                    this.initNewBatchPage();
                }
                else if (btn_quitckbid.ThisControlSelected)
                {
                    this.InitQuickBidPage();
                }
                else if (btn_tabsbid.ThisControlSelected)
                {
                    this.InitTabsBidPage();
                }
                else if (btn_deeplinkquery.ThisControlSelected)
                {
                    this.InitDeepLinkQueryPage();
                }
            }
            else if (sndr.Tag.ToString().ToLower() == "report")
            {
                this.uiTabMain.SelectedTabPage = this.pageReport;
                //触发默认控件选中状态
                Application.DoEvents();
                // The report tab checks four sub-buttons in a fixed order; the first one marked
                // selected decides which report page opens.
                if (btnNewAGReport.ThisControlSelected)
                {
                    this.initAnGReportGridReportPage();
                }
                else if (btnTrackingEvent.ThisControlSelected)
                {
                    this.initTrackingEventReportPage();
                }
                else if (btnSearchWord.ThisControlSelected)
                {
                    this.initSearchWordReportPage();
                }
                else if (btnAccTreemap.ThisControlSelected)
                {
                    this.initAccTreemapPage();
                }
            }
            else if (sndr.Tag.ToString().ToLower() == "analyse")
            {
                this.uiTabMain.SelectedTabPage = this.pageAnalyse;
                //触发默认控件选中状态
                Application.DoEvents();
                if (btnAnalyseTime.ThisControlSelected)
                {
                    this.initAnalyseTimePage();
                }
                else if (btnTrackPath.ThisControlSelected)
                {
                    this.initAnalyseTrackPathPage();
                }
            }
            else if (sndr.Tag.ToString().ToLower() == "opt")
            {
                this.uiTabMain.SelectedTabPage = this.pageOpt;
                //触发默认控件选中状态
                Application.DoEvents();
                if (btnOptSettings.ThisControlSelected)
                {
                    this.initOptSettingsPage();
                }
                else if (btnRuleOpt.ThisControlSelected)
                {
                    this.initRuleOptPage();
                }
            }
            else if (sndr.Tag.ToString().ToLower() == "tools")
            {
                this.uiTabMain.SelectedTabPage = this.pageTools;
                //触发默认控件选中状态
                Application.DoEvents();
                // The tools tab checks six sub-buttons in a fixed order, and the first selected
                // one decides which tool page opens.
                if (btnRank_Price.ThisControlSelected)
                {
                    this.initRankToolsPage();
                }
                else if (btnSouSuoWuXiao_Price.ThisControlSelected)
                {
                    this.initSouSuoWuXiaoToolsPage();
                }
                else if (btnKR_Price.ThisControlSelected)
                {
                    this.initKRToolsPage();
                }
                else if (btnExpandKWList_price.ThisControlSelected)
                {
                    this.initExpandKWListToolsPage();
                }
                else if (btnMntBrandSteal.ThisControlSelected)
                {
                    this.initMntBrandStealPage();
                }
                else if (btnMoreTools_Price.ThisControlSelected)
                {
                    this.initMoreToolsPage();
                }
            }
            else if (sndr.Tag.ToString().ToLower() == "settings")
            {
                this.uiTabMain.SelectedTabPage = this.pageSettings;
                //触发默认控件选中状态
                Application.DoEvents();
                // The two settings branches call methods whose bodies are empty, so choosing this
                // tab only switches tab pages.
                if (btnAnGAcc.ThisControlSelected)
                {
                    this.initAnGAccSettingsPage();
                }
                else if (btnAdvertiserAcc.ThisControlSelected)
                {
                    this.initAdvertiseAccSettingsPage();
                }
            }
        }

        /// <summary>
        /// Handles a click in the manage panel with the same clear-then-select pattern as pnlOpr.
        /// It then opens the page named by the sender's lower-cased Tag.
        /// </summary>
        private void pnlManage_ControlSelected(object sender)
        {
            ImgButton sndr = sender as ImgButton;
            foreach (Control item in pnlManage.Controls)
            {
                if (item is ImgButton)
                {
                    (item as ImgButton).ThisControlSelected = false;
                }
            }
            sndr.ThisControlSelected = true;

            if (sndr.Tag.ToString().ToLower() == "acctreeview")
            {
                this.initAccTreeViewManagePage();
            }
            else if (sndr.Tag.ToString().ToLower() == "batchoperate")
            {
                this.initBatchOperateManagePage();
            }
            else if (sndr.Tag.ToString().ToLower() == "task")
            {
                // The task button is disabled while initTaskManagePage runs and re-enabled
                // afterwards, so it cannot be used again during that call.
                sndr.Enabled = false;
                this.initTaskManagePage();
                sndr.Enabled = true;
            }
            else if (sndr.Tag.ToString().ToLower() == "accsetting")
            {
                this.initAccSettingPage();
            }
            else if (sndr.Tag.ToString().ToLower() == "newbatch")
            {
                this.initNewBatchPage();
            }
            else if (sndr.Tag.ToString().ToLower() == "quickbid")
            {
                this.InitQuickBidPage();
            }
            else if (sndr.Tag.ToString().ToLower() == "tabsbid")
            {
                this.InitTabsBidPage();
            }
            else if (sndr.Tag.ToString().ToLower() == "deeplinkquery")
            {
                this.InitDeepLinkQueryPage();
            }
        }

        /// <summary>
        /// Opens the tabs-bid page under key "tabsbid" and enables the manage panel. Unlike most
        /// pages here, it sets no form Text.
        /// </summary>
        private void InitTabsBidPage()
        {
            if (!dicAllForms.ContainsKey("tabsbid"))
            {
                FrmTabsBid form = new FrmTabsBid();

                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("tabsbid", form);
                form.Show();
            }
            this.ActivateForm("tabsbid");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }

        /// <summary>
        /// Opens the deep-link query page under key "deeplinkquery" and enables the manage panel.
        /// Like the tabs-bid page, it sets no form Text.
        /// </summary>
        private void InitDeepLinkQueryPage()
        {
            if (!dicAllForms.ContainsKey("deeplinkquery"))
            {
                FrmDeepLinkQuery form = new FrmDeepLinkQuery();

                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("deeplinkquery", form);
                form.Show();
            }
            this.ActivateForm("deeplinkquery");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }
        

        /// <summary>
        /// Opens the quick-bid page under key "quickbid" and enables the manage panel, again
        /// without setting form Text.
        /// </summary>
        private void InitQuickBidPage()
        {
            if (!dicAllForms.ContainsKey("quickbid"))
            {
                FrmQuickBid form = new FrmQuickBid();

                form.MdiParent = this;
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("quickbid", form);
                form.Show();
            }
            this.ActivateForm("quickbid");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }

        /// <summary>
        /// Opens the upload page under key "newbatch" and enables the manage panel. It uses the
        /// same caption text as the account-settings page.
        /// </summary>
        private void initNewBatchPage()
        {
            if (!dicAllForms.ContainsKey("newbatch"))
            {
                FrmUploadV2 form = new FrmUploadV2();

                form.MdiParent = this;
                form.Text = "账户设置";
                form.FormBorderStyle = FormBorderStyle.None;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.Dock = DockStyle.Fill;
                form.ShowInTaskbar = false;
                form.ShowIcon = false;
                this.LayoutMdi(MdiLayout.TileHorizontal);
                dicAllForms.Add("newbatch", form);
                form.Show();
            }
            this.ActivateForm("newbatch");
            this.pnlOpr.Enabled = this.pnlManage.Enabled = true;
        }
    }
}
