/*
 * Fronts a WebForm that logs in and fetches result pages for keywords, and queues keyword requests
 * for a background worker. Callers get the shared instance with GetInstance, bring the form to a
 * ready state through IsReady, ChangeVerifyImg and Login, then call StartToRun. GetResult records
 * the keyword, appends it to the static keywordsList and polls htmlResults. It waits until
 * GrabThread, which repeatedly takes the last queued keyword and asks the form to fetch it, stores
 * a non-empty page there. keywordsList and htmlResults are guarded by the syncKwd and syncRst
 * locks, while wordNum and wordState use keywdMutex and wordMutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;
using System.Windows.Forms;

namespace BaiduServerCrawler
{
    public sealed class WebClient
    {
        

        /// <summary>
        /// Every message, including routine progress, goes through the logger named "fileLog",
        /// mostly at Error level.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("fileLog");
        
        /// <summary>
        /// Count of keywords appended by addWords since grab last took a batch. grab copies that
        /// many entries from the front of keywordsList.
        /// </summary>
        private static int wordNum = 0;
        /// <summary>
        /// Static, so the queue outlives any single WebClient instance.
        /// </summary>
        private static List<String> keywordsList = new List<string>();
        /// <summary>
        /// Created eagerly. CloseWebClient sets it to null, and the next GetInstance builds a new
        /// one with its own WebForm.
        /// </summary>
        private static WebClient instance = new WebClient();
        /// <summary>
        /// Checked by the worker loops on each pass. StopRunning clears it, and the loop exits at
        /// its next check.
        /// </summary>
        private static bool isWorking;
        private static Thread workerThread;

        [DllImport("kernel32.dll")]
        private static extern UInt32 GetTickCount();

        /// <summary>
        /// Maps each keyword to a fetched flag. GetResult adds false entries, grab sets them true,
        /// and GetResult removes them once the page is read.
        /// </summary>
        private Dictionary<String, bool> wordState;
        /// <summary>
        /// Maps each keyword to its fetched page text. AddHtmlRstToHtmlResult stores no empty key
        /// or page, so "" from the getter means the page is not there yet.
        /// </summary>
        private Dictionary<String, String> htmlResults;

        private WebForm mainForm;
        private Mutex keywdMutex;
        private Mutex loginMutex;
        private Mutex changeMutex;
        private Mutex wordMutex;
        /// <summary>
        /// Each instance builds its own WebForm and links it back to itself. Resetting the static workerThread
        /// here lets StartToRun on the new instance start a worker.
        /// </summary>
        private WebClient()
        {
            workerThread = null;
            keywdMutex = new Mutex();
            loginMutex = new Mutex();
            changeMutex = new Mutex();
            wordMutex = new Mutex();

            wordState = new Dictionary<string, bool>();
            htmlResults = new Dictionary<string, string>();


            mainForm = new WebForm();
            mainForm.SetWebClient(this);
        }

        /// <summary>
        /// Returns the same object until CloseWebClient or SetInstance replaces it.
        /// </summary>
        public static WebClient GetInstance()
        {
            if (instance == null)
            {
                instance = new WebClient();
            }
            return instance;
        }

        /// <summary>
        /// Any exception from closing the form is logged and swallowed. In that case instance stays
        /// set, because it is cleared only after Close returns.
        /// </summary>
        public void CloseWebClient()
        {
            try
            {
                mainForm.IsNeedClose = true;
                mainForm.Close();
                instance = null;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }

        public void SetInstance(WebClient wc)
        {
            instance = wc;
        }

        /// <summary>
        /// step_judge refreshes mainForm.step first. At step 0 the verify image is saved to
        /// verifyImgPath for the caller and false is returned; otherwise the result is whatever
        /// step_adjust reports.
        /// </summary>
        public bool IsReady(String verifyImgPath)
        {
            mainForm.step_judge();
            if (mainForm.step == 0)
            {
                mainForm.SaveVerifyImg(verifyImgPath);
                return false;
            }
            else
            {
                return mainForm.step_adjust();
            }
        }

        public void SetVisible(bool isVisible)
        {
            mainForm.Visible = isVisible;
        }

        public bool GetVisible()
        {
            return mainForm.Visible;
        }

        public void Login(String verifyCode, String userName, String passwd)
        {
            // loginMutex serializes concurrent Login calls on the form. A Mutex must be released
            // by the thread that acquired it, which holds here because both happen within one
            // call.
            loginMutex.WaitOne();
            mainForm.Login(verifyCode, userName, passwd);
            loginMutex.ReleaseMutex();
        }

        public void SetUserNameAndPasswd(String username, String passwd)
        {
            mainForm.SetUserNameAndPasswd(username, passwd);
        }

        public void ChangeVerifyImg(String path)
        {
            changeMutex.WaitOne();
            mainForm.ChangeImg(path);
            changeMutex.ReleaseMutex();
        }

        public bool isReadyForCrawler()
        {
            if (mainForm != null)
            {
                return mainForm.IsReadyForCrawl;
            }
            return false;
        }

        public bool isServerLogined()
        {
            if (mainForm != null)
            {
                // step_judge runs first so that IsLogined is read after the form re-evaluates its
                // step.
                mainForm.step_judge();
                return mainForm.IsLogined;
                
            }
            return false;
        }
        //******线程
        public void StartToRun()
        {
            // Only one worker runs. workerThread is only cleared by the constructor, so after the worker
            // ends, a restart needs a new instance.
            if (isWorking || workerThread != null) return;
            isWorking = true;
            workerThread = new Thread(GrabThread);
            workerThread.IsBackground = true;
            workerThread.Start();
        }

        /// <summary>
        /// Only clears the flag; it does not wait for the worker to finish.
        /// </summary>
        public void StopRunning()
        {
            isWorking = false;
        }

        private object syncKwd = new object();
        private object syncRst = new object();

        /// <summary>
        /// Filled by AddKeywordToKeywordInfoList, which keeps entries unique by Content.
        /// </summary>
        private List<KeywordInfo> keywordInfoList = new List<KeywordInfo>();
        private Dictionary<String, KeywordInfo> keywordInfoDic = new Dictionary<String, KeywordInfo>();

        /// <summary>
        /// Null, empty and already-queued keywords are ignored. addWords does not make this check,
        /// so duplicates can still enter through GetResult.
        /// </summary>
        public void AddKeywordToKeywordList(String kwd)
        {
            lock (syncKwd)
            {
                if (!string.IsNullOrEmpty(kwd))
                {
                    if (!keywordsList.Contains(kwd))
                    {
                        keywordsList.Add(kwd);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Returns the newest entry without removing it, so the worker handles keywords last in,
        /// first out. Returns "" when the list is empty.
        /// </summary>
        public String GetKeywordFromKeywordList()
        {
            String ret = "";
            lock (syncKwd)
            {
                if (keywordsList.Count > 0)
                {
                    ret = keywordsList.Last();
                }
            }
            return ret;
        }

        /// <summary>
        /// List.Remove drops only the first match. If a keyword was queued twice, one copy stays
        /// and is fetched again.
        /// </summary>
        public void RemoveKeywordFromKeywordList(String kwd)
        {
            lock(syncKwd)
            {
                if (!string.IsNullOrEmpty(kwd))
                {
                    if (keywordsList.Contains(kwd))
                    {
                        keywordsList.Remove(kwd);
                        log.Error(String.Format("移除关键词========{0}==========", kwd));
                    }
                }
            }
        }

        /// <summary>
        /// The first stored page for a keyword wins. Later ones are dropped until that entry is
        /// removed.
        /// </summary>
        public void AddHtmlRstToHtmlResult(String kwd, String html)
        {
            lock (syncRst)
            {
                if (!string.IsNullOrEmpty(kwd) && !string.IsNullOrEmpty(html))
                {
                    if (!htmlResults.ContainsKey(kwd))
                    {
                        htmlResults.Add(kwd, html);
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" for a missing key or for a null or empty kwd.
        /// </summary>
        public String GetHtmlRstFromHtmlResult(String kwd)
        {
            String ret = "";
            lock (syncRst)
            {
                if (!string.IsNullOrEmpty(kwd))
                {
                    if (htmlResults.ContainsKey(kwd))
                    {
                        ret = htmlResults[kwd];
                    }
                }
            }
            return ret;
        }

        public void RemoveHtmlRstFromHtmlResult(String kwd)
        {
            lock (syncRst)
            {
                if (!string.IsNullOrEmpty(kwd))
                {
                    htmlResults.Remove(kwd);
                }
            }
        }

        private object syncAgKwd = new object();
        private object syncAgRst = new object();
        /// <summary>
        /// A linear search by Content keeps the list free of duplicates. Null entries and entries
        /// with empty Content are ignored.
        /// </summary>
        public void AddKeywordToKeywordInfoList(KeywordInfo ki)
        {
            lock (syncAgKwd)
            {
                if (null != ki)
                {
                    if (!string.IsNullOrEmpty(ki.Content))
                    {
                        bool isExist = false;
                        for (int i = 0; i < keywordInfoList.Count; i++)
                        {

                            if (keywordInfoList[i].Content == ki.Content)
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (!isExist)
                        {
                            keywordInfoList.Add(ki);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null whatever keywordInfoList holds.
        /// </summary>
        public KeywordInfo GetKeywordFromKeywordInfoList()
        {
            return null;
        }

        //以上foranalyze

        public String GetHtmlResult(String kwd)
        {
            String ret = "";
            if (string.IsNullOrEmpty(kwd))
            {
                return "";
            }
            // The test runs before the decrement, so the loop polls 61 times (count 60 down to 0)
            // with a one-second sleep after each miss, then gives up with "" after about a minute.
            // Unlike GetResult, it blocks with Thread.Sleep and leaves the page in htmlResults.
            int count = 60;
            while (count >= 0)
            {
                count--;
                ret = GetHtmlRstFromHtmlResult(kwd);
                if (string.IsNullOrEmpty(ret))
                {
                    Thread.Sleep(1000);
                    continue;
                }
                else
                {
                    break;
                }

            }
            return ret;
        }

        public String GetResult(String keywd)
        {
            // If the form is not at step 5, step_adjust gets one chance to reach a usable state.
            // On failure the keyword is not queued and "" is returned.
            if (mainForm.step != 5)
            {
                if (!mainForm.step_adjust())
                {
                    return "";
                }
            }
            wordMutex.WaitOne();
            // Dictionary.Add throws ArgumentException if this keyword is already waiting in
            // another GetResult call.
            wordState.Add(keywd, false);
            wordMutex.ReleaseMutex();

            var keywds = new List<String>();
            keywds.Add(keywd);
            // addWords skips the duplicate check of AddKeywordToKeywordList and also raises
            // wordNum.
            addWords(keywds);

            String res;
            // No timeout. Delay pumps messages while waiting; the worker started by StartToRun
            // (GrabThread) stores the page in htmlResults.
            while (true)
            {
                if (string.IsNullOrEmpty(GetHtmlRstFromHtmlResult(keywd)))
                {
                    Delay(200);
                }
                else
                {
                    // The entry is taken under wordMutex and then syncRst, in that order, and
                    // removed from both maps before returning.
                    wordMutex.WaitOne();
                    wordState.Remove(keywd);
                    lock (syncRst)
                    {
                        res = htmlResults[keywd];
                        htmlResults.Remove(keywd);
                    }
                    wordMutex.ReleaseMutex();
                    return res;
                }
            }
        }

        /// <summary>
        /// Element ids for the device radio buttons. SelectDevice indexes this array, so opt must
        /// be 0, 1 or 2, or the lookup throws IndexOutOfRangeException.
        /// </summary>
        readonly String[] deviceBtn = {"ctrlradioboxnewPlanDeviceAll", "ctrlradioboxnewPlanDevicePC", "ctrlradioboxnewPlanDevicePhone"};
        public void SelectDevice(int opt)
        {
            
            mainForm.ClickWebBtn(deviceBtn[opt]);
        }

        readonly String[] areaBtn = {"当前地域", "北京", "上海", "天津", "广东", "福建", "海南", "安徽", "贵州", "甘肃", "广西", "河北", "河南", "黑龙江", "湖北", "湖南", "吉林", "江苏", "江西", "辽宁", "内蒙古", "宁夏", "青海", "山东", "山西", "陕西", "四川", "西藏", "新疆", "云南", "浙江", "重庆", "香港", "台湾", "澳门", "日本", "其他国家" };
        /// <summary>
        /// opt is passed to the form as is, not translated through areaBtn.
        /// </summary>
        public void SelectArea(int opt)
        {
            mainForm.SelectArea(opt);
        }

        /// <summary>
        /// Elapsed time is an unsigned difference, so in the default unchecked context it stays
        /// correct across the tick-counter wrap: start 4294967290 and now 10 give 16 ms. Each 10 ms
        /// sleep is followed by DoEvents, which processes pending window messages of the calling
        /// thread while it waits.
        /// </summary>
        static void Delay(UInt32 ms)
        {
            UInt32 start = GetTickCount();

            while (GetTickCount() - start < ms)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

        }

        private void GrabThread()
        {
            try
            {
                // Each idle pass adds one and waits Delay(200). After 500 empty passes, at least
                // about 100 seconds, the worker fetches the fixed keyword "刷新", discards the
                // result and resets the count.
                int idleCount = 0;
                log.Error("GrabThread() Start...");
                while (isWorking)
                {
                    if (keywordsList.Count > 0)
                    {
                        idleCount = 0;
                        String kwd = GetKeywordFromKeywordList();
                        String rst = "";
                        bool ret = false;
                        // A failed fetch leaves rst empty, so the keyword stays queued and is
                        // tried again on the next pass unless a newer keyword has been appended.
                        ret = GrabWord(kwd, ref rst);
                        if (!string.IsNullOrEmpty(rst))
                        {
                            AddHtmlRstToHtmlResult(kwd, rst);
                            RemoveKeywordFromKeywordList(kwd);
                        }
                    }
                    else
                    {
                        if (idleCount < 500)
                        {
                            idleCount++;
                        }
                        else
                        {
                            idleCount = 0;
                            String rst = "";
                            GrabWord("刷新", ref rst);
                        }
                        Delay(200);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop. The finally block clears isWorking, but workerThread stays
                // set.
                log.Error(e.Message);
            }
            finally
            {
                isWorking = false;
                log.Error("GrabThread() End...");
            }
        }
        /// <summary>
        /// Batch variant. Under keywdMutex it copies the first wordNum entries and resets wordNum,
        /// then fetches them together through grabWords. For example, wordNum 2 and keywordsList
        /// [a, b, c] give kList [a, b]. Each success is stored and marked in wordState under
        /// wordMutex, then removed from keywordsList. Failed keywords stay queued but are not
        /// counted in wordNum again, and any exception is shown in a message box and ends the loop.
        /// </summary>
        private void grab()
        {
            try
            {
                log.Error("grab() start...");
                while (isWorking)
                {
                    keywdMutex.WaitOne();
                    int wnum = wordNum;
                    List<string> kList = new List<string>();
                    for (int i = 0; i < wnum; i++)
                    {
                        kList.Add(keywordsList[i]);

                    }
                    wordNum = 0;
                    keywdMutex.ReleaseMutex();

                    if (wnum == 0)
                    {
                        Delay(200);
                    }
                    else
                    {
                        bool[] ok = new bool[kList.Count];
                        List<string> results = new List<string>();
                        ok = grabWords(kList, ref results);

                        log.Debug("kList.Count=" + kList.Count);
                        for (int i = 0; i < kList.Count; i++)
                        {
                            log.Debug(i + "\t" + kList[i]);
                            if (ok[i])
                            {
                                wordMutex.WaitOne();
                                // Dictionary.Add throws if the keyword already has a page, which
                                // ends the loop through the catch block.
                                htmlResults.Add(kList[i], results[i]);
                                wordState[kList[i]] = true;
                                wordMutex.ReleaseMutex();

                                keywdMutex.WaitOne();
                                keywordsList.Remove(kList[i]);
                                keywdMutex.ReleaseMutex();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
            finally
            {
                log.Error("grag() end...");
            }
        }

        /// <summary>
        /// The count and the list are updated together under keywdMutex. syncKwd is also taken so
        /// the list change is ordered with the other keywordsList accessors.
        /// </summary>
        private void addWords(List<String> words)
        {
            keywdMutex.WaitOne();
            wordNum += words.Count;
            lock (syncKwd)
            {
                keywordsList.AddRange(words);
            }
            keywdMutex.ReleaseMutex();
        }

        /// <summary>
        /// With no form, rst is set to "" and false is returned, so callers treat it as a failed
        /// fetch.
        /// </summary>
        private bool GrabWord(String kwd, ref String rst)
        {
            if (mainForm != null)
            {
                return mainForm.GrabWord(kwd, ref rst);
            }
            rst = "";
            return false;
        }

        private bool[] grabWords(List<String> kList, ref List<String> results)
        {
            return mainForm.GrabWords(kList, ref results);
        }
        /// <summary>
        /// This setter and SetPassWord do nothing when no form exists.
        /// </summary>
        public void SetUserName(String user)
        {
            if (mainForm != null)
                mainForm.UserName = user;
        }

        public void SetPassWord(String passwd)
        {
            if (mainForm != null)
            {
                mainForm.PassWord = passwd;
            }
        }
    }
}
