/*
 * Drives rank-monitor runs and single fetches against the local preview server from
 * PreviewServerFixture, then checks the parsed records. Run replaces the process-wide account list
 * with one account, builds one KeywordRecord per keyword for a single engine, and executes
 * LocalRankExecute over that map. It then returns the map, now holding statuses and page records.
 * Settings is shared, so each Run overwrites the accounts the previous one set.
 */
using System.Collections.Generic;
using System.Linq;
using CrawlerLibrary.Common;
using CrawlerLibrary.Entity;
using GarraVia.Common;
using GarraVia.Entity;
using Xunit;

namespace GarraVia.Tests
{
    public class RunTests : IClassFixture<PreviewServerFixture>
    {
        internal static Dictionary<SearchEngine, List<KeywordRecord>> Run(SearchEngine se, string user, string password, params string[] keywords)
        {
            // Replaces UserDic rather than adding to it, so the given account is the only one the
            // run can use; the mcc fields are left empty.
            Settings.GetInstance().UserDic = new Dictionary<string, AccountInfo>
            {
                { user, new AccountInfo { accname = user, accpassword = password, mccname = "", mccpassword = "" } }
            };
            var dic = new Dictionary<SearchEngine, List<KeywordRecord>>
            {
                { se, keywords.Select(k => new KeywordRecord { Keyword = k, Se = se, PageCount = 1 }).ToList() }
            };
            // A rank monitor over region 0 "全部". The records in dic are filled in place, which is
            // why the same map is returned.
            new LocalRankExecute(MonitorType.RankMonitor, new RemoteRegion(0, "全部")).Execute(dic);
            return dic;
        }

        /// <summary>
        /// The preview server's accounts are checked once per process and the valid one is kept, so
        /// the bad account goes first.
        /// </summary>
        [Fact]
        public void BaiduRunFailsWithABadAccountThenGivesDoneRecordsThroughThePreviewServer()
        {
            KeywordRecord bad = Run(SearchEngine.BAIDU, "nobody", "wrong", "鲜花")[SearchEngine.BAIDU][0];
            Assert.Equal(MonitorStatus.FAIL, bad.Status);
            // With no usable account, the failure message is stored under page 1 of RecordMsgDic.
            Assert.Equal("无可用账户或quota已用光", bad.RecordMsgDic[1]);

            var dic = Run(SearchEngine.BAIDU, "previewuser", "previewpass", "鲜花", "订花");
            foreach (KeywordRecord kr in dic[SearchEngine.BAIDU])
            {
                // Page 1's message is the assert text, so a failure shows why the run failed.
                Assert.True(MonitorStatus.DONE == kr.Status, kr.RecordMsgDic[1]);
                // The server serves the device0 page for both keywords, so each gets the same
                // SemPos order as the Baidu PC parse.
                Assert.Equal(new[] { 1, 2, 0, 0, 0, 3 }, kr.PageRecordInfoDic[1].RecordItems.Select(i => i.SemPos));
            }
        }

        /// <summary>
        /// The cloud crawlers sign in with the account of this assembly's config (usernames, and the
        /// password under the name); 008 parses the preview page they fetch.
        /// </summary>
        [Theory]
        [InlineData(SE_TYPE.BAIDUCLOUD, 0, "huadian.com")]
        [InlineData(SE_TYPE.BAIDUCLOUDMOBILE, 1, "m.huadian.com")]
        public void CloudCrawlerFetchesThePreviewWithTheConfiguredAccountAndTheRankIsFound(SE_TYPE se, int device, string site)
        {
            // CreateCralwer picks the crawler by SE_TYPE. The fetched html is then parsed with
            // se_type 0, and Device chooses between PC and mobile parsing.
            string html = CrawlerFactory.CreateCralwer(se).Crawl(new Keyword { KwName = "鲜花", SeType = se }, 1);
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", PageCount = 1, Device = device };
            PageRecord pr = CrawlerTool.GetPageRecord(kr, 1, html, 0, false);
            Assert.True(MonitorStatus.DONE == kr.Status, pr.Description);
            // The first item whose Url contains the site must be the first ad.
            Assert.Equal(1, pr.RecordItems.First(i => i.Url.Contains(site)).SemPos);
        }

        [Fact]
        public void SogouRunFetchesTheResultPageFromTheLocalServer()
        {
            KeywordRecord kr = Run(SearchEngine.SOGOU, "previewuser", "previewpass", "鲜花")[SearchEngine.SOGOU][0];
            Assert.Equal(MonitorStatus.DONE, kr.Status);
            Assert.Equal(new[] { "huadian.com", "hunqing.com", "flower.com", "huadian.com" }, kr.PageRecordInfoDic[1].RecordItems.Select(i => i.Website));
        }

        [Fact]
        public void GooglePageIsFetchedAndParsed()
        {
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", Se = SearchEngine.GOOGLE, PageCount = 1 };
            // GetPageRecordV2 fetches the page itself instead of taking html from the caller, and
            // a failure shows pr.Description.
            PageRecord pr = CrawlerTool.GetPageRecordV2(kr, 1, MonitorType.RankMonitor, false);
            Assert.True(MonitorStatus.DONE == kr.Status, pr.Description);
            Assert.Equal(new[] { "flower.com", "huadian.com" }, pr.RecordItems.Where(i => i.Seopos > 0).Select(i => i.Website));
        }
    }
}
