/*
 * Tests monitor folders, ad preview, and the network-ads code and group settings over the SOAP
 * services, all under the shared ad API account. Keywords and ads are built through CLService with
 * the helper below. The ids the helper returns then drive the folder and preview calls. The group
 * settings tests write to group ids never created here and check that each setting reads back as
 * sent, including empty lists.
 */
using System.Linq;
using SEAPICommons.API.baidunms;
using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using Xunit;

namespace AdApiServer.Tests
{
    /// <summary>Baidu (Se 1) over SOAP: v3 monitor folders (through CLService) and preview, and the
    /// network-ads code lookup and group configuration.</summary>
    [Collection("AdApi")]
    public class BaiduSoapTests
    {
        private readonly AdApiFixture fx;
        public BaiduSoapTests(AdApiFixture fx) { this.fx = fx; }

        private static SEAuthHeader Header() { return AdApiFixture.Header(1, "baidu-user", "baidu-pass", "baidu-token"); }

        /// <summary>A plan, unit and keyword through the V4 services; the keyword's id and unit id.</summary>
        private static long[] AddKeyword(CLService cls, string plan, string word)
        {
            // Each add's Ivalue or Obj supplies the id for the next add. The returned array holds
            // the keyword id at index 0 and the unit id at index 1, as the callers index it.
            long planId = cls.AddPlan(new[] { new SEPlan { PlanName = plan, PlanNameSpecified = true } }).Ivalue;
            long unit = ((SEUnit[])cls.AddUnit(new[] { new SEUnit { PlanId = planId, UnitName = "u", UnitNameSpecified = true, MaxPrice = 1, MaxPriceSpecified = true } }).Obj)[0].UnitId;
            long kw = ((SEKeyword[])cls.AddKeyword(new[] { new SEKeyword { UnitId = unit, Keyword = word, Price = 2, PriceSpecified = true, MatchType = "EXACT", MatchTypeSpecified = true } }).Obj)[0].KeywordId;
            return new[] { kw, unit };
        }

        [Fact]
        public void MonitorFoldersAndWords()
        {
            CLService cls = new CLService(Header());
            long kw = AddKeyword(cls, "plan-monitor", "监控词")[0];
            OperResult add = cls.AddFolder(new[] { new SEFolder { FolderName = "watch" } });
            Assert.Equal(AGSTATUS.SUCCESS, add.Code);
            // The folder id comes from the added folder returned in Obj.
            long folder = ((SEFolder[])add.Obj)[0].FolderId;
            Assert.Equal(AGSTATUS.SUCCESS, cls.UpdateFolder(new[] { new SEFolder { FolderId = folder, FolderName = "watch-2" } }).Code);
            Assert.Equal("watch-2", ((SEFolder[])cls.GetFolder(new[] { folder }).Obj).Single().FolderName);

            // Id takes the keyword id from the helper, so the folder's monitor then lists that
            // keyword.
            Assert.Equal(AGSTATUS.SUCCESS, cls.AddMonitorWord(new[] { new SEMonitor { FolderId = folder, Id = kw, Type = 11 } }).Code);
            SEFolderMonitor fm = ((SEFolderMonitor[])cls.GetMonitorWordByFolderId(new[] { folder }).Obj).Single();
            Assert.Equal(kw, fm.Monitors.Single().Id);
            // A monitor is removed by its own MonitorId, not the keyword id, before the folder
            // itself is deleted.
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteMonitorWord(new[] { fm.Monitors[0].MonitorId }).Code);
            Assert.Equal(AGSTATUS.SUCCESS, cls.DeleteFolder(new[] { folder }).Code);
            // Reading the deleted folder may give a null Obj, so null is replaced by an empty
            // array.
            Assert.Empty((SEFolder[])cls.GetFolder(new[] { folder }).Obj ?? new SEFolder[0]);
        }

        [Fact]
        public void MonitorOfUnknownKeywordFails()
        {
            CLService cls = new CLService(Header());
            long folder = ((SEFolder[])cls.AddFolder(new[] { new SEFolder { FolderName = "w" } }).Obj)[0].FolderId;
            // 42 is not the id of any keyword added here, so the add fails with the message
            // checked below.
            OperResult r = cls.AddMonitorWord(new[] { new SEMonitor { FolderId = folder, Id = 42, Type = 11 } });
            Assert.Equal(AGSTATUS.FAIL, r.Code);
            Assert.Equal("关键词ID不存在", r.FailureCollection[0].FailureMessage);
        }

        [Fact]
        public void PreviewShowsTheAdsOfMatchingKeywords()
        {
            CLService cls = new CLService(Header());
            // Index 1 of the helper's result is the unit id, which is where the ad is added.
            long unit = AddKeyword(cls, "plan-preview", "玫瑰")[1];
            cls.AddCreative(new[] { new SECreative { AdgroupId = unit, Title = "红玫瑰", TitleSpecified = true, Description1 = "同城配送", Des1Specified = true, PcDestinationUrl = "http://r.example.com", PCDestinationUrlSpecified = true, PcDisplayUrl = "r.example.com", PCDisplayUrlSpecified = true } });
            // the preview service sends the token as it is given
            SEAuthHeader raw = new SEAuthHeader { Se = 1, User = "baidu-user", Password = "baidu-pass", Token = "baidu-token" };
            // The search text contains the keyword "玫瑰" added above. The preview must come back
            // with status 0 and include the title of the ad in that keyword's unit.
            ResHeader_preview r = new BaiduV3PreviewService(raw).GetPreview(new[] { "买玫瑰" }, 0, 1, 1, 10, 0);
            Assert.Equal(0, r.Status);
            Assert.Contains("红玫瑰", r.Infos.Single().Data);
        }

        [Fact]
        public void NetworkCodeLookup()
        {
            OperResult r = new BaiduNmsCodeService(Header()).GetAllRegion();
            Assert.Equal(AGSTATUS.SUCCESS, r.Code);
            // The region list must hold an entry named 广州 under parent 4.
            Assert.Contains((SERegion[])r.Obj, x => x.Name == "广州" && x.ParentId == 4);
        }

        [Fact]
        public void NetworkGroupConfig()
        {
            BaiduNmsUnitConfigService s = new BaiduNmsUnitConfigService(Header());
            // Group 77 was not created by these tests. The settings are stored under that id and
            // read back as sent, in order.
            Assert.Equal(AGSTATUS.SUCCESS, s.SetExcludeIp(new SEExcludeIp { UnitId = 77, ExcludeIp = new[] { "10.0.0.1", "10.0.0.2" } }).Code);
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, s.GetExcludeIp(new long[] { 77 }).Single().ExcludeIp);
            Assert.Equal(AGSTATUS.SUCCESS, s.SetRegionConfig(new SERegionConfig { UnitID = 77, AllRegion = false, SeRegionItem = new[] { new SERegionItem { RegionId = 401, Type = 2 } } }).Code);
            Assert.Equal(401, s.GetRegionConfig(new long[] { 77 }).Single().SeRegionItem.Single().RegionId);
        }

        [Fact]
        public void NetworkGroupConfigWithoutLists()
        {
            BaiduNmsUnitConfigService s = new BaiduNmsUnitConfigService(Header());
            // all regions, so no region list
            Assert.Equal(AGSTATUS.SUCCESS, s.SetRegionConfig(new SERegionConfig { UnitID = 78, AllRegion = true, SeRegionItem = new SERegionItem[0] }).Code);
            SERegionConfig region = s.GetRegionConfig(new long[] { 78 }).Single();
            Assert.True(region.AllRegion);
            // Assert.Empty throws on null, so these checks also show that the lists come back
            // empty rather than missing.
            Assert.Empty(region.SeRegionItem);
            // only the keyword item's alive days: no words, no relation or visitor targeting
            Assert.Equal(AGSTATUS.SUCCESS, s.SEtTargetInfo(new SETargetInfo { UnitID = 78, QtItem = new SEQtItem { AliveDays = 7 } }).Code);
            SETargetInfo target = s.GetTargetInfo(new long[] { 78 }).Single();
            Assert.Equal(7, target.QtItem.AliveDays);
            // RtItem was not sent, yet it comes back with an empty, non-null relation list.
            Assert.Empty(target.RtItem.RtRelation);
        }
    }
}
