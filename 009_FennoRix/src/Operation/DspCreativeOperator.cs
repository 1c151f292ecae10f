/*
 * Passes DSP creative adds and updates to a level-3 LevelStore over AD_BASE.DSP3, with
 * AD_BASE.DSP2 as the parent table and no child tables.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// DSP creatives (AD_BASE.DSP3) under a unit's src1+src2, matched by seid, else by des3.
    /// </summary>
    public class DspCreativeOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<DspCreative, DspCreativeOpResult> store = new LevelStore<DspCreative, DspCreativeOpResult>("AD_BASE.DSP3", 3, "AD_BASE.DSP2", new string[0], OpResult.FAIL_TYPE.IDEAEXIST, OpResult.FAIL_TYPE.IDEANOEXIST);

        public List<DspCreativeOpResult> AddCreative(List<DspCreative> list, int cid)
        {
            // Each item is first checked with validateUnitSrc2Creative on its src2. A failing item
            // gets that result back and is neither parent-checked nor inserted.
            return store.Add(list, cid, e => advancedOperator.validateUnitSrc2Creative(e.src2));
        }

        public List<DspCreativeOpResult> UpdateCreative(List<DspCreative> list, int cid)
        {
            return store.Update(list, cid);
        }
    }
}
