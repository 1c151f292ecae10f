/*
 * Creates, updates or deletes keywords for each account through a cached per-account API object,
 * and writes one tab-separated result line per keyword to a shared record file. UploadKeywords
 * walks the account-to-keywords map. With uploadByID it sends the keywords straight to the update
 * or delete call. Otherwise MatchKeywordsByAPI first resolves plan, unit and keyword IDs from
 * names, and the matched, unmatched and ignored groups are then updated, created, deleted or
 * recorded as failed. Each send goes out either in one call or, with kwBatchUploadMulti, in up to
 * ten parallel tasks that write into the shared resultList array before CollectGroupResults reads
 * it back, with leftover groups sent in sequence. Tunables come from appSettings in the
 * constructor, and recordFileName is reset before every send to pick the per-account submit log
 * that AppUpdateLog appends to.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.DataViewer.DataViewer.BatchOperate;
using NorraTor.Entity;
using NorraTor.Function;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Keeps per-upload state in instance fields: recordFileName selects the submit log, resultList
    /// receives task replies, and cacheKeywords gathers keywords fetched by pool threads. One
    /// instance therefore handles one upload at a time for that state to stay consistent.
    /// </summary>
    class BaiduKeywordUploader : IKeywordUploader
    {
        /// <summary>
        /// Media type key used for the API cache lookup, GetAccountInfo, the first column of every
        /// record line, and every DefaultSettings value when new plans and units are built.
        /// </summary>
        private const int media = (int)MediaType.Baidu;

        /// <summary>
        /// Default used when keywordsize_baidu is absent from appSettings; the constructor replaces
        /// it when the key exists.
        /// </summary>
        private int batchlimit = 10000;
        /// <summary>
        /// Number of distinct unit IDs sent in one keyword query during matching, both in the
        /// single-thread loop and in each thread-pool work item. Default 10, replaced by
        /// adgroupsize_baidu.
        /// </summary>
        private int unitidlimit = 10;
        /// <summary>
        /// Chooses how step three of MatchKeywordsByAPI fetches account keywords: true queues unit
        /// batches on an AGThreadPool, false queries them one batch after another on the calling
        /// thread.
        /// </summary>
        private bool usethreadpool = false;
        /// <summary>
        /// When true, UploadKeywordByID, CreateKeywords and DeleteKeywordsByID split the list into
        /// groups, send up to ten of them as parallel tasks and then pause for sleepSeconds; when
        /// false, each of them sends the whole list in one call.
        /// </summary>
        private bool kwBatchUploadMulti = false;
        /// <summary>
        /// Passed to AGThreadPool as both constructor arguments and as the last EnQueueUserWorkItem
        /// argument when keywords are fetched in parallel. Default 30.
        /// </summary>
        private int maxthread_upload = 30;
        /// <summary>
        /// Divisor for the group size of the multi-task send: batchsize = ceil(BatchLimit /
        /// kwThreadCount). With BatchLimit 10000 and the default 10, each group holds 1000
        /// keywords; with 20, each holds 500, so twice as many groups compete for the same ten task
        /// slots.
        /// </summary>
        private int kwThreadCount = 10;

        /// <summary>
        /// Number of distinct plan IDs per GetUnitByIds call in step two of MatchKeywordsByAPI.
        /// </summary>
        private const int planidlimit = 100;
        /// <summary>
        /// Field initializers run before the constructor body. If kwBatchCount is missing from
        /// appSettings, the indexer gives null and ToString throws, so construction fails.
        /// </summary>
        private string batchCount = ConfigurationSettings.AppSettings["kwBatchCount"].ToString();
        /// <summary>
        /// True sends updates, plus creates for names that did not match; false sends deletes. It
        /// is set once per instance and applies to every account.
        /// </summary>
        private bool isUpdate;
        /// <summary>
        /// True trusts the incoming KeywordId values and skips name matching; false resolves plan,
        /// unit and keyword IDs from their names first.
        /// </summary>
        private bool uploadByID;
        /// <summary>
        /// Result file that both AppendKeywordRecords overloads append to. It is distinct from
        /// MyRecordPath, which receives the submit log written by AppUpdateLog.
        /// </summary>
        private string recordPath;
        /// <summary>
        /// Read only in UploadKeywordsAfterMatch: true creates missing plans and units so their
        /// keywords can still be created; false records those keywords as failed.
        /// </summary>
        private bool addPlan;

        /// <summary>
        /// Empty until the first send. UploadKeywordByID, CreateKeywords and DeleteKeywordsByID
        /// each set it to the account name plus a minute timestamp, so sends for one account within
        /// the same minute share one log file.
        /// </summary>
        string recordFileName = string.Empty;

         /// <summary>
         /// Relative path, resolved against the process's current directory, of the form
         /// uploadrecords/name_(yyyyMMddHHmm) using the platform separator. The folder is not
         /// created here, so the FileStream in AppUpdateLog needs it to exist already.
         /// </summary>
         string MyRecordPath
        {
            get
            {
                return "uploadrecords" + Path.DirectorySeparatorChar + recordFileName;
            }
        }

        /// <summary>
        /// Copies the four mode flags and sets BatchLimit from kwBatchCount. It then checks the
        /// config keys one by one, so each tunable is replaced only when its key is present and
        /// otherwise keeps its field default.
        /// </summary>
        public BaiduKeywordUploader(bool isUpdate, bool uploadByID, string recordPath, bool addPlan)
        {
            this.isUpdate = isUpdate;
            this.uploadByID = uploadByID;
            this.recordPath = recordPath;
            this.addPlan = addPlan;
            // int.Parse throws FormatException for a non-numeric kwBatchCount, which stops
            // construction.
            this.BatchLimit = int.Parse(batchCount);

            // Looping over AllKeys instead of reading each key directly avoids calling ToString on
            // a missing key. Convert.ToInt32 still throws for a key that is present but holds
            // non-numeric text.
            foreach (string key in ConfigurationSettings.AppSettings.AllKeys)
            {
                if (key == "adgroupsize_baidu")
                {
                    unitidlimit = Convert.ToInt32(ConfigurationSettings.AppSettings["adgroupsize_baidu"].ToString());
                    CLLog.Info("unitidlimit=" + unitidlimit); 
                }
                else if (key == "keywordsize_baidu")
                {
                    batchlimit = Convert.ToInt32(ConfigurationSettings.AppSettings["keywordsize_baidu"].ToString());
                }
                else if (key == "maxthread_upload")
                {
                    maxthread_upload = Convert.ToInt32(ConfigurationSettings.AppSettings["maxthread_upload"].ToString());
                }              
                else if(key=="usethreadpool")
                {
                    // The comparison ignores case, so True or TRUE turns the flag on; any other
                    // text, empty included, turns it off.
                    usethreadpool=ConfigurationSettings.AppSettings["usethreadpool"].ToString().ToLower()=="true";
                }
                else if (key == "kwBatchUploadMulti")
                {
                    kwBatchUploadMulti = ConfigurationSettings.AppSettings["kwBatchUploadMulti"].ToString().ToLower() == "true";
                }
                else if (key == "kwThreadCount")
                {
                    kwThreadCount = Convert.ToInt32(ConfigurationSettings.AppSettings["kwThreadCount"].ToString());
                }

            }
        }

        /// <summary>
        /// Processes accounts one at a time and returns the sum of their success counts. IsSucced
        /// becomes true only when the whole loop finishes. An exception stops the loop, so later
        /// accounts are neither sent nor recorded, while ret still returns what earlier accounts
        /// achieved.
        /// </summary>
        public override int UploadKeywords(Dictionary<string, List<SEKeyword>> accKwDic, ref bool IsSucced)
        {
            int ret = 0;
            
            try
            {
                foreach (string accname in accKwDic.Keys)
                {
                    // Dictionary keys cannot be null, so this branch catches the empty name. Its
                    // keywords count toward progress but get no record line.
                    if (string.IsNullOrEmpty(accname))
                    {
                        ReportProgressValue(accKwDic[accname].Count);
                        continue;
                    }

                    string errmsg = null;

                    // The start message appears only when no API object for this media and account
                    // is cached yet, that is, on the account's first use.
                    if (AGAPICache.AgAPIs == null || !AGAPICache.AgAPIs.ContainsKey(media) || !AGAPICache.AgAPIs[media].ContainsKey(accname))
                    {
                        InvokeAppendText(string.Format("开始初始化账户：{0}", accname));
                    }
                    // When this comes back null, errmsg is what the final else branch writes as
                    // the failure detail for every keyword of the account.
                    AGAPI.AGAPI agapi = AGAPICache.GetAPIPro(media, accname, ref errmsg);//队列获取现有的api
                    List<SEKeyword> keywords = accKwDic[accname];

                    if (agapi!=null)
                    {
                        // CheckTabsByAcc returns false only when the tab check throws. The account
                        // is then recorded with the paused text and skipped.
                        bool tabExists = this.CheckTabsByAcc(keywords, agapi);
                        if (tabExists == false)
                        {
                            InvokeAppendText(string.Format("账户初始化失败：{0} - {1}", accname, "账户暂停"));
                            AppendKeywordRecords(accname, keywords, null, false, "账户暂停");
                            continue;
                        }

                        // A paused account has all its keywords recorded as failed and nothing
                        // sent for it.
                        TalneVan accinfo = this.GetAccountInfo(media, accname);

                        if (accinfo.IsPaused == false)//非账户暂停
                        {
                            InvokeAppendText(string.Format("[{0}] 开始上传{1}个关键词", accname, keywords.Count));
                            // There are four modes: update by ID, delete by ID, match then update
                            // and create, and match then delete. For match then update, ret grows
                            // by updates plus creates, so 40 updated and 12 created add 52.
                            if (uploadByID)
                            {
                                if (isUpdate)
                                {
                                    BatchUploadResult kwResult = UploadKeywordByID(accname, keywords, agapi.clService);
                                    ret += kwResult.SuccessUpdateKeywordCnt;
                                }
                                else
                                {
                                    BatchUploadResult kwResult = DeleteKeywordsByID(accname, keywords, agapi.clService);
                                    ret += kwResult.SuccessDeleteKeywordCnt;
                                }
                            }
                            else
                            {
                                // Matching runs with IsDeepLink off, and GetKeywords turns it off
                                // again for every query. That is why it must be switched back on
                                // before the update send.
                                agapi.Authheader.IsDeepLink = false;

                                KeywordMatchInfo matchResult = MatchKeywordsByAPI(accname, keywords, agapi);

                                if (isUpdate)
                                {
                                    // The flag is turned on only for the match-then-update send.
                                    // The delete path and both by-ID paths keep whatever value the
                                    // cached API object already holds.
                                    agapi.Authheader.IsDeepLink = true;
                                    BatchUploadResult kwResult = UploadKeywordsAfterMatch(accname, matchResult, agapi.clService);
                                    ret += kwResult.SuccessUpdateKeywordCnt + kwResult.SuccessCreateKeywordCnt;
                                }
                                else
                                {
                                    BatchUploadResult kwResult = DeleteKeywordsAfterMatch(accname, matchResult, agapi.clService);
                                    ret += kwResult.SuccessDeleteKeywordCnt;
                                }
                            }
                        }
                        else
                        {
                            InvokeAppendText(string.Format("账户初始化失败：{0} - {1}", accname, "账户暂停"));
                            AppendKeywordRecords(accname, keywords, null, false, "账户暂停");
                        }
                    }
                    else
                    {
                        InvokeAppendText(string.Format("账户初始化失败：{0} - {1}", accname, errmsg));
                        AppendKeywordRecords(accname, keywords, null, false, errmsg);
                    }

                    // Progress advances by the account's full keyword count on every path that
                    // reaches here, whether the keywords succeeded or failed.
                    ReportProgressValue(keywords.Count);
                }

                IsSucced = true;
            }
            catch (Exception ex)
            {
                // The exception text goes to the log, and only a generic line reaches the UI.
                InvokeAppendText(string.Format("BaiduKeywordUploader---UploadKeywords执行报错"));
                CLLog.Error(ex.Message, ex);
                IsSucced = false;
            }

            return ret;
        }

        /// <summary>
        /// 检查输入关键词中的标签是否真实存在
        /// </summary>
        public bool CheckTabsByAcc(List<SEKeyword> list, AGAPI.AGAPI agAPI)
        {
            // Returns false only when fetching the account tabs with argument 11, or reading a
            // keyword's Tabs, throws. The exception is logged, and UploadKeywords then records the
            // whole account as paused.
            bool returnFlag = true;
            try
            {


                SETabs[] tabs = agAPI.GetAccountTabs(11);

                foreach (SEKeyword sek in list)
                {
                    int[] tabIDs = sek.Tabs;
                }
            }
            catch (Exception ex)
            {
                returnFlag = false;
                this.InvokeAppendText(string.Format("关键词中标签校验出现异常，请检查，用户暂停"));
                CLLog.Error(ex.Message, ex);
            }
            return returnFlag;
        }

             

        #region content

        /// <summary>
        /// Sends keywords that already carry their KeywordId as updates. recordFileName is reset
        /// and the submitted list logged before sending. sleepSeconds must exist in appSettings and
        /// be numeric, otherwise this throws before any keyword is sent.
        /// </summary>
        private BatchUploadResult UploadKeywordByID(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            BatchUploadResult batchResult = new BatchUploadResult();
            recordFileName = accname + "_(" + DateTime.Now.ToString("yyyyMMddHHmm") + ")";
            FileInfo tempFile = new FileInfo(MyRecordPath);

            AppUpdateLog("本次提交媒体关键词数量：" + keywords.Count(), keywords);

            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());

            if (kwBatchUploadMulti)
            {
                List<BatchUploadResult> resultList = BatchUploadKWUpdateByMultiThreads(accname, keywords, clservice);

               // Only successful update counts are summed. Faulted groups add no entry, so they
               // count as zero here; their keywords were already recorded as failed.
               batchResult.SuccessUpdateKeywordCnt = resultList.Sum(x => x.SuccessUpdateKeywordCnt);

               // With sleepSeconds set to 3, this waits 3000 ms after every group is done; the
               // single-call path never pauses.
               Thread.Sleep(sleepSeconds * 1000);
            }
            else
            {
                // One call with the whole list, which updateKeywords retries on exception. A fifth
                // exception propagates to the caller's catch.
                OperResult updateOr = this.updateKeywords(keywords, clservice);
                batchResult = getUpdateResultData(accname, keywords, updateOr);
            }
            return batchResult;
        }

        /// <summary>
        /// Same flow as UploadKeywordByID but through AddKeywordV2, counting creates instead of
        /// updates. It is called only from UploadKeywordsAfterMatch, whose catch absorbs any
        /// exception.
        /// </summary>
        private BatchUploadResult CreateKeywords(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            BatchUploadResult batchResult = new BatchUploadResult();
            recordFileName = accname + "_(" + DateTime.Now.ToString("yyyyMMddHHmm") + ")";
            FileInfo tempFile = new FileInfo(MyRecordPath);

            AppUpdateLog("本次提交媒体关键词数量：" + keywords.Count(), keywords);

            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());
            if (kwBatchUploadMulti)
            {
                List<BatchUploadResult> resultList = BatchUploadKWAddByMultiThreads(accname, keywords, clservice);

                batchResult.SuccessCreateKeywordCnt = resultList.Sum(x => x.SuccessCreateKeywordCnt);

                Thread.Sleep(sleepSeconds * 1000);
            }
            else
            {
                OperResult createOr = this.createKeywords(keywords, clservice);
                // getAddResultData copies the new IDs back onto the input keywords before writing
                // their records.
                batchResult = getAddResultData(accname, keywords, createOr);
            }
            return batchResult;
        }

        /// <summary>
        /// Delete counterpart of UploadKeywordByID. The single-call path uses DeleteKeywordsByAPI,
        /// which has no retry, so one failed call propagates at once.
        /// </summary>
        private BatchUploadResult DeleteKeywordsByID(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            BatchUploadResult batchResult = new BatchUploadResult();
            recordFileName = accname + "_(" + DateTime.Now.ToString("yyyyMMddHHmm") + ")";
            FileInfo tempFile = new FileInfo(MyRecordPath);

            AppUpdateLog("本次提交媒体关键词数量：" + keywords.Count(), keywords);

            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());

            if (kwBatchUploadMulti)
            {
                List<BatchUploadResult> resultList = BatchUploadKWDelByMultiThreads(accname, keywords, clservice);

                batchResult.SuccessDeleteKeywordCnt = resultList.Sum(x => x.SuccessDeleteKeywordCnt);
                 Thread.Sleep(sleepSeconds * 1000);
            }
            else
            {
                OperResult delOr = this.DeleteKeywordsByAPI(keywords, clservice);
                batchResult = getDelResultData(accname, keywords, delOr);
            }
            return batchResult;
        }

        /// <summary>
        /// 添加---任务
        /// </summary>
        /// <param name="list"></param>
        /// <param name="clservice"></param>
        /// <param name="i"></param>
        private void DoTaskJob(List<SEKeyword> list, CLService clservice, int i, string type)
        {
            // Runs one group inside a task and stores its reply in resultList at slot i-1, so task
            // numbers 1 to 10 map to slots 0 to 9. An unknown type stores a fresh OperResult.
            // Exceptions from the send are not caught here; they fault the task, and
            // CollectGroupResults then records that group as failed.
            OperResult createOr = new OperResult();
            switch (type)
            {
               case "add":{
                   createOr = createKeywords(list, clservice);
                   break;}
                case "update":{
                    createOr = updateKeywords(list, clservice);
                    break;}
               case "delete":{
                   createOr = DeleteKeywordsByAPI(list, clservice);
                   break;}
            }
            // Slot i-1 keeps each reply at the same index as its group in GroupList, which is how
            // CollectGroupResults pairs them.
            resultList[i - 1] = createOr;
            InvokeAppendText(string.Format("进程[{0}] 处理关键词:{1}个", i, list.Count));
        }
        /// <summary>
        /// Turns a create reply into counts and record lines. Success counts every input keyword.
        /// PartialSuccess counts the returned array and records the rest from FailureCollection.
        /// Any other code gives per-keyword messages when the failure list covers the whole input,
        /// or one shared message otherwise. Exceptions inside are logged, and the counts set so far
        /// are returned.
        /// </summary>
        private BatchUploadResult getAddResultData(string accname, List<SEKeyword> newKeywords, OperResult createOr)
        {
            BatchUploadResult batchResult = new BatchUploadResult();
            try
            {
                int ignorecnt = 0;

                if (createOr.Code == AGSTATUS.Success)
                {
                    // Success takes the count from the input size, not from the length of the
                    // returned array.
                    batchResult.SuccessCreateKeywordCnt = newKeywords.Count;

                    // The success branch expects Obj to hold an SEKeyword[]. If it does not,
                    // ToList below throws and the catch returns with the count already set.
                    SEKeyword[] successkws = createOr.Obj as SEKeyword[];
                    SetKeywordId(newKeywords, successkws);
                    AppendKeywordRecords(accname, newKeywords, successkws.ToList(), true, "");
                    AppUpdateLog("本次交媒体返回全部成功,关键词数量：" + successkws.Length, successkws.ToList());
                }
                else if (createOr.Code == AGSTATUS.PartialSuccess)
                {
                    List<SEKeyword> failWords = new List<SEKeyword>();
                    List<string> detailMsg = new List<string>();
                    // Each failure's object and message are kept at the same index, so the
                    // two-list AppendKeywordRecords overload can pair them.
                    foreach (OperFailure of in createOr.FailureCollection)
                    {
                        SEKeyword sek = of.FailureObj as SEKeyword;

                        failWords.Add(sek);
                        detailMsg.Add(of.FailureMessage);
                    }
                    AppUpdateLog("本次交媒体返回部分失败,关键词数量：" + failWords.Count(), failWords);

                    SEKeyword[] successkws = createOr.Obj as SEKeyword[];
                    if (successkws != null)
                    {
                        SetKeywordId(newKeywords, successkws);
                        // Successes are the input list minus the failures, compared with
                        // SEKeyword's Equals; the returned array supplies the DeepLink column.
                        AppendKeywordRecords(accname, GetSourceKwsNew(newKeywords, failWords), successkws.ToList(), true, "");
                        batchResult.SuccessCreateKeywordCnt = successkws.Length;
                        AppUpdateLog("本次交媒体返回部分成功,关键词数量：" + successkws.Length, successkws.ToList());
                    }
                    AppendKeywordRecords(accname, failWords, detailMsg);
                    ignorecnt = failWords.Count;
                }
                else
                {
                    // When every input keyword has its own failure entry, each one gets its own
                    // message. Otherwise the whole list shares the reply's Message, because
                    // failures cannot be paired with keywords.
                    if (createOr.FailureCollection.Count == newKeywords.Count)
                    {
                        List<SEKeyword> failWords = new List<SEKeyword>();
                        List<string> detailMsg = new List<string>();

                        foreach (OperFailure of in createOr.FailureCollection)
                        {
                            SEKeyword sek = of.FailureObj as SEKeyword;

                            failWords.Add(sek);
                            detailMsg.Add(of.FailureMessage);
                        }
                        AppendKeywordRecords(accname, failWords, detailMsg);
                        ignorecnt = failWords.Count;
                    }
                    else
                    {
                        AppendKeywordRecords(accname, newKeywords, null, false, createOr.Message);
                    }
                }

                InvokeAppendText(string.Format("[{0}] 添加{1}个词 - 成功{2}个", accname, newKeywords.Count, batchResult.SuccessCreateKeywordCnt));

                // Logs when success and failure counts do not add up to the input. With 10 sent, 7
                // returned and 3 failures listed, 7 + 3 = 10, so nothing is logged.
                if (ignorecnt + batchResult.SuccessCreateKeywordCnt != newKeywords.Count)
                {
                    CLLog.Error(string.Format("统计有误=> succ={0},fail={1},total={2}", batchResult.SuccessCreateKeywordCnt, ignorecnt, newKeywords.Count));
                }
            }
            catch (Exception ex)
            {
                InvokeAppendText(string.Format("BaiduKeywordUploader---程序执行报错"));
                CLLog.Error(ex.Message, ex);
            }
            return batchResult;
        }

        /// <summary>
        /// Delete reply handling. Success records every input keyword as deleted. PartialSuccess
        /// counts the input minus the listed failures. Any other code records only the keywords
        /// present in FailureCollection. The DeepLink column stays empty, because no returned
        /// keywords are passed on.
        /// </summary>
        private BatchUploadResult getDelResultData(string accname, List<SEKeyword> keywords, OperResult updateOr)
        {
            BatchUploadResult batchResult = new BatchUploadResult();

            if (updateOr.Code == AGSTATUS.Success)
            {
                batchResult.SuccessDeleteKeywordCnt = keywords.Count;

                this.AppendKeywordRecords(accname, keywords, null, true, "");
            }
            else if (updateOr.Code == AGSTATUS.PartialSuccess)
            {
                List<SEKeyword> failWords = new List<SEKeyword>();
                List<string> detailMsg = new List<string>();
                foreach (OperFailure of in updateOr.FailureCollection)
                {
                    SEKeyword sek = of.FailureObj as SEKeyword;

                    failWords.Add(sek);
                    detailMsg.Add(of.FailureMessage);
                }
                // The success count is derived, not returned: 8 sent with 2 failures gives 6.
                var successkws = GetSourceKwsNew(keywords, failWords);
                batchResult.SuccessDeleteKeywordCnt = successkws.Count;
                this.AppendKeywordRecords(accname, successkws, null, true, "");
                this.AppendKeywordRecords(accname, failWords, detailMsg);
            }
            else
            {
                List<SEKeyword> sks = new List<SEKeyword>();
                List<string> detailMsg = new List<string>();

                foreach (OperFailure of in updateOr.FailureCollection)
                {
                    SEKeyword sek = of.FailureObj as SEKeyword;

                    sks.Add(sek);
                    detailMsg.Add(of.FailureMessage);
                }
                this.AppendKeywordRecords(accname, sks, detailMsg);
            }

            InvokeAppendText(string.Format("[{0}] 删除{1}个词 - 成功{2}个", accname, keywords.Count, batchResult.SuccessDeleteKeywordCnt));
            return batchResult;
        }

        /// <summary>
        /// Update reply handling. Unlike add, it counts by the returned array even on Success.
        /// Returned keywords are paired with the input by KeywordId, so the inputs must carry the
        /// IDs the service echoes.
        /// </summary>
        private BatchUploadResult getUpdateResultData(string accname, List<SEKeyword> keywords, OperResult updateOr)
        {
            BatchUploadResult batchResult = new BatchUploadResult();
            if (updateOr.Code == AGSTATUS.Success)
            {
                SEKeyword[] kws = updateOr.Obj as SEKeyword[];
                batchResult.SuccessUpdateKeywordCnt = kws != null && kws.Length > 0 ? kws.Length : 0;
                // Full match: every input keyword is recorded as a success, with the returned
                // DeepLink.
                if (batchResult.SuccessUpdateKeywordCnt == keywords.Count)
                    this.AppendKeywordRecords(accname, keywords, kws.ToList(), true, "");
                // An empty or missing array on Success means no keyword was found, and every input
                // keyword is recorded with the not-found text.
                if (batchResult.SuccessUpdateKeywordCnt == 0)
                    this.AppendKeywordRecords(accname, keywords, null, false, "未找到关键词");
                else if (batchResult.SuccessUpdateKeywordCnt != 0 && batchResult.SuccessUpdateKeywordCnt < keywords.Count)
                {
                    // A partial match splits the input by whether its KeywordId is among the
                    // returned IDs. With 5 sent under IDs 11 to 15 and only 11 and 12 returned,
                    // IDs 13 to 15 are recorded as not found and 11 and 12 as successes.
                    List<SEKeyword> kw = kws == null ? null : keywords.Where(x => !kws.Select(y => y.KeywordId).Contains(x.KeywordId)).ToList();
                    if (kw != null && kw.Count > 0)
                        this.AppendKeywordRecords(accname, kw, null, false, "未找到关键词");
                    List<SEKeyword> kw1 = kws == null ? null : keywords.Where(x => kws.Select(y => y.KeywordId).Contains(x.KeywordId)).ToList();
                    if (kw1 != null && kw1.Count > 0)
                        this.AppendKeywordRecords(accname, kw1.ToList(), kws.ToList(), true, "");
                }
                // The submit log gets the returned keywords, or nothing when the array is null,
                // since AppUpdateLog skips a null list.
                var cnt = kws != null ? kws.Length : 0;
                var listSucc = kws != null ? kws.ToList() : null;
                AppUpdateLog("本次交媒体返回全部成功,关键词数量：" + cnt, listSucc);
            }
            else if (updateOr.Code == AGSTATUS.PartialSuccess)
            {
                List<SEKeyword> failWords = new List<SEKeyword>();
                List<string> detailMsg = new List<string>();
                foreach (OperFailure of in updateOr.FailureCollection)
                {
                    SEKeyword sek = of.FailureObj as SEKeyword;

                    failWords.Add(sek);
                    detailMsg.Add(of.FailureMessage);
                }
                AppUpdateLog("本次交媒体返回部分失败,关键词数量：" + failWords.Count(), failWords);

                SEKeyword[] successkws = updateOr.Obj as SEKeyword[];
                // Without a returned array the success count stays 0, though the listed failures
                // are still recorded below.
                if (successkws != null)
                {
                    batchResult.SuccessUpdateKeywordCnt = successkws.Length;
                    AppendKeywordRecords(accname, GetSourceKwsNew(keywords, failWords), successkws.ToList(), true, "");
                    AppUpdateLog("本次交媒体返回部分成功,关键词数量：" + successkws.Length, successkws.ToList());
                }
                // If the reply lists no failures, input keywords missing from the returned array
                // by KeywordId are recorded as not found instead. With a null array, GetSourceKws
                // returns an empty list and nothing is written.
                if (failWords.Count > 0)
                {
                    AppendKeywordRecords(accname, failWords, detailMsg);
                }
                else
                {
                    AppendKeywordRecords(accname, GetSourceKws(keywords, successkws, false), null, false, "未找到关键词");
                }
            }
            else
            {
                List<SEKeyword> failWords = new List<SEKeyword>();
                List<string> detailMsg = new List<string>();
                foreach (OperFailure of in updateOr.FailureCollection)
                {
                    SEKeyword sek = of.FailureObj as SEKeyword;
                    // Failure entries whose FailureObj is not an SEKeyword are left out of the
                    // keyword list.
                    if (sek != null)
                    {
                        failWords.Add(sek);
                    }
                    detailMsg.Add(of.FailureMessage);
                }
                this.AppendKeywordRecords(accname, failWords, detailMsg);
                AppUpdateLog("本次交媒体返回全部失败,关键词数量：" + failWords.Count, failWords);
            }

            InvokeAppendText(string.Format("[{0}] 更新{1}个词 - 成功{2}个", accname, keywords.Count, batchResult.SuccessUpdateKeywordCnt));

            return batchResult;
        }

        /// <summary>
        /// Appends a heading line and then one line per keyword to the per-account submit log at
        /// MyRecordPath. FileShare.ReadWrite lets other writers open the same file, and disposing
        /// the StreamWriter also closes the FileStream.
        /// </summary>
        private void AppUpdateLog(string infoLine, List<SEKeyword> keywords)
        {
            // A null or empty list writes nothing, not even the heading line.
            if (keywords != null && keywords.Count > 0)
            {
                FileStream kwrecordFile = new FileStream(MyRecordPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

                using (StreamWriter sw = new StreamWriter(kwrecordFile, Encoding.UTF8))
                {
                    sw.WriteLine(infoLine);
                    string split = "\t";
                    string info;
                    foreach (SEKeyword kw in keywords)
                    {
                        // A keyword with a non-zero ID is logged by its ID alone; one with
                        // KeywordId 0 is logged by its names. For PlanId 7, PlanName p, UnitId 9,
                        // UnitName u and keyword k, the line is 7, p, 9, u and k joined by tabs.
                        info = kw.KeywordId.ToString();
                        if (string.IsNullOrEmpty(info) || info == "0")
                        {
                            info = kw.PlanId.ToString();
                            info += split + kw.PlanName;
                            info += split + kw.UnitId;
                            info += split + kw.UnitName;
                            info += split + kw.Keyword;
                        }
                        sw.WriteLine(info);
                    }
                }
            }
        }

        /// <summary>
        /// Makes up to five attempts with no pause between them. Any returned OperResult ends the
        /// loop whatever its Code, so failures reported inside a reply are not retried; only
        /// exceptions are, and the fifth exception is rethrown to the caller.
        /// </summary>
        private OperResult updateKeywords(List<SEKeyword> keywordsExist, CLService clservice)
        {
            int retrycount = 5;
            int i = 0;
            OperResult updateOr = null;
            while (i < retrycount)
            {
                try
                {
                    updateOr = clservice.UpdateKeywordV2(keywordsExist.ToArray());
                    return updateOr;
                }
                catch (Exception ex)
                {
                    if (i == retrycount - 1)
                        throw ex;
                    CLLog.Error(ex.Message, ex);
                }
                i++;
            }
            return updateOr;
        }

        /// <summary>
        /// Writes one record line per keyword to recordPath, with one success flag and one detail
        /// text shared by all. keywords must not be null. Each keyword is paired with the first
        /// returned keyword that has the same KeywordId, found by a linear scan, so n keywords
        /// against m returned take about n times m comparisons.
        /// </summary>
        private void AppendKeywordRecords(string accname, List<SEKeyword> keywords, List<SEKeyword> returnkeywords, bool success, string detailmsg)
        {
            FileStream kwrecordFile = new FileStream(recordPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter sw = new StreamWriter(kwrecordFile, Encoding.UTF8))
            {
                foreach (SEKeyword sek in keywords)
                {
                    // With no returned list, or no matching ID, returnSek is null and the
                    // returned-DeepLink column stays empty.
                    SEKeyword returnSek = returnkeywords != null && returnkeywords.Count > 0 ? returnkeywords.Where(x => x.KeywordId == sek.KeywordId).FirstOrDefault() : null;
                    string info = GetKeywordReocrdInfo(accname, sek, returnSek, success, detailmsg);
                    sw.WriteLine(info);
                }
            }
        }

        /// <summary>
        /// Builds one record line of 19 tab-separated columns: media, account, plan id, plan name,
        /// unit id, unit name, keyword id, keyword, match type, price, PC URL, mobile URL, tabs,
        /// mini program URL, pause text, input DeepLink, returned DeepLink, result and detail.
        /// Inserting a column shifts every later one for readers of the record file.
        /// </summary>
        private string GetKeywordReocrdInfo(string accname, SEKeyword sek, SEKeyword returnSek, bool success, string detailmsg)
        {
            string split = "\t";
            string info = GetMedia(media);
            info += split + accname;
            // IDs get an id- prefix, so PlanId 42 is written as id-42.
            info += split + "id-" + sek.PlanId;
            info += split + sek.PlanName;
            info += split + "id-" + sek.UnitId;
            info += split + sek.UnitName;
            info += split + "id-" + sek.KeywordId;
            info += split + sek.Keyword;
            info += split + sek.MatchType;
            // A price of 0 or below leaves the column empty instead of writing 0.
            info += split + (sek.Price > 0d ? sek.Price.ToString() : "");
            info += split + sek.PcDestinationUrl;
            info += split + sek.MobileDestinationUrl;
            info += split + sek.TabsShow;
            info += split + sek.MiniProgramUrl;
            // The pause column is filled only when PauseStatus is 1, with GetPauseDes turning
            // Pause into text.
            info += split + (sek.PauseStatus == 1 ? GetPauseDes(sek.Pause) : "");
            info += split + sek.DeepLink;
            info += split + (returnSek != null ? returnSek.DeepLink : "");
            info += split + (success ? "成功" : "失败");
            info += split + detailmsg;

            return info;
        }

        /// <summary>
        /// match true returns the source keywords whose KeywordId appears in resKeywords; match
        /// false returns those whose ID does not. For source IDs 1, 2 and 3 and a reply holding 2,
        /// match false gives 1 and 3. A null resKeywords gives an empty list in both modes.
        /// </summary>
        private List<SEKeyword> GetSourceKws(List<SEKeyword> sourceList, SEKeyword[] resKeywords, bool match)
        {
            List<SEKeyword> list = new List<SEKeyword>();

            Dictionary<long, SEKeyword> dic = new Dictionary<long, SEKeyword>();
            if (resKeywords != null)
            {
                foreach (SEKeyword sek in resKeywords)
                {
                    // Duplicate KeywordIds in the reply make Add throw ArgumentException.
                    dic.Add(sek.KeywordId, sek);
                }

                foreach (SEKeyword sek in sourceList)
                {
                    if (dic.ContainsKey(sek.KeywordId) && match)
                    {
                        list.Add(sek);
                    }
                    else if (!dic.ContainsKey(sek.KeywordId) && !match)
                    {
                        list.Add(sek);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the source keywords that List.Contains does not find in resKeywords, which uses
        /// SEKeyword's Equals, so a failure is removed only when it compares equal to a source
        /// item. A null resKeywords gives an empty list, not the whole source.
        /// </summary>
        private List<SEKeyword> GetSourceKwsNew(List<SEKeyword> sourceList, List<SEKeyword> resKeywords)
        {
            List<SEKeyword> list = new List<SEKeyword>();
            if (resKeywords != null)
            {
                foreach (SEKeyword sek in sourceList)
                {
                    if (!resKeywords.Contains(sek))
                        list.Add(sek);
                }
            }
            return list;
        }
        /// <summary>
        /// A single delete call with no retry loop, unlike createKeywords and updateKeywords, so an
        /// exception goes straight to the caller.
        /// </summary>
        private OperResult DeleteKeywordsByAPI(List<SEKeyword> keywords, CLService cLService)
        {
            return cLService.DeleteKeywordV2(keywords.ToArray());
        }

        /// <summary>
        /// Pairs failkws[i] with errMsgList[i] by index, so errMsgList must be at least as long as
        /// failkws. A null failkws writes no line, though the file is still opened in append mode
        /// and so created if absent.
        /// </summary>
        private void AppendKeywordRecords(string accname, List<SEKeyword> failkws, List<string> errMsgList)
        {
            FileStream kwrecordFile = new FileStream(recordPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

            using (StreamWriter sw = new StreamWriter(kwrecordFile, Encoding.UTF8))
            {
                for (int i = 0, cnt = failkws != null ? failkws.Count : 0; i < cnt; i++)
                {
                    string info = GetKeywordReocrdInfo(accname, failkws[i], null, false, errMsgList[i]);
                    sw.WriteLine(info);
                }
            }
        }

        /// <summary>
        /// Resolves names to IDs in three steps: plans by name, then units by plan ID and unit
        /// name, then keywords by unit and normalized text. Each step narrows the list passed to
        /// the next, and the keywords dropped at each step are kept in their own list of the
        /// returned KeywordMatchInfo.
        /// </summary>
        private KeywordMatchInfo MatchKeywordsByAPI(string accname, List<SEKeyword> keywords, AGAPI.AGAPI agapi)
        {
            try
            {
                List<SEKeyword> kws_existplan = null;
                List<SEKeyword> ignoreList = new List<SEKeyword>();

                List<SEKeyword> kws_existunit = new List<SEKeyword>();
                List<SEKeyword> unitunmatchsunmatch = new List<SEKeyword>();

                List<SEKeyword> kws_existid = new List<SEKeyword>();
                List<SEKeyword> kws_nonexistid = new List<SEKeyword>();
                List<SEKeyword> sekscandidate = new List<SEKeyword>();

                List<SEKeyword> validCK=new List<SEKeyword>();
                // Keywords missing a plan name, unit name or keyword text go to ignoreList and
                // take no part in matching.
                foreach (SEKeyword sek in keywords)
                {
                    if (CheckInputValidation(sek))
                    {
                        validCK.Add(sek);//有效数据
                    }
                    else
                    {
                        ignoreList.Add(sek);
                    }
                }
                //===1.计划匹配逻辑，获取计划信息
                validCK.Sort(new SortKeyword());
                // All plans of the account are fetched in one call. Plan matching is by exact
                // PlanName and writes PlanId onto each matched keyword.
                SEPlan[] curPlans = agapi.clService.GetAllPlanV2();
                // Keywords whose plan name is not found come back through kws_nonexistid and are
                // later reported as plan-unmatched.
                kws_existplan = this.findkwsexistplan(validCK, curPlans, out kws_nonexistid);

                //===2.单元匹配逻辑，获取单元信息
                HashSet<long> tempUnitIdSet = new HashSet<long>();
                List<SEKeyword> tempunitlist = new List<SEKeyword>();
                // Keywords are collected while their plan IDs accumulate. When the set reaches
                // planidlimit distinct IDs, the units of those plans are fetched and the collected
                // keywords matched. With 250 distinct plans this makes three GetUnitByIds calls,
                // for 100, 100 and 50 plans. A plan seen again after a flush is queried again with
                // the next batch.
                foreach (SEKeyword sek in kws_existplan)
                {
                    tempunitlist.Add(sek);
                    tempUnitIdSet.Add(sek.PlanId);
                    if (tempUnitIdSet.Count == planidlimit)
                    {
                        long[] planids = tempUnitIdSet.ToArray();
                        SEUnit[] curUnits = GetUnitByIds(3, planids, agapi.clService);

                        List<SEKeyword> tmpsekws_existunit = null;
                        List<SEKeyword> tmpsekws_nonexistunit = null;

                        this.filterKeywordsByU(tempunitlist, curUnits, out tmpsekws_existunit, out tmpsekws_nonexistunit);

                        unitunmatchsunmatch.AddRange(tmpsekws_nonexistunit);
                        kws_existunit.AddRange(tmpsekws_existunit);

                        tempUnitIdSet.Clear();
                        tempunitlist.Clear();
                    }
                }
                // Remainder batch for the plans left after the loop, fewer than planidlimit.
                if (tempUnitIdSet.Count > 0)
                {
                    long[] planids = tempUnitIdSet.ToArray();
                    SEUnit[] curUnits = GetUnitByIds(3, planids, agapi.clService);

                    List<SEKeyword> tmpsekws_existunit = null;
                    List<SEKeyword> tmpsekws_nonexistunit = null;

                    this.filterKeywordsByU(tempunitlist, curUnits, out tmpsekws_existunit, out tmpsekws_nonexistunit);

                    unitunmatchsunmatch.AddRange(tmpsekws_nonexistunit);
                    kws_existunit.AddRange(tmpsekws_existunit);

                    tempUnitIdSet.Clear();
                    tempunitlist.Clear();
                }

                //===3.关键词匹配逻辑，获取关键词完整信息
                if (usethreadpool)
                {
                    // Both matchers add to kws_existid the keywords whose text exists in their
                    // unit, with KeywordId set, and to sekscandidate those whose unit exists but
                    // whose text does not.
                    this.MatchKeywordsByMultiThreads(kws_existunit, ref kws_existid, ref sekscandidate, agapi);
                }
                else
                {
                    this.MatchKeywordsBySingleThreads(kws_existunit, ref kws_existid, ref sekscandidate, agapi);
                }
                //====汇总====================
                KeywordMatchInfo matchInfo = new KeywordMatchInfo();
                // Keywords_unmatched holds the candidates for creation: unit found, keyword text
                // not found.
                matchInfo.Keywords_planMatched = kws_existplan;
                matchInfo.Keywords_planUnmatched = kws_nonexistid;
                matchInfo.Keywords_unitMatched = kws_existunit;
                matchInfo.Keywords_unitUnmatched = unitunmatchsunmatch;
                matchInfo.Keywords_unmatched = sekscandidate;
                matchInfo.Keywords_matched = kws_existid;
                matchInfo.IgnoredList = ignoreList;//无效单元提示
                InvokeAppendText(string.Format("[{0}] {1}个关键词中，成功匹配{2}个关键词", accname, keywords.Count, matchInfo.Keywords_matched.Count));

                return matchInfo;
            }
            catch (Exception ex)
            {
                // Any exception in the three steps records every input keyword of the account as
                // failed with its message. Empty lists are returned, so the following update,
                // create or delete step sends nothing for this account.
                CLLog.Error(ex.Message, ex);
                AppendKeywordRecords(accname, keywords, null, false, ex.Message);
                KeywordMatchInfo emptyInfo = new KeywordMatchInfo();
                emptyInfo.Keywords_planMatched = new List<SEKeyword>();
                emptyInfo.Keywords_planUnmatched = new List<SEKeyword>();
                emptyInfo.Keywords_unitMatched = new List<SEKeyword>();
                emptyInfo.Keywords_unitUnmatched = new List<SEKeyword>();
                emptyInfo.Keywords_unmatched = new List<SEKeyword>();
                emptyInfo.Keywords_matched = new List<SEKeyword>();
                emptyInfo.IgnoredList = new List<SEKeyword>();
                return emptyInfo;
            }
        }


        /// <summary>
        /// Groups the keywords by unit and queries the account's keywords one unit batch at a time.
        /// Each batch is matched immediately, using only that batch's keywords and unit IDs.
        /// </summary>
        private void MatchKeywordsBySingleThreads(List<SEKeyword> kws_existunit, ref List<SEKeyword> kws_existid, ref List<SEKeyword> kws_nonexistid, AGAPI.AGAPI agapi)
        {
            try
            {
                List<SEKeyword> tmpsekws = new List<SEKeyword>();
                HashSet<long> unitHashSet = new HashSet<long>();
                Dictionary<long, List<SEKeyword>> kwsDic = TransToKwsDic(kws_existunit);

                CLLog.Info("unit count=" + kwsDic.Keys.Count);

                //获取关键词
                foreach (long unitid in kwsDic.Keys)
                {
                    tmpsekws.AddRange(kwsDic[unitid]);

                    unitHashSet.Add(unitid);

                    // Sets hold unitidlimit distinct units. With 25 units and the default 10, the
                    // queries cover 10, 10 and 5 units, and tmpsekws holds exactly the keywords of
                    // those units.
                    if (unitHashSet.Count == unitidlimit)
                    {
                        // GetKeywords throws after five failed tries, which ends matching for the
                        // account through the catch below.
                        SEKeyword[] retrievedKws = GetKeywords(unitHashSet.ToArray(), 5, agapi);

                        List<SEKeyword> tmp_existid = null;
                        List<SEKeyword> tmp_nonexistid = null;
                        //匹配关键词
                        this.filterKeywordsByK(unitHashSet.ToList(), tmpsekws, retrievedKws, out tmp_existid, out tmp_nonexistid);
                        kws_existid.AddRange(tmp_existid);
                        kws_nonexistid.AddRange(tmp_nonexistid);

                        unitHashSet.Clear();
                        tmpsekws.Clear();
                    }
                }

                if (unitHashSet.Count > 0)
                {
                    SEKeyword[] retrievedKws = GetKeywords(unitHashSet.ToArray(), 5, agapi);

                    List<SEKeyword> tmp_existid = null;
                    List<SEKeyword> tmp_nonexistid = null;

                    //匹配关键词
                    this.filterKeywordsByK(unitHashSet.ToList(), tmpsekws, retrievedKws, out tmp_existid, out tmp_nonexistid);
                    kws_existid.AddRange(tmp_existid);
                    kws_nonexistid.AddRange(tmp_nonexistid);

                    unitHashSet.Clear();
                    tmpsekws.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops matching at the current batch and is passed on to the
                // caller.
                CLLog.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Splits the keywords into groups of batchsize and creates them with up to ten parallel
        /// tasks. Groups past the tenth are handled by CollectGroupResults one after another once
        /// the tasks end.
        /// </summary>
        private List<BatchUploadResult> BatchUploadKWAddByMultiThreads(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            List<BatchUploadResult> batchResult = new List<BatchUploadResult>(); ;
            try
            {
                // Ceiling division: BatchLimit 10000 with kwThreadCount 10 gives 1000; with
                // kwThreadCount 3 it gives 3334.
                int batchsize = (int)Math.Ceiling((double)this.BatchLimit / (double)kwThreadCount);
                // With 23500 keywords and a size of 1000 this makes 24 groups. The first ten run
                // as the tasks below, and groups 11 to 24 are sent one after another afterwards.
                List<List<SEKeyword>> GroupList = SplitList<SEKeyword>(keywords, batchsize);

                List<Task> taskRun = new List<Task>();
                Task Task1, Task2, Task3, Task4, Task5, Task6, Task7, Task8, Task9, Task10;

                // Each slot starts a task only for a group that exists and is not empty. An empty
                // input yields one empty group, so no task starts and nothing is sent.
                if (GroupList != null && GroupList.Count > 0 && GroupList[0] != null && GroupList[0].Count > 0)
                {
                    Task1 = Task.Factory.StartNew(() => DoTaskJob(GroupList[0], clservice, 1, "add"));
                    taskRun.Add(Task1);
                }
                if (GroupList != null && GroupList.Count > 1 && GroupList[1] != null && GroupList[1].Count > 0)
                {
                    Task2 = Task.Factory.StartNew(() => DoTaskJob(GroupList[1], clservice, 2, "add"));
                    taskRun.Add(Task2);
                }
                if (GroupList != null && GroupList.Count > 2 && GroupList[2] != null && GroupList[2].Count > 0)
                {
                    Task3 = Task.Factory.StartNew(() => DoTaskJob(GroupList[2], clservice, 3, "add"));
                    taskRun.Add(Task3);
                }
                if (GroupList != null && GroupList.Count > 3 && GroupList[3] != null && GroupList[3].Count > 0)
                {
                    Task4 = Task.Factory.StartNew(() => DoTaskJob(GroupList[3], clservice, 4, "add"));
                    taskRun.Add(Task4);
                }
                if (GroupList != null && GroupList.Count > 4 && GroupList[4] != null && GroupList[4].Count > 0)
                {
                    Task5 = Task.Factory.StartNew(() => DoTaskJob(GroupList[4], clservice, 5, "add"));
                    taskRun.Add(Task5);
                }
                if (GroupList != null && GroupList.Count > 5 && GroupList[5] != null && GroupList[5].Count > 0)
                {
                    Task6 = Task.Factory.StartNew(() => DoTaskJob(GroupList[5], clservice, 6, "add"));
                    taskRun.Add(Task6);
                }
                if (GroupList != null && GroupList.Count > 6 && GroupList[6] != null && GroupList[6].Count > 0)
                {
                    Task7 = Task.Factory.StartNew(() => DoTaskJob(GroupList[6], clservice, 7, "add"));
                    taskRun.Add(Task7);
                }
                if (GroupList != null && GroupList.Count > 7 && GroupList[7] != null && GroupList[7].Count > 0)
                {
                    Task8 = Task.Factory.StartNew(() => DoTaskJob(GroupList[7], clservice, 8, "add"));
                    taskRun.Add(Task8);
                }
                if (GroupList != null && GroupList.Count > 8 && GroupList[8] != null && GroupList[8].Count > 0)
                {
                    Task9 = Task.Factory.StartNew(() => DoTaskJob(GroupList[8], clservice, 9, "add"));
                    taskRun.Add(Task9);
                }
                if (GroupList != null && GroupList.Count > 9 && GroupList[9] != null && GroupList[9].Count > 0)
                {
                    Task10 = Task.Factory.StartNew(() => DoTaskJob(GroupList[9], clservice, 10, "add"));
                    taskRun.Add(Task10);
                }
                // getAddResultData and createKeywords are passed in, so the shared collector
                // handles replies and the leftover groups the same way for add, update and delete.
                CollectGroupResults(accname, GroupList, taskRun, clservice, getAddResultData, createKeywords, batchResult);
            }
            catch (Exception ex)
            {
                // Exceptions from splitting, starting tasks or collecting are logged, and the
                // results gathered so far are returned.
                CLLog.Error(ex.Message, ex);
            }
            return batchResult;
        }

        /// <summary>
        /// Waits for the group tasks and gathers each group's result with getResult. If any task
        /// throws, WaitAll throws AggregateException; it is logged, and the keywords of each failed
        /// task are recorded as failed. Groups beyond the task slots are sent one after another.
        /// </summary>
        private void CollectGroupResults(string accname, List<List<SEKeyword>> GroupList, List<Task> taskRun, CLService clservice,
            Func<string, List<SEKeyword>, OperResult, BatchUploadResult> getResult, Func<List<SEKeyword>, CLService, OperResult> send,
            List<BatchUploadResult> batchResult)
        {
            // WaitAll waits for every task even when some fail. The catch only logs, so the
            // per-task loop below still runs.
            try
            {
                Task.WaitAll(taskRun.ToArray());
            }
            catch (AggregateException ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            // taskRun[i] lines up with GroupList[i] and resultList[i] because tasks are added in
            // group order, and SplitList gives no empty group when it returns more than one.
            for (int i = 0; i < taskRun.Count; i++)
            {
                if (taskRun[i].IsFaulted)
                {
                    // A faulted group gets no entry in batchResult, so it adds zero to the summed
                    // counts. Its keywords are recorded with the innermost exception's message.
                    AppendKeywordRecords(accname, GroupList[i], null, false, taskRun[i].Exception.GetBaseException().Message);
                    continue;
                }
                // Reads the slot that this task's DoTaskJob wrote. Slots left from an earlier call
                // are not read, because only the indexes of tasks started in this call are
                // visited.
                BatchUploadResult kwResult = getResult(accname, GroupList[i], resultList[i]);
                batchResult.Add(kwResult);
            }
            // Starts at resultList.Length, the ten task slots, so only groups beyond them are sent
            // here, one synchronous call each. A failed group is recorded and the next group still
            // runs.
            for (int i = resultList.Length; i < GroupList.Count; i++)
            {
                try
                {
                    batchResult.Add(getResult(accname, GroupList[i], send(GroupList[i], clservice)));
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    AppendKeywordRecords(accname, GroupList[i], null, false, ex.Message);
                }
            }
        }

        /// <summary>
        /// Delete counterpart of BatchUploadKWAddByMultiThreads, with the same group size, the same
        /// ten task slots and sequential sending for later groups.
        /// </summary>
        private List<BatchUploadResult> BatchUploadKWDelByMultiThreads(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            List<BatchUploadResult> batchResult = new List<BatchUploadResult>(); ;
            try
            {
                int batchsize = (int)Math.Ceiling((double)this.BatchLimit / (double)kwThreadCount);
                List<List<SEKeyword>> GroupList = SplitList<SEKeyword>(keywords, batchsize);

                List<Task> taskRun = new List<Task>();
                Task Task1, Task2, Task3, Task4, Task5, Task6, Task7, Task8, Task9, Task10;

                if (GroupList != null && GroupList.Count > 0 && GroupList[0] != null && GroupList[0].Count > 0)
                {
                    Task1 = Task.Factory.StartNew(() => DoTaskJob(GroupList[0], clservice, 1, "delete"));
                    taskRun.Add(Task1);
                }
                if (GroupList != null && GroupList.Count > 1 && GroupList[1] != null && GroupList[1].Count > 0)
                {
                    Task2 = Task.Factory.StartNew(() => DoTaskJob(GroupList[1], clservice, 2, "delete"));
                    taskRun.Add(Task2);
                }
                if (GroupList != null && GroupList.Count > 2 && GroupList[2] != null && GroupList[2].Count > 0)
                {
                    Task3 = Task.Factory.StartNew(() => DoTaskJob(GroupList[2], clservice, 3, "delete"));
                    taskRun.Add(Task3);
                }
                if (GroupList != null && GroupList.Count > 3 && GroupList[3] != null && GroupList[3].Count > 0)
                {
                    Task4 = Task.Factory.StartNew(() => DoTaskJob(GroupList[3], clservice, 4, "delete"));
                    taskRun.Add(Task4);
                }
                if (GroupList != null && GroupList.Count > 4 && GroupList[4] != null && GroupList[4].Count > 0)
                {
                    Task5 = Task.Factory.StartNew(() => DoTaskJob(GroupList[4], clservice, 5, "delete"));
                    taskRun.Add(Task5);
                }
                if (GroupList != null && GroupList.Count > 5 && GroupList[5] != null && GroupList[5].Count > 0)
                {
                    Task6 = Task.Factory.StartNew(() => DoTaskJob(GroupList[5], clservice, 6, "delete"));
                    taskRun.Add(Task6);
                }
                if (GroupList != null && GroupList.Count > 6 && GroupList[6] != null && GroupList[6].Count > 0)
                {
                    Task7 = Task.Factory.StartNew(() => DoTaskJob(GroupList[6], clservice, 7, "delete"));
                    taskRun.Add(Task7);
                }
                if (GroupList != null && GroupList.Count > 7 && GroupList[7] != null && GroupList[7].Count > 0)
                {
                    Task8 = Task.Factory.StartNew(() => DoTaskJob(GroupList[7], clservice, 8, "delete"));
                    taskRun.Add(Task8);
                }
                if (GroupList != null && GroupList.Count > 8 && GroupList[8] != null && GroupList[8].Count > 0)
                {
                    Task9 = Task.Factory.StartNew(() => DoTaskJob(GroupList[8], clservice, 9, "delete"));
                    taskRun.Add(Task9);
                }
                if (GroupList != null && GroupList.Count > 9 && GroupList[9] != null && GroupList[9].Count > 0)
                {
                    Task10 = Task.Factory.StartNew(() => DoTaskJob(GroupList[9], clservice, 10, "delete"));
                    taskRun.Add(Task10);
                }
                CollectGroupResults(accname, GroupList, taskRun, clservice, getDelResultData, DeleteKeywordsByAPI, batchResult);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return batchResult;
        }
        /// <summary>
        /// Update counterpart, with the same split, task slots and handling of leftover groups.
        /// </summary>
        private List<BatchUploadResult> BatchUploadKWUpdateByMultiThreads(string accname, List<SEKeyword> keywords, CLService clservice)
        {
            List<BatchUploadResult> batchResult = new List<BatchUploadResult>(); ;
            try
            {
                int batchsize = (int)Math.Ceiling((double)this.BatchLimit / (double)kwThreadCount);
                List<List<SEKeyword>> GroupList = SplitList<SEKeyword>(keywords, batchsize);

                List<Task> taskRun = new List<Task>();
                Task Task1, Task2, Task3, Task4, Task5, Task6, Task7, Task8, Task9, Task10;

                if (GroupList != null && GroupList.Count > 0 && GroupList[0] != null && GroupList[0].Count > 0)
                {
                    Task1 = Task.Factory.StartNew(() => DoTaskJob(GroupList[0], clservice, 1, "update"));
                    taskRun.Add(Task1);
                }
                if (GroupList != null && GroupList.Count > 1 && GroupList[1] != null && GroupList[1].Count > 0)
                {
                    Task2 = Task.Factory.StartNew(() => DoTaskJob(GroupList[1], clservice, 2, "update"));
                    taskRun.Add(Task2);
                }
                if (GroupList != null && GroupList.Count > 2 && GroupList[2] != null && GroupList[2].Count > 0)
                {
                    Task3 = Task.Factory.StartNew(() => DoTaskJob(GroupList[2], clservice, 3, "update"));
                    taskRun.Add(Task3);
                }
                if (GroupList != null && GroupList.Count > 3 && GroupList[3] != null && GroupList[3].Count > 0)
                {
                    Task4 = Task.Factory.StartNew(() => DoTaskJob(GroupList[3], clservice, 4, "update"));
                    taskRun.Add(Task4);
                }
                if (GroupList != null && GroupList.Count > 4 && GroupList[4] != null && GroupList[4].Count > 0)
                {
                    Task5 = Task.Factory.StartNew(() => DoTaskJob(GroupList[4], clservice, 5, "update"));
                    taskRun.Add(Task5);
                }
                if (GroupList != null && GroupList.Count > 5 && GroupList[5] != null && GroupList[5].Count > 0)
                {
                    Task6 = Task.Factory.StartNew(() => DoTaskJob(GroupList[5], clservice, 6, "update"));
                    taskRun.Add(Task6);
                }
                if (GroupList != null && GroupList.Count > 6 && GroupList[6] != null && GroupList[6].Count > 0)
                {
                    Task7 = Task.Factory.StartNew(() => DoTaskJob(GroupList[6], clservice, 7, "update"));
                    taskRun.Add(Task7);
                }
                if (GroupList != null && GroupList.Count > 7 && GroupList[7] != null && GroupList[7].Count > 0)
                {
                    Task8 = Task.Factory.StartNew(() => DoTaskJob(GroupList[7], clservice, 8, "update"));
                    taskRun.Add(Task8);
                }
                if (GroupList != null && GroupList.Count > 8 && GroupList[8] != null && GroupList[8].Count > 0)
                {
                    Task9 = Task.Factory.StartNew(() => DoTaskJob(GroupList[8], clservice, 9, "update"));
                    taskRun.Add(Task9);
                }
                if (GroupList != null && GroupList.Count > 9 && GroupList[9] != null && GroupList[9].Count > 0)
                {
                    Task10 = Task.Factory.StartNew(() => DoTaskJob(GroupList[9], clservice, 10, "update"));
                    taskRun.Add(Task10);
                }
                CollectGroupResults(accname, GroupList, taskRun, clservice, getUpdateResultData, updateKeywords, batchResult);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return batchResult;
        }

        #region generic split list
        /// <summary>
        /// 拆分集合
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="list">集合</param>
        /// <param name="oneGroupCount">几个一组</param>
        /// <returns></returns>
        public static List<List<T>> SplitList<T>(List<T> list, int oneGroupCount)
        {
            // When the list fits in one group, it is returned as the only group itself, not a
            // copy, so changing that group changes the caller's list. Otherwise consecutive chunks
            // of oneGroupCount are cut, with a shorter last one: 2500 items at 1000 give 1000,
            // 1000 and 500. oneGroupCount must be positive, since a step of zero never advances
            // the loop.
            List<List<T>> all = new List<List<T>>();
            if (list.Count <= oneGroupCount)
            {
                all.Add(list);
            }
            else
            {
                for (int i = 0; i < list.Count; i += oneGroupCount)
                {
                    List<T> group = new List<T>();
                    group = list.Skip(i).Take(oneGroupCount).ToList();
                    all.Add(group);
                }

            }
            return all;

        }
        #endregion



        /// <summary>
        /// Builds work items of up to unitidlimit unit IDs, lets the thread pool fetch each unit
        /// batch's stored keywords into cacheKeywords, then runs one match over all units and all
        /// keywords at once.
        /// </summary>
        private void MatchKeywordsByMultiThreads(List<SEKeyword> kws_existunit, ref List<SEKeyword> kws_existid, ref List<SEKeyword> kws_nonexistid, AGAPI.AGAPI agapi)
        {
            List<SEKeyword> tmpsekws = new List<SEKeyword>();
            HashSet<long> unitHashSet = new HashSet<long>();
            Dictionary<long, List<SEKeyword>> kwsDic = TransToKwsDic(kws_existunit);
            CLLog.Info("unit count=" + kwsDic.Keys.Count);

            List<object> datalist = new List<object>();

            //获取关键词
            foreach (long unitid in kwsDic.Keys)
            {
                tmpsekws.AddRange(kwsDic[unitid]);

                unitHashSet.Add(unitid);

                // Each full set becomes one work item holding the unit ID list and the API object,
                // the shape GetKeywordsInThread unpacks.
                if (unitHashSet.Count == unitidlimit)
                {
                    List<long> unitids = unitHashSet.ToList<long>();
                    object[] data = { unitids, agapi };
                    datalist.Add(data);

                    unitHashSet.Clear();
                    tmpsekws.Clear();
                }
            }
            if (unitHashSet.Count > 0)
            {
                List<long> unitids = unitHashSet.ToList<long>();
                object[] data = { unitids, agapi };
                datalist.Add(data);

                unitHashSet.Clear();
                tmpsekws.Clear();
            }

            List<SEKeyword> tmp_existid = null;
            List<SEKeyword> tmp_nonexistid = null;

            AGThreadPool pool = new AGThreadPool(maxthread_upload, maxthread_upload);
            // Work items go to GetKeywordsInThread, which adds every fetched keyword to
            // cacheKeywords; the match below reads that list as soon as this call returns.
            pool.EnQueueUserWorkItem(GetKeywordsInThread, datalist, maxthread_upload);
            CLLog.Info("cacheKeywords.count=" + cacheKeywords.Count);
            //匹配关键词
            this.filterKeywordsByK(kwsDic.Keys.ToList(), kws_existunit, cacheKeywords.ToArray(), out tmp_existid, out tmp_nonexistid);
            // Clearing the shared cache keeps this call's keywords out of the next match.
            cacheKeywords.Clear();
            kws_existid.AddRange(tmp_existid);
            kws_nonexistid.AddRange(tmp_nonexistid);
        }

        /// <summary>
        /// Guards cacheKeywords, the list that pool threads append to.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// Filled by pool threads in GetKeywordsInThread and emptied by MatchKeywordsByMultiThreads
        /// after each match.
        /// </summary>
        private List<SEKeyword> cacheKeywords = new List<SEKeyword>();
        /// <summary>
        /// Ten slots, one per task in the multi-task send. Its length also marks where
        /// CollectGroupResults starts sending leftover groups itself.
        /// </summary>
        private OperResult[] resultList = new OperResult[10];

        /// <summary>
        /// Runs on a pool thread; data must be an object[] holding the unit ID list first and the
        /// API object second. Each of up to five tries calls GetKeywords, which itself tries five
        /// times, so a failing service sees up to 25 queries. If all of them fail nothing is added,
        /// and the keywords of these units then land in the unmatched list.
        /// </summary>
        private void GetKeywordsInThread(object data)
        {
            object[] ds = data as object[];
            var unitIds = ds[0] as List<long>;
            AGAPI.AGAPI api = ds[1] as AGAPI.AGAPI;

            int retrycount = 0, maxretry = 5;
            SEKeyword[] retrievedKws = null;
            while (retrycount < maxretry)
            {
                try
                {
                    retrievedKws = this.GetKeywords(unitIds.ToArray(), 5, api);
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    retrycount++;
                    continue;
                }
                // A successful query leaves the retry loop at once.
                break;
            }
            // Adds under locker because several pool threads append to the same list.
            lock (locker)
            {
                if (retrievedKws != null)
                {
                    cacheKeywords.AddRange(retrievedKws);
                }
            }
        }

        /// <summary>
        /// Groups keywords by UnitId, and each unit's list keeps the input order.
        /// </summary>
        private Dictionary<long, List<SEKeyword>> TransToKwsDic(List<SEKeyword> kws_existunit)
        {

            Dictionary<long, List<SEKeyword>> kwsDic = new Dictionary<long, List<SEKeyword>>();
            foreach (SEKeyword sek in kws_existunit)
            {
                if (!kwsDic.ContainsKey(sek.UnitId))
                {
                    kwsDic.Add(sek.UnitId, new List<SEKeyword>());
                }
                kwsDic[sek.UnitId].Add(sek);
            }
            return kwsDic;
        }

        /// <summary>
        /// Makes up to five tries with a one-second pause after each failed one. The first call
        /// that does not throw ends the loop, even if it returns null, which filterKeywordsByU
        /// treats as no units.
        /// </summary>
        private SEUnit[] GetUnitByIds(int type, long[] ids, CLService service)
        {
            SEUnit[] retrievedUnits = null;
            try
            {
                int maxtimes = 5;

                for (int i = 0; i < maxtimes; i++)
                {
                    try
                    {
                        // type is passed through unchanged; MatchKeywordsByAPI passes 3.
                        retrievedUnits = service.GetUnitByIds(ids, type);
                        return retrievedUnits;
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error(ex.Message, ex);
                        // The rethrow on the last try is logged by the outer catch and passed on,
                        // so this method throws when all 5 tries fail.
                        if (i == maxtimes - 1)
                            throw ex;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                throw;
            }
            return retrievedUnits;
        }

        /// <summary>
        /// Fetches the stored keywords of the given units and returns on the first Success reply,
        /// whose Obj becomes the result. A Success reply whose Obj is not an SEKeyword[] gives
        /// null, and filterKeywordsByK then treats every keyword of these units as not found.
        /// </summary>
        private SEKeyword[] GetKeywords(long[] ids, int type, AGAPI.AGAPI api)
        {
            // This changes the shared API header, which is why the match-then-update path in
            // UploadKeywords switches it back on before sending.
            api.Authheader.IsDeepLink = false;//查询时变为非返回DeepLink
            SEKeyword[] retrievedKws = null;

            int maxtimes = 5;

            for (int i = 0; i < maxtimes; i++)
            {
                try
                {
                    OperResult result = api.clService.GetKeywordsV3(ids, type);
                    // A non-zero Code is retried after a 1 second pause, and a fifth non-zero
                    // reply throws.
                    if (result.Code == AGSTATUS.Success)
                    {
                        retrievedKws = result.Obj as SEKeyword[];
                        return retrievedKws;
                    }
                    // The exception raised here lands in the catch below, which logs it and
                    // rethrows on the same last try.
                    if (i == maxtimes - 1)
                        throw new Exception(result.Message);
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    if (i == maxtimes - 1)
                        throw ex;
                }
                // Pauses between tries, so five failures take about four seconds before the throw.
                Thread.Sleep(1000);
            }
            return retrievedKws;
        }

        /// <summary>
        /// A keyword is valid when its plan name, unit name and keyword text are all non-empty;
        /// text made only of whitespace passes.
        /// </summary>
        private bool CheckInputValidation(SEKeyword sek)
        {
            bool isValid = true;

            if (string.IsNullOrEmpty(sek.PlanName))
                return false;
            else if (string.IsNullOrEmpty(sek.UnitName))
                return false;
            else if (string.IsNullOrEmpty(sek.Keyword))
                return false;
            return isValid;
        }
       
        /// <summary>
        /// Indexes the fetched units by PlanId and then by UnitName, with case-sensitive ordinal
        /// name matching, and writes UnitId onto each input keyword whose plan and unit name both
        /// match. A null units array sends every keyword to kws_nonexistunit. Two units with the
        /// same name in one plan make Add throw ArgumentException, which reaches the catch in
        /// MatchKeywordsByAPI.
        /// </summary>
        private void filterKeywordsByU(List<SEKeyword> kws_existplan,
           SEUnit[] units, out List<SEKeyword> kws_existunit, out List<SEKeyword> kws_nonexistunit)
        {
            kws_existunit = new List<SEKeyword>();
            kws_nonexistunit = new List<SEKeyword>();

            Dictionary<long, Dictionary<string, SEUnit>> dicUnits = new Dictionary<long, Dictionary<string, SEUnit>>();

            if (units != null)
            {
                foreach (SEUnit u in units)
                {
                    if (!dicUnits.ContainsKey(u.PlanId))
                        dicUnits.Add(u.PlanId, new Dictionary<string, SEUnit>());
                    dicUnits[u.PlanId].Add(u.UnitName, u);
                }
            }

            foreach (SEKeyword k in kws_existplan)
            {
                if (dicUnits.ContainsKey(k.PlanId) && dicUnits[k.PlanId].ContainsKey(k.UnitName))
                {
                    k.UnitId = dicUnits[k.PlanId][k.UnitName].UnitId;
                    kws_existunit.Add(k);
                }
                else
                {
                    kws_nonexistunit.Add(k);
                }
            }
        }

        /// <summary>
        /// Sends a match result in this order: plan and unit creation when addPlan is set, then
        /// keyword creation, then updates of matched keywords by ID. An exception in any step is
        /// logged and skips the rest, so a failure while creating plans means no updates are sent.
        /// </summary>
        private BatchUploadResult UploadKeywordsAfterMatch(string accname, KeywordMatchInfo matchResult, CLService clservice)
        {
            BatchUploadResult returnResult = new BatchUploadResult();
            try
            {
                List<SEKeyword> keywords = new List<SEKeyword>();
                List<SEKeyword> failKeywords;
                List<SEKeyword> failKeywordsAddFinal;
                if (addPlan)
                {
                    failKeywords = new List<SEKeyword>();
                    List<SEKeyword> noPlanKeywordSets = matchResult.Keywords_planUnmatched;
                    if (noPlanKeywordSets.Count > 0)
                    {
                        // On success the new PlanIds are written onto these keywords. They still
                        // need units, so they join the unit-unmatched list for unit creation.
                        if (GenPlanByAPI(noPlanKeywordSets, clservice))
                        {
                            failKeywords.AddRange(noPlanKeywordSets);
                        }
                        else
                        {
                            AppendKeywordRecords(accname, noPlanKeywordSets, null, false, "添加计划失败");
                        }
                    }


                    // Keywords whose plan exists but whose unit does not are added as well, so one
                    // GenUnitByAPI call creates units for both groups.
                    failKeywords.AddRange(matchResult.Keywords_unitUnmatched);
                    if (failKeywords.Count > 0)
                    {
                        // If unit creation fails, every keyword in the combined list is recorded
                        // with the unit-failure text and none of them is created.
                        if (GenUnitByAPI(failKeywords, clservice))
                        {
                            keywords.AddRange(failKeywords);
                        }
                        else
                        {
                            AppendKeywordRecords(accname, failKeywords, null, false, "添加单元失败");
                        }
                    }
                }
                else
                {
                    // Without addPlan, keywords lacking a plan or a unit are recorded as failed
                    // and kept in IgnoredkwList.
                    if (matchResult.Keywords_planUnmatched.Count > 0)
                    {
                        returnResult.IgnoredkwList.AddRange(matchResult.Keywords_planUnmatched);
                        AppendKeywordRecords(accname, matchResult.Keywords_planUnmatched, null, false, "找不到计划或单元");
                    }
                    if (matchResult.Keywords_unitUnmatched.Count > 0)
                    {
                        returnResult.IgnoredkwList.AddRange(matchResult.Keywords_unitUnmatched);
                        AppendKeywordRecords(accname, matchResult.Keywords_unitUnmatched, null, false, "找不到计划或单元");
                    }
                }

                // Keywords whose unit exists but whose text did not match are created next,
                // together with those just given new units.
                keywords.AddRange(matchResult.Keywords_unmatched);

                //创建关键词
                if (keywords.Count > 0)
                {
                    BatchUploadResult kwResult = CreateKeywords(accname, keywords, clservice);
                    returnResult.SuccessCreateKeywordCnt = kwResult.SuccessCreateKeywordCnt;
                }

                // Invalid input from the validation step is recorded here, after creation.
                if (matchResult.IgnoredList.Count > 0)
                {
                    AppendKeywordRecords(accname, matchResult.IgnoredList, null, false, "输入信息不全");
                }

                #region 输入的关键词状态分为“创建”“更新”“删除”
                //匹配关键词
                List<SEKeyword> failKeywordsNew = matchResult.Keywords_matched;
                if (failKeywordsNew.Count > 0)
                {
                    // Matched keywords carry the KeywordId found during matching and are updated
                    // through the by-ID path, which resets recordFileName and logs the list again.
                    BatchUploadResult kwResult = UploadKeywordByID(accname, failKeywordsNew, clservice);
                    returnResult.SuccessUpdateKeywordCnt = kwResult.SuccessUpdateKeywordCnt;
                }

                #endregion

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return returnResult;
        }

        /// <summary>
        /// Only Code Success counts. Any other code, PartialSuccess included, returns false and
        /// leaves PlanId unset on every keyword.
        /// </summary>
        private bool GenPlanByAPI(List<SEKeyword> keywords, CLService clservice)
        {
            bool result = false;

            OperResult createOr = this.genPlansInKws(keywords, clservice);
            if (createOr.Code == AGSTATUS.Success)
            {
                SEPlan[] newPlans = createOr.Obj as SEPlan[];
                // SetPlanIds throws if a keyword's plan name is missing from the reply, and the
                // catch in UploadKeywordsAfterMatch then skips the remaining steps.
                this.SetPlanIds(keywords, newPlans);
                result = true;
            }
            else
            {
                var failmsg = createOr.Message;
            }

            return result;
        }

        /// <summary>
        /// Same rule as GenPlanByAPI, applied to units: Success writes UnitId onto every keyword,
        /// and any other code returns false.
        /// </summary>
        private bool GenUnitByAPI(List<SEKeyword> keywords, CLService clservice)
        {
            bool result = false;

            OperResult createOr = this.genUnitsInKws(keywords, clservice);
            if (createOr.Code == AGSTATUS.Success)
            {
                SEUnit[] newUnits = createOr.Obj as SEUnit[];
                this.SetUnitIds(keywords, newUnits);
                result = true;
            }
            else
            {
                var failmsg = createOr.Message;
            }

            return result;
        }

        /// <summary>
        /// Same five-attempt rule as updateKeywords: only exceptions are retried, without a pause,
        /// and the fifth one is rethrown.
        /// </summary>
        private OperResult createKeywords(List<SEKeyword> newKeywords, CLService clservice)
        {
            int retrycount = 5;
            int i = 0;

            OperResult createOr = null;
            while (i < retrycount)
            {
                try
                {
                    createOr = clservice.AddKeywordV2(newKeywords.ToArray());
                    return createOr;
                }
                catch (Exception ex)
                {
                    if (i == retrycount - 1)
                        throw ex;
                    CLLog.Error(ex.Message, ex);
                }
                i++;
            }
            return createOr;
        }

        /// <summary>
        /// Records every keyword that could not be resolved to an ID, level by level, and deletes
        /// only fully matched keywords by ID. Unlike the update path, Keywords_unmatched counts as
        /// not found here instead of being created.
        /// </summary>
        private BatchUploadResult DeleteKeywordsAfterMatch(string accname, KeywordMatchInfo matchResult, CLService cLService)
        {
            BatchUploadResult returnResult = new BatchUploadResult();

            if (matchResult.Keywords_planUnmatched.Count > 0)
            {
                returnResult.IgnoredkwList.AddRange(matchResult.Keywords_planUnmatched);
                AppendKeywordRecords(accname, matchResult.Keywords_planUnmatched, null, false, "找不到计划或单元");
            }
            if (matchResult.Keywords_unitUnmatched.Count > 0)
            {
                returnResult.IgnoredkwList.AddRange(matchResult.Keywords_unitUnmatched);
                AppendKeywordRecords(accname, matchResult.Keywords_unitUnmatched, null, false, "找不到计划或单元");
            }
            if (matchResult.Keywords_unmatched.Count > 0)
            {
                returnResult.IgnoredkwList.AddRange(matchResult.Keywords_unmatched);
                AppendKeywordRecords(accname, matchResult.Keywords_unmatched, null, false, "找不到关键词");
            }
            if (matchResult.IgnoredList.Count > 0)
            {
                AppendKeywordRecords(accname, matchResult.IgnoredList, null, false, "输入信息不全");
            }

            //匹配关键词 
            List<SEKeyword> failKeywordsNew = matchResult.Keywords_matched;
            if (failKeywordsNew.Count > 0)
            {
                BatchUploadResult kwResult = DeleteKeywordsByID(accname, failKeywordsNew, cLService);

                returnResult.SuccessDeleteKeywordCnt = kwResult.SuccessDeleteKeywordCnt;
            }
            return returnResult;
        }
        /// <summary>
        /// 按计划匹配，获取关键词所属的完整计划信息
        /// </summary>
        /// <param name="keywords"></param>
        /// <param name="curPlans"></param>
        /// <param name="nonexists"></param>
        /// <returns></returns>
        private List<SEKeyword> findkwsexistplan(List<SEKeyword> keywords, SEPlan[] curPlans, out List<SEKeyword> nonexists)
        {
            // Matches by the exact plan-name key from TransToPlanDic and writes the found PlanId
            // onto each matched keyword. Every keyword lands in exactly one of the two lists.
            nonexists = new List<SEKeyword>();
            List<SEKeyword> exists = new List<SEKeyword>();

            Dictionary<string, SEPlan> planDic = TransToPlanDic(curPlans);
            foreach (SEKeyword k in keywords)
            {
                if (planDic.ContainsKey(k.PlanName))
                {
                    k.PlanId = planDic[k.PlanName].PlanId;
                    exists.Add(k);
                }
                else
                {
                    nonexists.Add(k);
                }
            }

            return exists;
        }

       /// <summary>
       /// 按关键词匹配
       /// </summary>
       /// <param name="tempUnitIdSet"></param>
       /// <param name="tmpsekws"></param>
       /// <param name="curKws"></param>
       /// <param name="tmp_existid"></param>
       /// <param name="tmp_nonexistid"></param>
        private void filterKeywordsByK(List<long> tempUnitIdSet,
                                       List<SEKeyword> tmpsekws, SEKeyword[] curKws, out List<SEKeyword> tmp_existid, out List<SEKeyword> tmp_nonexistid)
        {

            // Every unit ID on a fetched or input keyword must be in tempUnitIdSet, or the lookup
            // throws KeyNotFoundException. Both callers pass exactly the queried units and their
            // keywords.
            tmp_existid = new List<SEKeyword>();
            tmp_nonexistid = new List<SEKeyword>();

            Dictionary<long, Dictionary<string, List<SEKeyword>>> dicKws = new Dictionary<long, Dictionary<string, List<SEKeyword>>>();

            foreach (long unitid in tempUnitIdSet)
            {
                dicKws.Add(unitid, new Dictionary<string, List<SEKeyword>>());
            }

            if (curKws != null)
            {
                CLLog.Info("curKws.length=" + curKws.Length);
                foreach (SEKeyword sek in curKws)
                {
                    // Fetched keywords are indexed by their ReplaceSymbol form, so input a  b and
                    // stored a b both become a$b and match.
                    if (!dicKws[sek.UnitId].ContainsKey(ReplaceSymbol(sek.Keyword)))
                        dicKws[sek.UnitId].Add(ReplaceSymbol(sek.Keyword), new List<SEKeyword>());
                    dicKws[sek.UnitId][ReplaceSymbol(sek.Keyword)].Add(sek);
                }
            }

            foreach (SEKeyword tmpsek in tmpsekws)
            {
                if (dicKws[tmpsek.UnitId].ContainsKey(ReplaceSymbol(tmpsek.Keyword)))
                {
                    // When several stored keywords share one normalized text, the first one in
                    // reply order supplies the KeywordId.
                    tmpsek.KeywordId = dicKws[tmpsek.UnitId][ReplaceSymbol(tmpsek.Keyword)][0].KeywordId;
                    tmp_existid.Add(tmpsek);
                }
                else
                {
                    tmp_nonexistid.Add(tmpsek);
                }
            }
        }

        /// <summary>
        /// 创建计划
        /// </summary>
        /// <param name="keywordswithoutplan"></param>
        /// <param name="clservice"></param>
        /// <returns></returns>
        private OperResult genPlansInKws(List<SEKeyword> keywordswithoutplan, CLService clservice)
        {
            // Builds one plan per distinct PlanName, with DefaultSettings values and the matching
            // Specified flags set so each value is sent. All plans go out in one AddPlan call,
            // whose reply feeds SetPlanIds.
            List<SEPlan> planList = new List<SEPlan>();
            HashSet<string> hshset = new HashSet<string>();
            foreach (SEKeyword k in keywordswithoutplan)
            {
                hshset.Add(k.PlanName);
            }
            foreach (string planname in hshset)
            {
                SEPlan newPlan = new SEPlan();
                newPlan.PlanName = planname;
                newPlan.PlanNameSpecified = true;
                newPlan.Pause = DefaultSettings.GetDefaultPause(media);
                newPlan.PauseSpecified = true;
                newPlan.PauseStatus = 1;
                newPlan.Budget = DefaultSettings.GetDefaultPlanBudget(media);
                newPlan.BudgetSpecified = true;
                newPlan.Device = 3; //默认全部
                newPlan.DeviceSpecified = true;
                newPlan.ShowProb = 1;
                newPlan.ShowProbSpecified = true;
                newPlan.BidPrefer = DefaultSettings.bidPrefer;
                newPlan.BidPreferSpecified = true;
                newPlan.MarketingTargetId = DefaultSettings.marketingTargetId;
                newPlan.AdType = DefaultSettings.adType;
                // BidPrefer 2 gets PcPriceRatio and any other value gets PriceRatio, so only one
                // ratio field is set per plan.
                if (newPlan.BidPrefer == 2)
                {
                    newPlan.PcPriceRatio = DefaultSettings.GetDefaultRatio(media);//pc均价
                    newPlan.PcPriceRatioSpecified = true;
                }
                else
                {
                    newPlan.PriceRatio = DefaultSettings.GetDefaultRatio(media);//移动优先均价
                    newPlan.PriceRatioSpecified = true;
                }
                planList.Add(newPlan);
            }

            return clservice.AddPlan(planList.ToArray());
        }

        /// <summary>
        /// Maps the returned plans by name and copies PlanId onto every keyword. A duplicate plan
        /// name in the reply makes Add throw, a keyword whose name is missing makes the lookup
        /// throw KeyNotFoundException, and a null array throws in the first loop.
        /// </summary>
        private void SetPlanIds(List<SEKeyword> keywords, SEPlan[] newPlans)
        {
            Dictionary<string, SEPlan> dicPlan = new Dictionary<string, SEPlan>();

            foreach (SEPlan plan in newPlans)
            {
                dicPlan.Add(plan.PlanName, plan);
            }

            foreach (SEKeyword k in keywords)
            {
                k.PlanId = dicPlan[k.PlanName].PlanId;
            }
        }

        /// <summary>
        /// Maps the returned units by PlanId and UnitName, and each keyword's pair must be present
        /// or the lookup throws. The keyword's PlanId must already be set, which plan matching or
        /// GenPlanByAPI did earlier.
        /// </summary>
        private void SetUnitIds(List<SEKeyword> keywordswithoutunit, SEUnit[] newUnits)
        {
            Dictionary<long, Dictionary<string, SEUnit>> dicUnit = new Dictionary<long, Dictionary<string, SEUnit>>();

            foreach (SEUnit unit in newUnits)
            {
                if (!dicUnit.ContainsKey(unit.PlanId))
                {
                    dicUnit.Add(unit.PlanId, new Dictionary<string, SEUnit>());
                }
                dicUnit[unit.PlanId].Add(unit.UnitName, unit);
            }

            foreach (SEKeyword k in keywordswithoutunit)
            {
                k.UnitId = dicUnit[k.PlanId][k.UnitName].UnitId;
            }
        }

        /// <summary>
        /// Collects the distinct unit names per PlanId, so 30 keywords spread over 4 units in 2
        /// plans produce 4 new units. Each gets the default MaxPrice and pause values, and all are
        /// sent in one AddUnit call.
        /// </summary>
        private OperResult genUnitsInKws(List<SEKeyword> keywordList, CLService clservice)
        {
            List<SEUnit> unitList = new List<SEUnit>();
            Dictionary<long, HashSet<string>> dicUnit = new Dictionary<long, HashSet<string>>();
            foreach (SEKeyword keyword in keywordList)
            {
                if (!dicUnit.ContainsKey(keyword.PlanId))
                {
                    dicUnit.Add(keyword.PlanId, new HashSet<string>());
                }
                dicUnit[keyword.PlanId].Add(keyword.UnitName);
            }
            foreach (long planid in dicUnit.Keys)
            {
                var hashSet = dicUnit[planid];
                foreach (string unitname in hashSet)
                {
                    SEUnit newunit = new SEUnit();
                    newunit.PlanId = planid;
                    newunit.UnitName = unitname;
                    newunit.UnitNameSpecified = true;
                    newunit.MaxPrice = DefaultSettings.GetDefaultMaxPrice(media);
                    newunit.MaxPriceSpecified = true;
                    newunit.Pause = DefaultSettings.GetDefaultUnitPause(media);
                    newunit.PauseSpecified = true;
                    newunit.PauseStatus = 1;
                    unitList.Add(newunit);
                }
            }

            return clservice.AddUnit(unitList.ToArray());
        }

        /// <summary>
        /// Copies the service-assigned KeywordId onto each input keyword with the same UnitId and
        /// normalized text; inputs without a counterpart keep their old ID. A duplicate text within
        /// one unit of the reply, or a null reply, throws while the index is built, so no ID is
        /// copied, and the error is logged with the keyword being indexed.
        /// </summary>
        private void SetKeywordId(List<SEKeyword> sourceKeywords, SEKeyword[] resKeywords)
        {
            Dictionary<long, Dictionary<string, SEKeyword>> dicKeyword = new Dictionary<long, Dictionary<string, SEKeyword>>();

            string currkey = string.Empty;
            try
            {
                foreach (SEKeyword sek in resKeywords)
                {
                    // Remembered so the log line can name the keyword whose entry failed.
                    currkey = sek.Keyword;
                    if (!dicKeyword.ContainsKey(sek.UnitId))
                    {
                        dicKeyword.Add(sek.UnitId, new Dictionary<string, SEKeyword>());
                    }
                    dicKeyword[sek.UnitId].Add(ReplaceSymbol(sek.Keyword), sek);
                }

                foreach (SEKeyword sek in sourceKeywords)
                {
                    if (dicKeyword.ContainsKey(sek.UnitId) && dicKeyword[sek.UnitId].ContainsKey(ReplaceSymbol(sek.Keyword)))
                    {
                        sek.KeywordId = dicKeyword[sek.UnitId][ReplaceSymbol(sek.Keyword)].KeywordId;
                    }
                }
            }
            catch (Exception ex)
            {
                InvokeAppendText(string.Format("BaiduKeywordUploader---程序执行报错"));
                CLLog.Error(ex.Message + ",SetKeywordId中出错关键词：" + currkey, ex);
            }
        }

        private List<SEKeyword> GetKWSEXSTID(List<SEKeyword> newKeywords)
        {
            List<SEKeyword> kws_existid = new List<SEKeyword>();
            foreach (SEKeyword k in newKeywords)
            {
                if (k.KeywordId > 0)
                {
                    kws_existid.Add(k);
                }
            }
            return kws_existid;
        }

        /// <summary>
        /// Normalizes text for matching: full-width commas become commas, commas become #, runs of
        /// spaces shrink to one, and spaces become $. For a，b  c the result is a#b$c.
        /// filterKeywordsByK and SetKeywordId both compare by this form.
        /// </summary>
        private string ReplaceSymbol(string oriStr)
        {
            string result = oriStr.Replace('，', ',').Replace(",", "#");
            int spaceCount = SubstringCount(result, " ");
            // Repeating the double-space replacement once per space is enough to collapse any run,
            // since each pass at least halves it.
            for (int i = 0; i < spaceCount; i++)
            {
                result = result.Replace("  ", " ");
            }
            result = result.Replace(" ", "$");
            return result;
        }

        /// <summary>
        /// Counts non-overlapping occurrences by the length lost when they are removed: a b c loses
        /// 2 characters without its spaces, giving 2.
        /// </summary>
        private int SubstringCount(string str, string substring)
        {
            if (str.Contains(substring))
            {
                string strReplaced = str.Replace(substring, "");
                return (str.Length - strReplaced.Length) / substring.Length;
            }
            return 0;

        }
        #endregion
    }
}
