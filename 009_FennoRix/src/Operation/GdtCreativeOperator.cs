using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// GDT creatives (AD_BASE.GdtAD3) under a unit's src1+src2, matched by seid, else by des3.
    /// </summary>
    public class GdtCreativeOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<GdtCreative, GdtCreativeOpResult> store = new LevelStore<GdtCreative, GdtCreativeOpResult>("AD_BASE.GdtAD3", 3, "AD_BASE.GdtAD2", new string[0], OpResult.FAIL_TYPE.IDEAEXIST, OpResult.FAIL_TYPE.IDEANOEXIST);

        public List<GdtCreativeOpResult> AddCreative(List<GdtCreative> list, int cid)
        {
            return store.Add(list, cid, e => advancedOperator.validateUnitSrc2Creative(e.src2));
        }

        public List<GdtCreativeOpResult> UpdateCreative(List<GdtCreative> list, int cid)
        {
            return store.Update(list, cid);
        }

        /// <summary>Inserts the creative as given, without the account, unit and name checks.</summary>
        public GdtCreativeOpResult addCreativeSpecific(int cid, GdtCreative creative)
        {
            return store.Insert(cid, creative);
        }

        public GdtCreative GetCreativeBySeid(int cid, int accid, string seid)
        {
            return store.GetBySeid(cid, accid, seid);
        }
    }
}
