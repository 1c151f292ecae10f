/*
 * Hands Feed creative adds and updates to a level-3 LevelStore over AD_BASE.FeedAD3, with
 * AD_BASE.FeedAD2 as the parent whose live row must exist.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using FennoRix.Util;
using MySql.Data.MySqlClient;

namespace FennoRix.Operation
{
    /// <summary>
    /// Baidu Feed creatives (AD_BASE.FeedAD3) under a unit's src1+src2, matched by seid, else by des3.
    /// </summary>
    public class FeedCreativeOperator
    {
        private readonly AdvancedOperator advancedOperator = new AdvancedOperator();
        private readonly LevelStore<FeedCreative, FeedCreativeOpResult> store = new LevelStore<FeedCreative, FeedCreativeOpResult>("AD_BASE.FeedAD3", 3, "AD_BASE.FeedAD2", new string[0], OpResult.FAIL_TYPE.IDEAEXIST, OpResult.FAIL_TYPE.IDEANOEXIST);

        public List<FeedCreativeOpResult> AddCreative(List<FeedCreative> list, int cid)
        {
            // Only Src2 is validated here; a failure ends that item before any database access.
            return store.Add(list, cid, e => advancedOperator.validateUnitSrc2Creative(e.Src2));
        }

        public List<FeedCreativeOpResult> UpdateCreative(List<FeedCreative> list, int cid)
        {
            return store.Update(list, cid);
        }
    }
}
