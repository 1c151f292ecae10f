/*
 * Runs remote search-engine crawls through a SOAP client: local keyword requests are turned into
 * service KeywordRequest objects, sent to GetCrawlResultId to get result ids, then polled with
 * GetCrawlResultByIds until results arrive. Each XML result is parsed into a PageRecord with one
 * RecordItem per ranked entry. GetAsynchPageRecord ties these steps together for a single keyword
 * and page, sleeping RemoteSleepTime between polls for at most MaxTryCnt retries. Every method
 * builds its own CrawTaskService instance, so the only state shared between calls is the two
 * polling settings.
 */
using GarraVia.Common;
using GarraVia.Entity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using GarraVia.RemoteCrawlTaskServiceV2;
using Region = GarraVia.RemoteCrawlTaskServiceV2.Region;
using SE_TYPE = GarraVia.RemoteCrawlTaskServiceV2.SE_TYPE;
using KeywordRequest = GarraVia.RemoteCrawlTaskServiceV2.KeywordRequest;
using System.Linq;
using NorraTor.Function;

namespace GarraVia
{
    /// <summary>
    /// 客户端抓取[仅执行，不负责记录结果]
    /// </summary>
    class RemoteCrawlServiceV2
    {
        /// <summary>
        /// 异步抓取的时候睡眠ms
        /// </summary>
        private int sleepTime = 10000;
        /// <summary>
        /// Pause in milliseconds before each retry poll in GetAsynchPageRecord; the value goes
        /// straight to Thread.Sleep. With the defaults of 30 retries and 10000 ms, one page can
        /// block its calling thread for about 300 seconds plus the time of the service calls.
        /// </summary>
        public int RemoteSleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }
        /// <summary>
        /// 尝试次数
        /// </summary>
        private int maxTryCnt = 30;
        /// <summary>
        /// Number of retry polls allowed after the first one; 0 means the results are fetched once
        /// and never polled again.
        /// </summary>
        public int MaxTryCnt
        {
            get { return maxTryCnt; }
            set { maxTryCnt = value; }
        }
        /// <summary>
        /// 获取支持的地区信息
        /// </summary>
        /// <returns></returns>
        internal RemoteCrawlTaskServiceV2.Region[] GetAllRegionInfo()
        {
            // Stays null if the service call throws, because the error is only logged here, so
            // callers must handle a null array.
            Region[] regionArray = null;
            try
            {
                CrawTaskService service = new CrawTaskService();
                regionArray = service.GetAllRegionInfo();
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
            }
            return regionArray;
        }
        /// <summary>
        /// 根据结果编码列表获取 PageRecord
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        internal Dictionary<String, PageRecord> getAsynchPageRecordDicByIdList(List<string> idList)
        {
            // Keyed by result Id; if the service returns the same Id twice, the first parsed
            // record is kept and the later one is dropped.
            Dictionary<String, PageRecord> dic = new Dictionary<string, PageRecord>();
            RemoteCrawlTaskServiceV2.KeywordResult[] resultArray = null;
            RemoteCrawlTaskServiceV2.CrawTaskService service = new CrawTaskService();
            try
            {
                // A null or empty answer leaves the dictionary empty, which GetAsynchPageRecord
                // reads as not ready yet and polls again.
                resultArray = service.GetCrawlResultByIds(idList.ToArray());
                if (resultArray != null && resultArray.Length > 0)
                {
                    for (int i = 0; i < resultArray.Length; i++)
                    {
                        RemoteCrawlTaskServiceV2.KeywordResult result = resultArray[i];
                        string id = result.Id;
                        // A parse failure propagates out of this loop, so one malformed result
                        // fails the whole batch rather than only its own entry.
                        PageRecord record = ParseXmlToPageRecord(result.Result);
                        if (!dic.ContainsKey(id))
                            dic.Add(id, record);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and rethrown, so the caller decides how to recover;
                // GetAsynchPageRecord turns it into an error record.
                CLLog.Error(e.Message, e);
                throw e;
            }
            return dic;
        }

        /// <summary>
        /// Expects a wrapper element whose children include Status (its first child's text becomes
        /// Description), KeyWord, and RankInfoSet elements with RankInfo children; any other child
        /// names are ignored.
        /// </summary>
        internal PageRecord ParseXmlToPageRecord(string xmlStr)
        {
            PageRecord record = new PageRecord();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Setting the resolver to null stops XmlDocument from fetching external resources
                // such as DTDs while loading the text.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlStr);
                List<RecordItem> itemList = new List<RecordItem>();
                // Only the document's first child node is walked, so the wrapper element must be
                // the first node in the string.
                foreach (XmlNode root in xmlDoc.ChildNodes[0].ChildNodes)
                {
                    string keyword = string.Empty;
                    if (root.Name == "Status")
                    {
                        string des = root.ChildNodes[0].InnerText;
                        record.Description = des;
                    }
                    if (root.Name == "KeyWord")
                    {
                        keyword = root.InnerText;
                        record.Keyword = keyword;
                    }
                    if (root.Name == "RankInfoSet")
                    {
                        // Each of these seven attributes must be present and parse, otherwise
                        // Value or Parse throws and the catch below logs and rethrows.
                        int seId = int.Parse(root.Attributes["seId"].Value);
                        int totalResults = int.Parse(root.Attributes["totalResults"].Value);
                        int totalPages = int.Parse(root.Attributes["totalPages"].Value);
                        // DateTime.Parse uses the current culture, so the accepted date format
                        // depends on the machine's settings.
                        DateTime createTime = DateTime.Parse(root.Attributes["createTime"].Value);
                        int agentId = int.Parse(root.Attributes["agentId"].Value);
                        int pageNo = int.Parse(root.Attributes["pageNo"].Value);
                        string snapshotUrl = root.Attributes["snapshotUrl"].Value;
                        record.PageNo = pageNo;
                        // Ids 1, 2 and 3 map to Baidu, Google and Sogou; any other id leaves Se at
                        // the PageRecord's default value.
                        if (seId == 1)
                            record.Se = SearchEngine.BAIDU;
                        else if (seId == 2)
                            record.Se = SearchEngine.GOOGLE;
                        else if (seId == 3)
                            record.Se = SearchEngine.SOGOU;
                        // Only RankInfo children become items; other child elements of the set are
                        // skipped.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            if (node.Name == "RankInfo")
                            {
                                RecordItem item = new RecordItem();
                                string webName = string.Empty;
                                string url = string.Empty;
                                string seoPos = string.Empty;
                                string semPos = string.Empty;
                                string semNum = string.Empty;
                                string position = string.Empty;
                                string isLeft = string.Empty;
                                string redWords = string.Empty;
                                string title = string.Empty;
                                string idea = string.Empty;
                                // Each field starts as an empty string and is filled as matching
                                // child elements are met. The copy into item is repeated after
                                // every child, so once the last child is read the item reflects
                                // all fields. A RankInfo with no children still adds an item with
                                // default values.
                                foreach (XmlNode subNode in node.ChildNodes)
                                {
                                    if (subNode.Name=="WebName")
                                        webName = subNode.InnerText;
                                    if (subNode.Name == "Url")
                                        url = subNode.InnerText;
                                    if (subNode.Name == "SeoPos")
                                        seoPos = subNode.InnerText;
                                    if (subNode.Name == "SemPos")
                                        semPos = subNode.InnerText;
                                    if (subNode.Name == "SemNum")
                                        semNum = subNode.InnerText;
                                    if (subNode.Name == "Position")
                                        position = subNode.InnerText;
                                    if (subNode.Name == "IsLeft")
                                        isLeft = subNode.InnerText;
                                    if (subNode.Name == "RedWords")
                                        redWords = subNode.InnerText;
                                    if (subNode.Name == "Title")
                                        title = subNode.InnerText;
                                    if (subNode.Name == "Idea")
                                        idea = subNode.InnerText;
                                    if (subNode.Name == "SemPos")
                                        semPos = subNode.InnerText;
                                    // TryParse only assigns when the text is a valid integer. For
                                    // example, SeoPos "3" sets Seopos to 3, while an empty or
                                    // non-numeric text leaves the property unchanged.
                                    int parsedValue = -1;
                                    if (Int32.TryParse(seoPos,out parsedValue))
                                        item.Seopos = parsedValue;
                                    parsedValue = -1;
                                    if (Int32.TryParse(semPos, out parsedValue))
                                        item.SemPos = parsedValue;
                                    parsedValue = -1;
                                    // IsLeft becomes true only for the exact value 1; "0" or any
                                    // other integer gives false.
                                    if (Int32.TryParse(isLeft, out parsedValue))
                                        item.IsLeft = parsedValue==1;

                                    parsedValue = -1;
                                    if (Int32.TryParse(position, out parsedValue))
                                        item.Position = parsedValue;

                                    parsedValue = -1;
                                    if (Int32.TryParse(semNum, out parsedValue))
                                        item.SemNum = parsedValue;
                                    item.Website = webName;
                                    item.Url = url;
                                    item.Title = title;
                                    item.Idea = idea;
                                    item.SnapshotUrl = snapshotUrl;
                                    // The text is split on ';', and whenever two or more pieces
                                    // result, the last one is removed. Trace: "a;b;" splits to a,
                                    // b and an empty piece, which leaves a and b.
                                    if (redWords != null && !string.IsNullOrEmpty(redWords))
                                        item.RedWords = redWords.Split(';').ToList();
                                    if (item.RedWords != null && item.RedWords.Count > 1)
                                    {
                                        item.RedWords.RemoveAt(item.RedWords.Count - 1);
                                    }
                                    // The record takes its snapshot URL from the first RankInfo
                                    // child processed; later RankInfoSet elements do not overwrite
                                    // it.
                                    if (string.IsNullOrEmpty(record.SnapshotUrl))
                                    {
                                        record.SnapshotUrl = snapshotUrl;
                                    }
                                }
                                itemList.Add(item);
                            }
                        }
                    }
                }
                // When no RankInfo entries are found, RecordItems is not assigned and keeps
                // whatever default PageRecord gives it.
                if (itemList != null && itemList.Count > 0)
                {
                    record.RecordItems = itemList.ToArray();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            return record;
        }
        /// <summary>
        /// 获取关键词请求对应的异步结果编码列表
        /// </summary>
        /// <param name="keywordRequestList"></param>
        /// <param name="monitorType"></param>
        /// <returns></returns>
        internal List<String> GetRemoteCrawlResultIdList(List<LocalKeywordRequest> keywordRequestList,
            MonitorType monitorType)
        {
            // Stays null when the service returns no array, so a null result means no ids were
            // issued, not an empty batch.
            List<String> idList = null;
            string[] idArray = null;
            RemoteCrawlTaskServiceV2.CrawTaskService service = new CrawTaskService();
            // Sized to the input list; an empty list sends an empty request array to the service.
            RemoteCrawlTaskServiceV2.KeywordRequest[] requestArray = new KeywordRequest[keywordRequestList.Count];
            try
            {
                for (int i = 0; i < keywordRequestList.Count; i++)
                {
                    RemoteCrawlTaskServiceV2.KeywordRequest request =
                        TransToServiceKeywordRequest(keywordRequestList[i], monitorType);
                    requestArray[i] = request;
                }

                // The timeout comes from the shared Settings singleton, unlike the single-request
                // path, which passes 1.
                idArray = service.GetCrawlResultId(requestArray, Settings.GetInstance().AsynchTimeout);
                if (idArray!=null)
                    idList = idArray.ToList();
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            return idList;
        }

        /// <summary>
        /// 生成异步结果id的keywordrequest
        /// </summary>
        /// <param name="localKeywordRequest"></param>
        /// <returns></returns>
        internal KeywordRequest TransToServiceKeywordRequest(LocalKeywordRequest localKeywordRequest,MonitorType monitorType)
        {
            // Copies keyword, page and region id directly; a null Region on the local request
            // throws NullReferenceException here.
            RemoteCrawlTaskServiceV2.KeywordRequest serviceKeywordRequest = new KeywordRequest();
            serviceKeywordRequest.KwName = localKeywordRequest.Keyword;
            serviceKeywordRequest.PageNo = localKeywordRequest.PageNo;
            serviceKeywordRequest.SeType = GetRemoteSearchEngineByLocal(localKeywordRequest.SeType);
            serviceKeywordRequest.Agent = localKeywordRequest.Region.RegionId;
            // Brand-steal monitoring always asks the service to save the page; for other monitor
            // types the request's own SaveLocalYn flag decides.
            if (monitorType == MonitorType.BrandStealMonitor)
                serviceKeywordRequest.IsSaveLocal = 1;
            else
            {
                if (localKeywordRequest.SaveLocalYn)
                    serviceKeywordRequest.IsSaveLocal = 1;
                else
                    serviceKeywordRequest.IsSaveLocal = 0;
            }
            return serviceKeywordRequest;
        }

        /// <summary>
        /// SE enum translate local to remote
        /// </summary>
        /// <param name="se"></param>
        /// <returns></returns>
        internal SE_TYPE GetRemoteSearchEngineByLocal(GarraVia.Entity.SearchEngine se)
        {
            // Any value not matched below falls back to BAIDU.
            SE_TYPE type = SE_TYPE.BAIDU;
            switch (se)
            {
                case GarraVia.Entity.SearchEngine.BAIDU:
                    type = SE_TYPE.BAIDU;
                    break;
                case GarraVia.Entity.SearchEngine.GOOGLE:
                    type = SE_TYPE.GOOGLE;
                    break;
                case GarraVia.Entity.SearchEngine.SOGOU:
                    type = SE_TYPE.SOGOU;
                    break;
            }
            return type;
        }
        /// <summary>
        /// 异步获取抓取结果编码
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        internal String GetRemoteCrawlResultId(KeywordRecord keywordRecord, int pageNo,MonitorType monitorType)
        {
            // An id is returned only when the service answers with exactly one entry; otherwise
            // the result is null.
            string id = null;
            string[] idArray = null;
            RemoteCrawlTaskServiceV2.CrawTaskService service = new CrawTaskService();
            RemoteCrawlTaskServiceV2.KeywordRequest[] requestArray = new KeywordRequest[1];
            try
            {
                RemoteCrawlTaskServiceV2.KeywordRequest request =
                    ConvertToAsyncKeywordRequest(keywordRecord, pageNo,monitorType);
                requestArray[0] = request;
                // Sent with a timeout argument of 1, unlike the batch method, which uses the
                // configured AsynchTimeout.
                idArray = service.GetCrawlResultId(requestArray, 1);
                if (idArray != null && idArray.Length == 1)
                {
                    id = idArray[0];
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            return id;
        }
        /// <summary>
        /// 转换为异步抓取请求
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        private KeywordRequest ConvertToAsyncKeywordRequest(KeywordRecord keywordRecord, int pageNo
            , MonitorType monitorType)
        {
            // IsSaveLocal is set to 1 here for every monitor type.
            RemoteCrawlTaskServiceV2.KeywordRequest request = new KeywordRequest();
            request.KwName = keywordRecord.Keyword;
            request.PageNo = pageNo;
            request.SeType = GetRemoteSearchEngineByLocal(keywordRecord.Se);
            request.Agent = keywordRecord.Region.RegionId;
            request.IsSaveLocal = 1;
            return request;
        }
        /// <summary>
        /// 获取一个keywordrecord 的结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        internal PageRecord GetAsynchPageRecord(KeywordRecord keywordRecord, int pageNo, MonitorType monitorType)
        {
            // Stays null when no result id is obtained, so callers get null rather than an error
            // record in that case.
            PageRecord pageRecord = null;
            Dictionary<string, PageRecord> dic = null;
            try
            {
                string id = GetRemoteCrawlResultId(keywordRecord, pageNo, monitorType);
                List<string> idList = new List<string>();
                //获取远端结果
                if (!string.IsNullOrEmpty(id))
                {
                    idList.Add(id);
                    dic = getAsynchPageRecordDicByIdList(idList);
                    //Dictionary 为空，最多重试 maxTryCnt 遍，重试间隔 sleeptime
                    int i = 0;
                    // The first fetch plus up to maxTryCnt retries, each retry preceded by a
                    // sleep. For example, if results appear on the third fetch, i ends at 2 after
                    // about 20 seconds with the default sleep.
                    while (dic.Keys.Count == 0 && i < maxTryCnt)
                    {
                        i++;
                        System.Threading.Thread.Sleep(sleepTime);
                        dic = getAsynchPageRecordDicByIdList(idList);
                    }
                    //（这里面可能不存在id对应的值）
                    if (dic.Keys.Count == 1)
                    {
                        // If the single key is not the requested id, the indexer throws
                        // KeyNotFoundException and the catch below builds an error record instead.
                        pageRecord = dic[id];
                    }
                    else
                    {
                        // A placeholder carrying NoRemoteResultErr, so callers can tell a
                        // timed-out poll apart from a parsed page.
                        pageRecord = new PageRecord();
                        pageRecord.PageNo = pageNo;
                        pageRecord.Se = keywordRecord.Se;
                        pageRecord.Keyword = keywordRecord.Keyword;
                        pageRecord.Description = PageRecord.NoRemoteResultErr;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown here; the returned record carries only the page
                // number and the exception message, with Se and Keyword left unset.
                Logger.Error(e.Message, e);
                if (pageRecord == null)
                    pageRecord = new PageRecord();
                pageRecord.PageNo = pageNo;
                pageRecord.Description = e.Message;
            }
            return pageRecord;
        }

        
    }
}
