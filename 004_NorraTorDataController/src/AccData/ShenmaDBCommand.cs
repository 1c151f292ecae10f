/*
 * Writes batches of downloaded advertising entities into a SQLite database opened with a password:
 * plans, units, keywords, creatives, sublinks, phone entries, and Android and iOS app entries.
 * Each batch becomes one parameterized INSERT per new entity, and all of a batch's INSERTs go to
 * the database in a single sqlite.Transaction call. Four instance dictionaries record which
 * composite keys have already been queued, so entities seen in earlier calls are skipped until
 * ClearCache empties them. When flag is 1, the child-level methods build placeholder parent plans
 * and units from default settings and hand them to AddPlanToDB and AddUnitToDB. Those parent
 * transactions run before the child's own transaction. Exceptions raised inside a batch are
 * logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Common.Config;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Function;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 神马
    /// </summary>
    class ShenmaDBCommand : AGAccDBCommand
    {
        /// <summary>
        /// Acts as a set of "accid_planid" keys: each value equals its key. A plan is added when
        /// its INSERT is queued, and the entry lasts as long as this object, so it spans calls. It
        /// is the only check that stops a plan from being inserted twice. The child methods also
        /// read it to decide whether a unit's plan is already known.
        /// </summary>
        Dictionary<string, string> planIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Acts as a set of "accid_planid_unitid" keys for units already queued. addUnit fills it.
        /// The keyword, creative, sublink, phone and app methods read it to decide whether their
        /// parent unit exists or needs a placeholder.
        /// </summary>
        Dictionary<string, string> unitIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Acts as a set of four-part "accid_planid_unitid_keywordid" keys. Only addKeyword writes
        /// to it.
        /// </summary>
        Dictionary<string, string> keywordIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Shared by creatives, sublinks, phone entries and both kinds of app entry, so their keys
        /// all live in one namespace. For example, a sublink registered as "5_10_20_30" also blocks
        /// a phone entry whose account, plan, unit and phone ids give the same string. Creative
        /// keys carry an extra "_Temp" suffix.
        /// </summary>
        Dictionary<string, string> creativeIDDic = new Dictionary<string, string>();

        /// <summary>
        /// One database wrapper shared by every method on this instance. All transactions go
        /// through it.
        /// </summary>
        SQLite.SQLite sqlite = null;

        public ShenmaDBCommand()
        {
            // The connection is opened once, here, so every later Transaction call relies on the
            // object having been constructed successfully.
            sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }



        /// <summary>
        /// Queues an AD1-table INSERT for each plan that is not yet in planIDDic and commits them
        /// all in one transaction. The child methods also call it with placeholder plans they build
        /// themselves. Items are cast to PlanInfo by the foreach, so any other OperateInfo subtype
        /// in the list throws an InvalidCastException, which the catch below handles.
        /// </summary>
        public override void AddPlanToDB(List<OperateInfo> planList)
        {
            // An empty list returns before any work. This check sits outside the try, so a null
            // list throws NullReferenceException straight to the caller instead of being logged.
            if (planList.Count <= 0) return;

            int accid = -1;
            int pause = -1;
            int negativeWordsCount = -1;
            int exactNegativeWordsCount = -1;
            int showProb = 1;

            long planid = -1;
            double budget = -1;
            string tableName = null;
            string name = null;
            string neg = null;
            string exact_neg = null;
            string sql_plan = null;
            string accid_planid = null;
            string regionTarget = null;
            string schedule = null;
            string excludeIp = null;
            string status = string.Empty;
            // This cache lives only for this call. It is passed to getTableName together with the
            // account id, so lookups can be reused across plans of the same account within this
            // batch.
            Dictionary<int, string> tableCache = new Dictionary<int, string>();

            // sqls and pars are parallel lists: the statement at index i runs with the parameter
            // array at index i. They must always be appended together, which is why every add path
            // below adds to both.
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            SQLiteParameter[] par = null;
            try
            {
                foreach (PlanInfo plan in planList)
                {
                    // Checks two levels. The media id must exist before its inner dictionary is
                    // indexed, and the account name must be registered under that media. Plans for
                    // accounts not in the tree are dropped without a log entry.
                    if (!AccTreeData.AccNameDic.ContainsKey(plan.MediaID) || !AccTreeData.AccNameDic[plan.MediaID].ContainsKey(plan.AccName))
                        continue;
                    // A negative account id means the account could not be resolved, so the plan
                    // is skipped.
                    accid = AGAPICache.GetAccID(plan.MediaID, plan.AccName);
                    if (accid < 0) continue;


                    // "AD1" selects the plan table; the other methods use "AD2" for units, "AD3"
                    // for keywords, "Idea" for creatives, and so on. The returned name is joined
                    // directly into the SQL text, because table names cannot be bound as
                    // parameters.
                    tableName = getTableName(tableCache, accid, "AD1");

                    // A non-numeric plan ID is stored as src1 = 0. The dedupe key further down
                    // uses the raw string, though, so two different non-numeric IDs still produce
                    // two rows, both with src1 0.
                    if (!long.TryParse(plan.ID, out planid)) planid = 0;
                    name = plan.Name;
                    // If the budget fails to parse it becomes 0, and the positive-value check
                    // below then stores it as NULL. For example, "abc", "0" and "-5" all end up
                    // NULL, while "300.5" is stored as 300.5.
                    if (!double.TryParse(plan.Budget, out budget)) budget = 0;
                    pause = 0;

                    // The comparison ignores case, so "True" and "TRUE" give 1. Any other text,
                    // including "1", gives 0. A null Pause throws here, which ends the loop and
                    // goes to the catch, so nothing from this batch is committed.
                    if (plan.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    neg = plan.NegativeWords;
                    exact_neg = plan.ExactNegativeWords;
                    negativeWordsCount = plan.NegativeWordsCount;
                    exactNegativeWordsCount = plan.ExactNegativeWordsCount;
                    regionTarget = plan.RegionTarget;
                    schedule = plan.Schedule;
                    showProb = plan.ShowProb;
                    excludeIp = plan.ExcludeIp;
                    status = plan.Status;


                    // The key is built from the raw ID string, not the parsed number. For example,
                    // accid 12 and plan.ID "3456" give "12_3456", while "03456" would count as a
                    // different plan.
                    accid_planid = accid + "_" + plan.ID;
                    // Only the first occurrence of a key is queued. Later duplicates in this list,
                    // and plans queued by earlier calls on this instance, produce no statement.
                    if (!planIDDic.ContainsKey(accid_planid))
                    {
                        sql_plan = "INSERT INTO " + tableName +
                            " (cid ,accid ,src1,des1,budget,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,regionTarget,schedule,showProb,excludeIp,status,negativeReason)"
                           + " VALUES (@cid ,@accid ,@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@regionTarget,@schedule,@showProb,@excludeIp,@status,@negativeReason)";
                        sqls.Add(sql_plan);

                        par = new SQLiteParameter[16];
                        // Every row is stamped with the current user's CID, so all rows in a batch
                        // share the same cid value.
                        par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
                        par[1] = new SQLiteParameter("accid", accid);
                        par[2] = new SQLiteParameter("src1", planid);
                        par[3] = new SQLiteParameter("des1", name);
                        // Only a positive budget is stored. Zero, negative and unparsable budgets
                        // are written as a database NULL.
                        if (budget > 0)
                            par[4] = new SQLiteParameter("budget", budget);
                        else
                            par[4] = new SQLiteParameter("budget", null);
                        par[5] = new SQLiteParameter("pause", pause);
                        par[6] = new SQLiteParameter("negativeWords", neg);
                        par[7] = new SQLiteParameter("exactNegativeWords", exact_neg);
                        par[8] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
                        par[9] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
                        par[10] = new SQLiteParameter("regionTarget", regionTarget);
                        par[11] = new SQLiteParameter("schedule", schedule);
                        par[12] = new SQLiteParameter("showProb", showProb);
                        par[13] = new SQLiteParameter("excludeIp", excludeIp);
                        par[14] = new SQLiteParameter("status", status);
                        par[15] = new SQLiteParameter("negativeReason", plan.NegativeReason);
                        pars.Add(par);

                        // The key is recorded as soon as the INSERT is queued, before the
                        // transaction runs. A later duplicate in this same loop is then skipped,
                        // and child methods in later calls treat the plan as existing.
                        planIDDic.Add(accid_planid, accid_planid);
                    }

                }
                // All queued INSERTs go to the database in one Transaction call. If every plan was
                // filtered out or already known, it is still called, with empty arrays.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                // The error is logged and dropped, so the caller cannot tell success from failure.
                // When this method runs as a nested parent insert, a failure here does not stop
                // the child method's own transaction.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // The finally block runs after success and after a caught failure alike. Setting
                // the parameter planList to null only clears this method's copy of the reference;
                // the caller's list is unchanged. GC.Collect forces a full collection after every
                // batch.
                tableCache = null;
                planList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Queues an AD2-table INSERT for each new unit. With flag 1, a unit whose plan is not in
        /// planIDDic is still inserted, and a placeholder plan is built for it. With any other flag
        /// value, such units are dropped. Placeholder plans go through AddPlanToDB, in their own
        /// transaction, before the units' transaction.
        /// </summary>
        public override void AddUnitToDB(List<OperateInfo> unitList, int flag)
        {
            if (unitList.Count <= 0) return;
            string tableName = string.Empty;
            string status = string.Empty;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid;
                string name;
                double maxPrice;
                int pause;
                string negativeWord, exactNegativeWord;
                int negativeWordCount, exactNegativeWordCount;
                string accid_planid, accid_planid_unitid;

                foreach (UnitInfo ui in unitList)
                {
                    // Units are dropped here when their media or account is not in the account
                    // tree, checking the media id first and then the account name.
                    if (!AccTreeData.AccNameDic.ContainsKey(ui.MediaID) || !AccTreeData.AccNameDic[ui.MediaID].ContainsKey(ui.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(ui.MediaID, ui.AccName);
                    if (accid < 0) continue;

                    // "AD2" selects the unit table for this account. The name is joined into the
                    // INSERT text by addUnit.
                    tableName = getTableName(tableCache, accid, "AD2");


                    planid = 0;
                    // A PID that fails to parse gives src1 = 0. The raw PID string is still used
                    // in the dedupe keys below.
                    if (!long.TryParse(ui.PID, out planid))
                        planid = 0;

                    unitid = 0;
                    // A unit ID that fails to parse gives src2 = 0.
                    if (!long.TryParse(ui.ID, out unitid))
                        unitid = 0;

                    name = ui.Name;

                    maxPrice = 0;
                    // A max price that fails to parse becomes 0, and addUnit turns that into NULL.
                    if (!double.TryParse(ui.MaxPrice, out maxPrice))
                        maxPrice = 0;

                    pause = 0;
                    // Only a case-insensitive "true" pauses the unit; every other value gives 0.
                    if (ui.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    negativeWord = ui.NegativeWords;
                    exactNegativeWord = ui.ExactNegativeWords;
                    negativeWordCount = ui.NegativeWordsCount;
                    exactNegativeWordCount = ui.ExactNegativeWordsCount;

                    status = ui.Status;

                    // Keys are built from raw strings. For example, accid 12, PID "3456" and ID
                    // "78" give "12_3456" for the plan and "12_3456_78" for the unit.
                    accid_planid = accid + "_" + ui.PID;
                    accid_planid_unitid = accid + "_" + ui.PID + "_" + ui.ID;

                    // Runs when the plan is unknown and flag is 1. A placeholder plan is queued,
                    // using the unit's plan id and plan name and the media's default budget and
                    // pause. The unit itself is queued right away inside this branch. Its plan
                    // only reaches planIDDic later, when AddPlanToDB runs, so the check below
                    // stays false for this unit and it is not queued twice.
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = ui.AccName;
                        planInfo.MediaID = ui.MediaID;
                        planInfo.ID = ui.PID;
                        planInfo.Name = ui.PlanName;
                        // Budget and Pause are set as strings because AddPlanToDB parses them
                        // back: the budget with double.TryParse, and the pause by a
                        // case-insensitive comparison with "true".
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(ui.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(ui.MediaID).ToString();
                        // Several units under the same unknown plan each add a placeholder here.
                        // AddPlanToDB later removes the duplicates through planIDDic, so three
                        // such units give one plan row.
                        planAddList.Add(planInfo);
                        if (!unitIDDic.ContainsKey(accid_planid_unitid))
                            addUnit(tableName, sqls, pars, accid_planid_unitid, accid, planid, unitid, name, maxPrice, pause,
                                negativeWord, exactNegativeWord, negativeWordCount, exactNegativeWordCount, status,ui.ADPlatformOS, ui.NegativeReason);
                    }

                    // The plan is already known, so the unit is queued if it is new. If flag is
                    // not 1 and the plan is unknown, neither branch runs and the unit is dropped
                    // without a log entry.
                    if (planIDDic.ContainsKey(accid_planid))
                    {
                        if (!unitIDDic.ContainsKey(accid_planid_unitid))
                        {
                            addUnit(tableName, sqls, pars, accid_planid_unitid, accid, planid, unitid, name, maxPrice, pause,
                                          negativeWord, exactNegativeWord, negativeWordCount, exactNegativeWordCount, status, ui.ADPlatformOS, ui.NegativeReason);
                        }
                    }
                }
                // The placeholder plans are committed by AddPlanToDB in a separate transaction,
                // before this method's own transaction runs. That inner call catches its own
                // errors, so a failure there does not stop the unit inserts.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                }

                // One transaction holds every unit INSERT queued by both branches above. It is
                // called even when nothing was queued.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown. The finally block below then drops the local
                // references and forces a collection.
                CLLog.Error("AddUnitToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }

        }

        /// <summary>
        /// Appends one unit INSERT and its 14 parameters to the caller's parallel lists, then
        /// records the key in unitIDDic. Dictionary.Add throws on a key that is already present, so
        /// every caller checks unitIDDic first. src1 holds the plan id, src2 the unit id and des2
        /// the name.
        /// </summary>
        private void addUnit(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid, int accid, long src1, long src2, string des2, double maxPrice,
            int pause, string negativeWords, string exactNegativeWords, int negativeWordsCount, int exactNegativeWordsCount, string status, int adPlatformOS, string negativeReason)
        {
            // The table name is concatenated into the SQL text; all values are passed as
            // parameters.
            string sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,status,adPlatformOS,negativeReason)" +
                " VALUES (@cid ,@accid ,@src1,@src2,@des2,@maxPrice,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@status,@adPlatformOS,@negativeReason)";
            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[14];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("des2", des2);
            // A positive max price is stored as given. Zero, negative or unparsable prices become
            // NULL; for example, "1.5" is stored as 1.5 and "0" as NULL.
            if (maxPrice > 0)
                par[5] = new SQLiteParameter("maxPrice", maxPrice);
            else
                par[5] = new SQLiteParameter("maxPrice", null);
            par[6] = new SQLiteParameter("pause", pause);
            par[7] = new SQLiteParameter("negativeWords", negativeWords);
            par[8] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
            par[9] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
            par[10] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
            par[11] = new SQLiteParameter("status", status);
            par[12] = new SQLiteParameter("adPlatformOS", adPlatformOS);
            par[13] = new SQLiteParameter("negativeReason", negativeReason);
            pars.Add(par);
            // The key is recorded at queue time, so a second keyword or creative in the same batch
            // already sees this unit as existing.
            unitIDDic.Add(accid_planid_unitid, accid_planid_unitid);
        }



        /// <summary>
        /// Queues an AD3-table INSERT for each new keyword. With flag 1, it builds placeholder
        /// plans and units for parents that are not yet known. The keyword is inserted either when
        /// its unit is new and flag is 1, or when its unit is already in unitIDDic. Placeholder
        /// plans, then placeholder units, are committed before this method's own transaction.
        /// </summary>
        public override void AddKeywordToDB(List<OperateInfo> keywordList, int flag)
        {
            if (keywordList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();

            try
            {
                int accid;
                long planid, unitid, keywordid;
                string name, url;
                string matchType;
                double price;
                string destinationUrl, trackingUrl;
                int pause, quality;
                string accid_planid, accid_planid_unitid, accid_planid_unitid_keywordID;
                string status;
                foreach (KeyWordInfo ki in keywordList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(ki.MediaID) || !AccTreeData.AccNameDic[ki.MediaID].ContainsKey(ki.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(ki.MediaID, ki.AccName);
                    if (accid < 0) continue;

                    // "AD3" selects the keyword table for this account.
                    tableName = getTableName(tableCache, accid, "AD3");



                    planid = 0;
                    // Each of the three ids falls back to 0 if parsing fails. The dedupe keys
                    // still use the original strings.
                    if (!long.TryParse(ki.PID, out planid))
                        planid = 0;

                    unitid = 0;
                    if (!long.TryParse(ki.UID, out unitid))
                        unitid = 0;

                    keywordid = 0;
                    if (!long.TryParse(ki.ID, out keywordid))
                        keywordid = 0;

                    name = ki.Name;
                    matchType = ki.MatchType;

                    price = 0;
                    // A price that fails to parse becomes 0, which addKeyword stores as NULL.
                    if (!double.TryParse(ki.Price, out price))
                        price = 0;
                    destinationUrl = ki.MobileDestinationUrl;
                    trackingUrl = ki.MobileURL;
                    // When MobileURL is null or empty, the tracking value is taken from the
                    // destination URL after passing it through DecodeURL. When MobileURL has a
                    // value, it is used unchanged.
                    if (string.IsNullOrEmpty(trackingUrl)) trackingUrl = NorraTor.Common.Function.DecodeURL(destinationUrl);

                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (ki.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    quality = -1;
                    // int.TryParse writes 0 to its out argument when parsing fails, so an
                    // unparsable Quality is stored as 0, not as the -1 assigned just before.
                    int.TryParse(ki.Quality, out quality);

                    status = ki.Status;


                    accid_planid = accid + "_" + ki.PID;
                    accid_planid_unitid = accid + "_" + ki.PID + "_" + ki.UID;
                    // For example, accid 12, PID "3456", UID "78" and ID "901" give the keys
                    // "12_3456", "12_3456_78" and "12_3456_78_901".
                    accid_planid_unitid_keywordID = accid + "_" + ki.PID + "_" + ki.UID + "_" + ki.ID;

                    // Runs when the plan is unknown and flag is 1. A placeholder plan is queued
                    // with the media's default budget and pause, and AddPlanToDB removes repeated
                    // placeholders later.
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = ki.AccName;
                        planInfo.MediaID = ki.MediaID;
                        planInfo.ID = ki.PID;
                        planInfo.Name = ki.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(ki.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(ki.MediaID).ToString();
                        planAddList.Add(planInfo);

                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued,
                    // and the keyword is inserted at once. The placeholder only enters unitIDDic
                    // when AddUnitToDB runs after the loop, so the check below stays false for
                    // this keyword and it is not queued a second time.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = ki.AccName;
                        unitInfo.MediaID = ki.MediaID;
                        unitInfo.PID = ki.PID;
                        unitInfo.PlanName = ki.PlanName;
                        unitInfo.ID = ki.UID;
                        unitInfo.Name = ki.UnitName;
                        // The media's default max price is used here; AddUnitToDB parses it back
                        // and stores NULL if it is not positive.
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(ki.MediaID).ToString();
                        unitAddList.Add(unitInfo);
                        if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                            addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, accid, planid, unitid, keywordid, name, matchType, price, trackingUrl, destinationUrl, pause, quality, status, ki.NegativeReason);
                    }
                    // The unit is known, either from an earlier call or because it was queued
                    // earlier in this batch. The keyword is inserted if its four-part key is new.
                    // With flag other than 1, keywords whose unit is unknown are dropped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                        {
                            addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, accid, planid, unitid, keywordid, name, matchType, price, trackingUrl, destinationUrl, pause, quality, status, ki.NegativeReason);


                        }
                    }
                }
                // Plans must be committed before units. When AddUnitToDB runs next, every
                // placeholder plan is already in planIDDic, so its own placeholder plan list stays
                // empty and each unit goes through its "plan known" branch.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                // The keyword transaction runs last, after the parent rows committed by the two
                // calls above.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());


            }
            catch (Exception e)
            {
                // Logged only. Any parent rows already committed by the nested calls remain in the
                // database.
                CLLog.Error("AddKeywordToDB()时发生错误！", e);

            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                keywordList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Appends one keyword INSERT with 14 bound parameters; the temp column is written as the
        /// literal 0, not a parameter. The key is then recorded in keywordIDDic, whose Add call
        /// throws on a duplicate, so callers check the key first. The columns src1, src2 and src3
        /// hold the plan, unit and keyword ids.
        /// </summary>
        private void addKeyword(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_keywordID, int accid, long src1, long src2, long src3, string des3,
            string matchType, double price, string url, string trackingUrl, int pause, int quality, string status, string negativeReason)
        {
            string sql = "INSERT INTO " + tableName +
                " (cid, accid, src1, src2, src3, temp, des3, matchType, price, mobileURL, mobileDestinationUrl,pause, quality,status,negativeReason"
                + ")  VALUES (@cid, @accid, @src1, @src2, @src3, 0, @des3, @matchType, @price, @mobileURL, @mobileDestinationUrl, @pause, @quality,@status,@negativeReason"
                + ")";

            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[14];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("src3", src3);
            par[5] = new SQLiteParameter("des3", des3);
            par[6] = new SQLiteParameter("matchType", matchType);
            // Zero, negative or unparsable prices are stored as NULL; positive prices are stored
            // as given.
            if (price > 0)
                par[7] = new SQLiteParameter("price", price);
            else
                par[7] = new SQLiteParameter("price", null);
            // The url parameter fills mobileURL and the trackingUrl parameter fills
            // mobileDestinationUrl, matching the way the caller passes its arguments.
            par[8] = new SQLiteParameter("mobileURL", url);
            par[9] = new SQLiteParameter("mobileDestinationUrl", trackingUrl);
            par[10] = new SQLiteParameter("pause", pause);
            par[11] = new SQLiteParameter("quality", quality);
            par[12] = new SQLiteParameter("status", status);
            par[13] = new SQLiteParameter("negativeReason", negativeReason);
            pars.Add(par);
            keywordIDDic.Add(accid_planid_unitid_keywordID, accid_planid_unitid_keywordID);
        }

        /// <summary>
        /// Queues "Idea"-table INSERTs for creatives using the same parent rules as keywords:
        /// placeholder plans and units when flag is 1, and otherwise only creatives whose unit is
        /// already known. Dedupe goes through the shared creativeIDDic, using a five-part key that
        /// ends with Temp.
        /// </summary>
        public override void AddCreativeToDB(List<OperateInfo> creativeList, int flag)
        {
            //创意
            if (creativeList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid, creativeid;
                string name, description1;
                string mobileDestinationUrl;
                string mobileDisplayUrl;
                int pause;
                string accid_planid, accid_planid_unitid, accid_planid_unitid_creativeID;
                string status;
                foreach (CreativeInfo idea in creativeList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(idea.MediaID) || !AccTreeData.AccNameDic[idea.MediaID].ContainsKey(idea.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(idea.MediaID, idea.AccName);
                    if (accid < 0) continue;

                    // "Idea" selects the creative table for this account.
                    tableName = getTableName(tableCache, accid, "Idea");

                    planid = 0;
                    // Plan, unit and creative ids each fall back to 0 if parsing fails.
                    if (!long.TryParse(idea.PID, out planid))
                        planid = 0;
                    unitid = 0;
                    if (!long.TryParse(idea.UID, out unitid))
                        unitid = 0;

                    creativeid = 0;
                    if (!long.TryParse(idea.ID, out creativeid))
                        creativeid = 0;

                    name = idea.Name;
                    // Name is stored as des3 and Description1 as des4 by addCreative.
                    description1 = idea.Description1;

                    mobileDestinationUrl = idea.MobileDestinationUrl;
                    mobileDisplayUrl = idea.MobileDisplayUrl;


                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (idea.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    status = idea.Status;


                    accid_planid = accid + "_" + idea.PID;
                    accid_planid_unitid = accid + "_" + idea.PID + "_" + idea.UID;
                    // Temp affects only this dedupe key; addCreative always writes the temp column
                    // as literal 0. For example, accid 12, PID "3456", UID "78", ID "901" and Temp
                    // "1" give "12_3456_78_901_1", so the same creative with a different Temp gets
                    // a separate row.
                    accid_planid_unitid_creativeID = accid + "_" + idea.PID + "_" + idea.UID + "_" + idea.ID + "_" + idea.Temp;

                    // Runs when the plan is unknown and flag is 1. A placeholder plan is queued
                    // with the media's default budget and pause.
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = idea.AccName;
                        planInfo.MediaID = idea.MediaID;
                        planInfo.ID = idea.PID;
                        planInfo.Name = idea.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        planAddList.Add(planInfo);

                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued
                    // and the creative is inserted now. The unit is not yet in unitIDDic, so the
                    // block below skips this creative.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = idea.AccName;
                        unitInfo.MediaID = idea.MediaID;
                        unitInfo.PID = idea.PID;
                        unitInfo.PlanName = idea.PlanName;
                        unitInfo.ID = idea.UID;
                        unitInfo.Name = idea.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(idea.MediaID).ToString();
                        unitAddList.Add(unitInfo);
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                            addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, accid, planid, unitid, creativeid, name, description1, pause, status, mobileDestinationUrl,
                                 mobileDisplayUrl, idea.NegativeReason);
                    }
                    // Creatives under a known unit are inserted if their key is new. With flag
                    // other than 1, creatives under an unknown unit are dropped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                        {
                            addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, accid, planid, unitid, creativeid, name, description1, pause, status, mobileDestinationUrl,
                                mobileDisplayUrl, idea.NegativeReason);

                        }
                    }
                }
                // Parent plans, then parent units, are committed in their own transactions before
                // the creatives.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                CLLog.Error("AddCreativeToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                creativeList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Appends one creative INSERT with 12 parameters and records its key in creativeIDDic. The
        /// temp column is the literal 0 in the SQL text. Callers check the key first because
        /// Dictionary.Add throws on a duplicate.
        /// </summary>
        private void addCreative(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_creativeID, int accid, long src1, long src2, long src3,
            string des3, string des4, int pause, string status, string mobileDestinationUrl, string mobileDisplayUrl, string negativeReason)
        {
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,src3,temp,des3,des4,mobileDestinationUrl,mobileDisplayUrl,pause,status,negativeReason" +
                ") VALUES (@cid, @accid,@src1,@src2,@src3,0,@des3,@des4,@mobileDestinationUrl,@mobileDisplayUrl,@pause,@status,@negativeReason)";
            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[12];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("src3", src3);
            par[5] = new SQLiteParameter("des3", des3);
            par[6] = new SQLiteParameter("des4", des4);
            par[7] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            par[8] = new SQLiteParameter("mobileDisplayUrl", mobileDisplayUrl);
            par[9] = new SQLiteParameter("pause", pause);
            par[10] = new SQLiteParameter("status", status);
            par[11] = new SQLiteParameter("negativeReason", negativeReason);
            pars.Add(par);
            creativeIDDic.Add(accid_planid_unitid_creativeID, accid_planid_unitid_creativeID);
        }



        /// <summary>
        /// Queues "ADSUBLINK"-table INSERTs for sublink entries, following the same parent
        /// placeholder rules as keywords and creatives. Keys go into the shared creativeIDDic as
        /// four-part strings with no Temp suffix. The item properties use MediaId, PlanID, UnitID
        /// and SublinkId casing, unlike the other entity types.
        /// </summary>
        public void AddSublinkInfoToDB(List<OperateInfo> sublinkInfoList, int flag)
        {
            if (sublinkInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid, sublinkid;
                int pause;
                string accid_planid, accid_planid_unitid, accid_planid_unitid_sublinkID;
                string status;
                foreach (IdeaSubLinkInfo idea in sublinkInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(idea.MediaId) || !AccTreeData.AccNameDic[idea.MediaId].ContainsKey(idea.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(idea.MediaId, idea.AccName);
                    if (accid < 0) continue;

                    // "ADSUBLINK" selects the sublink table for this account.
                    tableName = getTableName(tableCache, accid, "ADSUBLINK");



                    planid = 0;
                    // Plan, unit and sublink ids each fall back to 0 if parsing fails.
                    if (!long.TryParse(idea.PlanID, out planid))
                        planid = 0;
                    unitid = 0;
                    if (!long.TryParse(idea.UnitID, out unitid))
                        unitid = 0;

                    sublinkid = 0;
                    if (!long.TryParse(idea.SublinkId, out sublinkid))
                        sublinkid = 0;


                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (idea.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    status = idea.Status;


                    accid_planid = accid + "_" + idea.PlanID;
                    accid_planid_unitid = accid + "_" + idea.PlanID + "_" + idea.UnitID;
                    // The sublink key has the same shape as phone and app keys, and all of them
                    // are checked against creativeIDDic. For example, accid 12, PlanID "3456",
                    // UnitID "78" and SublinkId "5" give "12_3456_78_5".
                    accid_planid_unitid_sublinkID = accid + "_" + idea.PlanID + "_" + idea.UnitID + "_" + idea.SublinkId;

                    // Runs when the plan is unknown and flag is 1. A placeholder plan is queued
                    // with the media's default budget and pause.
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = idea.AccName;
                        planInfo.MediaID = idea.MediaId;
                        planInfo.ID = idea.PlanID;
                        planInfo.Name = idea.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        planAddList.Add(planInfo);

                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued
                    // and the sublink is inserted at once. The block below is skipped for it
                    // because the unit only enters unitIDDic later.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = idea.AccName;
                        unitInfo.MediaID = idea.MediaId;
                        unitInfo.PID = idea.PlanID;
                        unitInfo.PlanName = idea.PlanName;
                        unitInfo.ID = idea.UnitID;
                        unitInfo.Name = idea.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(idea.MediaId).ToString();
                        unitAddList.Add(unitInfo);
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_sublinkID))
                            addSublinkInfo(tableName, sqls, pars, accid_planid_unitid_sublinkID, accid, planid, unitid,
                                sublinkid, idea.Sublinks, pause, status, idea.NegativeReason);
                    }
                    // Under a known unit, the sublink is inserted if its key is new. With flag
                    // other than 1, sublinks under unknown units are dropped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_sublinkID))
                        {
                            addSublinkInfo(tableName, sqls, pars, accid_planid_unitid_sublinkID, accid, planid, unitid,
                               sublinkid, idea.Sublinks, pause, status, idea.NegativeReason);

                        }
                    }
                }
                // Parent rows are committed before the sublink transaction, plans first so that
                // the unit call finds them already known.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                CLLog.Error("AddPhoneInfoToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                sublinkInfoList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Appends one sublink INSERT with 18 parameters and records its key in creativeIDDic. Up
        /// to five description/URL pairs are spread across fixed columns, and any unused slot is
        /// bound to NULL.
        /// </summary>
        private void addSublinkInfo(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_sublinkID, int accid, long src1, long src2,
            long sublinkid, SubLink[] sublinks, int pause, string status, string negativeReason)
        {
            string sql = "INSERT INTO " + tableName +
                " (cid, accid,src1,src2,sublinkid,subdes1,sublink1,subdes2,sublink2,subdes3,sublink3,subdes4,sublink4,subdes5,sublink5,pause,status,negativeReason"
                + ")"
                + " VALUES (@cid, @accid,@src1,@src2,@sublinkid,@subdes1,@sublink1,@subdes2,@sublink2,@subdes3,@sublink3,@subdes4,@sublink4,@subdes5,@sublink5,@pause,@status,@negativeReason" +
                ")";

            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[18];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("sublinkid", sublinkid);

            // For i from 1 to 5, pair i goes to parameter indices 3+2i and 4+2i. So i=1 fills
            // indices 5 and 6, and i=5 fills 13 and 14, right after sublinkid at index 4 and
            // before pause at 15. With two sublinks, pairs 1 and 2 are filled and pairs 3 to 5 are
            // NULL. Any entries past the fifth are ignored.
            for (int i = 1; i < 6; i++)
            {
                // A null array, a shorter array, or a null element at a position all bind NULL for
                // both columns of that pair.
                if (sublinks != null && sublinks.Length >= i && sublinks[i - 1] != null)
                {
                    par[3 + 2 * i] = new SQLiteParameter("subdes" + i, sublinks[i - 1].Description);
                    par[4 + 2 * i] = new SQLiteParameter("sublink" + i, sublinks[i - 1].DestinationUrl);
                }
                else
                {
                    par[3 + 2 * i] = new SQLiteParameter("subdes" + i, null);
                    par[4 + 2 * i] = new SQLiteParameter("sublink" + i, null);
                }
            }

            par[15] = new SQLiteParameter("pause", pause);
            par[16] = new SQLiteParameter("status", status);
            par[17] = new SQLiteParameter("negativeReason", negativeReason);
            pars.Add(par);
            // The key goes into the shared creativeIDDic, not a dictionary of its own.
            creativeIDDic.Add(accid_planid_unitid_sublinkID, accid_planid_unitid_sublinkID);
        }


        /// <summary>
        /// Queues "ADPHONE"-table INSERTs for phone entries, using the same parent placeholder
        /// rules and the shared creativeIDDic as sublinks. Each row stores the phone id and the
        /// PhoneNum string.
        /// </summary>
        public void AddPhoneInfoToDB(List<OperateInfo> phoneInfoList, int flag)
        {

            if (phoneInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid, phoneid;
                int pause;
                string accid_planid, accid_planid_unitid, accid_planid_unitid_phoneID;
                string status;

                foreach (IdeaPhoneInfo idea in phoneInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(idea.MediaId) || !AccTreeData.AccNameDic[idea.MediaId].ContainsKey(idea.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(idea.MediaId, idea.AccName);
                    if (accid < 0) continue;

                    // "ADPHONE" selects the phone table for this account.
                    tableName = getTableName(tableCache, accid, "ADPHONE");

                    planid = 0;
                    // Plan, unit and phone ids each fall back to 0 if parsing fails.
                    if (!long.TryParse(idea.PlanID, out planid))
                        planid = 0;
                    unitid = 0;
                    if (!long.TryParse(idea.UnitID, out unitid))
                        unitid = 0;

                    phoneid = 0;
                    if (!long.TryParse(idea.PhoneId, out phoneid))
                        phoneid = 0;


                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (idea.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    status = idea.Status;


                    accid_planid = accid + "_" + idea.PlanID;
                    accid_planid_unitid = accid + "_" + idea.PlanID + "_" + idea.UnitID;
                    // For example, accid 12, PlanID "3456", UnitID "78" and PhoneId "2" give
                    // "12_3456_78_2", which is checked against the same dictionary as sublinks and
                    // apps.
                    accid_planid_unitid_phoneID = accid + "_" + idea.PlanID + "_" + idea.UnitID + "_" + idea.PhoneId;
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = idea.AccName;
                        planInfo.MediaID = idea.MediaId;
                        planInfo.ID = idea.PlanID;
                        planInfo.Name = idea.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        planAddList.Add(planInfo);
                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued
                    // and the phone entry is inserted at once; it is skipped by the block below
                    // because its unit enters unitIDDic only after the loop.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = idea.AccName;
                        unitInfo.MediaID = idea.MediaId;
                        unitInfo.PID = idea.PlanID;
                        unitInfo.PlanName = idea.PlanName;
                        unitInfo.ID = idea.UnitID;
                        unitInfo.Name = idea.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(idea.MediaId).ToString();
                        unitAddList.Add(unitInfo);
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_phoneID))
                            addPhoneInfo(tableName, sqls, pars, accid_planid_unitid_phoneID, accid, planid, unitid, phoneid, idea.PhoneNum, pause, status, idea.NegativeReason);
                    }
                    // Under a known unit, the phone entry is inserted if its key is new.
                    // Otherwise, with flag not equal to 1, it is dropped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_phoneID))
                        {
                            addPhoneInfo(tableName, sqls, pars, accid_planid_unitid_phoneID, accid, planid, unitid, phoneid, idea.PhoneNum, pause, status, idea.NegativeReason);
                        }
                    }
                }
                // Placeholder plans and units are committed before the phone transaction.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                CLLog.Error("AddPhoneInfoToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                phoneInfoList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Appends one phone INSERT with nine parameters and records its key in creativeIDDic.
        /// PhoneNum is stored as the string it was given.
        /// </summary>
        private void addPhoneInfo(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_phoneID, int accid, long src1, long src2,
           long phoneid, string phonenum, int pause, string status, string negativeReason)
        {
            string sql = "INSERT INTO " + tableName +
                " (cid, accid,src1,src2,phoneid,phonenum,pause,status,negativeReason"
                + ")"
                + " VALUES (@cid, @accid,@src1,@src2,@phoneid,@phonenum,@pause,@status,@negativeReason" +
                ")";

            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[9];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("phoneid", phoneid);
            par[5] = new SQLiteParameter("phonenum", phonenum);
            par[6] = new SQLiteParameter("pause", pause);
            par[7] = new SQLiteParameter("status", status);
            par[8] = new SQLiteParameter("negativeReason", negativeReason);
            pars.Add(par);
            creativeIDDic.Add(accid_planid_unitid_phoneID, accid_planid_unitid_phoneID);
        }

        /// <summary>
        /// Queues "ANDROIDAPP"-table INSERTs for Android app entries, following the same parent
        /// placeholder rules as the other child types. The per-row work is done by the private
        /// overload that takes a table name and the two parallel lists.
        /// </summary>
        public void AddAndroidAppToDB(List<OperateInfo> appInfoList, int flag)
        {
            if (appInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid, appid;
                int pause;
                string accid_planid, accid_planid_unitid, accid_planid_unitid_appID;
                string status;

                foreach (NorraTor.Entity.AndroidApp app in appInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(app.MediaId) || !AccTreeData.AccNameDic[app.MediaId].ContainsKey(app.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(app.MediaId, app.AccName);
                    if (accid < 0) continue;

                    // "ANDROIDAPP" selects the Android app table for this account.
                    tableName = getTableName(tableCache, accid, "ANDROIDAPP");



                    planid = 0;
                    // Plan, unit and app ids each fall back to 0 if parsing fails.
                    if (!long.TryParse(app.PlanID, out planid))
                        planid = 0;
                    unitid = 0;
                    if (!long.TryParse(app.UnitID, out unitid))
                        unitid = 0;

                    appid = 0;
                    if (!long.TryParse(app.AppId, out appid))
                        appid = 0;


                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (app.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    status = app.Status;


                    accid_planid = accid + "_" + app.PlanID;
                    accid_planid_unitid = accid + "_" + app.PlanID + "_" + app.UnitID;
                    // For example, accid 12, PlanID "3456", UnitID "78" and AppId "9" give
                    // "12_3456_78_9", which is checked in the shared creativeIDDic.
                    accid_planid_unitid_appID = accid + "_" + app.PlanID + "_" + app.UnitID + "_" + app.AppId;
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = app.AccName;
                        planInfo.MediaID = app.MediaId;
                        planInfo.ID = app.PlanID;
                        planInfo.Name = app.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        planAddList.Add(planInfo);
                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued
                    // and the app row is inserted now; the block below skips it because the unit
                    // is not yet in unitIDDic.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = app.AccName;
                        unitInfo.MediaID = app.MediaId;
                        unitInfo.PID = app.PlanID;
                        unitInfo.PlanName = app.PlanName;
                        unitInfo.ID = app.UnitID;
                        unitInfo.Name = app.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                        unitAddList.Add(unitInfo);
                        // Overload resolution on this argument list selects the private row-level
                        // overload, not this public method, so this is not a recursive call.
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_appID))
                            this.AddAndroidAppToDB(tableName, sqls, pars, accid_planid_unitid_appID, accid, planid, unitid, appid, pause, status, app.AndroidAppName, app.AndroidChannelName);
                    }
                    // Under a known unit, the app is inserted if its key is new. With flag other
                    // than 1, apps under unknown units are dropped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_appID))
                        {
                            this.AddAndroidAppToDB(tableName, sqls, pars, accid_planid_unitid_appID, accid, planid, unitid, appid, pause, status, app.AndroidAppName, app.AndroidChannelName);
                        }
                    }
                }
                // Parent plans, then units, are committed before the app transaction.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                CLLog.Error("AddAppInfoToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                appInfoList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Queues "IOSAPP"-table INSERTs for iOS app entries, with the same parent placeholder
        /// rules and the shared creativeIDDic as the Android method. Unlike the Android path, no
        /// app name or channel fields are stored.
        /// </summary>
        public void AddIosAppToDB(List<OperateInfo> appInfoList, int flag)
        {
            if (appInfoList.Count <= 0) return;

            string tableName;
            Dictionary<int, string> tableCache = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> planAddList = new List<OperateInfo>();
            List<OperateInfo> unitAddList = new List<OperateInfo>();
            try
            {
                int accid;
                long planid, unitid, appid;
                int pause;

                string accid_planid, accid_planid_unitid, accid_planid_unitid_appID;
                string status;

                foreach (NorraTor.Entity.IosApp app in appInfoList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(app.MediaId) || !AccTreeData.AccNameDic[app.MediaId].ContainsKey(app.AccName))
                        continue;
                    accid = AGAPICache.GetAccID(app.MediaId, app.AccName);
                    if (accid < 0) continue;

                    // "IOSAPP" selects the iOS app table for this account.
                    tableName = getTableName(tableCache, accid, "IOSAPP");



                    planid = 0;
                    // Plan, unit and app ids each fall back to 0 if parsing fails.
                    if (!long.TryParse(app.PlanID, out planid))
                        planid = 0;
                    unitid = 0;
                    if (!long.TryParse(app.UnitID, out unitid))
                        unitid = 0;

                    appid = 0;
                    if (!long.TryParse(app.AppId, out appid))
                        appid = 0;


                    pause = 0;
                    // Only a case-insensitive "true" gives pause 1.
                    if (app.Pause.ToLower() == "true")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }

                    status = app.Status;


                    accid_planid = accid + "_" + app.PlanID;
                    accid_planid_unitid = accid + "_" + app.PlanID + "_" + app.UnitID;
                    // The key has the same four-part shape as Android app keys, and both are
                    // checked against creativeIDDic.
                    accid_planid_unitid_appID = accid + "_" + app.PlanID + "_" + app.UnitID + "_" + app.AppId;
                    if (!planIDDic.ContainsKey(accid_planid) && flag == 1)
                    {
                        PlanInfo planInfo = new PlanInfo();
                        planInfo.AccName = app.AccName;
                        planInfo.MediaID = app.MediaId;
                        planInfo.ID = app.PlanID;
                        planInfo.Name = app.PlanName;
                        planInfo.Budget = DefaultSettings.GetDefaultPlanBudget(planInfo.MediaID).ToString();
                        planInfo.Pause = DefaultSettings.GetDefaultPause(planInfo.MediaID).ToString();
                        planAddList.Add(planInfo);
                    }
                    // Runs when the unit is unknown and flag is 1. A placeholder unit is queued
                    // and the app row is inserted; the known-unit block below skips it within this
                    // call.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo unitInfo = new UnitInfo();
                        unitInfo.AccName = app.AccName;
                        unitInfo.MediaID = app.MediaId;
                        unitInfo.PID = app.PlanID;
                        unitInfo.PlanName = app.PlanName;
                        unitInfo.ID = app.UnitID;
                        unitInfo.Name = app.UnitName;
                        unitInfo.MaxPrice = DefaultSettings.GetDefaultMaxPrice(unitInfo.MediaID).ToString();
                        unitInfo.Pause = DefaultSettings.GetDefaultPause(unitInfo.MediaID).ToString();
                        unitAddList.Add(unitInfo);
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_appID))
                            this.AddIosAppToDB(tableName, sqls, pars, accid_planid_unitid_appID, accid, planid, unitid, appid, pause, status);
                    }
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_appID))
                        {
                            this.AddIosAppToDB(tableName, sqls, pars, accid_planid_unitid_appID, accid, planid, unitid, appid, pause, status);
                        }
                    }
                }

                // Placeholder plans and units are committed before the iOS app transaction.
                if (flag == 1)
                {
                    AddPlanToDB(planAddList);
                    AddUnitToDB(unitAddList, 1);
                }

                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception e)
            {
                CLLog.Error("AddAppInfoToDB()时发生错误！", e);
            }
            finally
            {
                tableCache = null;
                planAddList = null;
                unitAddList = null;
                appInfoList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }


        }

        /// <summary>
        /// Appends one Android app INSERT with nine parameters, including the app and channel
        /// names, and records its key in creativeIDDic. No negativeReason column is written for app
        /// rows.
        /// </summary>
        private void AddAndroidAppToDB(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_appID, int accid, long src1, long src2,
            long appid, int pause, string status, string androidAppName, string androidChannelName)
        {
            string sql = "INSERT INTO " + tableName +
                " (cid, accid,src1,src2,appid,androidappname,androidchannelname,pause,status" +
                ")"
                + " VALUES (@cid, @accid,@src1,@src2,@appid,@androidappname,@androidchannelname,@pause,@status" +
                ")";

            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[9];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("appid", appid);
            par[5] = new SQLiteParameter("androidappname", androidAppName);
            par[6] = new SQLiteParameter("androidchannelname", androidChannelName);
            par[7] = new SQLiteParameter("pause", pause);
            par[8] = new SQLiteParameter("status", status);
            pars.Add(par);
            creativeIDDic.Add(accid_planid_unitid_appID, accid_planid_unitid_appID);
        }

        /// <summary>
        /// Appends one iOS app INSERT with seven parameters: cid, account, plan, unit, app id,
        /// pause and status. It records the key in creativeIDDic, whose Add call throws on a
        /// duplicate, so callers check the key first.
        /// </summary>
        private void AddIosAppToDB(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_appID, int accid, long src1, long src2,
            long appid, int pause, string status)
        {
            string sql = "INSERT INTO " + tableName +
                " (cid, accid, src1, src2, appid, pause, status"
                + ")"
                + " VALUES (@cid, @accid, @src1, @src2, @appid, @pause, @status"
                + ")";

            sqls.Add(sql);
            SQLiteParameter[] par = new SQLiteParameter[7];
            par[0] = new SQLiteParameter("cid", UserInfoHelper.GetInstance().Account.UserCID);
            par[1] = new SQLiteParameter("accid", accid);
            par[2] = new SQLiteParameter("src1", src1);
            par[3] = new SQLiteParameter("src2", src2);
            par[4] = new SQLiteParameter("appid", appid);
            par[5] = new SQLiteParameter("pause", pause);
            par[6] = new SQLiteParameter("status", status);
            pars.Add(par);
            creativeIDDic.Add(accid_planid_unitid_appID, accid_planid_unitid_appID);
        }

        /// <summary>
        /// Empties all four key dictionaries. After this, every plan, unit, keyword and
        /// creative-level key counts as new again, so later calls queue INSERTs even for rows that
        /// earlier calls already wrote.
        /// </summary>
        internal void ClearCache()
        {
            planIDDic.Clear();
            unitIDDic.Clear();
            keywordIDDic.Clear();
            creativeIDDic.Clear();
        }
    }
}
