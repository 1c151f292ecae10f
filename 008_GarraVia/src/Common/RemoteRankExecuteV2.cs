/*
 * Runs a rank-monitoring pass for a region by sending keyword records in batches to a remote crawl
 * service and filling each record with the page results returned. Execute batches records by a
 * size derived from the public PageCount field and passes each batch to
 * setRankInfoByAsynchServiceV2. That method builds one request per record page, submits them,
 * polls via getAllPageRecordDicByIdList, and matches results back to records. While polling, every
 * collected page is raised through ShowMsg as a temporary record from createTempRecord. A batch
 * that throws has all its records marked FAIL and later batches still run; Finished is raised
 * after the last batch.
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
    public class RemoteRankExecuteV2 : IExecuteable
    {
        public event I_Event_Show ShowMsg;

        public event I_Event_Finished Finished;
        
        /// <summary>
        /// Sets batch size only and must be set before Execute; each record's own PageCount still
        /// decides how many pages it requests.
        /// </summary>
        public int PageCount = 1;
        private Dictionary<SearchEngine, List<KeywordRecord>> keywordDic = null;
        private Dictionary<string, string> brandDic = null;
        private MonitorType monitorType = MonitorType.RankMonitor;
        private bool saveLocalYn = false;
        private string ourDomain = null;
        private string competeDomainStr = null;
        private DateTime monitorTime = DateTime.Now;
        /// <summary>
        /// Copied onto each temporary record shown while polling; requests take the region from
        /// each KeywordRecord instead.
        /// </summary>
        private RemoteRegion region = null;
        /// <summary>
        /// Message stored for a page that no polled result matched.
        /// </summary>
        private string resultNullErr = "未获取到当前页的请求结果";

        /// <summary>
        /// brandDic maps a keyword to its brand word; competeDomainStr is a '|'-separated list
        /// split in createTempRecord.
        /// </summary>
        public RemoteRankExecuteV2(MonitorType monitorType, DateTime monitorTime,RemoteRegion region,
            Dictionary<string, string> brandDic, bool saveLocalYn, string ourDomain, string competeDomainStr)
        {
            this.monitorType = monitorType;
            this.monitorTime = monitorTime;
            this.region = region;
            this.brandDic = brandDic;
            this.saveLocalYn = saveLocalYn;
            this.ourDomain = ourDomain;
            this.competeDomainStr = competeDomainStr;
        }

        #region IExecuteable 成员
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="keywordDic"></param>
        /// <returns></returns>
        public int Execute(Dictionary<SearchEngine, List<KeywordRecord>> keywordDic)
        {
            try
            {
                /*
                 * 将关键词按照多少个关键词进行一次请求
                 */
                int requestCount = getRequestCount(PageCount);
                // The buffer carries over between engines, so one batch can mix engines; 60
                // records at PageCount 1 go out as 50 then 10.
                List<KeywordRecord> keywordRecordList = new List<KeywordRecord>();
                foreach (SearchEngine seType in keywordDic.Keys)
                {
                    List<KeywordRecord> records = keywordDic[seType];
                    for (int i = 0; i < records.Count; i++)
                    {
                        keywordRecordList.Add(records[i]);
                        //关键词总数达到发送数量后发送
                        if (keywordRecordList.Count == requestCount)
                        {
                            // Exceptions inside a batch are handled in the batch method, so a
                            // failed batch does not stop the rest.
                            setRankInfoByAsynchServiceV2(keywordRecordList);
                            keywordRecordList.Clear();//清空keyword数组
                        }
                    }
                }
                //将剩余的关键词数量发送
                if (keywordRecordList.Count > 0)
                {
                    setRankInfoByAsynchServiceV2(keywordRecordList);
                    keywordRecordList.Clear();
                }

                // Raised unless something outside the batch calls throws, e.g. a null keywordDic.
                if (Finished != null) Finished();//通知上层线程已经fetch结束
            }
            catch (Exception err)
            {
                // Logged only: Execute returns 0 whether or not an exception occurred, so the
                // caller cannot tell from the result.
                CLLog.Error(err.Message, err);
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
            this.Finished += eventFinished;
        }
        #endregion
        /// <summary>
        /// 根据指定关键词页数获取相应的请求次数，
        /// 由排名更新服务可知，如果关键词页数为1则最大可请求50次，为2则最大可请求25次
        /// 为3则最大可请求20次，为4则最大可请求10次
        /// </summary>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        private int getRequestCount(int pageCount)
        {
            // Reads the PageCount field; Execute passes that same field, so the argument and the
            // field agree there.
            int requestCount = 25;
            if (PageCount == 1) requestCount = 50;//如果每次只需要取1页，则一次请求50个关键词
            else if (PageCount == 2) requestCount = 25;//如果每次只需要取2页，则一次请求25个关键词
            else if (PageCount == 3) requestCount = 20;//如果每次只需要取3页，则一次请求20个关键词
            else requestCount = 10;//如果每次需要取更多页，则一次请求10个关键词
            return requestCount; 
        }
        /// <summary>
        /// 将关键词任务集合，异步发送到排名更新服务
        /// 所有任务发送完成后，更新关键词监控结果结合
        /// </summary>
        /// <param name="keywordRecordList"></param>
        private void setRankInfoByAsynchServiceV2(List<KeywordRecord> keywordRecordList)
        {
            try
            {
                // Requests are built, submitted for ids, and polled to completion before any
                // matching, so no record is updated until polling ends.
                RemoteCrawlServiceV2 remoteWs = new RemoteCrawlServiceV2();
                //将关键词记录集合转为对应的请求集合
                Dictionary<LocalKeywordRequest, KeywordRecord> keywordReqDic = transToLcKeywordRequestDic(keywordRecordList);
                //将所有关键词任务集合发送到排名更新服务
                List<string> idList = remoteWs.GetRemoteCrawlResultIdList(keywordReqDic.Keys.ToList(), monitorType);
                //异步获取任务结果集合
                Dictionary<string, PageRecord> resultDic = getAllPageRecordDicByIdList(idList);
                // Each request is matched by keyword, page number and engine against every polled
                // result; the first match fills that page of the owning record.
                foreach (LocalKeywordRequest keywordReq in keywordReqDic.Keys)
                {
                    bool isFetchSuccess = false;
                    KeywordRecord keywordRecord = null;
                    foreach (string cacheKey in resultDic.Keys)
                    {
                        PageRecord pageRecord = resultDic[cacheKey];
                        if (keywordReq.Keyword == pageRecord.Keyword &&
                            keywordReq.PageNo == pageRecord.PageNo &&
                            keywordReq.SeType == pageRecord.Se)
                        {
                            isFetchSuccess = true;
                            keywordRecord = keywordReqDic[keywordReq];
                            // Dictionary.Add throws if the record already has an entry for this
                            // page, so a record must enter with no entry for the pages it
                            // requests.
                            keywordRecord.PageRecordInfoDic.Add(pageRecord.PageNo, pageRecord);
                            keywordRecord.RecordMsgDic.Add(pageRecord.PageNo, pageRecord.Description);
                            break;
                        }
                    }
                    //如果获取失败，设置status为fail
                    if (!isFetchSuccess)
                    {
                        keywordRecord = keywordReqDic[keywordReq];
                        // The null placeholder and message are added only when the page has no
                        // entry yet; the record is marked FAIL either way.
                        if (!keywordRecord.PageRecordInfoDic.ContainsKey(keywordReq.PageNo))
                        {
                            keywordRecord.PageRecordInfoDic.Add(keywordReq.PageNo, null);
                            keywordRecord.RecordMsgDic.Add(keywordReq.PageNo, resultNullErr);
                        }
                        // FAIL set here is final for this batch, because the check below never
                        // turns a FAIL record into DONE; ShowMsg then reports the original record
                        // with the failed page number.
                        keywordRecord.Status = MonitorStatus.FAIL;
                        //通知显示刷新错误
                        if (ShowMsg != null) ShowMsg(keywordRecord, keywordReq.PageNo);
                    }
                }
                //对所有关键词监控情况进行检查，如果没有获得指定页数的监控结果则设置执行状态为失败
                //如果能够获取上述数量的监控结果，则查看监控结果的有效性，如果私用有一个监控结构为空，则设置执行状态为失败
                for (int i = 0; i < keywordRecordList.Count; i++)
                {
                    // DONE needs a record not already FAIL, exactly PageCount page entries, and
                    // non-null RecordItems on every entry; e.g. PageCount 3 with pages 1 and 2
                    // matched but page 3 missing gets a null page 3 and ends FAIL.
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
                // Any exception in submitting, polling or matching marks every record of the batch
                // FAIL, including ones already matched, and is not passed on.
                foreach (KeywordRecord failedRecord in keywordRecordList)
                    failedRecord.Status = MonitorStatus.FAIL;
            }
        }

        /// <summary>
        /// 根据id集合异步获取返回结果集合
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private Dictionary<string, PageRecord> getAllPageRecordDicByIdList(List<string> idList)
        {
            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            RemoteCrawlServiceV2 remoteWs = new RemoteCrawlServiceV2();
            Dictionary<string, GarraVia.Entity.PageRecord> dic = null;
            // Works on a copy, so removing collected ids does not change the caller's list.
            List<string> responseCacheKeyList = idList.ToList();
            try
            {
                int time = 1;
                // The retry count comes from Settings and is 180 unless changed: time runs 2 to
                // 181, giving 18 waits of 10 s and 162 of 1 s, about 342 s at most.
                int RetryCnt = Settings.GetInstance().AsynchRetryCnt;
                dic = remoteWs.getAsynchPageRecordDicByIdList(responseCacheKeyList);
                while (time <= RetryCnt)
                {
                    if (dic.Count > 0)
                    {
                        foreach (string cacheKey in dic.Keys)
                        {
                            PageRecord pageRecord = (dic)[cacheKey];
                            RecordItem[] items = pageRecord.RecordItems;
                            // Each collected id is then removed from the pending list, so later
                            // polls ask only for ids still outstanding and the same key is not
                            // added twice.
                            pageRecordDic.Add(cacheKey, pageRecord);
                            // Listeners get a new record, not the caller's record, so progress
                            // shows per page as results arrive.
                            KeywordRecord keywordRecord = createTempRecord(pageRecord);
                            if (ShowMsg != null) ShowMsg(keywordRecord, pageRecord.PageNo);
                            responseCacheKeyList.Remove(cacheKey);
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
                    if (responseCacheKeyList.Count > 0)
                    {
                       dic = remoteWs.getAsynchPageRecordDicByIdList(responseCacheKeyList);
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
                // Rethrown to setRankInfoByAsynchServiceV2, whose handler marks the whole batch
                // FAIL.
                throw err;
            }
            return pageRecordDic;
        }
        /// <summary>
        /// 将关键词记录集合转为对应的请求集合
        /// </summary>
        /// <param name="keywordRecordList"></param>
        /// <returns></returns>
        private Dictionary<LocalKeywordRequest, KeywordRecord> transToLcKeywordRequestDic(List<KeywordRecord> keywordRecordList)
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
                    keywordRequest.Region = keywordRecord.Region;
                    keywordRequest.PageNo = pageNo;
                    keywordRequest.Keyword = keywordRecord.Keyword;
                    keywordRequest.SeType = keywordRecord.Se;
                    keywordRequest.SaveLocalYn = keywordRecord.SaveLocalYn;

                    keywordReqDic.Add(keywordRequest, keywordRecord);
                }
            }
            return keywordReqDic;
        }

        /// <summary>
        /// 根据一个监控结果创建一个临时的关键词对象，用于显示每条监控执行情况
        /// </summary>
        /// <param name="pageRecord"></param>
        /// <returns></returns>
        private KeywordRecord createTempRecord(PageRecord pageRecord)
        {
            // Builds a display-only record from one page result and the constructor's settings;
            // the caller's records are not touched.
            KeywordRecord keywordRecord = new KeywordRecord();
            keywordRecord.Keyword = pageRecord.Keyword;
            keywordRecord.Date = monitorTime;
            keywordRecord.Region = region;
            keywordRecord.Se = pageRecord.Se;
            // Brandword is set only when the keyword is a key in brandDic; otherwise it keeps
            // KeywordRecord's default.
            if (brandDic != null && brandDic.ContainsKey(keywordRecord.Keyword))
            {
                keywordRecord.Brandword = brandDic[keywordRecord.Keyword];
            }
            keywordRecord.SaveLocalYn = saveLocalYn;
            keywordRecord.OurDomain = ourDomain;
            string s = competeDomainStr;
            if (!string.IsNullOrEmpty(s))
            {
                // e.g. "a.com|b.com" becomes ["a.com", "b.com"]; a null or empty string leaves the
                // list as KeywordRecord sets it.
                string[] ss = s.Split(new Char[] { '|' });
                keywordRecord.CompetitorDomainList = ss.ToList();
            }
            keywordRecord.PageRecordInfoDic.Add(pageRecord.PageNo, pageRecord);

            return keywordRecord;
        }
    }
}
