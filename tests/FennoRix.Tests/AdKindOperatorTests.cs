/*
 * Drives the plan, unit and creative operators of the GDT, DSP and Feed kinds, plus the media
 * lookups, against the database. Each test takes a fresh customer id with account 7 from Db and
 * adds a plan. It hangs a unit and a creative beneath that plan through src1 and src2, then checks
 * lookups, duplicate and validation failures, and partial updates. Deletion shows as pause -1 on
 * the rows below: a plan delete reaches its units and creatives, and a DSP unit delete reaches its
 * creatives. Every operation takes a list and answers one result per item, read here at index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using Xunit;

namespace FennoRix.Tests
{
    /// <summary>Units and creatives of the GDT, DSP and Feed kinds, under their plan operators.</summary>
    public class AdKindOperatorTests
    {
        [Fact]
        public void GdtUnitAndCreativeAddGetUpdateThenPlanDeleteCascades()
        {
            // A fresh id keeps this test's rows apart from earlier runs without any cleanup.
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            // src1 is generated from the customer id and a name; the unit and creative below refer
            // to the plan through it.
            GdtPlan plan = new GdtPlan { cid = cid, accid = 7, src1 = Utility.GenSrc(cid, "P"), des1 = "P", seid = "gp" + cid, pause = 0, createtime = DateTime.Now, updatetime = DateTime.Now };
            new GdtPlanOperator().AddGdtPlan(new List<GdtPlan> { plan }, cid);
            GdtUnitOperator units = new GdtUnitOperator();
            GdtUnit unit = new GdtUnit { cid = cid, accid = 7, src1 = plan.src1, src2 = Utility.GenSrc(cid, "U"), des2 = "U", seid = "gu" + cid, bid_amount = 1.5, pause = 0, status = 1 };

            Assert.Equal(OpResult.STATUS.SUCCESS, units.AddGdtUnit(new List<GdtUnit> { unit }, cid)[0].code);
            // An item whose src1 matches no plan is refused with PLANNOEXIST. The customer id
            // comes from the call's second argument, not the item.
            Assert.Equal(OpResult.FAIL_TYPE.PLANNOEXIST, units.AddGdtUnit(new List<GdtUnit> { new GdtUnit { accid = 7, src1 = "nope", des2 = "V" } }, cid)[0].failType);
            Assert.Equal(1.5, units.GetUnitByPlanId(cid, 7, plan.src1).Single().bid_amount);
            // The update names the unit by plan src1 and seid and sends only the bid, and the
            // returned unit carries the new 2.0.
            Assert.Equal(2.0, units.UpdateUnit(new List<GdtUnit> { new GdtUnit { accid = 7, src1 = plan.src1, seid = "gu" + cid, bid_amount = 2.0 } }, cid)[0].MyUnit.bid_amount);

            GdtCreativeOperator creatives = new GdtCreativeOperator();
            GdtCreative c = new GdtCreative { cid = cid, accid = 7, src1 = plan.src1, src2 = unit.src2, src3 = Utility.GenSrc(cid, "C"), des3 = "C", seid = "gc" + cid, title = "标题", pause = 0, status = 1 };
            Assert.Equal(OpResult.STATUS.SUCCESS, creatives.AddCreative(new List<GdtCreative> { c }, cid)[0].code);
            // Adding the same creative a second time is refused with IDEAEXIST.
            Assert.Equal(OpResult.FAIL_TYPE.IDEAEXIST, creatives.AddCreative(new List<GdtCreative> { c }, cid)[0].failType);
            Assert.Equal("标题", creatives.GetCreativeBySeid(cid, 7, "gc" + cid).title);
            // The update finds the creative by src1, src2 and seid and changes only its title.
            Assert.Equal("新", creatives.UpdateCreative(new List<GdtCreative> { new GdtCreative { accid = 7, src1 = plan.src1, src2 = unit.src2, seid = "gc" + cid, title = "新" } }, cid)[0].MyCreative.title);

            // The plan is deleted by account and seid alone.
            new GdtPlanOperator().DeletePlan(new List<GdtPlan> { new GdtPlan { accid = 7, seid = "gp" + cid } }, cid);
            // The seid lookups still return the unit and creative after the plan is deleted, now
            // carrying pause -1.
            Assert.Equal(-1, units.GetUnitBySeId(cid, 7, plan.src1, "gu" + cid).pause);
            Assert.Equal(-1, creatives.GetCreativeBySeid(cid, 7, "gc" + cid).pause);
        }

        [Fact]
        public void DspUnitAndCreativeAddGetUpdateDelete()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            DspPlan plan = new DspPlan { cid = cid, accid = 7, src1 = Utility.GenSrc(cid, "P"), des1 = "P", seid = "dp" + cid, pause = 0, createtime = DateTime.Now, updatetime = DateTime.Now };
            new DspPlanOperator().AddDspPlan(new List<DspPlan> { plan }, cid);
            DspUnitOperator units = new DspUnitOperator();
            DspUnit unit = new DspUnit { cid = cid, accid = 7, src1 = plan.src1, src2 = Utility.GenSrc(cid, "U"), des2 = "U", seid = "du" + cid, price = 3, pause = 0, status = 1 };

            Assert.Equal(OpResult.STATUS.SUCCESS, units.AddDspUnit(new List<DspUnit> { unit }, cid)[0].code);
            // A repeated DSP unit is refused with UNITEXIST.
            Assert.Equal(OpResult.FAIL_TYPE.UNITEXIST, units.AddDspUnit(new List<DspUnit> { unit }, cid)[0].failType);
            // The update finds the unit by plan src1 and seid and sends only the new price.
            Assert.Equal(4.0, units.UpdateUnit(new List<DspUnit> { new DspUnit { accid = 7, src1 = plan.src1, seid = "du" + cid, price = 4 } }, cid)[0].MyUnit.price);

            DspCreativeOperator creatives = new DspCreativeOperator();
            DspCreative c = new DspCreative { cid = cid, accid = 7, src1 = plan.src1, src2 = unit.src2, src3 = Utility.GenSrc(cid, "C"), des3 = "C", seid = "dc" + cid, imageurl = "http://e.com/a.png", width = 300, pause = 0, status = 1 };
            Assert.Equal(OpResult.STATUS.SUCCESS, creatives.AddCreative(new List<DspCreative> { c }, cid)[0].code);
            Assert.Equal(640, creatives.UpdateCreative(new List<DspCreative> { new DspCreative { accid = 7, src1 = plan.src1, src2 = unit.src2, seid = "dc" + cid, width = 640 } }, cid)[0].MyCreative.width);

            // Deleting the unit hides it from GetUnitByPlanId and marks its creative in DSP3 with
            // pause -1.
            Assert.Equal(OpResult.STATUS.SUCCESS, units.DeleteUnit(new List<DspUnit> { new DspUnit { accid = 7, src1 = plan.src1, seid = "du" + cid } }, cid)[0].code);
            Assert.Empty(units.GetUnitByPlanId(cid, 7, plan.src1));
            Assert.Equal(-1, Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.DSP3 WHERE cid=@cid", new MySqlParameter("@cid", cid))));
        }

        [Fact]
        public void FeedPlanAndCreativeAddGetUpdateThenPlanDeleteCascades()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            FeedPlanOperator plans = new FeedPlanOperator();
            FeedPlan plan = new FeedPlan { Cid = cid, Accid = 7, Src1 = Utility.GenSrc(cid, "P"), Des1 = "P", SeId = "fp" + cid, Budget = 100, Pause = 0, Status = 1 };
            Assert.Equal(OpResult.STATUS.SUCCESS, plans.AddFeedPlan(new List<FeedPlan> { plan }, cid)[0].code);
            // Feed entities use capitalised property names; the budget of 100 is read back through
            // the account lookup.
            Assert.Equal(100, plans.GetPlanByAccid(cid, 7).Single().Budget);
            // The update finds the plan by seid and changes only the budget, to 200.
            Assert.Equal(200, plans.UpdatePlan(new List<FeedPlan> { new FeedPlan { Accid = 7, SeId = "fp" + cid, Budget = 200 } }, cid)[0].MyFeedPlan.Budget);

            // The unit's Src2 is read back below to attach the creative to it.
            FeedUnit unit = new FeedUnit(cid, 7, plan.Src1, "U", "fu" + cid, 0, 1, 1f, 1, "", DateTime.Now, DateTime.Now);
            new FeedUnitOperator().AddFeedUnit(new List<FeedUnit> { unit }, cid);
            FeedCreativeOperator creatives = new FeedCreativeOperator();
            FeedCreative c = new FeedCreative { Cid = cid, Accid = 7, Src1 = plan.Src1, Src2 = unit.Src2, Src3 = Utility.GenSrc(cid, "C"), Des3 = "C", SeId = "fc" + cid, Title = "标题", Pause = 0, Status = 1 };
            Assert.Equal(OpResult.STATUS.SUCCESS, creatives.AddCreative(new List<FeedCreative> { c }, cid)[0].code);
            // A creative without Src2 fails validation with INVALIDSRC2.
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDSRC2, creatives.AddCreative(new List<FeedCreative> { new FeedCreative { Accid = 7, Src1 = plan.Src1, Des3 = "D" } }, cid)[0].validateTYPE);
            Assert.Equal("品牌", creatives.UpdateCreative(new List<FeedCreative> { new FeedCreative { Accid = 7, Src1 = plan.Src1, Src2 = unit.Src2, SeId = "fc" + cid, Brand = "品牌" } }, cid)[0].MyCreative.Brand);

            // Deleting the plan hides the plan and its unit from their lookups and marks the
            // creative row in FeedAD3 with pause -1.
            Assert.Equal(OpResult.STATUS.SUCCESS, plans.DeletePlan(new List<FeedPlan> { new FeedPlan { Accid = 7, SeId = "fp" + cid } }, cid)[0].code);
            Assert.Empty(plans.GetPlanByAccid(cid, 7));
            Assert.Empty(new FeedUnitOperator().GetUnitByPlanId(cid, 7, plan.Src1));
            Assert.Equal(-1, Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.FeedAD3 WHERE cid=@cid", new MySqlParameter("@cid", cid))));
        }

        [Fact]
        public void ChannelTypeAndMediaLookups()
        {
            // A fresh customer id doubles as the media, channel and channel-type id, so these rows
            // do not clash with earlier runs.
            int id = Db.NewCid();
            // These rows go through the "admedia" named connection rather than the customer
            // connection.
            Db.Exec("admedia", "INSERT INTO AD_MEDIA.Media (mediaid, medianame) VALUES (@id, '百度')", new MySqlParameter("@id", id));
            Db.Exec("admedia", "INSERT INTO AD_MEDIA.Channel (channelid, mediaid, channelname, channeltypeid) VALUES (@id, @id, '搜索', @id)", new MySqlParameter("@id", id));
            Db.Exec("admedia", "INSERT INTO AD_MEDIA.ChannelType (channeltypeid, channeltypename) VALUES (@id, '搜索推广')", new MySqlParameter("@id", id));

            Assert.Equal("百度", new MediaOperator().GetAllMedia().Single(m => m.MediaId == id).MediaName);
            Channel ch = new ChannelOperator().GetAllChannel().Single(c => c.ChannelId == id);
            Assert.Equal("搜索", ch.ChannelName);
            // The channel's type id equals its own id because the insert used the same value for
            // both.
            Assert.Equal(id, ch.ChannelTypeId);
            // The lookups return every row in their tables, so each assertion picks out its own id
            // with Single.
            Assert.Equal("搜索推广", new ChannelTypeOperator().GetAllChannelType().Single(t => t.ChannelTpyeId == id).ChannelTypeName);
        }
    }
}
