/*
 * Fetches a search-result preview page for one keyword from a remote preview service and turns it
 * into ranked ad, organic and brand-link entries. Crawl picks a configured account at random,
 * Request posts a hand-built JSON body, ParseJson reads the reply, and Unzip turns each base64,
 * gzip-compressed preview into HTML keyed by keyword. Parse loads that HTML and runs it through
 * four XML template sets loaded once by the static constructor: left-top and left-content entries
 * are combined, middle entries are appended, and AnalyzeAll deduplicates, numbers and reorders
 * them. Per-thread flags record which template set matched during the current Parse call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HtmlAgilityPack;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Utility;
using CrawlerLibrary.Interface;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using System.IO.Compression;
using CrawlerLibrary.TemPlates;
using System.Text.RegularExpressions;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Implements ICrawler: the Crawl overloads return HTML, or an empty string when no preview
    /// came back, and Parse turns that HTML into a KeywordResult. Instances hold no state of their
    /// own: the templates are static and shared, and the match flags are per thread.
    /// </summary>
    class BaiduCloudCrawler : ICrawler
    {
        /// <summary>
        /// 验证是否存在
        /// </summary>
        private const string FailerHeader_USER = "_user";

        /// <summary>
        /// Set by AnalyzeMiddle once a middle template yields entries. ThreadStatic gives each
        /// thread its own copy, so Parse calls on different threads do not overwrite each other's
        /// flags; Parse resets all three before it analyses anything.
        /// </summary>
        [ThreadStatic]
        private static bool middleTemplateMatch;
        /// <summary>
        /// Set by AnalyzeLeftTop when one of its templates produced entries; per thread, like the
        /// flag above.
        /// </summary>
        [ThreadStatic]
        private static bool leftTopTemplateMatch;
        /// <summary>
        /// Set by AnalyzeLeftContent when one of its templates produced entries; per thread, like
        /// the flag above.
        /// </summary>
        [ThreadStatic]
        private static bool leftContentTemplateMatch;

        /// <summary>
        /// Template documents shared by all instances and threads. After the static constructor
        /// fills them they are only read, and each analyser walks its //template entries in
        /// document order, stopping at the first one that yields results.
        /// </summary>
        private static XmlDocument middleTemplateDoc;
        private static XmlDocument leftTopTemplateDoc;
        private static XmlDocument leftContentTemplateDoc;
        private static XmlDocument brandlinkTemplateDoc;
        public BaiduCloudCrawler()
        {

        }

        /// <summary>
        /// Runs once, before the type is first used. If any template load throws, the failure
        /// surfaces as a TypeInitializationException on first use, and the type stays unusable
        /// afterwards.
        /// </summary>
        static BaiduCloudCrawler()
        {
            // The file names map one to one onto the four analysers: middle, left top, left
            // content and left brand link.
            TemplateHelper templateHelper = new TemplateHelper();
            middleTemplateDoc = templateHelper.GetTempLate("leftMiddleTemplate.xml");
            leftTopTemplateDoc = templateHelper.GetTempLate("leftTopTemplate.xml");
            leftContentTemplateDoc = templateHelper.GetTempLate("leftContentTemplate.xml");
            brandlinkTemplateDoc = templateHelper.GetTempLate("baiduLeftBrandLinkTemplate.xml");
        }

        #region ICrawler 成员

        /// <summary>
        /// 爬下
        /// return 返回空字符串表示爬取网页失败
        /// </summary>
        /// <param name="kw"></param>
        /// <returns></returns>
        public string Crawl(Keyword kw)
        {
            // The single-argument overload always requests page 1.
            return Crawl(kw, 1);
        }

        /// <summary>
        /// 下载html
        /// </summary>
        /// <param name="kw"></param>
        /// <returns></returns>
        public string Crawl(Keyword kw, int pageNumber)
        {
            // code stays 0 when the service returned nothing, so the check below then yields an
            // empty string.
            int code = 0;
            // These are replaced by the out parameters of ParseJson whenever it runs; the initial
            // empty dictionaries only matter when the reply is empty.
            Dictionary<string, string> previewDic = new Dictionary<string, string>();
            Dictionary<string, Failure_preview> errDic = new Dictionary<string, Failure_preview>();

            // Request and ParseJson accept a list of keywords, and ParseJson maps failure indexes
            // back into this list, so the single keyword sits at index 0.
            List<string> keywordList = new List<string>();
            keywordList.Add(kw.KwName);

            // usernames is a comma-separated list, and each name is also a settings key whose
            // value is sent as that account's password. One name is picked at random per call:
            // "u1,u2,u3" gives Next(3), an index from 0 to 2.
            string[] users = HostSettings.Get("usernames", "").Split(',');
            string user = users[new Random().Next(users.Length)];
            // Request throws on transport or HTTP failures rather than returning an empty string,
            // so those errors leave Crawl as exceptions.
            string result = Request(user, HostSettings.Get(user, ""), keywordList, 0, 1000);

            if (!string.IsNullOrEmpty(result))
            {
                // ParseJson returns the service's ret code, or -1 when reading the reply failed
                // part way. A reply that is not valid JSON throws from JObject.Parse, which sits
                // outside ParseJson's try, so the exception propagates out of Crawl.
                code = ParseJson(keywordList, result, out previewDic, out errDic);
            }

            // The result stays empty when the reply was empty, ret was not 200, parsing failed, or
            // no preview was keyed by exactly this keyword text.
            string res = string.Empty;
            if (code == 200 && previewDic.ContainsKey(kw.KwName))
            {
                res = previewDic[kw.KwName];
            }
            return res;
        }

        /// <summary>
        /// 需要提交cookie的网页
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            // Goes through the same account-based request as Crawl, always for page 1.
            return Crawl(keyword, 1);
        }

        /// <summary>
        /// 解析
        /// return null 表示输入参数为空
        /// 解析网页结构失败时抛出异常
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public KeywordResult Parse(string html)
        {
            //判断参数是否符合要求
            middleTemplateMatch = false;
            // The flags are reset before the null check, so a call with empty input still leaves
            // all of them false for this thread.
            leftTopTemplateMatch = false;
            leftContentTemplateMatch = false;
            if (string.IsNullOrEmpty(html))
            {
                // Null or empty input returns null instead of throwing. Crawl produces an empty
                // string when it fails, so that failure lands here.
                return null;
            }

            //判断是否被百度屏蔽
            if (html.Contains("form action=\"http://verify.baidu.com/verify\""))
            {
                // A page containing the verification form is treated as blocked for too-frequent
                // access. This throw sits before the try below, so callers see this message rather
                // than the generic parse error.
                throw new Exception("访问过于频繁，输入验证码");
            }


            //创建对象
            int totalResults = 0;
            int totalPages = 0;
            // ArrayList is used because AnalyzeMiddle, AnalyzeLeftBrandLink and AnalyzeAll work
            // with untyped lists; the typed lists are rebuilt from these at the end.
            KeywordResult keywordResult = new KeywordResult();
            ArrayList rankInfoSet = new ArrayList();
            ArrayList brandLinkList = new ArrayList();
            HtmlDocument htmlDoc = new HtmlDocument();

            // HtmlAgilityPack records each node's StreamPosition, its character offset in this
            // html string. The analysers store it as rankPosition, and AnalyzeAll uses it to find
            // duplicates and to compare entries against the first organic result.
            htmlDoc.LoadHtml(html);


            try
            {
                // Any exception from the analysers, such as a template entry missing a required
                // path or attribute, is replaced by one generic exception. The original is not
                // attached as an inner exception.
                totalResults = AnalyzeHeader(htmlDoc);

                // Left-top and left-content entries are merged by Util.CombineRankList before the
                // middle entries are appended. AnalyzeAll depends on this list order, because its
                // firstPos and title checks run before it sorts.
                rankInfoSet.AddRange(
                    Util.CombineRankList(
                        AnalyzeLeftTop(htmlDoc),
                        AnalyzeLeftContent(htmlDoc)
                    )
                );

                rankInfoSet.AddRange(AnalyzeMiddle(htmlDoc));

                // Null means no brand-link template matched; otherwise the list holds exactly one
                // link.
                ArrayList brandLinkNodes = AnalyzeLeftBrandLink(htmlDoc);
                if (brandLinkNodes != null)
                    brandLinkList.AddRange(brandLinkNodes);

                // The footer is read after the result analysers, but it depends only on the page,
                // so the order does not affect the count.
                totalPages = AnalyzeFooter(htmlDoc);

                // AnalyzeAll returns a new list containing only the entries it keeps, so the
                // variable is replaced, not filtered in place.
                rankInfoSet = AnalyzeAll(rankInfoSet);
            }
            catch (Exception)
            {
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            // Both counts stay 0 when the page lacks the matching elements; those cases are not
            // treated as errors.
            keywordResult.TotalResults = totalResults;
            keywordResult.TotalPages = totalPages;
            // Cast throws if an element is not the named type, but every analyser adds only
            // RankInfo or BrandLink objects to the matching list.
            keywordResult.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList();
            keywordResult.BrandLinkList = brandLinkList.Cast<BrandLink>().ToList();

            return keywordResult;
        }

        #endregion

        //检查页面，解析是左下侧搜索条数

        private int AnalyzeHeader(HtmlDocument doc)
        {
            int totalResults = 0;
            // Only the first element with class nums is read; when none exists the count stays 0.
            HtmlNode node = doc.DocumentNode.SelectSingleNode("//span[@class='nums']");

            if (node != null)
            {
                string numString = node.InnerText;

                // Strips the longer, approximate wording, the unit character and the thousands
                // separators. A text ending in 1,230,000 followed by the unit becomes 1230000.
                // TryParse writes 0 whenever parsing fails, and that includes counts above
                // int.MaxValue.
                numString = numString.Replace("百度为您找到相关结果约", "");
                numString = numString.Replace("个", "");
                numString = numString.Replace(",", "");
                int.TryParse(numString, out totalResults);

                // A 0 here means the first pass failed, for instance when the text uses the
                // shorter prefix without the approximation character. The second pass strips that
                // shorter prefix from the original node text. A genuine count of 0 also runs this
                // pass and still ends at 0.
                if (totalResults == 0)
                {
                    string exactNumString = node.InnerText;

                    exactNumString = exactNumString.Replace("百度为您找到相关结果", "");
                    exactNumString = exactNumString.Replace("个", "");
                    exactNumString = exactNumString.Replace(",", "");
                    int.TryParse(exactNumString, out totalResults);
                }
            }
            return totalResults;
        }

        //检查页面，解析底部的翻页数量
        private int AnalyzeFooter(HtmlDocument doc)
        {
            // There are only two outcomes: 10 when the page element has more than 10 child nodes,
            // otherwise 0. ChildNodes counts text and whitespace nodes as well as elements, so 11
            // children of any kind give 10 and 10 children give 0.
            int numberOfPages = 0;

            //选取select存在表示翻页
            HtmlNode selectNode = doc.GetElementbyId("page");
            if (selectNode != null)
            {
                //统计数量
                if (selectNode.ChildNodes.Count > 10)
                {
                    // Equivalent to assigning 10 directly.
                    int.TryParse("10", out numberOfPages);
                }
            }

            return numberOfPages;
        }

        //检查页面，解析左下侧各推广创意位置
        private List<RankInfo> AnalyzeLeftContent(HtmlDocument doc)
        {
            // The flag becomes true only after a node template's nodePath finds result nodes
            // inside the container, and that ends the search over templates.
            leftContentTemplateMatch = false;
            List<RankInfo> rankInfoList = new List<RankInfo>();
            // Each template has one or more containerPath alternatives and a list of node entries.
            // A node entry has nodePath, a semType attribute, title/titlePath, idea/ideaPath and
            // url/urlPath alternatives, and red attributes on title and idea. Each red attribute
            // holds an XPath for the highlighted words inside that part.
            XmlNodeList templateNodes = leftContentTemplateDoc.SelectNodes("//template");

            foreach (XmlNode templateNode in templateNodes)
            {
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                // containerPath entries are alternatives tried in order, and the first one that
                // finds a node in the page wins.
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);

                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null)
                {
                    continue;
                }

                // Every node template of the matched template contributes entries, so one template
                // can yield results with several semType values.
                XmlNodeList nodeTemplateNodes = templateNode.SelectNodes("./node");
                foreach (XmlNode nodeTemplateNode in nodeTemplateNodes)
                {
                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();

                    XmlNodeList titleTemplateNodes = nodeTemplateNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodes = nodeTemplateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodes = nodeTemplateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode titleTemplateNode in titleTemplateNodes)
                    {
                        titlePathList.Add(titleTemplateNode.InnerText);
                    }

                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodes)
                    {
                        ideaPathList.Add(ideaTemplateNode.InnerText);
                    }

                    foreach (XmlNode urlTemplateNode in urlTemplateNodes)
                    {
                        urlPathList.Add(urlTemplateNode.InnerText);
                    }

                    // A node template without nodePath throws a NullReferenceException here, which
                    // Parse turns into its generic error.
                    string nodePath = nodeTemplateNode.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);

                    // HtmlAgilityPack returns null rather than an empty collection when the XPath
                    // matches nothing, so such a node template is skipped and does not count as a
                    // match.
                    if (nodeCollection == null)
                    {
                        continue;
                    }

                    int position = 0;
                    foreach (HtmlNode node in nodeCollection)
                    {
                        position++;

                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 1;
                        // semType comes from the template, not from the page. Convert.ToInt32
                        // throws if the attribute is missing or not numeric.
                        rankInfo.semType = Convert.ToInt32(nodeTemplateNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        //title, idea
                        HtmlNode titleNode;
                        int index = 0;
                        // The first alternative is always tried, so each node template needs at
                        // least one titlePath, ideaPath and urlPath; an empty list makes index 0
                        // throw. Later paths are tried only while nothing has been found, and the
                        // node stays null when none of them match.
                        do
                        {
                            titleNode = node.SelectSingleNode(titlePathList[index]);
                            index++;
                        } while (titleNode == null && index < titlePathList.Count);

                        index = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathList[index]);
                            index++;
                        } while (ideaNode == null && index < ideaPathList.Count);

                        index = 0;
                        HtmlNode urlNode;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathList[index]);
                            index++;
                        } while (urlNode == null && index < urlPathList.Count);

                        // A missing url falls back to an empty string, so the normalisation below
                        // never works on null.
                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split()[0];

                        // Title and Idea are stored untrimmed here; AnalyzeAll later removes
                        // double quotes, and for Idea it also converts entities.
                        if (titleNode != null)
                        {
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        if (ideaNode != null)
                        {
                            rankInfo.Idea = ideaNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Idea = "";
                        }

                        // 取webname
                        try
                        {
                            // When GetHostName throws, the fixed fallback text is stored instead,
                            // so one unreadable url does not abort the whole Parse call.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        //重合词
                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        HtmlNodeCollection ideaRedWordNodeCollection = null;

                        // The red XPath is evaluated relative to the found title or idea node. If
                        // the node template has no title or idea element, or no red attribute on
                        // it, this throws and Parse ends with its generic error.
                        if (titleNode != null)
                        {
                            titleRedWordNodeCollection = titleNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./idea").Attributes["red"].Value);
                        }

                        // redWords keeps each highlighted text once, in first-seen order, with
                        // title words ahead of idea words. redWordsWithPos is filled through
                        // UtilHelper.AddRedWordToList with 0 for words in the title and 1 for
                        // words in the idea, so a word found in both is passed twice.
                        if (titleRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 1);
                            }
                        }

                        // StreamPosition is the node's offset in the page source, so entries from
                        // different analysers can be compared and sorted by where they appear.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoList.Add(rankInfo);
                    }

                    // This is reached only after nodeCollection was non-null, so the template
                    // counts as matched once any of its node templates found nodes.
                    leftContentTemplateMatch = true;
                }

                if (leftContentTemplateMatch)
                {
                    break;
                }
            }

            if (!leftContentTemplateMatch)
            {
                rankInfoList.Clear();
            }

            return rankInfoList;
        }

        /// <summary>
        /// 附近模版
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeLeftTop(HtmlDocument doc)
        {
            // Works like AnalyzeLeftContent, with these differences. Templates with no
            // containerPath are skipped up front, and the url text is not normalised. Idea is left
            // unassigned when no idea path matches, and webName is empty for an empty url instead
            // of coming from GetHostName.
            leftTopTemplateMatch = false;
            List<RankInfo> rankInfoList = new List<RankInfo>();
            XmlNodeList templateNodes = leftTopTemplateDoc.SelectNodes("//template");

            foreach (XmlNode templateNode in templateNodes)
            {
                // Reset for each template, so the flag ends true only for a template whose node
                // templates found results, and that template ends the loop.
                leftTopTemplateMatch = false;
                if (templateNode.SelectSingleNode("./containerPath") == null)
                {
                    continue;
                }

                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);

                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodeTemplateNodes = templateNode.SelectNodes("./node");
                foreach (XmlNode nodeTemplateNode in nodeTemplateNodes)
                {
                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();

                    XmlNodeList titleTemplateNodes = nodeTemplateNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodes = nodeTemplateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodes = nodeTemplateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode titleTemplateNode in titleTemplateNodes)
                    {
                        titlePathList.Add(titleTemplateNode.InnerText);
                    }

                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodes)
                    {
                        ideaPathList.Add(ideaTemplateNode.InnerText);
                    }

                    foreach (XmlNode urlTemplateNode in urlTemplateNodes)
                    {
                        urlPathList.Add(urlTemplateNode.InnerText);
                    }

                    string nodePath = nodeTemplateNode.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);

                    if (nodeCollection == null)
                    {
                        continue;
                    }

                    int position = 0;

                    foreach (HtmlNode node in nodeCollection)
                    {
                        position++;

                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 1;
                        // Entries from this analyser get semType from the template and seoPos 0
                        // just as left-content entries do; AnalyzeAll later reassigns both.
                        rankInfo.semType = Convert.ToInt32(nodeTemplateNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        //title, idea
                        HtmlNode titleNode;
                        int index = 0;
                        do
                        {
                            titleNode = node.SelectSingleNode(titlePathList[index]);
                            index++;
                        } while (titleNode == null && index < titlePathList.Count);

                        index = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathList[index]);
                            index++;
                        } while (ideaNode == null && index < ideaPathList.Count);

                        index = 0;
                        HtmlNode urlNode;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathList[index]);
                            index++;
                        } while (urlNode == null && index < urlPathList.Count);

                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        if (titleNode != null)
                        {
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        // Without a matching idea node, Idea keeps whatever value RankInfo starts
                        // with, which is why AnalyzeAll checks Idea for null before editing it.
                        if (ideaNode != null)
                        {
                            rankInfo.Idea = ideaNode.InnerText;
                        }


                        // 取webname
                        if (rankInfo.url != "")
                        {
                            // 取webname
                            try
                            {
                                // An empty url skips GetHostName and leaves webName empty. The
                                // fallback text is stored only when GetHostName throws on a
                                // non-empty url.
                                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                            }
                            catch (Exception)
                            {
                                rankInfo.webName = "无效的uri，无法分析的域名";
                            }
                        }
                        else
                        {
                            rankInfo.webName = "";
                        }

                        //重合词
                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        if (titleNode != null)
                        {
                            titleRedWordNodeCollection = titleNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaRedWordNodeCollection = null;
                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        if (titleRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }

                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }

                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 1);
                            }
                        }

                        // Left-top entries carry their page offset like the other analysers, so
                        // they can be compared with left-content and middle entries by position.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoList.Add(rankInfo);
                    }

                    leftTopTemplateMatch = true;
                }

                if (leftTopTemplateMatch)
                {
                    break;
                }
            }

            if (!leftTopTemplateMatch)
            {
                rankInfoList.Clear();
            }

            return rankInfoList;
        }

        /// <summary>
        /// 分析出推广置顶和推广插入的模版
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ArrayList AnalyzeMiddle(HtmlDocument doc)
        {
            // Uses the same template walk as AnalyzeLeftContent, but collects into an ArrayList,
            // does not assign semType or seoPos, and does not normalise the url text. The flag is
            // reset for each template.
            middleTemplateMatch = false;
            ArrayList rankInfoSet = new ArrayList();
            XmlNodeList templateNodes = middleTemplateDoc.SelectNodes("//template");

            foreach (XmlNode templateNode in templateNodes)
            {
                middleTemplateMatch = false;
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);

                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null)
                {
                    continue;
                }
                XmlNodeList nodeTemplateNodes = templateNode.SelectNodes("./node");
                foreach (XmlNode nodeTemplateNode in nodeTemplateNodes)
                {
                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();
                    XmlNodeList titleTemplateNodes = nodeTemplateNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodes = nodeTemplateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodes = nodeTemplateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode titleTemplateNode in titleTemplateNodes)
                    {
                        titlePathList.Add(titleTemplateNode.InnerText);
                    }

                    foreach (XmlNode ideaTemplateNode in ideaTemplateNodes)
                    {
                        ideaPathList.Add(ideaTemplateNode.InnerText);
                    }

                    foreach (XmlNode urlTemplateNode in urlTemplateNodes)
                    {
                        urlPathList.Add(urlTemplateNode.InnerText);
                    }

                    string nodePath = nodeTemplateNode.SelectSingleNode("./nodePath").InnerText;
                    // As in the other analysers, a null collection means the nodePath matched
                    // nothing inside the chosen container.
                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);

                    if (nodeCollection == null)
                    {
                        continue;
                    }

                    int position = 0;

                    foreach (HtmlNode node in nodeCollection)
                    {
                        position++;

                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 1;

                        //title, idea
                        HtmlNode titleNode;
                        int index = 0;
                        do
                        {
                            titleNode = node.SelectSingleNode(titlePathList[index]);
                            index++;
                        } while (titleNode == null && index < titlePathList.Count);

                        index = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathList[index]);
                            index++;
                        } while (ideaNode == null && index < ideaPathList.Count);

                        index = 0;
                        HtmlNode urlNode;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathList[index]);
                            index++;
                        } while (urlNode == null && index < urlPathList.Count);

                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        if (titleNode != null)
                        {
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        if (ideaNode != null)
                        {
                            rankInfo.Idea = ideaNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Idea = "";
                        }

                        // 取webname
                        try
                        {
                            // The raw url text goes to GetHostName unchanged here; if that call
                            // throws, the fixed fallback text is stored.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        //重合词
                        HtmlNodeCollection titleRedWordNodeCollection = null;
                        if (titleNode != null)
                        {
                            titleRedWordNodeCollection = titleNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaRedWordNodeCollection = null;
                        if (ideaNode != null)
                        {
                            ideaRedWordNodeCollection = ideaNode.SelectNodes(nodeTemplateNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        if (titleRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in titleRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }

                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodeCollection != null)
                        {
                            foreach (HtmlNode childNode in ideaRedWordNodeCollection)
                            {
                                if (!redWords.Contains(childNode.InnerText))
                                {
                                    redWords.Add(childNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, childNode.InnerText, 1);
                            }
                        }

                        // Parse appends middle entries after the combined left entries. Their list
                        // position is therefore later even when their page offset is earlier, and
                        // AnalyzeAll sorts before it numbers anything.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }

                    middleTemplateMatch = true;
                }

                if (middleTemplateMatch)
                {
                    break;
                }
            }

            if (!middleTemplateMatch)
            {
                rankInfoSet.Clear();
            }

            return rankInfoSet;
        }

        /// <summary>
        /// 分析左下侧的品牌链接
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ArrayList AnalyzeLeftBrandLink(HtmlDocument doc)
        {
            // Returns a list holding one BrandLink, taken from the first result node of the first
            // node template that matches, or null when nothing matches.
            XmlNodeList templateNodes = brandlinkTemplateDoc.SelectNodes("//template");
            if (templateNodes == null) return null;
            foreach (XmlNode templateNode in templateNodes)
            {
                HtmlNode containerNode = null;
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                // These null checks guard the template's shape. A node template without nodePath
                // is skipped here rather than throwing, unlike the other analysers.
                if (containerPathNodes == null) continue;
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);

                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodeTemplateNodes = templateNode.SelectNodes("./node");
                if (nodeTemplateNodes == null) continue;
                foreach (XmlNode nodeTemplateNode in nodeTemplateNodes)
                {
                    XmlNode nodePathNode = nodeTemplateNode.SelectSingleNode("./nodePath");
                    XmlNodeList titleTemplateNodes = nodeTemplateNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateNodes = nodeTemplateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateNodes = nodeTemplateNode.SelectNodes("./url/urlPath");

                    if (nodePathNode == null || titleTemplateNodes == null || ideaTemplateNodes == null || urlTemplateNodes == null)
                    {
                        continue;
                    }
                    else
                    {
                        string nodePath = nodePathNode.InnerText;
                        // The path lists keep template order, and each one is tried as an ordered
                        // set of alternatives below.
                        List<string> titlePathList = titleTemplateNodes.Cast<XmlNode>().Select(titleTemplateNode => titleTemplateNode.InnerText).ToList();
                        List<string> ideaPathList = ideaTemplateNodes.Cast<XmlNode>().Select(ideaTemplateNode => ideaTemplateNode.InnerText).ToList();
                        List<string> urlPathList = urlTemplateNodes.Cast<XmlNode>().Select(urlTemplateNode => urlTemplateNode.InnerText).ToList();

                        HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);
                        if (nodeCollection == null)
                        {
                            continue;
                        }

                        foreach (HtmlNode node in nodeCollection)
                        {
                            // IsLeft and Position are fixed at 1 because at most one link is
                            // returned.
                            BrandLink brandLink = new BrandLink() { IsLeft = 1, Position = 1 };

                            HtmlNode titleNode = null;
                            // Alternatives are tried in order and the first non-null hit wins.
                            // Unlike the do-while loops in the other analysers, an empty path list
                            // just leaves the node null instead of throwing.
                            foreach (string titlePath in titlePathList)
                            {
                                titleNode = node.SelectSingleNode(titlePath);
                                if (titleNode != null)
                                    break;
                            }

                            HtmlNode ideaNode = null;
                            foreach (string ideaPath in ideaPathList)
                            {
                                ideaNode = node.SelectSingleNode(ideaPath);
                                if (ideaNode != null)
                                    break;
                            }

                            HtmlNode urlNode = null;
                            foreach (string urlPath in urlPathList)
                            {
                                urlNode = node.SelectSingleNode(urlPath);
                                if (urlNode != null)
                                    break;
                            }

                            // Title and Idea are trimmed. Url gets the same normalisation as
                            // left-content urls, so only the text before the first whitespace is
                            // kept after the entities are replaced.
                            brandLink.Title = titleNode != null ? titleNode.InnerText.Trim() : string.Empty;
                            brandLink.Idea = ideaNode != null ? ideaNode.InnerText.Trim() : string.Empty;
                            brandLink.Url = urlNode != null ? urlNode.InnerText : string.Empty;

                            brandLink.Url = brandLink.Url.Trim();
                            brandLink.Url = brandLink.Url.Replace("&nbsp;", " ");
                            brandLink.Url = brandLink.Url.Replace("&amp;", "&");
                            brandLink.Url = brandLink.Url.Split()[0];

                            try
                            {
                                brandLink.WebName = UtilHelper.GetHostName(brandLink.Url);
                            }
                            catch (Exception)
                            {
                                brandLink.WebName = "无效的uri，无法分析的域名";
                            }

                            // Returning inside the loop means any further result nodes, node
                            // templates and templates are ignored.
                            return new ArrayList() { brandLink };
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Deduplicates, classifies, numbers and reorders the combined entries. The returned list
        /// holds semType 4 entries, then organic entries with semType 0, then semType 1 entries,
        /// and drops all others.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            int semPos = 0;
            int semNum = 0;
            int seoPos = 0;

            List<string> titleList = new List<string>();
            List<Int64> rankPositionList = new List<Int64>();

            // firstPos is the page offset of the first organic entry in list order, not page
            // order, because sorting happens later. It stays -1 when there is no organic entry;
            // offsets are not negative, so every repeated ad title then counts as lying after it.
            Int64 firstPos = -1;

            foreach (var w in rankInfoSet)
            {
                RankInfo tempA = (RankInfo)w;
                if (tempA.semType == 0)
                {
                    firstPos = tempA.rankPosition;
                    break;
                }
            }
            // 过滤重复结果(一个位置有多条推广，一个位置有多个相同意思的自然排名)
            foreach (var w in rankInfoSet)
            {
                RankInfo temp = (RankInfo)w;
                #region 包含了非0的
                // For ads, a title already seen is a duplicate, and semNum counts distinct titles
                // only. A repeat is demoted to -1 only if it sits below firstPos: with firstPos
                // 5000, a repeat at offset 4800 keeps its type, while one at 6200 becomes -1.
                if (temp.semType > 0)
                {
                    if (!titleList.Contains(temp.Title))
                    {
                        semNum++;
                        titleList.Add(temp.Title);
                    }
                    else
                    {
                        // 同一个title出现多次，位置在第一条自然排名之后的标为-1
                        if (temp.rankPosition > firstPos)
                        {
                            temp.semType = -1;
                        }
                    }
                }
                #endregion
                #region semType=0即自然排名的
                else
                {
                    // Entries with semType 0 or below, except -2, are organic candidates. The
                    // first entry at a given offset becomes 0 and records that offset, and later
                    // entries at the same offset become -1. Negative values other than -2 go
                    // through the same check.
                    if (temp.semType != -2)
                    {
                        if (rankPositionList.Contains(temp.rankPosition))
                        {
                            temp.semType = -1;
                        }
                        else
                        {
                            rankPositionList.Add(temp.rankPosition);
                            temp.semType = 0;
                        }
                    }
                }
                #endregion

                #region 如果标题和创意包含双引号，将其替换为空
                // Quotes are removed from every entry, including those just marked -1. Idea also
                // passes through UtilHelper.ConvertHtmlSpecialChar2Normal so that entities become
                // plain characters.
                if (temp.Title != null)
                {
                    temp.Title = temp.Title.Replace("\"", "");
                }
                if (temp.Idea != null)
                {
                    temp.Idea = temp.Idea.Replace("\"", "");
                    //将创意种的HTML转义字符转义，如&nbsp转换为空格
                    temp.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(temp.Idea);
                }
                #endregion
            }
            // 判断semtype=-2的位置是否满足规则，满足的标为0，不满足的标为-1
            foreach (var w in rankInfoSet)
            {
                RankInfo temp = (RankInfo)w;

                // This runs after the previous loop, so rankPositionList holds every kept organic
                // offset. A -2 entry that shares an offset with one of them becomes -1, otherwise
                // 0. -2 entries never add their own offsets, so two of them at one offset both
                // become 0.
                if (temp.semType == -2)
                {
                    if (rankPositionList.Contains(temp.rankPosition))
                    {
                        temp.semType = -1;
                    }
                    else
                    {
                        temp.semType = 0;
                    }
                }
            }
            // Sorting happens only after duplicates are resolved. The numbering below follows
            // whatever order RankInfoComparer(1) produces, which the comment below treats as
            // top-to-bottom page order.
            rankInfoSet.Sort(new RankInfoComparer(1));
            // 将semPos和seoPos改为按照从上至下的真实排名
            foreach (var m in rankInfoSet)
            {
                RankInfo temp = (RankInfo)m;
                // Ads get semPos 1, 2, 3... with seoPos 0, and organic entries get seoPos 1, 2,
                // 3... with semPos 0; -1 entries keep their values. Sorted types 1, 0, 1, 0 give
                // semPos 1, 0, 2, 0 and seoPos 0, 1, 0, 2.
                if (temp.semType > 0)
                {
                    temp.seoPos = 0;
                    temp.semPos = ++semPos;
                }
                else if (temp.semType == 0)
                {
                    temp.seoPos = ++seoPos;
                    temp.semPos = 0;
                }
            }

            foreach (var h in rankInfoSet)
            {
                RankInfo temp = (RankInfo)h;
                // semNum is the count of distinct ad titles from the first pass, including ad
                // types the final list drops, and it is copied onto every entry.
                temp.semNum = semNum;
                if (temp.url != "")
                {
                    temp.url = temp.url[temp.url.Length - 1] == '/' ? temp.url.Remove(temp.url.Length - 1) : temp.url;
                }

            }
            // Rebuilds the result in three passes: semType 4 entries first, then semType 0, then
            // semType 1, each in sorted order. semPos is renumbered across the 4 and 1 groups,
            // replacing the numbers set above, so two type-4 and three type-1 entries get 1, 2 and
            // then 3, 4, 5.
            ArrayList tempList = new ArrayList();
            int tempNum = 0;
            foreach (var l in rankInfoSet)
            {
                RankInfo temp = (RankInfo)l;
                if (temp.semType == 4)
                {
                    tempNum++;
                    temp.semPos = tempNum;
                    tempList.Add(temp);
                }

            }
            // Organic entries keep the seoPos values assigned after sorting; only the ad groups
            // are renumbered.
            foreach (var l in rankInfoSet)
            {
                RankInfo temp = (RankInfo)l;
                if (temp.semType == 0)
                {
                    tempList.Add(temp);
                }
            }

            foreach (var l in rankInfoSet)
            {
                RankInfo temp = (RankInfo)l;
                if (temp.semType == 1)
                {
                    tempNum++;
                    temp.semPos = tempNum;
                    tempList.Add(temp);
                }
            }
            // Entries marked -1, and any positive type other than 1 or 4, are not in this list, so
            // they never reach the KeywordResult.
            return tempList;
        }

        /// <summary>
        /// 将json中的data中的数据按照"}，{"来分隔，并处理为正常的json数据格式
        /// ，注意这里并没有处理"{[{"，"}]}" 这些数据
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string[] dealInfo(string str)
        {
            // Splits a serialised array body into one JSON object string per element.
            // "{a:1},{b:2}" splits into "{a:1" and "b:2}", which become "{a:1}" and "{b:2}". The
            // brace test looks for a brace anywhere in the piece, so a piece with a nested brace
            // is left unchanged.
            string[] pieces = Regex.Split(str, "},{", RegexOptions.IgnoreCase);
            List<string> list_A = new List<string>();
            foreach (string s in pieces)
            {
                string item = s;
                if (s.IndexOf("{") < 0)
                {
                    item = "{" + item;
                }
                if (s.IndexOf("}") < 0)
                {
                    item = item + "}";
                }
                // Removes the coloured font markup around highlighted words and then deletes every
                // backslash, including ones that escaped quotes inside string values.
                item = item.Replace("<font color=#CC0000>", "");
                item = item.Replace("</font>", "");
                item = item.Replace("\\", "");
                list_A.Add(item);
            }
            return list_A.ToArray();
        }

        /// <summary>
        /// 获取下载的预览网页
        /// </summary>
        /// <param name="accname"></param>
        /// <param name="password"></param>
        /// <param name="keywordList"></param>
        /// <param name="device"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        private string Request(string accname, string password, List<string> keywordList, int device, int region)
        {
            string result = null;

            // The host comes from the BaiduCloudHost setting, with a built-in default when the
            // setting is absent. The path is appended directly, so a trailing slash in the setting
            // produces a double slash.
            string ip = HostSettings.Get("BaiduCloudHost", "https://203.0.113.10");

            try
            {
                string url = ip + "/getPreview";

                // ServerCertificateValidationCallback is a static, process-wide setting, so this
                // assignment affects every later HTTPS request in the process. It is assigned
                // again on every call.
                ServicePointManager.ServerCertificateValidationCallback
                            = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                webRequest.ProtocolVersion = HttpVersion.Version11;
                webRequest.Accept = "*/*";
                // Builds the JSON array contents by hand, escaping each keyword with
                // UtilHelper.JsonEsc: keywords a and b come out as "a","b".
                string kws = string.Empty;
                foreach (string kw in keywordList)
                {
                    if (kws == string.Empty)
                        kws = string.Format("\"{0}\"", UtilHelper.JsonEsc(kw));
                    else
                        kws += string.Format(",\"{0}\"", UtilHelper.JsonEsc(kw));
                }

                // The body is assembled by string concatenation. The account name and password are
                // escaped like the keywords, while device and region are integers written as they
                // are.
                string data = "{\"prodname\":\"agcreativemaster\",\"cid\": 350, \"body\":{\"keyWords\":[" + kws + "],\"device\":" + device.ToString() + ",\"region\":" + region.ToString() + ",\"page\":0,\"display\":0,\"enableSeo\":0},\"header\":{\"username\":\"" + UtilHelper.JsonEsc(accname) + "\",\"password\":\"" + UtilHelper.JsonEsc(password) + "\",\"target\":\"\"}}";
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(data);

                // ContentLength must be the UTF-8 byte count, not the string length: a keyword of
                // two CJK characters adds 6 bytes, not 2.
                webRequest.ContentLength = bs.Length;
                using (Stream stream = webRequest.GetRequestStream())
                {
                    stream.Write(bs, 0, bs.Length);
                }
                // GetResponse throws WebException for error status codes as well as for network
                // failures, so only a successful response reaches ReadToEnd.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = httpWebResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(responseStream, System.Text.Encoding.UTF8))
                        {
                            result = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure in building, sending or reading is rewrapped with only the
                // original message, which Crawl callers then receive.
                throw new Exception("下载网页失败！具体信息如下:" + e.Message);
            }
            return result;
        }

        /// <summary>
        /// 解析json形式的网页，并将相关数据提出出来
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="strValue"></param>
        /// <param name="previewDic"></param>
        /// <param name="errDic"></param>
        /// <returns></returns>
        private int ParseJson(List<string> keywordList, string strValue, out Dictionary<string, string> previewDic, out Dictionary<string, Failure_preview> errDic)
        {
            previewDic = new Dictionary<string, string>();
            errDic = new Dictionary<string, Failure_preview>();

            // The outer reply is parsed before the try, so malformed JSON throws to the caller
            // instead of returning -1.
            JObject o = JObject.Parse(strValue);

            int code = -1;
            try
            {
                // ret is the service-level status, and only 200 leads to reading previews. Any
                // missing field or wrong type from here on throws, and the method returns -1. The
                // out dictionaries keep whatever was added before the failure.
                code = (int)o["ret"];
                if (code == 200)
                {
                    JToken msgTemp = o["msg"];
                    // msg holds a JSON document of its own, so the token's text is parsed again to
                    // reach header and body. The header fields are cast to int, so a missing one
                    // throws and the method returns -1.
                    JObject msgJs = JObject.Parse(msgTemp.ToString());
                    JToken header = msgJs["header"];
                    string desc = (string)header["desc"];
                    int oprs = (int)header["oprs"];
                    int succ = (int)header["succ"];
                    int oprtime = (int)header["oprtime"];
                    int status = (int)header["status"];
                    JArray failures = (JArray)header["failures"];

                    // body.data is an array of groups, and each group has previewInfos entries
                    // holding a keyword and its compressed page in data.
                    JArray body = (JArray)msgJs["body"]["data"];//msg/body/data
                    foreach (JToken parentToken in body)
                    {
                        JArray previewInfos = (JArray)parentToken["previewInfos"];
                        foreach (JToken previewInfoToken in previewInfos)
                        {
                            string keyword = previewInfoToken["keyword"].ToString();
                            // Removes the two-character sequence backslash-n from the token text
                            // before base64 decoding, because a backslash is not a base64
                            // character and would make decoding fail.
                            string detailString = previewInfoToken["data"].ToString().Replace("\\n", "");
                            string html = Unzip(detailString);
                            // When a keyword appears twice, the first preview is kept.
                            if (!previewDic.ContainsKey(keyword))
                            {
                                previewDic.Add(keyword, html);
                            }
                        }
                    }

                    //显示失败信息
                    foreach (JToken jsonForError in failures)
                    {
                        int errorCode = (int)jsonForError["code"];
                        string errorMsg = (string)jsonForError["message"];
                        string errorPosition = (string)jsonForError["position"];
                        string errorContent = (string)jsonForError["content"];
                        // The Failure_preview record keeps the position text as received; the
                        // lower-cased copy below is used only for matching.
                        Failure_preview fail = new Failure_preview();
                        fail.Code = errorCode;
                        fail.Content = errorContent;
                        fail.Message = errorMsg;
                        fail.Position = errorPosition;

                        //产品没有确认的错误类型定义 所以采用单独判断方式解析
                        errorPosition = errorPosition.ToLower();
                        if (errorPosition.Contains("_sys.getpreviewrequest")
                            && errorPosition.Contains("keywords"))
                        {
                            // Takes the text after keywords and trims the brackets to get an index
                            // into the request list. The position
                            // _sys.getPreviewRequest.keyWords[1] lowers to ...keywords[1], leaving
                            // [1] and then 1, so keywordList[1] gets this failure. A non-numeric
                            // or out-of-range index throws, and the method returns -1.
                            string pos = errorPosition.Substring(errorPosition.IndexOf("keywords") + "keywords".Length).Trim('[', ']');
                            int index = Convert.ToInt32(pos);
                            string keyword = keywordList[index];
                            if (!errDic.ContainsKey(keyword))
                            {
                                errDic.Add(keyword, fail);
                            }
                        }
                        else if (errorPosition.Contains(FailerHeader_USER))
                        {
                            // Account-level failures are stored under the _user key rather than
                            // under a keyword.
                            errDic.Add(FailerHeader_USER, fail);
                        }
                        else
                        {
                            // Other failures are keyed by their original position text, and the
                            // first one for a position wins.
                            if (!errDic.ContainsKey(fail.Position))
                                errDic.Add(fail.Position, fail);
                        }
                    }
                }
                else
                {
                    // For a non-200 ret, every requested keyword gets the same generic server
                    // failure with position _sys, and the ret value itself is returned.
                    foreach (string keyword in keywordList)
                    {
                        string key = keyword;
                        if (!errDic.ContainsKey(key))
                        {
                            Failure_preview fail = new Failure_preview();
                            fail.Code = CustomCrawlCode.BaiduCloudError;
                            fail.Content = ErrorContainer.GetInstance().ServerException;
                            fail.Message = ErrorContainer.GetInstance().ServerException;
                            fail.Position = "_sys";
                            errDic.Add(key, fail);
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Returning -1 makes Crawl's code == 200 check fail, so even previews collected
                // before the exception are not returned.
                return -1;
            }

            return code;
        }

        /// <summary>
        /// 将内容中通过base64编码的数据解码，并组装为标准的html字符序列
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string Unzip(string content)
        {
            // The data field is base64 text of gzip-compressed bytes. Invalid base64 throws
            // FormatException, which ParseJson's catch turns into -1.
            byte[] outputb = Convert.FromBase64String(content);

            // The decompressed bytes are decoded as UTF-8 regardless of any charset declared
            // inside the page.
            return System.Text.Encoding.UTF8.GetString(Decompress(outputb));
        }

        /// <summary>
        /// 解压缩数据,是压缩数据还原的过程
        /// </summary>
        /// <param name="zippedData"></param>
        /// <returns></returns>
        private byte[] Decompress(byte[] zippedData)
        {
            // Reads the decompressed stream in 1024-byte blocks until Read returns 0, since the
            // output size is not known in advance. 2500 bytes might arrive as 1024, 1024 and 452.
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
            // Closing the GZipStream also closes the MemoryStream it wraps. outBuffer is separate,
            // so it stays readable for ToArray.
            compressedzipStream.Close();
            return outBuffer.ToArray();
        }
        protected bool CheckValidationResult(object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors errors)
        {
            // Installed as the process-wide callback in Request: a server certificate is accepted
            // only when the TLS policy check reported no errors.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
