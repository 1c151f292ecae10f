/*
 * Runs a five-page keyword grouping wizard. The user picks one of four modes, supplies keywords,
 * and gets a result table to export. Modes 1 and 2 build a sample dictionary keyed
 * "account|plan|unit", either from account data or from an imported file. They send the sample and
 * the waiting keywords to a remote segmentation service (SegList/SegWord), turn the sample into
 * TF-IDF style weights, and place each keyword in the unit it resembles most. Mode 3 matches
 * keywords against ordered rule rows read from the rules grid, and mode 4 builds clusters greedily
 * from the segmented keywords. The form's fields (groupType, dictSample, listWaiting, listRules,
 * dtResult, saveResult and the three cluster dictionaries) carry state between the wizard
 * handlers. The handlers have to run in page order, because each one reads what the earlier pages
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using System.Data;
using System.IO;
using System.Diagnostics;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System.Xml;
using System.Net;
using System.IO.Compression;
using System.Drawing;
using System.Web;
using System.ComponentModel;
using NorraTor.Entity;
using NorraTor.Common;

namespace WordGroup
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// InitializeComponent must run before any control is touched. The AccNames setter writes
        /// to comboBoxAccName, so callers can set it only after construction.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Account data passed to CGetAccountData when mode 1 loads its sample. It has to be
        /// assigned before the user presses Next on the choose page with mode 1 selected.
        /// </summary>
        private List<TalneVan> accounts;
        /// <summary>
        /// Plain pass-through property over the accounts field. It does no copying or validation.
        /// </summary>
        public List<TalneVan> Accounts
        {
            get { return accounts; }
            set { this.accounts = value; }
        }
        /// <summary>
        /// Shown in the window title on Load and used as the first part of the mode-1 model cache
        /// file name. If the caller never replaces it, the literal default text ends up in both
        /// places.
        /// </summary>
        public string userName = "用户名";
        /// <summary>
        /// Second part of the title and of the model cache file name, so each customer of a user
        /// gets a separate cached model.
        /// </summary>
        public string customName = "客户名称";
        /// <summary>
        /// The setter stores the list and binds it as the combo box DataSource. The combo's
        /// displayed Text then becomes the account name passed to CGetAccountData and used in the
        /// model file name. The getter returns the same list instance, not a copy.
        /// </summary>
        public List<string> AccNames
        {
            get { return listAccountName; }
            set
            {
                listAccountName = value;
                this.comboBoxAccName.DataSource = this.listAccountName;
            }
        }

        /// <summary>
        /// 表示分组方式，分组方式的取值如下：
        /// （1）分组方式 = 1的时候，按照账户结构分组；
        /// （2）分组方式 = 2的时候，按照客户自导入样本分组；
        /// （3）分组方式 = 3的时候，按照客户自定义规则分组；
        /// （4）分组方式 = 4的时候，用聚类方式分组。
        /// </summary>
        public int groupType = 1;
        /// <summary>
        /// Sample used by modes 1 and 2: unit key "account|plan|unit" mapped to that unit's
        /// keywords, duplicates kept. Null means no sample is loaded. The mode 1 and 2 radio
        /// handlers and the delete-sample icon reset it, which forces a reload.
        /// </summary>
        private Dictionary<string, List<string>> dictSample = null;
        /// <summary>
        /// Trimmed, de-duplicated keywords from the text box, filled on the prepare page's Next.
        /// DoMainGroup may replace it with the list DelReapt returns.
        /// </summary>
        private List<string> listWaiting = null;
        /// <summary>
        /// Result of the last run. Its columns depend on the mode: plan, unit, keyword and
        /// confidence for modes 1 and 2; two tags and keyword for rules; label and keyword for
        /// clusters. It is bound to the result grid and exported.
        /// </summary>
        private DataTable dtResult = null;
        /// <summary>
        /// Rules parsed from the rules grid when the user leaves the rules page. They are applied
        /// in list order, so the first row has the highest priority.
        /// </summary>
        private List<CRule> listRules = null;
        /// <summary>
        /// Set to true only after an export finishes. The finish page and the Finish button read it
        /// to decide whether to show the unexported-data reminder, and Finish resets it for the
        /// next run.
        /// </summary>
        private bool saveResult = false;
        /// <summary>
        /// Backing list for AccNames. It is the same object that is bound to the account combo box.
        /// </summary>
        private List<string> listAccountName = null;

        /*  聚类分组中用到的变量    起始  * 2014-12-01 */
        /**
         * 描述：在聚类过程中，单元词的出现次数
         * 结构： key   --->   单元ID;
         *        value --->  (key--->词,value--->出现的次数)
         */
        private Dictionary<int, Dictionary<string, int>> dictUnitTermTimes = null;
        /**
         * 描述：在聚类过程中，单元词所在单元数 = 包含此词的单元数
         * 结构： key  --->  词；
         *        value ---> 此词所在的单元数
         */
        private Dictionary<string, int> dictTermUnitCount = null;
        /**
         * 描述：在聚类过程中，存储聚类结果
         * 结构：key  --->  单元ID；
         *       value --->  [key --->(标签:A|B)，value--->此标签下的词集合]
         */
        private Dictionary<int, Dictionary<string, List<string>>> dictUnitKeywordTerm = null;
        /*  聚类分组中用到的变量    结束  * 2014-12-01 */

        #region FormMain_Load, 分组页面的切换及按钮响应事件实现

        private void FormLogin_Load(object sender, EventArgs e)
        {
            // Runs once when the form loads. It closes the splash screen and keeps labelCover
            // drawn above the wizard controls it overlaps. It also puts the user and customer
            // names in the title and lays out the mode choices.
            NorraTor.Login.SplashScreen.CloseSplashScreen();
            this.labelCover.BringToFront();
            this.Text = "关键词自动分组（" + userName + "，当前客户：" + customName + "）";
            // Stacks the four mode radio buttons at x=88, each one 21 px below the bottom of the
            // one above. With 16 px buttons they land at y = 100, 137, 174 and 211. The radio
            // handlers repeat this layout whenever the sample panel is shown or hidden.
            radioButton1.Location = new System.Drawing.Point(88, 100);
            radioButton2.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21);
            radioButton3.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21);
            radioButton4.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21 + radioButton3.Height + 21);
            // The account combo sits 15 px right of the first radio button, and the loading label
            // sits 15 px right of the combo. Both stay on the first row, y=100.
            comboBoxAccName.Location = new System.Drawing.Point(88 + radioButton1.Width + 15, 100);
            this.labelLoadAccountData.Location = new System.Drawing.Point(88 + radioButton1.Width + 15 + comboBoxAccName.Width + 15, 100);
            // Activate brings the form to the foreground once the splash screen has closed.
            Activate();
        }

        /// <summary>
        /// 这里分类设置，设置应同时包括设置父页面的导航按钮和子页面的导航按钮状态
        /// </summary>
        private void wizardControlWordGroup_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            // e.Page is the page being left. Setting e.Handled to true stops the wizard's own
            // move, so every branch that jumps somewhere else sets SelectedPage itself. The title
            // image names pair a mode letter (a, b, c or d, for modes 1 to 4) with a stage number.
            linkLabelHelp.Visible = false;
            wizardPageFinish.AllowCancel = false;
            // Leaving the prepare page runs the whole grouping synchronously inside this click.
            // Progress is painted only through the Application.DoEvents calls made in the grouping
            // code.
            if (e.Page.Name.Equals(this.wizardPagePrepareWaiting.Name))
            {
                #region 设置标题图片

                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a1.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b1.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c1.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d1.png");
                }

                #endregion

                // Null means the box was empty or still showed its placeholder. A box holding only
                // blank lines returns an empty list, which DoMainGroup later treats as nothing to
                // group.
                this.listWaiting = ReadWaitingFromTxtBox();

                if (null == this.listWaiting)
                {
                    MessageBox.Show("待分组关键词为空！");
                    // Handled keeps the wizard on the prepare page so the user can type or import
                    // keywords.
                    e.Handled = true;
                    return;
                }

                e.Handled = false;

                // Disables Back, Next and Cancel on the grouping page for the whole run. The user
                // cannot navigate away while the loops are pumping messages.
                this.wizardPageGrouping.AllowCancel = false;
                this.wizardPageGrouping.AllowNext = false;
                this.wizardPageGrouping.AllowBack = false;

                this.wizardControlWordGroup.NextText = "下一步";
                this.pictureBoxTitle.Visible = false;
                // Shows the progress page before DoMainGroup starts, so its status label and
                // progress bar are visible while the run proceeds.
                this.wizardControlWordGroup.SelectedPage = this.wizardPageGrouping;
                // DoMainGroup returns 0 only when nothing is left to group: no keywords, or every
                // keyword removed as a duplicate of the sample. The user is then sent back to the
                // prepare page with an empty box and the Next button labelled as the start of
                // grouping.
                if (0 == DoMainGroup())
                {
                    #region 设置标题图片

                    if (1 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("a1.png");
                    }
                    else if (2 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("b1.png");
                    }
                    else if (3 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("c2.png");
                    }
                    else if (4 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("d1.png");
                    }

                    #endregion

                    this.pictureBoxTitle.Visible = true;
                    this.labelAccountTips.Visible = true;
                    this.buttonSaveResult.Visible = false;
                    // Clears the keyword box. A later MouseLeave on the empty box puts the
                    // placeholder back.
                    this.textBoxWaiting.Clear();

                    this.wizardControlWordGroup.NextText = "开始分组";
                    this.wizardControlWordGroup.SelectedPage = this.wizardPagePrepareWaiting;
                    e.Handled = true;
                    this.textBoxWaiting.Focus();
                    return;
                }
                else
                {
                    // The progress bar is driven through its Text property, so "100" fills it. The
                    // labels are emptied because the run is over.
                    this.progressBarControl.Text = "100";
                    this.progressBarControl.Update();
                    labelControlStatus.Text = "";
                    labelControlStatus.Update();
                    labelControlRate.Text = "";
                    labelControlRate.Update();
                    // Clearing the columns lets the grid build new columns from the new dtResult.
                    // Its schema differs between modes, so columns left from an earlier run would
                    // not match.
                    this.gridViewResult.Columns.Clear();
                    this.gridControlResult.DataSource = this.dtResult;

                    #region 设置标题图片

                    if (1 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("a2.png");
                    }
                    else if (2 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("b2.png");
                    }
                    else if (3 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("c3.png");
                    }
                    else if (4 == groupType)
                    {
                        this.pictureBoxTitle.Image = this.getResImage("d2.png");
                    }

                    #endregion

                    this.pictureBoxTitle.Visible = true;

                    this.labelAccountTips.Visible = false;
                    this.buttonSaveResult.Visible = true;

                    // After a run, Cancel and Next are re-enabled on the grouping page, while Back
                    // stays disabled.
                    this.wizardControlWordGroup.SelectedPage = this.wizardPageFinish;
                    this.wizardPageGrouping.AllowCancel = true;
                    this.wizardPageGrouping.AllowNext = true;
                }
            }
            else if (e.Page.Name.Equals(this.wizardPageChooseGroupType.Name))
            {
                if (1 == this.groupType)
                {
                    // Mode 1 loads its sample here, from the account chosen in the combo box. Mode
                    // 2 has already filled dictSample in buttonOpenSample_Click. Modes 3 and 4 do
                    // not use it, so the null check below blocks only modes 1 and 2.
                    this.dictSample = ReadSampleFromAccount();
                }

                if (null == this.dictSample)
                {
                    if (1 == this.groupType)
                    {
                        MessageBox.Show("账户数据为空！");
                        e.Handled = true;
                        return;
                    }
                    else if (2 == this.groupType)
                    {
                        MessageBox.Show("样本数据为空！");
                        e.Handled = true;
                        return;
                    }

                    e.Handled = false;
                }

                #region 设置标题图片

                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a1.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b1.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c1.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d1.png");
                }

                #endregion

                this.labelAccountTips.Visible = true;
                // Modes other than rules skip the rules page. The wizard's move is cancelled and
                // the prepare page is selected directly, with the Next button relabelled to start
                // grouping.
                if (3 != this.groupType)//如不是规则分组，则屏蔽规则分组的页面，直接转到备分组关键词页面
                {
                    e.Handled = true;
                    this.wizardControlWordGroup.SelectedPage = this.wizardPagePrepareWaiting;
                    this.wizardControlWordGroup.NextText = "开始分组";
                }
                // The tip under the wizard names the sample source for this run. It is rewritten
                // here because the combo box handlers may have left text that belongs to another
                // mode.
                if (1 == this.groupType)
                {
                    labelAccountTips.Text = "选择的账户样本为：" + comboBoxAccName.Text;
                    labelAccountTips.Update();
                }
                else if (2 == this.groupType)
                {
                    labelAccountTips.Text = "导入的样本文件为：" + this.labelSampleFileName.Text;
                    labelAccountTips.Update();
                }
                else
                {
                    labelAccountTips.Text = "";
                    labelAccountTips.Update();
                }
                labelAccountTips.Visible = true;
                buttonSaveResult.Visible = false;
            }
            else if (this.wizardPagePrepareWaiting.Name.Equals(e.Page.Name))
            {
                #region 设置标题图片

                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a1.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b1.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c1.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d1.png");
                }

                #endregion

                this.buttonSaveResult.Visible = false;
                this.wizardControlWordGroup.NextText = "下一步";
            }
            else if (this.wizardPageGrouping.Name.Equals(e.Page.Name))
            {
                #region 设置标题图片

                // Reached with Next on the grouping page, which is enabled only after a run. It
                // shows the result-stage title and the export button.
                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a2.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b2.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c3.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d2.png");
                }

                #endregion

                this.labelAccountTips.Text = "";
                labelAccountTips.Update();

                this.buttonSaveResult.Visible = true;
                this.wizardControlWordGroup.NextText = "下一步";
            }
            else if (this.wizardPageFinish.Name.Equals(e.Page.Name))
            {
                // Next on the finish page. Without a finished export the reminder is shown: any
                // answer but OK returns to the choose page and shows the help link again, while OK
                // keeps the finish page selected.
                this.pictureBoxTitle.Image = this.getResImage("e.png");

                this.buttonSaveResult.Visible = false;
                this.labelAccountTips.Text = "";
                this.labelAccountTips.Update();
                this.wizardControlWordGroup.NextText = "下一步";
                if (false == this.saveResult)
                {
                    string showWords = "分组数据还未导出，请单击“取消”导出结果；若不需要导出，请单击“确定”";
                    string titleWords = "导出分组数据提醒";
                    if (DialogResult.OK != MessageBox.Show(showWords, titleWords, MessageBoxButtons.OKCancel))
                    {
                        this.linkLabelHelp.Visible = true;
                        this.wizardControlWordGroup.SelectedPage = this.wizardPageChooseGroupType;
                    }
                    else
                    {
                        this.wizardControlWordGroup.SelectedPage = this.wizardPageFinish;
                    }
                }
            }
            else if (this.wizardPageRules.Name.Equals(e.Page.Name))
            {
                // The rules grid is parsed each time the user leaves the rules page, so edits made
                // through the rule dialogs are picked up. The parser has already shown a message
                // for invalid rows; an empty grid stops here without a message.
                this.listRules = ReadRulesFromGrieViewInUse();

                if (listRules == null && 3 == this.groupType)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                    // In every case that does not stop above, the wizard's move is cancelled and
                    // the prepare page is selected directly, labelled to start grouping.
                    this.pictureBoxTitle.Image = this.getResImage("c2.png");
                    this.buttonSaveResult.Visible = false;
                    e.Handled = true;
                    this.wizardControlWordGroup.SelectedPage = this.wizardPagePrepareWaiting;
                    this.wizardControlWordGroup.NextText = "开始分组";
                }
            }
        }

        /// <summary>
        /// Loads the selected account's rows through CGetAccountData and groups column des3 under
        /// the key accName|des1|des2. For example, rows (A,P,U,k1) and (A,P,U,k2) give {"A|P|U":
        /// [k1, k2]}. A null or empty table returns null, and the caller reports empty account
        /// data.
        /// </summary>
        private Dictionary<string, List<string>> ReadSampleFromAccount()
        {
            // DoEvents lets pending paint messages run, so the loading label is shown before the
            // account data is fetched.
            Application.DoEvents();
            this.labelLoadAccountData.Text = "正在读取账户数据……";
            this.labelLoadAccountData.Refresh();
            this.labelLoadAccountData.Visible = true;

            CGetAccountData getAcc = new CGetAccountData(this.Accounts);
            DataTable dtSample;

            dtSample = getAcc.DoWork(comboBoxAccName.Text);

            this.labelLoadAccountData.Visible = false;

            if (dtSample == null)
                return null;
            if (0 == dtSample.Rows.Count)
                return null;

            // Duplicate keywords inside a unit are kept. DelReapt only checks membership, and
            // DoUnitTerm later stores each keyword once per unit.
            Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
            for (int i = 0; i < dtSample.Rows.Count; i++)
            {
                string key = dtSample.Rows[i]["accName"] + "|" + dtSample.Rows[i]["des1"] + "|" + dtSample.Rows[i]["des2"];
                string value = dtSample.Rows[i]["des3"].ToString();

                if (dictSample.ContainsKey(key))
                {
                    dictSample[key].Add(value);
                }
                else
                {
                    List<string> item = new List<string>();
                    item.Add(value);
                    dictSample.Add(key, item);
                }
            }
            return dictSample;
        }

        /// <summary>
        /// Dispatches on groupType after optional duplicate removal and returns 0 or 1 for the
        /// caller's page switching. It returns 1 even when the chosen grouping method returned null
        /// (for example, after cancelling the large-cluster prompt), and the grid is then bound to
        /// null.
        /// </summary>
        private int DoMainGroup()
        {
            // Duplicate removal applies only to the sample modes. The checkbox is hidden for modes
            // 3 and 4 but keeps its Checked state, so the mode test is what keeps those modes out
            // of this step.
            if ((1 == this.groupType || 2 == this.groupType) && checkBoxDelRepeat.Checked)
            {
                Application.DoEvents();
                labelControlStatus.Text = "正在删除重复关键词……";
                labelControlStatus.Update();
                labelControlRate.Text = " ";
                labelControlRate.Update();
                // DelReapt returns null rather than an empty list when nothing survives. Both
                // cases lead to the all-duplicates message and an early return 0.
                listWaiting = DelReapt(listWaiting, dictSample);
                if (null == listWaiting || 0 == listWaiting.Count)
                {
                    if (1 == this.groupType)
                    {
                        MessageBox.Show("待分组关键词与账户结构中的关键词全部重复");
                    }
                    else if (2 == this.groupType)
                    {
                        MessageBox.Show("待分组关键词与样本文件中的关键词全部重复");
                    }
                    return 0;
                }
            }

            if (null == this.listWaiting || 0 == this.listWaiting.Count)
            {
                return 0;
            }
            else if (1 == this.groupType)
            {
                this.dtResult = this.GroupWithAccount(dictSample, listWaiting);
            }
            else if (2 == this.groupType)
            {
                this.dtResult = this.GroupWithCustom(dictSample, listWaiting);
            }
            else if (3 == this.groupType)
            {
                this.dtResult = this.GroupWithRules(this.listRules, this.listWaiting);
            }
            else if (4 == this.groupType)
            {
                // 0.6 is the cluster threshold. A keyword joins the best existing cluster only
                // when its average similarity to that cluster's members is at least 0.6; otherwise
                // it starts a new cluster.
                this.dtResult = this.GroupWithCluster(listWaiting, 0.6);
            }
            return 1;
        }

        /// <summary>
        /// Keeps, in input order, each waiting keyword that appears in no sample unit, and also
        /// drops repeats within the waiting list. For example, waiting [a, b, a, c] with sample {u:
        /// [b]} gives [a, c]. Every keyword is checked against every unit's list, so the cost grows
        /// with the waiting count times the total sample size.
        /// </summary>
        private List<string> DelReapt(List<string> listWaiting, Dictionary<string, List<string>> dictSample)
        {
            if (null == listWaiting || null == dictSample)
            {
                return null;
            }
            List<string> newWaiting = new List<string>();
            int n = listWaiting.Count;
            for (int i = 0; i < n; i++)
            {
                // The progress counter is 1-based here, so the last keyword reports 100%.
                ShowProgress(i + 1, n);
                string key = listWaiting[i];
                int flag = 0;
                foreach (KeyValuePair<string, List<string>> item in dictSample)
                {
                    if (item.Value.Contains(key))
                    {
                        flag = 1;
                        break;
                    }
                }
                if (0 == flag)
                {
                    if (!newWaiting.Contains(key))
                    {
                        newWaiting.Add(key);
                    }
                }

            }
            if (0 == newWaiting.Count)
            {
                return null;
            }
            return newWaiting;
        }


        /// <summary>
        /// percent = (int)(i*100/n + 1), capped at 100. For example, i=1, n=3 gives 33.3+1 = 34,
        /// and i=0 shows 1% so the bar never looks stuck at zero. DoEvents repaints the form from
        /// inside the long synchronous loops that call this.
        /// </summary>
        private void ShowProgress(int i, int n)
        {
            int percent = (int)((i * 100.0 / n) + 1);
            if (percent >= 100)
                percent = 100;
            Application.DoEvents();
            this.labelControlRate.Text = percent.ToString("0") + "%";
            this.progressBarControl.Text = percent.ToString("0");
        }

        /// <summary>
        /// Uses a cached model per user, customer and account. If the model file exists, it is read
        /// (flag 1); otherwise the model is trained from dictSample and saved to that path (flag
        /// 0). Once the file exists, later runs for that account do not retrain, even if the
        /// account data has changed.
        /// </summary>
        private DataTable GroupWithAccount(Dictionary<string, List<string>> dictSample, List<string> listWaiting)
        {
            if (null == dictSample)
            {
                MessageBox.Show("无样本");
                return null;
            }
            if (null == listWaiting)
            {
                MessageBox.Show("无待分组词");
                return null;
            }
            dtResult = new DataTable();
            dtResult.Columns.Add("计划");
            dtResult.Columns.Add("单元");
            dtResult.Columns.Add("关键词");
            dtResult.Columns.Add("信心指数");

            // The GroupModel folder is created under the application's startup directory before
            // the model file name is built.
            if (!System.IO.Directory.Exists(Application.StartupPath + @"\GroupModel"))//账户为单位，存模型
            {
                System.IO.Directory.CreateDirectory(Application.StartupPath + @"\GroupModel");
            }
            int flag = 0;
            String modelFileName = @".\GroupModel\" + userName.ToString() + "_" + customName.ToString() + "_" + comboBoxAccName.Text + "_model.md";
            if (File.Exists(modelFileName))
            {
                flag = 1;
            }
            this.DoworkGroup(listWaiting, dictSample, dtResult, flag, modelFileName);
            return dtResult;
        }
        /// <summary>
        /// Imported samples are always trained fresh. Flag 0 with an empty model name makes
        /// DoworkGroup skip SaveModel, so no cache file is written.
        /// </summary>
        private DataTable GroupWithCustom(Dictionary<string, List<string>> dictSample, List<string> listWaiting)
        {
            if (null == dictSample)
            {
                MessageBox.Show("无样本");
                return null;
            }
            if (null == listWaiting)
            {
                MessageBox.Show("无待分组词");
                return null;
            }
            dtResult = new DataTable();
            dtResult.Columns.Add("计划");
            dtResult.Columns.Add("单元");
            dtResult.Columns.Add("关键词");
            dtResult.Columns.Add("信心指数");
            this.DoworkGroup(listWaiting, dictSample, dtResult, 0, "");
            return dtResult;
        }

        /// <summary>
        /// The rules result has only three columns: the two tag labels and the original keyword.
        /// DoGroupWithRules fills them by position.
        /// </summary>
        private DataTable GroupWithRules(List<CRule> listRules, List<string> listWaiting)
        {
            if (null == listRules)
            {
                MessageBox.Show("无规则");
                return null;
            }
            if (null == listWaiting)
            {
                MessageBox.Show("无待分组词");
                return null;
            }
            dtResult = new DataTable();
            dtResult.Columns.Add("一级标签");
            dtResult.Columns.Add("二级标签");
            dtResult.Columns.Add("关键词");
            this.DoworkRuleBased(listWaiting, listRules, dtResult);
            return dtResult;
        }

        /// <summary>
        /// Cluster output has two columns, the cluster label and the keyword. Above 10000 keywords
        /// the user has to confirm, because DealOther compares each keyword with every member of
        /// every cluster.
        /// </summary>
        private DataTable GroupWithCluster(List<string> listWaiting, double threshold)
        {
            if (null == listWaiting)
            {
                MessageBox.Show("无待分组词");
                return null;
            }
            dtResult = new DataTable();
            dtResult.Columns.Add("标签");
            dtResult.Columns.Add("关键词");
            if (listWaiting.Count > 10000)
            {
                string showWords = "关键词的个数超过10000，耗时将超过5分钟。要继续吗？";
                string titleWords = "";

                System.Windows.Forms.DialogResult result = MessageBox.Show(showWords, titleWords, MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                {
                    return null;
                }
            }
            DoworkCluster(listWaiting, threshold, dtResult);
            return dtResult;
        }

        /// <summary>
        /// Turns the bound rules table into CRule objects by column position: 0 is the ignored row
        /// number, then A, B, C, match order, tag 1 and tag 2. IDs are renumbered from 1 in row
        /// order. Any invalid row aborts the whole parse with a message and returns null.
        /// </summary>
        private List<CRule> ReadRulesFromGrieViewInUse()
        {
            if (null == gridControlRules.DataSource)
            {
                return null;
            }

            //防止之前操作中已经点击Apply相应按钮而且DataSource也有值，所以此时应再判断以下
            DataTable dt = (DataTable)this.gridControlRules.DataSource;
            if (dt == null || 0 == dt.Rows.Count)
            {
                return null;
            }

            List<CRule> listRules = new List<CRule>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                CRule tmpRule = new CRule();
                tmpRule.ID = i + 1;
                //Deal with GroupA...
                if (null == dt.Rows[i][1] || dt.Rows[i][1].ToString().Trim().Length < 1)
                {
                    MessageBox.Show("'元素A'不能为空");
                    return null;
                }
                else
                {
                    // Full-width commas are converted to ASCII commas before splitting, and the
                    // text is uppercased. For example, "华为，mate" becomes ["华为", "MATE"]. Elements
                    // are not trimmed here; both matchers trim each element before use.
                    string groupA = dt.Rows[i][1].ToString().Replace("，", ",").ToUpper();
                    if (groupA != string.Empty && 0 != groupA.Length)
                    {
                        string[] itemA = groupA.Split(',');
                        List<string> elementsA = new List<string>();
                        for (int k = 0; k < itemA.Length; k++)
                        {
                            elementsA.Add(itemA[k]);
                        }
                        tmpRule.GroupA = elementsA;
                    }
                    else
                    {
                        MessageBox.Show("'元素A'不能为空");
                        return null;
                    }
                }
                //Deal with GroupB...
                if (null == dt.Rows[i][2] || dt.Rows[i][2].ToString().Trim().Length < 1)
                {
                    // Empty B or C cells become null lists. The matchers treat a null group as
                    // absent rather than as an empty group that must match.
                    tmpRule.GroupB = null;
                }
                else
                {
                    string groupB = dt.Rows[i][2].ToString().Replace("，", ",").ToUpper();
                    if (groupB != string.Empty && 0 != groupB.Length)
                    {
                        string[] itemB = groupB.Split(',');
                        List<string> elementsB = new List<string>();
                        for (int k = 0; k < itemB.Length; k++)
                        {
                            elementsB.Add(itemB[k]);
                        }
                        tmpRule.GroupB = elementsB;
                    }
                    else
                    {
                        tmpRule.GroupB = null;
                    }
                }
                //Deal with GroupC...
                if(null == dt.Rows[i][3] || dt.Rows[i][3].ToString().Trim().Length < 1)
                {
                    tmpRule.GroupC = null;
                }
                else
                {
                    string groupC = dt.Rows[i][3].ToString().Replace("，", ",").ToUpper();
                    if (groupC != string.Empty && 0 != groupC.Length)
                    {
                        string[] itemC = groupC.Split(',');
                        List<string> elementsC = new List<string>();
                        for (int k = 0; k < itemC.Length; k++)
                        {
                            elementsC.Add(itemC[k]);
                        }
                        tmpRule.GroupC = elementsC;
                    }
                    else
                        tmpRule.GroupC = null;
                }
                //Deal with Seq...
                if (null == dt.Rows[i][4] || dt.Rows[i][4].ToString().Trim().Length < 1)
                {
                    MessageBox.Show("'顺序匹配'不能为空");
                    return null;
                }
                string seqText = dt.Rows[i][4].ToString().Trim();
                // The match-order column accepts only the two literal Chinese values for yes and
                // no, after trimming. They map to Seq 1 (ordered match) and Seq 0 (unordered
                // match).
                if ("是" == seqText)
                {
                    tmpRule.Seq = 1;
                }
                else if ("否" == seqText)
                {
                    tmpRule.Seq = 0;
                }
                else
                {
                    MessageBox.Show("'顺序匹配'只能填入'是'或'否'");
                    return null;
                }
                //Deal with Tag1...
                if (null == dt.Rows[i][5] || dt.Rows[i][5].ToString().Trim().Length < 1)
                {
                    MessageBox.Show("'一级标签'不能为空");
                    return null;
                }
                // Tags are uppercased here, so placeholders written as {a}, {b} or {c} already
                // arrive as {A}, {B} and {C} at the matchers.
                tmpRule.Tag1 = dt.Rows[i][5].ToString().Trim().ToUpper();
                //Deal with Tag2...
                if (null == dt.Rows[i][6] || dt.Rows[i][6].ToString().Trim().Length < 1)
                {
                    MessageBox.Show("'二级标签'不能为空");
                    return null;
                }
                tmpRule.Tag2 = dt.Rows[i][6].ToString().Trim().ToUpper();
                listRules.Add(tmpRule);
            }
            // Only reachable with a table that has rows, because every row either adds a rule or
            // returns early. It is kept as the null-on-empty contract the callers check.
            if (0 == listRules.Count)
            {
                return null;
            }
            return listRules;
        }

        /// <summary>
        /// Splits the text box into keywords: each line is trimmed, blank lines are skipped,
        /// repeats are dropped, and the kept line is passed through Check. The placeholder text
        /// counts as no input and returns null.
        /// </summary>
        private List<string> ReadWaitingFromTxtBox()
        {
            if (0 == textBoxWaiting.Lines.Length || "手动输入时，\r\n每一行只能有一个关键词" == textBoxWaiting.Text)
            {
                return null;
            }
            List<string> listWaiting = new List<string>();
            string[] tmpWaitingArray = this.textBoxWaiting.Lines;
            foreach (var item in tmpWaitingArray)
            {
                string tmpStr = item.Trim();
                if (tmpStr.Length > 0 && !listWaiting.Contains(tmpStr))
                {
                    // Check rewrites characters outside the accepted GB2312 double-byte range as
                    // spaces. Sample keywords pass through the same function in DoUnitTerm, so
                    // both sides are normalised alike before segmentation.
                    tmpStr = Check(tmpStr);
                    listWaiting.Add(tmpStr);
                }
            }
            return listWaiting;
        }

        /// <summary>
        /// 这里分类设置，设置应同时包括设置父页面的导航按钮和子页面的导航按钮状态
        /// </summary>
        private void wizardControlWordGroup_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            // The page-leaving logic mirrors NextClick. e.Page is the page being left, and
            // branches that set e.Handled choose the target page themselves. The grouping page
            // stays locked whenever the user moves backward.
            this.wizardPageGrouping.AllowCancel = false;
            this.wizardPageGrouping.AllowNext = false;
            this.wizardPageGrouping.AllowBack = false;
            // The help link is shown again only when Back lands on the choose page: from the
            // prepare page in non-rule modes, or from the rules page in rule mode.
            if (e.Page.Name.Equals(this.wizardPagePrepareWaiting.Name) && 3 != this.groupType)
            {
                linkLabelHelp.Visible = true;
            }
            else if (e.Page.Name.Equals(this.wizardPageRules.Name) && 3 == this.groupType)
            {
                linkLabelHelp.Visible = true;
            }
            else { linkLabelHelp.Visible = false; }
            // Back from the finish page returns straight to the prepare page rather than the
            // grouping page, so an old result can be followed by a new run without passing the
            // progress page.
            if (e.Page.Name.Equals(this.wizardPageFinish.Name))
            {
                this.buttonSaveResult.Visible = false;
                this.labelAccountTips.Text = "";
                this.labelAccountTips.Update();
                this.wizardControlWordGroup.NextText = "开始分组";
                #region 设置标题图片

                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a1.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b1.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c2.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d1.png");
                }

                #endregion

                if (1 == this.groupType)
                {
                    labelAccountTips.Text = "选择的账户样本为：" + comboBoxAccName.Text;
                    labelAccountTips.Update();
                }
                else if (2 == this.groupType)
                {
                    labelAccountTips.Text = "导入的样本文件为：" + this.labelSampleFileName.Text;
                    labelAccountTips.Update();
                }
                else
                {
                    labelAccountTips.Text = "";
                    labelAccountTips.Update();
                }
                this.labelAccountTips.Visible = true;
                this.buttonSaveResult.Visible = false;
                this.wizardControlWordGroup.NextText = "开始分组";

                e.Handled = true;
                this.wizardControlWordGroup.SelectedPage = this.wizardPagePrepareWaiting;
            }
            else if (this.wizardPagePrepareWaiting.Name.Equals(e.Page.Name))
            {
                #region 设置标题图片

                // Non-rule modes go back from the prepare page to the choose page, skipping the
                // rules page. The title image is reset for that first page.
                if (3 != groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("e.png");
                }
                else
                {
                    this.pictureBoxTitle.Image = this.getResImage("c1.png");
                }

                #endregion

                this.labelAccountTips.Text = "";
                this.labelAccountTips.Update();
                this.buttonSaveResult.Visible = false;
                this.wizardControlWordGroup.NextText = "下一步";

                if (3 != this.groupType)//跳过进入rule的选择界面
                {
                    e.Handled = true;
                    this.wizardControlWordGroup.SelectedPage = this.wizardPageChooseGroupType;
                }
            }
            else if (e.Page.Name.Equals(this.wizardPageChooseGroupType.Name))
            {
                #region 设置标题图片

                // Leaving the choose page backward sets the result-stage image for the current
                // mode and hides the export button.
                if (1 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("a2.png");
                }
                else if (2 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("b2.png");
                }
                else if (3 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("c3.png");
                }
                else if (4 == groupType)
                {
                    this.pictureBoxTitle.Image = this.getResImage("d2.png");
                }

                #endregion

                this.labelAccountTips.Text = "";
                labelAccountTips.Update();

                this.buttonSaveResult.Visible = false;
                this.wizardControlWordGroup.NextText = "下一步";
            }
            else if (e.Page.Name.Equals(this.wizardPageRules.Name))
            {
                // From the rules page the wizard's own Back is left to run, and only the title,
                // tip and button text are reset.
                this.pictureBoxTitle.Image = this.getResImage("e.png");
                this.labelAccountTips.Text = "";
                labelAccountTips.Update();
                this.buttonSaveResult.Visible = false;
                this.wizardControlWordGroup.NextText = "下一步";
            }
            else if (e.Page.Name.Equals(this.wizardPageGrouping.Name))
            {
                // Back from the grouping page only relabels the Next button. The run has already
                // finished before this page can be left.
                this.wizardControlWordGroup.NextText = "开始分组";
            }
        }

        /// <summary>
        /// Loads an embedded resource named "WordGroup.img." plus the file name. A missing resource
        /// returns null, and assigning null simply clears the title picture.
        /// </summary>
        private Bitmap getResImage(string fileName)
        {
            Stream stream = this.GetType().Assembly.GetManifestResourceStream(@"WordGroup.img." + fileName);
            if (null == stream)
            {
                return null;
            }
            return new Bitmap(stream, true);
        }

        /// <summary>
        /// 选按账户分组
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Mode 1 shows the account combo and hides the sample-file panel. It relabels the
            // duplicate checkbox for account data and restores the standard four-row layout.
            this.groupType = 1;
            this.comboBoxAccName.Visible = true;
            this.panelControl1.Visible = false;
            this.checkBoxDelRepeat.Text = "删除和账户数据中重复的关键词";
            checkBoxDelRepeat.Update();
            checkBoxDelRepeat.Visible = true;
            labelAccountTips.Text = "选择的账户为：" + comboBoxAccName.Text;
            labelAccountTips.Refresh();
            labelAccountTips.Visible = false;
            this.comboBoxAccName.Location = new System.Drawing.Point(88 + radioButton1.Width + 15, 100);
            this.labelLoadAccountData.Location = new System.Drawing.Point(88 + radioButton1.Width + 15 + comboBoxAccName.Width + 15, 100);
            radioButton1.Location = new System.Drawing.Point(88, 100);
            radioButton2.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21);
            radioButton3.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21);
            radioButton4.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21 + radioButton3.Height + 21);
            // Dropping the sample forces ReadSampleFromAccount to run again on the next Next, so
            // the currently selected account is always used.
            this.dictSample = null;
        }

        /// <summary>
        /// 选按自定义样例分组
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Mode 2 shows the sample-file panel under its radio button. The file name and delete
            // icon are hidden until a file is opened again.
            this.groupType = 2;
            this.comboBoxAccName.Visible = false;
            this.panelControl1.Visible = true;
            this.checkBoxDelRepeat.Text = "删除与样本重复的关键词";
            checkBoxDelRepeat.Update();
            checkBoxDelRepeat.Visible = true;
            labelAccountTips.Text = "选择的样本为：" + labelSampleFileName.Text;
            labelAccountTips.Refresh();
            labelAccountTips.Visible = false;
            // The panel starts 10 px above where the third radio button would sit, and buttons 3
            // and 4 move down by the panel's height. With 16 px buttons and a 90 px panel, the
            // panel goes to y=164, button 3 to y=264 and button 4 to y=301.
            this.panelControl1.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21 - 10);
            this.labelSampleFileName.Visible = false;
            this.labelSampleFileName.Update();
            this.pictureBoxDelSample.Visible = false;
            this.pictureBoxDelSample.Update();
            radioButton1.Location = new System.Drawing.Point(88, 100);
            radioButton2.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21);
            radioButton3.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton1.Height + 21 + this.panelControl1.Height);
            radioButton4.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton1.Height + 21 + radioButton1.Height + 21 + this.panelControl1.Height);
            // Any sample loaded earlier is discarded, so returning to mode 2 means reopening the
            // file.
            this.dictSample = null;
        }

        /// <summary>
        /// 选按自定义分组规则分组
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // Rule mode hides the account combo, the sample panel and the duplicate checkbox,
            // because duplicate removal applies only to the sample modes.
            this.groupType = 3;
            this.comboBoxAccName.Visible = false;
            this.panelControl1.Visible = false;
            this.checkBoxDelRepeat.Visible = false;
            labelAccountTips.Text = "";
            labelAccountTips.Refresh();
            radioButton1.Location = new System.Drawing.Point(88, 100);
            radioButton2.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21);
            radioButton3.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21);
            radioButton4.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21 + radioButton3.Height + 21);
        }

        /// <summary>
        /// Cluster mode uses the same hidden-controls layout as rule mode. It needs no sample and
        /// no rules.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            this.groupType = 4;
            this.comboBoxAccName.Visible = false;
            this.panelControl1.Visible = false;
            this.checkBoxDelRepeat.Visible = false;
            labelAccountTips.Text = "";
            labelAccountTips.Refresh();
            radioButton1.Location = new System.Drawing.Point(88, 100);
            radioButton2.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21);
            radioButton3.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21);
            radioButton4.Location = new System.Drawing.Point(88, 100 + radioButton1.Height + 21 + radioButton2.Height + 21 + radioButton3.Height + 21);
        }

        /// <summary>
        /// Updates the tip as soon as a different account is chosen. NextClick rewrites the tip per
        /// mode before the next page is shown.
        /// </summary>
        private void comboBoxAccName_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelAccountTips.Text = "选择的账户样本为：" + comboBoxAccName.Text;
            labelAccountTips.Update();
        }

        /// <summary>
        /// Also fires on account changes and overwrites the tip with the sample-file wording. The
        /// text shown after Next is set by NextClick, not by either combo handler.
        /// </summary>
        private void comboBoxAccName_SelectedValueChanged(object sender, EventArgs e)
        {
            labelAccountTips.Text = "导入的样本文件为：" + this.labelSampleFileName.Text;
            labelAccountTips.Update();
        }

        /// <summary>
        /// Imports rules into the main rules grid. XML goes through ReadRulesFromXML. An Excel file
        /// whose first row holds all six rule headers is mapped by header name; otherwise it needs
        /// at least six columns and is read by position. A successful result replaces the bound
        /// rules.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Excel2007文件|*.xlsx|Excel文件|*.xls|XML文件|*.xml";
            if (DialogResult.OK != openfile.ShowDialog())
            {
                return;
            }
            if (0 == openfile.FileName.Trim().Length)
            {
                return;
            }
            DataTable dtFile = null;
            // The extension test is made on the lowercased path, so ".XML" and ".Xlsx" are
            // accepted too.
            if (openfile.FileName.ToLower().EndsWith(".xml"))//读自定义分组规则
            {
                dtFile = this.ReadRulesFromXML(openfile.FileName);
            }
            else if (openfile.FileName.ToLower().EndsWith(".xls")
                || openfile.FileName.ToLower().EndsWith(".xlsx"))
            {
                dtFile = this.ReadDataFromExcelToDataTable(openfile.FileName);
                if (dtFile == null || 0 == dtFile.Rows.Count)
                    return;
                //判断首行表头情况
                List<string> columnName = new List<string>();
                // Collects the first row's trimmed cells as candidate headers. An exact match on
                // all six names selects header-based mapping; anything else falls back to the
                // positional layouts.
                for (int i = 0; i < dtFile.Columns.Count; i++)
                {
                    string header = dtFile.Rows[0][i].ToString().Trim();
                    columnName.Add(header);
                }
                if (columnName.Contains("元素A") && columnName.Contains("元素B") && columnName.Contains("元素C") && columnName.Contains("顺序匹配") && columnName.Contains("一级标签") && columnName.Contains("二级标签"))
                {
                    //表头不缺失不重复，以此匹配寻找对应的每列值
                    dtFile = this.MatchHeaderOfRules(dtFile);
                }
                else
                {
                    if (dtFile.Columns.Count < 6)
                    {
                        MessageBox.Show("导入的规则文件，表头内容从左到右应依次为：元素A，元素B，元素C，顺序匹配，一级标签，二级标签");
                        dtFile = null;
                    }
                    else
                    {
                        dtFile = FetchRulesFromDataTable(dtFile);
                    }
                }
            }

            if (dtFile != null)
            {
                // Designer-defined columns use English field names, while imported tables use
                // Chinese column names. Clearing the columns lets the grid generate columns from
                // the new table.
                this.gridViewRules.Columns.Clear();
                this.gridControlRules.DataSource = dtFile;
            }
        }


        /// <summary>
        /// 表头没问题，小心内容中有空格，需要去除
        /// </summary>
        /// <returns></returns>
        private DataTable MatchHeaderOfRules(DataTable dtFile)
        {
            // Rebuilds a rules table with a row-number column from a sheet whose first row holds
            // headers. Each source column is copied into the target column whose name equals its
            // header. Unknown headers are ignored, and missing rule columns stay empty. Data rows
            // start after the header and are numbered from 1.
            if (dtFile == null || 0 == dtFile.Rows.Count)
            {
                return null;
            }

            DataTable dtReal = new DataTable();
            dtReal.Columns.Add("编号");
            dtReal.Columns.Add("元素A");
            dtReal.Columns.Add("元素B");
            dtReal.Columns.Add("元素C");
            dtReal.Columns.Add("顺序匹配");
            dtReal.Columns.Add("一级标签");
            dtReal.Columns.Add("二级标签");
            //found index
            Dictionary<int, string> dicIndex = new Dictionary<int, string>();
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                    dicIndex.Add(i, header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return null;
                }
            }
            //判断所需的表头没有缺失
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString();
                if (!dicIndex.ContainsValue(header))
                {
                    MessageBox.Show("未找到列：" + header);
                    return null;
                }
            }
            //私下找出待添加的表头
            for (int i = 0; i < dtReal.Columns.Count; i++)
            {
                string colName = dtReal.Columns[i].ColumnName;
                if (!dicIndex.Values.Contains(colName))
                {
                    dicIndex.Add(dicIndex.Count, colName);
                }
            }

            //根据列名在指定的列位置寻找到对应的值
            for (int i = 1; i < dtFile.Rows.Count; i++)
            {
                DataRow dr = dtReal.NewRow();
                dr[0] = i.ToString();//entry number
                for (int j = 0; j < dtFile.Columns.Count; j++)
                {
                    if (!dicIndex.ContainsKey(j))
                        continue;
                    string colName = dicIndex[j];
                    if (dtReal.Columns.Contains(colName))
                        dr[colName] = dtFile.Rows[i][j].ToString().Trim();
                }
                dtReal.Rows.Add(dr);
            }

            return dtReal;
        }

        //从导入的数据表中提取分组规则信息
        private DataTable FetchRulesFromDataTable(DataTable dtTemp)
        {
            // Reads rules by position. The first cell decides the layout: the number header means
            // a header row plus an ID column; the A header means a header row without IDs; "1"
            // means no header but an ID column; any other non-empty value means no header and no
            // IDs. An empty first cell is rejected.
            try
            {
                DataTable dtReal = new DataTable();
                dtReal.Columns.Add("编号");
                dtReal.Columns.Add("元素A");
                dtReal.Columns.Add("元素B");
                dtReal.Columns.Add("元素C");
                dtReal.Columns.Add("顺序匹配");
                dtReal.Columns.Add("一级标签");
                dtReal.Columns.Add("二级标签");

                if (dtTemp.Rows[0][0].ToString().Trim() == "编号")
                {
                    // Header-with-ID layout: the header row is skipped, and source columns 1 to 6
                    // fill target columns 1 to 6. A table with fewer than seven columns throws,
                    // and the catch below reports the expected layout.
                    for (int i = 1; i < dtTemp.Rows.Count; i++)
                    {
                        DataRow dr = dtReal.NewRow();
                        dr[0] = i;
                        for (int j = 1; j < 7; j++)
                        {
                            if (dtTemp.Rows[i][j] != null && dtTemp.Rows[i][j].ToString().Trim().Length > 0)
                                dr[j] = dtTemp.Rows[i][j].ToString().Trim();
                            else
                                dr[j] = "";
                        }
                        dtReal.Rows.Add(dr);
                    }
                }
                else if (dtTemp.Rows[0][0].ToString().Trim() == "元素A")
                {
                    for (int i = 1; i < dtTemp.Rows.Count; i++)
                    {
                        DataRow dr = dtReal.NewRow();
                        dr[0] = i;
                        for (int j = 0; j < 6; j++)
                        {
                            if (dtTemp.Rows[i][j] != null && dtTemp.Rows[i][j].ToString().Trim().Length > 0)
                                dr[j + 1] = dtTemp.Rows[i][j].ToString().Trim();
                            else
                                dr[j + 1] = "";
                        }
                        dtReal.Rows.Add(dr);
                    }
                }
                else if (dtTemp.Rows[0][0].ToString().Trim() == "1")
                {
                    // Header-less layout with an ID column: every row, including row 0, becomes a
                    // rule, numbered from 1. The source ID values are replaced.
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        DataRow dr = dtReal.NewRow();
                        dr[0] = i + 1;
                        for (int j = 1; j < 7; j++)
                        {
                            if (dtTemp.Rows[i][j] != null && dtTemp.Rows[i][j].ToString().Trim().Length > 0)
                                dr[j] = dtTemp.Rows[i][j].ToString().Trim();
                            else
                                dr[j] = "";
                        }
                        dtReal.Rows.Add(dr);
                    }
                }
                else if (dtTemp.Rows[0][0].ToString().Trim() != "元素A"
                    && dtTemp.Rows[0][0].ToString().Trim() != "编号"
                    && dtTemp.Rows[0][0].ToString().Trim() != "1"
                    && dtTemp.Rows[0][0].ToString().Trim().Length > 0)
                {
                    // Header-less layout without IDs: columns 0 to 5 shift one to the right so the
                    // target keeps its row-number column.
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        DataRow dr = dtReal.NewRow();
                        dr[0] = i + 1;
                        for (int j = 0; j < 6; j++)
                        {
                            if (dtTemp.Rows[i][j] != null && dtTemp.Rows[i][j].ToString().Trim().Length > 0)
                                dr[j + 1] = dtTemp.Rows[i][j].ToString().Trim();
                            else
                                dr[j + 1] = "";
                        }
                        dtReal.Rows.Add(dr);
                    }
                }
                else//不符合格式要求的，不导入
                {
                    MessageBox.Show("导入的规则文件表头从左到右的列别应依次为：元素A，元素B，元素C，顺序匹配，一级标签，二级标签");
                    dtReal = null;
                }

                return dtReal;
            }
            catch (Exception)
            {
                MessageBox.Show("导入的规则文件表头从左到右的列别应依次为：元素A，元素B，元素C，顺序匹配，一级标签，二级标签");
                return null;
            }
        }

        /// <summary>
        /// Copies the active sheet's used range, cell by cell, into a table of string columns named
        /// from Column_1 upward. Cells with empty text stay DBNull. SpreadsheetGear requires the
        /// view's lock to be held while the workbook is used from code, so GetLock comes first.
        /// </summary>
        private DataTable ReadXlsToDataTable(string rulesFileName)
        {
            try
            {
                WorkbookView ResultWorkbookView = new WorkbookView();
                ResultWorkbookView.GetLock();
                IWorkbook workbook = Factory.GetWorkbook(rulesFileName, System.Globalization.CultureInfo.CurrentCulture);
                ResultWorkbookView.ActiveWorkbook = workbook;
                DataTable dt = new DataTable();

                for (int i = 0; i < ResultWorkbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                {
                    dt.Columns.Add("Column_" + (i+1).ToString());
                }
                for (int d = 0; d < ResultWorkbookView.ActiveWorksheet.UsedRange.RowCount; d++)
                {
                    DataRow dr = dt.NewRow();

                    for (int i = 0; i < ResultWorkbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                    {
                        if (null == ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[d, i])
                        {
                            continue;
                        }
                        // Text is the cell's displayed text, so numbers and dates arrive formatted
                        // as shown in the sheet rather than as raw values.
                        string cellText = ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[d, i].Text.ToString().Trim();
                        if (cellText.Length > 0)
                        {
                            dr[i] = cellText;
                        }
                    }
                    dt.Rows.Add(dr);

                }
                ResultWorkbookView.ReleaseLock();
                return dt;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads each child of the root element as one rule. Field elements are matched by English
        /// name (case-insensitive) or by the Chinese column title, and any other element is
        /// ignored. Fields that are not present stay DBNull and are rejected later by the grid
        /// parser when they are required.
        /// </summary>
        private DataTable ReadRulesFromXML(string rulesFileName)
        {
            /*
                文件内容格式如下：
                        <Rules>
                          <Rule>
                            <ID>1</ID>
                            <GroupA>华为|mate|华为d2|mate2</GroupA>
                            <GroupB>p7-l09</GroupB>
                            <Seq>1</Seq>
                            <Tag1>华为</Tag1>
                            <Tag2>mate</Tag2>
                          </Rule>
                          ......
                        </Rules>
            */
            XmlDocument xmlDoc = new XmlDocument();
            // A null XmlResolver stops Load from fetching any external resources referenced by the
            // file.
            xmlDoc.XmlResolver = null;
            XmlElement xmlRoot = null;
            try
            {
                xmlDoc.Load(rulesFileName);
                xmlRoot = xmlDoc.DocumentElement;
            }
            catch (Exception)
            {
                // A file that cannot be loaded or parsed shows the FormTips dialog instead of the
                // exception message, and the import is abandoned.
                FormTips tip = new FormTips();
                tip.ShowDialog();
                return null;
            }
            if (null == xmlRoot)
            {
                return null;
            }
            XmlNodeList rules = xmlRoot.ChildNodes;
            if (rules == null || 0 == rules.Count)
            {
                return null;
            }
            DataTable dtReal = new DataTable();
            dtReal.Columns.Add("编号");
            dtReal.Columns.Add("元素A");
            dtReal.Columns.Add("元素B");
            dtReal.Columns.Add("元素C");
            dtReal.Columns.Add("顺序匹配");
            dtReal.Columns.Add("一级标签");
            dtReal.Columns.Add("二级标签");
            for (int i = 0; i < rules.Count; i++)
            {
                XmlNodeList singleRule = rules.Item(i).ChildNodes;
                DataRow dr = dtReal.NewRow();

                for (int j = 0; j < singleRule.Count; j++)
                {
                    XmlNode xmlNode = singleRule.Item(j);
                    if (xmlNode.Name.ToUpper() == "ID".ToUpper() || xmlNode.Name == "编号")
                    {
                        // The row number is set to the rule's position only when an ID or number
                        // element exists. Its content is ignored, and without such an element the
                        // column stays empty.
                        dr[0] = i + 1;
                    }
                    else if (xmlNode.Name.ToUpper() == "GroupA".ToUpper() || xmlNode.Name == "元素A")
                    {
                        dr[1] = xmlNode.InnerText;
                    }
                    else if (xmlNode.Name.ToUpper() == "GroupB".ToUpper() || xmlNode.Name == "元素B")
                    {
                        dr[2] = xmlNode.InnerText;
                    }
                    else if (xmlNode.Name.ToUpper() == "GroupC".ToUpper() || xmlNode.Name == "元素C")
                    {
                        dr[3] = xmlNode.InnerText;
                    }
                    else if (xmlNode.Name.ToUpper() == "Seq".ToUpper() || xmlNode.Name == "顺序匹配")
                    {
                        dr[4] = xmlNode.InnerText;
                    }
                    else if (xmlNode.Name.ToUpper() == "Tag1".ToUpper() || xmlNode.Name == "一级标签")
                    {
                        dr[5] = xmlNode.InnerText;
                    }
                    else if (xmlNode.Name.ToUpper() == "Tag2".ToUpper() || xmlNode.Name == "二级标签")
                    {
                        dr[6] = xmlNode.InnerText;
                    }
                }
                dtReal.Rows.Add(dr);
            }
            return dtReal;
        }

        /// <summary>
        /// Opens the rule dialog on an empty six-column table with English column names. Only when
        /// the dialog reports isApply after closing does its dtNewRules replace the rules shown in
        /// the main grid.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            FormRules fr = new FormRules();
            fr.Text = "新建规则";
            DataTable dtRules = this.BuildRules();
            fr.gridControlRules.DataSource = dtRules;
            fr.ShowDialog();
            if (fr.isApply == true)
            {
                this.gridViewRules.Columns.Clear();
                this.gridControlRules.DataSource = fr.dtNewRules;
            }
        }

        /// <summary>
        /// Column order matters: it is the positional layout expected after the row-number column
        /// is removed.
        /// </summary>
        private DataTable BuildRules()
        {
            DataTable dtRules = new DataTable();
            dtRules.Columns.Add("GroupA");
            dtRules.Columns.Add("GroupB");
            dtRules.Columns.Add("GroupC");
            dtRules.Columns.Add("Seq");
            dtRules.Columns.Add("Tag1");
            dtRules.Columns.Add("Tag2");
            return dtRules;
        }

        /// <summary>
        /// Editing works on a copy of the bound rules with the row-number column removed. The main
        /// grid changes only when the dialog is applied.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            DataTable dtRulesTemp = (DataTable)this.gridControlRules.DataSource;
            if (null == dtRulesTemp || 0 == dtRulesTemp.Rows.Count)
            {
                MessageBox.Show("没有可编辑的规则，请导入或新建规则！");
            }
            else
            {
                DataTable dtRules = this.DoRulesWithoutID(dtRulesTemp);
                FormRules fr = new FormRules();
                fr.Text = "编辑规则";
                fr.gridControlRules.DataSource = dtRules;
                fr.ShowDialog();
                if (fr.isApply == true)
                {
                    this.gridViewRules.Columns.Clear();
                    this.gridControlRules.DataSource = fr.dtNewRules;
                }
            }
        }

        /// <summary>
        /// Copies every row, shifting columns 1 onward into 0 onward and ignoring column names. For
        /// example, [3, a, b, c, 是, t1, t2] becomes [a, b, c, 是, t1, t2]. The source must have
        /// exactly the row-number column followed by the six rule columns.
        /// </summary>
        private DataTable DoRulesWithoutID(DataTable dtRules)
        {
            DataTable dtReal = new DataTable();
            dtReal.Columns.Add("GroupA");
            dtReal.Columns.Add("GroupB");
            dtReal.Columns.Add("GroupC");
            dtReal.Columns.Add("Seq");
            dtReal.Columns.Add("Tag1");
            dtReal.Columns.Add("Tag2");
            for (int i = 0; i < dtRules.Rows.Count; i++)
            {
                DataRow dr = dtReal.NewRow();
                for (int j = 1; j < dtRules.Columns.Count; j++)
                {
                    dr[j - 1] = dtRules.Rows[i][j];
                }
                dtReal.Rows.Add(dr);
            }
            return dtReal;
        }

        /// <summary>
        /// Removes the imported sample. In mode 2 the dictionary is cleared too, so Next on the
        /// choose page reports that the sample is empty until another file is opened.
        /// </summary>
        private void pictureBoxDelSample_Click(object sender, EventArgs e)
        {
            this.labelSampleFileName.Visible = false;
            this.labelSampleFileName.Update();
            this.pictureBoxDelSample.Visible = false;
            this.pictureBoxDelSample.Update();
            if (2 == this.groupType)
            {
                this.dictSample = null;
            }
        }

        /// <summary>
        /// Imports a sample file for mode 2. A header row with plan, unit and keyword names is
        /// remapped by name into account, plan, unit and keyword columns. Without those headers the
        /// raw table, first row included, is used by position. At least three columns are required
        /// before the table is turned into dictSample.
        /// </summary>
        private void buttonOpenSample_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Excel2007文件|*.xlsx|Excel文件|*.xls|csv文件|*.csv|文本文件|*.txt";
            if (DialogResult.OK != openfile.ShowDialog())
            {
                return;
            }
            if (0 == openfile.FileName.Trim().Length)
            {
                return;
            }

            // The file name and delete icon are hidden until the new file has been parsed. A
            // failed import then leaves no stale name on screen.
            this.labelSampleFileName.Visible = false;
            this.labelSampleFileName.Update();
            this.pictureBoxDelSample.Visible = false;
            this.pictureBoxDelSample.Update();

            string sampleFileName = openfile.FileName;
            DataTable DT = null;

            if (sampleFileName.ToLower().EndsWith(".xls") || sampleFileName.ToLower().EndsWith(".xlsx"))
            {
                DT = this.ReadDataFromExcelToDataTable(sampleFileName);
            }
            else if (sampleFileName.ToLower().EndsWith(".txt") || sampleFileName.ToLower().EndsWith(".csv"))
            {
                DT = this.ReadDataFromTxtToDataTable(sampleFileName);
            }
            else
            {
                return;
            }
            if (DT == null || 0 == DT.Rows.Count)
            {
                return;
            }
            List<string> columnNames = new List<string>();
            // Every first-row cell must be non-empty, even when the file has no header row. The
            // empty-cell check runs before the header test.
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                string header = DT.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                    columnNames.Add(header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return;
                }
            }

            if (columnNames.Contains("计划") && columnNames.Contains("单元") && columnNames.Contains("关键词"))
            {
                // After remapping, the account column exists even when the file had none. Its
                // empty cells make unit keys start with "|", for example "|plan|unit", and DoGroup
                // still splits these into three parts.
                DT = this.MatchHeaderOfSample(DT);
            }

            if (DT.Columns.Count < 3)
            {
                MessageBox.Show("导入的样本文件必须包含计划单元关键词这三层结构");
            }
            else
            {
                this.dictSample = this.DataTableToDictOfSample(DT);

                if (null == this.dictSample)
                {
                    this.labelSampleFileName.Visible = false;
                    this.labelSampleFileName.Update();
                    this.pictureBoxDelSample.Visible = false;
                    this.pictureBoxDelSample.Update();
                }
                else
                {
                    this.labelSampleFileName.Visible = true;
                    // Shows only the last path segment, for example "C:\data\s.xlsx" becomes
                    // "s.xlsx". The delete icon is placed 10 px right of the label.
                    string[] tmpArray = openfile.FileName.Split('\\');
                    string fileNameShow = tmpArray[tmpArray.Length - 1];
                    this.labelSampleFileName.Text = fileNameShow;
                    this.labelSampleFileName.Update();
                    this.pictureBoxDelSample.Visible = true;
                    this.pictureBoxDelSample.Location = new Point(this.labelSampleFileName.Location.X + this.labelSampleFileName.Width + 10, this.labelSampleFileName.Location.Y);
                    this.pictureBoxDelSample.Update();
                }
            }
        }

        /// <summary>
        /// Reads a text file into a table of string columns: tab-separated for .txt and
        /// comma-separated for .csv. There is no quote handling, so a comma inside a CSV field
        /// splits it. The first line fixes the column count; longer lines lose their extra fields,
        /// and shorter ones leave DBNull in the remaining cells.
        /// </summary>
        private DataTable ReadDataFromTxtToDataTable(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            if (!fileName.EndsWith(".txt") && !fileName.EndsWith(".csv"))
                return null;

            StreamReader sr = null;
            try
            {
                // Encoding.Default reads the file in the system's ANSI code page. Files saved as
                // UTF-8 without a BOM may not decode as intended.
                sr = new StreamReader(fileName, Encoding.Default);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }

            DataTable DT = new DataTable();
            char split = '\t';
            if (fileName.EndsWith(".csv"))
                split = ',';
            string line = sr.ReadLine();
            if (null == line)
            {
                sr.Close();
                return null;
            }
            string[] col = line.Split(split);
            for (int i = 0; i < col.Length; i++)
                DT.Columns.Add("Column_" + i.ToString());
            // The first line is added as row 0 as well, because every caller inspects Rows[0] to
            // detect a header.
            do
            {
                col = line.Split(split);
                DataRow dr = DT.NewRow();
                for (int i = 0; i < col.Length && i < DT.Columns.Count; i++)
                {
                    dr[i] = col[i];
                }
                DT.Rows.Add(dr);
            }
            while (null != (line = sr.ReadLine()));
            sr.Close();
            return DT;
        }

        #endregion

        /// <summary>
        /// Dictionary结构说明：
        /// Key       ---> accName|planName|unitName
        /// Value     ---> key1,key2,key3,key4,key5。。。
        /// </summary>
        /// <param name="dtSample"></param>
        /// <returns></returns>
        private Dictionary<string, List<string>> DataTableToDictOfSample(DataTable dtSample)
        {
            // Builds the sample dictionary from every row, including row 0. Callers that remapped
            // headers have already removed the header row. With four or more columns the key is
            // col0|col1|col2 and col3 is the keyword. With three columns a single space stands in
            // for the account, for example (p, u, k) gives " |p|u" → [k].
            if (dtSample == null || 0 == dtSample.Rows.Count)
            {
                return null;
            }
            Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
            if (dtSample.Columns.Count >= 4)//说明样本文件是包含账户信息的
            {
                for (int i = 0; i < dtSample.Rows.Count; i++)
                {
                    DataRow dr = dtSample.Rows[i];
                    string unitKey = dr[0] + "|" + dr[1] + "|" + dr[2];
                    string keyword = dr[3].ToString();
                    if (dictSample.ContainsKey(unitKey))
                    {
                        dictSample[unitKey].Add(keyword);
                    }
                    else
                    {
                        List<string> item = new List<string>();
                        item.Add(keyword);
                        dictSample.Add(unitKey, item);
                    }
                }
            }
            else if (dtSample.Columns.Count >= 3)//说明样本没有账户信息，为了统一数据结构，此处将账户名称置为空格，以作占位符
            {
                for (int i = 0; i < dtSample.Rows.Count; i++)
                {
                    DataRow dr = dtSample.Rows[i];
                    string unitKey = " |" + dr[0] + "|" + dr[1];
                    string keyword = dr[2].ToString();
                    if (dictSample.ContainsKey(unitKey))
                    {
                        dictSample[unitKey].Add(keyword);
                    }
                    else
                    {
                        List<string> item = new List<string>();
                        item.Add(keyword);
                        dictSample.Add(unitKey, item);
                    }
                }
            }
            else//不符合格式要求的，不导入
            {
                dictSample = null;
            }
            return dictSample;
        }

        /// <summary>
        /// Remaps a sample table by its header names into account, plan, unit and keyword columns,
        /// dropping the header row. Unrecognised headers are ignored, and a missing account header
        /// leaves that column DBNull in every row.
        /// </summary>
        private DataTable MatchHeaderOfSample(DataTable dtFile)
        {
            if (dtFile == null || 0 == dtFile.Rows.Count)
            {
                return null;
            }

            DataTable dtReal = new DataTable();
            dtReal.Columns.Add("账户");
            dtReal.Columns.Add("计划");
            dtReal.Columns.Add("单元");
            dtReal.Columns.Add("关键词");
            //found index
            Dictionary<int, string> index = new Dictionary<int, string>();
            // Maps each column index to its trimmed header. An empty header cell aborts the
            // remapping.
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                index.Add(i,header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return null;
                }
            }
            //判断需要的表头没有缺失
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString().Trim();
                if (!index.ContainsValue(header))
                {
                    MessageBox.Show("未找到列：" + header);
                    return null;
                }
            }
            //找出需要添加的表头
            for (int i = 0; i < dtReal.Columns.Count; i++)
            {
                string colName = dtReal.Columns[i].ColumnName;
                if (!index.Values.Contains(colName))
                {
                    index.Add(index.Count, colName);
                }
            }
            //寻求对应列的值
            for (int i = 1; i < dtFile.Rows.Count; i++)
            {
                DataRow dr = dtReal.NewRow();
                for (int j = 0; j < dtFile.Columns.Count; j++)
                {
                    if (!index.ContainsKey(j))
                        continue;
                    string colName = index[j];
                    if (dtReal.Columns.Contains(colName))
                    {
                        dr[colName] = dtFile.Rows[i][j].ToString().Trim();
                    }
                }
                dtReal.Rows.Add(dr);
            }

            return dtReal;
        }

        /// <summary>
        /// Like ReadXlsToDataTable, but columns are numbered from Column_0 and every cell,
        /// including empty ones, is stored as trimmed text. Any exception returns null without a
        /// message, so callers simply see no data.
        /// </summary>
        private DataTable ReadDataFromExcelToDataTable(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            if (!fileName.EndsWith(".xls") && !fileName.EndsWith(".xlsx"))
                return null;

            try
            {
                WorkbookView ResultWorkbookView = new WorkbookView();
                ResultWorkbookView.GetLock();
                IWorkbook workbook = Factory.GetWorkbook(fileName, System.Globalization.CultureInfo.CurrentCulture);
                ResultWorkbookView.ActiveWorkbook = workbook;
                DataTable dt = new DataTable();

                for (int i = 0; i < ResultWorkbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                {
                    // The table has as many columns as the used range is wide, and cells are read
                    // from row 0, column 0 of the sheet.
                    dt.Columns.Add("Column_" + i.ToString());
                }
                for (int d = 0; d < ResultWorkbookView.ActiveWorksheet.UsedRange.RowCount; d++)
                {
                    DataRow dr = dt.NewRow();

                    for (int i = 0; i < ResultWorkbookView.ActiveWorksheet.UsedRange.ColumnCount; i++)
                    {
                        if (null == ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[d, i])
                        {
                            continue;
                        }
                        string cellText = ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[d, i].Text.ToString().Trim();
                        dr[i] = cellText;
                    }
                    dt.Rows.Add(dr);
                }

                ResultWorkbookView.ReleaseLock();
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads an Excel sample with the chooser page's Next disabled and a "reading" label shown,
        /// then hands the table to FetchSampleFromDataTable. Fewer than three columns, or a failed
        /// read, hides the file name and delete icon and returns null.
        /// </summary>
        private Dictionary<string, List<string>> ReadSampleFromXlsx(string sampleFileName)
        {
            this.labelReadingSampleFromExcel.Visible = true;
            wizardPageChooseGroupType.AllowNext = false;
            DataTable dtTemp = this.ReadXlsToDataTable(sampleFileName);
            this.labelReadingSampleFromExcel.Visible = false;
            wizardPageChooseGroupType.AllowNext = true;
            if (dtTemp == null || dtTemp.Columns.Count < 3)
            {
                MessageBox.Show("导入的样本文件必须包含计划单元关键词这三层结构");
                this.labelSampleFileName.Visible = false;
                this.pictureBoxDelSample.Visible = false;
                return null;
            }
            else
            {
                return this.FetchSampleFromDataTable(dtTemp);
            }
        }

        /// <summary>
        /// Picks a layout from the first cell: an account header row, a plan header row, or a
        /// header-less table whose width decides whether an account column is present. Header rows
        /// are skipped. An empty result returns null, and an empty first cell is reported as
        /// invalid.
        /// </summary>
        private Dictionary<string, List<string>> FetchSampleFromDataTable(DataTable dt)
        {
            if (dt.Rows[0][0].ToString().Trim() == "账户" && dt.Columns.Count >= 4)//说明样本文件是包含账户信息的
            {
                Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string unitKey = dr[0] + "|" + dr[1] + "|" + dr[2];
                    string keyword = dr[3].ToString();
                    if (dictSample.ContainsKey(unitKey))
                    {
                        dictSample[unitKey].Add(keyword);
                    }
                    else
                    {
                        List<string> item = new List<string>();
                        item.Add(keyword);
                        dictSample.Add(unitKey, item);
                    }
                }
                if (0 == dictSample.Count)
                {
                    return null;
                }
                else
                {
                    return dictSample;
                }
            }
            else if (dt.Rows[0][0].ToString().Trim() == "计划" && dt.Columns.Count >= 3)//说明样本文件是不包含账户信息的
            {
                Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // Without an account column, a single space is used as the account part of the
                    // key. For example, plan p, unit u and keyword k give " |p|u" → [k], which
                    // matches DataTableToDictOfSample.
                    string unitKey = " |" + dr[0] + "|" + dr[1];
                    string keyword = dr[2].ToString();
                    if (dictSample.ContainsKey(unitKey))
                    {
                        dictSample[unitKey].Add(keyword);
                    }
                    else
                    {
                        List<string> item = new List<string>();
                        item.Add(keyword);
                        dictSample.Add(unitKey, item);
                    }
                }
                if (0 == dictSample.Count)
                {
                    return null;
                }
                else
                {
                    return dictSample;
                }
            }
            else if (dt.Rows[0][0].ToString().Trim() != "账户"
                && dt.Rows[0][0].ToString().Trim() != "计划"
                && dt.Rows[0][0].ToString().Trim().Length > 0)//说明样本文件没有列标题，直接是记录
            {
                if (dt.Columns.Count >= 4)//说明样本文件是包含账户信息的
                {
                    Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        string unitKey = dr[0] + "|" + dr[1] + "|" + dr[2];
                        string keyword = dr[3].ToString();
                        if (dictSample.ContainsKey(unitKey))
                        {
                            dictSample[unitKey].Add(keyword);
                        }
                        else
                        {
                            List<string> item = new List<string>();
                            item.Add(keyword);
                            dictSample.Add(unitKey, item);
                        }
                    }
                    if (0 == dictSample.Count)
                    {
                        return null;
                    }
                    else
                    {
                        return dictSample;
                    }
                }
                else if (dt.Columns.Count >= 3)//说明样本文件是不包含账户信息的
                {
                    Dictionary<string, List<string>> dictSample = new Dictionary<string, List<string>>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        string unitKey = " |" + dr[0] + "|" + dr[1];
                        string keyword = dr[2].ToString();
                        if (dictSample.ContainsKey(unitKey))
                        {
                            dictSample[unitKey].Add(keyword);
                        }
                        else
                        {
                            List<string> item = new List<string>();
                            item.Add(keyword);
                            dictSample.Add(unitKey, item);
                        }
                    }
                    if (0 == dictSample.Count)
                    {
                        return null;
                    }
                    else
                    {
                        return dictSample;
                    }
                }
                else//不符合格式要求的，不导入
                {
                    return null;
                }
            }
            else//不符合格式要求的，不导入
            {
                MessageBox.Show("样本文件第一行不能为空");
                return null;
            }
        }

        /// <summary>
        /// Counts non-blank lines, repeats included, for the keyword count label. Each AppendText
        /// during an import raises this event, so importing n keywords rescans the growing text n
        /// times.
        /// </summary>
        private void textBoxWaiting_TextChanged(object sender, EventArgs e)
        {
            int waitingCount = 0;
            string[] lines = textBoxWaiting.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0)
                    waitingCount++;
            }
            // DoEvents lets the label repaint while a long import keeps appending.
            Application.DoEvents();
            labelWaitingCount.Text = "共有" + waitingCount + "个关键词";
            labelWaitingCount.Visible = true;
        }

        /// <summary>
        /// Wired to Click, Enter and MouseEnter. The first interaction clears the grey placeholder
        /// and restores the default text colour, so typing never mixes with the hint.
        /// </summary>
        private void textBoxWaiting_Enter(object sender, EventArgs e)
        {
            this.textBoxWaiting.ForeColor = System.Drawing.Color.Empty;
            if ("手动输入时，\r\n每一行只能有一个关键词" == this.textBoxWaiting.Text)
            {
                this.textBoxWaiting.Clear();
                this.textBoxWaiting.Focus();
            }
        }

        /// <summary>
        /// Wired to MouseLeave and Leave. A blank box gets the grey placeholder back. Focus moves
        /// to the import button, because a focused box would clear the hint again on the next
        /// Enter. Setting the placeholder raises TextChanged, which counts its two lines, and the
        /// count label is hidden straight after.
        /// </summary>
        private void textBoxWaiting_MouseLeave(object sender, EventArgs e)
        {
            if (0 == this.textBoxWaiting.Text.Trim().Length)
            {
                this.textBoxWaiting.ForeColor = System.Drawing.Color.Silver;
                this.textBoxWaiting.Text = "手动输入时，\r\n每一行只能有一个关键词";
                this.buttonOpenWaiting.Focus();
                labelWaitingCount.Visible = false;
            }
        }

        /// <summary>
        /// Loads keywords from a file into the text box, replacing its contents, and routes by the
        /// lowercased extension. An unsupported extension only removes the placeholder.
        /// </summary>
        private void buttonOpenWaiting_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "Excel2007文件|*.xlsx|Excel文件|*.xls|Csv文件|*.csv|文本文件|*.txt";
            if (DialogResult.OK != openfile.ShowDialog())
            {
                return;
            }
            if (0 == openfile.FileName.Trim().Length)
            {
                return;
            }
            this.textBoxWaiting.ForeColor = System.Drawing.Color.Empty;
            if ("手动输入时，\r\n每一行只能有一个关键词" == this.textBoxWaiting.Text)
            {
                this.textBoxWaiting.Clear();
            }
            if (openfile.FileName.ToLower().EndsWith(".xls") || openfile.FileName.ToLower().EndsWith(".xlsx"))
            {
                this.ReadWaitingFromXlsxToTextBox(openfile.FileName);
            }
            else if (openfile.FileName.ToLower().EndsWith(".txt") || openfile.FileName.ToLower().EndsWith(".csv"))
            {
                this.ReadWaitingFromTxtToTextBox(openfile.FileName);
            }
            else
            {
            }
        }

        /// <summary>
        /// Fills the text box with the first column of a text or CSV file. Navigation and the
        /// import button are disabled while lines are appended, so the wizard cannot move while
        /// TextChanged is still firing.
        /// </summary>
        private void ReadWaitingFromTxtToTextBox(string waitingFileName)
        {
            this.textBoxWaiting.Clear();

            /*为了融合传统方法和excel文件的读写方法，统一先将待提取的数据读取到DataTable中，然后对DataTable进行读取操作，提取相应的数据*/
            DataTable dt = this.ReadDataFromTxtToDataTable(waitingFileName);
            if (dt == null || 0 == dt.Rows.Count)
            {
                return;
            }
            List<string> colNames = new List<string>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string header = dt.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                    colNames.Add(header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return;
                }
            }

            // A recognised header triggers name-based remapping to a single keyword column.
            // Without one, column 0 is used and row 0 is treated as a keyword too.
            if (colNames.Contains("关键词") || colNames.Contains("待分组关键词"))
            {
                dt = MatchHeaderOfKeyword(dt);
            }

            if (dt.Columns.Count < 1)
            {
                MessageBox.Show("导入的待分组关键词文件中，关键词必须在第一列");
            }
            else
            {
                this.wizardPagePrepareWaiting.AllowBack = false;
                this.wizardPagePrepareWaiting.AllowNext = false;
                this.buttonOpenWaiting.Enabled = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string key = dt.Rows[i][0].ToString().Trim();
                    if (key.Length > 0)
                    {
                        this.textBoxWaiting.AppendText(key + "\r\n");
                    }
                }
                this.wizardPagePrepareWaiting.AllowBack = true;
                this.wizardPagePrepareWaiting.AllowNext = true;
                this.buttonOpenWaiting.Enabled = true;
            }
        }

        /// <summary>
        /// Remaps a keyword file into one keyword column, matched by exact header name, and drops
        /// the header row. For example, headers [id, 关键词] give the values of column 1 from each
        /// data row.
        /// </summary>
        private DataTable MatchHeaderOfKeyword(DataTable dtFile)
        {
            if (dtFile == null || 0 == dtFile.Rows.Count)
            {
                return null;
            }

            DataTable dtReal = new DataTable();
            dtReal.Columns.Add("关键词");
            //found index
            Dictionary<int, string> index = new Dictionary<int, string>();
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                    index.Add(i,header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return null;
                }
            }
            //判断所需的表头没有缺失
            for (int i = 0; i < dtFile.Columns.Count; i++)
            {
                string header = dtFile.Rows[0][i].ToString().Trim();
                if (!index.ContainsValue(header))
                {
                    MessageBox.Show("未找到列：" + header);
                    return null;
                }
            }
            //找出所需的表头
            for (int i = 0; i < dtReal.Columns.Count; i++)
            {
                string colName = dtReal.Columns[i].ColumnName;
                if (!index.Values.Contains(colName))
                {
                    index.Add(index.Count, colName);
                }
            }

            //获取具体的列中的值
            for (int i = 1; i < dtFile.Rows.Count; i++)
            {
                DataRow dr = dtReal.NewRow();
                for (int j = 0; j < dtFile.Columns.Count; j++)
                {
                    if (!index.ContainsKey(j))
                        continue;
                    string colName = index[j];
                    if (dtReal.Columns.Contains(colName))
                    {
                        dr[colName] = dtFile.Rows[i][j].ToString().Trim();
                    }
                }
                dtReal.Rows.Add(dr);
            }

            return dtReal;
        }

        //目前没有应用
        private void ReadWaitingFromTxtToTextBox_back(string waitingFileName)
        {
            // Line-based import: for each line after the first, the first tab-separated field is
            // appended when it is non-empty. The first line is appended only when it equals one of
            // the keyword header names.
            this.textBoxWaiting.Clear();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(waitingFileName, Encoding.Default);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            if (null == sr)
            {
                return;
            }

            string strLine = sr.ReadLine();
            if (strLine.Trim() == "关键词" || strLine.Trim() == "待分组关键词")
            {
                this.textBoxWaiting.AppendText(strLine + "\r\n");
            }
            wizardPagePrepareWaiting.AllowBack = false;
            wizardPagePrepareWaiting.AllowNext = false;
            buttonOpenWaiting.Enabled = false;
            while (null != (strLine = sr.ReadLine()))
            {
                string[] strArray = strLine.Split('\t');
                if (strArray.Length < 1)
                {
                    continue;
                }
                string strReal = strArray[0].Trim();
                if (strReal.Length > 0)
                {
                    this.textBoxWaiting.AppendText(strReal + "\r\n");
                }
            }
            sr.Close();
            wizardPagePrepareWaiting.AllowBack = true;
            wizardPagePrepareWaiting.AllowNext = true;
            buttonOpenWaiting.Enabled = true;
        }

        /// <summary>
        /// Excel counterpart of ReadWaitingFromTxtToTextBox, with the same header rules and the
        /// same navigation lock while appending.
        /// </summary>
        private void ReadWaitingFromXlsxToTextBox(string waitingFileName)
        {
            this.textBoxWaiting.Clear();
            DataTable dt = this.ReadDataFromExcelToDataTable(waitingFileName);

            if (dt == null || 0 == dt.Rows.Count)
            {
                return;
            }
            List<string> colNames = new List<string>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string header = dt.Rows[0][i].ToString().Trim();
                if (header.Length > 0)
                    colNames.Add(header);
                else
                {
                    MessageBox.Show("首行字段不允许存在空单元格");
                    return;
                }
            }

            if (colNames.Contains("关键词") || colNames.Contains("待分组关键词"))
            {
                dt = MatchHeaderOfKeyword(dt);
            }

            if (dt.Columns.Count < 1)
            {
                MessageBox.Show("导入的待分组关键词文件中，关键词必须在第一列");
            }
            else
            {
                this.wizardPagePrepareWaiting.AllowBack = false;
                this.wizardPagePrepareWaiting.AllowNext = false;
                this.buttonOpenWaiting.Enabled = false;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string key = dt.Rows[i][0].ToString().Trim();
                    if (key.Length > 0)
                    {
                        this.textBoxWaiting.AppendText(key + "\r\n");
                    }
                }
                this.wizardPagePrepareWaiting.AllowBack = true;
                this.wizardPagePrepareWaiting.AllowNext = true;
                this.buttonOpenWaiting.Enabled = true;
            }
        }

        //目前并没有使用
        private void ReadWaitingFromXlsxToTextBox_back(string waitingFileName)
        {
            // Older Excel import path built on ReadXlsToDataTable. A header equal to one of the
            // keyword names in the first cell skips row 0; otherwise every row's first column is
            // appended.
            this.textBoxWaiting.Clear();
            wizardPagePrepareWaiting.AllowNext = false;
            wizardPagePrepareWaiting.AllowBack = false;
            DataTable dt = this.ReadXlsToDataTable(waitingFileName);
            wizardPagePrepareWaiting.AllowNext = true;
            wizardPagePrepareWaiting.AllowBack = true;
            if (dt.Columns.Count < 1)
            {
                MessageBox.Show("导入的待分组关键词文件中，关键词必须在第一列");
            }
            else
            {
                this.wizardPagePrepareWaiting.AllowBack = false;
                this.wizardPagePrepareWaiting.AllowNext = false;
                this.buttonOpenWaiting.Enabled = false;
                if (dt.Rows[0][0].ToString().Trim() == "关键词" || dt.Rows[0][0].ToString().Trim() == "待分组关键词")
                {
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        string key = dt.Rows[i][0].ToString().Trim();
                        if (key.Length > 0)
                        {
                            this.textBoxWaiting.AppendText(key + "\r\n");
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        string key = dt.Rows[i][0].ToString().Trim();
                        if (key.Length > 0)
                        {
                            this.textBoxWaiting.AppendText(key + "\r\n");
                        }
                    }
                }
                this.wizardPagePrepareWaiting.AllowBack = true;
                this.wizardPagePrepareWaiting.AllowNext = true;
                this.buttonOpenWaiting.Enabled = true;
            }
        }
        
        /// <summary>
        /// Returns the checked radio button's caption for the default export file name, or an empty
        /// string when none is checked.
        /// </summary>
        private string GetGroupType()
        {
            string groupType = string.Empty;
            if (this.radioButton1.Checked)
            {
                groupType = this.radioButton1.Text;
            }
            else if (this.radioButton2.Checked)
            {
                groupType = this.radioButton2.Text;
            }
            else if (this.radioButton3.Checked)
            {
                groupType = this.radioButton3.Text;
            }
            else if (this.radioButton4.Checked)
            {
                groupType = this.radioButton4.Text;
            }
            return groupType;
        }

        /// <summary>
        /// The default export name is the logged-in user name from UserInfoHelper, a fixed Chinese
        /// phrase, the mode caption and today's date in yyyyMMdd form, joined by underscores. Only
        /// these four extensions lead to an export.
        /// </summary>
        private void buttonSaveResult_Click(object sender, EventArgs e)
        {
            // Exports dtResult in the format given by the extension; any other extension returns
            // without exporting. saveResult becomes true only when an export finished without
            // throwing. A failed export shows its error, and the reminder stays active.
            if (null == this.dtResult || 0 == this.dtResult.Rows.Count)
            {
                MessageBox.Show("没有要保存的数据！");
                return;
            }
            SaveFileDialog SaveFileOpenFile = new SaveFileDialog();
            SaveFileOpenFile.Filter = "Excel2007文件|*.xlsx|Excel文件|*.xls|文本文件|*.txt|Csv文件|*.csv";
            StringBuilder defaultFileName = new StringBuilder();
            defaultFileName.Append(UserInfoHelper.GetInstance().Account.UserName + "_");
            defaultFileName.Append("关键词分组_");
            defaultFileName.Append(this.GetGroupType() + "_");
            defaultFileName.Append(DateTime.Now.ToString("yyyyMMdd"));
            SaveFileOpenFile.FileName = defaultFileName.ToString();
            if (DialogResult.OK != SaveFileOpenFile.ShowDialog())
            {
                return;
            }
            if (0 == SaveFileOpenFile.FileName.Trim().Length)
            {
                return;
            }
            try
            {
                string resultFileName = SaveFileOpenFile.FileName;
                if (resultFileName.ToLower().EndsWith(".xls"))
                {
                    // Both Excel extensions go through saveToExcel, which reads the result grid's
                    // DataSource. After a run that is the same table as dtResult.
                    this.saveToExcel(resultFileName);
                }
                else if (resultFileName.ToLower().EndsWith(".xlsx"))
                {
                    this.saveToExcel(resultFileName);
                }
                else if (resultFileName.ToLower().EndsWith(".txt"))
                {
                    this.SaveToTxt(resultFileName, this.dtResult);
                }
                else if (resultFileName.ToLower().EndsWith(".csv"))
                {
                    this.SaveToTxt(resultFileName, this.dtResult);
                }
                else
                {
                    return;
                }
                this.saveResult = true;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Writes a header line of column names and then one line per row, with every field
        /// followed by a tab, so each line ends in a tab. The .csv files produced here are
        /// tab-separated too. FileMode.Create overwrites an existing file.
        /// </summary>
        private void SaveToTxt(string resultFileName, DataTable dtResult)
        {
            FileStream fileStream = new FileStream(resultFileName, FileMode.Create);
            // The "Unicode" encoding is UTF-16 little-endian, and StreamWriter writes its byte
            // order mark first.
            StreamWriter resultFile = new StreamWriter(fileStream, Encoding.GetEncoding("Unicode"));
            if (null == dtResult)
            {
                return;
            }

            for (int i = 0; i < dtResult.Columns.Count; i++)
            {
                resultFile.Write("{0}\t", dtResult.Columns[i].ColumnName);
            }
            resultFile.WriteLine();
            for (int counter1 = 0; counter1 < dtResult.Rows.Count; counter1++)
            {
                for (int counter2 = 0; counter2 < dtResult.Columns.Count; counter2++)
                    resultFile.Write("{0}\t", dtResult.Rows[counter1][counter2]);
                resultFile.WriteLine();
            }
            resultFile.Close();
            fileStream.Close();

        }

        /// <summary>
        /// Writes the bound result into a new workbook: the header on row 0 and the data from row
        /// 1. The sheet is renamed, borders are drawn and the file is saved in the format its
        /// extension names. Afterwards the workbook is closed, the lock released and the view
        /// disposed.
        /// </summary>
        private void saveToExcel(string resultFileName)
        {
            WorkbookView wbview = new WorkbookView();
            wbview.GetLock();
            IWorksheet sheet_tarif = wbview.ActiveWorksheet;
            DataTable dtMain = (DataTable)this.gridControlResult.DataSource;
            if (null == dtMain)
            {
                return;
            }

            for (int i = 0; i < dtMain.Columns.Count; i++)
                sheet_tarif.Cells[0, i].Value = dtMain.Columns[i].ColumnName;

            // The leading apostrophe stores every cell as text, so a keyword such as "001" keeps
            // its zeros and confidence values are not converted to numbers.
            for (int counter1 = 0; counter1 < dtMain.Rows.Count; counter1++)
                for (int counter2 = 0; counter2 < dtMain.Columns.Count; counter2++)
                    sheet_tarif.Cells[counter1 + 1, counter2].Value = "'" + dtMain.Rows[counter1][counter2];
            sheet_tarif.Name = "分组结果";

            //画线，边框线 
            sheet_tarif.UsedRange.Borders.LineStyle = LineStyle.Continuous;

            //保存成目标文件  
            if (resultFileName.ToLower().EndsWith(".xlsx"))
            {
                wbview.ActiveWorkbook.SaveAs(resultFileName, FileFormat.OpenXMLWorkbook);
            }
            else if (resultFileName.ToLower().EndsWith(".xls"))
            {
                wbview.ActiveWorkbook.SaveAs(resultFileName, FileFormat.Excel8);
            }
            wbview.ActiveWorkbook.Close();
            wbview.ReleaseLock();
            ((Component)wbview).Dispose();
            wbview = null;
            dtMain = null;
            GC.Collect();
        }

        /// <summary>
        /// Closing the form raises FormClosed, which ends the whole process.
        /// </summary>
        private void wizardControlWordGroup_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If the result was not exported, an OK answer to the reminder discards it and returns to
        /// the choose page for a new run, while any other answer keeps the finish page. After an
        /// export, Finish goes straight back to the start and clears saveResult.
        /// </summary>
        private void wizardControlWordGroup_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (false == this.saveResult)
            {
                string showWords = "分组数据还未导出，请单击“取消”导出结果；若不需要导出，请单击“确定”";
                string titleWords = "导出分组数据提醒";
                if (DialogResult.OK == MessageBox.Show(showWords, titleWords, MessageBoxButtons.OKCancel))
                {
                    this.pictureBoxTitle.Image = this.getResImage("e.png");
                    this.buttonSaveResult.Visible = false;
                    this.saveResult = false;
                    this.linkLabelHelp.Visible = true;
                    this.wizardControlWordGroup.SelectedPage = this.wizardPageChooseGroupType;
                }
                else
                {
                    this.wizardControlWordGroup.SelectedPage = this.wizardPageFinish;
                }
            }
            else
            {
                this.pictureBoxTitle.Image = this.getResImage("e.png");
                this.wizardControlWordGroup.SelectedPage = this.wizardPageChooseGroupType;
                this.buttonSaveResult.Visible = false;
                this.saveResult = false;
            }
        }

        #region 实现具体的关键词分组功能的函数

        /// <summary>
        /// Sample-based grouping pipeline. The waiting keywords are segmented into comma-separated
        /// terms, and the TF-IDF model is obtained by training on the sample (flag 0, saved when a
        /// file name is given) or by reading the cached file (flag 1). DoGroup then writes one row
        /// per keyword. Any null step returns early and leaves dtResult without rows.
        /// </summary>
        internal void DoworkGroup(List<string> listWaiting, Dictionary<string, List<string>> dictSample, DataTable dtResult, int flag, string modelFileName)
        {
            labelControlStatus.Text = "正在准备待分组词……";
            labelControlStatus.Update();
            progressBarControl.Text = "";
            progressBarControl.Update();
            labelControlRate.Text = " ";
            labelControlRate.Update();

            // Segmentation calls the remote service, so a network failure returns null here and
            // the run ends with an empty result.
            Dictionary<string, string> dictWaiting = this.PrepareWaiting(listWaiting);
            if (null == dictWaiting || 0 == dictWaiting.Count)
            {
                return;
            }
            labelControlRate.Text = " ";
            labelControlRate.Update();
            Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF = null;
            if (0 == flag)
            {
                labelControlStatus.Text = "正在计算模型……";
                labelControlStatus.Refresh();
                progressBarControl.Text = "";
                progressBarControl.Refresh();
                dictTFIDF = this.TrainModel(dictSample);//得到TF*IDF的结果：Key-->planName|unitName;Value.Key --> ListOfKeyWord

                // An empty model name, used by mode 2, means the trained model is not cached.
                if ("" != modelFileName)//如果不为空，需要保存模型文件
                {
                    SaveModel(dictTFIDF, modelFileName);
                }
            }
            else if (1 == flag)
            {
                Application.DoEvents();
                labelControlStatus.Text = "正在准备数据……";
                labelControlStatus.Update();
                progressBarControl.Text = "";
                progressBarControl.Update();
                labelControlRate.Text = "0%";
                labelControlRate.Update();
                dictTFIDF = ReadModel(modelFileName);
            }
            if (null == dictTFIDF)
            {
                return;
            }
            Application.DoEvents();
            labelControlStatus.Text = "正在分组……";
            labelControlStatus.Refresh();
            progressBarControl.Text = "";
            progressBarControl.Refresh();
            this.DoGroup(dictWaiting, dictTFIDF, dtResult);
        }

        /// <summary>
        /// Parses the sheet written by SaveModel. Column 0 holds the unit key on that unit's first
        /// row, column 1 the keyword on its first term row, and columns 2 and 3 a term and its
        /// weight. Any exception, including an unparsable weight, returns null, and the grouping
        /// then produces no rows.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> ReadModel(string modelFileName)
        {
            if (!System.IO.File.Exists(modelFileName))
            {
                return null;
            }
            try
            {
                Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictModel = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();

                WorkbookView ResultWorkbookView = new WorkbookView();
                ResultWorkbookView.GetLock();
                IWorkbook workbook = Factory.GetWorkbook(modelFileName, System.Globalization.CultureInfo.CurrentCulture);
                ResultWorkbookView.ActiveWorkbook = workbook;
                for (int i = 0; i < ResultWorkbookView.ActiveWorksheet.UsedRange.RowCount; i++)
                {
                    ShowProgress(i, ResultWorkbookView.ActiveWorksheet.UsedRange.RowCount);
                    if (ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim().Length > 0)
                    {
                        string unitKey = ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim();
                        Dictionary<string, Dictionary<string, double>> unitKeywords = new Dictionary<string, Dictionary<string, double>>();
                        // Walk: rows (U1,k1,t1,w), (_,_,t2,w), (_,k2,t3,w), (U2,…). Terms t1 and
                        // t2 go to k1, and the inner loop stops at row 2 because a new keyword
                        // starts. k2 collects t3 and stops at the U2 row. The outer while then
                        // breaks, i is decremented, and the for loop's increment brings i back to
                        // the U2 row.
                        while (ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim().Length > 0
                            && ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 2].Text.Trim().Length > 0)
                        {
                            string keyword = ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim();
                            Dictionary<string, double> termWeights = new Dictionary<string, double>();
                            while (ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 2].Text.Trim().Length > 0
                                && ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 3].Text.Trim().Length > 0)
                            {
                                string term = ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 2].Text.Trim();
                                if (!termWeights.ContainsKey(term))
                                {
                                    // The weight is parsed from the cell's displayed text with the
                                    // current culture, so only the digits the cell shows are
                                    // recovered.
                                    termWeights.Add(term, double.Parse(ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 3].Text.Trim()));
                                }
                                i++;
                                if (ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 1].Text.Trim().Length > 0)
                                {
                                    break;
                                }
                            }
                            if (!unitKeywords.ContainsKey(keyword))
                            {
                                unitKeywords.Add(keyword, termWeights);
                            }
                            if (ResultWorkbookView.ActiveWorkbook.ActiveWorksheet.Cells[i, 0].Text.Trim().Length > 0)
                            {
                                break;
                            }
                        }
                        if (!dictModel.ContainsKey(unitKey))
                        {
                            dictModel.Add(unitKey, unitKeywords);
                        }
                        // Undoes the for loop's increment, because i already points at the next
                        // unit's first row.
                        i--;
                    }
                }
                ResultWorkbookView.ReleaseLock();
                return dictModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the model as one row per term. The unit key appears in column 0 and the keyword
        /// in column 1 only on their first row, and term and weight fill columns 2 and 3. For
        /// example, U1 with k1 {t1: 0.5, t2: 0.3} gives (U1, k1, t1, 0.5) and then (_, _, t2, 0.3).
        /// Write errors are swallowed, so the next run simply trains again.
        /// </summary>
        private void SaveModel(Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictModel, string modelFileName)
        {
            if (null == dictModel)
            {
                return;
            }
            if (modelFileName.Trim().Length < 1)
            {
                return;
            }
            try{
                WorkbookView ResultWorkbookView = new WorkbookView();
                ResultWorkbookView.GetLock();
                IWorksheet sheet_tarif = ResultWorkbookView.ActiveWorksheet;
                int row = 0;
                foreach (var unit in dictModel)
                {
                    int col = 0;
                    sheet_tarif.Cells[row, col].Value = unit.Key;
                    foreach (var keyword in unit.Value)
                    {
                        // ++col moves to column 1 for the keyword. The term loop resets col to 1,
                        // so the next term's ++col lands in column 2 on the next row.
                        sheet_tarif.Cells[row, ++col].Value = keyword.Key;
                        foreach (var term in keyword.Value)
                        {
                            sheet_tarif.Cells[row, ++col].Value = term.Key;
                            sheet_tarif.Cells[row, ++col].Value = term.Value;
                            row++;
                            col = 1;
                        }
                        col = 0;
                    }
                }
                sheet_tarif.Name = "model";
                sheet_tarif.UsedRange.Borders.LineStyle = LineStyle.Continuous;

                //保存成目标文件 
                ResultWorkbookView.ActiveWorkbook.SaveAs(modelFileName, FileFormat.OpenXMLWorkbook);
                ResultWorkbookView.ActiveWorkbook.Close();
                ResultWorkbookView.ReleaseLock();
                ((Component)ResultWorkbookView).Dispose();
                ResultWorkbookView = null;
                dictModel = null;
                GC.Collect();
            }
            catch(Exception){
                return;
            }
            // The saved model file is marked hidden. File.Exists still finds it for the cache
            // check in GroupWithAccount.
            if (File.Exists(modelFileName))
            {
                FileAttributes fa = File.GetAttributes(modelFileName);
                File.SetAttributes(modelFileName, fa | FileAttributes.Hidden);
            }
        }

        /// <summary>
        /// For each waiting keyword, scores every unit by the average Sim between the keyword's
        /// terms and each of the unit's sample keyword vectors. It keeps the unit with the highest
        /// average and writes plan, unit, keyword and confidence from the unit key's parts. Ties
        /// keep the earlier unit.
        /// </summary>
        private void DoGroup(Dictionary<string, string> dictWaiting, Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF, DataTable dtResult)
        {
            if (null == dictWaiting || 0 == dictWaiting.Count)
            {
                return;
            }
            if (null == dictTFIDF || 0 == dictTFIDF.Count)
            {
                return;
            }

            Application.DoEvents();
            labelControlStatus.Text = "正在分组……";
            labelControlStatus.Refresh();
            progressBarControl.Text = "";
            progressBarControl.Refresh();
            int i = 0;
            foreach (var waitingKeyword in dictWaiting)
            {
                i++;
                ShowProgress(i, dictWaiting.Count);
                string[] strKeys = waitingKeyword.Value.Split(',');
                // Starts at the first unit. If every unit scores 0, maxKey stays on it, but
                // DoConfidence then returns 0 and the keyword goes to the blank group instead.
                string maxKey = dictTFIDF.ElementAt(0).Key;
                double maxSim = 0;
                double[] arrPos = new double[dictTFIDF.Count];
                int j = 0;
                foreach (var unit in dictTFIDF)
                {
                    string key = unit.Key;
                    arrPos[j] = 0d;
                    foreach (var keyword in unit.Value)
                    {
                        arrPos[j] += Sim(strKeys, keyword.Value);
                    }
                    // Averaging over the unit's keyword count keeps large units from winning just
                    // because they hold more sample keywords.
                    arrPos[j] = arrPos[j] / unit.Value.Count;
                    if (arrPos[j] > maxSim)
                    {
                        maxSim = arrPos[j];
                        maxKey = dictTFIDF.ElementAt(j).Key;
                    }
                    j++;
                }
                // The key splits as [account, plan, unit], and only plan and unit are written. A
                // key with fewer than three parts skips the keyword, so it gets no result row.
                string[] planUnit = maxKey.Split('|');

                if (planUnit.Length < 3)
                {
                    continue;
                }
                DataRow dr = dtResult.NewRow();
                double confidenceIndex = DoConfidence(arrPos, maxSim);
                if (confidenceIndex > 0d)
                {
                    dr[0] = planUnit[1];
                    dr[1] = planUnit[2];
                    dr[2] = waitingKeyword.Key;
                    // The confidence is shown rounded to a whole number, for example 84.6 becomes
                    // "85".
                    dr[3] = confidenceIndex.ToString("0");
                }
                else
                {
                    // A zero confidence means no unit shared any weighted term. The keyword is
                    // placed under fixed blank plan and unit names so it still appears in the
                    // export.
                    dr[0] = "空白计划组";
                    dr[1] = "空白单元组";
                    dr[2] = waitingKeyword.Key;
                    dr[3] = confidenceIndex.ToString("0");
                }
                dtResult.Rows.Add(dr);
            }

        }

        /// <summary>
        /// 根据算法计算信心指数
        /// </summary>
        /// <param name="possibility"></param>
        /// <param name="targetPos"></param>
        /// <returns></returns>
        private double DoConfidence(double[] possibility, double targetPos)//targetPos 可能性最大的一项
        {
            // Scores how clearly the best unit beats the rest, on a 0 to 100 scale. It takes three
            // successively narrower averages: over the positive scores, over scores at or above
            // that mean, and over scores at or above the second mean. If the best score stands
            // alone at one of these levels the result is 100; otherwise it is 100*(0.3*mean gap +
            // 0.7*best), capped at 100.
            double avgOfAllPossibility = 0d;
            double NumOfAllNotZero = 0d;
            for (int i = 0; i < possibility.Length; i++)
            {
                if (possibility[i] > 0d)
                {
                    avgOfAllPossibility = avgOfAllPossibility + possibility[i];
                    NumOfAllNotZero = NumOfAllNotZero + 1;
                }
            }

            double sum1 = 0d;
            // No positive scores means no unit matched; sum1 stays 0, and in that case the final
            // result is 0 as well.
            if (avgOfAllPossibility == 0D)//如果分母等于0，避免分母为0的情况出现，将和值sum1设置为0
            {
                sum1 = 0d;
            }
            else if (avgOfAllPossibility == targetPos)//如果所有的可能性与目标可能性相等，则样本只有一个，和值sum1设置为100
            {
                sum1 = 100d;
            }
            else//如果样本个数大于1
            {
                // Example with scores [0.6, 0.3, 0.1, 0]: the positive sum is 1.0 over 3, so the
                // mean is 0.333 and sum1 = 100*(0.6-0.333)/0.333 = 80. Sum1 feeds the result only
                // when a single score is positive.
                avgOfAllPossibility = avgOfAllPossibility / NumOfAllNotZero;
                sum1 = (avgOfAllPossibility == 0) ? 0 : (100 * (targetPos - avgOfAllPossibility) / avgOfAllPossibility);
                sum1 = (sum1 > 100) ? 100 : sum1;
            }


            //得到每个词可能性的均值
            double avgOfBiggerThanAvg2 = 0d;
            double NumOfBiggerThanAvg2 = 0d;
            for (int i = 0; i < possibility.Length; i++)
            {
                // When every score is 0, avgOfAllPossibility is still 0, so every entry counts
                // here. When only one score is non-zero, it still holds that score rather than a
                // mean.
                if (possibility[i] >= avgOfAllPossibility)
                {
                    avgOfBiggerThanAvg2 = avgOfBiggerThanAvg2 + possibility[i];
                    NumOfBiggerThanAvg2 = NumOfBiggerThanAvg2 + 1;
                }
            }

            // Continuing [0.6, 0.3, 0.1, 0]: only 0.6 is at or above 0.333, so its sum equals the
            // best score and sum2 is 100 with a count of 1.
            double sum2 = 0d;
            if (avgOfBiggerThanAvg2 == 0)
                sum2 = 0d;
            else if (avgOfBiggerThanAvg2 == targetPos)
                sum2 = 100d;
            else
            {
                avgOfBiggerThanAvg2 = avgOfBiggerThanAvg2 / NumOfBiggerThanAvg2;
                sum2 = (avgOfBiggerThanAvg2 == 0) ? 0 : (100 * (targetPos - avgOfBiggerThanAvg2) / avgOfBiggerThanAvg2);
                sum2 = (sum2 > 100) ? 100 : sum2;
            }

            //得到每个词可能性的均值
            double avgOfBiggerThanAvg3 = 0d;
            // Third level: the scores at or above the second-level mean, or the raw second-level
            // sum when no division happened.
            double NumOfBiggerThanAvg3 = 0d;
            for (int i = 0; i < possibility.Length; i++)
            {
                if (possibility[i] >= avgOfBiggerThanAvg2)
                {
                    avgOfBiggerThanAvg3 = avgOfBiggerThanAvg3 + possibility[i];
                    NumOfBiggerThanAvg3 = NumOfBiggerThanAvg3 + 1;
                }
            }

            double sum3 = 0d;
            if (avgOfBiggerThanAvg3 == 0)
                sum3 = 0d;
            else if (targetPos == avgOfBiggerThanAvg3)
                sum3 = 100d;
            else
            {
                avgOfBiggerThanAvg3 = avgOfBiggerThanAvg3 / NumOfBiggerThanAvg3;
                sum3 = (avgOfBiggerThanAvg3 == 0) ? 0 : (100 * (targetPos - avgOfBiggerThanAvg3) / avgOfBiggerThanAvg3);
                sum3 = (sum3 > 100) ? 100 : sum3;
            }

            // The first level containing a single score decides the result, and that single score
            // is always the best one, so the result is 100. The example [0.6, 0.3, 0.1, 0]
            // therefore scores 100.
            double sum = 0;
            if (NumOfAllNotZero == 1)
                sum = sum1;
            else if (NumOfBiggerThanAvg2 == 1)
                sum = sum2;
            else if (NumOfBiggerThanAvg3 == 1)
                sum = sum3;
            else
            {
                // Fallback when ties survive all three levels. For [0.5, 0.5, 0.1] the means are
                // 0.367, then 0.5, then 0.5. Both 0.5 entries are kept, the mean gap is 0, and the
                // result is 100*(0.7*0.5) = 35.
                List<double> lstTmp1 = new List<double>();
                for (int i = 0; i < possibility.Length; i++)
                {
                    if (possibility[i] >= avgOfBiggerThanAvg2)
                    {
                        lstTmp1.Add(possibility[i]);
                    }
                }
                for (int i = 0; i < lstTmp1.Count; i++)
                {
                    sum += (targetPos - lstTmp1[i]);
                }
                sum /= lstTmp1.Count;

                sum = 100 * (0.3 * sum + 0.7 * targetPos);
            }
            // The final cap keeps a mixed score within 100 too.
            return (sum > 100) ? 100 : sum;
        }
        /// <summary>
        /// Returns the square root of the share of a sample keyword's squared TF-IDF weights that
        /// is covered by the waiting keyword's terms, a value between 0 and 1 for distinct terms.
        /// For example, terms [a, c] against {a: 0.3, b: 0.4} give sqrt(0.09/0.25) = 0.6.
        /// </summary>
        private double Sim(string[] B, Dictionary<string, double> A)
        {
            double simResult = 0;
            double all = 0;
            double oneSelf = 0;
            int lenOfWaiting = B.Length;
            string currentKey = "";
            for (int i = 0; i < lenOfWaiting; i++)
            {
                currentKey = B[i];
                if (A.ContainsKey(currentKey))
                {
                    oneSelf += (A[currentKey] * A[currentKey]);
                }
            }
            // Returning early when nothing is shared skips summing the whole vector for the most
            // common case.
            if (oneSelf == 0)
            {
                return simResult;
            }
            foreach (var item in A)
            {
                all += (item.Value * item.Value);
            }

            simResult = oneSelf * all == 0 ? 0 : Math.Sqrt(oneSelf / all);

            return simResult;
        }

        /// <summary>
        /// Training runs four stages in order, and any null stops it: segment the sample by unit,
        /// compute TF per unit, compute IDF across units, then multiply the two into per-keyword
        /// term weights.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> TrainModel(Dictionary<string, List<string>> dictSample)
        {
            Dictionary<string, Dictionary<string, string>> dictUnitTerm = this.DoUnitTerm(dictSample);

            if (null == dictUnitTerm)
            {
                return null;
            }
            labelControlStatus.Text = "正在计算(第一阶段)……";
            labelControlStatus.Update();

            Dictionary<string, Dictionary<string, double>> dictTF = this.DoTF(dictUnitTerm);

            if (null == dictTF)
            {
                return null;
            }

            Dictionary<string, double> dictIDF = this.DoIDF(dictTF);

            if (null == dictIDF)
            {
                return null;
            }
            labelControlStatus.Text = "正在计算(第三阶段)……";
            labelControlStatus.Update();

            Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictTFIDF = this.DoTFIDF(dictTF, dictIDF, dictUnitTerm);

            if (null == dictTFIDF)
            {
                return null;
            }

            return dictTFIDF;
        }

        /// <summary>
        /// Builds unit → sample keyword → term → TF(unit, term) × IDF(term). For example, TF 0.25
        /// and IDF 0.70 give 0.175. A term repeated within one keyword is stored once. A failed
        /// lookup is caught, logged and turned into a null model.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, double>>> DoTFIDF(Dictionary<string, Dictionary<string, double>> dictTF, Dictionary<string, double> dictIDF, Dictionary<string, Dictionary<string, string>> dictUnitTerm)
        {
            if (null == dictTF || null == dictIDF || null == dictUnitTerm)
            {
                return null;
            }
            Dictionary<string, Dictionary<string, Dictionary<string, double>>> dictOfEachUnitTerms = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
            try
            {
                progressBarControl.Text = "";
                progressBarControl.Update();
                int i = 0;
                foreach (var item in dictUnitTerm)
                {
                    i++;
                    // The progress label is refreshed only every tenth unit, to limit repaint cost
                    // on large samples.
                    if (i % 10 == 0)
                    {
                        ShowProgress(i, dictUnitTerm.Count);
                    }
                    Dictionary<string, Dictionary<string, double>> dicOfKeyTfidf = new Dictionary<string, Dictionary<string, double>>();
                    foreach (var valuePair in item.Value)
                    {
                        Dictionary<string, double> dic = new Dictionary<string, double>();
                        string[] strs = valuePair.Value.Split(',');
                        for (int j = 0; j < strs.Length; j++)
                        {
                            if (!dic.ContainsKey(strs[j]))
                            {
                                double tmpTfIdf = dictTF[item.Key][strs[j]] * dictIDF[strs[j]];
                                dic.Add(strs[j], tmpTfIdf);
                            }
                        }
                        dicOfKeyTfidf.Add(valuePair.Key, dic);
                    }
                    dictOfEachUnitTerms.Add(item.Key, dicOfKeyTfidf);
                }
                return dictOfEachUnitTerms;
            }
            catch (Exception e)
            {
                Console.WriteLine("在计算模型数据的过程中，{0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// IDF = ln(N / units containing the term) + 0.01, where N is the number of units. With 4
        /// units, a term in one unit gets ln 4 + 0.01 = 1.396, and a term in all four gets 0.01.
        /// The added 0.01 keeps a term that appears everywhere from dropping to zero weight.
        /// </summary>
        private Dictionary<string, double> DoIDF(Dictionary<string, Dictionary<string, double>> dictTF)
        {
            if (null == dictTF)
            {
                return null;
            }
            Dictionary<string, double> dictIDF = new Dictionary<string, double>();
            List<string> dictTerm = new List<string>();
            try
            {
                //IDF本质上使用的是每个特征项（每个单词）在每个行中出现的次数
                labelControlStatus.Text = "正在计算(第二阶段-1)……";
                labelControlStatus.Update();
                progressBarControl.Text = "";
                progressBarControl.Update();
                int i = 0;
                foreach (var item in dictTF)
                {
                    i++;
                    if (i % 10 == 0)
                    {
                        ShowProgress(i, dictTF.Count);
                    }
                    foreach (var valuePair in item.Value)
                    {
                        // Terms are collected once per unit, so a term found in several units
                        // appears several times. The second pass skips terms that already have an
                        // IDF.
                        dictTerm.Add(valuePair.Key);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("在提取特征项的过程中，{0}", e.Message);
                return null;
            }

            try
            {
                labelControlStatus.Text = "正在计算(第二阶段-2)……";
                labelControlStatus.Update();
                progressBarControl.Text = "";
                progressBarControl.Update();
                int lenOfDictTerm = dictTerm.Count;
                double numerator = dictTF.Count * 1.0;//分子

                double denominator = 0;//分母

                string currTerm = "";
                double idfValue = 0d;//IDF的值
                for (int i = 0; i < lenOfDictTerm; i++)
                {
                    ShowProgress(i, lenOfDictTerm);
                    currTerm = dictTerm[i];
                    if (dictIDF.ContainsKey(currTerm))
                        continue;
                    else
                    {
                        denominator = 0;
                        foreach (var item in dictTF)
                        {
                            if (item.Value.ContainsKey(currTerm))
                                denominator++;
                        }
                        // The denominator is at least 1, because every collected term came from
                        // some unit's TF table.
                        idfValue = Math.Log(numerator / denominator) + 0.01;
                        dictIDF.Add(currTerm, idfValue);
                    }
                }
                return dictIDF;
            }
            catch (Exception e)
            {
                Console.WriteLine("在计算模型数据(IDF)的过程中，{0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 计算模型数据 词频
        /// </summary>
        private Dictionary<string, Dictionary<string, double>> DoTF(Dictionary<string, Dictionary<string, string>> dictUnitTerm)
        {
            // TF here is uniform within a unit: each distinct term gets 1 divided by the unit's
            // number of distinct terms, however often it occurs. For example, a unit with keywords
            // "a,b" and "a,c" gives a, b and c a TF of 1/3 each.
            if (null == dictUnitTerm)
            {
                return null;
            }
            Dictionary<string, Dictionary<string, double>> dictTF = new Dictionary<string, Dictionary<string, double>>();
            try
            {
                progressBarControl.Text = "";
                progressBarControl.Update();
                int i = 0;
                foreach (var unit in dictUnitTerm)
                {
                    i++;
                    if (i % 10 == 0)
                    {
                        ShowProgress(i, dictUnitTerm.Count);
                    }
                    List<string> listTerm = new List<string>();
                    Dictionary<string, double> dicTF = new Dictionary<string, double>();
                    foreach (var keywordTerms in unit.Value)
                    {
                        string[] newStrArray = keywordTerms.Value.Split(',');
                        for (int k = 0; k < newStrArray.Length; k++)
                        {
                            if (!listTerm.Contains(newStrArray[k]))
                            {
                                listTerm.Add(newStrArray[k]);
                            }
                        }
                    }
                    for (int k = 0; k < listTerm.Count; k++)
                    {
                        dicTF.Add(listTerm[k], 1d / listTerm.Count);
                    }
                    dictTF.Add(unit.Key, dicTF);
                }
                return dictTF;
            }
            catch (Exception e)
            {
                Console.WriteLine("在计算模型数据(TF)的过程中，{0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 于计算模型数据之前的一些准备工作；
        /// 其中，在此处分词；
        /// 将样本词的格式转换为内部使用的数据格式，以便后续处理。
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> DoUnitTerm(Dictionary<string, List<string>> dictSample)
        {
            // Passes every sample keyword through Check, sends them all to segmentation in one
            // batch, and then rebuilds each unit as keyword → comma-separated terms. A keyword
            // with no entry in the segmentation result is left out of its unit, and a unit with no
            // segmented keywords is kept with an empty map.
            Dictionary<string, List<string>> dictSimple = dictSample;

            List<string> listKeywordsOfSample = new List<string>();

            //准备用来进行分词的样本词
            labelControlStatus.Text = "正在准备样本词……";
            labelControlStatus.Update();
            progressBarControl.Text = "";
            progressBarControl.Update();

            int countOfDictSample = dictSample.Count;
            int i = 0;
            foreach (var item in dictSample)
            {
                i++;
                if (i % 10 == 0)
                {
                    ShowProgress(i, countOfDictSample);
                }
                List<string> itemValue = item.Value;
                int lenOfItemValue = itemValue.Count;
                for (int k = 0; k < lenOfItemValue; k++)
                {
                    string keywordOfItemValue = itemValue[k];
                    keywordOfItemValue = Check(keywordOfItemValue);
                    listKeywordsOfSample.Add(keywordOfItemValue);
                }
            }
            Application.DoEvents();
            labelControlStatus.Text = "正在发送请求……";
            labelControlStatus.Refresh();
            progressBarControl.Text = "";
            progressBarControl.Refresh();
            labelControlRate.Text = "0%";
            labelControlRate.Refresh();
            Dictionary<string, string> dictSampleAfterSegment = new Dictionary<string, string>();
            dictSampleAfterSegment = this.SegList(listKeywordsOfSample);
            if (null == dictSampleAfterSegment)
            {
                return null;
            }

            Dictionary<string, Dictionary<string, string>> dictUnitTerm = new Dictionary<string, Dictionary<string, string>>();
            Application.DoEvents();
            labelControlStatus.Text = "正在处理样本……";
            labelControlStatus.Update();
            progressBarControl.Text = "";
            progressBarControl.Update();
            labelControlRate.Text = "0%";
            labelControlRate.Refresh();
            int j = 0;
            countOfDictSample = dictSimple.Count;
            foreach (var dicItem in dictSimple)
            {
                j++;
                if (j % 10 == 0)
                {
                    ShowProgress(j, countOfDictSample);
                }
                Dictionary<string, string> dicTermTemp = new Dictionary<string, string>();
                for (i = 0; i < dicItem.Value.Count; i++)
                {
                    string keyWord = dicItem.Value[i];
                    // Each keyword is stored once per unit even if the sample listed it twice, so
                    // repeats do not weigh a unit more heavily.
                    if (!dicTermTemp.ContainsKey(keyWord) && dictSampleAfterSegment.ContainsKey(keyWord))
                    {
                        dicTermTemp.Add(keyWord, dictSampleAfterSegment[keyWord]);
                    }
                }
                if (!dictUnitTerm.ContainsKey(dicItem.Key))
                {
                    dictUnitTerm.Add(dicItem.Key, dicTermTemp);
                }
            }
            return dictUnitTerm;
        }

        /// <summary>
        /// Returns keyword → comma-separated terms for the waiting list, or null when segmentation
        /// fails. The copy loop only reports progress; the list itself is passed to SegList
        /// unchanged.
        /// </summary>
        private Dictionary<string, string> PrepareWaiting(List<string> listWaiting)
        {
            progressBarControl.Text = "";
            progressBarControl.Update();
            List<string> waiting = new List<string>();
            for (int i = 0; i < listWaiting.Count; i++)
            {
                ShowProgress(i, listWaiting.Count);
                string cur = listWaiting[i];
                waiting.Add(cur);
            }
            Dictionary<string, string> dictWaiting = new Dictionary<string, string>();
            dictWaiting = SegList(waiting);
            return dictWaiting;
        }

        /// <summary>
        /// Segments lines through the remote service with fewer requests: lines are joined with
        /// tabs into batches of up to 100, then up to 10, then one at a time for the tail. A batch
        /// grows only while its length stays under 1000 characters. The reply is split on tabs and
        /// paired with the source lines by position. Any exception, for example from the network,
        /// shows a message and returns null.
        /// </summary>
        private Dictionary<string, string> SegList(List<string> lines)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                int allCount = 100;
                int allLen = 1000;
                int count = 0;
                // The end bounds keep lines[count + 1] in range while a batch grows. With 250
                // lines, phase one runs while count < 149, phase two while count < 239, and phase
                // three takes the rest singly. With 101 lines or fewer, phase one is skipped.
                int end = lines.Count - allCount - 1;
                Application.DoEvents();
                labelControlStatus.Text = "正在发送请求(1)……";
                labelControlStatus.Refresh();
                progressBarControl.Text = "";
                progressBarControl.Refresh();
                labelControlRate.Text = "0%";
                labelControlRate.Refresh();

                for (count = 0; count < end; count++)
                {
                    ShowProgress(count, end);
                    string source = lines[count];
                    int i = 1;
                    while (i < allCount)
                    {
                        // A line is added only if the batch stays under 1000 characters
                        // afterwards. For example, a 990-character batch accepts a 4-character
                        // line (990 < 996) and becomes 995 characters including the tab.
                        if (source.ToString().Length < allLen - lines[count + 1].Length)
                        {
                            source += '\t' + lines[++count];
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    string target = SegWord(source);
                    string[] sourceLines = source.Split('\t');
                    string[] targetLines = target.Split('\t');
                    if (sourceLines.Length != targetLines.Length)
                    {
                        System.Console.WriteLine("问题出现了！ 不相等！");
                    }
                    for (i = 0; i < sourceLines.Length; i++)
                    {
                        // The service may return a term list with a leading or trailing comma.
                        // Trimming it keeps empty terms out of the later comma splits.
                        if (targetLines[i].StartsWith(","))
                        {
                            targetLines[i] = targetLines[i].Substring(1, targetLines[i].Length - 1);
                        }
                        if (targetLines[i].EndsWith(","))
                        {
                            targetLines[i] = targetLines[i].Substring(0, targetLines[i].Length - 1);
                        }
                        // The first segmentation of a repeated line wins, and later copies are
                        // skipped.
                        if (!dic.ContainsKey(sourceLines[i]))
                        {
                            dic.Add(sourceLines[i], targetLines[i]);
                        }
                    }
                }

                Application.DoEvents();
                labelControlStatus.Text = "正在发送请求(2)……";
                labelControlStatus.Refresh();
                progressBarControl.Text = "";
                progressBarControl.Refresh();
                labelControlRate.Text = "0%";
                labelControlRate.Refresh();
                end = lines.Count - allCount / 10 - 1;
                for (; count < end; count++)
                {
                    ShowProgress(count, end);
                    string source = lines[count];
                    int i = 1;
                    while (i < allCount / 10)
                    {
                        if (source.ToString().Length < allLen - lines[count + 1].Length)
                        {
                            source += '\t' + lines[++count];
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    string target = SegWord(source);
                    string[] sourceLines = source.Split('\t');
                    string[] targetLines = target.Split('\t');
                    for (i = 0; i < sourceLines.Length; i++)
                    {
                        if (targetLines[i].StartsWith(","))
                        {
                            targetLines[i] = targetLines[i].Substring(1, targetLines[i].Length - 1);
                        }
                        if (targetLines[i].EndsWith(","))
                        {
                            targetLines[i] = targetLines[i].Substring(0, targetLines[i].Length - 1);
                        }
                        if (!dic.ContainsKey(sourceLines[i]))
                        {
                            dic.Add(sourceLines[i], targetLines[i]);
                        }
                    }
                }

                Application.DoEvents();
                labelControlStatus.Text = "正在发送请求(3)……";
                labelControlStatus.Update();
                progressBarControl.Text = "";
                progressBarControl.Update();
                labelControlRate.Text = "0%";
                labelControlRate.Update();
                end = lines.Count;
                for (; count < end; )
                {
                    ShowProgress(count, end);
                    // Tail lines are stored as the service returns them, without the comma
                    // trimming the batched phases apply.
                    string source = lines[count++];
                    string target = SegWord(source);
                    if (!dic.ContainsKey(source))
                    {
                        dic.Add(source, target);
                    }
                }
                return dic;
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                MessageBox.Show("网络连接已断开，关键词分组失败");
                return null;
            }
        }

        /// <summary>
        /// POSTs the text, URL-encoded as UTF-8, as form fields to the address in the KwSplitAddr
        /// app setting, and returns the response body decoded as UTF-8. Tabs are encoded as %09, so
        /// a batch reaches the service as tab-separated lines. Network errors propagate to
        /// SegList's catch.
        /// </summary>
        private static string SegWord(string text)
        {
            string result_seg;
            Encoding enc = Encoding.GetEncoding("utf-8");
            int type = 1;
            string content = "keyword=" + HttpUtility.UrlEncode(text, enc) + "&submit=OK&type=" + type;
            // After URL encoding the content is plain ASCII, so encoding it as ASCII loses
            // nothing.
            byte[] postData = Encoding.ASCII.GetBytes(content);
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["KwSplitAddr"]);
            myReq.Method = "POST";
            myReq.ContentType = "application/x-www-form-urlencoded;charset=utf8";
            myReq.ContentLength = postData.Length;
            using (Stream reqStream = myReq.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            using (WebResponse wr = myReq.GetResponse())
            {
                Stream load = wr.GetResponseStream();
                StreamReader reader = new StreamReader(load, enc);
                result_seg = reader.ReadToEnd();
                load.Close(); reader.Close();

            }
            return result_seg;
        }

        /// <summary>
        /// Rewrites a string through the GB2312 code page. Bytes up to 128 pass as single
        /// characters, and each two-byte pair outside the accepted lead and trail ranges is
        /// replaced by two space bytes. Characters the code page cannot encode already come back
        /// from GetBytes as replacement question marks.
        /// </summary>
        private static string Check(string word)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(word);

            // A string of at most one byte cannot hold a two-byte pair, so it is returned
            // unchanged.
            if (bytes.Length <= 1) // 如果小于等于1证明为英文或符号或其他存在异常，不存在半角片假名  
            {
                return word;
            }
            else
            {
                int i = 0;
                while (i < bytes.Length)
                {
                    if (bytes[i] <= 128) //如果为true，则证实为ansi代码，否则为双字节代码  
                    {
                        i++;
                        continue;
                    }
                    byte byte1 = bytes[i++];
                    byte byte2 = bytes[i++];
                    if (byte1 >= 0xb0 && byte1 <= 0xf7 && byte2 >= 0xa0 && byte2 <= 0xfe)
                    {
                        continue;
                    }
                    else
                    {
                        // 如果有非法字符，将对应byte数组进行替换  
                        bytes[i - 1] = System.Text.Encoding.GetEncoding("gb2312").GetBytes(" ")[0];
                        bytes[i - 2] = System.Text.Encoding.GetEncoding("gb2312").GetBytes(" ")[0];
                    }
                }
                // The edited bytes are decoded back with the same code page, so a replaced pair
                // reads as two spaces in the returned keyword.
                word = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                return word;
            }
        }
        #endregion

        #region Rules-based

        /// <summary>
        /// Wraps rule grouping with status updates. The bar is set to 100 and the status to "done"
        /// after DoGroupWithRules has filled dtResult.
        /// </summary>
        public void DoworkRuleBased(List<string> lisWaiting, List<CRule> listRule, DataTable dtResult)
        {
            progressBarControl.Text = "";
            progressBarControl.Update();
            labelControlRate.Text = "";
            labelControlRate.Update();
            labelControlStatus.Text = "正在分组……";
            labelControlStatus.Update();

            DoGroupWithRules(lisWaiting, listRule, dtResult);

            progressBarControl.Text = "100";
            progressBarControl.Update();
            labelControlRate.Text = "";
            labelControlRate.Update();
            labelControlStatus.Text = "分组已完成";
            labelControlStatus.Update();

        }

        /// <summary>
        /// Tries the rules in list order for each keyword, and the first rule that returns a row
        /// wins. Seq 0 uses unordered matching and Seq 1 ordered matching. A keyword that matches
        /// no rule is written under the fixed blank tag group so it still appears in the result.
        /// </summary>
        private void DoGroupWithRules(List<string> listWaiting, List<CRule> listRule, DataTable dtResult)
        {
            labelControlStatus.Text = "正在分组……";
            labelControlStatus.Update();
            progressBarControl.Text = "";
            progressBarControl.Update();
            for (int i = 0; i < listWaiting.Count; i++)
            {
                ShowProgress(i, listWaiting.Count);
                string key = listWaiting[i];
                DataRow dr1 = dtResult.NewRow();
                for (int j = 0; j < listRule.Count; j++)
                {
                    CRule rule_j = listRule[j];
                    if (0 == rule_j.Seq)
                    {
                        // Each attempt replaces dr1, so after the loop it holds either the winning
                        // rule's row or null from the last rule tried.
                        dr1 = MatchRule_0(key, rule_j, dtResult);
                        if (null != dr1)
                        {
                            break;
                        }
                    }
                    else if (1 == rule_j.Seq)
                    {
                        dr1 = MatchRule_1(key, rule_j, dtResult);
                        if (null != dr1)
                        {
                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Seq非法！");
                    }
                }
                if (null != dr1)
                {
                    dtResult.Rows.Add(dr1);
                }
                else
                {
                    //将分组结果置为空白标签组
                    DataRow dr2 = dtResult.NewRow();
                    dr2[0] = "空白标签组";
                    dr2[1] = "空白标签组";
                    dr2[2] = key;
                    dtResult.Rows.Add(dr2);
                }
            }
        }

        /// <summary>
        /// Ordered match: for each group present, the first element in list order that occurs in
        /// the uppercased keyword is taken, along with its first index. The rule matches only if
        /// these positions are non-decreasing from A to B to C. Placeholders {A}, {B} and {C} in
        /// the tags are replaced by the matched elements, and absent groups become empty text.
        /// </summary>
        private static DataRow MatchRule_1(string keywordOriginal, CRule rule, DataTable dtResult)
        {
            string keyword = keywordOriginal.ToUpper().Trim();
            string groupA = "";
            string groupB = "";
            string groupC = "";
            int pos_a = -1, pos_b = -1, pos_c = -1;

            string resTag1 = rule.Tag1;
            string resTag2 = rule.Tag2;
            resTag1 = resTag1.Replace("{a}", "{A}");
            resTag1 = resTag1.Replace("{b}", "{B}");
            resTag1 = resTag1.Replace("{c}", "{C}");
            resTag2 = resTag2.Replace("{a}", "{A}");
            resTag2 = resTag2.Replace("{b}", "{B}");
            resTag2 = resTag2.Replace("{c}", "{C}");

            #region 匹配ABC
            // Which branch runs depends on which groups are present: A+B+C, A+B, A+C, then A
            // alone. A rule with A and C but no B is checked as A before C.
            if (null != rule.GroupA && rule.GroupA.Count > 0 && null != rule.GroupB && rule.GroupB.Count > 0 && null != rule.GroupC && rule.GroupC.Count > 0)
            {
                //find groupA...
                for (int j = 0; j < rule.GroupA.Count; j++)
                {
                    string ga = rule.GroupA[j].ToUpper().Trim();
                    if (ga.Length > 0 && keyword.Contains(ga))
                    {
                        groupA = ga;
                        pos_a = keyword.IndexOf(ga);
                        break;
                    }
                }
                //find groupB...
                for (int j = 0; j < rule.GroupB.Count; j++)
                {
                    string gb = rule.GroupB[j].ToUpper().Trim();
                    if (gb.Length > 0 && keyword.Contains(gb))
                    {
                        groupB = gb;
                        pos_b = keyword.IndexOf(gb);
                        break;
                    }
                }
                //find groupC...
                for (int j = 0; j < rule.GroupC.Count; j++)
                {
                    string gc = rule.GroupC[j].ToUpper().Trim();
                    if (gc.Length > 0 && keyword.Contains(gc))
                    {
                        groupC = gc;
                        pos_c = keyword.IndexOf(gc);
                        break;
                    }
                }
                // Example: A=[华为], B=[MATE], with tag 2 "{A}{B}". "华为mate7" uppercases to
                // "华为MATE7" with pos_a=0 and pos_b=2, so tag 2 becomes "华为MATE". "mate华为" has
                // pos_b=0 before pos_a=2 and does not match.
                if (pos_a != -1 && pos_b != -1 && pos_c != -1
                    && pos_a <= pos_b && pos_b <= pos_c)
                {
                    resTag1 = resTag1.Replace("{A}", groupA);
                    resTag2 = resTag2.Replace("{A}", groupA);
                    resTag1 = resTag1.Replace("{B}", groupB);
                    resTag2 = resTag2.Replace("{B}", groupB);
                    resTag1 = resTag1.Replace("{C}", groupC);
                    resTag2 = resTag2.Replace("{C}", groupC);
                    DataRow dr = dtResult.NewRow();
                    dr[0] = resTag1;
                    dr[1] = resTag2;
                    dr[2] = keywordOriginal;
                    return dr;
                }
                else
                {
                    return null;
                }
            }
            #endregion
            #region 匹配AB
            else if (null != rule.GroupA && rule.GroupA.Count > 0 && null != rule.GroupB && rule.GroupB.Count > 0)
            {
                //find groupA...
                for (int j = 0; j < rule.GroupA.Count; j++)
                {
                    string ga = rule.GroupA[j].ToUpper().Trim();
                    if (ga.Length > 0 && keyword.Contains(ga))
                    {
                        groupA = ga;
                        pos_a = keyword.IndexOf(ga);
                        break;
                    }
                }
                //find groupB...
                for (int j = 0; j < rule.GroupB.Count; j++)
                {
                    string gb = rule.GroupB[j].ToUpper().Trim();
                    if (gb.Length > 0 && keyword.Contains(gb))
                    {
                        groupB = gb;
                        pos_b = keyword.IndexOf(gb);
                        break;
                    }
                }
                if (pos_a != -1 && pos_b != -1 && pos_a <= pos_b)
                {
                    resTag1 = resTag1.Replace("{A}", groupA);
                    resTag2 = resTag2.Replace("{A}", groupA);
                    resTag1 = resTag1.Replace("{B}", groupB);
                    resTag2 = resTag2.Replace("{B}", groupB);
                    resTag1 = resTag1.Replace("{C}", groupC);
                    resTag2 = resTag2.Replace("{C}", groupC);
                    DataRow dr = dtResult.NewRow();
                    dr[0] = resTag1;
                    dr[1] = resTag2;
                    dr[2] = keywordOriginal;
                    return dr;
                }
                else
                {
                    return null;
                }
            }
            #endregion
            #region 匹配AC
            else if (null != rule.GroupA && rule.GroupA.Count > 0 && null != rule.GroupC && rule.GroupC.Count > 0)
            {
                //find groupA...
                for (int j = 0; j < rule.GroupA.Count; j++)
                {
                    string ga = rule.GroupA[j].ToUpper().Trim();
                    if (ga.Length > 0 && keyword.Contains(ga))
                    {
                        groupA = ga;
                        pos_a = keyword.IndexOf(ga);
                        break;
                    }
                }
                //find groupC...
                for (int j = 0; j < rule.GroupC.Count; j++)
                {
                    string gc = rule.GroupC[j].ToUpper().Trim();
                    if (gc.Length > 0 && keyword.Contains(gc))
                    {
                        groupC = gc;
                        pos_c = keyword.IndexOf(gc);
                        break;
                    }
                }
                if (pos_a != -1 && pos_c != -1 && pos_a <= pos_c)
                {
                    resTag1 = resTag1.Replace("{A}", groupA);
                    resTag2 = resTag2.Replace("{A}", groupA);
                    resTag1 = resTag1.Replace("{B}", groupB);
                    resTag2 = resTag2.Replace("{B}", groupB);
                    resTag1 = resTag1.Replace("{C}", groupC);
                    resTag2 = resTag2.Replace("{C}", groupC);
                    DataRow dr = dtResult.NewRow();
                    dr[0] = resTag1;
                    dr[1] = resTag2;
                    dr[2] = keywordOriginal;
                    return dr;
                }
                else
                {
                    return null;
                }
            }
            #endregion
            #region 匹配A
            else if (null != rule.GroupA && rule.GroupA.Count > 0)
            {
                //find groupA...
                for (int j = 0; j < rule.GroupA.Count; j++)
                {
                    string ga = rule.GroupA[j].ToUpper().Trim();
                    if (ga.Length > 0 && keyword.Contains(ga))
                    {
                        groupA = ga;
                        pos_a = keyword.IndexOf(ga);
                        break;
                    }
                }
                if (pos_a != -1)
                {
                    resTag1 = resTag1.Replace("{A}", groupA);
                    resTag2 = resTag2.Replace("{A}", groupA);
                    resTag1 = resTag1.Replace("{B}", groupB);
                    resTag2 = resTag2.Replace("{B}", groupB);
                    resTag1 = resTag1.Replace("{C}", groupC);
                    resTag2 = resTag2.Replace("{C}", groupC);
                    DataRow dr = dtResult.NewRow();
                    dr[0] = resTag1;
                    dr[1] = resTag2;
                    dr[2] = keywordOriginal;
                    return dr;
                }
                else
                {
                    return null;
                }
            }
            #endregion

            #region 匹配其他
            else
                return null;
            #endregion

        }

        /// <summary>
        /// seq=0
        /// </summary>
        /// <param name="keywordOriginal"></param>
        /// <param name="rule"></param>
        /// <param name="dtResult"></param>
        /// <returns></returns>
        private static DataRow MatchRule_0(string keywordOriginal, CRule rule, DataTable dtResult)

        {
            // Unordered match: count gets 1 for a found A element, 1 for B when found or absent,
            // and 1 for C when found or absent. The rule matches only at 3. Example: A=[华为], B
            // absent, C=[手机]: "华为 手机壳" matches, "华为 平板" reaches 2 and fails. Elements are compared
            // as the parser stored them, already uppercased.
            string keyword = keywordOriginal.ToUpper().Trim();
            int count = 0;//计数，只有满足三个条件的有效记录才会被筛选出来
            string groupA = "";
            if (null != rule.GroupA)
            {
                for (int j = 0; j < rule.GroupA.Count; j++)
                {
                    string ga = rule.GroupA[j].Trim();
                    // The equality test lets an empty element match an empty keyword, which the
                    // Contains test alone would not allow.
                    if ((ga.Length > 0 && keyword.Contains(ga)) || keyword == ga)
                    {
                        groupA = ga;
                        count++;
                        break;
                    }
                }
            }

            string groupB = "";
            if (null != rule.GroupB)
            {
                for (int j = 0; j < rule.GroupB.Count; j++)
                {
                    string gb = rule.GroupB[j].Trim();
                    if ((gb.Length > 0 && keyword.Contains(gb)) || keyword == gb)
                    {
                        groupB = gb;
                        count++;
                        break;
                    }
                }
            }
            else
            {
                count++;
            }

            string groupC = "";
            if (null != rule.GroupC)
            {
                for (int j = 0; j < rule.GroupC.Count; j++)
                {
                    string gc = rule.GroupC[j].Trim();
                    if ((gc.Length > 0 && keyword.Contains(gc)) || keyword == gc)
                    {
                        groupC = gc;
                        count++;
                        break;
                    }
                }
            }
            else
            {
                count++;
            }

            string resTag1 = rule.Tag1;
            string resTag2 = rule.Tag2;
            resTag1 = resTag1.Replace("{a}", "{A}");
            resTag1 = resTag1.Replace("{b}", "{B}");
            resTag1 = resTag1.Replace("{c}", "{C}");
            resTag2 = resTag2.Replace("{a}", "{A}");
            resTag2 = resTag2.Replace("{b}", "{B}");
            resTag2 = resTag2.Replace("{c}", "{C}");

            // {A} is replaced only when A was found, while {B} and {C} are always replaced, with
            // empty text when those groups are absent.
            if ("" != groupA)
            {
                resTag1 = resTag1.Replace("{A}", groupA);
                resTag2 = resTag2.Replace("{A}", groupA);
            }

            resTag1 = resTag1.Replace("{B}", groupB);
            resTag2 = resTag2.Replace("{B}", groupB);
            resTag1 = resTag1.Replace("{C}", groupC);
            resTag2 = resTag2.Replace("{C}", groupC);

            if (3 == count)
            {
                DataRow dr = dtResult.NewRow();
                dr[0] = resTag1;
                dr[1] = resTag2;
                dr[2] = keywordOriginal;
                return dr;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Cluster-based

        /// <summary>
        /// Starts a cluster run from empty shared dictionaries, so nothing from an earlier run is
        /// carried over. It then segments the keywords (dropping "的") and passes them to DoCluster.
        /// When segmentation fails, the dictionary is null, nothing is clustered, and the result
        /// has no rows.
        /// </summary>
        internal void DoworkCluster(List<string> listWaiting, double threshold, DataTable dtResult)
        {
            dictUnitTermTimes = new Dictionary<int, Dictionary<string, int>>();
            dictTermUnitCount = new Dictionary<string, int>();
            dictUnitKeywordTerm = new Dictionary<int, Dictionary<string, List<string>>>();
            progressBarControl.Text = "";
            progressBarControl.Refresh();
            labelControlRate.Text = "";
            labelControlRate.Refresh();
            labelControlStatus.Text = "正在发送请求……";
            labelControlStatus.Refresh();
            Dictionary<string, List<string>> dictWaiting = PrepareWaiting_Cluster(listWaiting);

            progressBarControl.Text = "";
            progressBarControl.Refresh();
            labelControlRate.Text = "";
            labelControlRate.Refresh();
            labelControlStatus.Text = "正在分组……";
            labelControlStatus.Refresh();

            DoCluster(dictWaiting, dtResult, threshold);

            progressBarControl.Text = "100";
            progressBarControl.Refresh();
            labelControlRate.Text = "";
            labelControlRate.Refresh();
            labelControlStatus.Text = "分组已完成";
            labelControlStatus.Refresh();
        }

        /// <summary>
        /// Seeds cluster 0 with the first keyword, assigns every other keyword greedily in
        /// enumeration order, and then lists clusters from most members to fewest. The result
        /// depends on keyword order, because earlier keywords shape the clusters that later ones
        /// are compared with.
        /// </summary>
        private void DoCluster(Dictionary<string, List<string>> dictWaiting, DataTable dtResult, double threshold)
        {
            DealFirst(dictWaiting);
            DealOther(dictWaiting, threshold);
            List<KeyValuePair<int, Dictionary<string, List<string>>>> listOrder = dictUnitKeywordTerm.OrderByDescending<KeyValuePair<int, Dictionary<string, List<string>>>, int>((KeyValuePair<int, Dictionary<string, List<string>>> str) => str.Value.Count).ToList<KeyValuePair<int, Dictionary<string, List<string>>>>();
            GetResult(listOrder, dtResult);
        }

        /// <summary>
        /// Names each cluster after its most frequent term, preferring a term longer than one
        /// character when the cluster has one. A name already taken gets a numeric suffix: if "手机"
        /// is taken the next cluster becomes "手机1", then "手机2". Rows are then written cluster by
        /// cluster in listOrder.
        /// </summary>
        private void GetResult(List<KeyValuePair<int, Dictionary<string, List<string>>>> listOrder, DataTable dtResult)
        {
            Dictionary<int, string> dicResult = new Dictionary<int, string>();
            foreach (var item in dictUnitKeywordTerm)
            {
                var sortedList = dictUnitTermTimes[item.Key].OrderByDescending<KeyValuePair<string, int>, int>(str => str.Value).ToList<KeyValuePair<string, int>>();
                if (null == sortedList || 0 == sortedList.Count)
                {
                    continue;
                }
                string first = sortedList[0].Key;
                int j = 1;
                // After this loop, first always equals sortedList[j - 1], so the suffix loop below
                // builds on the chosen term.
                while (first.Length == 1 && j < sortedList.Count)
                {
                    first = sortedList[j].Key;
                    j++;
                }
                int k = 1;
                while (dicResult.Values.Contains(first))
                {
                    first = sortedList[j - 1].Key + k;
                    k++;
                }
                dicResult.Add(item.Key, first);
            }
            int i = 0;
            foreach (var item in listOrder)
            {
                foreach (var item2 in item.Value)
                {
                    if (dicResult.ContainsKey(item.Key))
                    {
                        DataRow dr = dtResult.NewRow();
                        dr[0] = dicResult[item.Key];
                        dr[1] = item2.Key;
                        dtResult.Rows.Add(dr);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// 分组
        /// </summary>
        /// <param name="dictWaiting"></param>
        private void DealOther(Dictionary<string, List<string>> dictWaiting, double threshold)
        {
            // Greedy assignment: each keyword after the first is scored against every existing
            // cluster with Possibility. It joins the best cluster when the score reaches the
            // threshold and otherwise starts a new one. Ties keep the earlier cluster. Each
            // keyword compares with every member of every cluster, so the run time grows roughly
            // with the square of the keyword count.
            if (null == dictWaiting)
            {
                return;
            }
            for (int i = 1; i < dictWaiting.Count; i++)
            {
                ShowProgress(i, dictWaiting.Count);
                KeyValuePair<string, List<string>> pair = dictWaiting.ElementAt(i);
                int maxKey = 0;
                double maxValue = 0;
                foreach (var item in dictUnitKeywordTerm)
                {
                    double temp = Possibility(pair, item);
                    if (temp > maxValue)
                    {
                        maxValue = temp;
                        maxKey = item.Key;
                    }
                }

                if (maxValue >= threshold)
                {
                    dictUnitKeywordTerm[maxKey].Add(pair.Key, pair.Value);
                    for (int j = 0; j < pair.Value.Count; j++)
                    {
                        string keyWord = pair.Value[j];
                        // newInUnit is read before the count is updated, so a term's cluster count
                        // rises only the first time the term enters this cluster.
                        bool newInUnit = !dictUnitTermTimes[maxKey].ContainsKey(keyWord);
                        if (dictUnitTermTimes[maxKey].ContainsKey(keyWord))
                        {
                            int num = dictUnitTermTimes[maxKey][keyWord];
                            dictUnitTermTimes[maxKey].Remove(keyWord);
                            dictUnitTermTimes[maxKey].Add(keyWord, num + 1);
                        }
                        else
                        {
                            dictUnitTermTimes[maxKey].Add(keyWord, 1);
                        }
                        //包含此词的单元数
                        if (newInUnit && dictTermUnitCount.ContainsKey(keyWord))
                        {
                            int num2 = dictTermUnitCount[keyWord];
                            dictTermUnitCount.Remove(keyWord);
                            dictTermUnitCount.Add(keyWord, num2 + 1);
                        }
                        else if (newInUnit)
                        {
                            dictTermUnitCount.Add(keyWord, 1);
                        }
                    }
                }
                else
                {
                    // IDs run 0, 1, 2 and so on without gaps, because clusters are never removed,
                    // so the current count is the next free ID.
                    int id = dictUnitKeywordTerm.Count;
                    Dictionary<string, List<string>> tempDict = new Dictionary<string, List<string>>();
                    tempDict.Add(pair.Key, pair.Value);
                    dictUnitKeywordTerm.Add(id, tempDict);
                    Dictionary<string, int> termTimes = new Dictionary<string, int>();
                    for (int j = 0; j < pair.Value.Count; j++)
                    {
                        string keyWord = pair.Value[j];
                        bool newInUnit = !termTimes.ContainsKey(keyWord);
                        if (newInUnit && dictTermUnitCount.ContainsKey(keyWord))
                        {
                            int num = dictTermUnitCount[keyWord];
                            dictTermUnitCount.Remove(keyWord);
                            dictTermUnitCount.Add(keyWord, num + 1);
                        }
                        else if (newInUnit)
                        {
                            dictTermUnitCount.Add(keyWord, 1);
                        }
                        if (termTimes.ContainsKey(keyWord))
                        {
                            int times = termTimes[keyWord];
                            termTimes.Remove(keyWord);
                            termTimes.Add(keyWord, times + 1);
                        }
                        else
                        {
                            termTimes.Add(keyWord, 1);
                        }
                    }
                    dictUnitTermTimes.Add(id, termTimes);
                }
            }
        }

        /// <summary>
        /// 分组的的第一条
        /// </summary>
        /// <param name="dictWaiting"></param>
        private void DealFirst(Dictionary<string, List<string>> dictWaiting)
        {
            // Seeds cluster 0 with the first keyword: its term counts, and a cluster count of 1
            // for each of its distinct terms. The dictionaries were just reset, so every term is
            // new here.
            if (null == dictWaiting)
            {
                return;
            }
            KeyValuePair<string, List<string>> pair = dictWaiting.ElementAt(0);
            Dictionary<string, int> dict = new Dictionary<string, int>();
            for (int i = 0; i < pair.Value.Count; i++)
            {
                string keyWord = pair.Value[i];
                if (dict.ContainsKey(keyWord))
                {
                    int num = dict[keyWord];
                    dict.Remove(keyWord);
                    dict.Add(keyWord, num + 1);
                }
                else
                {
                    dict.Add(keyWord, 1);
                }

                if (!dictTermUnitCount.ContainsKey(keyWord))
                {
                    dictTermUnitCount.Add(keyWord, 1);
                }
            }
            dictUnitTermTimes.Add(0, dict);
            Dictionary<string, List<string>> dict2 = new Dictionary<string, List<string>>();
            dict2.Add(pair.Key, pair.Value);
            dictUnitKeywordTerm.Add(0, dict2);
        }

        /// <summary>
        /// The average of Sim between the candidate and each member of the cluster, so a cluster's
        /// size does not inflate its score.
        /// </summary>
        private double Possibility(KeyValuePair<string, List<string>> pair, KeyValuePair<int, Dictionary<string, List<string>>> unit)
        {
            double sum = 0;
            foreach (var item in unit.Value)
            {
                sum += Sim(pair, item, unit.Key);
            }
            sum /= unit.Value.Count;
            return sum;
        }

        /// <summary>
        /// Weights the member's distinct terms using the cluster's current statistics. TF is the
        /// term's count in the cluster divided by the cluster's number of distinct terms. IDF is
        /// ln(clusters / clusters containing the term) + 0.01. The result is sqrt(weight² of the
        /// member terms the candidate shares / weight² of all member terms).
        /// </summary>
        private double Sim(KeyValuePair<string, List<string>> p1, KeyValuePair<string, List<string>> p2, int unitName)
        {
            List<string> head = p1.Value;
            List<string> end = p2.Value.Distinct().ToList<string>();
            Dictionary<string, double> dictOfP2 = new Dictionary<string, double>();
            int numOfP2 = dictUnitTermTimes[unitName].Count;
            int m = dictUnitKeywordTerm.Count;
            for (int i = 0; i < end.Count; i++)
            {
                string term = end[i];
                int numOfTerm = dictUnitTermTimes[unitName][term];//某个词出现的次数
                int numOfUnitsWithTerm = dictTermUnitCount[term];//包含此词的单元数
                double tf = (double)numOfTerm / (double)numOfP2;//某个词出现的次数，除以这个单元总的词数
                // Example: cluster counts {华为: 2, 手机: 1, 壳: 1} with 2 clusters, where 手机 is in
                // both. 华为 gets 2/3 × (ln 2 + 0.01) = 0.469, and 手机 gets 1/3 × 0.01 = 0.003. A
                // candidate sharing only 华为 scores about 1.0, because a term found in every
                // cluster barely counts.
                double idf = Math.Log((double)m / (double)numOfUnitsWithTerm) + 0.01;
                dictOfP2.Add(term, tf * idf);
            }
            double sum1 = 0;
            double sum2 = 0;
            foreach (var item in dictOfP2)
            {
                string term = item.Key;
                if (head.Contains(term))
                {
                    sum1 += dictOfP2[term] * dictOfP2[term];
                }
                sum2 += dictOfP2[term] * dictOfP2[term];
            }
            double result = 0;
            if (0 == sum2)
            {
                result = 0;
            }
            else
            {
                result = Math.Sqrt(sum1 / sum2);
            }
            return result;
        }

        /// <summary>
        /// Turns the segmentation result into keyword → term list. Entries are trimmed, and empty
        /// entries and the single character "的" are dropped, so that particle never links keywords
        /// into a cluster.
        /// </summary>
        private Dictionary<string, List<string>> PrepareWaiting_Cluster(List<string> lines)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic = SegList(lines);
            if (null == dic)
            {
                return null;
            }
            Dictionary<string, List<string>> dictWaiting = new Dictionary<string, List<string>>();
            foreach (var item in dic)
            {
                string[] tmpStrArray = item.Value.Split(',');
                List<string> tmpList = new List<string>();
                for (int i = 0; i < tmpStrArray.Length; i++)
                {
                    string strItem = tmpStrArray[i].Trim();
                    if (strItem.Length > 0 && strItem != "的")
                    {
                        tmpList.Add(strItem);
                    }
                }
                if (!dictWaiting.ContainsKey(item.Key))
                {
                    dictWaiting.Add(item.Key, tmpList);
                }
            }
            return dictWaiting;
        }

        #endregion

        /// <summary>
        /// Killing the current process ends the application at once when this window closes,
        /// together with any other windows or threads, and skips any later cleanup.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Process Proc;
            Proc = Process.GetCurrentProcess();
            Proc.Kill();
        }

        /// <summary>
        /// Clearing the box raises TextChanged, so the count label drops to 0 keywords.
        /// </summary>
        private void labelClearWaiting_Click(object sender, EventArgs e)
        {
            this.textBoxWaiting.Clear();
        }

        /// <summary>
        /// The hover colour is the same blue the designer gives the help link.
        /// </summary>
        private void labelClearWaiting_MouseHover(object sender, EventArgs e)
        {
            this.labelClearWaiting.ForeColor = System.Drawing.Color.FromArgb(72, 137, 239);
        }

        private void labelClearWaiting_MouseLeave(object sender, EventArgs e)
        {
            this.labelClearWaiting.ForeColor = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Starts Internet Explorer on an address built from the HelpHost app setting. A missing
        /// setting or browser makes Process.Start throw from this handler.
        /// </summary>
        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var doProc = new Process();
            doProc.StartInfo.FileName = "iexplore.exe";
            doProc.StartInfo.Arguments = "http://" + System.Configuration.ConfigurationManager.AppSettings["HelpHost"] + "/enterprise/tools/";
            doProc.Start();
        }
    }
}
