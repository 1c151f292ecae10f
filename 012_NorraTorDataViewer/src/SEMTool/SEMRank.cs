/*
 * A user control for rank monitoring: it gathers the settings for a monitoring run and saves them
 * into the current user's SEMSettings. These settings are the target engines, our own site,
 * competitor domains, page count, result side, region and detail flags. ruleSet reads the saved
 * values back into the controls. Init has to run before anything else: it names the sheet and
 * builds the header on the UI thread, loads the settings and hooks the tab and device handlers.
 * Competitor rows are added and removed only through DoAddCompeSiteEvent and
 * DoDeleteCompeSiteEvent, and the add/delete clicks just raise events for the host. Starting a run
 * saves the settings, validates them and opens FrmRankInfoBoard modally on the keyword grid.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Data;
using DevExpress.XtraEditors;

using SpreadsheetGear;

using NorraTor.Function;
using NorraTor.Controls;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.DataController.SEMTool;
using GarraVia;
using GarraVia.Entity;
using NorraTor.DataViewer.DataViewer.SEMTool;


namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// 大客户专用排名监测
    /// </summary>
    public class SEMRank : BaseOperationControl
    {
        /// <summary>
        /// Raised by managerHostName_RsDomain, and only when a handler is attached.
        /// </summary>
        public event RankRsDomainEventHandler RsDomain;

        /// <summary>
        /// Header columns built by initPriceFormat. Its Length is the column count given to
        /// agCell1.OpenFile, so it stays null until Init has run.
        /// </summary>
        private string[] formatPrice = null; //输出检索结果表头
        /// <summary>
        /// Column widths, one for each entry in formatPrice.
        /// </summary>
        private double[] formatPriceWidth = null;
        /// <summary>
        /// Helper that builds, reads and removes the combo/delete-panel pairs inside pnlCompeSites.
        /// </summary>
        private BaseSEMCompeSite basesemcompesite = new BaseSEMCompeSite();
        private NorraTor.Common.Config.Agent readAgent = null;
        /// <summary>
        /// Domain table with ID and inputURL columns, set through DtDomains. btnSaveConfig_Click
        /// walks its Rows directly, so it has to be assigned before settings are saved.
        /// </summary>
        private DataTable dtcompeSite = null;

        private string agentname = "";
        private string agentIP = "";
        private string username = "";
        private string password = "";

        /// <summary>
        /// Per engine-type lists of results of the shape that outputFile consumes; outputFile
        /// clears whatever dictionary it is given once the file is written.
        /// </summary>
        private Dictionary<int, List<AGSEMTool>> allSearchEngineBaseSEMTool = new Dictionary<int, List<AGSEMTool>>();

        // 检查类型
        private List<int> seTypeList = null;

        //true 表示正在执行初始化函数，此时具有onClick事件的函数不执行
        private bool isIniting = false;

        //地域代码
        private int curRegionCode = 1000;

        /// <summary>
        /// Raised by a delete-panel click with that row's Tag; the row is removed only if a
        /// subscriber calls DoDeleteCompeSiteEvent.
        /// </summary>
        public event DeleteCompeSiteEventHandler DeleteCompeSite;
        /// <summary>
        /// Raised by an add click outside Init with the next row index; the row is created only if
        /// a subscriber calls DoAddCompeSiteEvent.
        /// </summary>
        public event AddCompeSiteEventHandler AddCompeSite;

        /// <summary>
        /// Only the designer controls are built here; saved settings are loaded later by Init.
        /// </summary>
        public SEMRank()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 域名来源
        /// </summary>
        public List<int> SeTypeList
        {
            // Filled by setSeType with engine codes 1, 10 and 3, in that fixed order.
            get { return seTypeList; }
            set { seTypeList = value; }
        }

        public string AgentName
        {
            get { return agentname; }
            set { agentname = value; }
        }

        public string AgentIP
        {
            get { return agentIP; }
            set { agentIP = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
  
        /// <summary>
        /// Same table that every site combo is bound to through BindComboSite in ruleSet and
        /// addCompeSite.
        /// </summary>
        public DataTable DtDomains
        {
            get { return dtcompeSite; }
            set { dtcompeSite = value; }
        }
        #endregion

        /// <summary>
        /// isIniting stays true through the calls below, so an add click raised while ruleSet
        /// rebuilds the competitor rows lays the row out itself instead of raising AddCompeSite.
        /// </summary>
        public void Init()
        {
            isIniting = true;
            //agCell1在初始化的时候有很多Workbook的操作，要在UI线程中执行
            base.Invoke(new Action(initPriceSheet));
            // Runs after initPriceSheet so the header is applied to the sheet that was just
            // renamed; this also fills formatPrice.
            base.Invoke(new Action(initPriceFormat));
            // Loads the saved settings into all controls, including the competitor rows.
            base.Invoke(new Action(ruleSet));
            CLFunction.InitCmbAccount(cmbAccount, 1,
                        UserInfoHelper.GetInstance().Account.CurUserAccountInfo, UserInfoHelper.GetInstance().Account.UseLocalAccount);
            // The tab and device handlers are attached here in code, after the settings have been
            // loaded, not in the designer.
            agCell1.Workbook.ActiveTabChanged += new SpreadsheetGear.Windows.Forms.ActiveTabChangedEventHandler(Workbook_ActiveTabChanged);
            rdo_device.EditValueChanged += new EventHandler(rdo_device_EditValueChanged);
            isIniting = false;
        }

        /// <summary>
        /// Device 0 (PC) labels the two side boxes left/right, and device 1 (mobile) labels them
        /// top/bottom; any other value leaves the text as it is. Only the text changes, so on
        /// mobile the LeftOnly and IgnoreLeft flags stand for top-only and bottom-only.
        /// </summary>
        private void rdo_device_EditValueChanged(object sender, EventArgs e)
        {
            int type = Convert.ToInt32(rdo_device.EditValue);
            if (type == 0)
            {
                chk_side1.Text = "左侧";
                chk_side2.Text = "右侧";
            }
            else if (type==1)
            {
                chk_side1.Text = "顶部";
                chk_side2.Text = "底部";
            }
        }

        /// <summary>
        /// 重新执行账号初始化
        /// </summary>
        public void ReInitAccount()
        {
            CLFunction.InitCmbAccount(cmbAccount, 1,
                        UserInfoHelper.GetInstance().Account.CurUserAccountInfo, UserInfoHelper.GetInstance().Account.UseLocalAccount);
        }

        /// <summary>
        /// true throws away unsaved edits by reloading from the config. false saves the current
        /// controls; the null sender keeps the success message from showing.
        /// </summary>
        public void ResetCompeSites(bool reset)
        {
            if (reset)
            {
                ruleSet();
            }
            else
            {
                btnSaveConfig_Click(null);//应用到配置文件中
            }
        }

        /// <summary>
        /// index is the new row's position. Its tag is the largest tag plus one, so tags stay
        /// unique after deletions. At index 4 (the fifth row) the add button is hidden, which caps
        /// the list. Every block below then moves down by one row: with a combo height of 34, each
        /// add shifts things by 36 px.
        /// </summary>
        public void DoAddCompeSiteEvent(int index)
        {
            if (index == 4)
                pnlAddCompeSite.Visible = pnlAddCompeSite.Visible = false;
            int maxtag = basesemcompesite.GetMaxTag(pnlCompeSites) + 1;
            addCompeSite(pnlCompeSites, index, maxtag);
            pnlCompeSites.Height += (cmb_compt_site.Height + 2);
            pnlBlowCompeSite.Top += (cmb_compt_site.Height + 2);
            group_rank.Height += (cmb_compt_site.Height + 2);
            // These two are recomputed from group_rank's new bottom with fixed 7 and 13 px gaps,
            // not shifted, so they always follow the group.
            group_agent.Top = group_rank.Location.Y + group_rank.Height + 7;
            btnSaveConfig.Top = group_agent.Location.Y + group_agent.Height + 13;
            pnlBlowResult.Top += (cmb_compt_site.Height + 2);
        }

        /// <summary>
        /// index is the Tag of the clicked delete panel, not its position. The layout steps exactly
        /// undo DoAddCompeSiteEvent, and the add button is shown again since there is now room for
        /// a row.
        /// </summary>
        public void DoDeleteCompeSiteEvent(int index)
        {
            basesemcompesite.DelCompeSite(pnlCompeSites, cmb_compt_site, index);
            pnlCompeSites.Height -= (cmb_compt_site.Height + 2);
            pnlBlowCompeSite.Top -= (cmb_compt_site.Height + 2);
            group_rank.Height -= (cmb_compt_site.Height + 2);
            group_agent.Top = group_rank.Location.Y + group_rank.Height + 7;
            btnSaveConfig.Top = group_agent.Location.Y + group_agent.Height + 13;
            pnlAddCompeSite.Visible = true;
            pnlBlowResult.Top -= (cmb_compt_site.Height + 2);
        }

        //控制操作按钮，执行不同任务时控制不同操作按钮
        private void Workbook_ActiveTabChanged(object sender, SpreadsheetGear.Windows.Forms.ActiveTabChangedEventArgs e)
        {
            // Only the first workbook tab can be edited. Switching to any other tab disables
            // get-file, execute and empty.
            ImgButton btn_default = btnEmpty;
            ImgButton btn_excute = btnExcute_Rank;

            bool isDefault = agCell1.Workbook.ActiveTabIndex == 0;
            btnGetFile.Enabled = btn_excute.Enabled = btn_default.Enabled = isDefault;      //只有默认表格可以操作
        }

        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu item text "升序排列" sorts ascending; any other item sorts descending.
            agCell1.SortData(e.ClickedItem.Text == "升序排列");

        }

        /// <summary>
        /// 管理输入信息
        /// </summary>
        private void cmbSite_LostFocus(object sender, EventArgs e)
        {
            // Shared by the own-site combo and every competitor combo. Single quotes are removed
            // because the site is placed inside a DataTable.Select filter string. An unknown site
            // gets a new row whose ID is the current row count (5 rows gives "5"), and it is added
            // only to this combo's item list.
            ComboBoxEdit cmb = sender as ComboBoxEdit;
            string site = cmb.Text.Trim();
            if (string.IsNullOrEmpty(site)) return;
            site = site.Replace("'", "");
            DataRow[] rows = dtcompeSite.Select(string.Format("inputURL='{0}'", site));
            if (rows == null || rows.Length == 0)
            {
                DataRow dr = dtcompeSite.NewRow();
                dr["ID"] = dtcompeSite.Rows.Count.ToString();
                dr["inputURL"] = site;
                dtcompeSite.Rows.Add(dr);
                cmb.Properties.Items.Add(site);
            }
            cmb.EditValue = site;
        }

        /// <summary>
        /// 添加竞争对手，显示按钮时不可进行操作，需先删除一个按钮
        /// </summary>
        private void pnlAddCompeSite_Click(object sender, EventArgs e)
        {
            //总共的按钮数
            int buttonCount = pnlCompeSites.Controls.Count / 2;
            // Each row adds a combo and a panel to pnlCompeSites, so half the control count is the
            // index of the next row; three rows means 6 controls, so the new row goes at index 3.
            if (isIniting)
            {
                DoAddCompeSiteEvent(buttonCount);
                return;
            }
            if (AddCompeSite != null)
            {
                AddCompeSite(buttonCount);
            }
        }

        /// <summary>
        /// 删除竞争对手
        /// </summary>
        private void pnlDelCompeSite_Click(object sender, EventArgs e)
        {
            // The Tag holds the maxtag that addCompeSite gave the row, so it identifies the row
            // even after earlier rows are deleted.
            int index = int.Parse((sender as Panel).Tag.ToString());
            if (DeleteCompeSite != null)
            {
                DeleteCompeSite(index);
            }
        }

        /// <summary>
        /// 执行排名监测
        /// </summary>
        private void btnExcute_Click(object sender)
        {
            // Settings are saved before validation, so they persist even if a check below fails.
            // Only the first failing check shows a message.
            btnSaveConfig_Click(null);

            if (!chbBaidu.Checked && !chb360.Checked && !chbSouGou.Checked)
            {
                InfoBox.Show("请先设置监测目标平台！", "提示");
            }
            else if (string.IsNullOrEmpty(UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite))
            {
                InfoBox.Show("请先设置我方网站地址！", "提示");
            }
            else if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入关键词信息！", "提示");
            }
            else if (!BaseSEMTool.CheckAllSites())
            {
                InfoBox.Show("域名设置重复！", "提示");
            }
            else if (curRegionCode==0)
            {
                InfoBox.Show("请选择地域！", "提示");
            }
            else if (!chk_side1.Checked && !chk_side2.Checked)
            {
                InfoBox.Show("请选择监测区域", "提示");
            }
            else
            {
                // The task name is set just before the board opens; any failed check above leaves
                // it as it was.
                BaseSEMTool.taskName = "rank";
                popupFrmRankInfoBoard();
            }
        }

        /// <summary>
        /// 解析单条检索结果， 根据 排名文件的展示格式输出字符串
        /// </summary>
        private void displayAnalyzeResultToCsv(AGSEMTool oneAGSEMTool, bool leftOnly, bool ignoreLeft)
        {
            // Builds tab-separated text for one result and appends it to OutputMsg. A status
            // starting with "失败" gives one line: engine, agent, keyword, status. Otherwise there
            // is one line per result page from 1 to PageNO.
            string localdata = string.Empty;

            if (oneAGSEMTool.Status != string.Empty && oneAGSEMTool.Status.StartsWith("失败"))
            {
                localdata = localdata + BaseSEMTool.GetSearchEngineNameBySeType(oneAGSEMTool.SeType) + "\t";
                localdata = localdata + oneAGSEMTool.Agent + "\t";
                localdata = localdata + oneAGSEMTool.KeyWord + "\t";
                localdata = localdata + oneAGSEMTool.Status + "\r\n";
                oneAGSEMTool.OutputMsg = oneAGSEMTool.OutputMsg + localdata;
            }
            else
            {
                // i is the 1-based page used in the output and in CheckKeyExistAndReturn; curPage
                // is its 0-based index into the AllWebSiteInfo lists.
                for (int i = 1; i <= oneAGSEMTool.PageNO; i++) //只输出检索页数的内容
                {
                    //当前取出的是第几页的数据,因为oneAGSEMTool里面的list都是从0索引开始的，取得时候需要减一
                    int curPage = i - 1;
                    localdata = localdata + BaseSEMTool.GetSearchEngineNameBySeType(oneAGSEMTool.SeType) + "\t";
                    localdata = localdata + oneAGSEMTool.Agent + "\t";
                    localdata = localdata + oneAGSEMTool.KeyWord + "\t";
                    localdata = localdata + i.ToString() + "\t";
                    localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SeoNo1WebSite, i) + "\t";
                    localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemLeftNo1WebSite, i) + "\t";
                    localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemRightNo1WebSite, i) + "\t";
                    foreach (string siteUrl in oneAGSEMTool.AllWebSiteInfo.Keys)
                    {
                        // If a site has fewer pages than PageNO, two "无" cells take the place of
                        // its two rank columns so later columns keep their position.
                        if (curPage >= oneAGSEMTool.AllWebSiteInfo[siteUrl].Count)
                        {
                            localdata += "无\t";
                            localdata += "无\t";
                            continue;
                        }
                        localdata = localdata + BaseSEMTool.RankString(oneAGSEMTool.AllWebSiteInfo[siteUrl][curPage], true) + "\t";
                        localdata = localdata + BaseSEMTool.RankString(oneAGSEMTool.AllWebSiteInfo[siteUrl][curPage], false) + "\t";
                    }
                    // Only the page-1 line ends with a count cell. Left-only writes the left
                    // count, right-only writes the right count, and both flags false or both true
                    // writes "left,right". Lines for later pages end right after the site columns.
                    if (i == 1) //1为取得总度量的页;
                    {
                        if (leftOnly && !ignoreLeft)
                        {
                            localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemLeftNum, 1) + "\r\n";
                        }
                        else if (!leftOnly && ignoreLeft)
                        {
                            localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemRightNum, 1) + "\r\n";
                        }
                        else
                        {
                            localdata = localdata + BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemLeftNum, 1) + "," +
                                BaseSEMTool.CheckKeyExistAndReturn(oneAGSEMTool.SemRightNum, 1) + "\r\n";
                        }
                    }
                    else
                    {

                        localdata += "\r\n";
                    }

                }
                oneAGSEMTool.OutputMsg = oneAGSEMTool.OutputMsg + localdata;
            }
        }

        /// <summary>
        /// 设置检索类型
        /// </summary>
        private void setSeType()
        {
            // Uses the same engine codes as setCheckedSearchEngineSettings: 1 for the 百度 box, 10
            // for 360, 3 for 搜狗.
            seTypeList = new List<int>();
            if (chbBaidu.Checked)
            {
                seTypeList.Add(1);
            }
            if (chb360.Checked)
            {
                seTypeList.Add(10);
            }
            if (chbSouGou.Checked)
            {
                seTypeList.Add(3);
            }
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void btnExport_price_Click(object sender)
        {
            // Only the 百度 and 搜狗 boxes go into the name. 百度 alone gives "百度+", which is trimmed to
            // "百度"; both give "百度+搜狗"; neither gives null, which formats as an empty segment. The
            // date is appended as yyyyMMdd.
            string last = null;
            if (chbBaidu.Checked)
            {
                last = "百度+";
            }
            if (chbSouGou.Checked)
            {
                last += "搜狗";
            }
            string fileName = string.Format("{0}_{1}_{2}_{3}", UserInfoHelper.GetInstance().Account.UserName, "排名监测", last == null ? null : last.Trim(new char[] { '+' }), DateTime.Now.ToString("yyyyMMdd"));
            CLFunction.SaveAsExcel(agCell1.Workbook, fileName);
        }

        private void btnSaveConfig_Click(object sender)
        {
            int minPage;
            bool blClickAdd = false;
            // Moving focus here first fires LostFocus on a combo that is still being edited, so
            // its typed site reaches dtcompeSite before the table is read below. GetCompeSites
            // returns the '|'-joined list that ruleSet later splits.
            btnSaveConfig.Focus();
            // 设置竞争对手网址
            string exeSite = basesemcompesite.GetCompeSites(pnlCompeSites, ref blClickAdd);

            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite = cmb_mysite.Text;
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite = exeSite;
            // Domains is rebuilt from dtcompeSite. Blank URLs and repeats are skipped, so each
            // domain appears once.
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Clear();

            foreach (DataRow dr in dtcompeSite.Rows)
            {
                string inUrl = dr["inputURL"].ToString().Trim(); ;
                if (inUrl.Length == 0)
                    continue;
                if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Contains(inUrl))
                    continue;
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Add(inUrl);
            }

            // 检索网页数
            if (Int32.TryParse(textBox_pageno.Text, out minPage))
            {
                // The page count changes only when the text parses as an integer; empty text keeps
                // the old value.
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO = minPage;
            }

            // Only box 1 sets LeftOnly, and only box 2 sets IgnoreLeft. Both checked, or neither,
            // leaves both false. btnExcute_Click blocks the neither case before a run.
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly = chk_side1.Checked && !chk_side2.Checked;
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft = !chk_side1.Checked && chk_side2.Checked;

            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RegionCode = this.curRegionCode;

            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal = chkSaveHtml.Checked;

            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MonitorAllDomainsYn = motAllYn.Checked;
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MonitorDesDetailYn = chkDes.Checked;
            // The engine codes string is built before SaveConfig so the write includes it.
            setCheckedSearchEngineSettings();
            UserInfoHelper.GetInstance().Custom.UserConfig.SaveConfig();


            // 规则显示
            ruleSet();

            // ruleSet reloads the controls from the values just saved. The message shows only for
            // a real button click, because internal callers pass null.
            if (sender != null)
            {
                InfoBox.Show("应用成功！");
            }
        }

        private void linkutf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the file named by linkutf.Text inside the LogFile folder under the data path;
            // outputFile sets that name.
            string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\LogFile\\";
            CLFunction.OpenFile(path, linkutf.Text);
        }

        private void btnEmpty_ControlSelected(object sender)
        {
            // After confirmation, only the active tab is cleared; the button is enabled only on
            // tab 0.
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == System.Windows.Forms.DialogResult.OK)
            {
                agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
            }
        }

        private void btnGetFile_ControlSelected(object sender)
        {
            // The column count comes from the header, which is one column with the current format.
            agCell1.OpenFile(0, formatPrice.Length);
        }

        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            curAccname = cmbAccount.Text.Trim();
        }

        /// <summary>
        /// Forwards to RsDomain when a handler is attached.
        /// </summary>
        private void managerHostName_RsDomain()
        {
            //错误处理，当发生错误时，查询引擎，就应该返回给主窗体err，表示出了错误；
            if (RsDomain != null)
            {
                RsDomain();
            }

        }

        /// <summary>
        /// 输出检索到的结果文件
        /// </summary>
        private void outputFile(string path, string fileName, Dictionary<int, List<AGSEMTool>> allSearchEngineBaseSEMTool, string headers, bool leftOnly, bool ignoreLeft)
        {
            // Runs in two passes over the same dictionary: first every result is formatted into
            // its OutputMsg, then the header and all messages are written in engine-type order.
            if (allSearchEngineBaseSEMTool == null) return;
            foreach (int seType in allSearchEngineBaseSEMTool.Keys)
            {
                foreach (AGSEMTool oneAGSEMTool in allSearchEngineBaseSEMTool[seType])
                {
                    displayAnalyzeResultToCsv(oneAGSEMTool, leftOnly, ignoreLeft);
                }
            }

            linkutf.Text = fileName;
            // The result-file label and link are hidden even though the link text now names the
            // new file.
            lblutf.Visible = linkutf.Visible = false;

            // The writer opens in append mode with GB2312, so writing to the same name twice adds
            // a second header block after the first run's rows.
            StreamWriter sw = new StreamWriter(path + "\\" + linkutf.Text, true, Encoding.GetEncoding("GB2312"));
            sw.Write(headers);
            foreach (int seType in allSearchEngineBaseSEMTool.Keys)
            {
                foreach (AGSEMTool oneAGSEMTool in allSearchEngineBaseSEMTool[seType])
                {
                    sw.Write(oneAGSEMTool.OutputMsg);
                }
            }

            sw.Close();

            // The caller's dictionary is emptied; pass a fresh one for the next run.
            allSearchEngineBaseSEMTool.Clear();
        }

        private void initPriceFormat()
        {
            // A single column "关键词" with width 13.
            formatPrice = getPriceFomat(ref formatPriceWidth);           //检索结果格式

            agCell1.InitWorkbookFormat("排名监测", formatPrice, formatPriceWidth);
        }

        /// <summary>
        /// 初始化输出结果表头
        /// </summary>
        private string[] getPriceFomat(ref double[] width)
        {
            string[] SearchEngineFormat = null;

            SearchEngineFormat = new string[] { "关键词"};
            width = new double[] { 13 };
            return SearchEngineFormat;
        }

        /// <summary>
        /// 初始化Sheet名称
        /// </summary>
        private void initPriceSheet()
        {
            // The sheet is renamed while holding the workbook lock and released right after; Init
            // runs this on the UI thread through Invoke.
            agCell1.Workbook.GetLock();
            agCell1.Workbook.ActiveWorkbook.Worksheets[0].Name = "排名监测";
            agCell1.Workbook.ReleaseLock();
        }

        /// <summary>
        /// Creates one competitor row: a combo sized from the template cmb_compt_site and a delete
        /// panel, both tagged with maxtag. The panel sits 6 px lower to line up with the combo. The
        /// combo is added before the panel so controls alternate in pairs, which the count/2 in
        /// pnlAddCompeSite_Click depends on.
        /// </summary>
        private void addCompeSite(Control controlParent, int index, int maxtag)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = new DevExpress.XtraEditors.ComboBoxEdit();
            cb.Tag = maxtag;
            cb.Left = cmb_compt_site.Left;
            cb.Top = index * (cmb_compt_site.Height + 2);
            cb.Height = cmb_compt_site.Height;
            cb.Width = cmb_compt_site.Width;
            cb.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cb.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            cb.LostFocus += new EventHandler(cmbSite_LostFocus);
            basesemcompesite.BindComboSite(cb, dtcompeSite);

            Panel pnl = new System.Windows.Forms.Panel();
            pnl.Tag = maxtag;
            pnl.Left = pnlAddCompeSite.Left;
            pnl.Top = index * (cmb_compt_site.Height + 2) + 6;
            pnl.Height = pnlAddCompeSite.Height;
            pnl.Width = pnlAddCompeSite.Width;
            pnl.BackgroundImage = imglistdelete.Images[0];
            pnl.BackgroundImageLayout = ImageLayout.Center;
            pnl.Cursor = System.Windows.Forms.Cursors.Hand;
            toolTip1.SetToolTip(pnl, "删除竞争对手域名");
            pnl.Click += new EventHandler(pnlDelCompeSite_Click); ;
            controlParent.Controls.Add(cb);
            controlParent.Controls.Add(pnl);
        }

     
        /// <summary>
        /// 重设监控配置
        /// </summary>
        public void ruleSet()
        {
            // 竞争对手网址
            string[] comeSites = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite.Split('|');
            // CompetitorSite is split on '|'; an empty setting still yields one empty entry.
            basesemcompesite.SetCompeSiteControls(pnlCompeSites, new EventHandler(pnlAddCompeSite_Click), comeSites, dtcompeSite);


            basesemcompesite.BindComboSite(cmb_mysite, dtcompeSite);
            // Selects the saved own site in cmb_mysite using the same domain table.
            basesemcompesite.SetCmbSelectedSite(NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite,
                cmb_mysite, dtcompeSite);

            // 检索页数
            this.textBox_pageno.Text = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO.ToString();     //检索页数

            //是否保存html
            chkSaveHtml.Checked = NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal;
            // A code missing from the region map shows "请选择地域" but curRegionCode keeps the saved
            // value, and only 0 is rejected when a run starts.
            curRegionCode= NorraTor.Common.UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RegionCode;
            Dictionary<int, string> map = RegionConfig.GetInstance().GetMap();
            if (map.ContainsKey(curRegionCode))
            {
                lb_region.Text = map[curRegionCode];
            }
            else
            {
                lb_region.Text = "请选择地域";
            }

            initCheckedSearchEngines();
            initCheckedMonitorStates();
        }

        /// <summary>
        /// An empty saved value leaves the boxes untouched. Otherwise each box is set from
        /// membership in the code set: "1|3" checks 百度 and 搜狗 and clears 360.
        /// </summary>
        public void initCheckedSearchEngines()
        {
            string checkedEngines = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckedSearchEngines;
            if (string.IsNullOrEmpty(checkedEngines))
                return;
            string[] arrEngines = checkedEngines.Split("|".ToCharArray());
            HashSet<string> hashEngines = new HashSet<string>();
            foreach (string engine in arrEngines)
            {
                hashEngines.Add(engine);
            }
            if (hashEngines.Contains("1"))
                chbBaidu.Checked = true;
            else
                chbBaidu.Checked = false;

            if (hashEngines.Contains("10"))
                chb360.Checked = true;
            else
                chb360.Checked = false;

            if (hashEngines.Contains("3"))
                chbSouGou.Checked = true;
            else
                chbSouGou.Checked = false;
        }

        /// <summary>
        /// Copies the two saved monitor flags onto their boxes; setting chkDes here also fires
        /// chkDes_CheckedChanged, which enables or clears motAllYn.
        /// </summary>
        public void initCheckedMonitorStates()
        {
            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MonitorAllDomainsYn)
                motAllYn.Checked = true;
            else
                motAllYn.Checked = false;
            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MonitorDesDetailYn)
                chkDes.Checked = true;
            else
                chkDes.Checked = false;
        }

        private void chkSaveHtml_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtSavePath_ButtonClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 监测所有没有出结果的数据
        /// </summary>
        private void chkDes_CheckedChanged(object sender, EventArgs e)
        {
            // motAllYn works only together with chkDes. Unchecking chkDes also clears motAllYn, so
            // "all results" can be saved as true only alongside "description detail".
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
                motAllYn.Enabled = true;
            else
            {
                motAllYn.Enabled = false;
                motAllYn.Checked = false;
            }
        }

        private void popupFrmRankInfoBoard()
        {
            // Side is read from the flags that btnSaveConfig_Click just saved. The last branch
            // gives the same Both as the default, which also covers both flags being set.
            Side side = Side.Both;
            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly)
            {
                side = Side.Left;
            }
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft)
            {
                side = Side.Right;
            }
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly == false
                && UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft == false)
            {
                side = Side.Both;
            }
            List<SearchEngine> searchEngines = new List<SearchEngine>();
            // Device 0 picks the PC engines and any other value picks the mobile ones, in the
            // order 百度, 360, 搜狗.
            int type = Convert.ToInt32(rdo_device.EditValue);
            if (type == 0)
            {
                if (chbBaidu.Checked)
                    searchEngines.Add(SearchEngine.Baidu);
                if (chb360.Checked)
                    searchEngines.Add(SearchEngine._360);
                if (chbSouGou.Checked)
                    searchEngines.Add(SearchEngine.Sogou);
            }
            else
            {
                if (chbBaidu.Checked)
                    searchEngines.Add(SearchEngine.BaiduMobile);
                if (chb360.Checked)
                    searchEngines.Add(SearchEngine._360Mobile);
                if (chbSouGou.Checked)
                    searchEngines.Add(SearchEngine.SogouMobile);
            }
            // Lines from competeDomains.txt are appended to CompetitorSite in memory before the
            // board opens; SaveConfig is not called here.
            ReadCompetDomainsFromConfig();

            // ShowDialog blocks until the board closes. The board gets the keyword grid itself,
            // not a copy of its data.
            FrmRankInfoBoard frm = new FrmRankInfoBoard(agCell1,
                                                        side,
                                                        getRegion(),
                                                        searchEngines,
                                                        chkDes.Checked,
                                                        motAllYn.Checked,
                                                        MonitorType.Rank,
                                                        type);
            frm.ShowDialog();
        }

        /// <summary>
        /// 从competeDomains.txt读入预设置竞争对手域名
        /// </summary>
        private void ReadCompetDomainsFromConfig()
        {
            // The relative path resolves against the current working directory, and the file is
            // read as GBK. Each line is joined with '|': a setting "a.com" plus lines "b.com" and
            // "c.com" becomes "a.com|b.com|c.com". Any exception is logged and swallowed, and the
            // setting changes only if reading finishes.
            try
            {
                string comeSites = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite;
                string path = "competeDomains.txt";
                FileInfo fi = new FileInfo(path);
                if (fi.Exists)
                {
                    using (StreamReader sr = new StreamReader(fi.FullName, Encoding.GetEncoding("gbk")))
                    {
                        while (!sr.EndOfStream)
                        {
                            string str = sr.ReadLine();
                            if (string.IsNullOrEmpty(comeSites))
                            {
                                comeSites = str;
                            }
                            else
                            {
                                comeSites += ("|" + str);
                            }
                        }
                    }
                    UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite = comeSites;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Pairs the current region code with the text shown in lb_region.
        /// </summary>
        private RemoteRegion getRegion()
        {
            return new RemoteRegion(curRegionCode,lb_region.Text);
        }

        /// <summary>
        /// Joins the checked codes with '|': 百度 and 360 give "1|10". None checked gives an empty
        /// string, and initCheckedSearchEngines ignores an empty value when loading.
        /// </summary>
        private void setCheckedSearchEngineSettings()
        {
            string engines = string.Empty;
            List<string> lstEngines = new List<string>();
            if (chbBaidu.Checked)
                lstEngines.Add("1");
            if (chb360.Checked)
                lstEngines.Add("10");
            if (chbSouGou.Checked)
                lstEngines.Add("3");
            for (int i = 0; i < lstEngines.Count; i++)
            {
                if (i < (lstEngines.Count - 1))
                    engines += lstEngines[i] + "|";
                else
                    engines += lstEngines[i];
            }
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckedSearchEngines = engines;
        }

        private void textBox_pageno_KeyPress(object sender, KeyPressEventArgs e)
        {
            // CheckIntegerFormat filters each key press so the page-count box takes integer input.
            CLFunction.CheckIntegerFormat(sender, e);
        }

        /// <summary>
        /// On OK, the label is taken from the region map using the dialog's code and curRegionCode
        /// is updated; Cancel changes nothing.
        /// </summary>
        private void labelControl1_Click(object sender, EventArgs e)
        {
            FrmRankRegion frm = new FrmRankRegion();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, string> map = RegionConfig.GetInstance().GetMap();
                lb_region.Text = map[frm.RegionCode];
                curRegionCode = frm.RegionCode;
            }
        }

        private void x(object sender, EventArgs e)
        {

        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container's components along with the control.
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
        /// Designer layout. The positions and heights set here are the baseline that
        /// DoAddCompeSiteEvent and DoDeleteCompeSiteEvent shift row by row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMRank));
            this.btnExport_price_Rank = new NorraTor.Controls.ImgButton();
            this.btnExcute_Rank = new NorraTor.Controls.ImgButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAddCompeSite = new System.Windows.Forms.Panel();
            this.imglistdelete = new System.Windows.Forms.ImageList(this.components);
            this.linkutf = new System.Windows.Forms.LinkLabel();
            this.lblutf = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnGetFile = new NorraTor.Controls.ImgButton();
            this.btnEmpty = new NorraTor.Controls.ImgButton();
            this.group_rank = new System.Windows.Forms.GroupBox();
            this.pnlBlowResult = new System.Windows.Forms.Panel();
            this.motAllYn = new System.Windows.Forms.CheckBox();
            this.chkDes = new System.Windows.Forms.CheckBox();
            this.cmb_mysite = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlCompeSites = new System.Windows.Forms.Panel();
            this.cmb_compt_site = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlBlowCompeSite = new System.Windows.Forms.Panel();
            this.rdo_device = new DevExpress.XtraEditors.RadioGroup();
            this.chk_side2 = new DevExpress.XtraEditors.CheckEdit();
            this.chk_side1 = new DevExpress.XtraEditors.CheckEdit();
            this.chkSaveHtml = new System.Windows.Forms.CheckBox();
            this.textBox_pageno = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.group_agent = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_region = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.group_trackPlatform = new System.Windows.Forms.GroupBox();
            this.chb360 = new System.Windows.Forms.CheckBox();
            this.chbSouGou = new System.Windows.Forms.CheckBox();
            this.cmbAccount = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.chbBaidu = new System.Windows.Forms.CheckBox();
            this.btnSaveConfig = new NorraTor.Controls.ImgButton();
            this.agCell1 = new NorraTor.Controls.AGCell();
            this.panel2.SuspendLayout();
            this.group_rank.SuspendLayout();
            this.pnlBlowResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_mysite.Properties)).BeginInit();
            this.pnlCompeSites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_compt_site.Properties)).BeginInit();
            this.pnlBlowCompeSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_device.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_side2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_side1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_pageno.Properties)).BeginInit();
            this.group_agent.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.group_trackPlatform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport_price_Rank
            // 
            this.btnExport_price_Rank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport_price_Rank.BackColor = System.Drawing.Color.Transparent;
            this.btnExport_price_Rank.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport_price_Rank.BodyImage")));
            this.btnExport_price_Rank.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport_price_Rank.BodyImage_Move")));
            this.btnExport_price_Rank.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport_price_Rank.BodyImage_Selected")));
            this.btnExport_price_Rank.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExport_price_Rank.LeftImage = null;
            this.btnExport_price_Rank.LeftImage_Move = null;
            this.btnExport_price_Rank.LeftImage_Selected = null;
            this.btnExport_price_Rank.Location = new System.Drawing.Point(602, 6);
            this.btnExport_price_Rank.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport_price_Rank.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport_price_Rank.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport_price_Rank.MainText = "导出数据";
            this.btnExport_price_Rank.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport_price_Rank.MainTextPaddingLeft = 0;
            this.btnExport_price_Rank.Name = "btnExport_price_Rank";
            this.btnExport_price_Rank.Size = new System.Drawing.Size(87, 26);
            this.btnExport_price_Rank.TabIndex = 92;
            this.btnExport_price_Rank.ThisControlSelected = false;
            this.btnExport_price_Rank.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExport_price_Click);
            // 
            // btnExcute_Rank
            // 
            this.btnExcute_Rank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcute_Rank.BackColor = System.Drawing.Color.Transparent;
            this.btnExcute_Rank.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExcute_Rank.BodyImage")));
            this.btnExcute_Rank.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExcute_Rank.BodyImage_Move")));
            this.btnExcute_Rank.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExcute_Rank.BodyImage_Selected")));
            this.btnExcute_Rank.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExcute_Rank.LeftImage = null;
            this.btnExcute_Rank.LeftImage_Move = null;
            this.btnExcute_Rank.LeftImage_Selected = null;
            this.btnExcute_Rank.Location = new System.Drawing.Point(514, 6);
            this.btnExcute_Rank.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExcute_Rank.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExcute_Rank.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExcute_Rank.MainText = "开始执行";
            this.btnExcute_Rank.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExcute_Rank.MainTextPaddingLeft = 0;
            this.btnExcute_Rank.Name = "btnExcute_Rank";
            this.btnExcute_Rank.Size = new System.Drawing.Size(87, 26);
            this.btnExcute_Rank.TabIndex = 91;
            this.btnExcute_Rank.ThisControlSelected = false;
            this.btnExcute_Rank.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnExcute_Click);
            // 
            // pnlAddCompeSite
            // 
            this.pnlAddCompeSite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlAddCompeSite.BackgroundImage")));
            this.pnlAddCompeSite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlAddCompeSite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlAddCompeSite.Location = new System.Drawing.Point(127, 7);
            this.pnlAddCompeSite.Name = "pnlAddCompeSite";
            this.pnlAddCompeSite.Size = new System.Drawing.Size(12, 12);
            this.pnlAddCompeSite.TabIndex = 52;
            this.toolTip1.SetToolTip(this.pnlAddCompeSite, "添加竞争对手域名");
            this.pnlAddCompeSite.Click += new System.EventHandler(this.pnlAddCompeSite_Click);
            // 
            // imglistdelete
            // 
            this.imglistdelete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistdelete.ImageStream")));
            this.imglistdelete.TransparentColor = System.Drawing.Color.Transparent;
            this.imglistdelete.Images.SetKeyName(0, "88.png");
            this.imglistdelete.Images.SetKeyName(1, "请选择您的账户.png");
            // 
            // linkutf
            // 
            this.linkutf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkutf.AutoSize = true;
            this.linkutf.Location = new System.Drawing.Point(507, 10);
            this.linkutf.Name = "linkutf";
            this.linkutf.Size = new System.Drawing.Size(0, 18);
            this.linkutf.TabIndex = 95;
            this.linkutf.Visible = false;
            this.linkutf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkutf_LinkClicked);
            // 
            // lblutf
            // 
            this.lblutf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblutf.AutoSize = true;
            this.lblutf.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblutf.Location = new System.Drawing.Point(300, 15);
            this.lblutf.Name = "lblutf";
            this.lblutf.Size = new System.Drawing.Size(102, 25);
            this.lblutf.TabIndex = 94;
            this.lblutf.Text = "结果文件:";
            this.lblutf.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnGetFile);
            this.panel2.Controls.Add(this.btnEmpty);
            this.panel2.Controls.Add(this.linkutf);
            this.panel2.Controls.Add(this.lblutf);
            this.panel2.Controls.Add(this.btnExcute_Rank);
            this.panel2.Controls.Add(this.btnExport_price_Rank);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(282, 554);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(692, 37);
            this.panel2.TabIndex = 97;
            // 
            // btnGetFile
            // 
            this.btnGetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGetFile.BackColor = System.Drawing.Color.Transparent;
            this.btnGetFile.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage")));
            this.btnGetFile.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage_Move")));
            this.btnGetFile.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnGetFile.BodyImage_Selected")));
            this.btnGetFile.ControlSize = new System.Drawing.Size(87, 26);
            this.btnGetFile.LeftImage = null;
            this.btnGetFile.LeftImage_Move = null;
            this.btnGetFile.LeftImage_Selected = null;
            this.btnGetFile.Location = new System.Drawing.Point(107, 6);
            this.btnGetFile.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetFile.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGetFile.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnGetFile.MainText = "获取文件";
            this.btnGetFile.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetFile.MainTextPaddingLeft = 0;
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new System.Drawing.Size(87, 26);
            this.btnGetFile.TabIndex = 98;
            this.btnGetFile.ThisControlSelected = false;
            this.btnGetFile.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnGetFile_ControlSelected);
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = System.Drawing.Color.Transparent;
            this.btnEmpty.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage")));
            this.btnEmpty.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage_Move")));
            this.btnEmpty.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnEmpty.BodyImage_Selected")));
            this.btnEmpty.ControlSize = new System.Drawing.Size(106, 26);
            this.btnEmpty.LeftImage = null;
            this.btnEmpty.LeftImage_Move = null;
            this.btnEmpty.LeftImage_Selected = null;
            this.btnEmpty.Location = new System.Drawing.Point(0, 6);
            this.btnEmpty.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmpty.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEmpty.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnEmpty.MainText = "清空输入信息";
            this.btnEmpty.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEmpty.MainTextPaddingLeft = 0;
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(106, 26);
            this.btnEmpty.TabIndex = 97;
            this.btnEmpty.ThisControlSelected = false;
            this.btnEmpty.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnEmpty_ControlSelected);
            // 
            // group_rank
            // 
            this.group_rank.BackColor = System.Drawing.Color.White;
            this.group_rank.Controls.Add(this.pnlBlowResult);
            this.group_rank.Controls.Add(this.cmb_mysite);
            this.group_rank.Controls.Add(this.pnlCompeSites);
            this.group_rank.Controls.Add(this.pnlBlowCompeSite);
            this.group_rank.Controls.Add(this.label14);
            this.group_rank.Controls.Add(this.label15);
            this.group_rank.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.group_rank.Location = new System.Drawing.Point(4, 100);
            this.group_rank.Name = "group_rank";
            this.group_rank.Size = new System.Drawing.Size(274, 250);
            this.group_rank.TabIndex = 120;
            this.group_rank.TabStop = false;
            this.group_rank.Text = "排名监测设置";
            // 
            // pnlBlowResult
            // 
            this.pnlBlowResult.Controls.Add(this.motAllYn);
            this.pnlBlowResult.Controls.Add(this.chkDes);
            this.pnlBlowResult.Location = new System.Drawing.Point(5, 201);
            this.pnlBlowResult.Name = "pnlBlowResult";
            this.pnlBlowResult.Size = new System.Drawing.Size(268, 38);
            this.pnlBlowResult.TabIndex = 137;
            // 
            // motAllYn
            // 
            this.motAllYn.AutoSize = true;
            this.motAllYn.Enabled = false;
            this.motAllYn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.motAllYn.Location = new System.Drawing.Point(118, 4);
            this.motAllYn.Name = "motAllYn";
            this.motAllYn.Size = new System.Drawing.Size(158, 31);
            this.motAllYn.TabIndex = 140;
            this.motAllYn.Text = "监测所有结果";
            this.motAllYn.UseVisualStyleBackColor = true;
            // 
            // chkDes
            // 
            this.chkDes.AutoSize = true;
            this.chkDes.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chkDes.Location = new System.Drawing.Point(6, 4);
            this.chkDes.Name = "chkDes";
            this.chkDes.Size = new System.Drawing.Size(158, 31);
            this.chkDes.TabIndex = 11;
            this.chkDes.Text = "监测描述详情";
            this.chkDes.UseVisualStyleBackColor = true;
            this.chkDes.CheckedChanged += new System.EventHandler(this.chkDes_CheckedChanged);
            // 
            // cmb_mysite
            // 
            this.cmb_mysite.Location = new System.Drawing.Point(120, 21);
            this.cmb_mysite.Name = "cmb_mysite";
            this.cmb_mysite.Properties.AllowMouseWheel = false;
            this.cmb_mysite.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmb_mysite.Properties.Appearance.Options.UseFont = true;
            this.cmb_mysite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_mysite.Size = new System.Drawing.Size(121, 34);
            this.cmb_mysite.TabIndex = 4;
            this.cmb_mysite.LostFocus += new System.EventHandler(this.cmbSite_LostFocus);
            // 
            // pnlCompeSites
            // 
            this.pnlCompeSites.BackColor = System.Drawing.Color.Transparent;
            this.pnlCompeSites.Controls.Add(this.cmb_compt_site);
            this.pnlCompeSites.Controls.Add(this.pnlAddCompeSite);
            this.pnlCompeSites.Location = new System.Drawing.Point(120, 50);
            this.pnlCompeSites.Name = "pnlCompeSites";
            this.pnlCompeSites.Size = new System.Drawing.Size(151, 26);
            this.pnlCompeSites.TabIndex = 102;
            // 
            // cmb_compt_site
            // 
            this.cmb_compt_site.Location = new System.Drawing.Point(0, 0);
            this.cmb_compt_site.Name = "cmb_compt_site";
            this.cmb_compt_site.Properties.AllowMouseWheel = false;
            this.cmb_compt_site.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmb_compt_site.Properties.Appearance.Options.UseFont = true;
            this.cmb_compt_site.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_compt_site.Size = new System.Drawing.Size(121, 34);
            this.cmb_compt_site.TabIndex = 5;
            this.cmb_compt_site.LostFocus += new System.EventHandler(this.cmbSite_LostFocus);
            // 
            // pnlBlowCompeSite
            // 
            this.pnlBlowCompeSite.BackColor = System.Drawing.Color.Transparent;
            this.pnlBlowCompeSite.Controls.Add(this.rdo_device);
            this.pnlBlowCompeSite.Controls.Add(this.chk_side2);
            this.pnlBlowCompeSite.Controls.Add(this.chk_side1);
            this.pnlBlowCompeSite.Controls.Add(this.chkSaveHtml);
            this.pnlBlowCompeSite.Controls.Add(this.textBox_pageno);
            this.pnlBlowCompeSite.Controls.Add(this.label12);
            this.pnlBlowCompeSite.Location = new System.Drawing.Point(5, 75);
            this.pnlBlowCompeSite.Name = "pnlBlowCompeSite";
            this.pnlBlowCompeSite.Size = new System.Drawing.Size(268, 120);
            this.pnlBlowCompeSite.TabIndex = 130;
            // 
            // rdo_device
            // 
            this.rdo_device.EditValue = 0;
            this.rdo_device.Location = new System.Drawing.Point(14, 31);
            this.rdo_device.Name = "rdo_device";
            this.rdo_device.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdo_device.Properties.Appearance.Options.UseFont = true;
            this.rdo_device.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdo_device.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "PC"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "移动")});
            this.rdo_device.Size = new System.Drawing.Size(137, 35);
            this.rdo_device.TabIndex = 105;
            // 
            // chk_side2
            // 
            this.chk_side2.EditValue = true;
            this.chk_side2.Location = new System.Drawing.Point(80, 62);
            this.chk_side2.Name = "chk_side2";
            this.chk_side2.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_side2.Properties.Appearance.Options.UseFont = true;
            this.chk_side2.Properties.Caption = "右侧";
            this.chk_side2.Size = new System.Drawing.Size(72, 32);
            this.chk_side2.TabIndex = 104;
            // 
            // chk_side1
            // 
            this.chk_side1.EditValue = true;
            this.chk_side1.Location = new System.Drawing.Point(15, 62);
            this.chk_side1.Name = "chk_side1";
            this.chk_side1.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_side1.Properties.Appearance.Options.UseFont = true;
            this.chk_side1.Properties.Caption = "左侧";
            this.chk_side1.Size = new System.Drawing.Size(59, 32);
            this.chk_side1.TabIndex = 103;
            // 
            // chkSaveHtml
            // 
            this.chkSaveHtml.AutoSize = true;
            this.chkSaveHtml.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chkSaveHtml.Location = new System.Drawing.Point(7, 92);
            this.chkSaveHtml.Name = "chkSaveHtml";
            this.chkSaveHtml.Size = new System.Drawing.Size(238, 31);
            this.chkSaveHtml.TabIndex = 10;
            this.chkSaveHtml.Text = "同时保存抓取到的页面";
            this.chkSaveHtml.UseVisualStyleBackColor = true;
            this.chkSaveHtml.CheckedChanged += new System.EventHandler(this.chkSaveHtml_CheckedChanged);
            // 
            // textBox_pageno
            // 
            this.textBox_pageno.Location = new System.Drawing.Point(115, 3);
            this.textBox_pageno.Name = "textBox_pageno";
            this.textBox_pageno.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_pageno.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.textBox_pageno.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.textBox_pageno.Properties.Appearance.Options.UseBackColor = true;
            this.textBox_pageno.Properties.Appearance.Options.UseFont = true;
            this.textBox_pageno.Properties.Appearance.Options.UseForeColor = true;
            this.textBox_pageno.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textBox_pageno.Size = new System.Drawing.Size(121, 34);
            this.textBox_pageno.TabIndex = 6;
            this.textBox_pageno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_pageno_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(16, 6);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(132, 27);
            this.label12.TabIndex = 102;
            this.label12.Text = "排名监测页数";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(21, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 27);
            this.label14.TabIndex = 100;
            this.label14.Text = "我方域名";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(21, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(132, 27);
            this.label15.TabIndex = 101;
            this.label15.Text = "竞争对手域名";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "请选择您的账户.png");
            // 
            // group_agent
            // 
            this.group_agent.BackColor = System.Drawing.Color.White;
            this.group_agent.Controls.Add(this.label2);
            this.group_agent.Controls.Add(this.lb_region);
            this.group_agent.Controls.Add(this.labelControl1);
            this.group_agent.Controls.Add(this.label1);
            this.group_agent.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.group_agent.Location = new System.Drawing.Point(3, 353);
            this.group_agent.Name = "group_agent";
            this.group_agent.Size = new System.Drawing.Size(274, 50);
            this.group_agent.TabIndex = 138;
            this.group_agent.TabStop = false;
            this.group_agent.Text = "地域";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(39, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(302, 27);
            this.label2.TabIndex = 141;
            this.label2.Text = "(搜狗，360平台仅支持本地监测)";
            this.label2.Click += new System.EventHandler(this.x);
            // 
            // lb_region
            // 
            this.lb_region.AutoSize = true;
            this.lb_region.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lb_region.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_region.Location = new System.Drawing.Point(76, 23);
            this.lb_region.Name = "lb_region";
            this.lb_region.Size = new System.Drawing.Size(52, 27);
            this.lb_region.TabIndex = 140;
            this.lb_region.Text = "北京";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl1.Location = new System.Drawing.Point(232, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 28);
            this.labelControl1.TabIndex = 139;
            this.labelControl1.Text = "设置";
            this.labelControl1.Click += new System.EventHandler(this.labelControl1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 27);
            this.label1.TabIndex = 101;
            this.label1.Text = "查询地域：";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoScroll = true;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.group_trackPlatform);
            this.pnlLeft.Controls.Add(this.btnSaveConfig);
            this.pnlLeft.Controls.Add(this.group_agent);
            this.pnlLeft.Controls.Add(this.group_rank);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(282, 591);
            this.pnlLeft.TabIndex = 96;
            // 
            // group_trackPlatform
            // 
            this.group_trackPlatform.BackColor = System.Drawing.Color.White;
            this.group_trackPlatform.Controls.Add(this.chb360);
            this.group_trackPlatform.Controls.Add(this.chbSouGou);
            this.group_trackPlatform.Controls.Add(this.cmbAccount);
            this.group_trackPlatform.Controls.Add(this.chbBaidu);
            this.group_trackPlatform.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.group_trackPlatform.Location = new System.Drawing.Point(4, 3);
            this.group_trackPlatform.Name = "group_trackPlatform";
            this.group_trackPlatform.Size = new System.Drawing.Size(274, 97);
            this.group_trackPlatform.TabIndex = 101;
            this.group_trackPlatform.TabStop = false;
            this.group_trackPlatform.Text = "监测目标平台";
            // 
            // chb360
            // 
            this.chb360.AutoSize = true;
            this.chb360.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chb360.Location = new System.Drawing.Point(25, 46);
            this.chb360.Name = "chb360";
            this.chb360.Size = new System.Drawing.Size(74, 31);
            this.chb360.TabIndex = 171;
            this.chb360.Text = "360";
            this.chb360.UseVisualStyleBackColor = true;
            // 
            // chbSouGou
            // 
            this.chbSouGou.AutoSize = true;
            this.chbSouGou.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chbSouGou.Location = new System.Drawing.Point(25, 68);
            this.chbSouGou.Name = "chbSouGou";
            this.chbSouGou.Size = new System.Drawing.Size(96, 31);
            this.chbSouGou.TabIndex = 2;
            this.chbSouGou.Text = "搜狗   ";
            this.chbSouGou.UseVisualStyleBackColor = true;
            // 
            // cmbAccount
            // 
            this.cmbAccount.Location = new System.Drawing.Point(55, 106);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.Appearance.Options.UseFont = true;
            this.cmbAccount.Properties.AppearanceDropDown.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.cmbAccount.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbAccount.Properties.NullText = "请选择账户";
            this.cmbAccount.Size = new System.Drawing.Size(190, 34);
            this.cmbAccount.TabIndex = 170;
            this.cmbAccount.Visible = false;
            // 
            // chbBaidu
            // 
            this.chbBaidu.AutoSize = true;
            this.chbBaidu.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.chbBaidu.Location = new System.Drawing.Point(25, 24);
            this.chbBaidu.Name = "chbBaidu";
            this.chbBaidu.Size = new System.Drawing.Size(78, 31);
            this.chbBaidu.TabIndex = 1;
            this.chbBaidu.Text = "百度";
            this.chbBaidu.UseVisualStyleBackColor = true;
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveConfig.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage")));
            this.btnSaveConfig.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage_Move")));
            this.btnSaveConfig.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnSaveConfig.BodyImage_Selected")));
            this.btnSaveConfig.ControlSize = new System.Drawing.Size(87, 26);
            this.btnSaveConfig.LeftImage = null;
            this.btnSaveConfig.LeftImage_Move = null;
            this.btnSaveConfig.LeftImage_Selected = null;
            this.btnSaveConfig.Location = new System.Drawing.Point(4, 410);
            this.btnSaveConfig.MainFont = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnSaveConfig.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveConfig.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnSaveConfig.MainText = "应用";
            this.btnSaveConfig.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveConfig.MainTextPaddingLeft = 0;
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(87, 26);
            this.btnSaveConfig.TabIndex = 16;
            this.btnSaveConfig.ThisControlSelected = false;
            this.btnSaveConfig.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.btnSaveConfig_Click);
            // 
            // agCell1
            // 
            this.agCell1.AGCellFormat = null;
            this.agCell1.AGCellFormatWidth = null;
            this.agCell1.AutoScroll = true;
            this.agCell1.DelAsWholeRow = false;
            this.agCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agCell1.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.agCell1.LinkColumn = -1;
            this.agCell1.LinkFileNameDic = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("agCell1.LinkFileNameDic")));
            this.agCell1.Location = new System.Drawing.Point(282, 0);
            this.agCell1.Margin = new System.Windows.Forms.Padding(4);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new System.Drawing.Size(692, 554);
            this.agCell1.TabIndex = 98;
            // 
            // SEMRank
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.agCell1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlLeft);
            this.Name = "SEMRank";
            this.Size = new System.Drawing.Size(974, 591);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.group_rank.ResumeLayout(false);
            this.group_rank.PerformLayout();
            this.pnlBlowResult.ResumeLayout(false);
            this.pnlBlowResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_mysite.Properties)).EndInit();
            this.pnlCompeSites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmb_compt_site.Properties)).EndInit();
            this.pnlBlowCompeSite.ResumeLayout(false);
            this.pnlBlowCompeSite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_device.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_side2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_side1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_pageno.Properties)).EndInit();
            this.group_agent.ResumeLayout(false);
            this.group_agent.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.group_trackPlatform.ResumeLayout(false);
            this.group_trackPlatform.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NorraTor.Controls.ImgButton btnExport_price_Rank;
        private NorraTor.Controls.ImgButton btnExcute_Rank;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imglistdelete;
        private System.Windows.Forms.LinkLabel linkutf;
        private System.Windows.Forms.Label lblutf;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox group_rank;
        private System.Windows.Forms.Panel pnlBlowCompeSite;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox group_agent;
        private System.Windows.Forms.Panel pnlLeft;
        /// <summary>
        /// Keyword grid: tab 0 is the editable input that the execute checks test for emptiness and
        /// that FrmRankInfoBoard receives.
        /// </summary>
        private NorraTor.Controls.AGCell agCell1;
        private NorraTor.Controls.ImgButton btnEmpty;
        private NorraTor.Controls.ImgButton btnSaveConfig;
        private System.Windows.Forms.ImageList imageList1;
        private NorraTor.Controls.ImgButton btnGetFile;
        /// <summary>
        /// Holds the competitor rows as alternating combo and delete-panel controls, starting with
        /// the template combo and the add button.
        /// </summary>
        private System.Windows.Forms.Panel pnlCompeSites;
        /// <summary>
        /// Add button; it is hidden when a row is added at index 4 and shown again after any
        /// delete.
        /// </summary>
        private System.Windows.Forms.Panel pnlAddCompeSite;
        private System.Windows.Forms.CheckBox chkSaveHtml;
        private System.Windows.Forms.GroupBox group_trackPlatform;
        private System.Windows.Forms.CheckBox chbSouGou;
        private System.Windows.Forms.CheckBox chbBaidu;
        private DevExpress.XtraEditors.TextEdit textBox_pageno;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cmb_mysite;
        /// <summary>
        /// Template row: its Left, Width and Height size every added row and set the row step of
        /// Height + 2.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmb_compt_site;
        private System.Windows.Forms.CheckBox chkDes;
        private System.Windows.Forms.CheckBox motAllYn;
        private System.Windows.Forms.Panel pnlBlowResult;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Label lb_region;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Right (PC) or bottom (mobile) side box; together with chk_side1 it sets LeftOnly and
        /// IgnoreLeft.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chk_side2;
        private DevExpress.XtraEditors.CheckEdit chk_side1;
        /// <summary>
        /// Device choice: 0 is PC and 1 is mobile; it selects the side labels and the engine
        /// variants.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rdo_device;
        private System.Windows.Forms.CheckBox chb360;
        private System.Windows.Forms.Label label2;
    }
}
