/*
 * Runs a batch of account-setting updates (budget, region targeting, excluded IPs) for one media
 * on a BackgroundWorker, and shows each step in a progress bar and a list box. The caller sets
 * MediaId and AccList and then calls ExecuteUpdate. For each row, the worker validates it with
 * CheckAccInfo, builds an SEAccountInfo with GetSEAccount, checks it with CheckBudget, gets the
 * media API from AGAPICache and sends the change through UpdateAccount. Each row's outcome is
 * appended to a timestamped .result file in the history folder. The isCancel flag is shared
 * between the UI thread and the worker. The finish button acts as cancel until UpdateCompleted
 * relabels it.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Common.Config;
using SEAPICommons;
using SEAPICommons.common;

namespace NorraTor.DataViewer.DataViewer.AccSetting
{
    public partial class FrmExecuteSetting : FrmBase
    {
        /// <summary>
        /// Media type of every row in the batch. It selects how GetSEAccount reads a row, which
        /// update calls UpdateAccount makes and which region map is used. It also forms part of the
        /// result file name.
        /// </summary>
        private int mediaId;
        public int MediaId { get { return mediaId; } set { mediaId = value; } }

        /// <summary>
        /// One string array per account row: index 0 is the account name and index 1 is the budget.
        /// Index 2 is the region for Baidu and the excluded IPs for the other media, and index 3 is
        /// the region for Sogou and Shenma. WriteDataToFile only logs rows of exactly 8 elements.
        /// </summary>
        private List<string[]> accList = null;
        public List<string[]> AccList { get { return accList; } set { accList = value; } }

        /// <summary>
        /// 取消执行
        /// </summary>
        private bool isCancel = false;

        /// <summary>
        /// Designer component container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmExecuteSetting()
        {
            InitializeComponent();
            // Runs in the constructor, so the history folders exist before the history dialog or
            // the result writer needs them.
            InitDir();
        }

        /// <summary>
        /// Creates the Hist folder under the application base directory and the controller's
        /// HistFolder if either is missing. The result file in UpdateAccountInfo is opened inside
        /// HistFolder.
        /// </summary>
        private void InitDir()
        {
            string backDir = NorraTor.DataController.AccSetting.SetingRecordController.HistFolder;
            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist"))
                Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Hist");
            if (!Directory.Exists(backDir))
                Directory.CreateDirectory(backDir);
        }

        /// <summary>
        /// Opens the settings history dialog modally.
        /// </summary>
        private void historyBtn_ControlSelected(object sender)
        {
            FrmSettingHistory settingHistory = new FrmSettingHistory();
            settingHistory.ShowDialog();
        }

        /// <summary>
        /// One button serves two roles, chosen by its current text. While the batch runs its text
        /// is the cancel label, and clicking it only raises isCancel, which the worker reads before
        /// the next row. After UpdateCompleted sets the finish label, clicking it closes the form
        /// with DialogResult.OK.
        /// </summary>
        private void finishBtn_ControlSelected(object sender)
        {
            ImgButton btn = sender as ImgButton;
            if (btn.MainText.Equals("取消"))
            {
                isCancel = true;
            }
            else
                if (btn.MainText.Equals("完成"))
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
        }

        #region 修改账户操作

        /// <summary>
        /// Entry point; MediaId and AccList must be set first, because an unset AccList makes the
        /// Count access throw. The bar's maximum is the row count plus 2 because the worker reports
        /// 1 for each of the two preparation messages and 1 for each finished row. For example, 3
        /// rows give a maximum of 5, reached as 2 + 3.
        /// </summary>
        public void ExecuteUpdate()
        {
            progressBarControl1.Properties.Maximum = this.accList.Count + 2;
            progressBarControl1.Properties.Minimum = 0;
            progressBarControl1.EditValue = 0;
            BackgroundWorker work = new BackgroundWorker();
            work.DoWork += new DoWorkEventHandler(UpdateAccountInfo);
            work.WorkerReportsProgress = true;
            work.WorkerSupportsCancellation = true;
            work.ProgressChanged += new ProgressChangedEventHandler(work_ProgressChanged);
            work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateCompleted);
            // The worker's ProgressChanged and RunWorkerCompleted handlers run on the thread that
            // started it, so they can touch the controls directly.
            work.RunWorkerAsync();
        }

        /// <summary>
        /// Runs once the worker ends, whether it finished, broke out on cancel or stopped on an
        /// exception. It fills the bar and notes the cancel only when isCancel is set, then
        /// re-enables both buttons. The finish text turns the next click into a close.
        /// </summary>
        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.isCancel)
            {
                progressBarControl1.EditValue = progressBarControl1.Properties.Maximum;
                listBoxControl1.Items.Add("用户取消");
            }
            historyBtn.Enabled = true;
            finishBtn.Enabled = true;
            finishBtn.MainText = "完成";
        }

        /// <summary>
        /// ProgressPercentage is used as an increment, not a percentage: each report adds its value
        /// to the bar's current value. Reports of 0 only append their text, such as the "\n"
        /// separator lines, to the list box.
        /// </summary>
        void work_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int current = (int)progressBarControl1.EditValue;
            progressBarControl1.EditValue = current + e.ProgressPercentage;
            listBoxControl1.Items.Add(e.UserState);
        }

        /// <summary>
        /// Format for the per-row start line: time, then account name.
        /// </summary>
        private const string accMsg = "{0} 账户：【{1}】开始执行";
        /// <summary>
        /// Format for the per-row result line: time, then status text.
        /// </summary>
        private const string resultMsg = "{0} 执行完成，任务状态：{1}";

        /// <summary>
        /// 执行保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateAccountInfo(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(1, string.Format("{0} 正在开始更新操作前的准备工作", DateTime.Now.ToString("T")));
            // One-second pause between the two preparation messages.
            Thread.Sleep(1000);
            worker.ReportProgress(1, string.Format("{0}  准备工作完成", DateTime.Now.ToString("T")));
            worker.ReportProgress(0, "\n");

            TextWriter tw = null;
            try
            {
                // Opened in append mode with a name made of MediaId and the current time to the
                // second. Each run therefore gets its own file unless two runs start within the
                // same second.
                tw = new StreamWriter(Path.Combine(NorraTor.DataController.AccSetting.SetingRecordController.HistFolder, "账户设置记录_" + MediaId + "_"
                    + DateTime.Now.ToString("yyyyMMddHHmmss") + ".result"), true, System.Text.Encoding.UTF8);

                foreach (string[] strArray in accList)
                {
                    // Cancellation is checked only at the start of each row, so a row already
                    // being sent always completes first.
                    if (this.isCancel)
                    {
                        worker.CancelAsync();
                        break;
                    }

                    worker.ReportProgress(0, string.Format(accMsg, DateTime.Now.ToString("T"), strArray[0]));

                    string errmsg = string.Empty;
                    // Each failed check writes the row as failed to both the list and the file and
                    // moves on to the next row. One bad row does not stop the batch.
                    if (!CheckAccInfo(strArray, ref errmsg))
                    {
                        ShowFailInfo(worker, errmsg, tw, strArray);
                        continue;
                    }

                    #region 账户更新操作
                    SEAccountInfo seAccount = GetSEAccount(strArray);

                    if (!CheckBudget(seAccount, ref errmsg))
                    {
                        ShowFailInfo(worker, errmsg, tw, strArray);
                        continue;
                    }

                    // errmsg is passed by reference and holds the lookup failure text when no API
                    // object comes back.
                    NorraTor.RENTETIX.AGAPI api = AGAPICache.GetAPIPro(MediaId, seAccount.Username, ref errmsg);
                    if (api == null)
                    {
                        // Replaces one specific lookup message with the same wording CheckAccInfo
                        // uses for an unknown account, so both failures read alike in the log.
                        if (!string.IsNullOrEmpty(errmsg) && errmsg.Equals("填写的账户不在您AG系统链接的账户列表里。如需添加该账户请先至“设置-我的账户-媒体账号”"))
                        {
                            errmsg = "该客户下的账户列表里不含该账户";
                        }
                        ShowFailInfo(worker, errmsg, tw, strArray);
                        continue;
                    }
                    // The update is sent under the user id that the API object reports for the
                    // account level.
                    seAccount.Userid = api.AccLevelUserId;
                    OperResult or = UpdateAccount(api, seAccount);
                    // A null result means UpdateAccount sent nothing for this media/field
                    // combination.
                    if (or == null)
                    {
                        ShowFailInfo(worker, "无可更新项，忽略", tw, strArray);
                        continue;
                    }
                    string result = or.Code == 0 ? "成功" : "失败";
                    string errmsgtemp = string.Empty;
                    if (result.Equals("失败"))
                    {
                        if (or.FailureCollection != null && or.FailureCollection.Count > 0)
                        {
                            errmsgtemp = or.FailureCollection[0].FailureMessage;
                        }
                        else
                        {
                            // Takes the text after the last '=' in the message; for example, "x=y"
                            // gives "y". When there is no '=', LastIndexOf returns -1, the start
                            // index becomes 0 and the whole message is kept.
                            errmsgtemp = or.Message.Substring(or.Message.LastIndexOf('=') + 1);
                        }
                    }

                    WriteDataToFile(tw, strArray, result, result.Equals("成功") ? "-" : errmsgtemp);

                    worker.ReportProgress(1, string.Format(resultMsg, DateTime.Now.ToString("T"), result.Equals("成功") ? "成功" : result + ", 错误信息：" + errmsgtemp));
                    worker.ReportProgress(0, "\n");
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Reports the full maximum so the bar jumps to its end, and records an error line.
                worker.ReportProgress(progressBarControl1.Properties.Maximum, string.Format(resultMsg, DateTime.Now.ToString("T"), "操作出错\n"));
                CLLog.Error("UpdateAccountInfo---", ex);
            }
            finally
            {
                // Always runs, so a normal run reports the maximum here. Added on top of the
                // current value, this takes the bar to at least its end. The writer is then
                // flushed and closed, so the result file is complete even after an exception.
                worker.ReportProgress(progressBarControl1.Properties.Maximum, "操作完成");
                if (tw != null)
                {
                    tw.Flush();
                    tw.Close();
                    tw.Dispose();
                    tw = null;
                }
            }
        }

        /// <summary>
        /// Sends the prepared account to the media API and returns the last call's result. It
        /// returns null when no call was made: for an unhandled MediaId, or for Qihoo when neither
        /// the budget nor the excluded IPs are specified.
        /// </summary>
        private OperResult UpdateAccount(NorraTor.RENTETIX.AGAPI api, SEAccountInfo acc)
        {
            OperResult or = null;
            if (MediaId == (int)MediaType.Baidu)
            {
                or = api.clService.UpdateAccountInfo(acc);
            }
            else
                if (MediaId == (int)MediaType.Qihoo)
                {
                    // For Qihoo, the budget goes through UpdateAccountInfo and the excluded IPs
                    // through UpdateExcludeIp. The IP call is only made after a budget update
                    // succeeds (Code 0), so a budget failure leaves the IPs unsent.
                    if (acc.BudgetSpecified)
                    {
                        or = api.clService.UpdateAccountInfo(acc);
                        if (or != null && or.Code == 0 && acc.ExcludeIpSecified)
                        {
                            or = api.clService.UpdateExcludeIp(acc.ExcludeIp);
                        }
                    }
                    else if (acc.ExcludeIpSecified)
                    {
                        or = api.clService.UpdateExcludeIp(acc.ExcludeIp);
                        if (or != null && or.Code == 0 && acc.BudgetSpecified)
                        {
                            or = api.clService.UpdateAccountInfo(acc);
                        }
                    }
                }
                else
                    if (MediaId == (int)MediaType.Sogou)
                    {
                        or = api.clService.UpdateAccountInfo(acc);
                    }
                    else
                        if (MediaId == (int)MediaType.Shenma)
                        {
                            or = api.clService.UpdateAccountInfo(acc);
                        }

            return or;
        }

        /// <summary>
        /// 设置失败信息
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="errmsg"></param>
        /// <param name="tw"></param>
        /// <param name="strArr"></param>
        private void ShowFailInfo(BackgroundWorker worker, string errmsg, TextWriter tw, string[] strArr)
        {
            worker.ReportProgress(1, string.Format(resultMsg, DateTime.Now.ToString("T"), "失败, 错误信息：" + errmsg));
            worker.ReportProgress(0, "\n");
            WriteDataToFile(tw, strArr, "失败", errmsg);
        }

        /// <summary>
        /// 验证账户信息
        /// </summary>
        /// <param name="strArray"></param>
        /// <returns></returns>
        private bool CheckAccInfo(string[] strArray, ref string errmsg)
        {
            if (string.IsNullOrEmpty(strArray[0]))
            {
                errmsg = "账户名为空";
                return false;
            }
            bool hasFind = false;
            foreach (TalneVan accInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Skips local accounts unless the user has chosen to use them.
                if (!UserInfoHelper.GetInstance().Account.UseLocalAccount && accInfo.IsLocalAccount) continue;
                if (!accInfo.IsSEAccount) continue;//过滤网盟
                if (!AGAPICache.MediaList.Contains(accInfo.SE)) continue;//过滤没有连接的媒体账户
                //过滤无线、API推广
                if (accInfo.MediaId == (int)MediaType.Baidu && accInfo.ChannelId == 47) continue;
                if (accInfo.MediaId == (int)MediaType.Sogou && accInfo.ChannelId == 19) continue;
                if (accInfo.MediaId == (int)MediaType.Shenma && accInfo.ChannelId == 80) continue;
                // The loop does not stop at the first match, so if several filtered accounts share
                // the name, any paused one fails the row.
                if (accInfo.Accname == strArray[0])
                {
                    hasFind = true;
                    if (accInfo.IsPaused)
                    {
                        errmsg = "该账户为暂停的账户,无法设置";
                        return false;
                    }
                }
            }
            if (!hasFind)
            {
                errmsg = "该客户下的账户列表里不含该账户";
                return false;
            }

            if (string.IsNullOrEmpty(strArray[1]) && string.IsNullOrEmpty(strArray[2]) && string.IsNullOrEmpty(strArray[3]))
            {
                errmsg = "无可更新项，忽略";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证预算信息
        /// </summary>
        /// <param name="seAcc">解析后的账户信息</param>
        /// <param name="errmsg">错误信息</param>
        /// <returns></returns>
        private static bool CheckBudget(SEAccountInfo seAcc, ref string errmsg)
        {
            // With no type given, a budget of 30 fails and a budget of 500 becomes daily (type 1).
            // A budget of -1 passes and leaves the type unset.
            if (seAcc.BudgetType == -1) //未操作预算类型的账户检查预算默认是否为日预算
            {
                if (seAcc.Budget != -1 && (seAcc.Budget < 50 || seAcc.Budget > 10000000))
                {
                    errmsg = "（默认为日预算）预算值不符合限制【50，10000000】";
                    return false;
                }
                else
                {
                    if (seAcc.Budget >= 50 && seAcc.Budget <= 10000000)
                    {
                        seAcc.BudgetType = 1;
                        seAcc.BudgetTypeSpecified = true;
                    }
                }
            }
            else
            {
                // Type 0 means no limit: the budget is forced to 0 and marked as specified so that
                // it is sent.
                if (seAcc.BudgetType == 0)
                {
                    seAcc.Budget = 0;
                    seAcc.BudgetSpecified = true;
                }
                else
                {
                    if (seAcc.Budget == -1)
                    {
                        errmsg = "预算未填写";
                        return false;
                    }
                    if (seAcc.BudgetType == 1 && (seAcc.Budget < 50 || seAcc.Budget > 10000000))
                    {
                        errmsg = "(日预算类型)预算值不符合限制【50，10000000】";
                        return false;
                    }
                    else
                        if (seAcc.BudgetType == 2 && (seAcc.Budget < 388 || seAcc.Budget > 10000000 * 7))
                        {
                            errmsg = "(周预算类型)预算值不符合限制【388，70000000】";
                            return false;
                        }
                }
            }

            return true;
        }

        /// <summary>
        /// 记录操作结果
        /// </summary>
        /// <param name="tw"></param>
        /// <param name="strs"></param>
        /// <param name="result"></param>
        /// <param name="errmsg"></param>
        private void WriteDataToFile(TextWriter tw, string[] strs, string result, string errmsg)
        {
            if (strs == null || strs.Length != 8)
                return;
            string line = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm"), strs[0], strs[1], strs[2], strs[3], result, errmsg);

            if (tw != null)
            {
                tw.WriteLine(line);
            }
        }       

        /// <summary>
        /// 获取SEAccount
        /// </summary>
        /// <param name="strArr"></param>
        /// <returns></returns>
        private SEAccountInfo GetSEAccount(string[] strArr)
        {
            SEAccountInfo seAccount = null;
            try
            {
                seAccount = new SEAccountInfo();
                if (MediaId == (int)MediaType.Baidu)
                {
                    seAccount.Username = strArr[0];

                    int budget = -1;
                    // Baidu only: an integer budget of "0" selects no-limit, and an integer from
                    // 50 to 1,000,000 selects daily. Other integers leave the type as it is.
                    if (Int32.TryParse(strArr[1], out budget))
                    {
                        if (strArr[1].Equals("0") || strArr[1].Equals("无限制"))
                        {
                            seAccount.BudgetType = 0;
                            seAccount.BudgetTypeSpecified = true;
                        }
                        else
                            if (budget >= 50 && budget <= 1000000)
                            {
                                seAccount.BudgetType = 1;
                                seAccount.BudgetTypeSpecified = true;
                            }
                    }
                    else
                    {
                        seAccount.BudgetTypeSpecified = false;
                    }

                    // Always called for Baidu, so an empty or non-numeric budget still sets Budget
                    // to -1 through SetBudget.
                    SetBudget(seAccount, strArr[1]);
                    SetRegionTarget(seAccount, strArr[2]);
                }
                else
                    if (MediaId == (int)MediaType.Qihoo)
                    {
                        seAccount.Username = strArr[0];
                        if (!string.IsNullOrEmpty(strArr[1]))
                        {
                            SetBudget(seAccount, strArr[1]);
                        }
                        string excludeIp = strArr[2];
                        if (!string.IsNullOrEmpty(excludeIp))
                        {
                            // Excluded IPs are separated by '|', and empty entries are dropped;
                            // for example, "a||b" gives two entries.
                            seAccount.ExcludeIp = excludeIp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            seAccount.ExcludeIpSecified = true;
                        }
                    }
                    else
                        if (MediaId == (int)MediaType.Sogou)
                        {
                            seAccount.Username = strArr[0];
                            if (!string.IsNullOrEmpty(strArr[1]))
                            {
                                SetBudget(seAccount, strArr[1]);
                            }
                            string excludeIp = strArr[2];
                            if (!string.IsNullOrEmpty(excludeIp))
                            {
                                seAccount.ExcludeIp = excludeIp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                seAccount.ExcludeIpSecified = true;
                            }
                            SetRegionTarget(seAccount, strArr[3]);
                        }
                        else
                            if (MediaId == (int)MediaType.Shenma)
                            {
                                seAccount.Username = strArr[0];
                                if (!string.IsNullOrEmpty(strArr[1]))
                                {
                                    SetBudget(seAccount, strArr[1]);
                                }
                                string excludeIp = strArr[2];
                                if (!string.IsNullOrEmpty(excludeIp))
                                {
                                    seAccount.ExcludeIp = excludeIp.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    seAccount.ExcludeIpSecified = true;
                                }
                                // Shenma sends region names as they are, split on commas or '|',
                                // without mapping them to codes.
                                string regionTarget = strArr[3];
                                if (!string.IsNullOrEmpty(regionTarget))
                                {
                                    seAccount.Regions = GetSmRegions(regionTarget);
                                    seAccount.RegionTargetSpecified = true;
                                }
                            }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetSEAccountList: ", ex);
            }
            return seAccount;
        }

        /// <summary>
        /// SEAccountInfo的地域信息
        /// </summary>
        /// <param name="regionTarget"></param>
        /// <returns></returns>
        private string[] GetSmRegions(string regionTarget)
        {
            return regionTarget.Split(",，|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 设置地域目标
        /// </summary>
        /// <param name="seAccount"></param>
        /// <param name="regionTargetStr"></param>
        private void SetRegionTarget(SEAccountInfo seAccount, string regionTargetStr)
        {
            if (string.IsNullOrEmpty(regionTargetStr))
            {
                seAccount.RegionTarget = null;
                seAccount.RegionTargetSpecified = false;
                return;
            }

            seAccount.Regions = regionTargetStr.Split("|,，、".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if ("全部地域".Equals(regionTargetStr))
            {
                seAccount.RegionTarget = GetAllRegionCode();
            }
            else
            {
                // Names missing from the map are dropped, so the target can be an empty array and
                // still be marked as specified.
                seAccount.RegionTarget = GetRegionCode(MediaId, seAccount.Regions);
            }

            seAccount.RegionTargetSpecified = true;
        }

        /// <summary>
        /// 地域目标
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="regions"></param>
        /// <returns></returns>
        private int[] GetRegionCode(int mediaId, string[] regions)
        {
            List<int> result = new List<int>();
            if (mediaId == (int)MediaType.Baidu)
            {
                Dictionary<string, int> areaMap = NorraTor.Common.Config.RegionConfig.GetInstance().BaiduRegionMap;
                foreach (string region in regions)
                {
                    if (areaMap.ContainsKey(region))
                    {
                        result.Add(areaMap[region]);
                    }
                }
            }
            else
                if (mediaId == (int)MediaType.Sogou)
                {
                    Dictionary<string, int> areaMap = NorraTor.Common.Config.RegionConfig.GetInstance().SogouRegionMap;
                    foreach (string region in regions)
                    {
                        if (areaMap.ContainsKey(region))
                        {
                            result.Add(areaMap[region]);
                        }
                    }
                }

            return result.ToArray();
        }

        /// <summary>
        /// 获取全部地域
        /// </summary>
        /// <returns></returns>
        private int[] GetAllRegionCode()
        {
            if (MediaId == (int)MediaType.Sogou)
                return new int[] { 1 };
            return NorraTor.Common.Config.RegionConfig.GetInstance().BaiduRegionMap.Values.ToArray();
        }

        /// <summary>
        /// 设置SEAccount的预算
        /// </summary>
        /// <param name="seAccount"></param>
        /// <param name="budgetStr"></param>
        private void SetBudget(SEAccountInfo seAccount, string budgetStr)
        {
            double budg = 0.0;
            if (Double.TryParse(budgetStr, out budg))
            {
                seAccount.Budget = budg;
                seAccount.BudgetSpecified = true;
            }
            else
            {
                seAccount.Budget = -1;
                seAccount.BudgetSpecified = false;
            }
        }

        /// <summary>
        /// 设置SEAccount的预算类型
        /// </summary>
        /// <param name="seAccount"></param>
        /// <param name="budgetTypeStr"></param>
        private void SetBudgetType(SEAccountInfo seAccount, string budgetTypeStr)
        {
            switch (budgetTypeStr)
            {
                case "周预算":
                case "2":
                    seAccount.BudgetType = 2;
                    seAccount.BudgetTypeSpecified = true;
                    break;
                case "日预算":
                case "1":
                    seAccount.BudgetType = 1;
                    seAccount.BudgetTypeSpecified = true;
                    break;
                case "无限制":
                case "0":
                    seAccount.BudgetType = 0;
                    seAccount.BudgetTypeSpecified = true;
                    break;
                default:
                    seAccount.BudgetType = -1;
                    seAccount.BudgetTypeSpecified = false;
                    break;

            }
        }
        #endregion

        /// <summary>
        /// Standard designer cleanup: disposes the component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExecuteSetting));
            this.historyBtn = new NorraTor.Controls.ImgButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.finishBtn = new NorraTor.Controls.ImgButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // historyBtn
            // 
            this.historyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.historyBtn.BackColor = System.Drawing.Color.Transparent;
            this.historyBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage")));
            this.historyBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage_Move")));
            this.historyBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("historyBtn.BodyImage_Selected")));
            this.historyBtn.ControlSize = new System.Drawing.Size(106, 26);
            this.historyBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.historyBtn.LeftImage = null;
            this.historyBtn.LeftImage_Move = null;
            this.historyBtn.LeftImage_Selected = null;
            this.historyBtn.Location = new System.Drawing.Point(509, 384);
            this.historyBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.historyBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.historyBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.historyBtn.MainText = "查看历史记录";
            this.historyBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.historyBtn.MainTextPaddingLeft = 0;
            this.historyBtn.Name = "historyBtn";
            this.historyBtn.Size = new System.Drawing.Size(106, 26);
            this.historyBtn.TabIndex = 122;
            this.historyBtn.ThisControlSelected = false;
            this.historyBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.historyBtn_ControlSelected);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(29, 41);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.Appearance.BackColor = System.Drawing.Color.DarkGray;
            this.progressBarControl1.Properties.EndColor = System.Drawing.SystemColors.ControlDarkDark;
            this.progressBarControl1.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressBarControl1.Properties.StartColor = System.Drawing.SystemColors.ControlDarkDark;
            this.progressBarControl1.Size = new System.Drawing.Size(721, 41);
            this.progressBarControl1.TabIndex = 124;
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxControl1.Appearance.Options.UseFont = true;
            this.listBoxControl1.HorizontalScrollbar = true;
            this.listBoxControl1.ItemHeight = 20;
            this.listBoxControl1.Location = new System.Drawing.Point(29, 103);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.listBoxControl1.Size = new System.Drawing.Size(721, 263);
            this.listBoxControl1.TabIndex = 123;
            // 
            // finishBtn
            // 
            this.finishBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.finishBtn.BackColor = System.Drawing.Color.Transparent;
            this.finishBtn.BodyImage = ((System.Drawing.Image)(resources.GetObject("finishBtn.BodyImage")));
            this.finishBtn.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("finishBtn.BodyImage_Move")));
            this.finishBtn.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("finishBtn.BodyImage_Selected")));
            this.finishBtn.ControlSize = new System.Drawing.Size(106, 26);
            this.finishBtn.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.finishBtn.LeftImage = null;
            this.finishBtn.LeftImage_Move = null;
            this.finishBtn.LeftImage_Selected = null;
            this.finishBtn.Location = new System.Drawing.Point(644, 384);
            this.finishBtn.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finishBtn.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.finishBtn.MainForeColor_Selected = System.Drawing.Color.Black;
            this.finishBtn.MainText = "取消";
            this.finishBtn.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.finishBtn.MainTextPaddingLeft = 0;
            this.finishBtn.Name = "finishBtn";
            this.finishBtn.Size = new System.Drawing.Size(106, 26);
            this.finishBtn.TabIndex = 121;
            this.finishBtn.ThisControlSelected = false;
            this.finishBtn.ControlSelected += new NorraTor.Controls.ControlSelectedEventHandler(this.finishBtn_ControlSelected);
            // 
            // FrmExecuteSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 443);
            this.Controls.Add(this.historyBtn);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.listBoxControl1);
            this.Controls.Add(this.finishBtn);
            this.FormText = "账户修改";
            this.Name = "FrmExecuteSetting";
            this.Text = "账户修改";
            this.Controls.SetChildIndex(this.finishBtn, 0);
            this.Controls.SetChildIndex(this.listBoxControl1, 0);
            this.Controls.SetChildIndex(this.progressBarControl1, 0);
            this.Controls.SetChildIndex(this.historyBtn, 0);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Designer controls: historyBtn opens the history, progressBarControl1 shows row progress,
        /// listBoxControl1 holds the log lines and finishBtn acts as cancel or finish.
        /// </summary>
        private NorraTor.Controls.ImgButton historyBtn;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private NorraTor.Controls.ImgButton finishBtn;
    }
}
