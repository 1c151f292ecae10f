/*
 * Wraps a level-2 LevelStore on AD_BASE.GdtAD2 for GDT units. An add requires a live GdtAD1 plan
 * with the unit's src1. A delete cascades the soft delete to the GdtAD3 rows under the same src1
 * and src2.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// GDT (广点通) units (AD_BASE.GdtAD2) under a plan's src1; a delete also marks the unit's creatives.
    /// </summary>
    public class GdtUnitOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<GdtUnit, GdtUnitOpResult> store = new LevelStore<GdtUnit, GdtUnitOpResult>("AD_BASE.GdtAD2", 2, "AD_BASE.GdtAD1", new[] { "AD_BASE.GdtAD3" }, OpResult.FAIL_TYPE.UNITEXIST, OpResult.FAIL_TYPE.UNITNOEXIST);

        public List<GdtUnitOpResult> AddGdtUnit(List<GdtUnit> list, int cid)
        {
            // validatePlanSrc1 checks only the src1 value; the plan's existence is checked
            // afterwards against the database.
            return store.Add(list, cid, e => advancedOperator.validatePlanSrc1(e.src1));
        }

        public List<GdtUnitOpResult> UpdateUnit(List<GdtUnit> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<GdtUnitOpResult> DeleteUnit(List<GdtUnit> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<GdtUnit> GetUnitByPlanId(int cid, int accid, string src1)
        {
            return store.GetLive(cid, accid, src1);
        }

        public GdtUnit GetUnitBySeId(int cid, int accid, string src1, string seid)
        {
            // The arguments are reordered because GetBySeid takes the parent srcs as trailing
            // params. The lookup also reaches pause=-1 rows but prefers live ones.
            return store.GetBySeid(cid, accid, seid, src1);
        }
    }
}
