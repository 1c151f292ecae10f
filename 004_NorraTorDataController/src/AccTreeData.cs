/*
 * A static hub for the loaded account loaders. It keys them by media id and account name and
 * routes each cache query or write to a command. Media 15 uses a ShenmaDBCommand; every other
 * media id shares one AGAccDBCommand. Both commands are created lazily under sync and dropped by
 * CloseDB. The DBTo...DataByAccount methods return the table and also rebuild the matching
 * in-memory maps of a loader found through FindAccount. The plain DBTo...ByAccount queries only
 * return the table. A loader must be registered, through ResetAccData or AddAccTreeToDic, before
 * its maps can be filled. Otherwise the tables are still returned but no map changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.DataController.AccData;

namespace NorraTor.DataController
{
    /// <summary>
    /// The account tree of the client: the accounts loaded per engine (AccountTreeData, AccNameDic)
    /// and the queries and writes of the local account cache (AGAccDBCommand, or ShenmaDBCommand for
    /// Shenma accounts) that the pages call. DBToPlanDataByAccount and DBToUnitDataByAccount also
    /// fill the account's PlanMap, UnitMap and PlanUnitMap.
    /// </summary>
    public static class AccTreeData
    {
        /// <summary>Levels of InitDataFromDB (1 plans, 2 plans and units, 3 with keywords, 4 with creatives).</summary>
        public enum EN_BDOPType
        {
            /// <summary>
            /// Overloads of InitDataFromDB cast these values to int before passing them on.
            /// </summary>
            CPC_BD_OP_TYPE_GET_PLAN = 1,
            CPC_BD_OP_TYPE_GET_UNIT = 2,
            CPC_BD_OP_TYPE_GET_KEYWORD = 3,
            CPC_BD_OP_TYPE_GET_CREATIVE = 4
        }

        /// <summary>
        /// The same id that SENAME.SHENMA and SEnum.Shenma use.
        /// </summary>
        private const int ShenmaMediaId = 15;
        /// <summary>
        /// This lock covers creating and closing the commands and the registration methods. The
        /// map-filling methods and FindAccount read without it.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// Maps media id, then account name, to the loader.
        /// </summary>
        private static Dictionary<int, Dictionary<string, IAccountTreeData>> accountTreeData = new Dictionary<int, Dictionary<string, IAccountTreeData>>();
        private static Dictionary<int, Dictionary<string, string>> accNameDic = new Dictionary<int, Dictionary<string, string>>();
        /// <summary>
        /// One command is shared by every media id except 15.
        /// </summary>
        private static AGAccDBCommand command;
        private static ShenmaDBCommand shenmaCommand;

        /// <summary>True when the tree holds no account (set whenever AccountTreeData is assigned).</summary>
        public static bool IsNotNullValue { get; set; }

        /// <summary>
        /// The setter recomputes IsNotNullValue. It is true when the new value is null or every
        /// inner dictionary is null or empty, so {1: {}, 2: {}} counts as empty.
        /// </summary>
        public static Dictionary<int, Dictionary<string, IAccountTreeData>> AccountTreeData
        {
            get { return accountTreeData; }
            set
            {
                accountTreeData = value;
                bool empty = true;
                if (value != null)
                    foreach (Dictionary<string, IAccountTreeData> accounts in value.Values)
                        if (accounts != null && accounts.Count > 0) { empty = false; break; }
                IsNotNullValue = empty;
            }
        }

        /// <summary>media id -> account name -> account name, the accounts whose cache may be written.</summary>
        public static Dictionary<int, Dictionary<string, string>> AccNameDic
        {
            get { return accNameDic; }
            set { accNameDic = value; }
        }

        private static AGAccDBCommand Command
        {
            get
            {
                lock (sync)
                {
                    // The command is reused until CloseDB clears it; the next call then opens a
                    // new one.
                    if (command == null) command = new AGAccDBCommand();
                    return command;
                }
            }
        }

        private static AGAccDBCommand CommandFor(int mediaId)
        {
            // Every id other than 15 returns the shared command.
            if (mediaId != ShenmaMediaId) return Command;
            lock (sync)
            {
                if (shenmaCommand == null) shenmaCommand = new ShenmaDBCommand();
                return shenmaCommand;
            }
        }

        public static void AddAccNameToDic(int mediaId, string accName)
        {
            lock (sync)
            {
                // Duplicate names are ignored, and each entry maps a name to itself.
                if (!accNameDic.ContainsKey(mediaId)) accNameDic.Add(mediaId, new Dictionary<string, string>());
                if (!accNameDic[mediaId].ContainsKey(accName)) accNameDic[mediaId].Add(accName, accName);
            }
        }

        public static void AddAccTreeToDic(int mediaId, string accName, IAccountTreeData accData)
        {
            lock (sync)
            {
                if (!accountTreeData.ContainsKey(mediaId)) accountTreeData.Add(mediaId, new Dictionary<string, IAccountTreeData>());
                // The indexer replaces any loader already registered under this name, and the tree
                // is then marked non-empty.
                accountTreeData[mediaId][accName] = accData;
                IsNotNullValue = false;
            }
        }

        /// <summary>Forgets every loaded account and loads the signed-in user's search accounts afresh.</summary>
        public static void ResetAccData()
        {
            // Monitor locks are re-entrant, so the AddAccNameToDic call below can take sync again
            // on the same thread.
            lock (sync)
            {
                foreach (Dictionary<string, IAccountTreeData> accounts in accountTreeData.Values)
                    foreach (IAccountTreeData acc in accounts.Values)
                        acc.ClearCache();
                Dictionary<int, Dictionary<string, IAccountTreeData>> tree = new Dictionary<int, Dictionary<string, IAccountTreeData>>();
                accNameDic = new Dictionary<int, Dictionary<string, string>>();
                // A null account list is treated as empty. The result is an empty tree with
                // IsNotNullValue true.
                foreach (TalneVan account in NorraTor.Common.UserInfoHelper.GetInstance().Account.CurUserAccountInfo ?? new List<TalneVan>())
                {
                    // The factory's flag is passed as false. Media ids with no loader get null and
                    // are skipped, so they reach neither the tree nor AccNameDic.
                    IAccountTreeData acc = AccDataFactory.GetInstance().CreateAccountTreeData(account.SE, false);
                    if (acc == null) continue;
                    acc.AccName = account.Accname;
                    acc.SE = account.SE;
                    if (!tree.ContainsKey(account.SE)) tree.Add(account.SE, new Dictionary<string, IAccountTreeData>());
                    // If the same name appears twice under one media id, the later account wins.
                    tree[account.SE][account.Accname] = acc;
                    AddAccNameToDic(account.SE, account.Accname);
                }
                // Assigning through the property, not the field, recomputes IsNotNullValue.
                AccountTreeData = tree;
            }
        }

        public static void CloseDB()
        {
            lock (sync)
            {
                // Both commands are closed and set to null, so the next Command or CommandFor call
                // opens a fresh one.
                if (command != null) { command.CloseDB(); command = null; }
                if (shenmaCommand != null) { shenmaCommand.CloseDB(); shenmaCommand = null; }
            }
        }

        public static void InitDataFromDB(int mediaId, string accName, int level)
        {
            CommandFor(mediaId).InitDataFromDB(mediaId, accName, level);
        }

        public static void InitDataFromDB(int mediaId, string accName, EN_BDOPType level)
        {
            InitDataFromDB(mediaId, accName, (int)level);
        }

        public static void DelDataToDic()
        {
            // Command creates the shared command if needed. The Shenma command is cleared only if
            // it already exists.
            Command.delDataToDic();
            if (shenmaCommand != null) shenmaCommand.delDataToDic();
        }

        public static bool AccnameIsExistInDB(int mediaId, string accName)
        {
            return CommandFor(mediaId).AccnameIsExistInDB(mediaId, accName);
        }

        public static bool IsOverRecord(int count)
        {
            // This always uses the shared command, whatever the media.
            return Command.IsOverRecord(count);
        }

        // writes
        public static void AddPlanToDB(List<OperateInfo> list) { Command.AddPlanToDB(list); }
        /// <summary>
        /// These writes always use the shared command, whatever the media id in the list. The
        /// argument 1 is FROM_TYPE.BY_EDIT.
        /// </summary>
        public static void AddUnitToDB(List<OperateInfo> list) { Command.AddUnitToDB(list, 1); }
        public static void AddCreativeToDB(List<OperateInfo> list) { Command.AddCreativeToDB(list, 1); }
        public static void UpdatePlanToDB(List<OperateInfo> list) { Command.UpdatePlanToDB(list); }
        public static void UpdateUnitToDB(List<OperateInfo> list) { Command.UpdateUnitToDB(list); }
        public static void UpdateKeywordToDB(List<OperateInfo> list) { Command.UpdateKeywordToDB(list); }
        public static void UpdateCreativeToDB(List<OperateInfo> list) { Command.UpdateCreativeToDB(list); }
        public static void UpdatePlanNWToDB(List<OperateInfo> list) { Command.UpdatePlanNWToDB(list); }
        public static void UpdateUnitNWToDB(List<OperateInfo> list) { Command.UpdateUnitNWToDB(list); }

        /// <summary>
        /// Unlike the list writes above, the per-item writes and deletes below are routed by media
        /// id.
        /// </summary>
        public static void UpdateKeywordPriceStatusToDB(int mediaId, string accName, long unitId, long keywordId, double price, string status)
        {
            CommandFor(mediaId).UpdateKeywordPriceStatusToDB(mediaId, accName, unitId, keywordId, price, status);
        }

        public static void DeletePlanToDB(int mediaId, string accName, string planId)
        {
            CommandFor(mediaId).DeletePlanToDB(mediaId, accName, planId);
        }

        public static void DeleteUnitToDB(int mediaId, string accName, string planId, string unitId)
        {
            CommandFor(mediaId).DeleteUnitToDB(mediaId, accName, planId, unitId);
        }

        public static void DeleteCreativeToDB(int mediaId, string accName, string planId, string unitId, string creativeId)
        {
            CommandFor(mediaId).DeleteCreativeToDB(mediaId, accName, planId, unitId, creativeId);
        }

        public static void DeleteAccnameAllRowsData(int mediaId, string accName)
        {
            CommandFor(mediaId).DeleteAccnameAllRowsData(mediaId, accName);
        }

        public static void DeleteAccnameAllTabsData(int mediaId, string accName)
        {
            CommandFor(mediaId).DeleteAccnameAllTabsData(mediaId, accName);
        }

        // plan and unit maps of the account tree
        private static IAccountTreeData FindAccount(int mediaId, string accName)
        {
            Dictionary<string, IAccountTreeData> accounts;
            IAccountTreeData acc;
            // Returns null when the tree is null or the media id or name is missing. Callers then
            // skip filling the maps.
            if (accountTreeData != null && accountTreeData.TryGetValue(mediaId, out accounts)
                && accounts != null && accounts.TryGetValue(accName, out acc))
                return acc;
            return null;
        }

        /// <summary>Reads the account's plans and fills its PlanMap (plan id -> plan).</summary>
        public static DataTable DBToPlanDataByAccount(int mediaId, string accName)
        {
            DataTable dt = CommandFor(mediaId).DBToPlanDataByAccount(mediaId, accName);
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null && dt != null)
            {
                // Only PlanMap is cleared here. PlanUnitMap keeps its entries, so unit ids loaded
                // earlier stay listed under their plans.
                acc.PlanMap.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    PlanInfo plan = new PlanInfo();
                    plan.MediaID = mediaId;
                    plan.AccName = accName;
                    // src1 and des1 hold the plan id and name. In later levels, src2/des2 and
                    // src3/des3 hold the unit and the keyword or creative.
                    plan.ID = Convert.ToString(row["src1"]);
                    plan.Name = Convert.ToString(row["des1"]);
                    plan.Pause = PauseText(row["pause"]);
                    // If two rows share a plan id, the later row wins.
                    acc.PlanMap[plan.ID] = plan;
                    if (!acc.PlanUnitMap.ContainsKey(plan.ID)) acc.PlanUnitMap.Add(plan.ID, new List<string>());
                }
            }
            return dt;
        }

        /// <summary>Reads the account's units and fills its UnitMap ("planid_unitid" -> unit) and PlanUnitMap.</summary>
        public static DataTable DBToUnitDataByAccount(int mediaId, string accName)
        {
            DataTable dt = CommandFor(mediaId).DBToUnitDataByAccount(mediaId, accName);
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null && dt != null)
            {
                acc.UnitMap.Clear();
                // The unit lists are emptied but their plan keys are kept, so plans with no units
                // stay in PlanUnitMap with an empty list.
                foreach (List<string> units in acc.PlanUnitMap.Values) units.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    UnitInfo unit = new UnitInfo();
                    unit.MediaID = mediaId;
                    unit.AccName = accName;
                    unit.PID = Convert.ToString(row["src1"]);
                    unit.ID = Convert.ToString(row["src2"]);
                    unit.Name = Convert.ToString(row["des2"]);
                    unit.MaxPrice = Convert.ToString(row["maxPrice"]);
                    unit.Pause = PauseText(row["pause"]);
                    // The key joins plan and unit ids, so plan "12" with unit "34" gives "12_34".
                    // Unit ids alone may repeat across plans.
                    acc.UnitMap[unit.PID + "_" + unit.ID] = unit;
                    // A unit whose plan is not yet in PlanUnitMap gets a new list, so the units
                    // can be loaded before the plans.
                    if (!acc.PlanUnitMap.ContainsKey(unit.PID)) acc.PlanUnitMap.Add(unit.PID, new List<string>());
                    acc.PlanUnitMap[unit.PID].Add(unit.ID);
                }
            }
            return dt;
        }

        /// <summary>Reads the account's keywords and fills its KeywordMap ("planid_unitid_keywordid" -> keyword) and UnitKeywordMap.</summary>
        public static DataTable DBToKeywordDataByAccount(int mediaId, string accName)
        {
            DataTable dt = CommandFor(mediaId).DBToKeywordDataByAccount(mediaId, accName);
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null && dt != null)
            {
                // Both keyword maps are cleared before the rows are read, so keywords gone from
                // the table disappear from memory.
                acc.KeywordMap.Clear();
                acc.UnitKeywordMap.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    KeyWordInfo kw = new KeyWordInfo();
                    kw.MediaID = mediaId;
                    kw.AccName = accName;
                    kw.PID = Convert.ToString(row["src1"]);
                    kw.UID = Convert.ToString(row["src2"]);
                    kw.ID = Convert.ToString(row["src3"]);
                    kw.Temp = Convert.ToString(row["temp"]);
                    kw.Name = Convert.ToString(row["des3"]);
                    kw.MatchType = Convert.ToString(row["matchType"]);
                    kw.Price = Convert.ToString(row["price"]);
                    kw.URL = Convert.ToString(row["url"]);
                    kw.Pause = PauseText(row["pause"]);
                    kw.Status = Convert.ToString(row["status"]);
                    // For plan "12", unit "34" and keyword "56", the map key is "12_34_56" and
                    // "56" is added under "12_34".
                    string unitKey = kw.PID + "_" + kw.UID;
                    acc.KeywordMap[unitKey + "_" + kw.ID] = kw;
                    if (!acc.UnitKeywordMap.ContainsKey(unitKey)) acc.UnitKeywordMap.Add(unitKey, new List<string>());
                    acc.UnitKeywordMap[unitKey].Add(kw.ID);
                }
            }
            return dt;
        }

        /// <summary>Reads the account's creatives and fills its CreativeMap ("planid_unitid_creativeid" -> creative) and UnitCreativeMap.</summary>
        public static DataTable DBToCreativeDataByAccount(int mediaId, string accName)
        {
            DataTable dt = CommandFor(mediaId).DBToCreativeDataByAccount(mediaId, accName);
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null && dt != null)
            {
                // Both creative maps are rebuilt from the table in the same way as the keyword
                // maps.
                acc.CreativeMap.Clear();
                acc.UnitCreativeMap.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    CreativeInfo cr = new CreativeInfo();
                    cr.MediaID = mediaId;
                    cr.AccName = accName;
                    cr.PID = Convert.ToString(row["src1"]);
                    cr.UID = Convert.ToString(row["src2"]);
                    cr.ID = Convert.ToString(row["src3"]);
                    cr.Temp = Convert.ToString(row["temp"]);
                    cr.Name = Convert.ToString(row["des3"]);
                    cr.Description1 = Convert.ToString(row["des4"]);
                    cr.Description2 = Convert.ToString(row["des5"]);
                    cr.DestinationUrl = Convert.ToString(row["url"]);
                    cr.DisplayUrl = Convert.ToString(row["displayUrl"]);
                    cr.Pause = PauseText(row["pause"]);
                    cr.Status = Convert.ToString(row["status"]);
                    string unitKey = cr.PID + "_" + cr.UID;
                    acc.CreativeMap[unitKey + "_" + cr.ID] = cr;
                    if (!acc.UnitCreativeMap.ContainsKey(unitKey)) acc.UnitCreativeMap.Add(unitKey, new List<string>());
                    acc.UnitCreativeMap[unitKey].Add(cr.ID);
                }
            }
            return dt;
        }

        /// <summary>
        /// "1" or "true" in any case gives "true"; anything else gives "false". That includes "0",
        /// empty text and DBNull, which Convert.ToString turns into an empty string.
        /// </summary>
        private static string PauseText(object value)
        {
            string text = Convert.ToString(value);
            return (text == "1" || text.ToLower() == "true") ? "true" : "false";
        }

        public static void ClearPlanCache(int mediaId, string accName)
        {
            IAccountTreeData acc = FindAccount(mediaId, accName);
            // This clears PlanUnitMap completely. ClearUnitCache keeps its plan keys and only
            // empties the lists.
            if (acc != null) { acc.PlanMap.Clear(); acc.PlanUnitMap.Clear(); }
        }

        public static void ClearUnitCache(int mediaId, string accName)
        {
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null) { acc.UnitMap.Clear(); foreach (List<string> units in acc.PlanUnitMap.Values) units.Clear(); }
        }

        /// <summary>Drops the account's keyword maps and the command's id cache.</summary>
        public static void ClearKeywordCache(int mediaId, string accName)
        {
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null) { acc.KeywordMap.Clear(); acc.UnitKeywordMap.Clear(); }
            // The command's id cache is cleared even when no loader is found for the account.
            CommandFor(mediaId).delDataToDic();
        }

        public static void ClearCreativeCache(int mediaId, string accName)
        {
            IAccountTreeData acc = FindAccount(mediaId, accName);
            if (acc != null) { acc.CreativeMap.Clear(); acc.UnitCreativeMap.Clear(); }
            CommandFor(mediaId).delDataToDic();
        }

        // queries
        public static DataTable DBToPlanByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToPlanDataByAccount(mediaId, accName); }
        /// <summary>
        /// These query wrappers only return tables and leave the loader maps as they are.
        /// </summary>
        public static DataTable DBToPlanByAccount(int mediaId, string accName, string searchKey) { return CommandFor(mediaId).DBToPlanDataByAccount(mediaId, accName, searchKey); }
        public static DataTable DBToUnitByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToUnitDataByAccount(mediaId, accName); }
        public static DataTable DBToUnitByAccount(int mediaId, string accName, string searchKey) { return CommandFor(mediaId).DBToUnitDataByAccount(mediaId, accName, searchKey); }
        public static DataTable DBToKeywordByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToKeywordDataByAccount(mediaId, accName); }
        public static DataTable DBToKeywordByAccount(int mediaId, string accName, string searchKey) { return CommandFor(mediaId).DBToKeywordDataByAccount(mediaId, accName, searchKey); }
        /// <summary>
        /// The multi-account search always uses the shared command. accIndex is passed by
        /// reference, so the command can update the caller's position.
        /// </summary>
        public static DataTable DBToKeywordByAccount(List<Dictionary<int, string>> accNames, int id, ref int accIndex, string searchKey) { return Command.DBToKeywordDataByAccount(accNames, id, ref accIndex, searchKey); }
        public static int getDBToKeywordDataCnt(Dictionary<int, List<string>> accNames, string searchKey) { return Command.getDBToKeywordDataCnt(accNames, searchKey); }
        public static DataTable DBToCreativeByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToCreativeDataByAccount(mediaId, accName); }
        public static DataTable DBToKeywordNameByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToKeywordNameByAccount(mediaId, accName); }
        public static DataTable DBToUnitByPlan(int mediaId, string accName, string planId) { return CommandFor(mediaId).DBToUnitByPlan(mediaId, accName, planId); }
        public static DataTable DBToKeywordByUnit(int mediaId, string accName, string planId, string unitId, bool isChecked) { return CommandFor(mediaId).DBToKeywordByUnit(mediaId, accName, planId, unitId, isChecked); }
        public static DataTable DBToCreativeByUnit(int mediaId, string accName, string planId, string unitId) { return CommandFor(mediaId).DBToCreativeByUnit(mediaId, accName, planId, unitId); }
        public static DataTable DBToCurrentCreativeData(int mediaId, string accName, string creativeId) { return CommandFor(mediaId).DBToCurrentCreativeData(mediaId, accName, creativeId); }
        public static DataTable DBToPlanIDAndName(int mediaId, string accName) { return CommandFor(mediaId).GetPlanIDAndNameByAccName(mediaId, accName); }
        public static DataTable DBToUnitIDAndNameByAccount(int mediaId, string accName) { return CommandFor(mediaId).DBToUnitIDAndNameByAccount(mediaId, accName); }
        public static DataTable DBToUnitIDAndNameByPlan(int mediaId, string accName, string planId) { return CommandFor(mediaId).DBToUnitIDAndNameByPlan(mediaId, accName, planId); }
        /// <summary>
        /// The condition text is passed to the command as it stands.
        /// </summary>
        public static DataTable DBToPlanDataByCondition(int mediaId, string accName, string condition) { return CommandFor(mediaId).DBToPlanDataByCondition(mediaId, accName, condition); }
        public static DataTable DBToUnitDataByCondition(int mediaId, string accName, string condition) { return CommandFor(mediaId).DBToUnitDataByCondition(mediaId, accName, condition); }
        public static DataTable DBToKeywordDataByCondition(int mediaId, string accName, string condition) { return CommandFor(mediaId).DBToKeywordDataByCondition(mediaId, accName, condition); }
        public static DataTable DBToCreativeDataByCondition(int mediaId, string accName, string condition) { return CommandFor(mediaId).DBToCreativeDataByCondition(mediaId, accName, condition); }
        public static int GetKeywordCountByCondition(int mediaId, string accName, string condition) { return CommandFor(mediaId).GetKeywordCountByCondition(mediaId, accName, condition); }
        public static string GetPlanPause(int mediaId, string accName, string planId) { return CommandFor(mediaId).GetPlanPause(mediaId, accName, planId); }
        public static string GetUnitPause(int mediaId, string accName, string planId, string unitId) { return CommandFor(mediaId).GetUnitPause(mediaId, accName, planId, unitId); }
        public static DataTable DBToAccountInfo(int mediaId, string accName) { return CommandFor(mediaId).DBToAccountInfo(mediaId, accName); }
    }
}
