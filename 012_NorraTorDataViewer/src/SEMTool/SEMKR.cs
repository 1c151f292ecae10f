/*
 * A keyword recommendation panel. The user picks an account, enters seed words and negative words,
 * and chooses a device and a source. A background thread then loads one row per seed into a seed
 * filter table on a BaseSEMKR instance and calls GetKRResult, which fills the BindingList shared
 * with the grid. Each word in the auto negative word list becomes a yellow highlight rule on
 * matching grid rows, and those words are written back into the negative word box. Worker code
 * reaches the UI through Invoke or BeginInvoke using the private delegates. Init must run before
 * either button is used, because it creates baseSEMKR and binds the list.
 */
using NorraTor.DataController.SEMTool;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool
{
    public partial class SEMKR : NorraTor.Controls.BaseOperationControl
    {
        /// <summary>
        /// Holds the thread most recently started by either button; each start overwrites it, so
        /// CloseThread and cancel only reach the latest one.
        /// </summary>
        private Thread workthread = null;
        /// <summary>
        /// Keyword result headers paired by index with the widths in formatKRWidth; both have seven
        /// entries, in the same order as the grid columns.
        /// </summary>
        private string[] formatKR = new string[] { "种子词", "关键词", "搜索量", "热度", "分组标签", "来源","预估平均CPC" };
        private double[] formatKRWidth = new double[] {12, 30, 8, 6, 10, 12, 15 };
        /// <summary>
        /// The ten term frequency headers line up by index with formatTFWidth and formatTFFormat,
        /// where "0.00%" marks the frequency and relevance columns as percentages.
        /// </summary>
        private string[] formatTF = new string[] { "种子词", "词根", "频次", "典型关键词", "关联词根1", "词根关联度1", "关联词根2", "词根关联度2", "关联词根3", "词根关联度3" };
        private double[] formatTFWidth = new double[] { 12, 12, 8, 30, 12, 15, 15, 15, 15, 15 };
        private string[] formatTFFormat = new string[] { "", "", "0.00%", "", "", "0.00%", "", "0.00%", "", "0.00%" };
        /// <summary>
        /// Stays null until Init runs, and the handlers dereference it.
        /// </summary>
        private BaseSEMKR baseSEMKR = null;

        /// <summary>
        /// This single list is handed to the grid and to baseSEMKR in setDataSource. Assigning a
        /// new list through the setter only changes the field; the grid and baseSEMKR keep the old
        /// list until setDataSource runs again.
        /// </summary>
        private BindingList<AGSEMKR> dataSourceList = new BindingList<AGSEMKR>();
        public BindingList<AGSEMKR> DataSourceList
        {
            get { return dataSourceList; }
            set { dataSourceList = value; }
        }

        /// <summary>
        /// Filled only by rebuiltListDataTable, as row chunks of one source table.
        /// </summary>
        private List<DataTable> _dtAllList = null;
        /// <summary>
        /// Words to highlight in the grid. It is replaced either by baseSEMKR's list before a fetch
        /// or by the parsed negative word text.
        /// </summary>
        private List<string> _autoNegativeWords = new List<string>();

        public List<string> AutoNegativeWords
        {
            get { return _autoNegativeWords; }
            set { _autoNegativeWords = value; }
        }

        /// <summary>
        /// The selected account; null means none is chosen, which blocks export and blocks fetching
        /// while Baidu is checked.
        /// </summary>
        private TalneVan curAccInfo = null;

        public SEMKR()
        {
            InitializeComponent();

            #region 初始化表格排序
            // VisibleColumns indexes 0, 2 and 3 resolve to seed word, search volume and hot
            // through the designer's VisibleIndex values, all sorted descending; reordering the
            // columns changes which fields are sorted.
            gridView1.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] {new GridColumnSortInfo(this.gridView1.VisibleColumns[0], DevExpress.Data.ColumnSortOrder.Descending),
            new GridColumnSortInfo(this.gridView1.VisibleColumns[2], DevExpress.Data.ColumnSortOrder.Descending),
            new GridColumnSortInfo(this.gridView1.VisibleColumns[3], DevExpress.Data.ColumnSortOrder.Descending)});
            #endregion

            // Localizer.Active is static, so this Chinese localizer applies to every XtraEditors
            // control in the process, not just this panel.
            DevExpress.XtraEditors.Controls.Localizer.Active = new LocalizationCHS4XtraEditors();
            NorraTor.DataViewer.DataViewer.CustomFilterSetting.SetGridViewColumnFilter(this.gridView1);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Must come before setDataSource, which writes baseSEMKR.DataSourceList.
            baseSEMKR = new BaseSEMKR();
            setDataSource();
            baseSEMKR.AGProgressBar = progressBar;
            // A static switch that turns off DevExpress detection of cross-thread data changes;
            // the bound list is shared with baseSEMKR, whose GetKRResult is called on the worker
            // thread.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
        }

        /// <summary>
        /// 筛选敏感词
        /// </summary>
        private void needFilterNagetiveWord()
        {
            // BeginInvoke does not wait, so a worker caller moves on before the highlight rules
            // exist.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new NeedFilterNWDelegate(needFilterNagetiveWord));
            }
            else
            {
                // With no words, no rules are added; callers have already cleared the earlier
                // ones.
                if (_autoNegativeWords == null || _autoNegativeWords.Count == 0)
                    return;

                foreach (string neword in _autoNegativeWords)
                {
                    // Each word gets its own condition, so a row that matches any word turns
                    // yellow.
                    StyleFormatCondition sfc = new StyleFormatCondition();
                    sfc.Appearance.BackColor = Color.Yellow;
                    sfc.Appearance.Options.UseBackColor = true;
                    sfc.Condition = FormatConditionEnum.Expression;
                    // Wraps the word in % for a contains match and doubles single quotes so the
                    // literal stays closed, e.g. O'Neil becomes '%O''Neil%'.
                    sfc.Expression = string.Format("[KeyWord] Like '%{0}%'", neword == null ? neword : neword.Replace("'", "''"));
                    this.gridView1.FormatConditions.Add(sfc);
                }
            }
        }

        public void ReInitAccount()
        {
            // Invoke is synchronous, and the recursive call arrives on the UI thread, so it takes
            // the else branch.
            MethodInvoker act = null;
            if (this.InvokeRequired)
            {
                if (act == null)
                    act = new MethodInvoker((() =>
                    {
                        ReInitAccount();
                    }));
                this.Invoke(act);
            }
            else
            {
                // Clearing the account makes the next fetch with Baidu checked ask for an account
                // again.
                curAccname = null;
                curAccInfo = null;
                link_selectAccount.Text = string.Empty;
            }
        }

        public void CloseThread()
        {
            if (workthread != null)
            {
                workthread.Abort();
            }
        }

        private void btnGetData_ControlSelected(object sender)
        {
            // An account is required only when the Baidu source is checked.
            if (chkBaidu.Checked && curAccInfo == null)
            {
                InfoBox.Show("请选择账户！");
                return;
            }

            // Old highlights are removed on the UI thread before the new worker starts, so they do
            // not carry over onto new results.
            clearFormatConditions();
            workthread = new Thread(new ThreadStart(taskGetKRResult));
            workthread.IsBackground = true;
            workthread.Start();
        }

        private void contextMenuSort_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void progressBar_ProgressStopped()
        {
            // Cancel path: stop the latest worker, hide the bar and re-enable the inputs.
            progressBar.SetProgressBarMsg("正在取消");
            if (workthread != null)
            {
                try
                {
                    workthread.Abort();
                }
                catch { }
            }

            progressBar.Visible = false;
            // Lets the hidden bar repaint before the controls are switched back on.
            Application.DoEvents();
            WorkThreadDone(true);
        }

        /// <summary>
        /// 应用否定词
        /// </summary>
        private void btnNagetiveWords_LinkClicked(object sender)
        {
            baseSEMKR.AGProgressBar = progressBar;
            // Removing before adding keeps exactly one cancel handler attached, however many times
            // this runs.
            progressBar.ProgressStopped -= new NorraTor.Controls.ProgressStoppedEventHandler(progressBar_ProgressStopped);
            progressBar.ProgressStopped += new NorraTor.Controls.ProgressStoppedEventHandler(progressBar_ProgressStopped);
            // Whitespace-only input returns before the existing highlights are cleared.
            if (txtNegativeWord.Text == string.Empty || txtNegativeWord.Text.Trim() == string.Empty)
                return;

            clearFormatConditions();
            workthread = new Thread(new ThreadStart(taskNagetiveWords));
            workthread.IsBackground = true;
            workthread.Start();
        }

        /// <summary>
        /// 导出前生成DataTable
        /// </summary>
        /// <returns></returns>
        private DataTable createDataTableBeforeExportData()
        {
            // If dataSourceList is null, the table comes back with no columns. Otherwise search
            // volume is typed int, hot is typed decimal, and the other columns default to string.
            DataTable dataTable = new DataTable();
            if (dataSourceList != null)
            {
                dataTable.Columns.Add("种子词");
                dataTable.Columns.Add("关键词");
                dataTable.Columns.Add("搜索量", typeof(int));
                dataTable.Columns.Add("热度", typeof(decimal));
                dataTable.Columns.Add("分组标签");
                dataTable.Columns.Add("来源");
                dataTable.Columns.Add("预估平均CPC");

                if (dataSourceList.Count > 0)
                {
                    for (int i = 0; i < dataSourceList.Count; i++)
                    {
                        dataTable.Rows.Add(dataSourceList[i].SeedWords, dataSourceList[i].KeyWord, dataSourceList[i].Searches, dataSourceList[i].Hot, dataSourceList[i].GroupLable, dataSourceList[i].Source, dataSourceList[i].AVGCPC);
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        private void btnExcel_Click(object sender)
        {
            // Export does nothing without an account. The file name joins user name, label,
            // account name and the date in yyyyMMdd format, and the grid control itself is
            // exported.
            if (curAccInfo != null)
            {
                String accountName = String.Format("{0}_{1}_{2}_{3}", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserName, "关键词推荐", curAccInfo.Accname, DateTime.Now.ToString("yyyyMMdd"));
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel(*.xlsx)|*.xlsx";
                sfd.FileName = accountName;
                
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    XlsxExportOptions options = new XlsxExportOptions();
                    options.SheetName = "推荐结果";
                    grid.ExportToXlsx(sfd.FileName, options);
                }
            }
        }

        /// <summary>
        /// Splits dt into chunks of maxCount rows, e.g. 250 rows with maxCount 100 gives 100, 100
        /// and 50. Clone copies only the schema, and Copy snapshots each chunk before Clear reuses
        /// the buffer. When maxCount is zero or negative, i never equals it after incrementing, so
        /// all rows land in one chunk.
        /// </summary>
        private void rebuiltListDataTable(DataTable dt, int maxCount)
        {
            _dtAllList = new List<DataTable>();
            DataTable dtReal = dt.Clone();
            int i = 0;
            foreach (DataRow item in dt.Rows)
            {
                dtReal.ImportRow(item);
                i++;
                if (i == maxCount)
                {
                    _dtAllList.Add(dtReal.Copy());//拷贝新的表
                    dtReal.Clear();//清理表数据
                    i = 0;  //计数器归零
                }
            }
            if (dtReal.Rows.Count > 0)
            {
                _dtAllList.Add(dtReal.Copy());
                dtReal.Clear();
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="name"></param>
        /// <param name="msg"></param>
        /// <param name="maxValue"></param>
        private void initProgress(string name, string msg, int maxValue)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InitProgressDelegate(initProgress), name, msg, maxValue);
            }
            else
            {
                progressBar.Init(name, msg, 0, 0, maxValue);
                // Centres the bar, e.g. a 974x524 control and a 407x96 bar give (283, 214).
                progressBar.Location = new Point((this.Size.Width - progressBar.Size.Width) / 2, (this.Size.Height - progressBar.Size.Height) / 2);
                progressBar.Visible = true;
            }
        }

        /// <summary>
        /// 对种子词去重并把空格去掉
        /// </summary>
        private string[] checkSeed(string[] seeds)
        {
            // Trims every entry, drops null or blank ones and keeps only the first copy in input
            // order, e.g. [" a", "a", "", "b "] becomes ["a", "b"].
            List<string> seedRepeated = new List<string>();
            foreach (string seed in seeds)
            {
                if (seed == null || string.IsNullOrEmpty(seed.Trim()) || seedRepeated.Contains(seed.Trim()))
                {
                    continue;
                }
                seedRepeated.Add(seed.Trim());
            }
            return seedRepeated.ToArray();
        }

        /// <summary>
        /// 任务完成时将界面按钮状态还原
        /// </summary>
        /// <param name="done"></param>
        private void WorkThreadDone(bool done)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new WorkThreadDoneDelegate(WorkThreadDone), done);
            }
            else
            {
                // One chained assignment sets every input to the same state: false while a task
                // runs, true when it finishes.
                radioBroadMatch.Enabled = radioPhraseMatch.Enabled = radioExactMatch.Enabled = chkAG.Enabled = chkBaidu.Enabled = grid.Enabled = txtNegativeWord.Enabled = txtkeyword.Enabled = btnEmpty.Enabled = btnNagetiveWords.Enabled = btnExcel.Enabled = btnGetData.Enabled = done;
            }
        }

        private void clearDataSourceList()
        {
            // Invoke waits, so the list is empty before the worker continues.
            this.Invoke(new MethodInvoker(delegate()
            {
                dataSourceList.Clear();
            }));
        }

        private void clearFormatConditions()
        {
            // Touches the view directly, so it is called only from UI thread handlers.
            this.gridView1.FormatConditions.Clear();
        }

        private void setGridNavigatorVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetGridNavigatorVisibleDelegate(setGridNavigatorVisible), visible);
            }
            else
            {
                // The navigator is hidden during a fetch and shown again only when results exist.
                this.grid.UseEmbeddedNavigator = visible;
            }
        }

        /// <summary>
        /// 获取关键词推荐
        /// </summary>
        private void taskGetKRResult()
        {
            try
            {
                setGridNavigatorVisible(false);
                clearDataSourceList();
                baseSEMKR.DTSeedFilter.Clear();
                // Seeds are split on line breaks and tabs only, so spaces inside a line stay part
                // of the seed; checkSeed then trims the ends.
                string[] seeds = txtkeyword.Text.ToString().Split(new char[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                seeds = checkSeed(seeds);
                int seedCount = seeds.Length;
                // Returning inside try still runs finally, which hides the bar and re-enables the
                // controls.
                if (seedCount == 0)
                {
                    this.Invoke(new Action<string>(InfoBox.ShowOKMessageBox), "请输入种子词！");
                    return;
                }
                else if (seedCount > 100)
                {
                    this.Invoke(new Action<string>(InfoBox.ShowOKMessageBox), "输入的种子词数量过多，系统将只分析前100个不重复种子词！");
                    // Only the first 100 distinct seeds, in input order, are loaded.
                    seedCount = 100;
                }
                for (int i = 0; i < seedCount; i++)
                {
                    // Every row carries the same account, match type, negative word text and
                    // device; only the seed differs.
                    baseSEMKR.DTSeedFilter.Rows.Add();
                    baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["AccName"] = curAccname;
                    baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["SeedWords"] = seeds[i];

                    // The match radios are hidden, and exact is checked by default, so the tag is
                    // normally "1".
                    if (radioExactMatch.Checked)
                    {
                        baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["MatchType"] = radioExactMatch.Tag;
                    }
                    else if (radioBroadMatch.Checked)
                    {
                        baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["MatchType"] = radioBroadMatch.Tag;
                    }
                    else if (radioPhraseMatch.Checked)
                    {
                        baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["MatchType"] = radioPhraseMatch.Tag;
                    }
                    baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["NegativeWord"] = this.txtNegativeWord.Text;
                    // Device value 0, 1 or 2 comes from the rdoDevice items: all devices, PC or
                    // mobile.
                    baseSEMKR.DTSeedFilter.Rows[baseSEMKR.DTSeedFilter.Rows.Count - 1]["device"] = Convert.ToInt32(rdoDevice.EditValue);
                }
                // Marks the freshly added rows as unchanged.
                baseSEMKR.DTSeedFilter.AcceptChanges();

                if (baseSEMKR.TypeList == null)
                {
                    baseSEMKR.TypeList = new List<KeywordRecommendType>();
                }
                // Rebuilt from the checkboxes on every run; with both unchecked the list is empty.
                baseSEMKR.TypeList.Clear();
                if (chkBaidu.Checked)
                {
                    baseSEMKR.TypeList.Add(KeywordRecommendType.Baidufengchao);
                }
                if (chkAG.Checked)
                {
                    baseSEMKR.TypeList.Add(KeywordRecommendType.AG);
                }

                baseSEMKR.AGProgressBar = progressBar;
                progressBar.ProgressStopped -= new NorraTor.Controls.ProgressStoppedEventHandler(progressBar_ProgressStopped);
                progressBar.ProgressStopped += new NorraTor.Controls.ProgressStoppedEventHandler(progressBar_ProgressStopped);
                // Progress runs to 1200; setTermFrequencyData reports values in the 900–1000 band.
                initProgress("获取推荐", "数据获取中", 1200);
                // Inputs are disabled only after validation, so the early returns never leave them
                // locked.
                WorkThreadDone(false);
                string sysInfo = string.Empty;
                string autoNegativeInfo = string.Empty;
                // The reference is taken before GetKRResult, so the highlighting sees whatever
                // that same list object holds afterwards.
                _autoNegativeWords = baseSEMKR.AutoNegativeWords;
                sysInfo = baseSEMKR.GetKRResult();
                autoNegativeInfo = getAutoNegativeWords(baseSEMKR.AutoNegativeWords);
                needFilterNagetiveWord();
                this.Invoke(new MethodInvoker(delegate() { progressBar.Visible = false; }));
                if (!string.IsNullOrEmpty(autoNegativeInfo))
                {
                    this.Invoke(new Action<string>(s => InfoBox.Show(s)), string.Format("系统筛选到如下敏感词:\r\n{0}\r\n建议您将该类词设置为否定词。\r\n", autoNegativeInfo));
                }

                // Replaces the negative word box with the detected words one per line, or empties
                // it when none were found.
                setNegativeWord(autoNegativeInfo);

                if (!string.IsNullOrEmpty(sysInfo))
                {
                    this.Invoke(new Action<string>(s => InfoBox.Show(s)), sysInfo);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; finally still restores the UI.
                CLLog.Error("获取关键词推荐结果失败！", ex);
            }
            finally
            {
                this.Invoke(new MethodInvoker(delegate() { progressBar.Visible = false; }));
                WorkThreadDone(true);
                if (dataSourceList != null && dataSourceList.Count > 0)
                {
                    setGridNavigatorVisible(true);
                }
            }
        }

        /// <summary>
        /// Joins the words with single spaces, e.g. ["a", "b"] gives "a b"; an empty list gives an
        /// empty string and a null list gives null.
        /// </summary>
        private string getAutoNegativeWords(List<string> autoNegativeWords)
        {
            string result = string.Empty;
            if (autoNegativeWords != null)
            {
                foreach (string word in autoNegativeWords)
                {
                    result += word + " ";
                }

                return result.Trim();
            }
            return null;
        }

        /// <summary>
        /// 绑定dataSourceList
        /// </summary>
        private void setDataSource()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetDataSourceDelegate(setDataSource));
            }
            else
            {
                // Grid and baseSEMKR share one list object, so rows added by baseSEMKR appear in
                // the grid.
                grid.DataSource = dataSourceList;
                baseSEMKR.DataSourceList = dataSourceList;
            }
        }

        /// <summary>
        /// 应用否定词
        /// </summary>
        private void taskNagetiveWords()
        {
            try
            {
                WorkThreadDone(false);
                // Unlike seeds, spaces also separate words here, so "a b" yields two words.
                string[] negativeWords = txtNegativeWord.Text.ToString().Split(new char[] { '\r', '\n', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (negativeWords == null || negativeWords.Length == 0)
                    return;

                _autoNegativeWords = negativeWords.ToList();

                needFilterNagetiveWord();
            }
            catch (Exception ex)
            {
                CLLog.Error("筛选关键词推荐结果失败！", ex);
            }
            finally
            {
                WorkThreadDone(true);
                Application.DoEvents();
                workthread.Abort();
            }
        }

        /// <summary>
        /// 设置词根展示表格
        /// </summary>
        /// <param name="tfData"></param>
        private void setTermFrequencyData(List<string[]> tfData)
        {
            if (tfData != null)
            {
                for (int i = 0; i < tfData.Count; i++)
                {
                    for (int j = 0; j < tfData[i].Length; j++)
                    {
                    }
                    // Maps the row index into 900–999, e.g. row 5 of 10 sets 950.
                    progressBar.SetProgressBarValue(900 + (int)(100 * (float)i / tfData.Count));
                }
                for (int i = 0; i < formatTFFormat.Length; i++)
                {
                    if (!string.IsNullOrEmpty(formatTFFormat[i]))
                    {
                    }
                }
            }
        }

        private void setNegativeWord(string autoNegativeWords)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                // Reverses getAutoNegativeWords' joining: "a b" becomes "a\r\nb".
                if (string.IsNullOrEmpty(autoNegativeWords))
                {
                    txtNegativeWord.Text = string.Empty;
                }
                else
                    txtNegativeWord.Text = autoNegativeWords.Replace(" ", "\r\n");        
            }));
        }

        private void btnEmpty_ControlSelected(object sender)
        {
            // On OK the bound result list is cleared, which empties the grid.
            if (InfoBox.Show("输入内容将全部清空，是否继续？", "提示", "是", "否") == DialogResult.OK)
            {
                dataSourceList.Clear();
            }
        }
        
        private void link_selectAccount_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Opens the account picker restricted to media type 1 and takes the first selected
            // account.
            NorraTor.DataViewer.DataViewer.FrmSelectAccount frm = new NorraTor.DataViewer.DataViewer.FrmSelectAccount();
            frm.ShowCheckBoxs = false;
            frm.MediaList = new List<int>() { 1 };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                curAccname = frm.SelectedList[0].Accname;
                curAccInfo = frm.SelectedList[0];
                link_selectAccount.Text = curAccname;
            }
        }

        /// <summary>
        /// Delegates used to re-enter the matching methods on the UI thread through BeginInvoke.
        /// </summary>
        private delegate void SetGridNavigatorVisibleDelegate(bool visible);

        private delegate void InitProgressDelegate(string name, string msg, int maxValue);

        private delegate void SetDataSourceDelegate();

        private delegate void WorkThreadDoneDelegate(bool done);

        private delegate void NeedFilterNWDelegate();
    }
}
