/*
 * Has the same forwarding shape as the plan operator, but over a store for the unit table with the
 * plan table as its parent. Adding a unit runs two checks, one on Src1 and one on the unit's Des2,
 * and Both merges them so that the first failure is the one reported.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Search units (AD_BASE.AD2) under a plan's src1; a delete also marks the unit's keywords and ideas.
    /// </summary>
    public class UnitOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<Unit, UnitOpResult> store = new LevelStore<Unit, UnitOpResult>("AD_BASE.AD2", 2, "AD_BASE.AD1", new[] { "AD_BASE.AD3", "AD_BASE.Idea" }, OpResult.FAIL_TYPE.UNITEXIST, OpResult.FAIL_TYPE.UNITNOEXIST);

        public List<UnitOpResult> AddUnit(List<Unit> list, int cid)
        {
            // Both validators are called before Both runs, so validateUnit runs even when the Src1
            // check fails. Only the Src1 result is returned in that case.
            return store.Add(list, cid, e => Both(advancedOperator.validatePlanSrc1(e.Src1), advancedOperator.validateUnit(e.Des2)));
        }

        public List<UnitOpResult> UpdateUnit(List<Unit> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<UnitOpResult> DeleteUnit(List<Unit> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<Unit> GetUnitByPlanId(int cid, int accid, string src1)
        {
            return store.GetLive(cid, accid, src1);
        }

        private static OpResult Both(OpResult first, OpResult second)
        {
            // Returns first if it failed, otherwise second. For example, (FAIL, OK) yields the
            // Src1 failure and (OK, FAIL) yields the Des2 failure.
            return first.code == OpResult.STATUS.FAIL ? first : second;
        }
    }
}
