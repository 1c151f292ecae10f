/*
 * Raises the bids of keywords whose status reads "搜索无效", one AGSEMTool record per task, and
 * reports progress to a TextBox and into the record. TaskSousuoWuxiao climbs by a fixed step until
 * the status changes or the bid reaches MaxBid. TaskSousuoWuxiao2 searches by halving steps
 * between the current bid and MaxBid, moving the bid up or down after each status read. Every API
 * call chooses its client the same way: the per-account client from AGAPICache when IsMultiAccount
 * is set, otherwise agAPI. Both tasks check the pause and stop flags before each step, and take
 * the lock made in the constructor around TextBox writes and status changes.
 */
using System;
using System.Threading;

using NorraTor.Function;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;

using DevExpress.XtraEditors;
using System.Windows.Forms;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)



namespace NorraTor.DataController.SEMTool
{
    /// <summary>
    /// SEM 操作的数据处理层
    /// </summary>
    /// 
    public class SEMOperations : BaseSEMTool
    {
        #region "字段和属性"
        //fields

        private readonly int MediaId = 1;

        private string agentname;
        private string agentip;
        private string username;
        private string password;

        private string _competitorSite = string.Empty;
        private string _corpSite = string.Empty;
        private bool _leftOnly = false;
        private bool _ignoreLeft = false;
        private int _checkPageNO = 1;
        private int _ruleNO = 0;
        private int _rule_apppage = 1;       //处理前几屏
        /// <summary>
        /// Fixed raise applied on each pass of TaskSousuoWuxiao.
        /// </summary>
        private double _bidStep = 0.01;
        /// <summary>
        /// Ceiling for both tasks. A bid read at or above it stops TaskSousuoWuxiao, and
        /// TaskSousuoWuxiao2 makes its first jump half of the gap up to it.
        /// </summary>
        private double _maxBid = 5.00;

        private bool isExistLocal = false;
        public bool IsTask = false;

        /// <summary>
        /// 进度条
        /// </summary>
        public DevExpress.XtraEditors.ProgressBarControl ProgressBar
        {
            set
            {
                this.progressBar = value;
            }
            get
            {
                return this.progressBar;
            }
        }

        private DevExpress.XtraEditors.ProgressBarControl progressBar = null;

        public SEMOperations()
        {
            // Every lock statement in this class uses this object.
            globalLock = new object();
        }

        #endregion

        public bool IsExistLocal
        {
            get { return isExistLocal; }
            set { isExistLocal = value; }
        }

        public string AgentName
        {
            set { agentname = value; }
            get { return agentname; }

        }

        public string AgentIP
        {
            set { agentip = value; }
            get { return agentip; }
        }

        public string Username
        {
            set { username = value; }
            get { return username; }
        }

        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        public string CompetitorSite
        {
            get
            {
                return _competitorSite;
            }
            set
            {
                _competitorSite = value;
            }
        }

        public string CorpSite
        {
            get
            {
                return _corpSite;
            }
            set
            {
                _corpSite = value;
            }
        }

        public bool LeftOnly
        {
            get
            {
                return _leftOnly;
            }
            set
            {
                _leftOnly = value;
            }
        }
        public bool IgnoreLeft
        {
            get
            {
                return _ignoreLeft;
            }
            set
            {
                _ignoreLeft = value;
            }
        }

        public int CheckPageNO
        {

            get
            {
                return _checkPageNO;
            }
            set
            {
                _checkPageNO = value;
            }
        }

        public double BidStep
        {
            get
            {
                return _bidStep;
            }
            set
            {
                _bidStep = value;
            }

        }
        public double MaxBid
        {
            get
            {
                return _maxBid;
            }
            set
            {
                _maxBid = value;
            }
        }
        public int RuleNO
        {
            get
            {
                return _ruleNO;
            }
            set
            {
                _ruleNO = value;
            }
        }

        public int Rule_apppage
        {
            get { return _rule_apppage; }
            set { _rule_apppage = value; }
        }

        /// <summary>
        /// Each pass reads the status. While it is "搜索无效", the bid is read, saved as Oldbid on the
        /// first pass, raised by _bidStep and written back; the pass is logged and the task waits
        /// 200 ms. Example: bid 1.00, step 0.50, max 2.00 sets 1.50, then 2.00, and the third pass
        /// stops because 2.00 is not below MaxBid.
        /// </summary>
        public void TaskSousuoWuxiao(AGSEMTool oneAGSEMTool, TextBox txtoutput_price)
        {
            try
            {
                //检查数据是否正常
                if (CheckTaskData(oneAGSEMTool))
                {
                    // A true result from CheckTaskData ends the task here: the record's Msg is
                    // written out and its Status is left unchanged.
                    lock (globalLock)
                    {
                        CLFunction.OutputLog(txtoutput_price, oneAGSEMTool.Msg + "\r\n");
                    }
                    return;
                }

                string errlog = "";

                string curAccname = oneAGSEMTool.AccountName;

                string campname = oneAGSEMTool.Plan;
                string gpname = oneAGSEMTool.Unit;
                string kwname = oneAGSEMTool.KeyWord;


                while (true)
                {
                    //是否停止标志
                    if (pauseTask_Price || stopTask_Price)
                    {
                        break;
                    }

                    // A true TaskRunMax returns at once, skipping the final message and the Status
                    // update below.
                    if (TaskRunMax(oneAGSEMTool)) return;

                    //获得commAgapi
                    AGAPI.AGAPI commAgapi = null;

                    if (IsMultiAccount)
                    {
                        commAgapi = AGAPI.AGAPICache.GetAPIPro(MediaId, curAccname);
                    }
                    else
                    {
                        commAgapi = agAPI;
                    }

                    if (commAgapi == null)
                    {
                        errlog += "账户不存在或不能正常使用！";
                        break;
                    }

                    string status;
                    if (!commAgapi.GetKeywordStatus(campname, gpname, kwname, out status))
                    {
                        errlog += string.Format("获得当前状态出错！ 关键词是否存在？\r\n");
                        break;
                    }

                    // Assigning instead of appending starts a new message each pass; the previous
                    // pass's text was already written out at the end of that pass.
                    errlog = string.Format("{0}:\r\n", "计划：" + oneAGSEMTool.Plan + "\t单元：" + oneAGSEMTool.Unit
                        + "\t关键词：" + oneAGSEMTool.KeyWord);

                    errlog += string.Format("当前SEM 状态{0}\r\n", status);

                    oneAGSEMTool.KwStatus = status;

                    if (status == "搜索无效")
                    {
                        double bidprice = 0;

                        if (!commAgapi.GetKeywordBid(campname, gpname, kwname, out bidprice))
                        {
                            errlog += string.Format("获得当前出价出错！ 关键词是否存在？\r\n");
                            break;
                        }
                        if (bidprice >= _maxBid)
                        {
                            errlog += string.Format("{0} {1} {2} 已到达最高出价！\r\n", campname, gpname, kwname);
                            break;
                        }

                        // double.MinValue marks a record with no saved starting bid, so only the
                        // first raise stores the original.
                        if (oneAGSEMTool.Oldbid == double.MinValue)
                        {
                            oneAGSEMTool.Oldbid = bidprice;
                        }


                        bidprice += _bidStep;

                        if (!commAgapi.SetKeywordBid(campname, gpname, kwname, bidprice))
                        {
                            errlog += string.Format("ERROR! 设置出价出错！\r\n");

                            break;
                        }
                        else
                        {
                            errlog += string.Format("{0} {1} {2} 设置出价{3}！\r\n", campname, gpname, kwname, bidprice);
                            oneAGSEMTool.Curbid = bidprice;
                        }

                    }
                    else
                    {

                        // Any other status ends the loop. errlog then holds the header and the new
                        // status, and is written once more below.
                        break;
                    }


                    lock (globalLock)
                    {
                        CLFunction.OutputLog(txtoutput_price, errlog + "\r\n");

                        oneAGSEMTool.Msg = errlog;
                        oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + errlog + "\r\n";

                        oneAGSEMTool.RunNo = oneAGSEMTool.RunNo + 1;
                    }

                    Thread.Sleep(200);

                }


                // After a break, errlog also holds the reason, such as the max-bid message, so
                // this write reports why the loop ended.
                if (!string.IsNullOrEmpty(errlog))
                {
                    lock (globalLock)
                    {
                        CLFunction.OutputLog(txtoutput_price, errlog + "\r\n");

                        oneAGSEMTool.Msg = errlog;
                        oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + errlog + "\r\n";
                    }
                }

                lock (globalLock)
                {
                    // Only a paused task with a non-empty MySemPosition is marked "暂停". A stop, or
                    // a pause with an empty position, is marked "完成".
                    if (pauseTask_Price && oneAGSEMTool.MySemPosition != string.Empty)
                    {
                        oneAGSEMTool.Status = "暂停";
                    }
                    else
                    {
                        oneAGSEMTool.Status = "完成";
                    }
                }

                Thread.Sleep(400);

            }
            catch (Exception excep)
            {
                CLLog.Debug("TaskSousuoWuxiao()失败……关键词：" + oneAGSEMTool.KeyWord, excep);
            }
        }

        /// <summary>
        /// Halving search. The first raise is half the gap to MaxBid, and each later step is half
        /// the previous one, rounded to cents. After each status read, a status other than "搜索无效"
        /// lowers the bid by the step and "搜索无效" raises it. Example: bid 1.00 with MaxBid 5.00 sets
        /// 3.00, then 2.00 or 4.00 with a step of 1.00, then the step becomes 0.50.
        /// </summary>
        public void TaskSousuoWuxiao2(AGSEMTool oneAGSEMTool, TextBox txtoutput_price)
        {
            try
            {
                //检查数据是否正常
                if (CheckTaskData(oneAGSEMTool))
                {
                    lock (globalLock)
                    {
                        CLFunction.OutputLog(txtoutput_price, oneAGSEMTool.Msg + "\r\n");
                    }
                    return;
                }

                // Unlike the first variant, a pause or stop before any work marks the record "暂停".
                if (pauseTask_Price || stopTask_Price)
                {
                    lock (globalLock)
                    {
                        oneAGSEMTool.Status = "暂停";
                    }
                    return;
                }

                string errlog = "";
                string status = string.Empty;


                string curAccname = oneAGSEMTool.AccountName;

                string campname = oneAGSEMTool.Plan;
                string gpname = oneAGSEMTool.Unit;
                string kwname = oneAGSEMTool.KeyWord;


                // Nothing is changed when the status cannot be read or when CheckStatus already
                // accepts it; errlog then holds only the status header or the error text.
                if (GetKeywordStatus(curAccname, campname, gpname, kwname, ref status, ref errlog))
                {

                    if (!CheckStatus(status))
                    {
                        double bidprice = 0;
                        if (GetKeywordPrice(curAccname, campname, gpname, kwname, ref bidprice, ref errlog))
                        {
                            if (bidprice < _maxBid)
                            {
                                double stepsize = (_maxBid - bidprice) / 2;
                                // Holds the bid before the latest change, so the code after the
                                // loop can go back to it.
                                double bidprice_curr = bidprice;

                                stepsize = Round(stepsize);

                                bidprice += stepsize;
                                //设置第一次
                                if (SetKeywordBid(oneAGSEMTool, txtoutput_price, bidprice, ref errlog))
                                {
                                    CLLog.Debug("价格上调 " + stepsize.ToString());
                                    CLLog.Debug("当前价格 " + bidprice);

                                    stepsize /= 2;
                                    stepsize = Round(stepsize);
                                    // The loop ends when the rounded step drops below 0.01, on
                                    // pause or stop, or when a status read or bid change fails.
                                    while (stepsize >= 0.01)
                                    {
                                        //是否停止标志
                                        if (pauseTask_Price || stopTask_Price)
                                        {
                                            break;
                                        }

                                        // Returning here skips the final message and the Status
                                        // update, as in the first variant.
                                        if (TaskRunMax(oneAGSEMTool))
                                            return;

                                        if (GetKeywordStatus(curAccname, campname, gpname, kwname, ref status, ref errlog))
                                        {
                                            bidprice_curr = bidprice;

                                            if (CheckStatus(status))
                                            {
                                                bidprice -= stepsize;

                                                if (!SetKeywordBid(oneAGSEMTool, txtoutput_price, bidprice, ref errlog))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    CLLog.Debug("价格下调 " + stepsize.ToString());
                                                    CLLog.Debug("当前价格 " + bidprice);
                                                }

                                            }
                                            else
                                            {
                                                bidprice += stepsize;

                                                if (!SetKeywordBid(oneAGSEMTool, txtoutput_price, bidprice, ref errlog))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    CLLog.Debug("价格上调 " + stepsize.ToString());
                                                    CLLog.Debug("当前价格 " + bidprice);
                                                }

                                            }

                                            stepsize /= 2;

                                            stepsize = Round(stepsize);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    // When the step has dropped below 0.01 and the status reads
                                    // "搜索无效" again, the last change is undone by setting
                                    // bidprice_curr. After a pause, stop or failed status read,
                                    // the step is still at least 0.01 and this is skipped.
                                    if (stepsize < 0.01)
                                    {
                                        if (GetKeywordStatus(curAccname, campname, gpname, kwname, ref status, ref errlog))
                                        {
                                            if (!CheckStatus(status))
                                            {
                                                bidprice = bidprice_curr;


                                                if (SetKeywordBid(oneAGSEMTool, txtoutput_price, bidprice, ref errlog))
                                                {
                                                    CLLog.Debug("价格恢复 " );
                                                    CLLog.Debug("当前价格 " + bidprice);
                                                }

                                            }

                                        }
                                    }
                                }

                            }
                            else
                            {
                                errlog += string.Format("{0} {1} {2} 已到达最高出价！\r\n", campname, gpname, kwname);

                            }


                        }

                    }

                }

                if (!string.IsNullOrEmpty(errlog))
                {
                    lock (globalLock)
                    {
                        CLFunction.OutputLog(txtoutput_price, errlog + "\r\n");

                        oneAGSEMTool.Msg = errlog;
                        oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + errlog + "\r\n";
                    }
                }

                lock (globalLock)
                {
                    // A stop alone gives "完成"; only the pause flag gives "暂停".
                    oneAGSEMTool.Status = pauseTask_Price ? "暂停" : "完成";
                }

                Thread.Sleep(400);

            }
            catch (Exception excep)
            {
                CLLog.Error("TaskSousuoWuxiao()失败……关键词：" + oneAGSEMTool.KeyWord, excep);
            }
        }

        /// <summary>
        /// Rounds to two decimals using Math.Round's default midpoint-to-even rule.
        /// </summary>
        private double Round(double d)
        {
            return Math.Round(d, 2);
        }

        /// <summary>
        /// Writes a bid through the chosen client and returns false when no client is found or the
        /// write fails. Curbid, Msg, Details and RunNo are updated with the attempted bid even on
        /// failure, before the locked TextBox write. Each call then waits 200 ms, so every halving
        /// step takes at least that long.
        /// </summary>
        private bool SetKeywordBid(AGSEMTool oneAGSEMTool, TextBox txtoutput_price, double bidprice, ref string errlog)
        {
            bool state = true;

            string curAccname = oneAGSEMTool.AccountName;
            string campname = oneAGSEMTool.Plan;
            string gpname = oneAGSEMTool.Unit;
            string kwname = oneAGSEMTool.KeyWord;

            //获得commAgapi
            AGAPI.AGAPI commAgapi = null;

            if (IsMultiAccount)
            {
                commAgapi = AGAPI.AGAPICache.GetAPIPro(MediaId, curAccname);
            }
            else
            {
                commAgapi = agAPI;
            }

            if (commAgapi == null)
            {
                errlog += "账户不存在或不能正常使用！";
                state = false;
            }

            else if (!commAgapi.SetKeywordBid(campname, gpname, kwname, bidprice))
            {
                errlog += string.Format("ERROR! 设置出价出错！\r\n");
                state = false;
            }
            else
            {
                // F2 prints two decimals, for example 3 as 3.00.
                errlog += string.Format("{0} {1} {2} 设置出价{3}！\r\n", campname, gpname, kwname, bidprice.ToString("F2"));
            }

            oneAGSEMTool.Curbid = bidprice;

            oneAGSEMTool.Msg = errlog;
            oneAGSEMTool.OutputMsg = oneAGSEMTool.Details = oneAGSEMTool.Details + errlog + "\r\n";

            oneAGSEMTool.RunNo = oneAGSEMTool.RunNo + 1;

            lock (globalLock)
            {
                CLFunction.OutputLog(txtoutput_price, errlog + "\r\n");
            }

            Thread.Sleep(200);

            return state;

        }

        /// <summary>
        /// Reads the keyword's status into status, which is cleared first. On success errlog is
        /// replaced by a header naming the plan, unit and keyword plus the status, so each
        /// successful read starts a new message. Failures append to whatever errlog already holds.
        /// </summary>
        private bool GetKeywordStatus(string curAccname, string campname, string gpname, string kwname, ref string status, ref string errlog)
        {
            bool state = true;

            status = string.Empty;

            //获得commAgapi
            AGAPI.AGAPI commAgapi = null;

            if (IsMultiAccount)
            {
                commAgapi = AGAPI.AGAPICache.GetAPIPro(MediaId, curAccname);
            }
            else
            {
                commAgapi = agAPI;
            }

            if (commAgapi == null)
            {
                errlog += "账户不存在或不能正常使用！";
                state = false;
            }

            else if (!commAgapi.GetKeywordStatus(campname, gpname, kwname, out status))
            {
                errlog += string.Format("获得当前状态出错！ 关键词是否存在？\r\n");
                state = false;
            }
            else
            {
                errlog = string.Format("{0}:\r\n", "计划：" + campname + "\t单元：" + gpname
                    + "\t关键词：" + kwname);

                errlog += string.Format("当前SEM 状态{0}\r\n", status);

            }

            return state;

        }
        /// <summary>
        /// bidprice starts at 0.01 and keeps that value only when no client is found, since
        /// GetKeywordBid's out parameter replaces it otherwise. A bid at or above _maxBid adds a
        /// message but still returns true, so callers compare the bid with _maxBid themselves.
        /// </summary>
        private bool GetKeywordPrice(string curAccname, string campname, string gpname, string kwname, ref double bidprice, ref string errlog)
        {
            bool state = true;
            bidprice = 0.01;

            //获得commAgapi
            AGAPI.AGAPI commAgapi = null;

            if (IsMultiAccount)
            {
                commAgapi = AGAPI.AGAPICache.GetAPIPro(MediaId, curAccname);
            }
            else
            {
                commAgapi = agAPI;
            }

            if (commAgapi == null)
            {
                errlog += "账户不存在或不能正常使用！";
                state = false;
            }
            else if (!commAgapi.GetKeywordBid(campname, gpname, kwname, out bidprice))
            {
                errlog += string.Format("获得当前出价出错！ 关键词是否存在？\r\n");
                state = false;
            }
            else if (bidprice >= _maxBid)
            {
                errlog += string.Format("{0} {1} {2} 已到达最高出价！\r\n", campname, gpname, kwname);

            }

            return state;
        }

        /// <summary>
        /// True for any status except "搜索无效", an empty one included, so TaskSousuoWuxiao2 raises
        /// the bid only on that exact string.
        /// </summary>
        private bool CheckStatus(string status)
        {
            return status != "搜索无效";
        }
    }
}
