/*
 * Scrapes Sogou web search result pages: Crawl builds the query URL and downloads the HTML, and
 * Parse turns that HTML into a KeywordResult. Parse loads one HtmlAgilityPack document and runs a
 * fixed sequence of analyzers over it: the result count from the header, sponsored blocks at the
 * left top and left bottom, the middle result list, the right column, a brand link, and the page
 * count from the footer. The left, right and brand-link analyzers follow XPath rules from four XML
 * template files, which the static constructor loads once for all instances. The header, footer
 * and middle analyzers use fixed XPaths instead. AnalyzeAll then numbers the combined list and
 * strips comment markers, and Crawl picks its download helper from a static counter that every
 * instance and thread advances.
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
using CrawlerLibrary.TemPlates;

using System.Text.RegularExpressions;
using System.Web;
using CrawlerLibrary;
namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Every field is static, so instances carry no state of their own. Parsing results depend only
    /// on the input page and the calling thread's match flags, and the download rotation is shared
    /// by all callers.
    /// </summary>
    public class SogouCrawler : ICrawler
    {
        /// <summary>
        /// Counts the Crawl calls since the download helper last changed. It is static but not
        /// thread-static, so calls from every instance and every thread advance the same counter.
        /// </summary>
        static int count = 0;
        /// <summary>
        /// Selects which of the five download helpers Crawl uses, from 0 to 4. It moves on when
        /// count passes 5 and wraps from 4 back to 0.
        /// </summary>
        static int flag = 0;

        /// <summary>
        /// Each thread has its own copy of these flags, so concurrent Parse calls on different
        /// threads do not overwrite each other's match state. With no initializer, each copy starts
        /// as false on every thread.
        /// </summary>
        [ThreadStatic]
        static bool rightTemplateMatch;
        [ThreadStatic]
        static bool leftTopTemplateMatch;
        [ThreadStatic]
        static bool leftContentTemplateMatch;

        /// <summary>
        /// These documents are filled once by the static constructor, and afterwards the analyzers
        /// only read them through SelectNodes.
        /// </summary>
        static XmlDocument rightTemplateDoc;
        static XmlDocument leftTopTemplateDoc;
        static XmlDocument leftContentTemplateDoc;
        static XmlDocument leftBrandLinkTemplateDoc;

        /// <summary>
        /// Runs once before the class is first used. Each file feeds one analyzer: right column,
        /// left top, left bottom (handled by AnalyzeLeftDown) and brand link, in that order.
        /// </summary>
        static SogouCrawler()
        {
            TemplateHelper helper = new TemplateHelper();
            rightTemplateDoc = helper.GetTempLate("sogouRightTemplate.xml");
            leftTopTemplateDoc = helper.GetTempLate("sogouLeftTopTemplate.xml");
            leftContentTemplateDoc = helper.GetTempLate("sogouLeftDownTemplate.xml");
            leftBrandLinkTemplateDoc = helper.GetTempLate("sogouLeftBrandLinkTemplate.xml");
        }

        /// <summary>
        ///  解析左下区域
        /// </summary>
        private List<RankInfo> AnalyzeLeftDown(HtmlDocument doc)
        {
            // The match flag is static. It is reset at entry so that a result left over from the
            // previous page cannot survive, and it is shared across instances on the same thread.
            leftContentTemplateMatch = false;     
            // A template has one or more containerPath XPaths and one or more node rules. Each
            // rule has a nodePath for the rank nodes inside the container, ordered titlePath,
            // ideaPath and urlPath lists, a semType attribute, and a red attribute on title and
            // idea that holds the XPath of the highlighted words. The first template whose
            // container exists and whose rules yield rank nodes supplies every entry, and later
            // templates are not tried.
            List<RankInfo> rankInfoSet = new List<RankInfo>();

            // The "//template" query returns templates from anywhere in the file in document
            // order, and that order is their priority.
            XmlNodeList templates = leftContentTemplateDoc.SelectNodes("//template");
            foreach (XmlNode template in templates)
            {            
                XmlNodeList templateContainerPaths = template.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                // Container paths act as fallbacks: the first XPath that finds a node in the page
                // is used, and the remaining paths are ignored.
                foreach (XmlNode templateContainerPath in templateContainerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(templateContainerPath.InnerText);
                    if (containerNode != null)
                        break;
                }
                // When no container path hits the page, this template contributes nothing and the
                // next template is tried.
                if (containerNode == null)
                    continue;

                // Every node rule of the chosen template runs against the same container, and
                // their entries are appended in rule order.
                XmlNodeList templateNodes = template.SelectNodes("./node");
                foreach (XmlNode templateNode in templateNodes)
                {
                    //模板规则
                    List<string> templateTitlePaths = new List<string>();
                    List<string> templateIdeaPaths = new List<string>();
                    List<string> templateUrlPaths = new List<string>();

                    XmlNodeList templateTitlePathNodes = templateNode.SelectNodes("./title/titlePath");
                    XmlNodeList templateIdeaPathNodes = templateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList templateUrlPathNodes = templateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode node in templateTitlePathNodes) templateTitlePaths.Add(node.InnerText);
                    foreach (XmlNode node in templateIdeaPathNodes) templateIdeaPaths.Add(node.InnerText);
                    foreach (XmlNode node in templateUrlPathNodes) templateUrlPaths.Add(node.InnerText);
                    
                    // nodePath is required. A rule without it throws a NullReferenceException
                    // here, and Parse replaces that with its generic parse error.
                    string templateNodePath = templateNode.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rankNodes = containerNode.SelectNodes(templateNodePath);
                    // HtmlAgilityPack returns null, not an empty collection, when an XPath matches
                    // nothing. So a rule without hits is skipped and does not mark the template as
                    // matched.
                    if (rankNodes == null)
                        continue;

                    int rankPosition = 0;
                    foreach (HtmlNode rankNode in rankNodes)
                    {
                        rankPosition++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordSet = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 1;
                        // The semType attribute must exist and hold an integer, or the conversion
                        // throws. AnalyzeAll later counts any value above 0 as a sponsored entry.
                        rankInfo.semType = Convert.ToInt32(templateNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        HtmlNode titleNode = null, ideaNode = null, urlNode = null;
                        int i = 0;
                        // Paths are tried in order until one selects a node, and the node stays
                        // null when none does. The first path is read before the count check, so
                        // each list needs at least one path. Example with paths [a, b] where only
                        // b matches: a gives null, i becomes 1, the loop repeats, b gives a node,
                        // i becomes 2 and the loop ends.
                        do
                        {
                            titleNode = rankNode.SelectSingleNode(templateTitlePaths[i]);
                            i++;
                            if (i >= templateTitlePaths.Count) break;
                        }
                        while (titleNode == null);

                        i = 0;
                        do
                        {
                            ideaNode = rankNode.SelectSingleNode(templateIdeaPaths[i]);
                            i++;
                            if (i >= templateIdeaPaths.Count) break;
                        }
                        while (ideaNode == null);

                        i = 0;
                        do
                        {
                            urlNode = rankNode.SelectSingleNode(templateUrlPaths[i]);
                            i++;
                            if (i >= templateUrlPaths.Count) break;
                        }
                        while (urlNode == null);

                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = string.Empty;

                        // URL cleanup: trim, turn &nbsp; into a space and &amp; into &, then keep
                        // only the text before the first whitespace. For example, "abc/x&nbsp;3K"
                        // becomes "abc/x 3K" and then "abc/x". An empty URL stays empty, because
                        // Split returns one empty element.
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split()[0];

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText.Trim();
                        else
                            rankInfo.Title = string.Empty;

                        if (ideaNode != null)
                        {
                            // A direct h3 child is removed so a title nested in the idea block is
                            // not repeated in the idea text. This edits the HtmlDocument that
                            // Parse hands to every analyzer, so analyzers that run later see the
                            // block without that h3.
                            HtmlNode titleInIdeaNode = ideaNode.SelectSingleNode("./h3");
                            if (titleInIdeaNode != null)
                            {
                                ideaNode.RemoveChild(titleInIdeaNode);
                            }
                            rankInfo.Idea = ideaNode.InnerText.Trim();

                        }
                        else
                            rankInfo.Idea = string.Empty;

                        //解析关键词
                        try
                        {
                            // If GetHostName throws, webName gets a fixed Chinese marker text
                            // meaning the URI is invalid and its domain cannot be analysed. One
                            // bad URL therefore does not abort the page.
                            rankInfo.webName = Utility.UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }

                        HtmlNodeCollection titleRedWordNodes = null;
                        if (titleNode != null)
                            titleRedWordNodes = titleNode.SelectNodes(templateNode.SelectSingleNode("./title").Attributes["red"].Value);

                        HtmlNodeCollection ideaRedWordNodes = null;
                        if (ideaNode != null)
                            ideaRedWordNodes = ideaNode.SelectNodes(templateNode.SelectSingleNode("./idea").Attributes["red"].Value);

                        // redWordSet keeps each distinct word once, in first-seen order.
                        // AddRedWordToList, by contrast, is called for every occurrence, with 0
                        // for words from the title and 1 for words from the idea.
                        if (titleRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in titleRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in ideaRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 1);
                            }
                        }

                        // rankPosition comes from StreamPosition, the node's character offset in
                        // the loaded HTML text, not from the local counter.
                        rankInfo.rankPosition = rankNode.StreamPosition;
                        rankInfo.RedWords = redWordSet;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // This flag is set after any node rule yields rank nodes. The outer loop still
                    // finishes this template's remaining rules before it stops.
                    leftContentTemplateMatch = true;
                }

                if (leftContentTemplateMatch)
                    break;
            }

            // When no template matches, the caller gets an empty list, not null.
            if (!leftContentTemplateMatch)
                rankInfoSet.Clear();

            return rankInfoSet;
        }

        /// <summary>
        /// 解析左边顶部区域
        /// </summary>
        private List<RankInfo> AnalyzeLeftTop(HtmlDocument doc)
        {
            // This follows the same template scheme as AnalyzeLeftDown but reads the left-top
            // file. It differs in three ways: URLs are kept raw, Idea is left unset when no idea
            // node matches, and webName is empty for an empty URL.
            leftTopTemplateMatch = false;
            List<RankInfo> rankInfoSet = new List<RankInfo>();

            XmlNodeList templates = leftTopTemplateDoc.SelectNodes("//template");
            foreach (XmlNode template in templates)
            {
                // The flag is reset for each template, so only a node rule of the current template
                // can end the loop.
                leftTopTemplateMatch = false;
                // A template without any containerPath element is skipped before its path list is
                // read.
                if (template.SelectSingleNode("./containerPath")
                    == null)
                    continue;
                XmlNodeList templateContainerPaths = template.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode templateContainerPath in templateContainerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(templateContainerPath.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                    continue;

                XmlNodeList templateNodes = template.SelectNodes("./node");
                foreach (XmlNode templateNode in templateNodes)
                {
                    //模板规则
                    List<string> templateTitlePaths = new List<string>();
                    List<string> templateIdeaPaths = new List<string>();
                    List<string> templateUrlPaths = new List<string>();

                    XmlNodeList templateTitlePathNodes = templateNode.SelectNodes("./title/titlePath");
                    XmlNodeList templateIdeaPathNodes = templateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList templateUrlPathNodes = templateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode node in templateTitlePathNodes) templateTitlePaths.Add(node.InnerText);
                    foreach (XmlNode node in templateIdeaPathNodes) templateIdeaPaths.Add(node.InnerText);
                    foreach (XmlNode node in templateUrlPathNodes) templateUrlPaths.Add(node.InnerText);
                    

                    string templateNodePath = templateNode.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rankNodes = containerNode.SelectNodes(templateNodePath);
                    if (rankNodes == null)
                        continue;

                    int rankPosition = 0;
                    foreach (HtmlNode rankNode in rankNodes)
                    {
                        rankPosition++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordSet = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 1;
                        rankInfo.semType = Convert.ToInt32(templateNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        //解析URL
                        HtmlNode titleNode = null, ideaNode = null, urlNode = null;
                        int i = 0;
                        do
                        {
                            titleNode = rankNode.SelectSingleNode(templateTitlePaths[i]);
                            i++;
                            if (i >= templateTitlePaths.Count) break;
                        }
                        while (titleNode == null);

                        i = 0;
                        do
                        {
                            ideaNode = rankNode.SelectSingleNode(templateIdeaPaths[i]);
                            i++;
                            if (i >= templateIdeaPaths.Count) break;
                        }
                        while (ideaNode == null);

                        i = 0;
                        do
                        {
                            urlNode = rankNode.SelectSingleNode(templateUrlPaths[i]);
                            i++;
                            if (i >= templateUrlPaths.Count) break;
                        }
                        while (urlNode == null);

                        // The URL text is kept exactly as selected, with no trim, entity
                        // replacement or whitespace split. AnalyzeAll later removes only a
                        // trailing slash.
                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = string.Empty;

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText.Trim();
                        else
                            rankInfo.Title = string.Empty;

                        if (ideaNode != null)
                        {
                            // As in AnalyzeLeftDown, removing the h3 edits the document that later
                            // analyzers also read.
                            HtmlNode titleInIdeaNode = ideaNode.SelectSingleNode("./h3");
                            if (titleInIdeaNode != null)
                            {
                                ideaNode.RemoveChild(titleInIdeaNode);
                            }
                            rankInfo.Idea = ideaNode.InnerText.Trim();
                        }

                        // The host lookup runs only for a non-empty URL. An empty URL leaves
                        // webName empty rather than setting the marker text.
                        if (rankInfo.url != string.Empty)
                        {
                            try
                            {
                                rankInfo.webName = Utility.UtilHelper.GetHostName(rankInfo.url);
                            }
                            catch (Exception)
                            {
                                rankInfo.webName = "无效的uri，无法分析的域名";
                            }
                        }
                        else
                        {
                            rankInfo.webName = string.Empty;
                        }
                        HtmlNodeCollection titleRedWordNodes = null;
                        if (titleNode != null)
                            titleRedWordNodes = titleNode.SelectNodes(templateNode.SelectSingleNode("./title").Attributes["red"].Value);

                        //解析关键词
                        HtmlNodeCollection ideaRedWordNodes = null;
                        if (ideaNode != null)
                            ideaRedWordNodes = ideaNode.SelectNodes(templateNode.SelectSingleNode("./title").Attributes["red"].Value);

                        if (titleRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in titleRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in ideaRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 1);
                            }
                        }

                        // StreamPosition is the node's character offset in the HTML text.
                        rankInfo.rankPosition = rankNode.StreamPosition;
                        rankInfo.RedWords = redWordSet;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // Marks the template as matched once one of its node rules has produced rank
                    // nodes.
                    leftTopTemplateMatch = true;
                }

                if (leftTopTemplateMatch)
                    break;
            }

            // With no matching template, the caller receives an empty list.
            if (!leftTopTemplateMatch)
                rankInfoSet.Clear();

            return rankInfoSet;
        }

        /// <summary>
        /// 解析右边区域
        /// </summary>
       private ArrayList AnalyzeRight(HtmlDocument doc)
        {
            // This uses the same template scheme with the right-column file, collecting entries
            // into an ArrayList that Parse can pass straight to AddRange. Entries are marked
            // isLeft 0, and the idea text is read without removing any h3.
            rightTemplateMatch = false;

            ArrayList rankInfoSet = new ArrayList();

            XmlNodeList templates = rightTemplateDoc.SelectNodes("//template");
            
            //解析右边广告
            foreach (XmlNode template in templates)
            {
                // The flag is reset per template, so only the current template's rules can end the
                // search.
                rightTemplateMatch = false;

                XmlNodeList templateContainerPaths = template.SelectNodes("./containerPath");
                HtmlNode containerNode = null;
                foreach (XmlNode templateContainerPath in templateContainerPaths)
                {
                    containerNode = doc.DocumentNode.SelectSingleNode(templateContainerPath.InnerText);
                    if (containerNode != null)
                        break;
                }
                if (containerNode == null)
                    continue;

                XmlNodeList templateNodes = template.SelectNodes("./node");
                foreach (XmlNode templateNode in templateNodes)
                {
                    //模板规则
                    List<string> templateTitlePaths = new List<string>();
                    List<string> templateIdeaPaths = new List<string>();
                    List<string> templateUrlPaths = new List<string>();

                    XmlNodeList templateTitlePathNodes = templateNode.SelectNodes("./title/titlePath");
                    XmlNodeList templateIdeaPathNodes = templateNode.SelectNodes("./idea/ideaPath");
                    XmlNodeList templateUrlPathNodes = templateNode.SelectNodes("./url/urlPath");

                    foreach (XmlNode node in templateTitlePathNodes) templateTitlePaths.Add(node.InnerText);
                    foreach (XmlNode node in templateIdeaPathNodes) templateIdeaPaths.Add(node.InnerText);
                    foreach (XmlNode node in templateUrlPathNodes) templateUrlPaths.Add(node.InnerText);
 
                    string templateNodePath = templateNode.SelectSingleNode("./nodePath").InnerText;
                    HtmlNodeCollection rankNodes = containerNode.SelectNodes(templateNodePath);
                    if (rankNodes == null)
                        continue;

                    int rankPosition = 0;
                    foreach (HtmlNode rankNode in rankNodes)
                    {
                        rankPosition++;
                        RankInfo rankInfo = new RankInfo();
                        List<string> redWordSet = new List<string>();
                        Dictionary<string, List<int>> redWordsWithPos = new Dictionary<string, List<int>>();

                        rankInfo.isLeft = 0;
                        // The semType attribute must be an integer. Values above 0 are treated as
                        // sponsored by AnalyzeAll.
                        rankInfo.semType = Convert.ToInt32(templateNode.Attributes["semType"].Value);
                        rankInfo.seoPos = 0;

                        //解析URL
                        HtmlNode titleNode = null, ideaNode = null, urlNode = null;
                        int i = 0;
                        do
                        {
                            titleNode = rankNode.SelectSingleNode(templateTitlePaths[i]);
                            i++;
                            if (i >= templateTitlePaths.Count) break;
                        }
                        while (titleNode == null);

                        i = 0;
                        do
                        {
                            ideaNode = rankNode.SelectSingleNode(templateIdeaPaths[i]);
                            i++;
                            if (i >= templateIdeaPaths.Count) break;
                        }
                        while (ideaNode == null);

                        i = 0;
                        do
                        {
                            urlNode = rankNode.SelectSingleNode(templateUrlPaths[i]);
                            i++;
                            if (i >= templateUrlPaths.Count) break;
                        }
                        while (urlNode == null);

                        if (urlNode != null)
                            rankInfo.url = urlNode.InnerText;
                        else
                            rankInfo.url = string.Empty;

                        // The URL cleanup matches AnalyzeLeftDown, so "abc/x&nbsp;3K" ends up as
                        // "abc/x".
                        rankInfo.url = rankInfo.url.Trim();
                        rankInfo.url = rankInfo.url.Replace("&nbsp;", " ");
                        rankInfo.url = rankInfo.url.Replace("&amp;", "&");
                        rankInfo.url = rankInfo.url.Split()[0];

                        if (titleNode != null)
                            rankInfo.Title = titleNode.InnerText.Trim();
                        else
                            rankInfo.Title = string.Empty;

                        if (ideaNode != null)
                            rankInfo.Idea = ideaNode.InnerText.Trim();
                        else
                            rankInfo.Idea = string.Empty;

                        //解析关键词
                        try
                        {
                            // A failed host lookup stores the fixed marker text instead of
                            // throwing out of the method.
                            rankInfo.webName = Utility.UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {
                            rankInfo.webName = "无效的uri，无法分析的域名";
                        }
                        HtmlNodeCollection titleRedWordNodes = null;
                        if (titleNode != null)
                            titleRedWordNodes = titleNode.SelectNodes(templateNode.SelectSingleNode("./title").Attributes["red"].Value);

                        HtmlNodeCollection ideaRedWordNodes = null;
                        if (ideaNode != null)
                            ideaRedWordNodes = ideaNode.SelectNodes(templateNode.SelectSingleNode("./title").Attributes["red"].Value);

                        if (titleRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in titleRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 0);
                            }
                        }

                        if (ideaRedWordNodes != null)
                        {
                            foreach (HtmlNode RedWordNode in ideaRedWordNodes)
                            {
                                if (!redWordSet.Contains(RedWordNode.InnerText))
                                {
                                    redWordSet.Add(RedWordNode.InnerText);
                                }
                                UtilHelper.AddRedWordToList(redWordsWithPos, RedWordNode.InnerText, 1);
                            }
                        }

                        rankInfo.rankPosition = rankNode.StreamPosition;
                        rankInfo.RedWords = redWordSet;
                        rankInfo.RedWordsWithPos = redWordsWithPos;
                        rankInfoSet.Add(rankInfo);
                    }
                    // Set once a node rule of this template yields rank nodes, and it ends the
                    // template loop below.
                    rightTemplateMatch = true;
                }
                if (rightTemplateMatch)
                    break;
            }


            // When no template matched, an empty ArrayList is returned.
            if (!rightTemplateMatch)
                rankInfoSet.Clear();

            return rankInfoSet;
        }

        /// <summary>
        ///  解析左侧的品牌链接
        /// </summary>
        private ArrayList AnalyzeLeftBrandLink(HtmlDocument doc)
        {
            // This stays null unless a link is found, and Parse checks for null before adding the
            // result.
            ArrayList brandLinks=null;
            // Brand-link templates use the same containerPath and node layout. Here, though, each
            // path list is walked with a plain foreach, so an empty list leaves its node null
            // instead of throwing.
            var templates=leftBrandLinkTemplateDoc.SelectNodes("//template");
            if(templates!=null)
            {
                foreach(XmlNode templateNode in templates)
                {
                    HtmlNode containerNode=null;
                    //获取容器节点
                    var containerPathNodes=templateNode.SelectNodes("./containerPath");
                    if(containerPathNodes!=null)
                    {
                        //获取容器节点
                        foreach(XmlNode templateContainerPath in containerPathNodes)
                        {
                            containerNode = doc.DocumentNode.SelectSingleNode(templateContainerPath.InnerText);
                            if(containerNode!=null)
                                break;
                        }

                        if(containerNode==null)
                            continue;


                        var eachTemplateNodes=templateNode.SelectNodes("./node");
                        if(eachTemplateNodes!=null)
                        {
                            foreach(XmlNode nodeTemplate in eachTemplateNodes)
                            {
                                var templateTitlePath=nodeTemplate.SelectSingleNode("./nodePath");
                                var templateTitlePaths=nodeTemplate.SelectNodes("./title/titlePath");
                                var templateIdeaPaths=nodeTemplate.SelectNodes("./idea/ideaPath");
                                var templateUrlPaths=nodeTemplate.SelectNodes("./url/urlPath");
                                // The variable templateTitlePath holds the rule's nodePath
                                // element. A rule without it is skipped rather than throwing.
                                if(templateTitlePath==null||templateTitlePaths==null||templateIdeaPaths==null||templateUrlPaths==null)
                                    continue;

                                var tmpTemplateTitlePath=templateTitlePath.InnerText;
                                var tmpTemplateTitlePathList=templateTitlePaths.Cast<XmlNode>().Select<XmlNode,string>(titleTemplateNode=>titleTemplateNode.InnerText).ToList<string>();
                                var tmpTemplateIdeaPathList=templateIdeaPaths.Cast<XmlNode>().Select<XmlNode,string>(ideaTemplateNode=>ideaTemplateNode.InnerText).ToList<string>();
                                var tmpTemplateUrlPathList=templateUrlPaths.Cast<XmlNode>().Select<XmlNode,string>(urlTemplateNode=>urlTemplateNode.InnerText).ToList<string>();

                                // nodePath selects the candidate link nodes inside the container.
                                var rankNodes=containerNode.SelectNodes(tmpTemplateTitlePath);
                                if(rankNodes==null)
                                    continue;

                                foreach(HtmlNode rankNode in rankNodes)
                                {
                                    // Every link is marked as left side at position 1.
                                    BrandLink link=new BrandLink
                                    {
                                        IsLeft=1,
                                        Position=1,
                                    };

                                    HtmlNode titleNode=null,ideaNode=null,urlNode=null;
                                    #region 解析URL
                                    string xpath;
                                    foreach(string pathPattern in tmpTemplateTitlePathList)
                                    {
                                        xpath=pathPattern;
                                        titleNode=rankNode.SelectSingleNode(xpath);
                                        if(titleNode!=null)
                                            break;
                                    }

                                    foreach(string pathPattern in tmpTemplateIdeaPathList)
                                    {
                                        xpath=pathPattern;
                                        ideaNode=rankNode.SelectSingleNode(xpath);
                                        if(ideaNode!=null)
                                            break;
                                    }

                                    foreach(string pathPattern in tmpTemplateUrlPathList)
                                    {
                                        xpath=pathPattern;
                                        urlNode=rankNode.SelectSingleNode(xpath);
                                        if(urlNode!=null)
                                            break;
                                    }
                                    #endregion
                                    link.Title=titleNode!=null?titleNode.InnerText.Trim():string.Empty;
                                    link.Idea=ideaNode!=null?ideaNode.InnerText.Trim():string.Empty;
                                    link.Url=urlNode!=null?urlNode.InnerText:string.Empty;

                                    link.Url=link.Url.Trim();
                                    link.Url=link.Url.Replace("&nbsp;"," ");
                                    link.Url=link.Url.Replace("&amp;","&");
                                    // This is the same cleanup as the other analyzers: entities
                                    // are replaced and only the text before the first whitespace
                                    // is kept.
                                    link.Url=link.Url.Split()[0];

                                    // Both branches return at once. The result therefore holds
                                    // only the first rank node of the first template and rule that
                                    // yields one, and WebName is the marker text when the host
                                    // lookup throws.
                                    try
                                    {
                                        link.WebName=UtilHelper.GetHostName(link.Url);
                                        return new ArrayList{link};
                                    }catch(Exception)
                                    {
                                        link.WebName="无效的uri，无法分析的域名";
                                        return new ArrayList{link};
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return brandLinks;
        }


        public string Crawl(Keyword kw)
        {
            // This overload requests page 1, which still adds page=1 to the query.
            return Crawl(kw, 1);
        }

        public string Crawl(Keyword kw, int pageNumber)
        {
            // This encoding goes to the download helper. The keyword itself is encoded as GB2312
            // bytes and percent-escaped, independent of that value.
            string encoding = "utf-8";
            string url = "";
            // count is incremented before the rotation check, so the sixth call after a reset
            // triggers the switch.
            count++;
            // A page number below 1 omits the page parameter entirely. Any other value is sent as
            // given.
            if (pageNumber < 1)
            {
                url = string.Format(HostSettings.Get("SogouHost", "http://www.sogou.com") + "/web?query={0}", HttpUtility.UrlEncode(kw.KwName, System.Text.Encoding.GetEncoding("GB2312")));
            }
            else
            {
                url = string.Format(HostSettings.Get("SogouHost", "http://www.sogou.com") + "/web?query={0}&page={1}", HttpUtility.UrlEncode(kw.KwName, System.Text.Encoding.GetEncoding("GB2312")), pageNumber);
            }
            // Rotation trace from count 0 and flag 0: calls 1 to 5 use helper 0. Call 6 raises
            // count to 6, resets it to 0 and moves to helper 1, which serves calls 6 to 11. After
            // helper 4 the flag wraps back to 0.
            if (count > 5)
            {
                count = 0;
                flag++;
                if (flag == 5) flag = 0;
            }

            // Each flag value picks one of five UtilHelper download methods. All of them receive
            // the same URL, encoding and the keyword's proxy.
            if (flag == 0) return UtilHelper.DownloadSoGouFF(url, encoding, kw.MyProxy);
            else if (flag == 1) return UtilHelper.DownloadSoGouIE(url, encoding, kw.MyProxy);
            else if (flag == 2) return UtilHelper.DownloadSoGouCR(url, encoding, kw.MyProxy);
            else if (flag == 3) return UtilHelper.DownloadSoGouAY(url, encoding, kw.MyProxy);
            else return UtilHelper.DownloadSoGouSG(url, encoding, kw.MyProxy);

        }
        public string CrawlWithCookie(Keyword keyword, int pageNumber)
        {
            // Returns an empty string for any input and makes no request.
            return string.Empty;
        }
        public KeywordResult Parse(string html)
        {
            // Null or empty HTML yields null rather than an exception, so callers must check the
            // result.
            if (string.IsNullOrEmpty(html)) return null;

            // A page with no body tag raises an exception whose Chinese message says access is too
            // frequent and a verification code is required. This happens before any parsing.
            if (!html.Contains("<body"))
            {
                throw new Exception("访问过于频繁，输入验证码");
            }

            int totalResults = 0;
            int totalPages = 0;
            KeywordResult keywordResult = new KeywordResult();
            ArrayList semRankInfo = new ArrayList();
            ArrayList semBrandLinks = new ArrayList();

            HtmlDocument htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(html);

            // The order matters because AnalyzeAll numbers entries in list order: left-top and
            // left-bottom entries (combined by Util.CombineRankList) come first, then middle
            // entries, then right entries. Any exception from these steps is replaced by one
            // generic Chinese message meaning the page node could not be found, and the original
            // exception is not kept.
            try
            {
                //解析页头
                totalResults = AnalyzeHeader(htmlDoc);
                //解析左侧结果
                semRankInfo.AddRange(Utility.Util.CombineRankList(AnalyzeLeftTop(htmlDoc),AnalyzeLeftDown(htmlDoc)));
                //解析中间结果
                semRankInfo.AddRange(AnalyzeMiddle(htmlDoc));
                //解析右侧结果
                semRankInfo.AddRange(AnalyzeRight(htmlDoc));
                //解析左侧品牌链接
                var brandLinks=AnalyzeLeftBrandLink(htmlDoc);
                // AnalyzeLeftBrandLink returns null when no link is found, hence the guard.
                if(brandLinks!=null)
                    semBrandLinks.AddRange(brandLinks);
                //解析页脚
                totalPages = AnalyzeFooter(htmlDoc);

                semRankInfo = AnalyzeAll(semRankInfo);

            }
            catch (Exception)
            {
                throw new Exception("解析网页出错：未获取对应的网页节点.");
            }

            keywordResult.TotalPages = totalPages;
            keywordResult.TotalResults = totalResults;
            // Cast<RankInfo> needs every element to be a RankInfo, and the analyzers in this class
            // add only RankInfo objects. Brand links go into their own list.
            keywordResult.RankInfoSet = semRankInfo.Cast<RankInfo>().ToList<RankInfo>();
            keywordResult.BrandLinkList=semBrandLinks.Cast<BrandLink>().ToList<BrandLink>();;

            return keywordResult;
        }

        private int AnalyzeHeader(HtmlDocument doc)
        {
            //搜索结果
           
            int totalResults = 0;
            // Example: "找到相关网页约1,230,000篇，..." is first cut at the full-width comma. Removing the
            // leading phrase and 篇 leaves "1,230,000", and removing the commas gives 1230000. A
            // missing span or a failed parse leaves the count at 0.
            HtmlNode totalResultsNode = doc.DocumentNode.SelectSingleNode("//span[@id='scd_num']");
            if (totalResultsNode != null)
            {
                string totalResultsStr = totalResultsNode.InnerText;
                totalResultsStr = totalResultsStr.Split(new string[] { "，" }, StringSplitOptions.RemoveEmptyEntries)[0];
                totalResultsStr = totalResultsStr.Replace("找到相关网页约", "");
                totalResultsStr = totalResultsStr.Replace("篇", "");
                totalResultsStr = totalResultsStr.Replace(",", "");
                int.TryParse(totalResultsStr, out totalResults);
            }

            return totalResults;
        }

        private int AnalyzeFooter(HtmlDocument doc)
        {
            int totalPages = 0;
            // The pager's ChildNodes includes text and whitespace nodes as well as elements. More
            // than 10 children reports 10 pages; otherwise, including when the pager is missing,
            // the result is 0.
            HtmlNode footerPageNode = doc.DocumentNode.SelectSingleNode("//div[@id='pagebar_container']");
            if (footerPageNode != null)
            {
                if (footerPageNode.ChildNodes.Count > 10)
                {
                    int.TryParse("10", out totalPages);
                }
            }
            return totalPages;
        }

        private ArrayList AnalyzeMiddle(HtmlDocument doc)
        {
            ArrayList rankInfoSet = new ArrayList();

            // Each direct div child of div.results is one candidate entry. HtmlAgilityPack returns
            // null when there are none, and the method then returns an empty list.
            HtmlNodeCollection middleNodes = doc.DocumentNode.SelectNodes("//div[@class='results']/div");
            if (middleNodes != null)
            {
                foreach (HtmlNode middleNode in middleNodes)
                {
                    //include css判断
                    string middleNodeCss = string.Empty;
                    if (middleNode.Attributes["style"] != null)
                    {
                        middleNodeCss = middleNode.Attributes["style"].Value.ToString();
                    }
                    // Only the exact style string "display:none;" hides an entry. Other spellings,
                    // such as "display: none", are processed like visible entries.
                    if (middleNodeCss != "display:none;")
                    {
                        // Every candidate must carry a class attribute; otherwise a
                        // NullReferenceException reaches Parse's catch. A class of exactly "rb"
                        // takes the first branch and any class containing "vrwrap" takes the
                        // second. Any other class still adds an entry that has only its red words
                        // and isLeft set.
                        string kind = middleNode.Attributes["class"].Value.ToString();  //na&&vrwrap
                        List<string> redWordSet = new List<string>();

                        RankInfo rankInfo = new RankInfo();

                        if (kind == "rb")
                        {
                            // In the rb branch, the URL comes from the first cite element, and
                            // semType 0 marks the entry as organic.
                            HtmlNode urlNode = middleNode.SelectSingleNode(".//cite");
                            if (urlNode != null)
                            {
                                rankInfo.url = urlNode.InnerText;
                                rankInfo.semType = 0;
                                rankInfo.url = rankInfo.url.Trim();
                                // Example: "name - abc/x&nbsp;-&nbsp;3K" is cut at the entity
                                // separator to "name - abc/x". Then, because " - " remains, the
                                // second piece is taken, giving "abc/x".
                                rankInfo.url = rankInfo.url.Contains("&nbsp;-&nbsp;") ? Regex.Split(rankInfo.url, "&nbsp;-&nbsp;").ElementAt(0) : rankInfo.url;
                                rankInfo.url = rankInfo.url.Contains(" - ") ? Regex.Split(rankInfo.url, " - ").ElementAt(1) : rankInfo.url;

                                rankInfo.url = rankInfo.url.Trim();

                            }
                            // An rb block where no cite set the URL is skipped entirely if url is
                            // still null.
                            if (rankInfo.url == null) continue;

                            HtmlNode titleNode = middleNode.SelectSingleNode(".//h3[@class='pt']/a");
                            if (titleNode != null)
                            {
                                rankInfo.Title = titleNode.InnerText.Trim();
                                // em elements in the title hold the highlighted words. The red_beg
                                // and red_end markers are removed, and each word is kept once.
                                HtmlNodeCollection nodes = titleNode.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }
                            }

                            // The idea text comes from div.ft, and its em words join the same set
                            // after the title's words.
                            HtmlNode ideaNode = middleNode.SelectSingleNode(".//div[@class='ft']");
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText.Trim();

                                HtmlNodeCollection nodes = ideaNode.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }
                            }
                        }
                        else if (kind.IndexOf("vrwrap") > -1)
                        {
                            // In a vrwrap block the title is the last h3 with class vrt.
                            HtmlNode titleNode = middleNode.SelectSingleNode(".//h3[@class='vrt'][last()]");
                            if (titleNode != null)
                            {
                                rankInfo.Title = titleNode.InnerText.Trim();

                                HtmlNodeCollection nodes = titleNode.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }
                            }

                            // The idea comes from the first of three alternatives that exists:
                            // table.vrbox, then the last table.vvr, then table.newsvr. Only the
                            // first two also try to take a URL here.
                            HtmlNode ideaNode = middleNode.SelectSingleNode(".//table[@class='vrbox']");
                            if (ideaNode != null)
                            {
                                rankInfo.Idea = ideaNode.InnerText.Trim();
                                HtmlNodeCollection nodes = ideaNode.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }

                                // The URL is read from a font element with color #008000 first,
                                // and otherwise from the first cite.
                                titleNode = middleNode.SelectSingleNode(".//font[@color='#008000']");
                                if (titleNode != null)
                                {
                                    rankInfo.url = titleNode.InnerText.Trim();
                                }
                                else if (middleNode.SelectSingleNode(".//cite") != null)
                                {
                                    titleNode = middleNode.SelectSingleNode(".//cite");
                                    rankInfo.url = titleNode.InnerText.Trim();
                                }
                            }
                            else if (middleNode.SelectSingleNode(".//table[@class='vvr'][last()]") != null)
                            {
                                HtmlNode ideaNode1 = middleNode.SelectSingleNode(".//table[@class='vvr'][last()]");
                                rankInfo.Idea = ideaNode1.InnerText.Trim();
                                HtmlNodeCollection nodes = ideaNode1.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }
                                titleNode = middleNode.SelectSingleNode(".//cite");
                                if (titleNode != null)
                                {
                                    rankInfo.url = titleNode.InnerText.Trim();
                                }
                            }
                            else if (middleNode.SelectSingleNode(".//table[@class='newsvr']") != null)
                            {
                                ideaNode = middleNode.SelectSingleNode(".//table[@class='newsvr']");
                                rankInfo.Idea = ideaNode.InnerText.Trim();
                                HtmlNodeCollection nodes = ideaNode.SelectNodes(".//em");
                                if (nodes != null)
                                {
                                    foreach (HtmlNode redNode in nodes)
                                    {
                                        var redWord = redNode.InnerText;
                                        redWord = redWord.Replace("<!--red_beg-->", "");
                                        redWord = redWord.Replace("<!--red_end-->", "");

                                        if (!redWordSet.Contains(redWord))
                                        {
                                            redWordSet.Add(redWord);
                                        }
                                    }
                                }
                            }

                            // Fallback when no URL has been found yet: the green font element,
                            // else the last cite. Because SelectNodes returns null on no match,
                            // Count is at least 1 when this index is taken.
                            if (rankInfo.url == null)
                            {
                                titleNode = middleNode.SelectSingleNode(".//font[@color='#008000']");
                                if (titleNode != null)
                                {
                                    rankInfo.url = titleNode.InnerText.Trim();
                                }
                                else if (middleNode.SelectNodes(".//cite") != null)
                                {
                                    int i = middleNode.SelectNodes(".//cite").Count;
                                    titleNode = middleNode.SelectNodes(".//cite")[i - 1];
                                    rankInfo.url = titleNode.InnerText.Trim();
                                }

                            }

                            if (rankInfo.url != null)
                            {
                                // The url is cut at &nbsp;-&nbsp; first, then ExtractUrl takes the
                                // first dash-separated piece that contains a dot, and tabs and
                                // newlines are removed.
                                rankInfo.url = rankInfo.url.Contains("&nbsp;-&nbsp;") ? Regex.Split(rankInfo.url, "&nbsp;-&nbsp;").ElementAt(0) : rankInfo.url;
                                rankInfo.url = ExtractUrl(rankInfo.url);
                                rankInfo.url = rankInfo.url.Trim();
                                rankInfo.url = rankInfo.url.Replace("\t", "");
                                rankInfo.url = rankInfo.url.Replace("\n", "");
                            }
                        }

                        // RedWords is always assigned, but RedWordsWithPos is not filled for
                        // middle entries.
                        rankInfo.RedWords = redWordSet;
                        rankInfo.isLeft = 1;

                        // Host lookup failures are ignored here, leaving webName unset rather than
                        // setting the marker text.
                        try
                        {
                            rankInfo.webName = Utility.UtilHelper.GetHostName(rankInfo.url);
                        }
                        catch (Exception)
                        {

                        }
                        rankInfoSet.Add(rankInfo);

                        // Logs each entry's URL and semType at debug level.
                        LogHelper.log.Debug(rankInfo.url + " | " + rankInfo.semType);

                    }
                }
            }

            return rankInfoSet;
        }

        private string ExtractUrl(string urlstr)
        {
            // Splits on '-' and returns the first piece that contains a dot, so "name-a.b/x-3K"
            // gives "a.b/x". Text without a dash comes back whole. Null, empty input, or no piece
            // with a dot gives "".
            string url = "";

            if (!string.IsNullOrEmpty(urlstr))
            {
                if (urlstr.Contains("-"))
                {
                    string[] urlSplit = urlstr.Split('-');
                    for (int i = 0; i < urlSplit.Length; i++)
                    {
                        if (urlSplit[i].Contains('.'))
                        {
                            url = urlSplit[i];
                            break;
                        }
                    }
                }
                else
                {
                    url = urlstr;
                }
            }

            return url;
        }

        private ArrayList AnalyzeAll(ArrayList rankInfoSet)
        {

            //标记自然排名的位置
            int rankPositionBySeo = 0;

            // Sponsored and organic entries get separate running counters, and semNum ends as the
            // total number of sponsored entries.
            int seoPosition = 0;
            int semPosition = 0;
            int semNum = 0;

            // Example with semType values [2, 0, 1, 0]: semPos becomes 1, 0, 2, 0 and seoPos
            // becomes 0, 1, 0, 2. Organic entries also have semType forced to 0.
            foreach (RankInfo rankInfo in rankInfoSet)//第一遍循环，算出semNum和seoPositition,semPosition
            {
                if (rankInfo.semType > 0)
                {
                    semPosition++;
                    semNum++;
                    rankInfo.semNum = semNum;
                    rankInfo.semPos = semPosition;
                    rankInfo.seoPos = 0;
                }
                else
                {
                    seoPosition++;
                    rankInfo.semNum = 0;
                    rankInfo.semPos = 0;
                    rankInfo.semType = 0;
                    rankInfo.seoPos = seoPosition;
                }
            }
            
            //第二遍循环
            foreach (RankInfo rankInfo in rankInfoSet)
            {
                // Every entry gets the final sponsored total; in the example that is 2. A single
                // trailing slash is removed, so "abc/" becomes "abc".
                rankInfo.semNum = semNum;
                if (!string.IsNullOrEmpty(rankInfo.url))
                    rankInfo.url = rankInfo.url[rankInfo.url.Length - 1] == '/' ? rankInfo.url.Remove(rankInfo.url.Length - 1) : rankInfo.url;
                // Entries whose position is still 0 get consecutive numbers in list order, across
                // sponsored and organic entries. For example, four such entries become 1 to 4. A
                // nonzero position is kept and does not advance the counter.
                rankInfo.position = (rankInfo.position == 0) ? ++rankPositionBySeo : rankInfo.position;
            }
            


            foreach (RankInfo rankInfo in rankInfoSet)
            {
                if (rankInfo.Title != null)
                {
                    // Removes comment markers of the form awbg plus one digit, then the red_beg
                    // and red_end markers, leaving plain title text.
                    Regex rex = new Regex("<!--awbg\\d-->");
                    rankInfo.Title = rex.Replace(rankInfo.Title, "");
                    rankInfo.Title = rankInfo.Title.Replace("<!--red_beg-->", "");
                    rankInfo.Title = rankInfo.Title.Replace("<!--red_end-->", "");
                }

                if (rankInfo.Idea != null)
                {
                    // The markers are removed before entity conversion, and the &nbsp;-&nbsp;
                    // separator is removed as a literal string first, so it is never turned into
                    // plain spaces and a dash.
                    rankInfo.Idea = rankInfo.Idea.Replace("<!--summary_beg-->", "");
                    rankInfo.Idea = rankInfo.Idea.Replace("<!--summary_end-->", "");
                    rankInfo.Idea = rankInfo.Idea.Replace("<!--red_beg-->", "");
                    rankInfo.Idea = rankInfo.Idea.Replace("<!--red_end-->", "");
                    rankInfo.Idea = rankInfo.Idea.Replace("&nbsp;-&nbsp;", "");
                    rankInfo.Idea = UtilHelper.ConvertHtmlSpecialChar2Normal(rankInfo.Idea);
                }
            }
            return rankInfoSet;
        }
    }
}
