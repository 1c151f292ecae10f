/*
 * Fetches a mobile search-result preview for one keyword from a remote preview service and turns
 * the returned HTML into ranked listing records and at most one brand link. Crawl picks a
 * configured account, Request posts the keyword as JSON, and ParseJson reads the reply and unpacks
 * each base64 gzip preview into HTML. Parse then loads that HTML and runs XPath extractors whose
 * rules come from XML template files, which the static constructor reads once and every instance
 * shares. Top and bottom listings are merged first, middle listings are appended after them, and
 * AnalyzeAll numbers the rows by their semType and tidies their text. The three listing extractors
 * share one per-thread flag, so each sets it to false before it walks its templates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Utility;
using CrawlerLibrary.TemPlates;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using HtmlAgilityPack;
using log4net;
using CrawlerLibrary.Interface;

#region Json

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion
using System.IO.Compression;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Text.RegularExpressions;
using CrawlerLibrary.Common;

namespace CrawlerLibrary.Common
{
    /// <summary> 
    /// 百度云手机预览爬虫类
    /// </summary>
    class BaiduCloudMobileCrawler : ICrawler
    {
        #region 属性

        /// <summary>
        /// Key in the failure dictionary for any service failure whose lowercased position contains
        /// this text, so all such failures share one entry. The entry is added without a
        /// ContainsKey check, so a second matching failure makes Dictionary.Add throw, and
        /// ParseJson then returns -1.
        /// </summary>
        private const string FailerHeader_USER = "_user";
        /// <summary>
        /// Each thread sees its own copy, so Parse calls running on different threads do not see
        /// each other's matches. Within a thread, the flag only holds the result of whichever
        /// listing analyzer ran last.
        /// </summary>
        [ThreadStatic]
        private static bool topContentTemplateMatch;

        /// <summary>
        /// Parsed template documents for the top, middle and bottom listings and the brand link.
        /// They are loaded once per process by the static constructor and afterwards only read
        /// through SelectNodes and SelectSingleNode, so edits to the XML files are seen only when
        /// the type is loaded again.
        /// </summary>
        private static XmlDocument topTemplateDoc;
        private static XmlDocument middleTemplateDoc;
        private static XmlDocument downTemplateDoc;
        private static XmlDocument brandlinkTemplateDoc;
        #endregion 属性

        static BaiduCloudMobileCrawler()
        {
            // The static constructor runs once, before the class is first used. If loading any
            // template throws, every later use of the type fails with a
            // TypeInitializationException.
            TemplateHelper templateHelper = new TemplateHelper();

            topTemplateDoc = templateHelper.GetTempLate("mobileTopTemplate.xml");
            middleTemplateDoc = templateHelper.GetTempLate("mobileMiddleTemplate.xml");
            downTemplateDoc = templateHelper.GetTempLate("mobileDownTemplate.xml");
            brandlinkTemplateDoc = templateHelper.GetTempLate("baiduMobileBrandLinkTemplate.xml");
        }

        #region IBaiduCrawler 成员

        /// <summary>
        /// 抓取网页返回给定关键词第一页的HTML
        /// </summary>
        /// <param name="keyword">关键词对象</param>
        /// <returns></returns>
        public string Crawl(Keyword kw)
        {
            // Same result as asking for page 1 through the two-argument overload.
            return Crawl(kw, 1);
        }

        /// <summary>
        /// 抓取网页返回给定关键词指定页码的HTML
        /// </summary>
        /// <param name="keyword">关键词对象</param>
        /// <returns>网页HTML</returns>
        public string Crawl(Keyword kw, int pageNumber)
        {
            // code starts at 0, so an empty or null response body skips ParseJson and ends in an
            // empty string instead of an exception.
            int code = 0;
            Dictionary<string, string> previewDic = new Dictionary<string, string>();
            Dictionary<string, Failure_preview> errDic = new Dictionary<string, Failure_preview>();
            List<string> keywordList = new List<string>();
            keywordList.Add(kw.KwName);
            // The usernames setting is a comma-separated list. Each call picks one name at random
            // (with "a,b,c", Next(3) gives 0, 1 or 2) and reads that account's password from a
            // setting keyed by the name. An empty setting splits into a single empty name, and the
            // password lookup then uses that empty key.
            string[] users = HostSettings.Get("usernames", "").Split(',');
            string user = users[new Random().Next(users.Length)];
            // Exactly one keyword is sent, and device 1 and region 1000 are fixed for every
            // request, so the dictionary lookup below only needs this keyword's entry.
            string result = Request(user, HostSettings.Get(user, ""), keywordList, 1, 1000);
            if (!string.IsNullOrEmpty(result))
            {
                // A body that is not valid JSON makes ParseJson throw out of Crawl, because its
                // JObject.Parse call sits before its own try block. Any other parse failure comes
                // back as code -1 and gives an empty result.
                code = ParseJson(keywordList, result, out previewDic, out errDic);
            }
            string mobilePageHtml = string.Empty;
            if (code == 200)
            {
                // Code 200 only means the service answered. If this keyword got no preview, it is
                // missing from the dictionary and the result stays empty.
                string preview;
                // The lookup matches the keyword text exactly as the service echoed it back, so
                // any difference in case or spacing also gives an empty result.
                if (previewDic.TryGetValue(kw.KwName, out preview))
                {
                    mobilePageHtml = preview;
                }
            }
            return mobilePageHtml;
        }

        /// <summary>
        /// 用cookie爬取页面（不用cookie值）
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            // Goes through the same request path as Crawl, and Request attaches no cookie to the
            // call.
            return Crawl(keyword, 1);
        }

        /// <summary>
        /// 解析网页并返回关键词排名信息
        /// </summary>
        /// <param name="html">HTML文本</param>
        /// <returns>关键词排名对象</returns>
        public KeywordResult Parse(string html)
        {
            // Null or empty input returns null rather than an empty KeywordResult, so callers must
            // check for null before they read RankInfoSet.
            if (string.IsNullOrEmpty(html))
            {
                return null;
            }

            // 创建一个KeywordRank对象
            KeywordResult keywordResult = new KeywordResult();
            ArrayList siteInfoList = new ArrayList();
            ArrayList brandLinkList = new ArrayList();

            // 创建HtmlDocument用来分析网页DOM
            HtmlDocument doc = new HtmlDocument();
            // The analyzers below can remove idea nodes from title nodes, so this document is
            // changed while it is parsed. It is created fresh here and not kept after Parse
            // returns.
            doc.LoadHtml(html);

            //处理中间链接的排名信息
            try
            {
                #region Top部分

                // C# evaluates arguments left to right, so AnalyzeTop runs before AnalyzeDown.
                // Each one resets the shared flag on entry, so this order does not change either
                // result. The combined list goes into siteInfoList first, so AnalyzeAll numbers
                // these rows before the middle rows.
                siteInfoList.AddRange(Util.CombineRankList(AnalyzeTop(doc), AnalyzeDown(doc)));

                #endregion

                #region Middle部分

                // Middle rows come after the merged top and bottom rows, so they get the later
                // counter values in AnalyzeAll. For example, if the merged part ends with one
                // semType 0 row and the middle adds two more, those three rows get seoPos 1, 2 and
                // 3 in that order.
                siteInfoList.AddRange(AnalyzeMiddle(doc));

                #endregion

                #region BrandLink部分

                // Null means no brand-link template produced a row. The check keeps AddRange from
                // being called with null, which would throw.
                ArrayList leftBrandLinkSet = AnalyzeLeftBrandLink(doc);
                if (leftBrandLinkSet != null) brandLinkList.AddRange(leftBrandLinkSet);
            

                #endregion

                #region 分析rankInfo

                // AnalyzeAll changes the RankInfo objects in place and hands back the same
                // ArrayList.
                siteInfoList = AnalyzeAll(siteInfoList);

                #endregion 分析rankInfo

            }
            catch (Exception)
            {
                // Any failure above ends up as this single message, and the original exception is
                // not attached as an inner exception. Such failures include a missing template
                // attribute, an empty path list or a non-numeric semType.
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            // These Cast calls run outside the try block, so an exception from them reaches the
            // caller unchanged.
            keywordResult.RankInfoSet = siteInfoList.Cast<RankInfo>().ToList();
            keywordResult.BrandLinkList = brandLinkList.Cast<BrandLink>().ToList();

            return keywordResult;
        }


        #region Ten Analyzing
        
        /// <summary>
        /// 根据定义的节点来抓取北京及周边城市地域词的顶部链接
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeTop(HtmlDocument doc)
        {
            // This flag is a per-thread static field shared by AnalyzeTop, AnalyzeMiddle and
            // AnalyzeDown and by every instance on the thread. It is reset at the start of each
            // method.
            topContentTemplateMatch = false;
            // Templates are tried in document order. The first one whose container resolves and
            // for which at least one node rule matches rows sets the flag, and every node rule of
            // that template still runs and adds its rows. After that template, the remaining
            // templates are skipped.
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList tempNodeList = topTemplateDoc.SelectNodes("//template");

            foreach (XmlNode node in tempNodeList)
            {
                // The containerPath entries are alternatives, and the first one that resolves in
                // the page is used as the search root for all node rules of this template.
                XmlNodeList containerNodeList = node.SelectNodes("./containerPath");
                HtmlAgilityPack.HtmlNode containerNode = null;
                foreach (XmlNode containerNodePath in containerNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerNodePath.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }
                // When none of a template's containers exists in the page, that template adds
                // nothing and the next template is tried.
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList titleNodeList = node.SelectNodes("./node");
                foreach (XmlNode title in titleNodeList)
                {
                    List<string> titleTemplateList = new List<string>();
                    List<string> ideaTemplateList = new List<string>();
                    List<string> urlTemplateList = new List<string>();
                    XmlNodeList titleTemplateNodeList = title.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodeList = title.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodeList = title.SelectNodes("./url/urlPath");
                    foreach (XmlNode titleTemplateNode in titleTemplateNodeList)
                    {
                        titleTemplateList.Add(titleTemplateNode.InnerText);
                    }
                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodeList)
                    {
                        ideaTemplateList.Add(ideaTemplateNode.InnerText);
                    }
                    foreach (XmlNode urlTemplateNode in urlTemplateNodeList)
                    {
                        urlTemplateList.Add(urlTemplateNode.InnerText);
                    }
                    // Every node rule must have a nodePath element. Without it SelectSingleNode
                    // returns null, and reading InnerText throws, which Parse reports as its
                    // generic error.
                    string nodePath = title.SelectSingleNode("./nodePath").InnerText;

                    // nodePath is evaluated relative to the container, and each match becomes one
                    // RankInfo in document order. HtmlAgilityPack returns null rather than an
                    // empty collection when nothing matches, so a rule with no matches is skipped.
                    HtmlNodeCollection subnodesCollection = containerNode.SelectNodes(nodePath);
                    if (subnodesCollection == null)
                    {
                        continue;
                    }
                    int flag = 0;

                    foreach (HtmlNode subNode in subnodesCollection)
                    {
                        flag++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordWithPos = new Dictionary<string, List<int>>();

                        // Top rows are marked with isLeft 1 and seoPos 0. The rule's semType
                        // attribute is required, because a missing one throws on .Value, and it
                        // must be integer text for Convert.ToInt32.
                        rankInfo.isLeft = 1;
                        rankInfo.semType = Convert.ToInt32(title.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        // 读取titleTemplate
                        int i = 0;
                        // Title paths are tried in order until one matches, and titleNode stays
                        // null if none does. Each do-while reads index 0 before it checks Count,
                        // so every node rule needs at least one titlePath, one ideaPath and one
                        // urlPath, or ArgumentOutOfRangeException ends the parse.
                        HtmlAgilityPack.HtmlNode titleNode = null;
                        do
                        {
                            titleNode = subNode.SelectSingleNode(titleTemplateList[i]);
                            i++;
                        }
                        while (i < titleTemplateList.Count && titleNode == null);

                        i = 0;
                        HtmlAgilityPack.HtmlNode ideaNode = null;
                        do
                        {
                            ideaNode = subNode.SelectSingleNode(ideaTemplateList[i]);
                            i++;
                        }
                        while (i < ideaTemplateList.Count && ideaNode == null);

                        i = 0;
                        string webNameNodeStr = null;
                        HtmlNode webNameNode = null;
                        // A url match whose text is empty or equals the literal 推广 is kept only if
                        // it is a link element with a non-empty href. Otherwise it is dropped and
                        // the next path is tried. A match with any other non-empty text is
                        // accepted at once, because IsWellFormedUriString only checks for
                        // non-empty text.
                        do
                        {
                            webNameNode = subNode.SelectSingleNode(urlTemplateList[i]);
                            if (webNameNode != null)
                            {
                                if (string.IsNullOrEmpty(webNameNode.InnerText) || webNameNode.InnerText == "推广")
                                {
                                    if (!String.IsNullOrEmpty(webNameNode.Name) && webNameNode.Name == "link" && webNameNode.Attributes.Contains("href") && !String.IsNullOrEmpty(webNameNode.Attributes["href"].Value))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        webNameNode = null;
                                    }
                                }
                                else if (IsWellFormedUriString(webNameNode.InnerText))
                                {
                                    break;
                                }
                                else
                                {
                                    webNameNodeStr = webNameNode.InnerText;
                                    if (webNameNode.NextSibling != null && webNameNode.NextSibling.InnerText != "官方")
                                        webNameNodeStr += webNameNode.NextSibling.InnerText;
                                    webNameNode = null;
                                }
                            }
                            i++;
                        }
                        while (i < urlTemplateList.Count && webNameNode == null);

                        if (webNameNode != null)
                        {
                            if (!string.IsNullOrEmpty(webNameNode.InnerText) && webNameNode.InnerText != "推广")
                            {
                                string webNameText = webNameNode.InnerText;
                                if (webNameNode.NextSibling != null && webNameNode.NextSibling.InnerText != "官方")
                                    webNameText += webNameNode.NextSibling.InnerText;
                                rankInfo.url = webNameText;
                            }
                            else if (!String.IsNullOrEmpty(webNameNode.Name) && webNameNode.Name == "link" && webNameNode.Attributes.Contains("href") && !String.IsNullOrEmpty(webNameNode.Attributes["href"].Value))
                            {
                                rankInfo.url = RemoveHttp(webNameNode.Attributes["href"].Value);
                            }
                        }
                        else
                        {
                            // When no path matched, url becomes empty. The line below then
                            // replaces it with webNameNodeStr, which stays null unless the loop
                            // set it. A null url skips the cleanup step, and webName then becomes
                            // null as well.
                            rankInfo.url = "";
                        }

                        if (String.IsNullOrEmpty(rankInfo.url)) rankInfo.url = webNameNodeStr;
                        if (!string.IsNullOrEmpty(rankInfo.url))
                        {
                            rankInfo.url = rankInfo.url.Trim();
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            rankInfo.url = rankInfo.url.Split()[0];
                        }

                        //从头提取标题与描述
                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText;
                                // The title element must carry a removeidea attribute, or .Value
                                // throws. When it is exactly "true", the idea node is removed only
                                // if it is a direct child of the title node. The idea text is read
                                // before the removal, and the removal happens before the title
                                // text is read, so the description does not appear again in Title.
                                if (title.SelectSingleNode("./title").Attributes["removeidea"].Value.Equals("true"))
                                {
                                    foreach (HtmlNode childnode in titleNode.ChildNodes)
                                    {
                                        if (childnode == ideaNode)
                                        {
                                            titleNode.RemoveChild(childnode);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                rankInfo.Idea = "";
                            }
                        
                            // Title keeps the raw InnerText: it is not trimmed and its entities
                            // are not decoded here.
                            rankInfo.Title = titleNode.InnerText; 
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        #region Web 域名

                        try
                        {
                            // An empty or null url is copied into webName as it is. Any other url
                            // goes to GetHostName, and any exception from it is replaced by a
                            // fixed placeholder text.
                            if (IsWellFormedUriString(rankInfo.url))
                            {
                                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                            }
                            else
                            {
                                rankInfo.webName = rankInfo.url;
                            }
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #endregion

                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        if (titleNode != null)
                        {
                            // The red attribute on the title element holds an XPath relative to
                            // the title node. It runs after any idea removal, so words inside a
                            // removed description are not collected as title words. A missing red
                            // attribute throws.
                            titleRedWordNodeCollection = titleNode.SelectNodes(title.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaRedWordNodeCollection = null;
                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(title.SelectSingleNode("./idea").Attributes["red"].Value);
                        }

                        if (titleRedWordNodeCollection != null)
                        {
                            // redWords holds distinct words in the order first seen, title words
                            // before idea words. Every occurrence, duplicates included, still goes
                            // to AddRedWordToList, tagged 0 for title matches and 1 for idea
                            // matches.
                            foreach (HtmlNode redWordNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 0);
                            }
                        }
                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode redWordNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 1);
                            }
                        }

                        // StreamPosition is the node's offset within the loaded HTML text, so each
                        // row records where in the page it appeared.
                        rankInfo.rankPosition = subNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordWithPos;
                        rankInfoSet.Add(rankInfo);
                    }

                    // This line is reached only after a rule produced a non-null collection, so
                    // the flag means at least one row came from this template.
                    topContentTemplateMatch = true;
                }

                if (topContentTemplateMatch)
                {
                    break;
                }
            }

            //在宽松模式下，如果top分析成功，则下方的结果抛弃
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Returns true for any non-null, non-empty string and does not check URI syntax, so "abc"
        /// returns true.
        /// </summary>
        private bool IsWellFormedUriString(string str)
        {
            return !string.IsNullOrEmpty(str);
        }

        private string RemoveHttp(string url)
        {
            string httpStr = "http://";
            string httpsStr = "https://";
            if (url.StartsWith(httpStr) || url.StartsWith(httpStr.ToUpper()))
            {
                url = url.Substring(httpStr.Length);
            }
            else if (url.StartsWith(httpsStr) || url.StartsWith(httpsStr.ToUpper()))
            {
                url = url.Substring(httpsStr.Length);
            }
            return url;
        }

        /// <summary>
        /// 根据定义的节点来抓取北京及周边城市的自然链接（中间链）
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeMiddle(HtmlDocument doc)
        {
            // Walks the middle templates the same way AnalyzeTop walks its own. The differences
            // are that isLeft is left unset, the first url match is used as it is, an idea node is
            // removed from the title at any depth, and "&#160" is stripped from titles.
            topContentTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList tempNodeList = middleTemplateDoc.SelectNodes("//template");


            foreach (XmlNode node in tempNodeList)
            {
                XmlNodeList containerNodeList = node.SelectNodes("./containerPath");
                HtmlAgilityPack.HtmlNode containerNode = null;
                foreach (XmlNode containerNodePath in containerNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerNodePath.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList titleNodeList = node.SelectNodes("./node");
                foreach (XmlNode title in titleNodeList)
                {
                    List<string> titleTemplateList = new List<string>();
                    List<string> ideaTemplateList = new List<string>();
                    List<string> urlTemplateList = new List<string>();
                    XmlNodeList titleTemplateNodeList = title.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodeList = title.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodeList = title.SelectNodes("./url/urlPath");
                    foreach (XmlNode titleTemplateNode in titleTemplateNodeList)
                    {
                        titleTemplateList.Add(titleTemplateNode.InnerText);
                    }
                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodeList)
                    {
                        ideaTemplateList.Add(ideaTemplateNode.InnerText);
                    }
                    foreach (XmlNode urlTemplateNode in urlTemplateNodeList)
                    {
                        urlTemplateList.Add(urlTemplateNode.InnerText);
                    }
                    string nodePath = title.SelectSingleNode("./nodePath").InnerText;

                    HtmlNodeCollection subnodesCollection = containerNode.SelectNodes(nodePath);
                    if (subnodesCollection == null)
                    {
                        continue;
                    }
                    int flag = 0;

                    foreach (HtmlNode subNode in subnodesCollection)
                    {
                        flag++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordWithPos = new Dictionary<string, List<int>>();

                        rankInfo.semType = Convert.ToInt32(title.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        //读取titleTemplate
                        int i = 0;
                        HtmlAgilityPack.HtmlNode titleNode = null;
                        do
                        {
                            titleNode = subNode.SelectSingleNode(titleTemplateList[i]);
                            i++;
                        }
                        while (i < titleTemplateList.Count && titleNode == null);

                        i = 0;
                        HtmlAgilityPack.HtmlNode ideaNode = null;
                        do
                        {
                            ideaNode = subNode.SelectSingleNode(ideaTemplateList[i]);
                            i++;
                        }
                        while (i < ideaTemplateList.Count && ideaNode == null);

                        i = 0;
                        HtmlAgilityPack.HtmlNode webNameNode = null;
                        do
                        {
                            // The first url path that matches wins whatever its text, even empty
                            // text. There is no marker check and no href fallback here.
                            webNameNode = subNode.SelectSingleNode(urlTemplateList[i]);
                            i++;
                        }
                        while (i < urlTemplateList.Count && webNameNode == null);

                        if (webNameNode != null)
                        {
                            // The url is taken from visible text only, with no sibling text added,
                            // and then gets the same trim, entity and first-token cleanup as the
                            // top rows.
                            rankInfo.url = webNameNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        if (!String.IsNullOrEmpty(rankInfo.url))
                        {
                            rankInfo.url = rankInfo.url.Trim();
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            rankInfo.url = rankInfo.url.Split()[0];
                        }

                        //从头提取标题与描述
                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText;
                                // The description is removed from the title whenever it lies
                                // inside the title node.
                                if (titleNode.Descendants().Contains(ideaNode))
                                    ideaNode.ParentNode.RemoveChild(ideaNode);
                            }
                            else
                            {
                                rankInfo.Idea = "";
                            }

                            // Removes the literal "&#160" text without its semicolon. For example,
                            // "a&#160;b" becomes "a;b".
                            rankInfo.Title = titleNode.InnerText.Replace("&#160","");
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        #region Web 域名

                        try
                        {
                            // GetHostName is called even for an empty url. Whatever it returns, or
                            // the placeholder text if it throws, becomes webName.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #endregion

                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        if (titleNode != null)
                        {
                            // The same required red attribute and title-then-idea red-word
                            // collection as the top rows, run after any idea removal.
                            titleRedWordNodeCollection = titleNode.SelectNodes(title.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaRedWordNodeCollection = null;
                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(title.SelectSingleNode("./idea").Attributes["red"].Value);
                        }

                        if (titleRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode redWordNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 0);
                            }
                        }
                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode redWordNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 1);
                            }
                        }

                        rankInfo.rankPosition = subNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordWithPos;
                        rankInfoSet.Add(rankInfo);
                    }

                    topContentTemplateMatch = true;
                }

                if (topContentTemplateMatch)
                {
                    break;
                }
            }

            //在宽松模式下，如果top分析成功，则下方的结果抛弃
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// 提取品牌链接信息
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ArrayList AnalyzeLeftBrandLink(HtmlDocument doc)
        {
            // Returns a list holding only the first brand link found across all templates and
            // rules, or null when nothing matched.
            XmlNodeList tempNodeList = brandlinkTemplateDoc.SelectNodes("//template");
            if (tempNodeList == null)
                return null;

            foreach (XmlNode tempNode in tempNodeList)
            {
                HtmlAgilityPack.HtmlNode containerNode = null;
                XmlNodeList containerPathNodeList = tempNode.SelectNodes("./containerPath");
                if (containerPathNodeList == null)
                    continue;

                foreach (XmlNode containerNodePath in containerPathNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerNodePath.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }
                if (containerNode == null)
                {
                    continue;
                }


                // Unlike the listing analyzers, empty title, idea or url path lists are allowed
                // here. The foreach loops below simply leave the node null, and the field falls
                // back to its default.
                XmlNodeList templateNodeList = tempNode.SelectNodes("./node");
                if (templateNodeList == null)
                {
                    continue;
                }

                foreach (XmlNode templateNode in templateNodeList)
                {
                    XmlNode nodePath = templateNode.SelectSingleNode("./nodePath");
                    XmlNodeList titleTemplateNodeList = templateNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodeList = templateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodeList = templateNode.SelectNodes("./url/urlPath");

                    if (nodePath == null || titleTemplateNodeList == null || ideaTemplateNodeList == null || urlTemplateNodeList == null)
                    {
                        continue;
                    }

                    string nodePathStr = nodePath.InnerText;                                    // 获取menuNodePath
                    List<string> titleTemplateList = (from XmlNode titleTemplateNode in titleTemplateNodeList select titleTemplateNode.InnerText).ToList();      // 获取titleTemplateNodeList
                    List<string> ideaTemplateList = (from XmlNode ideaTemplateNode in ideaTemplateNodeList select ideaTemplateNode.InnerText).ToList();            // 获取ideaTemplateNodeList
                    List<string> urlTemplateList = (from XmlNode urlTemplateNode in urlTemplateNodeList select urlTemplateNode.InnerText).ToList();                // 获取urlTemplateNodeList

                    HtmlNodeCollection subnodesCollection = containerNode.SelectNodes(nodePathStr);
                    if (subnodesCollection == null)
                    {
                        continue;
                    }

                    foreach (HtmlNode subnode in subnodesCollection)
                    {
                        // IsLeft and Position are always 1 for the brand link.
                        BrandLink brandLink = new BrandLink { IsLeft = 1, Position = 1 };
                        HtmlNode titleNode = null;
                        // Each loop stops at the first path that matches. When none matches, the
                        // node stays null, because each failed SelectSingleNode returns null.
                        foreach (string templateStr in titleTemplateList)
                        {
                            titleNode = subnode.SelectSingleNode(templateStr);
                            if (titleNode != null) break;
                        }
                        HtmlNode ideaNode = null;
                        foreach (string templateStr in ideaTemplateList)
                        {
                            ideaNode = subnode.SelectSingleNode(templateStr);
                            if (ideaNode != null) break;
                        }
                        HtmlNode webNameNode = null;
                        foreach (string templateStr in urlTemplateList)
                        {
                            webNameNode = subnode.SelectSingleNode(templateStr);
                            if (webNameNode != null) break;
                        }

                        brandLink.Title = titleNode != null ? titleNode.InnerText.Trim() : string.Empty;
                        brandLink.Idea = ideaNode != null ? ideaNode.InnerText.Trim() : string.Empty;
                        // When no url path matched, the url is the literal 品牌广告. That text then
                        // goes through the same cleanup and GetHostName call as a real address.
                        brandLink.Url = webNameNode != null ? webNameNode.InnerText : "品牌广告";

                        brandLink.Url = brandLink.Url.Trim();
                        brandLink.Url = brandLink.Url.Replace("&nbsp;", " ");
                        brandLink.Url = brandLink.Url.Replace("&amp;", "&");
                        // Brand links have no empty check before Split, so the url is always
                        // cleaned, and "&nbsp;x.com" ends up as "" just as in the listing rows.
                        brandLink.Url = brandLink.Url.Split()[0];

                        #region Web 域名

                        try
                        {
                            brandLink.WebName = UtilHelper.GetHostName(brandLink.Url);
                        }
                        catch (Exception)
                        {
                            brandLink.WebName = "无效的uri，无法分析的域名";
                        }

                        #endregion
                        // Returning inside the loop means the first matched subnode ends the
                        // method, and any later matches or templates are ignored.
                        return new ArrayList { brandLink };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据定义的节点来抓取北京及周边城市地域词的底部链接
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeDown(HtmlDocument doc)
        {
            // Walks the bottom templates the same way AnalyzeTop walks its own. The differences
            // are that isLeft is 0, seoPos is not set here, the url text never gets its sibling
            // appended, and an idea node is removed from the title at any depth.
            topContentTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList tempNodeList = downTemplateDoc.SelectNodes("//template");

            foreach (XmlNode node in tempNodeList)
            {
                XmlNodeList containerNodeList = node.SelectNodes("./containerPath");
                HtmlAgilityPack.HtmlNode containerNode = null;
                foreach (XmlNode containerNodePath in containerNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerNodePath.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList titleNodeList = node.SelectNodes("./node");
                foreach (XmlNode title in titleNodeList)
                {
                    List<string> titleTemplateList = new List<string>();
                    List<string> ideaTemplateList = new List<string>();
                    List<string> urlTemplateList = new List<string>();
                    XmlNodeList titleTemplateNodeList = title.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodeList = title.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodeList = title.SelectNodes("./url/urlPath");
                    foreach (XmlNode titleTemplateNode in titleTemplateNodeList)
                    {
                        titleTemplateList.Add(titleTemplateNode.InnerText);
                    }
                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodeList)
                    {
                        ideaTemplateList.Add(ideaTemplateNode.InnerText);
                    }
                    foreach (XmlNode urlTemplateNode in urlTemplateNodeList)
                    {
                        urlTemplateList.Add(urlTemplateNode.InnerText);
                    }
                    string nodePath = title.SelectSingleNode("./nodePath").InnerText;

                    HtmlNodeCollection subnodesCollection = containerNode.SelectNodes(nodePath);
                    if (subnodesCollection == null)
                    {
                        continue;
                    }
                    int flag = 0;

                    foreach (HtmlNode subNode in subnodesCollection)
                    {
                        flag++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordWithPos = new Dictionary<string, List<int>>();

                        // Rows with 0 here come from the bottom block, and rows with 1 come from
                        // the top block.
                        rankInfo.isLeft = 0;
                        rankInfo.semType = Convert.ToInt32(title.Attributes["semType"].Value);

                        // 读取titleTemplate
                        int i = 0;
                        HtmlAgilityPack.HtmlNode titleNode = null;
                        do
                        {
                            titleNode = subNode.SelectSingleNode(titleTemplateList[i]);
                            i++;
                        }
                        while (i < titleTemplateList.Count && titleNode == null);

                        i = 0;
                        HtmlAgilityPack.HtmlNode ideaNode = null;
                        do
                        {
                            ideaNode = subNode.SelectSingleNode(ideaTemplateList[i]);
                            i++;
                        }
                        while (i < ideaTemplateList.Count && ideaNode == null);

                        i = 0;
                        string webNameNodeStr = null;
                        HtmlNode webNameNode = null;
                        do
                        {
                            // The same url selection rules as the top rows: a marker or empty-text
                            // match is kept only as a link with an href, and any other non-empty
                            // text is accepted at once.
                            webNameNode = subNode.SelectSingleNode(urlTemplateList[i]);
                            if (webNameNode != null)
                            {
                                if (string.IsNullOrEmpty(webNameNode.InnerText) || webNameNode.InnerText == "推广")
                                {
                                    if (!String.IsNullOrEmpty(webNameNode.Name) && webNameNode.Name == "link" && webNameNode.Attributes.Contains("href") && !String.IsNullOrEmpty(webNameNode.Attributes["href"].Value))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        webNameNode = null;
                                    }
                                }
                                else if (IsWellFormedUriString(webNameNode.InnerText))
                                {
                                    break;
                                }
                                else
                                {
                                    webNameNodeStr = webNameNode.InnerText;
                                    webNameNode = null;
                                }
                            }
                            i++;
                        }
                        while (i < urlTemplateList.Count && webNameNode == null);

                        if (webNameNode != null)
                        {
                            if (!string.IsNullOrEmpty(webNameNode.InnerText) && webNameNode.InnerText != "推广")
                            {
                                // The node text is used alone here, so a following sibling such as
                                // a path fragment is not added.
                                rankInfo.url = webNameNode.InnerText;
                            }
                            else if (!String.IsNullOrEmpty(webNameNode.Name) && webNameNode.Name == "link" && webNameNode.Attributes.Contains("href") && !String.IsNullOrEmpty(webNameNode.Attributes["href"].Value))
                            {
                                // For a link element, the href with a lowercase or uppercase
                                // scheme removed becomes the url.
                                rankInfo.url = RemoveHttp(webNameNode.Attributes["href"].Value);
                            }
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        if (String.IsNullOrEmpty(rankInfo.url)) rankInfo.url = webNameNodeStr;
                        if (!string.IsNullOrEmpty(rankInfo.url))
                        {
                            rankInfo.url = rankInfo.url.Trim();
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            rankInfo.url = rankInfo.url.Split()[0];
                        }

                        //从头提取标题与描述
                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText;
                                // Removed whenever it lies inside the title node, as in the
                                // middle listings.
                                if (titleNode.Descendants().Contains(ideaNode))
                                    ideaNode.ParentNode.RemoveChild(ideaNode);
                            }
                            else
                            {
                                rankInfo.Idea = "";
                            }
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        #region Web 域名

                        try
                        {
                            // An empty or null url is copied into webName directly, and
                            // GetHostName runs only on non-empty text.
                            if (IsWellFormedUriString(rankInfo.url))
                            {
                                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                            }
                            else
                            {
                                rankInfo.webName = rankInfo.url;
                            }
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #endregion

                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        if (titleNode != null)
                        {
                            titleRedWordNodeCollection = titleNode.SelectNodes(title.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaRedWordNodeCollection = null;
                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(title.SelectSingleNode("./idea").Attributes["red"].Value);
                        }

                        if (titleRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode redWordNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 0);
                            }
                        }
                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode redWordNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(redWordNode.InnerText))
                                {
                                    redWords.Add(redWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPos, redWordNode.InnerText, 1);
                            }
                        }

                        rankInfo.rankPosition = subNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordWithPos;
                        rankInfoSet.Add(rankInfo);
                    }

                    topContentTemplateMatch = true;
                }

                if (topContentTemplateMatch)
                {
                    break;
                }
            }

            //在宽松模式下，如果top分析成功，则下方的结果抛弃
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        #endregion

        /// <summary>
        /// 计算相应排名
        /// </summary>
        /// <param name="rankInfoSet"></param>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            #region 计算semPos与seoPos

            // Rows with semType above 0 get increasing semPos, and rows with semType 0 get
            // increasing seoPos. For example, the types [2, 0, 1, 0, 0] give semPos 1, 0, 2, 0, 0,
            // seoPos 0, 1, 0, 2, 3, and semNum 2. A negative semType matches neither branch, so
            // that row keeps whatever positions it already had.
            int semPos = 0;
            int semNum = 0;
            int seoPos = 0;
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // semPos计算
                if (rankInfo.semType > 0)
                {
                    rankInfo.seoPos = 0;
                    rankInfo.semPos = ++semPos;
                    semNum++;
                }
                // seoPos计算
                else if (rankInfo.semType == 0)
                {
                    rankInfo.seoPos = ++seoPos;
                    rankInfo.semPos = 0;
                }
            }

            #endregion

            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // semNum is the total count of semType above 0 rows and is written on every row,
                // organic ones included.
                rankInfo.semNum = semNum;

                #region 处理数据库中不能存储的字符，以及后面存在的“/“
                if (!String.IsNullOrEmpty(rankInfo.url))
                {
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                }
                // Idea is always a string at this point, because every analyzer sets it to "" or
                // to the node text.
                rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
                #endregion
            }

            return rankInfoSet;
        }
        #endregion

        #region 百度预览解析json

        private static string[] dealInfo(string str)
        {

            // Splits a flat list of JSON objects at each "},{" and restores a brace on any piece
            // that has none. For example, "{a:1},{b:2}" becomes "{a:1" and "b:2}", and then
            // "{a:1}" and "{b:2}". The brace check looks for a brace anywhere in the piece, not
            // only at its ends.
            string[] pieces = Regex.Split(str, "},{", RegexOptions.IgnoreCase);

            List<string> retVal = new List<string>();
            foreach (string subStr in pieces)
            {
                string item = subStr;
                if (subStr.IndexOf("{") < 0)
                {
                    item = "{" + item;
                }
                if (subStr.IndexOf("}") < 0)
                {
                    item = item + "}";
                }
                item = item.Replace("<font color=#CC0000>", "");
                item = item.Replace("</font>", "");
                // Every backslash is removed, including those that escape quotes inside string
                // values.
                item = item.Replace("\\", "");
                retVal.Add(item);
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// 请求百度预览接口，获得关键词预览数据请求
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="password"></param>
        /// <param name="keywordList"></param>
        /// <param name="device"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        private string Request(string accname, string password, List<string> keywordList, int device, int region)
        {
            string reList = null;
            // The base address comes from the BaiduCloudMobileHost setting, with a built-in
            // default, and "/getPreview" is appended to it. A setting that ends in a slash
            // therefore produces a double slash.
            string cURL = HostSettings.Get("BaiduCloudMobileHost", "https://180.76.131.185");
            try
            {
                string url = cURL + "/getPreview";
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                // Set for this request only, and accepts the server certificate only when the TLS
                // handshake reported no policy errors.
                httpRequest.ServerCertificateValidationCallback = CheckValidationResult;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";
                httpRequest.ProtocolVersion = HttpVersion.Version11;
                httpRequest.Accept = "*/*";  // 代理商工具之前的限定accept=;*//*"
                string kwstr = string.Empty;
                // The first keyword is written without a leading comma and each later one with
                // one, giving "k1","k2" with each keyword escaped by JsonEsc. The check compares
                // the text built so far, so a first keyword that escapes to nothing still leaves
                // the quoted pair "" behind.
                foreach (string kw in keywordList)
                {
                    if (kwstr == string.Empty) kwstr = string.Format("\"{0}\"", UtilHelper.JsonEsc(kw));
                    else kwstr += string.Format(",\"{0}\"", UtilHelper.JsonEsc(kw));
                }
                // The body is built by concatenation; keywords and credentials are escaped as JSON
                // string content.
                string data = "{\"prodname\":\"agcreativemaster\",\"cid\": 350, \"body\":{\"keyWords\":[" + kwstr + "],\"device\":" + device + ",\"region\":" + region + ",\"page\":0,\"display\":0,\"enableSeo\":0},\"header\":{\"username\":\"" + UtilHelper.JsonEsc(accname) + "\",\"password\":\"" + UtilHelper.JsonEsc(password) + "\",\"target\":\"\"}}";
                // ContentLength must be the UTF-8 byte count, not the character count. "北京" is 2
                // characters but 6 bytes.
                var byteData = UTF8Encoding.UTF8.GetBytes(data);
                httpRequest.ContentLength = byteData.Length;
                // The body is written and the stream is closed before GetResponse, which sends the
                // request and waits for the reply.
                using (Stream stream = httpRequest.GetRequestStream())//将需要提交的数据写入到流中
                {
                    stream.Write(byteData, 0, byteData.Length);
                }
                // GetResponse throws WebException for error HTTP statuses. That error and any
                // other failure here is rethrown with only the original message, so Crawl's caller
                // gets an exception instead of an empty result.
                using (HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse())
                {
                    using (Stream s = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(s, System.Text.Encoding.UTF8))
                        {
                            reList = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("下载网页失败！具体信息如下:" + ex.Message);
            }
            return reList;
        }

        /// <summary>
        /// 百度预览解析json
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="downloadHtml"></param>
        /// <param name="previewDic"></param>
        /// <param name="errDic"></param>
        /// <returns></returns>
        private int ParseJson(List<string> keywordList, string strValue, out Dictionary<string, string> previewDic, out Dictionary<string, Failure_preview> errDic)
        {
            previewDic = new Dictionary<string, string>();
            errDic = new Dictionary<string, Failure_preview>();
            // This call sits outside the try, so text that is not JSON throws to the caller. Only
            // failures inside the try turn into code -1.
            JObject o = JObject.Parse(strValue);
            int code = -1;
            try
            {
                // A missing "ret" throws inside the try and yields -1. Any value other than 200
                // goes to the else branch below.
                code = o["ret"].Value<int>();
                if (code == 200)
                {
                    JToken msgToken = o["msg"];
                    // msg is parsed again from its ToString text. This works both when msg is a
                    // nested object and when it is a string holding JSON, because a string
                    // JValue's ToString returns the raw text.
                    JObject msgJs = JObject.Parse(msgToken.ToString());
                    JToken headerToken = msgJs["header"];
                    // All five header fields must be present and convertible. If any is missing,
                    // the call returns -1, and Crawl then ignores any previews.
                    string desc = headerToken["desc"].Value<string>();
                    int oprs = headerToken["oprs"].Value<int>();
                    int succ = headerToken["succ"].Value<int>();
                    int oprtime = headerToken["oprtime"].Value<int>();
                    int status = headerToken["status"].Value<int>();
                    // The failures array must be present. A missing one casts to null, and the
                    // foreach below then throws, giving -1.
                    JArray failuresToken = (JArray)headerToken["failures"];
                    JArray bodyInfos = (JArray)msgJs["body"]["data"];
                    foreach (JToken bodyInfo in bodyInfos)
                    {
                        JArray previewInfos = (JArray)bodyInfo["previewInfos"];
                        foreach (JToken previewInfoToken in previewInfos)
                        {
                            string keyword = previewInfoToken["keyword"].ToString();
                            // "\\n" here is the two-character text backslash-n, not a real
                            // newline; it is removed before base64 decoding. When a keyword
                            // appears twice, the first preview is kept.
                            string resStr = previewInfoToken["data"].ToString().Replace("\\n", "");
                            string data = Unzip(resStr);
                            if (!previewDic.ContainsKey(keyword))
                            {
                                previewDic.Add(keyword, data);
                            }
                        }
                    }
                    foreach (JToken token in failuresToken)
                    {
                        int errorCode = token["code"].Value<int>();
                        string message = token["message"].Value<string>();
                        string position = token["position"].Value<string>();
                        string content = token["content"].Value<string>();
                        Failure_preview failtmp = new Failure_preview();
                        failtmp.Code = errorCode;
                        failtmp.Content = content;
                        failtmp.Message = message;
                        failtmp.Position = position;
                        // Only the local copy is lowercased. failtmp.Position keeps its original
                        // case, and the fallback branch below uses that original text as its key.
                        position = position.ToLower();
                        if (position.Contains("_sys.getpreviewrequest") && position.Contains("keywords"))
                        {
                            // For "_sys.GetPreviewRequest.keyWords[1]", the lowercased text after
                            // "keywords" is "[1]", trimming the brackets gives "1", and the entry
                            // is keyed by keywordList[1]. Any extra text after the bracket, or an
                            // index outside the list, throws and gives -1.
                            string condition = position.Substring(position.IndexOf("keywords") + "keywords".Length).Trim(new char[] { '[', ']' });
                            int idx = Convert.ToInt32(condition);
                            string keyword = keywordList[idx];
                            if (!errDic.ContainsKey(keyword))
                            {
                                errDic.Add(keyword, failtmp);
                            }
                        }
                        else if (position.Contains(FailerHeader_USER))
                        {
                            errDic.Add(FailerHeader_USER, failtmp);
                        }
                        else
                        {
                            // Any other failure is keyed by its original position text, and
                            // duplicates keep the first entry.
                            if (!errDic.ContainsKey(failtmp.Position))
                                errDic.Add(failtmp.Position, failtmp);
                        }

                    }
                }
                else
                {
                    // When ret is not 200, every requested keyword gets a generic failure with
                    // code BaiduCloudError and position "_sys", and previewDic stays empty.
                    foreach (string keyword in keywordList)
                    {
                        if (!errDic.ContainsKey(keyword))
                        {
                            Failure_preview failtmp = new Failure_preview();
                            failtmp.Code = CustomCrawlCode.BaiduCloudError;
                            failtmp.Content = ErrorContainer.GetInstance().ServerException;
                            failtmp.Message = ErrorContainer.GetInstance().ServerException;
                            failtmp.Position = "_sys";
                            errDic.Add(keyword, failtmp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Both out dictionaries keep whatever was added before the exception, so callers
                // should rely on them only when 200 is returned.
                code = -1;
            }
            return code;
        }
        /// <summary>
        /// 解压base64的结果输出BASE
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string Unzip(string content)
        {
            // Text that is not valid base64 throws FormatException, and data that is not gzip
            // fails during decompression. ParseJson catches both and returns -1.
            byte[] b1 = System.Convert.FromBase64String(content);
            return Encoding.UTF8.GetString(Decompress(b1));
        }
        private byte[] Decompress(byte[] zippedData)
        {
            // Decompresses in 1024-byte blocks until Read returns 0, adding each block to a
            // growing memory buffer.
            MemoryStream ms = new MemoryStream(zippedData);
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outBuffer = new MemoryStream();
            byte[] block = new byte[1024];
            while (true)
            {
                int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                    break;
                else
                    outBuffer.Write(block, 0, bytesRead);
            }
            // Closing the GZipStream also closes the MemoryStream it wraps, because it was created
            // without leaveOpen. The output buffer stays readable for ToArray.
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }
        protected bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Any certificate chain, name or missing-certificate error makes the connection fail.
            // Request then rethrows that failure with its download-failed message.
            return errors == SslPolicyErrors.None;    //仅接受验证通过的证书
        }


        #endregion
    }
}
