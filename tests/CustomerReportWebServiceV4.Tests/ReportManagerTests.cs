/*
 * Exercises the report managers and SQL builders of the customer report service against a live
 * MySQL database, seeding one customer id's accounts, plans, units, keywords, daily keyword cost
 * and event revenue before every test. Each test adds the rows it needs, then either calls a
 * manager method or builds a query, and asserts sums traced from the seed. For example, keyword
 * c91200k1 has 150 impressions, 30 cost and 90 order revenue. Manager tests read typed result
 * objects. Builder tests run the raw SQL through the Column helper on one open connection and
 * compare a single numeric column. Temporary cost tables are made on that same connection because
 * a MySQL temporary table is visible only to the session that created it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using MySql.Data.MySqlClient;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // B1: the cost and revenue reports of CustomerReportService, called on the managers as the web
    // methods call them behind the check (search, keyword, search word, idea, top keywords, keyword
    // quality, plan cost, update times, account, auto report, network, website, addition).
    public class ReportManagerTests : TestBase
    {
        /// <summary>
        /// All seeding and cleanup is scoped to this customer id, so the DELETE loop in the
        /// constructor removes exactly what an earlier test wrote.
        /// </summary>
        const int Cid = 91200;
        /// <summary>
        /// Start and End cover March; the seeded April keyword cost row (999 impressions) lies
        /// outside and must not reach any sum.
        /// </summary>
        static readonly DateTime Start = new DateTime(2026, 3, 1);
        static readonly DateTime End = new DateTime(2026, 3, 31);

        /// <summary>
        /// xUnit builds a new instance for each test, so this clean-and-seed runs before every test
        /// and each one starts from the same data.
        /// </summary>
        public ReportManagerTests(ServiceFixture f) : base(f)
        {
            // Clears every seeded table for this cid; GdtAD3, FeedAD3 and DSP3 are not in the list
            // and are cleared by the tests that fill them.
            foreach (string t in new[] { "AD_BASE.Account", "AD_BASE.AD1", "AD_BASE.AD2", "AD_BASE.AD3", "AD_BASE.Idea", "AD_BASE.KWCost", "AD_BASE.TEs_EvtDate", "AD_BASE.PvRate",
                "AD_BASE.SearchWordCostAndRev", "AD_BASE.IdeaCostAndRev", "AD_BASE.AutoReport", "AD_BASE.AdditionCost", "AD_BASE.IdeaCost", "AD_BASE.WebKWCost", "AD_BASE.IdeaWebRev", "AD_BASE.OptSetting", "AGUsers.RevConfig" })
                f.Exec("DELETE FROM " + t + " WHERE cid=" + Cid);
            // Two revenue parameters for event 1, so a result's rev array has two entries, here
            // the sums of rev1 and rev2 (for c91200k1, 60 + 30 and 1 + 1).
            f.Exec("INSERT INTO AGUsers.RevConfig (cid,eid,evtname,type,param,cname,valtype,cal) VALUES (91200,1,'order',2,'1','amount','float','p1'),(91200,1,'order',2,'2','orders','int','1')");
            // Account 2 gets no cost or revenue, so account-wide reports return only account 1;
            // accname values come from this table.
            f.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid) VALUES (91200,1,'acc-one',1,1),(91200,2,'acc-two',1,1)");
            // Plan names (des1) for p1 and p2, read by the plan cost report.
            f.Exec("INSERT INTO AD_BASE.AD1 (cid,accid,src1,des1,seid) VALUES (91200,1,'p1','plan one','901'),(91200,1,'p2','plan two','902')");
            f.Exec("INSERT INTO AD_BASE.AD2 (cid,accid,src1,src2,des2) VALUES (91200,1,'p1','u1','unit one'),(91200,1,'p2','u2','unit two')");
            // Quality scores: c91200k1 has 8, while c91200k2 and c91200k3 both have 3, the group
            // the quality score test checks.
            f.Exec("INSERT INTO AD_BASE.AD3 (cid,accid,src1,src2,src3,des1,des2,des3,qs,price,createtime) VALUES "
                + "(91200,1,'p1','u1','c91200k1','plan one','unit one','shoes',8,1.5,'2026-01-01'),(91200,1,'p1','u1','c91200k2','plan one','unit one','boots',3,1,'2026-01-01'),"
                + "(91200,1,'p2','u2','c91200k3','plan two','unit two','socks',3,1,'2026-01-01')");
            // Daily cost per keyword: c91200k1 has 100/10/20 on device 0 and 50/5/10 on device 1
            // the next day, c91200k2 has 300/3/6 and c91200k3 has 40/0/0. Account 1's March cost
            // is therefore 20 + 10 + 6 + 0 = 36.
            f.Exec("INSERT INTO AD_BASE.KWCost (cid,accid,src1,src2,src3,dateline,device,impression,click,cost,position,updatetime) VALUES "
                + "(91200,1,'p1','u1','c91200k1','2026-03-02',0,100,10,20,1,'2026-03-03 01:00:00'),(91200,1,'p1','u1','c91200k1','2026-03-03',1,50,5,10,2,'2026-03-04 02:00:00'),"
                + "(91200,1,'p1','u1','c91200k2','2026-03-02',0,300,3,6,3,'2026-03-03 01:30:00'),(91200,1,'p2','u2','c91200k3','2026-03-02',0,40,0,0,4,'2026-03-03 01:00:00'),"
                + "(91200,1,'p1','u1','c91200k1','2026-04-02',0,999,99,99,1,'2026-04-03 01:00:00')");
            // Event revenue only for c91200k1, with orev 60 and 30 on the same days and devices as
            // its cost, giving 90 summed or 60 and 30 by day.
            f.Exec("INSERT INTO AD_BASE.TEs_EvtDate (cid,accid,src3,evtdatetime,device,orev,rev1,rev2,srcid,updatetime) VALUES "
                + "(91200,1,'c91200k1','2026-03-02',0,60,60,1,1,'2026-03-03 03:00:00'),(91200,1,'c91200k1','2026-03-03',1,30,30,1,1,'2026-03-04 03:00:00')");
        }

        /// <summary>
        /// Builds the option most tests start from: the March range, device 2 and only account 1.
        /// Tests then change single fields.
        /// </summary>
        static ReportOption Option(ReportOption.STAT_LEVEL level, ReportOption.TIME_LEVEL time)
        {
            // With device 2, rows of both devices are merged, as the summed test shows (100 + 50
            // impressions for c91200k1).
            return new ReportOption { reportStatLevel = level, reportTimeLevel = time, startDate = Start, endDate = End, device = 2, accidList = new List<int> { 1 } };
        }

        [Fact]
        public void GetCostAndRev_JoinsKeywordCostAndRevenueOverTheRange()
        {
            // AD3 level with SUM time gives one row per keyword over the whole range.
            List<NewReportDataRes> rows = new NewReportManager().GetCostAndRev(Option(ReportOption.STAT_LEVEL.AD3, ReportOption.TIME_LEVEL.SUM), Cid);

            NewReportDataRes k1 = rows.Single(r => r.src3 == "c91200k1");
            Assert.Equal("shoes", k1.des3);
            Assert.Equal("acc-one", k1.accname);
            // 150 = 100 + 50 from both devices; the April row's 999 lies after End.
            Assert.Equal(150, k1.imp);
            Assert.Equal(15, k1.click);
            Assert.Equal(30, k1.cost);
            // cpc = cost / click = 30 / 15.
            Assert.Equal(2, k1.cpc);
            Assert.Equal(90, k1.orev);
            // One entry per configured revenue parameter: 60 + 30 from rev1 and 1 + 1 from rev2.
            Assert.Equal(new double[] { 90, 2 }, k1.rev);
            // Three keywords: c91200k3 still gets a row though its clicks and cost are zero.
            Assert.Equal(3, rows.Count);
        }

        [Fact]
        public void GetCostAndRev_ByDayAndDeviceKeepsARowPerDayAndDevice()
        {
            ReportOption o = Option(ReportOption.STAT_LEVEL.AD3, ReportOption.TIME_LEVEL.DAY);
            // Device 3 keeps devices apart, so together with DAY each day/device pair becomes its
            // own row.
            o.device = 3;

            // Sorted by startDiff here because the manager's row order isn't asserted.
            List<NewReportDataRes> k1 = new NewReportManager().GetCostAndRev(o, Cid).Where(r => r.src3 == "c91200k1").OrderBy(r => r.startDiff).ToList();

            Assert.Equal(new[] { new DateTime(2026, 3, 2), new DateTime(2026, 3, 3) }, k1.Select(r => r.startDiff).ToArray());
            // The seed puts the first day on device 0 and the second on device 1, so the two rows
            // differ by device as well.
            Assert.Equal(new[] { 0, 1 }, k1.Select(r => r.device).ToArray());
            Assert.Equal(new double[] { 60, 30 }, k1.Select(r => r.orev).ToArray());
        }

        [Fact]
        public void GetCostAndRev_WithPlanAndUnitFiltersKeepsRevenueAndTraffic()
        {
            // A keyword-level page view row (level 1) for c91200k1, which comes back in pv.
            F.Exec("INSERT INTO AD_BASE.PvRate (cid,accid,src1,src2,src3,dateline,device,pv,level) VALUES (91200,1,'p1','u1','c91200k1','2026-03-02',0,7,1)");
            ReportOption o = Option(ReportOption.STAT_LEVEL.AD3, ReportOption.TIME_LEVEL.SUM);
            // Both filter lists hold every seeded plan and unit, so filtering must not drop any
            // cost, revenue or page views; the values must match the unfiltered ones.
            o.src1FilterList = new List<string> { "p1", "p2" };
            o.src2FilterList = new List<string> { "u1", "u2" };

            NewReportDataRes k1 = new NewReportManager().GetCostAndRev(o, Cid).Single(r => r.src3 == "c91200k1");

            Assert.Equal(30, k1.cost);
            Assert.Equal(90, k1.orev);
            Assert.Equal(7, k1.pv);
        }

        [Fact]
        public void GetCostAndRev_KeepsTheCostOfAKeywordNoLongerInTheAccount()
        {
            // Cost for a keyword id that has no AD3 row, so no plan, unit or keyword names exist
            // for it.
            F.Exec("INSERT INTO AD_BASE.KWCost (cid,accid,src1,src2,src3,dateline,device,impression,click,cost,position,updatetime) VALUES (91200,1,'p1','u1','c91200gone','2026-03-02',0,70,7,14,1,'2026-03-03 01:00:00')");

            List<NewReportDataRes> rows = new NewReportManager().GetCostAndRev(Option(ReportOption.STAT_LEVEL.AD3, ReportOption.TIME_LEVEL.SUM), Cid);

            Assert.Equal(14, rows.Single(r => r.src3 == "c91200gone").cost);
            // The three AD3 keywords plus the keyword without an AD3 row.
            Assert.Equal(4, rows.Count);
        }

        [Fact]
        public void GetPlanCost_AddsTheKeywordCostOfEachPlan()
        {
            // Plan costs for account 1 over March.
            GetPlanCostResp resp = new NewReportManager().GetPlanCost(new GetPlanCostReq { cid = Cid, accid = 1, startDate = Start, endDate = End });

            Assert.Equal(1000, resp.status);
            // p2 is still listed though its only keyword cost 0.
            Assert.Equal(new[] { "p1", "p2" }, resp.value.Select(r => r.src1).ToArray());
            // 36 = 20 + 10 (c91200k1) + 6 (c91200k2); the plan name comes from AD1.
            Assert.Equal(36, resp.value[0].cost);
            Assert.Equal("plan one", resp.value[0].des1);
        }

        [Fact]
        public void GetTopKwCost_RanksKeywordsByImpressionsClicksAndCost()
        {
            // topNum 2 trims each ranking to two keywords.
            GetTopKwCostResp resp = new NewReportManager().GetTopKwCost(new GetTopKwCostReq { cid = Cid, accid = 1, topNum = 2, startDate = Start, endDate = End });

            // By impressions: boots 300, shoes 150, socks 40.
            Assert.Equal(new[] { "boots", "shoes" }, resp.impKwList.Select(k => k.desc).ToArray());
            // By clicks and by cost, shoes (15 clicks, 30 cost) ranks ahead of boots (3 clicks, 6
            // cost).
            Assert.Equal(new[] { "shoes", "boots" }, resp.clickKwList.Select(k => k.desc).ToArray());
            Assert.Equal(new[] { "shoes", "boots" }, resp.costKwList.Select(k => k.desc).ToArray());
        }

        [Fact]
        public void GetKwQsCost_CountsKeywordsAndCostByQualityScore()
        {
            GetKwQsCostResp resp = new NewReportManager().GetKwQsCost(new GetKwQsCostReq { cid = Cid, accid = 1, startDate = Start, endDate = End });

            // Quality score 3 covers c91200k2 and c91200k3.
            KwQsInfo qs3 = resp.KwQsInfoList.Single(q => q.qs == 3);
            Assert.Equal(2, qs3.kwAllCount);
            // Both had impressions (300 and 40), but only c91200k2 had clicks.
            Assert.Equal(2, qs3.kwImpCount);
            Assert.Equal(1, qs3.kwClickCount);
            Assert.Equal(6, qs3.cost);
            // costRate = 6 / 36 of the account's cost = 16.666…%, rounded to two decimals.
            Assert.Equal("16.67%", qs3.costRate);
        }

        [Fact]
        public void GetCostAndRevByKeyword_SumsTheSearchWordsCostAndRevenue()
        {
            // keywordList matches by keyword text and src3List is left empty; "shoes" selects
            // c91200k1.
            GetCostAndRevByKeywordRequest req = new GetCostAndRevByKeywordRequest { cid = Cid, keywordList = new List<string> { "shoes" }, src3List = new List<string>(), startDate = Start, endDate = End,
                reportStatLevel = GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3, reportTimeLevel = GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM };

            GetCostAndRevByKeywordResponse resp = new NewReportManager().GetCostAndRevByKeyword(req);

            KWReportDataRes r = Assert.Single(resp.value);
            Assert.Equal(30, r.cost);
            Assert.Equal(90, r.orev);
            // kwCount is 1 here: one keyword was asked for and one matched.
            Assert.Equal(1, resp.kwCount);
        }

        [Fact]
        public void GetCostAndRevByKeyword_WithTwoKeywordsGivesARowForEach()
        {
            // Two keyword texts select c91200k1 and c91200k2.
            GetCostAndRevByKeywordRequest req = new GetCostAndRevByKeywordRequest { cid = Cid, keywordList = new List<string> { "shoes", "boots" }, src3List = new List<string>(), startDate = Start, endDate = End,
                reportStatLevel = GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3, reportTimeLevel = GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.SUM };

            GetCostAndRevByKeywordResponse resp = new NewReportManager().GetCostAndRevByKeyword(req);

            // Sorted in the test because response order isn't asserted.
            Assert.Equal(new[] { "c91200k1", "c91200k2" }, resp.value.Select(r => r.src3).OrderBy(k => k).ToArray());
            Assert.Equal(30, resp.value.Single(r => r.src3 == "c91200k1").cost);
            Assert.Equal(90, resp.value.Single(r => r.src3 == "c91200k1").orev);
        }

        [Fact]
        public void GetCostAndRevByKeyword_ByDayGivesARowForEachDay()
        {
            GetCostAndRevByKeywordRequest req = new GetCostAndRevByKeywordRequest { cid = Cid, keywordList = new List<string> { "shoes" }, src3List = new List<string>(), startDate = Start, endDate = End,
                reportStatLevel = GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.AD3, reportTimeLevel = GetCostAndRevByKeywordRequest.KW_TIME_LEVEL.DAY };

            GetCostAndRevByKeywordResponse resp = new NewReportManager().GetCostAndRevByKeyword(req);

            // DAY level splits c91200k1's 30 into its daily costs, 20 and 10.
            Assert.Equal(new double[] { 20, 10 }, resp.value.OrderBy(r => r.startDiff).Select(r => r.cost).ToArray());
        }

        [Fact]
        public void DspGetKWReportKey_WithoutTimeGivesTheDaysOfAKeywordOneKey()
        {
            // Only the stat level is set; the key built here needs nothing else from the request.
            GetCostAndRevByKeywordRequest req = new GetCostAndRevByKeywordRequest { reportStatLevel = GetCostAndRevByKeywordRequest.KW_STAT_LEVEL.SRC3 };
            DspFormatDataCreator fdc = new DspFormatDataCreator();

            // With the third argument false, two rows that differ only in startDiff must give
            // equal keys, so their days fall into one group.
            Assert.Equal(fdc.GetKWReportKey(req, new KWReportDataRes { cid = Cid, accid = 1, src3 = "c91200k1", startDiff = new DateTime(2026, 3, 2) }, false),
                fdc.GetKWReportKey(req, new KWReportDataRes { cid = Cid, accid = 1, src3 = "c91200k1", startDiff = new DateTime(2026, 3, 3) }, false));
        }

        [Fact]
        public void GetSearchWord_ListsTheSearchWordsOfTheAccounts()
        {
            // Account 2's "blue shoes" row is outside the option's account list.
            F.Exec("INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,dateline,device,impression,click,cost,orev,rev1,rev2) VALUES "
                + "(91200,1,'c91200k1','red shoes','2026-03-02',0,10,2,4,12,12,1),(91200,2,'c91200k1','blue shoes','2026-03-02',0,10,2,4,0,0,0)");

            // Assert.Single also proves that account 2's row is filtered out.
            NewReportDataRes r = Assert.Single(new NewReportManager().GetSearchWord(Option(ReportOption.STAT_LEVEL.SEARCHWORD, ReportOption.TIME_LEVEL.SUM), Cid));

            Assert.Equal("red shoes", r.searchword);
            Assert.Equal(4, r.cost);
            Assert.Equal(12, r.orev);
        }

        [Fact]
        public void SearchWordSQLConstructor_WithoutAMonthPartReadsTheSearchWordTable()
        {
            F.Exec("INSERT INTO AD_BASE.SearchWordCostAndRev (cid,accid,src3,searchword,dateline,device,impression,click,cost,orev,rev1,rev2) VALUES (91200,1,'c91200k1','red shoes','2026-03-02',0,10,2,4,12,12,1)");
            ReportOption o = Option(ReportOption.STAT_LEVEL.SEARCHWORD, ReportOption.TIME_LEVEL.SUM);

            // Builds the query from the option and cid alone, then turns its rows into results
            // with fetchResult.
            NewReportDataRes r = Assert.Single(new FormatDataCreator().fetchResult(new SearchWordSQLConstructor(o, Cid).build(), Cid, o));

            Assert.Equal("red shoes", r.searchword);
        }

        [Fact]
        public void GetIdeaRev_SumsTheIdeasCostAndRevenue()
        {
            // Two days for one idea: cost 4 + 2, clicks 2 + 1 and orev 12 + 0.
            F.Exec("INSERT INTO AD_BASE.IdeaCostAndRev (cid,accid,ideaid,des5,dateline,device,impression,click,cost,orev,rev1,rev2) VALUES "
                + "(91200,1,'i1','shoe ad','2026-03-02',0,10,2,4,12,12,1),(91200,1,'i1','shoe ad','2026-03-03',0,10,1,2,0,0,0)");

            // Idea level with SUM merges both days into one row.
            NewReportDataRes r = Assert.Single(new NewReportManager().GetIdeaRev(Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.SUM), Cid));

            Assert.Equal(6, r.cost);
            Assert.Equal(3, r.click);
            Assert.Equal(12, r.orev);
        }

        [Fact]
        public void GetIdeaRev_ByMonthKeepsACalendarMonthInOneRow()
        {
            // Both rows fall in one calendar month, inside a range that spans three months.
            F.Exec("INSERT INTO AD_BASE.IdeaCostAndRev (cid,accid,ideaid,des5,dateline,device,impression,click,cost,orev,rev1,rev2) VALUES "
                + "(91200,1,'i1','shoe ad','2027-01-01',0,10,2,4,0,0,0),(91200,1,'i1','shoe ad','2027-01-31',0,10,1,2,0,0,0)");
            ReportOption o = Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.MONTH);
            o.startDate = new DateTime(2026, 12, 1);
            o.endDate = new DateTime(2027, 2, 28);

            // MONTH keeps that month's rows together: cost 4 + 2, with startDiff and endDiff
            // bounding the month.
            NewReportDataRes r = Assert.Single(new NewReportManager().GetIdeaRev(o, Cid));

            Assert.Equal(6, r.cost);
            Assert.Equal(new DateTime(2027, 1, 1), r.startDiff);
            Assert.Equal(new DateTime(2027, 1, 31), r.endDiff);
        }

        [Fact]
        public void GetUpdateTime_GivesTheLatestCostUpdateOfTheDay()
        {
            // Asks for account 1, device 0, on the first seeded day.
            List<UpdateTimeInfo> r = new NewReportManager().GetUpdateTime(new List<UpdateTimeInfo> { new UpdateTimeInfo { cid = Cid, accid = 1, device = 0, rptDate = new DateTime(2026, 3, 2) } });

            // KWCost rows for that day and device were updated at 01:00, 01:30 and 01:00, so 01:30
            // wins; the later revenue update time in TEs_EvtDate is not used.
            Assert.Equal(new DateTime(2026, 3, 3, 1, 30, 0), r.Single().updateTime);
        }

        [Fact]
        public void GetAccCostAndRev_SumsEachAccountsCostAndRevenue()
        {
            // With no account list, all accounts of the cid are read, with all devices in one row,
            // summed over March.
            AccoutReportOption o = new AccoutReportOption { startDate = Start, endDate = End, timeLevel = AccoutReportOption.ACC_TIME_LEVEL.SUM, device = AccoutReportOption.Device.ALL_IN_ONE };

            // Account 2 has no data, so only account 1 comes back.
            AccReportDataRes r = Assert.Single(new NewReportManager().GetAccCostAndRev(o, Cid));

            Assert.Equal(1, r.accid);
            Assert.Equal(36, r.cost);
            Assert.Equal(90, r.orev);
            // roi = orev / cost = 90 / 36.
            Assert.Equal(2.5, r.roi);
        }

        [Fact]
        public void GetAutoReport_ListsTheReportFilesOfTheDayAndType()
        {
            // Two files for the same day and channel, differing only in reporttype.
            F.Exec("INSERT INTO AD_BASE.AutoReport (cid,channeltype,reporttype,dateline,device,fileurl,status) VALUES (91200,1,0,'2026-03-02',0,'http://127.0.0.1/r1.xls',1),(91200,1,1,'2026-03-02',0,'http://127.0.0.1/r2.xls',1)");

            // reportType 0 selects the first file only.
            AutoReportDataRes r = Assert.Single(new NewReportManager().GetAutoReport(new AutoReportOption { reportType = 0, dateLine = new DateTime(2026, 3, 2), channeltype = 1 }, Cid));

            Assert.Equal("http://127.0.0.1/r1.xls", r.fileurl);
        }

        [Fact]
        public void GetNetCostAndRev_GivesTheNetworkIdeasCostByPlan()
        {
            // Two ideas in plan p1 on different days.
            F.Exec("INSERT INTO AD_BASE.IdeaCost (cid,accid,src1,src2,src3,dateline,device,impression,click,cost) VALUES (91200,1,'p1','u1','i1','2026-03-02',0,500,20,40),(91200,1,'p1','u1','i2','2026-03-03',0,100,5,10)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD1, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };

            // AD1 level merges both ideas: 500 + 100 impressions and 40 + 10 cost.
            NetReportDataRes r = Assert.Single(new NetReportManager().GetNetCostAndRev(o, Cid));

            Assert.Equal("p1", r.src1);
            Assert.Equal(600, r.imp);
            Assert.Equal(50, r.cost);
        }

        [Fact]
        public void GetNetWebCostAndRev_GivesTheCostOfEachWebsite()
        {
            // The same plan, unit and keyword on two websites.
            F.Exec("INSERT INTO AD_BASE.WebKWCost (cid,accid,src1,src2,website,kw,dateline,device,impression,click,cost) VALUES "
                + "(91200,1,'p1','u1','news.example','shoes','2026-03-02',0,100,4,8),(91200,1,'p1','u1','blog.example','shoes','2026-03-02',0,50,1,2)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD1, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };

            List<NetReportDataRes> rows = new NetReportManager().GetNetWebCostAndRev(o, Cid);

            // At AD1 level the websites stay separate rows, with costs 8 and 2.
            Assert.Equal(new double[] { 2, 8 }, rows.OrderBy(r => r.cost).Select(r => r.cost).ToArray());
        }

        [Fact]
        public void GetNetWebCostAndRev_CountsAWebsiteWithoutOrderRevenueAsZero()
        {
            F.Exec("INSERT INTO AD_BASE.WebKWCost (cid,accid,src1,src2,website,kw,dateline,device,impression,click,cost) VALUES (91200,1,'p1','u1','news.example','shoes','2026-03-02',0,100,4,8)");
            // Maps i1 to plan p1 and unit u1, so i1's revenue can join the website cost.
            F.Exec("INSERT INTO AD_BASE.Idea (cid,accid,src1,src2,src3) VALUES (91200,1,'p1','u1','i1')");
            // orev is NULL for this group while rev1 and rev2 have values.
            F.Exec("INSERT INTO AD_BASE.IdeaWebRev (cid,accid,src3,website,device,dateline,srcid,orev,rev1,rev2) VALUES (91200,1,'i1','news.example',0,'2026-03-02',1,NULL,3,1)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.ACCID, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };

            NetReportDataRes r = Assert.Single(new NetReportManager().GetNetWebCostAndRev(o, Cid));

            // Cost 8 is kept, and the all-NULL orev comes out as 0, with roi 0 as well.
            Assert.Equal(8, r.cost);
            Assert.Equal(0, r.orev);
            Assert.Equal(0, r.roi);
        }

        [Fact]
        public void NetRevFormat_CountsAGroupWithoutOrderRevenueAsZero()
        {
            // Cost 40 for idea i1 of account 1.
            F.Exec("INSERT INTO AD_BASE.IdeaCost (cid,accid,src1,src2,src3,dateline,device,impression,click,cost) VALUES (91200,1,'p1','u1','i1','2026-03-02',0,500,20,40)");
            F.Exec("INSERT INTO AD_BASE.IdeaWebRev (cid,accid,src3,website,device,dateline,srcid,orev,rev1,rev2) VALUES (91200,1,'i1','news.example',0,'2026-03-02',1,NULL,3,1)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.ACCID, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };
            AccountDic accounts = new AccountDic(Cid);
            Dictionary<string, NetReportDataRes> dic = new Dictionary<string, NetReportDataRes>();
            // CostFormat runs first and fills dic with the account's cost entry, which RevFormat
            // then reaches; it reads the first table that ReportTables.Split gives for the range.
            new NetCostFormatManager().CostFormat(new NetCostReportSQLConstructor(o, ReportTables.Split(Start, End, Cid)[0], Cid).build(), Cid, o, dic, 2, accounts, false);

            // The revenue columns as the network revenue query gives them, for a group whose orev values are all NULL.
            new NetRevFormatManager().RevFormat("SELECT accid, MAX(dateline) AS datetime, IFNULL(SUM(rev1),0) AS sumrev1, IFNULL(SUM(rev2),0) AS sumrev2, IFNULL(SUM(orev),-1) AS sumorev "
                + "FROM AD_BASE.IdeaWebRev WHERE cid=91200 GROUP BY accid", Cid, o, dic, 2, accounts);

            // One entry after both calls, so the revenue row landed in the account's cost entry
            // and did not add a second one.
            NetReportDataRes r = Assert.Single(dic.Values);
            Assert.Equal(40, r.cost);
            // The -1 that IFNULL gives an all-NULL orev sum shows up as 0, and so does roi.
            Assert.Equal(0, r.orev);
            Assert.Equal(0, r.roi);
        }

        [Fact]
        public void NetRevReportSQLConstructor_ThePeriodConstructorReadsTheRevenueTable()
        {
            // Maps c91200k1 to p1 and u1 through the Idea table, so its event revenue joins.
            F.Exec("INSERT INTO AD_BASE.Idea (cid,accid,src1,src2,src3) VALUES (91200,1,'p1','u1','c91200k1')");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.ACCID, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, device = 2, accidList = new List<int> { 1 } };

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // 90 = c91200k1's orev of 60 + 30 for account 1.
                Assert.Equal(new double[] { 90 }, Column(c, new NetRevReportSQLConstructor(o, 2, Cid).build(), "sumorev"));
            }
        }

        [Fact]
        public void NetWebPvSqlBuilder_GivesTheIdeasPageViewsAtTheIdeaLevel()
        {
            F.Exec("INSERT INTO AD_BASE.Idea (cid,accid,src1,src2,src3,des3) VALUES (91200,1,'p1','u1','i1','shoe ad')");
            // Website-level page views for idea i1.
            F.Exec("INSERT INTO AD_BASE.PvRate (cid,accid,src1,src2,src3,website,device,dateline,pv) VALUES (91200,1,'p1','u1','i1','news.example',0,'2026-03-02',7)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD3, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, pvRateName = "AD_BASE.PvRate" };

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // One row, holding i1's 7 page views.
                Assert.Equal(new double[] { 7 }, Column(c, new NetWebPvSqlBuilder(o, m).Build(false), "pv"));
            }
        }

        [Fact]
        public void NetWebPvSqlBuilder_CountsTheUnitsPageViewsOnceAtTheUnitLevel()
        {
            // An extra unit u3 under p1 with no page views.
            F.Exec("INSERT INTO AD_BASE.AD2 (cid,accid,src1,src2,des2) VALUES (91200,1,'p1','u3','unit three')");
            // A unit-level page view row, with src3 left out.
            F.Exec("INSERT INTO AD_BASE.PvRate (cid,accid,src1,src2,website,device,dateline,pv) VALUES (91200,1,'p1','u1','news.example',0,'2026-03-02',7)");
            NetReportOption o = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD2, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, accidList = new List<int> { 1 } };
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, pvRateName = "AD_BASE.PvRate" };

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // One row of 7: u1's page views are counted once, and units without page views add
                // no rows.
                Assert.Equal(new double[] { 7 }, Column(c, new NetWebPvSqlBuilder(o, m).Build(false), "pv"));
            }
        }

        [Fact]
        public void GetAdditionCost_ListsTheCostOfTheAdditionKind()
        {
            F.Exec("INSERT INTO AD_BASE.AdditionCost (cid,accid,type,dateline,src3,keyword,impression,click,cost) VALUES (91200,1,1,'2026-03-02','c91200k1','shoes app',10,2,3.5),(91200,1,2,'2026-03-02','c91200k1','call',10,2,1)");
            AdditionReportOption o = new AdditionReportOption { Type = AdditionReportOption.StatType.App, StartDate = Start, EndDate = End, Accounts = new List<int> { 1 } };

            AdditionReportDataRes r = Assert.Single(new AdditionReportManager().GetCost(o, Cid));

            Assert.Equal("shoes app", r.keyword);
            Assert.Equal("acc-one", r.accname);
            Assert.Equal(3.5, r.cost);
        }

        // Runs a report query built by a Dsp, Feed or Gdt builder and gives the column of its rows.
        static List<double> Column(MySqlConnection c, string sql, string column)
        {
            // Values keep reader order; callers compare whole arrays, so the row count is asserted
            // too, e.g. {7} means exactly one row.
            List<double> values = new List<double>();
            using (MySqlDataReader r = new MySqlCommand(sql, c).ExecuteReader())
            {
                while (r.Read()) values.Add(Convert.ToDouble(r[column]));
            }
            return values;
        }

        // Two ads, p1/u1/c91200k1 (des4 d1) and p2/u2/c91200k3 (des4 d3), in the Gdt, Feed, Dsp and
        // idea tables, with 7 and 5 page views.
        void TwoAdsWithPageViews()
        {
            // The constructor doesn't clear these three ad tables, so they are emptied here before
            // the two ads are written.
            foreach (string t in new[] { "GdtAD3", "FeedAD3", "DSP3" })
            {
                F.Exec("DELETE FROM AD_BASE." + t + " WHERE cid=91200");
                F.Exec("INSERT INTO AD_BASE." + t + " (cid,accid,src1,src2,src3,des3) VALUES (91200,1,'p1','u1','c91200k1','shoe ad'),(91200,1,'p2','u2','c91200k3','sock ad')");
            }
            F.Exec("INSERT INTO AD_BASE.Idea (cid,accid,src1,src2,src3,des4) VALUES (91200,1,'p1','u1','c91200k1','d1'),(91200,1,'p2','u2','c91200k3','d3')");
            // 7 page views for c91200k1 and 5 for c91200k3, so a filter that keeps only the first
            // ad gives 7, not 12.
            F.Exec("INSERT INTO AD_BASE.PvRate (cid,accid,src1,src2,src3,device,dateline,pv,level) VALUES (91200,1,'p1','u1','c91200k1',0,'2026-03-02',7,1),(91200,1,'p2','u2','c91200k3',0,'2026-03-02',5,1)");
        }

        [Fact]
        public void DspFeedGdtRevAndPvRateReports_FilterByTwoValueLists()
        {
            TwoAdsWithPageViews();
            // MonthDepart names the revenue and page view tables the builders read.
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, revName = "AD_BASE.TEs_EvtDate", pvRateName = "AD_BASE.PvRate" };
            ReportOption idea = Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.SUM);
            // Each list holds one seeded value and one that matches nothing (u9, c91200k9), so
            // only the first ad passes.
            idea.src2FilterList = new List<string> { "u1", "u9" };
            idea.ideaFilterList = new List<string> { "c91200k1", "c91200k9" };
            ReportOption ad3 = Option(ReportOption.STAT_LEVEL.AD3, ReportOption.TIME_LEVEL.SUM);
            ad3.src1FilterList = new List<string> { "p1", "p9" };
            ad3.src3FilterList = new List<string> { "c91200k1", "c91200k9" };

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // Each of the three revenue builders gives c91200k1's 60 + 30.
                foreach (string sql in new[] { new GdtRevReportSQLConstructor(idea, m, 2).build(), new FeedRevReportSQLConstructor(idea, m, 2).build(), new DspRevReportSQLConstructor(idea, m, 2).build() })
                    Assert.Equal(new double[] { 90 }, Column(c, sql, "sumorev"));
                // Each page view builder gives the first ad's 7 only.
                foreach (string sql in new[] { new GdtPvRateReportSQLConstructor(ad3, m, 2).build(), new FeedPvRateReportSQLConstructor(ad3, m, 2).build(), new DspPvRateReportSQLConstructor(ad3, m, 2).build() })
                    Assert.Equal(new double[] { 7 }, Column(c, sql, "pv"));
            }
        }

        [Fact]
        public void PvRateReports_AtTheUnitLevelFilterByTheUnitList()
        {
            TwoAdsWithPageViews();
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, pvRateName = "AD_BASE.PvRate" };
            ReportOption o = Option(ReportOption.STAT_LEVEL.AD2, ReportOption.TIME_LEVEL.SUM);
            // u1 selects the first ad's unit; u9 matches nothing.
            o.src2FilterList = new List<string> { "u1", "u9" };
            NetReportOption n = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD2, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, device = 2, accidList = new List<int> { 1 } };
            // The network option shares the same list object.
            n.src2FilterList = o.src2FilterList;

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // All five builders must return the first ad's 7 page views.
                foreach (string sql in new[] { new NetPvRateReportSQLConstructor(n, m, 2).build(), new PvRateReportSQLConstructor(o, m, 2).build(), new GdtPvRateReportSQLConstructor(o, m, 2).build(),
                    new FeedPvRateReportSQLConstructor(o, m, 2).build(), new DspPvRateReportSQLConstructor(o, m, 2).build() })
                    Assert.Equal(new double[] { 7 }, Column(c, sql, "pv"));
            }
        }

        [Fact]
        public void PvRateAndGdtCostReports_AtTheIdeaLevelFilterByTheIdeaAndDes4Lists()
        {
            TwoAdsWithPageViews();
            // adCostName points the Gdt cost builder at the temporary table created below.
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, pvRateName = "AD_BASE.PvRate", adCostName = "AD_BASE.TestIdeaCost" };
            ReportOption idea = Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.SUM);
            idea.ideaFilterList = new List<string> { "c91200k1", "c91200k9" };
            ReportOption des4 = Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.SUM);
            // des4 values from the Idea table; d1 belongs to the first ad.
            des4.des4FilterList = new List<string> { "d1", "d9" };
            NetReportOption n = new NetReportOption { reportStatLevel = NetReportOption.NET_STAT_LEVEL.AD3, reportTimeLevel = NetReportOption.NET_TIME_LEVEL.SUM, startDate = Start, endDate = End, device = 2, accidList = new List<int> { 1 } };
            n.des4FilterList = des4.des4FilterList;

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // Created on this connection because a MySQL temporary table is only visible to
                // its session, which is why every query below runs on c.
                new MySqlCommand("CREATE TEMPORARY TABLE AD_BASE.TestIdeaCost (cid INT, accid INT, device INT, src1 VARCHAR(64), src2 VARCHAR(64), src3 VARCHAR(64), impression FLOAT, click FLOAT, cost FLOAT, cpc FLOAT, dateline DATE, updatetime DATETIME)", c).ExecuteNonQuery();
                new MySqlCommand("INSERT INTO AD_BASE.TestIdeaCost VALUES (91200,1,0,'p1','u1','c91200k1',100,10,7,0.7,'2026-03-02','2026-03-03'),(91200,1,0,'p2','u2','c91200k3',100,10,5,0.5,'2026-03-02','2026-03-03')", c).ExecuteNonQuery();

                // Only c91200k1's cost of 7 is returned; c91200k3's 5 is filtered out.
                Assert.Equal(new double[] { 7 }, Column(c, new GdtCostReportSQLConstructor(idea, m).build(), "sumcost"));
                // Filtering by idea id or by des4 picks the same first ad, so every builder gives
                // 7 page views.
                foreach (string sql in new[] { new GdtPvRateReportSQLConstructor(idea, m, 2).build(), new DspPvRateReportSQLConstructor(idea, m, 2).build(), new FeedPvRateReportSQLConstructor(idea, m, 2).build(),
                    new PvRateReportSQLConstructor(idea, m, 2).build(), new PvRateReportSQLConstructor(des4, m, 2).build(), new NetPvRateReportSQLConstructor(n, m, 2).build() })
                    Assert.Equal(new double[] { 7 }, Column(c, sql, "pv"));
                new MySqlCommand("DROP TEMPORARY TABLE AD_BASE.TestIdeaCost", c).ExecuteNonQuery();
            }
        }

        [Fact]
        public void DspFeedGdtCostReports_GiveTheCostPerThousandImpressions()
        {
            // Each of the three ad tables holds c91200k1 alone.
            foreach (string t in new[] { "GdtAD3", "FeedAD3", "DSP3" })
            {
                F.Exec("DELETE FROM AD_BASE." + t + " WHERE cid=91200");
                F.Exec("INSERT INTO AD_BASE." + t + " (cid,accid,src1,src2,src3,des3) VALUES (91200,1,'p1','u1','c91200k1','shoe ad')");
            }
            // adCostName points all three cost builders at the temporary table created below.
            MonthDepart m = new MonthDepart { cid = Cid, startDate = Start, endDate = End, adCostName = "AD_BASE.TestCost" };
            ReportOption o = Option(ReportOption.STAT_LEVEL.IDEA, ReportOption.TIME_LEVEL.SUM);

            using (MySqlConnection c = new MySqlConnection(ServiceFixture.Db))
            {
                c.Open();
                // The daily cost tables of these builders come from their callers; one with the columns they read stands in.
                new MySqlCommand("CREATE TEMPORARY TABLE AD_BASE.TestCost (cid INT, accid INT, device INT, src1 VARCHAR(64), src2 VARCHAR(64), src3 VARCHAR(64), impression FLOAT, click FLOAT, cost FLOAT, cpc FLOAT, "
                    + "conversion INT, download INT, activatedcount INT, srchuv INT, srsur INT, clickuv INT, dateline DATE, updatetime DATETIME)", c).ExecuteNonQuery();
                // 10000 impressions and cost 50 for c91200k1, on device 0.
                new MySqlCommand("INSERT INTO AD_BASE.TestCost VALUES (91200,1,0,'p1','u1','c91200k1',10000,10,50,5,0,0,0,0,0,0,'2026-03-02','2026-03-03')", c).ExecuteNonQuery();

                // cpm = cost / impressions × 1000 = 50 / 10000 × 1000 = 5, in all three builders.
                foreach (string sql in new[] { new GdtCostReportSQLConstructor(o, m).build(), new FeedCostReportSQLConstructor(o, m).build(), new DspCostReportSQLConstructor(o, m).build() })
                    Assert.Equal(new double[] { 5 }, Column(c, sql, "cpm"));
            }
        }
    }
}
