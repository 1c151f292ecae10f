/*
 * Runs keyword operations on AD_BASE.AD3 through a level-3 LevelStore under AD_BASE.AD2 units. If
 * Keyword exposes a matchtype member, the store compares names by des3 and matchtype together and
 * never treats an add as a duplicate by seid. An add must pass both the unit check and the keyword
 * text check first.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Search keywords (AD_BASE.AD3) under a unit's src1+src2; the name is des3 with its match type.
    /// </summary>
    public class KeywordOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<Keyword, KeywordOpResult> store = new LevelStore<Keyword, KeywordOpResult>("AD_BASE.AD3", 3, "AD_BASE.AD2", new string[0], OpResult.FAIL_TYPE.KEYWORDEXIST, OpResult.FAIL_TYPE.KEYWORDNOEXIST);

        public List<KeywordOpResult> AddKeyword(List<Keyword> list, int cid)
        {
            // Both validators run up front; the first failure is kept, and otherwise the keyword
            // check's result decides.
            return store.Add(list, cid, e => Both(advancedOperator.validateUnitSrc2Keyword(e.Src2), advancedOperator.validateKeyword(e.Des3)));
        }

        public List<KeywordOpResult> UpdateKeyword(List<Keyword> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<KeywordOpResult> DeleteKeyword(List<Keyword> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<Keyword> GetKeywordByUnitId(int cid, int accid, string src1, string src2)
        {
            return store.GetLive(cid, accid, src1, src2);
        }

        public Keyword BuildKeyword(MySqlDataReader reader)
        {
            // Exposes the store's reflection-based row mapping, so keyword rows read elsewhere
            // come out the same as those read by this operator.
            return store.Build(reader);
        }

        private static OpResult Both(OpResult first, OpResult second)
        {
            // If the unit check failed, its result is returned even when the keyword check also
            // failed.
            return first.code == OpResult.STATUS.FAIL ? first : second;
        }
    }
}
