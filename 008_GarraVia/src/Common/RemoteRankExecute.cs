/*
 * Runs a rank-monitoring pass by sending keyword records in batches to a remote crawl service and
 * filling each record with the page results that come back. Execute picks a batch size from the
 * records' page count and hands each batch to setRankInfoByAsynchService. That method turns every
 * record into one request per page, submits the requests, and polls for results through
 * getAllPageRecordDicByIdList. As results arrive, ShowMsg is raised with a temporary record built
 * from the constructor's settings. Afterwards each original record is matched to its pages and
 * marked DONE or FAIL, and Finished is raised once every batch has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorraTor.Function;
using GarraVia.Entity;
using System.Xml.Serialization;

namespace GarraVia.Common
{
    public class RemoteRankExecute : IExecuteable
    {
        /// <summary>
        /// Copied onto every temporary record built while polling; the constructor replaces this
        /// OTHER default.
        /// </summary>
        private Agent agent = Agent.OTHER;
        private Dictionary<string, string> brandDic = null;

        public event I_Event_Show ShowMsg;

        public event I_Event_Finished Finished;

        /// <summary>
        /// Field initializers run before this body, so the defaults in the later field declarations
        /// do not override these arguments; competeDomainStr is a '|'-separated list that is split
        /// when results arrive.
        /// </summary>
        public RemoteRankExecute(MonitorType monitorType, DateTime monitorTime, Agent agent, Dictionary<string, string> brandDic, bool saveLocalYn, string ourDomain, string competeDomainStr)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.agent = agent;
            this.brandDic = brandDic;
            this.saveLocalYn = saveLocalYn;
            this.ourDomain = ourDomain;
            this.competeDomainStr = competeDomainStr;
        }

        private Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null;
        private MonitorType monitorType = MonitorType.RankMonitor;
        private DateTime monitorTime = DateTime.Now;
        private bool saveLocalYn = false;
        private string ourDomain = null;
        private string competeDomainStr = null;

        #region IExecuteable 成员
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="keywordDic"></param>
        /// <returns></returns>
        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            this.keywordDic = keywordDic;
            // Batch size rests on a single record's page count, so records with other page counts
            // still go in batches sized for this one.
            int pageCount = getMonitorPageCount(keywordDic);

            // Each record expands into one request per page, so a full batch sends 50×1, 25×2,
            // 20×3 or 10×pages requests; a pageCount of 0 (no records) also falls to 10.
            int requestCount = 25;
            if (pageCount == 1) requestCount = 50;//如果每次只需要取1页，则一次请求50个关键词
            else if (pageCount == 2) requestCount = 25;//如果每次只需要取2页，则一次请求25个关键词
            else if (pageCount == 3) requestCount = 20;//如果每次只需要取3页，则一次请求20个关键词
            else requestCount = 10;//如果每次需要取更多页，则一次请求10个关键词
            List<KeywordRecord> keywordRecordList = new List<KeywordRecord>();
            try
            {
                // The buffer is not reset between engines, so one batch can hold records of
                // several engines; e.g. at 1 page, with BAIDU enumerated first, 30 BAIDU and 30
                // GOOGLE records make a batch of 30 BAIDU plus 20 GOOGLE, then a batch of 10.
                foreach (SearchEngine seType in keywordDic.Keys)
                {
                    List<KeywordRecord> records = keywordDic[seType];
                    for (int i = 0; i < records.Count; i++)
                    {
                        KeywordRecord keywordRecord = records[i];
                        keywordRecordList.Add(keywordRecord);
                        if (keywordRecordList.Count == requestCount)
                        {
                            setRankInfoByAsynchService(keywordRecordList);
                            keywordRecordList.Clear();//清空keyword数组
                        }
                    }
                }
                
                // Sends the last partial batch; with 120 records at 2 pages the batches are 25,
                // 25, 25, 25 and this final 20.
                if (keywordRecordList.Count > 0)
                    setRankInfoByAsynchService(keywordRecordList);

                // Reached only when no batch threw, so listeners are not told of completion after
                // a failure.
                if (Finished != null) Finished();//通知上层线程已经fetch结束
            }
            catch (Exception err)
            {
                // The exception is logged and passed on to the caller, and records of later
                // batches keep their status unchanged.
                CLLog.Error(err.Message, err);
                throw err;
            }
            return 0;
        }

        public int Stop()
        {
            return 0;
        }

        public void AddShowEvent(I_Event_Show eventShow)
        {
            ShowMsg += eventShow;
        }

        public void AddFinishedEvent(I_Event_Finished eventFinished)
        {
            Finished += eventFinished;
        }
        #endregion
        /// <summary>
        /// 获取每个关键词监控的页数（目前要求是每个关键词监控的页数相同）
        /// </summary>
        /// <param name="keywordRecordDic"></param>
        /// <returns></returns>
        private int getMonitorPageCount(Dictionary<SearchEngine, List<KeywordRecord>> keywordRecordDic)
        {
            // Returns the PageCount of the first record in the first non-empty list in key order,
            // or 0 when the dictionary is null or every list is null or empty.
            int pageCount = 0;
            if(keywordRecordDic!=null)
            foreach (SearchEngine seType in keywordRecordDic.Keys)
            {
                List<KeywordRecord> records = keywordRecordDic[seType];
                if (records != null && records.Count > 0)
                {
                    pageCount = records[0].PageCount;
                    break;
                }
            }
            return pageCount;
        }
        /// <summary>
        /// 将关键词任务集合，异步发送到排名更新服务
        /// 所有任务发送完成后，更新关键词监控结果结合
        /// </summary>
        /// <param name="keywordRecordList"></param>
        private void setRankInfoByAsynchService(List<KeywordRecord> keywordRecordList)
        {
            try
            {
                // Requests are built, submitted for ids, and polled to completion before any
                // matching, so no record is updated until polling ends.
                RemoteCrawlService remoteWs = new RemoteCrawlService();
                Dictionary<LocalKeywordRequest, KeywordRecord> keywordReqDic = transKeyRecordToLcKeywordRequestDic(keywordRecordList);//将关键词记录集合转为对应的请求集合
                List<string> idList = remoteWs.GetRemoteCrawlResultIdList(keywordReqDic.Keys.ToList(), monitorType);//将所有关键词任务集合发送到排名更新服务
                Dictionary<string, PageRecord> resultDic = getAllPageRecordDicByIdList(idList);//异步获取任务结果集合
                // Each request is matched by keyword, page number and engine against every polled
                // result; the first match fills that page of the owning record.
                foreach (LocalKeywordRequest keywordReq in keywordReqDic.Keys)
                {
                    bool isFetchSuccess = false;
                    foreach (string cacheKey in resultDic.Keys)
                    {
                        PageRecord pageRecord = resultDic[cacheKey];
                        string keyword = pageRecord.Keyword;
                        int pageNo = pageRecord.PageNo;
                        if (keywordReq.Keyword == keyword &&
                            keywordReq.PageNo == pageNo &&
                            keywordReq.SeType == pageRecord.Se)
                        {
                            isFetchSuccess = true;
                            KeywordRecord keywordRecord = keywordReqDic[keywordReq];
                            // Dictionary.Add throws if the record already has an entry for this
                            // page, so a record must enter with no entry for the pages it
                            // requests.
                            keywordRecord.PageRecordInfoDic.Add(pageNo, pageRecord);
                            keywordRecord.RecordMsgDic.Add(pageNo, pageRecord.Description);
                            break;
                        }
                    }
                    //如果获取失败，设置status为fail
                    if (!isFetchSuccess)
                    {
                        KeywordRecord keywordRecord = keywordReqDic[keywordReq];
                        // The null placeholder and message are added only when the page has no
                        // entry yet; the record is marked FAIL either way.
                        if (!keywordRecord.PageRecordInfoDic.ContainsKey(keywordReq.PageNo))
                        {
                            keywordRecord.PageRecordInfoDic.Add(keywordReq.PageNo, null);
                            keywordRecord.RecordMsgDic.Add(keywordReq.PageNo, "未获取到当前页的请求结果");
                        }
                        // FAIL set here is final for this batch, because the check below never
                        // turns a FAIL record into DONE; ShowMsg then reports the original record
                        // with the failed page number.
                        keywordRecord.Status = MonitorStatus.FAIL;

                        //通知显示刷新错误
                        if (ShowMsg != null) ShowMsg(keywordRecord, keywordReq.PageNo);
                    }
                }
                // A record becomes DONE only if it was not already FAIL, holds exactly PageCount
                // page entries, and every entry has non-null RecordItems; e.g. PageCount 2 with
                // page 2 returned but RecordItems null ends as FAIL, and a record that came in
                // FAIL stays FAIL.
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    KeywordRecord keywordRecord = keywordRecordList[i];
                    //如果监控结果长度等于要监控的页数，说明信息获取完整
                    if (keywordRecord.Status != MonitorStatus.FAIL && keywordRecord.PageRecordInfoDic.Count == keywordRecord.PageCount)
                    {
                        foreach (int pageNo in keywordRecord.PageRecordInfoDic.Keys)
                        {
                            if (keywordRecord.PageRecordInfoDic[pageNo] == null || keywordRecord.PageRecordInfoDic[pageNo].RecordItems == null)
                            {
                                keywordRecord.Status = MonitorStatus.FAIL;
                                break;
                            }
                        }
                        if (keywordRecord.Status != MonitorStatus.FAIL)
                            keywordRecord.Status = MonitorStatus.DONE;
                    }
                    else
                    {
                        // Covers both earlier failures and a page-entry count that differs from
                        // PageCount.
                        keywordRecord.Status = MonitorStatus.FAIL;
                    }
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                throw err;
            }
        }
        /// <summary>
        /// 将关键词记录集合转为对应的请求集合
        /// </summary>
        /// <param name="keywordRecordList"></param>
        /// <returns></returns>
        private Dictionary<LocalKeywordRequest, KeywordRecord> transKeyRecordToLcKeywordRequestDic(List<KeywordRecord> keywordRecordList)
        {
            Dictionary<LocalKeywordRequest, KeywordRecord> keywordReqDic = new Dictionary<LocalKeywordRequest, KeywordRecord>();
            for (int i = 0; i < keywordRecordList.Count; i++)
            {
                KeywordRecord keywordRecord = keywordRecordList[i];
                // One request per page from 1 to PageCount; a record with PageCount 0 sends no
                // requests and, having no page entries, ends as DONE.
                for (int pageNo = 1; pageNo <= keywordRecord.PageCount; pageNo++)
                {
                    LocalKeywordRequest keywordRequest = new LocalKeywordRequest();
                    keywordRequest.Agent = keywordRecord.Agent;
                    keywordRequest.PageNo = pageNo;
                    keywordRequest.Keyword = keywordRecord.Keyword;
                    keywordRequest.SeType = keywordRecord.Se;
                    keywordRequest.SaveLocalYn = keywordRecord.SaveLocalYn;

                    // Dictionary.Add throws on a duplicate key, so whether two records with the
                    // same keyword and engine can share a batch depends on LocalKeywordRequest's
                    // equality.
                    keywordReqDic.Add(keywordRequest, keywordRecord);
                }
            }
            return keywordReqDic;
        }
        /// <summary>
        /// 根据id集合异步获取返回结果集合
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private Dictionary<string, PageRecord> getAllPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            RemoteCrawlService remoteWs = new RemoteCrawlService();
            Dictionary<string, GarraVia.Entity.PageRecord> dic = null;
            // Works on a copy, so removing collected ids does not change the caller's list.
            List<string> asynchCacheKeyList = idList.ToList();
            try
            {
                int time = 1;
                // Allows up to 60 loop passes; after its increment time runs 2 to 61, so 6 waits
                // are 10 s (at 10, 20, …, 60) and 54 are 1 s, about 114 s in all before giving up.
                int RetryCnt = 60;
                dic = remoteWs.getAsynchPageRecordDicByIdList(asynchCacheKeyList);
                while (time <= RetryCnt)
                {
                    if (dic.Count > 0)
                    {
                        foreach (string cacheKey in dic.Keys)
                        {
                            PageRecord value = (dic)[cacheKey];
                            RecordItem[] items = value.RecordItems;
                            // Each collected id is removed from the pending list, so later polls
                            // ask only for ids still outstanding and the same key is not added
                            // twice.
                            pageRecordDic.Add(cacheKey, value);
                            KeywordRecord kr = new KeywordRecord();
                            kr.Keyword = value.Keyword;
                            kr.Date = monitorTime;
                            kr.Agent = agent;
                            kr.Se = value.Se;
                            // Brandword is set only when the keyword is a key in brandDic;
                            // otherwise it keeps KeywordRecord's default.
                            if (brandDic != null && brandDic.ContainsKey(kr.Keyword))
                            {
                                kr.Brandword = brandDic[kr.Keyword];
                            }
                            kr.SaveLocalYn = saveLocalYn;
                            kr.OurDomain = ourDomain;
                            string s = competeDomainStr;
                            if (!string.IsNullOrEmpty(s))
                            {
                                // e.g. "a.com|b.com" becomes ["a.com", "b.com"]; a null or empty
                                // string leaves the list as KeywordRecord sets it.
                                string[] ss = s.Split(new Char[] { '|' });
                                kr.CompetitorDomainList = ss.ToList();
                            }
                            kr.PageRecordInfoDic.Add(value.PageNo, value);

                            // Listeners get this new record, not the caller's record, so progress
                            // shows per page as results arrive.
                            if (ShowMsg != null) ShowMsg(kr, value.PageNo);
                            asynchCacheKeyList.Remove(cacheKey);
                        }
                        dic = null;
                    }
                    time++;
                    if (time % 10 == 0)
                        Thread.Sleep(10000);
                    else
                        Thread.Sleep(1000);
                    // Polling stops early once every id is collected; ids still pending after the
                    // last pass are absent from the result, and their pages fail in the matching
                    // step.
                    if (asynchCacheKeyList.Count > 0)
                    {
                        dic = remoteWs.getAsynchPageRecordDicByIdList(asynchCacheKeyList);
                    }
                    else
                        break;
                }
                // Logs how many passes were used; the value is above the retry count only when
                // polling ran out.
                CLLog.Info("RetryTime = " + time.ToString());
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                throw err;
            }
            return pageRecordDic;
        }
    }

}
