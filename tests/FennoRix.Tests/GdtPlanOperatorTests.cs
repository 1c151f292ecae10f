/*
 * Tests GdtPlanOperator against a MySQL database. Each test takes a new cid, registers account 7
 * through Db.AddAccount and adds plans built by NewPlan, then exercises lookups, per-item failure
 * results, partial updates and deletes. Unit and creative rows in GdtAD2 and GdtAD3 are inserted
 * by hand and tied to a plan only by its src1, so the delete tests can check the cascade. Deletes
 * are soft: rows remain with pause -1, hidden from the normal lookups but visible through
 * GetPlanBySeIdWithPause.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Operation;
using FennoRix.Util;
using MySql.Data.MySqlClient;
using Xunit;

namespace FennoRix.Tests
{
    public class GdtPlanOperatorTests
    {
        /// <summary>
        /// Builds a plan whose src1 is derived from cid and name by Utility.GenSrc. daily_budget
        /// 100.5 checks that the fraction survives storage.
        /// </summary>
        private static GdtPlan NewPlan(int cid, int accid, string name, string seid)
        {
            GdtPlan p = new GdtPlan();
            p.cid = cid;
            p.accid = accid;
            p.des1 = name;
            p.seid = seid;
            p.src1 = Utility.GenSrc(cid, name);
            p.pause = 0;
            p.campaign_type = "CAMPAIGN_TYPE_NORMAL";
            p.daily_budget = 100.5;
            p.createtime = System.DateTime.Now;
            p.updatetime = System.DateTime.Now;
            return p;
        }

        [Fact]
        public void AddThenGetBySeidNameSrc1AndAccount()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            GdtPlanOperator op = new GdtPlanOperator();
            List<GdtPlanOpResult> r = op.AddGdtPlan(new List<GdtPlan> { NewPlan(cid, 7, "春季", "d" + cid) }, cid);
            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);

            GdtPlan bySeid = op.GetPlanBySeId(cid, 7, "d" + cid);
            Assert.Equal("春季", bySeid.des1);
            Assert.Equal(100.5, bySeid.daily_budget);
            Assert.Equal("d" + cid, op.GetPlanByPlanName(cid, 7, "春季").seid);
            Assert.Equal("春季", op.GetPlanBySrc1(cid, 7, bySeid.src1).des1);
            Assert.Single(op.GetPlanByAccid(cid, 7));
            Assert.Equal("春季", op.getPlanNameBySeid(cid, "d" + cid));
        }

        [Fact]
        public void AddRejectsTakenNameAndUnknownAccount()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            GdtPlanOperator op = new GdtPlanOperator();
            op.AddGdtPlan(new List<GdtPlan> { NewPlan(cid, 7, "A", "d" + cid) }, cid);

            // Neither plan may be stored. The first reuses name A with a new seid, and the second
            // uses account 8, which was never registered. The single plan left under account 7
            // confirms that neither was written.
            List<GdtPlanOpResult> r = op.AddGdtPlan(new List<GdtPlan> { NewPlan(cid, 7, "A", "x" + cid), NewPlan(cid, 8, "B", "y" + cid) }, cid);
            Assert.Equal(OpResult.FAIL_TYPE.PLANEXIST, r[0].failType);
            // On PLANEXIST the result carries the plan already stored, with seid d, not the
            // rejected input with seid x.
            Assert.Equal("d" + cid, r[0].MyGdtPlan.seid);
            Assert.Equal(OpResult.FAIL_TYPE.ACCOUNTNOEXIST, r[1].failType);
            Assert.Single(op.GetPlanByAccid(cid, 7));
        }

        [Fact]
        public void UpdateRenamesBySeidAndFallsBackToNameForPlanWithoutSeid()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            GdtPlanOperator op = new GdtPlanOperator();
            op.AddGdtPlan(new List<GdtPlan> { NewPlan(cid, 7, "A", "d" + cid), NewPlan(cid, 7, "B", null) }, cid);

            // rename leaves daily_budget at its default 0, yet the stored 100.5 is expected to
            // remain, so unset fields are not written.
            GdtPlan rename = new GdtPlan { accid = 7, seid = "d" + cid, des1 = "A2" };
            // No plan has seid e, so this request can only succeed by falling back to des1 B. That
            // matches the plan added with a null seid and gives it seid e.
            GdtPlan adopt = new GdtPlan { accid = 7, seid = "e" + cid, des1 = "B" };
            List<GdtPlanOpResult> r = op.UpdatePlan(new List<GdtPlan> { rename, adopt }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            Assert.Equal("A2", r[0].MyGdtPlan.des1);
            Assert.Equal(OpResult.STATUS.SUCCESS, r[1].code);
            Assert.Equal("B", op.GetPlanBySeId(cid, 7, "e" + cid).des1);
            Assert.Equal(100.5, op.GetPlanBySeId(cid, 7, "d" + cid).daily_budget);
        }

        [Fact]
        public void DeleteMarksPlanUnitsAndCreatives()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            GdtPlanOperator op = new GdtPlanOperator();
            GdtPlan plan = NewPlan(cid, 7, "A", "d" + cid);
            op.AddGdtPlan(new List<GdtPlan> { plan }, cid);
            MySqlParameter[] ps = { new MySqlParameter("@cid", cid), new MySqlParameter("@src1", plan.src1) };
            // Unit row u1 links to the plan only through src1, the key the plan delete must
            // follow.
            Db.Exec("cid", "INSERT INTO AD_BASE.GdtAD2 (cid, accid, src1, src2, pause) VALUES (@cid, 7, @src1, 'u1', 0)", ps);
            Db.Exec("cid", "INSERT INTO AD_BASE.GdtAD3 (cid, accid, src1, src2, pause) VALUES (@cid, 7, @src1, 'u1', 0)",
                new MySqlParameter("@cid", cid), new MySqlParameter("@src1", plan.src1));

            List<GdtPlanOpResult> r = op.DeletePlan(new List<GdtPlan> { new GdtPlan { accid = 7, seid = "d" + cid } }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            // The deleted plan disappears from GetPlanBySeId, but the row is still there, with
            // pause -1, for GetPlanBySeIdWithPause.
            Assert.Null(op.GetPlanBySeId(cid, 7, "d" + cid));
            Assert.Equal(-1, op.GetPlanBySeIdWithPause(cid, 7, "d" + cid).pause);
            Assert.Equal(-1, System.Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.GdtAD2 WHERE cid=@cid", new MySqlParameter("@cid", cid))));
            Assert.Equal(-1, System.Convert.ToInt32(Db.Scalar("SELECT pause FROM AD_BASE.GdtAD3 WHERE cid=@cid", new MySqlParameter("@cid", cid))));
        }

        [Fact]
        public void DeleteByNameMarksOnlyTheNamedPlanWithoutSeidAndItsUnits()
        {
            int cid = Db.NewCid();
            Db.AddAccount(cid, 7);
            GdtPlanOperator op = new GdtPlanOperator();
            GdtPlan a = NewPlan(cid, 7, "A", "");
            GdtPlan b = NewPlan(cid, 7, "B", "");
            op.AddGdtPlan(new List<GdtPlan> { a, b }, cid);
            foreach (GdtPlan p in new[] { a, b })
                Db.Exec("cid", "INSERT INTO AD_BASE.GdtAD2 (cid, accid, src1, src2, pause) VALUES (@cid, 7, @src1, 'u1', 0)",
                    new MySqlParameter("@cid", cid), new MySqlParameter("@src1", p.src1));

            // The request has no seid at all, only des1 A. Both stored plans have an empty seid,
            // so only the name separates them.
            List<GdtPlanOpResult> r = op.DeletePlan(new List<GdtPlan> { new GdtPlan { accid = 7, des1 = "A" } }, cid);

            Assert.Equal(OpResult.STATUS.SUCCESS, r[0].code);
            Assert.Null(op.GetPlanByPlanName(cid, 7, "A"));
            Assert.NotNull(op.GetPlanByPlanName(cid, 7, "B"));
            // Units are checked per plan src1: A's row must read -1 and B's must stay 0.
            string unitPause = "SELECT pause FROM AD_BASE.GdtAD2 WHERE cid=@cid and src1=@src1";
            Assert.Equal(-1, System.Convert.ToInt32(Db.Scalar(unitPause, new MySqlParameter("@cid", cid), new MySqlParameter("@src1", a.src1))));
            Assert.Equal(0, System.Convert.ToInt32(Db.Scalar(unitPause, new MySqlParameter("@cid", cid), new MySqlParameter("@src1", b.src1))));
        }
    }
}
