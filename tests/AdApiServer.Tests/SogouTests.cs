/*
 * Drives Sogou (Se 3) through CLService over its JSON API. It covers account read, plan
 * create-read-update-delete, a unit with keyword and creative, the report id, state and file flow,
 * whole-account download and a bad token. Cls builds every client the same way, with agent
 * credentials and a client id on top of the fixture's header; only the token varies. The report
 * test depends on call order: GetReportId produces an id, GetReportState must report it ready, and
 * only then is the file URL fetched and its gzip body checked.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Sogou (Se 3) through CLService: the JSON API.</summary>
    [Collection("AdApi")]
    public class SogouTests
    {
        private readonly AdApiFixture fx;
        public SogouTests(AdApiFixture fx) { this.fx = fx; }

        private static CLService Cls(string token = "sogou-token")
        {
            // AdApiFixture.Header fills Se, user, password and token. The agent name, agent
            // password and ClientID are added afterwards, so every Sogou test sends them.
            SEAuthHeader h = AdApiFixture.Header(3, "sogou-user", "sogou-pass", token);
            h.AgentUserName = "agent"; h.AgentPassword = "agent-pass"; h.ClientID = "1.0.0";
            return new CLService(h);
        }

        [Fact]
        public void AccountInfoRead()
        {
            SEAccountInfo info = Cls().GetAccountInfo();
            // Balance and the open domain are the account's starting values on the test server,
            // and the balance is compared to two decimal places.
            Assert.Equal(10000, info.Balance, 2);
            Assert.Contains("sogou-user.example.com", info.OpenDomains);
        }

        [Fact]
        public void PlanAddGetUpdateDelete()
        {
            CLService cls = Cls();
            OperResult add = cls.AddPlan(new[] { new SEPlan { PlanName = "sg-plan", PlanNameSpecified = true, Budget = 80, BudgetSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, add.Code);
            long id = ((SEPlan[])add.Obj)[0].PlanId;
            Assert.Equal("sg-plan", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdatePlan(new[] { new SEPlan { PlanId = id, PlanName = "sg-plan-2", PlanNameSpecified = true } }).Code);
            Assert.Equal("sg-plan-2", cls.GetPlanById(new[] { id }).Single().PlanName);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeletePlan(new[] { new SEPlan { PlanId = id } }).Code);
            Assert.DoesNotContain(cls.GetAllPlan() ?? new SEPlan[0], p => p.PlanId == id);
        }

        [Fact]
        public void UnitKeywordCreativeAddGetUpdateDelete()
        {
            CLService cls = Cls();
            long plan = ((SEPlan[])cls.AddPlan(new[] { new SEPlan { PlanName = "sg-units", PlanNameSpecified = true, Budget = 10, BudgetSpecified = true } }).Obj)[0].PlanId;
            OperResult ur = cls.AddUnit(new[] { new SEUnit { PlanId = plan, UnitName = "sg-u", UnitNameSpecified = true, MaxPrice = 1.2f, MaxPriceSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, ur.Code);
            long unit = ((SEUnit[])ur.Obj)[0].UnitId;
            Assert.Equal("sg-u", cls.GetUnitById(new[] { unit }).Single().UnitName);
            // Sogou keywords set KeywordNameSpecified and PcDestinationUrlSpecified alongside the
            // values, unlike the keyword in the 360 preview test.
            OperResult kr = cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = "搜狗鲜花", KeywordNameSpecified = true, Price = 1.5f, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true, PcDestinationUrl = "http://s.example.com", PcDestinationUrlSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, kr.Code);
            long kw = ((SEKeyword[])kr.Obj)[0].KeywordId;
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit, Price = 2.5f, PriceSpecified = true } }).Code);
            // The price is read back by keyword id and compared to two decimals, so 2.5 must come
            // back rather than the original 1.5.
            Assert.Equal(2.5f, cls.GetKeywordById(new[] { kw }).Single().Price, 2);
            // The creative add is only checked for success, with no read-back. Deleting the
            // keyword and then the unit ends the test.
            OperResult cr = cls.AddCreative(new[] { new SECreative { AdgroupId = unit, Title = "搜狗标题", TitleSpecified = true, Description1 = "描述", Des1Specified = true, PcDestinationUrl = "http://s.example.com", PCDestinationUrlSpecified = true, PcDisplayUrl = "s.example.com", PCDisplayUrlSpecified = true } });
            Assert.Equal(AGSTATUS.SUCCESS, cr.Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteKeyword(new[] { new SEKeyword { KeywordId = kw, UnitId = unit } }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteUnit(new[] { new SEUnit { UnitId = unit, PlanId = plan } }).Code);
        }

        [Fact]
        public void ReportIdStateFileUrlDownload()
        {
            CLService cls = Cls();
            cls.AddPlan(new[] { new SEPlan { PlanName = "sg-report", PlanNameSpecified = true, Budget = 10, BudgetSpecified = true } });
            OperResult id = cls.GetReportId(new SEReport { StartDate = DateTime.Today, EndDate = DateTime.Today, ReportType = 2, UnitOfTime = 1, PerformanceData = new[] { "cost", "click" } });
            Assert.Equal(AGSTATUS.SUCCESS, id.Code);
            // GetReportState gives its answer as the string "True" in Svalue when the report is
            // ready. The same id is then used to fetch the file URL.
            Assert.Equal("True", cls.GetReportState(id.Svalue).Svalue);
            string url = cls.GetReportFileUrl(id.Svalue).Svalue;
            // The report file is gzip-compressed tab-separated text. The new plan must appear with
            // two zero values after its name, matching the requested cost and click fields of a
            // plan with no traffic.
            using (GZipStream gz = new GZipStream(new MemoryStream(new WebClient().DownloadData(url)), CompressionMode.Decompress))
            using (StreamReader r = new StreamReader(gz, Encoding.UTF8))
                Assert.Contains("\tsg-report\t0\t0", r.ReadToEnd());
        }

        [Fact]
        public void WholeAccountDownload()
        {
            CLService cls = Cls();
            cls.AddPlan(new[] { new SEPlan { PlanName = "sg-bulk", PlanNameSpecified = true, Budget = 10, BudgetSpecified = true } });
            string[] urls = null;
            Assert.Equal(AGSTATUS.SUCCESS, cls.GetAllStatusReportFile(ref urls, DateTime.Today, DateTime.Today).Code);
            // The zip must hold exactly one entry whose name contains _cpcplan_, since Single
            // throws otherwise. That entry must list the plan added above.
            using (ZipArchive zip = new ZipArchive(new MemoryStream(new WebClient().DownloadData(urls[0]))))
            using (StreamReader r = new StreamReader(zip.Entries.Single(e => e.Name.Contains("_cpcplan_")).Open(), Encoding.UTF8))
                Assert.Contains("sg-bulk", r.ReadToEnd());
        }

        [Fact]
        public void WrongTokenFails()
        {
            OperResult r = Cls("bad-token").AddPlan(new[] { new SEPlan { PlanName = "x", PlanNameSpecified = true } });
            Assert.Equal(AGSTATUS.FAIL, r.Code);
            // The failure message is compared in full, so any change in the server's wording
            // breaks this test.
            Assert.Equal("无效的token", r.FailureCollection[0].FailureMessage);
        }
    }
}
