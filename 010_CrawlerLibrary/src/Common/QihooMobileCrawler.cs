/*
 * Downloads mobile search result pages from the host configured under QihooMobileHost and turns
 * the HTML into ranked result records and brand links. Crawl and CrawlWithCookie build the page
 * URL and hand it to UtilHelper. Parse loads the HTML and runs AnalyzeTop, which extracts result
 * entries by following XPath templates read from two XML files. AnalyzeAll then classifies and
 * renumbers those entries, and AnalyzeBrandLink reads the brand link from the same document. The
 * two template documents are static, so every instance and every Parse call shares them.
 */
using System;
using System.Xml;
using System.Text;
using System.Web;
using System.Linq;
using System.Collections;
using HtmlAgilityPack;
using System.Collections.Generic;

using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;
using CrawlerLibrary.Utility;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Crawler for mobile search pages. It holds no instance state, so one instance can be reused
    /// for many keywords and pages.
    /// </summary>
    class QihooMobileCrawler : ICrawler
    {
        //搜索结果首位置模板
        private static readonly XmlDocument TopTemplateDoc;
        //搜索结果底部位置模板
        private static readonly XmlDocument BrandlinkTemplateDoc;
        /// <summary>
        /// 静态构造函数，初始化静态字段variable
        /// </summary>
        static QihooMobileCrawler()
        {
            //初始化所有模板文件信息
            CrawlerLibrary.TemPlates.TemplateHelper helper = new CrawlerLibrary.TemPlates.TemplateHelper();
            // Both template documents are loaded once, when the type is first touched, and are
            // only read after that. Each template file lists fallback XPath expressions for
            // containers, nodes, titles, ideas and urls.
            TopTemplateDoc = helper.GetTempLate("QihooMobileTopTemplate.xml");
            BrandlinkTemplateDoc = helper.GetTempLate("QihooMobileBrandLinkTemplate.xml");
        }

        /// <summary>
        /// 爬取网页
        /// </summary>
        /// <param name="kw"></param>
        /// <returns></returns>
        public string Crawl(Keyword kw)
        {
            // The first page uses the URL form without a pn offset.
            return Crawl(kw, 1);
        }

        /// <summary>
        /// 爬取某个页数的网页
        /// </summary>
        /// <param name="kw"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public string Crawl(Keyword kw, int pageNumber)
        {
            UtilHelper b=new UtilHelper ();
            string charset="utf-8";
            string url="";
            // pn is a result offset of ten per page, so page 3 gives pn=20. A page number of 1, 0
            // or below gets the plain first-page URL.
            if (pageNumber > 1)
            {
                // The keyword is percent-encoded from its GB2312 bytes. The utf-8 charset is
                // passed only to the downloader, for decoding the response.
                url = String.Format(HostSettings.Get("QihooMobileHost", "http://m.so.com") + "/s?q={0}&pn={1}", HttpUtility.UrlEncode(kw.KwName, Encoding.GetEncoding("GB2312")), (pageNumber - 1) * 10);
            }
            else
            {
                url = String.Format(HostSettings.Get("QihooMobileHost", "http://m.so.com") + "/s?q={0}", HttpUtility.UrlEncode(kw.KwName, Encoding.GetEncoding("GB2312")));
            }
            // The keyword's own proxy setting is forwarded, so proxies are chosen per keyword.
            return b.DownloadQihooMobile(url, charset, kw.MyProxy);
        }

        /// <summary>
        /// 爬取带有cookie的网页
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            UtilHelper b = new UtilHelper();
            string charset = "utf-8";
            string url = "";
            // The URL is built the same way as in Crawl(kw, pageNumber); only the download call
            // differs.
            if (pageNumber > 1)
            {
                url = String.Format(HostSettings.Get("QihooMobileHost", "http://m.so.com") + "/s?q={0}&pn={1}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")), (pageNumber - 1) * 10);
            }
            else
            {
                url = String.Format(HostSettings.Get("QihooMobileHost", "http://m.so.com") + "/s?q={0}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")));
            }
            // The cookie-aware download is used here; it gets the same charset and proxy arguments
            // as Crawl.
            return b.DownloadWithCookie(url, charset, keyword.MyProxy);
        }

        /// <summary>
        /// Turns one downloaded page into a KeywordResult. Ranked results pass through AnalyzeTop
        /// and then AnalyzeAll, and brand links come from AnalyzeBrandLink; both read the same
        /// parsed document.
        /// </summary>
        public KeywordResult Parse(string html)
        {
            // Empty or null input yields null rather than an empty result, so callers must check
            // for null.
            if (String.IsNullOrEmpty(html))
                return null;
            KeywordResult result;
            result = new KeywordResult();
            ArrayList rInfoSet = new ArrayList();
            ArrayList bl = new ArrayList();
            try
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(html);
                // AnalyzeTop gives raw entries with template semTypes, and AnalyzeAll replaces the
                // list with the filtered and reordered one.
                rInfoSet.AddRange(AnalyzeTop(doc));
                rInfoSet = AnalyzeAll(rInfoSet);
                ArrayList brandLinkSet = AnalyzeBrandLink(doc);
                // AnalyzeBrandLink returns null when no template matches, and then the brand link
                // list stays empty.
                if (brandLinkSet != null)
                    bl.AddRange(brandLinkSet);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Any failure inside the analysis, such as a template missing a required element
                // or attribute, ends up as this fixed message. Only the original message is
                // printed to the console.
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }
            // AnalyzeAll adds only RankInfo objects, so the cast matches every element.
            result.RankInfoSet = rInfoSet.Cast<RankInfo>().ToList();
            result.BrandLinkList = bl.Cast<BrandLink>().ToList();
            return result;
        }

        /// <summary>
        /// 获取搜索结果头部标准搜索链接
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<RankInfo> AnalyzeTop(HtmlDocument doc)
        {
            // find becomes true once a node template of the current template matches at least one
            // node. Later templates are then not tried.
            bool find = false;
            List<RankInfo> rInfoSet = new List<RankInfo>();
            //获取模板
            XmlNodeList templateNode = TopTemplateDoc.SelectNodes("//template");
            foreach (XmlNode template in templateNode)
            {
                //寻找搜索节点
                XmlNode containerTemplateNode = template.SelectSingleNode("./containerPath");
                // Templates without any containerPath are skipped entirely.
                if (containerTemplateNode == null)
                    continue;
                XmlNodeList containerPathList = template.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                // containerPath entries are tried in order, and the first one that matches the
                // page wins. Later ones act as fallbacks for other page layouts.
                foreach (XmlNode item in containerPathList)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(item.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                    continue;
                //获取每个结果子节点的模板
                XmlNodeList nodeTemplateList = template.SelectNodes("./node");

                // Every node template runs against the same container, and its matches are
                // appended. Entries from several node templates can therefore share a container
                // and even a stream position.
                foreach (XmlNode nodeTemplate in nodeTemplateList)
                {
                    //每个结果节点里面的title、url和概述的模板
                    List<string> titleTemplateList = new List<string>();
                    List<string> ideaTemplateList = new List<string>();
                    List<string> urlTemplateList = new List<string>();

                    XmlNodeList titlePathNodes = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPathNodes = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathNodes = nodeTemplate.SelectNodes("./url/urlPath");
                    foreach (XmlNode titleTemplate in titlePathNodes)
                    {
                        titleTemplateList.Add(titleTemplate.InnerText);
                    }
                    foreach (XmlNode ideaTemplate in ideaPathNodes)
                    {
                        ideaTemplateList.Add(ideaTemplate.InnerText);
                    }
                    foreach (XmlNode urlTemplate in urlPathNodes)
                    {
                        urlTemplateList.Add(urlTemplate.InnerText);
                    }
                    // nodePath is required: if it is missing, InnerText on null throws, and Parse
                    // turns that into its generic exception.
                    string nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rsNodeCollection = containerNode.SelectNodes(nodePath);
                    // HtmlAgilityPack returns null rather than an empty collection when nothing
                    // matches.
                    if (rsNodeCollection == null)
                        continue;
                    int rank = 0;
                    foreach (HtmlNode rsNode in rsNodeCollection)
                    {
                        rank++;
                        RankInfo rInfo = new RankInfo();
                        List<string> redWordList = new List<string>();
                        Dictionary<string, List<int>> redWordDetailList
                                    = new Dictionary<string, List<int>>();
                        rInfo.isLeft = 1;
                        // The semType attribute of the node template marks every entry it
                        // produces. A missing attribute throws.
                        rInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rInfo.seoPos = 0;

                        //寻找title节点
                        HtmlNode titleNode = null;
                        int i = 0;
                        // Title, idea and url each take the first of their fallback paths that
                        // finds a node inside this result.
                        for (i = 0; i < titleTemplateList.Count; i++)
                        {
                            titleNode = rsNode.SelectSingleNode(titleTemplateList[i]);
                            if (titleNode != null)
                                break;
                        }
                        //寻找Idea节点
                        HtmlNode ideaNode = null;
                        for (i = 0; i < ideaTemplateList.Count; i++)
                        {
                            ideaNode = rsNode.SelectSingleNode(ideaTemplateList[i]);
                            if (ideaNode != null)
                                break;
                        }
                        //寻找url节点
                        HtmlNode urlNode = null;
                        for (i = 0; i < urlTemplateList.Count; i++)
                        {
                            urlNode = rsNode.SelectSingleNode(urlTemplateList[i]);
                            if (urlNode != null)
                                break;
                        }
                        if (urlNode != null)
                        {
                            rInfo.url = urlNode.InnerText;
                        }
                        else
                        {
                            rInfo.url = "";
                        }
                        if (titleNode != null)
                        {
                            rInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rInfo.Title = "";
                        }
                        if (ideaNode != null)
                        {
                            // Idea is left unset when no idea node is found; AnalyzeAll checks it
                            // for null before cleaning it.
                            rInfo.Idea = ideaNode.InnerText;
                        }
                        // The host name is derived only for non-empty urls. An empty url gives an
                        // empty webName.
                        if (rInfo.url != "")
                        {
                            try
                            {
                                rInfo.webName = UtilHelper.GetHostName(rInfo.url);
                            }
                            catch (Exception ex)
                            {
                                // An url that GetHostName cannot parse gets this fixed placeholder
                                // text instead of failing the whole page.
                                rInfo.webName = "无效的uri，无法分析的域名";
                            }
                        }
                        else
                        {
                            rInfo.webName = "";
                        }
                        //开始获取标红信息,获取标红搜索节点
                        HtmlNodeCollection titleRedNodes = null;
                        if (titleNode != null)
                        {
                            // The red attribute of the title element is an XPath relative to the
                            // title node that selects highlighted words.
                            titleRedNodes = titleNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        //开拍获取idea标红搜索节点
                        HtmlNodeCollection ideaRedNodes = null;
                        if (ideaNode != null)
                        {
                            ideaRedNodes = ideaNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        }
                        if(titleRedNodes!=null)
                            foreach (HtmlNode redNode in titleRedNodes)
                            {
                                // RedWords keeps each distinct highlighted text once, in
                                // first-seen order. Every occurrence is also passed to
                                // AddRedWordToList, tagged 0 for the title and 1 for the idea.
                                if (!redWordList.Contains(redNode.InnerText))
                                {
                                    redWordList.Add(redNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordDetailList, redNode.InnerText, 0);
                            }
                        if (ideaRedNodes != null)
                            foreach (HtmlNode redNode in ideaRedNodes)
                            {
                                if (!redWordList.Contains(redNode.InnerText))
                                {
                                    redWordList.Add(redNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordDetailList, redNode.InnerText, 1);
                            }
                        // StreamPosition is the node's offset in the source HTML. AnalyzeAll uses
                        // it to find the first organic result and to detect entries at the same
                        // place.
                        rInfo.rankPosition = rsNode.StreamPosition;
                        rInfo.RedWords = redWordList;
                        rInfo.RedWordsWithPos = redWordDetailList;
                        rInfoSet.Add(rInfo);
                    }
                    // Reached only after the node collection was non-null, so a node template that
                    // matched nothing does not stop the template search.
                    find = true;
                }
                if (find)
                    break;
            }
            if (!find)
            {
                rInfoSet.Clear();
            }
            return rInfoSet;
        }

        /// <summary>
        /// 获取搜索结果底部关联搜索链接
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private ArrayList AnalyzeBrandLink(HtmlDocument doc)
        {
            // Brand links follow the same template pattern as AnalyzeTop. Templates, containers,
            // node templates and field paths are each tried in order.
            XmlNodeList templateNodeList = BrandlinkTemplateDoc.SelectNodes("//template");
            if (templateNodeList == null)
                return null;
            foreach (XmlNode templateNode in templateNodeList)
            {
                HtmlNode containNode = null;
                XmlNodeList containerPathTemplateList = templateNode.SelectNodes("./containerPath");
                if (containerPathTemplateList == null)
                    continue;
                foreach (XmlNode containerPathTemplate in containerPathTemplateList)
                {
                    containNode = doc.DocumentNode.SelectSingleNode(containerPathTemplate.InnerText);
                    if (containNode != null)
                        break;
                }
                if (containNode == null)
                    continue;

                XmlNodeList insideNodeTemplateList = templateNode.SelectNodes("./node");
                if (insideNodeTemplateList == null)
                    continue;

                foreach (XmlNode insideNodeTemplate in insideNodeTemplateList)
                {
                    XmlNode nodePathTemplate = insideNodeTemplate.SelectSingleNode("./nodePath");
                    XmlNodeList titleTemplateList = insideNodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaTemplateList = insideNodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlTemplateList = insideNodeTemplate.SelectNodes("./url/urlPath");
                    // A node template missing nodePath is skipped instead of throwing, unlike in
                    // AnalyzeTop.
                    if (nodePathTemplate == null || titleTemplateList == null || ideaTemplateList == null || urlTemplateList == null)
                        continue;
                    string nodePath = nodePathTemplate.InnerText;
                    //获取link和title、idea、url节点匹配信息模板
                    List<string> titleTemplate = titleTemplateList.Cast<XmlNode>().Select(titleTemplateNode => titleTemplateNode.InnerText).ToList();
                    List<string> ideaTemplate = ideaTemplateList.Cast<XmlNode>().Select(ideaTemplateNode => ideaTemplateNode.InnerText).ToList();
                    List<string> urlTemplate = urlTemplateList.Cast<XmlNode>().Select(urlTemplateNode => urlTemplateNode.InnerText).ToList();
                    //获取link和title、idea、url节点
                    HtmlNodeCollection insideNodeList = containNode.SelectNodes(nodePath);

                    if (insideNodeList == null)
                        continue;

                    foreach (HtmlNode insideNode in insideNodeList)
                    {
                        // Every brand link is marked IsLeft = 1 and Position = 1 regardless of
                        // where it appears.
                        BrandLink bl = new BrandLink
                        {
                            IsLeft = 1,
                            Position = 1,
                        };
                        //分别在此link下获取title节点、url节点、idea节点
                        HtmlNode titleNode = null;
                        foreach (string xpath in titleTemplate)
                        {
                            titleNode = insideNode.SelectSingleNode(xpath);
                            if (titleNode != null)
                                break;
                        }
                        HtmlNode ideaNode = null;
                        foreach (string xpath in ideaTemplate)
                        {
                            ideaNode = insideNode.SelectSingleNode(xpath);
                            if (ideaNode != null)
                                break;
                        }
                        HtmlNode urlNode = null;
                        foreach (string xpath in urlTemplate)
                        {
                            urlNode = insideNode.SelectSingleNode(xpath);
                            if (urlNode != null)
                                break;
                        }
                        // Title and idea are trimmed. A missing node gives an empty string rather
                        // than null.
                        bl.Title = titleNode != null ? titleNode.InnerText.Trim() : string.Empty;
                        bl.Idea = ideaNode != null ? ideaNode.InnerText.Trim() : string.Empty;
                        bl.Url = urlNode != null ? urlNode.InnerText : string.Empty;
                        bl.Url = bl.Url.Trim();
                        // The nbsp entity becomes a space so that the split below treats it as a
                        // separator; &amp; is decoded back to an ampersand.
                        bl.Url = bl.Url.Replace("&nbsp;", " ");
                        bl.Url = bl.Url.Replace("&amp;", "&");
                        // Only the first whitespace-separated token is kept, after entities are
                        // turned into spaces. For example, "a.com/x&nbsp;extra" becomes "a.com/x".
                        bl.Url = bl.Url.Split()[0];

                        try
                        {
                            // The host is taken from the cleaned url. An unparsable value gets the
                            // same placeholder text as in AnalyzeTop.
                            bl.WebName = UtilHelper.GetHostName(bl.Url);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                            bl.WebName = "无效的uri，无法分析的域名";
                        }
                        // The method returns as soon as the first matched node is built, so the
                        // list always holds exactly one brand link.
                        return new ArrayList
                        {
                            bl
                        };
                    }


                }
            }
            // null signals that no template, container or node matched.
            return null;
        }

        /// <summary>
        /// 根据判别规则，为每一个搜索结果位置分配类型 semType。 
        /// </summary>
        /// <param name="rankInfoSet"></param>
        /// <returns></returns>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            //semType==0,自然排名结果
            //semType>0,sem结果
            //semType==-1,无效结果，重复结果
            //semType==-2,疑问结果，可能是sem结果，也可能是自然排名结果

            long minSemRankPosition = -1;
            // AnalyzeAll works in passes: it finds the first organic position, removes duplicates,
            // resolves the uncertain type -2, sorts, numbers the entries and builds the output.
            // The counters below are filled in along these passes.
            int totalSemNum = 0;
            int semPosNum = 0;
            int seoPosNum = 0;
            List<string> allTitleList = new List<string>();
            List<long> allLeftPositionList = new List<long>();
            //记录第一个自然排名结果的位置
            foreach (RankInfo rinfo in rankInfoSet)
            {
                if (rinfo.semType == 0)
                {
                    // If no entry has semType 0, minSemRankPosition stays -1. Then every repeated
                    // sem title with a non-negative position is marked -1.
                    minSemRankPosition = rinfo.rankPosition;
                    break;
                }
            }

            foreach (RankInfo rinfo in rankInfoSet)
            {
                if (rinfo.semType > 0)
                {
                    if (!allTitleList.Contains(rinfo.Title))
                    {
                        totalSemNum++;
                        allTitleList.Add(rinfo.Title);
                    }
                    else
                    {
                        // A sem entry whose title was already seen becomes -1 only if it sits
                        // after the first organic result. For example, with the first organic at
                        // 500, a repeat at 800 is dropped, but a repeat at 300 keeps its type.
                        if (rinfo.rankPosition > minSemRankPosition)
                        {
                            rinfo.semType = -1;
                        }
                    }
                }
                else
                    if (rinfo.semType != -2)
                    {
                        // Every entry that is neither sem nor -2 (including ones already at -1) is
                        // judged by position. The first entry at a position becomes organic (0),
                        // and any later entry at the same position becomes -1.
                        if (allLeftPositionList.Contains(rinfo.rankPosition))
                        {
                            rinfo.semType = -1;
                        }
                        else
                        {
                            allLeftPositionList.Add(rinfo.rankPosition);
                            rinfo.semType = 0;
                        }
                    }
                // Double quotes are removed from titles and ideas, and ideas also get HTML special
                // characters converted to normal text.
                if (rinfo.Title != null)
                    rinfo.Title = rinfo.Title.Replace("\"", "");
                if (rinfo.Idea != null)
                {
                    rinfo.Idea = rinfo.Idea.Replace("\"", "");
                    rinfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rinfo.Idea);    //将爬取到的网页转换为内码
                }
            }
            foreach (RankInfo rinfo in rankInfoSet)
            {
                //判断疑问链接中的真假
                if (rinfo.semType == -2)
                {
                    // Type -2 is resolved only after all organic positions are known. It becomes
                    // -1 if an organic entry sits at the same position, otherwise 0. Resolved
                    // entries are not added to the position list.
                    if (allLeftPositionList.Contains(rinfo.rankPosition))
                    {
                        rinfo.semType = -1;
                    }
                    else
                    {
                        rinfo.semType = 0;
                    }
                }
            }
            //根据查询结果网页中真实的排名排序
            rankInfoSet.Sort(new RankInfoComparer(1));
            //统计并设置查询结果匹配测试规则相关信息
            foreach (RankInfo rinfo in rankInfoSet)
            {
                // Sem entries get semPos 1, 2, 3 and so on, and organic entries get seoPos 1, 2, 3
                // and so on, each counting separately in sorted order. Entries at -1 are left
                // unnumbered.
                if (rinfo.semType > 0)
                {
                    rinfo.seoPos = 0;
                    rinfo.semPos = ++semPosNum;
                }
                else if (rinfo.semType == 0)
                {
                    rinfo.seoPos = ++seoPosNum;
                    rinfo.semPos = 0;
                }
            }
            foreach (RankInfo ri in rankInfoSet)
            {
                // totalSemNum counts distinct sem titles from the classification pass. It includes
                // types that the output below leaves out.
                ri.semNum = totalSemNum;
                if (ri.url != "")
                {
                    ri.url = ri.url[ri.url.Length - 1] == '/' ? ri.url.Remove(ri.url.Length - 1) : ri.url;
                }
            }
            // The output order is all semType 4 entries, then all organic entries, then all
            // semType 1 entries, each group in sorted order. Other types, including -1, are left
            // out. semPos is renumbered across types 4 and 1: for a sorted list [4, 0, 1, 4], the
            // two type-4 entries get 1 and 2 and the type-1 entry gets 3.
            ArrayList arrayListResult = new ArrayList();
            int semCount = 0;
            foreach (RankInfo ri in rankInfoSet)
            {
                if (ri.semType == 4)
                {
                    semCount++;
                    ri.semPos = semCount;
                    arrayListResult.Add(ri);
                }
            }
            foreach (RankInfo ri in rankInfoSet)
            {
                if (ri.semType == 0)
                {
                    arrayListResult.Add(ri);
                }
            }
            foreach (RankInfo ri in rankInfoSet)
            {
                if (ri.semType == 1)
                {
                    semCount++;
                    ri.semPos = semCount;
                    arrayListResult.Add(ri);
                }
            }
            //返回搜索结果列表
            return arrayListResult;
        }
    }

}
