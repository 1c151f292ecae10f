/*
 * Drives Feed plans through a level-1 LevelStore on AD_BASE.FeedAD1. An add needs an account row
 * with deleteflag=0 in AD_BASE.Account. A delete soft-deletes the plan, then its live rows in
 * FeedAD2 and FeedAD3 that share its cid, accid and src1.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Baidu Feed plans (AD_BASE.FeedAD1) of an account; a delete also marks the plan's units and creatives.
    /// </summary>
    public class FeedPlanOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<FeedPlan, FeedPlanOpResult> store = new LevelStore<FeedPlan, FeedPlanOpResult>("AD_BASE.FeedAD1", 1, "AD_BASE.Account", new[] { "AD_BASE.FeedAD2", "AD_BASE.FeedAD3" }, OpResult.FAIL_TYPE.PLANEXIST, OpResult.FAIL_TYPE.PLANNOEXIST);

        public List<FeedPlanOpResult> AddFeedPlan(List<FeedPlan> list, int cid)
        {
            // The plan name Des1 is what gets validated; a level-1 add has no parent src to check.
            return store.Add(list, cid, e => advancedOperator.validateFeedPlan(e.Des1));
        }

        public List<FeedPlanOpResult> UpdatePlan(List<FeedPlan> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<FeedPlanOpResult> DeletePlan(List<FeedPlan> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<FeedPlan> GetPlanByAccid(int cid, int accid)
        {
            // No src arguments are passed, so every live plan of the account is returned, in id
            // order.
            return store.GetLive(cid, accid);
        }
    }
}
