/*
 * Provides a WinForms panel for editing a rank-monitoring task: our domain, competitor domains,
 * keywords, page count, search-engine checkboxes, device and region. Init or
 * initControlsFromConfig fill the controls, and FromControlToRankTask reads them back into a new
 * GarraViaTask, converting between the "|"-joined strings stored on the task and
 * one-entry-per-line text boxes. checkValidation is meant to run before submission. It reads a
 * beyongMaxScope flag, which is only refreshed when FromControlToRankTask builds the keyword
 * scope. The recent-task list is bound to the shared taskInfo BindingList, so clearRecentTaskConfs
 * and addTaskConfNameAndFileName update it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using NorraTor.Function;
using NorraTor.DataController.TaskManager;
using NorraTor.Entity.TaskManager;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Xml;
using NorraTor.Common;
using GarraVia.Entity;

namespace NorraTor.DataViewer.TaskManager
{
    public class NewRankMonitorTaskControl : UserControl
    {

        /// <summary>
        /// Exposed only through the Tckey property; nothing else in this class reads or writes it.
        /// </summary>
        private string tckey;

        public string Tckey
        {
            get { return tckey; }
            set { tckey = value; }
        }

        /// <summary>
        /// This same list instance is handed to lb_recentTaskList as its TaskInfoList, so Clear and
        /// Add here change what that list shows.
        /// </summary>
        public BindingList<AGTaskListClass> taskInfo = new BindingList<AGTaskListClass>();
        /// <summary>
        /// Supplies TaskName, EmailAddress and SendEmail to FromControlToRankTask; this panel has
        /// no inputs for them.
        /// </summary>
        public AGTask task = new AGTask();
        /// <summary>
        /// Set by GetKeywordSchopeFromTextBox when more than 5000 distinct keywords are found, and
        /// read by checkValidation; it keeps the value from the last scope build.
        /// </summary>
        private bool beyongMaxScope = false;

        List<RemoteRegion> regionList = null;
        /// <summary>
        /// Starts at 1000 until Init or the region dialog in labelControl1_Click replaces it;
        /// FromControlToRankTask copies it into RegionCode.
        /// </summary>
        private int curRegionCode = 1000;

        public NewRankMonitorTaskControl()
        {
            InitializeComponent();
            // Both domain boxes are normalized when they lose focus, so the text later read by
            // FromControlToRankTask and checkValidation is already trimmed and host-only.
            this.ipt_ourDomain.LostFocus += new EventHandler(ipt_ourDomain_LostFocus);
            this.ipt_competitorDomains.LostFocus += new EventHandler(ipt_competitorDomains_LostFocus);
        }

        void ipt_competitorDomains_LostFocus(object sender, EventArgs e)
        {
            string text = this.ipt_competitorDomains.Text;
            if (string.IsNullOrEmpty(text)) return;
            // Splitting on the char array breaks on '\r' and '\n' separately, so each "\r\n"
            // yields an empty piece; the IsNullOrEmpty check below drops those.
            string[] domains = text.Split("\r\n".ToCharArray());
            List<string> list = new List<string>();
            for (int i = 0; i < domains.Length; i++)
            {
                string domain = domains[i].Trim();
                if (string.IsNullOrEmpty(domain))
                {
                    continue;
                }
                else
                {
                    // Only when CheckStringChineseUn returns false are single quotes removed and
                    // the entry reduced by GetHostName; otherwise the trimmed entry is kept as
                    // typed.
                    if (!CLFunction.CheckStringChineseUn(domain))
                    {
                        domain = domain.Replace("'", "");
                        domain = CLFunction.GetHostName(domain, false);
                    }
                    list.Add(domain);
                }
            }
            // Rebuilds the box with "\r\n" between entries and none after the last, so
            // "a.com\r\n\r\nb.com " becomes "a.com\r\nb.com".
            this.ipt_competitorDomains.Text = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                if (i < list.Count - 1)
                {
                    this.ipt_competitorDomains.Text += list[i] + "\r\n";
                }
                else
                    this.ipt_competitorDomains.Text += list[i];
            }           
        }

        void ipt_ourDomain_LostFocus(object sender, EventArgs e)
        {
            string ourDomain = this.ipt_ourDomain.Text;
            // An empty box reaches the IsNullOrEmpty return only when CheckStringChineseUn returns
            // false for it; otherwise the text is left unchanged.
            if (!CLFunction.CheckStringChineseUn(ourDomain))
            {
                if (string.IsNullOrEmpty(ourDomain)) return;
                ourDomain = ourDomain.Replace("'", "");
                ourDomain = CLFunction.GetHostName(ourDomain, false);
                this.ipt_ourDomain.Text = ourDomain;
            }       
        }

        public void Init(GarraViaTask rankTask)
        {
            // Binds the recent-task list before the fields are filled.
            initRecntTaskConfList();
            this.ipt_ourDomain.Text = rankTask.OurDomain;
            // CompetitorDomains is stored "|"-joined, for example "a.com|b.com"; each entry goes
            // on its own line here, and getCompetitorDomainList joins them back with "|".
            this.ipt_competitorDomains.Text = rankTask.CompetitorDomains.Replace("|", "\r\n");
            lb_region.Text = rankTask.RegionName;
            curRegionCode = rankTask.RegionCode;
            // PageCount is 1-based and the combo index is 0-based, so PageCount 3 selects index 2;
            // FromControlToRankTask adds the 1 back.
            this.cmb_monitorPage.SelectedIndex = rankTask.PageCount - 1;

            this.rdo_device.EditValue = rankTask.Device;
            // chk_baidu ends up checked whatever SE holds, while chk_sogou is reset and then
            // checked only if SE contains "3"; these codes match the checkboxes' Tag values.
            this.chk_baidu.Checked = true;
            this.chk_sogou.Checked = false;

            if (rankTask.SE != null)
            {
                foreach (string se in rankTask.SE)
                {
                    if (se == "1")
                    {
                        this.chk_baidu.Checked = true;
                    }
                    else if (se == "3")
                    {
                        this.chk_sogou.Checked = true;
                    }
                }
            }
            InitRankMonitorTaskScope(rankTask);     
        }

        private void InitRankMonitorTaskScope(GarraViaTask task)
        {
            // Each keyword is followed by "\r\n", so the text ends with a line break;
            // GetKeywordSchopeFromTextBox drops the resulting blank entry.
            string list = "";
            foreach (AGTaskScope scope in task.TaskScope)
            {
                list = list + scope.Keyword + "\r\n";
            }
            this.ipt_keywordList.Text = list;
        }

        private void initRecntTaskConfList()
        {
            this.lb_recentTaskList.TaskInfoList = this.taskInfo;
        }

        /// <summary>
        /// 将控件中的字段转换为Task的属性
        /// </summary>
        /// <returns></returns>
        public GarraViaTask FromControlToRankTask()
        {
            // All fields are read from the controls at call time. TaskName, EmailAddress and
            // SendEmail come from the task field, not from this panel.
            GarraViaTask task = new GarraViaTask()
            {
                RegionCode = curRegionCode,
                RegionName = lb_region.Text,
                OurDomain = this.ipt_ourDomain.Text,
                CompetitorDomains = getCompetitorDomainList(),
                PageCount = this.cmb_monitorPage.SelectedIndex + 1,
                SE = this.getSelectedSE(),
                UserName = UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                TaskName = this.task.TaskName,
                EmailAddress = this.task.EmailAddress,
                SendEmail = this.task.SendEmail,
                TaskScope = this.GetKeywordSchopeFromTextBox(),
                Device = Convert.ToInt32(this.rdo_device.EditValue)
            };
            // PageCount and SE are derived, not copied: combo index 0 gives PageCount 1, and
            // getSelectedSE never returns an empty array. Building TaskScope also refreshes
            // beyongMaxScope for checkValidation.
            return task;
        }

        /// <summary>
        /// 获取选中的要监测的搜索引擎
        /// </summary>
        /// <returns></returns>
        private string[] getSelectedSE()
        {
            // Both boxes checked gives {"1","3"}. If neither is checked, the fallback below gives
            // {"1"}, so a task always names at least one engine.
            List<string> selList = new List<string>();
            if (this.chk_baidu.Checked && !this.chk_sogou.Checked)
            {
                selList.Add("1");
            }
            else if (!this.chk_baidu.Checked && this.chk_sogou.Checked)
            {
                selList.Add("3");
            }
            else if (this.chk_baidu.Checked && this.chk_sogou.Checked)
            {
                selList.Add("1");
                selList.Add("3");
            }
            if (selList.Count == 0)
            {
                selList.Add("1");
            }
            return selList.ToArray();
        }

        /// <summary>
        /// 导入按钮处理关键字导入的事件response第一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_import_Click(object sender, EventArgs e)
        {
            // The keyword box is cleared before the null check, so cancelling the file dialog also
            // empties it.
            List<string> keywordList = this.importFromFile();
            this.ipt_keywordList.Clear();
            if (keywordList != null)
            {
                string linebreak = "\r\n";
                StringBuilder sb = new StringBuilder();
                int count = keywordList.Count;
                // Joins with "\r\n" only between items, so the box has no trailing blank line
                // after an import.
                for (int i = 0; i < count; i++)
                {
                    string keyword = keywordList[i];
                    if (i == 0)
                        sb.Append(keyword);
                    else
                        sb.Append(linebreak + keyword);
                }
                ipt_keywordList.Text = sb.ToString();
            }
        }

        /// <summary>
        /// 关键字导入功能主体
        /// </summary>
        /// <returns></returns>
        private List<string> importFromFile()
        {
            // Both filter choices (.xlsx and .xls) go to the same SpreadsheetGear reader; null is
            // returned only when the dialog is not confirmed.
            List<string> keywordList = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel(*.xlsx)|*.xlsx|Excel97(*.xls)|*.xls";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                keywordList = getKeywordListFromExcel(openFileDialog.FileName);
            }
            return keywordList;
        }

        /// <summary>
        /// 从文本文件中得到数据
        /// <para>每一行代表关键字导入文本框的一行数据</para>
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<string> getDataFromFile(string fileName)
        {
            // Reads the file as GB2312 text with one trimmed entry per line. On any exception it
            // logs through CLLog.Error and returns the lines read up to that point instead of
            // throwing.
            List<string> lines = new List<string>();
            try
            {
                using (TextReader reader = new StreamReader(fileName,Encoding.GetEncoding("GB2312")))
                {
                    string curLine = string.Empty;
                    while ((curLine = reader.ReadLine()) != null)
                    {
                        lines.Add(curLine.Trim());
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error("getDataFromFile() error.", e);
            }

            return lines;
        }

        /// <summary>
        /// 从excel文件中得到数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<string> getKeywordListFromExcel(string fileName)
        {
            // The WorkbookView lock is taken around attaching the workbook and again around
            // reading it. Errors from GetWorkbook, such as an unreadable file, propagate to
            // btn_import_Click.
            SpreadsheetGear.Windows.Forms.WorkbookView excelView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            excelView.GetLock();
            SpreadsheetGear.IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbook(fileName,
                CultureInfo.CurrentCulture);
            excelView.ActiveWorkbook = workbook;
            excelView.ReleaseLock();
            List<string> excelList = new List<string>();
            try
            {
                excelView.GetLock();
                if (excelView.ActiveWorkbook.Sheets.Count > 0)
                {
                    SpreadsheetGear.IWorksheet sheet = excelView.ActiveWorkbook.Worksheets[0];
                    // Reads only the first column of the first worksheet, starting at row index 1,
                    // so row 0 is never imported; with a UsedRange.RowCount of 4, rows 1, 2 and 3
                    // are read.
                    for (int row = 1; row < sheet.UsedRange.RowCount; row++)
                    {
                        // Passing 1 limits isNullOrEmptyRow to the first cell, so rows whose
                        // column 0 is blank or whitespace are skipped.
                        if (isNullOrEmptyRow(sheet.Cells[row, 0], 1))
                        {
                            continue;
                        }
                        if (sheet.Cells[row, 0].Value != null)
                        {
                            // Cell values are converted to text and trimmed; numeric cells become
                            // their ToString form.
                            excelList.Add(sheet.Cells[row, 0].Value.ToString().Trim());
                        }
                    }
                }
                excelView.ReleaseLock();
            }
            catch (Exception e)
            {
                throw e;
            }

            return excelList;
        }

        /// <summary>
        /// 判断excel的单元格是否为空
        /// </summary>
        /// <param name="row">excel文件中的行</param>
        /// <param name="colCount">excel文件中的列数</param>
        /// <returns>是否为空</returns>
        private bool isNullOrEmptyRow(SpreadsheetGear.IRange row, int colCount)
        {
            // Examines cells 0..colCount-1 relative to the given range. A cell counts as filled
            // only if its Value is non-null and its displayed Text is not all whitespace, and the
            // first filled cell ends the check.
            if (row == null) return true;
            for (int i = 0; i < colCount; i++)
            {
                if (row[0, i].Value != null && row[0, i].Text.Trim().Length > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 从文本框中得到关键字列表
        /// </summary>
        /// <returns></returns>
        private List<AGTaskScope> GetKeywordSchopeFromTextBox()
        {
            List<AGTaskScope> taskscpoe = new List<AGTaskScope>();
            string keywordListText = this.ipt_keywordList.Text;
            if (string.IsNullOrEmpty(keywordListText)) return taskscpoe;
            //去重,去空
            keywordListText = keywordListText.Replace("\r\n", "|");
            string[] keywordList_temp = keywordListText.Split('|');
            List<string> keyworldList = new List<string>();
            HashSet<string> keyworldSet = new HashSet<string>();
            for (int i = 0; i < keywordList_temp.Length; i++)
            {
                string keywordItem = keywordList_temp[i];
                // The duplicate check runs on the untrimmed text while blank entries are filtered
                // after it. "a\r\nb\r\na\r\n" gives pieces a, b, a and "", and yields scopes a and
                // b; "a " and "a" stay distinct.
                if (keyworldSet.Add(keywordItem) && keywordItem.Trim() != string.Empty)
                {
                    AGTaskScope scope = new AGTaskScope();
                    scope.Keyword = keywordItem;
                    taskscpoe.Add(scope);
                }
            }
            // More than 5000 distinct keywords sets the flag that checkValidation reports. The
            // scope list itself is still returned in full.
            if (taskscpoe.Count > 5000)
            {
                beyongMaxScope = true;
            }
            else
            {
                beyongMaxScope = false;
            }
            return taskscpoe;
        }

        /// <summary>
        /// 得到选中的搜索引擎ID，以逗号分隔
        /// </summary>
        /// <param name="cmb_ses">自然搜索列表的组件</param>
        /// <returns></returns>
        private string getCheckedSeIdList(CheckBox[] cmb_ses)
        {
            // Each checked box's Tag is parsed as an int, so a non-numeric Tag throws. With
            // chk_baidu and chk_sogou both checked (Tags "1" and "3") the result is "1,3"; with
            // none checked it is "".
            List<int> seIdList = new List<int>();
            for (int i = 0; i < cmb_ses.Length; i++)
            {
                if (cmb_ses[i].Checked)
                    seIdList.Add(Convert.ToInt32(cmb_ses[i].Tag));
            }
            string ses = string.Empty;
            for (int i = 0; i < seIdList.Count; i++)
            {
                if (i < seIdList.Count - 1)
                {
                    ses += seIdList[i] + ",";
                }
                else
                {
                    ses += seIdList[i];
                }
            }
            return ses;
        }

        private string getCompetitorDomainList()
        {
            List<string> list = new List<string>();
            // Removes duplicate and blank lines and returns the rest "|"-joined in input order,
            // for example "a.com\r\nb.com\r\na.com" becomes "a.com|b.com". Entries are compared
            // untrimmed.
            HashSet<string> set = new HashSet<string>();     
            string text = this.ipt_competitorDomains.Text;
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Replace("\r\n", "|");
                string[] domains = text.Split('|');
                foreach (string s in domains)
                    if (set.Add(s) && s.Trim() != string.Empty)
                        list.Add(s);
            }
            string result = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (i < list.Count - 1)
                {
                    result += list[i] + "|";
                }
                else
                {
                    result += list[i];
                }
            }
            return result;
        }

        /// <summary>
        /// 得到监测页数
        /// </summary>
        /// <param name="cmb_monitorPage"></param>
        /// <returns></returns>
        private int getMonitorPageNo(ComboBoxEdit cmb_monitorPage)
        {
            // Maps five fixed selection texts to pages 1 to 5; any other text, including an empty
            // selection, yields 1.
            string value = cmb_monitorPage.SelectedText;
            int pageNo = 1;
            if (value == "前一页") pageNo = 1;
            else if (value == "前二页") pageNo = 2;
            else if (value == "前三页") pageNo = 3;
            else if (value == "前四页") pageNo = 4;
            else if (value == "前五页") pageNo = 5;
            return pageNo;
        }

        private int getCheckedAgent(ComboBoxEdit cmb_agent)
        {
            // Maps three fixed selection texts to 1, 2 and 3, and falls back to 1 for anything
            // else.
            string value = cmb_agent.SelectedText;
            int agent = 1;
            if (value == "北京") agent = 1;
            else if (value == "上海") agent = 2;
            else if (value == "广东") agent = 3;
            return agent;
        }

        private List<string> getKeywordListFromTextBox(TextBox textBox)
        {
            // Splits on "\r\n" and "|" but keeps every piece, blanks and repeats included, so
            // "a\r\na\r\n" gives three items.
            string keywordListText = textBox.Text;
            List<string> keyworldList = new List<string>();
            if (!string.IsNullOrEmpty(keywordListText))
            {
                keywordListText = keywordListText.Replace("\r\n", "|");
                string[] keywordList_temp = keywordListText.Split('|');
                for (int i = 0; i < keywordList_temp.Length; i++)
                {
                    string keywordItem = keywordList_temp[i];
                    keyworldList.Add(keywordItem);
                }
            }  
            return keyworldList;
        }

        private void lb_recentUsedTask_Click(object sender, EventArgs e)
        {
            // lblCloseHistory is visible at start and the list is hidden, so the first click shows
            // the list. The link label and both arrow labels share this handler, and each click
            // flips all three controls.
            if (this.lblCloseHistory.Visible)
            {
                this.lblCloseHistory.Visible = false;
                this.lblOpenHistory.Visible = true;
                this.lb_recentTaskList.Visible = true;
            }
            else
            {
                this.lblCloseHistory.Visible = true;
                this.lblOpenHistory.Visible = false;
                this.lb_recentTaskList.Visible = false;
            }
        }

        private void lb_recentTaskList_TaskSelected(AGTaskListClass taskl)
        {
            // Loads the full task from the selected entry's TriggerUrl, Appid and Groupid. Only
            // the keyword box is replaced, and only after the dialog returns OK; the domains and
            // other settings stay as they are.
            GarraViaTask rankTask = FileZipAndUnzip.DownLoadUrlToRankXml(taskl.TriggerUrl, taskl.Appid, (int)taskl.Groupid);
            RecentTaskScopeFWB scopeFWB = new RecentTaskScopeFWB(rankTask);
            if (scopeFWB.ShowDialog() == DialogResult.OK)
            {
                this.InitRankMonitorTaskScope(rankTask);
            }
        }

        private void initControlValues(XmlDocument xmlDoc)
        {
            // A missing RankMonitor node or attribute makes the lookup return null, which throws
            // on .Value, so the file must carry pageCount, ourDomain, competitorDomains, se and
            // agent.
            XmlNode rankMonitorNode = xmlDoc.SelectSingleNode("RankMonitor");
            int pageCount = Convert.ToInt32(rankMonitorNode.Attributes["pageCount"].Value);
            string ourDomain = rankMonitorNode.Attributes["ourDomain"].Value;
            string competitorDomains = rankMonitorNode.Attributes["competitorDomains"].Value;
            string se = rankMonitorNode.Attributes["se"].Value;
            string[] seList = se.Split(',');
            string agent = rankMonitorNode.Attributes["agent"].Value;

            XmlNodeList keywordNodes = rankMonitorNode.ChildNodes;
            string keywordList = string.Empty;
            // Only direct child elements named "keyword" are collected, each followed by "\r\n".
            for (int i = 0; i < keywordNodes.Count; i++)
            {
                XmlNode keywordNode = keywordNodes[i];
                if (keywordNode.Name == "keyword")
                {
                    string keyword = keywordNode.InnerText;
                    keywordList += keyword + "\r\n";
                }
            }
            this.ipt_keywordList.Text = keywordList;
            this.cmb_monitorPage.SelectedIndex = pageCount;
            this.ipt_ourDomain.Text = ourDomain;
            if (competitorDomains != null)
            {
                string text = string.Empty;
                // Turns the "|"-joined attribute into one domain per line, with no trailing line
                // break.
                string[] domains = competitorDomains.Split('|');
                for (int i = 0; i < domains.Length; i++)
                {
                    if (i > 0) text += "\r\n";
                    text += domains[i];
                }
                this.ipt_competitorDomains.Text = text;
            }
        }

        /// <summary>
        /// 由保存排名监测配置文件调用初始化界面
        /// </summary>
        /// <param name="fileName"></param>
        public void initControlsFromConfig(string fileName)
        {
            // XmlDocument.Load throws on a missing file or malformed XML, and the exception is not
            // caught here.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fileName);
            initControlValues(xmlDoc);
        }

        /// <summary>
        /// 检查提交任务是是否可提交
        /// </summary>
        /// <returns></returns>
        public bool checkValidation()
        {
            bool result = true;
            List<string> keywordList = getKeywordListFromTextBox(ipt_keywordList);
            // Counts come from getKeywordListFromTextBox, so blank and repeated lines are counted
            // here. Only the first failing check in this else-if chain is shown; the checks below
            // it can add further message boxes.
            if (keywordList.Count > 5000)
            {
                InfoBox.Show("输入的关键词数不能超过5000个！");
                result = false;
            }
            else if (keywordList.Count == 0)
            {
                InfoBox.Show("请输入关键词！");
                result = false;
            }
            else if (!this.chk_baidu.Checked && !this.chk_sogou.Checked)
            {
                InfoBox.Show("请选择目标平台！");
                result = false;
            }
            else if (string.IsNullOrEmpty(this.ipt_ourDomain.Text.Trim()))
            {
                InfoBox.Show("请输入我方域名！");
                result = false;
            }
            // The flag reflects the last call to GetKeywordSchopeFromTextBox, which counts
            // distinct non-blank keywords, not the current text.
            if (beyongMaxScope)
            {
                InfoBox.Show("关键词数不能超过5000条！");
                result = false;
            }

            string competitorText = getCompetitorDomainList();
            if (!string.IsNullOrEmpty(competitorText))
            {
                // Uses an exact, case-sensitive comparison of the trimmed own domain against each
                // stored competitor entry; the first match shows one message and stops the loop.
                string ourDomain = this.ipt_ourDomain.Text.Trim();
                string[] domains = competitorText.Split('|');
                if (domains != null)
                {
                    foreach (string domain in domains)
                    {
                        if (domain == ourDomain)
                        {
                            InfoBox.Show("竞争对手域名中不能包含我方域名！");
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result; 
        }

        /// <summary>
        /// task manager用，清空最近使用的任务配置
        /// </summary>
        public void clearRecentTaskConfs()
        {
            taskInfo.Clear();
        }

        /// <summary>
        /// task manager用， 添加任务配置至任务列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fileName"></param>
        public void addTaskConfNameAndFileName(string name, string fileName)
        {
            // Entries with an empty name or file name are skipped. The file name is stored in
            // TriggerUrl, which lb_recentTaskList_TaskSelected later passes to
            // DownLoadUrlToRankXml.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(fileName))
            {
                AGTaskListClass conf = new AGTaskListClass();
                conf.Name = name;
                conf.TriggerUrl = fileName;
                this.taskInfo.Add(conf);
            }
        }

        /// <summary>
        /// 初始化任务列表
        /// </summary>
        public void lb_recentTaskListInit()
        {
            // Re-assigns the shared taskInfo list to the recent-task control, the same binding
            // that Init performs.
            this.lb_recentTaskList.TaskInfoList = this.taskInfo;
        }

        /// <summary>
        /// 判断文本框是否处于焦点
        /// </summary>
        /// <returns></returns>
        public bool isTextBoxControlsFocused()
        {
            // True when any of the three editable text boxes has input focus.
            if (ipt_competitorDomains.Focused || ipt_keywordList.Focused || ipt_ourDomain.Focused)
                return true;
            return false;
        }


        private void labelControl1_Click(object sender, EventArgs e)
        {
            DataViewer.SEMTool.FrmRankRegion frmRankRegion = new DataViewer.SEMTool.FrmRankRegion();

            // The chosen code must be a key in RegionConfig's map, otherwise the indexer throws.
            // The label shows the mapped name and curRegionCode keeps the code for
            // FromControlToRankTask.
            if (frmRankRegion.ShowDialog() == DialogResult.OK)
            {
                var map = RegionConfig.GetInstance().GetMap();
                lb_region.Text = map[frmRankRegion.RegionCode];
                curRegionCode = frmRankRegion.RegionCode;
            }         

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container if one exists, then lets the base class
            // dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. chk_baidu starts checked and disabled, chk_sogou hidden, the
        /// recent-task list hidden, and the device radio group's values are 0 and 1, which
        /// FromControlToRankTask converts with Convert.ToInt32.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewRankMonitorTaskControl));
            this.ipt_keywordList = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_baidu = new System.Windows.Forms.CheckBox();
            this.chk_sogou = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ipt_ourDomain = new System.Windows.Forms.TextBox();
            this.ipt_competitorDomains = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmb_monitorPage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_recentUsedTask = new System.Windows.Forms.LinkLabel();
            this.btn_import = new System.Windows.Forms.Button();
            this.lblCloseHistory = new System.Windows.Forms.Label();
            this.lblOpenHistory = new System.Windows.Forms.Label();
            this.lb_region = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lb_recentTaskList = new NorraTor.DataViewer.TaskManager.LinkListControl();
            this.rdo_device = new DevExpress.XtraEditors.RadioGroup();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_monitorPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_device.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ipt_keywordList
            // 
            this.ipt_keywordList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ipt_keywordList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ipt_keywordList.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ipt_keywordList.Location = new System.Drawing.Point(-1, 27);
            this.ipt_keywordList.Multiline = true;
            this.ipt_keywordList.Name = "ipt_keywordList";
            this.ipt_keywordList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ipt_keywordList.Size = new System.Drawing.Size(352, 335);
            this.ipt_keywordList.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ipt_keywordList);
            this.panel1.Location = new System.Drawing.Point(0, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 363);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(220)))), ((int)(((byte)(238)))));
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(350, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "待监测关键词";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(506, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "目标平台";
            // 
            // chk_baidu
            // 
            this.chk_baidu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_baidu.AutoSize = true;
            this.chk_baidu.Checked = true;
            this.chk_baidu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_baidu.Enabled = false;
            this.chk_baidu.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.chk_baidu.Location = new System.Drawing.Point(581, 16);
            this.chk_baidu.Name = "chk_baidu";
            this.chk_baidu.Size = new System.Drawing.Size(58, 24);
            this.chk_baidu.TabIndex = 3;
            this.chk_baidu.Tag = "1";
            this.chk_baidu.Text = "百度";
            this.chk_baidu.UseVisualStyleBackColor = true;
            // 
            // chk_sogou
            // 
            this.chk_sogou.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_sogou.AutoSize = true;
            this.chk_sogou.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.chk_sogou.Location = new System.Drawing.Point(648, 16);
            this.chk_sogou.Name = "chk_sogou";
            this.chk_sogou.Size = new System.Drawing.Size(58, 24);
            this.chk_sogou.TabIndex = 4;
            this.chk_sogou.Tag = "3";
            this.chk_sogou.Text = "搜狗";
            this.chk_sogou.UseVisualStyleBackColor = true;
            this.chk_sogou.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.Location = new System.Drawing.Point(506, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "我方域名";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.Location = new System.Drawing.Point(482, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "竞争对手域名";
            // 
            // ipt_ourDomain
            // 
            this.ipt_ourDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipt_ourDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipt_ourDomain.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.ipt_ourDomain.Location = new System.Drawing.Point(581, 45);
            this.ipt_ourDomain.Name = "ipt_ourDomain";
            this.ipt_ourDomain.Size = new System.Drawing.Size(197, 27);
            this.ipt_ourDomain.TabIndex = 8;
            // 
            // ipt_competitorDomains
            // 
            this.ipt_competitorDomains.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ipt_competitorDomains.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipt_competitorDomains.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.ipt_competitorDomains.Location = new System.Drawing.Point(581, 80);
            this.ipt_competitorDomains.Multiline = true;
            this.ipt_competitorDomains.Name = "ipt_competitorDomains";
            this.ipt_competitorDomains.Size = new System.Drawing.Size(197, 82);
            this.ipt_competitorDomains.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label5.Location = new System.Drawing.Point(482, 173);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 20);
            this.label5.TabIndex = 10;
            this.label5.Text = "排名监测页数";
            // 
            // cmb_monitorPage
            // 
            this.cmb_monitorPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_monitorPage.EditValue = "前1页";
            this.cmb_monitorPage.Location = new System.Drawing.Point(581, 168);
            this.cmb_monitorPage.Name = "cmb_monitorPage";
            this.cmb_monitorPage.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.cmb_monitorPage.Properties.Appearance.Options.UseFont = true;
            this.cmb_monitorPage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.cmb_monitorPage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_monitorPage.Properties.Items.AddRange(new object[] {
            "前1页",
            "前2页",
            "前3页",
            "前4页",
            "前5页"});
            this.cmb_monitorPage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmb_monitorPage.Size = new System.Drawing.Size(197, 26);
            this.cmb_monitorPage.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label6.Location = new System.Drawing.Point(530, 208);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 20);
            this.label6.TabIndex = 13;
            this.label6.Text = "地域";
            // 
            // lb_recentUsedTask
            // 
            this.lb_recentUsedTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_recentUsedTask.AutoSize = true;
            this.lb_recentUsedTask.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lb_recentUsedTask.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(137)))), ((int)(((byte)(239)))));
            this.lb_recentUsedTask.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(137)))), ((int)(((byte)(239)))));
            this.lb_recentUsedTask.Location = new System.Drawing.Point(506, 258);
            this.lb_recentUsedTask.Name = "lb_recentUsedTask";
            this.lb_recentUsedTask.Size = new System.Drawing.Size(144, 20);
            this.lb_recentUsedTask.TabIndex = 15;
            this.lb_recentUsedTask.TabStop = true;
            this.lb_recentUsedTask.Text = "最近使用的应用范围";
            this.lb_recentUsedTask.Click += new System.EventHandler(this.lb_recentUsedTask_Click);
            // 
            // btn_import
            // 
            this.btn_import.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_import.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_import.Location = new System.Drawing.Point(280, 386);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(72, 27);
            this.btn_import.TabIndex = 17;
            this.btn_import.Text = "导入";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // lblCloseHistory
            // 
            this.lblCloseHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCloseHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCloseHistory.Image = ((System.Drawing.Image)(resources.GetObject("lblCloseHistory.Image")));
            this.lblCloseHistory.Location = new System.Drawing.Point(498, 264);
            this.lblCloseHistory.Name = "lblCloseHistory";
            this.lblCloseHistory.Size = new System.Drawing.Size(7, 9);
            this.lblCloseHistory.TabIndex = 19;
            this.lblCloseHistory.Click += new System.EventHandler(this.lb_recentUsedTask_Click);
            // 
            // lblOpenHistory
            // 
            this.lblOpenHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpenHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOpenHistory.Image = ((System.Drawing.Image)(resources.GetObject("lblOpenHistory.Image")));
            this.lblOpenHistory.Location = new System.Drawing.Point(496, 264);
            this.lblOpenHistory.Name = "lblOpenHistory";
            this.lblOpenHistory.Size = new System.Drawing.Size(9, 7);
            this.lblOpenHistory.TabIndex = 20;
            this.lblOpenHistory.Visible = false;
            this.lblOpenHistory.Click += new System.EventHandler(this.lb_recentUsedTask_Click);
            // 
            // lb_region
            // 
            this.lb_region.AutoSize = true;
            this.lb_region.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.lb_region.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lb_region.Location = new System.Drawing.Point(577, 209);
            this.lb_region.Name = "lb_region";
            this.lb_region.Size = new System.Drawing.Size(35, 19);
            this.lb_region.TabIndex = 141;
            this.lb_region.Text = "北京";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl1.Location = new System.Drawing.Point(714, 209);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 20);
            this.labelControl1.TabIndex = 142;
            this.labelControl1.Text = "设置";
            this.labelControl1.Click += new System.EventHandler(this.labelControl1_Click);
            // 
            // lb_recentTaskList
            // 
            this.lb_recentTaskList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_recentTaskList.AutoScroll = true;
            this.lb_recentTaskList.BackColor = System.Drawing.Color.Transparent;
            this.lb_recentTaskList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_recentTaskList.Location = new System.Drawing.Point(495, 281);
            this.lb_recentTaskList.Name = "lb_recentTaskList";
            this.lb_recentTaskList.Size = new System.Drawing.Size(283, 130);
            this.lb_recentTaskList.TabIndex = 21;
            this.lb_recentTaskList.TaskInfoList = null;
            this.lb_recentTaskList.Visible = false;
            this.lb_recentTaskList.TaskSelected += new NorraTor.DataViewer.TaskManager.TaskSelectedEventHandler(this.lb_recentTaskList_TaskSelected);
            // 
            // rdo_device
            // 
            this.rdo_device.EditValue = 0;
            this.rdo_device.Location = new System.Drawing.Point(578, 227);
            this.rdo_device.Name = "rdo_device";
            this.rdo_device.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdo_device.Properties.Appearance.Options.UseFont = true;
            this.rdo_device.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdo_device.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "PC"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "移动")});
            this.rdo_device.Size = new System.Drawing.Size(200, 35);
            this.rdo_device.TabIndex = 143;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label7.Location = new System.Drawing.Point(529, 232);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 20);
            this.label7.TabIndex = 144;
            this.label7.Text = "设备";
            // 
            // NewRankMonitorTaskControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.rdo_device);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lb_region);
            this.Controls.Add(this.lblCloseHistory);
            this.Controls.Add(this.lblOpenHistory);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.lb_recentUsedTask);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmb_monitorPage);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ipt_competitorDomains);
            this.Controls.Add(this.ipt_ourDomain);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chk_sogou);
            this.Controls.Add(this.chk_baidu);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lb_recentTaskList);
            this.Name = "NewRankMonitorTaskControl";
            this.Size = new System.Drawing.Size(880, 425);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_monitorPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdo_device.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created controls, assigned only in InitializeComponent, so they are null until
        /// the constructor has run it.
        /// </summary>
        private System.Windows.Forms.TextBox ipt_keywordList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chk_baidu;
        private System.Windows.Forms.CheckBox chk_sogou;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ipt_ourDomain;
        private System.Windows.Forms.TextBox ipt_competitorDomains;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ComboBoxEdit cmb_monitorPage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel lb_recentUsedTask;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.Label lblCloseHistory;
        private System.Windows.Forms.Label lblOpenHistory;
        private NorraTor.DataViewer.TaskManager.LinkListControl lb_recentTaskList;
        private System.Windows.Forms.Label lb_region;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup rdo_device;
        private System.Windows.Forms.Label label7;
    }
}
