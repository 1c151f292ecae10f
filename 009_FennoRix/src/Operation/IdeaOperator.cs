/*
 * Sends search idea operations to a level-3 LevelStore on AD_BASE.Idea under AD_BASE.AD2 units. An
 * add must pass both a unit-src2 check and a title check before the parent and duplicate checks
 * run.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Search ideas (AD_BASE.Idea) under a unit's src1+src2; an idea is matched by seid, else by its title des3.
    /// </summary>
    public class IdeaOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<Idea, IdeaOpResult> store = new LevelStore<Idea, IdeaOpResult>("AD_BASE.Idea", 3, "AD_BASE.AD2", new string[0], OpResult.FAIL_TYPE.IDEAEXIST, OpResult.FAIL_TYPE.IDEANOEXIST);

        public List<IdeaOpResult> AddNewIdea(List<Idea> list, int cid)
        {
            // Both validations run before either result is looked at; Both then returns the first
            // failure, otherwise the second result.
            return store.Add(list, cid, e => Both(advancedOperator.validateUnitSrc2Idea(e.Src2), advancedOperator.validateIdeaDes3(e.Des3)));
        }

        public List<IdeaOpResult> UpdateNewIdea(List<Idea> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<IdeaOpResult> DeleteIdea(List<Idea> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<Idea> GetIdeaByUnitId(int cid, int accid, string src1, string src2)
        {
            return store.GetLive(cid, accid, src1, src2);
        }

        public Idea BuildIdea(MySqlDataReader reader)
        {
            // Lets other code map a reader row onto an Idea with the same column-to-member rules
            // that LevelStore uses for its own queries.
            return store.Build(reader);
        }

        private static OpResult Both(OpResult first, OpResult second)
        {
            // A failed first result wins even if the second also failed; otherwise the second
            // result is returned, whether success or failure.
            return first.code == OpResult.STATUS.FAIL ? first : second;
        }
    }
}
