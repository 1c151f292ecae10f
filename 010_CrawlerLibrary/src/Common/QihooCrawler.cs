/*
 * Builds search-page URLs for a keyword from the host configured under QihooHost, downloads the
 * page, and turns the returned HTML into a KeywordResult. Crawl and CrawlWithCookie only fetch the
 * page; callers pass that HTML to Parse separately. Parse loads it into an HtmlAgilityPack
 * document and runs template-driven extractors, each reading XPath rules from one of four XML
 * documents that the static constructor loads once and all instances share. Left-top, left-bottom
 * and right entries are merged into one list, and AnalyzeAll then drops duplicates, numbers and
 * reorders it. AnalyzeBrandLink adds at most one brand link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using CrawlerLibrary.Interface;
using System.Xml;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Utility;
using CrawlerLibrary.TemPlates;
using System.Web;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Holds no instance state, so all per-call data lives in locals and the only shared data is
    /// the four static template documents.
    /// </summary>
    public class QihooCrawler : ICrawler
    {
        /// <summary>
        /// Each template document has template elements that carry containerPath, node, nodePath,
        /// title, idea and url XPath rules; the analyzers only read these documents.
        /// </summary>
        private static readonly XmlDocument LeftTopTemplateDoc;
        /// <summary>
        /// 左侧模版
        /// </summary>
        private static readonly XmlDocument LeftBottomTemplateDoc;

        /// <summary>
        /// Rules for results on the right-hand side of the page, read by AnalyzeRight, which marks
        /// its entries with isLeft 0.
        /// </summary>
        private static readonly XmlDocument RightTemplateDoc;
        /// <summary>
        /// Rules for the brand link block. AnalyzeBrandLink returns only the first entry these
        /// rules find.
        /// </summary>
        private static readonly XmlDocument BrandlinkTemplateDoc;

        /// <summary>
        /// Runs once, before the class is first used. If a template fails to load here, the type
        /// cannot be initialised, and every later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static QihooCrawler()
        {
            TemplateHelper templateHelper = new TemplateHelper();
            LeftTopTemplateDoc = templateHelper.GetTempLate("QihooTopTemplate.xml");
            LeftBottomTemplateDoc = templateHelper.GetTempLate("QihooBottomTemplate.xml");
            RightTemplateDoc = templateHelper.GetTempLate("QihooRightTemplate.xml");
            BrandlinkTemplateDoc = templateHelper.GetTempLate("QihooBrandLinkTemplate.xml");
              
        }
        /// <summary>
        /// 抓取关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public String Crawl(Keyword keyword)
        {
            // Delegates to the paged overload with page 1, which builds the URL without a pn
            // parameter.
            return Crawl(keyword, 1);
        }

        /// <summary>
        /// 抓取关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public string Crawl(Keyword keyword, int pageNumber)
        {
            // The keyword is percent-encoded as GB2312 bytes, while the response is decoded as
            // UTF-8 by Download. For pages after the first, pn is the zero-based offset of the
            // first result at ten per page: page 3 gives pn=(3-1)*10=20. A pageNumber of 1, 0 or
            // less produces the plain first-page URL. The host comes from HostSettings, with the
            // given default when the key is absent.
            String url = pageNumber > 1 ? String.Format(HostSettings.Get("QihooHost", "http://www.so.com") + "/s?q={0}&pn={1}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")), (pageNumber - 1) * 10) : String.Format(HostSettings.Get("QihooHost", "http://www.so.com") + "/s?q={0}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")));
            // A new UtilHelper is created per call, and the keyword's proxy setting is passed
            // through to the download.
            return new UtilHelper().Download(url, "utf-8",keyword.MyProxy);
        }
        /// <summary>
        /// Builds the same URL as Crawl, but downloads through UtilHelper.DownloadWithCookie
        /// instead of Download.
        /// </summary>
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            String url = pageNumber > 1 ? String.Format(HostSettings.Get("QihooHost", "http://www.so.com") + "/s?q={0}&pn={1}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")), (pageNumber - 1) * 10) : String.Format(HostSettings.Get("QihooHost", "http://www.so.com") + "/s?q={0}", HttpUtility.UrlEncode(keyword.KwName, Encoding.GetEncoding("GB2312")));
            return new UtilHelper().DownloadWithCookie(url, "utf-8", keyword.MyProxy);
        }

        /// <summary>
        /// 360 html parsing
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public KeywordResult Parse(string html)
        {
            // Null or empty HTML returns null, not an empty result, so callers must check for null
            // before reading the result.
            if (String.IsNullOrEmpty(html))
            {
                return null;
            }
            KeywordResult keywordResult = new KeywordResult();
            // Any exception from the extractors, such as a missing semType attribute or an empty
            // path list in a template, is caught below. It is replaced by a fixed parse-error
            // exception.
            try
            {
                int totalResults = 0;
                int totalPages = 0;
                var rankInfoSet = new ArrayList();
                var brandLinkList = new ArrayList();
                HtmlDocument document = new HtmlDocument();
                document.LoadHtml(html);

                // AnalyzeHeader and AnalyzeFooter return zero for any document, so TotalResults
                // and TotalPages are zero in every result.
                totalResults = AnalyzeHeader(document);
                totalPages = AnalyzeFooter(document);
                // Left-top and left-bottom lists are merged by Util.CombineRankList before the
                // right-hand entries are appended. AnalyzeAll then sees left entries ahead of
                // right ones.
                rankInfoSet.AddRange(Util.CombineRankList(AnalyzeLeftTop(document), AnalyzeLeftBottom(document)));
                rankInfoSet.AddRange(AnalyzeRight(document));

                // Replaces the list with AnalyzeAll's filtered and reordered copy, so entries it
                // marks as duplicates or whose semType is not 4, 0 or 1 are gone from the result.
                rankInfoSet = AnalyzeAll(rankInfoSet);

                ArrayList tempBrandLinkList = AnalyzeBrandLink(document);
                // AnalyzeBrandLink returns null when no template matches, and this guard keeps
                // that from reaching AddRange.
                if (tempBrandLinkList != null) brandLinkList.AddRange(tempBrandLinkList);

                keywordResult.TotalResults = totalResults;
                keywordResult.TotalPages = totalPages;
                // Cast throws if any element is not a RankInfo. All analyzers add only RankInfo
                // objects.
                keywordResult.RankInfoSet = rankInfoSet.Cast<RankInfo>().ToList();
                keywordResult.BrandLinkList = brandLinkList.Cast<BrandLink>().ToList();
            }
            catch (Exception ex)
            {
                // Only the original message is written to the console. The new exception carries
                // no inner exception, so callers see only the fixed text.
                Console.WriteLine(ex.Message);
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            return keywordResult;
        }

        /// <summary>
        /// Returns zero for every document. Parse stores this value as TotalResults.
        /// </summary>
        private int AnalyzeHeader(HtmlDocument doc)
        {
            return 0;
        }
        /// <summary>
        /// Returns zero for every document. Parse stores this value as TotalPages.
        /// </summary>
        private int AnalyzeFooter(HtmlDocument doc)
        {
            return 0;
        }

        /// <summary>
        /// Tries each template in document order and uses the first one whose container is found
        /// and that has at least one node rule producing result nodes. All node rules of that
        /// template contribute entries, and later templates are not tried.
        /// </summary>
        private List<RankInfo> AnalyzeLeftTop(HtmlDocument doc)
        {
            bool isFound = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            // The //template query finds template elements at any depth in the top-template
            // document.
            XmlNodeList nodes = LeftTopTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in nodes)
            {
                //查找统一的容器
                if (templateNode.SelectSingleNode("./containerPath") == null)
                {
                    // Templates without any containerPath element are skipped before any HTML
                    // lookup.
                    continue;
                }
                // Several containerPath alternatives may be listed. The first whose XPath matches
                // anywhere in the page becomes the container, and the others are ignored.
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode pathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(pathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }

                }
                // No alternative matched, so this template does not apply to the page and the next
                // template is tried.
                if (containerNode == null)
                {
                    continue;
                }
                //解析单独的节点
                XmlNodeList nodeSet = templateNode.SelectNodes("./node");
                // Each node rule describes one kind of result inside the container. Its semType
                // attribute labels every entry it produces.
                foreach (XmlNode nodeTemplate in nodeSet)
                {

                    // Path alternatives are copied into lists in template order. That order sets
                    // the preference used in the lookups below.
                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();
                    XmlNodeList titlePathNodes = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPathNodes = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathNodes = nodeTemplate.SelectNodes("./url/urlPath");
                    
                    foreach (XmlNode pathNode in titlePathNodes)
                    {
                        titlePathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in ideaPathNodes)
                    {
                        ideaPathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in urlPathNodes)
                    {
                        urlPathList.Add(pathNode.InnerText);
                    }

                    // A node rule without a nodePath element makes SelectSingleNode return null,
                    // and reading InnerText then throws. Parse turns that into its parse error.
                    String nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    // HtmlAgilityPack returns null, not an empty collection, when an XPath matches
                    // nothing, so the null check below is what skips rules with no results.
                    HtmlNodeCollection resultNodeCollection = containerNode.SelectNodes(nodePath);
                    if (resultNodeCollection == null)
                    {
                        continue;
                    }
                    int p = 0;
                    foreach (HtmlNode resultNode in resultNodeCollection)
                    {
                        p = p + 1;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordsList = new List<string>();
                        Dictionary<string, List<int>> redWordWithPosList = new Dictionary<string, List<int>>();
                        // Every entry from this analyzer is marked as left-side. seoPos starts at
                        // zero and AnalyzeAll assigns the real position later.
                        rankInfo.isLeft = 1;
                        // semType comes straight from the template attribute. A missing attribute
                        // throws NullReferenceException, and text that is not an integer throws
                        // FormatException.
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        HtmlNode titleNode=null;
                        HtmlNode ideaNode = null;
                        HtmlNode urlNode = null;

                        // Each do-while tries the path alternatives in order and stops at the
                        // first match or after the last path. With paths ["h3/a", "h3"], a result
                        // lacking h3/a falls back to h3, and the node stays null if neither
                        // exists. An empty path list makes the first indexing throw, so every node
                        // rule needs at least one titlePath, ideaPath and urlPath.
                        int i = 0;
                        do
                        {
                            titleNode = resultNode.SelectSingleNode(titlePathList[i]);
                            i = i + 1;
                            if (i >= titlePathList.Count)
                            {
                                break;
                            }
                        } while (titleNode == null);
                        i = 0;
                        do
                        {
                            ideaNode = resultNode.SelectSingleNode(ideaPathList[i]);
                            i = i + 1;
                            if (i >= ideaPathList.Count)
                            {
                                break;
                            }
                        } while (ideaNode == null);
                        i = 0;
                        do
                        {
                            urlNode = resultNode.SelectSingleNode(urlPathList[i]);
                            i = i + 1;
                            if (i >= urlPathList.Count)
                            {
                                break;
                            }
                        } while (urlNode == null);
                        // The URL text is used as found, with no trimming or entity handling,
                        // unlike the left-bottom analyzer.
                        if (urlNode != null) rankInfo.url = urlNode.InnerText; else rankInfo.url = "";
                        if (titleNode != null)
                        {
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        // When no idea node matches, Idea keeps its default value instead of being
                        // set to empty. AnalyzeAll checks Idea for null before cleaning it.
                        if (ideaNode != null)
                        {
                            rankInfo.Idea = ideaNode.InnerText;
                        }

                        // GetHostName is called only for a non-empty URL, so entries without a URL
                        // get an empty webName rather than the fallback text.
                        if (rankInfo.url != "")
                        {
                            try
                            {
                                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                            }
                            catch (Exception ex)
                            {
                                // Any failure while extracting the host is swallowed, and the
                                // fixed fallback text is stored in webName instead.
                                rankInfo.webName = "无效的uri，无法分析的域名";
                            }
                        }
                        else
                        {
                            rankInfo.webName = "";
                        }


                        HtmlNodeCollection titleResNodes = null;
                        // The title element's red attribute holds an XPath, evaluated relative to
                        // the title node, that selects the highlighted fragments.
                        if (titleNode != null) titleResNodes = titleNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaResNodes = null;
                        if (ideaNode != null) ideaResNodes = ideaNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        // RedWords keeps each distinct highlighted text once, in order of first
                        // appearance. Every occurrence, including repeats, is passed to
                        // AddRedWordToList, with 0 marking the title and 1 marking the idea.
                        if (titleResNodes != null)
                        {
                            foreach (HtmlNode resNode in titleResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 0);
                            }
                        }
                        if (ideaResNodes != null)
                        {
                            foreach (HtmlNode resNode in ideaResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 1);
                            }
                        }

                        // StreamPosition is the node's character offset in the downloaded HTML.
                        // AnalyzeAll uses it to detect the same result reported twice and to
                        // compare positions.
                        rankInfo.rankPosition = resultNode.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordWithPosList;
                        rankInfoSet.Add(rankInfo);

                    }
                    // Set only after a rule produced result nodes, so a template whose rules all
                    // match nothing does not stop the search through templates.
                    isFound = true;
                }
                // The first template that produced entries ends the search.
                if (isFound)
                {
                    break;
                }

            }
            if (!isFound)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Uses the same template search as AnalyzeLeftTop with the bottom template document.
        /// Unlike AnalyzeLeftTop, it does not skip templates without containerPath; those simply
        /// find no container. It also normalises URLs, sets Idea to empty when missing, and reads
        /// idea highlights from the idea element.
        /// </summary>
        private List<RankInfo> AnalyzeLeftBottom(HtmlDocument doc)
        {
            bool isFound = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();
            // Templates are tried in document order, and the first one producing entries wins.
            XmlNodeList nodes = LeftBottomTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in nodes)
            {
                //查找统一的容器
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode pathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(pathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }

                }
                if (containerNode == null)
                {
                    continue;
                }
                //解析单独的节点
                XmlNodeList nodeSet = templateNode.SelectNodes("./node");
                foreach (XmlNode nodeTemplate in nodeSet)
                {

                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();
                    XmlNodeList titlePathNodes = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPathNodes = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathNodes = nodeTemplate.SelectNodes("./url/urlPath");

                    foreach (XmlNode pathNode in titlePathNodes)
                    {
                        titlePathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in ideaPathNodes)
                    {
                        ideaPathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in urlPathNodes)
                    {
                        urlPathList.Add(pathNode.InnerText);
                    }

                    String nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection resultNodeCollection = containerNode.SelectNodes(nodePath);
                    if (resultNodeCollection == null)
                    {
                        continue;
                    }
                    int p = 0;
                    foreach (HtmlNode resultNode in resultNodeCollection)
                    {
                        p = p + 1;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordsList = new List<string>();
                        Dictionary<string, List<int>> redWordWithPosList = new Dictionary<string, List<int>>();
                        // Entries here are also marked as left-side. They differ from left-top
                        // entries only through the semType their template assigns.
                        rankInfo.isLeft = 1;
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        HtmlNode titleNode = null;
                        HtmlNode ideaNode = null;
                        HtmlNode urlNode = null;
                        // Same ordered fallback over path alternatives as in AnalyzeLeftTop. An
                        // empty path list throws on the first lookup.
                        int i = 0;
                        do
                        {
                            titleNode = resultNode.SelectSingleNode(titlePathList[i]);
                            i = i + 1;
                            if (i >= titlePathList.Count)
                            {
                                break;
                            }
                        } while (titleNode == null);
                        i = 0;
                        do
                        {
                            ideaNode = resultNode.SelectSingleNode(ideaPathList[i]);
                            i = i + 1;
                            if (i >= ideaPathList.Count)
                            {
                                break;
                            }
                        } while (ideaNode == null);
                        i = 0;
                        do
                        {
                            urlNode = resultNode.SelectSingleNode(urlPathList[i]);
                            i = i + 1;
                            if (i >= urlPathList.Count)
                            {
                                break;
                            }
                        } while (urlNode == null);
                        // The url is normalised by trimming, decoding the &nbsp; and &amp;
                        // entities, then keeping the text before the first whitespace. Split with
                        // an empty separator array splits on whitespace, so "a.com/x 2 hours ago"
                        // becomes "a.com/x". The &nbsp; replacement must run before the split so
                        // the space it produces separates the text.
                        if (urlNode != null) rankInfo.url = urlNode.InnerText; else rankInfo.url = "";
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split(new char[0])[0];

                        if (titleNode != null)
                        {
                            rankInfo.Title = titleNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Title = "";
                        }
                        // Idea is set to empty when no idea node matches, so later code sees a
                        // string rather than null for these entries.
                        if (ideaNode != null)
                        {
                            rankInfo.Idea = ideaNode.InnerText;
                        }
                        else
                        {
                            rankInfo.Idea = "";
                        }


                        // GetHostName runs even when the URL is empty. Whatever it throws, the
                        // fixed fallback text ends up in webName.
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception ex)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        HtmlNodeCollection titleResNodes = null;
                        if (titleNode != null) titleResNodes = titleNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaResNodes = null;
                        // Idea highlights are selected with the XPath from the idea element's red
                        // attribute, relative to the idea node.
                        if (ideaNode != null) ideaResNodes = ideaNode.SelectNodes(nodeTemplate.SelectSingleNode("./idea").Attributes["red"].Value);
                        if (titleResNodes != null)
                        {
                            foreach (HtmlNode resNode in titleResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 0);
                            }
                        }
                        if (ideaResNodes != null)
                        {
                            foreach (HtmlNode resNode in ideaResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 1);
                            }
                        }

                        // The character offset in the HTML becomes the entry's rank position,
                        // which AnalyzeAll compares across all lists.
                        rankInfo.rankPosition = resultNode.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordWithPosList;
                        rankInfoSet.Add(rankInfo);

                    }
                    isFound = true;
                }
                // Once one template has produced entries, later templates in the bottom document
                // are not tried.
                if (isFound)
                {
                    break;
                }

            }
            if (!isFound)
            {
                rankInfoSet.Clear();
            }
            return rankInfoSet;
        }

        /// <summary>
        /// Applies the same template search to the right-hand template document. It returns an
        /// ArrayList so Parse can append it directly after the merged left lists.
        /// </summary>
        private ArrayList AnalyzeRight(HtmlDocument doc)
        {
            bool isFound = false;
            var rankInfoSet = new ArrayList();
            XmlNodeList nodes = RightTemplateDoc.SelectNodes("//template");
            foreach (XmlNode templateNode in nodes)
            {
                //查找统一的容器
                XmlNodeList containerPathNodes = templateNode.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode pathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(pathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }

                }
                if (containerNode == null)
                {
                    continue;
                }
                //解析单独的节点
                XmlNodeList nodeSet = templateNode.SelectNodes("./node");
                foreach (XmlNode nodeTemplate in nodeSet)
                {

                    List<string> titlePathList = new List<string>();
                    List<string> ideaPathList = new List<string>();
                    List<string> urlPathList = new List<string>();
                    XmlNodeList titlePathNodes = nodeTemplate.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPathNodes = nodeTemplate.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathNodes = nodeTemplate.SelectNodes("./url/urlPath");

                    foreach (XmlNode pathNode in titlePathNodes)
                    {
                        titlePathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in ideaPathNodes)
                    {
                        ideaPathList.Add(pathNode.InnerText);
                    }
                    foreach (XmlNode pathNode in urlPathNodes)
                    {
                        urlPathList.Add(pathNode.InnerText);
                    }

                    String nodePath = nodeTemplate.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection resultNodeCollection = containerNode.SelectNodes(nodePath);
                    if (resultNodeCollection == null)
                    {
                        continue;
                    }
                    int p = 0;
                    foreach (HtmlNode resultNode in resultNodeCollection)
                    {
                        p = p + 1;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordsList = new List<string>();
                        Dictionary<string, List<int>> redWordWithPosList = new Dictionary<string, List<int>>();
                        // isLeft is 0 for every right-hand entry. semType still comes from the
                        // node rule, and AnalyzeAll keeps only entries whose final semType is 4, 0
                        // or 1.
                        rankInfo.isLeft = 0;
                        rankInfo.semType = Convert.ToInt32(nodeTemplate.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;
                        HtmlNode titleNode = null;
                        HtmlNode ideaNode = null;
                        HtmlNode urlNode = null;
                        // Ordered fallback over the title, idea and URL alternatives. The first
                        // matching path wins, and an empty list throws.
                        int i = 0;
                        do
                        {
                            titleNode = resultNode.SelectSingleNode(titlePathList[i]);
                            i = i + 1;
                            if (i >= titlePathList.Count)
                            {
                                break;
                            }
                        } while (titleNode == null);
                        i = 0;
                        do
                        {
                            ideaNode = resultNode.SelectSingleNode(ideaPathList[i]);
                            i = i + 1;
                            if (i >= ideaPathList.Count)
                            {
                                break;
                            }
                        } while (ideaNode == null);
                        i = 0;
                        do
                        {
                            urlNode = resultNode.SelectSingleNode(urlPathList[i]);
                            i = i + 1;
                            if (i >= urlPathList.Count)
                            {
                                break;
                            }
                        } while (urlNode == null);
                        // The URL is taken as the raw inner text, without trimming or entity
                        // replacement.
                        if (urlNode != null) rankInfo.url = urlNode.InnerText; else rankInfo.url = "";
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


                        // The host name is attempted for every entry, empty URL included. Failures
                        // leave the fixed fallback text in webName.
                        try
                        {
                            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception ex)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        HtmlNodeCollection titleResNodes = null;
                        if (titleNode != null) titleResNodes = titleNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        HtmlNodeCollection ideaResNodes = null;
                        if (ideaNode != null) ideaResNodes = ideaNode.SelectNodes(nodeTemplate.SelectSingleNode("./title").Attributes["red"].Value);
                        if (titleResNodes != null)
                        {
                            foreach (HtmlNode resNode in titleResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 0);
                            }
                        }
                        if (ideaResNodes != null)
                        {
                            foreach (HtmlNode resNode in ideaResNodes)
                            {
                                if (!redWordsList.Contains(resNode.InnerText))
                                {
                                    redWordsList.Add(resNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordWithPosList, resNode.InnerText, 1);
                            }
                        }

                        rankInfo.rankPosition = resultNode.StreamPosition;
                        rankInfo.RedWords = redWordsList;
                        rankInfo.RedWordsWithPos = redWordWithPosList;
                        rankInfoSet.Add(rankInfo);

                    }
                    isFound = true;
                }
                if (isFound)
                {
                    break;
                }

            }
            if (!isFound)
            {
                rankInfoSet.Clear();
            }
            // Holds the right-hand entries of the first template that produced any, or is empty
            // when none did.
            return rankInfoSet;
        }

        /// <summary>
        /// Uses the same container and path search as the rank analyzers, but stops at the very
        /// first result node found. The result is a one-element list, or null when no template
        /// yields a result.
        /// </summary>
        private ArrayList AnalyzeBrandLink(HtmlDocument doc)
        {
            XmlNodeList nodes = BrandlinkTemplateDoc.SelectNodes("//template");
            // Null checks on each SelectNodes result make templates with missing parts get skipped
            // rather than throw.
            if (nodes == null) return null;

            // Templates are tried in document order. The first container match with a result node
            // decides the brand link.
            foreach (XmlNode node in nodes)
            {
                HtmlNode containerNode = null;
                var containerPathNodes = node.SelectNodes("./containerPath");
                if (containerPathNodes == null) continue;
                foreach (XmlNode pathNode in containerPathNodes)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(pathNode.InnerText);
                    if (containerNode != null)
                    {
                        break;
                    }

                }
                if (containerNode == null)
                {
                    continue;
                }

                //解析单独的节点
                var nodeSet = node.SelectNodes("./node");
                if (nodeSet == null) continue;

                foreach (XmlNode xmlNode in nodeSet)
                {
                    XmlNode nodePathNode = xmlNode.SelectSingleNode("./nodePath");
                    XmlNodeList titlePathNodes = xmlNode.SelectNodes("./title/titlePath");
                    XmlNodeList ideaPathNodes = xmlNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList urlPathNodes = xmlNode.SelectNodes("./url/urlPath");

                    // Node rules missing nodePath, or missing any of the path lists, are skipped
                    // instead of raising an error.
                    if (nodePathNode == null || titlePathNodes == null || ideaPathNodes == null || urlPathNodes == null) continue;

                    String nodePath = nodePathNode.InnerText;
                    // Path alternatives are read into lists in template order, which is the order
                    // the foreach lookups below try them.
                    var titlePathList = titlePathNodes.Cast<XmlNode>().Select(titleTemplateNode => titleTemplateNode.InnerText).ToList();
                    var ideaPathList = ideaPathNodes.Cast<XmlNode>().Select(ideaTemplateNode => ideaTemplateNode.InnerText).ToList();
                    var urlPathList = urlPathNodes.Cast<XmlNode>().Select(urlTemplateNode => urlTemplateNode.InnerText).ToList();

                    HtmlNodeCollection resultNodeCollection = containerNode.SelectNodes(nodePath);
                    if (resultNodeCollection == null) continue;

                    // Only the first result node is used, because the method returns inside this
                    // loop.
                    foreach (HtmlNode resultNode in resultNodeCollection)
                    {
                        // Brand links are created with IsLeft 1 and Position 1. These values are
                        // fixed and not taken from the page.
                        BrandLink brandLink = new BrandLink { IsLeft = 1, Position = 1 };
                        HtmlNode titleNode = null;
                        // Unlike the do-while lookups in the rank analyzers, these foreach loops
                        // leave the node null when a path list is empty instead of throwing.
                        foreach (String titlePath in titlePathList)
                        {
                            titleNode = resultNode.SelectSingleNode(titlePath);
                            if (titleNode != null) break;
                        }

                        HtmlNode ideaNode = null;
                        foreach (String ideaPath in ideaPathList)
                        {
                            ideaNode = resultNode.SelectSingleNode(ideaPath);
                            if (ideaNode != null) break;
                        }

                        HtmlNode urlNode = null;
                        foreach (String urlPath in urlPathList)
                        {
                            urlNode = resultNode.SelectSingleNode(urlPath);
                            if (urlNode != null) break;
                        }

                        // Title and idea are trimmed. A missing node gives an empty string, so
                        // these properties are never null.
                        brandLink.Title = titleNode != null ? titleNode.InnerText.Trim() : String.Empty;
                        brandLink.Idea = ideaNode != null ? ideaNode.InnerText.Trim() : String.Empty;
                        brandLink.Url = urlNode != null ? urlNode.InnerText : String.Empty;
                        brandLink.Url = brandLink.Url.Trim();
                        brandLink.Url = brandLink.Url.Replace("&nbsp;", " ");
                        brandLink.Url = brandLink.Url.Replace("&amp;", "&");
                        // Same URL normalisation as the left-bottom analyzer: trim, replace &nbsp;
                        // with a space, decode &amp;, then keep the text before the first
                        // whitespace, so "a.com/b&amp;c extra" becomes "a.com/b&c".
                        brandLink.Url = brandLink.Url.Split(new char[0])[0];

                        try
                        {
                            brandLink.WebName = UtilHelper.GetHostName(brandLink.Url);
                        }
                        catch (Exception ex)
                        {
                            // The host-name error message goes to the console, and the fixed
                            // fallback text is stored as the web name.
                            Console.WriteLine(ex.Message);
                            brandLink.WebName = "无效的uri，无法分析的域名";
                        }

                        // Returning here ends all loops, so at most one brand link reaches Parse.
                        return new ArrayList() { brandLink };
                    }
                }
            }
            // Reached when no template has a matching container and a node rule with results.
            // Parse checks for this null.
            return null;
        }

        /// <summary>
        /// Takes the merged list and works in passes. It marks duplicates, cleans text and resolves
        /// semType -2 entries. It then sorts and numbers entries by type and strips one trailing
        /// slash from URLs. Finally it builds a new list holding only semType 4, 0 and 1 entries,
        /// in that order. Entries are changed in place, so the input objects carry the new values
        /// too.
        /// </summary>
        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {
            RankInfo rankInfoTmp;

            int semPos = 0;
            int semNum = 0;
            int seoPos = 0;

            List<string> semResult = new List<string>();
            List<long> seoResult = new List<long>();

            // Rank position of the first semType 0 entry in merged order, or -1 when there is
            // none. Repeated SEM titles are compared against it below.
            long titleDuplicatePosition = -1;
            foreach (var obj in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)obj;
                if (rankInfoTmp.semType == 0)
                {
                    titleDuplicatePosition = rankInfoTmp.rankPosition;
                    break;
                }
            }
            // First pass. Counts distinct SEM titles into semNum and marks duplicates with semType
            // -1. It also settles every non-SEM entry except -2, and strips quotes from titles and
            // ideas.
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;

                // For positive semType, only the first occurrence of a title counts toward semNum.
                // A repeat is marked -1 only if its rank position is past titleDuplicatePosition.
                // With no semType 0 entry, that position is -1, so every repeat is marked.
                if (rankInfoTmp.semType > 0)
                {
                    //不再限制sem重复下url不同的情况
                    if (!semResult.Contains(rankInfoTmp.Title))
                    {
                        semNum++;
                        semResult.Add(rankInfoTmp.Title);
                    }
                    else
                    {
                        // A repeated SEM title that sits at or before the first SEO entry keeps
                        // its positive semType and stays in the results.
                        if (rankInfoTmp.rankPosition > titleDuplicatePosition)
                            rankInfoTmp.semType = -1;
                    }
                }
                else
                {
                    //交叉比对寻找重复标题SEO
                    if (rankInfoTmp.semType != -2)
                    {
                        // Entries with semType 0 or -1 are keyed by rank position. The first entry
                        // at a position becomes 0, and a later one at the same position becomes
                        // -1. For example, the same node reported by two lists at offset 5120
                        // keeps only the first.
                        if (!seoResult.Contains(rankInfoTmp.rankPosition))
                        {
                            seoResult.Add(rankInfoTmp.rankPosition);
                            rankInfoTmp.semType = 0;
                        }
                        else
                        {
                            // Marked -1, this entry matches none of the types kept in the result
                            // list and is dropped at the end.
                            rankInfoTmp.semType = -1;
                        }
                    }
                }

                if (rankInfoTmp.Title != null)
                {
                    //修改商家推广/新闻在包含双引号时，可能无法导入数据库bug
                    rankInfoTmp.Title = rankInfoTmp.Title.Replace("\"", "");
                }
                // Quotes are removed before ConvertHtmlSpecialChar2Normal runs, so quotes produced
                // by that conversion are kept.
                if (rankInfoTmp.Idea != null)
                {
                    rankInfoTmp.Idea = rankInfoTmp.Idea.Replace("\"", "");
                    rankInfoTmp.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfoTmp.Idea);
                }
            }
            // Second pass, run after seoResult is complete. A -2 entry whose position was already
            // claimed by another SEO entry becomes -1, and any other becomes 0. Its position is
            // not added to seoResult.
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;
                if (rankInfoTmp.semType == -2) //搞定活动内部重复标题SEO
                {
                    if (seoResult.Contains(rankInfoTmp.rankPosition))
                    {
                        rankInfoTmp.semType = -1;
                    }
                    else
                    {
                        rankInfoTmp.semType = 0; //解决他第一次出现SEO找不到的错误。                        
                    }
                }
            }

            // RankInfoComparer(1) sets the order used for numbering below and for the order within
            // each group of the final list.
            rankInfoSet.Sort(new RankInfoComparer(1));
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;

                // In sorted order, SEM entries get semPos 1, 2, 3… with seoPos 0, and SEO entries
                // get seoPos 1, 2, 3… with semPos 0. Entries marked -1 keep their values.
                if (rankInfoTmp.semType > 0)
                {
                    rankInfoTmp.seoPos = 0;
                    rankInfoTmp.semPos = ++semPos;
                }
                else if (rankInfoTmp.semType == 0)
                {
                    rankInfoTmp.seoPos = ++seoPos;
                    rankInfoTmp.semPos = 0;
                }
            }

            // Every entry, duplicates included, gets the same semNum, which counts distinct SEM
            // titles across all positive types.
            foreach (var o in rankInfoSet)
            {
                var rankInfo = (RankInfo)o;
                rankInfo.semNum = semNum;
                if (rankInfo.url != "")
                {
                    // Only one trailing slash is removed, so "a.com/x/" becomes "a.com/x" and
                    // "a.com//" becomes "a.com/". Empty URLs are skipped, which avoids indexing at
                    // -1.
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                }
            }

            //排序顺序： Top sem-> Seo-> Left sem
            ArrayList rankInfoResult = new ArrayList();

            // k is shared by the semType 4 and semType 1 loops, so semPos continues across both.
            // Two type-4 entries get 1 and 2, and three type-1 entries then get 3, 4 and 5. This
            // overwrites the semPos given earlier.
            int k = 0;
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;
                if (rankInfoTmp.semType == 4)
                {
                    ++k;
                    rankInfoTmp.semPos = k;
                    rankInfoResult.Add(rankInfoTmp);
                }
            }
            // SEO entries keep the seoPos assigned after sorting and are placed between the two
            // SEM groups.
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;
                if (rankInfoTmp.semType == 0)
                {
                    rankInfoResult.Add(rankInfoTmp);
                }
            }
            // semType 1 entries come last. Positive types other than 4 and 1 are left out of the
            // result, as are entries marked -1.
            foreach (var o in rankInfoSet)
            {
                rankInfoTmp = (RankInfo)o;
                if (rankInfoTmp.semType == 1)
                {
                    ++k;
                    rankInfoTmp.semPos = k;
                    rankInfoResult.Add(rankInfoTmp);
                }
            }

            // A new list is returned. Parse replaces its rank list with it, so only entries placed
            // here reach the KeywordResult.
            return rankInfoResult;
        }

    }
}
