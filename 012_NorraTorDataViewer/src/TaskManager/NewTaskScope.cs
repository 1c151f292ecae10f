/*
 * A WinForms user control that holds a task's execution scope as tab-separated text lines in one
 * multiline text box, each line led by a bracketed grain label such as (账户) or (关键词). Lines come
 * from three sources: the five add buttons open a TaskAccTreeFrm picker and append its nodes,
 * importBt loads a TXT or CSV file, and a history entry chosen in recordLb is downloaded and
 * rendered by taskToTextBox. GetTaskScopeFromText parses the text back into AGTaskScope objects
 * and sets beyondMaxScope as a side effect. CheckForm reads that flag, so it reflects the 5000-row
 * limit only after GetTaskScopeFromText has run on the current text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DataController.TaskManager;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using NorraTor.Entity.TaskManager;




namespace NorraTor.DataViewer.TaskManager
{
    public partial class NewTaskScope : UserControl
    {
        /// <summary>
        /// Rows shown in the recent-history list; recordLbInit hands this instance to recordLb.
        /// </summary>
        public BindingList<AGTaskListClass> taskInfoList = new BindingList<AGTaskListClass>();
        public AGTask task = new AGTask();
        public string fileName = "";
        //判断输入的关键词数是否已超过了5000
        public bool beyondMaxScope = false;

        public NewTaskScope()
        {
            InitializeComponent();
        }
        //增加账户执行范围
        private void scopeAccountBt_Click(object sender, EventArgs e)
        {
            // Each add button differs only in the ParticleType passed to the picker and the label
            // written before each row. Cancelling the picker leaves the text unchanged.
            TaskAccTreeFrm taskAccTreeFrm = new TaskAccTreeFrm(ParticleType.Acc);
            if (taskAccTreeFrm.ShowDialog() == DialogResult.OK)
            {
                List<TreeListNode> nodeList = taskAccTreeFrm.nodeList;
                string nameType = "(账户)";
                ResetInputInfo(nodeList, nameType);
            }            
        }
        //增加计划执行范围
        private void scopePlanBt_Click(object sender, EventArgs e)
        {
            TaskAccTreeFrm taskAccTreeFrm = new TaskAccTreeFrm(ParticleType.Plan);
            if (taskAccTreeFrm.ShowDialog() == DialogResult.OK)
            {
                List<TreeListNode> nodeList = taskAccTreeFrm.nodeList;
                string nameType = "(计划)";
                ResetInputInfo(nodeList, nameType);
            }            
        }
        //增加单元执行范围
        private void scopeUnitBt_Click(object sender, EventArgs e)
        {
            TaskAccTreeFrm taskAccTreeFrm = new TaskAccTreeFrm(ParticleType.Unit);
            if (taskAccTreeFrm.ShowDialog() == DialogResult.OK)
            {
                List<TreeListNode> nodeList = taskAccTreeFrm.nodeList;
                string nameType = "(单元)";
                ResetInputInfo(nodeList, nameType);
            }           
        }
        //增加关键词执行范围
        private void scopeKeywordBt_Click(object sender, EventArgs e)
        {
            TaskAccTreeFrm taskAccTreeFrm = new TaskAccTreeFrm(ParticleType.Keyword);
            if (taskAccTreeFrm.ShowDialog() == DialogResult.OK)
            {
                List<TreeListNode> nodeList = taskAccTreeFrm.nodeList;
                string nameType = "(关键词)";
                ResetInputInfo(nodeList, nameType);
            }            
        }
        //增加创意执行范围
        private void scopeIdeaBt_Click(object sender, EventArgs e)
        {
            TaskAccTreeFrm taskAccTreeFrm = new TaskAccTreeFrm(ParticleType.Idea);
            if (taskAccTreeFrm.ShowDialog() == DialogResult.OK)
            {
                List<TreeListNode> nodeList = taskAccTreeFrm.nodeList;
                string nameType = "(创意)";
                ResetInputInfo(nodeList, nameType);
            }            
        }
        //初始化执行范围列内容
        private void ResetInputInfo(List<TreeListNode> nodeListx, string a)
        {
            // Builds one row per picked node from its Tag, turning '|' separators into tab columns
            // and prefixing the grain label. For example, a Tag of "X|Y" with label "(计划)" becomes
            // "(计划)\tX\tY\r\n". The result is appended, so rows already in the box are kept.
            string str = string.Empty;
            string temp = string.Empty;
            foreach (TreeListNode node in nodeListx)
            {
                temp = node.Tag.ToString();
                temp = temp.Replace('|', '\t');
                str = str + a + "\t" + temp + "\r\n";
            }
            keyWordListTextBox.Text += str;
        }

        /// <summary>
        /// 把任务范围内容显示在文本框里
        /// </summary>
        /// <param name="task"></param>
        public void taskToTextBox(AGTask task) 
        {
            string str = "";
            string mediaName;
            foreach (AGTaskScope scope in task.TaskScope)
            {                
                // An unknown media id gives an empty name and no extra tab, so the row has no
                // media column. GetTaskScopeFromText then reads the next column as the account.
                mediaName = GetMediaName(scope.Mediaid);
                if (!String.IsNullOrEmpty(mediaName))
                {
                    mediaName += "\t";
                }
                // Column order here mirrors the per-grain indexes in GetTaskScopeFromText, so rows
                // written here parse back into the same fields. Idea rows stop at Url and never
                // write MobileDestinationUrl.
                switch (scope.Grain)
                {
                    case GrainLevel.Acc:
                        str += "(账户)\t" + mediaName + scope.AccName + "\r\n";
                        break;
                    case GrainLevel.PLan:
                        str += "(计划)\t"  + mediaName + scope.AccName + "\t" + scope.PlanName + "\r\n";                
                        break;
                    case GrainLevel.Unit:
                        str += "(单元)\t" + mediaName + scope.AccName + "\t" + scope.PlanName + "\t" + scope.UnitName + "\r\n";
                        break;
                    case GrainLevel.Keyword:
                        str += "(关键词)\t" + mediaName + scope.AccName + "\t" + scope.PlanName + "\t" + scope.UnitName + "\t" + scope.Keyword + "\t" + scope.MatchType + "\r\n";
                        break;
                    case GrainLevel.Idea:
                        str += "(创意)\t" + mediaName + scope.AccName + "\t" + scope.PlanName + "\t" + scope.UnitName + "\t" + scope.IdeaTitle + "\t" 
                            + scope.Des1 + "\t" + scope.Des2 + "\t" + scope.Url + "\r\n";
                        break;
                }

            }
            // Assignment replaces the whole box, unlike ResetInputInfo, which appends.
            keyWordListTextBox.Text = str;
        }

        /// <summary>
        /// 由媒体Id取得媒体名称
        /// </summary>
        /// <param name="mediaid"></param>
        private string GetMediaName(int mediaid)
        {
            string mediatext = "";
            // Ids other than the three listed return an empty string. This is the inverse of
            // GetMediaId.
            switch (mediaid)
            {
                case (int)MediaType.Baidu:
                    mediatext = "百度";
                    break;
                case (int)MediaType.Sogou:
                    mediatext = "搜狗";
                    break;
                case (int)MediaType.Qihoo:
                    mediatext = "360";
                    break;
            }
            return mediatext;
        }

      
        //清空执行范围
        private void scopeListClean_Click(object sender, EventArgs e)
        {
            this.keyWordListTextBox.Clear();
        }

        /// <summary>
        /// 检查执行范围
        /// </summary>
        public bool checkScopeValiedation()
        {
            bool result = true;
            // Counts raw non-empty lines, so blank lines between rows are ignored. A line is
            // counted even if it has no valid grain label, because no parsing happens here.
            string[] strRows = keyWordListTextBox.Text.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            
            if (strRows == null || strRows.Length == 0)
            {
                result = false;
                InfoBox.Show("执行范围不合法！");
            }
            else if (strRows.Length > 5000)
            {
                result = false;
                InfoBox.Show("执行范围不能超过5000条！");
            }
            return result;
        }

        /// <summary>
        /// 从文本框中取得任务范围
        /// </summary>
        public List<AGTaskScope> GetTaskScopeFromText()
        {
            string innerText = keyWordListTextBox.Text.ToString();
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries turns each CRLF pair into a
            // single break and drops blank lines.
            string[] strRows = innerText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (strRows == null)
                return null;
            List<AGTaskScope> list = new List<AGTaskScope>();
            char[] splitTab = new char[] { '\t' };
            string[] strs = null;
            int nRow = strRows.Length;
            int indexText;

            for (int i = 0; i < nRow; i++)
            {
                // Each row is matched on its leading label. A label found nowhere below clears the
                // list and stops, so one bad row makes the whole result empty.
                AGTaskScope item = new AGTaskScope();
                string strRow = strRows[i];
             
                if (strRow.StartsWith("(账户)"))
                {
                    // The split limit is the label plus an optional media column plus the grain's
                    // fields, so the last field keeps any extra tabs. Trim before splitting drops
                    // trailing tabs. A media column is detected when column 1 is a known media
                    // name, which shifts every later index by one.
                    strs = strRows[i].Trim().Split(splitTab, 3);
                    string igString = strs[1];
                    indexText = IsMediaSpecified(igString) ? 1 : 0;
                    item.Grain = GrainLevel.Acc;
                    item.AccName = strs[1 + indexText].Trim();
                    if (indexText>0)
                    {
                        item.Mediaid = GetMediaId(strs[indexText]);
                    }
                    list.Add(item);
                    continue;
                }

                if (strRow.StartsWith("(计划)"))
                {
                    // Example: "(计划)\t百度\tA\tP" splits into ["(计划)","百度","A","P"], so indexText is
                    // 1, AccName is "A", PlanName is "P" and Mediaid becomes the Baidu id. Without
                    // the media column, "(计划)\tA\tP" gives indexText 0 and the same names.
                    strs = strRows[i].Trim().Split(splitTab, 4);
                    string igString = strs[1];
                    indexText = IsMediaSpecified(igString) ? 1 : 0;
                    item.Grain = GrainLevel.PLan;
                    item.AccName = strs[1 + indexText].Trim();
                    item.PlanName = strs[2 + indexText].Trim();
                    if (indexText > 0)
                    {
                        item.Mediaid = GetMediaId(strs[indexText]);
                    }
                    list.Add(item);
                    continue;
                }

                if (strRow.StartsWith("(单元)"))
                {
                    strs = strRows[i].Trim().Split(splitTab, 5);
                    string igString = strs[1];
                    indexText = IsMediaSpecified(igString) ? 1 : 0;
                    item.Grain = GrainLevel.Unit;
                    item.AccName = strs[1 + indexText].Trim();
                    item.PlanName = strs[2 + indexText].Trim();
                    item.UnitName = strs[3 + indexText].Trim();
                    if (indexText > 0)
                    {
                        item.Mediaid = GetMediaId(strs[indexText]);
                    }
                    list.Add(item);
                    continue;
                }

                if (strRow.StartsWith("(关键词)"))
                {
                    // With the limit of 7 and a media column present, MatchType is strs[6] and
                    // keeps everything after it. Without media, anything after MatchType stays in
                    // strs[6] and is not read.
                    strs = strRows[i].Trim().Split(splitTab, 7);
                    string igString = strs[1];
                    indexText = IsMediaSpecified(igString) ? 1 : 0;
                    item.Grain = GrainLevel.Keyword;
                    item.AccName = strs[1 + indexText].Trim();
                    item.PlanName = strs[2 + indexText].Trim();
                    item.UnitName = strs[3 + indexText].Trim();
                    item.Keyword = strs[4 + indexText].Trim();
                    item.MatchType = strs[5 + indexText].Trim();
                    if (indexText > 0)
                    {
                        item.Mediaid = GetMediaId(strs[indexText]);
                    }
                    list.Add(item);
                    continue;
                }

                if (strRow.StartsWith("(创意)"))
                {
                    // Idea rows are split without a limit because their trailing columns are
                    // optional. nCol decides which of Des2, Url and MobileDestinationUrl get set.
                    // With a media column present, MobileDestinationUrl needs at least 10 columns.
                    strs = strRows[i].Trim().Split(splitTab);
                    string igString = strs[1];
                    indexText = IsMediaSpecified(igString) ? 1 : 0;
                    int nCol = strs.Length;
                    item.Grain = GrainLevel.Idea;
                    item.AccName = strs[1 + indexText].Trim();
                    item.PlanName = strs[2 + indexText].Trim();
                    item.UnitName = strs[3 + indexText].Trim();
                    item.IdeaTitle = strs[4 + indexText].Trim();
                    item.Des1 = strs[5 + indexText].Trim();
                    if (nCol >= 7 + indexText) item.Des2 = strs[6 + indexText].Trim();
                    if (nCol >= 8 + indexText) item.Url = strs[7 + indexText].Trim();
                    if (nCol >= 9 + indexText) item.MobileDestinationUrl = strs[8 + indexText].Trim();
                    // GetMediaId is only reached when IsMediaSpecified matched, so its -1 default
                    // does not occur here. Rows without media leave Mediaid at whatever
                    // AGTaskScope defaults to.
                    if (indexText > 0)
                    {
                        item.Mediaid = GetMediaId(strs[indexText]);
                    }
                    list.Add(item);
                    continue;
                }
              
                list.Clear();
                break;
            }

            // The limit is checked on parsed rows after the loop, so nothing is truncated. The
            // flag only records the overflow for CheckForm.
            if (list.Count > 5000)
            {
                beyondMaxScope = true;
            }
            else 
            {
                beyondMaxScope = false;
            }

            return list;
        }

        /// <summary>
        /// 由媒体名称取得媒体Id
        /// </summary>
        /// <param name="media"></param>
        private int GetMediaId(string media)
        {
            // Names other than the three listed return -1.
            int mediaId = -1;
            switch(media)
            {
                case "百度":
                    mediaId = (int)MediaType.Baidu;
                    break;
                case "搜狗":
                    mediaId = (int)MediaType.Sogou;
                    break;
                case "360":
                    mediaId = (int)MediaType.Qihoo;
                    break;
            }
            return mediaId;
        }

        /// <summary>
        /// 是否已经指定了媒体
        /// </summary>
        /// <param name="text"></param>
        private bool IsMediaSpecified(string text)
        {
            bool result = false;
            if (text == "百度") return true;
            else if (text == "搜狗") return true;
            else if (text == "360") return true;
            else return result;
        }

        /// <summary>
        /// 创建任务时检查执行范围是否为空或超过5000条
        /// </summary>
        public bool CheckForm()
        {
            bool result = true;
            // Whitespace-only text fails here. The row limit comes from the flag set by the last
            // GetTaskScopeFromText call, not from the current text, and both messages can appear
            // in one call.
            if (keyWordListTextBox.Text.Trim() == "")
            {
                InfoBox.Show("执行范围不合法！");
                result = false;
            }
            if (beyondMaxScope)
            {
                InfoBox.Show("执行范围不能超过5000条！");
                result = false;
            }
             
            return result;
        }

        /// <summary>
        /// 导入TXT或者CSV文件内容到执行范围
        /// </summary>
        private void importBt_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Filter = "文本文件(*.txt)|*.txt|CSV文件(*.csv)|*.csv";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // The box is cleared before reading, so a failed read leaves it empty rather
                    // than holding the old rows.
                    keyWordListTextBox.Clear();
                    List<string> lineList = getDataFromFile(fd.FileName);
                    if (lineList != null)
                    {
                        int n = lineList.Count;
                        StringBuilder builderText = new StringBuilder();
                        string crlf = "\r\n";
                        for (int i = 0; i < n; i++)
                        {
                            if(i<n-1)builderText.Append(lineList[i] + crlf);
                            else builderText.Append(lineList[i]);
                            if (i == 4999) 
                            {
                                break;
                            }
                        }
                        keyWordListTextBox.Text = builderText.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and no message is shown.
                CLLog.Error(ex.Message, ex);                
            }
        }

        private List<string> getDataFromFile(string fileName)
        {
            List<string> lineList = new List<string>();
            try
            {               
                // Reads the file as GB2312 and trims each line, which also strips leading and
                // trailing tabs. On an exception the lines read so far are still returned, so the
                // caller gets a partial list, never null.
                using (TextReader reader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
                {
                    string line = string.Empty;                    
                    while ((line = reader.ReadLine()) != null)
                    {
                        lineList.Add(line.Trim());                        
                    }
                }                
            }
            catch (Exception ex)
            {
                CLLog.Error("getDataFromFile() error.", ex);                
            }
            return lineList;
        }


        public void recordLbInit()
        {          
            recordLb.TaskInfoList = taskInfoList;
        }

        //最近使用应用范围显示/隐藏
        private void linkHistory_Click(object sender, EventArgs e)
        {
            // lblCloseHistory and lblOpenHistory sit at the same spot and swap visibility to show
            // the arrow state. The link and both arrows share this handler, so any of them toggles
            // recordLb.
            if (lblCloseHistory.Visible)
            {
                lblCloseHistory.Visible = false;
                lblOpenHistory.Visible = true;
                recordLb.Visible = true;
            }
            else
            {
                lblCloseHistory.Visible = true;
                lblOpenHistory.Visible = false;
                recordLb.Visible = false;
            }
        }

        //选择历史任务
        private void recordLb_TaskSelected(AGTaskListClass task)
        {
            // Downloads the stored scope of the chosen history task and shows it in
            // RecentTaskScopeFWB. Only on OK are the current rows replaced by the downloaded
            // task's rows.
            if (task == null) return;
            string fileUrl = task.TriggerUrl;
            AGTask t = new AGTask();
            t = FileZipAndUnzip.DownLoadUrlToTaskScope(fileUrl, task.Appid, (int)task.Groupid);
            RecentTaskScopeFWB frm = new RecentTaskScopeFWB(t);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                keyWordListTextBox.Clear();
                taskToTextBox(t);
            }
        }

        /// <summary>
        /// 执行范围文本框是否获得焦点
        /// </summary>
        public bool isEditableControlsFocued()
        {
            // Tells callers whether the scope text box currently has input focus.
            return keyWordListTextBox.Focused;
        }
    }
}
