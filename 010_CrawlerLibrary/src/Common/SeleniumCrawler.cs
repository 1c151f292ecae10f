/*
 * Fetches a search results page for a keyword through a web service and turns its HTML into a
 * ranked list of result entries. Crawl sends the keyword to the service proxy and decodes the
 * Base64 reply as UTF-8. Parse loads that HTML with HtmlAgilityPack and reads the result count
 * from the header. It extracts left-top, left-content and right-side entries by trying XPath
 * templates that the static constructor loads once from three XML files, then reads the page count
 * from the footer. AnalyzeAll finally marks duplicates, numbers ad and organic positions, and
 * rebuilds the list in a fixed category order.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using CrawlerLibrary.BaiduHomePageCaptureService;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;
using CrawlerLibrary.TemPlates;
using CrawlerLibrary.Utility;
using HtmlAgilityPack;
using System.Web.Services;


#endregion

namespace CrawlerLibrary.Common
{
    public class SeleniumCrawler : ICrawler
    {
        /// <summary>
        /// The template documents are static, so every instance and every thread shares them. The
        /// match flags are per thread. Parse resets the flags at the start of each call.
        /// </summary>
        [ThreadStatic]
        private static bool rightTemplateMatch;
        [ThreadStatic]
        private static bool leftTopTemplateMatch;
        [ThreadStatic]
        private static bool leftContentTemplateMatch;
        /// <summary>
        /// Each template document is a list of template elements. Every template has one or more
        /// containerPath alternatives and node elements, and each node carries a semType attribute,
        /// a nodePath, title/titlePath, idea/ideaPath and url/urlPath fallbacks, plus a red
        /// attribute on title and idea holding the XPath for highlighted words.
        /// </summary>
        private static XmlDocument rightTemplateDoc;
        private static XmlDocument leftTopTemplateDoc;
        private static XmlDocument leftContentTemplateDoc;

        /// <summary>
        /// The static constructor runs once, before the first use of the type. If loading any of
        /// the three files throws, the type initializer fails and every later use of
        /// SeleniumCrawler throws TypeInitializationException.
        /// </summary>
        static SeleniumCrawler()
        {
            var tHelper = new TemplateHelper();
            rightTemplateDoc = tHelper.GetTempLate("rightTemplate.xml");
            leftTopTemplateDoc = tHelper.GetTempLate("leftTopTemplate.xml");
            leftContentTemplateDoc = tHelper.GetTempLate("leftContentTemplate.xml");
        }

        /// <summary>
        /// Delegates to the two-argument overload with page 1.
        /// </summary>
        public string Crawl(Keyword kw)
        {
            return Crawl(kw,1);
        }

        /// <summary>
        /// Each call builds a new service proxy and a request holding the keyword name. The service
        /// returns the page HTML as a Base64 string, which is decoded to bytes and then read as
        /// UTF-8 text.
        /// </summary>
        public string Crawl(Keyword kw, int pageNumber)
        {
            BaiduHomePageCaptureService.Application app = new BaiduHomePageCaptureService.Application();
            get_search_page searchpage = new get_search_page();
            searchpage.keyword = kw.KwName;
            // Convert.FromBase64String throws FormatException when the reply is not valid Base64.
            // Parse is not involved here, so that exception reaches the caller unchanged.
            byte[] buff = Convert.FromBase64String(app.get_search_page(searchpage).get_search_pageResult);
            return System.Text.Encoding.UTF8.GetString(buff);
        }

        /// <summary>
        /// Goes through the same path as Crawl(kw), passing page 1 to the overload.
        /// </summary>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            return Crawl(keyword, 1);
        }

        /// <summary>
        /// The order of steps is header, then the left-top and left-content lists merged by
        /// Util.CombineRankList, then right-side entries, then footer, then AnalyzeAll. AnalyzeAll
        /// keeps the first entry it meets for a repeated ad title or source offset, so this
        /// insertion order decides which duplicate survives. All three match flags are cleared
        /// before anything else so an early return leaves none set.
        /// </summary>
        public KeywordResult Parse(string html)
        {
            rightTemplateMatch = false;
            leftTopTemplateMatch = false;
            leftContentTemplateMatch = false;
            // Null or empty input yields null rather than an empty KeywordResult, so callers must
            // check for null.
            if (string.IsNullOrEmpty(html)) return null;
            // A verification form in place of results means the service was rate limited. The
            // exception message says access is too frequent and a verification code must be
            // entered, and this check happens before any template work.
            if (html.Contains("form action=\"http://verify.baidu.com/verify\""))
            {
                throw new Exception("访问过于频繁，输入验证码");
            }
            var totalResults = 0;
            var totalPages = 0;
            var result = new KeywordResult();
            var arrayList = new ArrayList();
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            // Any exception from the analysis steps, including a missing required template
            // attribute, is replaced by one generic exception whose message says the page could
            // not be parsed because the expected node was not found. The original exception is not
            // attached as InnerException.
            try
            {
                totalResults = AnalyzeHeader(doc);
                arrayList.AddRange(Util.CombineRankList(AnalyzeLeftTop(doc), AnalyzeLeftContent(doc)));
                arrayList.AddRange(AnalyzeRight(doc));
                totalPages = AnalyzeFooter(doc);
                arrayList = AnalyzeAll(arrayList);
            }
            catch (Exception)
            {
                throw new Exception("解析网页出错：未获取对应的网页节点.");

            }
            result.TotalResults = totalResults;
            result.TotalPages = totalPages;
            // Every element added by the Analyze methods is a RankInfo, so the cast succeeds for
            // entries produced here.
            result.RankInfoSet = arrayList.Cast<RankInfo>().ToList();
            return result;
        }

        /// <summary>
        /// Reads the total result count from span.nums by stripping the fixed wording, the counter
        /// suffix and thousands separators, then parsing the rest. For the approximate wording
        /// "…约1,230,000个", the first pass leaves "1230000". For exact wording without 约, the first
        /// Replace does not match, TryParse fails and leaves 0, and the second pass strips the
        /// shorter prefix; "…结果1,230个" becomes 1230. A missing node, unparsable text or a count
        /// above int.MaxValue gives 0.
        /// </summary>
        private int AnalyzeHeader(HtmlDocument doc)
        {
            var totalResults = 0;
            HtmlNode node = doc.DocumentNode.SelectSingleNode("//span[@class='nums']");

            if(node != null)
            {
                string numString = node.InnerText;
                numString = numString.Replace("百度为您找到相关结果约", "");
                numString = numString.Replace("个", "");
                numString = numString.Replace(",", "");
                Int32.TryParse(numString, out totalResults);
                // A genuine count of zero also takes this second pass, which harmlessly parses
                // zero again.
                if(totalResults==0)
                {
                    string exactNumString = node.InnerText;
                    exactNumString = exactNumString.Replace("百度为您找到相关结果", "");
                    exactNumString = exactNumString.Replace("个", "");
                    exactNumString = exactNumString.Replace(",", "");
                    Int32.TryParse(exactNumString, out totalResults);
                }
            }          

            return totalResults;
        }

        /// <summary>
        /// Returns only 0 or 10. It returns 10 when the element with id "page" has more than 10
        /// child nodes, and HtmlAgilityPack counts text nodes as well as elements there. With 11
        /// children the result is 10; with 10 children, or no page element, it is 0.
        /// </summary>
        private int AnalyzeFooter(HtmlDocument doc)
        {
            int totalPages = 0;
            HtmlNode pageNode = doc.GetElementbyId("page");
            if (pageNode != null)
            {
                if (pageNode.ChildNodes.Count > 10)
                {
                    totalPages = 10;
                }
            }

            return totalPages;
        }



        /// <summary>
        /// Templates are tried in document order. The first template whose container is found and
        /// where some node template selects at least one HTML node wins, and the templates after it
        /// are skipped. Each selected node becomes one RankInfo with isLeft 1 and seoPos 0; the
        /// final position numbers are assigned later by AnalyzeAll.
        /// </summary>
        private List<RankInfo> AnalyzeLeftContent(HtmlDocument doc)
        {
            leftContentTemplateMatch = false;
            var rankInfoSet = new List<RankInfo>();


            XmlNodeList templateNode = leftContentTemplateDoc.SelectNodes("//template");
            foreach (XmlNode node in templateNode)
            {
                XmlNodeList containerPathList = node.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode path in containerPathList)
                {
                    // The containerPath alternatives are tried in order, and the first one found
                    // in the page is used as the search root for all node templates of this
                    // template.
                    containerNode = doc.DocumentNode.SelectSingleNode(path.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodes = node.SelectNodes("./node");
                foreach (XmlNode nodeTemplate in nodes)
                {
                    // Each list holds fallback XPaths relative to one matched result node, in the
                    // order the template gives them.
                    var titlePathList = new List<string>();
                    var ideaPathList = new List<string>();
                    var urlPathList = new List<string>();

                    XmlNodeList titlePath = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPath = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPath = nodeTemplate.SelectNodes("./url/urlPath");
                    foreach (XmlNode t in titlePath)
                    {
                        titlePathList.Add(t.InnerText);
                    }
                    foreach (XmlNode i in ideaPath)
                    {
                        ideaPathList.Add(i.InnerText);
                    }
                    foreach (XmlNode u in urlPath)
                    {
                        urlPathList.Add(u.InnerText);
                    }

                    // Every node element must have a nodePath child. Without it SelectSingleNode
                    // returns null and reading InnerText throws, which Parse converts into its
                    // generic exception.
                    var nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    // HtmlAgilityPack's SelectNodes returns null, not an empty collection, when
                    // nothing matches. That is why only a non-null result counts as this node
                    // template having matched.
                    var htmlNodes = containerNode.SelectNodes(nodePath);
                    if (htmlNodes == null)
                    {
                        continue;
                    }
                    var rankPosition = 0;
                    foreach (HtmlNode htmlNode in htmlNodes)
                    {
                        rankPosition++;
                        var rankInfo = new RankInfo();
                        var redWords = new List<string>();
                        var redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 1;
                        // semType drives everything in AnalyzeAll: 0 for the app entry, positive
                        // values for ad kinds, -2 for two-row entries. A missing attribute or a
                        // non-numeric value throws.
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        // Each do-while tries the fallback paths in order and stops at the first
                        // hit. For paths [a, b, c] where a misses and b hits, the loop stops after
                        // b. When every path misses, the node stays null. Each path list needs at
                        // least one entry, because index 0 is read before the count is checked.
                        int i = 0;
                        HtmlNode title;
                        do
                        {
                            title = htmlNode.SelectSingleNode(titlePathList[i]);
                            ++i;
                            if (i >= titlePathList.Count)
                                break;
                        } while (title == null);
                        i = 0;
                        HtmlNode idea;
                        do
                        {
                            idea = htmlNode.SelectSingleNode(ideaPathList[i]);
                            ++i;
                            if (i >= ideaPathList.Count)
                                break;

                        } while (idea == null);
                        i = 0;
                        HtmlNode url;
                        do
                        {
                            url = htmlNode.SelectSingleNode(urlPathList[i]);
                            ++i;
                            if (i >= urlPathList.Count)
                                break;
                        } while (url == null);


                        if (url != null)
                        {
                            rankInfo.url = url.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        // Cleans the URL text: trim it, turn &nbsp; into a space and &amp; into &,
                        // then keep only the part before the first whitespace.
                        // "example.com/a&amp;b&nbsp;fast" becomes "example.com/a&b". An empty URL
                        // splits into one empty string, so index 0 is always present.
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split()[0];

                        if (title != null)
                        {
                            rankInfo.Title = title.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        if (idea != null)
                        {
                            rankInfo.Idea = idea.InnerText;
                        }
                        else
                        {
                            rankInfo.Idea = "";
                        }
                        try
                        {
                            // When the URL cannot be turned into a host name, webName gets a fixed
                            // placeholder that says the URI is invalid and its domain cannot be
                            // analyzed; the entry is still kept.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        //取得标题与说明中的红字词
                        HtmlNodeCollection titleRedFontNodes = null;
                        // The red attribute of the title element holds an XPath, relative to the
                        // matched title node, that selects the highlighted keyword fragments.
                        if (title != null)
                            titleRedFontNodes = title.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaRedFontNodes = null;
                        if (idea != null)
                            ideaRedFontNodes = idea.SelectNodes(nodeTemplate.SelectSingleNode("./idea").Attributes["red"].Value);

                        if (titleRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in titleRedFontNodes)
                            {
                                // RedWords keeps each distinct word once, in first-seen order with
                                // title words before idea words. Every occurrence, repeats
                                // included, is still passed to AddRedWordToList with its location
                                // code.
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 0); // 0: RedWord appears in title.
                            }
                        }
                        if (ideaRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in ideaRedFontNodes)
                            {
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 1);  // 1: RedWord appears in idea.
                            }
                        }
                        // StreamPosition is the node's offset in the HTML source. It orders
                        // entries by where they appear on the page, and AnalyzeAll treats two
                        // entries with the same offset as one node matched twice.
                        rankInfo.rankPosition = htmlNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // Reached only after a non-null node set has been processed, so the flag means
                    // that at least one entry came from this template.
                    leftContentTemplateMatch = true;
                }
                if (leftContentTemplateMatch)
                {
                    break;
                }
            }
            if (!leftContentTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }


        /// <summary>
        /// Works like AnalyzeLeftContent with a few differences. Templates without a containerPath
        /// are skipped. The URL text is not trimmed or unescaped. Idea is left untouched when no
        /// idea path matches. webName becomes an empty string for an empty URL instead of going
        /// through GetHostName.
        /// </summary>
        private List<RankInfo> AnalyzeLeftTop(HtmlDocument doc)
        {
            leftTopTemplateMatch = false;
            var rankInfoSet = new List<RankInfo>();
            XmlNodeList templateNode = leftTopTemplateDoc.SelectNodes("//template");//遍历模板


            foreach (XmlNode node in templateNode)//对每个模板进行处理
            {
                // The flag is cleared for each new template so only the template that produced
                // entries can leave it set.
                leftTopTemplateMatch = false;
                if (node.SelectSingleNode("./containerPath") == null)
                {
                    continue;
                }
                XmlNodeList containerPathList = node.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode path in containerPathList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(path.InnerText);//得到对应的节点
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodes = node.SelectNodes("./node");
                foreach (XmlNode nodeTemplate in nodes)//循环遍历某个模板中的所有节点
                {
                    var titlePathList = new List<string>();
                    var ideaPathList = new List<string>();
                    var urlPathList = new List<string>();

                    XmlNodeList titlePath = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPath = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPath = nodeTemplate.SelectNodes("./url/urlPath");
                    foreach (XmlNode t in titlePath)
                    {
                        titlePathList.Add(t.InnerText);
                    }
                    foreach (XmlNode i in ideaPath)
                    {
                        ideaPathList.Add(i.InnerText);
                    }
                    foreach (XmlNode u in urlPath)
                    {
                        urlPathList.Add(u.InnerText);
                    }

                    var nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    var htmlNodes = containerNode.SelectNodes(nodePath);
                    if (htmlNodes == null)
                    {
                        continue;//模板匹配失败
                    }
                    var rankPosition = 0;
                    foreach (HtmlNode htmlNode in htmlNodes)//循环某个模板中在此页面中匹配有的匹配单元
                    {
                        rankPosition++;
                        var rankInfo = new RankInfo();
                        var redWords = new List<string>();
                        var redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 1;
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        int i = 0;
                        HtmlNode title;
                        do
                        {
                            title = htmlNode.SelectSingleNode(titlePathList[i]);
                            ++i;
                            if (i >= titlePathList.Count)
                                break;
                        } while (title == null);
                        i = 0;
                        HtmlNode idea;
                        do
                        {
                            idea = htmlNode.SelectSingleNode(ideaPathList[i]);
                            ++i;
                            if (i >= ideaPathList.Count)
                                break;

                        } while (idea == null);
                        i = 0;
                        HtmlNode url;
                        do
                        {
                            url = htmlNode.SelectSingleNode(urlPathList[i]);
                            ++i;
                            if (i >= urlPathList.Count)
                                break;
                        } while (url == null);


                        if (url != null)
                        {
                            rankInfo.url = url.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        if (title != null)
                        {
                            rankInfo.Title = title.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        // Without an else branch, Idea keeps whatever RankInfo starts with.
                        // AnalyzeAll checks Idea for null before cleaning it.
                        if (idea != null)
                        {
                            rankInfo.Idea = idea.InnerText;
                        }

                        // An empty URL gets an empty webName directly, so the placeholder text is
                        // used only for non-empty URLs that fail to parse.
                        if (rankInfo.url != "")
                        {
                            try
                            {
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

                        //取得标题与说明中的红字词
                        HtmlNodeCollection titleRedFontNodes = null;
                        if (title != null)
                            titleRedFontNodes = title.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaRedFontNodes = null;
                        if (idea != null)
                            ideaRedFontNodes = idea.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);

                        if (titleRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in titleRedFontNodes)
                            {
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 0); // 0: RedWord appears in title.
                            }
                        }
                        if (ideaRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in ideaRedFontNodes)
                            {
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 1);  // 1: RedWord appears in idea.
                            }
                        }
                        rankInfo.rankPosition = htmlNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    leftTopTemplateMatch = true;//当前模板匹配成功
                }
                if (leftTopTemplateMatch)
                {
                    break;
                }
            }
            if (!leftTopTemplateMatch)//当前页面匹配模板失败
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Follows the same template-matching steps as the left-side methods but marks entries with
        /// isLeft 0. Missing title or idea become empty strings, and the URL text is kept as found.
        /// The result is an ArrayList so Parse can append it directly.
        /// </summary>
        private ArrayList AnalyzeRight(HtmlDocument doc)
        {
            rightTemplateMatch = false;
            var rankInfoSet = new ArrayList();
            XmlNodeList templateNode = rightTemplateDoc.SelectNodes("//template");
            foreach (XmlNode node in templateNode)
            {
                rightTemplateMatch = false;
                XmlNodeList containerPathList = node.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode path in containerPathList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(path.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                {
                    continue;
                }

                XmlNodeList nodes = node.SelectNodes("./node");
                foreach (XmlNode nodeTemplate in nodes)
                {
                    var titlePathList = new List<string>();
                    var ideaPathList = new List<string>();
                    var urlPathList = new List<string>();

                    XmlNodeList titlePath = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPath = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPath = nodeTemplate.SelectNodes("./url/urlPath");
                    foreach (XmlNode t in titlePath)
                    {
                        titlePathList.Add(t.InnerText);
                    }
                    foreach (XmlNode i in ideaPath)
                    {
                        ideaPathList.Add(i.InnerText);
                    }
                    foreach (XmlNode u in urlPath)
                    {
                        urlPathList.Add(u.InnerText);
                    }

                    var nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    var htmlNodes = containerNode.SelectNodes(nodePath);
                    if (htmlNodes == null)
                    {
                        continue;
                    }
                    var rankPosition = 0;
                    foreach (HtmlNode htmlNode in htmlNodes)
                    {
                        rankPosition++;
                        var rankInfo = new RankInfo();
                        var redWords = new List<string>();
                        var redWordsWithPos = new Dictionary<string, List<int>>();
                        rankInfo.isLeft = 0;
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        int i = 0;
                        HtmlNode title;
                        do
                        {
                            title = htmlNode.SelectSingleNode(titlePathList[i]);
                            ++i;
                            if (i >= titlePathList.Count)
                                break;
                        } while (title == null);
                        i = 0;
                        HtmlNode idea;
                        do
                        {
                            idea = htmlNode.SelectSingleNode(ideaPathList[i]);
                            ++i;
                            if (i >= ideaPathList.Count)
                                break;

                        } while (idea == null);
                        i = 0;
                        HtmlNode url;
                        do
                        {
                            url = htmlNode.SelectSingleNode(urlPathList[i]);
                            ++i;
                            if (i >= urlPathList.Count)
                                break;

                        } while (url == null);
                        if (url != null)
                        {
                            rankInfo.url = url.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }
                        if (title != null)
                        {
                            rankInfo.Title = title.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        if (idea != null)
                        {
                            rankInfo.Idea = idea.InnerText;
                        }
                        else
                        {
                            rankInfo.Idea = "";
                        }
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);

                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        //取得标题与说明中的红字词
                        HtmlNodeCollection titleRedFontNodes = null;
                        if (title != null)
                            titleRedFontNodes = title.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaRedFontNodes = null;
                        if (idea != null)
                            ideaRedFontNodes = idea.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);

                        if (titleRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in titleRedFontNodes)
                            {
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 0); // 0: RedWord appears in title.
                            }
                        }
                        if (ideaRedFontNodes != null)
                        {
                            foreach (HtmlNode redFont in ideaRedFontNodes)
                            {
                                if (!redWords.Contains(redFont.InnerText))
                                {
                                    redWords.Add(redFont.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, redFont.InnerText, 1);  // 1: RedWord appears in idea.
                            }
                        }
                        rankInfo.rankPosition = htmlNode.StreamPosition;
                        rankInfo.RedWords = redWords;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    rightTemplateMatch = true;
                }
                if (rightTemplateMatch)
                {
                    break;
                }

            }
            if (!rightTemplateMatch)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Runs a first pass in list order that removes duplicates, then a pass for two-row
        /// entries, then a sort. It then numbers ads and organic results and finally rebuilds the
        /// list by category. An entry marked -1 is dropped from the result, and semNum counts
        /// distinct ad titles across the whole input.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            var semPos = 0;
            var semNum = 0;
            var seoPos = 0;
            var hostNames = new List<string>();
            var semUrlRanks = new List<long>();
            // BaiduAppPos holds the source offset of the first entry with semType 0, or -1 when
            // there is none. With -1, every repeated ad title lies after it and is dropped.
            long BaiduAppPos = -1;
            foreach (RankInfo item in rankInfoSet)
            {
                if (item.semType == 0)//百度APP
                {
                    BaiduAppPos = item.rankPosition;
                    break;
                }
            }
            // Preprocess
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // Ads are deduplicated by Title, and the list named hostNames holds those titles.
                // semNum counts only first occurrences. A repeat is marked -1 only when it sits
                // after BaiduAppPos. For example, with the app entry at offset 5000 and ad "X" at
                // 3000 and 8000, the copy at 8000 becomes -1, while repeats before the app entry
                // keep their type but add nothing to semNum.
                if (rankInfo.semType > 0)
                {
                    if (!hostNames.Contains(rankInfo.Title))
                    {
                        ++semNum;
                        hostNames.Add(rankInfo.Title);
                    }
                    else
                    {
                        if (rankInfo.rankPosition > BaiduAppPos)
                        {
                            rankInfo.semType = -1;
                        }
                    }
                }
                else
                {
                    // For non-ad entries other than two-row ones, the first entry at a given
                    // offset becomes 0 and later entries at the same offset become -1. A node
                    // matched by both a left and a right template therefore counts once.
                    if (rankInfo.semType != -2)// not TowRow
                    {
                        //第三类型的搜索匹配左、右两种模板，在此处理去掉其中重复的（二）
                        //Preprocess 修正问题
                        if (semUrlRanks.Contains(rankInfo.rankPosition))
                        {
                            rankInfo.semType = -1;
                        }
                        else
                        {
                            semUrlRanks.Add(rankInfo.rankPosition);
                            rankInfo.semType = 0;
                        }
                    }
                }
                // Double quotes are removed from title and idea, and the idea is also passed
                // through ConvertHtmlSpecialChar2Normal. Null checks are needed because the
                // left-top path can leave Idea unset.
                if (rankInfo.Title != null)
                {
                    rankInfo.Title = rankInfo.Title.Replace("\"", "");
                }

                if (rankInfo.Idea != null)
                {
                    rankInfo.Idea = rankInfo.Idea.Replace("\"", "");
                    rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
                }
            }
            //第三类型的搜索匹配左、右两种模板，在此处理去掉其中重复的（一）
            // Clear the TowRowType of SemUrlRanks
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // Two-row entries are resolved only after the first pass has collected the offsets
                // of all single entries, so the check does not depend on list order. A two-row
                // entry at an offset already taken becomes -1; otherwise it becomes 0.
                if (rankInfo.semType == -2)
                {
                    if (semUrlRanks.Contains(rankInfo.rankPosition))
                    {
                        rankInfo.semType = -1;
                    }
                    else
                    {
                        rankInfo.semType = 0;
                    }
                }
            }

            // The numbering below follows the order that RankInfoComparer(1) produces.
            // ArrayList.Sort is not stable, so entries the comparer treats as equal may change
            // order.
            rankInfoSet.Sort(new RankInfoComparer(1));
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // Ads get semPos 1, 2, 3… and seoPos 0, while organic entries get seoPos 1, 2, 3…
                // and semPos 0. Entries marked -1 get neither and keep earlier values.
                if (rankInfo.semType > 0)//tabsearch、对联广告
                {
                    rankInfo.seoPos = 0;
                    rankInfo.semPos = ++semPos;
                }
                else if (rankInfo.semType == 0)//不在第一和第三种搜索的匹配结果均归为0，防止出现未知或极个别不匹配的类型
                {
                    rankInfo.seoPos = ++seoPos;
                    rankInfo.semPos = 0;
                }
            }


            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // Every entry gets the same semNum. One trailing slash is removed from non-empty
                // URLs: "a.com/" becomes "a.com", and "a.com//" becomes "a.com/". Empty URLs are
                // skipped because indexing Length - 1 would fail on them.
                rankInfo.semNum = semNum;
                if (rankInfo.url != "")
                {
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                }
            }

            // 过滤掉第一模板匹配出来对联广告,只添加百度自然排名和第一模板匹配出来右侧广告（品牌专区）
            var result = new ArrayList();
            // semPos is renumbered across semType 4 and semType 1 entries, replacing the earlier
            // ad numbering. With two type-4 entries and one type-1 entry, they get 1, 2 and then
            // 3. Organic entries sit between the two groups in the output, and entries with any
            // other semType, including -1, are left out.
            int semSpecial = 0;
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                if( rankInfo.semType == 4) //百度左侧广告,对联广告
                {
                    semSpecial++;
                    rankInfo.semPos = semSpecial;
                    result.Add(rankInfo);
                }                    
            }
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                if (rankInfo.semType == 0)//在百度自然排名列表中
                {
                    result.Add(rankInfo);
                }
            }
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                if (rankInfo.semType == 1) //百度左侧广告, tabsearch
                {
                    semSpecial++;
                    rankInfo.semPos = semSpecial;
                    result.Add(rankInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a string of brace-delimited records on "},{" and restores the braces the split
        /// removed. For "{a},{b}", the pieces "{a" and "b}" become "{a}" and "{b}". It also strips
        /// font tags of one specific color and all backslashes from each piece.
        /// </summary>
        private static string[] dealInfo(string str)
        {
            string[] pieces = Regex.Split(str, "},{", RegexOptions.IgnoreCase);
            var info = new List<String>();
            foreach (string piece in pieces)
            {
                string item = piece;
                // Only the first and last pieces keep one of their braces after the split, so a
                // piece missing a brace gets one added here and a piece that still has it is left
                // alone.
                if (item.IndexOf("{") < 0)
                {
                    item = "{" + item;
                }
                if (item.IndexOf("}") < 0)
                {
                    item += "}";
                }
                item = item.Replace("<font color=#CC0000>", "");
                item = item.Replace("</font>", "");
                item = item.Replace("\\", "");
                info.Add(item);
            }
            return info.ToArray();
        }
    }
}
