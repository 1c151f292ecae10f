/*
 * Exercises PlanOperator, UnitOperator, KeywordOperator and IdeaOperator against the database,
 * each test on a new cid. AddPlanAndUnit registers account 7 and adds plan P with unit U, whose
 * Src1 and Src2 then key the keyword and idea calls. The tests check per-item failure types, that
 * updates touch only the fields given, and that deleting a plan or unit empties the listings of
 * its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using Xunit;

namespace FennoRix.Tests
{
    /// <summary>Search plans, units, keywords and ideas (AD1, AD2, AD3, Idea).</summary>
    public class SearchOperatorTests
    {
        /// <summary>
        /// Budget 50 and Status 1 are the values the update test expects to change and to survive,
        /// in that order.
        /// </summary>
        private static Plan NewPlan(int cid, string name, string seid)
        {
            return new Plan { Cid = cid, Accid = 7, Src1 = Utility.GenSrc(cid, name), Des1 = name, SeId = seid, Pause = 0, Status = 1, Budget = 50, CreateTime = DateTime.Now, UpdateTime = DateTime.Now };
        }

        private static Unit NewUnit(int cid, string src1, string name, string seid)
        {
            return new Unit { Cid = cid, Accid = 7, Src1 = src1, Src2 = Utility.GenSrc(cid, name), Des2 = name, SeId = seid, Pause = 0, Status = 1, MaxPrice = 1.5f };
        }

        /// <summary>
        /// The match type is passed as an int into GenUKey as well as into the keyword itself.
        /// Price 1.2f is what the reads compare against.
        /// </summary>
        private static Keyword NewKeyword(int cid, Unit u, string word, Keyword.MATCH_TYPE mt, string seid)
        {
            return new Keyword(cid, 7, 0, seid, u.Src1, u.Src2, Utility.GenSrc(cid, word), "P", u.Des2, word, mt,
                Utility.GenUKey(cid, 7, "P", u.Des2, word, (int)mt), "http://e.com/", null, 1.2f, 0.3f, 0, 1, 5, null, DateTime.Now, DateTime.Now);
        }

        /// <summary>
        /// Returns the unit so later calls can reuse its Src1 and Src2 without reading them back.
        /// </summary>
        private static Unit AddPlanAndUnit(int cid)
        {
            Db.AddAccount(cid, 7);
            Plan p = NewPlan(cid, "P", "p" + cid);
            new PlanOperator().AddPlan(new List<Plan> { p }, cid);
            Unit u = NewUnit(cid, p.Src1, "U", "u" + cid);
            new UnitOperator().AddUnit(new List<Unit> { u }, cid);
            return u;
        }

        [Fact]
        public void PlanAddGetUpdateDeleteCascades()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            PlanOperator op = new PlanOperator();
            Plan p = NewPlan(cid, "春季", "p" + cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, op.AddPlan(new List<Plan> { p }, cid)[0].code);
            Assert.Equal(OpResult.FAIL_TYPE.PLANEXIST, op.AddPlan(new List<Plan> { NewPlan(cid, "春季", "q" + cid) }, cid)[0].failType);
            // A plan for account 8 fails on the account check, with every other field left unset.
            Assert.Equal(OpResult.FAIL_TYPE.ACCOUNTNOEXIST, op.AddPlan(new List<Plan> { new Plan { Accid = 8, Des1 = "X" } }, cid)[0].failType);
            Assert.Equal(50f, op.GetPlanByAccid(cid, 7).Single().Budget);

            // Only Des1 and Budget are given and Status is left at its default, yet the result
            // still reports the stored 1.
            PlanOpResult up = op.UpdatePlan(new List<Plan> { new Plan { Accid = 7, SeId = "p" + cid, Des1 = "夏季", Budget = 80 } }, cid)[0];
            Assert.Equal("夏季", up.MyPlan.Des1);
            Assert.Equal(80f, up.MyPlan.Budget);
            Assert.Equal(1, up.MyPlan.Status);

            new UnitOperator().AddUnit(new List<Unit> { NewUnit(cid, p.Src1, "U", "u" + cid) }, cid);
            // Deleting the plan also removes unit U from the listing by plan src1.
            Assert.Equal(OpResult.STATUS.SUCCESS, op.DeletePlan(new List<Plan> { new Plan { Accid = 7, SeId = "p" + cid } }, cid)[0].code);
            Assert.Empty(op.GetPlanByAccid(cid, 7));
            Assert.Empty(new UnitOperator().GetUnitByPlanId(cid, 7, p.Src1));
        }

        [Fact]
        public void UnitAddGetUpdateDeleteCascades()
        {
            int cid = Db.NewCid();
            Unit u = AddPlanAndUnit(cid);
            UnitOperator op = new UnitOperator();
            Assert.Equal(OpResult.FAIL_TYPE.PLANNOEXIST, op.AddUnit(new List<Unit> { NewUnit(cid, "nope", "V", null) }, cid)[0].failType);
            // A name of one space is rejected as a validation failure, reported in validateTYPE
            // rather than failType.
            Assert.Equal(OpResult.VALIDATE_TYPE.INVALIDDES2, op.AddUnit(new List<Unit> { NewUnit(cid, u.Src1, " ", null) }, cid)[0].validateTYPE);

            Assert.Equal(1.5f, op.GetUnitByPlanId(cid, 7, u.Src1).Single().MaxPrice);
            // Only MaxPrice is given, and the result keeps the stored name U.
            UnitOpResult up = op.UpdateUnit(new List<Unit> { new Unit { Accid = 7, Src1 = u.Src1, SeId = "u" + cid, MaxPrice = 2.5f } }, cid)[0];
            Assert.Equal(2.5f, up.MyUnit.MaxPrice);
            Assert.Equal("U", up.MyUnit.Des2);

            new KeywordOperator().AddKeyword(new List<Keyword> { NewKeyword(cid, u, "鲜花", Keyword.MATCH_TYPE.EXACT, "k" + cid) }, cid);
            Assert.Equal(OpResult.STATUS.SUCCESS, op.DeleteUnit(new List<Unit> { new Unit { Accid = 7, Src1 = u.Src1, SeId = "u" + cid } }, cid)[0].code);
            Assert.Empty(op.GetUnitByPlanId(cid, 7, u.Src1));
            Assert.Empty(new KeywordOperator().GetKeywordByUnitId(cid, 7, u.Src1, u.Src2));
        }

        [Fact]
        public void KeywordAddGetUpdateDelete()
        {
            int cid = Db.NewCid();
            Unit u = AddPlanAndUnit(cid);
            KeywordOperator op = new KeywordOperator();

            // Four keywords go in. The first two share a word but differ in match type, and both
            // succeed. The third repeats the first one's word and type without a seid and fails as
            // a duplicate. The fourth names unit Src2 none, which does not exist.
            List<KeywordOpResult> r = op.AddKeyword(new List<Keyword> {
                NewKeyword(cid, u, "鲜花", Keyword.MATCH_TYPE.EXACT, "k" + cid), NewKeyword(cid, u, "鲜花", Keyword.MATCH_TYPE.PHRASE, null),
                NewKeyword(cid, u, "鲜花", Keyword.MATCH_TYPE.EXACT, null), NewKeyword(cid, new Unit { Src1 = u.Src1, Src2 = "none" }, "x", Keyword.MATCH_TYPE.EXACT, null) }, cid);
            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            Assert.Equal(OpResult.STATUS.SUCCESS, r[1].code);
            Assert.Equal(OpResult.FAIL_TYPE.KEYWORDEXIST, r[2].failType);
            Assert.Equal(OpResult.FAIL_TYPE.UNITNOEXIST, r[3].failType);

            List<Keyword> read = op.GetKeywordByUnitId(cid, 7, u.Src1, u.Src2);
            Assert.Equal(2, read.Count);
            // The read order puts the EXACT keyword first.
            Assert.Equal(Keyword.MATCH_TYPE.EXACT, read[0].MatchType);
            Assert.Equal(1.2f, read[0].Price);

            KeywordOpResult up = op.UpdateKeyword(new List<Keyword> { new Keyword { Accid = 7, Src1 = u.Src1, Src2 = u.Src2, SeId = "k" + cid, Price = 2f } }, cid)[0];
            Assert.Equal(2f, up.MyKeyword.Price);
            Assert.Equal(OpResult.FAIL_TYPE.KEYWORDNOEXIST, op.DeleteKeyword(new List<Keyword> { new Keyword { Accid = 7, Src1 = u.Src1, Src2 = u.Src2, SeId = "zz" } }, cid)[0].failType);
            // Without a seid, delete matches on word and match type. It removes only the PHRASE
            // copy and leaves the keyword with seid k.
            Assert.Equal(OpResult.STATUS.SUCCESS, op.DeleteKeyword(new List<Keyword> { new Keyword { Accid = 7, Src1 = u.Src1, Src2 = u.Src2, Des3 = "鲜花", MatchType = Keyword.MATCH_TYPE.PHRASE } }, cid)[0].code);
            Assert.Equal("k" + cid, op.GetKeywordByUnitId(cid, 7, u.Src1, u.Src2).Single().SeId);
        }

        [Fact]
        public void IdeaAddGetUpdateDelete()
        {
            int cid = Db.NewCid();
            Unit u = AddPlanAndUnit(cid);
            IdeaOperator op = new IdeaOperator();
            Idea idea = new Idea(cid, 7, 0, "i" + cid, u.Src1, u.Src2, "P", "U", "标题", "描述一", "描述二", "http://e.com/", null, "http://m.e.com/", null, 0, 1, null, DateTime.Now, DateTime.Now);

            Assert.Equal(OpResult.STATUS.SUCCESS, op.AddNewIdea(new List<Idea> { idea }, cid)[0].code);
            // Adding the same idea again, seid included, fails with IDEAEXIST.
            Assert.Equal(OpResult.FAIL_TYPE.IDEAEXIST, op.AddNewIdea(new List<Idea> { idea }, cid)[0].failType);
            Idea read = op.GetIdeaByUnitId(cid, 7, u.Src1, u.Src2).Single();
            // The title is stored in Des3 and the first description in Des4.
            Assert.Equal("描述一", read.Des4);
            Assert.Equal(idea.Src3, read.Src3);

            IdeaOpResult up = op.UpdateNewIdea(new List<Idea> { new Idea { Accid = 7, Src1 = u.Src1, Src2 = u.Src2, SeId = "i" + cid, Des3 = "新标题" } }, cid)[0];
            Assert.Equal("新标题", up.MyIdea.Des3);
            // The update set only Des3, so the mobile URL stays as added.
            Assert.Equal("http://m.e.com/", up.MyIdea.MUrl);
            Assert.Equal(OpResult.STATUS.SUCCESS, op.DeleteIdea(new List<Idea> { new Idea { Accid = 7, Src1 = u.Src1, Src2 = u.Src2, SeId = "i" + cid } }, cid)[0].code);
            Assert.Empty(op.GetIdeaByUnitId(cid, 7, u.Src1, u.Src2));
        }

        [Fact]
        public void MatchTypeFromText()
        {
            Assert.Equal(Keyword.MATCH_TYPE.EXACT, Keyword.GetMatchType("exact"));
            Assert.Equal(Keyword.MATCH_TYPE.PHRASE, Keyword.GetMatchType("短语"));
            // Text that is not an exact name, such as ABROAD or the code 33, still maps to a type,
            // while text with no match gives UNKNOWN.
            Assert.Equal(Keyword.MATCH_TYPE.BROAD, Keyword.GetMatchType("ABROAD"));
            Assert.Equal(Keyword.MATCH_TYPE.CORE_INCLUDE, Keyword.GetMatchType("33"));
            Assert.Equal(Keyword.MATCH_TYPE.UNKNOWN, Keyword.GetMatchType("?"));
        }
    }
}
