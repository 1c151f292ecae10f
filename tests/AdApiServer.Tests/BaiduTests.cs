/*
 * Tests the account, plan, unit, keyword and ad calls of CLService, along with the bulk price
 * task, reports, whole-account download, keyword research and token checks. Each test builds what
 * it needs through small helpers and passes the ids returned in Ivalue or Obj into later calls. It
 * reads results back, often through a new CLService, so nothing held by the first instance is what
 * gets checked. Report and account files are fetched over HTTP from the URLs the service returns.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baidu;
using SEAPICommons.common.Entity.baiduV4;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Baidu (Se 1) through CLService: the V4 JSON services.</summary>
    [Collection("AdApi")]
    public class BaiduTests
    {
        private readonly AdApiFixture fx;
        public BaiduTests(AdApiFixture fx) { this.fx = fx; }

        /// <summary>
        /// Builds a new client on each call, signed with the account used across the ad API tests.
        /// </summary>
        private static CLService Cls() { return new CLService(AdApiFixture.Header(1, "baidu-user", "baidu-pass", "baidu-token")); }

        /// <summary>
        /// Downloads the whole body into memory, undoes the gzip compression and decodes the result
        /// as UTF-8. It is used for the whole-account file.
        /// </summary>
        private static string Gunzip(string url)
        {
            using (GZipStream gz = new GZipStream(new MemoryStream(new WebClient().DownloadData(url)), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(gz, Encoding.UTF8)) return r.ReadToEnd();
        }

        /// <summary>
        /// Adds one plan with a budget of 100, fails the test unless the add succeeds, and returns
        /// the new id from Ivalue.
        /// </summary>
        private static long AddPlan(CLService cls, string name)
        {
            OperResult r = cls.AddPlan(new[] { new SEPlan { PlanName = name, PlanNameSpecified = true, Budget = 100, BudgetSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            return r.Ivalue;
        }

        [Fact]
        public void AccountInfoReadAndUpdate()
        {
            CLService cls = Cls();
            SEAccountInfo info = cls.GetAccountInfo();
            // The account read must carry a positive user id before its budget is changed.
            Assert.True(info.Userid > 0);
            // Setting BudgetSpecified marks the budget as the field this update carries.
            info.Budget = 321; info.BudgetSpecified = true;
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateAccountInfo(info).Code);
            // Read back through a new client and compared to two decimal places.
            Assert.Equal(321, Cls().GetAccountInfo().Budget, 2);
        }

        [Fact]
        public void PlanAddGetUpdateDelete()
        {
            CLService cls = Cls();
            long id = AddPlan(cls, "plan-a");
            Assert.Equal("plan-a", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdatePlan(new[] { new SEPlan { PlanId = id, PlanName = "plan-b", PlanNameSpecified = true } }).Code);
            Assert.Equal("plan-b", cls.GetPlanById(new[] { id }).Single().PlanName);
            // The delete needs only the plan id. Afterwards the plan is absent from the full plan
            // list.
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = id } }).Code);
            Assert.DoesNotContain(cls.GetAllPlan(), p => p.PlanId == id);
        }

        [Fact]
        public void UnitKeywordCreativeAddGetUpdateDelete()
        {
            CLService cls = Cls();
            long plan = AddPlan(cls, "plan-units");
            // MaxPrice and the later prices are floats, so price read-backs compare to two decimal
            // places.
            OperResult ur = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "unit-1", UnitNameSpecified = true, MaxPrice = 1.5f, MaxPriceSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, ur.Code);
            long unit = ((SEUnit[])ur.Obj)[0].UnitId;
            Assert.Equal("unit-1", cls.GetUnitById(new[] { unit }).Single().UnitName);

            OperResult kr = cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "鲜花速递", Price = 2.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, kr.Code);
            long kw = ((SEKeyword[])kr.Obj)[0].KeywordId;
            Assert.Equal("鲜花速递", cls.GetKeywordById(new[] { kw }).Single().Keyword);
            // keyword price update
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit, Price = 3.75f, PriceSpecified = true } }).Code);
            Assert.Equal(3.75f, cls.GetKeywordById(new[] { kw }).Single().Price, 2);

            // The braces in the title are kept as sent, and the read-back compares the exact
            // string.
            OperResult cr = cls.AddCreative(new[] { new SECreative { AdgroupId = unit, Title = "鲜花{速递}", TitleSpecified = true, Description1 = "当天送达", Des1Specified = true, PcDestinationUrl = "http://flowers.example.com", PCDestinationUrlSpecified = true, PcDisplayUrl = "flowers.example.com", PCDisplayUrlSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, cr.Code);
            long cid = ((SECreative[])cr.Obj)[0].CreativeId;
            Assert.Equal("鲜花{速递}", cls.GetCreativeByCreativeId(new[] { cid }).Single().Title);
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateCreative(new[] { new SECreative { CreativeId = cid, AdgroupId = unit, Title = "新标题", TitleSpecified = true } }).Code);
            Assert.Equal("新标题", cls.GetCreativeByCreativeId(new[] { cid }).Single().Title);

            // Deletes run from ad to keyword to unit, and each names its parent id as well.
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteCreative(new[] { new SECreative { CreativeId = cid, AdgroupId = unit } }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit } }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteUnit(new[] { new SEUnit { UnitId = unit, PlanId = plan } }).Code);
            // A deleted unit may read back as null, so null is replaced by an empty array.
            Assert.Empty(cls.GetUnitById(new[] { unit }) ?? new SEUnit[0]);
        }

        [Fact]
        public void KeywordPriceUpdateByUnitAsTask()
        {
            CLService cls = Cls();
            long plan = AddPlan(cls, "plan-bid");
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "u-bid", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            long kw = ((SEKeyword[])cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "出价词", Price = 1, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } }).Obj)[0].KeywordId;
            // One task reprices every keyword under the listed unit. It uses checkAll with the
            // unit's id and no field filters, and sends the new price "4.2" as a string.
            OperResult r = cls.UpdateKeywordPriceByTabs(new AsyncUpdateWordRequest
            {
                checkAll = true,
                checkAllCondition = new checkcondition { ids = new[] { unit }, idType = 5, fieldFilters = new ConditionFilter[0] },
                items = new item { price = "4.2" },
                itemsHelper = new itemhelper(),
            });
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            // The task id comes back as a string in the first TBidTaskResult and is parsed for the
            // detail request.
            long task = long.Parse(((TBidTaskResult[])r.Obj)[0].taskId);
            OperResult detail = cls.getTaskDetailList(new AsyncGetTaskDataRequest { taskId = task });
            // The task detail lists a single change whose new value matches what was sent.
            Assert.Equal("4.2", ((AsyncTabsBidResult[])detail.Obj)[0].taskdetaillist.Single().newValue);
            // The keyword's stored price follows the task, read through a new client.
            Assert.Equal(4.2f, Cls().GetKeywordById(new[] { kw }).Single().Price, 2);
        }

        [Fact]
        public void ReportIdStateFileUrlDownload()
        {
            CLService cls = Cls();
            long plan = AddPlan(cls, "plan-report");
            // Covers yesterday to today and requests the impression and click columns.
            OperResult id = cls.GetProfessionalReportId(new SEReport { StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today, ReportType = 10, LevelOfDetails = 3, UnitOfTime = 5, StatRange = 3, PerformanceData = new[] { "impression", "click" } });
            Assert.Equal(AGSTATUS.SUCCESS, id.Code);
            // The state is checked once, straight after the request, and must already be 3.
            Assert.Equal(3, cls.GetReportState(id.Svalue).Ivalue);
            OperResult url = cls.GetReportFileUrl(id.Svalue);
            string file = new WebClient().DownloadString(url.Svalue);
            // The report is tab-separated text, and the new plan's row starts with its id and name
            // followed by 0 and 0.
            Assert.Contains(plan + "\tplan-report\t0\t0", file);
        }

        [Fact]
        public void WholeAccountDownload()
        {
            CLService cls = Cls();
            AddPlan(cls, "plan-bulk");
            string[] urls = null;
            // urls is filled through ref, and the first file is gzip text that names the plan just
            // added.
            OperResult r = cls.GetAllStatusReportFile(ref urls, DateTime.Today, DateTime.Today);
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            Assert.Contains("plan-bulk", Gunzip(urls[0]));
        }

        [Fact]
        public void KeywordResearchSuggestsFromSeed()
        {
            CLService cls = Cls();
            long plan = AddPlan(cls, "plan-kr");
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "u-kr", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "北京鲜花", Price = 1, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } });
            SEKRResult[] ideas = cls.GetKRByseedWord("鲜花", new SESeedFilter());
            // The seed itself comes first, and an existing keyword containing the seed is among
            // the suggestions.
            Assert.Equal("鲜花", ideas[0].Word);
            Assert.Contains(ideas, i => i.Word == "北京鲜花");
        }

        [Fact]
        public void WrongTokenFails()
        {
            // Same account with a different token, so the add must not succeed.
            OperResult r = new CLService(AdApiFixture.Header(1, "baidu-user", "baidu-pass", "wrong-token")).AddPlan(new[] { new SEPlan { PlanName = "x", PlanNameSpecified = true } });
            Assert.NotEqual(AGSTATUS.SUCCESS, r.Code);
            // The code is compared as text, so the check does not depend on the FailureCode type.
            Assert.Equal("8402", r.FailureCollection[0].FailureCode.ToString());
        }
    }
}
