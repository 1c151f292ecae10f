/*
 * Builds a search URL for a keyword, downloads the result page, and parses its HTML into a
 * KeywordResult of ranked entries. Parse runs the Analyze helpers over one parsed document: the
 * header gives the result count, the left and right helpers give ads, the middle helper gives
 * organic results, and the footer gives a page count. The lists are merged into page order and
 * passed to AnalyzeAll, which numbers the entries and tidies their URLs.
 */
namespace CrawlerLibrary.Common
{
  using HtmlAgilityPack;
  using CrawlerLibrary.Entity;
  using CrawlerLibrary.Interface;
  using CrawlerLibrary.Utility;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Web;

  public class GoogleCrawler : ICrawler
  {
    public string Crawl(Keyword kw)
    {
      return this.Crawl(kw, 1);
    }

    public string Crawl(Keyword kw, int pageNumber)
    {
      UtilHelper helper = new UtilHelper();
      // The page is decoded as utf-8, but the keyword in the query below is URL-encoded from
      // GB2312 bytes. The host comes from the GoogleHost setting, with a fixed default.
      string charset = "utf-8";
      string urlStr = "";
      // Later pages add an offset of ten results per page, so page 3 gives start=20. A page number
      // of 1 or less, including zero or a negative value, gets the first-page URL.
      if (pageNumber > 1)
      {
        urlStr = string.Format(HostSettings.Get("GoogleHost", "http://www.google.com.hk") + "/search?hl=zh-CN&newwindow=1&safe=strict&q={0}&oq={0}&aq=f&aqi=g-e2g8&gs_l=serp.3..0i9l2j0l8.191311.191476.0.191913.2.2.0.0.0.0.127.249.0j2.2.0...0.0.KuZXAlI7K14&sei=ie6pT_XyJ-WuiQfYnqmbAw&gbv=2&start={1}",HttpUtility.UrlEncode(kw.KwName, Encoding.GetEncoding("GB2312")),(pageNumber - 1) * 10);
      }
      else
      {
        urlStr = string.Format(HostSettings.Get("GoogleHost", "http://www.google.com.hk") + "/search?hl=zh-CN&newwindow=1&safe=strict&q={0}&oq={0}&aq=f&aqi=g-e2g8&gs_l=serp.3..0i9l2j0l8.191311.191476.0.191913.2.2.0.0.0.0.127.249.0j2.2.0...0.0.KuZXAlI7K14&sei=ie6pT_XyJ-WuiQfYnqmbAw&gbv=2",HttpUtility.UrlEncode(kw.KwName, Encoding.GetEncoding("GB2312")));
      }
      return helper.Download(urlStr, charset, kw.MyProxy);
    }

    public string CrawlWithCookie(Keyword keyword, int pageNumber)
    {
      return string.Empty;
    }

    public KeywordResult Parse(string html)
    {
      // Null or empty HTML returns null, not an empty result, so callers must check before reading
      // the totals.
      if (string.IsNullOrEmpty(html))
      {
        return null;
      }
      int totalResults = 0;
      int totalPages = 0;
      KeywordResult result = new KeywordResult();
      ArrayList set = new ArrayList();
      HtmlDocument doc = new HtmlDocument();
      doc.LoadHtml(html);
      // Any exception from the helpers is replaced by one generic exception with a fixed message,
      // so the original cause is not carried on.
      try
      {
        totalResults = this.AnalyzeHeader(doc);
        set.AddRange(this.AnalyzeLeft(doc));
        HtmlNode centerNode = doc.DocumentNode.SelectSingleNode("//div[@id='center_col']");
        HtmlNodeCollection topAds = centerNode == null ? null : centerNode.SelectNodes(".//div[@id='tads']//cite");
        // AnalyzeLeft returns top ads followed by bottom ads. Inserting the organic results at the
        // top-ad count places them between the two: with 2 top ads and 1 bottom ad, [T1,T2,B1]
        // becomes [T1,T2,O1..On,B1]. Right-side ads are then appended after these.
        set.InsertRange(topAds == null ? 0 : topAds.Count, this.AnalyzeMiddle(doc));
        set.AddRange(this.AnalyzeRight(doc));
        totalPages = this.AnalyzeFooter(doc);
        set = this.AnalyzeAll(set);
      }
      catch (Exception)
      {
        throw new Exception("解析网页出错：未获取对应的网页节点.");
      }
      result.TotalPages = totalPages;
      result.TotalResults = totalResults;
      result.RankInfoSet = Enumerable.ToList<RankInfo>(Enumerable.Cast<RankInfo>(set));
      return result;
    }

    private int AnalyzeHeader(HtmlDocument doc)
    {
      int totalResults = 0;
      HtmlNode resultNode = doc.DocumentNode.SelectSingleNode("//div[@id='resultStats']");
      if (resultNode != null)
      {
        string numString = resultNode.InnerText;
        // Splitting with an empty separator array splits on whitespace, and the second token is
        // taken as the count. Text with no whitespace throws here, and Parse wraps that exception.
        numString = numString.Split(new char[0])[1];
        numString = numString.Replace("获得约 ", "");
        numString = numString.Replace(" 条结果", "");
        numString = numString.Replace(",", "");
        // Commas are removed as thousands separators; if parsing still fails, the count stays 0.
        int.TryParse(numString, out totalResults);
      }
      return totalResults;
    }

    private int AnalyzeFooter(HtmlDocument doc)
    {
      int totalPages = 0;
      HtmlNode node = doc.DocumentNode.SelectSingleNode("//tr[@valign='top']");
      if (node != null)
      {
        // The page count is only ever 0 or 10: a footer row with more than ten child nodes counts
        // as ten pages.
        if (node.ChildNodes.Count > 10)
        {
          int.TryParse("10", out totalPages);
        }
      }
      return totalPages;
    }

    private ArrayList AnalyzeLeft(HtmlDocument doc)
    {
      ArrayList List = new ArrayList();
      HtmlNode resNode = doc.DocumentNode.SelectSingleNode("//div[@id='center_col']");
      if (resNode != null)
      {
        // Top ads are collected before bottom ads, and Parse relies on this order.
        HtmlNodeCollection topAdCites = resNode.SelectNodes(".//div[@id='tads']//cite");
        HtmlNodeCollection bottomAdCites = resNode.SelectNodes(".//div[@id='tadsb']//cite");
        if (topAdCites != null)
        {
          foreach (HtmlNode cite in topAdCites)
          {
            RankInfo rankInfo = new RankInfo();
            rankInfo.isLeft = 1;
            // semType 3 marks centre-column ads. AnalyzeAll treats any semType above 0 as an ad
            // and assigns its numbers.
            rankInfo.semType = 3;
            rankInfo.seoPos = 0;
            rankInfo.url = cite.InnerText;
            if (rankInfo.url.Contains("&rsaquo;")) rankInfo.url = Regex.Split(rankInfo.url, "&rsaquo;")[0].Trim();
            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
            List.Add(rankInfo);
          }
        }
        if (bottomAdCites != null)
        {
          foreach (HtmlNode cite in bottomAdCites)
          {
            RankInfo rankInfo = new RankInfo();
            rankInfo.isLeft = 1;
            rankInfo.semType = 3;
            rankInfo.seoPos = 0;
            rankInfo.url = cite.InnerText;
            if (rankInfo.url.Contains("&rsaquo;")) rankInfo.url = Regex.Split(rankInfo.url, "&rsaquo;")[0].Trim();
            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
            List.Add(rankInfo);
          }
        }
      }
      return List;
    }

    private ArrayList AnalyzeMiddle(HtmlDocument doc)
    {
      ArrayList List = new ArrayList();
      HtmlNode resNode = doc.DocumentNode.SelectSingleNode("//div[@id='center_col']");
      if (resNode != null)
      {
        HtmlNodeCollection resultItems = resNode.SelectNodes(".//div[@id='res']//li[@class='g']");
        if (resultItems != null)
        {
          // Each item is handled one of three ways: the news box is skipped, a plain item is kept
          // only if it has a cite node, and an item containing a table is kept only if its text
          // contains the snapshot marker.
          foreach (HtmlNode resultItem in resultItems)
          {
            //如果是新闻
            if (resultItem.Attributes["id"] != null && resultItem.Attributes["id"].Value == "newsbox")
            {
            }
            else if(resultItem.SelectSingleNode(".//table")==null)  //自然搜索结果
            {
              HtmlNode citeNode = resultItem.SelectSingleNode(".//cite");
              if (citeNode == null)
              {
                continue;
              }
              RankInfo rankInfo = new RankInfo();
              rankInfo.isLeft = 1;
              rankInfo.semNum = 0;
              rankInfo.semPos = 0;
              rankInfo.semType = 0;
              rankInfo.url = citeNode.InnerText.Trim();
              // Here the separator must have a space on each side, unlike in the ad helpers; only
              // the part before the first separator is kept.
              rankInfo.url = rankInfo.url.Contains(" &rsaquo; ") == true ? Regex.Split(rankInfo.url, " &rsaquo; ").ElementAt(0) : rankInfo.url;
              rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
              List.Add(rankInfo);
            }
            else
            {
              if (resultItem.InnerText.IndexOf("网页快照") != -1)
              {
                HtmlNode citeNode = resultItem.SelectSingleNode(".//cite");
                RankInfo rankInfo = new RankInfo();
                rankInfo.isLeft = 1;
                rankInfo.semNum = 0;
                rankInfo.semPos = 0;
                rankInfo.semType = 0;
                rankInfo.url = citeNode.InnerText.Trim();
                rankInfo.url = rankInfo.url.Contains(" &rsaquo; ") == true ? Regex.Split(rankInfo.url, " &rsaquo; ").ElementAt(0) : rankInfo.url;
                rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
                List.Add(rankInfo);
              }           
            }
          }
        }
      }
      return List;
    }

    private ArrayList AnalyzeRight(HtmlDocument doc)
    {
      ArrayList List = new ArrayList();
      // Side ads come from a table outside the centre column. They get isLeft 0 and semType 4, and
      // their cite text is only trimmed, not cut at separators.
      HtmlNode resNode = doc.DocumentNode.SelectSingleNode("//table[@id='mbEnd']");
      if (resNode != null)
      {
        HtmlNodeCollection rightAdCites = resNode.SelectNodes(".//cite");
        if (rightAdCites != null)
        {
          foreach (HtmlNode cite in rightAdCites)
          {
            RankInfo rankInfo = new RankInfo();
            rankInfo.isLeft = 0;
            rankInfo.semType = 4;
            rankInfo.seoPos = 0;
            rankInfo.url = cite.InnerText.Trim();
            rankInfo.webName = UtilHelper.GetHostName(rankInfo.url);
            List.Add(rankInfo);
          }
        }
      }
      return List;
    }

    private ArrayList AnalyzeAll(ArrayList rankInfoSet)
    {
      // The first pass numbers entries in list order, using separate counters for ads and organic
      // results. The second pass sets the ad total, cleans the URLs and assigns overall positions.
      int pos = 0;
      int semNum = 0;
      int semPos = 0;
      int seoPos = 0;
      foreach (RankInfo rankEntity in rankInfoSet)
      {
        if (rankEntity.semType > 0)
        {
          // Here semNum is only a running count; the second pass overwrites it with the final ad
          // total.
          rankEntity.semNum = ++semNum;
          rankEntity.semPos = ++semPos;
          rankEntity.seoPos = 0;
        }
        else
        {
          seoPos++;
          rankEntity.semNum = 0;
          rankEntity.semPos = 0;
          rankEntity.semType = 0;
          rankEntity.seoPos = seoPos;
        }
      }
      foreach (RankInfo rankEntity in rankInfoSet)
      {
        // An entry with a blank URL is skipped, so it keeps its running semNum and gets no
        // position.
        if (string.IsNullOrEmpty(rankEntity.url.Trim()))
        {
          continue;
        }
        // Example: for [T1,O1,O2,B1], the first pass gives T1 and B1 semPos 1 and 2, and O1 and O2
        // seoPos 1 and 2. This pass then gives every non-blank entry semNum 2 and positions 1 to
        // 4.
        rankEntity.semNum = semNum;
        // The URL is cut at its first whitespace and one trailing slash is dropped. It cannot be
        // empty here, because the blank check above tests the trimmed URL.
        rankEntity.url=rankEntity.url.Trim().Split(new char[0])[0];
        rankEntity.url = rankEntity.url[rankEntity.url.Length-1] == '/' ? rankEntity.url.Remove(rankEntity.url.Length-1) : rankEntity.url;
        rankEntity.position = rankEntity.position == 0 ? ++pos : rankEntity.position;
      }
      return rankInfoSet;
    }
  }

}
