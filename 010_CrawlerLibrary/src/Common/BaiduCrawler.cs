/*
 * Fetches Baidu search result pages for a keyword and turns their HTML into an ordered list of
 * RankInfo entries. Crawl and CrawlWithCookie build the query URL through GetUrl and hand it to
 * UtilHelper for download. Parse loads the HTML with HtmlAgilityPack, reads the result count and a
 * page count, and extracts entries from three page regions using XPath templates that the static
 * constructor loads once from XML files. It then passes the combined list to AnalyzeAll for
 * deduplication, position numbering and final ordering. The template documents are shared by every
 * instance and thread, while the three match flags are per-thread and are cleared at the start of
 * each Parse call.
 */
using System;
using System.Web;
using System.Linq;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using CrawlerLibrary.Entity;
using CrawlerLibrary.TemPlates;
using CrawlerLibrary.Interface;
using CrawlerLibrary.Utility;
using CrawlerLibrary.Common;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// 百度搜索引擎抓取类
    /// </summary>
    public class BaiduCrawler : ICrawler
    {
        /// <summary>
        /// Each flag records whether some template in its region's XML file produced entries during
        /// the current parse. ThreadStatic gives every thread its own copy, so Parse calls running
        /// on different threads do not overwrite each other's flags.
        /// </summary>
        [ThreadStatic]
        private static bool middleTemplateMatch;
        [ThreadStatic]
        private static bool leftTopTemplateMatch;
        [ThreadStatic]
        private static bool leftContentTemplateMatch;

        // 指定模板存储的XML文件的地址
        private static XmlDocument middleTemplateDoc;
        /// <summary>
        /// These documents are filled once by the static constructor and only read afterwards.
        /// Every Analyze method queries them with XPath, expecting template elements that hold
        /// containerPath and node children.
        /// </summary>
        private static XmlDocument leftTopTemplateDoc;
        private static XmlDocument leftContentTemplateDoc;

        // 静态函数进行加载
        static BaiduCrawler()
        {
            // The static constructor runs once, before the class is first used. If loading any
            // template file throws here, the runtime wraps the failure in a
            // TypeInitializationException, and every later use of the class fails.
            TemplateHelper templateHelper = new TemplateHelper();
            // The middle-region document is loaded from the file named leftMiddleTemplate.xml; the
            // other two files map to their fields by name.
            middleTemplateDoc = templateHelper.GetTempLate("leftMiddleTemplate.xml");
            leftTopTemplateDoc = templateHelper.GetTempLate("leftTopTemplate.xml");
            leftContentTemplateDoc = templateHelper.GetTempLate("leftContentTemplate.xml");
        }

        /// <summary>
        /// 抓取词的搜索结果
        /// </summary>
        /// <param name="kw">关键词</param>
        /// <returns>搜索引擎返回的结果集</returns>
        public string Crawl(Keyword kw)
        {
            // Page 1 selects the first-page query form in GetUrl, which has no pn offset.
            return Crawl(kw, 1);
        }

        /// <summary>
        /// 抓取词的搜索结果
        /// </summary>
        /// <param name="kw">关键词</param>
        /// <param name="pageNumber">页号</param>
        /// <returns>搜索引擎返回的结果集</returns>
        public string Crawl(Keyword kw, int pageNumber)
        {
            UtilHelper _crawlerHelper = new UtilHelper();
            // Both crawl methods decode the response as UTF-8, matching the ie=utf-8 parameter
            // that GetUrl puts in the query. They also pass the keyword's MyProxy value straight
            // to the download helper.
            string _encoding = "utf-8";
            string url = GetUrl(kw.KwName, pageNumber);
            return _crawlerHelper.Download(url, _encoding, kw.MyProxy);
        }

        /// <summary>
        /// 抓取词的搜索结果
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <param name="pageNumber">页号</param>
        /// <returns>搜索引擎返回的结果集</returns>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            UtilHelper _crawlerHelper = new UtilHelper();
            string _encoding = "utf-8";
            string url = GetUrl(keyword.KwName, pageNumber);
            // Differs from Crawl only in calling DownloadWithCookie; the URL and encoding are
            // built the same way.
            return _crawlerHelper.DownloadWithCookie(url, _encoding, keyword.MyProxy);
        }

        /// <summary>
        /// 生成URL
        /// </summary>
        /// <param name="kw">关键词</param>
        /// <param name="pageNo">页数</param>
        /// <returns>生成的URL</returns>
        private string GetUrl(string kw, int pageNo)
        {
            string url = "";

            // Baidu pages by item offset, not by page number: pn is (pageNo - 1) * 10, so page 3
            // gives pn=20. Page numbers of 1 or less, including 0 and negatives, all produce the
            // first-page form.
            if( pageNo > 1 )
            {
                // The host comes from the BaiduHost setting, with the public Baidu address as the
                // default. The keyword is URL-encoded as UTF-8 and inserted twice, as wd and as
                // oq.
                url = String.Format(HostSettings.Get("BaiduHost", "https://www.baidu.com") + "/s?wd={0}&pn={1}&oq={0}&ie=utf-8&usm=2&rsv_idx=1",
                                    HttpUtility.UrlEncode(kw, System.Text.Encoding.UTF8), (pageNo - 1) * 10);
            }
            else
            {
                url = String.Format(HostSettings.Get("BaiduHost", "https://www.baidu.com") + "/s?ie=utf-8&f=8&rsv_bp=1&rsv_idx=1&tn=baidu&wd={0}",
                                    HttpUtility.UrlEncode(kw, System.Text.Encoding.UTF8));
            }
            return url;
        }

        /// <summary>
        /// 解析搜索引擎返回的网页源代码
        /// </summary>
        /// <param name="html">返回的网页源代码</param>
        /// <returns>有序搜索数据集</returns>
        public KeywordResult Parse(string html)
        {
            // The flags are cleared before either early exit, so a value left by an earlier call
            // on this thread never carries over; each Analyze method sets its own flag again.
            middleTemplateMatch = false;
            leftTopTemplateMatch = false;
            leftContentTemplateMatch = false;

            // Null or empty HTML returns null rather than an empty KeywordResult, so callers must
            // check for null.
            if (string.IsNullOrEmpty(html)) return null;
            // A page containing the verification form is reported as an exception with a
            // too-frequent-access message, and no parsing is attempted.
            if (html.Contains("form action=\"http://verify.baidu.com/verify\""))
            {
                throw new Exception("访问过于频繁，输入验证码");
            }

            int totalResults = 0;         
            int totalPages = 0;
            KeywordResult result = new KeywordResult();

            // An ArrayList is used because AnalyzeMiddle returns one and AnalyzeAll takes and
            // returns one. Every element is a RankInfo, so the Cast at the end succeeds.
            ArrayList rankInfoSet = new ArrayList();
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);

            // Any exception from the analysis steps is rethrown as a new generic exception with a
            // fixed message and no inner exception. This includes null references from a missing
            // template element or attribute.
            try
            {
                totalResults = AnalyzeHeader(doc);

                // Left-top and left-content entries are merged by Util.CombineRankList, and the
                // middle entries are appended after them. This append order matters inside
                // AnalyzeAll: its first-organic search and title deduplication walk the list in
                // this order before it is sorted.
                List<RankInfo> rankInfoSetLeftTop = AnalyzeLeftTop(doc);
                List<RankInfo> rankInfoSetLeftContent = AnalyzeLeftContent(doc);
                List<RankInfo> newRankInfoSetLeft = Util.CombineRankList(rankInfoSetLeftTop, rankInfoSetLeftContent);
                rankInfoSet.AddRange(newRankInfoSetLeft);

                rankInfoSet.AddRange(AnalyzeMiddle(doc));
                totalPages = AnalyzeFooter(doc);
                // AnalyzeAll drops entries, so the returned list can be shorter than the sum of
                // the three regions.
                rankInfoSet = AnalyzeAll(rankInfoSet);
            }
            catch (Exception)
            {
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            result.TotalResults = totalResults;
            result.TotalPages = totalPages;
            result.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList(); ;
            return result;
        }

        /// <summary>
        /// 解析网页头部内容
        /// </summary>
        /// <param name="doc">网页htmlDocument</param>
        /// <returns>总结果数</returns>
        private int AnalyzeHeader(HtmlAgilityPack.HtmlDocument doc)
        {
            int totalResults = 0;
            // The count comes from the span with class nums. The surrounding Chinese text, the 个
            // suffix and thousands separators are removed, and what remains is parsed.
            HtmlAgilityPack.HtmlNode hBaiduNumNode = doc.DocumentNode.SelectSingleNode("//span[@class='nums']");

            if (hBaiduNumNode != null)
            {
                string numString = hBaiduNumNode.InnerText;

                // The first pass strips the prefix ending in 约 (about); for example
                // 百度为您找到相关结果约1,230个 becomes 1230. If that gives 0, the second pass strips the
                // prefix without 约, which covers pages that state an exact count.
                numString = numString.Replace("百度为您找到相关结果约", "");
                numString = numString.Replace("个", "");
                numString = numString.Replace(",", "");
                // TryParse sets totalResults to 0 when the remaining text is not a plain integer
                // or exceeds the int range, and that 0 triggers the second attempt.
                int.TryParse(numString, out totalResults);
                if (totalResults == 0)
                {
                    string exactNumString = hBaiduNumNode.InnerText;

                    exactNumString = exactNumString.Replace("百度为您找到相关结果", "");
                    exactNumString = exactNumString.Replace("个", "");
                    exactNumString = exactNumString.Replace(",", "");
                    int.TryParse(exactNumString, out totalResults);
                }
            }
            // Returns 0 when the span is missing or neither form parses.
            return totalResults;
        }

        /// <summary>
        /// 解析网页尾部内容
        /// </summary>
        /// <param name="doc">网页htmlDocument</param>
        /// <returns>总页数</returns>
        private int AnalyzeFooter(HtmlAgilityPack.HtmlDocument doc)
        {
            int totalPages = 0;
            // The pager text is not read. The result is 10 when the element with id page has more
            // than 10 child nodes, text nodes included, and 0 otherwise, including when that
            // element is missing.
            HtmlAgilityPack.HtmlNode hBaiduPageNode = doc.GetElementbyId("page");
            if (hBaiduPageNode != null)
            {
                if (hBaiduPageNode.ChildNodes.Count > 10)
                {
                    int.TryParse("10", out totalPages);
                }
            }
            return totalPages;
        }

        /// <summary>
        /// 解析网页左侧区域
        /// </summary>
        /// <param name="doc">网页htmlDocument</param>
        /// <returns>有序搜索数据集</returns>
        private List<RankInfo> AnalyzeLeftContent(HtmlAgilityPack.HtmlDocument doc)
        {
            // Templates are tried in document order. A template counts as matched once any of its
            // node entries selects result items. All node entries of that template are still
            // processed, and later templates are skipped.
            leftContentTemplateMatch = false;

            List<RankInfo> ret = new List<RankInfo>();

            // //template selects template elements at any depth of the file, in document order.
            XmlNodeList templateNodes = leftContentTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in templateNodes)
            {
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");

                // 根据配置xml文件内的模板节点的 containerPath路径字段，查找到对应的网页节点的内容产
                HtmlAgilityPack.HtmlNode containerNode = null;
                // A template may list several containerPath alternatives. The first XPath that
                // finds a node in the page is used, and a template where none is found is skipped.
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null) continue;

                // 根据模板节点 node 字段存储的内容，分解出具体的路径内容列表
                XmlNodeList nodes = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodes)
                {
                    // Each node entry lists alternative XPaths for the title, summary and URL.
                    // They are tried in the listed order for every result item below.
                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();

                    XmlNodeList titleNodes = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodes = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodes = node.SelectNodes("./url/urlPath");

                    foreach (XmlNode titlePathNode in titleNodes)
                    {
                        titlePathSet.Add(titlePathNode.InnerText);
                    }
                    foreach (XmlNode ideaPathNode in ideaNodes)
                    {
                        ideaPathSet.Add(ideaPathNode.InnerText);
                    }

                    foreach (XmlNode urlPathNode in urlNodes)
                    {
                        urlPathSet.Add(urlPathNode.InnerText);
                    }

                    // 根据每条结果进行分解，并将值赋到分析结果的变量
                    string resultItemString = node.SelectSingleNode("./nodePath").InnerText;

                    // nodePath is evaluated relative to the container, so each match is one result
                    // item. A node entry without a nodePath element throws a
                    // NullReferenceException here, which Parse turns into its generic error.
                    HtmlAgilityPack.HtmlNodeCollection resultNodes = containerNode.SelectNodes(resultItemString);
                    if (resultNodes == null) continue;

                    int index = 0;
                    foreach (HtmlAgilityPack.HtmlNode resultItemNode in resultNodes)
                    {
                        index++;
                        RankInfo rankInfoItem = new RankInfo();

                        // redWords - 搜索结果中出现的红词
                        List<string> redWords = new List<string>();

                        // 记录关键词和红词的相对位置，可以提取出红词相关的摘要内容
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        // Every entry from this region is marked as left-side and takes semType
                        // from the node entry's semType attribute; a missing attribute throws.
                        // seoPos starts at 0 until AnalyzeAll numbers it.
                        rankInfoItem.isLeft = 1;
                        rankInfoItem.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfoItem.seoPos = 0;

                        // 按照模型中的路径内容，分别获取标题、内容、url
                        int i = 0;
                        // Each do-while below tries the alternative paths in order and stops at
                        // the first match or when the list runs out, leaving null if nothing
                        // matched. The first path is always tried, so a node entry with no paths
                        // of a kind throws ArgumentOutOfRangeException on index 0.
                        HtmlAgilityPack.HtmlNode titleNode, ideaNode, urlNode;
                        // 获取标题
                        do
                        {
                            titleNode = resultItemNode.SelectSingleNode(titlePathSet[i]);
                            i++;
                            if (i >= titlePathSet.Count) break;
                        } while (titleNode == null);

                        // 获取摘要
                        i = 0;
                        do
                        {
                            ideaNode = resultItemNode.SelectSingleNode(ideaPathSet[i]);
                            i++;
                            if (i >= ideaPathSet.Count) break;
                        } while (ideaNode == null);

                        // 获取url地址
                        i = 0;
                        do
                        {
                            urlNode = resultItemNode.SelectSingleNode(urlPathSet[i]);
                            i++;
                            if (i >= urlPathSet.Count) break;
                        } while (urlNode == null);

                        // With no URL node, the URL becomes an empty string, so the string cleanup
                        // below never sees null.
                        if (urlNode != null)
                        {
                            rankInfoItem.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.url = "";
                        }

                        // The URL text is trimmed, &nbsp; and &amp; are replaced, and the text is
                        // cut at the first whitespace, so "a.com/x  more" becomes "a.com/x". An
                        // empty URL stays empty, because Split on an empty string returns one
                        // empty element.
                        rankInfoItem.url = rankInfoItem.url.Trim();
                        rankInfoItem.url = rankInfoItem.url.Replace("&nbsp;", " ");
                        rankInfoItem.url = rankInfoItem.url.Replace("&amp;", "&");
                        rankInfoItem.url = rankInfoItem.url.Split()[0];

                        if (titleNode != null)
                        {
                            rankInfoItem.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.Title = "";
                        }

                        if (ideaNode != null)
                        {
                            rankInfoItem.Idea = ideaNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.Idea = "";
                        }

                        // GetHostName is called even for an empty URL. Any exception it throws is
                        // replaced by a fixed placeholder host name text, so one bad URL does not
                        // fail the whole parse.
                        try
                        {
                            rankInfoItem.webName = UtilHelper.GetHostName(rankInfoItem.url);
                        }
                        catch (Exception)
                        {
                            rankInfoItem.webName = "无效的uri，无法分析的域名";
                        }

                        // 查找出红词列表,标题和摘要分别获取，并保存下每个红词的相对位置
                        HtmlAgilityPack.HtmlNodeCollection redWordsTitleNode = null;
                        HtmlAgilityPack.HtmlNodeCollection redWordsIdeaNode = null;
                        // The red attribute on the node entry's title and idea elements holds an
                        // XPath evaluated relative to the found title or summary node. A missing
                        // attribute throws, but only when the matching node was found.
                        if (titleNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsTitleNode = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        if (ideaNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsIdeaNode = ideaNode.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        // 在标题中查找出现的红词
                        if (redWordsTitleNode != null)
                        {
                            // Each highlighted word appears once in redWords, in first-seen order
                            // with title words before summary words. AddRedWordToList, however, is
                            // called for every occurrence, tagged 0 for title and 1 for summary.
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsTitleNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 0表示标题
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 0);
                            }
                        }
                        // 在摘要中查找出现的红词
                        if (redWordsIdeaNode != null)
                        {
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsIdeaNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 1表示摘要
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 1);
                            }
                        }

                        // rankPosition is the item's character offset in the source HTML.
                        // AnalyzeAll uses it both to order entries and to recognise the same item
                        // found through different templates or regions.
                        rankInfoItem.rankPosition = resultItemNode.StreamPosition;

                        rankInfoItem.RedWords = redWords;
                        rankInfoItem.RedWordsWithPos = redWordsWithPos;

                        ret.Add(rankInfoItem);
                    }
                    // Reached after every node entry that selected result items, so one such entry
                    // is enough to mark the template as matched.
                    leftContentTemplateMatch = true;
                }

                // Once one template has matched, later templates are not tried, even if they would
                // produce more entries.
                if (leftContentTemplateMatch == true)
                    break;
            }

            if (leftContentTemplateMatch != true)
            {
                ret.Clear();
            }
            // Returns an empty list, never null, when no template matched.
            return ret;
        }

        /// <summary>
        /// 解析网页左侧区域
        /// </summary>
        /// <param name="doc">网页htmlDocument</param>
        /// <returns>有序搜索数据集</returns>
        private List<RankInfo> AnalyzeLeftTop(HtmlAgilityPack.HtmlDocument doc)
        {
            // Same template walk as AnalyzeLeftContent over the left-top template file, but the
            // flag is cleared before each template. The URL is kept as found, without trimming or
            // cutting at whitespace.
            leftTopTemplateMatch = false;

            List<RankInfo> ret = new List<RankInfo>();

            XmlNodeList templateNodes = leftTopTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in templateNodes)
            {
                leftTopTemplateMatch = false;

                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");

                // 根据配置xml文件内的模板节点的 containerPath路径字段，查找到对应的网页节点的内容产
                HtmlAgilityPack.HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null) continue;

                // 根据模板节点 node 字段存储的内容，分解出具体的路径内容列表
                XmlNodeList nodes = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodes)
                {
                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();

                    XmlNodeList titleNodes = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodes = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodes = node.SelectNodes("./url/urlPath");

                    foreach (XmlNode titlePathNode in titleNodes)
                    {
                        titlePathSet.Add(titlePathNode.InnerText);
                    }
                    foreach (XmlNode ideaPathNode in ideaNodes)
                    {
                        ideaPathSet.Add(ideaPathNode.InnerText);
                    }

                    foreach (XmlNode urlPathNode in urlNodes)
                    {
                        urlPathSet.Add(urlPathNode.InnerText);
                    }

                    // 根据每条结果进行分解，并将值赋到分析结果的变量
                    string resultItemString = node.SelectSingleNode("./nodePath").InnerText;

                    // A node entry whose nodePath selects nothing is skipped and does not mark the
                    // template as matched.
                    HtmlAgilityPack.HtmlNodeCollection resultNodes = containerNode.SelectNodes(resultItemString);
                    if (resultNodes == null) continue;

                    int index = 0;
                    foreach (HtmlAgilityPack.HtmlNode resultItemNode in resultNodes)
                    {
                        index++;
                        RankInfo rankInfoItem = new RankInfo();

                        // redWords - 搜索结果中出现的红词
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        rankInfoItem.isLeft = 1;
                        // A missing semType attribute throws here, and Parse turns that into its
                        // generic error.
                        rankInfoItem.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfoItem.seoPos = 0;

                        // 按照模型中的路径内容，分别获取标题、内容、url
                        int i = 0;
                        HtmlAgilityPack.HtmlNode titleNode, ideaNode, urlNode;
                        // 获取标题
                        do
                        {
                            titleNode = resultItemNode.SelectSingleNode(titlePathSet[i]);
                            i++;
                            if (i >= titlePathSet.Count) break;
                        } while (titleNode == null);

                        // 获取摘要
                        i = 0;
                        do
                        {
                            ideaNode = resultItemNode.SelectSingleNode(ideaPathSet[i]);
                            i++;
                            if (i >= ideaPathSet.Count) break;
                        } while (ideaNode == null);

                        // 获取url地址
                        i = 0;
                        do
                        {
                            urlNode = resultItemNode.SelectSingleNode(urlPathSet[i]);
                            i++;
                            if (i >= urlPathSet.Count) break;
                        } while (urlNode == null);

                        if (urlNode != null)
                        {
                            rankInfoItem.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.url = "";
                        }

                        if (titleNode != null)
                        {
                            rankInfoItem.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.Title = "";
                        }

                        // When no summary node matches, Idea is not assigned here. AnalyzeAll
                        // checks Idea for null before cleaning it.
                        if (ideaNode != null)
                        {
                            rankInfoItem.Idea = ideaNode.InnerText;
                        }

                        // An empty URL gets an empty host name instead of the invalid-URI
                        // placeholder, and GetHostName is not called for it.
                        if (rankInfoItem.url != "")
                        {
                            try
                            {
                                rankInfoItem.webName = UtilHelper.GetHostName(rankInfoItem.url);
                            }
                            catch (Exception)
                            {
                                rankInfoItem.webName = "无效的uri，无法分析的域名";
                            }
                        }
                        else
                        {
                            rankInfoItem.webName = "";
                        }

                        // 查找出红词列表,标题和摘要分别获取，并保存下每个红词的相对位置
                        HtmlAgilityPack.HtmlNodeCollection redWordsTitleNode = null;
                        HtmlAgilityPack.HtmlNodeCollection redWordsIdeaNode = null;
                        if (titleNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsTitleNode = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        if (ideaNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsIdeaNode = ideaNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        // 在标题中查找出现的红词
                        if (redWordsTitleNode != null)
                        {
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsTitleNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 0表示标题
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 0);
                            }
                        }
                        // 在摘要中查找出现的红词
                        if (redWordsIdeaNode != null)
                        {
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsIdeaNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 1表示摘要
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 1);
                            }
                        }


                        // The character offset later lets AnalyzeAll match these entries against
                        // the same items found in other regions.
                        rankInfoItem.rankPosition = resultItemNode.StreamPosition;
                        rankInfoItem.RedWords = redWords;
                        rankInfoItem.RedWordsWithPos = redWordsWithPos;

                        ret.Add(rankInfoItem);
                    }
                    // Set after any node entry with result items, which ends the template loop
                    // below.
                    leftTopTemplateMatch = true;
                }

                if (leftTopTemplateMatch == true)
                    break;
            }

            if (leftTopTemplateMatch != true)
            {
                ret.Clear();
            }

            // Returns an empty list, never null, when no template matched.
            return ret;
        }

        /// <summary>
        /// 解析网页中间区域
        /// </summary>
        /// <param name="doc">网页htmlDocument</param>
        /// <returns>有序搜索数据集</returns>
        private ArrayList AnalyzeMiddle(HtmlAgilityPack.HtmlDocument doc)
        {
            // Walks the middle-region templates the same way but returns an ArrayList. It does not
            // assign semType or seoPos on its entries, so AnalyzeAll sees whatever RankInfo starts
            // them with. The URL is not normalised, and the host name is looked up even when the
            // URL is empty.
            middleTemplateMatch = false;
            ArrayList ret = new ArrayList();

            XmlNodeList templateNodes = middleTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in templateNodes)
            {
                middleTemplateMatch = false;

                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");

                // 根据配置xml文件内的模板节点的 containerPath路径字段，查找到对应的网页节点的内容产
                HtmlAgilityPack.HtmlNode containerNode = null;
                foreach (XmlNode containerPathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }

                if (containerNode == null) continue;

                // 根据模板节点 node 字段存储的内容，分解出具体的路径内容列表
                XmlNodeList nodes = templateNode.SelectNodes("./node");
                foreach (XmlNode node in nodes)
                {

                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();

                    XmlNodeList titleNodes = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodes = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodes = node.SelectNodes("./url/urlPath");

                    foreach (XmlNode titlePathNode in titleNodes)
                    {
                        titlePathSet.Add(titlePathNode.InnerText);
                    }

                    foreach (XmlNode ideaPathNode in ideaNodes)
                    {
                        ideaPathSet.Add(ideaPathNode.InnerText);
                    }

                    foreach (XmlNode urlPathNode in urlNodes)
                    {
                        urlPathSet.Add(urlPathNode.InnerText);
                    }

                    string resultItemString = node.SelectSingleNode("./nodePath").InnerText;
                    HtmlAgilityPack.HtmlNodeCollection resultNodes = containerNode.SelectNodes(resultItemString);
                    // A node entry whose nodePath selects nothing is skipped and does not count as
                    // a match.
                    if (resultNodes == null) continue;

                    int index = 0;
                    foreach (HtmlAgilityPack.HtmlNode resultItemNode in resultNodes)
                    {
                        index++;
                        RankInfo rankInfoItem = new RankInfo();

                        // redWords - 搜索结果中出现的红词
                        List<string> redWords = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        // Only isLeft is set here from the entry-type fields; semType comes
                        // neither from the template nor from this method.
                        rankInfoItem.isLeft = 1;

                        // 按照模型中的路径内容，分别获取标题、内容、url
                        int i = 0;
                        HtmlAgilityPack.HtmlNode titleNode, ideaNode, urlNode;
                        // 获取标题
                        do
                        {
                            titleNode = resultItemNode.SelectSingleNode(titlePathSet[i]);
                            i++;
                            if (i >= titlePathSet.Count) break;
                        } while (titleNode == null);

                        // 获取摘要
                        i = 0;
                        do
                        {
                            ideaNode = resultItemNode.SelectSingleNode(ideaPathSet[i]);
                            i++;
                            if (i >= ideaPathSet.Count) break;
                        } while (ideaNode == null);

                        // 获取url地址
                        i = 0;
                        do
                        {
                            urlNode = resultItemNode.SelectSingleNode(urlPathSet[i]);
                            i++;
                            if (i >= urlPathSet.Count) break;
                        } while (urlNode == null);

                        if (urlNode != null)
                        {
                            rankInfoItem.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.url = "";
                        }

                        if (titleNode != null)
                        {
                            rankInfoItem.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.Title = "";
                        }

                        if (ideaNode != null)
                        {
                            rankInfoItem.Idea = ideaNode.InnerText;
                        }
                        else
                        {
                            rankInfoItem.Idea = "";
                        }

                        try
                        {
                            // A failed host lookup gives the same placeholder text as in the
                            // left-content region.
                            rankInfoItem.webName = UtilHelper.GetHostName(rankInfoItem.url);
                        }
                        catch (Exception)
                        {
                            rankInfoItem.webName = "无效的uri，无法分析的域名";
                        }

                        // 查找出红词列表,标题和摘要分别获取，并保存下每个红词的相对位置
                        HtmlAgilityPack.HtmlNodeCollection redWordsTitleNode = null;
                        HtmlAgilityPack.HtmlNodeCollection redWordsIdeaNode = null;
                        if (titleNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsTitleNode = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        if (ideaNode != null)
                        {
                            // 根据模板节点信息中的红词字段格式化出红词可能出现的路径
                            redWordsIdeaNode = ideaNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        // 在标题中查找出现的红词
                        if (redWordsTitleNode != null)
                        {
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsTitleNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 0表示标题
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 0);
                            }
                        }
                        // 在摘要中查找出现的红词
                        if (redWordsIdeaNode != null)
                        {
                            foreach (HtmlAgilityPack.HtmlNode redWordsItemNode in redWordsIdeaNode)
                            {
                                if (!redWords.Contains(redWordsItemNode.InnerText))
                                {
                                    redWords.Add(redWordsItemNode.InnerText);
                                }

                                // 计算该红词的位置, 1表示摘要
                                UtilHelper.AddRedWordToList(redWordsWithPos, redWordsItemNode.InnerText, 1);
                            }
                        }



                        // rankPosition lets these entries be sorted into page order together with
                        // the left-region entries.
                        rankInfoItem.rankPosition = resultItemNode.StreamPosition;

                        rankInfoItem.RedWords = redWords;
                        rankInfoItem.RedWordsWithPos = redWordsWithPos;

                        ret.Add(rankInfoItem);
                    }
                    // One node entry with result items marks the whole template as matched.
                    middleTemplateMatch = true;
                }

                // Later middle templates are skipped after the first match.
                if (middleTemplateMatch == true)
                    break;
            }

            if (middleTemplateMatch != true)
            {
                ret.Clear();
            }

            // Returns an empty ArrayList, never null, when nothing matched.
            return ret;
        }



        /// <summary>
        /// 解析各个区域的结果内容
        /// </summary>
        /// <param name="rankInfoSet">待解析的结果集</param>
        /// <returns></returns>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            // Runs several passes over the combined entries. It finds the first semType 0
            // position, marks duplicates, cleans text, resolves deferred entries and sorts by
            // rankPosition. It then numbers the positions, trims a trailing slash and rebuilds the
            // list in a fixed group order.
            int semPos = 0;
            // num counts distinct titles among entries with semType above 0; every returned entry
            // gets it as semNum.
            int num = 0;
            int seoPos = 0;

            List<string> addedTitle = new List<string>();
            List<long> addedPosition = new List<long>();

            // Stays -1 when no entry has semType 0. Stream offsets are never negative, so every
            // repeated title then counts as lying after it.
            long leftShowPosition = -1; 
            foreach (RankInfo rankInfoItem in rankInfoSet) // 找到语义左侧的头部位置
            {
                if (rankInfoItem.semType == 0)
                {
                    leftShowPosition = rankInfoItem.rankPosition;
                    break;
                }
            }

            // 1.判断去重3，挤出6  
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                //对语义类型且title相同的去重，排名靠后的类型id标为-1
                if (rankInfoItem.semType > 0)
                {
                    // A title seen for the first time is counted wherever it sits. A repeat is
                    // marked -1 only if it lies after leftShowPosition, so repeats above that
                    // point keep their type. Example: title A at 100 and again at 900, with
                    // leftShowPosition 500, gives num 1 and semType -1 on the second entry.
                    if (!addedTitle.Contains(rankInfoItem.Title))
                    {
                        num++;
                        addedTitle.Add(rankInfoItem.Title);
                    }
                    else
                    {
                        if (rankInfoItem.rankPosition > leftShowPosition)
                        {
                            rankInfoItem.semType = -1;
                        }
                    }
                }
                else // 对左侧SEO的去重-1表示重复，-2表示不是位置真实，需要再计算一遍
                {
                    // Entries marked -2 are left for the second pass, so they are checked only
                    // after every other organic position has been recorded. Any other value of 0
                    // or below is rewritten: the first entry at a given rankPosition becomes 0,
                    // and later ones at the same position become -1.
                    if (rankInfoItem.semType != -2)
                    {
                        if (addedPosition.Contains(rankInfoItem.rankPosition)) // 如果索引位置相同，去重
                        {
                            rankInfoItem.semType = -1;
                        }
                        else
                        {
                            addedPosition.Add(rankInfoItem.rankPosition);
                            rankInfoItem.semType = 0;
                        }
                    }
                }

                // 去除双引号，避免入库失败
                if (rankInfoItem.Title!=null)
                {
                    rankInfoItem.Title = rankInfoItem.Title.Replace("\"","");
                }
                if (rankInfoItem.Idea!=null)
                {
                    rankInfoItem.Idea = rankInfoItem.Idea.Replace("\"", "");
                    // Only Idea goes through the HTML special-character conversion; Title only has
                    // its double quotes removed.
                    rankInfoItem.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfoItem.Idea);
                }
            }
            // 2. 将挤出6判断重复，否者加入
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                // A deferred entry becomes -1 when a semType 0 entry already holds its
                // rankPosition, and becomes 0 otherwise.
                if (rankInfoItem.semType == -2) 
                {
                    if (addedPosition.Contains(rankInfoItem.rankPosition))
                    {
                        rankInfoItem.semType = -1;
                    }
                    else
                    {
                        rankInfoItem.semType = 0;
                    }
                }
            }
            

            // 参数为1表示按照rankPosition排序
            rankInfoSet.Sort(new RankInfoComparer(1));

            // Numbering follows page order after the sort. Entries above 0 get semPos 1, 2, 3 and
            // so on with seoPos 0, and semType 0 entries get seoPos 1, 2, 3 and so on with semPos
            // 0. Entries marked -1 keep their earlier values. Example: sorted types 1, 0, 0, 4
            // give semPos 1, 0, 0, 2 and seoPos 0, 1, 2, 0.
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                if (rankInfoItem.semType > 0)
                {
                    rankInfoItem.seoPos = 0;
                    rankInfoItem.semPos = ++semPos;
                }
                else if (rankInfoItem.semType == 0)
                {
                    rankInfoItem.seoPos = ++seoPos;
                    rankInfoItem.semPos = 0;
                }
            }

            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                rankInfoItem.semNum = num;
                // One trailing slash is removed from each non-empty URL, so "a.com/x/" becomes
                // "a.com/x" and "a.com//" keeps one slash. Empty URLs are skipped, because
                // indexing Length - 1 would throw on them.
                if (rankInfoItem.url != "")
                    rankInfoItem.url = 
                        rankInfoItem.url[rankInfoItem.url.Length - 1] == '/' ? rankInfoItem.url.Remove(rankInfoItem.url.Length - 1) : rankInfoItem.url;
            }

            // The returned list holds only semType 4 entries, then 0, then 1, each group in sorted
            // order. Entries marked -1 and any other type are dropped. One counter renumbers
            // semPos across the 4 and 1 groups, overwriting the earlier numbers, so types 4, 0, 1,
            // 1 end with semPos 1, 0, 2, 3.
            ArrayList newRankInfoSet = new ArrayList();
            int k = 0;
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                if (rankInfoItem.semType == 4)
                {
                    k++;
                    rankInfoItem.semPos = k;
                    newRankInfoSet.Add(rankInfoItem);
                }
            }
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                if (rankInfoItem.semType == 0)
                    newRankInfoSet.Add(rankInfoItem);
            }
            foreach (RankInfo rankInfoItem in rankInfoSet)
            {
                if (rankInfoItem.semType == 1)
                {
                    k++;
                    rankInfoItem.semPos = k;
                    newRankInfoSet.Add(rankInfoItem);
                }
            }
            return newRankInfoSet;
        }


        // 百度特殊的处理, 
        private static string[] dealInfo(string str)
        {
            // Splits a brace-delimited list on "},{" and puts back the brace each piece lost, so
            // "{a},{b}" yields "{a}" and "{b}". An empty input yields one piece, "{}".
            string[] pieces = System.Text.RegularExpressions.Regex.Split(str, "},{", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            List<string> ret = new List<string>();
            foreach (string s in pieces)
            {
                var item = s;
                if (s.IndexOf("{") < 0)
                {
                    item = "{" + item;
                }
                if (s.IndexOf("}") < 0)
                {
                    item = item + "}";
                }
                // Highlighting font tags and every backslash are then removed from each piece.
                item = item.Replace("<font color=#CC0000>", "");
                item = item.Replace("</font>", "");
                item = item.Replace("\\", "");
                ret.Add(item);
            }

            return ret.ToArray();
        }

    }
}
