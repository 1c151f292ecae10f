using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NorraTor.DataController;
using NorraTor.DataController.SEMTool;
using NorraTor.Function;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using SEAPICommons.common;
using NorraTor.Common;

namespace NorraTor.DataViewer.SEMTool
{
    public partial class FrmSEMExcute : FrmBaseWithoutBottom
    {
        #region 属性
        /// <summary>
        /// 媒体ID
        /// </summary>
        private readonly int MediaId = (int)MediaType.Baidu;
        /// <summary>
        /// 是否多账户
        /// </summary>
        private bool IsMultiAccount = false;
        /// <summary>
        /// 是否离线执行
        /// </summary>
        private bool isExistLocal = false;
        /// <summary>
        /// 计划状态-格式化长度
        /// </summary>
        private int formatPricelength;
        /// <summary>
        /// 初始化完毕
        /// </summary>
        private bool initCompleted = true;
        /// <summary>
        /// 这是重要的控制线程
        /// </summary>
        System.Threading.Thread workThread = null;
        /// <summary>
        /// 搜索无效关键词处理线程
        /// </summary>
        System.Threading.Thread threadSousuoWuxiao = null;
        /// <summary>
        /// 搜索引擎类型
        /// </summary>
        private List<int> seTypeList = null;
        /// <summary>
        /// 搜索引擎类型
        /// </summary>
        public List<int> SeTypeList
        {
            // initLoad reads this list after the form loads; if it is null or empty, loading stops
            // after initForm and no task runs.
            get { return seTypeList; }
            set { seTypeList = value; }
        }
        /// <summary>
        /// 所有搜索引擎的数据
        /// </summary>
        private Dictionary<int, List<AGSEMTool>> allSearchEngineBaseSEMTool = new Dictionary<int, List<AGSEMTool>>();
        /// <summary>
        /// 所有搜索引擎的数据
        /// </summary>
        public Dictionary<int, List<AGSEMTool>> AllSearchEngineBaseSEMTool
        {
            // closeForm iterates this dictionary to write results, so replacing it changes which
            // rows are written back.
            get { return allSearchEngineBaseSEMTool; }
            set { allSearchEngineBaseSEMTool = value; }
        }
        /// <summary>
        /// Passed to BaseSEMTool.InitProcessData for each engine type and copied into
        /// SEMOperations.AgentName.
        /// </summary>
        private string agentname;
        public string AgentName
        {
            get { return agentname; }
            set { agentname = value; }
        }
        private string agentip;
        public string AgentIP
        {
            get { return agentip; }
            set { agentip = value; }
        }
        /// <summary>
        /// Copied into SEMOperations.Username by setSemOprAttrib.
        /// </summary>
        private string username;
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// Copied into SEMOperations.Password by setSemOprAttrib.
        /// </summary>
        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Filled by setSemOprAttrib during initLoad, before the task starts.
        /// </summary>
        SEMOperations semOperations = new SEMOperations();
        /// <summary>
        /// Its value reaches SEMOperations.IsExistLocal only when setSemOprAttrib runs in initLoad,
        /// so it must be set before the form loads.
        /// </summary>
        public bool IsExistLocal
        {
            get { return isExistLocal; }
            set { isExistLocal = value; }
        }
        /// <summary>
        /// 从FrmSEMConfig发送过来的agcell
        /// </summary>
        private NorraTor.Controls.AGCell agcell;
        /// <summary>
        /// The workbook passed to InitProcessData at load and written by closeForm, so it must be
        /// set before the form is shown.
        /// </summary>
        public NorraTor.Controls.AGCell AgCell
        {
            get { return agcell; }
            set { agcell = value; }
        }
        /// <summary>
        /// Set by initPriceProgress(true) to the row count times the engine count, e.g. 120 rows ×
        /// 2 engines = 240.
        /// </summary>
        private int allSearchEngineBaseSEMToolCount = 0;
        #endregion

        #region 构造函数
        /// <summary>
        /// formatPricelength is the column offset: result columns start at formatPricelength + 1.
        /// </summary>
        public FrmSEMExcute(bool IsMultiAccount, int formatPricelength)
        {
            InitializeComponent();
            this.IsMultiAccount = IsMultiAccount;
            this.formatPricelength = formatPricelength;
        }
        #endregion

        #region FrmSEMExcute_Load
        /// <summary>
        /// Loading runs off the UI thread, so the form stays responsive while rows and accounts
        /// load; IsBackground keeps the thread from holding the process open.
        /// </summary>
        private void FrmSEMExcute_Load(object sender, EventArgs e)
        {
            workThread = new System.Threading.Thread(initLoad);
            workThread.IsBackground = true;
            workThread.Start();
        }
        #endregion

        #region FrmSEMExcute_FormClosing
        /// <summary>
        /// Both threads are aborted before closeForm raises the stop flag and reads the rows, so
        /// neither keeps changing rows during the copy.
        /// </summary>
        private void FrmSEMExcute_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (workThread != null)
            {
                workThread.Abort();
            }
            if (threadSousuoWuxiao != null)
            {
                threadSousuoWuxiao.Abort();
            }
            // While initCompleted is false, the form closes without writing anything to the sheet.
            if (!initCompleted)
                return;
            closeForm();
        }
        #endregion

        #region initAllSearchEngineBaseSEMToolStatus
        /// <summary>
        /// 初始化除本次操作前状态为未开始的其它关键词状态
        /// </summary>
        /// <param name="status"></param>
        private void initAllSearchEngineBaseSEMToolStatus(string status)
        {
            // Statuses are overwritten only after rows have loaded.
            if (allSearchEngineBaseSEMTool == null)
                return;
            // Rows still marked 未开始 keep that status; every other row gets the passed status, e.g.
            // pausing turns 执行中 and 完成 rows into 暂停.
            foreach (int key in allSearchEngineBaseSEMTool.Keys)
            {
                foreach (AGSEMTool oneAGSEMTool in allSearchEngineBaseSEMTool[key])
                {
                    if (oneAGSEMTool.Status == "未开始")
                    {
                        continue;
                    }

                    oneAGSEMTool.Status = status;

                }
            }
        }
        #endregion

        #region btnPause_Click
        /// <summary>
        /// 暂停按钮单击事件
        /// </summary>
        private void btnPause_Click(object sender)
        {
            // The button text holds the toggle state. Pausing sets the static pauseTask_Price
            // flag, which makes the worker loops and UpdateKeywordPrice break out on their next
            // check.
            if (btnPause.MainText == "暂停")
            {
                btnPause.MainText = "继续";
                BaseSEMTool.pauseTask_Price = true;
                // Chained assignment: Maximum, Minimum and EditValue all become 0, which empties
                // the bar while paused.
                progressBar.EditValue = progressBar.Properties.Minimum = progressBar.Properties.Maximum = 0;
                initAllSearchEngineBaseSEMToolStatus("暂停");
            }
            else
            {
                // Resume rebuilds the range from the current baseAGSEMToolList size times the
                // engine count, e.g. 120 × 2 = 240.
                progressBar.Properties.Maximum = BaseSEMTool.baseAGSEMToolList.Count * seTypeList.Count;
                progressBar.EditValue = progressBar.Properties.Minimum = 0;
                btnPause.MainText = "暂停";

                // The paused run's waiting thread is ended, so closing the form ends the new one.
                workThread.Abort();
                // excute resets the pause and stop flags and finishedNum, then starts a fresh
                // worker over the whole list, so every row is checked again.
                workThread = new System.Threading.Thread(excute);
                workThread.IsBackground = true;
                workThread.Start();
            }
        }
        #endregion

        #region btnStop_Click
        /// <summary>
        /// Closing runs FrmSEMExcute_FormClosing, which aborts the threads and writes results.
        /// </summary>
        private void btnStop_Click(object sender)
        {
            this.Close();
        }
        #endregion

        #region initLoad
        /// <summary>
        /// Runs on workThread; every control change goes through Invoke because this is not the UI
        /// thread.
        /// </summary>
        private void initLoad()
        {
            // Keeps the panel disabled while rows load and relabels the stop button.
            this.Invoke(new Action(initForm));
            if (SeTypeList == null || SeTypeList.Count == 0)
                return;
            // Drops cached account APIs so they are fetched again for this run.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            // BaseSEMTool keeps its state in static members, which this form fills before loading
            // each engine's rows.
            BaseSEMTool.seTypeList = SeTypeList;
            BaseSEMTool.GetAllWebSiteToVariable();
            // For each engine type, a list entry is ensured, InitProcessData fills
            // BaseSEMTool.baseAGSEMToolList, and that list reference is stored under the engine
            // type.
            for (int i = 0; i < SeTypeList.Count; i++)
            {
                initAllSearchEngineBaseSEMTool(SeTypeList[i]);
                BaseSEMTool.InitProcessData(agcell.Workbook, BaseSEMTool.taskName, SeTypeList[i], agentname);
                allSearchEngineBaseSEMTool[SeTypeList[i]] = BaseSEMTool.baseAGSEMToolList;
            }
            // With Rule_forever set, timer1 is enabled with a 1,800,000 ms (30 minute) interval.
            if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_forever)
            {
                timer1.Interval = 1800000;
                timer1.Enabled = true;
            }
            setSemOprAttrib(semOperations);
            // Runs on the UI thread with isLocal true, so the bar maximum is rows × engine types
            // and the panel is re-enabled.
            this.Invoke(new Action<bool>(initPriceProgress), new object[] { true });
            // excute does not return until BaseSEMTool reports the task complete, so this thread
            // stays busy for the whole run.
            excute();
        }
        /// <summary>
        /// Runs on the UI thread via Invoke from initLoad.
        /// </summary>
        private void initForm()
        {
            btnStop.MainText = "查看结果";
            pnlProcess_price.Enabled = false;
        }
        #endregion

        #region initAllSearchEngineBaseSEMTool
        /// <summary>
        /// Adds the key if missing and replaces a null value, so later assignment and iteration
        /// always find a list.
        /// </summary>
        private void initAllSearchEngineBaseSEMTool(int seType)
        {
            if (!allSearchEngineBaseSEMTool.ContainsKey(seType))
            {
                allSearchEngineBaseSEMTool.Add(seType, new List<AGSEMTool>());
            }
            if (allSearchEngineBaseSEMTool[seType] == null)
            {
                allSearchEngineBaseSEMTool[seType] = new List<AGSEMTool>();
            }
        }
        #endregion

        #region excute
        /// <summary>
        /// 执行任务
        /// </summary>
        private void excute()
        {
            // Flags and finishedNum are reset before the worker starts; otherwise a run resumed
            // after a pause would break out of its first loop at once.
            lockObject = new object();//初始化线程锁
            BaseSEMTool.stopTask_Price = false;
            BaseSEMTool.pauseTask_Price = false;
            BaseSEMTool.finishedNum = 0;
            // Only the "sousuowuxiao" task starts a worker; for any other task name, taskCompleted
            // simply polls until BaseSEMTool reports completion.
            switch (BaseSEMTool.taskName)
            {
                case "sousuowuxiao":
                    threadSousuoWuxiao = new System.Threading.Thread(taskSousuoWuxiao);
                    threadSousuoWuxiao.IsBackground = true;
                    // The worker gets the baseAGSEMToolList reference current at this moment, i.e.
                    // the list of the last engine loaded.
                    threadSousuoWuxiao.Start(BaseSEMTool.baseAGSEMToolList);
                    break;
                default: break;
            }

            //子线程必须 Start后，  主线程才会继续往下走
            taskCompleted(null);
        }
        private static Object lockObject = new Object();
        #endregion

        #region taskCompleted
        /// <summary>
        /// 等待任务完成
        /// </summary>
        /// <param name="dataRow"></param>
        private void taskCompleted(object dataRow)
        {
            // Blocks the calling thread and checks BaseSEMTool.TaskCompleted every 3 seconds; when
            // it is true, the title, a full progress bar and a disabled pause button are set on
            // the UI thread.
            while (true)
            {
                if (BaseSEMTool.TaskCompleted())
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.FormText = "执行完毕";
                        this.progressBar.EditValue = this.progressBar.Properties.Maximum;
                        btnPause.Enabled = false;
                    });
                    break;
                }
                System.Threading.Thread.Sleep(3 * 1000);
            }
        }

        /// <summary>
        /// Changes only the title and touches a control directly, so it has to run on the UI
        /// thread.
        /// </summary>
        private void taskCompleted()
        {
            this.FormText = "执行完毕";
        }
        #endregion

        #region setSemOprAttrib
        /// <summary>
        /// 设置SEMOperations的属性
        /// </summary>
        /// <param name="semOperations"></param>
        private void setSemOprAttrib(SEMOperations semOperations)
        {
            // Copies the account credentials and the current user's SEMSettings values into the
            // passed object at the moment of the call.
            semOperations.AgentName = this.AgentName;
            semOperations.Username = this.Username;
            semOperations.Password = this.Password;

            semOperations.CorpSite = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CorpSite;
            semOperations.CompetitorSite = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CompetitorSite;
            semOperations.LeftOnly = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.LeftOnly;
            semOperations.IgnoreLeft = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.IgnoreLeft;
            semOperations.CheckPageNO = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO;
            semOperations.BidStep = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.BidStep;
            semOperations.MaxBid = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid;
            semOperations.RuleNO = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.RuleNO;
            semOperations.Rule_apppage = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.Rule_apppage;
            semOperations.IsExistLocal = isExistLocal;
        }
        #endregion

        #region progressBar_addProgressBarValue
        /// <summary>
        /// Must run on the UI thread; SetKeywordCompleted reaches it through Invoke once per
        /// finished keyword.
        /// </summary>
        private void addProgressBarValue()
        {
            progressBar.EditValue = Convert.ToInt32(progressBar.EditValue) + 1;
        }
        #endregion

        #region 搜索无效处理
        /// <summary>
        /// Worker for the "sousuowuxiao" task. It first loads local data, then pre-checks every
        /// keyword and handles the ratio dialog. It then repeats bid passes until no index needs
        /// another bid.
        /// </summary>
        private void taskSousuoWuxiao(object obj)
        {
            // An argument that is not a List<AGSEMTool> becomes null here.
            List<AGSEMTool> agSEMToolList = obj as List<AGSEMTool>;
            int allDataCount = agSEMToolList.Count;
            try
            {
                // Invoke is synchronous, so each log line is in the text box before the worker
                // continues.
                this.Invoke(new Action<TextBox, string>(CLFunction.OutputLog), txtoutput_price, "正在对关键词进行预检操作……\r\n");
                // Loads plan, unit and keyword data for the listed accounts, so the name lookups
                // in IsNeedBidKeyword have something to find.
                SaveKeywordToCache(agSEMToolList);

                double maxBid = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid;
                // A value of 0 skips the per-keyword pre-check below; every index is still queued
                // for the bid passes.
                int statusTarget = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget;

                //预检所有关键词，是否有需要特别处理的
                List<int> allIndexList = new List<int>();
                List<int> needBidIndexList = null;
                Dictionary<string, List<SEKeyword>> needBidSEKeywordDic = null;
                string msg = string.Empty;
                AGSEMTool agSEMTool = null;
                SEKeyword seKeyword = null;
                DataTable dtRatio = InitRatioDataTable();
                DataRow row = null;
                // Every index goes into allIndexList. With statusTarget not 0, the pre-check also
                // refreshes Curbid, KwStatus and Oldbid from the API and records PlanRatio.
                for (int i = 0; i < allDataCount; i++)
                {
                    allIndexList.Add(i);
                    if (statusTarget == 0)//如果只判断PC端计划状态
                        continue;
                    agSEMTool = agSEMToolList[i];
                    // The return value is not kept here; the call is made for the price, status
                    // and message it writes into agSEMTool and msg.
                    IsNeedBidKeyword(agSEMTool, ref seKeyword, ref msg);
                    agSEMTool.PlanRatio = GetPriceRatio(agSEMTool);
                    // Only ratios strictly between 0 and 1 are listed. Example: Curbid 2.00 with
                    // ratio 0.5 gives a mobilePrice of 1.00.
                    if (agSEMTool.PlanRatio < 1 && agSEMTool.PlanRatio>0)
                    {
                        row = dtRatio.NewRow();
                        row["accName"] = agSEMTool.AccountName;
                        row["planName"] = agSEMTool.Plan;
                        row["unitName"] = agSEMTool.Unit;
                        row["keyword"] = agSEMTool.KeyWord;
                        row["price"] = agSEMTool.Curbid;
                        row["mobilePrice"] = agSEMTool.Curbid * agSEMTool.PlanRatio;
                        row["ratio"] = agSEMTool.PlanRatio;
                        dtRatio.Rows.Add(row);
                    }
                    SetKeywordMsg(agSEMTool, msg);
                }

                this.Invoke(new Action<TextBox, string>(CLFunction.OutputLog), txtoutput_price, "预检关键词完毕！\r\n\r\n");

                // The dialog is shown modally on the UI thread, and the synchronous Invoke holds
                // the worker until the user answers.
                if (dtRatio.Rows.Count > 0)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        FrmSouguoWuxiaoMsg frm = new FrmSouguoWuxiaoMsg();
                        frm.Data = dtRatio;
                        DialogResult dr = frm.ShowDialog();
                        // Ignore marks only the rows with a ratio in (0, 1) as 用户忽略. Cancel marks
                        // every row 用户取消, so the first pass finds nothing to bid and the loop ends
                        // with every row counted as finished.
                        if (dr == DialogResult.Ignore)//忽略出价比例小于1的关键词
                        {
                            for (int i = 0; i < allDataCount; i++)
                            {
                                if (agSEMToolList[i].PlanRatio < 1 && agSEMToolList[i].PlanRatio > 0)
                                {
                                    agSEMToolList[i].Status = "用户忽略";
                                }
                            }
                        }
                        else if (dr == DialogResult.Cancel)//取消任务
                        {
                            for (int i = 0; i < allDataCount; i++)
                            {
                                agSEMToolList[i].Status = "用户取消";
                            }
                        }//else 和 Continue相同
                    });
                }

                // True only during the first pass; keywords that stop needing a bid in later
                // passes also have their price and status written through
                // AccTreeData.UpdateKeywordPriceStatusToDB.
                bool isSaveToData = true;
                // Each pass re-reads every queued keyword; a pass queues only those still needing
                // a higher bid, so the loop ends once that set is empty.
                while (allIndexList.Count > 0)
                {
                    // The flags are rechecked before each pass, inside each loop, and after the
                    // queueing step, so pause or stop takes effect within one item.
                    if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                    {
                        break;
                    }
                    // Fresh collections for each pass; needBidSEKeywordDic groups the keywords to
                    // update by account name.
                    needBidIndexList = new List<int>();
                    needBidSEKeywordDic = new Dictionary<string, List<SEKeyword>>();
                    foreach (int i in allIndexList)
                    {
                        if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                        {
                            break;
                        }
                        msg = string.Empty;
                        agSEMTool = agSEMToolList[i];
                        // When a bid is needed, the keyword object is added to needBidSEKeywordDic
                        // with KeywordLine set to index i.
                        if (IsNeedBidKeyword(agSEMTool, i, needBidSEKeywordDic, ref msg))
                        {
                            agSEMTool.Status = "执行中";
                            needBidIndexList.Add(i);
                        }
                        else
                        {
                            // Counts the keyword as finished and advances the progress bar by one.
                            SetKeywordCompleted(agSEMTool);
                            if (!isSaveToData)
                            {
                                AccTreeData.UpdateKeywordPriceStatusToDB(agSEMTool.MediaId, agSEMTool.AccountName, agSEMTool.UnitId, agSEMTool.KeywordId, agSEMTool.Curbid, agSEMTool.KwStatus);
                            }
                        }
                        SetKeywordMsg(agSEMTool, msg);
                    }

                    if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                    {
                        break;
                    }

                    Dictionary<int, double> successDic = null;
                    Dictionary<int, double> failDic = null;
                    // Returns false only when UpdateKeywordPrice throws; the error is logged to
                    // the text box and the worker stops.
                    if (UpdateKeywordPrice(needBidSEKeywordDic, ref successDic, ref failDic))
                    {
                        // Each successful index takes the price returned by the API and one more
                        // run. Reaching MaxBid or 50 runs marks it complete, but it stays queued
                        // and is checked again in the next pass.
                        foreach (int index in successDic.Keys)
                        {
                            if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                            {
                                break;
                            }
                            agSEMToolList[index].Curbid = successDic[index];
                            agSEMToolList[index].RunNo = agSEMToolList[index].RunNo + 1;
                            // F2 formats the price with two decimals, e.g. 1.5 becomes "1.50".
                            msg = string.Format("设置出价{0}\r\n", successDic[index].ToString("F2"));
                            if (IsOverPrice(successDic[index]))
                            {
                                msg += "  已到达最高出价!\r\n";
                                SetKeywordCompleted(agSEMToolList[index]);
                            }
                            if (IsOverRunNO(agSEMToolList[index].RunNo))
                            {
                                msg += "  操作次数达到上限!\r\n";
                                SetKeywordCompleted(agSEMToolList[index]);
                            }
                            SetKeywordMsg(agSEMToolList[index], msg);
                        }
                        foreach (int index in failDic.Keys)
                        {
                            if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                            {
                                break;
                            }
                            // Failed updates leave the queue, so the next pass does not retry
                            // them.
                            needBidIndexList.Remove(index);//更新失败的数据不再参与下次循环
                            SetKeywordCompleted(agSEMToolList[index]);
                            msg = string.Format("设置出价{0}出错！\r\n", failDic[index].ToString("F2"));
                            SetKeywordMsg(agSEMToolList[index], msg);
                        }
                        // The next pass uses exactly the indices queued in this pass, minus the
                        // failures.
                        allIndexList = new List<int>();
                        allIndexList.AddRange(needBidIndexList.ToArray());
                    }
                    else
                    {
                        this.Invoke(new Action<TextBox, string>(CLFunction.OutputLog), txtoutput_price, "更新关键词价格时出错！请稍后重试！");
                        break;
                    }
                    isSaveToData = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the worker; rows keep whatever status and message they had at
                // that point.
                CLLog.Error("将搜索无效关键词调价到有效出错！", ex);
            }
        }

        /// <summary>
        /// 将列表缺少信息的数据保存到本地数据库中
        /// </summary>
        /// <param name="agSEMToolList"></param>
        private void SaveKeywordToCache(List<AGSEMTool> agSEMToolList)
        {
            // Keyword name to id map for each "planId_unitId" key; it is cleared after each
            // account.
            Dictionary<string, Dictionary<string, long>> keyWordDic = new Dictionary<string, Dictionary<string, long>>();
            Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();
            Dictionary<int, string> tableNamesDic = new Dictionary<int, string>();
            // Keyed by KeyWordInfo instance and holding the account id the keyword was looked up
            // under.
            Dictionary<KeyWordInfo, int> keysAccID = new Dictionary<KeyWordInfo, int>();

            // Also builds accNameDownTimeMap, with every account's time set to DateTime.MinValue.
            List<OperateInfo> keyWordInfo = GetData(agSEMToolList, out accNameDownTimeMap);
            NorraTor.DataController.BatchOperate batchOperate = new NorraTor.DataController.BatchOperate();
            // Accounts still at DateTime.MinValue after this call get their plan and unit data
            // loaded but skip the keyword id lookup.
            batchOperate.CheckAccNamesList(accNameDownTimeMap);
            List<long> ids = new List<long>();
            foreach (int accID in accNameDownTimeMap.Keys)
            {
                foreach (string accName in accNameDownTimeMap[accID].Keys)
                {
                    // Accounts that AccTreeData does not know are skipped entirely.
                    if (!AccTreeData.AccountTreeData.ContainsKey(accID) || !AccTreeData.AccountTreeData[accID].ContainsKey(accName))
                    {
                        continue;
                    }
                    // Plan and unit data must be loaded before GetKeywordIdByUnitId resolves plan
                    // and unit names to ids.
                    AccTreeData.DBToPlanDataByAccount(accID, accName);
                    AccTreeData.DBToUnitDataByAccount(accID, accName);
                    if (accNameDownTimeMap[accID][accName] == DateTime.MinValue)
                    {
                        continue;
                    }
                    // A new BatchOperate is made for each account, with CurName set to that
                    // account.
                    batchOperate = new NorraTor.DataController.BatchOperate();
                    batchOperate.CurName = accName;
                    int accid = NorraTor.RENTETIX.AGAPICache.GetAccID(accID, accName);
                    foreach (KeyWordInfo kw in keyWordInfo)//查询关键词Id
                    {
                        // keysAccID is keyed by KeyWordInfo instance, so each keyword goes through
                        // the id lookup only once, under its own account.
                        if (kw.MediaID == accID && kw.AccName == accName && !keysAccID.ContainsKey(kw))
                        {
                            keysAccID.Add(kw, accid);
                            GetKeywordIdByUnitId(accid, kw, ids, keyWordDic, tableNamesDic, batchOperate);
                        }
                    }
                    // Per-unit keyword maps are discarded before the next account, and the
                    // collected ids are fetched and cleared, so ids never mix between accounts.
                    keyWordDic.Clear();
                    GetKeywordById(accName, ids);
                    ids.Clear();
                    // The plan and unit caches loaded for this account are released after its ids
                    // have been fetched.
                    NorraTor.DataController.AccTreeData.ClearPlanCache(accID, accName);
                    NorraTor.DataController.AccTreeData.ClearUnitCache(accID, accName);
                }
            }
        }
        /// <summary>
        /// Builds one KeyWordInfo per row, in row order, and groups account names by media id.
        /// </summary>
        private List<OperateInfo> GetData(List<AGSEMTool> agSEMToolList, out Dictionary<int, Dictionary<string, DateTime>> accNameDownTimeMap)
        {
            List<OperateInfo> keyWordInfo = new List<OperateInfo>();
            accNameDownTimeMap = new Dictionary<int, Dictionary<string, DateTime>>();
            KeyWordInfo key = null;
            // Example: rows for accounts A and B under media 1 and for account C under media 2
            // give {1: {A, B}, 2: {C}}, each time DateTime.MinValue; repeated accounts are added
            // once.
            for (int i = 0; i < agSEMToolList.Count; i++)//初始化其他数据
            {
                key = new KeyWordInfo();
                key.AccName = agSEMToolList[i].AccountName;
                key.MediaID = agSEMToolList[i].MediaId;
                key.PlanName = agSEMToolList[i].Plan;
                key.UnitName = agSEMToolList[i].Unit;
                key.Name = agSEMToolList[i].KeyWord;
                keyWordInfo.Add(key);
                if (!accNameDownTimeMap.ContainsKey(key.MediaID))
                {
                    accNameDownTimeMap.Add(key.MediaID, new Dictionary<string, DateTime>());
                }
                if (!accNameDownTimeMap[key.MediaID].ContainsKey(key.AccName))
                {
                    accNameDownTimeMap[key.MediaID].Add(key.AccName, DateTime.MinValue);
                }
            }
            return keyWordInfo;
        }

        /// <summary>
        /// 获取关键词Id
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keyword"></param>
        /// <param name="ids"></param>
        /// <param name="keyWordDic"></param>
        /// <param name="tableNamesDic"></param>
        /// <param name="batchOperate"></param>
        private void GetKeywordIdByUnitId(int accid, KeyWordInfo keyword, List<long> ids, Dictionary<string, Dictionary<string, long>> keyWordDic, Dictionary<int, string> tableNamesDic, NorraTor.DataController.BatchOperate batchOperate)
        {
            // long.TryParse sets its output to 0 on failure, so an unresolved plan or unit
            // produces 0, not -1.
            long pid = -1;
            long uid = -1;
            long keywordId = -1;
            string idType = null;
            string kwName = null;
            Dictionary<string, long> keywords = new Dictionary<string, long>();
            long.TryParse(batchOperate.GetPlanID(keyword.MediaID, keyword.PlanName), out pid);
            long.TryParse(batchOperate.GetUnitID(keyword.MediaID, keyword.PlanName, keyword.UnitName), out uid);
            // Key of the per-unit cache, e.g. plan 12 and unit 345 give "12_345".
            idType = pid + "_" + uid;
            // A unit that is already cached answers from memory without another query.
            if (keyWordDic.ContainsKey(idType))
            {
                if (keyWordDic[idType].ContainsKey(keyword.Name))
                {
                    keywordId = keyWordDic[idType][keyword.Name];
                }
            }
            else
            {
                // Queried at most once per unit while its table is non-null. Column des3 holds the
                // keyword name and src3 its id; with duplicate names, the first row wins.
                DataTable kwInfoTable = batchOperate.GetKeywordIdByUnitId(accid, pid, uid, tableNamesDic);
                if (kwInfoTable != null)
                {
                    foreach (DataRow row in kwInfoTable.Rows)
                    {
                        kwName = row["des3"].ToString();
                        if (!keywords.ContainsKey(kwName))
                        {
                            long.TryParse(row["src3"].ToString(), out keywordId);
                            keywords.Add(kwName, keywordId);
                        }
                    }
                    // The unit is cached only when a table came back, so a null result is queried
                    // again for the next keyword in that unit.
                    keyWordDic.Add(idType, keywords);
                }
                if (keyWordDic.ContainsKey(idType) && keyWordDic[idType].ContainsKey(keyword.Name))
                {
                    keywordId = keyWordDic[idType][keyword.Name];
                }
            }
            // Only positive ids are collected, and each id appears once.
            if (keywordId > 0 && !ids.Contains(keywordId))
            {
                ids.Add(keywordId);
            }
        }
        /// <summary>
        /// Sends ids to the account API in batches of 600, pausing 400 ms after each batch.
        /// </summary>
        private void GetKeywordById(string accName,List<long> ids)
        {
            int count = 600;
            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(MediaId, accName);
            if (api != null)
            {
                int idCount = ids.Count;
                int i = 0;
                // Batch count rounds up: 1,250 ids give 3 batches covering 0–600, 600–1200 and
                // 1200–1250.
                int index = (idCount % count == 0) ? (idCount / count) : (idCount / count + 1);
                while (i < index)
                {
                    try
                    {
                        int startIndex = count * i;
                        int endIndex = Math.Min(count * (i + 1), idCount);
                        List<long> operate = getPerOperateData(ids, startIndex, endIndex);
                        if (operate != null && operate.Count > 0)
                        {
                            api.clService.GetKeywordById(operate.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("GetKeywordById(" + accName + ") error.", ex); 
                    }
                    i++;
                    System.Threading.Thread.Sleep(400);
                }
            }

        }


        /// <summary>
        /// 将列表数据进行拆分
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="iStartRow"></param>
        /// <param name="iEndRow"></param>
        /// <returns></returns>
        protected List<long> getPerOperateData(List<long> ids, int iStartRow, int iEndRow)
        {
            // When the range covers the whole list, the same list instance comes back; otherwise a
            // copy of ids[iStartRow..iEndRow) is returned, e.g. (1200, 1250) copies 50 ids.
            if (iStartRow == 0 && iEndRow == ids.Count)
            {
                return ids;
            }
            else
            {
                List<long> newIds = new List<long>();
                for (int i = iStartRow; i < iEndRow; i++)
                {
                    newIds.Add(ids[i]);
                }
                return newIds;
            }
        }

        /// <summary>
        /// 设置关键词的运行记录
        /// </summary>
        /// <param name="agSEMTool"></param>
        /// <param name="msg"></param>
        private void SetKeywordMsg(AGSEMTool agSEMTool, string msg)
        {
            // Nothing is recorded while paused or stopped. Msg holds only the latest message,
            // while Details accumulates every message, each followed by a line break.
            try
            {
                if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                    return;
                agSEMTool.Msg = msg;
                agSEMTool.Details = agSEMTool.Details + msg + "\r\n";
                // Each log entry is prefixed with the account, plan, unit and keyword from
                // GetMsgTitle.
                this.Invoke(new Action<TextBox, string>(CLFunction.OutputLog), txtoutput_price, GetMsgTitle(agSEMTool) + msg + "\r\n");
            }
            catch (Exception ex)
            {
                CLLog.Error("SetKeywordMsg() Errors！", ex);
            }
        }

        /// <summary>
        /// 是否忽略关键词
        /// </summary>
        /// <param name="bidStatus"></param>
        /// <returns></returns>
        private bool IsIgnoreKeyword(string bidStatus)
        {
            // The two statuses set by the ratio dialog; rows with them are never bid on and keep
            // their status when completed.
            return bidStatus == "用户忽略" || bidStatus == "用户取消";
        }

        /// <summary>
        /// 已点击完成
        /// </summary>
        /// <param name="agSEMTool"></param>
        private void SetKeywordCompleted(AGSEMTool agSEMTool)
        {
            // Keeps a user-ignore or user-cancel status; any other status becomes 完成. Each call
            // adds one to finishedNum and one to the bar.
            if (!IsIgnoreKeyword(agSEMTool.Status))
            {
                agSEMTool.Status = "完成";
            }
            BaseSEMTool.finishedNum += 1;
            this.Invoke(new Action(addProgressBarValue));
        }
        /// <summary>
        /// 判断是否需要设置关键词价格 
        /// </summary>
        /// <param name="agSEMTool"></param>
        /// <param name="needBidSEKeywordDic"></param>
        /// <returns></returns>
        private bool IsNeedBidKeyword(AGSEMTool agSEMTool, int index, Dictionary<string, List<SEKeyword>> needBidSEKeywordDic, ref string msg)
        {
            // Ignored rows return false, with their status as the message.
            if (IsIgnoreKeyword(agSEMTool.Status))
            {
                msg = agSEMTool.Status;
                return false;
            }
            SEKeyword seKeyword = null;
            bool isNeedBid = IsNeedBidKeyword(agSEMTool, ref seKeyword, ref msg);
            if (isNeedBid)
            {
                ((SEKeywordBaiduV2)seKeyword).KeywordLine = index;
                // Grouped by the row's account name as written, whereas the lookup inside the
                // other overload uses a lowercased, trimmed name.
                if (!needBidSEKeywordDic.ContainsKey(agSEMTool.AccountName))
                {
                    needBidSEKeywordDic.Add(agSEMTool.AccountName, new List<SEKeyword>());
                }
                needBidSEKeywordDic[agSEMTool.AccountName].Add(seKeyword);
            }
            return isNeedBid;
        }

        /// <summary>
        /// 判断是否需要设置关键词价格
        /// </summary>
        /// <returns></returns>
        private bool IsNeedBidKeyword(AGSEMTool agSEMTool, ref SEKeyword seKeyword, ref string msg)
        {
            // Returns true only when the keyword exists, its status is not valid, its price is
            // below MaxBid and its run count is below 50. Ids are copied onto the row only in that
            // case.
            bool isNeedBid = false;
            try
            {
                // The account key is lowercased and trimmed before the cache lookup.
                string accName = agSEMTool.AccountName.ToLower().Trim();
                NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(MediaId, accName);
                msg = string.Empty;
                if (api == null)
                {
                    msg = msg + ("账户不存在或不能正常使用！");
                    return isNeedBid;
                }
                seKeyword = api.GetKeywordByName(agSEMTool.Plan, agSEMTool.Unit, agSEMTool.KeyWord);
                if (seKeyword != null)
                {
                    // double.MinValue marks "not yet read", so Oldbid keeps the price seen on the
                    // first check through all later passes.
                    if (agSEMTool.Oldbid == double.MinValue)
                    {
                        agSEMTool.Oldbid = ((SEKeywordBaiduV2)seKeyword).Price;
                    }
                    agSEMTool.Curbid = ((SEKeywordBaiduV2)seKeyword).Price;
                    agSEMTool.KwStatus = CLFunction.GetAGStatusDes(((SEKeywordBaiduV2)seKeyword).Status);
                    // A valid status leaves isNeedBid false, so the keyword drops out of the
                    // queue.
                    if (IsValidateStatus(agSEMTool.KwStatus))
                    {
                    }
                    else
                    {
                        if (!IsOverPrice(agSEMTool.Curbid) && !IsOverRunNO(agSEMTool.RunNo))
                        {
                            agSEMTool.PlanId = ((SEKeywordBaiduV2)seKeyword).PlanId;
                            agSEMTool.UnitId = ((SEKeywordBaiduV2)seKeyword).UnitId;
                            agSEMTool.KeywordId = ((SEKeywordBaiduV2)seKeyword).KeywordId;
                            isNeedBid = true;
                        }
                    }

                    // With statusTarget 0, only the PC price is shown; otherwise the PC price, the
                    // mobile price and the ratio, e.g. 2.00, 1.00 and 0.5.
                    if (UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget == 0)
                    {
                        msg = msg + string.Format("当前出价:{0} \t当前SEM 状态:{1} \r\n", agSEMTool.Curbid.ToString("F2"), agSEMTool.KwStatus);
                    }
                    else
                    {
                        msg = msg + string.Format("当前出价-PC端:{0} \t当前出价-移动端:{1} \t移动出价比例:{2} \t当前SEM 状态:{3} \r\n",
                            getCurbid(agSEMTool.Curbid), getMobileBid(agSEMTool.Curbid, agSEMTool.PlanRatio), getCurbid(agSEMTool.PlanRatio), agSEMTool.KwStatus);
                    }
                }
                else
                {
                    msg = msg + ("获得当前状态出错！ 关键词是否存在？\r\n");
                }
            }
            catch (Exception ex)
            {
                msg = msg + ("获得当前状态出错！ 关键词是否存在？\r\n");
                CLLog.Error("IsNeedBidKeyword() Errors！", ex);
            }
            return isNeedBid;
        }

        /// <summary>
        /// 获取出价比例
        /// </summary>
        /// <param name="agSEMTool"></param>
        /// <returns></returns>
        private double GetPriceRatio(AGSEMTool agSEMTool)
        {
            // Looks up the account name without lowercasing. Returns the unit's ratio when it is
            // above 0, else the plan's ratio, and 0 when the account API or the plan is not found.
            NorraTor.RENTETIX.AGAPI api = NorraTor.RENTETIX.AGAPICache.GetAPIPro(MediaId, agSEMTool.AccountName);
            if (api == null)
            {
                CLLog.Error("GetPriceRatio() Errors！账户不存在或不能正常使用");
            }
            else
            {
                SEUnit unit = api.GetUnitByName(agSEMTool.Plan, agSEMTool.Unit);
                if (unit != null && unit.PriceRatio>0)
                {
                    return unit.PriceRatio;
                }
                else
                {
                    SEPlan plan = api.GetPlanByName(agSEMTool.Plan);
                    if (plan != null)
                    {
                        return ((SEAPICommons.common.Entity.baiduV3.SEPlanBaiduV3)plan).PriceRatio;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 判断该关键词是否有效
        /// </summary>
        /// <param name="kwStatus"></param>
        /// <returns></returns>
        private bool IsValidateStatus(string kwStatus)
        {
            // statusTarget 0 rejects the PC-invalid status, 1 the mobile-invalid one and 2 both,
            // each along with 搜索无效 and 部分无效. Any other value returns false, so every keyword
            // counts as invalid and gets bid on.
            bool isValidate = false;
            int statusTarget = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.StatusTarget;
            if (statusTarget == 0)
            {
                isValidate = kwStatus != "搜索无效" && kwStatus != "部分无效" && kwStatus != "计算机搜索无效";
            }
            else if (statusTarget == 1)
            {
                isValidate = kwStatus != "搜索无效" && kwStatus != "部分无效" && kwStatus != "移动搜索无效";
            }
            else if (statusTarget == 2)
            {
                isValidate = kwStatus != "搜索无效" && kwStatus != "部分无效" && kwStatus != "计算机搜索无效" && kwStatus != "移动搜索无效";
            }
            return isValidate;
        }

        /// <summary>
        /// 初始化移动出价比例对应的表
        /// </summary>
        /// <returns></returns>
        private DataTable InitRatioDataTable()
        {
            // The columns shown in the ratio dialog; price, mobilePrice and ratio are typed double
            // and the others are strings.
            DataTable dt = new DataTable()
            {
                Columns = { "accName", "planName", "unitName", "keyword", { "price", typeof(double) }, 
                    {"mobilePrice",typeof(double)}, { "ratio",typeof(double)}, "status"}
            };
            return dt;
        }

        /// <summary>
        /// Shared prefix that identifies the keyword in every log line.
        /// </summary>
        private string GetMsgTitle(AGSEMTool agSEMTool)
        {
            return string.Format("账户：{0}\t计划：{1}\t单元：{2}\t关键词：{3}:\r\n",
                agSEMTool.AccountName, agSEMTool.Plan, agSEMTool.Unit, agSEMTool.KeyWord);
        }

        /// <summary>
        /// 更新关键词价格
        /// </summary>
        /// <param name="needBidSEKeywordDic"></param>
        /// <returns></returns>
        private bool UpdateKeywordPrice(Dictionary<string, List<SEKeyword>> needBidSEKeywordDic, ref Dictionary<int, double> successDic, ref Dictionary<int, double> failDic)
        {
            // A null dictionary returns true without creating the two result dictionaries.
            if (needBidSEKeywordDic == null)
                return true;

            successDic = new Dictionary<int, double>();
            failDic = new Dictionary<int, double>();

            try
            {
                SEKeyword[] keywords = null;

                SEKeyword[] sEKeywords_1 = null;
                OperResult operResult_price = null;
                SEKeyword sEKeyword_p = null;
                int index = -1;
                int keyNum = 0, i = 0, n = 0, startIndex = 0, endIndex = 0;
                // Each account is sent in batches of 200: 450 keywords give 3 calls covering
                // 0–200, 200–400 and 400–450.
                int operateNo = 200;

                NorraTor.RENTETIX.AGAPI apiV2 = null;
                int m;
                foreach (string accName in needBidSEKeywordDic.Keys)
                {
                    if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                    {
                        break;
                    }
                    // The API is fetched by the account name used as the dictionary key.
                    apiV2 = NorraTor.RENTETIX.AGAPICache.GetAPIPro(MediaId, accName);

                    keyNum = needBidSEKeywordDic[accName].Count;
                    n = keyNum % operateNo == 0 ? keyNum / operateNo : keyNum / operateNo + 1;
                    for (i = 0; i < n; i++)
                    {
                        if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                        {
                            break;
                        }
                        startIndex = operateNo * i;
                        endIndex = Math.Min(operateNo * (i + 1), keyNum);

                        // The returned array holds the same objects from the list, with their
                        // Price already raised.
                        keywords = SetKeywordPrice(needBidSEKeywordDic[accName], startIndex, endIndex);
                        if (keywords != null && keywords.Length > 0)
                        {
                            // Returned keywords are matched to sent ones by KeywordId, so
                            // successDic is keyed by row index and holds the price the API
                            // reports.
                            operResult_price = apiV2.clService.UpdateKeyword(keywords);
                            if (operResult_price.Obj != null)
                            {
                                sEKeywords_1 = operResult_price.Obj as SEKeyword[];
                                if (sEKeywords_1 != null && sEKeywords_1.Length > 0)
                                {
                                    for (m = 0; m < sEKeywords_1.Length; m++)
                                    {
                                        if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                                        {
                                            break;
                                        }
                                        sEKeyword_p = sEKeywords_1[m];
                                        index = GetKeywordIndex(keywords, sEKeyword_p);
                                        if (index != -1 && !successDic.ContainsKey(index))
                                        {
                                            successDic.Add(index, ((SEKeywordBaiduV2)sEKeyword_p).Price);
                                        }
                                    }
                                }
                            }
                            // Failures are keyed by the KeywordLine on the failed object; -1 or
                            // repeated lines are skipped.
                            if (operResult_price.FailureCollection.Count > 0)
                            {
                                foreach (SEAPICommons.common.Entity.OperFailure item in operResult_price.FailureCollection)
                                {
                                    if (BaseSEMTool.pauseTask_Price || BaseSEMTool.stopTask_Price)
                                    {
                                        break;
                                    }
                                    sEKeyword_p = item.FailureObj as SEKeyword;
                                    if (((SEKeywordBaiduV2)sEKeyword_p).KeywordLine != -1 && !failDic.ContainsKey(((SEKeywordBaiduV2)sEKeyword_p).KeywordLine))
                                    {
                                        failDic.Add(((SEKeywordBaiduV2)sEKeyword_p).KeywordLine, ((SEKeywordBaiduV2)sEKeyword_p).Price);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateKeywordPrice() Errors！", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回关键字在数组中的序号
        /// </summary>
        /// <param name="kws"></param>
        /// <param name="kw"></param>
        /// <returns></returns>
        private int GetKeywordIndex(SEKeyword[] kws, SEKeyword kw)
        {
            // Returns the KeywordLine (row index) of the sent keyword whose KeywordId matches, or
            // -1 when nothing matches or the id is not positive.
            int index = -1;
            if (kw != null && ((SEKeywordBaiduV2)kw).KeywordId>0 && kws != null && kws.Length > 0)
            {
                for (int i = 0; i < kws.Length; i++)
                {
                    if (((SEKeywordBaiduV2)kws[i]).KeywordId == ((SEKeywordBaiduV2)kw).KeywordId)
                    {
                        index = ((SEKeywordBaiduV2)kws[i]).KeywordLine;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 设置出价
        /// </summary>
        /// <param name="needBidSEKeywordDic"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        private SEKeyword[] SetKeywordPrice(List<SEKeyword> needBidSEKeywordDic, int startIndex, int endIndex)
        {
            // Changes the keyword objects in place: each price rises by BidStep and is clamped to
            // MaxBid. Example: 1.80 + 0.30 = 2.10 with MaxBid 2.00 becomes 2.00.
            double bidStep = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.BidStep;
            int keyNum = endIndex - startIndex;
            SEKeyword[] seKeywords = new SEKeyword[keyNum];
            for (int i = 0; i < keyNum; i++)
            {
                seKeywords[i] = needBidSEKeywordDic[i + startIndex];
                ((SEKeywordBaiduV2)seKeywords[i]).Price += bidStep;
                ((SEKeywordBaiduV2)seKeywords[i]).PriceSpecified = true;
                if (IsOverPrice(((SEKeywordBaiduV2)seKeywords[i]).Price))
                {
                    ((SEKeywordBaiduV2)seKeywords[i]).Price = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid;
                }
            }
            return seKeywords;
        }


        /// <summary>
        /// 是否已到达最高价
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool IsOverPrice(double price)
        {
            // Reaching MaxBid exactly already counts as over.
            double maxBid = UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.MaxBid;
            return price >= maxBid;
        }


        /// <summary>
        /// 操作次数是否已达到上限
        /// </summary>
        /// <param name="iRunNo"></param>
        /// <returns></returns>
        private bool IsOverRunNO(int iRunNo)
        {
            // A keyword stops being bid on after 50 successful price changes.
            return iRunNo >= 50;
        }

        #endregion

        #region 初始化出价Progress控件
        /// <summary>
        /// 初始化Progress控件
        /// </summary>
        private void initPriceProgress(bool isLocal)
        {
            // Runs on the UI thread, clearing the API cache again along with the log.
            NorraTor.RENTETIX.AGAPICache.ClearAPIsCache();
            txtoutput_price.Text = string.Empty;
            progressBar.Properties.Minimum = 0;
            progressBar.EditValue = 0;
            // With isLocal the maximum is rows × engine types; otherwise it is also multiplied by
            // CheckPageNO, e.g. 100 × 2 × 3 = 600.
            if (isLocal)
            {
                allSearchEngineBaseSEMToolCount = BaseSEMTool.baseAGSEMToolList.Count * seTypeList.Count;
                progressBar.Properties.Maximum = allSearchEngineBaseSEMToolCount;
            }
            else
            {
                progressBar.Properties.Maximum = BaseSEMTool.baseAGSEMToolList.Count * seTypeList.Count *
                    UserInfoHelper.GetInstance().Custom.UserConfig.CurrentUser.SEMSettings.CheckPageNO;
            }
            pnlProcess_price.Enabled = true;
        }
        #endregion

        #region 关闭窗口时执行
        /// <summary>
        /// 关闭窗口时执行
        /// </summary>
        private void closeForm()
        {
            // Stop is set and pause cleared, so any worker loop still running breaks out at its
            // next check.
            BaseSEMTool.pauseTask_Price = false;
            BaseSEMTool.stopTask_Price = true;
            btnPause.MainText = "暂停";
            btnPause.Enabled = true;
            timer1.Enabled = false;
            try
            {
                // The workbook lock is held for all writes below and released in finally, even
                // when a write throws.
                agcell.Workbook.GetLock();
                switch (BaseSEMTool.taskName)
                {
                    case "sousuowuxiao":
                        setsouSuowuXiao();
                        break;
                    default: break;
                }
                int lineno;
                // Each row is written to the sheet row given by its LineNo, for every engine
                // type's list.
                foreach (int key in allSearchEngineBaseSEMTool.Keys)
                {
                    foreach (AGSEMTool oneAGSEMTool in allSearchEngineBaseSEMTool[key])
                    {
                        lineno = oneAGSEMTool.LineNo;
                        switch (BaseSEMTool.taskName)
                        {
                            case "sousuowuxiao":
                                souSuowuXiao(oneAGSEMTool, lineno);
                                break;
                            default: break;
                        }
                    }
                }
                // Wraps text in every cell, so multi-line messages are shown in full.
                agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells.WrapText = true;
            }
            catch (Exception ex)
            {
                CLLog.Error("BaiduTools.SEMTool.FrmSEMExcute.closeForm()出错！", ex);
            }
            finally
            {
                agcell.Workbook.ReleaseLock();
            }
        }

        private void setsouSuowuXiao()
        {
            // Header row 0 gets seven labels, starting at column formatPricelength + 1; with
            // formatPricelength 10 they fill columns 11 to 17.
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 1].Value = "执行状态";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 1].EntireColumn.ColumnWidth = 12;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 2].Value = "操作信息";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 2].EntireColumn.ColumnWidth = 30;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 3].Value = "移动出价比例";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 3].EntireColumn.ColumnWidth = 12;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 4].Value = "原出价-PC";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 4].EntireColumn.ColumnWidth = 12;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 5].Value = "原出价-移动";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 5].EntireColumn.ColumnWidth = 12;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 6].Value = "现出价-PC";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 6].EntireColumn.ColumnWidth = 12;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 7].Value = "现出价-移动";
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 7].EntireColumn.ColumnWidth = 12;
            // The ratio and the four bid columns display two decimals.
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, formatPricelength + 3, 0, formatPricelength + 7].EntireColumn.NumberFormat = "0.00";
            // The grey fill and double border span the header row from column 0 through the last
            // result column.
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, formatPricelength + 7].Interior.Color = Color.FromArgb(225, 225, 225);
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, formatPricelength + 7].Borders.LineStyle = SpreadsheetGear.LineStyle.Double;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0, 0, formatPricelength + 7].Borders.Color = Color.FromArgb(150, 150, 150);
        }

        private string getCurbid(double curbid)
        {
            // double.MinValue means "never read" and shows as an empty cell.
            if (curbid == double.MinValue)
            {
                return string.Empty;
            }
            else
            {
                // The value goes through its string form into decimal and is rounded to two places
                // using banker's rounding, e.g. 1.236 becomes "1.24" and 2.125 becomes "2.12".
                return decimal.Round(decimal.Parse(curbid.ToString()), 2).ToString();
            }
        }

        private string getMobileBid(double bid, double ratio)
        {
            // Either input at double.MinValue gives an empty string; otherwise it returns bid ×
            // ratio rounded the same way, e.g. 2.00 × 0.5 gives "1.00".
            if (bid == double.MinValue || ratio == double.MinValue)
            {
                return string.Empty;
            }
            else
            {
                return decimal.Round(decimal.Parse((bid*ratio).ToString()), 2).ToString();
            }
        }

        private void souSuowuXiao(AGSEMTool oneAGSEMTool, int lineno)
        {
            // Writes status, message, ratio, old and current PC bids and their mobile equivalents
            // into the seven result columns of the row's line.
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 1].Value = oneAGSEMTool.Status;
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 2].Value = oneAGSEMTool.Msg;

            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 3].Value = getCurbid(oneAGSEMTool.PlanRatio);
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 4].Value = getCurbid(oneAGSEMTool.Oldbid);
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 5].Value = getMobileBid(oneAGSEMTool.Oldbid, oneAGSEMTool.PlanRatio);
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 6].Value = getCurbid(oneAGSEMTool.Curbid);
            agcell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[lineno, formatPricelength + 7].Value = getMobileBid(oneAGSEMTool.Curbid, oneAGSEMTool.PlanRatio);
        }
        #endregion
    }
}
