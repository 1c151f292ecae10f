/*
 * Each public method forwards to one LevelStore. The store is set up for the plan table, its
 * account parent table and three child tables. Only AddPlan adds a per-item check, which is built
 * from the plan's Des1.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Search plans (AD_BASE.AD1) of an account; a delete also marks the plan's units, keywords and ideas.
    /// </summary>
    public class PlanOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        /// <summary>
        /// The arguments are: the table, level number 1, the parent table, the child tables, and
        /// the two plan fail types that the store is given for an existing or a missing plan.
        /// </summary>
        private readonly LevelStore<Plan, PlanOpResult> store = new LevelStore<Plan, PlanOpResult>("AD_BASE.AD1", 1, "AD_BASE.Account", new[] { "AD_BASE.AD2", "AD_BASE.AD3", "AD_BASE.Idea" }, OpResult.FAIL_TYPE.PLANEXIST, OpResult.FAIL_TYPE.PLANNOEXIST);

        public List<PlanOpResult> AddPlan(List<Plan> list, int cid)
        {
            return store.Add(list, cid, e => advancedOperator.validatePlan(e.Des1));
        }

        public List<PlanOpResult> UpdatePlan(List<Plan> list, int cid)
        {
            return store.Update(list, cid);
        }

        public List<PlanOpResult> DeletePlan(List<Plan> list, int cid)
        {
            return store.Delete(list, cid);
        }

        public List<Plan> GetPlanByAccid(int cid, int accid)
        {
            return store.GetLive(cid, accid);
        }
    }
}
