/*
 * Downloads a mobile search results page for a keyword and turns its HTML into a ranked list of
 * result entries, guided by three XML template files that the static constructor loads once. Crawl
 * builds the query URL and fetches the page. Parse then runs AnalyzeTop and AnalyzeDown, passes
 * their lists to Util.CombineRankList, appends AnalyzeMiddle's list, and numbers every entry in
 * AnalyzeAll. In each Analyze method, the first template whose container path and node paths match
 * the page is used, and ordered fallback XPaths pick the title, description and URL inside each
 * result block. The three Analyze methods share one per-thread flag that each one resets on entry,
 * so on a given thread they must run one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;
using CrawlerLibrary.Utility;
using HtmlAgilityPack;
using System.Xml;
using log4net;
using System.Web;
using CrawlerLibrary.TemPlates;
using System.ServiceModel;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Has no instance fields. All state for one parse lives in locals and in the thread-static
    /// flag, so a single instance can handle many calls.
    /// </summary>
    public class BaiduMobileCrawler : ICrawler
    {
        /// <summary>
        /// Per-thread flag that an Analyze method sets once any node entry of a template has
        /// selected result blocks. It decides whether the template loop stops and whether the
        /// collected list is kept. Each thread has its own copy, and with no initializer it starts
        /// false on every thread. Each Analyze method resets it on entry.
        /// </summary>
        [ThreadStatic]
        private static bool topContentTemplateMatch;

        /// <summary>
        /// Template documents for the top, middle and down sections. The static constructor fills
        /// them once and the Analyze methods only read them. Each holds template elements whose
        /// containerPath, node, nodePath, title, idea and url children are queried below.
        /// </summary>
        private static XmlDocument topTemplateDoc = null;
        private static XmlDocument middleTemplateDoc = null;
        private static XmlDocument downTemplateDoc = null;
        /// <summary>
        /// Runs once before the type is first used, so every parse reuses the same three parsed
        /// templates. If loading throws here, type initialization fails and every later use of the
        /// class fails with it.
        /// </summary>
        static BaiduMobileCrawler()
        {
            // Each file name feeds one section: the top file goes to AnalyzeTop, the middle file
            // to AnalyzeMiddle and the down file to AnalyzeDown.
            TemplateHelper helper = new TemplateHelper();
            topTemplateDoc = helper.GetTempLate("mobileTopTemplate.xml");
            middleTemplateDoc = helper.GetTempLate("mobileMiddleTemplate.xml");

            downTemplateDoc = helper.GetTempLate("mobileDownTemplate.xml");
        }

        /// <summary>
        /// Builds the search URL from the configured host and downloads it through the keyword's
        /// proxy. When no host is configured, HostSettings.Get gets the second argument as its
        /// fallback.
        /// </summary>
        public string Crawl(Keyword kw)
        {
            UtilHelper util = new UtilHelper();
            string encodingName = "utf-8";
            string url = "";
            // The keyword is percent-encoded from its GB2312 bytes, so each Chinese character
            // becomes two %XX groups and a space becomes '+'. The downloaded page itself is
            // decoded with encodingName, which is UTF-8.
            url = string.Format(HostSettings.Get("BaiduMobileHost", "http://m.baidu.com") + "/s?word={0}&tn=iphone", HttpUtility.UrlEncode(kw.KwName, Encoding.GetEncoding("GB2312")));
            // Returns the raw HTML without parsing it; callers pass it to Parse in a separate
            // step.
            return util.DownloadMobile(url, encodingName, kw.MyProxy);
        }

        public string Crawl(Keyword kw, int pageNumber)
        {
            return string.Empty;
        }

        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns null, not an empty KeywordResult, for null or empty HTML, so callers must handle
        /// a null result.
        /// </summary>
        public KeywordResult Parse(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return null;
            }
            KeywordResult kwr = new KeywordResult();
            ArrayList rankInfoSet = new ArrayList();
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            try
            {
                // AnalyzeTop runs before AnalyzeDown because C# evaluates arguments left to right,
                // and each call resets the shared flag. The middle list is appended after the
                // combined top and down list, so middle entries always come after it in
                // rankInfoSet, and AnalyzeAll numbers positions in that order.
                rankInfoSet.AddRange(Util.CombineRankList(AnalyzeTop(doc), AnalyzeDown(doc)));
                rankInfoSet.AddRange(AnalyzeMiddle(doc));
                rankInfoSet = AnalyzeAll(rankInfoSet);

            }
            catch (Exception)
            {
                // Any exception from the template walk, such as a template attribute that is
                // missing or a path list that is empty, is replaced by this one Exception with a
                // fixed message. The original exception is not attached as an inner exception.
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            // The cast succeeds because every element added came from a List<RankInfo> returned by
            // the Analyze methods.
            kwr.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList();

            return kwr;
        }

        /// <summary>
        /// 解析左侧结果集
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeTop(HtmlDocument doc)
        {
            // Resetting the shared flag here stops a true value left by an earlier Analyze call on
            // this thread from ending the template loop early or from keeping a list that matched
            // nothing.
            topContentTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            // Templates are tried in document order. Only the first template that yields any
            // result blocks contributes entries.
            XmlNodeList templateNodes = topTemplateDoc.SelectNodes("//template");


            foreach (XmlNode templateNode in templateNodes)
            {
                XmlNodeList containerPathNodeList = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                // Container paths are alternatives, tried in order against the whole page. The
                // first path that selects a node wins, and a template where no path matches is
                // skipped.
                foreach (XmlNode containerPathNode in containerPathNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                // Each node entry describes one kind of result block inside the container. Every
                // entry of the matched template contributes, so one template can return blocks
                // with different semType values.
                XmlNodeList nodeList = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodeList)
                {
                    List<string> rankTitlePaths = new List<string>();
                    List<string> idea1Paths = new List<string>();
                    List<string> urlPath = new List<string>();
                    XmlNodeList titlePathList = node.SelectNodes("./title/titlePath");
                    XmlNodeList idea1PathList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathList = node.SelectNodes("./url/urlPath");
                    // The path lists keep template order, and that order is the priority used by
                    // the fallback loops below. Each list must hold at least one path, because the
                    // do-while loops read index 0 before any count check.
                    foreach (XmlNode titlePath in titlePathList)
                    {
                        rankTitlePaths.Add(titlePath.InnerText);
                    }
                    foreach (XmlNode idea1Path in idea1PathList)
                    {
                        idea1Paths.Add(idea1Path.InnerText);
                    }
                    foreach (XmlNode currentUrlPath in urlPathList)
                    {
                        urlPath.Add(currentUrlPath.InnerText);
                    }
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;
                    // nodePath is evaluated relative to the container node. SelectNodes can return
                    // null when nothing matches; such an entry is skipped and does not mark the
                    // template as matched.
                    HtmlNodeCollection rankContainerNodeList = containerNode.SelectNodes(nodePath);

                    if (rankContainerNodeList == null)
                    {
                        continue;
                    }
                    int i = 0;

                    foreach (HtmlNode rankContainerNode in rankContainerNodeList)
                    {
                        i++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 1;
                        // The node element must carry a semType attribute that parses as an
                        // integer. AnalyzeAll later numbers entries with positive and zero semType
                        // separately.
                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        int k = 0;
                        HtmlNode rankTitle = null;
                        // Tries the title paths in order until one selects a node. Example: with
                        // paths [p1, p2], where p1 misses and p2 hits, k reaches 2, the loop
                        // breaks, and rankTitle is p2's node. If both miss, rankTitle stays null.
                        do
                        {
                            rankTitle = rankContainerNode.SelectSingleNode(rankTitlePaths[k]);
                            k++;
                            if (k >= rankTitlePaths.Count)
                                break;
                        } while (rankTitle == null);

                        k = 0;
                        HtmlNode idea1 = null;
                        // The same ordered fallback is used for the description node, which may
                        // also end up null.
                        do
                        {
                            idea1 = rankContainerNode.SelectSingleNode(idea1Paths[k]);
                            k++;
                            if (k >= idea1Paths.Count)
                                break;
                        } while (idea1 == null);

                        k = 0;
                        string tempUrl = null;
                        HtmlNode urlNode = null;
                        // Searches for the URL node. A node whose text is empty or "推广" is
                        // dropped, and the next path is tried, unless it is a link element. A node
                        // with any other text ends the search.
                        do
                        {
                            urlNode = rankContainerNode.SelectSingleNode(urlPath[k]);
                            if (urlNode != null)
                            {
                                if (string.IsNullOrEmpty(urlNode.InnerText) || urlNode.InnerText == "推广")
                                {
                                    // A link element carries its address in href rather than in
                                    // its text, so it is accepted even with empty text. The break
                                    // keeps urlNode set for the href branch below.
                                    if (!string.IsNullOrEmpty(urlNode.Name) && urlNode.Name == "link" &&
                                        urlNode.Attributes.Contains("href") && !string.IsNullOrEmpty(urlNode.Attributes["href"].Value))
                                        break;
                                    urlNode = null;
                                }
                                else
                                {
                                    if (IsWellFormedUriString(urlNode.InnerText))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempUrl = urlNode.InnerText;
                                        if (urlNode.NextSibling != null && urlNode.NextSibling.InnerText != "官方")
                                        {
                                            tempUrl += urlNode.NextSibling.InnerText;
                                        }
                                        urlNode = null;
                                    }
                                }
                            }
                            // Once the last path has been tried, the loop ends whatever urlNode
                            // holds. A node dropped on that last try therefore leaves urlNode
                            // null, and url becomes empty.
                            k++;
                            if (k >= urlPath.Count)
                                break;
                        } while (urlNode == null);

                        if (urlNode != null)
                        {
                            if (!string.IsNullOrEmpty(urlNode.InnerText) && urlNode.InnerText != "推广")
                            {
                                string tempUrlString = urlNode.InnerText;
                                if (urlNode.NextSibling != null && urlNode.NextSibling.InnerText != "官方")
                                {
                                    tempUrlString += urlNode.NextSibling.InnerText;
                                }
                                rankInfo.url = tempUrlString;
                            }
                            else if (!string.IsNullOrEmpty(urlNode.Name) && urlNode.Name == "link" &&
                                urlNode.Attributes.Contains("href") && !string.IsNullOrEmpty(urlNode.Attributes["href"].Value))
                            {
                                rankInfo.url = RemoveHttp(urlNode.Attributes["href"].Value);
                            }
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        // When no URL was found, url falls back to tempUrl, which may be null. A
                        // null url skips the cleanup below and reaches the webName step as null.
                        if (string.IsNullOrEmpty(rankInfo.url))
                            rankInfo.url = tempUrl;
                        if (!string.IsNullOrEmpty(rankInfo.url))
                        {
                            // Trimming first keeps leading whitespace from producing an empty
                            // first token in the Split below.
                            rankInfo.url = rankInfo.url.Trim();
                            // The &nbsp; entity becomes a space so that the Split below cuts at
                            // it. Example: "m.a.com&nbsp;3天前" gives "m.a.com".
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            // An empty separator array makes String.Split cut at any whitespace
                            // character, and only the first piece is kept.
                            rankInfo.url = rankInfo.url.Split(new char[] { })[0];
                        }

                        // Without a title node, Title becomes empty and Idea is never assigned,
                        // even if a description node was found. The red words of that description
                        // are still collected below.
                        if (rankTitle != null)
                        {
                            if (idea1 != null)
                            {
                                rankInfo.Idea = idea1.InnerText;
                                // The title element must carry a removeidea attribute whenever a
                                // description node is found, because Value is read without a null
                                // check. Only a direct child of the title that is the description
                                // node itself is removed. Title is read after the removal, so it
                                // excludes the description text.
                                if (node.SelectSingleNode("./title").Attributes["removeidea"].Value.Equals("true"))
                                {
                                    foreach (HtmlNode currentChild in rankTitle.ChildNodes)
                                    {
                                        if (currentChild == idea1)
                                        {
                                            rankTitle.RemoveChild(currentChild);
                                            // Stopping right after the removal keeps the loop from
                                            // continuing over ChildNodes, which the removal has
                                            // just changed.
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                rankInfo.Idea = ""; ;
                            }
                            rankInfo.Title = rankTitle.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        try
                        {
                            // IsWellFormedUriString only tests for a non-empty string. Any
                            // non-empty url goes to GetHostName, and an empty or null url is
                            // copied into webName unchanged.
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
                            // If host-name extraction throws, webName gets a fixed placeholder
                            // text instead of the exception failing the whole parse.
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }



                        HtmlNodeCollection redColorRankTitleList = null;
                        if (rankTitle != null)
                        {
                            // The red attribute holds an XPath evaluated inside the title node. It
                            // is read only when a title node exists, and in that case it must be
                            // present.
                            redColorRankTitleList = rankTitle.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        HtmlNodeCollection redColorDescList = null;
                        if (idea1 != null)
                        {
                            redColorDescList = idea1.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        // redWords keeps each highlighted text once, in first-seen order, title
                        // before description. AddRedWordToList is called for every occurrence,
                        // tagged 0 for title and 1 for description. Example: title highlights [A,
                        // B] and description highlights [A] give redWords [A, B] and three calls.
                        if (redColorRankTitleList != null)
                        {
                            foreach (HtmlNode redColorRankTitle in redColorRankTitleList)
                            {
                                if (!redWords.Contains(redColorRankTitle.InnerText))
                                {
                                    redWords.Add(redColorRankTitle.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorRankTitle.InnerText, 0);
                            }
                        }

                        if (redColorDescList != null)
                        {
                            foreach (HtmlNode redColorDesc in redColorDescList)
                            {
                                if (!redWords.Contains(redColorDesc.InnerText))
                                {
                                    redWords.Add(redColorDesc.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorDesc.InnerText, 1);
                            }
                        }
                        // StreamPosition is the block's character offset in the source HTML, so
                        // rankPosition records where the block sits in the page.
                        rankInfo.rankPosition = rankContainerNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // Set after any node entry whose nodePath selected blocks, even if those
                    // blocks had no title or URL. The remaining node entries of this template
                    // still run before the outer loop stops.
                    topContentTemplateMatch = true;
                }
                if (topContentTemplateMatch)
                    break;
            }
            // The flag is false here only when no template matched. Nothing was added in that
            // case, so the method returns an empty list, not null.
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Only tests that the string is non-empty; no URI syntax is checked.
        /// </summary>
        private bool IsWellFormedUriString(string str)
        {
            return string.IsNullOrEmpty(str) == false;
        }

        private string RemoveHttp(string url)
        {
            string preString = "http://";
            string preStringSecure = "https://";
            if (url.StartsWith(preString) || url.StartsWith(preString.ToUpper()))
            {
                url = url.Substring(preString.Length);
            }
            else if (url.StartsWith(preStringSecure) || url.StartsWith(preStringSecure.ToUpper()))
            {
                url = url.Substring(preStringSecure.Length);
            }
            return url;
        }

        /// <summary>
        /// 解析中部结果集
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeMiddle(HtmlDocument doc)
        {
            // Follows the same template walk as AnalyzeTop and shares the same flag; the
            // differences are noted where they occur.
            topContentTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList templateNodes = middleTemplateDoc.SelectNodes("//template");


            foreach (XmlNode templateNode in templateNodes)
            {
                XmlNodeList containerPathNodeList = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodeList = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodeList)
                {
                    List<string> rankTitlePaths = new List<string>();
                    List<string> idea1Paths = new List<string>();
                    List<string> urlPath = new List<string>();
                    XmlNodeList titlePathList = node.SelectNodes("./title/titlePath");
                    XmlNodeList idea1PathList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathList = node.SelectNodes("./url/urlPath");
                    foreach (XmlNode titlePath in titlePathList)
                    {
                        rankTitlePaths.Add(titlePath.InnerText);
                    }
                    foreach (XmlNode idea1Path in idea1PathList)
                    {
                        idea1Paths.Add(idea1Path.InnerText);
                    }
                    foreach (XmlNode currentUrlPath in urlPathList)
                    {
                        urlPath.Add(currentUrlPath.InnerText);
                    }
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rankContainerNodeList = containerNode.SelectNodes(nodePath);

                    if (rankContainerNodeList == null)
                    {
                        continue;
                    }
                    int i = 0;
                    foreach (HtmlNode rankContainerNode in rankContainerNodeList)
                    {
                        i++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        // Middle entries get seoPos 0 here, but unlike the other two sections they
                        // never have isLeft set.
                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        int k = 0;


                        HtmlNode rankTitle = null;
                        do
                        {
                            rankTitle = rankContainerNode.SelectSingleNode(rankTitlePaths[k]);
                            k++;
                            if (k >= rankTitlePaths.Count)
                                break;
                        } while (rankTitle == null);

                        k = 0;
                        HtmlNode idea1 = null;
                        do
                        {
                            idea1 = rankContainerNode.SelectSingleNode(idea1Paths[k]);
                            k++;
                            if (k >= idea1Paths.Count)
                                break;
                        } while (idea1 == null);
                        k = 0;
                        HtmlNode urlNode;
                        // Takes the first path that selects any node. There is no check for empty
                        // or "推广" text, no href fallback and no sibling text, so a node with empty
                        // text simply gives an empty url.
                        do
                        {
                            urlNode = rankContainerNode.SelectSingleNode(urlPath[k]);
                            k++;
                            if (k >= urlPath.Count)
                                break;
                        } while (urlNode == null);
                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        if (!string.IsNullOrEmpty(rankInfo.url))
                        {
                            rankInfo.url = rankInfo.url.Trim();
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            rankInfo.url = rankInfo.url.Split(new char[] { })[0];
                        }

                        if (rankTitle != null)
                        {
                            if (idea1 != null)
                            {
                                rankInfo.Idea = idea1.InnerText;
                                // Unlike AnalyzeTop, the description is removed from the title
                                // with no removeidea check, whenever the idea node lies inside the
                                // title node.
                                if (rankTitle.Descendants().Contains(idea1))
                                    idea1.ParentNode.RemoveChild(idea1);
                            }
                            else
                            {
                                rankInfo.Idea = ""; ;
                            }
                            // Removes the literal text "&#160" without its semicolon. Example:
                            // "A&#160;B" becomes "A;B".
                            rankInfo.Title = rankTitle.InnerText.Replace("&#160", "");
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        try
                        {
                            // Unlike the other sections, GetHostName is called here even when url
                            // is empty. Any exception it throws leads to the placeholder below.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }


                        HtmlNodeCollection redColorRankTitleList = null;
                        if (rankTitle != null)
                        {
                            redColorRankTitleList = rankTitle.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        HtmlNodeCollection redColorDescList = null;
                        if (idea1 != null)
                        {
                            redColorDescList = idea1.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        if (redColorRankTitleList != null)
                        {
                            foreach (HtmlNode redColorRankTitle in redColorRankTitleList)
                            {
                                if (!redWords.Contains(redColorRankTitle.InnerText))
                                {
                                    redWords.Add(redColorRankTitle.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorRankTitle.InnerText, 0);
                            }
                        }

                        if (redColorDescList != null)
                        {
                            foreach (HtmlNode redColorDesc in redColorDescList)
                            {
                                if (!redWords.Contains(redColorDesc.InnerText))
                                {
                                    redWords.Add(redColorDesc.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorDesc.InnerText, 1);
                            }
                        }
                        rankInfo.rankPosition = rankContainerNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // As in AnalyzeTop, one node entry that selected blocks is enough to stop the
                    // walk at this template.
                    topContentTemplateMatch = true;
                }
                if (topContentTemplateMatch)
                    break;
            }
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// 解析右侧结果集
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeDown(HtmlDocument doc)
        {
            // Runs the same walk for the down section. Entries are marked isLeft 0, and seoPos is
            // left for AnalyzeAll to set.
            topContentTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList templateNodes = downTemplateDoc.SelectNodes("//template");

            foreach (XmlNode templateNode in templateNodes)
            {
                XmlNodeList containerPathNodeList = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodeList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodeList = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodeList)
                {
                    List<string> rankTitlePaths = new List<string>();
                    List<string> idea1Paths = new List<string>();
                    List<string> urlPath = new List<string>();
                    XmlNodeList titlePathList = node.SelectNodes("./title/titlePath");
                    XmlNodeList idea1PathList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathList = node.SelectNodes("./url/urlPath");
                    foreach (XmlNode titlePath in titlePathList)
                    {
                        rankTitlePaths.Add(titlePath.InnerText);
                    }
                    foreach (XmlNode idea1Path in idea1PathList)
                    {
                        idea1Paths.Add(idea1Path.InnerText);
                    }
                    foreach (XmlNode currentUrlPath in urlPathList)
                    {
                        urlPath.Add(currentUrlPath.InnerText);
                    }
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rankContainerNodeList = containerNode.SelectNodes(nodePath);

                    if (rankContainerNodeList == null)
                    {
                        continue;
                    }
                    int i = 0;
                    foreach (HtmlNode rankContainerNode in rankContainerNodeList)
                    {
                        i++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 0;
                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);

                        int k = 0;
                        HtmlNode rankTitle = null;
                        do
                        {
                            rankTitle = rankContainerNode.SelectSingleNode(rankTitlePaths[k]);
                            k++;
                            if (k >= rankTitlePaths.Count)
                                break;
                        } while (rankTitle == null);
                        k = 0;
                        HtmlNode idea1 = null;
                        do
                        {
                            idea1 = rankContainerNode.SelectSingleNode(idea1Paths[k]);
                            k++;
                            if (k >= idea1Paths.Count)
                                break;
                        } while (idea1 == null);


                        k = 0;
                        // Holds the fallback URL text, as tempUrl does in AnalyzeTop, but here the
                        // next sibling's text is never appended.
                        string tempHref = null;
                        HtmlNode urlNode = null;
                        do
                        {
                            urlNode = rankContainerNode.SelectSingleNode(urlPath[k]);
                            if (urlNode != null)
                            {
                                if (string.IsNullOrEmpty(urlNode.InnerText) || urlNode.InnerText == "推广")
                                {
                                    if (!string.IsNullOrEmpty(urlNode.Name) && urlNode.Name == "link" &&
                                        urlNode.Attributes.Contains("href") && !string.IsNullOrEmpty(urlNode.Attributes["href"].Value))
                                        break;
                                    urlNode = null;
                                }
                                else
                                {
                                    if (IsWellFormedUriString(urlNode.InnerText))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempHref = urlNode.InnerText;
                                        urlNode = null;
                                    }
                                }
                            }
                            k++;
                            if (k >= urlPath.Count)
                                break;
                        } while (urlNode == null);

                        // Visible URL text is used on its own, with no sibling text appended. A
                        // link element still gives its href with the scheme removed.
                        if (urlNode != null)
                        {
                            if (!string.IsNullOrEmpty(urlNode.InnerText) && urlNode.InnerText != "推广")
                            {
                                rankInfo.url = urlNode.InnerText;
                            }
                            else if (!string.IsNullOrEmpty(urlNode.Name) && urlNode.Name == "link" &&
                                urlNode.Attributes.Contains("href") && !string.IsNullOrEmpty(urlNode.Attributes["href"].Value))
                            {
                                rankInfo.url = RemoveHttp(urlNode.Attributes["href"].Value);
                            }
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        // Falls back to tempHref, which may be null. A null url then skips the
                        // cleanup and reaches the webName step as null.
                        if (string.IsNullOrEmpty(rankInfo.url))
                            rankInfo.url = tempHref;
                        if (!string.IsNullOrEmpty(rankInfo.url))
                        {
                            rankInfo.url = rankInfo.url.Trim();
                            // Same cleanup as in AnalyzeTop: &nbsp; becomes a space and only the
                            // first whitespace-separated token is kept.
                            rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                            rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                            rankInfo.url = rankInfo.url.Split(new char[] { })[0];
                        }

                        if (rankTitle != null)
                        {
                            if (idea1 != null)
                            {
                                rankInfo.Idea = idea1.InnerText;
                                // The description is removed from the title here whenever it lies
                                // inside it, as in AnalyzeMiddle.
                                if (rankTitle.Descendants().Contains(idea1))
                                    idea1.ParentNode.RemoveChild(idea1);
                            }
                            else
                            {
                                rankInfo.Idea = ""; ;
                            }
                            rankInfo.Title = rankTitle.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        try
                        {
                            // Uses the same webName rule as AnalyzeTop: a non-empty url goes
                            // through GetHostName, and an empty or null url is copied unchanged.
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

                        HtmlNodeCollection redColorRankTitleList = null;
                        if (rankTitle != null)
                        {
                            redColorRankTitleList = rankTitle.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        HtmlNodeCollection redColorDescList = null;
                        if (idea1 != null)
                        {
                            redColorDescList = idea1.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        if (redColorRankTitleList != null)
                        {
                            foreach (HtmlNode redColorRankTitle in redColorRankTitleList)
                            {
                                if (!redWords.Contains(redColorRankTitle.InnerText))
                                {
                                    redWords.Add(redColorRankTitle.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorRankTitle.InnerText, 0);
                            }
                        }

                        if (redColorDescList != null)
                        {
                            foreach (HtmlNode redColorDesc in redColorDescList)
                            {
                                if (!redWords.Contains(redColorDesc.InnerText))
                                {
                                    redWords.Add(redColorDesc.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redColorDesc.InnerText, 1);
                            }
                        }
                        // This offset is the same kind of value that AnalyzeTop and AnalyzeMiddle
                        // record, so entries from all three sections can be compared by page
                        // position.
                        rankInfo.rankPosition = rankContainerNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);


                    }
                    topContentTemplateMatch = true;
                }
                if (topContentTemplateMatch)
                    break;
            }
            if (!topContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Numbers entries of the combined list in its current order. It takes two passes because
        /// semNum needs the total count of positive-semType entries before that count can be
        /// written to each entry.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            int semCount = 0;
            int tempSemPos = 0, tempSeoPos = 0;
            // Entries with positive semType get semPos 1, 2, … and seoPos 0. Entries with semType
            // zero get seoPos 1, 2, … and semPos 0. Negative ones keep whatever positions they
            // already had. Example: semTypes [1, 0, 2, 0] give semPos [1, 0, 2, 0], seoPos [0, 1,
            // 0, 2], and semNum 2 on all four.
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                if (rankInfo.semType > 0)
                {
                    rankInfo.seoPos = 0;
                    rankInfo.semPos = ++tempSemPos;
                    semCount++;
                }
                else if (rankInfo.semType == 0)
                {
                    rankInfo.seoPos = ++tempSeoPos;
                    rankInfo.semPos = 0;
                }
            }
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                rankInfo.semNum = semCount;
                if (!string.IsNullOrEmpty(rankInfo.url))
                {
                    // Drops one trailing slash only. "m.a.com/" becomes "m.a.com", while
                    // "m.a.com//" keeps one slash.
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                }
                // The description is converted on every entry, including entries whose Idea was
                // never assigned because no title node was found.
                rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
            }
            return rankInfoSet;
        }
    }
}
