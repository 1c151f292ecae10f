/*
 * Feeds Baidu rank requests from the shared QueueUtil queue to the rank service and writes an
 * answer for every request it takes into QueueUtil.resultMap, where callers blocked in
 * QueueUtil.GetResult pick it up. Start launches a background thread that runs Execute, which
 * loops forever: it dequeues a batch, checks the static account fields on AgResetService, checks
 * keyword quota, calls the cloud preview, then sleeps SleepTime. Successful keywords go through
 * PutPageInfoToResultSet, which removes them from the batch. Whatever is left goes to
 * HandleFailsResult, which records an error for each one. Both helpers add a map entry only when
 * the request has none, so the first answer for a request stands.
 */
using NorraTor.Function;
using GarraVia.Entity;
using System;
using System.Collections.Generic;

namespace GarraVia.Common
{
    /// <summary>
    /// Used as a process-wide singleton through GetInstance, although the public constructor still
    /// allows separate instances, each with its own loop flag.
    /// </summary>
    class BaiduRestWorker
    {
        /// <summary>
        /// Set true by Execute on the worker thread and false only when its loop ends, so Start
        /// skips creating a thread while a loop is running.
        /// </summary>
        private bool executing = false;
        /// <summary>
        /// Milliseconds slept after each pass. Since one request is taken per pass, the default
        /// 3000 allows at most about one Baidu page every 3 seconds, plus the time of the remote
        /// calls.
        /// </summary>
        public int SleepTime = 3000;

        public BaiduRestWorker()
        {

        }

        private static BaiduRestWorker instance;

        public static BaiduRestWorker GetInstance()
        {
            // Created on the first call and returned on every later call.
            if (instance == null)
            {
                instance = new BaiduRestWorker();
            }

            return instance;
        }

        public void Start()
        {
            if (!executing)
            {
                //背景线程
                System.Threading.Thread thread = new System.Threading.Thread(Execute);
                // A background thread does not keep the process alive, so the endless loop ends
                // with the application.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Runs until an exception escapes. An exception within one pass is logged, the pass's
        /// pending requests are answered as failed, and the loop goes on.
        /// </summary>
        public void Execute()
        {
            executing = true;
            // One service instance serves every pass: the account, quota and preview calls all go
            // through it, and PostAfterBid follows each preview call.
            AgResetService ser = new AgResetService();
            try
            {
                while (true)
                {
                    QueueUtil q = QueueUtil.GetInstance();
                    // device and pageNo are taken from the dequeued request, and pageNo stays -1
                    // when nothing was dequeued.
                    int device = 0;
                    int pageNo = -1;
                    List<KeywordAPI> parallels = new List<KeywordAPI>();
                    try
                    {
                    // The count is read outside the lock, and the inner loop checks it again under
                    // the lock before each Peek, so a queue emptied in between yields an empty
                    // batch.
                    if (q.queue.Count > 0)
                    {
                        lock (q.queue)
                        {
                            // Peek before Dequeue lets a request for a different page stay at the
                            // head for the next pass. The batch rule is one page per batch, and
                            // the break below ends the batch after its first request, so each pass
                            // takes exactly one request when the queue holds any.
                            while (q.queue.Count > 0)
                            {
                                KeywordAPI head = q.queue.Peek();
                                device = head.Device;
                                bool isEqualPageNo = true;//判断传进来的页码是否相同，只有相同的关键词才能set到同一个账户

                                if (pageNo == -1)
                                    pageNo = head.PageNo;
                                else
                                {
                                    if (pageNo != head.PageNo)
                                        isEqualPageNo = false;
                                }

                                if (isEqualPageNo)
                                {
                                    parallels.Add(q.queue.Dequeue());
                                }
                                else
                                {
                                    break;
                                }

                                if (parallels.Count == 1)
                                    break;//1个任务
                            }
                        }

                        // Per-keyword failures, filled either by the preview call through its out
                        // parameter or by the two local failure branches below.
                        Dictionary<string, Failure_preview> dictionary = null;


                        Dictionary<string, string> result = null;
                        // Calls the service only when an account is available: either a non-empty
                        // valid username, or both an MCC name and an MCC password. CheckAllusers
                        // in LocalRankExecute sets these static fields.
                        if (!string.IsNullOrEmpty(AgResetService.ValidUsername) || (!string.IsNullOrEmpty(AgResetService.MccUserName) && !string.IsNullOrEmpty(AgResetService.MccPassword)))
                        {
                            ObnoLorQuota quota = ser.GetRemainedQuota(AgResetService.ValidUsername, AgResetService.ValidUserpassword, AgResetService.IsMcc);//只关心keywordquota，不关心planQuota
                            // Only the keyword quota counts. For example, KeywordQuota 1000 with
                            // KwUsed 1000 leaves 0, so the pass fails every request with code
                            // -290001 instead of calling the preview.
                            if (quota.Success && quota.KeywordQuota - quota.KwUsed > 0)
                            {
                                // The request's page number is passed minus one, so page 1 goes
                                // out as 0. The result maps each keyword to a JSON string.
                                result = ser.GetPreviewFromBaiduCloud(parallels, device, Settings.GetInstance().GlobalRegion.RegionId, pageNo - 1, 1, out dictionary);
                                if (result != null && result.Keys.Count > 0)
                                {
                                    PutPageInfoToResultSet(result, parallels);
                                }
                                // Runs after every preview call, whether or not it returned
                                // results.
                                ser.PostAfterBid();
                            }
                            else
                            {
                                Failure_preview fail = new Failure_preview()
                                {
                                    Position = "_user",
                                    Code = -290001,
                                    Content = "用户quota已用完"
                                };

                                // One shared failure object is stored under each keyword in the
                                // batch. Because it is keyed by keyword, HandleFailsResult takes
                                // its per-keyword path rather than the "_user" path.
                                fail.Message = fail.Content;
                                dictionary = new Dictionary<string, Failure_preview>();

                                foreach (KeywordAPI k in parallels)
                                {
                                    string keyword = k.Keyword;
                                    // Duplicate keywords in a batch get a single entry, and the
                                    // extra requests are answered later by the fallback in
                                    // HandleFailsResult.
                                    if (!dictionary.ContainsKey(keyword))
                                        dictionary.Add(keyword, fail);
                                }
                            }
                        }
                        else
                        {
                            Failure_preview fail = new Failure_preview()
                            {
                                Position = "_user",
                                Code = -290000,
                                Content = string.IsNullOrEmpty(AgResetService.ErrMsg_check) ? "无可用账户或quota已用光" : "无法连接服务器",
                            };

                            fail.Message = fail.Content;
                            dictionary = new Dictionary<string, Failure_preview>();

                            foreach (KeywordAPI k in parallels)
                            {
                                string keyword = k.Keyword;
                                if (!dictionary.ContainsKey(keyword))
                                    dictionary.Add(keyword, fail);
                            }
                        }
                        // Also called when dictionary is null but parallels is non-empty, so any
                        // unmatched requests still get an answer.
                        if ((dictionary != null && dictionary.Keys.Count > 0) || parallels.Count > 0)
                        {
                            HandleFailsResult(dictionary, parallels);
                        }
                    }
                    }
                    catch (Exception e)
                    {
                        // Any exception in a pass answers every request still in the batch with
                        // the generic -1 failure, so no caller in QueueUtil.GetResult waits on
                        // them forever.
                        CLLog.Error(e.Message, e);
                        HandleFailsResult(null, parallels);
                    }
                    // Sleeps after every pass, empty or not, so an idle queue is polled once per
                    // SleepTime.
                    System.Threading.Thread.Sleep(SleepTime);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            // Reached only when an exception escapes the outer try. Clearing the flag lets a later
            // Start launch a new thread.
            executing = false;
        }

        private KeywordRecord GetKeywordRecord(KeywordAPI kapi)
        {
            // Only keyword and device are copied, and this minimal record is what the page parser
            // receives.
            KeywordRecord record = new KeywordRecord();
            record.Keyword = kapi.Keyword;
            record.Device = kapi.Device;
            return record;
        }

        /// <summary>
        /// 处理取得的result（本次成功任务）
        /// </summary>
        /// <param name="result"></param>
        /// <param name="keywordList"></param>
        void PutPageInfoToResultSet(Dictionary<string, string> result, List<KeywordAPI> keywordList)
        {
            try
            {
                if (result != null && result.Keys.Count > 0)
                {
                    // Collects the requests answered here so they can be removed from the caller's
                    // list after the loop, because removing inside the foreach would break the
                    // enumeration.
                    List<KeywordAPI> parallel = new List<KeywordAPI>();
                    foreach (KeywordAPI kw in keywordList)
                    {
                        string keyword = kw.Keyword;
                        if (result.ContainsKey(keyword))
                        {
                            string jsonStr = result[keyword];
                            parallel.Add(kw);
                            // Each keyword's JSON string is parsed into one page record, whose
                            // status is then forced to Done.
                            PageRecord pageRecord = CrawlerTool.GetPageRecord(GetKeywordRecord(kw), 1, jsonStr, 0, true);
                            pageRecord.StatusInfo = PageRecord.Status.Done;
                            if (pageRecord.RecordItems == null)
                            {
                                // An empty array marks the page as successfully parsed with no
                                // items. A null array is treated as a failed page by
                                // executeLocalRankMonitor.
                                pageRecord.RecordItems = new RecordItem[] { };
                            }
                            QueueUtil q = QueueUtil.GetInstance();
                            lock (q.resultMap)
                            {
                                // A request that already has an entry keeps it, and the new record
                                // is dropped.
                                if (!q.resultMap.ContainsKey(kw))
                                {
                                    q.resultMap.Add(kw, new PageRecordV2(pageRecord));
                                }
                            }
                        }
                        else
                        {
                            // A keyword missing from the result stays in the list, and
                            // HandleFailsResult answers it.
                            CLLog.Error("result里不包含" + keyword);
                        }
                    }

                    foreach (KeywordAPI item in parallel)
                    {
                        // Removing from keywordList changes the caller's parallels list, so only
                        // unanswered requests reach HandleFailsResult.
                        keywordList.Remove(item);
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 处理取得的fails(本次失败任务)
        /// </summary>
        /// <param name="failDic"></param>
        /// <param name="keywordList"></param>
        private void HandleFailsResult(Dictionary<string, Failure_preview> failDic, List<KeywordAPI> keywordList)
        {
            try
            {
                Failure_preview fail = null;
                List<KeywordAPI> parallel = new List<KeywordAPI>();
                QueueUtil q = QueueUtil.GetInstance();
                // failDic is null when called from the catch in Execute. In that case every
                // request in keywordList gets the generic failure below.
                if (failDic != null)
                {
                    foreach (string keyword in failDic.Keys)
                    {
                        fail = failDic[keyword];
                        int code = fail.Code;
                        string message = fail.Message;
                        //site(百度云接口又有可能返回参数问题，就把该任务变为整组失败任务来处理)
                        if (keyword == "_user" || keyword == "_params")//用户quota已用尽 || 参数错误
                        {
                            // A failure keyed "_user" or "_params" applies to every remaining
                            // request in the batch, with that key stored as Keyword, and the break
                            // ends the scan of failDic.
                            foreach (KeywordAPI kw in keywordList)
                            {
                                PageRecordV2 requestEntity = new PageRecordV2();
                                requestEntity.Keyword = keyword;
                                requestEntity.PageNo = kw.PageNo;
                                requestEntity.Description = message;
                                requestEntity.ErrorCode = code;
                                requestEntity.StatusInfo = PageRecord.Status.Parse;
                                parallel.Add(kw);

                                lock (q.resultMap)
                                {
                                    if (!q.resultMap.ContainsKey(kw))
                                        q.resultMap.Add(kw, requestEntity);
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Any other key is matched to the first request with the same keyword
                            // text. With two requests for "abc", only the first is answered here.
                            PageRecordV2 requestEntity = new PageRecordV2();
                            requestEntity.Keyword = keyword;
                            requestEntity.Description = message;
                            requestEntity.ErrorCode = code;
                            requestEntity.StatusInfo = PageRecord.Status.Parse;

                            KeywordAPI find = FindKeywordAPI(keywordList, keyword);
                            if (find != null)
                            {
                                parallel.Add(find);
                                lock (q.resultMap)
                                {
                                    if (!q.resultMap.ContainsKey(find))
                                    {
                                        q.resultMap.Add(find, requestEntity);
                                    }
                                }
                            }
                            else
                            {
                                CLLog.Error("未能在keywordList里找到" + keyword);
                            }
                        }
                    }
                }

                // Answered requests are removed only after the dictionary loop, so the batch is
                // not changed while it is being scanned.
                foreach (KeywordAPI k in parallel)
                {
                    keywordList.Remove(k);
                }


                //当fails和result加起来都彻底匹配不了keywordList时，则直接打入结果
                if (keywordList.Count > 0)
                {
                    CLLog.Error("调用百度云接口之后，发生逻辑错误！");
                    foreach (KeywordAPI kw in keywordList)
                    {
                        // Each leftover request gets error code -1 and the retry message, with
                        // status Parse as in the other failure entries here.
                        PageRecordV2 requestEntity = new PageRecordV2();
                        requestEntity.Keyword = kw.Keyword;
                        requestEntity.PageNo = kw.PageNo;
                        requestEntity.Description = "调用失败，请稍后重试！";
                        requestEntity.ErrorCode = -1;
                        requestEntity.StatusInfo = PageRecord.Status.Parse;
                        parallel.Add(kw);
                        lock (q.resultMap)
                        {
                            if (!q.resultMap.ContainsKey(kw))
                                q.resultMap.Add(kw, requestEntity);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 根据字符串查找KeywordAPI
        /// </summary>
        /// <param name="name">关键词</param>
        /// <returns></returns>
        private KeywordAPI FindKeywordAPI(List<KeywordAPI> keywordList, string name)
        {
            // Linear scan by exact, case-sensitive keyword text. Returns null when no request
            // matches.
            KeywordAPI find = null;
            foreach (KeywordAPI kw in keywordList)
            {
                if (kw.Keyword == name)
                {
                    find = kw;
                    break;
                }
            }
            return find;
        }
    }
}
