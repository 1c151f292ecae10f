/*
 * Tests KuduManager's account, ad and cost operations against tables in the KUDU schema, called as
 * the account, keyword and report services would call them. The constructor empties the three
 * tables for customer 91204 before each test, so Kuduabel starts false and every test sees only
 * its own rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.entity;
using CustomerReportWebServiceV4.operation;
using FennoRix.Entity;
using FennoRix.Operation;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // A10 and the Kudu parts of B1/H: accounts, ads and cost kept in Kudu (KuduManager over the
    // KuduStore stand-in), called as AccountService, KeywordService and CustomerReportService do.
    public class KuduTests : TestBase
    {
        const int Cid = 91204;

        public KuduTests(ServiceFixture f) : base(f)
        {
            foreach (string t in new[] { "KUDU.account", "KUDU.ad", "KUDU.cost" })
                f.Exec("DELETE FROM " + t + " WHERE cid=" + Cid);
        }

        [Fact]
        public void Accounts_AreAddedListedUpdatedAndDeleted()
        {
            KuduManager m = new KuduManager();
            // With no account stored for the customer yet, Kuduabel reports false; after the adds
            // below it reports true.
            Assert.False(m.Kuduabel(Cid));

            AccountListResponse added = m.AddAccount(new Account { Cid = Cid, AccName = "kudu-one", MediaId = 1, ChannelId = 1, Pause = 0 });
            // This has the same name as the first account, so the add is refused with 1001.
            AccountListResponse again = m.AddAccount(new Account { Cid = Cid, AccName = "kudu-one", MediaId = 1, ChannelId = 1 });
            m.AddAccount(new Account { Cid = Cid, AccName = "kudu-two", MediaId = 2, ChannelId = 3, Pause = 1 });
            Account first = added.value.Single();
            first.Budget = 500;
            bool updated = m.UpdateAccount(first);

            Assert.Equal(1000, added.status);
            Assert.Equal(1001, again.status);
            Assert.True(m.Kuduabel(Cid));
            Assert.True(updated);
            // With the list {1}, only kudu-one comes back; it is the account with media 1 and
            // channel 1, while kudu-two has media 2 and channel 3.
            Assert.Equal(new[] { "kudu-one" }, m.GetAccounts(Cid, new List<int> { 1 }, null, -1).Select(a => a.AccName).ToArray());
            // With 0 as the last argument a single account comes back: the one with Pause 0,
            // carrying the budget of 500 that UpdateAccount stored.
            Assert.Equal(500, m.GetAccounts(Cid, null, null, 0).Single().Budget);
            Assert.True(m.DeleteAccount(first));
            // After the first account is deleted, only the second one, accid 2, is left.
            Assert.Equal(new[] { 2 }, m.GetAccounts(Cid, null, null, -1).Select(a => a.Accid).ToArray());
        }

        [Fact]
        public void AddAds_WritesTheAdsWithTrackingUrlsAndRefusesRepeats()
        {
            KuduManager m = new KuduManager();
            int accid = m.AddAccount(new Account { Cid = Cid, AccName = "kudu-ads", MediaId = 1, ChannelId = 1 }).value.Single().Accid;
            Func<KuduAd> ad = () => new KuduAd { Cid = Cid, Accid = accid, Src3 = "kd1", Des3 = "shoes", Url = "http://shop.example/a", MUrl = "http://m.shop.example/a" };
            EncodeOption eo = new EncodeOption { UseBaiduPPC = true, BaiduPPC = "from=ppc" };

            // The second ad names account 999, which does not exist. Only the first ad reaches the
            // table, as the final count of 1 shows.
            KuduAd written = m.AddAds(new List<KuduAd> { ad(), new KuduAd { Cid = Cid, Accid = 999, Src3 = "kd2" } }, false, eo)[0];
            // Adding the same src3 again with the flag false writes nothing and returns the ad
            // with one error.
            KuduAd repeated = m.AddAds(new List<KuduAd> { ad() }, false, eo).Single();
            KuduAd updated = ad();
            updated.Des3 = "boots";
            // With the flag true, the existing row is replaced: des3 changes in place and no row
            // is added.
            m.AddAds(new List<KuduAd> { updated }, true, eo);

            // With the PPC option on, its text is appended to the ad's URL after a question mark.
            Assert.Equal("http://shop.example/a?from=ppc", written.TrackingUrl);
            Assert.Equal(2, written.Tkis.Count);
            Assert.Single(repeated.Errs);
            Assert.Equal("boots", F.Scalar("SELECT des3 FROM KUDU.ad WHERE cid=91204 AND src3='kd1'"));
            Assert.Equal(1L, Convert.ToInt64(F.Scalar("SELECT COUNT(*) FROM KUDU.ad WHERE cid=91204")));
        }

        [Fact]
        public void GetCostAndRev_SumsTheKuduCostByMedia()
        {
            KuduManager m = new KuduManager();
            m.AddAccount(new Account { Cid = Cid, Accid = 1, AccName = "a1", MediaId = 1, ChannelId = 1 });
            m.AddAccount(new Account { Cid = Cid, Accid = 2, AccName = "a2", MediaId = 1, ChannelId = 2 });
            // Two rows fall inside the reporting window, both on media 1 through accounts 1 and 2.
            // The third lies a month later and is left out.
            F.Exec("INSERT INTO KUDU.cost (cid,accid,dateline,device,impression,click,cost,orev) VALUES (91204,1,'2026-03-02',0,100,10,20,40),(91204,2,'2026-03-02',1,50,5,5,0),(91204,2,'2026-04-02',0,9,9,9,9)");
            AccoutReportOption o = new AccoutReportOption { statLevel = AccoutReportOption.ACC_STAT_LEVEL.MEDIA, timeLevel = AccoutReportOption.ACC_TIME_LEVEL.SUM,
                startDate = new DateTime(2026, 3, 1), endDate = new DateTime(2026, 3, 31), device = AccoutReportOption.Device.ALL_IN_ONE };

            AccReportDataRes r = Assert.Single(m.GetCostAndRev(o, Cid));

            Assert.Equal(1, r.medialid);
            // Cost is 20 + 5 = 25 and clicks are 10 + 5 = 15. The expected roi of 1.6 equals the
            // summed orev of 40 divided by the summed cost of 25.
            Assert.Equal(25, r.cost);
            Assert.Equal(15, r.click);
            Assert.Equal(1.6, r.roi);
        }
    }
}
