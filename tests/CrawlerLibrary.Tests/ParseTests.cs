/*
 * Checks the search result page parsers that CrawlerFactory builds for each engine against saved
 * HTML pages. It also checks the error cases: a verification page, a page without a body, and an
 * empty page. Page reads a fixture file and Parse feeds it to the parser for the given engine,
 * returning one KeywordResult. The tests then read totals, ranks, urls and site names off its
 * RankInfoSet list.
 */
using System;
using System.IO;
using System.Linq;
using CrawlerLibrary.Common;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Utility;
using Xunit;

namespace CrawlerLibrary.Tests
{
    public class ParseTests
    {
        /// <summary>
        /// Files are found relative to AppDomain.CurrentDomain.BaseDirectory, so the pages folder
        /// must be present in the test output directory.
        /// </summary>
        internal static string Page(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages", name));
        }

        private static KeywordResult Parse(SE_TYPE se, string page)
        {
            return CrawlerFactory.CreateCralwer(se).Parse(Page(page));
        }

        [Fact]
        public void BaiduPcPageGivesPaidAndOrganicPositionsAndRedWords()
        {
            KeywordResult r = Parse(SE_TYPE.BAIDU, "baidu_pc.html");
            Assert.Equal(1234, r.TotalResults);
            Assert.Equal(10, r.TotalPages);
            Assert.Equal(new[] { "www.huadian.com", "www.dinghua.cn", "www.flower.com", "image.baidu.com", "www.huadian.com/list", "www.hunqing.com" }, r.RankInfoSet.Select(i => i.url));
            // Paid and organic ranks are counted separately. The two top ads get semPos 1 and 2,
            // the three organic results get seoPos 1 to 3, and the last ad continues at semPos 3.
            // Each entry holds 0 in the rank it does not have.
            Assert.Equal(new[] { 1, 2, 0, 0, 0, 3 }, r.RankInfoSet.Select(i => i.semPos));
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 0 }, r.RankInfoSet.Select(i => i.seoPos));
            Assert.Equal(new[] { "鲜花" }, r.RankInfoSet[2].RedWords);
            Assert.Equal("flower.com", r.RankInfoSet[2].webName);
        }

        [Fact]
        public void BaiduMobilePageSeparatesTitleFromIdea()
        {
            KeywordResult r = Parse(SE_TYPE.baiduMobile, "baidu_mobile.html");
            RankInfo first = r.RankInfoSet.Single(i => i.seoPos == 1);
            Assert.Equal("鲜花网", first.Title);
            Assert.Equal("中国鲜花网", first.Idea);
            Assert.Equal(2, r.RankInfoSet.Count(i => i.semPos > 0));
        }

        [Fact]
        public void SogouPageGivesTotalsAdsAndOrganic()
        {
            KeywordResult r = Parse(SE_TYPE.sougou, "sogou.html");
            Assert.Equal(2345, r.TotalResults);
            Assert.Equal(new[] { "www.huadian.com", "www.hunqing.com" }, r.RankInfoSet.Where(i => i.semPos > 0).Select(i => i.url));
            Assert.Equal(new[] { "www.flower.com", "www.huadian.com/list" }, r.RankInfoSet.Where(i => i.seoPos > 0).Select(i => i.url));
            // semNum on the first entry is 2, the same as the number of ads on this page.
            Assert.Equal(2, r.RankInfoSet[0].semNum);
        }

        [Fact]
        public void QihooPageOrdersTopAdsOrganicThenBottomAds()
        {
            KeywordResult r = Parse(SE_TYPE.QIHOO, "qihoo.html");
            // semType marks top ads as 4, bottom ads as 1 and organic results as 0. semPos numbers
            // the ads 1 and 2 across both blocks.
            Assert.Equal(new[] { 4, 0, 0, 1 }, r.RankInfoSet.Select(i => i.semType));
            Assert.Equal(new[] { 1, 0, 0, 2 }, r.RankInfoSet.Select(i => i.semPos));
        }

        [Fact]
        public void GooglePageReadsCitesOfAdsAndResults()
        {
            KeywordResult r = Parse(SE_TYPE.google, "google.html");
            Assert.Equal(3456, r.TotalResults);
            Assert.Equal(new[] { "huadian.com", "hunqing.com" }, r.RankInfoSet.Where(i => i.semPos > 0).Select(i => i.webName));
            Assert.Equal(new[] { "flower.com", "huadian.com" }, r.RankInfoSet.Where(i => i.seoPos > 0).Select(i => i.webName));
        }

        [Fact]
        public void BaiduVerifyPageIsReportedAsTooFrequent()
        {
            // A form posting to the Baidu verify host makes Parse throw a plain Exception carrying
            // the message checked below, instead of returning results.
            var e = Assert.Throws<Exception>(() => CrawlerFactory.CreateCralwer(SE_TYPE.BAIDU).Parse("<html><body><form action=\"http://verify.baidu.com/verify\"></form></body></html>"));
            Assert.Equal("访问过于频繁，输入验证码", e.Message);
        }

        [Fact]
        public void SogouPageWithoutBodyIsReportedAsTooFrequent()
        {
            Assert.Throws<Exception>(() => CrawlerFactory.CreateCralwer(SE_TYPE.SOGOU).Parse("<html>verify</html>"));
        }

        [Fact]
        public void EmptyPageParsesToNull()
        {
            // An empty page is not treated as an error: Parse returns null.
            Assert.Null(CrawlerFactory.CreateCralwer(SE_TYPE.QIHOO).Parse(""));
        }

        [Fact]
        public void GoogleBottomAdsAreNumberedAfterTheOrganicResults()
        {
            KeywordResult r = Parse(SE_TYPE.google, "google.html");
            // Ordering by position puts the top ad first, then the two organic results, then the
            // bottom ad after them.
            Assert.Equal(new[] { "huadian.com", "flower.com", "huadian.com", "hunqing.com" }, r.RankInfoSet.OrderBy(i => i.position).Select(i => i.webName));
        }

        [Fact]
        public void HttpsAddressGivesTheDomainOfItsHost()
        {
            Assert.Equal("flower.com", UtilHelper.GetHostName("https://www.flower.com/list"));
        }
    }
}
