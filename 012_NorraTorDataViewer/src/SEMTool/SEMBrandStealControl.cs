/*
 * Sets up a WinForms control for a brand-keyword monitoring run. A left panel picks the search
 * engines, our own domain, the page count, the ad side and the region, and a spreadsheet grid
 * holds keyword and brand-word rows. The current user's SEMSettings, reached through the
 * UserInfoHelper singleton, is the shared state: the constructor reads it, the apply button writes
 * it back, and the run button fills it before opening FrmRankInfoBoard modally. Domains typed into
 * the site combo collect in an in-memory DataTable, which is seeded from the saved domains on Load
 * and merged back into the settings on apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Controls;
using NorraTor.DataController;
using NorraTor.DataViewer.DataViewer.SEMTool;
using NorraTor.Function;
using GarraVia.Entity;
using DevExpress.XtraEditors;

namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// The designer-built controls are declared at the bottom of the class; every init method here
    /// touches them, so InitializeComponent must run before anything else.
    /// </summary>
    public class SEMBrandStealControl : UserControl
    {
        readonly NorraTor.Common.Config.Agent readAgent = null;
        /// <summary>
        /// Column headers and widths of the keyword sheet; btnGetFile_ControlSelected also uses
        /// formatPrice.Length as the column count for imported files.
        /// </summary>
        string[] formatPrice;
        double[] formatPriceWidth;

        private string username;
        private string password;
        private string agentName;
        private string agentIP;

        /// <summary>
        /// Exposes seTypeList, which setSeType fills with the numeric engine codes 1, 10 and 3;
        /// popupFrmRankInfoBoard builds its own local list and does not read this one.
        /// </summary>
        public List<int> SeTypeList
        {
            get { return seTypeList; }
            set { seTypeList = value; }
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

        public string AgentName
        {
            get { return agentName; }
            set { agentName = value; }
        }

        public string AgentIP
        {
            get { return agentIP; }
            set { agentIP = value; }
        }

        /// <summary>
        /// Order matters: initPriceSheet renames sheet 0 to the name that initPriceFormat then
        /// looks up, and the saved settings are restored only after the designer has created the
        /// controls.
        /// </summary>
        public SEMBrandStealControl()
        {
            InitializeComponent();
            InitRegion();
            initPriceSheet();
            initPriceFormat(); //价格格式
            initCheckedSearchEngines(); //监测搜索平台
            initEvents();

            cmb_mysite.EditValue = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
            textBox_pageno.Text = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO.ToString();
            chkSaveHtml.Checked = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal;
            // cmb_mysite also has Properties.Leave wired to cmbSite_LostFocus in
            // InitializeComponent, so leaving the box strips quotes and then normalises and
            // registers the domain.
            cmb_mysite.LostFocus += new EventHandler(cmb_mysite_LostFocus);
        }

        /// <summary>
        /// Restores the saved region code; if the region map lacks it, for example the default 0,
        /// the label shows a prompt and checkValidation later refuses to run.
        /// </summary>
        private void InitRegion()
        {
            curRegionCode = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RegionCode;
            Dictionary<int, string> map = RegionConfig.GetInstance().GetMap();
            if (map.ContainsKey(curRegionCode))
            {
                lb_region.Text = map[curRegionCode];
            }
            else
            {
                lb_region.Text = "请选择地域";
            }
        }

        /// <summary>
        /// 0 means no region chosen; checkValidation blocks a run while it stays 0.
        /// </summary>
        private int curRegionCode = 0;

        /// <summary>
        /// Joins the checked engine codes with "|" in the fixed order Baidu, 360, Sogou: all three
        /// give "1|10|3", only 360 and Sogou give "10|3", none gives an empty string.
        /// </summary>
        private void setCheckedSearchEngineSettings()
        {
            string sb = string.Empty;
            List<string> list = new List<string>();
            if (chbBaidu.Checked)
                list.Add("1");
            if (chb360.Checked)
                list.Add("10");
            if (chbSouGou.Checked)
                list.Add("3");

            for (int i = 0; i < list.Count; i++)
            {
                if (i < list.Count - 1)
                    sb = sb + list[i] + "|";
                else
                    sb = sb + list[i];
            }
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckedSearchEngines = sb;
        }

        /// <summary>
        /// Inverse of setCheckedSearchEngineSettings; a null or empty setting leaves the designer
        /// defaults untouched, otherwise each box is set by membership, so "3|1" checks Baidu and
        /// Sogou whatever the order.
        /// </summary>
        public void initCheckedSearchEngines()
        {
            string str = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckedSearchEngines;
            if (string.IsNullOrEmpty(str)) return;
            string[] ss = str.Split("|".ToCharArray());
            HashSet<string> iss = new HashSet<string>(ss);

            if (iss.Contains("1"))
                chbBaidu.Checked = true;
            else
                chbBaidu.Checked = false;

            if (iss.Contains("10"))
                chb360.Checked = true;
            else
                chb360.Checked = false;

            if (iss.Contains("3"))
                chbSouGou.Checked = true;
            else
                chbSouGou.Checked = false;
        }

        /// <summary>
        /// Trims the text, ignores blanks and removes single quotes before writing the value back
        /// into the editor.
        /// </summary>
        private void cmb_mysite_LostFocus(object sender, EventArgs e)
        {
            var txt = sender as ComboBoxEdit;
            var text = txt.Text.Trim();
            if (string.IsNullOrEmpty(text)) return;
            text = text.Replace("'", "");
            txt.EditValue = text;
        }

        /// <summary>
        /// Clears the items first so rebinding never duplicates entries; a null or empty table
        /// leaves the list empty.
        /// </summary>
        public void BindComboSite(ComboBoxEdit compeSite, DataTable dt)
        {
            compeSite.Properties.Items.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    compeSite.Properties.Items.Add(dt.Rows[i]["inputURL"].ToString());
                }
            }
        }


        /// <summary>
        /// Working list of domains with columns id and inputURL; getDomainsData builds it on Load,
        /// and addDomain and ruleSet dereference it, so they rely on Load having run.
        /// </summary>
        DataTable dtCompeSite = null;
        private void getDomainsData()
        {
            dtCompeSite = null;
            dtCompeSite = new DataTable();
            dtCompeSite.Columns.Add("id", typeof(string));
            dtCompeSite.Columns.Add("inputURL", typeof(string));
            // The id is the index in the saved Domains list and blank entries are skipped, so
            // ["a.com","","b.com"] yields rows (0,a.com) and (2,b.com).
            for (int i = 0; i < UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Count; i++)
            {
                string domain = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains[i].Trim();
                if (string.IsNullOrEmpty(domain))
                    continue;
                dtCompeSite.Rows.Add(new string[] { i.ToString(), domain });
            }
        }

        private void initPriceSheet()
        {
            // The rename is bracketed by GetLock and ReleaseLock on the workbook.
            agCell1.Workbook.GetLock();
            agCell1.Workbook.ActiveWorkbook.Worksheets[0].Name = "嵌套监测";
            agCell1.Workbook.ReleaseLock();
        }

        private void initPriceFormat()
        {
            formatPrice = new string[] { "关键词", "品牌词" };
            formatPriceWidth = new double[] { 13, 13 };
            agCell1.InitWorkbookFormat("嵌套监测", formatPrice, formatPriceWidth);
        }

        private void initEvents()
        {
            agCell1.Workbook.ActiveTabChanged += new SpreadsheetGear.Windows.Forms.ActiveTabChangedEventHandler(Workbook_ActiveTabChanged);
        }

        void Workbook_ActiveTabChanged(object sender, SpreadsheetGear.Windows.Forms.ActiveTabChangedEventArgs e)
        {
            // Only the first tab, the input sheet, enables import, run and clear; switching to any
            // other tab disables all three.
            bool Enabled = agCell1.Workbook.ActiveTabIndex == 0;
            btnGetFile.Enabled = Enabled;
            btnExcute_Rank.Enabled = Enabled;
            btnEmpty.Enabled = Enabled;
        }
        List<int> seTypeList;

        #region 初始化按钮
        /// <summary>
        /// Uses the same numeric codes as the pipe string in setCheckedSearchEngineSettings.
        /// </summary>
        private void setSeType()
        {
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
        /// Checks run in order and only the first failure is reported; the page count is only
        /// tested for emptiness here because textBox_pageno_KeyPress restricts typing to integers.
        /// </summary>
        private bool checkValidation()
        {
            bool valid = true;
            if (!chbBaidu.Checked && !chb360.Checked && !chbSouGou.Checked)
            {
                InfoBox.Show("请先设置监测目标平台！", "提示");
                valid = false;
            }
            else if (string.IsNullOrEmpty(cmb_mysite.Text))
            {
                InfoBox.Show("请输入我方域名！", "提示");
                valid = false;
            }
            else if (string.IsNullOrEmpty(textBox_pageno.Text))
            {
                InfoBox.Show("请输入监测页数！", "提示");
                valid = false;
            }
            else if (agCell1.IsEmptyWorkbookView())
            {
                InfoBox.Show("请输入关键词信息！", "提示");
                valid = false;
            }
            else if (curRegionCode == 0)
            {
                InfoBox.Show("请选择地域！", "提示");
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// The side flags must be stored before the popup, since popupFrmRankInfoBoard reads
        /// LeftOnly and IgnoreLeft back from SEMSettings rather than from the radio buttons.
        /// </summary>
        private void btnExcute_Rank_clicked(object sender)
        {
            if (checkValidation())
            {
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite = cmb_mysite.Text;
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly = radio_leftonly.Checked;
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft = radio_rightonly.Checked;
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RegionCode = curRegionCode;
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal = chkSaveHtml.Checked;
                popupFrmRankInfoBoard();
            }
        }

        private void btnExcute_Rank_ControlSelected(object sender)
        {

        }

        /// <summary>
        /// Asks for confirmation, then clears only the currently active tab.
        /// </summary>
        private void btnEmpty_ControlSelected(object sender)
        {
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                agCell1.EmptyWorkbookView(agCell1.Workbook.ActiveTabIndex);
            }
        }

        /// <summary>
        /// Loads a file into sheet 0, limited to the two input columns.
        /// </summary>
        private void btnGetFile_ControlSelected(object sender)
        {
            agCell1.OpenFile(0, this.formatPrice.Length);
        }

        /// <summary>
        /// The engine part comes from the Baidu and Sogou boxes: both give "百度+搜狗", Baidu alone
        /// gives "百度+" trimmed to "百度", Sogou alone gives "搜狗" because appending to null yields
        /// just the right operand, and neither leaves that segment empty.
        /// </summary>
        private void btnExport_price_Rank_ControlSelected(object sender)
        {
            string seString = null;
            if (chbBaidu.Checked)
            {
                seString = "百度+";
            }

            if (chbSouGou.Checked)
            {
                seString += "搜狗";
            }
            string fileName = String.Format("{0}_{1}_{2}_{3}", UserInfoHelper.GetInstance().Account.UserName, "嵌套监测", seString == null ? null : seString.Trim('+'), DateTime.Now.ToString("yyyyMMdd"));
            NorraTor.Function.CLFunction.SaveAsExcel(agCell1.Workbook, fileName);
        }
        #endregion

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Builds the domain table before binding it, so the combo lists the saved domains.
        /// </summary>
        private void SEMBrandStealControl_Load(object sender, EventArgs e)
        {
            getDomainsData();
            this.BindComboSite(cmb_mysite, dtCompeSite);
        }

        /// <summary>
        /// The as-cast gives null for any other sender, which is then ignored.
        /// </summary>
        private void cmbSite_LostFocus(object sender, EventArgs e)
        {
            var txt = sender as ComboBoxEdit;
            if (txt != null)
                addDomain(txt);
        }

        /// <summary>
        /// Quotes are removed first because the host name is embedded in a quoted DataTable.Select
        /// filter; GetHostName reduces the input to a host, a row is added only when no row already
        /// has that inputURL, and its ID is the current row count.
        /// </summary>
        private void addDomain(ComboBoxEdit cmb)
        {
            string text = cmb.Text.Trim();
            if (string.IsNullOrEmpty(text)) return;

            text = text.Replace("'", "");
            text = CLFunction.GetHostName(text, false);
            var dts = dtCompeSite.Select(string.Format("inputURL='{0}'", text));
            if (dts == null || dts.Length == 0)
            {
                DataRow dr = dtCompeSite.NewRow();
                dr["ID"] = dtCompeSite.Rows.Count.ToString();
                dr["inputURL"] = text;
                dtCompeSite.Rows.Add(dr);
                cmb.Properties.Items.Add(text);
            }
            // The editor always ends up showing the normalised host, whether it was new or already
            // listed.
            cmb.EditValue = text;
        }

        /// <summary>
        /// A null sender applies the settings without the success message.
        /// </summary>
        private void btnSaveConfig_ControlSelected(object sender)
        {
            ruleSet();
            if (sender != null)
            {
                InfoBox.Show("应用成功！");
            }
        }

        /// <summary>
        /// The page count is saved only if it parses, and the current combo text is registered via
        /// addDomain before the merge so it is included. Domains are only appended, never removed,
        /// and empty or already-saved ones are skipped. updateDomain runs last, after every field
        /// is set.
        /// </summary>
        private void ruleSet()
        {
            int pageno = 0;
            if (int.TryParse(textBox_pageno.Text, out pageno))
            {
                UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO = pageno;
            }
            this.addDomain(cmb_mysite);

            string domain;
            foreach (DataRow dr in dtCompeSite.Rows)
            {
                domain = dr["inputURL"].ToString().Trim();

                if (domain.Length == 0)
                {

                    continue;
                }
                if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Contains(domain))
                {
                    continue;
                }
                else
                {
                    UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Domains.Add(domain);
                }
            }
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite = Convert.ToString(cmb_mysite.EditValue);
            UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IsExistLocal = chkSaveHtml.Checked;
            setCheckedSearchEngineSettings();

            UserInfoHelper.GetInstance().Custom.UserConfig.updateDomain();
        }

        /// <summary>
        /// LeftOnly wins, then IgnoreLeft, otherwise BOTH; the radio buttons share a panel, so at
        /// most one of the two flags is true. Engines are listed in the order Baidu, Sogou, 360,
        /// and the dialog is modal, so this call returns only after it closes.
        /// </summary>
        private void popupFrmRankInfoBoard()
        {
            Side side = Side.BOTH;
            RemoteRegion remotereg = getRegion();
            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly)
                side = Side.LEFT;
            else if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft)
                side = Side.RIGHT;
            else if (!UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly && !UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft)
                side = Side.BOTH;
            List<SearchEngine> seTypeList = new List<SearchEngine>();
            if (chbBaidu.Checked)
                seTypeList.Add(SearchEngine.BAIDU);
            if (chbSouGou.Checked)
                seTypeList.Add(SearchEngine.SOUGOU);
            if (chb360.Checked)
                seTypeList.Add(SearchEngine.QIHOO360);

            FrmRankInfoBoard frmRankInfoBoard = new FrmRankInfoBoard(agCell1, side, remotereg, seTypeList, false, false, MonitorType.SEARCHSTEAL, 0);
            frmRankInfoBoard.ShowDialog();
        }

        /// <summary>
        /// Pairs the current code with the label text, which is the region name once one is chosen.
        /// </summary>
        private RemoteRegion getRegion()
        {
            return new RemoteRegion(curRegionCode, lb_region.Text);
        }

        private void textBox_pageno_KeyPress(object sender, KeyPressEventArgs e)
        {
            CLFunction.CheckIntegerFormat(sender, e);
        }

        /// <summary>
        /// Updates the label and the code only when the region dialog returns OK.
        /// </summary>
        private void labelControl1_Click(object sender, EventArgs e)
        {
            FrmRankRegion regionForm = new FrmRankRegion();
            if (regionForm.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, string> map = RegionConfig.GetInstance().GetMap();
                lb_region.Text = map[regionForm.RegionCode];
                curRegionCode = regionForm.RegionCode;
            }
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container along with the control.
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
        /// Lays out the settings panel docked left, the button bar docked bottom and the grid
        /// filling the rest, and wires every button's ControlSelected event, the combo's Leave
        /// event and the control's Load event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SEMBrandStealControl));
            this.panel1 = new Panel();
            this.btnSaveConfig = new ImgButton();
            this.group_agent = new GroupBox();
            this.label2 = new Label();
            this.lb_region = new Label();
            this.labelControl1 = new LabelControl();
            this.label1 = new Label();
            this.group_rank = new GroupBox();
            this.cmb_mysite = new ComboBoxEdit();
            this.chkSaveHtml = new CheckBox();
            this.pnlBlowCompeSite = new Panel();
            this.radio_rightonly = new RadioButton();
            this.radio_leftAndright = new RadioButton();
            this.radio_leftonly = new RadioButton();
            this.label14 = new Label();
            this.textBox_pageno = new TextEdit();
            this.label12 = new Label();
            this.group_trackPlatform = new GroupBox();
            this.chb360 = new CheckBox();
            this.chbSouGou = new CheckBox();
            this.chbBaidu = new CheckBox();
            this.panel2 = new Panel();
            this.btnGetFile = new ImgButton();
            this.btnEmpty = new ImgButton();
            this.linkutf = new LinkLabel();
            this.btnExcute_Rank = new ImgButton();
            this.btnExport_price_Rank = new ImgButton();
            this.agCell1 = new AGCell();
            this.panel1.SuspendLayout();
            this.group_agent.SuspendLayout();
            this.group_rank.SuspendLayout();
            ((ISupportInitialize)(this.cmb_mysite.Properties)).BeginInit();
            this.pnlBlowCompeSite.SuspendLayout();
            ((ISupportInitialize)(this.textBox_pageno.Properties)).BeginInit();
            this.group_trackPlatform.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSaveConfig);
            this.panel1.Controls.Add(this.group_agent);
            this.panel1.Controls.Add(this.group_rank);
            this.panel1.Controls.Add(this.group_trackPlatform);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(282, 462);
            this.panel1.TabIndex = 105;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.BackColor = Color.Transparent;
            this.btnSaveConfig.BodyImage = ((Image)(resources.GetObject("btnSaveConfig.BodyImage")));
            this.btnSaveConfig.BodyImage_Move = ((Image)(resources.GetObject("btnSaveConfig.BodyImage_Move")));
            this.btnSaveConfig.BodyImage_Selected = ((Image)(resources.GetObject("btnSaveConfig.BodyImage_Selected")));
            this.btnSaveConfig.ControlSize = new Size(87, 26);
            this.btnSaveConfig.LeftImage = null;
            this.btnSaveConfig.LeftImage_Move = null;
            this.btnSaveConfig.LeftImage_Selected = null;
            this.btnSaveConfig.Location = new Point(4, 364);
            this.btnSaveConfig.MainFont = new Font("微软雅黑", 9.75F);
            this.btnSaveConfig.MainForeColor = SystemColors.ControlText;
            this.btnSaveConfig.MainForeColor_Selected = Color.Black;
            this.btnSaveConfig.MainText = "应用";
            this.btnSaveConfig.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnSaveConfig.MainTextPaddingLeft = 0;
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new Size(87, 26);
            this.btnSaveConfig.TabIndex = 115;
            this.btnSaveConfig.ThisControlSelected = false;
            this.btnSaveConfig.ControlSelected += new ControlSelectedEventHandler(this.btnSaveConfig_ControlSelected);
            // 
            // group_agent
            // 
            this.group_agent.BackColor = Color.White;
            this.group_agent.Controls.Add(this.label2);
            this.group_agent.Controls.Add(this.lb_region);
            this.group_agent.Controls.Add(this.labelControl1);
            this.group_agent.Controls.Add(this.label1);
            this.group_agent.Font = new Font("微软雅黑", 9.75F);
            this.group_agent.Location = new Point(4, 293);
            this.group_agent.Name = "group_agent";
            this.group_agent.Size = new Size(274, 64);
            this.group_agent.TabIndex = 112;
            this.group_agent.TabStop = false;
            this.group_agent.Text = "地域";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 9.75F);
            this.label2.ForeColor = Color.Red;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(40, 1);
            this.label2.Name = "label2";
            this.label2.Size = new Size(302, 27);
            this.label2.TabIndex = 144;
            this.label2.Text = "(搜狗，360平台仅支持本地监测)";
            // 
            // lb_region
            // 
            this.lb_region.AutoSize = true;
            this.lb_region.Font = new Font("微软雅黑", 9.75F);
            this.lb_region.ImeMode = ImeMode.NoControl;
            this.lb_region.Location = new Point(77, 32);
            this.lb_region.Name = "lb_region";
            this.lb_region.Size = new Size(52, 27);
            this.lb_region.TabIndex = 143;
            this.lb_region.Text = "北京";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.ForeColor = Color.Blue;
            this.labelControl1.Cursor = Cursors.Hand;
            this.labelControl1.Location = new Point(233, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(42, 28);
            this.labelControl1.TabIndex = 142;
            this.labelControl1.Text = "设置";
            this.labelControl1.Click += new EventHandler(this.labelControl1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 9.75F);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(7, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 27);
            this.label1.TabIndex = 141;
            this.label1.Text = "查询地域：";
            // 
            // group_rank
            // 
            this.group_rank.BackColor = Color.White;
            this.group_rank.Controls.Add(this.cmb_mysite);
            this.group_rank.Controls.Add(this.chkSaveHtml);
            this.group_rank.Controls.Add(this.pnlBlowCompeSite);
            this.group_rank.Controls.Add(this.label14);
            this.group_rank.Controls.Add(this.textBox_pageno);
            this.group_rank.Controls.Add(this.label12);
            this.group_rank.Font = new Font("微软雅黑", 9.75F);
            this.group_rank.Location = new Point(4, 100);
            this.group_rank.Name = "group_rank";
            this.group_rank.Size = new Size(274, 188);
            this.group_rank.TabIndex = 99;
            this.group_rank.TabStop = false;
            this.group_rank.Text = "监测设置";
            // 
            // cmb_mysite
            // 
            this.cmb_mysite.Location = new Point(121, 20);
            this.cmb_mysite.Name = "cmb_mysite";
            this.cmb_mysite.Properties.AllowMouseWheel = false;
            this.cmb_mysite.Properties.Appearance.Font = new Font("微软雅黑", 9.75F);
            this.cmb_mysite.Properties.Appearance.Options.UseFont = true;
            this.cmb_mysite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_mysite.Properties.Leave += new EventHandler(this.cmbSite_LostFocus);
            this.cmb_mysite.Size = new Size(121, 34);
            this.cmb_mysite.TabIndex = 4;
            // 
            // chkSaveHtml
            // 
            this.chkSaveHtml.AutoSize = true;
            this.chkSaveHtml.Font = new Font("微软雅黑", 9.75F);
            this.chkSaveHtml.Location = new Point(8, 161);
            this.chkSaveHtml.Name = "chkSaveHtml";
            this.chkSaveHtml.Size = new Size(238, 31);
            this.chkSaveHtml.TabIndex = 19;
            this.chkSaveHtml.Text = "同时保存抓取到的页面";
            this.chkSaveHtml.UseVisualStyleBackColor = true;
            // 
            // pnlBlowCompeSite
            // 
            this.pnlBlowCompeSite.BackColor = Color.Transparent;
            this.pnlBlowCompeSite.Controls.Add(this.radio_rightonly);
            this.pnlBlowCompeSite.Controls.Add(this.radio_leftAndright);
            this.pnlBlowCompeSite.Controls.Add(this.radio_leftonly);
            this.pnlBlowCompeSite.Location = new Point(2, 80);
            this.pnlBlowCompeSite.Name = "pnlBlowCompeSite";
            this.pnlBlowCompeSite.Size = new Size(268, 75);
            this.pnlBlowCompeSite.TabIndex = 10;
            // 
            // radio_rightonly
            // 
            this.radio_rightonly.AutoSize = true;
            this.radio_rightonly.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radio_rightonly.Location = new Point(7, 42);
            this.radio_rightonly.Name = "radio_rightonly";
            this.radio_rightonly.Size = new Size(157, 31);
            this.radio_rightonly.TabIndex = 13;
            this.radio_rightonly.Text = "只算右侧广告";
            this.radio_rightonly.UseVisualStyleBackColor = true;
            // 
            // radio_leftAndright
            // 
            this.radio_leftAndright.AutoSize = true;
            this.radio_leftAndright.Checked = true;
            this.radio_leftAndright.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radio_leftAndright.Location = new Point(119, 13);
            this.radio_leftAndright.Name = "radio_leftAndright";
            this.radio_leftAndright.Size = new Size(157, 31);
            this.radio_leftAndright.TabIndex = 12;
            this.radio_leftAndright.TabStop = true;
            this.radio_leftAndright.Text = "左右广告都算";
            this.radio_leftAndright.UseVisualStyleBackColor = true;
            // 
            // radio_leftonly
            // 
            this.radio_leftonly.AutoSize = true;
            this.radio_leftonly.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radio_leftonly.Location = new Point(7, 13);
            this.radio_leftonly.Name = "radio_leftonly";
            this.radio_leftonly.Size = new Size(157, 31);
            this.radio_leftonly.TabIndex = 11;
            this.radio_leftonly.Text = "只算左侧广告";
            this.radio_leftonly.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("微软雅黑", 9.75F);
            this.label14.ImeMode = ImeMode.NoControl;
            this.label14.Location = new Point(21, 24);
            this.label14.Name = "label14";
            this.label14.Size = new Size(92, 27);
            this.label14.TabIndex = 100;
            this.label14.Text = "我方域名";
            // 
            // textBox_pageno
            // 
            this.textBox_pageno.EditValue = "1";
            this.textBox_pageno.Location = new Point(121, 49);
            this.textBox_pageno.Name = "textBox_pageno";
            this.textBox_pageno.Properties.Appearance.BackColor = SystemColors.Window;
            this.textBox_pageno.Properties.Appearance.Font = new Font("微软雅黑", 9.75F);
            this.textBox_pageno.Properties.Appearance.ForeColor = Color.Black;
            this.textBox_pageno.Properties.Appearance.Options.UseBackColor = true;
            this.textBox_pageno.Properties.Appearance.Options.UseFont = true;
            this.textBox_pageno.Properties.Appearance.Options.UseForeColor = true;
            this.textBox_pageno.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.textBox_pageno.Size = new Size(121, 34);
            this.textBox_pageno.TabIndex = 5;
            this.textBox_pageno.KeyPress += new KeyPressEventHandler(this.textBox_pageno_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("微软雅黑", 9.75F);
            this.label12.ImeMode = ImeMode.NoControl;
            this.label12.Location = new Point(20, 53);
            this.label12.Name = "label12";
            this.label12.Size = new Size(92, 27);
            this.label12.TabIndex = 109;
            this.label12.Text = "监测页数";
            // 
            // group_trackPlatform
            // 
            this.group_trackPlatform.BackColor = Color.White;
            this.group_trackPlatform.Controls.Add(this.chb360);
            this.group_trackPlatform.Controls.Add(this.chbSouGou);
            this.group_trackPlatform.Controls.Add(this.chbBaidu);
            this.group_trackPlatform.Font = new Font("微软雅黑", 9.75F);
            this.group_trackPlatform.Location = new Point(4, 3);
            this.group_trackPlatform.Name = "group_trackPlatform";
            this.group_trackPlatform.Size = new Size(274, 97);
            this.group_trackPlatform.TabIndex = 87;
            this.group_trackPlatform.TabStop = false;
            this.group_trackPlatform.Text = "监测目标平台";
            // 
            // chb360
            // 
            this.chb360.AutoSize = true;
            this.chb360.Font = new Font("微软雅黑", 9.75F);
            this.chb360.Location = new Point(24, 46);
            this.chb360.Name = "chb360";
            this.chb360.Size = new Size(74, 31);
            this.chb360.TabIndex = 172;
            this.chb360.Text = "360";
            this.chb360.UseVisualStyleBackColor = true;
            // 
            // chbSouGou
            // 
            this.chbSouGou.AutoSize = true;
            this.chbSouGou.Font = new Font("微软雅黑", 9.75F);
            this.chbSouGou.Location = new Point(24, 68);
            this.chbSouGou.Name = "chbSouGou";
            this.chbSouGou.Size = new Size(96, 31);
            this.chbSouGou.TabIndex = 3;
            this.chbSouGou.Text = "搜狗   ";
            this.chbSouGou.UseVisualStyleBackColor = true;
            // 
            // chbBaidu
            // 
            this.chbBaidu.AutoSize = true;
            this.chbBaidu.Font = new Font("微软雅黑", 9.75F);
            this.chbBaidu.Location = new Point(25, 24);
            this.chbBaidu.Name = "chbBaidu";
            this.chbBaidu.Size = new Size(78, 31);
            this.chbBaidu.TabIndex = 1;
            this.chbBaidu.Text = "百度";
            this.chbBaidu.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.btnGetFile);
            this.panel2.Controls.Add(this.btnEmpty);
            this.panel2.Controls.Add(this.linkutf);
            this.panel2.Controls.Add(this.btnExcute_Rank);
            this.panel2.Controls.Add(this.btnExport_price_Rank);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(282, 424);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(579, 38);
            this.panel2.TabIndex = 106;
            // 
            // btnGetFile
            // 
            this.btnGetFile.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnGetFile.BackColor = Color.Transparent;
            this.btnGetFile.BodyImage = ((Image)(resources.GetObject("btnGetFile.BodyImage")));
            this.btnGetFile.BodyImage_Move = ((Image)(resources.GetObject("btnGetFile.BodyImage_Move")));
            this.btnGetFile.BodyImage_Selected = ((Image)(resources.GetObject("btnGetFile.BodyImage_Selected")));
            this.btnGetFile.ControlSize = new Size(87, 26);
            this.btnGetFile.LeftImage = null;
            this.btnGetFile.LeftImage_Move = null;
            this.btnGetFile.LeftImage_Selected = null;
            this.btnGetFile.Location = new Point(107, 7);
            this.btnGetFile.MainFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnGetFile.MainForeColor = SystemColors.ControlText;
            this.btnGetFile.MainForeColor_Selected = Color.Black;
            this.btnGetFile.MainText = "获取文件";
            this.btnGetFile.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnGetFile.MainTextPaddingLeft = 0;
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new Size(87, 26);
            this.btnGetFile.TabIndex = 98;
            this.btnGetFile.ThisControlSelected = false;
            this.btnGetFile.ControlSelected += new ControlSelectedEventHandler(this.btnGetFile_ControlSelected);
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = Color.Transparent;
            this.btnEmpty.BodyImage = ((Image)(resources.GetObject("btnEmpty.BodyImage")));
            this.btnEmpty.BodyImage_Move = ((Image)(resources.GetObject("btnEmpty.BodyImage_Move")));
            this.btnEmpty.BodyImage_Selected = ((Image)(resources.GetObject("btnEmpty.BodyImage_Selected")));
            this.btnEmpty.ControlSize = new Size(106, 26);
            this.btnEmpty.LeftImage = null;
            this.btnEmpty.LeftImage_Move = null;
            this.btnEmpty.LeftImage_Selected = null;
            this.btnEmpty.Location = new Point(0, 7);
            this.btnEmpty.MainFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnEmpty.MainForeColor = SystemColors.ControlText;
            this.btnEmpty.MainForeColor_Selected = Color.Black;
            this.btnEmpty.MainText = "清空输入信息";
            this.btnEmpty.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnEmpty.MainTextPaddingLeft = 0;
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new Size(106, 26);
            this.btnEmpty.TabIndex = 97;
            this.btnEmpty.ThisControlSelected = false;
            this.btnEmpty.ControlSelected += new ControlSelectedEventHandler(this.btnEmpty_ControlSelected);
            // 
            // linkutf
            // 
            this.linkutf.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.linkutf.AutoSize = true;
            this.linkutf.Location = new Point(507, 11);
            this.linkutf.Name = "linkutf";
            this.linkutf.Size = new Size(0, 18);
            this.linkutf.TabIndex = 95;
            this.linkutf.Visible = false;
            // 
            // btnExcute_Rank
            // 
            this.btnExcute_Rank.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExcute_Rank.BackColor = Color.Transparent;
            this.btnExcute_Rank.BodyImage = ((Image)(resources.GetObject("btnExcute_Rank.BodyImage")));
            this.btnExcute_Rank.BodyImage_Move = ((Image)(resources.GetObject("btnExcute_Rank.BodyImage_Move")));
            this.btnExcute_Rank.BodyImage_Selected = ((Image)(resources.GetObject("btnExcute_Rank.BodyImage_Selected")));
            this.btnExcute_Rank.ControlSize = new Size(87, 26);
            this.btnExcute_Rank.LeftImage = null;
            this.btnExcute_Rank.LeftImage_Move = null;
            this.btnExcute_Rank.LeftImage_Selected = null;
            this.btnExcute_Rank.Location = new Point(400, 7);
            this.btnExcute_Rank.MainFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnExcute_Rank.MainForeColor = SystemColors.ControlText;
            this.btnExcute_Rank.MainForeColor_Selected = Color.Black;
            this.btnExcute_Rank.MainText = "开始执行";
            this.btnExcute_Rank.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnExcute_Rank.MainTextPaddingLeft = 0;
            this.btnExcute_Rank.Name = "btnExcute_Rank";
            this.btnExcute_Rank.Size = new Size(87, 26);
            this.btnExcute_Rank.TabIndex = 91;
            this.btnExcute_Rank.ThisControlSelected = false;
            this.btnExcute_Rank.ControlSelected += new ControlSelectedEventHandler(this.btnExcute_Rank_clicked);
            // 
            // btnExport_price_Rank
            // 
            this.btnExport_price_Rank.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExport_price_Rank.BackColor = Color.Transparent;
            this.btnExport_price_Rank.BodyImage = ((Image)(resources.GetObject("btnExport_price_Rank.BodyImage")));
            this.btnExport_price_Rank.BodyImage_Move = ((Image)(resources.GetObject("btnExport_price_Rank.BodyImage_Move")));
            this.btnExport_price_Rank.BodyImage_Selected = ((Image)(resources.GetObject("btnExport_price_Rank.BodyImage_Selected")));
            this.btnExport_price_Rank.ControlSize = new Size(87, 26);
            this.btnExport_price_Rank.LeftImage = null;
            this.btnExport_price_Rank.LeftImage_Move = null;
            this.btnExport_price_Rank.LeftImage_Selected = null;
            this.btnExport_price_Rank.Location = new Point(489, 7);
            this.btnExport_price_Rank.MainFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExport_price_Rank.MainForeColor = SystemColors.ControlText;
            this.btnExport_price_Rank.MainForeColor_Selected = Color.Black;
            this.btnExport_price_Rank.MainText = "导出数据";
            this.btnExport_price_Rank.MainTextAlignment = ContentAlignment.MiddleCenter;
            this.btnExport_price_Rank.MainTextPaddingLeft = 0;
            this.btnExport_price_Rank.Name = "btnExport_price_Rank";
            this.btnExport_price_Rank.Size = new Size(87, 26);
            this.btnExport_price_Rank.TabIndex = 92;
            this.btnExport_price_Rank.ThisControlSelected = false;
            this.btnExport_price_Rank.ControlSelected += new ControlSelectedEventHandler(this.btnExport_price_Rank_ControlSelected);
            // 
            // agCell1
            // 
            this.agCell1.AGCellFormat = null;
            this.agCell1.AGCellFormatWidth = null;
            this.agCell1.AutoScroll = true;
            this.agCell1.DelAsWholeRow = false;
            this.agCell1.Dock = DockStyle.Fill;
            this.agCell1.Font = new Font("微软雅黑", 9.75F);
            this.agCell1.LinkColumn = -1;
            this.agCell1.LinkFileNameDic = ((Dictionary<int, string>)(resources.GetObject("agCell1.LinkFileNameDic")));
            this.agCell1.Location = new Point(282, 0);
            this.agCell1.Margin = new Padding(4);
            this.agCell1.Name = "agCell1";
            this.agCell1.Size = new Size(579, 424);
            this.agCell1.TabIndex = 107;
            // 
            // SEMBrandStealControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.agCell1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SEMBrandStealControl";
            this.Size = new Size(861, 462);
            this.Load += new EventHandler(this.SEMBrandStealControl_Load);
            this.panel1.ResumeLayout(false);
            this.group_agent.ResumeLayout(false);
            this.group_agent.PerformLayout();
            this.group_rank.ResumeLayout(false);
            this.group_rank.PerformLayout();
            ((ISupportInitialize)(this.cmb_mysite.Properties)).EndInit();
            this.pnlBlowCompeSite.ResumeLayout(false);
            this.pnlBlowCompeSite.PerformLayout();
            ((ISupportInitialize)(this.textBox_pageno.Properties)).EndInit();
            this.group_trackPlatform.ResumeLayout(false);
            this.group_trackPlatform.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private Panel panel1;
        private GroupBox group_rank;
        private GroupBox group_agent;
        private CheckBox chkSaveHtml;
        private Panel pnlBlowCompeSite;
        private RadioButton radio_rightonly;
        private RadioButton radio_leftAndright;
        private RadioButton radio_leftonly;
        private Label label14;
        private TextEdit textBox_pageno;
        private Label label12;
        private GroupBox group_trackPlatform;
        private CheckBox chbSouGou;
        private CheckBox chbBaidu;
        private Panel panel2;
        private ImgButton btnGetFile;
        private ImgButton btnEmpty;
        private LinkLabel linkutf;
        private ImgButton btnExcute_Rank;
        private ImgButton btnExport_price_Rank;
        /// <summary>
        /// Keyword grid shared by the sheet setup, validation, file import, clearing, export and
        /// the rank board dialog.
        /// </summary>
        private AGCell agCell1;
        private ComboBoxEdit cmb_mysite;
        private ImgButton btnSaveConfig;
        private Label lb_region;
        private LabelControl labelControl1;
        private Label label1;
        private CheckBox chb360;
        private Label label2;
    }
}
