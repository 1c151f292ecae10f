/*
 * Checks customer settings, keyword figures and the media reference lists against seeded database
 * rows. Each test clears and reinserts its own rows through the fixture's Exec, then reads them
 * back in one of two ways: by calling AccountManager directly, or by requesting the hosted
 * AccountService over HTTP GET or SOAP. It then compares the decoded values. The tests share one
 * database, so each deletes what it is about to insert before inserting it again.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // A6 (customer settings behind the check; GetKWInfo has none, so through the host) and A9
    // (the reference lists, no check, through the host).
    public class SettingsTests : TestBase
    {
        /// <summary>
        /// The fixture goes to TestBase, which exposes it as F for the database, HTTP and SOAP
        /// calls below.
        /// </summary>
        public SettingsTests(ServiceFixture f) : base(f)
        {
        }

        [Fact]
        public void GetCustomerSettings_ReadsTheRegistryTags()
        {
            // Removing customer 91004's registry rows first keeps a rerun from finding the same
            // tags twice.
            F.Exec("DELETE FROM AGUsers.Registry WHERE cid=91004");
            F.Exec("INSERT INTO AGUsers.Registry (cid,tag,val) VALUES (91004,'usingAGTracking','1'),(91004,'AGT_EntryPoint','http://t.example/'),(91004,'AG_CLICK_MODE','1')");

            // The three tags become typed fields: the text "1" of usingAGTracking turns into true,
            // AGT_EntryPoint's text is kept as the entry, and AG_CLICK_MODE's "1" turns into the
            // integer 1.
            CustomerSetting s = new AccountManager().GetCustomerSettings(91004);

            Assert.True(s.useAgTracking);
            Assert.Equal("http://t.example/", s.agTrackingEntry);
            Assert.Equal(1, s.useClickMode);
        }

        [Fact]
        public void GetKWInfo_ThroughTheHost_AnswersYesterdaysTotalsAsJson()
        {
            // The whole table is emptied, not just one customer, so the answer can only come from
            // the two rows inserted below.
            F.Exec("DELETE FROM AGInfo.KWsInfo");
            // The two dates fill @p0 and @p1. An answer of 300 impressions rather than 301 shows
            // that only yesterday's row counted and the day before was left out.
            F.Exec("INSERT INTO AGInfo.KWsInfo (cid,accid,dateline,impression,click,cost) VALUES (91004,5,@p0,300,20,12.5),(91004,5,@p1,1,1,1)",
                DateTime.Today.AddDays(-1), DateTime.Today.AddDays(-2));

            // The request carries no parameters, yet the assertions expect customer 91004 and
            // yesterday's figures.
            string json = F.Http.GetStringAsync(ServiceFixture.Base + "AccountService.asmx/GetKWInfo").Result;

            Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Parse(json);
            Assert.Equal(91004, (int)o["cid"]);
            Assert.Equal(300f, (float)o["imp"]);
            Assert.Equal(12.5f, (float)o["cost"]);
        }

        [Fact]
        public void GetKWsInfoM_AnswersTheFiguresOfTheGivenCustomer()
        {
            F.Exec("DELETE FROM AGInfo.KWsInfo");
            // Rows of customer 91006, on the same day and on the following day, sit beside the
            // single row of 91004, so any mix-up of customers shows in the numbers.
            F.Exec("INSERT INTO AGInfo.KWsInfo (cid,accid,dateline,impression,click,cost) VALUES (91006,5,'2026-03-02',300,20,12.5),(91004,5,'2026-03-02',40,4,2),(91006,5,'2026-03-03',7,7,7)");

            DailyData day = new AccountManager().GetKWsInfoM(new DateTime(2026, 3, 2), 91004);
            // 91004 has no row on the later requested day. The expected 40 impressions are those
            // of its most recent earlier day, not 91006's row in between.
            DailyData latest = new AccountManager().GetKWsInfoM(new DateTime(2026, 3, 4), 91004);

            Assert.Equal(40f, day.imp);
            Assert.Equal(2f, day.cost);
            Assert.Equal(40f, latest.imp);
        }

        [Fact]
        public void ReferenceLists_ThroughTheHost_AnswerTheMediaChannelsAndChannelTypes()
        {
            // All three tables use the fixed id 901; deleting first lets the inserts succeed on a
            // rerun.
            F.Exec("DELETE FROM AD_MEDIA.Media WHERE mediaid=901; DELETE FROM AD_MEDIA.Channel WHERE channelid=901; DELETE FROM AD_MEDIA.ChannelType WHERE channeltypeid=901");
            F.Exec("INSERT INTO AD_MEDIA.Media (mediaid,medianame) VALUES (901,'TestMedia'); INSERT INTO AD_MEDIA.Channel (channelid,mediaid,channelname,channeltypeid) VALUES (901,901,'TestChannel',901); INSERT INTO AD_MEDIA.ChannelType (channeltypeid,channeltypename) VALUES (901,'TestType')");

            // The assertions search the text of every element of each SOAP reply, so they do not
            // depend on the reply's element names.
            XDocument media = F.Soap("AccountService.asmx", "GetAllMedia", null, "");
            XDocument channels = F.Soap("AccountService.asmx", "GetAllChannel", null, "");
            XDocument types = F.Soap("AccountService.asmx", "GetAllChannelType", null, "");

            Assert.Contains("TestMedia", media.Descendants().Select(e => e.Value));
            Assert.Contains("TestChannel", channels.Descendants().Select(e => e.Value));
            Assert.Contains("TestType", types.Descendants().Select(e => e.Value));
        }
    }
}
