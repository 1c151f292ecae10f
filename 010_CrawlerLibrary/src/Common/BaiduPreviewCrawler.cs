/*
 * Fetches one search result page for a keyword from a preview web service and turns its HTML into
 * ranked result entries. Crawl picks a random configured account, requests the page, then
 * base64-decodes and decompresses the gzip payload into UTF-8 HTML. Parse loads that HTML, reads
 * the result count from the header, and applies three XML template sets (left top, left content,
 * middle) to pull out each result's title, summary, URL and highlighted words. AnalyzeAll then
 * removes duplicates, sorts the entries and numbers them. The templates are loaded once and shared
 * by all threads, while the match flags are kept per thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO.Compression;

using CrawlerLibrary.Entity;
using CrawlerLibrary.Utility;
using HtmlAgilityPack;
using CrawlerLibrary.AgPreviewService;
using System.IO;
using CrawlerLibrary.TemPlates;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Implements ICrawler. Instances hold no state of their own: the templates and match flags are
    /// static, so any instance can parse any page.
    /// </summary>
    class BaiduPreviewCrawler : CrawlerLibrary.Interface.ICrawler
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of these match flags, so Parse calls running
        /// on different threads don't overwrite each other's results. Each Analyze method resets
        /// its own flag before matching.
        /// </summary>
        [ThreadStatic]
        private static bool middleTemplateMatch;
        [ThreadStatic]
        private static bool leftTopTemplateMatch;
        [ThreadStatic]
        private static bool leftContentTemplateMatch;
        /// <summary>
        /// Read-only template documents shared across threads. Each Analyze method selects every
        /// "//template" element from one of them. This one holds leftMiddleTemplate.xml and is used
        /// only by AnalyzeMiddle.
        /// </summary>
        private static XmlDocument rightTemplateDoc = null;
        private static XmlDocument leftTopTemplateDoc = null;
        private static XmlDocument leftContentTemplateDoc = null;

        /// <summary>
        /// Runs once, before the first use of the class, so every Parse call sees the three
        /// templates already loaded.
        /// </summary>
        static BaiduPreviewCrawler()
        {
            TemplateHelper th = new TemplateHelper();
            rightTemplateDoc = th.GetTempLate("leftMiddleTemplate.xml");
            leftTopTemplateDoc = th.GetTempLate("leftTopTemplate.xml");
            leftContentTemplateDoc = th.GetTempLate("leftContentTemplate.xml");
        }
        /// <summary>
        /// Without a page number, the first page is requested.
        /// </summary>
        public string Crawl(Keyword kw)
        {
            return this.Crawl(kw, 1);
        }
        
        /// <summary>
        /// 抓取预览进来的数据
        /// </summary>
        /// <param name="kw">关键字</param>
        /// <param name="pageNumber">页号</param>
        /// <returns></returns>
        public string Crawl(Keyword kw, int pageNumber)
        {
            // Builds the service request: a single-element keyword array, credentials drawn from
            // app settings, and the requested page number.
            authHeader auth = new authHeader();
            previewServiceClient pc = new previewServiceClient();
            string[] keywords = new string[1];
            resHeader res = new resHeader();
            List<string> userList = new List<string>();
            Random random = new Random();
            // "usernames" is a comma-separated list of account names, and each name is also the
            // app-settings key of that account's password. For example, with "a,b" the code picks
            // a or b and reads the password from AppSettings["a"] or AppSettings["b"]. If the
            // setting is absent, Split is called on null and throws NullReferenceException.
            string usernames = ConfigurationManager.AppSettings["usernames"];
            foreach (string name in usernames.Split(','))
            {
                userList.Add(name);
            }
            // Random.Next has an exclusive upper bound, so index falls in 0..Count-1 and any
            // listed account can be chosen.
            int index = random.Next(0, userList.Count);
            auth.username = userList[index];
            auth.password = ConfigurationManager.AppSettings[userList[index]];
            keywords[0] = kw.KwName;
            // Only the first previewInfo entry of the response is read below. Its data field
            // carries the page as base64 text of gzip-compressed bytes.
            res = pc.getPreview(auth, keywords, 0, 1000, pageNumber, 0, 0);

            // Decoding happens in three stages: base64 to bytes, gzip decompression, then UTF-8
            // text.
            byte[] byData = Convert.FromBase64String(res.previewInfo[0].data);
            MemoryStream ms = new MemoryStream(byData);
            GZipStream gzipStream = new GZipStream(ms, CompressionMode.Decompress);
            MemoryStream outStream = new MemoryStream();
            byte[] buf = new byte[1024];
            // Read returns 0 at the end of the compressed stream. Until then each chunk of up to
            // 1024 bytes is appended to outStream.
            while (true)
            {
                int size = gzipStream.Read(buf, 0, buf.Length);
                if (size <= 0) break;
                outStream.Write(buf, 0, size);
            }
            // Closing the GZipStream also closes the underlying input stream. outStream.ToArray
            // returns every written byte whatever its current position.
            gzipStream.Close();
            return System.Text.Encoding.UTF8.GetString(outStream.ToArray());
        }
        /// <summary>
        /// 带有cookie抓取预览进来的数据
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="pageNumber">页号</param>
        /// <returns></returns>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            // Delegates straight to Crawl with the same page number. No cookie is handled in this
            // method.
            return this.Crawl(keyword, pageNumber);
        }

        /// <summary>
        /// 解析数据、取出排名关系
        /// </summary>
        /// <param name="html">网页数据</param>
        /// <returns>返回关键词排名关系实体</returns>
        public KeywordResult Parse(string html)
        {
            //用于判断哪个模板匹配到
            middleTemplateMatch = false;
            // All three flags are cleared before any early return, so a thread never reports a
            // match left over from its previous page.
            leftTopTemplateMatch = false;
            leftContentTemplateMatch = false;

            // Null or empty HTML returns null rather than an empty KeywordResult, so callers must
            // check for null.
            if (string.IsNullOrEmpty(html))
            {
                return null;
            }
            // A verification form in the page means a captcha page came back instead of results.
            // Throwing here stops the caller from recording an empty ranking for it.
            if (html.Contains("form action=\"http://verify.baidu.com/verify\""))
            {
                throw new Exception("访问过于频繁，输入验证码");
            }

            //总页数
            int totalPages = 0;
            //搜索结果总数
            int totalResults = 0;
            // An ArrayList is used because AnalyzeMiddle and AnalyzeAll work with ArrayList. The
            // contents are cast back to RankInfo at the end.
            KeywordResult kwResult = new KeywordResult();
            ArrayList rankInfoSet = new ArrayList();

            HtmlDocument doc = new HtmlDocument();

            doc.LoadHtml(html);
            try
            {
                // Order of steps: the header count is read first. Left-top and left-content
                // entries are then merged through Util.CombineRankList, middle entries are
                // appended after them, and only then does AnalyzeAll dedupe and number the whole
                // set. AnalyzeAll's duplicate checks depend on the entries of all three template
                // sets being present together.
                totalResults = this.AnalyzeHeader(doc);

                rankInfoSet.AddRange(Util.CombineRankList(this.AnalyzeLeftTop(doc), this.AnalyzeLeftContent(doc)));
                rankInfoSet.AddRange(this.AnalyzeMiddle(doc));


                totalPages = this.AnalyzeFooter(doc);
                rankInfoSet = this.AnalyzeAll(rankInfoSet);
            }
            catch (Exception)
            {

                // Any failure inside the block, including a template that lacks an expected
                // element or attribute, becomes this one generic exception, and the original
                // exception is not kept as its inner exception.
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }


            kwResult.TotalResults = totalResults;
            kwResult.TotalPages = totalPages;

            // AnalyzeAll returns a list of RankInfo objects only, so the Cast succeeds.
            kwResult.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList();

            return kwResult;
        }


        /// <summary>
        /// 解析头部、得到搜索结果总数
        /// </summary>
        /// <param name="doc">Html文档</param>
        /// <returns>返回搜索结果总数</returns>
        private int AnalyzeHeader(HtmlDocument doc)
        {
            //搜索结果总数
            int totalResults = 0;

            //头部的数据
            HtmlNode nums = doc.DocumentNode.SelectSingleNode("//span[@class='nums']");
            // When the count element is missing, the method returns 0.
            if (nums != null)
            {
                string numString = nums.InnerText;
                // Strips the "about N results" prefix, the unit character and the thousands
                // separators. For example, "百度为您找到相关结果约1,230,000个" becomes "1230000", which parses
                // to 1230000. A count above Int32.MaxValue fails TryParse and yields 0.
                numString = numString.Replace("百度为您找到相关结果约", "");
                numString = numString.Replace("个", "");
                numString = numString.Replace(",", "");
                Int32.TryParse(numString, out totalResults);
                // If the page used the exact-count wording, the first prefix was not removed,
                // parsing failed and left 0. The same text is then tried again with the shorter
                // prefix. A real count of zero also takes this path, and the result stays 0.
                if (totalResults == 0)
                {
                    string exactNumString = nums.InnerText;
                    exactNumString = exactNumString.Replace("百度为您找到相关结果", "");
                    exactNumString = exactNumString.Replace("个", "");
                    exactNumString = exactNumString.Replace(",", "");
                    Int32.TryParse(exactNumString, out totalResults);
                }
            }

            return totalResults;
        }
        /// <summary>
        /// 解析头尾，得到页数
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private int AnalyzeFooter(HtmlDocument doc)
        {
            //页数
            int pages = 0;

            //尾部的数据：搜索结果页数
            #region Footer
            HtmlNode foot = doc.GetElementbyId("page");
            // Page links are not read. The result is 10 when the "page" element has more than 10
            // child nodes, and 0 otherwise. HtmlAgilityPack counts text nodes, such as whitespace
            // between links, as children.
            if (foot != null)
            {
                if (foot.ChildNodes.Count > 10)
                {
                    // Parsing the constant "10" always sets pages to 10.
                    Int32.TryParse("10", out pages);
                }
            }
            #endregion
            return pages;
        }

        /// <summary>
        /// 通过模版得到左边的摘要排名信息
        /// </summary>
        /// <param name="doc">页面文档</param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeLeftContent(HtmlDocument doc)
        {
            // Clearing the flag before matching keeps the result of an earlier document from
            // ending the template search early.
            leftContentTemplateMatch = false;//新的文档，重新进行模板匹配，将匹配情况清空
            //所有正确结果排名信息
            List<RankInfo> listOfRankInfos = new List<RankInfo>();


            // Each template element has one or more containerPath XPaths and a set of node
            // elements. Each node element has a nodePath, a semType attribute, titlePath, ideaPath
            // and urlPath alternatives, and a "red" XPath attribute on its title and idea
            // elements.
            XmlNodeList listOfTemPlate = leftContentTemplateDoc.SelectNodes("//template");//模版列表


            foreach (XmlNode nodeOfTemplate in listOfTemPlate)
            {
                //模板中的父容器节点
                XmlNodeList xmlNodesOfContainerPath = nodeOfTemplate.SelectNodes("./containerPath");
                //文档中的父容器节点
                HtmlNode htmlNodesOfContainer = null;
                // Container paths are tried in template order, and the first one that finds a node
                // in the document becomes the search root for this template.
                foreach (XmlNode xmlNode in xmlNodesOfContainerPath)//与每一条父容器路径匹配，直到遇到正确的路径停止
                {
                    htmlNodesOfContainer = doc.DocumentNode.SelectSingleNode(xmlNode.InnerText);

                    if (htmlNodesOfContainer != null)
                        break;
                }
                // A template whose container paths find nothing is skipped, and the next template
                // is tried.
                if (htmlNodesOfContainer == null) continue;

                XmlNodeList nodesOfNodes = nodeOfTemplate.SelectNodes("./node");
                foreach (XmlNode nodeOfNode in nodesOfNodes)
                {
                    #region 新结果的模板节点集合
                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();
                    #endregion

                    #region 模板中的 title相关节点集合，idea相关节点集，url相关节点集合
                    XmlNodeList nodeSetOfTitle = nodeOfNode.SelectNodes("./title/titlePath");
                    XmlNodeList nodeSetOfIdea = nodeOfNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList nodeSetOfUrl = nodeOfNode.SelectNodes("./url/urlPath");
                    #endregion

                    foreach (XmlNode node in nodeSetOfTitle)//title节点路径 加入节点集合
                    {
                        titlePathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfIdea)//idea节点路径
                    {
                        ideaPathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfUrl)//url路径
                    {
                        urlPathSet.Add(node.InnerText);
                    }

                    // nodePath is resolved relative to the container, and each match is one result
                    // block. A node element without nodePath throws NullReferenceException here,
                    // which Parse catches.
                    string xpath = nodeOfNode.SelectSingleNode("./nodePath").InnerText;//获得解析结果正确的节点路径

                    //已解析的文档中与上述结点匹配的节点集合
                    HtmlNodeCollection ratedDocNodes = htmlNodesOfContainer.SelectNodes(xpath);
                    // HtmlAgilityPack's SelectNodes returns null, not an empty collection, when
                    // nothing matches. This check therefore skips node elements that match no
                    // result.
                    if (ratedDocNodes == null) continue;//没有找到相关节点则跳过

                    int nCount = 0;//记录排名数

                    foreach (HtmlNode node in ratedDocNodes)//在匹配到的集合中遍历,每一个匹配的节点为左侧摘要节点
                    {
                        nCount++;
                        //排名信息
                        RankInfo rankInfo = new RankInfo();
                        #region 初始化排名信息属性
                        List<string> redWordsList = new List<string>();
                        Dictionary<string, List<int>> redWordsDic = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 1;
                        // semType comes from the template and drives AnalyzeAll. Positive values
                        // go to the paid/right group, 0 to the organic group, and -2 is resolved
                        // against organic positions. A missing or non-numeric attribute throws.
                        rankInfo.semType = Convert.ToInt32(nodeOfNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        #endregion

                        #region 匹配当前节点下的标题
                        //匹配到的标题节点集合
                        int i = 0;
                        HtmlNode titleNode;
                        // Tries each title path in template order and stops at the first that
                        // finds a node. The list must hold at least one path, because element 0 is
                        // read before the count is checked; an empty list throws
                        // ArgumentOutOfRangeException, which Parse reports as a parse error.
                        do
                        {
                            titleNode = node.SelectSingleNode(titlePathSet[i++]);
                        } while (titleNode == null && i < titlePathSet.Count);

                        #region 匹配到的摘要节点集合

                        HtmlNode ideaNode;
                        i = 0;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathSet[i++]);
                        } while (ideaNode == null && i < ideaPathSet.Count);


                        #endregion

                        #region 匹配到的Url节点集合
                        HtmlNode urlNode;
                        i = 0;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathSet[i++]);
                        } while (urlNode == null && i < urlPathSet.Count);
                        #endregion

                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = "";

                        // Normalizes the displayed URL text: trims it, replaces two HTML entities,
                        // then keeps only the text before the first whitespace. Split with an
                        // empty separator array splits on whitespace. For example,
                        // "example.com/page&nbsp;2" becomes "example.com/page".
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split(new char[0])[0];

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText;
                        else
                            rankInfo.Title = "";

                        if (ideaNode != null)
                            rankInfo.Idea = ideaNode.InnerText;
                        else
                            rankInfo.Idea = "";

                        try
                        {
                            // If GetHostName throws on a URL it cannot handle, including an empty
                            // one, a fixed placeholder text is stored as the site name instead of
                            // failing the whole page.
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception e)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #region 有些网页中，摘要节点下有标红标题和摘要，有些网页节点下没有
                        //红色标题
                        HtmlNodeCollection redTitles = null;
                        if (titleNode != null)
                        {
                            // The template's "red" attribute is an XPath relative to the title
                            // node that selects the highlighted words inside it.
                            redTitles = titleNode.SelectNodes(nodeOfNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        //红色摘要
                        HtmlNodeCollection redIdeas = null;
                        if (ideaNode != null)
                        {
                            redIdeas = ideaNode.SelectNodes(nodeOfNode.SelectSingleNode("./idea").Attributes["red"].Value);
                        }

                        #endregion
                        //标红词
                        if (redTitles != null)
                        {
                            // redWordsList keeps each highlighted word once across title and
                            // summary. redWordsDic receives every occurrence, tagged 0 for title
                            // or 1 for summary.
                            foreach (HtmlNode rp in redTitles)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 0);
                            }
                        }
                        if (redIdeas != null)
                        {
                            foreach (HtmlNode rp in redIdeas)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 1);
                            }

                        }
                        // StreamPosition is the node's character offset in the source HTML.
                        // AnalyzeAll uses it as the key for removing duplicate left-side entries
                        // and for matching -2 entries.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordsDic;

                        listOfRankInfos.Add(rankInfo);
                        #endregion
                    }
                    //已解析的文档中与上述结点匹配的节点集合不为空则表示匹配到对应的模板
                    leftContentTemplateMatch = true;
                }

                // The first template that yields any result ends the search, so template order in
                // the XML sets priority.
                if (leftContentTemplateMatch)//上一个模板匹配到则跳出匹配循环
                    break;
            }

            // With no match, an empty list is returned.
            if (!leftContentTemplateMatch)
                listOfRankInfos.Clear();

            return listOfRankInfos;
        }

        /// <summary>
        /// 通过左上模版得到左边的摘要排名信息
        /// </summary>
        /// <param name="doc">页面文档</param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeLeftTop(HtmlDocument doc)
        {
            // Cleared again before each template (below), so the flag reflects only the template
            // being tried.
            leftTopTemplateMatch = false;//新的文档，重新进行模板匹配，将匹配情况清空
            //所有正确结果排名信息
            List<RankInfo> listOfRankInfos = new List<RankInfo>();


            XmlNodeList listOfTemPlate = leftTopTemplateDoc.SelectNodes("//template");//模版列表


            foreach (XmlNode nodeOfTemplate in listOfTemPlate)
            {
                leftTopTemplateMatch = false;

                //模板中的父容器节点
                if (nodeOfTemplate.SelectSingleNode("./containerPath") == null) continue;
                XmlNodeList xmlNodesOfContainerPath = nodeOfTemplate.SelectNodes("./containerPath");
                //文档中的父容器节点
                HtmlNode htmlNodesOfContainer = null;
                foreach (XmlNode xmlNode in xmlNodesOfContainerPath)//与每一条父容器路径匹配，直到遇到正确的路径停止
                {
                    htmlNodesOfContainer = doc.DocumentNode.SelectSingleNode(xmlNode.InnerText);

                    if (htmlNodesOfContainer != null)
                        break;
                }
                if (htmlNodesOfContainer == null) continue;

                XmlNodeList nodesOfNodes = nodeOfTemplate.SelectNodes("./node");
                foreach (XmlNode nodeOfNode in nodesOfNodes)
                {
                    #region 新结果的模板节点集合
                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();
                    #endregion

                    #region 模板中的 title相关节点集合，idea相关节点集，url相关节点集合
                    XmlNodeList nodeSetOfTitle = nodeOfNode.SelectNodes("./title/titlePath");
                    XmlNodeList nodeSetOfIdea = nodeOfNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList nodeSetOfUrl = nodeOfNode.SelectNodes("./url/urlPath");
                    #endregion

                    foreach (XmlNode node in nodeSetOfTitle)//title节点路径 加入节点集合
                    {
                        titlePathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfIdea)//idea节点路径
                    {
                        ideaPathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfUrl)//url路径
                    {
                        urlPathSet.Add(node.InnerText);
                    }

                    string xpath = nodeOfNode.SelectSingleNode("./nodePath").InnerText;//获得解析结果正确的节点路径

                    //已解析的文档中与上述结点匹配的节点集合
                    HtmlNodeCollection ratedDocNodes = htmlNodesOfContainer.SelectNodes(xpath);
                    if (ratedDocNodes == null) continue;//没有找到相关节点则跳过

                    int nCount = 0;//记录排名数
                    // Each node is handled much as in AnalyzeLeftContent. The URL is stored
                    // without the trim and whitespace cut. Idea stays unassigned when no summary
                    // node is found, which is why AnalyzeAll checks Idea for null.
                    foreach (HtmlNode node in ratedDocNodes)
                    {
                        nCount++;
                        //排名信息
                        RankInfo rankInfo = new RankInfo();
                        #region 初始化排名信息属性
                        List<string> redWordsList = new List<string>();
                        Dictionary<string, List<int>> redWordsDic = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 1;
                        rankInfo.semType = Convert.ToInt32(nodeOfNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        #endregion

                        #region 匹配当前节点下的标题
                        //匹配到的标题节点集合
                        int i = 0;
                        HtmlNode titleNode;
                        do
                        {
                            // Same first-match search over alternative paths. An empty path list
                            // throws here too.
                            titleNode = node.SelectSingleNode(titlePathSet[i++]);
                        } while (titleNode == null && i < titlePathSet.Count);

                        #region 匹配到的摘要节点集合

                        HtmlNode ideaNode;
                        i = 0;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathSet[i++]);
                        } while (ideaNode == null && i < ideaPathSet.Count);


                        #endregion

                        #region 匹配到的Url节点集合
                        HtmlNode urlNode;
                        i = 0;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathSet[i++]);
                        } while (urlNode == null && i < urlPathSet.Count);
                        #endregion

                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = "";

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText;
                        else
                            rankInfo.Title = "";

                        if (ideaNode != null)
                            rankInfo.Idea = ideaNode.InnerText;


                        // An empty URL gets an empty site name instead of GetHostName's
                        // placeholder. Only non-empty URLs are passed to GetHostName.
                        if (rankInfo.url != "")
                            try
                            {
                                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                            }
                            catch (Exception e)
                            {
                                rankInfo.webName = "无效的uri，无法分析的域名";
                            }
                        else
                            rankInfo.webName = "";
                        #region 有些网页中，摘要节点下有标红标题和摘要，有些网页节点下没有
                        //红色标题
                        HtmlNodeCollection redTitles = null;
                        if (titleNode != null)
                        {
                            redTitles = titleNode.SelectNodes(nodeOfNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        //红色摘要
                        HtmlNodeCollection redIdeas = null;
                        if (ideaNode != null)
                        {
                            redIdeas = ideaNode.SelectNodes(nodeOfNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        #endregion
                        //标红词
                        if (redTitles != null)
                        {
                            foreach (HtmlNode rp in redTitles)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 0);
                            }
                        }
                        if (redIdeas != null)
                        {
                            foreach (HtmlNode rp in redIdeas)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 1);
                            }

                        }

                        // Records the character offset in the source HTML for later dedup and
                        // sorting.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordsDic;

                        listOfRankInfos.Add(rankInfo);
                        #endregion
                    }
                    //已解析的文档中与上述结点匹配的节点集合不为空则表示匹配到对应的模板
                    leftTopTemplateMatch = true;
                }

                // The first template that yields results ends the loop.
                if (leftTopTemplateMatch)//上一个模板匹配到则跳出匹配循环
                    break;
            }

            // With no match, an empty list is returned, and CombineRankList then receives no
            // left-top entries.
            if (!leftTopTemplateMatch)
                listOfRankInfos.Clear();

            return listOfRankInfos;
        }

        /// <summary>
        /// 通过中部模版解析
        /// </summary>
        /// <param name="doc"></param>
        private ArrayList AnalyzeMiddle(HtmlDocument doc)
        {
            //新的文档，重新进行模板匹配，将匹配情况清空
            middleTemplateMatch = false;

            //所有正确结果排名信息
            ArrayList listOfRankInfos = new ArrayList();


            // Uses the leftMiddleTemplate.xml document, with the same template/node structure as
            // the other two sets.
            XmlNodeList listOfTemPlate = rightTemplateDoc.SelectNodes("//template");//模版列表


            foreach (XmlNode nodeOfTemplate in listOfTemPlate)
            {
                // Reset for each template so the flag only records a match of the current
                // template.
                middleTemplateMatch = false;

                //模板中的父容器节点
                XmlNodeList xmlNodesOfContainerPath = nodeOfTemplate.SelectNodes("./containerPath");
                //文档中的父容器节点
                HtmlNode htmlNodesOfContainer = null;
                foreach (XmlNode xmlNode in xmlNodesOfContainerPath)//与每一条父容器路径匹配，直到遇到正确的路径停止
                {
                    htmlNodesOfContainer = doc.DocumentNode.SelectSingleNode(xmlNode.InnerText);

                    if (htmlNodesOfContainer != null)
                        break;
                }
                // Skips templates whose container paths find nothing in this document.
                if (htmlNodesOfContainer == null) continue;

                XmlNodeList nodesOfNodes = nodeOfTemplate.SelectNodes("./node");
                foreach (XmlNode nodeOfNode in nodesOfNodes)
                {
                    #region 新结果的模板节点集合
                    List<string> titlePathSet = new List<string>();
                    List<string> ideaPathSet = new List<string>();
                    List<string> urlPathSet = new List<string>();
                    #endregion

                    #region 模板中的 title相关节点集合，idea相关节点集，url相关节点集合
                    XmlNodeList nodeSetOfTitle = nodeOfNode.SelectNodes("./title/titlePath");
                    XmlNodeList nodeSetOfIdea = nodeOfNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList nodeSetOfUrl = nodeOfNode.SelectNodes("./url/urlPath");
                    #endregion

                    foreach (XmlNode node in nodeSetOfTitle)//title节点路径 加入节点集合
                    {
                        titlePathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfIdea)//idea节点路径
                    {
                        ideaPathSet.Add(node.InnerText);
                    }
                    foreach (XmlNode node in nodeSetOfUrl)//url路径
                    {
                        urlPathSet.Add(node.InnerText);
                    }

                    string xpath = nodeOfNode.SelectSingleNode("./nodePath").InnerText;//获得解析结果正确的节点路径

                    //已解析的文档中与上述结点匹配的节点集合
                    HtmlNodeCollection ratedDocNodes = htmlNodesOfContainer.SelectNodes(xpath);
                    // No matching blocks for this node element means nothing is recorded for it.
                    if (ratedDocNodes == null) continue;//没有找到相关节点则跳过

                    int nCount = 0;//记录排名数

                    foreach (HtmlNode node in ratedDocNodes)
                    {
                        nCount++;
                        //排名信息
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordsList = new List<string>();

                        Dictionary<string, List<int>> redWordsDic = new Dictionary<string, List<int>>();
                        #region 初始化排名信息属性
                        // Only isLeft is set here. semType and seoPos are not read from the
                        // template, so these entries keep the values RankInfo gives them by
                        // default.
                        rankInfo.isLeft = 1;
                        #endregion

                        #region 匹配当前节点下的标题
                        //匹配到的标题节点集合
                        int i = 0;
                        HtmlNode titleNode;
                        do
                        {
                            titleNode = node.SelectSingleNode(titlePathSet[i++]);
                        } while (titleNode == null && i < titlePathSet.Count);

                        #region 匹配到的摘要节点集合

                        HtmlNode ideaNode;
                        i = 0;
                        do
                        {
                            ideaNode = node.SelectSingleNode(ideaPathSet[i++]);
                        } while (ideaNode == null && i < ideaPathSet.Count);


                        #endregion

                        #region 匹配到的Url节点集合
                        HtmlNode urlNode;
                        i = 0;
                        do
                        {
                            urlNode = node.SelectSingleNode(urlPathSet[i++]);
                        } while (urlNode == null && i < urlPathSet.Count);
                        #endregion

                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = "";

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText;
                        else
                            rankInfo.Title = "";

                        if (ideaNode != null)
                            rankInfo.Idea = ideaNode.InnerText;
                        else
                            rankInfo.Idea = "";

                        // Unlike AnalyzeLeftTop, an empty URL is also passed to GetHostName here,
                        // so a failure stores the placeholder site name.
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception e)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        #region 有些网页中，摘要节点下有标红标题和摘要，有些网页节点下没有
                        //红色标题
                        HtmlNodeCollection redTitles = null;
                        if (titleNode != null)
                        {
                            redTitles = titleNode.SelectNodes(nodeOfNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        //红色摘要
                        HtmlNodeCollection redIdeas = null;
                        if (ideaNode != null)
                        {
                            redIdeas = ideaNode.SelectNodes(nodeOfNode.SelectSingleNode("./title").Attributes["red"].Value);
                        }

                        #endregion
                        //标红词
                        if (redTitles != null)
                        {
                            foreach (HtmlNode rp in redTitles)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 0);
                            }
                        }
                        if (redIdeas != null)
                        {
                            foreach (HtmlNode rp in redIdeas)
                            {
                                if (!redWordsList.Contains(rp.InnerText))
                                    redWordsList.Add(rp.InnerText);

                                UtilHelper.AddRedWordToList(redWordsDic, rp.InnerText, 1);
                            }

                        }
                        // Appends to an ArrayList, which Parse adds after the combined left
                        // entries.
                        rankInfo.rankPosition = node.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordsDic;
                        listOfRankInfos.Add(rankInfo);
                        #endregion
                    }
                    //已解析的文档中与上述结点匹配的节点集合不为空则表示匹配到对应的模板
                    middleTemplateMatch = true;
                }

                // Stops at the first template that yielded results.
                if (middleTemplateMatch)//上一个模板匹配到则跳出匹配循环
                    break;
            }

            if (!middleTemplateMatch)
                listOfRankInfos.Clear();

            return listOfRankInfos;
        }

        /// <summary>
        /// Post-processes all entries in several passes. It removes duplicates among paid and
        /// organic entries, resolves -2 entries, sorts them, assigns semPos and seoPos, counts
        /// unique paid titles into semNum, trims a trailing slash from URLs, and builds the output:
        /// type 4 entries first, then organic entries, then type 1 entries.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            int semPos = 0;

            int semNums = 0;

            int seoPos = 0;

            List<string> rightRetSet = new List<string>();//右侧结果标题集合，用于去重

            List<long> leftRetSet = new List<long>();//左侧结果的位置集合，用于去重

            // Holds the stream offset of the first entry with semType 0, in list order, or -1 when
            // there is none. Duplicate paid titles at or before this offset are not marked.
            long firstSemPos = -1;

            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                if (rankInfo.semType == 0)
                {
                    firstSemPos = rankInfo.rankPosition;
                    break;
                }
            }
            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                // Paid entries are deduplicated by title. Only the first occurrence counts toward
                // semNums. A later duplicate is marked -1 if it lies after the first organic
                // entry. For example, with firstSemPos 800, a repeated title at 1200 becomes -1
                // but one at 300 keeps its type.
                if (rankInfo.semType > 0)
                {
                    if (!rightRetSet.Contains(rankInfo.Title))
                    {
                        semNums++;
                        rightRetSet.Add(rankInfo.Title);
                    }
                    else
                    {
                        if(rankInfo.rankPosition>firstSemPos)
                            rankInfo.semType = -1;
                    }
                }
                else
                {
                    // Non-positive entries other than -2 are deduplicated by stream offset. The
                    // first one at an offset becomes 0 and is recorded, and later ones at the same
                    // offset become -1.
                    if (rankInfo.semType != -2)
                    {
                        if (leftRetSet.Contains(rankInfo.rankPosition))
                        {
                            rankInfo.semType = -1;
                        }
                        else
                        {
                            leftRetSet.Add(rankInfo.rankPosition);

                            rankInfo.semType = 0;
                        }
                    }

                }
                #region 格式化数据

                // Quotes are removed from titles and summaries, and HTML entities in summaries are
                // converted.
                if (rankInfo.Title != null)
                    rankInfo.Title = rankInfo.Title.Replace("\"", "");

                if (rankInfo.Idea != null)
                {
                    rankInfo.Idea = rankInfo.Idea.Replace("\"", "");
                    rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
                }
                #endregion
            }

            // -2 entries are resolved only after every organic offset has been recorded. For
            // example, an organic entry at offset 500 turns a -2 entry at 500 into -1, and a -2
            // entry at 700 with no organic peer becomes 0.
            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                if (rankInfo.semType == -2)
                {
                    if (leftRetSet.Contains(rankInfo.rankPosition))
                    {
                        rankInfo.semType = -1;
                    }
                    else
                    {
                        rankInfo.semType = 0;
                    }
                }

            }
            //排序
            rankInfoSet.Sort(new RankInfoComparer(1));

            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;

                // Numbers paid and organic entries separately in sorted order. For example, the
                // sorted types [3, 0, 0, 1] get semPos 1, seoPos 1 and 2, and semPos 2. Entries
                // marked -1 keep their earlier values.
                if (rankInfo.semType > 0)//右侧
                {
                    rankInfo.seoPos = 0;
                    rankInfo.semPos = ++semPos;
                }
                else if (rankInfo.semType == 0)  //左侧
                {
                    rankInfo.seoPos = ++seoPos;
                    rankInfo.semPos = 0;
                }
            }

            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                // semNum is the count of unique paid titles, including those of types the output
                // below drops.
                rankInfo.semNum = semNums;

                // Removes a single trailing slash, for example "example.com/" becomes
                // "example.com". Empty URLs are skipped, because indexing Length-1 on them would
                // throw.
                if (rankInfo.url != "")
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
            }

            // Only semTypes 4, 0 and 1 reach the output. Entries of other types, including -1
            // duplicates, are dropped.
            ArrayList newArray = new ArrayList();
            int p;
            p = 0;
            // Type 4 entries are renumbered from 1, and type 1 entries continue the same count.
            // For example, two type-4 entries get semPos 1 and 2, and a following type-1 entry
            // gets 3. This replaces the semPos values set earlier.
            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                if (rankInfo.semType == 4)
                {
                    p++;
                    rankInfo.semPos = p;
                    newArray.Add(rankInfo);
                }
            }
            // Organic entries sit between the two paid groups and keep their seoPos.
            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                if (rankInfo.semType == 0)
                {
                    newArray.Add(rankInfo);
                }
            }

            foreach (Object tempObj in rankInfoSet)
            {
                RankInfo rankInfo = (RankInfo)tempObj;
                if (rankInfo.semType == 1)
                {
                    p++;
                    rankInfo.semPos = p;
                    newArray.Add(rankInfo);
                }
            }

            return newArray;
        }
        #region 临时函数

        /// <summary>
        /// 处理json格式的字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string[] dealInfo(string str)
        {
            // Splits a string of concatenated JSON objects on "},{" and restores the braces the
            // split removed. For example, "{a},{b}" gives "{a" and "b}", which become "{a}" and
            // "{b}".
            string[] pieces = System.Text.RegularExpressions.Regex.Split(str, "},{", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            List<string> newStr = new List<string>();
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

                // Strips red font tags and all backslashes from each piece.
                item = item.Replace("<font color=#CC0000>", "");
                item = item.Replace("</font>", "");
                item = item.Replace("\\", "");
                newStr.Add(item);
            }
            return newStr.ToArray();
        }
        #endregion

    }
}
