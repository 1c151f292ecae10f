/*
 * Fetches Sogou mobile search pages for a keyword and parses the HTML into ranked result records
 * plus at most one left brand link. Four XML template documents, loaded once by the static
 * constructor, drive extraction. Each template gives fallback container XPaths and node entries
 * with fallback title, idea and url paths, plus semType, red and removeidea attributes. Parse runs
 * AnalyzeTop and AnalyzeDown, merges them with Util.CombineRankList, appends AnalyzeMiddle, reads
 * the brand link, and then AnalyzeAll numbers the entries. The rank analyzers share a per-thread
 * match flag and may delete idea nodes from the one shared document, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;
using CrawlerLibrary.TemPlates;
using CrawlerLibrary.Utility;
using HtmlAgilityPack;
using System.Text;
using System.Collections;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Keeps no instance fields, so instances differ in nothing. The template documents are static,
    /// and the match flag has one copy per thread, so parses on different threads don't overwrite
    /// each other's match state.
    /// </summary>
    public class SogouMobileCrawler : ICrawler
    {
        /// <summary>
        /// 是否匹配上正常网页模板
        /// </summary>
        [ThreadStatic]
        static bool topContentTemplateMatch;

        /// <summary>
        /// Rank templates for AnalyzeTop, AnalyzeMiddle and AnalyzeDown respectively. The static
        /// constructor sets them once, and after that the code only queries them with SelectNodes
        /// and SelectSingleNode and never modifies them.
        /// </summary>
        private static XmlDocument topTemplateDoc;
        private static XmlDocument middleTemplateDoc;
        private static XmlDocument downTemplateDoc;

        /// <summary>
        /// Template for AnalyzeLeftBrandLink. Its node entries use the same nodePath/title/idea/url
        /// layout as the rank templates, but no semType, red or removeidea attributes are read from
        /// it.
        /// </summary>
        private static XmlDocument brandlinkTemplateDoc;

        /// <summary>
        /// Runs once, before the first use of the type. If loading any template throws, the runtime
        /// wraps the error in a TypeInitializationException and does not rerun the static
        /// constructor, so every later use of SogouMobileCrawler fails the same way.
        /// </summary>
        static SogouMobileCrawler()
        {
            TemplateHelper tHelper = new TemplateHelper();
            topTemplateDoc = tHelper.GetTempLate("sogouMobileTopTemplate.xml");
            middleTemplateDoc = tHelper.GetTempLate("sogouMobileMiddleTemplate.xml");
            downTemplateDoc = tHelper.GetTempLate("sogouMobileDownTemplate.xml");

            brandlinkTemplateDoc = tHelper.GetTempLate("sogouMobileBrandLinkTemplate.xml");
        }

        /// <summary>
        /// Builds the first-page URL (no p parameter) and fetches it through DownloadMobile. The
        /// paged overload below uses Download and CrawlWithCookie uses DownloadWithCookie, so the
        /// three methods differ in the download helper rather than in the URL shape.
        /// </summary>
        public string Crawl(Keyword keyword)
        {
            UtilHelper uHelper = new UtilHelper();
            string encoding = "utf-8";
            string geturl = string.Empty;

            // The host is read from HostSettings on every call and falls back to the literal
            // default. The keyword is form-encoded as UTF-8, so a keyword "a b" becomes
            // keyword=a+b.
            geturl = string.Format(HostSettings.Get("SogouMobileHost", "http://wap.sogou.com") + "/web/searchList.jsp?keyword={0}", HttpUtility.UrlEncode(keyword.KwName, System.Text.Encoding.GetEncoding("utf-8")));

            return uHelper.DownloadMobile(geturl, encoding, keyword.MyProxy);
        }
        /// <summary>
        /// Page numbers of 1 or less, including 0 and negatives, all produce the first-page URL
        /// without p. Only values above 1 add the parameter; for example, page 3 appends &amp;p=3.
        /// </summary>
        public string Crawl(Keyword keyword, int pageNumber)
        {
            UtilHelper uHelper = new UtilHelper();
            string encoding = "utf-8";
            string geturl = string.Empty;
            if (pageNumber > 1)
            {
                geturl = string.Format(HostSettings.Get("SogouMobileHost", "http://wap.sogou.com") + "/web/searchList.jsp?keyword={0}&p={1}", HttpUtility.UrlEncode(keyword.KwName, System.Text.Encoding.GetEncoding("utf-8")), pageNumber);
            }
            else
            {
                geturl = string.Format(HostSettings.Get("SogouMobileHost", "http://wap.sogou.com") + "/web/searchList.jsp?keyword={0}", HttpUtility.UrlEncode(keyword.KwName, System.Text.Encoding.GetEncoding("utf-8")));
            }

            // Unlike Crawl(keyword), this goes through Download rather than DownloadMobile, even
            // for page 1.
            return uHelper.Download(geturl, encoding, keyword.MyProxy);
        }

        /// <summary>
        /// Fetches a numbered result page like Crawl(keyword, pageNumber), through the cookie
        /// download path.
        /// </summary>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            UtilHelper uHelper = new UtilHelper();
            // Builds the same URL as Crawl(keyword, pageNumber), but by concatenation. Keyword "a
            // b" with page 2 gives /web/searchList.jsp?keyword=a+b&p=2 after the host, and page 1
            // or less stops after the keyword.
            string geturl = HostSettings.Get("SogouMobileHost", "http://wap.sogou.com") + "/web/searchList.jsp?keyword=" + HttpUtility.UrlEncode(keyword.KwName, System.Text.Encoding.UTF8);
            if (pageNumber > 1)
            {
                geturl += "&p=" + pageNumber;
            }
            return uHelper.DownloadWithCookie(geturl, "utf-8", keyword.MyProxy);
        }

        /// <summary>
        /// Turns one result page into a KeywordResult. Null or empty input yields null rather than
        /// an empty result, and a page lacking "&lt;body" raises the verification-code exception.
        /// Any failure inside the analyzers is rethrown as one generic parse exception.
        /// </summary>
        public KeywordResult Parse(string html)
        {
            // Callers must handle a null return here, because no KeywordResult is built for
            // missing input.
            if (string.IsNullOrEmpty(html))
                return null;

            // The check is a case-sensitive substring test, so a page written with "<BODY" is also
            // treated as the verification page. It runs before any HTML parsing.
            if (!html.Contains("<body"))
            {
                throw new Exception("访问过于频繁，输入验证码");
            }

            KeywordResult crawlResult = new KeywordResult();

            // ArrayList is used because AnalyzeMiddle returns a non-generic ICollection. Both sets
            // are converted to typed lists at the end of Parse.
            ArrayList rankInfoSet = new ArrayList();// 搜索结果
            ArrayList brandLinkSet = new ArrayList();//本行业品牌推广信息

            // 加载html页面
            HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
            // This one document is shared by every analyzer below. AnalyzeTop and AnalyzeDown can
            // remove idea nodes from it, so analyzers that run later see the pruned tree.
            htmlDoc.LoadHtml(html);

            // Arguments are evaluated left to right, so AnalyzeTop runs before AnalyzeDown, and
            // both run before AnalyzeMiddle; each resets the shared match flag on entry. Any
            // exception in this block, such as a missing template attribute, an empty path list or
            // a failed node removal, is replaced by one generic exception, and the original detail
            // is lost.
            try
            {
                // 分别处理顶部/内容区域,下面/右边内容
                rankInfoSet.AddRange(Util.CombineRankList(AnalyzeTop(htmlDoc), AnalyzeDown(htmlDoc)));
                // Middle results go after the merged top/down list regardless of where they sit in
                // the page, and AnalyzeAll numbers entries in this list order.
                rankInfoSet.AddRange(AnalyzeMiddle(htmlDoc));

                // Returns null when no brand-link template yields an element, hence the null
                // check; otherwise it returns a one-element list.
                ArrayList leftRankInfoSet = AnalyzeLeftBrandLink(htmlDoc);

                if (leftRankInfoSet != null)
                    brandLinkSet.AddRange(leftRankInfoSet);

                // 对整体结果文章排序
                rankInfoSet = AnalyzeAll(rankInfoSet);

            }
            catch (Exception)
            {
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            // The casts hold because the rank list receives only RankInfo objects from the
            // analyzers and the brand list only BrandLink objects. These conversions run outside
            // the try, so an error here would not be turned into the generic message.
            crawlResult.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList();
            crawlResult.BrandLinkList = brandLinkSet.Cast<BrandLink>().ToList();

            // 返回结果
            return crawlResult;
        }

        /// <summary>
        /// Numbers the combined list in order, in place. Entries with semType above 0 get
        /// consecutive semPos values and seoPos 0, and entries with semType 0 get consecutive
        /// seoPos values and semPos 0. For semTypes [1, 0, 2, 0], the result is semPos 1, 0, 2, 0
        /// and seoPos 0, 1, 0, 2, and every entry gets semNum 2.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            // 开始分析所有结果
            int semPos = 0;
            int semNum = 0;
            int seoPos = 0;

            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // A negative semType matches neither branch. That entry keeps the seoPos of 0 set
                // by its analyzer and whatever semPos it already had, and it advances neither
                // counter.
                if (rankInfo.semType > 0)
                {
                    rankInfo.seoPos = 0;

                    rankInfo.semPos = ++semPos;
                    semNum++;
                }
                else if (rankInfo.semType == 0)
                {
                    rankInfo.seoPos = ++seoPos;

                    rankInfo.semPos = 0;
                }
            }


            // A second pass is needed because semNum is the final count, known only after the
            // first loop finishes. Idea text is also unescaped here, once per entry, after all
            // analyzers have finished.
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                rankInfo.semNum = semNum;
                // The empty check guards the last-character index. Only one trailing slash is
                // dropped, so "a.com/" becomes "a.com" while "a.com//" becomes "a.com/". Every
                // analyzer assigns url a string, so it is not null by this point.
                if (rankInfo.url != "")
                {
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                }
                // 将html转义符转化为正常字符串
                rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
            }

            // Returns the same ArrayList it was given; the RankInfo objects inside were changed in
            // place.
            return rankInfoSet;
        }

        /// <summary>
        /// Extracts result blocks using downTemplateDoc and marks them isLeft 0. Templates are
        /// tried in document order. The first template whose container is found and at least one of
        /// whose node paths matches anything supplies all the results, and later templates are
        /// ignored.
        /// </summary>
        private List<RankInfo> AnalyzeDown(HtmlAgilityPack.HtmlDocument doc)
        {
            // Resetting matters: without it, a true value left by AnalyzeTop, which runs just
            // before on the same thread, would stop the search at the first template whose
            // container exists, even if none of its nodes matched.
            topContentTemplateMatch = false;

            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList templates = downTemplateDoc.SelectNodes("//template");

            #region " 遍历各种模板 "
            foreach (XmlNode template in templates)
            {
                // containerPath entries are alternatives tried in order. The first XPath that
                // finds a node anywhere in the document becomes the root for every nodePath of
                // this template.
                XmlNodeList containerPaths = template.SelectNodes("./containerPath");

                /// 容器节点
                HtmlNode containerNode = null;

                foreach (XmlNode containerPath in containerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPath.InnerText);
                    // 找到对应node节点
                    if (containerNode != null)
                    {
                        break;//退出容器搜索
                    }
                }
                // No container alternative matched, so this template cannot apply and the next
                // template is tried.
                if (containerNode == null)
                {
                    continue;  //根据容器节点没有搜到此模板需要的容器节点
                }
                // 根据模板分析该页面
                XmlNodeList nodes = template.SelectNodes("./node");
                // 查找结果节点，每种结果类型对应一个 node 节点
                foreach (XmlNode node in nodes)
                {
                    #region " 获取title/idea/url节点，从上到下进行查找（查找到的第一个节点即为目标节点）"

                    // Each node entry lists fallback XPaths for title, idea and url. The do-while
                    // lookups below index these lists at 0 before checking their length, so every
                    // node entry needs at least one path of each kind; otherwise the lookup throws
                    // and Parse reports its generic error.
                    List<string> titleList = new List<string>();
                    List<string> ideaList = new List<string>();
                    List<string> urlList = new List<string>();

                    XmlNodeList titleNodeList = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodeList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodeList = node.SelectNodes("./url/urlPath");
                    foreach (XmlNode nodeTemp in titleNodeList)
                    {
                        titleList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in ideaNodeList)
                    {
                        ideaList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in urlNodeList)
                    {
                        urlList.Add(nodeTemp.InnerText);
                    }
                    #endregion

                    #region " 获取父级HTML节点列表，开始依次分析，寻找大的节点 "
                    // nodePath is required. Without it, SelectSingleNode returns null and reading
                    // InnerText throws, which Parse turns into its generic error.
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;

                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);
                    // HtmlAgilityPack's SelectNodes gives null, not an empty collection, when
                    // nothing matches. Such a node entry is skipped and does not mark the template
                    // as matched.
                    if (nodeCollection == null)
                    {
                        continue;
                    }
                    int position = 0;

                    //每一条搜索结果，主要基于模板，依次遍历，寻找 title/idea/url 并存储
                    foreach (HtmlNode htmlNode in nodeCollection)
                    {

                        #region " 分析容器内元素 "
                        position++;

                        RankInfo rankInfo = new RankInfo();


                        List<string> htmlKeyWords = new List<string>();
                        Dictionary<string, List<int>> HTMLKeyWordsWithPosition = new Dictionary<string, List<int>>();

                        // AnalyzeTop sets 1 for the same kind of record, and AnalyzeMiddle leaves
                        // this field unassigned.
                        rankInfo.isLeft = 0;

                        // semType must be present on the node entry and parse as an integer. It is
                        // copied to every result of this entry and later decides which counter
                        // AnalyzeAll advances.
                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        #region " 依次尝试获取 title/idea/url 直到不为空 "
                        // Tries the title paths in order and keeps the first hit. With paths [A,
                        // B]: A misses, owner becomes 1 and the loop repeats. B is tried, owner
                        // becomes 2, which equals the count, so the loop stops with B's result,
                        // null or not.
                        int owner = 0;
                        HtmlNode titleNode;
                        do
                        {
                            titleNode = htmlNode.SelectSingleNode(titleList[owner]);
                            owner++;
                            if (owner >= titleList.Count) break;
                        } while (titleNode == null);
                        #endregion

                        #region " 获取摘要信息 "
                        owner = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = htmlNode.SelectSingleNode(ideaList[owner]);
                            owner++;
                            if (owner >= ideaList.Count) break;
                        } while (ideaNode == null);
                        #endregion

                        #region " 获取Url网址 "
                        owner = 0;
                        HtmlNode urlNode;
                        do
                        {
                            // A url match whose text is empty or is just the label "推广" is
                            // discarded and the next path is tried, so a label occupying the url
                            // slot is not taken as the address. If every path ends that way, url
                            // becomes empty.
                            urlNode = htmlNode.SelectSingleNode(urlList[owner]);
                            if (urlNode != null)//不为空时判断是否为空
                            {
                                if (String.IsNullOrEmpty(urlNode.InnerText) || urlNode.InnerText == "推广")
                                {
                                    urlNode = null;
                                }
                            }
                            owner++;
                            if (owner >= urlList.Count) break;
                        } while (urlNode == null);
                        #endregion

                        #region " 对url地址进行预处理 "
                        // 网址前面有四个空格，应该是里面有其他标签，会占用相应的位置，不过可以去掉，因为使用的是InnerText
                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        // Cleanup trace: "  m.a.com/x&amp;y 2KB " is trimmed, &amp; becomes &, and
                        // splitting with an empty separator array splits on whitespace, so
                        // "m.a.com/x&y" is kept. Trimming first matters, because leading spaces
                        // would make the first split element empty. &nbsp; is turned into a space
                        // so that it splits too.
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");

                        // 去除空格
                        rankInfo.url = rankInfo.url.Split(new char[0])[0];
                        #endregion

                        #region " 获取标题与摘要信息 "
                        // Idea is assigned only when a title was found. With no title, Title
                        // becomes empty and Idea is left as RankInfo created it, and AnalyzeAll
                        // still passes that value to the unescaping helper.
                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText;

                                #region " 按模板设置从标题中移除摘要节点 "
                                // When the title element has removeidea="true", the idea node is
                                // detached from the title node before the title text is read, so
                                // the title does not repeat the snippet. This edits the shared
                                // document, so later analyzers no longer find that idea node
                                // there. The attribute must exist whenever an idea is found, and
                                // the idea must be a direct child of the title node.
                                if (node.SelectSingleNode("./title").Attributes["removeidea"].Value.Equals("true"))
                                {
                                    titleNode.RemoveChild(ideaNode);
                                }
                                #endregion

                            }
                            else
                            {
                                rankInfo.Idea = "";
                            }
                            // Read after the optional removal, so in that case it excludes the
                            // snippet text.
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }

                        #endregion

                        #region " 获取网站主域名 "
                        try
                        {
                            // Any exception from GetHostName is swallowed and the fixed fallback
                            // text is stored instead, so one bad url does not abort the whole
                            // page.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }
                        #endregion

                        #region " 分析关键词变红情况 "
                        HtmlNodeCollection titleKeyWordCollection = null;
                        if (titleNode != null)
                        {
                            // The title element's red attribute is an XPath evaluated relative to
                            // the title node to find highlighted words. It runs after the idea
                            // removal, so highlights inside a removed snippet count only on the
                            // idea side. The attribute is required once a title is found.
                            titleKeyWordCollection = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaKeyWordCollection = null;
                        if (ideaNode != null)
                        {
                            ideaKeyWordCollection = ideaNode.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        #endregion

                        #region " 全文关键字红色情况 "
                        // 添加标题关键词（保证不重复）	
                        if (titleKeyWordCollection != null)
                        {
                            foreach (HtmlNode titleKeyWord in titleKeyWordCollection)
                            {
                                // RedWords keeps each highlighted text once, in first-seen order.
                                // AddRedWordToList below, by contrast, is called for every
                                // occurrence and tagged 0 for the title.
                                if (!htmlKeyWords.Contains(titleKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(titleKeyWord.InnerText);
                                }

                                #region " 保存坐标信息 "
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, titleKeyWord.InnerText, 0);
                                #endregion
                            }
                        }
                        // 添加打招摘要信息关键词（保证不重复）
                        if (ideaKeyWordCollection != null)
                        {
                            foreach (HtmlNode ideaKeyWord in ideaKeyWordCollection)
                            {
                                if (!htmlKeyWords.Contains(ideaKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(ideaKeyWord.InnerText);
                                }

                                #region " 保存坐标信息 "
                                // Idea highlights go into the same two structures tagged 1. A word
                                // highlighted in both title and idea therefore appears once in
                                // RedWords but is passed to AddRedWordToList with both 0 and 1.
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, ideaKeyWord.InnerText, 1);
                                #endregion
                            }
                        }
                        #endregion

                        // 获取排名
                        rankInfo.rankPosition = htmlNode.StreamPosition;

                        #region " 全文关键词红色情况 "
                        // Both collections are created fresh for each result, so highlights never
                        // carry over from one result to the next.
                        rankInfo.RedWords = htmlKeyWords;
                        rankInfo.RedWordsWithPos = HTMLKeyWordsWithPosition;
                        #endregion

                        // rankPosition was taken from the node's StreamPosition, its character
                        // offset in the parsed HTML. This lets results from different analyzers be
                        // compared by where they appear on the page.
                        rankInfoSet.Add(rankInfo);

                        #endregion
                    }

                    /// 匹配上此模板
                    topContentTemplateMatch = true;
                    #endregion
                }

                // The flag is set after any node entry of this template matched elements, even if
                // their titles came out empty. All of the template's node entries have already run
                // by this point, and the template search stops here.
                if (topContentTemplateMatch)
                {
                    // 使用当前结果，退出节点搜索
                    break;
                }
            }

            // 没有找到匹配的模板，清空取得的结果集
            if (!topContentTemplateMatch)
            {
                // No template matched, so an empty list is returned rather than null.
                rankInfoSet.Clear();
            }

            #endregion

            return rankInfoSet;
        }

        /// <summary>
        /// Finds the brand link with brandlinkTemplateDoc, using the same container and node
        /// fallbacks as the rank analyzers. It returns as soon as one element is found: the first
        /// matching element of the first matching node entry in the first usable template, wrapped
        /// in a one-element ArrayList. It returns null when nothing matches.
        /// </summary>
        private ArrayList AnalyzeLeftBrandLink(HtmlAgilityPack.HtmlDocument doc)
        {
            // 左侧品牌推广
            XmlNodeList templates = brandlinkTemplateDoc.SelectNodes("//template");

            #region " 遍历各种模板，将符合某种模板的HTML放入指定模板Node里 "
            // Unlike in the rank analyzers, missing parts of this template lead to skipping rather
            // than to an exception.
            if (templates == null) return null;

            foreach (XmlNode templateForeach in templates)
            {
                // 容器节点
                HtmlNode containerNode = null;
                XmlNodeList conPath = templateForeach.SelectNodes("./containerPath");
                if (conPath == null)
                {
                    continue;
                }
                foreach (XmlNode containerPath in conPath)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPath.InnerText);

                    if (containerNode != null)
                    {
                        break;
                    }
                }
                // 根据容器节点没有搜到此模板需要的容器节点
                if (containerNode == null)
                {
                    continue;
                }
                // 根据模板分析该页面

                XmlNodeList nodes = templateForeach.SelectNodes("./node");
                if (nodes == null)
                {
                    continue;
                }
                // 查找结果节点
                foreach (XmlNode node in nodes)
                {
                    XmlNode nodeNode = node.SelectSingleNode("./nodePath");
                    XmlNodeList titleNodeList = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodeList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodeList = node.SelectNodes("./url/urlPath");

                    // A node entry lacking nodePath is skipped here instead of throwing, as it
                    // would in the rank analyzers.
                    if (nodeNode == null || titleNodeList == null || ideaNodeList == null || urlNodeList == null)
                    {
                        continue;
                    }

                    #region " 获取父级HTML节点列表，开始依次分析，寻找左侧品牌推广 "

                    string nodePath = nodeNode.InnerText;


                    #region " 获取title/idea/url节点（从上到下进行查找，查找到的第一个节点即为目标节点）"
                    // Path lists are gathered with LINQ. Because the lookups below use foreach, an
                    // empty list just leaves the node null instead of throwing.
                    List<string> titleList = titleNodeList.Cast<XmlNode>().Select(titleTemplateNode => titleTemplateNode.InnerText).ToList();
                    List<string> ideaList = ideaNodeList.Cast<XmlNode>().Select(ideaTemplateNode => ideaTemplateNode.InnerText).ToList();
                    List<string> urlList = urlNodeList.Cast<XmlNode>().Select(urlTemplateNode => urlTemplateNode.InnerText).ToList();
                    #endregion

                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);
                    if (nodeCollection == null)
                    {
                        continue;
                    }

                    int position = 1;//左侧品牌推广只记录第一个
                    foreach (HtmlNode htmlNode in nodeCollection)
                    {
                        #region " 基于容器目标节点，进一步分析，获取左侧品牌推广信息 "

                        // IsLeft and Position are fixed at 1 because at most one brand link is
                        // ever produced.
                        BrandLink linkMessage = new BrandLink { IsLeft = 1, Position = 1 };

                        // 查找title节点
                        HtmlNode titleNode = null;
                        // First-hit search over the title paths. nodePath is overwritten from here
                        // on, but nodeCollection was already computed from its earlier value.
                        foreach (string titleTemp in titleList)
                        {
                            nodePath = titleTemp;
                            titleNode = htmlNode.SelectSingleNode(nodePath);
                            if (titleNode != null)
                            {
                                break;
                            }
                        }
                        // 查找idea节点
                        HtmlNode ideaNode = null;
                        foreach (string ideaTemp in ideaList)
                        {
                            nodePath = ideaTemp;
                            ideaNode = htmlNode.SelectSingleNode(nodePath);
                            if (ideaNode != null)
                            {
                                break;
                            }
                        }
                        // 查找url节点
                        HtmlNode urlNode = null;
                        foreach (string urlTemp in urlList)
                        {
                            nodePath = urlTemp;
                            urlNode = htmlNode.SelectSingleNode(nodePath);
                            if (urlNode != null)
                            {
                                break;
                            }
                        }

                        // Title and Idea are trimmed here, unlike in the rank analyzers. The url
                        // gets the same trim, entity replacement and split-on-whitespace cleanup,
                        // but no filtering of empty or label text.
                        linkMessage.Title = (titleNode != null ? titleNode.InnerText.Trim() : string.Empty);
                        linkMessage.Idea = (ideaNode != null ? ideaNode.InnerText.Trim() : string.Empty);
                        linkMessage.Url = (urlNode != null ? urlNode.InnerText : string.Empty);
                        linkMessage.Url = linkMessage.Url.Trim();
                        linkMessage.Url = linkMessage.Url.Replace("&nbsp;", " ");
                        linkMessage.Url = linkMessage.Url.Replace("&amp;", "&");
                        linkMessage.Url = linkMessage.Url.Split(new char[0])[0];

                        try
                        {
                            // Same swallowed-exception fallback as for rank results: the fixed
                            // text replaces the host name.
                            linkMessage.WebName = UtilHelper.GetHostName(linkMessage.Url);
                        }
                        catch (Exception)
                        {
                            linkMessage.WebName = "无效的uri，无法分析的域名";
                        }

                        // Returns inside the loop, so only the first element of the collection is
                        // ever read.
                        return new ArrayList { linkMessage };
                        #endregion
                    }

                    #endregion
                }
            }

            // Reached only when no template yields a matching element; Parse checks for this null.
            return null;
            #endregion
        }

        /// <summary>
        /// Extracts results with middleTemplateDoc, using the same first-matching-template rule as
        /// AnalyzeDown. Differences: isLeft is never assigned, url matches are not filtered,
        /// removeidea is not applied, and "&amp;#160" is stripped from titles. The method returns a
        /// List&lt;RankInfo&gt; typed as ICollection, which Parse appends after the merged top/down
        /// list.
        /// </summary>
        private ICollection AnalyzeMiddle(HtmlAgilityPack.HtmlDocument doc)
        {
            // Clears the per-thread flag left set by AnalyzeDown, so an earlier match doesn't end
            // this template search before any of its nodes match.
            topContentTemplateMatch = false;
            List<RankInfo> naturalRank = new List<RankInfo>();

            XmlNodeList templates = middleTemplateDoc.SelectNodes("//template");

            foreach (XmlNode template in templates)
            {
                XmlNodeList containerPaths = template.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode containerPath in containerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPath.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }
                }
                if (containerNode == null)
                {
                    continue;
                }
                XmlNodeList nodes = template.SelectNodes("./node");
                foreach (XmlNode node in nodes)
                {
                    #region " 获取title/idea/url节点（从上到下进行查找，查找到的第一个节点即为目标节点）"

                    List<string> titleList = new List<string>();
                    List<string> ideaList = new List<string>();
                    List<string> urlList = new List<string>();

                    XmlNodeList titleNodeList = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodeList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodeList = node.SelectNodes("./url/urlPath");
                    foreach (XmlNode nodeTemp in titleNodeList)
                    {
                        titleList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in ideaNodeList)
                    {
                        ideaList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in urlNodeList)
                    {
                        urlList.Add(nodeTemp.InnerText);
                    }
                    #endregion

                    #region " 获取目标HTML节点列表，开始依次分析，寻找自然结果 "

                    // Required as in AnalyzeDown: a missing nodePath throws and surfaces as
                    // Parse's generic error.
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;

                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);
                    if (nodeCollection == null)
                    {
                        continue;
                    }
                    int position = 0;
                    foreach (HtmlNode htmlNode in nodeCollection)
                    {

                        #region " 分析容器内元素 "
                        position++;

                        RankInfo rankInfo = new RankInfo();


                        List<string> htmlKeyWords = new List<string>();
                        Dictionary<string, List<int>> HTMLKeyWordsWithPosition = new Dictionary<string, List<int>>();


                        // semType is required here too. This method never sets isLeft, so the
                        // field keeps whatever value RankInfo starts with.
                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        int owner = 0;
                        HtmlNode titleNode;
                        do
                        {
                            titleNode = htmlNode.SelectSingleNode(titleList[owner]);
                            owner++;
                            if (owner >= titleList.Count) break;
                        } while (titleNode == null);

                        owner = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = htmlNode.SelectSingleNode(ideaList[owner]);
                            owner++;
                            if (owner >= ideaList.Count) break;
                        } while (ideaNode == null);

                        owner = 0;
                        HtmlNode urlNode;
                        // Accepts the first non-null url match even if its text is empty. So,
                        // unlike in AnalyzeTop and AnalyzeDown, an empty url here does not fall
                        // through to later paths.
                        do
                        {
                            urlNode = htmlNode.SelectSingleNode(urlList[owner]);
                            owner++;
                            if (owner >= urlList.Count) break;
                        } while (urlNode == null);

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

                        // 去除空格
                        rankInfo.url = rankInfo.url.Split(new char[0])[0];

                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                // There is no removeidea handling here, so idea text nested inside
                                // the title node stays in the title.
                                rankInfo.Idea = ideaNode.InnerText;
                            }
                            else
                            {
                                rankInfo.Idea = "";
                            }

                            // Strips the entity text "&#160" without the semicolon from the title.
                            // A following ";" stays in the text.
                            rankInfo.Title = titleNode.InnerText.Replace("&#160", "");
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }


                        // 获取主域名
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #region " 分析关键词变红情况 "
                        HtmlNodeCollection titleKeyWordCollection = null;
                        if (titleNode != null)
                        {
                            // Highlight XPaths come from the red attributes, as in the other
                            // analyzers. Since the idea node is never removed here, highlights
                            // nested in both title and idea are collected from each.
                            titleKeyWordCollection = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaKeyWordCollection = null;
                        if (ideaNode != null)
                        {
                            ideaKeyWordCollection = ideaNode.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        #endregion

                        #region " 全文关键字红色情况 "
                        // 添加标题关键词（保证不重复）	
                        if (titleKeyWordCollection != null)
                        {
                            foreach (HtmlNode titleKeyWord in titleKeyWordCollection)
                            {
                                if (!htmlKeyWords.Contains(titleKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(titleKeyWord.InnerText);
                                }
                                #region " 保存坐标信息 "
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, titleKeyWord.InnerText, 0);
                                #endregion
                            }
                        }
                        // 添加打招摘要信息关键词（保证不重复）
                        if (ideaKeyWordCollection != null)
                        {
                            foreach (HtmlNode ideaKeyWord in ideaKeyWordCollection)
                            {
                                if (!htmlKeyWords.Contains(ideaKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(ideaKeyWord.InnerText);
                                }

                                #region " 保存坐标信息 "
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, ideaKeyWord.InnerText, 1);
                                #endregion

                            }
                        }
                        #endregion

                        rankInfo.rankPosition = htmlNode.StreamPosition;

                        #region " 全文关键词红色情况 "
                        rankInfo.RedWords = htmlKeyWords;
                        rankInfo.RedWordsWithPos = HTMLKeyWordsWithPosition;
                        #endregion

                        naturalRank.Add(rankInfo);

                        #endregion
                    }

                    // Marks the template as matched once any node entry finds elements. The
                    // remaining node entries of this template still run before the break below.
                    topContentTemplateMatch = true;
                    #endregion
                }

                if (topContentTemplateMatch)
                {
                    break;
                }
            }

            if (!topContentTemplateMatch)
            {
                // No template matched, so the method returns an empty list rather than null.
                naturalRank.Clear();
            }
            return naturalRank;
        }

        /// <summary>
        /// Runs first in Parse and mirrors AnalyzeDown step for step, but reads topTemplateDoc and
        /// marks results isLeft 1. Because it runs before AnalyzeDown and AnalyzeMiddle on the same
        /// document, its removeidea deletions are already in place when they search.
        /// </summary>
        private List<RankInfo> AnalyzeTop(HtmlAgilityPack.HtmlDocument doc)
        {
            // Parse calls this first, but a previous Parse on the same thread may have left the
            // flag true from AnalyzeMiddle, so each call starts unmatched.
            topContentTemplateMatch = false;

            List<RankInfo> rankInfoSet = new List<RankInfo>();
            XmlNodeList templates = topTemplateDoc.SelectNodes("//template");

            #region " 遍历各种模板 "
            foreach (XmlNode template in templates)
            {
                // Same ordered container fallback as in AnalyzeDown: the first containerPath that
                // finds a node wins.
                XmlNodeList containerPaths = template.SelectNodes("./containerPath");

                /// 容器节点
                HtmlNode containerNode = null;

                foreach (XmlNode containerPath in containerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(containerPath.InnerText);
                    // 找到对应node节点
                    if (containerNode != null)
                    {
                        break;//退出容器搜索
                    }
                }
                if (containerNode == null)
                {
                    continue;  //根据容器节点没有搜到此模板需要的容器节点
                }
                // 根据模板分析该页面
                XmlNodeList nodes = template.SelectNodes("./node");
                // 查找结果节点
                foreach (XmlNode node in nodes)
                {
                    #region " 获取title/idea/url节点，从上到下进行查找（查找到的第一个节点即为目标节点）"

                    List<string> titleList = new List<string>();
                    List<string> ideaList = new List<string>();
                    List<string> urlList = new List<string>();
                    XmlNodeList titleNodeList = node.SelectNodes("./title/titlePath");
                    XmlNodeList ideaNodeList = node.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlNodeList = node.SelectNodes("./url/urlPath");
                    foreach (XmlNode nodeTemp in titleNodeList)
                    {
                        titleList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in ideaNodeList)
                    {
                        ideaList.Add(nodeTemp.InnerText);
                    }
                    foreach (XmlNode nodeTemp in urlNodeList)
                    {
                        urlList.Add(nodeTemp.InnerText);
                    }
                    #endregion

                    #region " 获取目标HTML节点列表，开始依次分析 "

                    // Required field: a node entry without nodePath makes InnerText throw, ending
                    // the whole Parse with its generic error.
                    string nodePath = node.SelectSingleNode("./nodePath").InnerText;

                    HtmlNodeCollection nodeCollection = containerNode.SelectNodes(nodePath);
                    if (nodeCollection == null)
                    {
                        continue;
                    }
                    int position = 0;

                    //每一条搜索结果，主要基于模板，依次遍历，寻找 title/idea/url 并存储
                    foreach (HtmlNode htmlNode in nodeCollection)
                    {

                        #region " 分析容器内元素 "
                        position++;

                        RankInfo rankInfo = new RankInfo();


                        List<string> htmlKeyWords = new List<string>();
                        Dictionary<string, List<int>> HTMLKeyWordsWithPosition = new Dictionary<string, List<int>>();

                        // This is the one field that distinguishes top results from the otherwise
                        // identical records built by AnalyzeDown.
                        rankInfo.isLeft = 1;

                        rankInfo.semType = Convert.ToInt32(node.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        #region " 依次尝试获取 title/idea/url 直到不为空 "
                        int owner = 0;
                        HtmlNode titleNode;
                        do
                        {
                            // An empty titlePath list fails on titleList[0] here, before any
                            // length check is reached.
                            titleNode = htmlNode.SelectSingleNode(titleList[owner]);
                            owner++;
                            if (owner >= titleList.Count) break;
                        } while (titleNode == null);
                        #endregion

                        #region " 获取摘要信息 "
                        owner = 0;
                        HtmlNode ideaNode;
                        do
                        {
                            ideaNode = htmlNode.SelectSingleNode(ideaList[owner]);
                            owner++;
                            if (owner >= ideaList.Count) break;
                        } while (ideaNode == null);
                        #endregion

                        #region " 获取Url网址 "
                        owner = 0;
                        HtmlNode urlNode;
                        do
                        {
                            urlNode = htmlNode.SelectSingleNode(urlList[owner]);
                            if (urlNode != null)//不为空时判断是否为空
                            {
                                // Skips url matches that are empty or only the label, so the next
                                // path can supply the real address. If every path ends that way,
                                // urlNode stays null and url becomes empty.
                                if (String.IsNullOrEmpty(urlNode.InnerText) || urlNode.InnerText == "推广")
                                {
                                    urlNode = null;
                                }
                            }
                            owner++;
                            if (owner >= urlList.Count) break;
                        } while (urlNode == null);
                        #endregion

                        #region " 对url地址进行预处理 "
                        // 网址前面有四个空格，应该是里面有其他标签，会占用相应的位置，不过可以去掉，因为使用的是InnerText
                        if (urlNode != null)
                        {
                            rankInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rankInfo.url = "";
                        }

                        // Same cleanup as in AnalyzeDown: for example, "a.com/p&nbsp;x" becomes
                        // "a.com/p x" and then "a.com/p".
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");

                        // 去除空格
                        rankInfo.url = rankInfo.url.Split(new char[0])[0];
                        #endregion

                        #region " 获取标题与摘要信息 "
                        if (titleNode != null)
                        {
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText;

                                #region " 按模板设置从标题中移除摘要节点 "
                                // Same removeidea rule as in AnalyzeDown. Here the removal happens
                                // first in Parse, so AnalyzeDown and AnalyzeMiddle search a
                                // document that no longer has these idea nodes inside titles.
                                if (node.SelectSingleNode("./title").Attributes["removeidea"].Value.Equals("true"))
                                {
                                    titleNode.RemoveChild(ideaNode);
                                }
                                #endregion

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

                        #endregion

                        #region " 获取网站主域名 "
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }
                        #endregion

                        #region " 分析关键词变红情况 "
                        HtmlNodeCollection titleKeyWordCollection = null;
                        if (titleNode != null)
                        {
                            // The title element's red attribute is required and is evaluated after
                            // any idea removal, so highlights inside a removed snippet are found
                            // only through the idea XPath.
                            titleKeyWordCollection = titleNode.SelectNodes(node.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        HtmlNodeCollection ideaKeyWordCollection = null;
                        if (ideaNode != null)
                        {
                            ideaKeyWordCollection = ideaNode.SelectNodes(node.SelectSingleNode("./idea").Attributes["red"].Value);
                        }
                        #endregion

                        #region " 全文关键字红色情况 "
                        // 添加标题关键词（保证不重复）	
                        if (titleKeyWordCollection != null)
                        {
                            foreach (HtmlNode titleKeyWord in titleKeyWordCollection)
                            {
                                if (!htmlKeyWords.Contains(titleKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(titleKeyWord.InnerText);
                                }

                                #region " 保存坐标信息 "
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, titleKeyWord.InnerText, 0);
                                #endregion
                            }
                        }
                        // 添加打招摘要信息关键词（保证不重复）
                        if (ideaKeyWordCollection != null)
                        {
                            foreach (HtmlNode ideaKeyWord in ideaKeyWordCollection)
                            {
                                if (!htmlKeyWords.Contains(ideaKeyWord.InnerText))
                                {
                                    htmlKeyWords.Add(ideaKeyWord.InnerText);
                                }

                                #region " 保存坐标信息 "
                                UtilHelper.AddRedWordToList(HTMLKeyWordsWithPosition, ideaKeyWord.InnerText, 1);
                                #endregion
                            }
                        }
                        #endregion

                        // 获取排名
                        rankInfo.rankPosition = htmlNode.StreamPosition;

                        #region " 全文关键词红色情况 "
                        rankInfo.RedWords = htmlKeyWords;
                        rankInfo.RedWordsWithPos = HTMLKeyWordsWithPosition;
                        #endregion

                        rankInfoSet.Add(rankInfo);

                        #endregion
                    }

                    /// 匹配上此模板
                    topContentTemplateMatch = true;
                    #endregion
                }

                // The first template with any matching node entry supplies all top results, and
                // later templates are not tried.
                if (topContentTemplateMatch)
                {
                    // 使用当前结果，退出节点搜索
                    break;
                }
            }

            // 没有找到匹配的模板，清空取得的结果集
            if (!topContentTemplateMatch)
            {
                // No template matched, so an empty list goes to Util.CombineRankList.
                rankInfoSet.Clear();
            }

            #endregion

            // This list is passed to Util.CombineRankList together with AnalyzeDown's list, before
            // the middle results are appended.
            return rankInfoSet;
        }
    }
}
