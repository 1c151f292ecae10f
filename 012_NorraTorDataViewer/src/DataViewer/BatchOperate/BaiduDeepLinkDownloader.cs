/*
 * Downloads Baidu deep-link keywords or creatives for a set of accounts and appends each returned
 * item as one tab-separated line to the record file at RecordPath. DownloadData walks the accounts
 * and gets a cached API client with its deep-link flag set. It then runs one of four batch
 * methods, chosen by the pair MaterialLevel (0 fetches keywords, 1 fetches creatives) and
 * DowloadType (0 sends unit ids, 1 sends the items' own ids). Each batch method splits the ids
 * into fixed-size sets, fetches each set through a retrying getter, writes the results and moves
 * the shared progress bar. The line formatters take plan and unit columns from the dictionaries
 * given to the constructor and turn codes into display texts.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using DevExpress.XtraEditors;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AGAPI = NorraTor.RENTETIX; // the callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

using SEUnitBaiduV2 = SEAPICommons.common.SEUnit; // the callers name 022's SEUnit by its V2 name
namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    public class BaiduDeepLinkDownloader : IDeeplinkDownloader
    {
        /// <summary>
        /// AdgroupId数量
        /// </summary>
        private int unitidlimit = int.Parse(ConfigurationSettings.AppSettings["adgroupsize_baidu"].ToString());
        /// <summary>
        /// 关键词请求数量
        /// </summary>
        private int kwbatchCount = int.Parse(ConfigurationSettings.AppSettings["kwBatchCount"].ToString());
        /// <summary>
        /// 创意请求数量
        /// </summary>
        private int crbatchCount = int.Parse(ConfigurationSettings.AppSettings["crBatchCount"].ToString());

        /// <summary>
        /// 单元字典
        /// </summary>
        public Dictionary<long, SEUnit> unitDic = new Dictionary<long, SEUnit>();
        /// <summary>
        /// 关键词字典
        /// </summary>
        public Dictionary<long, SEKeyword> keywordDic = new Dictionary<long, SEKeyword>();
        /// <summary>
        /// 创意字典
        /// </summary>
        public Dictionary<long, SECreative> creativeDic = new Dictionary<long, SECreative>();

        /// <summary>
        /// The dictionary arguments replace the field initializers by reference, so later changes
        /// the caller makes to them show up in the records. The pair materialLevel/dowloadType
        /// picks the branch in DownloadData, and MergeKeywordData and MergeCreativeData test the
        /// same pair again. The progress bar must have a window handle, because SetProgressBarValue
        /// calls Invoke on it.
        /// </summary>
        public BaiduDeepLinkDownloader(int materialLevel, int dowloadType, string recordPath, Dictionary<long, SEUnit> unDic, Dictionary<long, SEKeyword> kwDic, Dictionary<long, SECreative> crDic, DevExpress.XtraEditors.ProgressBarControl progressBar)
        {
            this.MaterialLevel = materialLevel;
            this.DowloadType = dowloadType;
            this.RecordPath = recordPath;
            this.unitDic = unDic;
            this.keywordDic = kwDic;
            this.creativeDic = crDic;
            this.progressBar = progressBar;
        }
        private const int media = (int)MediaType.Baidu;
        private int MaterialLevel;
        private int DowloadType;
        private string RecordPath;
        private ProgressBarControl progressBar;



        /// <summary>
        /// 下载数据
        /// </summary>
        public int DownloadData(Dictionary<string, List<long>> accIDDic)
        {
            // Sums the number of items written for every account, not the number of ids requested.
            int downloadSize = 0;
            try
            {
                string message = string.Empty;
                // The catch sits outside this loop, so an exception for one account skips all
                // later accounts. The method then returns the total gathered up to that point.
                foreach (string accname in accIDDic.Keys)
                {
                    if (string.IsNullOrEmpty(accname))
                    {
                        continue;
                    }
                    string strToken = null;
                    // The same literal 1 is passed here and to GetAccountInfo below. When no
                    // client comes back, the account is skipped with no message.
                    AGAPI.AGAPI agapi = AGAPICache.GetAPIPro(1, accname, ref strToken);

                    if (agapi != null)
                    {
                        // Set on the client before any batch method uses its clService.
                        agapi.Authheader.IsDeepLink = true;
                        TalneVan ai = GetAccountInfo(1, accname);
                        if (!ai.IsPaused)
                        {
                            // Each account that is not paused adds 10 points here and 10 after its
                            // download. The batch method spreads about 80 points in between, so
                            // one account moves the bar by at most about 100 points.
                            AddProgressBarValue(10);
                            // The four conditions test different value pairs, so at most one
                            // branch runs. Values outside 0 and 1 download nothing but still add
                            // the 20 points.
                            if (MaterialLevel == 0 && DowloadType == 0)
                            {
                                int newCount = downloadKWByUnitIDs(accname, accIDDic[accname], agapi, ref message);
                                downloadSize += newCount;
                            }
                            if (MaterialLevel == 0 && DowloadType == 1)
                            {
                                int newCount = downloadKWByKwIDs(accname, accIDDic[accname], agapi, ref message);
                                downloadSize += newCount;
                            }
                            if (MaterialLevel == 1 && DowloadType == 0)
                            {
                                int newCount = downloadCRByUnitIDs(accname, accIDDic[accname], agapi, ref message);
                                downloadSize += newCount;
                            }
                            if (MaterialLevel == 1 && DowloadType == 1)
                            {
                                int newCount = downloadCRByCrIDs(accname, accIDDic[accname], agapi, ref message);
                                downloadSize += newCount;
                            }
                            AddProgressBarValue(10);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return downloadSize;
        }

        /// <summary>
        /// Linear scan of the current user's accounts that returns the first one whose media id and
        /// name both match, or null when none does.
        /// </summary>
        protected TalneVan GetAccountInfo(int media, string accname)
        {
            TalneVan agai = null;
            foreach (TalneVan curAccount in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (curAccount.MediaId == media && curAccount.Accname == accname)
                {
                    agai = curAccount;
                    break;
                }
            }
            return agai;
        }

        /// <summary>
        /// 获取指定的关键词
        /// </summary>
        /// <param name="type">5 推广单元，11 关键词</param>
        private SEKeyword[] GetKeywords(long[] ids, int type, CLService clservice, ref string message)
        {
            // Tries up to 5 times, one second apart. An OK result returns at once, empty when the
            // ids hold no keyword. Auth or data errors show the prompt only on the last try. Other
            // non-OK codes are retried silently and give an empty array after the fifth try. An
            // exception on the fifth try is rethrown, logged by the outer catch, and an empty array
            // is returned, so the caller goes on with its next batch.
            SEKeyword[] seks = null;
            try
            {
                int retryCount = 5;
                for (int i = 0; i < retryCount; i++)
                {
                    try
                    {
                        OperResult ors = clservice.GetKeywordsV4(ids, type);
                        if (ors.Code == SEAPICommons.common.Entity.AGSTATUS.OK)
                        {
                            // A null Obj, or one of another type, becomes an empty array, so
                            // callers can take Length and ToList without a null check.
                            seks = ors.Obj as SEKeyword[] ?? new SEKeyword[0];
                            return seks;
                        }
                        else if (ors.Code == SEAPICommons.common.Entity.AGSTATUS.AUTHFAILD || ors.Code == SEAPICommons.common.Entity.AGSTATUS.DATAERROR)
                        {
                            if (i == retryCount - 1)
                            {
                                XtraMessageBox.Show("未查询到内容，请检查是否存在物料或开通deeplink操作权限", "提示", MessageBoxButtons.OK);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error(ex.Message, ex);
                        // The literal 4 equals retryCount - 1 only while retryCount is 5, so both
                        // must change together.
                        if (i == 4)
                            throw ex;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return seks ?? new SEKeyword[0];
        }

        /// <summary>
        /// 获取指定的创意
        /// </summary>
        /// <param name="type">5 推广单元，7 创意</param>
        private SECreative[] GetCreatives(long[] ids, int type, CLService clservice, ref string message)
        {
            // Unlike GetKeywords, there is no status code to check here: a null or empty result
            // counts as a failure and is retried. An id set that truly has no creatives therefore
            // costs five calls and five one-second pauses, and it ends with the prompt.
            SECreative[] seks = null;
            try
            {
                int retryCount = 5;
                for (int i = 0; i < retryCount; i++)
                {
                    try
                    {
                        seks = clservice.GetCreativeByIdV1(ids, type);
                        if (seks == null || seks.Length == 0)
                        {
                            if (i == retryCount - 1)
                            {
                                XtraMessageBox.Show("未查询到内容，请检查是否存在物料或开通deeplink操作权限", "提示", MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            return seks;
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error(ex.Message, ex);
                        // As in GetKeywords, the fifth failure is rethrown to the outer catch and
                        // logged a second time. The method then returns the last result, which is
                        // null or empty, as an empty array.
                        if (i == 4)
                            throw ex;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return seks ?? new SECreative[0];
        }


        private Dictionary<string, OperateInfo> FilterRequestDic(long[] ids, List<OperateInfo> oprList)
        {
            Dictionary<string, OperateInfo> requestDic = new Dictionary<string, OperateInfo>();
            foreach (OperateInfo opr in oprList)
            {
            }
            return requestDic;
        }


        private void SetError(long[] ids, OperResult oresult)
        {
            if (oresult.FailureCollection != null)
            {
                foreach (OperFailure fail in oresult.FailureCollection)
                {
                    SEKeyword se = fail.FailureObj as SEKeyword;
                    if (se != null)
                    {
                        long kid = ((SEKeywordBaiduV2)se).KeywordId;
                        if (ids.Contains(kid))
                        {

                        }
                    }
                    else
                    {
                        CLLog.Error("通过ID更新关键词：某个逻辑错误");
                    }
                }
            }
        }

        /// <summary>
        /// 下载关键词
        /// </summary>
        public int downloadKWByUnitIDs(string accname, List<long> unitIds, AGAPI.AGAPI agapi, ref string message)
        {
            // Returns the number of keywords written across all batches. Item type 5 is sent with
            // sets of unit ids of size unitidlimit, and the method waits 3 seconds after each full
            // batch.
            int downloadCount = 0;
            try
            {
                //(2)获取单元的关键词，按批请求Adgroup的ID
                HashSet<long> unitids = new HashSet<long>();
                List<SEKeyword> keywords = new List<SEKeyword>();
                int unitCount = unitIds == null || unitIds.Count <= 0 ? 0 : unitIds.Count;
                //一共多少批
                int nums = (int)Math.Ceiling((double)(unitCount) / (double)(unitidlimit));
                //一个批次耗费的时间
                decimal timeSpan = Math.Round((decimal)80 / nums, 2);
                // timeloop counts the batches whose share has not been added yet. With timeSpan
                // 0.4 the checks give 0.4, then 0.8, then 1.2, so the bar gains 1 point on every
                // third batch and the fraction is dropped.
                int timeloop = 1;

                // The HashSet drops repeated ids, so a batch fires only when the set holds
                // unitidlimit distinct ids. An id seen before the last Clear can still go into a
                // later batch.
                foreach (long originalid in unitIds)
                {
                    unitids.Add(originalid);
                    if (unitids.Count == unitidlimit)
                    {
                        SEKeyword[] seks = GetKeywords(unitids.ToArray(), 5, agapi.clService, ref message);
                        AppendKeywordRecords(accname, seks.ToList(), true, "");
                        downloadCount += seks.Length;
                        unitids.Clear();
                        keywords.AddRange(seks);
                        // With timeSpan 26.67, each full batch adds (int)26.67 = 26 points, then
                        // timeloop resets to 0 and the next line brings it back to 1. The trailing
                        // partial batch below adds no progress.
                        if (timeloop * timeSpan >= (decimal)1)
                        {
                            AddProgressBarValue((int)(timeloop * timeSpan));
                            timeloop = 0;
                        }
                        timeloop++;
                        // Pauses only between full batches. The leftover batch below does not
                        // wait.
                        System.Threading.Thread.Sleep(3 * 1000);
                    }
                }
                // Sends the remaining ids, fewer than the limit. This also covers lists shorter
                // than a single batch.
                if (unitids.Count > 0)
                {
                    SEKeyword[] seks = GetKeywords(unitids.ToArray(), 5, agapi.clService, ref message);
                    AppendKeywordRecords(accname, seks.ToList(), true, "");
                    downloadCount += seks.Length;
                    unitids.Clear();
                    keywords.AddRange(seks);//全部都加载完成
                }
            }
            catch (Exception ex)
            {
                // Any exception shows the prompt, logs, and returns the count so far. Lines
                // already appended stay in the record file.
                XtraMessageBox.Show("程序异常中断", "提示", MessageBoxButtons.OK);
                CLLog.Error(ex.Message, ex);
            }
            return downloadCount;
        }
        public int downloadCRByUnitIDs(string accname, List<long> unitIds, AGAPI.AGAPI agapi, ref string message)
        {
            // Same batching and progress scheme as downloadKWByUnitIDs, but it fetches creatives
            // for unit-id sets (type 5) and waits 1 second between full batches.
            int downloadCount = 0;
            try
            {
                //(2)获取单元的创意，按批请求Adgroup的ID
                HashSet<long> unitids = new HashSet<long>();
                List<SECreative> keywords = new List<SECreative>();
                int unitCount = unitIds == null || unitIds.Count <= 0 ? 0 : unitIds.Count;
                //一共多少批
                int nums = (int)Math.Ceiling((double)(unitCount) / (double)(unitidlimit));
                //一个批次耗费的时间
                decimal timeSpan = Math.Round((decimal)80 / nums, 2);
                int timeloop = 1;

                foreach (long originalid in unitIds)
                {
                    unitids.Add(originalid);
                    if (unitids.Count == unitidlimit)
                    {
                        SECreative[] seks = GetCreatives(unitids.ToArray(), 5, agapi.clService, ref message);
                        AppendCreativeRecords(accname, seks.ToList(), null);
                        downloadCount += seks.Length;
                        unitids.Clear();
                        keywords.AddRange(seks);
                        if (timeloop * timeSpan >= (decimal)1)
                        {
                            AddProgressBarValue((int)(timeloop * timeSpan));
                            timeloop = 0;
                        }
                        timeloop++;
                        System.Threading.Thread.Sleep(1 * 1000);
                    }
                }
                if (unitids.Count > 0)
                {
                    SECreative[] seks = GetCreatives(unitids.ToArray(), 5, agapi.clService, ref message);
                    AppendCreativeRecords(accname, seks.ToList(), null);
                    downloadCount += seks.Length;
                    keywords.Clear();
                    keywords.AddRange(seks);//全部都加载完成
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("程序异常中断", "提示", MessageBoxButtons.OK);
                CLLog.Error(ex.Message, ex);
            }
            return downloadCount;
        }

        public int downloadKWByKwIDs(string accname, List<long> kwIds, AGAPI.AGAPI agapi, ref string message)
        {
            // Sends keyword ids with type 11 in sets of kwbatchCount and waits 1 second between
            // full batches. The batch count for progress is still computed from unitidlimit.
            int downloadCount = 0;
            try
            {
                //(2)按批请求关键词的ID
                HashSet<long> unitids = new HashSet<long>();
                List<SEKeyword> keywords = new List<SEKeyword>();
                int unitCount = kwIds == null || kwIds.Count <= 0 ? 0 : kwIds.Count;
                //一共多少批
                int nums = (int)Math.Ceiling((double)(unitCount) / (double)(unitidlimit));
                //一个批次耗费的时间
                decimal timeSpan = Math.Round((decimal)80 / nums, 2);
                int timeloop = 1;

                foreach (long originalid in kwIds)
                {
                    unitids.Add(originalid);
                    // A batch fires when kwbatchCount distinct keyword ids have gathered.
                    if (unitids.Count == kwbatchCount)
                    {
                        SEKeyword[] seks = GetKeywords(unitids.ToArray(), 11, agapi.clService, ref message);
                        AppendKeywordRecords(accname, seks.ToList(), true, "");
                        downloadCount += seks.Length;
                        unitids.Clear();
                        keywords.AddRange(seks);
                        if (timeloop * timeSpan >= (decimal)1)
                        {
                            AddProgressBarValue((int)(timeloop * timeSpan));
                            timeloop = 0;
                        }
                        timeloop++;
                        System.Threading.Thread.Sleep(1 * 1000);
                    }
                }
                if (unitids.Count > 0)
                {
                    SEKeyword[] seks = GetKeywords(unitids.ToArray(), 11, agapi.clService, ref message);
                    AppendKeywordRecords(accname, seks.ToList(), true, "");
                    downloadCount += seks.Length;
                    unitids.Clear();
                    keywords.AddRange(seks);//全部都加载完成
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("程序异常中断", "提示", MessageBoxButtons.OK);
                CLLog.Error(ex.Message, ex);
            }
            return downloadCount;
        }
        public int downloadCRByCrIDs(string accname, List<long> crIds, AGAPI.AGAPI agapi, ref string message)
        {
            // Sends creative ids with type 7 in sets of crbatchCount, with the same progress and
            // pause scheme as downloadKWByKwIDs.
            int downloadCount = 0;
            try
            {
                //(2)按批请求创意的ID
                HashSet<long> unitids = new HashSet<long>();
                List<SECreative> keywords = new List<SECreative>();
                int unitCount = crIds == null || crIds.Count <= 0 ? 0 : crIds.Count;
                //一共多少批
                int nums = (int)Math.Ceiling((double)(unitCount) / (double)(unitidlimit));
                //一个批次耗费的时间
                decimal timeSpan = Math.Round((decimal)80 / nums, 2);
                int timeloop = 1;

                foreach (long originalid in crIds)
                {
                    unitids.Add(originalid);
                    // A batch fires when crbatchCount distinct creative ids have gathered.
                    if (unitids.Count == crbatchCount)
                    {
                        SECreative[] seks = GetCreatives(unitids.ToArray(), 7, agapi.clService, ref message);
                        AppendCreativeRecords(accname, seks.ToList(), null);
                        downloadCount += seks.Length;
                        unitids.Clear();
                        keywords.AddRange(seks);
                        if (timeloop * timeSpan >= (decimal)1)
                        {
                            AddProgressBarValue((int)(timeloop * timeSpan));
                            timeloop = 0;
                        }
                        timeloop++;
                        System.Threading.Thread.Sleep(1 * 1000);
                    }
                }
                if (unitids.Count > 0)
                {
                    SECreative[] seks = GetCreatives(unitids.ToArray(), 7, agapi.clService, ref message);
                    AppendCreativeRecords(accname, seks.ToList(), null);
                    downloadCount += seks.Length;
                    keywords.Clear();
                    keywords.AddRange(seks);//全部都加载完成
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("程序异常中断", "提示", MessageBoxButtons.OK);
                CLLog.Error(ex.Message, ex);
            }
            return downloadCount;
        }

        private void AppendCreativeRecords(string accname, List<SECreative> failkws, List<string> errMsgList)
        {
            try
            {
                // Opens the file in append mode for each batch, creating it if it is absent. Lines
                // from every batch and account build up in one UTF-8 file. An exception stops the
                // rest of this batch, and lines already flushed stay in the file.
                using (StreamWriter sw = new StreamWriter(RecordPath, true, Encoding.UTF8))
                {
                    int kwCount = failkws.Count;
                    for (int i = 0; i < kwCount; i++)
                    {
                        string content = GetCreativeReocrdInfo(accname, failkws[i]);
                        sw.WriteLine(content);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }
        private string GetCreativeReocrdInfo(string accname, SECreative sek)
        {
            // Column order: account, the optional plan and unit columns, then id, title, the two
            // descriptions, PC URLs, mobile URLs, status text, deep link and pause text. Only the
            // title and descriptions go through WrapString; URLs are written as they are.
            string item = "\t";
            string info = accname;
            // Adds four columns (plan id, plan name, unit id, unit name) only when the matching
            // dictionary holds the item. Otherwise it adds nothing, so those rows carry four fewer
            // columns.
            info += MergeCreativeData(sek);
            info += item + "id-" + ((SECreativeBaiduV2)sek).CreativeId;
            info += item + WrapString(((SECreativeBaiduV2)sek).Title);
            info += item + WrapString(((SECreativeBaiduV2)sek).Description1);
            info += item + WrapString(((SECreativeBaiduV2)sek).Description2);
            info += item + ((SECreativeBaiduV2)sek).PcDestinationUrl;
            info += item + ((SECreativeBaiduV2)sek).PcDisplayUrl;
            // The mobile fields are read through the V3 type, so every item must cast to both
            // SECreativeBaiduV2 and SECreativeBaiduV3. A failed cast throws, and
            // AppendCreativeRecords logs the exception.
            info += item + ((SECreativeBaiduV3)sek).MobileDestinationUrl;
            info += item + ((SECreativeBaiduV3)sek).MobileDisplayUrl;
            // Status codes 51 to 57 get a text from GetStatusDes; other codes leave an empty
            // column.
            info += item + GetStatusDes(((SECreativeBaiduV2)sek).Status);
            info += item + sek.DeepLink;
            info += item + GetPauseDes(((SECreativeBaiduV2)sek).Pause);
            return info;
        }
        private void AppendKeywordRecords(string accname, List<SEKeyword> keywords, bool success, string detailmsg)
        {
            try
            {
                // Uses the same per-batch append-mode file handling as AppendCreativeRecords. The
                // success and detailmsg values only pass through to the formatter.
                using (StreamWriter sw = new StreamWriter(RecordPath, true, Encoding.UTF8))
                {
                    foreach (SEKeyword sek in keywords)
                    {
                        string content = GetKeywordReocrdInfo(accname, sek, success, detailmsg);
                        sw.WriteLine(content);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        private string GetKeywordReocrdInfo(string accname, SEKeyword sek, bool success, string detailmsg)
        {
            // Column order: account, the optional plan and unit columns, id, keyword, match text,
            // price, PC URL, mobile URL, pause text, deep link, then PC quality and reason
            // followed by mobile quality and reason.
            string item = "\t";
            string info = accname;
            info += MergeKeywordData(sek);
            info += item + "id-" + ((SEKeywordBaiduV2)sek).KeywordId;
            info += item + ((SEKeywordBaiduV2)sek).Keyword;
            info += item + GetMatchDes(((SEKeywordBaiduV2)sek).MatchType);
            // A price of zero or less leaves the column empty rather than writing 0.
            info += item + (((SEKeywordBaiduV2)sek).Price > 0 ? ((SEKeywordBaiduV2)sek).Price.ToString() : "");
            info += item + ((SEKeywordBaiduV2)sek).PcDestinationUrl;
            info += item + ((SEKeywordBaiduV3)sek).MobileDestinationUrl;
            info += item + GetPauseDes(((SEKeywordBaiduV2)sek).Pause);
            info += item + sek.DeepLink;
            // The quality values are written raw; only the reasons are mapped to texts.
            info += item + sek.Quality;
            info += item + GetReasonDes(sek.PcReason);
            info += item + sek.MobileQuality;
            info += item + GetReasonDes(sek.MobileReason);
            return info;
        }

        private string MergeKeywordData(SEKeyword sek)
        {
            string info = string.Empty;
            string item = "\t";
            try
            {
                // Only keyword-by-unit mode looks up unitDic, keyed by the keyword's UnitId.
                // Keyword-by-id mode looks up keywordDic, keyed by KeywordId. Creative modes get
                // an empty string.
                if (MaterialLevel == 0 && DowloadType == 0)
                {
                    if (unitDic != null && unitDic.ContainsKey(((SEKeywordBaiduV2)sek).UnitId))
                    {
                        // The record's own PlanId is preferred, and the dictionary entry is used
                        // only when it is 0. Example: PlanId 0 with an entry whose PlanId is 42
                        // writes "id-42". Names always come from the dictionary entry.
                        string pid = ((SEKeywordBaiduV2)sek).PlanId != 0 ? ((SEKeywordBaiduV2)sek).PlanId.ToString() : ((SEUnitBaiduV2)unitDic[((SEKeywordBaiduV2)sek).UnitId]).PlanId.ToString();
                        string uid = ((SEKeywordBaiduV2)sek).UnitId != 0 ? ((SEKeywordBaiduV2)sek).UnitId.ToString() : ((SEUnitBaiduV2)unitDic[((SEKeywordBaiduV2)sek).UnitId]).UnitId.ToString();
                        info += item + "id-" + pid;
                        info += item + ((SEUnitBaiduV2)unitDic[((SEKeywordBaiduV2)sek).UnitId]).PlanName;
                        info += item + "id-" + uid;
                        info += item + ((SEUnitBaiduV2)unitDic[((SEKeywordBaiduV2)sek).UnitId]).UnitName;
                    }
                }
                if (MaterialLevel == 0 && DowloadType == 1)
                {
                    if (keywordDic != null && keywordDic.ContainsKey(((SEKeywordBaiduV2)sek).KeywordId))
                    {
                        string pid = ((SEKeywordBaiduV2)sek).PlanId != 0 ? ((SEKeywordBaiduV2)sek).PlanId.ToString() : ((SEKeywordBaiduV2)keywordDic[((SEKeywordBaiduV2)sek).KeywordId]).PlanId.ToString();
                        string uid = ((SEKeywordBaiduV2)sek).UnitId != 0 ? ((SEKeywordBaiduV2)sek).UnitId.ToString() : ((SEKeywordBaiduV2)keywordDic[((SEKeywordBaiduV2)sek).KeywordId]).UnitId.ToString();
                        info += item + "id-" + pid;
                        info += item + ((SEKeywordBaiduV2)keywordDic[((SEKeywordBaiduV2)sek).KeywordId]).PlanName;
                        info += item + "id-" + uid;
                        info += item + ((SEKeywordBaiduV2)keywordDic[((SEKeywordBaiduV2)sek).KeywordId]).UnitName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed cast, is logged. The columns built so far are
                // returned, so a line can carry only some of the four columns.
                CLLog.Error(ex.Message, ex);
            }
            return info;
        }
        private string MergeCreativeData(SECreative seC)
        {
            string info = string.Empty;
            string item = "\t";
            try
            {
                // The creative's AdgroupId is the key into unitDic, and the unit id fallback takes
                // UnitId from that entry.
                if (MaterialLevel == 1 && DowloadType == 0)
                {
                    if (unitDic != null && unitDic.ContainsKey(((SECreativeBaiduV2)seC).AdgroupId))
                    {
                        string pid = ((SECreativeBaiduV2)seC).PlanId != 0 ? ((SECreativeBaiduV2)seC).PlanId.ToString() : ((SEUnitBaiduV2)unitDic[((SECreativeBaiduV2)seC).AdgroupId]).PlanId.ToString();
                        string uid = ((SECreativeBaiduV2)seC).AdgroupId != 0 ? ((SECreativeBaiduV2)seC).AdgroupId.ToString() : ((SEUnitBaiduV2)unitDic[((SECreativeBaiduV2)seC).AdgroupId]).UnitId.ToString();
                        info += item + "id-" + pid;
                        info += item + ((SEUnitBaiduV2)unitDic[((SECreativeBaiduV2)seC).AdgroupId]).PlanName;
                        info += item + "id-" + uid;
                        info += item + ((SEUnitBaiduV2)unitDic[((SECreativeBaiduV2)seC).AdgroupId]).UnitName;
                    }
                }
                if (MaterialLevel == 1 && DowloadType == 1)
                {
                    // In creative-by-id mode the names come from the creativeDic entry, where the
                    // unit name is its AdgroupName.
                    if (creativeDic != null && creativeDic.ContainsKey(((SECreativeBaiduV2)seC).CreativeId))
                    {
                        string pid = ((SECreativeBaiduV2)seC).PlanId != 0 ? ((SECreativeBaiduV2)seC).PlanId.ToString() : ((SECreativeBaiduV2)creativeDic[((SECreativeBaiduV2)seC).CreativeId]).PlanId.ToString();
                        string uid = ((SECreativeBaiduV2)seC).AdgroupId != 0 ? ((SECreativeBaiduV2)seC).AdgroupId.ToString() : ((SECreativeBaiduV2)creativeDic[((SECreativeBaiduV2)seC).CreativeId]).AdgroupId.ToString();
                        info += item + "id-" + pid;
                        info += item + ((SECreativeBaiduV2)creativeDic[((SECreativeBaiduV2)seC).CreativeId]).PlanName;
                        info += item + "id-" + uid;
                        info += item + ((SECreativeBaiduV2)creativeDic[((SECreativeBaiduV2)seC).CreativeId]).AdgroupName;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return info;
        }
        protected string GetReasonDes(int reason)
        {
            string reasonStr = string.Empty;
            // Reason 0, reason 1, and the range 2 to 10 each get one fixed text. Any other value,
            // negative or above 10, leaves the column empty.
            if (reason == 0)
            {
                reasonStr = "1.该品牌已被保护,建议关注品牌资质。2.未进行加V认证,建议改善。3.未进行年审,建议改善。4.该类关键词推广风险高,建议更换。";
            }
            if (reason == 1)
            {
                reasonStr = "物料质量待提升,可参考细分维度诊断。";
            }
            if (reason >= 2 && reason <= 10)
            {
                reasonStr = "具备一定的竞争办,可持续优化。";
            }
            return reasonStr;
        }

        protected string GetPauseDes(bool pause)
        {
            return pause ? "暂停" : "启用";
        }
        protected string GetMatchDes(string matchtype)
        {
            string matchTypeStr = string.Empty;
            switch (matchtype)
            {
                case "EXACT":
                    matchTypeStr = "精确匹配"; break;
                case "PHRASE-1":
                    matchTypeStr = "短语匹配"; break;
                case "PHRASE-2":
                    matchTypeStr = "短语-精确包含"; break;
                case "PHRASE-3":
                    matchTypeStr = "智能匹配-核心词"; break;
                case "BROAD":
                    matchTypeStr = "智能匹配"; break;
                // An unknown or null match type gets the same label as EXACT, so a missing value
                // cannot be told apart from an exact match in the record.
                default:
                    return "精确匹配";
            }
            return matchTypeStr;
        }

        public void AddProgressBarValue(int addedValue)
        {
            // Reads the current Position on the calling thread and sets the sum through
            // SetProgressBarValue.
            SetProgressBarValue(progressBar.Position + addedValue);
        }

        public void SetProgressBarValue(int progressValue)
        {
            // A value above Maximum is ignored, not clamped. Once a step would overshoot, the bar
            // stays where it was for that step.
            if (progressValue <= progressBar.Properties.Maximum)
            {
                // The download runs on the page's worker thread, so the bar is moved on the UI thread.
                progressBar.Invoke(new MethodInvoker(() => progressBar.Position = progressValue));
                Application.DoEvents();
            }

        }


        /// <summary>
        /// Maps creative status codes 51 to 57 to texts; any other code gives an empty string.
        /// </summary>
        protected string GetStatusDes(int status)
        {
            string statusStr = string.Empty;
            switch (status)
            {
                case 51:
                    statusStr = "有效"; break;
                case 52:
                    statusStr = "暂停推广"; break;
                case 53:
                    statusStr = "不宜推广"; break;
                case 54:
                    statusStr = "待激活"; break;
                case 55:
                    statusStr = "审核中"; break;
                case 56:
                    statusStr = "部分无效"; break;
                case 57:
                    statusStr = "有效-移动url审核中"; break;
            }
            return statusStr;
        }

        /// <summary>
        /// Maps keyword status codes 40 to 50 to texts; any other code gives an empty string.
        /// </summary>
        protected string GetKWStatusDes(int status)
        {
            string statusStr = string.Empty;
            switch (status)
            {
                case 40:
                    statusStr = "有效-移动url审核中"; break;
                case 41:
                    statusStr = "有效"; break;
                case 42:
                    statusStr = "暂停推广"; break;
                case 43:
                    statusStr = "不宜推广"; break;
                case 44:
                    statusStr = "搜索无效"; break;
                case 45:
                    statusStr = "待激活"; break;
                case 46:
                    statusStr = "审核中"; break;
                case 47:
                    statusStr = "搜索量过低"; break;
                case 48:
                    statusStr = "部分无效"; break;
                case 49:
                    statusStr = "计算机搜索无效"; break;
                case 50:
                    statusStr = "移动搜索无效"; break;
            }
            return statusStr;
        }

        private string WrapString(string des)
        {
            // Doubles each quote and, only when one was found, wraps the whole value in quotes.
            // Example: the text say "hi" becomes "say ""hi""". Text without quotes comes back
            // unchanged, so a tab inside a title would still split the column.
            StringBuilder sb = new StringBuilder();
            int strlen = des.Length;
            bool containquot = false;
            for (int i = 0; i < strlen; i++)
            {
                if (des[i] == '\"')
                {
                    containquot = true;
                    sb.Append('\"', 2);
                }
                else
                {
                    sb.Append(des[i]);
                }
            }
            if (containquot)
            {
                sb.Insert(0, '\"');
                sb.Append('\"');
            }
            return sb.ToString();
        }

    }
}
