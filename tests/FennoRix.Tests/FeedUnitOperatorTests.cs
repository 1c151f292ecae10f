/*
 * Tests the feed-unit operator against a MySQL database. Each test takes a new cid from Db, writes
 * a parent plan row straight into AD_BASE.FeedAD1, and then drives FeedUnitOperator through add,
 * lookup, update and delete. Keyword and idea rows in FeedAD3 and Idea are inserted by hand so the
 * delete tests can check that a unit's removal reaches them. Deletion is checked as a soft delete:
 * rows stay in place with pause set to -1, and the per-plan listing stops returning them.
 */
using System;
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Operation;
using MySql.Data.MySqlClient;
using Xunit;

namespace FennoRix.Tests
{
    public class FeedUnitOperatorTests
    {
        /// <summary>
        /// Writes the parent plan row with accid 7 and pause 0, the account every later operator
        /// call passes; des1 is fixed at 'P'.
        /// </summary>
        private static void AddPlan(int cid, string src1)
        {
            Db.Exec("cid", "INSERT INTO AD_BASE.FeedAD1 (cid, accid, src1, des1, pause) VALUES (@cid, 7, @src1, 'P', 0)",
                new MySqlParameter("@cid", cid), new MySqlParameter("@src1", src1));
        }

        /// <summary>
        /// Builds a unit for account 7 under the given plan. The later reads show the name landing
        /// in Des2, 1.5f in Bid and the region string in Region, and the assertions compare against
        /// those values.
        /// </summary>
        private static FeedUnit NewUnit(int cid, string src1, string name, string seid)
        {
            return new FeedUnit(cid, 7, src1, name, seid, 0, 1, 1.5f, 1, "北京", DateTime.Now, DateTime.Now);
        }

        [Fact]
        public void AddThenGetByPlanSrc2SeidAndName()
        {
            int cid = Db.NewCid();
            AddPlan(cid, "p" + cid);
            FeedUnitOperator op = new FeedUnitOperator();
            FeedUnit unit = NewUnit(cid, "p" + cid, "单元", "f" + cid);
            // An empty seid is allowed, and this unit must still be stored and later found by its
            // name instead.
            FeedUnit noSeid = NewUnit(cid, "p" + cid, "无", "");

            List<FeedUnitOpResult> r = op.AddFeedUnit(new List<FeedUnit> { unit, noSeid }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            // Both units count, so the plan listing does not leave out units that have no seid.
            Assert.Equal(2, op.GetUnitByPlanId(cid, 7, "p" + cid).Count);
            FeedUnit read = op.GetUnitBySrc2(cid, 7, "p" + cid, unit.Src2);
            Assert.Equal("单元", read.Des2);
            Assert.Equal(1.5f, read.Bid);
            Assert.Equal("北京", read.Region);
            Assert.Equal(unit.Src2, op.GetUnitBySeId(cid, 7, "p" + cid, "f" + cid).Src2);
            Assert.Equal(noSeid.Src2, op.GetUnitByUnitName(cid, 7, "p" + cid, "无").Src2);
            Assert.Equal("单元", op.getUnitNameBySeid(cid, "f" + cid));
        }

        [Fact]
        public void AddRejectsMissingPlanAndTakenName()
        {
            int cid = Db.NewCid();
            AddPlan(cid, "p" + cid);
            FeedUnitOperator op = new FeedUnitOperator();
            op.AddFeedUnit(new List<FeedUnit> { NewUnit(cid, "p" + cid, "U", "f" + cid) }, cid);

            // Results come back one per input, in input order. The first names a plan src1 that
            // has no FeedAD1 row. The second reuses name U under the existing plan with a new
            // seid, so the name alone makes it a duplicate.
            List<FeedUnitOpResult> r = op.AddFeedUnit(new List<FeedUnit> {
                NewUnit(cid, "nope", "V", "g" + cid), NewUnit(cid, "p" + cid, "U", "h" + cid) }, cid);

            Assert.Equal(OpResult.FAIL_TYPE.PLANNOEXIST, r[0].failType);
            Assert.Equal(OpResult.FAIL_TYPE.UNITEXIST, r[1].failType);
        }

        [Fact]
        public void UpdateBySrc2ChangesOnlyGivenFields()
        {
            int cid = Db.NewCid();
            AddPlan(cid, "p" + cid);
            FeedUnitOperator op = new FeedUnitOperator();
            FeedUnit unit = NewUnit(cid, "p" + cid, "U", "f" + cid);
            op.AddFeedUnit(new List<FeedUnit> { unit }, cid);

            // Only Accid, Src2, Des2, Bid and Producttype are set, and Region and Status are left
            // at their defaults. The reads below expect the stored values of those two fields to
            // survive.
            FeedUnit change = new FeedUnit { Accid = 7, Src2 = unit.Src2, Des2 = "U2", Bid = 2.5f, Producttype = 1 };
            Assert.Equal(OpResult.STATUS.SUCCESS, op.updateUnitBySrc2(cid, change).code);

            FeedUnit read = op.GetUnitBySrc2(cid, 7, "p" + cid, unit.Src2);
            Assert.Equal("U2", read.Des2);
            Assert.Equal(2.5f, read.Bid);
            Assert.Equal("北京", read.Region);
            Assert.Equal(1, read.Status);
        }

        [Fact]
        public void DeleteMarksUnitItsKeywordsAndIdeas()
        {
            int cid = Db.NewCid();
            AddPlan(cid, "p" + cid);
            FeedUnitOperator op = new FeedUnitOperator();
            FeedUnit unit = NewUnit(cid, "p" + cid, "U", "f" + cid);
            op.AddFeedUnit(new List<FeedUnit> { unit }, cid);
            foreach (string table in new[] { "AD_BASE.FeedAD3", "AD_BASE.Idea" })
            {
                Db.Exec("cid", "INSERT INTO " + table + " (cid, accid, src1, src2, pause) VALUES (@cid, 7, @src1, @src2, 0)",
                    new MySqlParameter("@cid", cid), new MySqlParameter("@src1", "p" + cid), new MySqlParameter("@src2", unit.Src2));
            }

            // The request names the unit by seid and Des2 and carries no Src2, so the operator has
            // to find the stored Src2 itself to reach the FeedAD3 and Idea rows.
            List<FeedUnitOpResult> r = op.DeleteUnit(new List<FeedUnit> { new FeedUnit { Accid = 7, Src1 = "p" + cid, SeId = "f" + cid, Des2 = "U" } }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            // A deleted unit is still returned by seid, with Pause -1, while GetUnitByPlanId below
            // leaves it out.
            Assert.Equal(-1, op.GetUnitBySeId(cid, 7, "p" + cid, "f" + cid).Pause);
            Assert.Empty(op.GetUnitByPlanId(cid, 7, "p" + cid));
            Assert.Equal(-1, Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.FeedAD3 WHERE cid=@cid", new MySqlParameter("@cid", cid))));
            Assert.Equal(-1, Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.Idea WHERE cid=@cid", new MySqlParameter("@cid", cid))));
        }

        [Fact]
        public void DeleteByNameMarksOnlyTheNamedUnitWithoutSeidAndItsKeywords()
        {
            int cid = Db.NewCid();
            AddPlan(cid, "p" + cid);
            FeedUnitOperator op = new FeedUnitOperator();
            FeedUnit a = NewUnit(cid, "p" + cid, "A", "");
            FeedUnit b = NewUnit(cid, "p" + cid, "B", "");
            op.AddFeedUnit(new List<FeedUnit> { a, b }, cid);
            foreach (FeedUnit u in new[] { a, b })
                Db.Exec("cid", "INSERT INTO AD_BASE.FeedAD3 (cid, accid, src1, src2, pause) VALUES (@cid, 7, @src1, @src2, 0)",
                    new MySqlParameter("@cid", cid), new MySqlParameter("@src1", "p" + cid), new MySqlParameter("@src2", u.Src2));

            // Both units have an empty seid, so matching on seid would hit both. Only unit A and
            // its keyword row may change, which the asserts on A and B check.
            List<FeedUnitOpResult> r = op.DeleteUnit(new List<FeedUnit> { new FeedUnit { Accid = 7, Src1 = "p" + cid, SeId = "", Des2 = "A" } }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            Assert.Equal("B", Assert.Single(op.GetUnitByPlanId(cid, 7, "p" + cid)).Des2);
            string keywordPause = "SELECT pause FROM AD_BASE.FeedAD3 WHERE cid=@cid and src2=@src2";
            Assert.Equal(-1, Convert.ToInt32(Db.Scalar(keywordPause, new MySqlParameter("@cid", cid), new MySqlParameter("@src2", a.Src2))));
            Assert.Equal(0, Convert.ToInt32(Db.Scalar(keywordPause, new MySqlParameter("@cid", cid), new MySqlParameter("@src2", b.Src2))));
        }
    }
}
