/*
 * Bridges local keyword records to the remote crawl web service in two steps: a request is
 * submitted to obtain a result id, then results are fetched by id and their XML is parsed into
 * PageRecord and RecordItem objects. Local engine and agent values are mapped to the service's own
 * enums on the way out, with unmapped values falling back to BAIDU and BEIJING.
 * GetAsynchPageRecord ties the steps together for one page, polling with Thread.Sleep according to
 * sleepTime and maxTryCnt, so it blocks the calling thread. Most methods log failures and rethrow
 * them; GetAsynchPageRecord instead turns them into a PageRecord that carries the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraVia.Entity;
using System.Xml;
using System.Threading;
using NorraTor.Function;

namespace GarraVia
{
    public class RemoteCrawlService
    {
        //Async查询请求的sleeptime
        private int sleepTime= 10000; //10 seconds
        //Async查询请求的最大请求次数
        private int maxTryCnt= 30;//5 mins

        /// <summary>
        /// Milliseconds to wait between polls in GetAsynchPageRecord; with the defaults, 30 tries
        /// of 10 000 ms give a wait of about 5 minutes.
        /// </summary>
        public int RemoteSleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }

        /// <summary>
        /// Number of extra fetches GetAsynchPageRecord makes after the first one; zero means a
        /// single fetch with no waiting.
        /// </summary>
        public int MaxTryCnt
        {
            get { return maxTryCnt; }
            set { maxTryCnt = value; }
        }

        /// <summary>
        /// Builds one batch entry for the service; IsSaveLocal becomes 1 for brand-steal monitoring
        /// or when the local request asks for it, and 0 otherwise.
        /// </summary>
        internal RemoteCrawlTaskService.KeywordRequest TransToNewCrawlTaskServiceKeywordRequest(LocalKeywordRequest localKeywordRequest,MonitorType monitorType)
        {
            RemoteCrawlTaskService.KeywordRequest keywordRequest = new RemoteCrawlTaskService.KeywordRequest();
            keywordRequest.KwName = localKeywordRequest.Keyword;
            keywordRequest.PageNo = localKeywordRequest.PageNo;
            keywordRequest.SeType = GetRemoteSearchEngineByLocal(localKeywordRequest.SeType);
            keywordRequest.Agent = GetRemoteAgentByLocal(localKeywordRequest.Agent);
            if (monitorType == MonitorType.BrandStealMonitor || localKeywordRequest.SaveLocalYn)
                keywordRequest.IsSaveLocal = 1;
            else
                keywordRequest.IsSaveLocal = 0;

            return keywordRequest;
        }

        /// <summary>
        /// Single-page request built from a KeywordRecord; it always sets IsSaveLocal to 1.
        /// </summary>
        internal RemoteCrawlTaskService.KeywordRequest ConvertToAsyncKeywordRequest(KeywordRecord keywordRecord, int pageNo, MonitorType monitorType)
        {
            RemoteCrawlTaskService.KeywordRequest keywordRequest = new RemoteCrawlTaskService.KeywordRequest();
            keywordRequest.KwName = keywordRecord.Keyword;
            keywordRequest.PageNo = pageNo;
            keywordRequest.SeType = GetRemoteSearchEngineByLocal(keywordRecord.Se);
            keywordRequest.Agent = GetRemoteAgentByLocal(keywordRecord.Agent);
            keywordRequest.IsSaveLocal = 1;
            return keywordRequest;
        }

        internal RemoteCrawlTaskService.SE_TYPE GetRemoteSearchEngineByLocal(SearchEngine se)
        {
            // Starts from BAIDU, so engines without a case here, such as BAIDUMOBILE or
            // SOGOUMOBILE, are sent as BAIDU.
            RemoteCrawlTaskService.SE_TYPE remoteSe = RemoteCrawlTaskService.SE_TYPE.BAIDU;
            switch (se)
            {
                case SearchEngine.BAIDU:
                    remoteSe = RemoteCrawlTaskService.SE_TYPE.BAIDU;
                    break;
                case SearchEngine.GOOGLE:
                    remoteSe = RemoteCrawlTaskService.SE_TYPE.GOOGLE;
                    break;
                case SearchEngine.SOGOU:
                    remoteSe = RemoteCrawlTaskService.SE_TYPE.SOGOU;
                    break;
                default:
                    break;
            }

            return remoteSe;
        }

        internal RemoteCrawlTaskService.Agent GetRemoteAgentByLocal(Agent localAgent)
        {
            // LOCAL and any other unlisted agent are sent as BEIJING.
            RemoteCrawlTaskService.Agent agent =  RemoteCrawlTaskService.Agent.BEIJING;
            switch (localAgent)
            {
                case Agent.BEIJING:
                    agent = RemoteCrawlTaskService.Agent.BEIJING;
                    break;
                case Agent.SHANGHAI:
                    agent = RemoteCrawlTaskService.Agent.SHANGHAI;
                    break;
                case Agent.GUANGZHOU:
                    agent = RemoteCrawlTaskService.Agent.GUANGZHOU;
                    break;
                case Agent.OTHER:
                    agent = RemoteCrawlTaskService.Agent.OTHER;
                    break;
                default:
                    break;
            }

            return agent;
        }

        internal string GetRemoteCrawlResultId(KeywordRecord keywordRecord,int pageNo, MonitorType monitorType)
        {
            string id = null;
            string[] rids = null; ;
            RemoteCrawlTaskService.CrawTaskService service = new RemoteCrawlTaskService.CrawTaskService();
            try
            {
                RemoteCrawlTaskService.KeywordRequest[] keywordRequests = new RemoteCrawlTaskService.KeywordRequest[1];
                RemoteCrawlTaskService.KeywordRequest keywordRequest = ConvertToAsyncKeywordRequest(keywordRecord, pageNo,monitorType);
                keywordRequests[0] = keywordRequest;
                rids = service.GetCrawlResultId(keywordRequests, 1);
                // An id is returned only when the service answers with exactly one entry; any
                // other answer leaves id null.
                if (rids != null && rids.Length == 1)
                {
                    id = rids[0];
                }
            }
            catch (Exception e)
            {
                // The error is logged here and still passed up, so GetAsynchPageRecord's catch
                // turns it into an error PageRecord.
                Logger.Error(e.Message, e);
                throw e;
            }
            
            return id;
        }

        internal PageRecord GetAsynchPageRecord(KeywordRecord keywordRecord, int pageNo,MonitorType monitorType)
        {
            PageRecord pageRecord = null;
            Dictionary<string, PageRecord> pageRecordDic = null;
            try
            {
                // Gets a result id, fetches once, then fetches again after each sleep while the
                // dictionary is empty and tries remain, so there are at most maxTryCnt + 1
                // fetches. An empty or null id skips polling and returns null.
                string id = GetRemoteCrawlResultId(keywordRecord, pageNo,monitorType);

                List<string> ids = new List<string>();
                
                if (!string.IsNullOrEmpty(id))
                {
                    ids.Add(id);
                    pageRecordDic = GetAsynchPageRecordDicByIdList(ids);
                    int tryCnt = 0;
                    while (pageRecordDic.Keys.Count == 0 && tryCnt < maxTryCnt)
                    {
                        tryCnt++;
                        Thread.Sleep(sleepTime);
                        pageRecordDic = GetAsynchPageRecordDicByIdList(ids);
                    }

                    // One entry means the result arrived; it is looked up by the id that was sent,
                    // so if the service echoes a different Id the lookup throws and the catch
                    // below builds an error record.
                    if (pageRecordDic.Keys.Count == 1)
                    {
                        pageRecord = pageRecordDic[id];

                    }
                    else 
                    {
                        // After the tries run out, a placeholder carrying NoRemoteResultErr is
                        // returned instead of null, so callers can tell that the remote result
                        // never arrived.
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
                Logger.Error(e.Message,e);
                // pageRecord is usually still null here because it is assigned last in the try;
                // only PageNo and the exception message are set, not Se or Keyword.
                if (pageRecord == null)
                    pageRecord = new PageRecord();
                pageRecord.PageNo = pageNo;
                pageRecord.Description = e.Message;

            
            }
            
            return pageRecord;
        
        }

        internal List<string> GetRemoteCrawlResultIdList(List<LocalKeywordRequest> keywordRequestList, MonitorType monitorType)
        {
            List<string> rIdList = null;
            string [] rids = null;;
            RemoteCrawlTaskService.CrawTaskService service = new RemoteCrawlTaskService.CrawTaskService();
            // The request array matches the input list index for index; the returned list is null
            // when the service returns null.
            RemoteCrawlTaskService.KeywordRequest []keywordRequests =new RemoteCrawlTaskService.KeywordRequest[keywordRequestList.Count];
            try
            {
                for (int i = 0; i < keywordRequestList.Count; i++)
                {
                    RemoteCrawlTaskService.KeywordRequest keywordRequest = TransToNewCrawlTaskServiceKeywordRequest(keywordRequestList[i], monitorType);
                    keywordRequests[i] = keywordRequest;
                }
                rids = service.GetCrawlResultId(keywordRequests, 1);
                if(rids != null)
                    rIdList = rids.ToList();
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            
            return rIdList;
        }

        internal Dictionary<string, PageRecord> GetAsynchPageRecordDicByIdList(List<string> idList)
        {
            // An empty dictionary rather than null comes back when the service returns no results,
            // which is the state the polling loop in GetAsynchPageRecord waits on.
            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            RemoteCrawlTaskService.KeywordResult[] keywordResultsArr = null;
            RemoteCrawlTaskService.CrawTaskService service = new RemoteCrawlTaskService.CrawTaskService();
            try
            {
                keywordResultsArr = service.GetCrawlResultByIds(idList.ToArray());
                if (keywordResultsArr != null && keywordResultsArr.Length > 0)
                {
                    for (int i = 0; i < keywordResultsArr.Length; i++)
                    {
                        RemoteCrawlTaskService.KeywordResult keywordResult = keywordResultsArr[i];
                        string id = keywordResult.Id;
                        // A parse failure in any one result aborts the whole batch, because
                        // ParseXmlToPageRecord rethrows.
                        PageRecord pageRecord = ParseXmlToPageRecord(keywordResult.Result);
                        // When the same id comes back twice, the first parsed record is kept.
                        if (!pageRecordDic.ContainsKey(id))
                            pageRecordDic.Add(id, pageRecord);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            
            return pageRecordDic;

        }
       
        internal PageRecord ParseXmlToPageRecord(string xmlStr)
        {
            PageRecord pageRecord = new PageRecord();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, LoadXml does not resolve external DTDs or
                // entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlStr);
                List<RecordItem> recordItemList = new List<RecordItem>();
                // Only the children of the first document node are read; Status, KeyWord and
                // RankInfoSet are recognised and any other name is skipped.
                foreach (XmlNode rootNode in xmlDoc.ChildNodes[0].ChildNodes)
                {
                    string kwName = string.Empty;

                    if (rootNode.Name == "Status")
                    {
                        // Description takes the text of the first child node of Status.
                        string status = rootNode.ChildNodes[0].InnerText;
                        pageRecord.Description = status;
                    }
                    if (rootNode.Name == "KeyWord")
                    {
                        kwName = rootNode.InnerText;
                        pageRecord.Keyword = kwName;
                    }

                    if (rootNode.Name == "RankInfoSet")
                    {
                        // All of these attributes are required: a missing one throws when .Value
                        // is read, and a non-numeric number or a bad date throws during parsing;
                        // both reach the rethrow below.
                        int seId = int.Parse(rootNode.Attributes["seId"].Value);
                        int totalResults = int.Parse(rootNode.Attributes["totalResults"].Value);
                        int totalPages = int.Parse(rootNode.Attributes["totalPages"].Value);
                        DateTime createTime = DateTime.Parse(rootNode.Attributes["createTime"].Value);
                        int agentId = int.Parse(rootNode.Attributes["agentId"].Value);
                        int pageNo = int.Parse(rootNode.Attributes["pageNo"].Value);
                        string snapshotUrl = rootNode.Attributes["snapshotUrl"].Value;

                        pageRecord.PageNo = pageNo;
                        // seId 1, 2 and 3 map to BAIDU, GOOGLE and SOGOU; any other value leaves
                        // Se as it was.
                        if (seId == 1)
                            pageRecord.Se = SearchEngine.BAIDU;
                        else if (seId == 2)
                            pageRecord.Se = SearchEngine.GOOGLE;
                        else if (seId == 3)
                            pageRecord.Se = SearchEngine.SOGOU;
     
                        // Each RankInfo child becomes one RecordItem, added to the list in
                        // document order.
                        foreach (XmlNode node in rootNode.ChildNodes)
                        {
                            if (node.Name == "RankInfo")
                            {
                                RecordItem recordItem = new RecordItem();
                                string webName = string.Empty;
                                string url = string.Empty;
                                string seo = string.Empty;
                                string sem = string.Empty;
                                string semNum = string.Empty;
                                string position = string.Empty;
                                string isLeft = string.Empty;
                                string semWords = string.Empty;
                                string title = string.Empty;
                                string idea = string.Empty;
                                // Child elements are read by name into the strings above; any
                                // element that is absent leaves its string empty.
                                foreach (XmlNode recItemNode in node.ChildNodes)
                                {
                                    if (recItemNode.Name == "WebName")
                                        webName = recItemNode.InnerText;
                                    if (recItemNode.Name == "Url")
                                        url = recItemNode.InnerText;
                                    if (recItemNode.Name == "SeoPos")
                                        seo = recItemNode.InnerText;
                                    if (recItemNode.Name == "SemPos")
                                        sem = recItemNode.InnerText;
                                    if (recItemNode.Name == "SemNum")
                                        semNum = recItemNode.InnerText;
                                    if (recItemNode.Name == "Position")
                                        position = recItemNode.InnerText;
                                    if (recItemNode.Name == "IsLeft")
                                        isLeft = recItemNode.InnerText;
                                    if (recItemNode.Name == "RedWords")
                                        semWords = recItemNode.InnerText;
                                    if (recItemNode.Name == "Title")
                                        title = recItemNode.InnerText;
                                    if (recItemNode.Name == "Idea")
                                        idea = recItemNode.InnerText;


                                    if (recItemNode.Name == "SemPos")
                                        sem = recItemNode.InnerText;
                                    // These conversions and assignments run after every child
                                    // element, so the item reflects the children read so far, and
                                    // the last pass sets it in full.
                                    int parsedValue = -1;
                                    // A failed TryParse leaves the item's field as it was instead
                                    // of storing 0.
                                    if (int.TryParse(seo, out parsedValue))
                                        recordItem.Seopos = parsedValue;

                                    parsedValue = -1;
                                    if (int.TryParse(sem, out parsedValue))
                                        recordItem.SemPos = parsedValue;

                                    parsedValue = -1;
                                    // IsLeft is true only for the value 1; any other number gives
                                    // false.
                                    if (int.TryParse(isLeft, out parsedValue))
                                        recordItem.IsLeft = parsedValue == 1 ? true : false;

                                    parsedValue = -1;
                                    if (int.TryParse(position, out parsedValue))
                                        recordItem.Position = parsedValue;

                                    parsedValue = -1;
                                    if (int.TryParse(semNum, out parsedValue))
                                        recordItem.SemNum = parsedValue;
                                    recordItem.Website = webName;
                                    recordItem.Url = url;
                                    recordItem.Title = title;
                                    recordItem.Idea=idea;
                                    recordItem.SnapshotUrl = snapshotUrl;
                                    // RedWords is rebuilt from the whole string on each pass, so
                                    // the removal below trims just one entry. Example: "x;y;"
                                    // splits into x, y and an empty entry, and removing the last
                                    // leaves x and y; a single entry is never removed.
                                    if (!string.IsNullOrEmpty(semWords))
                                        recordItem.RedWords = semWords.Split(';').ToList<string>();
                                    //百度返回红词中有一分号 不知为何
                                    if (recordItem.RedWords != null && recordItem.RedWords.Count > 1)
                                    {
                                        recordItem.RedWords.RemoveAt(recordItem.RedWords.Count - 1);
                                    }
                                    // The snapshot URL of the first RankInfoSet that has items
                                    // stays on the page.
                                    if (string.IsNullOrEmpty(pageRecord.SnapshotUrl))
                                        pageRecord.SnapshotUrl = snapshotUrl;
                                }
                                recordItemList.Add(recordItem);
                            }
                        }
                    }
                }


                // RecordItems is left unset when no RankInfo was found, so callers see the
                // PageRecord default rather than an empty array.
                if (recordItemList != null && recordItemList.Count > 0)
                {
                    pageRecord.RecordItems = recordItemList.ToArray();
                }

            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                throw e;
            }
            
            return pageRecord;
        }

        /// <summary>
        /// Same as GetAsynchPageRecordDicByIdList, but errors go to CLLog instead of Logger.
        /// </summary>
        public Dictionary<string, PageRecord> getAsynchPageRecordDicByIdList(List<string> idList)
        {

            Dictionary<string, PageRecord> pageRecordDic = new Dictionary<string, PageRecord>();
            RemoteCrawlTaskService.KeywordResult[] keywordResultsArr = null;
            RemoteCrawlTaskService.CrawTaskService service = new RemoteCrawlTaskService.CrawTaskService();
            try
            {
                keywordResultsArr = service.GetCrawlResultByIds(idList.ToArray());
                if (keywordResultsArr != null && keywordResultsArr.Length > 0)
                {
                    for (int i = 0; i < keywordResultsArr.Length; i++)
                    {
                        RemoteCrawlTaskService.KeywordResult keywordResult = keywordResultsArr[i];
                        string id = keywordResult.Id;
                        // A parse failure is logged through Logger inside ParseXmlToPageRecord
                        // before this catch logs it again through CLLog.
                        PageRecord pageRecord = ParseXmlToPageRecord(keywordResult.Result);
                        if (!pageRecordDic.ContainsKey(id))
                            pageRecordDic.Add(id, pageRecord);
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                throw e;
            }
            return pageRecordDic;

        }
        

    }
}
