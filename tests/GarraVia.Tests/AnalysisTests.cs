/*
 * Checks AnalysisTool's distribution, coverage, competition, exclusivity and steal-check results,
 * plus one domain-matching rule of RankAnalysisTool, against records parsed from saved result
 * pages. Records writes the global region and our domain into the Settings instance, then builds
 * one single-page record for one keyword on each of two engines. The tests read counts from the
 * returned dictionaries and from DataTable rows found by their first-column title. Tests that need
 * records call Records afresh, so a list changed by one test does not reach another.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarraVia.Common;
using GarraVia.Entity;
using Xunit;

namespace GarraVia.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// DONE records as a rank run leaves them: the Baidu and Sogou pages the tests give, parsed
        /// by CrawlerTool. Our site is flower.com, the competitor huadian.com.
        /// </summary>
        internal static Dictionary<SearchEngine, List<KeywordRecord>> Records()
        {
            Settings.GetInstance().GlobalRegion = new RemoteRegion(0, "全部");
            Settings.GetInstance().OurDomain = "flower.com";
            return new Dictionary<SearchEngine, List<KeywordRecord>>
            {
                { SearchEngine.BAIDU, new List<KeywordRecord> { Record(SearchEngine.BAIDU, "baidu_pc.html", 0) } },
                { SearchEngine.SOGOU, new List<KeywordRecord> { Record(SearchEngine.SOGOU, "sogou.html", 1) } }
            };
        }

        /// <summary>
        /// Callers pass 0 with the first engine's page and 1 with the second's; the parsed page's
        /// description is stored in RecordMsgDic under the same page number 1.
        /// </summary>
        private static KeywordRecord Record(SearchEngine se, string page, int seType)
        {
            KeywordRecord kr = new KeywordRecord { Keyword = "鲜花", Se = se, PageCount = 1, OurDomain = "flower.com", CompetitorDomainList = new List<string> { "huadian.com" } };
            kr.PageRecordInfoDic.Add(1, CrawlerTool.GetPageRecord(kr, 1, Pages.Read(page), seType, false));
            kr.RecordMsgDic.Add(1, kr.PageRecordInfoDic[1].Description);
            return kr;
        }

        private static DataRow Row(DataTable table, string title)
        {
            // First throws when no row carries that title in col0, so a renamed row fails the test
            // here rather than on a null.
            return table.Rows.Cast<DataRow>().First(r => r["col0"].ToString() == title);
        }

        [Fact]
        public void SemAndSeoDistributionCountKeywordsPerDomain()
        {
            List<KeywordRecord> baidu = Records()[SearchEngine.BAIDU];
            AnalysisTool tool = new AnalysisTool();
            // The expected figures come from the first engine's saved page: our domain has no ads,
            // the competitor holds the top ad once, and the third domain's ads average position 3;
            // organically our domain is in the top three once and the third domain is absent.
            var sem = tool.getSemDistribution(new[] { "flower.com", "huadian.com", "hunqing.com" }, baidu);
            Assert.Equal(0, sem["flower.com"].totalCnt);
            Assert.Equal(1, sem["huadian.com"].firstPageTop1Cnt);
            Assert.Equal(3.0, sem["hunqing.com"].avg1stpos);
            var seo = tool.getSeoDistribution(new[] { "flower.com", "hunqing.com" }, baidu);
            Assert.Equal(1, seo["flower.com"].firstPageTop3Cnt);
            Assert.Equal(0, seo["hunqing.com"].totalCnt);
        }

        [Fact]
        public void OverviewTableShowsCoverageOfOurSiteAndTheCompetitor()
        {
            // Col1 is read as our site and col2 as the competitor: one keyword in all, SEM
            // coverage 0 for us and 1 for them, and SEO coverage 1 for both.
            DataTable table = new AnalysisTool().getDistributionOverviewTable(Records());
            Assert.Equal("1", Row(table, "关键词总数")["col1"].ToString());
            DataRow semCover = Row(table, "SEM覆盖");
            Assert.Equal(new[] { "0", "1" }, new[] { semCover["col1"].ToString(), semCover["col2"].ToString() });
            DataRow seoCover = Row(table, "SEO覆盖");
            Assert.Equal(new[] { "1", "1" }, new[] { seoCover["col1"].ToString(), seoCover["col2"].ToString() });
        }

        [Fact]
        public void CompetitionTableSplitsExclusiveAndSharedKeywords()
        {
            DataTable table = new AnalysisTool().getCompetitionTableV2(Records());
            DataRow theirs = Row(table, "竞争对手SEM独有");
            // Only the competitor advertises on the one keyword, so its exclusive row reads 1, 1
            // and 100%, our exclusive count is 0, and the two domains share SEO coverage on it.
            Assert.Equal(new[] { "1", "1", "100%" }, new[] { theirs["col1"].ToString(), theirs["col2"].ToString(), theirs["col3"].ToString() });
            Assert.Equal("0", Row(table, "本网站SEM独有")["col1"].ToString());
            Assert.Equal("1", Row(table, "SEO覆盖重合")["col1"].ToString());
        }

        [Fact]
        public void ExclusiveAndIntersectionKeywordLists()
        {
            List<KeywordRecord> baidu = Records()[SearchEngine.BAIDU];
            AnalysisTool tool = new AnalysisTool();
            Assert.Equal(new[] { "鲜花" }, tool.getExclusiveDomainSemKeywordList("huadian.com", baidu).Select(k => k.Keyword));
            Assert.Empty(tool.getExclusiveDomainSemKeywordList("flower.com", baidu));
            Assert.Equal(new[] { "鲜花" }, tool.getIntersectionDomainsSeoKeywordList("flower.com", new List<string> { "huadian.com" }, baidu).Select(k => k.Keyword));
            // Our domain has no ad on the page, so the keyword appears in the shared SEO list but
            // not in the shared SEM list.
            Assert.Empty(tool.getIntersectionDomainsSemKeywordList("flower.com", new List<string> { "huadian.com" }, baidu));
        }

        [Fact]
        public void StealCheckFlagsOthersAdsRedForTheWholeKeyword()
        {
            RecordItem[] items = Records()[SearchEngine.BAIDU][0].PageRecordInfoDic[1].RecordItems;
            AnalysisTool tool = new AnalysisTool();
            // One flag per parsed item in page order; nothing is flagged when the competitor is
            // passed as the own domain, and the second item is not flagged for a longer keyword.
            Assert.Equal(new[] { true, true, false, false, false, true }, items.Select(i => tool.checkStealYn("鲜花", i, "flower.com")));
            Assert.False(tool.checkStealYn("鲜花", items[0], "huadian.com"));
            Assert.False(tool.checkStealYn("鲜花速递", items[1], "flower.com"));
        }

        [Fact]
        public void DomainUnderATwoPartSuffixOwnsOnlyItsOwnSites()
        {
            // Under a two-part suffix such as .com.cn, another name under the same suffix is
            // refused, while a different subdomain of the same name is accepted.
            Assert.True(RankAnalysisTool.BelongDomainYn("flower.com.cn", "http://www.flower.com.cn/a.html"));
            Assert.False(RankAnalysisTool.BelongDomainYn("flower.com.cn", "http://www.huadian.com.cn/"));
            Assert.True(RankAnalysisTool.BelongDomainYn("bj.flower.com.cn", "http://sh.flower.com.cn/"));
        }

        [Fact]
        public void ReportsTakeOurDomainAlsoListedAsCompetitor()
        {
            Dictionary<SearchEngine, List<KeywordRecord>> records = Records();
            foreach (List<KeywordRecord> list in records.Values)
                list[0].CompetitorDomainList.Add("flower.com");
            AnalysisTool tool = new AnalysisTool();
            DataRow seoCover = Row(tool.getDistributionOverviewTable(records), "SEO覆盖");
            Assert.Equal(new[] { "1", "1", "1" }, new[] { seoCover["col1"].ToString(), seoCover["col2"].ToString(), seoCover["col3"].ToString() });
            Assert.Equal(2, tool.getMonitorResultTableDicV2(records).Count);
        }
    }
}
