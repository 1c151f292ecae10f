/*
 * Creates, updates or deletes ad creatives per account through a cached API object, writing one
 * tab-separated success or failure line per creative to the record file. UploadCreatives either
 * works on the creative IDs given or first runs MatchCreativesByAPI, which looks up plans, units
 * and creatives and sorts the input into matched, unmatched and ignored groups. After matching, an
 * update may create missing plans and units, creates new creatives and updates matched ones, while
 * a delete removes matched ones. With crBatchUploadMulti set, each API operation is split into
 * chunks; up to ten run as tasks that leave results in resultList for the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NorraTor.Entity;
using NorraTor.Common.Config;
using System.IO;
using NorraTor.Common;
using System.Threading;
using System.Threading.Tasks;
using NorraTor.Function;
using SEAPICommons.common.Entity.baiduV3;
using NorraTor.DataController;
using NorraTor.RENTETIX;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)


using SEUnitBaiduV2 = SEAPICommons.common.SEUnit; // the callers name 022's SEUnit by its V2 name
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Settings come from the app config in two places: the constructor reads the batch settings,
    /// and each create, update and delete call reads sleepSeconds again. A missing key makes
    /// ToString throw NullReferenceException at that point.
    /// </summary>
    class BaiduCreativeUploader:ICreativeUploader
    {
        /// <summary>
        /// Media key used for the API cache lookup, for the default plan and unit settings, and for
        /// the first column of each record line.
        /// </summary>
        private const int media = (int)MediaType.Baidu;
        /// <summary>
        /// Maximum number of distinct plan IDs sent in one unit lookup in MatchCreativesByAPI.
        /// </summary>
        private const int planidlimit = 100;
        /// <summary>
        /// Maximum number of distinct unit IDs sent in one creative lookup. It also turns
        /// sleepSeconds into milliseconds after a multithreaded batch and serves as the 1000 ms
        /// pause between retried lookups.
        /// </summary>
        private const int unitidlimit = 1000;

        /// <summary>
        /// True updates or creates creatives, false deletes them; fixed for the lifetime of the
        /// uploader.
        /// </summary>
        private bool isUpdate;
        /// <summary>
        /// True acts on the CreativeId values already in the input; false resolves creatives by
        /// plan name, unit name and text through the API first.
        /// </summary>
        private bool uploadByID;
        /// <summary>
        /// Path of the record file; every AppendCreativeRecords call opens it in append mode and
        /// closes it again.
        /// </summary>
        private string recordPath;
        /// <summary>
        /// When set, an update after matching creates missing plans and units instead of recording
        /// those creatives as failed.
        /// </summary>
        private bool addPlan;


        /// <summary>
        /// Overwritten by the constructor from the crBatchUploadMulti setting; selects the chunked
        /// multithreaded path for creates, updates and deletes.
        /// </summary>
        private bool crBatchUploadMulti= false;
        /// <summary>
        /// Overwritten from crThreadCount. It divides BatchLimit into the chunk size and does not
        /// set the number of tasks, which never exceeds ten.
        /// </summary>
        private int crThreadCount= 10;
        /// <summary>
        /// Read while the object is being built. A missing crBatchCount key makes ToString throw
        /// before the constructor body runs, and a non-numeric value makes int.Parse throw inside
        /// it.
        /// </summary>
        private string batchCount = ConfigurationSettings.AppSettings["crBatchCount"].ToString();
        /// <summary>
        /// Result slots for the parallel tasks. Task i writes slot i-1, and the caller reads slots
        /// 0 to taskCount-1 after Task.WaitAll, so every batch this instance runs shares the array.
        /// </summary>
        private OperResult[] resultList = new OperResult[10];
        /// <summary>
        /// Stores the mode flags and loads the batch settings. Only the text true, in any letter
        /// case, turns on multithreading, and crThreadCount must parse as an integer.
        /// </summary>
        public BaiduCreativeUploader(bool isUpdate,bool uploadByID, string recordPath, bool addPlan)
            : base()
        {
            this.isUpdate = isUpdate;
            this.uploadByID = uploadByID;
            this.recordPath = recordPath;
            this.addPlan = addPlan;
            // BatchLimit and crThreadCount together set the chunk size of the multithreaded paths.
            this.BatchLimit = int.Parse(batchCount);
            this.crBatchUploadMulti = ConfigurationSettings.AppSettings["crBatchUploadMulti"].ToString().ToLower() == "true" ? true : false;
            this.crThreadCount = Convert.ToInt32(ConfigurationSettings.AppSettings["crThreadCount"].ToString());

        }
        /// <summary>
        /// 返回的int类型是上传成功的数据
        /// </summary>
        public override int UploadCreatives(Dictionary<string, List<SECreative>> accKwDic,
                                        ref bool IsSucced)
        {
            // Each account key is handled on its own. Creatives of a paused account, or of one
            // whose API object could not be obtained, are all recorded as failed. Progress
            // advances by each account's creative count whatever the outcome. An exception from
            // any account ends the loop; it is logged, and the successes counted so far are
            // returned.
            int sucCnt = 0;
            try
            {
            foreach (string accName in accKwDic.Keys)
            {
                // Creatives under an empty account name are skipped without any record line, yet
                // still reported as progress so the running total adds up.
                if (string.IsNullOrEmpty(accName))
                {
                    this.ReportProgressValue(accKwDic[accName].Count);
                    continue;
                }

                
                string err = null;
                AGAPI.AGAPI agapi = null;
                // The initialization message is shown only when no API object for this media and
                // account is in the cache yet. GetAPIPro returns an API object or null, and in the
                // null case err is used as the failure reason.
                if (AGAPI.AGAPICache.AgAPIs == null ||
                    !AGAPI.AGAPICache.AgAPIs.ContainsKey(media) ||
                    !AGAPI.AGAPICache.AgAPIs[media].ContainsKey(accName))
                {
                    InvokeAppendText("开始初始化账户：" +
                        string.Format("{0}", accName));
                }
                agapi = AGAPI.AGAPICache.GetAPIPro(media,
                                    accName, ref err);
                //上传或删除创意时优先使用推广域名
                if (agapi != null)
                    agapi.Authheader.IsDeepLink = true;
                List<SECreative> crList = accKwDic[accName];
                if (agapi != null)
                {
                    // A paused account gets no API calls, and all of its creatives are recorded as
                    // failed with a fixed reason.
                    TalneVan accInfo = GetAccountInfo(media, accName);
                    if (!accInfo.IsPaused)
                    {
                        InvokeAppendText("[" + accName + "]" + 
                            string.Format(" 开始上传{0}个创意", crList.Count));
                        // Four modes come from the two flags: update by ID, delete by ID, match
                        // then update or create, and match then delete.
                        if (uploadByID)
                        {
                            if (isUpdate)
                            {
                                BatchUploadResult br = UploadCreativeByID(
                                    accName, crList,
                                    agapi.clService);
                                sucCnt +=br.SuccessUpdateCreativeCnt;
                            }
                            else
                            {
                                BatchUploadResult br = DeleteCreativesByID(
                                    accName, crList, 
                                    agapi.clService);
                                sucCnt += br.SuccessDeleteCreativeCnt;
                            }
                        }
                        else
                        {
                            // Matching runs with IsDeepLink off, and MatchCreativesByAPI switches
                            // it off as well. The update path turns it back on before writing,
                            // while the delete path leaves it off.
                            agapi.Authheader.IsDeepLink = false;
                            CreativeMatchInfo matchResult
                                = MatchCreativesByAPI(accName, crList, 
                                agapi);
                            if (isUpdate)
                            {
                                agapi.Authheader.IsDeepLink = true;
                                BatchUploadResult br = UploadCreativesAfterMatch(accName,
                                    matchResult, agapi.clService);
                                // With matching, both updated and newly created creatives count as
                                // successes; for example, 40 updated plus 5 created adds 45 to the
                                // total.
                                sucCnt += br.SuccessUpdateCreativeCnt+
                                          br.SuccessCreateCreativeCnt;
                            }
                            else
                            {
                                BatchUploadResult br
                                    = DeleteCreativesAfterMatch(accName, 
                                    matchResult, 
                                    agapi.clService);
                                sucCnt += br.SuccessDeleteCreativeCnt;
                            }
                        }
                    }
                    else
                    {
                        InvokeAppendText(string.Format("账户初始化失败：{0} - {1}",
                            accName, "账户暂停"));
                        this.AppendCreativeRecords(accName, crList, false,
                            "账户暂停");
                    }
                }
                else
                {
                    InvokeAppendText(string.Format("账户初始化失败：{0} - {1}",
                                    accName, err));
                    this.AppendCreativeRecords(accName, crList, false, err);
                }
                ReportProgressValue(crList.Count);
            }
            }
            catch (Exception ex)
            {
                // Only the message is logged here. The loop does not resume, so later accounts are
                // neither uploaded nor recorded.
                InvokeAppendText(string.Format("BaiduCreativeUploader---UploadCreatives执行报错"));
                CLLog.Error(ex.Message, ex);
            }
            return sucCnt;
        }

        /// <summary>
        /// Deletes only the creatives that were matched to an existing creative. Those whose plan,
        /// unit or creative was not found are recorded as failed and added to IgnoredCrList.
        /// </summary>
        private BatchUploadResult DeleteCreativesAfterMatch(string accname,
            CreativeMatchInfo matchResult,CLService cLService)
        {
            BatchUploadResult bur = new BatchUploadResult();
            if (matchResult.Creatives_planUnmatched.Count > 0)
            {
                bur.IgnoredCrList.AddRange(matchResult.Creatives_planUnmatched);
                this.AppendCreativeRecords(accname, 
                    matchResult.Creatives_planUnmatched, false, "找不到计划或单元");
            }
            

            if (matchResult.Creatives_unitUnmatched.Count > 0)
            {
                bur.IgnoredCrList.AddRange(matchResult.Creatives_unitUnmatched);
                this.AppendCreativeRecords(accname,
                    matchResult.Creatives_unitUnmatched, false, "找不到计划或单元");
            }

            if (matchResult.Creatives_unmatched.Count > 0)
            {
                bur.IgnoredCrList.AddRange(matchResult.Creatives_unmatched);
                this.AppendCreativeRecords(accname,
                    matchResult.Creatives_unmatched, false, "找不到创意");
            }
            // Matched creatives already carry the CreativeId that FilterCreativesByC copied from
            // the account, so deletion by ID works on them.
            if (matchResult.Creatives_matched.Count > 0)
            {
                
                BatchUploadResult br1 = DeleteCreativesByID(accname, 
                    matchResult.Creatives_matched, cLService);
                bur.SuccessDeleteCreativeCnt = br1.SuccessDeleteCreativeCnt;
            }
            return bur;
        }
        /// <summary>
        /// Deletes either through multithreaded chunks or through one API call. sleepSeconds is
        /// read on every call; in the multithreaded case the thread then sleeps sleepSeconds*1000
        /// ms before returning, for example 2000 ms for a value of 2.
        /// </summary>
        private BatchUploadResult DeleteCreativesByID(string accname,
                             List<SECreative> creatives,
                             CLService cLService)
        {
            BatchUploadResult bur = new BatchUploadResult();
            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());
            if (this.crBatchUploadMulti)
            {
                List<BatchUploadResult> burList =BatchUploaCRDelByMultiThreads(accname, creatives, cLService);
                bur.SuccessDeleteCreativeCnt = burList.Sum(x => x.SuccessDeleteCreativeCnt);
                Thread.Sleep( sleepSeconds* unitidlimit);
            }
            else
            {
                OperResult createOr = DeleteCreativesByAPI(
                       creatives, cLService);
                // getDelResultData both counts the successes and writes the record lines for this
                // single call.
                bur = getDelResultData(accname, creatives, createOr);
            }
            return bur;
        }

        /// <summary>
        /// Turns one delete OperResult into a success count and record lines. Full success counts
        /// every creative, and partial success counts those not named in FailureCollection. Any
        /// other code records each named failure with its own message and counts zero.
        /// </summary>
        private BatchUploadResult getDelResultData(string accname, List<SECreative> creatives, OperResult updateOr)
        {
            BatchUploadResult bur = new BatchUploadResult();

            if (updateOr.Code == AGSTATUS.AGSUCCEED)
            {
                bur.SuccessDeleteCreativeCnt = creatives.Count;
                this.AppendCreativeRecords(accname, creatives,
                    true, "");
            }
            else if (updateOr.Code == AGSTATUS.PARTIAL_SUCCEED)
            {
                List<SECreative> fail_kws = new List<SECreative>();
                List<string> errMesList = new List<string>();
                // fail_kws and errMesList are filled in step, so the three-argument
                // AppendCreativeRecords can pair creative i with message i.
                foreach (OperFailure opf in updateOr.FailureCollection)
                {
                    SECreative thekw = opf.FailureObj as SECreative;
                    fail_kws.Add(thekw);
                    errMesList.Add(opf.FailureMessage);
                }
                HashSet<long> deletedCreativeIds = new HashSet<long>();
                foreach (SECreativeBaiduV2 whitectr in fail_kws)
                {
                    deletedCreativeIds.Add(whitectr.CreativeId);
                }

                // GetSourceCreative compares with List.Contains, so a creative counts as deleted
                // when no failure object equals it; for example, 10 sent with 3 failures gives 7
                // successes.
                List<SECreative> whiteList = GetSourceCreative(creatives, fail_kws);
                
                bur.SuccessDeleteCreativeCnt = whiteList.Count;

                this.AppendCreativeRecords(accname, whiteList,
                    true, "");


                this.AppendCreativeRecords(accname,
                    fail_kws, errMesList);
            }
            else
            {
                // For failure codes only the creatives named in FailureCollection are recorded;
                // creatives not named there get no record line, and the count stays zero.
                List<SECreative> fail_kws = new List<SECreative>();
                List<string> errMesList = new List<string>();
                foreach (OperFailure opf in updateOr.FailureCollection)
                {
                    SECreative thekw = opf.FailureObj as SECreative;
                    fail_kws.Add(thekw);
                    errMesList.Add(opf.FailureMessage);
                }
                this.AppendCreativeRecords(accname,
                    fail_kws, errMesList);
            }

            InvokeAppendText("[" + accname + "]" +
       string.Format(" 删除{0}个创意 - 成功{1}个",
       creatives.Count, bur.SuccessDeleteCreativeCnt));

            return bur;
        }

        /// <summary>
        /// A single call with no retry, unlike UpdateCreatives and CreateCreatives, so any
        /// exception reaches the caller.
        /// </summary>
        private OperResult DeleteCreativesByAPI(List<SECreative> creatives,
                                                CLService cLService)
        {
            return cLService.DeleteCreativeV2(creatives.ToArray());
        }

        /// <summary>
        /// Applies an update after matching. It can create missing plans and units, then creates
        /// creatives not found in their unit, then updates matched creatives by ID. A creative
        /// whose plan or unit step fails is recorded once and left out of the later steps.
        /// </summary>
        private BatchUploadResult UploadCreativesAfterMatch(string accname, 
            CreativeMatchInfo matchResult,CLService cLService)
        {
            BatchUploadResult bur = new BatchUploadResult();

            List<SECreative> newCreatives = new List<SECreative>();
            if (this.addPlan)
            {
                List<SECreative> planOrCURL = new List<SECreative>();
                // Plans are created first so that these creatives receive PlanId values, which
                // GenUnitByAPI needs in order to place their units.
                List<SECreative> tmpCrPlan = matchResult.Creatives_planUnmatched;
                if (tmpCrPlan.Count > 0)
                {
                    // If plan creation fails, these creatives are not passed to group creation or
                    // creatives creation, and they are recorded as failed here.
                    if (GenPlanByAPI(
                                tmpCrPlan, cLService))
                    {
                        planOrCURL.AddRange(tmpCrPlan);
                    }
                    else
                    {
                        this.AppendCreativeRecords(accname, tmpCrPlan, false, "添加计划失败");
                    }
                }
                // Creatives whose plan existed but whose unit did not join those with newly
                // created plans; all of them need units before their creatives can be added.
                planOrCURL.AddRange(matchResult.Creatives_unitUnmatched);
                if (planOrCURL.Count > 0)
                {
                    if (GenUnitByAPI(planOrCURL, cLService))
                    {
                        // After GenUnitByAPI these creatives carry an AdgroupId, so they are
                        // created like any creative with a known unit.
                        newCreatives.AddRange(planOrCURL);
                    }
                    else
                    {
                        this.AppendCreativeRecords(accname, planOrCURL, false, "添加单元失败");
                    }
                }
            }
            else
            {

                if (matchResult.Creatives_planUnmatched.Count > 0)
                {
                    bur.IgnoredCrList.AddRange(matchResult.Creatives_planUnmatched);
                    this.AppendCreativeRecords(accname,
                            matchResult.Creatives_planUnmatched, false, "找不到计划或单元");
                }

                if (matchResult.Creatives_unitUnmatched.Count > 0)
                {
                    bur.IgnoredCrList.AddRange(matchResult.Creatives_unitUnmatched);
                    this.AppendCreativeRecords(accname,
                            matchResult.Creatives_unitUnmatched, false, "找不到计划或单元");
                }
            }
            // Creatives whose unit exists, but with no creative of the same normalized title and
            // first description found in it, are created as new.
            newCreatives.AddRange(matchResult.Creatives_unmatched);
            if (newCreatives.Count > 0)
            {
                BatchUploadResult br = CreateCreatives(accname, 
                    newCreatives, cLService);
                bur.SuccessCreateCreativeCnt = br.SuccessCreateCreativeCnt;
            }
            // IgnoredList holds the creatives that failed CheckInputValidation; they are recorded
            // as failed here without any API call.
            if (matchResult.IgnoredList.Count > 0)
            {
                this.AppendCreativeRecords(accname,
                           matchResult.IgnoredList, false, "输入信息不全");
            }
            // Matched creatives carry the existing CreativeId and are updated in place; for
            // example, 45 matched and 5 created give update and create counts of 45 and 5.
            List<SECreative> tmpIds = matchResult.Creatives_matched;
            if (tmpIds.Count > 0)
            {
                BatchUploadResult br1 = UploadCreativeByID(accname, 
                                        tmpIds,
                                        cLService);
                bur.SuccessUpdateCreativeCnt = br1.SuccessUpdateCreativeCnt;
            }
            return bur;
        }

        /// <summary>
        /// Updates creatives by CreativeId through one call or through multithreaded chunks. Like
        /// the delete path, it sleeps sleepSeconds seconds after the multithreaded case. Only
        /// SuccessUpdateCreativeCnt is carried back.
        /// </summary>
        private BatchUploadResult UploadCreativeByID(string accname, 
                         List<SECreative> creatives, 
                         CLService clservice)
        {
            BatchUploadResult br = new BatchUploadResult();
            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());
            if (this.crBatchUploadMulti)
            {
                List<BatchUploadResult> brList = 
                    BatchUploadCRUpdateByMultiThreads(accname, creatives, clservice);
                br.SuccessUpdateCreativeCnt = brList.Sum(x => x.SuccessUpdateCreativeCnt);
                Thread.Sleep(sleepSeconds * unitidlimit);
            }
            else
            {
                OperResult updateOr = this.UpdateCreatives(
                           creatives, clservice);

                br = getUpdateResultData(accname, creatives, updateOr);

            }
            return br;
        }
        /// <summary>
        /// Splits the list into consecutive groups of oneGroupCount, with a shorter last group; for
        /// example, 25 items in groups of 10 give 10, 10 and 5. When the list is no larger than the
        /// group size, the result holds that same list instance, so an empty list yields one empty
        /// group. Expects a positive group size.
        /// </summary>
        public static List<List<T>> SplitList<T>(List<T> list, int oneGroupCount)
        {
            List<List<T>> result = new List<List<T>>();
            if (list.Count > oneGroupCount)//数量大于groupCount
            {
                for (int i = 0; i < list.Count; i += oneGroupCount)
                {
                    List<T> itemGroup = new List<T>();
                    itemGroup = list.Skip(i).Take(oneGroupCount).ToList<T>();
                    result.Add(itemGroup);
                }
            }
            else
            {
                result.Add(list);
            }
            return result;
        }
        private  List<BatchUploadResult> BatchUploadCRUpdateByMultiThreads(string accname, List<SECreative> creatives, CLService clservice)
        {

            List<BatchUploadResult> brList = new List<BatchUploadResult>();
            try
            {

                // Dividing in double lets the result round up; for example, 1000 and 10 give 100,
                // so 2500 creatives make 25 chunks, of which 10 run as tasks and 15 run one after
                // another.
                int count = (int)Math.Ceiling((Double)this.BatchLimit / (Double)this.crThreadCount);
                var GroupList = SplitList<SECreative>(creatives, count);


                List<Task> taskList = new List<Task>();

                // Chunks 0 to 9 are dispatched, one task each, because resultList has ten
                // slots; later chunks run one by one afterwards. Task numbers are 1-based and map to slot number minus one.
                if (GroupList != null && GroupList.Count > 0 && GroupList[0] != null && GroupList[0].Count > 0)
                {
                    Task t1 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[0], clservice, 1, "update"); });
                    taskList.Add(t1);
                }
                if (GroupList != null && GroupList.Count > 1 && GroupList[1] != null && GroupList[1].Count > 0)
                {
                    Task t2 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[1], clservice, 2, "update"); });
                    taskList.Add(t2);
                }
                if (GroupList != null && GroupList.Count > 2 && GroupList[2] != null && GroupList[2].Count > 0)
                {
                    Task t3 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[2], clservice, 3, "update"); });
                    taskList.Add(t3);
                }
                if (GroupList != null && GroupList.Count > 3 && GroupList[3] != null && GroupList[3].Count > 0)
                {
                    Task t4 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[3], clservice, 4, "update"); });
                    taskList.Add(t4);
                }
                if (GroupList != null && GroupList.Count > 4 && GroupList[4] != null && GroupList[4].Count > 0)
                {
                    Task t5 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[4], clservice, 5, "update"); });
                    taskList.Add(t5);
                }
                if (GroupList != null && GroupList.Count > 5 && GroupList[5] != null && GroupList[5].Count > 0)
                {
                    Task t6 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[5], clservice, 6, "update"); });
                    taskList.Add(t6);
                }
                if (GroupList != null && GroupList.Count > 6 && GroupList[6] != null && GroupList[6].Count > 0)
                {
                    Task t7 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[6], clservice, 7, "update"); });
                    taskList.Add(t7);
                }
                if (GroupList != null && GroupList.Count > 7 && GroupList[7] != null && GroupList[7].Count > 0)
                {
                    Task t8 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[7], clservice, 8, "update"); });
                    taskList.Add(t8);
                }
                if (GroupList != null && GroupList.Count > 8 && GroupList[8] != null && GroupList[8].Count > 0)
                {
                    Task t9 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[8], clservice, 9, "update"); });
                    taskList.Add(t9);
                }
                if (GroupList != null && GroupList.Count > 9 && GroupList[9] != null && GroupList[9].Count > 0)
                {
                    Task t10 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[9], clservice, 10, "update"); });
                    taskList.Add(t10);
                }
                // Waits for every task before resultList is read. If any task throws, WaitAll
                // throws an AggregateException, which the catch below logs, and the still empty
                // brList is returned, so the caller counts zero successes for the batch.
                Task.WaitAll(taskList.ToArray());

                // Tasks exist only for leading non-empty chunks, so task j handled GroupList[j]
                // and wrote resultList[j]. Bounding the loop by the task count keeps slots left
                // over from earlier batches out of the results.
                for (int j = 0; j < taskList.Count; j++)
                {
                    BatchUploadResult br = getUpdateResultData(accname, GroupList[j], this.resultList[j]);
                    brList.Add(br);
                }
                // Chunks after the tenth call UpdateCreatives directly on this thread and go
                // through the same result handling.
                for (int j = 10; j < GroupList.Count; j++)
                {
                    brList.Add(getUpdateResultData(accname, GroupList[j], this.UpdateCreatives(GroupList[j], clservice)));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message,ex);
            }
            return brList;
        }
        /// <summary>
        /// Uses the same chunking and task scheme as the update path, but each task calls
        /// DeleteCreativesByAPI, which does not retry, and results go through getDelResultData.
        /// </summary>
        private List<BatchUploadResult> BatchUploaCRDelByMultiThreads(string accname, List<SECreative> creatives, CLService clservice)
        {
            List<BatchUploadResult> brList = new List<BatchUploadResult>();
            try
            {

                int count = (int)Math.Ceiling((Double)this.BatchLimit / (Double)this.crThreadCount);
                var GroupList = SplitList<SECreative>(creatives, count);


                List<Task> taskList = new List<Task>();

                if (GroupList != null && GroupList.Count > 0 && GroupList[0] != null && GroupList[0].Count > 0)
                {
                    Task t1 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[0], clservice, 1, "delete"); });
                    taskList.Add(t1);
                }
                if (GroupList != null && GroupList.Count > 1 && GroupList[1] != null && GroupList[1].Count > 0)
                {
                    Task t2 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[1], clservice, 2, "delete"); });
                    taskList.Add(t2);
                }
                if (GroupList != null && GroupList.Count > 2 && GroupList[2] != null && GroupList[2].Count > 0)
                {
                    Task t3 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[2], clservice, 3, "delete"); });
                    taskList.Add(t3);
                }
                if (GroupList != null && GroupList.Count > 3 && GroupList[3] != null && GroupList[3].Count > 0)
                {
                    Task t4 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[3], clservice, 4, "delete"); });
                    taskList.Add(t4);
                }
                if (GroupList != null && GroupList.Count > 4 && GroupList[4] != null && GroupList[4].Count > 0)
                {
                    Task t5 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[4], clservice, 5, "delete"); });
                    taskList.Add(t5);
                }
                if (GroupList != null && GroupList.Count > 5 && GroupList[5] != null && GroupList[5].Count > 0)
                {
                    Task t6 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[5], clservice, 6, "delete"); });
                    taskList.Add(t6);
                }
                if (GroupList != null && GroupList.Count > 6 && GroupList[6] != null && GroupList[6].Count > 0)
                {
                    Task t7 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[6], clservice, 7, "delete"); });
                    taskList.Add(t7);
                }
                if (GroupList != null && GroupList.Count > 7 && GroupList[7] != null && GroupList[7].Count > 0)
                {
                    Task t8 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[7], clservice, 8, "delete"); });
                    taskList.Add(t8);
                }
                if (GroupList != null && GroupList.Count > 8 && GroupList[8] != null && GroupList[8].Count > 0)
                {
                    Task t9 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[8], clservice, 9, "delete"); });
                    taskList.Add(t9);
                }
                if (GroupList != null && GroupList.Count > 9 && GroupList[9] != null && GroupList[9].Count > 0)
                {
                    Task t10 = Task.Factory.StartNew(delegate () { this.DoTaskJob(GroupList[9], clservice, 10, "delete"); });
                    taskList.Add(t10);
                }
                Task.WaitAll(taskList.ToArray());
                for (int j = 0; j < taskList.Count; j++)
                {
                    BatchUploadResult br = getDelResultData(accname, GroupList[j], this.resultList[j]);
                    brList.Add(br);
                }
                for (int j = 10; j < GroupList.Count; j++)
                {
                    brList.Add(getDelResultData(accname, GroupList[j], this.DeleteCreativesByAPI(GroupList[j], clservice)));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return brList;
        }
        /// <summary>
        /// Uses the same scheme for creation. Tasks call the retrying CreateCreatives, and
        /// getAddResultData copies the new IDs back onto each chunk's creatives.
        /// </summary>
        private List<BatchUploadResult> BatchUploadCRAddByMultiThreads(string accname,List<SECreative> list, CLService clservice)
        {
            List<BatchUploadResult> brList = new List<BatchUploadResult>();
            try
            {

                int count = (int)Math.Ceiling((Double)this.BatchLimit / (Double)this.crThreadCount);
                var kwsGroupList = SplitList<SECreative>(list, count);


                List<Task> taskList = new List<Task>();

                if (kwsGroupList != null && kwsGroupList.Count > 0 && kwsGroupList[0] != null && kwsGroupList[0].Count > 0)
                {
                    Task t1 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[0], clservice, 1, "add"); });
                    taskList.Add(t1);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 1 && kwsGroupList[1] != null && kwsGroupList[1].Count > 0)
                {
                    Task t2 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[1], clservice, 2, "add"); });
                    taskList.Add(t2);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 2 && kwsGroupList[2] != null && kwsGroupList[2].Count > 0)
                {
                    Task t3 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[2], clservice, 3, "add"); });
                    taskList.Add(t3);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 3 && kwsGroupList[3] != null && kwsGroupList[3].Count > 0)
                {
                    Task t4 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[3], clservice, 4, "add"); });
                    taskList.Add(t4);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 4 && kwsGroupList[4] != null && kwsGroupList[4].Count > 0)
                {
                    Task t5 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[4], clservice, 5, "add"); });
                    taskList.Add(t5);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 5 && kwsGroupList[5] != null && kwsGroupList[5].Count > 0)
                {
                    Task t6 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[5], clservice, 6, "add"); });
                    taskList.Add(t6);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 6 && kwsGroupList[6] != null && kwsGroupList[6].Count > 0)
                {
                    Task t7 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[6], clservice, 7, "add"); });
                    taskList.Add(t7);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 7 && kwsGroupList[7] != null && kwsGroupList[7].Count > 0)
                {
                    Task t8 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[7], clservice, 8, "add"); });
                    taskList.Add(t8);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 8 && kwsGroupList[8] != null && kwsGroupList[8].Count > 0)
                {
                    Task t9 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[8], clservice, 9, "add"); });
                    taskList.Add(t9);
                }
                if (kwsGroupList != null && kwsGroupList.Count > 9 && kwsGroupList[9] != null && kwsGroupList[9].Count > 0)
                {
                    Task t10 = Task.Factory.StartNew(delegate () { this.DoTaskJob(kwsGroupList[9], clservice, 10, "add"); });
                    taskList.Add(t10);
                }
                Task.WaitAll(taskList.ToArray());
                for (int j = 0; j < taskList.Count; j++)
                {
                    BatchUploadResult br = getAddResultData(accname, kwsGroupList[j], this.resultList[j]);
                    brList.Add(br);
                }
                for (int j = 10; j < kwsGroupList.Count; j++)
                {
                    brList.Add(getAddResultData(accname, kwsGroupList[j], this.CreateCreatives(kwsGroupList[j], clservice)));
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return brList;
        }

        /// <summary>
        /// Turns one update OperResult into a success count and record lines. On success, the
        /// creatives returned in Obj are the ones counted, and a creative that was sent but not
        /// returned is recorded as failed; for example, 5 sent and 3 returned give 3 success lines
        /// and 2 failure lines.
        /// </summary>
        private BatchUploadResult getUpdateResultData(string accname, List<SECreative> creatives, OperResult updateOr)
        {
            BatchUploadResult br = new BatchUploadResult();
            
            if (updateOr.Code == AGSTATUS.AGSUCCEED)
            {
                // The array in Obj is compared by CreativeId. If Obj is not a creative array, the
                // count is zero and no line is written for a non-empty input.
                SECreative[] failKws = updateOr.Obj as SECreative[];
                br.SuccessUpdateCreativeCnt = (failKws != null && failKws.Length > 0) ? failKws.Length : 0;
                if (br.SuccessUpdateCreativeCnt == creatives.Count)
                {

                    this.AppendCreativeRecords(accname, creatives,
                        true, "");
                }
                if (br.SuccessUpdateCreativeCnt < creatives.Count && failKws!=null)
                {
                    

                    List<SECreative> failList = 
                        creatives.Where(x => !failKws.Select(y=>y.CreativeId).Contains(x.CreativeId)).ToList();
                    if (failList != null && failList.Count>0)
                    {
                        this.AppendCreativeRecords(accname,  failList,
                        false, "未找到创意");
                    }
                    List<SECreative> sucList =
                        creatives.Where(x => failKws.Select(y => y.CreativeId).Contains(x.CreativeId)).ToList();
                    if (sucList != null && sucList.Count > 0)
                    {
                        this.AppendCreativeRecords(accname, sucList,
                        true, "");
                    }
                }
            }
            else if (updateOr.Code == AGSTATUS.PARTIAL_SUCCEED)
            {
                // Several failures for one creative are merged into one entry with the messages
                // joined by commas; for example, two failures for creative 7 with messages A and B
                // give one entry reading A,B.
                List<SECreative> failCrs = new List<SECreative>();
                List<string> errMesList = new List<string>();
                foreach (OperFailure opf in updateOr.FailureCollection)
                {
                    SECreative failedCreative = opf.FailureObj as SECreative;
                    SECreative realFailCreative = failCrs.Where(q => q.CreativeId == failedCreative.CreativeId).FirstOrDefault();
                    if (realFailCreative != null)
                    {
                        int index = failCrs.IndexOf(realFailCreative);
                        string currMsg = errMesList[index] == null ? "" : errMesList[index];
                        if (!string.IsNullOrEmpty(currMsg))
                        {
                            errMesList[index] = currMsg + ","+ opf.FailureMessage;
                        }
                        else
                        {
                            errMesList.Add(opf.FailureMessage);
                        }
                    }
                    else
                    {
                        failCrs.Add(failedCreative);
                        errMesList.Add(opf.FailureMessage);
                    }
                }

                // On partial success the count is the number of creatives returned, while success
                // lines go to every sent creative that is not in failCrs.
                SECreative[] failkws = updateOr.Obj as SECreative[];
                if (failkws != null)
                {
                    br.SuccessUpdateCreativeCnt = failkws.Length;
                    this.AppendCreativeRecords(accname, GetSourceCreative(creatives, failCrs),
                         true, "");
                }

                // When no failure details were given, the creatives missing from the returned
                // array are recorded as failed instead.
                if (failCrs.Count > 0)
                    this.AppendCreativeRecords(accname,
                             failCrs, errMesList);
                else
                {
                    this.AppendCreativeRecords(accname, GetSourceKws(creatives, failkws, false),
                         false, "未找到创意");
                }
            }
            else
            {
                // Any other code counts zero and records the creatives named in FailureCollection,
                // merged by CreativeId in the same way as above.
                List<SECreative> fail_kws = new List<SECreative>();
                List<string> errMesList = new List<string>();
                foreach (OperFailure opf in updateOr.FailureCollection)
                {
                    SECreative failedCreative = opf.FailureObj as SECreative;
                    SECreative realFailCreative = fail_kws.Where(q => q.CreativeId == failedCreative.CreativeId).FirstOrDefault();
                    if (realFailCreative != null)
                    {
                        int index = fail_kws.IndexOf(realFailCreative);
                        string currMsg = errMesList[index] == null ? "" : errMesList[index];
                        if (!string.IsNullOrEmpty(currMsg))
                        {
                            errMesList[index] = currMsg + "," + opf.FailureMessage;
                        }
                        else
                        {
                            errMesList.Add(opf.FailureMessage);
                        }
                    }
                    else
                    {
                        fail_kws.Add(failedCreative);
                        errMesList.Add(opf.FailureMessage);
                    }
                }
                this.AppendCreativeRecords(accname,
                        fail_kws, errMesList);
            }
            InvokeAppendText("[" + accname + "]" +
              string.Format(" 更新{0}个创意 - 成功{1}个",
              creatives.Count, br.SuccessUpdateCreativeCnt));
            return br;
        }
        /// <summary>
        /// Body of one parallel task: it runs the API call for its chunk and stores the result in
        /// slot i-1. Record writing is left to the caller after Task.WaitAll, and an unknown type
        /// stores an empty OperResult.
        /// </summary>
        private void DoTaskJob(List<SECreative> list,CLService clservice,int i,string type)
        {
            OperResult or = new OperResult();
            switch(type)
            {
                case "add":
                    or = CreateCreatives(list, clservice);
                    break;
                case "update":
                    or =UpdateCreatives(list, clservice);
                    break;
                case "delete":
                    or = DeleteCreativesByAPI(list, clservice);
                    break;
            }
            
            resultList[i - 1] = or;
            InvokeAppendText($"进程[{i}] 处理创意:{list.Count}个");
        }
        /// <summary>
        /// Selects the creatives whose CreativeId is among resCreatives when match is true, or is
        /// not among them when match is false; for example, IDs 1, 2, 3 against 2 give [2] or [1,
        /// 3]. A null array gives an empty list, and a repeated ID in resCreatives makes
        /// Dictionary.Add throw.
        /// </summary>
        private List<SECreative> GetSourceKws(List<SECreative> creatives, 
                            SECreative[] resCreatives,
                            bool match)
        {
            List<SECreative> kws = new List<SECreative>();
            Dictionary<long, SECreative> dic_id_kw
                   = new Dictionary<long, SECreative>();
            if (resCreatives != null)
            {
                foreach (SECreative kw in resCreatives)
                {
                    dic_id_kw.Add(kw.CreativeId, kw);
                }
                foreach (SECreative kw in creatives)
                {

                    if (dic_id_kw.ContainsKey(kw.CreativeId) && match)
                    {
                        kws.Add(kw);
                    }
                    else if (!dic_id_kw.ContainsKey(kw.CreativeId) && !match)
                    {
                        kws.Add(kw);
                    }
                }
            }
            return kws;
        }

        /// <summary>
        /// Makes up to five attempts. Exceptions from the first four are logged and retried at
        /// once, and the fifth is rethrown. The first result returned ends the loop, whatever its
        /// Code.
        /// </summary>
        private OperResult UpdateCreatives(List<SECreative> creatives, CLService clservice)
        {
            int maxtimes = 5;
            int times = 0;
            OperResult createOr = null;
            while (times < maxtimes)
            {

                //增加异常重发机制"
                try
                {
                    createOr = clservice.UpdateCreativeV2(creatives.ToArray());
                    break;
                }
                catch (Exception ex)
                {
                    if (times == maxtimes - 1)
                        throw ex;
                    else
                    {
                        CLLog.Error(ex.Message, ex);
                        times++;
                        continue;
                    }
                }

            }
            return createOr;
        }

        
        /// <summary>
        /// Creates creatives through one call or through multithreaded chunks, sleeping
        /// sleepSeconds seconds after the multithreaded case. The two-argument CreateCreatives
        /// overload does the actual API call.
        /// </summary>
        private BatchUploadResult CreateCreatives(string accname, 
            List<SECreative> newCreatives, CLService cLService)
        {
            BatchUploadResult br = new BatchUploadResult();
            int sleepSeconds = Convert.ToInt32(ConfigurationSettings.AppSettings["sleepSeconds"].ToString());
            if (this.crBatchUploadMulti)
            {
                List<BatchUploadResult> brList = BatchUploadCRAddByMultiThreads(accname, newCreatives, cLService);
                br.SuccessCreateCreativeCnt = brList.Sum(x => x.SuccessCreateCreativeCnt);
                Thread.Sleep(sleepSeconds * unitidlimit);
            }
            else
            {
                OperResult createOr = CreateCreatives(
                      newCreatives, cLService);
                br = getAddResultData(accname, newCreatives, createOr);
            }
            return br;
        }

        /// <summary>
        /// Turns one create OperResult into a count and record lines, and writes the new creative
        /// IDs onto the input creatives so the record lines show them. Exceptions are logged, and
        /// the counts reached so far are returned.
        /// </summary>
        private BatchUploadResult getAddResultData(string accname, List<SECreative> newCreatives, OperResult createOr)
        {
            BatchUploadResult br = new BatchUploadResult();
            try
            {
                if (createOr.Code == AGSTATUS.AGSUCCEED)
                {
                    // On full success every creative counts, and SetCreativeId then pairs the
                    // returned creatives with the inputs by text.
                    br.SuccessCreateCreativeCnt = newCreatives.Count;

                    SECreative[] resCreatives = createOr.Obj as SECreative[];
                    SetCreativeId(newCreatives, resCreatives,
                        accname);

                    this.AppendCreativeRecords(accname, newCreatives,
                        true, "");
                }
                else if (createOr.Code == AGSTATUS.PARTIAL_SUCCEED)
                {
                    List<SECreative> fail_Creatives = new List<SECreative>();
                    List<string> errMesList = new List<string>();
                    foreach (OperFailure opf in createOr.FailureCollection)
                    {
                        SECreative thekw = opf.FailureObj as SECreative;
                        fail_Creatives.Add(thekw);
                        errMesList.Add(opf.FailureMessage);
                    }
                    // Only creatives that received a positive ID from the returned array are
                    // recorded as successes, while the count is the length of that array.
                    SECreative[] resCreatives = createOr.Obj as SECreative[];
                    if (resCreatives != null)
                    {
                        SetCreativeId(newCreatives,
                            resCreatives, accname);
                        this.AppendCreativeRecords(accname, GetKWSEXSTID(newCreatives),
                           true, "");
                        br.SuccessCreateCreativeCnt = resCreatives.Length;
                    }
                    this.AppendCreativeRecords(accname, fail_Creatives, errMesList);
                }
                else
                {

                    // When every sent creative has its own failure entry, each one gets its own
                    // message; otherwise all are recorded with the overall Message. For example,
                    // 10 sent with 10 failures give per-creative messages, but with 4 failures all
                    // 10 get Message.
                    if (createOr.FailureCollection.Count == newCreatives.Count)
                    {
                        List<SECreative> fail_Creatives = new List<SECreative>();
                        List<string> errMesList = new List<string>();
                        foreach (OperFailure opf in createOr.FailureCollection)
                        {
                            SECreative thekw = opf.FailureObj as SECreative;
                            fail_Creatives.Add(thekw);
                            errMesList.Add(opf.FailureMessage);
                        }
                        this.AppendCreativeRecords(accname, fail_Creatives, errMesList);
                    }
                    else
                    {
                        this.AppendCreativeRecords(accname, newCreatives,
                         false, createOr.Message);
                    }
                }

                InvokeAppendText("[" + accname + "]" +
              string.Format(" 添加{0}个创意 - 成功{1}个",
              newCreatives.Count, br.SuccessCreateCreativeCnt));
            }
            catch(Exception ex)
            {
                InvokeAppendText(string.Format("BaiduKeywordUploader---程序执行报错"));
                CLLog.Error(ex.Message, ex);
            }
            return br;
        }

        /// <summary>
        /// Writes one failure line per creative, pairing failkws[i] with errMsgList[i]. errMsgList
        /// must have at least as many entries, or indexing throws after the earlier lines were
        /// written.
        /// </summary>
        private void AppendCreativeRecords(string accname, List<SECreative> failkws, 
                                    List<string> errMsgList)
        {
            using (StreamWriter tw = new StreamWriter(recordPath, true, Encoding.UTF8))
            {
                int failcnt = failkws.Count;
                for (int i = 0; i < failcnt; i++)
                {
                    string info = GetCreativeReocrdInfo(accname, failkws[i],
                        false, errMsgList[i]);
                    tw.WriteLine(info);
                }
            }
        }
        /// <summary>
        /// Keeps the creatives with a positive CreativeId, such as those that SetCreativeId paired
        /// with a returned creative.
        /// </summary>
        private List<SECreative> GetKWSEXSTID(List<SECreative> newCreatives)
        {
            List<SECreative> cr = new List<SECreative>();
            foreach(SECreative cre in newCreatives)
            {
                if (cre.CreativeId > 0)
                {
                    cr.Add(cre);
                }
            }
            return cr;
        }
        /// <summary>
        /// Returns the sourceList items that List.Contains does not find in resCreatives, keeping
        /// source order; for example, [a, b, c] minus [b] gives [a, c]. A null resCreatives gives
        /// an empty list, not the whole source.
        /// </summary>
        private List<SECreative> GetSourceCreative(List<SECreative> sourceList,
            List<SECreative> resCreatives)
        {
            List<SECreative> whitectrs = new List<SECreative>();
            if(resCreatives!=null)
            {
                foreach(SECreative crtest in sourceList)
                {
                    if(!resCreatives.Contains(crtest))
                    {
                        whitectrs.Add(crtest);
                    }
                }
            }
            return whitectrs;
        }
        /// <summary>
        /// Pairs each new creative with the first returned creative whose title, first description
        /// and second description are equal after ConvertString, with null descriptions taken as
        /// empty. listCrid gives each returned ID to one creative only, so two identical inputs get
        /// the IDs in response order, for example 11 and 12. Inputs with no match keep their
        /// CreativeId.
        /// </summary>
        private void SetCreativeId(List<SECreative> newCreatives, 
                        SECreative[] resCreatives,string accName)
        {
            List<long> listCrid = new List<long>();
            foreach (SECreative kw in newCreatives)
            {
                string description2 = kw.Description2 != null ? kw.Description2 : "";
                foreach (SECreative resKw in resCreatives)
                {
                    string d_description2 = resKw.Description2 != null ? resKw.Description2 : "";
                    if (ConvertString(kw.Title) == ConvertString(resKw.Title) && ConvertString(kw.Description1) == ConvertString(resKw.Description1) && ConvertString(description2) == ConvertString(d_description2) && !listCrid.Contains(resKw.CreativeId))
                    {
                        kw.CreativeId = resKw.CreativeId;
                        listCrid.Add(resKw.CreativeId);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps AddCreative in the same five-attempt pattern as UpdateCreatives.
        /// </summary>
        private OperResult CreateCreatives(List<SECreative> newCreatives, CLService cLService)
        {
            
            int maxtimes = 5;
            int times = 0;
            OperResult createOr = null;
            while (times < maxtimes)
            {
                //增加异常重发机制"
                try
                {
                    createOr = cLService.AddCreative(newCreatives.ToArray());
                    break;
                }
                catch (Exception ex)
                {
                    if (times == maxtimes - 1)
                        throw ex;
                    else
                    {
                        CLLog.Error(ex.Message, ex);
                        times++;
                        continue;
                    }
                }


            }
            return createOr;
        }

        /// <summary>
        /// Creates the units these creatives need and, on full success, writes each new UnitId into
        /// the creatives' AdgroupId. Any other code returns false and leaves the creatives
        /// unchanged.
        /// </summary>
        private bool GenUnitByAPI(List<SECreative> creatives,
                                    CLService cLService)
        {
            bool isSucced = false;
            OperResult retOr = GenUnitsInCrs(creatives, cLService);
            if (retOr.Code == AGSTATUS.AGSUCCEED)
            {
                SEUnit[] newUnits = retOr.Obj as SEUnit[];
                SetUnitIds(creatives, newUnits);
                isSucced = true;
            }
            else
            {
                string msg = retOr.Message;
            }
            return isSucced;
        }
        /// <summary>
        /// Indexes the returned units by PlanId and UnitName, then looks up each creative by its
        /// PlanId and AdgroupName. The response must hold a unit for every pair that was sent, or
        /// the lookup throws KeyNotFoundException; a repeated pair in the response throws
        /// ArgumentException.
        /// </summary>
        private void SetUnitIds(List<SECreative> creatives,
                        SEUnit[] newUnits)
        {
            Dictionary<long, Dictionary<string, SEUnit>> dic_unit = new Dictionary<long, Dictionary<string, SEUnit>>();
            foreach (SEUnit unit in newUnits)
            {
                if (!dic_unit.ContainsKey(unit.PlanId))
                {
                    dic_unit.Add(unit.PlanId, new Dictionary<string, SEUnit>());
                }
                dic_unit[unit.PlanId].Add(unit.UnitName, unit);
            }

            foreach (SECreative ctr in creatives)
            {
                ctr.AdgroupId = dic_unit[ctr.PlanId][ctr.AdgroupName]
                                                .UnitId;
            }
        }
        /// <summary>
        /// Builds one unit per distinct pair of PlanId and AdgroupName; for example, creatives
        /// (P1,a), (P1,a), (P1,b) and (P2,a) make three units. Each unit takes this media's default
        /// max price and pause values, and each field set is marked as specified.
        /// </summary>
        private OperResult GenUnitsInCrs(List<SECreative> creatives,
            CLService cLService)
        {
            List<SEUnit> newUnits = new List<SEUnit>();
            Dictionary<long, HashSet<string>> dic_planid_unitname
                = new Dictionary<long, HashSet<string>>();
            foreach (SECreative kw in creatives)
            {
                if (!dic_planid_unitname.ContainsKey(kw.PlanId))
                {
                    dic_planid_unitname.Add(kw.PlanId, new HashSet<string>());
                }
                dic_planid_unitname[kw.PlanId].Add(kw.AdgroupName);
            }
            foreach (long planId in dic_planid_unitname.Keys)
            {
                HashSet<string> unitNameSet = dic_planid_unitname[planId];
                foreach (string unitname in unitNameSet)
                {
                    //获取默认值
                    SEUnit unit = new SEUnit();
                    ((SEUnitBaiduV2)unit).PlanId = planId;
                    ((SEUnitBaiduV2)unit).UnitName = unitname;
                    ((SEUnitBaiduV2)unit).UnitNameSpecified = true;
                    ((SEUnitBaiduV2)unit).MaxPrice = NorraTor.Common.Config.DefaultSettings.GetDefaultMaxPrice(media);
                    ((SEUnitBaiduV2)unit).MaxPriceSpecified = true;
                    ((SEUnitBaiduV2)unit).Pause = NorraTor.Common.Config.DefaultSettings.GetDefaultUnitPause(media); ;
                    ((SEUnitBaiduV2)unit).PauseSpecified = true;
                    ((SEUnitBaiduV2)unit).PauseStatus = 1;
                    newUnits.Add(unit);
                }
            }

            // All units go out in one AddUnit call, with no retry.
            return cLService.AddUnit(newUnits.ToArray());
        }
        /// <summary>
        /// Plan counterpart of GenUnitByAPI: on full success the new PlanId values are written onto
        /// the creatives, and otherwise it returns false.
        /// </summary>
        private bool GenPlanByAPI(List<SECreative> creatives,
                                    CLService cLService)
        {
            bool isSucced = false;
            OperResult retOr = GenPlansInCrs(creatives, cLService);
            if (retOr.Code == AGSTATUS.AGSUCCEED)
            {
                SEPlan[] newPlans = retOr.Obj as SEPlan[];
                SetPlanIds(creatives, newPlans);
                isSucced = true;
            }
            else
            {
                string msg = retOr.Message;
            }
            return isSucced;
        }

        /// <summary>
        /// Pairs creatives with the new plans by PlanName. Duplicate names in the response throw
        /// ArgumentException, and a creative whose name is missing throws KeyNotFoundException.
        /// </summary>
        private void SetPlanIds(List<SECreative> creatives,
                       SEPlan[] newPlans)
        {

            Dictionary<string, SEPlan> dic_plan
                = new Dictionary<string, SEPlan>();
            foreach (SEPlan plan in newPlans)
            {
                dic_plan.Add(plan.PlanName, plan);
            }
            foreach (SECreative ctr in creatives)
            {
                ctr.PlanId = dic_plan[ctr.PlanName].PlanId;
            }
        }
        /// <summary>
        /// Builds one plan per distinct PlanName with this media's default pause, budget, bid
        /// preference, marketing target and ad type, plus fixed device and show settings. A bid
        /// preference of 2 puts the default ratio into PcPriceRatio, and any other value puts it
        /// into PriceRatio. All plans go out in one AddPlan call.
        /// </summary>
        private OperResult GenPlansInCrs(List<SECreative> creatives,
            CLService cLService)
        {
            List<SEPlan> newPlans = new List<SEPlan>();

            HashSet<string> planNameSet = new HashSet<string>();
            foreach (SECreative kw in creatives)
            {
                planNameSet.Add(kw.PlanName);
            }
            foreach (string planName in planNameSet)
            {
                //获取默认值
                SEPlan plan = new SEPlan();
                ((SEPlanBaiduV2)plan).PlanName = planName;
                ((SEPlanBaiduV2)plan).PlanNameSpecified = true;
                ((SEPlanBaiduV2)plan).Pause = NorraTor.Common.Config.DefaultSettings.GetDefaultPause(media);
                ((SEPlanBaiduV2)plan).PauseSpecified = true;
                ((SEPlanBaiduV2)plan).PauseStatus = 1;
                ((SEPlanBaiduV2)plan).Budget = NorraTor.Common.Config.DefaultSettings.GetDefaultPlanBudget(media);
                ((SEPlanBaiduV2)plan).BudgetSpecified = true;
                ((SEPlanBaiduV3)plan).Device = 3;
                ((SEPlanBaiduV3)plan).DeviceSpecified = true;
                ((SEPlanBaiduV2)plan).ShowProb = 1;
                ((SEPlanBaiduV2)plan).ShowProbSpecified = true;
                plan.BidPrefer = NorraTor.Common.Config.DefaultSettings.bidPrefer;
                plan.BidPreferSpecified = true;
                plan.MarketingTargetId = NorraTor.Common.Config.DefaultSettings.marketingTargetId;
                plan.AdType = NorraTor.Common.Config.DefaultSettings.adType;
                if (plan.BidPrefer == 2)
                {
                    plan.PcPriceRatio = NorraTor.Common.Config.DefaultSettings.GetDefaultRatio(media);
                    plan.PcPriceRatioSpecified = true;
                }
                else
                {
                    ((SEPlanBaiduV3)plan).PriceRatio = NorraTor.Common.Config.DefaultSettings.GetDefaultRatio(media);
                    ((SEPlanBaiduV3)plan).PriceRatioSpecified = true;
                }

                newPlans.Add(plan);
            }


            return cLService.AddPlan(newPlans.ToArray());
        }
        /// <summary>
        /// Sorts creatives by querying the account in three stages: plan by name, unit by plan ID
        /// and unit name, then creative by unit ID plus normalized title and first description.
        /// Each input ends in exactly one of planUnmatched, unitUnmatched, unmatched, matched or
        /// ignored, and every ID found is written onto the creative.
        /// </summary>
        private CreativeMatchInfo MatchCreativesByAPI(string accname,
                                                List<SECreative> creatives,
                                                AGAPI.AGAPI agapi
                                                )
        {
            agapi.Authheader.IsDeepLink = false;
           
            CreativeMatchInfo matchResult = new CreativeMatchInfo();
            List<SECreative> realCreatives = new List<SECreative>();
            List<SECreative> unitUnmatched = new List<SECreative>();
            List<SECreative> unitMatched = new List<SECreative>();
            List<SECreative> creativesUnmatched = new List<SECreative>();
            List<SECreative> creativesMatched = new List<SECreative>();
            List<SECreative> creatives_ignored = new List<SECreative>();
            List<SECreative> tmpCrList = new List<SECreative>();
            foreach (SECreative kw in creatives)
            {
                if (CheckInputValidation(kw))
                {
                    tmpCrList.Add(kw);
                }
                else
                {
                    creatives_ignored.Add(kw);
                }
            }

            // The candidates are sorted with SortIdea before batching, so the lookup batches below
            // follow that order.
            tmpCrList.Sort(new SortIdea());

            // All plans of the account are fetched once. Findkwsexistplan sets PlanId on the
            // creatives whose PlanName is found and returns them, while the rest come back through
            // realCreatives.
            SEPlan[] curPlans = agapi.clService.GetAllPlanV2();
            List<SECreative> tempVarCrList
                = Findkwsexistplan(tmpCrList, curPlans, out realCreatives);

            HashSet<long> tempPlanIdSet = new HashSet<long>();
            List<SECreative> tmpCrs = new List<SECreative>();
            // Creatives are collected until 100 distinct plan IDs are seen, and the creative that
            // brings the 100th triggers a unit lookup for the batch. A later creative starts a new
            // batch even if its plan was in the previous one, so that plan's units are fetched
            // again.
            foreach (SECreative kw in tempVarCrList)
            {
                tmpCrs.Add(kw);
                tempPlanIdSet.Add(kw.PlanId);
                if (tempPlanIdSet.Count == planidlimit)
                {
                    long[] ids = tempPlanIdSet.ToArray();
                    //批量获取单元
                    SEUnit[] tmp_units = GetUnitByIds(3, ids,
                        agapi.clService);
                    List<SECreative> curmatched;
                    List<SECreative> curunmatched;
                    FilterCreativesByU(tmpCrs, tmp_units, out curmatched, out curunmatched);
                    unitUnmatched.AddRange(curunmatched);
                    unitMatched.AddRange(curmatched);

                    tempPlanIdSet.Clear();
                    tmpCrs.Clear();

                }
            }
            // Flushes the last, smaller batch; without it, creatives after the final full batch
            // would be left out of both unit groups.
            if (tempPlanIdSet.Count > 0)
            {
                long[] ids = tempPlanIdSet.ToArray();
                //批量获取单元
                SEUnit[] tmp_units = GetUnitByIds(3,
                    ids, agapi.clService);
                List<SECreative> curmatched;
                List<SECreative> curunmatched;
                FilterCreativesByU(tmpCrs, tmp_units, out curmatched, out curunmatched);
                unitUnmatched.AddRange(curunmatched);
                unitMatched.AddRange(curmatched);

                tempPlanIdSet.Clear();
                tmpCrs.Clear();


            }



            List<SECreative> tmpCrs1 = new List<SECreative>();
            HashSet<long> tempUnitIdSet = new HashSet<long>();
            // Batches again by distinct AdgroupId, with up to 1000 unit IDs per creative lookup;
            // FilterCreativesByC sets CreativeId on each creative it finds.
            foreach (SECreative kw in unitMatched)
            {
                tmpCrs1.Add(kw);
                tempUnitIdSet.Add(kw.AdgroupId);
                if (tempUnitIdSet.Count == unitidlimit)
                {
                    SECreative[] curIds = this.GetCreatives(tempUnitIdSet.ToArray(),
                        5, agapi.clService);
                    List<SECreative> tmp_existid ;
                    List<SECreative> tmp_nonexistid;
                    FilterCreativesByC(tempUnitIdSet, tmpCrs1,
                        curIds, out tmp_existid, out tmp_nonexistid);
                    creativesMatched.AddRange(tmp_existid);
                    creativesUnmatched.AddRange(tmp_nonexistid);

                    tempUnitIdSet.Clear();
                    tmpCrs1.Clear();
                }
            }
            if (tempUnitIdSet.Count > 0)
            {
                SECreative[] curIds = this.GetCreatives(tempUnitIdSet.ToArray(),
                   5, agapi.clService);
                List<SECreative> tmp_existid;
                List<SECreative> tmp_nonexistid;
                FilterCreativesByC(tempUnitIdSet,tmpCrs1,
                    curIds, out tmp_existid, out tmp_nonexistid);
                creativesMatched.AddRange(tmp_existid);
                creativesUnmatched.AddRange(tmp_nonexistid);

                tempUnitIdSet.Clear();
                tmpCrs1.Clear();
            }

            // planMatched holds every creative whose plan was found, before the unit and creative
            // splits.
            matchResult.Creatives_planMatched = tempVarCrList;
            matchResult.Creatives_planUnmatched = realCreatives;
            matchResult.Creatives_unitMatched = unitMatched;
            matchResult.Creatives_unitUnmatched = unitUnmatched;
            matchResult.Creatives_unmatched = creativesUnmatched;
            matchResult.Creatives_matched = creativesMatched;
            matchResult.IgnoredList = creatives_ignored;
            InvokeAppendText("[" + accname + "]" +
                string.Format(" {0}个创意中，成功匹配{1}个创意",
                creatives.Count, matchResult.Creatives_matched.Count));

            // Every input lands in exactly one of the five groups, so this sum should equal the
            // input count; a mismatch is only logged.
            int matchCnt = matchResult.Creatives_matched.Count+ matchResult.Creatives_planUnmatched.Count+
                matchResult.Creatives_unitUnmatched.Count+ matchResult.Creatives_unmatched.Count+
                matchResult.IgnoredList.Count;
            if (matchCnt!=creatives.Count)
            {
                CLLog.Error($"MATCHERROR matchCnt={matchCnt}creativesCnt={creatives.Count}");
            }
            if (matchResult.IgnoredList.Count > 0)
            {
                CLLog.Error($"IgnoredList={creatives_ignored.Count}");
            }
            return matchResult;
        }
       

        /// <summary>
        /// Fetches units with up to five attempts, logging each exception and pausing 1000 ms
        /// before the next try; the last exception is rethrown. The type value is passed to the
        /// service as given.
        /// </summary>
        private SEUnit[] GetUnitByIds(int type, long[] ids, CLService service)
        {
            SEUnit[] retval = null;
            int maxtimes = 5;
            int times = 0;
            while (times < maxtimes)
            {

                //增加异常重发机制"
                try
                {
                    retval = service.GetUnitByIds(ids, type);
                    break;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    if (times == maxtimes - 1)
                        throw ex;
                    else
                    {
                        Thread.Sleep(unitidlimit);
                        times++;
                        continue;
                    }
                }


            }
            return retval;
        }

        /// <summary>
        /// Indexes the fetched creatives by unit ID, then by ReplaceSymbol of the title and of the
        /// first description, and sets CreativeId on each input that finds an entry. Second
        /// descriptions are not compared, and when several fetched creatives share a key, the first
        /// is kept and the others are logged.
        /// </summary>
        private void FilterCreativesByC(HashSet<long> tempUnitIdSet, List<SECreative> tmpCrs,
                             SECreative[] curIds, out List<SECreative> tmp_existid,
            out List<SECreative> tmp_nonexistid)
        {

            tmp_existid = new List<SECreative>();
            tmp_nonexistid = new List<SECreative>();
            Dictionary<long, Dictionary<string,
                Dictionary<string, SECreative>>> dic_unitid_titledesc
                = new Dictionary<long, Dictionary<string,
                    Dictionary<string, SECreative>>>();
            // Every queried unit gets an empty index, so inputs in units without creatives fall
            // through to tmp_nonexistid instead of throwing. A fetched creative whose unit ID is
            // not in the set makes the lookup throw KeyNotFoundException.
            foreach (long unitid in tempUnitIdSet)
            {
                dic_unitid_titledesc.Add(unitid,
                    new Dictionary<string,
                        Dictionary<string, SECreative>>());
            }

            if (curIds != null)
            {
                foreach (SECreative kw in curIds)
                {
                    if (!dic_unitid_titledesc[kw.AdgroupId].ContainsKey(ReplaceSymbol(kw.Title)))
                        dic_unitid_titledesc[kw.AdgroupId].Add(ReplaceSymbol(kw.Title), new Dictionary<string, SECreative>());
                    if (!dic_unitid_titledesc[kw.AdgroupId][ReplaceSymbol(kw.Title)].ContainsKey(ReplaceSymbol(kw.Description1)))
                        dic_unitid_titledesc[kw.AdgroupId][ReplaceSymbol(kw.Title)].Add(ReplaceSymbol(kw.Description1), kw);
                    else
                        CLLog.Error($"存在重复的创意=>adgroupid:{kw.AdgroupId},adgroupname:{kw.AdgroupName},title:{kw.Title},description1:{kw.Description1}");

                }
            }
            foreach (SECreative kw in tmpCrs)
            {
                if (dic_unitid_titledesc[kw.AdgroupId].ContainsKey(ReplaceSymbol(kw.Title)) && dic_unitid_titledesc[kw.AdgroupId][ReplaceSymbol(kw.Title)].ContainsKey(ReplaceSymbol(kw.Description1)))
                {
                    kw.CreativeId = dic_unitid_titledesc[kw.AdgroupId][ReplaceSymbol(kw.Title)][ReplaceSymbol(kw.Description1)].CreativeId;
                    tmp_existid.Add(kw);
                }
                else
                {
                    tmp_nonexistid.Add(kw);
                }
            }

        }


        /// <summary>
        /// Works like GetUnitByIds, except that a non-success Code is turned into an exception so
        /// it is retried too; after five failed attempts the last exception is rethrown.
        /// </summary>
        private SECreative[] GetCreatives(long[] ids, int type, CLService cLService)
        {
            SECreative[] retval = null;
            int maxtimes = 5;
            int times = 0;
            while (times < maxtimes)
            {

                //增加异常重发机制"
                try
                {
                    OperResult or = cLService.GetCreativesV3(ids, type);
                    if (or.Code == AGSTATUS.AGSUCCEED)
                    {
                        retval = or.Obj as SECreative[];
                        return retval;
                    }
                    throw new Exception(or.Message);
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                    if (times == maxtimes - 1)
                        throw ex;
                    else
                    {
                        Thread.Sleep(unitidlimit);
                        times++;
                        continue;
                    }
                }


            }
            return retval;
        }
        /// <summary>
        /// Indexes units by PlanId and UnitName and sets AdgroupId on the creatives whose PlanId
        /// and AdgroupName are found. A null array sends every creative to tmp_nonexistunit, and
        /// two units with the same name in one plan make Dictionary.Add throw.
        /// </summary>
        private void FilterCreativesByU(List<SECreative> ids_existplan, SEUnit[] units,
            out List<SECreative> tmp_existunit, out List<SECreative> tmp_nonexistunit)
        {
            tmp_existunit = new List<SECreative>();
            tmp_nonexistunit = new List<SECreative>();

            Dictionary<long, Dictionary<string, SEUnit>> dic_planid_unitname
            = new Dictionary<long, Dictionary<string, SEUnit>>();
            if (units != null)
            {
                foreach (SEUnit unit in units)
                {
                    if (!dic_planid_unitname.ContainsKey(unit.PlanId))
                        dic_planid_unitname.Add(unit.PlanId, new Dictionary<string, SEUnit>());
                    dic_planid_unitname[unit.PlanId].Add(unit.UnitName, unit);
                }
            }
            foreach (SECreative kw in ids_existplan)
            {
                if (dic_planid_unitname.ContainsKey(kw.PlanId)
                    && dic_planid_unitname[kw.PlanId].ContainsKey(kw.AdgroupName))
                {
                    kw.AdgroupId = dic_planid_unitname[kw.PlanId][kw.AdgroupName].UnitId;
                    tmp_existunit.Add(kw);

                }
                else
                {
                    tmp_nonexistunit.Add(kw);
                }
            }
        }
        /// <summary>
        /// Splits creatives by whether the plan map from TransToPlanDic contains their PlanName,
        /// setting PlanId on the ones found; names are compared the way that dictionary compares
        /// them.
        /// </summary>
        private List<SECreative> Findkwsexistplan(List<SECreative> ideas, SEPlan[] curPlans,
            out List<SECreative> ids_nonexistplan)
        {
            ids_nonexistplan = new List<SECreative>();
            List<SECreative> ids_existplan = new List<SECreative>();
            Dictionary<string, SEPlan> dic_planname_id
             = TransToPlanDic(curPlans);
            foreach (SECreative kw in ideas)
            {
                if (dic_planname_id.ContainsKey(kw.PlanName))
                {
                    kw.PlanId = dic_planname_id[kw.PlanName].PlanId;
                    ids_existplan.Add(kw);
                }
                else
                {
                    ids_nonexistplan.Add(kw);
                }
            }

            return ids_existplan;
        }
        
        /// <summary>
        /// Requires PlanName, AdgroupName, Title and Description1 to be non-empty, while
        /// Description2 may be empty. These four fields are the matching keys used later, and
        /// ReplaceSymbol would throw on a null title or description.
        /// </summary>
        private bool CheckInputValidation(SECreative sec)
        {
            bool isValid = true;
            if (String.IsNullOrEmpty(sec.PlanName)) return false;
            if (String.IsNullOrEmpty(sec.AdgroupName)) return false;
            if (String.IsNullOrEmpty(sec.Title)) return false;
            if (String.IsNullOrEmpty(sec.Description1)) return false;
            return isValid;
        }
        /// <summary>
        /// 添加创意处理结果的记录
        /// </summary>
        private void AppendCreativeRecords(string accname, List<SECreative> kws,
                                   bool success, string detailmsg)
        {
            // Opens the record file in append mode on each call and writes one line per creative,
            // all with the same success flag and message; an empty list writes nothing.
            using (StreamWriter tw = new StreamWriter(recordPath, true, Encoding.UTF8))
            {
                foreach (SECreative sek in kws)
                {
                    string info = GetCreativeReocrdInfo(accname, sek, success, detailmsg);
                    tw.WriteLine(info);
                }
            }
        }
        /// <summary>
        /// Builds one tab-separated record line: media, account, plan ID and name, unit ID and
        /// name, creative ID, the three texts quoted by WrapString, PC and mobile URLs, pause text,
        /// device text, deep link, outcome and message. The mobile URL columns cast to
        /// SECreativeBaiduV3, so a creative of another type throws InvalidCastException.
        /// </summary>
        private string GetCreativeReocrdInfo(string accname, SECreative sek,
                                               bool success, string detailmsg)
        {
            string split = "\t";
            string info = GetMedia(media);
            info = info + split + accname;
            info = info + split + "id-" + sek.PlanId;
            info = info + split + sek.PlanName;
            info = info + split + "id-" + sek.AdgroupId;
            info = info + split + sek.AdgroupName;
            info = info + split + "id-" + sek.CreativeId;
            info = info + split + WrapString(sek.Title);
            info = info + split + WrapString(sek.Description1);
            info = info + split + WrapString(sek.Description2);
            info = info + split + sek.PcDestinationUrl;
            info = info + split + sek.PcDisplayUrl;
            info = info + split + ((SECreativeBaiduV3)sek).MobileDestinationUrl;
            info = info + split + ((SECreativeBaiduV3)sek).MobileDisplayUrl;
            // Pause text is written only when PauseStatus is 1. A DevicePreference of 1 or 0 gets
            // a label, and other values leave the column empty.
            info = info + split + (sek.PauseStatus == 1 ? GetPauseDes(sek.Pause) : "");

          info = info + split + (sek.DevicePreference == 1 ? "移动" : sek.DevicePreference == 0 ? "全部" : "");
            //推广链接设置
            info = info + split + (sek.DeepLink);
           info = info + split + (success ? "成功" : "失败");
            info = info + split + detailmsg;
            return info;
        }
        /// <summary>
        /// Quotes text for a tab-separated field: each double quote is doubled and, if any was
        /// present, the whole value is wrapped in quotes, so ab"c becomes "ab""c". Text without
        /// quotes is returned unchanged, and null gives an empty string.
        /// </summary>
        private string WrapString(string des)
        {
            StringBuilder sbuilder = new StringBuilder();
            int desLength = des == null ? 0 : des.Length;
            bool hasDoubleSym = false;
            for (int i = 0; i < desLength; i++)
            {
                if (des[i] == '\"')
                {
                    hasDoubleSym = true;
                    sbuilder.Append(new char[] { '"', '\"' });
                }
                else
                    sbuilder.Append(new char[] { des[i] });
            }
            if (hasDoubleSym)
            {
                sbuilder.Insert(0, new char[] { '\"' });
                sbuilder.Append(new char[] { '\"' });
            }
            return sbuilder.ToString();
        }

        /// <summary>
        /// Normalizes text for matching existing creatives. Full-width comma and exclamation become
        /// ASCII, spaces are removed, then each listed symbol is replaced by its index in symbArr;
        /// for example, A，B! becomes A,B! and then A16B17. Full-width and ASCII brackets or quotes
        /// get different indexes, so they still differ, and a null string throws.
        /// </summary>
        private string ReplaceSymbol(string oriStr)
        {
            string newStr = oriStr.Replace('，', ',').Replace('！', '!').Replace(" ", "");

            string[] symbArr = new string[] { "[", "【", "]", "】", "-", "、", "「", "」", "\"", "“", "”", "'", "‘", "’", ".", "。", ",", "!", "{", "}" };
            for (int i = 0; i < symbArr.Length; i++)
            {
                if (newStr.Contains(symbArr[i]))
                {
                    // Replacements run in array order, and the digits inserted never contain a
                    // listed symbol, so later steps do not alter earlier results.
                    newStr = newStr.Replace(symbArr[i], i.ToString());
                }
            }
            return newStr;
        }

        /// <summary>
        /// Normalizes text for pairing created creatives with the response: ASCII and full-width
        /// exclamation marks both become #, and 、 becomes a comma, while null or empty gives an
        /// empty string. For example, Hi！ and Hi! both give Hi#.
        /// </summary>
        public static string ConvertString(string oriStr)
        {
            if (!String.IsNullOrEmpty(oriStr))
                return oriStr.Replace("！", "#").Replace("!", "#").Replace("、", ",");
            else
                return "";
        }
    }

}
