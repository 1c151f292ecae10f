/*
 * Routes DSP unit adds, updates, deletes and lookups to a level-2 LevelStore over AD_BASE.DSP2.
 * Its parent check runs against live AD_BASE.DSP1 rows, and its deletes also soft-delete the
 * matching AD_BASE.DSP3 rows.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// DSP units (AD_BASE.DSP2) under a plan's src1; a delete also marks the unit's creatives.
    /// </summary>
    public class DspUnitOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<DspUnit, DspUnitOpResult> store = new LevelStore<DspUnit, DspUnitOpResult>("AD_BASE.DSP2", 2, "AD_BASE.DSP1", new[] { "AD_BASE.DSP3" }, OpResult.FAIL_TYPE.UNITEXIST, OpResult.FAIL_TYPE.UNITNOEXIST);

        public List<DspUnitOpResult> AddDspUnit(List<DspUnit> list, int cid)
        {
            // Validation looks only at the src1 value via validatePlanSrc1; whether that plan
            // exists is checked afterwards by LevelStore.CheckParent.
            return store.Add(list, cid, e => advancedOperator.validatePlanSrc1(e.src1));
        }

        public List<DspUnitOpResult> UpdateUnit(List<DspUnit> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<DspUnitOpResult> DeleteUnit(List<DspUnit> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<DspUnit> GetUnitByPlanId(int cid, int accid, string src1)
        {
            // src1 narrows the live units down to one plan.
            return store.GetLive(cid, accid, src1);
        }
    }
}
