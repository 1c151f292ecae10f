/*
 * Turns search-engine result pages into PageRecord objects holding ranked items and brand-zone
 * items. A page is obtained in one of three ways: crawled and parsed in this process through
 * CrawlerLibrary crawlers, handed to a remote crawl service, or parsed from HTML the caller
 * already fetched. The public GetPageRecord entry points also update KeywordRecord.Status: an
 * empty or unfinished page sets FAIL, and the keyword's last page (page equal to PageCount) sets
 * DONE when nothing set FAIL. Parsed pages can be archived to disk, with file names made legal
 * through a shared, lazily filled replacement dictionary. Saving switches a record's status to
 * SaveToLocal, so each path sets Done only after the save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using NorraTor.Function;
using GarraVia.Entity;
using CrawlerLibrary.Common;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;

namespace GarraVia
{
    /// <summary>
    /// All members are static, so the retry settings and the replacement dictionary below are
    /// shared by every caller and thread in the process.
    /// </summary>
    public class CrawlerTool
    {
        #region [Instance][Properties]
        /// <summary>
        /// Number of extra attempts the retrying GetPageRecord overload makes after its first call;
        /// with the default 5, a page can be fetched up to 6 times.
        /// </summary>
        public static int RetryCnt = 5;
        /// <summary>
        /// Pause in milliseconds before each retry; with the default 2000, waiting adds up to 10
        /// seconds when all 5 retries run.
        /// </summary>
        public static int SleepTime = 2000;
        /// <summary>
        /// Copied onto each remote crawl service as its MaxTryCnt when the service is created, so a
        /// change here affects only later calls.
        /// </summary>
        public static int MaxRemoteRetryCnt = 30;
        /// <summary>
        /// Copied onto each remote crawl service as its RemoteSleepTime, read at the moment the
        /// service is created.
        /// </summary>
        public static int RemoteSleepTime = 10000;

        /// <summary>
        /// Maps each character that cannot appear in a Windows file name to a bracketed token;
        /// replaceSpecialChar fills it on first use and only reads it after that.
        /// </summary>
        private static Dictionary<string, string> transDic = new Dictionary<string, string>();
        #endregion

        #region 获取Rank结果
        /// <summary>
        /// 获取Rank结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static PageRecord GetPageRecord(KeywordRecord keywordRecord, int page, MonitorType monitorType, bool isSaveDp)
        {
            // Stays null when keywordRecord is null or when the local or remote call throws, so
            // callers can receive null.
            PageRecord pageRecord = null;
            string desc = string.Empty;
            try
            {
                if (keywordRecord != null)
                {
                    // The LOCAL agent crawls and parses in this process; any other agent hands the
                    // page to the remote crawl service, whose result is returned without the
                    // empty-page and failure checks below.
                    if (keywordRecord.Agent == Agent.LOCAL)
                    {
                        pageRecord = getLocalPageRecord(keywordRecord, page, monitorType, isSaveDp);
                        RecordItem[] recordItems = pageRecord.RecordItems;
                        // A page counts as failed when the crawl finished but yielded no ranked
                        // items; the record keeps status Done, but its description is replaced and
                        // the keyword is marked FAIL.
                        if (pageRecord.StatusInfo == PageRecord.Status.Done
                            && (recordItems == null || recordItems.Length == 0))
                        {
                            desc = string.Format("未获取到第{0}页的排名！", page);
                            pageRecord.Description = desc;
                            keywordRecord.Status = MonitorStatus.FAIL;
                        }

                        // Any status other than Done means getLocalPageRecord stopped at the
                        // Crawl, Parse or SaveToLocal stage after catching an exception, so the
                        // keyword is marked FAIL.
                        if (pageRecord.StatusInfo != PageRecord.Status.Done)
                        {
                            desc = string.Format("{0}，请稍后重试", pageRecord.Description);
                            keywordRecord.Status = MonitorStatus.FAIL;
                        }
                    }
                    else
                        pageRecord = getRemotePageRecord(keywordRecord, page, monitorType);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
            }
            finally
            {
                // Runs even after an exception. Reaching the keyword's last page without a FAIL
                // promotes the keyword to DONE. Example: with PageCount 3, pages 1 and 2 leave the
                // status as it was, and page 3 sets DONE unless some page already set FAIL.
                if (keywordRecord != null && keywordRecord.PageCount == page && keywordRecord.Status != MonitorStatus.FAIL)
                    keywordRecord.Status = MonitorStatus.DONE;
            }
            return pageRecord;
        }


        /// <summary>
        /// 获取Rank结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <param name="monitorType"></param>
        /// <param name="retryYn"></param>
        /// <returns></returns>
        public static PageRecord GetPageRecord(KeywordRecord keywordRecord, int page, MonitorType monitorType, bool isSaveDp, bool retryYn)
        {
            // The first attempt is always made; retries happen only when retryYn is set, the page
            // did not finish, and retryAble finds a parse or sealed error in the description.
            PageRecord pageRecord = GetPageRecord(keywordRecord, page, monitorType,isSaveDp);
            if (retryYn && pageRecord.StatusInfo != PageRecord.Status.Done && retryAble(pageRecord))
            {
                for (int i = 0; i < CrawlerTool.RetryCnt; i++)
                {
                    // Waits SleepTime before every retry so repeated requests for the same page
                    // are spaced out.
                    Thread.Sleep(SleepTime);
                    pageRecord = GetPageRecord(keywordRecord, page, monitorType, isSaveDp);
                    // Stops as soon as a page finishes or its failure is one that retryAble
                    // rejects; otherwise the last attempt's record is returned, finished or not.
                    if (pageRecord.StatusInfo == PageRecord.Status.Done || !retryAble(pageRecord))
                        break;
                }
            }
            return pageRecord;
        }

        /// <summary>
        /// Parses HTML the caller already fetched instead of crawling. kr is read before the try
        /// block, so a null kr throws to the caller.
        /// </summary>
        public static PageRecord GetPageRecord(KeywordRecord kr, int page,string html, int se_type, bool isSave)
        {
            PageRecord pageRecord = new PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = kr.Keyword;
            string desc = string.Empty;
            try
            {
                // The se_type codes are 0 for Baidu, 1 for Sogou and 10 for Qihoo; any other value
                // falls back to Baidu. Example: se_type 5 yields the Baidu parser.
                CrawlerLibrary.Entity.SE_TYPE crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baidu;

                if (se_type == 0)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baidu;
                else if (se_type == 1)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.sougou;
                else if (se_type == 10)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.Qihoo;
                ICrawler crawler = null;
                // Device 0 uses the desktop parser chosen above; any other device value uses the
                // Baidu mobile parser regardless of se_type.
                if (kr.Device == 0)
                {
                    crawler = CrawlerFactory.CreateCralwer(crawlerSeType);
                }
                else
                {
                    crawler = CrawlerFactory.CreateCralwer(CrawlerLibrary.Entity.SE_TYPE.baiduMobile);
                }

                // Null or empty html skips parsing entirely and marks the keyword FAIL with the
                // HtmlNullError description.
                if (!string.IsNullOrEmpty(html))
                {
                    pageRecord.StatusInfo = PageRecord.Status.Parse;
                    KeywordResult crawlerKeywordResult = crawler.Parse(html);

                    // A null parse result ends the call early. finally still runs, but the keyword
                    // is now FAIL, so it cannot be promoted to DONE.
                    if(crawlerKeywordResult == null)
                    {
                        CLLog.Error(string.Format("Call GetPageRecord ERROR：crawlerKeywordResult==null\thtml={0}", html));
                        kr.Status = MonitorStatus.FAIL;
                        pageRecord.Description = PageRecord.ParseError;
                        return pageRecord;
                    }

                    List<CrawlerLibrary.Entity.RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                    RecordItem[] recordItems = null;
                    // Each RankInfo becomes one RecordItem in the same order. An isLeft of 1 maps
                    // to true and any other value to false. A missing RedWords list becomes an
                    // empty list, so consumers can enumerate it without a null check.
                    if (rankInfoList != null && rankInfoList.Count > 0)
                    {
                        recordItems = new RecordItem[rankInfoList.Count];
                        for (int j = 0; j < rankInfoList.Count; j++)
                        {
                            recordItems[j] = new RecordItem();
                            recordItems[j].Position = rankInfoList[j].position;
                            recordItems[j].IsLeft = rankInfoList[j].isLeft == 1;
                            recordItems[j].SemPos = rankInfoList[j].semPos;
                            recordItems[j].Seopos = rankInfoList[j].seoPos;
                            recordItems[j].Url = rankInfoList[j].url;
                            recordItems[j].Website = rankInfoList[j].webName;
                            recordItems[j].RedWords = rankInfoList[j].RedWords;
                            if (recordItems[j].RedWords == null)
                                recordItems[j].RedWords = new List<string> { };
                            recordItems[j].Title = rankInfoList[j].Title;
                            recordItems[j].Idea = rankInfoList[j].Idea;

                        }
                        pageRecord.RecordItems = recordItems;
                    }
                    // transToBrandItems returns null when there are no brand links, which is why
                    // the save block below checks BrandItems for null.
                    pageRecord.BrandItems = transToBrandItems(crawlerKeywordResult.BrandLinkList);
                    // When saving, every ranked and brand item is stamped with the same archived
                    // path; if the save fails, LocalFilePath stays unset and the items receive
                    // null.
                    if (isSave)
                    {
                        saveHtmlToLocal(kr, pageRecord, html);
                        if (recordItems != null)
                        {
                            foreach (RecordItem r in recordItems)
                                r.LocalFilePath = pageRecord.LocalFilePath;
                        }
                        if (pageRecord.BrandItems != null)
                        {
                            foreach (RecordItem r in pageRecord.BrandItems)
                                r.LocalFilePath = pageRecord.LocalFilePath;
                        }
                    }

                    // Done is set after saveHtmlToLocal because the save switches the status to
                    // SaveToLocal; setting Done earlier would leave successful pages reported as
                    // unfinished.
                    pageRecord.StatusInfo = PageRecord.Status.Done;
                    pageRecord.Description = PageRecord.SuccessMsg;
                    
                    RecordItem[] items = pageRecord.RecordItems;
                    // A parsed page with no ranked items still counts as a failure for the
                    // keyword, even though the record itself says Done.
                    if (pageRecord.StatusInfo == PageRecord.Status.Done
                        && (items == null || items.Length == 0))
                    {
                        desc = string.Format("未获取到第{0}页的排名！", page);
                        pageRecord.Description = desc;
                        kr.Status = MonitorStatus.FAIL;
                    }

                    if (pageRecord.StatusInfo != PageRecord.Status.Done)
                    {
                        desc = string.Format("{0}，请稍后重试", pageRecord.Description);
                        kr.Status = MonitorStatus.FAIL;
                    }
                }
                else
                {
                    kr.Status = MonitorStatus.FAIL;
                    pageRecord.Description = PageRecord.HtmlNullError;
                    Logger.Error("html=null");
                }
            }
            catch (Exception e)
            {
                Logger.Error("Hanmei");
                Logger.Error(e.Message, e);
            }
            finally
            {
                // Same last-page rule as the crawling overload: the keyword becomes DONE only when
                // page equals PageCount and nothing marked it FAIL.
                if (kr != null &&  kr.PageCount == page && kr.Status != MonitorStatus.FAIL)
                    kr.Status = MonitorStatus.DONE;
            }
            return pageRecord;
        }

        /// <summary>
        /// Mobile counterpart of the HTML-parsing overload. The same se_type codes pick the mobile
        /// parsers (0 Baidu, 1 Sogou, 10 Qihoo, any other value Baidu mobile), and the device is
        /// not consulted. kr is read before the try block, so a null kr throws to the caller.
        /// </summary>
        public static PageRecord GetMobilePageRecord(KeywordRecord kr, int page, string html, int se_type, bool isSave)
        {
            PageRecord pageRecord = new PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = kr.Keyword;
            string desc = string.Empty;
            try
            {
                CrawlerLibrary.Entity.SE_TYPE crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baiduMobile;

                if (se_type == 0)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baiduMobile;
                else if (se_type == 1)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.sougouMobile;
                else if (se_type == 10)
                    crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.QihooMobile;
               
                ICrawler crawler = CrawlerFactory.CreateCralwer(crawlerSeType);

                if (!string.IsNullOrEmpty(html))
                {
                    pageRecord.StatusInfo = PageRecord.Status.Parse;
                    KeywordResult crawlerKeywordResult = crawler.Parse(html);

                    if (crawlerKeywordResult == null)
                    {
                        CLLog.Error(string.Format("Call GetPageRecord ERROR：crawlerKeywordResult==null\thtml={0}", html));
                        kr.Status = MonitorStatus.FAIL;
                        pageRecord.Description = PageRecord.ParseError;
                        return pageRecord;
                    }

                    List<CrawlerLibrary.Entity.RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                    RecordItem[] recordItems = null;
                    if (rankInfoList != null && rankInfoList.Count > 0)
                    {
                        recordItems = new RecordItem[rankInfoList.Count];
                        for (int j = 0; j < rankInfoList.Count; j++)
                        {
                            recordItems[j] = new RecordItem();
                            recordItems[j].Position = rankInfoList[j].position;
                            recordItems[j].IsLeft = rankInfoList[j].isLeft == 1;
                            recordItems[j].SemPos = rankInfoList[j].semPos;
                            recordItems[j].Seopos = rankInfoList[j].seoPos;
                            recordItems[j].Url = rankInfoList[j].url;
                            recordItems[j].Website = rankInfoList[j].webName;
                            recordItems[j].RedWords = rankInfoList[j].RedWords;
                            if (recordItems[j].RedWords == null)
                                recordItems[j].RedWords = new List<string> { };
                            recordItems[j].Title = rankInfoList[j].Title;
                            recordItems[j].Idea = rankInfoList[j].Idea;

                        }
                        pageRecord.RecordItems = recordItems;
                    }
                    // Brand links are converted inline here rather than through transToBrandItems.
                    // Only position, side, URL and site name are copied, Type, Title and Idea keep
                    // their defaults, and an empty list yields an empty array instead of null.
                    if (crawlerKeywordResult.BrandLinkList != null)
                    {
                        List<BrandLink> brandLinks = crawlerKeywordResult.BrandLinkList;
                        int brandCnt = crawlerKeywordResult.BrandLinkList.Count;
                        RecordItem[] brandItems = new RecordItem[brandCnt];
                        for (int i = 0; i < brandCnt; i++)
                        {
                            RecordItem brandItem = new RecordItem();
                            brandItem.Position = brandLinks[i].Position;
                            brandItem.IsLeft = brandLinks[i].IsLeft == 1;
                            brandItem.Url = brandLinks[i].Url;
                            brandItem.Website = brandLinks[i].WebName;
                            brandItems[i] = brandItem;
                        }
                        pageRecord.BrandItems = brandItems;
                    }
                    
                    // Only the ranked items receive the archived path here; brand items are not
                    // stamped.
                    if (isSave)
                    {
                        saveHtmlToLocal(kr, pageRecord, html);
                        if (recordItems != null)
                        {
                            foreach (RecordItem r in recordItems)
                                r.LocalFilePath = pageRecord.LocalFilePath;
                        }
                    }

                    // As in the desktop overload, Done must be set after the save, because the
                    // save sets SaveToLocal.
                    pageRecord.StatusInfo = PageRecord.Status.Done;
                    pageRecord.Description = PageRecord.SuccessMsg;

                    RecordItem[] items = pageRecord.RecordItems;
                    if (pageRecord.StatusInfo == PageRecord.Status.Done
                        && (items == null || items.Length == 0))
                    {
                        desc = string.Format("未获取到第{0}页的排名！", page);
                        pageRecord.Description = desc;
                        kr.Status = MonitorStatus.FAIL;
                    }

                    if (pageRecord.StatusInfo != PageRecord.Status.Done)
                    {
                        desc = string.Format("{0}，请稍后重试", pageRecord.Description);
                        kr.Status = MonitorStatus.FAIL;
                    }
                }
                else
                {
                    kr.Status = MonitorStatus.FAIL;
                    pageRecord.Description = PageRecord.HtmlNullError;
                    Logger.Error("html=null");
                }
            }
            catch (Exception e)
            {
                Logger.Error("Hanmei");
                Logger.Error(e.Message, e);
            }
            finally
            {
                if (kr != null && kr.PageCount == page && kr.Status != MonitorStatus.FAIL)
                    kr.Status = MonitorStatus.DONE;
            }
            return pageRecord;
        }


        /// <summary>
        /// Same flow and status rules as the first GetPageRecord, except that the agent is ignored
        /// and the page is always crawled locally.
        /// </summary>
        public static PageRecord GetPageRecordV2(KeywordRecord keywordRecord, int page, MonitorType monitorType, bool isSaveDp)
        {
            PageRecord pageRecord = null;
            string desc = string.Empty;
            try
            {
                if (keywordRecord != null)
                {
                    pageRecord = getLocalPageRecord(keywordRecord, page, monitorType, isSaveDp);
                    RecordItem[] recordItems = pageRecord.RecordItems;
                    if (pageRecord.StatusInfo == PageRecord.Status.Done
                        && (recordItems == null || recordItems.Length == 0))
                    {
                        desc = string.Format("未获取到第{0}页的排名！", page);
                        pageRecord.Description = desc;
                        keywordRecord.Status = MonitorStatus.FAIL;
                    }

                    if (pageRecord.StatusInfo != PageRecord.Status.Done)
                    {
                        desc = string.Format("{0}，请稍后重试", pageRecord.Description);
                        keywordRecord.Status = MonitorStatus.FAIL;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
            }
            finally
            {
                if (keywordRecord != null && keywordRecord.PageCount == page && keywordRecord.Status != MonitorStatus.FAIL)
                    keywordRecord.Status = MonitorStatus.DONE;
            }
            return pageRecord;
        }

        /// <summary>
        /// Crawls and parses the Baidu mobile results page directly with a BaiduMobileCrawler,
        /// passing no page number. Unlike the other entry points, it never changes
        /// keywordRecord.Status and has no last-page handling. keywordRecord is read before the try
        /// block, so a null value throws to the caller.
        /// </summary>
        public static PageRecord GetPageRecordMobile(KeywordRecord keywordRecord, int page,bool isSave)
        {
            PageRecord pageRecord = new PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;

            bool ourSiteExist = false;
            try
            {
                ICrawler crawler = new BaiduMobileCrawler();
                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = CrawlerLibrary.Entity.SE_TYPE.baiduMobile;

                // A proxy on the keyword is passed to the crawler. Port goes through
                // Convert.ToInt32, so a value that cannot be converted throws into the catch
                // below, and the page is returned unfinished.
                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string username = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, username, password);
                }


                string html = crawler.Crawl(kw);

                // The status marks how far the call got. It stays Parse if parsing or mapping
                // throws, because the exception is only logged.
                pageRecord.StatusInfo = PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(html);
                // There is no separate crawl-stage status here; a null parse result throws at this
                // line, and the record is returned with status Parse.
                List<CrawlerLibrary.Entity.RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                RecordItem[] recordItems = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItems = new RecordItem[rankInfoList.Count];
                    for (int j = 0; j < rankInfoList.Count; j++)
                    {
                        recordItems[j] = new RecordItem();
                        recordItems[j].Position = rankInfoList[j].position;
                        recordItems[j].IsLeft = rankInfoList[j].isLeft == 1;
                        recordItems[j].SemPos = rankInfoList[j].semPos;
                        recordItems[j].Seopos = rankInfoList[j].seoPos;
                        recordItems[j].Url = rankInfoList[j].url;
                        recordItems[j].Website = rankInfoList[j].webName;
                        recordItems[j].RedWords = rankInfoList[j].RedWords;
                        if (recordItems[j].RedWords == null)
                            recordItems[j].RedWords = new List<string> { };
                        recordItems[j].Title = rankInfoList[j].Title;
                        recordItems[j].Idea = rankInfoList[j].Idea;
                        // Checking stops after the first URL that belongs to OurDomain; the flag
                        // only decides whether the page is archived.
                        if (ourSiteExist == false)
                        {
                            ourSiteExist = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItems[j].Url);
                        }
                    }
                    pageRecord.RecordItems = recordItems;
                }
                pageRecord.BrandItems = transToBrandItems(crawlerKeywordResult.BrandLinkList);
                // Archives the page when the keyword always saves locally, or when the caller
                // asked to save and our site appears among the results.
                if (keywordRecord.SaveLocalYn || (isSave && ourSiteExist))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, html);
                    if (recordItems != null)
                    {
                        foreach (RecordItem r in recordItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                    if (pageRecord.BrandItems != null)
                    {
                        foreach (RecordItem r in pageRecord.BrandItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                }

                pageRecord.StatusInfo = PageRecord.Status.Done;
                pageRecord.Description = PageRecord.SuccessMsg;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
            }
            return pageRecord;
        }

        /// <summary>
        /// Converts brand links into RecordItems tagged with Type 2, copying position, side, URL,
        /// site name, Title and Idea, and logs each one. Returns null rather than an empty array
        /// for a null or empty list.
        /// </summary>
        private static RecordItem[] transToBrandItems(List<BrandLink> brandList)
        {
            if(brandList == null || brandList.Count == 0)
            {
                return null;
            }

            int brandCnt = brandList.Count;
            RecordItem[] brandItems = new RecordItem[brandCnt];
            for(int i=0;i<brandCnt;i++)
            {
                RecordItem item = new RecordItem();
                item.Type = 2;
                item.Position = brandList[i].Position;
                // IsLeft is true only when the source value is exactly 1.
                item.IsLeft = brandList[i].IsLeft == 1;
                item.Url = brandList[i].Url;
                item.Website = brandList[i].WebName;
                item.Idea = brandList[i].Idea;
                item.Title = brandList[i].Title;
                brandItems[i] = item;
                Logger.Info(string.Format("品牌专区\tposition={0}\turl={1}\twebsite={2}",item.Position,item.Url,item.Website));
            }

            return brandItems;
            
        }

        /// <summary>
        /// 获取远程结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private static PageRecord getRemotePageRecordV2(KeywordRecord keywordRecord, int page, MonitorType monitorType)
        {
            // Builds a fresh RemoteCrawlServiceV2 on each call with the class-wide remote retry
            // count and sleep time, then returns whatever its GetAsynchPageRecord produces.
            RemoteCrawlServiceV2 service = new RemoteCrawlServiceV2();
            service.MaxTryCnt = MaxRemoteRetryCnt;
            service.RemoteSleepTime = RemoteSleepTime;
            return service.GetAsynchPageRecord(keywordRecord, page, monitorType);

        }

        /// <summary>
        /// 把html存储到本地
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="pageRecord"></param>
        /// <param name="html"></param>
        private static void saveHtmlToLocal(KeywordRecord keywordRecord,  PageRecord pageRecord, string html)
        {
            // Failures are logged and swallowed. The caller sees no exception, LocalFilePath stays
            // unset, and StatusInfo remains SaveToLocal until the caller overwrites it.
            try
            {
                string localFilePath = null;
                // Set before any file work, so this status marks the save stage if a later step
                // throws.
                pageRecord.StatusInfo = PageRecord.Status.SaveToLocal;
               
                string basePath = Common.Settings.GetInstance().BasePath + "\\htmls\\";
                DateTime time = DateTime.Now;
                string fileName = generateFileName(keywordRecord, time);
                // The name is built first and then made legal for the file system, because the
                // keyword can contain characters such as / or ? that would otherwise split or
                // break the path.
                fileName = replaceSpecialChar(fileName) + ".html";
                localFilePath = basePath + keywordRecord.Date.ToString("yyyyMMdd") + "\\" + fileName;
                
                // Directory.CreateDirectory also returns normally when the folder already exists,
                // so the write below has a target folder on the first and on later saves.
                if (!File.Exists(basePath + keywordRecord.Date.ToString("yyyyMMdd")))
                {
                    Directory.CreateDirectory(basePath + keywordRecord.Date.ToString("yyyyMMdd"));
                }
                //去除搜索结果中的onerror属性
                if (keywordRecord.Se == SearchEngine.SOGOU || keywordRecord.Se == SearchEngine.BAIDU)
                {
                    // Removes onerror attributes from Sogou and Baidu pages before archiving; only
                    // values without whitespace match, so an onerror value containing a space is
                    // kept.
                    Regex re = new Regex("onerror=\"(\\S)*\"");
                    html = re.Replace(html, "");
                }
                //去除百度搜索结果中的<noscript />
                if (keywordRecord.Se == SearchEngine.BAIDU)
                {
                    // Removes Baidu noscript blocks that wrap a single self-closing meta tag;
                    // blocks with other content are kept.
                    Regex re = new Regex("<noscript><meta[^<]+/></noscript>");
                    html = re.Replace(html, "");
                }
               
                // Written with the encoding that GetEncoding picks from the page's meta tag, or
                // UTF-8 when no such tag is found.
                File.WriteAllText(localFilePath, html,System.Text.Encoding.GetEncoding(GetEncoding(html)));

                // Set only after a successful write. Callers copy this path onto the items, and
                // getLocalPageRecord deletes this file if it later catches an exception.
                pageRecord.LocalFilePath = localFilePath;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message,e);
            }
        }

        /// <summary>
        /// Archives HTML from a failed crawl under BasePath\error_htmls\&lt;record date&gt;\ with
        /// the same naming as saveHtmlToLocal. It strips no markup and does not set LocalFilePath,
        /// so the file is not tied to the record. It still switches StatusInfo to SaveToLocal,
        /// which is the status the failed record is returned with.
        /// </summary>
        private static void saveFailedHtmlToLocal(KeywordRecord keywordRecord, PageRecord pageRecord, string html)
        {
            try
            {
                string localFilePath = null;
                pageRecord.StatusInfo = PageRecord.Status.SaveToLocal;

                string basePath = Common.Settings.GetInstance().BasePath + "\\error_htmls\\";
                DateTime time = DateTime.Now;
                string fileName = generateFileName(keywordRecord, time);
                fileName = replaceSpecialChar(fileName) + ".html";
                localFilePath = basePath + keywordRecord.Date.ToString("yyyyMMdd") + "\\" + fileName;

                if (!File.Exists(basePath + keywordRecord.Date.ToString("yyyyMMdd")))
                {
                    Directory.CreateDirectory(basePath + keywordRecord.Date.ToString("yyyyMMdd"));
                }
                

                File.WriteAllText(localFilePath, html, System.Text.Encoding.GetEncoding(GetEncoding(html)));
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message,e);
            }
        }


        /// <summary>
        /// 生成文件名
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="time"></param>
        /// <returns></returns>

        private static string generateFileName(KeywordRecord keywordRecord, DateTime time)
        {

            // The name is <agent>_<engine>_<keyword>_<yyyyMMdd_HHmmss><milliseconds>. Milliseconds
            // are not zero-padded, so 5 ms appends "5" and 50 ms appends "50". Two saves of the
            // same keyword in the same millisecond produce the same name, and the later write
            // replaces the earlier file.
            string fileName = keywordRecord.Agent.ToString() + "_" + keywordRecord.Se.ToString() + "_" +
                keywordRecord.Keyword + "_" + time.ToString("yyyyMMdd_HHmmss") + time.Millisecond.ToString();

            return fileName;
        }


        /// <summary>
        /// 将搜索引擎转化为CrawlerLibrary的搜索引擎
        /// </summary>
        /// <param name="se"></param>
        /// <returns></returns>
        private static CrawlerLibrary.Entity.SE_TYPE transToCrawlerSeType(SearchEngine se)
        {
            // Maps the project's SearchEngine values one-to-one onto CrawlerLibrary's SE_TYPE for
            // the seven listed engines; any other value falls back to desktop Baidu.
            CrawlerLibrary.Entity.SE_TYPE crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baidu;

            if (se == SearchEngine.BAIDU)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baidu;
            else if (se == SearchEngine.GOOGLE)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.google;
            else if (se == SearchEngine.SOGOU)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.sougou;
            else if (se == SearchEngine.BAIDUMOBILE)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.baiduMobile;
            else if (se == SearchEngine.SOGOUMOBILE)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.sougouMobile;
            else if (se == SearchEngine.QIHOO)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.Qihoo;
            else if (se == SearchEngine.QIHOOMOBILE)
                crawlerSeType = CrawlerLibrary.Entity.SE_TYPE.QihooMobile;
            return crawlerSeType;
        }

        #region 替换特殊字符
        /// <summary>
        /// Replaces each of the ten characters listed in cs with its bracketed token from transDic.
        /// Example: "a/b?" becomes "a[backslash]b[question]". The tokens contain only brackets and
        /// letters, none of which are in cs, so later replacements never reprocess earlier output.
        /// </summary>
        private static string replaceSpecialChar(string kid)
        {
            // Double-checked fill. The unlocked Count test skips the lock once the dictionary is
            // built. The second test inside the lock stops two threads that both saw 0 from adding
            // the same key twice, which Dictionary.Add would reject with an exception.
            if (transDic.Count == 0)
            {
                lock (transDic)
                {
                    if (transDic.Count == 0)
                    {
                        transDic.Add(@"\", "[slash]");
                        transDic.Add(@"/", "[backslash]");
                        transDic.Add(@":", "[colon]");
                        transDic.Add(@"*", "[asterisk]");
                        transDic.Add(@"?", "[question]");
                        transDic.Add("\"", "[doublequote]");
                        // The double quote and the single quote map to the same token, so the two
                        // cannot be told apart in the resulting file name.
                        transDic.Add("'", "[doublequote]");
                        transDic.Add(@"<", "[less]");
                        transDic.Add(@">", "[more]");
                        transDic.Add(@"|", "[bar]");
                    }
                }
            }
            
            // Every character here must have a key in transDic, or the indexer below throws
            // KeyNotFoundException, which the callers' try blocks catch.
            char[] cs = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '\'' };
            // Returns the name unchanged when none of the characters occur; once any one occurs,
            // all ten replacements run and each writes an error log line.
            if (kid.IndexOfAny(cs) != -1)
            {
                foreach (char c in cs)
                {
                    String character = c.ToString();
                    Logger.Error("转移字符:" + character);
                    kid = kid.Replace(character, transDic[character]);
                }

            }
            return kid;
        }
        #endregion

      

        /// <summary>
        /// 出现这些问题一定要重试
        /// </summary>
        /// <returns></returns>
        private static bool retryAble(PageRecord pageRecord)
        {
            // Only unfinished pages are candidates. A retry is allowed when the description
            // contains the ParseError or SealedError text; any other or empty description means no
            // retry. For locally crawled pages the description is the caught exception's message,
            // so that message must contain one of these texts.
            bool retry = false;
            if (pageRecord.StatusInfo != PageRecord.Status.Done)
            {
                String desc = pageRecord.Description;
                if (!string.IsNullOrEmpty(desc))
                {
                    if (desc.Contains(PageRecord.ParseError))
                        retry = true;
                    if (desc.Contains(PageRecord.SealedError))
                        retry = true;
                }
            }
            return retry;
        }

        #region 获取本地排名
        /// <summary>
        /// 获取本地排名
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private static PageRecord getLocalPageRecord(KeywordRecord keywordRecord, int page, MonitorType monitorType, bool isSaveDp)
        {
            // Crawls one result page for the keyword's engine, parses it into ranked and brand
            // items, and optionally archives the HTML. Exceptions never escape: the record comes
            // back with StatusInfo showing the stage that failed and the exception message as its
            // description.
            PageRecord pageRecord = new PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;
            bool ourSiteExist = false;    //判断是否为本站，可提速
            string html = null;
            
            try
            {
                // The engine decides both which crawler the factory returns and the SeType that
                // crawler sees.
                CrawlerLibrary.Entity.SE_TYPE crawlerSeType = transToCrawlerSeType(keywordRecord.Se);
                 ICrawler crawler = CrawlerFactory.CreateCralwer(crawlerSeType);

                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = crawlerSeType;

                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string username = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, username, password);
                }


                // StatusInfo moves Crawl, then Parse, then SaveToLocal when saving, then Done.
                // Callers treat anything short of Done as failure, so each stage is set before the
                // work it names.
                pageRecord.StatusInfo = PageRecord.Status.Crawl;

                // Keywords flagged as having a cookie are fetched through CrawlWithCookie, and all
                // others through plain Crawl, both with the requested page number.
                if (keywordRecord.IsCookieExist == false)
                    html = crawler.Crawl(kw, page);
                else
                    html = crawler.CrawlWithCookie(kw, page);

                pageRecord.StatusInfo = PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(html);

                List<CrawlerLibrary.Entity.RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                // Logs the number of ranked items found, or 0 when the parser returned no list.
                Logger.Info("rankInfo=" + (rankInfoList != null ? rankInfoList.Count : 0));
                RecordItem[] recordItems = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItems = new RecordItem[rankInfoList.Count];
                    for (int j = 0; j < rankInfoList.Count; j++)
                    {
                        recordItems[j] = new RecordItem();
                        recordItems[j].Position = rankInfoList[j].position;
                        recordItems[j].IsLeft = rankInfoList[j].isLeft == 1;
                        recordItems[j].SemPos = rankInfoList[j].semPos;
                        recordItems[j].Seopos = rankInfoList[j].seoPos;
                        recordItems[j].Url = rankInfoList[j].url;
                        recordItems[j].Website = rankInfoList[j].webName;
                        recordItems[j].RedWords = rankInfoList[j].RedWords;
                        if (recordItems[j].RedWords == null)
                            recordItems[j].RedWords = new List<string> { };
                        recordItems[j].Title = rankInfoList[j].Title;
                        recordItems[j].Idea = rankInfoList[j].Idea;
                        if (ourSiteExist == false)
                        {
                            ourSiteExist = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItems[j].Url);
                        }
                    
                        
                    }

                    pageRecord.RecordItems = recordItems;
                   
                }
                pageRecord.BrandItems = transToBrandItems(crawlerKeywordResult.BrandLinkList);

                // Archives the page when the keyword always saves locally, on every brand-steal
                // monitor run, or when the caller asked to save pages on which our site appears.
                if (keywordRecord.SaveLocalYn || monitorType == MonitorType.BrandStealMonitor || (isSaveDp && ourSiteExist))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, html);
                    if (recordItems != null)
                    {
                        foreach (RecordItem r in recordItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                    if (pageRecord.BrandItems != null)
                    {
                        foreach (RecordItem r in pageRecord.BrandItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                }
                pageRecord.StatusInfo = PageRecord.Status.Done;
                pageRecord.Description = PageRecord.SuccessMsg;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message,e);
                CLLog.Error("【" + keywordRecord.Keyword + "】");

                //14/9/19发现如果发生异常，那么存储的页面不知道是不是正常页面。在此新增一个逻辑：如果发生异常，删除文件
                if (!string.IsNullOrEmpty(pageRecord.LocalFilePath) && File.Exists(pageRecord.LocalFilePath))
                {
                    File.Delete(pageRecord.LocalFilePath);
                }

                // The trimmed exception message becomes the description that GetPageRecord reports
                // and that retryAble inspects.
                pageRecord.Description = e.Message.Trim();

                // HTML is archived to the error folder only if the crawl itself returned
                // something; a failure during crawling leaves html null, and nothing is written.
                if (!string.IsNullOrEmpty(html))
                    saveFailedHtmlToLocal(keywordRecord, pageRecord, html);
            }


            return pageRecord;


        }

        /// <summary>
        /// Returns null unless isBaiduBackground is true. Otherwise it has no crawl step: it goes
        /// straight from building the keyword and proxy settings to parsing, then follows the same
        /// mapping, archiving and exception handling as the overload above.
        /// </summary>
        private static PageRecord getLocalPageRecord(KeywordRecord keywordRecord, int page, MonitorType monitorType, bool isSaveDp,bool isBaiduBackground)
        {
            if (!isBaiduBackground)
                return null;

            PageRecord pageRecord = new PageRecord();
            pageRecord.PageNo = page;
            pageRecord.Keyword = keywordRecord.Keyword;
            bool ourSiteExist = false;    //判断是否为本站，可提速
            string html = null;

            try
            {
                CrawlerLibrary.Entity.SE_TYPE crawlerSeType = transToCrawlerSeType(keywordRecord.Se);
                ICrawler crawler = CrawlerFactory.CreateCralwer(crawlerSeType);

                Keyword kw = new Keyword();
                kw.KwName = keywordRecord.Keyword;
                kw.SeType = crawlerSeType;

                if (keywordRecord.Proxy != null)
                {
                    string address = keywordRecord.Proxy.Address;
                    int port = Convert.ToInt32(keywordRecord.Proxy.Port);
                    string username = keywordRecord.Proxy.Username;
                    string password = keywordRecord.Proxy.Password;
                    kw.MyProxy = new ProxySetting(address, port, username, password);
                }


                pageRecord.StatusInfo = PageRecord.Status.Crawl;
                pageRecord.StatusInfo = PageRecord.Status.Parse;
                KeywordResult crawlerKeywordResult = crawler.Parse(html);

                List<CrawlerLibrary.Entity.RankInfo> rankInfoList = crawlerKeywordResult.RankInfoSet;
                RecordItem[] recordItems = null;
                if (rankInfoList != null && rankInfoList.Count > 0)
                {
                    recordItems = new RecordItem[rankInfoList.Count];
                    for (int j = 0; j < rankInfoList.Count; j++)
                    {
                        recordItems[j] = new RecordItem();
                        recordItems[j].Position = rankInfoList[j].position;
                        recordItems[j].IsLeft = rankInfoList[j].isLeft == 1;
                        recordItems[j].SemPos = rankInfoList[j].semPos;
                        recordItems[j].Seopos = rankInfoList[j].seoPos;
                        recordItems[j].Url = rankInfoList[j].url;
                        recordItems[j].Website = rankInfoList[j].webName;
                        recordItems[j].RedWords = rankInfoList[j].RedWords;
                        if (recordItems[j].RedWords == null)
                            recordItems[j].RedWords = new List<string> { };
                        recordItems[j].Title = rankInfoList[j].Title;
                        recordItems[j].Idea = rankInfoList[j].Idea;
                        if (ourSiteExist == false)
                        {
                            ourSiteExist = RankAnalysisTool.BelongDomainYn(keywordRecord.OurDomain, recordItems[j].Url);
                        }


                    }

                    pageRecord.RecordItems = recordItems;

                }
                pageRecord.BrandItems = transToBrandItems(crawlerKeywordResult.BrandLinkList);
                if (keywordRecord.SaveLocalYn || monitorType == MonitorType.BrandStealMonitor || (isSaveDp && ourSiteExist))
                {
                    saveHtmlToLocal(keywordRecord, pageRecord, html);
                    if (recordItems != null)
                    {
                        foreach (RecordItem r in recordItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                    if (pageRecord.BrandItems != null)
                    {
                        foreach (RecordItem r in pageRecord.BrandItems)
                            r.LocalFilePath = pageRecord.LocalFilePath;
                    }
                }
                pageRecord.StatusInfo = PageRecord.Status.Done;
                pageRecord.Description = PageRecord.SuccessMsg;
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                CLLog.Error("【" + keywordRecord.Keyword + "】");

                //14/9/19发现如果发生异常，那么存储的页面不知道是不是正常页面。在此新增一个逻辑：如果发生异常，删除文件
                if (!string.IsNullOrEmpty(pageRecord.LocalFilePath) && File.Exists(pageRecord.LocalFilePath))
                {
                    File.Delete(pageRecord.LocalFilePath);
                }

                pageRecord.Description = e.Message.Trim();

                if (!string.IsNullOrEmpty(html))
                    saveFailedHtmlToLocal(keywordRecord, pageRecord, html);
            }


            return pageRecord;


        }
        #endregion

       

        /// <summary>
        /// 获取远程结果
        /// </summary>
        /// <param name="keywordRecord"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        private static PageRecord getRemotePageRecord(KeywordRecord keywordRecord, int page,MonitorType monitorType)
        {
            // Creates a RemoteCrawlService on each call, copies MaxRemoteRetryCnt and
            // RemoteSleepTime onto it, and returns its GetAsynchPageRecord result unchanged.
            // GetPageRecord takes this path for any agent other than LOCAL.
            RemoteCrawlService service = new RemoteCrawlService();
            service.MaxTryCnt = MaxRemoteRetryCnt;
            service.RemoteSleepTime = RemoteSleepTime;
            return service.GetAsynchPageRecord(keywordRecord, page,monitorType);
            
        }

        /// <summary>
        /// 判断编码
        /// </summary>
        /// <param name="stringValue"></param>
        /// <returns></returns>
        public static string GetEncoding(String stringValue)
        {
            // Starts from UTF-8, which is returned when the input is empty, when no meta tag
            // matches, or when no matching tag mentions charset.
            string encodingStr = Encoding.UTF8.HeaderName;
            string rexStr = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(stringValue))
                {
                    // Matches only meta tags written as <meta http-equiv="..." content="..."> with
                    // double quotes, lowercase attribute names and no trailing slash. An HTML5
                    // <meta charset=...> tag does not match, so such pages keep the UTF-8 default.
                    String patternStr = @"<meta http-equiv=""[^<]*"" content=""[^<]*"">";
                    Regex pattern = new Regex(patternStr);
                    
                    for (Match sourceCode = pattern.Match(stringValue); sourceCode.Success; sourceCode = sourceCode.NextMatch())
                    {
                        String headString = sourceCode.Value;
                        // The first matching tag that mentions charset decides; the break means
                        // later tags are ignored.
                        if (headString.Contains("charset"))
                        {

                            // Checks run in the order UTF-8, UTF-7, UTF-32, UTF-16 (the BodyName
                            // of Encoding.Unicode), and any other charset ends as GB2312. Example:
                            // content="text/html; charset=gbk" yields "GB2312", while
                            // charset=UTF-8 yields "utf-8".
                            if (headString.ToLower().Contains(Encoding.UTF8.BodyName.ToLower()))
                                encodingStr = Encoding.UTF8.BodyName;
                            else if (headString.ToLower().Contains(Encoding.UTF7.BodyName.ToLower()))
                                encodingStr = Encoding.UTF7.BodyName;
                            else if (headString.ToLower().Contains(Encoding.UTF32.BodyName.ToLower()))
                                encodingStr = Encoding.UTF32.BodyName;
                            else if (headString.ToLower().Contains(Encoding.Unicode.BodyName.ToLower()))
                                encodingStr = Encoding.Unicode.BodyName;
                            else if (headString.ToLower().Contains("gb2312"))
                                encodingStr = "GB2312";
                            else
                                encodingStr = "GB2312";

                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the default or already chosen name is returned.
                Logger.Error(e.Message,e);
            }
            return encodingStr;
        }
        #endregion
    }
}
