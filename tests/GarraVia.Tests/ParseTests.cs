/*
 * Feeds saved result pages to CrawlerTool.GetPageRecord and checks what the parser pulls out of
 * each one: website, ad position (SemPos), organic position (Seopos), title, idea text and
 * highlighted words. The Parse helper asserts success before it returns, so each positive test
 * also checks the keyword's status and description. The two failure tests call GetPageRecord
 * directly so they can see FAIL and the error text.
 */
using System.Linq;
using GarraVia.Entity;
using Xunit;

namespace GarraVia.Tests
{
    /// <summary>
    /// CrawlerTool.GetPageRecord on pages the test gives: se_type 0 Baidu, 1 Sogou, 10 360; a
    /// non-zero Device takes the Baidu mobile parser.
    /// </summary>
    public class ParseTests
    {
        /// <summary>
        /// Parses page 1 of the given page with PageCount 1. The test fails here unless the keyword
        /// ends DONE with PageRecord.SuccessMsg as the description.
        /// </summary>
        private static PageRecord Parse(string page, int seType, int device = 0)
        {
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", PageCount = 1, Device = device };
            PageRecord pr = CrawlerTool.GetPageRecord(kr, 1, Pages.Read(page), seType, false);
            Assert.Equal(MonitorStatus.DONE, kr.Status);
            Assert.Equal(PageRecord.SuccessMsg, pr.Description);
            return pr;
        }

        [Fact]
        public void BaiduPcPageGivesRanksSemSeoPositionsAndRedWords()
        {
            PageRecord pr = Parse("baidu_pc.html", 0);
            Assert.Equal(new[] { "huadian.com", "dinghua.cn", "flower.com", "image.baidu.com", "huadian.com", "hunqing.com" }, pr.RecordItems.Select(i => i.Website));
            // Ads and organic results share one list in page order. An item with SemPos 0 is
            // organic and one with Seopos 0 is an ad, so the third ad, hunqing.com, comes after
            // the three organic results.
            Assert.Equal(new[] { 1, 2, 0, 0, 0, 3 }, pr.RecordItems.Select(i => i.SemPos));
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 0 }, pr.RecordItems.Select(i => i.Seopos));
            // The first ad has 鲜花 as a red word; the fifth item, an organic result, has none.
            Assert.Equal(new[] { "鲜花" }, pr.RecordItems[0].RedWords);
            Assert.Empty(pr.RecordItems[4].RedWords);
        }

        [Fact]
        public void BaiduMobilePageIsParsedWhenTheDeviceIsMobile()
        {
            // Device 1 with se_type 0 takes the mobile parser. Ads here are checked by Url rather
            // than Website.
            PageRecord pr = Parse("baidu_mobile.html", 0, 1);
            Assert.Equal(new[] { "鲜花网", "花店大全" }, pr.RecordItems.Where(i => i.Seopos > 0).Select(i => i.Title));
            Assert.Equal(new[] { "m.huadian.com", "m.hunqing.com" }, pr.RecordItems.Where(i => i.SemPos > 0).Select(i => i.Url));
        }

        [Fact]
        public void SogouPageGivesAdsAndOrganicRanks()
        {
            PageRecord pr = Parse("sogou.html", 1);
            // Sogou lists its two ads before the two organic results, and the first organic item's
            // Idea carries its description text.
            Assert.Equal(new[] { 1, 2, 0, 0 }, pr.RecordItems.Select(i => i.SemPos));
            Assert.Equal(new[] { 0, 0, 1, 2 }, pr.RecordItems.Select(i => i.Seopos));
            Assert.Equal("中国鲜花网", pr.RecordItems[2].Idea);
        }

        [Fact]
        public void QihooPageGivesAdsAroundTheOrganicRanks()
        {
            PageRecord pr = Parse("qihoo.html", 10);
            // The ads come first and last, with the two organic results between them.
            Assert.Equal(new[] { 1, 0, 0, 2 }, pr.RecordItems.Select(i => i.SemPos));
            Assert.Equal(new[] { "鲜花" }, pr.RecordItems[1].RedWords);
        }

        [Fact]
        public void PageWithoutRanksFailsTheKeyword()
        {
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", PageCount = 1 };
            // A page that has the content_left container but no results fails, and the message
            // names page 1.
            PageRecord pr = CrawlerTool.GetPageRecord(kr, 1, "<html><body><div id='content_left'></div></body></html>", 0, false);
            Assert.Equal(MonitorStatus.FAIL, kr.Status);
            Assert.Equal("未获取到第1页的排名！", pr.Description);
        }

        [Fact]
        public void EmptyPageFailsTheKeyword()
        {
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", PageCount = 1 };
            // An empty string fails earlier, with HtmlNullError instead of the no-rank message.
            PageRecord pr = CrawlerTool.GetPageRecord(kr, 1, "", 0, false);
            Assert.Equal(MonitorStatus.FAIL, kr.Status);
            Assert.Equal(PageRecord.HtmlNullError, pr.Description);
        }
    }
}
