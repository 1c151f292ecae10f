/*
 * Runs local rank monitoring for keywords grouped by search engine. The constructor that takes a
 * region sets the global region and starts CommonWorker's loop. Execute starts BaiduRestWorker,
 * then for each engine makes a new thread pool, picks an account for the Baidu engines and queues
 * that engine's keywords. Each keyword is processed page by page: Baidu and Baidu mobile pages go
 * through QueueUtil to BaiduRestWorker, the others through CommonWorker, and each page call blocks
 * until its worker posts an answer. ShowMsg reports every finished page, and Finished is raised
 * once every engine has been queued.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GarraVia.Entity;
using NorraTor.Function;
using NorraTor.Controls;

namespace GarraVia.Common
{
    public class LocalRankExecute : IExecuteable
    {
        public event I_Event_Show ShowMsg;
        public event I_Event_Finished Finished;
        private Thread baiduRankThread = null;
        private Thread sogouRankThread = null;
        private AGThreadPool sogouThreadPool = null;
        private AGThreadPool baiduThreadPool = null;
        private AGThreadPool qihooThreadPool = null;
        private AGThreadPool baiduMobileThreadPool = null;

        private Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null;
        private MonitorType monitorType = MonitorType.RankMonitor;
        /// <summary>
        /// Counts engines handed to rankBySEType, and Finished fires when it equals the number of
        /// engines in keywordDic. It is never reset, so it keeps counting across calls on one
        /// instance.
        /// </summary>
        private int seCnt = 0;
        /// <summary>
        /// Guards seCnt and the Finished check.
        /// </summary>
        private object _lock = new object();

        //刷新客户端时提前设置好全局设定
        private RemoteRegion region = null;

        public LocalRankExecute(MonitorType monitorType)
        {
            this.monitorType = monitorType;
        }

        /// <summary>
        /// Only this constructor starts the CommonWorker loop. With the other constructor,
        /// non-Baidu requests are answered only if CommonWorker is already running.
        /// </summary>
        public LocalRankExecute(MonitorType monitorType,RemoteRegion region)
        {
            this.monitorType = monitorType;
            this.region = region;
            // Stored globally because BaiduRestWorker reads Settings.GlobalRegion for every
            // preview call.
            Settings.GetInstance().GlobalRegion = region;
            //Thread 队列不断检查解析任务
            CommonWorker commonWorker = CommonWorker.GetInstance();
            commonWorker.Start(commonWorker.CrawlRankPage);
        }

        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            // Start does nothing if the Baidu loop is already running, so repeated Execute calls
            // share one worker thread.
            BaiduRestWorker.GetInstance().Start();

            this.keywordDic = keywordDic;
            // rankBySEType runs on the calling thread for each engine in turn.
            foreach (SearchEngine se in keywordDic.Keys)
            {
                rankBySEType(se);
            }
            // Returns 0 regardless of outcome.
            return 0;
        }

        /// <summary>
        /// 停止工作
        /// </summary>
        /// <returns></returns>
        public int Stop()
        {
            // Returns 1 unless an exception escapes the pool cancellations, in which case it
            // returns 0. Exceptions from Abort are logged and do not change the result.
            int returnValue = 1;
            try
            {
                
                if (baiduRankThread != null)
                {
                    // Both these thread fields are never assigned here, so only the pool
                    // cancellations below have any effect.
                    try{
                        baiduRankThread.Abort();
                    }catch(Exception e){
                        CLLog.Error(e.Message, e);
                    }
                }
                if (sogouRankThread != null)
                {
                    try
                    {
                        sogouRankThread.Abort();
                    }
                    catch (Exception e)
                    {
                        CLLog.Error(e.Message, e);
                    }
                }
                if (baiduThreadPool != null)
                {
                    baiduThreadPool.CancelExcution();
                }
                if (sogouThreadPool != null)
                {
                    sogouThreadPool.CancelExcution();
                }
                if (qihooThreadPool != null)
                {
                    qihooThreadPool.CancelExcution();
                }
                if (baiduMobileThreadPool != null)
                {
                    baiduMobileThreadPool.CancelExcution();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                returnValue = 0;
            }
            return returnValue;
        }

        /// <summary>
        /// 注册后语显示消息
        /// </summary>
        /// <param name="eventShow">显示消息的函数</param>
        public void AddShowEvent(I_Event_Show eventShow)
        {
            ShowMsg += eventShow;
        }
        /// <summary>
        /// 注册完成后的事件
        /// </summary>
        /// <param name="eventFinished">执行的函数</param>
        public void AddFinishedEvent(I_Event_Finished eventFinished)
        {
            Finished += eventFinished;
        }

        /// <summary>
        /// 帐户检测
        /// </summary>
        /// <returns></returns>
        private bool CheckAllusers()
        {
            // Takes the first account in UserDic's enumeration order that passes the service check
            // and copies its credentials into AgResetService's static fields, which
            // BaiduRestWorker reads on every pass. If no account passes, or an exception occurs,
            // those fields keep their earlier values and false is returned.
            bool result = false;
            try
            {
                AgResetService ser = new AgResetService();

                Dictionary<string, AccountInfo> userDic = Settings.GetInstance().UserDic;
                if (userDic != null && userDic.Keys.Count > 0)
                {
                    foreach (string accName in userDic.Keys)
                    {
                        string accPassword = userDic[accName].accpassword;
                        string mccAccName = userDic[accName].mccname;
                        string mccAccPassword = userDic[accName].mccpassword;
                        bool isMcc = userDic[accName].isMcc;
                        if (ser.IsUserPasswordValid(accName, accPassword, mccAccName, mccAccPassword,isMcc))
                        {
                            AgResetService.ValidUsername = accName;
                            AgResetService.ValidUserpassword = accPassword;
                            AgResetService.MccUserName = mccAccName;
                            AgResetService.MccPassword = mccAccPassword;
                            AgResetService.IsMcc = isMcc;
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return result;
        }

        private void rankBySEType(object se)
        {
            SearchEngine searchEngine = (SearchEngine)se;
            List<object> list = new List<object>();

            // A fresh pool replaces any earlier one for this engine family, so Stop cancels only
            // the latest pool of each family.
            AGThreadPool threadPool = getThreadPoolBySearchEngine(searchEngine);
            if (threadPool != null)
                threadPool.Frequency = getFrequency(searchEngine);
            // Accounts are checked again for each Baidu engine. The return value is not used here,
            // because BaiduRestWorker checks the static fields itself.
            if (searchEngine == SearchEngine.BAIDU || searchEngine == SearchEngine.BAIDUMOBILE)
                CheckAllusers();
            for (int i = 0; i < keywordDic[searchEngine].Count; i++)
            {
                list.Add(keywordDic[searchEngine][i]);
            }

            // The keywords are passed to the pool with taskRankMonitor as the callback. An engine
            // with no pool skips this step but still counts toward Finished.
            if (threadPool != null)
                threadPool.QueueUserWorkItem(taskRankMonitor, list);
            lock (_lock)
            {
                seCnt++;
                // Finished is tied to engines reaching this point, not to the monitoring work the
                // pools run.
                if (seCnt == keywordDic.Keys.Count)
                {
                    if (Finished != null)
                        Finished();
                }
            }

        }

        /// <summary>
        /// Each call creates a new pool for its engine family and replaces the stored one. An
        /// unknown engine returns null, and its keywords are not queued.
        /// </summary>
        private AGThreadPool getThreadPoolBySearchEngine(SearchEngine se)
        {
            AGThreadPool threadpool = null;
            if (se == SearchEngine.SOGOU || se == SearchEngine.SOGOUMOBILE)
            {
                sogouThreadPool = new AGThreadPool();
                threadpool = sogouThreadPool;
            }
            else if (se == SearchEngine.BAIDU)
            {
                baiduThreadPool = new AGThreadPool();
                threadpool = baiduThreadPool;
            }
            else if (se == SearchEngine.BAIDUMOBILE)
            {
                baiduMobileThreadPool = new AGThreadPool();
                threadpool = baiduMobileThreadPool;
            }
            else if (se == SearchEngine.QIHOO || se == SearchEngine.QIHOOMOBILE)
            {
                qihooThreadPool = new AGThreadPool();
                threadpool = qihooThreadPool;
            }
            return threadpool;
        }

        private int getFrequency(SearchEngine seType)
        {
            // Unlisted engines, including the mobile ones, get 30. For example, BAIDU gives 120
            // while BAIDUMOBILE gives 30.
            int frequency = 30;
            switch (seType)
            {
                case SearchEngine.BAIDU: frequency = 120; break;
                case SearchEngine.GOOGLE: frequency = 30; break;
                case SearchEngine.SOGOU: frequency = 50; break;
                case SearchEngine.QIHOO: frequency = 50; break;
            }
            return frequency;
        }

        private void taskRankMonitor(object obj)
        {
            try
            {
                // The cast yields null for anything that is not a KeywordRecord. Any exception
                // from monitoring is logged here rather than passed to the pool.
                KeywordRecord record = obj as KeywordRecord;
                executeLocalRankMonitor(record);
            }
            catch (Exception e)
            {
                CLLog.Error("排名监测出错！", e);
            }
        }

        private void executeLocalRankMonitor(KeywordRecord keywordRecord)
        {
            keywordRecord.Date = DateTime.Now;
            keywordRecord.Status = MonitorStatus.RUNNING;
            try
            {
                bool result = true;
                // Pages 1 to PageCount are fetched in order, each blocking until its worker
                // answers, so a record with PageCount 3 makes three sequential waits.
                for (int pageNo = 1; pageNo <= keywordRecord.PageCount; pageNo++)
                {
                    PageRecord pageRecord = GetPageRecord(keywordRecord, pageNo, monitorType, false);
                    pageRecord.PageNo = pageNo;
                    // Add throws if the record already holds that page number, so a record must
                    // start with empty page dictionaries.
                    keywordRecord.PageRecordInfoDic.Add(pageNo, pageRecord);
                    keywordRecord.RecordMsgDic.Add(pageNo, pageRecord.Description);
                    // A null RecordItems marks the page as failed. One failed page makes the whole
                    // record FAIL, while the remaining pages are still fetched.
                    if (pageRecord.RecordItems == null)
                    {
                        result = false;
                    }
                    if (ShowMsg != null)
                        ShowMsg(keywordRecord, pageNo);
                }
                if (result)
                    keywordRecord.Status = MonitorStatus.DONE;
                else
                    keywordRecord.Status = MonitorStatus.FAIL;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                throw e;
            }
        }

        private PageRecordV2 GetPageRecord(KeywordRecord record, int pageNo, MonitorType type, bool isSaveDp)
        {
            // Only the Baidu engines use the REST queue, and for them the monitor type and
            // isSaveDp are not passed on.
            if (record.Se == SearchEngine.BAIDU || record.Se == SearchEngine.BAIDUMOBILE)
            {
                return GetPageRecordByBaidu(record, pageNo);
            }
            else
            {
                return GetPageRecordByMedia(record, pageNo, type, isSaveDp);
            }
        }

        private PageRecordV2 GetPageRecordByMedia(KeywordRecord record, int pageNo, MonitorType type, bool isSaveDp)
        {
            RequestEntityV1 entity = new RequestEntityV1()
            {
                KeywordRecord = record,
                Page = pageNo,
                Mtype = type,
                IsSaveDp = isSaveDp
            };

            // The entity passed to Put is the same object used as the result key, so GetResult
            // finds the entry written for this request.
            CommonWorker.GetInstance().Put(entity);

            return CommonWorker.GetInstance().GetResult(entity);
        }

        private PageRecordV2 GetPageRecordByBaidu(KeywordRecord record, int pageNo)
        {
            PageRecordV2 pageRecord = null;
            try
            {
                KeywordAPI api = new KeywordAPI();

                api.Keyword = record.Keyword;
                api.PageNo = pageNo;
                api.Device = record.Device;

                // The KeywordAPI object is both the queued request and the result key. GetResult
                // has no timeout, so this waits until BaiduRestWorker answers, and null is
                // returned only if an exception occurs.
                QueueUtil.GetInstance().Put(api);

                pageRecord = QueueUtil.GetInstance().GetResult(api);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return pageRecord;
        }
    }
}
