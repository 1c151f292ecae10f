/*
 * Covers the web-analytics report methods of PvReportManager on seeded AD_BASE tables for one test
 * customer. The constructor wipes that customer's rows in the page-view tables before each test.
 * Each test then inserts a few daily rows, calls one or two report methods over the month and
 * checks totals, orderings and shares worked out by hand. Several tests mix device 0 and device 1
 * rows to show which methods split by device and which sum both. Key pages and focus keywords are
 * written through the manager itself and read back.
 */
using System;
using System.Linq;
using System.Reflection;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // D: PvWebService's key pages, focus keywords and page views by domain, page, hour, browser
    // and OS, called on PvReportManager as the web methods call it behind the check.
    public class WebAnalyticsTests : TestBase
    {
        /// <summary>
        /// Every SQL literal below spells this id out as 91202, so the constant and the literals
        /// must change together.
        /// </summary>
        const int Cid = 91202;
        /// <summary>
        /// The range spans the whole month, so every seeded day falls inside it.
        /// </summary>
        static readonly DateTime Start = new DateTime(2026, 3, 1);
        static readonly DateTime End = new DateTime(2026, 3, 31);

        public WebAnalyticsTests(ServiceFixture f) : base(f)
        {
            // xUnit builds a new instance for each test, so this cleanup runs before every test.
            // PvRegion is not in the list and is cleared inside its own test.
            foreach (string t in new[] { "DAKeyPage", "DAFocusKeyword", "PvDomain", "PvPage", "PvHour", "PvBrowser", "PvOS", "PvRef", "PvSearchWord", "PvResolution", "PvLanguage" })
                f.Exec("DELETE FROM AD_BASE." + t + " WHERE cid=" + Cid);
        }

        [Fact]
        public void KeyPages_AreAddedListedAndDeleted()
        {
            PvReportManager m = new PvReportManager();

            // Adds /a and /b, then deletes /a together with a page that was never added.
            KeyPagesResponse added = m.AddKeyPages(new KeyPagesRequest { cid = Cid, page = { "/a", "/b" } });
            KeyPagesResponse deleted = m.DeleteKeyPages(new KeyPagesRequest { cid = Cid, page = { "/a", "/missing" } });
            KeyPagesResponse all = m.GetAllKeyPages(new GetAllKeyPagesRequest { cid = Cid });

            Assert.Equal(2, added.count);
            // One result comes back per requested page, in request order: the known page succeeds
            // and the unknown one fails. For this mixed outcome the response status is expected to
            // be 1002.
            Assert.Equal(new[] { "success", "fail" }, deleted.results.Select(r => r.result).ToArray());
            Assert.Equal(1002, deleted.status);
            Assert.Equal(new[] { "/b" }, all.results.Select(r => r.page).ToArray());
        }

        [Fact]
        public void FocusKeywords_AreAddedOnceAndDeleted()
        {
            PvReportManager m = new PvReportManager();

            m.AddFocusKeywords(new FocusKeywordsRequest { cid = Cid, keywords = { "shoes", "boots" } });
            // Adding a keyword that is already stored is answered with "exist" rather than
            // inserted again.
            FocusKeywordsResponse again = m.AddFocusKeywords(new FocusKeywordsRequest { cid = Cid, keywords = { "shoes" } });
            m.DeleteFocusKeywords(new FocusKeywordsRequest { cid = Cid, keywords = { "boots" } });
            m.AddFocusKeywords(new FocusKeywordsRequest { cid = Cid, keywords = { "socks" } });

            Assert.Equal("exist", again.results.Single().result);
            // A deleted keyword stays in the table: boots remains with status -1 while the live
            // shoes and socks hold 0. Both lists are ordered by keyword so the concatenation is
            // stable.
            Assert.Equal("boots,shoes,socks|-1,0,0", F.Scalar("SELECT CONCAT(GROUP_CONCAT(keyword ORDER BY keyword), '|', GROUP_CONCAT(`status` ORDER BY keyword)) FROM AD_BASE.DAFocusKeyword WHERE cid=91202"));
        }

        [Fact]
        public void GetPvByHour_GivesEachHoursPageViewsAndShare()
        {
            // Hour 9 gets 30 page views on device 0 and 10 on device 1, and hour 20 gets 60, for
            // 100 in total over two days.
            F.Exec("INSERT INTO AD_BASE.PvHour (cid,device,dateline,hour,pv,uv,ip) VALUES (91202,0,'2026-03-02',9,30,10,8),(91202,1,'2026-03-03',9,10,5,5),(91202,0,'2026-03-02',20,60,30,20)");
            PvReportManager m = new PvReportManager();

            GetPvByHourResponse byHour = m.GetPvByHour(new GetPvByHourRequest { cid = Cid, startDate = Start, endDate = End });
            GetPvSumByHourResponse sum = m.GetPvSumByHour(new GetPvSumByHourRequest { cid = Cid, startDate = Start, endDate = End });

            // All 24 hours are listed although only two hold data. Hour 9 sums both devices, 30 +
            // 10 = 40, and hour 20's share is 60 / 100 = 0.6.
            Assert.Equal(24, byHour.pvHourList.Count);
            Assert.Equal(40, byHour.pvHourList[9].pv);
            Assert.Equal(0.6, byHour.PvHourProportionList[20].proportion, 6);
            // The first day sums to 30 + 60 = 90 and the second to 10. The expected minimum of 10
            // is taken over days with data only, not over the empty days of the range.
            Assert.Equal(new[] { 90, 10 }, sum.pvDetailList.Select(d => d.pvperday).ToArray());
            Assert.Equal(100, sum.pvSumList.Single().pv_sum);
            Assert.Equal(10, sum.pvSumList.Single().pv_min);
        }

        [Fact]
        public void GetPvByBrowser_FoldsAllButTheTopNineIntoOthers()
        {
            // Browsers b1 to b11 get 99 down to 89 page views, so b1 to b9 are the top nine.
            for (int i = 1; i <= 11; i++)
                F.Exec("INSERT INTO AD_BASE.PvBrowser (cid,device,dateline,browser,pv) VALUES (91202,0,'2026-03-02',@p0,@p1)", "b" + i, 100 - i);
            // The Android row is on device 1, so the device-0 OS query below should see only
            // Linux.
            F.Exec("INSERT INTO AD_BASE.PvOS (cid,device,dateline,os,pv) VALUES (91202,0,'2026-03-02','Linux',3),(91202,1,'2026-03-02','Android',1)");
            PvReportManager m = new PvReportManager();

            GetPvByBrowserResponse browsers = m.GetPvByBrowser(new GetPvByBrowserRequest { cid = Cid, startDate = Start, endDate = End });
            GetPvByOSResponse os = m.GetPvByOS(new GetPvByOSRequest { cid = Cid, device = 0, startDate = Start, endDate = End });

            // Nine named browsers plus a tenth entry "others", which sums b10 and b11: 90 + 89 =
            // 179.
            Assert.Equal(10, browsers.legend.Count);
            Assert.Equal("others", browsers.legend[9]);
            Assert.Equal(89 + 90, browsers.pvBrowserList[9].pv);
            Assert.Equal(new[] { "Linux" }, os.legend.ToArray());
            // With Linux the only OS left after the device filter, its share is the whole, 1.0.
            Assert.Equal(1.0, os.pvOSProportionList.Single().proportion);
        }

        [Fact]
        public void GetPvByPage_GivesTheTopPagesWithKeyPageAliasAndShare()
        {
            // Page /a has 60 views on device 0 and 20 on device 1, /b has 15, and /c, on another
            // domain, has 5: 100 views in all.
            F.Exec("INSERT INTO AD_BASE.PvPage (cid,domain,level,page,device,dateline,pv,uv,ip,bounce,entryvisit,pagenum) VALUES "
                + "(91202,'shop.example',1,'/a',0,'2026-03-02',60,20,10,5,10,30),(91202,'shop.example',1,'/a',1,'2026-03-03',20,10,5,1,2,4),"
                + "(91202,'shop.example',1,'/b',0,'2026-03-02',15,5,5,0,1,1),(91202,'other.example',1,'/c',0,'2026-03-02',5,5,5,0,1,1)");
            // The key-page alias "home" is what the report should show beside /a.
            F.Exec("INSERT INTO AD_BASE.DAKeyPage (cid,page,pagealias,`status`) VALUES (91202,'/a','home',1)");

            GetPvByPageResponse r = new PvReportManager().GetPvByPage(new GetPvByPageRequest { cid = Cid, top = 2, startDate = Start, endDate = End, isSUM = true, domainList = { "shop.example" } });

            Assert.Equal(1000, r.status);
            Assert.Equal(new[] { "/a", "/b" }, r.totalValue.Select(p => p.page).ToArray());
            Assert.Equal(80, r.totalValue[0].pv);
            Assert.Equal("home", r.totalValue[0].alias);
            // The ratio 0.8 is 80 out of 100, so the denominator includes /c on other.example even
            // though the domain filter keeps that page out of the list.
            Assert.Equal(0.8, r.totalValue[0].pvRatio, 6);
            // pcValue and mobValue split the same pages by device: device 0 has /a with 60 and /b
            // with 15, while device 1 has only /a with 20.
            Assert.Equal(new[] { 60, 15 }, r.pcValue.Select(p => p.pv).ToArray());
            Assert.Equal(new[] { 20 }, r.mobValue.Select(p => p.pv).ToArray());
        }

        [Fact]
        public void GetDomainList_AndGetPvByDomain_ReadTheDomainFigures()
        {
            F.Exec("INSERT INTO AD_BASE.PvDomain (cid,domain,level,device,dateline,pv,uv,ip,bounce,entryvisit,pagenum) VALUES "
                + "(91202,'shop.example',1,0,'2026-03-02',100,40,30,10,40,120),(91202,'blog.example',1,0,'2026-03-02',10,4,3,1,4,12)");
            PvReportManager m = new PvReportManager();

            GetDomainListResponse domains = m.GetDomainList(new GetDomainListRequest { cid = Cid });
            GetPvByDomainResponse shop = m.GetPvByDomain(new GetPvByDomainRequest { cid = Cid, startDate = Start, endDate = End, domainList = { "shop.example" }, reportTimeLevel = GetPvByDomainRequest.PV_TIME_LEVEL.SUM });

            // The domain list comes back sorted by name, blog before shop.
            Assert.Equal(new[] { "blog.example", "shop.example" }, domains.value.ToArray());
            Assert.Equal(100, shop.value.Single().pv);
            // The bounce rate is bounces over entry visits for shop.example, 10 / 40 = 0.25.
            Assert.Equal(0.25, shop.value.Single().bouncerate);
        }

        [Fact]
        public void GetPVAnalysisData_GivesTheTopReferersWithTheirShareOfTheSitesViews()
        {
            // Three referers with 60, 30 and 10 page views, 100 in total, all for the same domain
            // and device.
            F.Exec("INSERT INTO AD_BASE.PvRef (cid,domain,level,refererdomain,type,device,dateline,pv,uv,ip,nuv,bounce,entryvisit) VALUES "
                + "(91202,'shop.example',1,'search.example',1,0,'2026-03-02',60,30,20,10,5,30),(91202,'shop.example',1,'news.example',2,0,'2026-03-02',30,10,10,5,1,10),"
                + "(91202,'shop.example',1,'tiny.example',2,0,'2026-03-02',10,5,5,1,0,5)");
            // top = 2 should leave out tiny.example; isSum false asks for the per-device lists.
            GetPVAnalysisDataRequest req = new GetPVAnalysisDataRequest { cid = Cid, device = 0, top = 2, startTime = Start, endTime = End, domain = "shop.example", isSum = false };

            GetPVAnalysisDataResponse r = new PvReportManager().GetPVAnalysisData(req);

            // Referers come ordered by page views. The share 0.6 = 60 / 100 still counts the
            // dropped tiny.example in its total.
            Assert.Equal(new[] { "search.example", "news.example" }, r.pcValue.Select(p => p.refererdomain).ToArray());
            Assert.Equal(0.6, r.pcValue[0].pvRatio, 6);
        }

        [Fact]
        public void GetKWPVAnalysisData_GivesTheSearchWordsPageViews()
        {
            // Two search words on device 0: "red shoes" with 40 page views and "boots" with 10.
            F.Exec("INSERT INTO AD_BASE.PvSearchWord (cid,domain,level,refererdomain,word,device,dateline,pv,uv,ip,entryvisit) VALUES "
                + "(91202,'shop.example',1,'search.example','red shoes',0,'2026-03-02',40,20,10,20),(91202,'shop.example',1,'search.example','boots',0,'2026-03-02',10,5,5,5)");
            GetKWPVAnalysisDataRequest req = new GetKWPVAnalysisDataRequest { cid = Cid, device = 0, top = 5, startTime = Start, endTime = End, isSUM = false };

            GetKWPVAnalysisDataResponse r = new PvReportManager().GetKWPVAnalysisData(req);

            // No domain is set in the request, and the words come back largest first.
            Assert.Equal(new[] { "red shoes", "boots" }, r.pcValue.Select(k => k.keyword).ToArray());
            Assert.Equal(40, r.pcValue[0].pv);
        }

        [Fact]
        public void GetPvByResolutionAndLocale_GivePageViewsAndShares()
        {
            // 1920x1080 has 30 views on device 0 and 390x844 has 10 on device 1.
            F.Exec("INSERT INTO AD_BASE.PvResolution (cid,device,dateline,resolution,pv) VALUES (91202,0,'2026-03-02','1920x1080',30),(91202,1,'2026-03-02','390x844',10)");
            F.Exec("INSERT INTO AD_BASE.PvLanguage (cid,device,dateline,language,pv) VALUES (91202,0,'2026-03-02','zh-cn',9),(91202,0,'2026-03-02','en-us',1)");
            PvReportManager m = new PvReportManager();

            GetPvByResolutionResponse res = m.GetPvByResolution(new GetPvByResolutionRequest { cid = Cid, startDate = Start, endDate = End });
            GetPvByLocaleResponse lang = m.GetPvByLocale(new GetPvByLocaleRequest { cid = Cid, startDate = Start, endDate = End });

            // Resolutions are ordered by page views across both devices, and the first one's share
            // is 30 / (30 + 10) = 0.75. Locales likewise come largest first: zh-cn with 9 before
            // en-us with 1.
            Assert.Equal(new[] { "1920x1080", "390x844" }, res.axis.ToArray());
            Assert.Equal(0.75, res.pvResolutionProportionList[0].proportion, 6);
            Assert.Equal(new[] { "zh-cn", "en-us" }, lang.legend.ToArray());
        }

        [Fact]
        public void AddAndUpdatePages_StoresTwoNewPagesAndReportsSuccess()
        {
            AddAndUpdatePagesRequest req = new AddAndUpdatePagesRequest { cid = Cid };
            req.pageSetDetail.Add(new PageSetDetail { page = "/x", alias = "x", aliasFlag = true, status = 1, statusFlag = true });
            req.pageSetDetail.Add(new PageSetDetail { page = "/y", alias = "y", aliasFlag = true, status = 1, statusFlag = true });

            // The web method calls the internal AddAndUpdatePages behind the check.
            KeyPagesResponse r = (KeyPagesResponse)typeof(PvReportManager).GetMethod("AddAndUpdatePages", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new PvReportManager(), new object[] { req });

            // The method is non-public, so it is reached through reflection. Status 1000 and a
            // count of two rows for the customer show both new pages were stored.
            Assert.Equal(1000, r.status);
            Assert.Equal(2L, Convert.ToInt64(F.Scalar("SELECT COUNT(*) FROM AD_BASE.DAKeyPage WHERE cid=91202")));
        }

        [Fact]
        public void GetPVByProvince_GivesTheLargestAndSmallestProvincesPageViews()
        {
            // The constructor's cleanup list leaves PvRegion out, so it is cleared here.
            F.Exec("DELETE FROM AD_BASE.PvRegion WHERE cid=91202");
            // Region 1 has 50, region 2 has 10, and region 3 has 30 on device 1. The maximum and
            // minimum span both devices, so 30 is neither.
            F.Exec("INSERT INTO AD_BASE.PvRegion (cid,device,dateline,region1,pv) VALUES (91202,0,'2026-03-02',1,50),(91202,0,'2026-03-02',2,10),(91202,1,'2026-03-03',3,30)");

            GetPVByProvinceResponse r = new PvReportManager().GetPVByProvince(new GetPVByProvinceRequest { cid = Cid, startDate = Start, endDate = End });

            Assert.Equal(1000, r.status);
            Assert.Equal(50, r.maximum);
            Assert.Equal(10, r.minimium);
        }
    }
}
