/*
 * Exercises the search, GDT, DSP and Feed ad managers against the database. Each test clears its
 * customer's ad tables and seeds account 7. It then adds a plan, reads back the src1 the insert
 * produced, adds a unit under it and reads its src2, then adds keywords, ideas or creatives under
 * both. Later steps depend on earlier ones, because every child row is addressed by the src values
 * of its parents. Status 1000 is asserted for each accepted call and 1001 for a refused one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomerReportWebServiceV4.operation;
using FennoRix.Entity;
using FennoRix.Util;
using Xunit;

namespace CustomerReportWebServiceV4.Tests
{
    // H and I behind the licence check: the managers that the keyword, idea, plan, unit and creative
    // services call, for search, GDT, DSP and Feed ads (cid 91006..91009, account 7).
    public class AdTests : TestBase
    {
        public AdTests(ServiceFixture f) : base(f)
        {
        }

        /// <summary>
        /// Resets a customer for one test. It deletes the customer's rows from all fourteen tables,
        /// the account table included, so repeated runs start from the same state. It then inserts
        /// account 7 with deleteflag 0, which every manager call below names as its accid.
        /// </summary>
        void Fresh(int cid)
        {
            foreach (string t in new[] { "Account", "AD1", "AD2", "AD3", "Idea", "GdtAD1", "GdtAD2", "GdtAD3", "DSP1", "DSP2", "DSP3", "FeedAD1", "FeedAD2", "FeedAD3" })
                F.Exec("DELETE FROM AD_BASE." + t + " WHERE cid=@p0", cid);
            F.Exec("INSERT INTO AD_BASE.Account (cid,accid,accname,mediaid,channelid,deleteflag) VALUES (@p0,7,'acc',1,1,0)", cid);
        }

        /// <summary>
        /// Reads one column of the customer's newest row in a table, taken as the highest id. This
        /// is how a test learns the src the manager generated for the plan or unit it just added.
        /// It relies on the new row having the largest id for that cid.
        /// </summary>
        string Src(string table, int cid, string column)
        {
            return (string)F.Scalar("SELECT " + column + " FROM AD_BASE." + table + " WHERE cid=@p0 ORDER BY id DESC LIMIT 1", cid);
        }

        [Fact]
        public void Search_PlanUnitKeywordAndIdea_AreAddedFoundAndDeleted()
        {
            const int cid = 91006;
            Fresh(cid);
            Assert.Equal(1000, new PlanManager().AddPlan(new List<Plan> { new Plan { Cid = cid, Accid = 7, SeId = "p1", Des1 = "春季", Budget = 50, Status = 1, CreateTime = DateTime.Now, UpdateTime = DateTime.Now } }, cid).status);
            // The plan's src1 is not passed in but generated on insert, so it must be fetched
            // before the unit can name its parent plan.
            string src1 = Src("AD1", cid, "src1");
            Assert.Equal(1000, new UnitManager().AddUnit(new List<Unit> { new Unit { Cid = cid, Accid = 7, Src1 = src1, SeId = "u1", Des2 = "鲜花", Status = 1, MaxPrice = 1.5f } }, cid).status);
            string src2 = Src("AD2", cid, "src2");
            // Exactly one unit sits under the plan: the one just added.
            Assert.Single(new UnitManager().GetUnitByPlanId(cid, 7, src1).value);

            KeywordManager kw = new KeywordManager();
            // The keyword carries its parents' src1 and src2, a src3 built by Utility.GenSrc over
            // customer and word, and a unique key built by Utility.GenUKey over account, plan
            // name, unit name, word and match type.
            Keyword k = new Keyword(cid, 7, 0, "k1", src1, src2, Utility.GenSrc(cid, "玫瑰"), "春季", "鲜花", "玫瑰", Keyword.MATCH_TYPE.EXACT,
                Utility.GenUKey(cid, 7, "春季", "鲜花", "玫瑰", (int)Keyword.MATCH_TYPE.EXACT), "http://e.com/", null, 1.2f, 0.3f, 0, 1, 5, null, DateTime.Now, DateTime.Now);
            Assert.Equal(1000, kw.AddKeyword(new List<Keyword> { k }, cid).status);
            Assert.Equal("玫瑰", kw.GetKeywordByUnitId(cid, 7, src1, src2).value.Single().Des3);
            // Of the two words asked for, only the first was added, so the answer is the single
            // src3 of the newest AD3 row.
            Assert.Equal(new[] { Src("AD3", cid, "src3") }, kw.GetSRC3ByKW(cid, 7, src1, src2, new[] { "玫瑰", "百合" }).value.ToArray());

            IdeaManager ideas = new IdeaManager();
            Idea idea = new Idea(cid, 7, 0, "i1", src1, src2, "春季", "鲜花", "标题", "描述一", "描述二", "http://e.com/", null, "http://m.e.com/", null, 0, 1, null, DateTime.Now, DateTime.Now);
            Assert.Equal(1000, ideas.AddIdea(new List<Idea> { idea }, cid).status);
            Assert.Equal("标题", ideas.GetIdeaByUnitId(cid, 7, src1, src2).value.Single().Des3);

            // Deletion needs only the account, the parent srcs and SeId; the other fields stay
            // unset.
            Assert.Equal(1000, kw.DeleteKeyword(new List<Keyword> { new Keyword { Accid = 7, Src1 = src1, Src2 = src2, SeId = "k1" } }, cid).status);
            Assert.Empty(kw.GetKeywordByUnitId(cid, 7, src1, src2).value);
            // Deleting the plan by SeId also removes the unit beneath it, as the empty lookup by
            // src1 shows.
            Assert.Equal(1000, new PlanManager().DeletePlan(new List<Plan> { new Plan { Accid = 7, SeId = "p1" } }, cid).status);
            Assert.Empty(new UnitManager().GetUnitByPlanId(cid, 7, src1).value);
        }

        [Fact]
        public void Search_AKeywordUnderAMissingUnitIsRefused()
        {
            const int cid = 91006;
            Fresh(cid);
            // Src1 and Src2 match no plan or unit row, so the add is refused with 1001 instead of
            // being written.
            Keyword k = new Keyword { Cid = cid, Accid = 7, Src1 = "nope", Src2 = "nope", Des3 = "玫瑰", MatchType = Keyword.MATCH_TYPE.EXACT };

            Assert.Equal(1001, new KeywordManager().AddKeyword(new List<Keyword> { k }, cid).status);
        }

        [Fact]
        public void Gdt_PlanUnitAndCreative_AreAddedAndFound()
        {
            const int cid = 91007;
            Fresh(cid);
            Assert.Equal(1000, new PlanGdtManager().AddPlan(new List<GdtPlan> { new GdtPlan { cid = cid, accid = 7, des1 = "P", seid = "gp", createtime = DateTime.Now, updatetime = DateTime.Now } }, cid).status);
            string src1 = Src("GdtAD1", cid, "src1");
            Assert.Equal(1000, new UnitGdtManager().AddUnit(new List<GdtUnit> { new GdtUnit { cid = cid, accid = 7, src1 = src1, des2 = "U", seid = "gu", bid_amount = 1.5, status = 1 } }, cid).status);
            string src2 = Src("GdtAD2", cid, "src2");
            Assert.Equal("gu", new UnitGdtManager().GetUnitBySeid(cid, 7, src1, "gu").value.Single().seid);

            Assert.Equal(1000, new CreativeGdtManager().AddCreative(new List<GdtCreative> { new GdtCreative { cid = cid, accid = 7, src1 = src1, src2 = src2, des3 = "C", seid = "gc", title = "标题", status = 1 } }, cid).status);
            // The creative lookup needs no src values; the result comes wrapped in MyCreative.
            Assert.Equal("标题", new CreativeGdtManager().GetCreativeBySeid(cid, 7, "gc").MyCreative.title);
        }

        [Fact]
        public void Dsp_PlanUnitAndCreative_AreAddedAndUpdated()
        {
            const int cid = 91008;
            Fresh(cid);
            Assert.Equal(1000, new PlanDspManager().AddPlan(new List<DspPlan> { new DspPlan { cid = cid, accid = 7, des1 = "P", seid = "dp", createtime = DateTime.Now, updatetime = DateTime.Now } }, cid).status);
            string src1 = Src("DSP1", cid, "src1");
            Assert.Equal(1000, new UnitDspManager().AddUnit(new List<DspUnit> { new DspUnit { cid = cid, accid = 7, src1 = src1, des2 = "U", seid = "du", price = 3, status = 1 } }, cid).status);
            string src2 = Src("DSP2", cid, "src2");
            Assert.Single(new UnitDspManager().GetUnitByPlanId(cid, 7, src1).value);

            CreativeDspManager creatives = new CreativeDspManager();
            Assert.Equal(1000, creatives.AddCreative(new List<DspCreative> { new DspCreative { cid = cid, accid = 7, src1 = src1, src2 = src2, des3 = "C", seid = "dc", imageurl = "http://e.com/a.png", width = 300, status = 1 } }, cid).status);
            // The update carries only the keys and the new width. Reading the DSP3 column directly
            // confirms that 300 became 640 in the table, not just in the response.
            Assert.Equal(1000, creatives.UpdateCreative(new List<DspCreative> { new DspCreative { accid = 7, src1 = src1, src2 = src2, seid = "dc", width = 640 } }, cid).status);
            Assert.Equal(640, Convert.ToInt32(F.Scalar("SELECT width FROM AD_BASE.DSP3 WHERE cid=@p0 AND seid='dc'", cid)));
        }

        [Fact]
        public void Feed_PlanUnitAndCreative_AreAddedAndThePlanDeleteCascades()
        {
            const int cid = 91009;
            Fresh(cid);
            Assert.Equal(1000, new PlanFeedManager().AddPlan(new List<FeedPlan> { new FeedPlan { Cid = cid, Accid = 7, Des1 = "P", SeId = "fp", Budget = 100, Status = 1 } }, cid).status);
            string src1 = Src("FeedAD1", cid, "src1");
            Assert.Equal(1000, new FeedUnitManager().AddUnit(new List<FeedUnit> { new FeedUnit(cid, 7, src1, "U", "fu", 0, 1, 1f, 1, "", DateTime.Now, DateTime.Now) }, cid).status);
            string src2 = Src("FeedAD2", cid, "src2");
            Assert.Equal(1000, new CreativeFeedManager().AddCreative(new List<FeedCreative> { new FeedCreative { Cid = cid, Accid = 7, Src1 = src1, Src2 = src2, Des3 = "C", SeId = "fc", Title = "标题", Status = 1 } }, cid).status);

            // As with search plans, deleting the feed plan takes its units with it.
            Assert.Equal(1000, new PlanFeedManager().DeletePlan(new List<FeedPlan> { new FeedPlan { Accid = 7, SeId = "fp" } }, cid).status);
            Assert.Empty(new FeedUnitManager().GetUnitByPlanId(cid, 7, src1).value);
        }
    }
}
