/*
 * Keeps a local SQLite copy of advertising accounts as four levels of tables: plans (AD1), units
 * (AD2), keywords (AD3) and creatives (Idea). It also holds tab labels, account info, download
 * history and tab bid tasks. One instance opens the database in its constructor and keeps
 * in-memory key sets of the rows it knows. InitDataFromDB and each Add method fill these sets, so
 * inserts skip rows already stored and updates only touch rows the instance has seen. Add and
 * Update methods resolve each item's account id, pick the account's table, queue parameterised
 * statements and run them in one sqlite.Transaction call; Add methods with flag 1 and
 * UpdateKeywordToDB first insert missing parent plans and units with default values. Read, delete
 * and count methods map an account to its table and embed numeric ids parsed through toSqlId or
 * long.TryParse; CloseDB ends the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using NorraTor.Entity;
using NorraTor.Function;
using System.IO;
using System.Windows.Forms;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity.AccData;
using AGAPI = NorraTor.RENTETIX; // callers name 001's namespace AGAPI (AGAPI.AGAPI, AGAPI.AGAPICache)

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// 客户端：操作本地数据库之新增、删除、获取数据
    /// </summary>
    public class AGAccDBCommand
    {
        /// <summary>
        /// Row cap for keyword reads: DBToKeywordByUnit and DBToKeywordDataByCondition add LIMIT
        /// 0,RECORDCEIL, and IsOverRecord compares counts against it. The 10000 here is only the
        /// starting value, because the constructor overwrites the field from the RECORDCEIL
        /// resource string.
        /// </summary>
        int RECORDCEIL = 10000;
        /// <summary>
        /// The one connection wrapper of this instance. The constructor opens it, CloseDB closes
        /// it, and every query and transaction in the class goes through it.
        /// </summary>
        SQLite.SQLite sqlite = null;
        /// <summary>
        /// Used as a set: the value always equals the key. Keys are the account id and plan id
        /// joined by an underscore, so account 12 with plan 345 gives 12_345.
        /// </summary>
        private Dictionary<string, string> planIDDic = new Dictionary<string, string>();//<accid_planid,>
        /// <summary>
        /// Set of known units keyed accid_planid_unitid, e.g. 12_345_678. initUnitIDData and
        /// addUnit fill it, and every unit insert or update checks it first.
        /// </summary>
        private Dictionary<string, string> unitIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Set of known keywords keyed accid_planid_unitid_keywordid_temp, e.g. 12_345_678_910_0.
        /// Because the temp value is part of the key, the same keyword id can be recorded once for
        /// each temp value.
        /// </summary>
        private Dictionary<string, string> keywordIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Set of known creatives, with the same five-part key shape as keywords but kept apart
        /// from them, so equal ids in the AD3 and Idea tables never collide.
        /// </summary>
        private Dictionary<string, string> creativeIDDic = new Dictionary<string, string>();
        /// <summary>
        /// Set of known tabs keyed accid_tabid, e.g. 12_5. Unlike the other four sets,
        /// InitDataFromDB does not load it from the database and delDataToDic does not reset it.
        /// Only DeleteAccnameAllTabsData removes entries, one account at a time.
        /// </summary>
        private Dictionary<string, string> tabIDDic = new Dictionary<string, string>();

        /// <summary>
        /// Opens the AGDATA database with its password and makes sure the fixed, non-per-account
        /// tables exist before any query can run. It then reads the keyword row cap. Every new
        /// instance opens the database again, including the temporary one that GetTabsDic creates.
        /// </summary>
        public AGAccDBCommand()
        {
            sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            LocalDBSchema.EnsureFixedTables(Const.DB_AGDATA, sqlite);
            // int.TryParse writes its out value even when parsing fails, so a missing or
            // non-numeric RECORDCEIL resource leaves the cap at 0 rather than at the 10000 set in
            // the field initializer.
            int.TryParse(Properties.Resources.ResourceManager.GetString("RECORDCEIL"), out RECORDCEIL);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="level">1:AD1;2:AD2;3:AD3;4:Idea</param>
        public void InitDataFromDB(int mediaId, string curAccname, int level)
        {
            // Fills the key sets for one account from its stored rows, so later Add and Update
            // calls recognise them. Each level also loads every parent level, because unit,
            // keyword and creative handling looks up parent keys. Level 3 adds keywords and level
            // 4 adds creatives, and no level loads both. An unknown account (negative id) or any
            // level outside 1 to 4 loads nothing. Loading only adds to the sets, so call
            // delDataToDic first to start from empty sets.
            int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
            if (accid < 0) return;
            switch (level)
            {
                case 1: initPlanIDData(accid);
                    break;
                case 2:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    break;
                case 3:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    initKWIDData(accid);
                    break;
                case 4:
                    initPlanIDData(accid);
                    initUnitIDData(accid);
                    initCreativeIDData(accid);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads every src1 of the account's plan table and records accid_src1 keys. src1 was
        /// stored as a parsed number, so its text is the plain digits. An input id written
        /// differently, such as 0345 for 345, builds a different key in the Add and Update methods
        /// and is not matched.
        /// </summary>
        private void initPlanIDData(int accid)
        {
            if (accid < 0) return;
            // The name is resolved through getDataTableName, which calls CreateAGTable for
            // per-account tables before the SELECT runs.
            string AD1TabName = getDataTableName(accid, "AD1");
            string sql = string.Format("SELECT src1 FROM {0}", AD1TabName);
            DataTable table = sqlite.GetDataTable(sql);
            string srcKey = string.Empty;
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    srcKey = accid + "_" + row["src1"].ToString();
                    // Repeated rows give the same key and are skipped, so loading the same account
                    // twice does not throw on Add.
                    if (!planIDDic.ContainsKey(srcKey))
                    {
                        planIDDic.Add(srcKey, srcKey);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for units. Keys are accid_src1_src2, e.g. 12_345_678, matching the
        /// accid_planid_unitid keys that AddUnitToDB and the update methods build from input.
        /// </summary>
        private void initUnitIDData(int accid)
        {
            if (accid < 0) return;
            string AD2TabName = getDataTableName(accid, "AD2");
            string sql = string.Format("SELECT src1,src2 FROM {0}", AD2TabName);
            DataTable table = sqlite.GetDataTable(sql);
            string srcKey = string.Empty;
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    srcKey = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString();
                    if (!unitIDDic.ContainsKey(srcKey))
                    {
                        unitIDDic.Add(srcKey, srcKey);
                    }
                }
            }
        }

        /// <summary>
        /// Builds keyword keys from src1, src2, src3 and the stored temp value, e.g.
        /// 12_345_678_910_0. Input keys use the raw Temp text instead. A keyword inserted with an
        /// empty Temp is stored with temp 0 but keyed with a trailing underscore, and after a
        /// reload its key ends in _0.
        /// </summary>
        private void initKWIDData(int accid)
        {
            if (accid < 0) return;
            string AD3TabName = getDataTableName(accid, "AD3");
            string sql = string.Format("SELECT src1,src2,src3,temp FROM {0}", AD3TabName);
            DataTable table = sqlite.GetDataTable(sql);
            string srcKey = string.Empty;
            if (table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    srcKey = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString() + "_"
                        + row["src3"].ToString() + "_" + row["temp"].ToString() ;
                    if (!keywordIDDic.ContainsKey(srcKey))
                    {
                        keywordIDDic.Add(srcKey, srcKey);
                    }
                }
            }
        }

        /// <summary>
        /// Same five-part key as for keywords, read from the Idea table into the creative set.
        /// </summary>
        private void initCreativeIDData(int accid)
        {
            if (accid < 0) return;
            string IdeaTabName = getDataTableName(accid, "Idea");
            string sql = string.Format("SELECT src1,src2,src3,temp FROM {0}", IdeaTabName);
            DataTable table = sqlite.GetDataTable(sql);
            string srcKey = string.Empty;
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    srcKey = accid + "_" + row["src1"].ToString() + "_" + row["src2"].ToString() + "_"
                        + row["src3"].ToString() + "_" + row["temp"].ToString();
                    if (!creativeIDDic.ContainsKey(srcKey))
                    {
                        creativeIDDic.Add(srcKey, srcKey);
                    }
                }
            }
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        public void delDataToDic()
        {
            // Empties the plan, unit, keyword and creative key sets, replaces them with new
            // dictionaries, and forces a full garbage collection before and after the swap.
            // Afterwards every Add call treats all rows as new until InitDataFromDB runs again.
            // The tab set is left as it is.
            planIDDic.Clear();
            unitIDDic.Clear();
            keywordIDDic.Clear();
            creativeIDDic.Clear();
            planIDDic = null;
            unitIDDic = null;
            keywordIDDic = null;
            creativeIDDic = null;
            GC.Collect();
            planIDDic = new Dictionary<string, string>();
            unitIDDic = new Dictionary<string, string>();
            keywordIDDic = new Dictionary<string, string>();
            creativeIDDic = new Dictionary<string, string>();
            GC.Collect();
        }

        /// <summary>
        /// Per-batch cache of table names keyed by account id. Each Add or Update call passes its
        /// own dictionary, so getDataTableName, with its config lookup and CreateAGTable call, runs
        /// once per account per batch instead of once per item. For example, 500 keywords spread
        /// over two accounts cost two lookups.
        /// </summary>
        protected string getTableName(Dictionary<int, string> dicTableNames, int accid, string baseTableName)
        {
            string tableName;
            if (!dicTableNames.ContainsKey(accid))
            {
                tableName = getDataTableName(accid, baseTableName);
                dicTableNames.Add(accid, tableName);
            }
            else
            {
                tableName = dicTableNames[accid];
            }
            return tableName;
        }

        /// <summary>
        /// Looks up the definition of baseName in the AGDATA table config. Tables marked
        /// BranchedByAccid are split per account: AD3 for account 12 becomes AD3_12, and
        /// CreateAGTable receives the open connection and the definition every time that name is
        /// resolved. Tables that are not split keep baseName and are shared by all accounts.
        /// </summary>
        protected string getDataTableName(int accid,string baseName)
        {
            AGDataTable table = NorraTor.Common.UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA,baseName);
            if (table.BranchedByAccid)
            {
                string tableName = baseName + "_" + accid.ToString();
                NorraTor.Common.UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA,tableName, sqlite, table);  
                return tableName;
            }
            return baseName;
        }

        /// <summary>
        /// 将planList数据插入到数据库！
        /// </summary>
        /// <param name="planList"></param>
        public virtual void AddPlanToDB(List<OperateInfo> planList)
        {
            // Inserts plans that planIDDic does not know into each plan's account table, all in
            // one sqlite.Transaction call. Every item must be a PlanInfo. Any other OperateInfo
            // type makes the foreach cast throw, the catch logs it, and no statement from this
            // call is executed.
            if (planList.Count <= 0)  return;
            // These locals are reassigned for every item before use; their starting values only
            // matter for the declaration.
            int accid = -1;
            int pause = -1;
            int negativeWordsCount = -1;
            int exactNegativeWordsCount = -1;

            int device = -1;
            int showProb = 1;

            long src1 = -1;
            double budget = -1;
            double priceRatio = (double)-1.0;
            double pcPriceRatio = (double)-1.0;
            
            string tableName = null;
            string des1 = null;
            string negativeWords = null;
            string exactNegativeWords = null;
            string regionTarget = null;
            string schedule = null;
            string excludeIp = null;  
            string status = string.Empty;

            DateTime beginTime = DateTime.MinValue;
            DateTime endTime = DateTime.MinValue;
            int bidPrefer = 0; 
            
            // Handed to getTableName so each account's table name is resolved once in this call.
            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();

            // sqls and pars are parallel lists: statement i runs with parameter set i when the
            // transaction executes.
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            SQLiteParameter[] para = null;
            try
            {
                foreach (PlanInfo item in planList)
                {
                    // Items are skipped when their media id or account name is missing from
                    // AccTreeData.AccNameDic, or when the cache maps the account to a negative id.
                    if (!AccTreeData.AccNameDic.ContainsKey(item.MediaID) || !AccTreeData.AccNameDic[item.MediaID].ContainsKey(item.AccName)) continue;
                    accid = AGAPI.AGAPICache.GetAccID(item.MediaID, item.AccName);
                    if (accid < 0)
                    {
                        continue;
                    }
                    tableName = getTableName(dicTableNames, accid, "AD1");
                    // A plan id that does not parse is stored as 0. A budget that does not parse
                    // becomes 0, which the parameter step below turns into NULL.
                    if (!long.TryParse(item.ID, out src1))
                    {
                        src1 = 0;
                    }
                    des1 = item.Name;
                    if (!double.TryParse(item.Budget, out budget))
                    {
                        budget = 0;
                    }
                    pause = 0;
                    // pause is 1 when the text is true in any letter case or equals the
                    // alternative pause text, and 0 otherwise. A null Pause throws here, and the
                    // catch then drops the whole batch.
                    if (item.Pause.ToLower() == "true" || item.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    negativeWords = item.NegativeWords;
                    exactNegativeWords = item.ExactNegativeWords;
                    negativeWordsCount = item.NegativeWordsCount;
                    exactNegativeWordsCount = item.ExactNegativeWordsCount;
                    regionTarget = item.RegionTarget;
                    schedule = item.Schedule;
                    beginTime = item.BeginTime;
                    endTime = item.EndTime;
                    device = item.Device;
                    priceRatio = item.PriceRatio;
                    showProb = item.ShowProb;
                    excludeIp = item.ExcludeIp;
                    status = item.Status;
                    
                    // Same key form that initPlanIDData builds, but made from the id text as
                    // given, e.g. 12_345.
                    string key = accid + "_" + item.ID;
                    
                    // Both TryParse calls write 0 on failure. A missing BidPreferStr therefore
                    // stores bidPrefer 0, and a missing PcPriceRatioStr stores pcPriceRatio 0
                    // rather than the -1 it started with.
                    int.TryParse(item.BidPreferStr,out bidPrefer);
                    double.TryParse(item.PcPriceRatioStr,out pcPriceRatio);
                    // Only new keys are inserted. The key is recorded right after its statement is
                    // queued, so a second item with the same account and id later in this list is
                    // skipped rather than giving a second row.
                    if (!planIDDic.ContainsKey(key))
                    {
                        // The table name is concatenated into the text because SQL parameters
                        // cannot name tables. It comes from getDataTableName, never from item
                        // fields; all item values go through parameters.
                        string sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,des1,budget,pause,negativeWords,exactNegativeWords,negativeWordsCount,exactNegativeWordsCount,regionTarget,schedule,beginTime,endTime,device,priceRatio,showProb,excludeIp,status,bidPrefer,pcPriceRatio) VALUES (@cid ,@accid ,@src1,@des1,@budget,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@regionTarget,@schedule,@beginTime,@endTime,@device,@priceRatio,@showProb,@excludeIp,@status,@bidPrefer,@pcPriceRatio)";
                        sqls.Add(sql);
                        para = new SQLiteParameter[21];
                        para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                        para[1] = new SQLiteParameter("accid", accid);
                        para[2] = new SQLiteParameter("src1", src1);
                        para[3] = new SQLiteParameter("des1", des1);
                        // Budgets of 0 or less, including unparseable ones, are stored as NULL.
                        // For example, Budget abc becomes 0 and then NULL, while Budget 50 is
                        // stored as 50.
                        if (budget <= 0)
                        { para[4] = new SQLiteParameter("budget", null); }
                        else
                        { para[4] = new SQLiteParameter("budget", budget); }
                        para[5] = new SQLiteParameter("pause", pause);
                        para[6] = new SQLiteParameter("negativeWords", negativeWords);
                        para[7] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
                        para[8] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
                        para[9] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
                        para[10] = new SQLiteParameter("regionTarget", regionTarget);
                        para[11] = new SQLiteParameter("schedule", schedule);
                        para[12] = new SQLiteParameter("beginTime", beginTime.ToString("s")); //这里是为了不按毫秒精度来保存数据
                        para[13] = new SQLiteParameter("endTime", endTime.ToString("s"));
                        para[14] = new SQLiteParameter("device", device);
                        // priceRatio follows the same rule, 0 or less becomes NULL. pcPriceRatio,
                        // bidPrefer and showProb are stored as they are, including 0.
                        if (priceRatio <= 0)
                        { para[15] = new SQLiteParameter("priceRatio", null); }
                        else
                        { para[15] = new SQLiteParameter("priceRatio", priceRatio); }
                        para[16] = new SQLiteParameter("showProb", showProb);
                        para[17] = new SQLiteParameter("excludeIp", excludeIp);
                        para[18] = new SQLiteParameter("status", status);
                        para[19] = new SQLiteParameter("bidPrefer", bidPrefer);
                        para[20] = new SQLiteParameter("pcPriceRatio", pcPriceRatio);
                        pars.Add(para);

                        planIDDic.Add(key, key);
                    }
                }
                // Runs every queued plan insert in one call, even when no item was new and both
                // arrays are empty.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell whether the plans were
                // written. Keys added to planIDDic before the failure stay there even when nothing
                // was stored.
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Only the local references are cleared; the list object the caller passed in is
                // not modified. A full garbage collection is forced after each batch.
                dicTableNames = null;
                planList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 将unitList插入数据库
        /// </summary>
        /// <param name="unitList"></param>
        /// <param name="flag">区分推广组是从网站增加的还是从用户输入的Excel上传的。1：从网站获得；其它：从用户输入的Excel</param>
        public virtual void AddUnitToDB(List<OperateInfo> unitList, int flag)
        {
            // Inserts units that unitIDDic does not know into each account's AD2 table. With flag
            // 1, a unit whose plan is unknown is still inserted, together with a new plan built
            // from its PID and PlanName with the default budget and pause. With any other flag
            // such units are skipped. The queued plans go through AddPlanToDB, which runs its own
            // transaction before the unit transaction.
            if (unitList.Count <= 0)  return;

            string tableName = string.Empty;
            string status = string.Empty;
            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> plans = new List<OperateInfo>();
            try
            {
                // Every item must be a UnitInfo. Any other type throws in the cast, and the catch
                // drops the batch, including the queued plans.
                foreach (UnitInfo unit in unitList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(unit.MediaID) || !AccTreeData.AccNameDic[unit.MediaID].ContainsKey(unit.AccName)) continue;
                    int accid = AGAPI.AGAPICache.GetAccID(unit.MediaID, unit.AccName);
                    if (accid < 0)
                    {
                        continue;
                    }
                    tableName = getTableName(dicTableNames, accid, "AD2");

                    // Plan and unit ids that do not parse are stored as 0. A maxPrice that does
                    // not parse becomes 0, which addUnit stores as NULL.
                    long src1 = 0;
                    if (!long.TryParse(unit.PID, out src1))
                    {
                        src1 = 0;
                    }
                    long src2 = 0;
                    if (!long.TryParse(unit.ID, out src2))
                    {
                        src2 = 0;
                    }
                    string des2 = unit.Name;
                    double maxPrice = 0;
                    if (!double.TryParse(unit.MaxPrice, out maxPrice))
                    {
                        maxPrice = 0;
                    }
                    int pause = 0;
                    // Same pause rule as for plans. A null Pause throws and ends the batch in the
                    // catch.
                    if (unit.Pause.ToLower() == "true" || unit.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    string negativeWords = unit.NegativeWords;
                    string exactNegativeWords = unit.ExactNegativeWords;
                    int negativeWordsCount = unit.NegativeWordsCount;
                    int exactNegativeWordsCount = unit.ExactNegativeWordsCount;
                    status = unit.Status;
                    // The price factors, match status and ratios stay as text here; addUnit turns
                    // empty text into NULL and parses the rest.
                    string accuPriceFactor = unit.AccuPriceFactor;
                    string wordPriceFactor = unit.WordPriceFactor;
                    string widePriceFactor = unit.WidePriceFactor;
                    string matchPriceStatus = unit.MatchPriceStatus;
                    string priceRatio = unit.PriceRatio;
                    string pcPriceRatio = unit.PcPriceRatioStr;

                    // Holds the plan key accid_planid, e.g. 12_345, which is checked against
                    // planIDDic. The next line is the full unit key, e.g. 12_345_678.
                    string planid_unitid = accid + "_" + unit.PID;
                    string accid_planid_unitid = accid + "_" + unit.PID + "_" + unit.ID;
                    // Branch for an unknown plan under flag 1. The plan is only queued here, not
                    // added to planIDDic, so the check at the next if still fails and the unit is
                    // queued once, not twice. Several units of the same new plan queue that plan
                    // several times, and AddPlanToDB's own key check writes it only once.
                    if (!planIDDic.ContainsKey(planid_unitid) && flag == 1)
                    {
                        PlanInfo p = new PlanInfo();
                        p.AccName = unit.AccName;
                        p.MediaID = unit.MediaID;
                        p.ID = unit.PID;
                        p.Name = unit.PlanName;
                        // Budget and pause come from DefaultSettings for the item's media.
                        // AddPlanToDB stores pause 1 only if this text lowercases to true or
                        // equals the pause text.
                        p.Budget = DefaultSettings.GetDefaultPlanBudget(unit.MediaID).ToString();
                        p.Pause = DefaultSettings.GetDefaultPause(unit.MediaID).ToString();
                        plans.Add(p);

                        if (!unitIDDic.ContainsKey(accid_planid_unitid))
                            addUnit(tableName, sqls, pars, accid_planid_unitid, accid, src1, src2, des2, maxPrice, pause, negativeWords, exactNegativeWords,
                                negativeWordsCount, exactNegativeWordsCount, status,
                                accuPriceFactor, wordPriceFactor, widePriceFactor, matchPriceStatus, priceRatio, pcPriceRatio);
                    }
                    // Known plan: the unit is queued if its key is new. addUnit records the key,
                    // so repeats of the unit later in the list are skipped.
                    if (planIDDic.ContainsKey(planid_unitid))
                    {
                        if (!unitIDDic.ContainsKey(accid_planid_unitid))
                        {
                            addUnit(tableName, sqls, pars, accid_planid_unitid, accid, src1, src2, des2, maxPrice, pause, negativeWords, exactNegativeWords,
                            negativeWordsCount, exactNegativeWordsCount, status,
                            accuPriceFactor, wordPriceFactor, widePriceFactor, matchPriceStatus, priceRatio, pcPriceRatio);
                        }
                    }
                }
                // Plans are written first, in their own transaction, so parent rows exist before
                // the unit transaction runs. If the unit transaction then fails, the plans remain
                // stored.
                if (flag == 1) AddPlanToDB(plans);
                // The units' single transaction. Its result is not checked, and exceptions are
                // logged below.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error("AddUnitToDB()时发生错误！", ex);
            }
            finally
            {
                dicTableNames = null;
                plans = null;
                unitList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 往unit表中插入记录
        /// </summary>
        /// <param name="sqls"></param>
        /// <param name="pars"></param>
        private void addUnit(string tableName,List<string> sqls, List<SQLiteParameter[]> pars,
            string accid_planid_unitid, int accid, long src1, long src2, string des2, double maxPrice,
            int pause, string negativeWords, string exactNegativeWords,
            int negativeWordsCount, int exactNegativeWordsCount, string status,
            string accuPriceFactor, string wordPriceFactor, string widePriceFactor, string matchPriceStatus,
            string priceRatio, string pcPriceRatio)
        {
            // Queues one unit INSERT with its 18 parameters, then records the key in unitIDDic.
            // The key is recorded when the statement is queued, before the transaction executes.
            string sql = "INSERT INTO " + tableName + " (cid ,accid ,src1,src2,des2,maxPrice,pause,negativeWords,exactNegativeWords," +
                "negativeWordsCount,exactNegativeWordsCount,status," +
                "accuPriceFactor,wordPriceFactor,widePriceFactor,matchPriceStatus,priceRatio,pcPriceRatio)" +
                " VALUES (@cid ,@accid ,@src1,@src2,@des2,@maxPrice,@pause,@negativeWords,@exactNegativeWords,@negativeWordsCount,@exactNegativeWordsCount,@status," +
                "@accuPriceFactor,@wordPriceFactor,@widePriceFactor,@matchPriceStatus,@priceRatio,@pcPriceRatio)";
            sqls.Add(sql);
            SQLiteParameter[] para = new SQLiteParameter[18];
            para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
            para[1] = new SQLiteParameter("accid", accid);
            para[2] = new SQLiteParameter("src1", src1);
            para[3] = new SQLiteParameter("src2", src2);
            para[4] = new SQLiteParameter("des2", des2);
            // A maxPrice of 0 or less, which includes unparseable input, is stored as NULL.
            if (maxPrice <= 0)
            { para[5] = new SQLiteParameter("maxPrice", null); }
            else
            { para[5] = new SQLiteParameter("maxPrice", maxPrice); }
            para[6] = new SQLiteParameter("pause", pause);
            para[7] = new SQLiteParameter("negativeWords", negativeWords);
            para[8] = new SQLiteParameter("exactNegativeWords", exactNegativeWords);
            para[9] = new SQLiteParameter("negativeWordsCount", negativeWordsCount);
            para[10] = new SQLiteParameter("exactNegativeWordsCount", exactNegativeWordsCount);
            para[11] = new SQLiteParameter("status", status);
            // Empty or null text is stored as NULL and anything else is parsed. double.Parse and
            // int.Parse throw on text such as abc. That exception leaves addUnit before the key is
            // recorded and ends the caller's loop in its catch, so nothing from that batch is
            // written.
            if (string.IsNullOrEmpty(accuPriceFactor))
            {
                para[12] = new SQLiteParameter("accuPriceFactor", null);
            }
            else
            {
                para[12] = new SQLiteParameter("accuPriceFactor", double.Parse(accuPriceFactor));
            }
            if (string.IsNullOrEmpty(wordPriceFactor))
            {
                para[13] = new SQLiteParameter("wordPriceFactor", null);
            }
            else
            {
                para[13] = new SQLiteParameter("wordPriceFactor", double.Parse(wordPriceFactor));
            }
            if (string.IsNullOrEmpty(widePriceFactor))
            {
                para[14] = new SQLiteParameter("widePriceFactor", null);
            }
            else
            {
                para[14] = new SQLiteParameter("widePriceFactor", double.Parse(widePriceFactor));
            }
            if (string.IsNullOrEmpty(matchPriceStatus))
            {
                para[15] = new SQLiteParameter("matchPriceStatus", null);
            }
            else
            {
                // matchPriceStatus is stored as an integer; the three factors and both ratios are
                // stored as doubles.
                para[15] = new SQLiteParameter("matchPriceStatus", int.Parse(matchPriceStatus));
            }
            if (string.IsNullOrEmpty(priceRatio))
            {
                para[16] = new SQLiteParameter("priceRatio", null);
            }
            else
            {
                para[16] = new SQLiteParameter("priceRatio", double.Parse(priceRatio));
            }
            if (string.IsNullOrEmpty(pcPriceRatio))
            {
                para[17] = new SQLiteParameter("pcPriceRatio", null);
            }
            else
            {
                para[17] = new SQLiteParameter("pcPriceRatio", double.Parse(pcPriceRatio));
            }
            pars.Add(para);
            // Dictionary.Add throws on an existing key. Both callers check unitIDDic before
            // calling, which prevents that.
            unitIDDic.Add(accid_planid_unitid, accid_planid_unitid);
        }

       
        /// <summary>
        /// 将kwList插入数据库
        /// </summary>
        /// <param name="keywordList"></param>
        /// <param name="flag">增加关键词的方式：1：在同计划同推广组建立关键词；其它：从Excel中导入的关键词</param>
        public virtual void AddKeywordToDB(List<OperateInfo> keywordList, int flag)
        {
            // Inserts keywords that keywordIDDic does not know into each account's AD3 table. With
            // flag 1, a keyword whose unit is unknown is still queued, and the missing plan and
            // unit are built from the keyword's ids and names with the default budget, max price
            // and pause. With any other flag, keywords under unknown units are skipped.
            if (keywordList.Count <= 0)  return;

            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> plans = new List<OperateInfo>();
            List<OperateInfo> units = new List<OperateInfo>();
            try
            {
                // Every item must be a KeyWordInfo. Any other type throws in the cast, and the
                // catch drops the whole batch, parents included.
                foreach (KeyWordInfo kw in keywordList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(kw.MediaID)
                        || !AccTreeData.AccNameDic[kw.MediaID].ContainsKey(kw.AccName)) continue;
                    int accid = AGAPI.AGAPICache.GetAccID(kw.MediaID, kw.AccName);
                    if (accid < 0)
                    {
                        continue;
                    }
                    tableName = getTableName(dicTableNames, accid, "AD3");

                    long src1 = 0;
                    if (!long.TryParse(kw.PID, out src1))
                    {
                        src1 = 0;
                    }
                    long src2 = 0;
                    if (!long.TryParse(kw.UID, out src2))
                    {
                        src2 = 0;
                    }
                    long src3 = 0;
                    if (!long.TryParse(kw.ID, out src3))
                    {
                        src3 = 0;
                    }
                    string des3 = kw.Name;
                    string matchType = kw.MatchType;
                    double price = 0;
                    if (!double.TryParse(kw.Price, out price))
                    {
                        price = 0;
                    }
                    string url = kw.URL;

                    string realURL = kw.RealURL;
                    // When RealURL is empty it is derived from URL with Function.DecodeURL, and
                    // the mobile address is derived from MobileDestinationUrl in the same way. In
                    // the addKeyword call the url column receives this derived value and the
                    // trackingUrl column receives the raw URL.
                    if(string.IsNullOrEmpty(realURL))
                        realURL = NorraTor.Common.Function.DecodeURL(url);

                    string mobileDestinationUrl = kw.MobileDestinationUrl;

                    string mobileURL = kw.MobileURL;
                    if (string.IsNullOrEmpty(mobileURL))
                        mobileURL = NorraTor.Common.Function.DecodeURL(mobileDestinationUrl);

                    int pause = 0;
                    if (kw.Pause.ToLower() == "true" || kw.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    // temp, pcreliable and mobilereliable fall back to 0 when their text does not
                    // parse.
                    int temp = 0;
                    if (!int.TryParse(kw.Temp, out temp))
                    {
                        temp = 0;
                    }
                    int pcreliable = 0;
                    if (!int.TryParse(kw.PcReliable, out pcreliable))
                    {
                        pcreliable = 0;
                    }
                    int mobilereliable = 0;
                    if (!int.TryParse(kw.MobileReliable, out mobilereliable))
                    {
                        mobilereliable = 0;
                    }

                    string pcreason = kw.PcReason;
                    string mobilereason = kw.MobileReason;
                    // The -1 is overwritten because int.TryParse writes 0 when Quality fails to
                    // parse, so pcquality is 0 for missing or non-numeric input.
                    int quality = -1;
                    int.TryParse(kw.Quality, out quality);
                    int pcquality = quality;
                    int mobilequality = kw.Mobilequality;
                    string status = kw.Status;
                    string mobileStatus = string.Empty;

                    // planid_unitid holds the plan key accid_planid. The keyword key adds the
                    // unit, the keyword id and the raw Temp text, e.g. 12_345_678_910_0.
                    string planid_unitid = accid + "_" + kw.PID;
                    string accid_planid_unitid = accid + "_" + kw.PID + "_" + kw.UID;
                    string accid_planid_unitid_keywordID = accid + "_" + kw.PID + "_" + kw.UID + "_" + kw.ID + "_" + kw.Temp;
                    int[] tabs = kw.Tabs;
                    string miniProgramUrl = kw.MiniProgramUrl;
                    // Unknown plan under flag 1: queue a plan built from the keyword's PID and
                    // PlanName. It is not recorded in planIDDic here, so a plan shared by many
                    // keywords is queued once per keyword, and AddPlanToDB removes the repeats.
                    if (!planIDDic.ContainsKey(planid_unitid) && flag == 1)
                    {
                        PlanInfo p = new PlanInfo();
                        p.AccName = kw.AccName;
                        p.MediaID = kw.MediaID;
                        p.ID = kw.PID;
                        p.Name = kw.PlanName;
                        p.Budget = DefaultSettings.GetDefaultPlanBudget(kw.MediaID).ToString();
                        p.Pause = DefaultSettings.GetDefaultPause(kw.MediaID).ToString();
                        plans.Add(p);
                    }
                    // Unknown unit under flag 1: queue a unit and the keyword itself. The unit key
                    // is not added to unitIDDic here, so the following if fails for this keyword
                    // and it is not queued a second time.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo u = new UnitInfo();
                        u.AccName = kw.AccName;
                        u.MediaID = kw.MediaID;
                        u.PID = kw.PID;
                        u.PlanName = kw.PlanName;
                        u.ID = kw.UID;
                        u.Name = kw.UnitName;
                        u.MaxPrice = DefaultSettings.GetDefaultMaxPrice(u.MediaID).ToString();
                        u.Pause = DefaultSettings.GetDefaultPause(u.MediaID).ToString();
                        units.Add(u);
                        if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                            addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, accid, src1, src2, src3, des3, matchType, price, realURL, url,
                               pause, pcquality, status, mobileDestinationUrl, mobilequality, mobileURL, temp, pcreliable, pcreason, mobilereliable,
                               mobilereason, tabs, miniProgramUrl, kw.MobileStatus, kw.LeftPriceGuide, kw.MPriceGuide, kw.DeepLink);
                    }
                    // Known unit, with any flag: queue the keyword if its key is new. addKeyword
                    // records the key, so repeats in the list are skipped.
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                        {
                            addKeyword(tableName, sqls, pars, accid_planid_unitid_keywordID, accid, src1, src2, src3, des3, matchType, price, realURL, url,
                           pause, pcquality, status, mobileDestinationUrl, mobilequality, mobileURL, temp, pcreliable, pcreason, mobilereliable,
                           mobilereason, tabs, miniProgramUrl, kw.MobileStatus, kw.LeftPriceGuide, kw.MPriceGuide, kw.DeepLink);
                        }
                    }
                }
                // Parents are written first. Plans go in before units, so AddUnitToDB finds the
                // plan keys just added and takes its known-plan path. Each of these runs in its
                // own transaction, and the keyword transaction comes last.
                if (flag == 1)
                {
                    AddPlanToDB(plans);
                    AddUnitToDB(units, 1);
                }
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error("AddKeywordToDB()时发生错误！", ex);
            }
            finally
            {
                dicTableNames = null;
                plans = null;
                units = null;
                keywordList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }
   
        /// <summary>
        /// 往keyword表插入记录
        /// </summary>
        /// <param name="sqls"></param>
        /// <param name="pars"></param>
        private void addKeyword(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_keywordID,
            int accid, long src1, long src2, long src3, string des3, string matchType, double price, string url, string trackingUrl,
            int pause, int quality, string status, string mobileDestinationUrl, int mobilequality, string mobileURL, int temp, int pcreliable, string pcreason, int mobilereliable,
            string mobilereason, int[] tabs, string miniProgramUrl, string mobileStatus, double leftPriceGuide, double mPriceGuide, string deeplink)
        {
              // Queues one keyword INSERT with 27 parameters and records its key in keywordIDDic
              // at queue time. The parameter named url gets the url argument and trackingUrl gets
              // the trackingUrl argument; AddKeywordToDB passes the decoded address as url and the
              // raw one as trackingUrl.
              string sql = "INSERT INTO " + tableName + " (cid, accid, src1, src2, src3, temp, des3, matchType, price, url, trackingUrl,mobileDestinationUrl,mobileURL, pause, quality,mobilequality ,pcreliable, pcreason, mobilereliable, mobilereason,tabs,miniProgramUrl,status, mobileStatus,leftPriceGuide,mPriceGuide,deeplink)  VALUES (@cid, @accid, @src1, @src2, @src3, @temp,@des3, @matchType, @price, @url, @trackingUrl,@mobileDestinationUrl,@mobileURL, @pause, @quality,@mobilequality ,@pcreliable, @pcreason, @mobilereliable, @mobilereason, @tabs,@miniProgramUrl, @status, @mobileStatus,@leftPriceGuide,@mPriceGuide,@deeplink)";
            sqls.Add(sql);
            SQLiteParameter[] para = new SQLiteParameter[27];
            para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
            para[1] = new SQLiteParameter("accid", accid);
            para[2] = new SQLiteParameter("src1", src1);
            para[3] = new SQLiteParameter("src2", src2);
            para[4] = new SQLiteParameter("src3", src3);
            para[5] = new SQLiteParameter("temp", temp);
            para[6] = new SQLiteParameter("des3", des3);
            para[7] = new SQLiteParameter("matchType", matchType);
            // A price of 0 or less, including unparseable input, is stored as NULL.
            if (price <= 0)
            { para[8] = new SQLiteParameter("price", null); }
            else
            { para[8] = new SQLiteParameter("price", price); }
            para[9] = new SQLiteParameter("url", url);
            para[10] = new SQLiteParameter("trackingUrl", trackingUrl);
            para[11] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            para[12] = new SQLiteParameter("mobileURL", mobileURL);
            para[13] = new SQLiteParameter("pause", pause);
            // The pc quality value goes into the quality column; mobile quality has its own
            // column.
            para[14] = new SQLiteParameter("quality", quality);
            para[15] = new SQLiteParameter("mobilequality", mobilequality);
            para[16] = new SQLiteParameter("pcreliable", pcreliable);
            para[17] = new SQLiteParameter("pcreason", pcreason);
            para[18] = new SQLiteParameter("mobilereliable", mobilereliable);
            para[19] = new SQLiteParameter("mobilereason", mobilereason);
            // Tab ids are stored as comma-separated text, e.g. the array 3, 5, 8 becomes 3,5,8. A
            // null or empty array stores an empty string rather than NULL, and GetTabsName reads
            // this form back.
            if (tabs != null && tabs.Count() > 0)
            {
                List<int> tabList = new List<int>(tabs);
                string tabIds = string.Join(",", tabList.ConvertAll<string>(i => i.ToString()).ToArray());
                para[20] = new SQLiteParameter("tabs", tabIds);
            }
            else
            {
                para[20] = new SQLiteParameter("tabs", string.Empty);
            }
            para[21] = new SQLiteParameter("miniProgramUrl", miniProgramUrl);
            para[22] = new SQLiteParameter("status", status);
            para[23] = new SQLiteParameter("mobileStatus", mobileStatus);
            // Price guides are stored as given, with no NULL in place of 0.
            para[24] = new SQLiteParameter("leftPriceGuide", leftPriceGuide);
            para[25] = new SQLiteParameter("mPriceGuide", mPriceGuide);
            para[26] = new SQLiteParameter("deeplink", deeplink);
            pars.Add(para);
            keywordIDDic.Add(accid_planid_unitid_keywordID, accid_planid_unitid_keywordID);
        }
     
        /// <summary>
        /// 将creativeList插入数据库
        /// </summary>
        /// <param name="creativeList"></param>
        /// <param name="flag">增加创意的方式：1：在同计划同推广组建立创意；其它：从Excel中导入的创意</param>
        public virtual void AddCreativeToDB(List<OperateInfo> creativeList, int flag)
        {
            // Same flow as AddKeywordToDB, for the Idea table. Creatives under known units are
            // queued once each. With flag 1 the missing parents are queued with defaults and
            // written by AddPlanToDB and then AddUnitToDB before the creative transaction.
            if (creativeList.Count <= 0)  return;

            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> plans = new List<OperateInfo>();
            List<OperateInfo> units = new List<OperateInfo>();
            try
            {
                // Every item must be a CreativeInfo, or the cast throws and the batch is dropped
                // in the catch.
                foreach (CreativeInfo creative in creativeList)
                {
                    if (!AccTreeData.AccNameDic.ContainsKey(creative.MediaID) || !AccTreeData.AccNameDic[creative.MediaID].ContainsKey(creative.AccName)) continue;
                    int accid = AGAPI.AGAPICache.GetAccID(creative.MediaID, creative.AccName);
                    if (accid < 0)
                    {
                        continue;
                    }
                    tableName = getTableName(dicTableNames, accid, "Idea");

                    long src1 = 0;
                    if (!long.TryParse(creative.PID, out src1))
                    {
                        src1 = 0;
                    }
                    long src2 = 0;
                    if (!long.TryParse(creative.UID, out src2))
                    {
                        src2 = 0;
                    }
                    long src3 = 0;
                    if (!long.TryParse(creative.ID, out src3))
                    {
                        src3 = 0;
                    }
                    // Name, Description1 and Description2 go into des3, des4 and des5 unchanged;
                    // no field here is decoded or defaulted.
                    string des3 = creative.Name;
                    string des4 = creative.Description1;
                    string des5 = creative.Description2;
                    string url = creative.DestinationUrl;
                    string displayUrl = creative.DisplayUrl;
                    string mobileDestinationUrl = creative.MobileDestinationUrl;
                    string mobileDisplayUrl = creative.MobileDisplayUrl;
                    int pause = 0;
                    // Same pause rule as for the other levels. A null Pause throws and drops the
                    // batch.
                    if (creative.Pause.ToLower() == "true" || creative.Pause.ToLower() == "暂停")
                    {
                        pause = 1;
                    }
                    else
                    {
                        pause = 0;
                    }
                    int temp = 0;
                    if (!int.TryParse(creative.Temp, out temp))
                    {
                        temp = 0;
                    }
                    string status = creative.Status;
                    string mobileStatus = string.Empty;

                    string planid_unitid = accid + "_" + creative.PID;
                    string accid_planid_unitid = accid + "_" + creative.PID + "_" + creative.UID;
                    // Example key: account 12, plan 345, unit 678, creative 910 and Temp 0 give
                    // 12_345_678_910_0. An empty Temp leaves a trailing underscore.
                    string accid_planid_unitid_creativeID = accid + "_" + creative.PID + "_" + creative.UID+"_" + creative.ID + "_" + creative.Temp;
                    if (!planIDDic.ContainsKey(planid_unitid) && flag == 1)
                    {
                        PlanInfo p = new PlanInfo();
                        p.AccName = creative.AccName;
                        p.MediaID = creative.MediaID;
                        p.ID = creative.PID;
                        p.Name = creative.PlanName;
                        p.Budget = DefaultSettings.GetDefaultPlanBudget(p.MediaID).ToString();
                        p.Pause = DefaultSettings.GetDefaultPause(p.MediaID).ToString();
                        plans.Add(p);
                    }

                    // As in AddKeywordToDB, the creative is queued inside this branch while the
                    // unit key is still missing from unitIDDic, so the next if skips it.
                    if (!unitIDDic.ContainsKey(accid_planid_unitid) && flag == 1)
                    {
                        UnitInfo u = new UnitInfo();
                        u.AccName = creative.AccName;
                        u.MediaID = creative.MediaID;
                        u.PID = creative.PID;
                        u.PlanName = creative.PlanName;
                        u.ID = creative.UID;
                        u.Name = creative.UnitName;
                        u.MaxPrice = DefaultSettings.GetDefaultMaxPrice(u.MediaID).ToString();
                        u.Pause = DefaultSettings.GetDefaultPause(u.MediaID).ToString();
                        units.Add(u);
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                            addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, accid, src1, src2, src3, des3, des4, des5, url,
                                displayUrl, pause, status, mobileDestinationUrl, mobileDisplayUrl, temp,creative.MobileStatus,creative.DevicePreference,creative.DeepLink);
                    }
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        if (!creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                        {
                            addCreative(tableName, sqls, pars, accid_planid_unitid_creativeID, accid, src1, src2, src3, des3, des4, des5, url
                                  , displayUrl, pause, status, mobileDestinationUrl, mobileDisplayUrl, temp,creative.MobileStatus,creative.DevicePreference,creative.DeepLink);
                        }
                    }
                }
                // Plans, then units with flag 1, each in its own transaction, and then the
                // creatives.
                if (flag == 1)
                {
                    AddPlanToDB(plans);
                    AddUnitToDB(units, 1);
                }
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error("AddCreativeToDB()时发生错误！", ex);
            }
            finally
            {
                dicTableNames = null;
                plans = null;
                units = null;
                creativeList = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }
        
        /// <summary>
        /// 往Idea表插入记录
        /// </summary>
        /// <param name="sqls"></param>
        /// <param name="pars"></param>
        private void addCreative(string tableName, List<string> sqls, List<SQLiteParameter[]> pars, string accid_planid_unitid_creativeID,
            int accid, long src1, long src2, long src3, string des3, string des4, string des5, string url,
            string displayUrl, int pause, string status, string mobileDestinationUrl, string mobileDisplayUrl, int temp,string mobileStatus,string devicePreference,string deeplink)
        {
            // Queues one creative INSERT with 18 parameters. Unlike units and keywords, every
            // value here is stored as given, with no NULL for empty or zero. The devicepreference
            // column takes the DevicePreference text.
            string sql = "INSERT INTO " + tableName + " (cid, accid,src1,src2,src3,temp,des3,des4,des5,url,displayUrl,mobileDestinationUrl,mobileDisplayUrl,pause,status,mobileStatus,devicepreference,deeplink) " +
                "VALUES (@cid, @accid,@src1,@src2,@src3,@temp,@des3,@des4,@des5,@url,@displayUrl,@mobileDestinationUrl,@mobileDisplayUrl,@pause,@status,@mobileStatus,@devicepreference,@deeplink)";
            sqls.Add(sql);
            SQLiteParameter[] para = new SQLiteParameter[18];
            para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
            para[1] = new SQLiteParameter("accid", accid);
            para[2] = new SQLiteParameter("src1", src1);
            para[3] = new SQLiteParameter("src2", src2);
            para[4] = new SQLiteParameter("src3", src3);
            para[5] = new SQLiteParameter("temp", temp);
            para[6] = new SQLiteParameter("des3", des3);
            para[7] = new SQLiteParameter("des4", des4);
            para[8] = new SQLiteParameter("des5", des5);
            para[9] = new SQLiteParameter("url", url);
            para[10] = new SQLiteParameter("displayUrl", displayUrl);
            para[11] = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
            para[12] = new SQLiteParameter("mobileDisplayUrl", mobileDisplayUrl);
            para[13] = new SQLiteParameter("pause", pause);
            para[14] = new SQLiteParameter("status", status);
            para[15] = new SQLiteParameter("mobileStatus", mobileStatus); 
            para[16] = new SQLiteParameter("devicepreference", devicePreference);
            para[17] = new SQLiteParameter("deeplink", deeplink);
            pars.Add(para); 
            // The key is recorded at queue time, which also keeps duplicates within one list from
            // being queued twice.
            creativeIDDic.Add(accid_planid_unitid_creativeID, accid_planid_unitid_creativeID);
        }

      
        /// <summary>
        /// 修改推广组关键词和创意级否定关键词：将unitList插入数据库
        /// </summary>
        /// <param name="unitList"></param>
        public void UpdateUnitNWToDB(List<OperateInfo> unitList)
        {
            // Rewrites the unit-level negative word lists for units already in unitIDDic. Unknown
            // units are skipped and nothing is inserted. There is no catch here, so a cast error
            // on a non-UnitInfo item reaches the caller before any update runs.
            if (unitList.Count <= 0)  return;
            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            foreach (UnitInfo unit in unitList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(unit.MediaID) || !AccTreeData.AccNameDic[unit.MediaID].ContainsKey(unit.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(unit.MediaID, unit.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "AD2");
                long src1 = 0;
                long src2 = 0;
                if (!long.TryParse(unit.PID, out src1))
                {
                    src1 = 0;
                }
                if (!long.TryParse(unit.ID, out src2))
                {
                    src2 = 0;
                }
                string sql = string.Empty;
                string accid_planid_unitid = accid + "_" + unit.PID + "_" + unit.ID;
                if (unitIDDic.ContainsKey(accid_planid_unitid))
                {
                    // Rows are matched by plan id and unit id within the table name that the
                    // account's lookup returned.
                    sql = "UPDATE " + tableName + " SET negativeWords = @negativeWords,exactNegativeWords = @exactNegativeWords,negativeWordsCount = @negativeWordsCount,exactNegativeWordsCount = @exactNegativeWordsCount WHERE src1= @src1 AND src2= @src2";
                    sqls.Add(sql);
                    SQLiteParameter[] para = new SQLiteParameter[8];
                    para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                    para[1] = new SQLiteParameter("accid", accid);
                    para[2] = new SQLiteParameter("src1", src1);
                    para[3] = new SQLiteParameter("src2", src2);
                    // A count of 0 or less stores the list as NULL. For example,
                    // NegativeWordsCount 0 with word text still present writes NULL for
                    // negativeWords and 0 for the count.
                    para[4] = new SQLiteParameter("negativeWords", unit.NegativeWordsCount <= 0 ? null : unit.NegativeWords);
                    para[5] = new SQLiteParameter("exactNegativeWords", unit.ExactNegativeWordsCount <= 0 ? null : unit.ExactNegativeWords);
                    para[6] = new SQLiteParameter("negativeWordsCount", unit.NegativeWordsCount);
                    para[7] = new SQLiteParameter("exactNegativeWordsCount", unit.ExactNegativeWordsCount);
                    pars.Add(para);
                }
            }
            // Runs all unit updates together. count is the value Transaction returns and is not
            // used further.
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 修改推广组关键词和创意级否定关键词：将planList插入数据库
        /// </summary>
        /// <param name="planList"></param>
        public void UpdatePlanNWToDB(List<OperateInfo> planList)
        {
            // Plan-level form of UpdateUnitNWToDB. Plans present in planIDDic get new negative
            // word lists and counts, matched by src1 only, and unknown plans are skipped.
            if (planList.Count <= 0)  return;

            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            foreach (PlanInfo plan in planList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(plan.MediaID) || !AccTreeData.AccNameDic[plan.MediaID].ContainsKey(plan.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(plan.MediaID, plan.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "AD1");
                long src1 = 0;
                if (!long.TryParse(plan.ID, out src1))
                {
                    src1 = 0;
                }
                string sql = string.Empty;
                // Holds the plan key accid_planid, e.g. 12_345.
                string accid_planid_unitid = accid + "_" + plan.ID;
                if (planIDDic.ContainsKey(accid_planid_unitid))
                {
                    sql = "UPDATE " + tableName + " SET negativeWords = @negativeWords,exactNegativeWords = @exactNegativeWords,negativeWordsCount = @negativeWordsCount,exactNegativeWordsCount = @exactNegativeWordsCount WHERE src1= @src1";
                    sqls.Add(sql);
                    SQLiteParameter[] para = new SQLiteParameter[7];
                    para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                    para[1] = new SQLiteParameter("accid", accid);
                    para[2] = new SQLiteParameter("src1", src1);
                    // Same NULL rule as for units: a count of 0 or less writes NULL for that list.
                    para[3] = new SQLiteParameter("negativeWords", plan.NegativeWordsCount <= 0 ? null : plan.NegativeWords);
                    para[4] = new SQLiteParameter("exactNegativeWords", plan.ExactNegativeWordsCount <= 0 ? null : plan.ExactNegativeWords);
                    para[5] = new SQLiteParameter("negativeWordsCount", plan.NegativeWordsCount);
                    para[6] = new SQLiteParameter("exactNegativeWordsCount", plan.ExactNegativeWordsCount);
                    pars.Add(para);
                }
            }
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 将planList插入数据库
        /// </summary>
        /// <param name="planList"></param>
        public void UpdatePlanToDB(List<OperateInfo> planList)
        {
            // Updates budget, pause, price ratio and show probability of plans already in
            // planIDDic. Unknown plans are skipped and never inserted, and exceptions are not
            // caught here.
            if (planList.Count <= 0)  return;

            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            foreach (PlanInfo plan in planList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(plan.MediaID) || !AccTreeData.AccNameDic[plan.MediaID].ContainsKey(plan.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(plan.MediaID, plan.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "AD1");

                long src1 = 0;
                if (!long.TryParse(plan.ID, out src1))
                {
                    src1 = 0;
                }

                double budget = 0;
                if (!double.TryParse(plan.Budget, out budget))
                {
                    budget = 0;
                }

                int pause = 0;
                if (plan.Pause.ToLower() == "true" || plan.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }

                double priceRatio = plan.PriceRatio;
                int showProb = plan.ShowProb;
                string sql = string.Empty;
                string update = string.Empty;

                string accid_planid_unitid = accid + "_" + plan.ID;
                if (planIDDic.ContainsKey(accid_planid_unitid))
                {
                    // The SET list depends on the input. TryParse leaves budget at 0 when Budget
                    // fails to parse, so the budget clause is present exactly when Budget parses,
                    // even as 0. An int's text is never empty, so pause is always present and the
                    // list is never empty. For example, Budget 80, PriceRatio 0 and ShowProb 2
                    // give budget = @budget,pause = @pause,showProb = @showProb.
                    if (double.TryParse(plan.Budget, out budget) || budget > 0)
                    {
                        update = "budget = @budget,";
                    }
                    if (!string.IsNullOrEmpty(pause.ToString()))
                    {
                        update += "pause = @pause,";
                    }
                    if (priceRatio > 0)
                    {
                        update += "priceRatio = @priceRatio,";
                    }
                    if (showProb > 0)
                    {
                        update += "showProb = @showProb";
                    }
                    // TrimEnd removes the comma left behind when the showProb clause is absent.
                    sql = "UPDATE " + tableName + " SET " + update.TrimEnd(',') + " WHERE src1= @src1";
                    sqls.Add(sql);
                    // All seven parameters are bound whether or not their clause is in the
                    // statement.
                    SQLiteParameter[] para = new SQLiteParameter[7];
                    para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                    para[1] = new SQLiteParameter("accid", accid);
                    para[2] = new SQLiteParameter("src1", src1);
                    para[3] = new SQLiteParameter("budget", budget);
                    para[4] = new SQLiteParameter("pause", pause);
                    para[5] = new SQLiteParameter("priceRatio", priceRatio);
                    para[6] = new SQLiteParameter("showProb", showProb);
                    pars.Add(para);
                }
            }
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 将unitList插入数据库
        /// </summary>
        /// <param name="unitList"></param>
        public void UpdateUnitToDB(List<OperateInfo> unitList)
        {
            // Updates pause, and the price ratio when one is given, for units whose plan key and
            // unit key are both known. Everything else is skipped, and exceptions are not caught
            // here.
            if (unitList.Count <= 0)  return;
            string tableName;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            foreach (UnitInfo unit in unitList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(unit.MediaID) || !AccTreeData.AccNameDic[unit.MediaID].ContainsKey(unit.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(unit.MediaID, unit.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "AD2");

                long src1 = 0;
                if (!long.TryParse(unit.PID, out src1))
                {
                    src1 = 0;
                }

                long src2 = 0;
                if (!long.TryParse(unit.ID, out src2))
                {
                    src2 = 0;
                }

                int pause = 0;
                if (unit.Pause.ToLower() == "true" || unit.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }

                double priceRatio = 0;
                if (!double.TryParse(unit.PriceRatio, out priceRatio))
                {
                    priceRatio = 0;
                }

                string sql = string.Empty;
                string accid_planid = accid + "_" + unit.PID;
                string accid_planid_unitid = accid + "_" + unit.PID + "_" + unit.ID;
                if (planIDDic.ContainsKey(accid_planid))
                {
                    if (unitIDDic.ContainsKey(accid_planid_unitid))
                    {
                        string pr = string.Empty;
                        // The ratio clause is added when PriceRatio parses; otherwise TryParse
                        // leaves 0 and the test fails. The value is then rounded to two decimals,
                        // e.g. 1.237 becomes 1.24.
                        if (double.TryParse(unit.PriceRatio, out priceRatio) || priceRatio > 0)
                        {
                            pr = ",priceRatio = @priceRatio ";
                            priceRatio = Math.Round(priceRatio, 2);
                        }
                        // pr begins with a comma, so the SET list reads either pause =
                        // @pause,priceRatio = @priceRatio or just pause = @pause.
                        sql = "UPDATE " + tableName + " SET pause = @pause" + pr + " WHERE src1=@src1 AND src2 = @src2";
                        sqls.Add(sql);
                        SQLiteParameter[] para = new SQLiteParameter[6];
                        para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                        para[1] = new SQLiteParameter("accid", accid);
                        para[2] = new SQLiteParameter("src1", src1);
                        para[3] = new SQLiteParameter("src2", src2);
                        para[4] = new SQLiteParameter("pause", pause);
                        para[5] = new SQLiteParameter("priceRatio", priceRatio);
                        pars.Add(para);
                    }
                }
            }
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 将kwList插入数据库
        /// </summary>
        /// <param name="keywordList"></param>
        public void UpdateKeywordToDB(List<OperateInfo> keywordList)
        {
            // Updates keywords that are already known and inserts the rest. Unknown plans and
            // units are built from the keyword with defaults. Keywords with an unknown key under a
            // known unit, and keywords under an unknown unit, are gathered for AddKeywordToDB with
            // flag 1. There is no try/catch, so a cast error or a null Pause reaches the caller.
            if (keywordList.Count <= 0) return;
            string tableName = string.Empty;
            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            List<OperateInfo> plans = new List<OperateInfo>();
            List<OperateInfo> units = new List<OperateInfo>();
            List<OperateInfo> needInsertKeyword = new List<OperateInfo>();
            foreach (KeyWordInfo kw in keywordList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(kw.MediaID) || !AccTreeData.AccNameDic[kw.MediaID].ContainsKey(kw.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(kw.MediaID, kw.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "AD3");
                long src1 = 0;
                if (!long.TryParse(kw.PID, out src1))
                {
                    src1 = 0;
                }
                long src2 = 0;
                if (!long.TryParse(kw.UID, out src2))
                {
                    src2 = 0;
                }
                long src3 = 0;
                if (!long.TryParse(kw.ID, out src3))
                {
                    src3 = 0;
                }
                string matchType = kw.MatchType;
                double price = 0;
                if (!double.TryParse(kw.Price, out price))
                {
                    price = 0;
                }
                string url = kw.URL;
                string mobileDestinationUrl = kw.MobileDestinationUrl;

                int pause = 0;
                if (kw.Pause.ToLower() == "true" || kw.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                string sql = string.Empty;
                string planid_unitid = accid + "_" + kw.PID;
                string accid_planid_unitid = accid + "_" + kw.PID + "_" + kw.UID;
                string accid_planid_unitid_keywordID = accid + "_" + kw.PID + "_" + kw.UID + "_" + kw.ID + "_" + kw.Temp;
                // A plan is queued for every keyword whose plan key is unknown, whether or not its
                // unit exists. AddPlanToDB's key check removes the repeats.
                if (!planIDDic.ContainsKey(planid_unitid))
                {
                    PlanInfo p = new PlanInfo();
                    p.AccName = kw.AccName;
                    p.MediaID = kw.MediaID;
                    p.ID = kw.PID;
                    p.Name = kw.PlanName;
                    p.Budget = DefaultSettings.GetDefaultPlanBudget(kw.MediaID).ToString();
                    p.Pause = DefaultSettings.GetDefaultPause(kw.MediaID).ToString();
                    plans.Add(p);
                }
                if (unitIDDic.ContainsKey(accid_planid_unitid))
                {
                    if (keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                    {
                        string pr = string.Empty;
                        // Each SET clause and its parameter further down use the same test, so
                        // every placeholder in the statement has a value. matchType and the URLs
                        // are included only when not empty; price is included when Price parses.
                        if (!string.IsNullOrEmpty(matchType))
                        {
                            pr = "matchType = @matchType,";
                        }
                        if (double.TryParse(kw.Price, out price) || price > 0)
                        {
                            pr += "price = @price,";
                        }
                        // One URL input fills two columns: trackingUrl gets it raw and url gets
                        // Function.DecodeURL of it. The mobile pair mobileDestinationUrl and
                        // mobileURL works the same way.
                        if (!string.IsNullOrEmpty(url))
                        {
                            pr += "trackingUrl = @trackingUrl,";
                            pr += "url = @url,";
                        }
                        if (!string.IsNullOrEmpty(mobileDestinationUrl))
                        {
                            pr += "mobileDestinationUrl = @mobileDestinationUrl,";
                            pr += "mobileURL = @mobileURL,";
                        }                                
                        // An int's text is never empty, so pause is always appended last and the
                        // trimmed list always ends with pause =@pause.
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            pr+="pause =@pause";
                        }
                        sql = "UPDATE " + tableName + " SET " + pr.TrimEnd(',') + " WHERE src1=@src1 AND src2 =@src2 AND src3 = @src3";
                        sqls.Add(sql);
                        // A list is used because the number of parameters depends on which
                        // optional fields were present.
                        List<SQLiteParameter> paraList = new List<SQLiteParameter>();
                        SQLiteParameter para = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                        paraList.Add(para);
                        para = new SQLiteParameter("accid", accid);
                        paraList.Add(para);
                        para = new SQLiteParameter("src1", src1);
                        paraList.Add(para);
                        para = new SQLiteParameter("src2", src2);
                        paraList.Add(para);
                        para = new SQLiteParameter("src3", src3);
                        paraList.Add(para);
                        if (!string.IsNullOrEmpty(matchType))
                        {
                            para = new SQLiteParameter("matchType", matchType);
                            paraList.Add(para);
                        }
                        if (double.TryParse(kw.Price, out price) || price > 0)
                        {
                            para = new SQLiteParameter("price", price);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(url))
                        {
                            para = new SQLiteParameter("trackingUrl", url);
                            paraList.Add(para);
                            para = new SQLiteParameter("url", NorraTor.Common.Function.DecodeURL(url));
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(mobileDestinationUrl))
                        {
                            para = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
                            paraList.Add(para);
                            para = new SQLiteParameter("mobileURL", NorraTor.Common.Function.DecodeURL(mobileDestinationUrl));
                            paraList.Add(para);
                        }                   
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            para = new SQLiteParameter("pause", pause);
                            paraList.Add(para);
                        }
                        pars.Add(paraList.ToArray());
                    }
                    else
                    {
                        // Known unit, unknown keyword: the keyword is handed to the insert pass
                        // along with the other new keywords.
                        needInsertKeyword.Add(kw);
                    }
                }
                else
                {
                    // Unknown unit: queue a unit built from the keyword's ids and names with the
                    // default max price and pause, and the keyword too when its key is new.
                    // Several keywords of one unit queue the unit several times, and AddUnitToDB
                    // writes it only once.
                    UnitInfo u = new UnitInfo();
                    u.AccName = kw.AccName;
                    u.MediaID = kw.MediaID;
                    u.PID = kw.PID;
                    u.PlanName = kw.PlanName;
                    u.ID = kw.UID;
                    u.Name = kw.UnitName;
                    u.MaxPrice = DefaultSettings.GetDefaultMaxPrice(u.MediaID).ToString();
                    u.Pause = DefaultSettings.GetDefaultPause(u.MediaID).ToString();
                    units.Add(u);
                    if (!keywordIDDic.ContainsKey(accid_planid_unitid_keywordID))
                    {
                        needInsertKeyword.Add(kw);
                    }
                }
            }
            // Inserts run first, each in its own transaction, parents before children.
            // AddKeywordToDB then finds the units just added and takes its known-unit path. The
            // update transaction for existing keywords runs last.
            AddPlanToDB(plans);
            AddUnitToDB(units,1);
            AddKeywordToDB(needInsertKeyword,1);
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            plans = null;
            units = null;
            needInsertKeyword = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 将关键词的价格和状态入库
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accname"></param>
        /// <param name="src2"></param>
        /// <param name="src3"></param>
        /// <param name="price"></param>
        /// <param name="status"></param>
        public void UpdateKeywordPriceStatusToDB(int mediaId, string accname, long src2, long src3, double price, string status)
        {
            // Writes one keyword's price, rounded to two decimals, and its status. The table name
            // is built directly as AD3_ plus the account id, and the method returns when that
            // table does not exist, so it never goes through the config lookup or CreateAGTable.
            int accid = AGAPI.AGAPICache.GetAccID(mediaId, accname);
            if (accid < 0) return;
            string tableName = "AD3_" + accid;
            if (!sqlite.IsTableExisted(tableName)) return;
            // Rows are matched by unit and keyword id only, so every temp variant of that keyword
            // gets the same price and status.
            string sql = "UPDATE " + tableName + " SET price = @price,status=@status WHERE src2 =@src2 AND src3 = @src3";
            SQLiteParameter[] para = new SQLiteParameter[4];
            para[0] = new SQLiteParameter("src2", src2);
            para[1] = new SQLiteParameter("src3", src3);
            // For example, 2.456 is stored as 2.46.
            para[2] = new SQLiteParameter("price", Math.Round(price,2));
            para[3] = new SQLiteParameter("status", status);
            sqlite.Transaction(new string[] { sql }, new SQLiteParameter[][] { para });
        }

        /// <summary>
        /// 将CreativeList插入数据库
        /// </summary>
        /// <param name="creativeList"></param>
        public void UpdateCreativeToDB(List<OperateInfo> creativeList)
        {
            // Updates the text, URL and pause fields of creatives already in creativeIDDic under a
            // known unit. Unknown creatives are skipped and nothing is inserted, unlike in
            // UpdateKeywordToDB. Exceptions are not caught here.
            if (creativeList.Count <= 0) return;
            
            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();            
            string tableName;

            foreach (CreativeInfo creative in creativeList)
            {
                if (!AccTreeData.AccNameDic.ContainsKey(creative.MediaID) || !AccTreeData.AccNameDic[creative.MediaID].ContainsKey(creative.AccName)) continue;
                int accid = AGAPI.AGAPICache.GetAccID(creative.MediaID, creative.AccName);
                if (accid < 0)
                {
                    continue;
                }
                tableName = getTableName(dicTableNames, accid, "Idea");
                long src1 = 0;
                if (!long.TryParse(creative.PID, out src1))
                {
                    src1 = 0;
                }
                long src2 = 0;
                if (!long.TryParse(creative.UID, out src2))
                {
                    src2 = 0;
                }
                long src3 = 0;
                if (!long.TryParse(creative.ID, out src3))
                {
                    src3 = 0;
                }
                string des3 = creative.Name;
                string des4 = creative.Description1;
                string des5 = creative.Description2;
                string url = creative.DestinationUrl;
                string displayUrl = creative.DisplayUrl;
                string mobileDestinationUrl = creative.MobileDestinationUrl;
                string mobileDisplayUrl = creative.MobileDisplayUrl;
                int pause = 0;
                if (creative.Pause.ToLower() == "true" || creative.Pause.ToLower() == "暂停")
                {
                    pause = 1;
                }
                else
                {
                    pause = 0;
                }
                string sql = string.Empty;
                string accid_planid_unitid = accid + "_" + creative.PID + "_" + creative.UID;
                string accid_planid_unitid_creativeID = accid + "_" + creative.PID + "_" + creative.UID + "_" + creative.ID + "_" + creative.Temp;
                if (unitIDDic.ContainsKey(accid_planid_unitid))
                {
                    if (creativeIDDic.ContainsKey(accid_planid_unitid_creativeID))
                    {
                        // Each non-empty field adds a clause, and the parameter list below adds
                        // the matching parameter under the same test. Empty fields leave the
                        // stored value unchanged. pause is always last, so the SET list ends with
                        // pause = @pause.
                        string update = string.Empty;
                        if (!string.IsNullOrEmpty(des3))
                        {
                            update = "des3 = @des3,";
                        }
                        if (!string.IsNullOrEmpty(des4))
                        {
                            update += "des4 = @des4,";
                        }
                        if (!string.IsNullOrEmpty(des5))
                        {
                            update += "des5 = @des5,";
                        }
                        if (!string.IsNullOrEmpty(url))
                        {
                            update += "url = @url,";
                        }
                        if (!string.IsNullOrEmpty(displayUrl))
                        {
                            update += "displayUrl = @displayUrl,";
                        }
                        if (!string.IsNullOrEmpty(mobileDestinationUrl))
                        {
                            update += "mobileDestinationUrl = @mobileDestinationUrl,";
                        }
                        if (!string.IsNullOrEmpty(mobileDisplayUrl))
                        {
                            update += "mobileDisplayUrl = @mobileDisplayUrl,";
                        }
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            update += "pause = @pause";
                        }
                        sql = "UPDATE " + tableName + " SET " + update.TrimEnd(',') + " WHERE src1= @src1 AND src2 = @src2 AND src3 = @src3";
                        sqls.Add(sql);
                        List<SQLiteParameter> paraList = new List<SQLiteParameter>();
                        SQLiteParameter para = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
                        paraList.Add(para);
                        para = new SQLiteParameter("accid", accid);
                        paraList.Add(para);
                        para = new SQLiteParameter("src1", src1);
                        paraList.Add(para);
                        para = new SQLiteParameter("src2", src2);
                        paraList.Add(para);
                        para = new SQLiteParameter("src3", src3);
                        paraList.Add(para);
                        if (!string.IsNullOrEmpty(des3))
                        {
                            para = new SQLiteParameter("des3", des3);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(des4))
                        {
                            para = new SQLiteParameter("des4", des4);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(des5))
                        {
                            para = new SQLiteParameter("des5", des5);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(url))
                        {
                            para = new SQLiteParameter("url", url);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(displayUrl))
                        {
                            para = new SQLiteParameter("displayUrl", displayUrl);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(mobileDestinationUrl))
                        {
                            para = new SQLiteParameter("mobileDestinationUrl", mobileDestinationUrl);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(mobileDisplayUrl))
                        {
                            para = new SQLiteParameter("mobileDisplayUrl", mobileDisplayUrl);
                            paraList.Add(para);
                        }
                        if (!string.IsNullOrEmpty(pause.ToString()))
                        {
                            para = new SQLiteParameter("pause", pause);
                            paraList.Add(para);
                        }
                        pars.Add(paraList.ToArray());

                    }
                }
            }
            int count = sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            sqls = null;
            pars = null;
            dicTableNames = null;
        }

        /// <summary>
        /// 删除指定planID下的所有数据！
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        public void DeletePlanToDB(int mediaId, string curAccname, string planID)
        {
            // Deletes a plan and everything under it from the account's AD1, AD2, AD3 and Idea
            // tables, matched by src1. Each DELETE runs on its own, not in one transaction. If one
            // throws, for instance because its table is absent, the later ones are skipped and the
            // error is logged. The in-memory key sets keep their entries.
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                long src1 = 0;
                if (!long.TryParse(planID, out src1))
                {
                    src1 = 0;
                }

                // The id is embedded as a parsed long, so only digits reach the SQL, and an
                // unparseable planID becomes 0 and matches src1 = 0. Table names are built as
                // base_accid directly, without getDataTableName.
                string sql = string.Format("DELETE FROM AD1_{0} WHERE src1 = {1}", accid, src1);
                sqlite.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM AD2_{0} WHERE src1 = {1}", accid, src1);
                sqlite.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM AD3_{0} WHERE src1 = {1}", accid, src1);
                sqlite.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM Idea_{0} WHERE src1 = {1}", accid, src1);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeletePlanToDB()", ex);
            }
        }

        /// <summary>
        /// 根据点击的节点，删除指定unitID下的所有数据！
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        public void DeleteUnitToDB(int mediaId, string curAccname, string planID, string unitID)
        {
            try
            {
                // Deletes a unit together with its keywords and creatives from AD2, AD3 and Idea,
                // matched by plan and unit id; the plan row in AD1 stays. Statements run one by
                // one, with the same 0 fallback for ids as in DeletePlanToDB.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                long src1 = 0;
                if (!long.TryParse(planID, out src1))
                {
                    src1 = 0;
                }
                long src2 = 0;
                if (!long.TryParse(unitID, out src2))
                {
                    src2 = 0;
                }

                string sql = string.Format("DELETE FROM AD2_{0} WHERE src1 = {1} AND src2 = {2}", accid, src1, src2);
                sqlite.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM AD3_{0} WHERE src1 = {1} AND src2 = {2}", accid, src1, src2);
                sqlite.ExecuteNonQuery(sql);

                sql = string.Format("DELETE FROM Idea_{0} WHERE src1 = {1} AND src2 = {2}", accid, src1, src2);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteUnitToDB()", ex);
            }
        }

        /// <summary>
        /// 根据点击的节点，删除指定keyWordID
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <param name="unitID"></param>
        public void DeleteKeywordToDB(int mediaId, string curAccname, string planID, string unitID, string keyWordID)
        {
            try
            {
                // Deletes keyword rows matched by plan, unit and keyword id. Every temp variant of
                // that id is removed, since temp is not part of the WHERE.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                long src1 = 0;
                if (!long.TryParse(planID, out src1))
                {
                    src1 = 0;
                }
                long src2 = 0;
                if (!long.TryParse(unitID, out src2))
                {
                    src2 = 0;
                }
                long src3 = 0;
                if (!long.TryParse(keyWordID, out src3))
                {
                    src3 = 0;
                }

                string sql = string.Format("DELETE FROM AD3_{0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", accid, src1, src2, src3);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteKeywordToDB()", ex);
            }
        }

        /// <summary>
        /// 根据点击的节点，删除指定creativeID
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <param name="unitID"></param>
        /// <param name="creativeID"></param>
        public void DeleteCreativeToDB(int mediaId, string curAccname, string planID, string unitID, string creativeID)
        {
            try
            {
                // Deletes creative rows from the account's Idea table, matched by plan, unit and
                // creative id, covering every temp variant.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                long src1 = 0;
                if (!long.TryParse(planID, out src1))
                {
                    src1 = 0;
                }
                long src2 = 0;
                if (!long.TryParse(unitID, out src2))
                {
                    src2 = 0;
                }
                long src3 = 0;
                if (!long.TryParse(creativeID, out src3))
                {
                    src3 = 0;
                }
                string sql = string.Format("DELETE FROM Idea_{0} WHERE src1 = {1} AND src2 = {2} AND src3 = {3}", accid, src1, src2, src3);
                sqlite.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteCreativeToDB()", ex);
            }
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToPlanDataByAccount(int mediaId, string curAccname)
        {
            // Returns every row of the account's plan table. It returns null when the account id
            // is negative or the query throws, so callers must handle null.
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD1");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public string GetPlanPause(int mediaId, string curAccname, string pID)
        {
            // Returns one plan's stored pause value as text, or null. When no row matches, Rows[0]
            // throws, and the catch logs it, so a missing plan also gives null.
            string pause = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return pause; }
                string tableName = getDataTableName(accid, "AD1");
                // toSqlId turns a non-numeric pID into 0, which matches src1 = 0.
                string sql = string.Format("SELECT pause FROM {0} WHERE src1 = {1}", tableName, toSqlId(pID));
                DataTable table = sqlite.GetDataTable(sql);
                pause = table.Rows[0]["pause"].ToString();
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return pause;
        }

        /// <summary>
        /// Unit form of GetPlanPause, matched by plan and unit id. Missing rows and unknown
        /// accounts likewise give null.
        /// </summary>
        public string GetUnitPause(int mediaId, string curAccname, string pID, string uID)
        {
            string pause = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return pause; }
                string tableName = getDataTableName(accid, "AD2");
                string sql = string.Format("SELECT pause FROM {0} WHERE src1 = {1} AND src2 = {2}", tableName, toSqlId(pID), toSqlId(uID));
                DataTable table = sqlite.GetDataTable(sql);
                pause = table.Rows[0]["pause"].ToString();
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return pause;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToUnitDataByAccount(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                // Returns all rows of the account's unit table, or null for an unknown account or
                // a failed query.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询推广组
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public DataTable DBToUnitByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable table = null;
            try
            {
                // Units under one plan; a non-numeric planID matches src1 = 0.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                string sql = string.Format("SELECT * FROM {0} WHERE src1 ={1}", tableName, toSqlId(planID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByAccount(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                // Returns every keyword row of the account with no row cap, or null.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByAccount()", ex);
            }
            return table;
        }


        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToKeywordNameByAccount(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                // The account id is selected as a literal column named accid, so each returned row
                // carries its account id next to plan, unit and keyword name.
                string sql = string.Format("SELECT {0} as accid,src1,src2,des3 FROM {1}", accid, tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordNameByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToKeywordByUnit(int mediaId, string curAccname, string planID, string unitID, bool isChecked)
        {
            // Returns one unit's keywords, capped at RECORDCEIL rows when the whole table is
            // larger than the cap. With isChecked false, both the count and the rows are limited
            // to temp = 0.
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                string check = string.Format("SELECT count(src1) FROM {0}", tableName);
                if (!isChecked)
                {
                    check += " WHERE temp=0 ";
                }
                // The count covers the whole table, not just this unit. For example, with a cap of
                // 10000 and 12000 rows in the table, a unit with 50 keywords still gets the LIMIT
                // form, which returns the same 50 rows.
                int count = sqlite.ExecuteScalar(check);
                string sql;
                if (count > this.RECORDCEIL)
                {
                    // LIMIT 0,n is SQLite's offset-and-count form: skip 0 rows and return at most
                    // n.
                    sql = "SELECT * FROM {0}  WHERE src1 ={1} AND src2 ={2} limit 0,{3}";
                    sql = string.Format(sql, tableName, toSqlId(planID), toSqlId(unitID), this.RECORDCEIL);
                    if (!isChecked)
                    {
                        sql = "SELECT * FROM {0}  WHERE src1 ={1} AND src2 ={2} AND temp=0 limit 0,{3}";
                        sql = string.Format(sql, tableName, toSqlId(planID), toSqlId(unitID), this.RECORDCEIL);
                    }
                }
                else
                {
                    sql = string.Format("SELECT * FROM {0} WHERE src1 ={1} AND src2 ={2}", tableName, toSqlId(planID), toSqlId(unitID));
                    if (!isChecked)
                    {
                        sql += " AND temp=0 ";
                    }
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToCreativeDataByAccount(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                // Returns every creative row of the account, or null for an unknown account or a
                // failed query.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "Idea");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据推广组查询创意
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToCreativeByUnit(int mediaId, string curAccname, string planID, string unitID)
        {
            DataTable table = null;
            try
            {
                // Creatives under one plan and unit; non-numeric ids become 0.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "Idea");
                string sql = string.Format("SELECT * FROM {0} WHERE src1 ={1} AND src2 ={2}", tableName, toSqlId(planID), toSqlId(unitID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable table = null;
            try
            {
                // Keywords under one plan, from every unit and temp value, with no row cap.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                string sql = string.Format("SELECT * FROM {0} WHERE src1 = {1}", tableName, toSqlId(planID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByPlan()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询创意
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToCreativeDataByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable table = null;
            try
            {
                // Creatives under one plan, across all its units.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "Idea");
                string sql = string.Format("SELECT * FROM {0} WHERE src1 ={1}", tableName, toSqlId(planID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByPlan()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据推广组查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByUnit(int mediaId, string curAccname, string unitID)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                // Matched by unit id alone, so rows with this src2 are returned under whichever
                // plan holds them.
                string sql = string.Format("SELECT * FROM {0} WHERE src2 ={1}", tableName, toSqlId(unitID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByUnit()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据推广组查询创意
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToCreativeDataByUnit(int mediaId, string curAccname, string unitID)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "Idea");
                // Matched by unit id alone, like the keyword version above.
                string sql = string.Format("SELECT * FROM {0} WHERE src2 ={1}", tableName, toSqlId(unitID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByUnit()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToUnitIDAndNameByAccount(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                // Reads only the unit id, name, max price and pause of every unit in the account.
                string sql = string.Format("SELECT src2,des2,maxPrice,pause FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户查询数据
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable DBToUnitIDAndNameByPlan(int mediaId, string curAccname, string planID)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                // Same four columns as above, restricted to one plan.
                string sql = string.Format("SELECT src2,des2,maxPrice,pause FROM {0} WHERE src1 ={1}", tableName, toSqlId(planID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据点击的创意节选，查询数据库、
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public DataTable DBToCurrentCreativeData(int mediaId, string curAccname, string creativeID)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "Idea");
                // Matched by creative id only, so several rows come back when the id occurs with
                // several temp values or units.
                string sql = string.Format("SELECT * FROM {0} WHERE src3 ={1}", tableName, toSqlId(creativeID));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByUnit()", ex);
            }
            return table;
        }

        /// <summary>
        /// 中断下载时，根据账户判断相关表是否存在
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public bool AccnameIsExistInDB(int mediaId, string curAccname)
        {
            try
            {
                // Reports whether AD0 holds a download record for the account. A negative id from
                // the cache is queried as it is and finds no row. Any exception is logged and
                // reported as false.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                string sql = string.Format("SELECT 1 FROM AD0 WHERE accid ={0}", accid);
                DataTable table = sqlite.GetDataTable(sql);
                if (table != null && table.Rows.Count > 0)
                    return true;
            }
            catch (Exception ex)
            {
                CLLog.Error("AccnameIsExistInDB()", ex);
            }
            return false;
        }

        /// <summary>
        /// 增加账户下载历史信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public void UpdateDownLoadInfo(int mediaId, string curAccname)
        {
            try
            {
                // Appends one AD0 row: NULL for the first column, then the user's CID and the
                // account id, both formatted into the SQL as numbers. Repeated calls add repeated
                // rows, and AccnameIsExistInDB only checks that at least one exists.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                string sql = string.Format("INSERT INTO AD0 VALUES(null,{0},{1})", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID, accid);
                sqlite.ExecuteNonQuery(sql);

            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateDownLoadInfo()", ex);
            }
        }

        /// <summary>
        /// 删除历史信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public void DeleteAccnamePlanData(int mediaId, string curAccname)
        {
            try
            {
                // Removes the account's AD0 records and every row of its AD1_ table, if that table
                // exists, in one transaction with no parameter sets. The AD2, AD3 and Idea tables
                // are left as they are.
                List<string> sqls = new List<string>();
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) return;
                string ad0sql = string.Format("DELETE FROM AD0 WHERE accid = {0}", accid);
                sqls.Add(ad0sql);
                string tableName = "AD1_" + accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}", tableName);
                    sqls.Add(ad0sql);
                }
                sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]);

            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }

        /// <summary>
        /// 删除历史信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public void DeleteAccnameAllRowsData(int mediaId, string curAccname)
        {
            try
            {
                // Clears the account's AD0 records and every row of its AD1_, AD2_, AD3_ and Idea_
                // tables, skipping tables that do not exist, all in one transaction. The tables
                // are emptied, not dropped. The in-memory key sets are not touched.
                List<string> sqls = new List<string>();
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) return;
                string ad0sql = string.Format("DELETE FROM AD0 WHERE accid = {0}", accid);
                sqls.Add(ad0sql);
                string tableName = "AD1_"+accid;
                if(sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}", tableName);
                    sqls.Add(ad0sql); 
                }

                tableName = "AD2_"+accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}", tableName);
                    sqls.Add(ad0sql);
                }

                tableName = "AD3_"+accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}", tableName);
                    sqls.Add(ad0sql);
                }

                tableName = "Idea_"+accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}", tableName);
                    sqls.Add(ad0sql);
                }
                sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]);

            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }

        /// <summary>
        /// 删除历史信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public void DeleteAccnameAllTabsData(int mediaId, string curAccname)
        {
            try
            {
                List<string> sqls = new List<string>();
                // Deletes the account's rows from the shared Tabs table, then removes the matching
                // tabIDDic keys so AddTabsToDB will insert those tabs again.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) return;
                string ad0sql = string.Format("DELETE FROM Tabs WHERE accid = {0}", accid);
                sqls.Add(ad0sql);

                sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]);
                // The prefix includes the underscore, so account 12 removes 12_5 but not 123_5.
                string tabKeyPrefix = accid + "_";
                // ToList copies the matching keys first, because removing from a Dictionary while
                // enumerating its Keys would throw.
                foreach (string tabKey in tabIDDic.Keys.Where(k => k.StartsWith(tabKeyPrefix)).ToList())
                {
                    tabIDDic.Remove(tabKey);
                }

            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllTabsData()", ex);
            }
        }

        /// <summary>
        /// 删除历史信息
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        public void DeleteAccnameAllRowsData(int mediaId, string curAccname,string[] planIds,bool isContainsSublinkInfo)
        {
            try
            {
                
                // With plan ids, every table gets WHERE src1 in (...) built from parsed ids; for
                // example 12, ab and 34 give WHERE src1 in (12,0,34). With null or empty planIds
                // the condition stays empty and each listed table is emptied for the whole
                // account.
                string deleteCondition=string.Empty;
                if (planIds != null && planIds.Length > 0)
                {                    
                    foreach (var item in planIds)
                    {
                        deleteCondition = deleteCondition + toSqlId(item) + ",";
                    }
                    deleteCondition = deleteCondition.TrimEnd(',');
                    deleteCondition = " WHERE src1 in (" + deleteCondition + ")";
                }

                List<string> sqls = new List<string>();
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) return;
                // The account's AD0 history is cleared in both cases, even when only some plans
                // are deleted.
                string ad0sql = string.Format("DELETE FROM AD0 WHERE accid = {0}", accid);
                sqls.Add(ad0sql);
                string tableName = "AD1_" + accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                    sqls.Add(ad0sql);
                }

                tableName = "AD2_" + accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                    sqls.Add(ad0sql);
                }

                tableName = "AD3_" + accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                    sqls.Add(ad0sql);
                }

                tableName = "Idea_" + accid;
                if (sqlite.IsTableExisted(tableName))
                {
                    ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                    sqls.Add(ad0sql);
                }
                // With isContainsSublinkInfo, the same condition is applied to those of the
                // account's sub-link, phone and app tables that exist.
                if (isContainsSublinkInfo)
                {
                    tableName = "ADSUBLINK_" + accid;
                    if (sqlite.IsTableExisted(tableName))
                    {
                        ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                        sqls.Add(ad0sql);
                    }

                    tableName = "ADPHONE_" + accid;
                    if (sqlite.IsTableExisted(tableName))
                    {
                        ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                        sqls.Add(ad0sql);
                    }

                    tableName = "ADAPP_" + accid;
                    if (sqlite.IsTableExisted(tableName))
                    {
                        ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                        sqls.Add(ad0sql);
                    }

                    tableName = "ANDROIDAPP_" + accid;
                    if (sqlite.IsTableExisted(tableName))
                    {
                        ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                        sqls.Add(ad0sql);
                    }

                    tableName = "IOSAPP_" + accid;
                    if (sqlite.IsTableExisted(tableName))
                    {
                        ad0sql = string.Format("DELETE FROM {0}{1}", tableName, deleteCondition);
                        sqls.Add(ad0sql);
                    }
                }

                // Every collected DELETE runs in one transaction with no parameter sets.
                sqlite.Transaction(sqls.ToArray(), new SQLiteParameter[0][]);

            }
            catch (Exception ex)
            {
                CLLog.Error("DeleteAccnameAllRowsData()", ex);
            }
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseDB()
        {
            // Closes the database that the constructor opened; the in-memory key sets stay as they
            // are.
            sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// 根据计划查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="searchKey">搜索关键字</param>
        /// <returns></returns>
        public DataTable DBToPlanDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD1");
                // Case-insensitive substring search on plan names. EncodeSpecialString doubles
                // single quotes so the text stays inside the quoted pattern, e.g. O'Neil becomes
                // O''Neil. % and _ are not escaped and act as LIKE wildcards. A null key formats
                // as empty text, and the pattern '%%' then matches every non-NULL name.
                string sql = string.Format("SELECT * FROM {0} WHERE LOWER(des1) like LOWER('%{1}%')", tableName, EncodeSpecialString(searchKey));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="searchKey">搜索关键字</param>
        /// <returns></returns>
        public DataTable DBToUnitDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                // Same search on unit names, over the account's unit table.
                string sql = string.Format("SELECT * FROM {0} WHERE LOWER(des2) like LOWER('%{1}%') ", tableName, EncodeSpecialString(searchKey));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询关键词
        /// </summary>
        /// <param name="accNames"></param>
        /// <param name="id">每次查询的时候从第几条开始</param>
        /// <param name="accIndex"></param>
        /// <param name="searchKey">搜索关键词</param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByAccount(List<Dictionary<int, string>> accNames, int id, ref int accIndex, string searchKey)
        {
            // Reads keyword rows across several accounts into one table, adds a Media column, and
            // stops once the table holds 1001 rows. accIndex works both ways. On entry it names
            // the account to start from. On return it points at the account where the page filled
            // up, not advanced, or equals accNames.Count once every account has been read.
            DataTable table = null;
            if (accNames.Count == 0) return table;
            int accid = -1;
            // The number of rows still wanted for this page, which shrinks as accounts contribute.
            // For example, if the first account gives 600 rows, num becomes 401. If the next
            // account then gives 401, the table reaches 1001 and the method returns with accIndex
            // still on that second account.
            int num = 1001;//需要检索的行数

            if (string.IsNullOrEmpty(searchKey))
            {
                while (accIndex < accNames.Count)
                {
                    // Each list entry holds a media-to-account-name pair, and this branch uses
                    // only the first pair of the entry.
                    Dictionary<int, string> accNameTemp = accNames[accIndex];
                    int Media = -1;
                    string accName = string.Empty;
                    foreach (KeyValuePair<int, string> kp in accNameTemp)
                    {
                        Media = kp.Key;
                        accName = kp.Value;
                        break;
                    }
                    // Accounts the cache cannot resolve are passed over by advancing accIndex.
                    accid = AGAPI.AGAPICache.GetAccID(Media, accName);
                    if (accid < 0)
                    {
                        accIndex++;
                        continue;
                    }
                    string tableName = getDataTableName(accid, "AD3");
                    try
                    {
                        // The same start id applies to every account in this call, and rows arrive
                        // in id order.
                        string sql = string.Format("SELECT * FROM {0} WHERE id >={1} order by id LIMIT {2}", tableName, id, num);
                        DataTable accountTable = sqlite.GetDataTable(sql);

                        if (accountTable != null && accountTable.Rows.Count > 0)
                        {
                            // The Media column is added to each account's rows before merging, so
                            // every row keeps its media id. Copy makes the first page table
                            // independent of accountTable.
                            accountTable.Columns.Add("Media", typeof(int));
                            foreach (DataRow t in accountTable.Rows)
                            {
                                t["Media"] =Media;
                            }
                            if (table == null) { table = accountTable.Copy(); }
                            else
                            {
                                table.Merge(accountTable);
                            }
                        }
                        // Returning without advancing accIndex means a later call with the same
                        // index starts on the same account again.
                        if (table != null && table.Rows.Count == 1001) return table;
                        accIndex++;
                        if (table != null) num = 1001 - table.Rows.Count;
                    }
                    catch (Exception ex)
                    {
                        // A failing account is logged and skipped so the remaining accounts are
                        // still read.
                        CLLog.Error("DBToKeywordDataByAccount()", ex);
                        accIndex++;
                    }
                }
            }
            else
            {
                string key = EncodeSpecialString(searchKey);
                while (accIndex < accNames.Count)
                {
                    Dictionary<int, string> accNameTemp = accNames[accIndex];
                    int Media = -1;
                    string accName = string.Empty;
                    // This loop has no break, so when an entry holds several pairs the last one is
                    // used. With one pair per entry, both branches pick the same account.
                    foreach (KeyValuePair<int, string> kp in accNameTemp)
                    {
                        Media = kp.Key;
                        accName = kp.Value;
                    }
                    accid = AGAPI.AGAPICache.GetAccID(Media, accName);
                    if (accid < 0)
                    {
                        accIndex++;
                        continue;
                    }
                    string tableName = getDataTableName(accid, "AD3");
                    try
                    {
                        // Same paging as the unfiltered branch, with the quote-doubled key applied
                        // as a case-insensitive name filter.
                        string sql = string.Format("SELECT * FROM {0} WHERE LOWER(des3) like LOWER('%{1}%') and id >={2} order by id LIMIT {3}", tableName, key, id,num);
                        DataTable accountTable = sqlite.GetDataTable(sql);

                        if (accountTable != null && accountTable.Rows.Count > 0)
                        {
                            accountTable.Columns.Add("Media", typeof(int));
                            foreach (DataRow t in accountTable.Rows)
                            {
                                t["Media"] = Media;
                            }
                            if (table == null) { table = accountTable.Copy(); }
                            else
                            {
                                table.Merge(accountTable);
                            }
                        }
                        if (table != null && table.Rows.Count == 1001) return table;

                        accIndex++;
                        if (table != null) num = 1001 - table.Rows.Count;
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("DBToKeywordDataByAccount()", ex);
                        accIndex++;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// 根据计划查询关键词记录数
        /// </summary>
        /// <param name="accNameDic"></param>
        /// <param name="searchKey">搜索关键词</param>
        /// <returns></returns>
        public int getDBToKeywordDataCnt(Dictionary<int, List<string>> accNameDic, string searchKey)
        {
            // Adds up keyword row counts over every media and account-name pair. When a search key
            // is given it uses the same name filter as the paged search. Unknown accounts and
            // failing queries add nothing; for example, two accounts with 300 and 1200 matches
            // give 1500.
            if (accNameDic.Count == 0) return 0;
            int accid = -1;
            int total = 0;
            //遍历每个账户名
            foreach (var an in accNameDic)
            {
                //根据accname得到对应的accountid
                foreach (var an1 in an.Value)
                {
                    accid = AGAPI.AGAPICache.GetAccID(an.Key,an1);
                    if (accid < 0)
                    {
                        continue;
                    }
                    string tableName = getDataTableName(accid, "AD3");
                    try
                    {
                        //如果关键词为空，则找出全部的关键词
                        string countSql = "";
                        if (!string.IsNullOrEmpty(searchKey))
                            countSql = string.Format("SELECT count(*) as cnt FROM {0} WHERE LOWER(des3) like LOWER('%{1}%')", tableName, EncodeSpecialString(searchKey));
                        else
                            countSql = string.Format("SELECT count(*) as cnt FROM {0}", tableName);
                        DataTable countTable = sqlite.GetDataTable(countSql);
                        if (countTable != null && countTable.Rows.Count > 0)
                        {
                            //将总数加到total中
                            total += Convert.ToInt32(countTable.Rows[0]["cnt"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        CLLog.Error("DBToKeywordDataByAccount()", ex);
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// 根据搜索关键字查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="searchKey">搜索关键字</param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByAccount(int mediaId, string curAccname, string searchKey)
        {
            DataTable table = null;
            try
            {
                // Case-insensitive substring search on keyword names for one account, with no row
                // cap; quote handling as in the plan search.
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                string sql = string.Format("SELECT * FROM {0} WHERE LOWER(des3) like LOWER('%{1}%') ", tableName, EncodeSpecialString(searchKey));
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("DBToKeywordDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据账户得到所有计划ID及名称
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public DataTable GetPlanIDAndNameByAccName(int mediaId, string curAccname)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD1");
                // Returns only the plan id, name and pause of every plan in the account.
                string sql = string.Format("SELECT src1,des1,pause FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// Returns keyword ids and names for one unit. The caller supplies the table-name cache, so
        /// a loop over many units resolves the account's table only once. Failures are logged at
        /// debug level and return null.
        /// </summary>
        public DataTable GetKeywordIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            try
            {
                string tableName = getTableName(tableNamesDic, accid, "AD3");
                string sql = string.Format("SELECT src3,des3 FROM {0} WHERE src1 = {1} AND src2 = {2}", tableName, planID, unitID);
                return sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Debug("GetKeywordIdByUnitId()", ex);
            }
            return null;
        }

        /// <summary>
        /// Creative form of GetKeywordIdByUnitId, reading ids and names from the account's Idea
        /// table.
        /// </summary>
        public DataTable GetIdeaIdByUnitId(int accid, long planID, long unitID, Dictionary<int, string> tableNamesDic)
        {
            try
            {
                string tableName = getTableName(tableNamesDic, accid, "Idea");
                string sql = string.Format("SELECT src3,des3 FROM {0} WHERE src1 = {1} AND src2 = {2}", tableName, planID, unitID);
                return sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Debug("GetIdeaIdByUnitId()", ex);
            }
            return null;
        }

        /// <summary>
        /// True only when count is greater than the cap; with the default cap, 10000 gives false
        /// and 10001 gives true.
        /// </summary>
        public bool IsOverRecord(int count)
        {
            return count > this.RECORDCEIL;
        }

        /// <summary>
        /// 根据条件查询计划
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable DBToPlanDataByCondition(int mediaId, string curAccname, string condition)
        {
            // condition is appended after WHERE as raw SQL text, so it must be a complete
            // expression on the table's columns. Empty or null means no filter.
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD1");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                if (!string.IsNullOrEmpty(condition))
                {
                    sql += " WHERE " + condition;
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToPlanDataByCondition()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据条件查询推广组
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable DBToUnitDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                // Unit form of the condition query, with the same raw condition rules and no row
                // cap.
                string tableName = getDataTableName(accid, "AD2");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                if (!string.IsNullOrEmpty(condition))
                {
                    sql += " WHERE " + condition;
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToUnitDataByCondition()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据条件查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable DBToKeywordDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD3");
                string sql = string.Format("SELECT * FROM {0} ", tableName);
                if (!string.IsNullOrEmpty(condition))
                {
                    sql += " WHERE " + condition;
                }
                // Only the keyword form of these condition queries caps its result at RECORDCEIL
                // rows.
                sql += string.Format(" limit 0,{0}", this.RECORDCEIL);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToKeywordDataByCondition()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据条件查询创意
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable DBToCreativeDataByCondition(int mediaId, string curAccname, string condition)
        {
            DataTable table = null;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return table; }
                // Creative form of the condition query, with no row cap.
                string tableName = getDataTableName(accid, "Idea");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                if (!string.IsNullOrEmpty(condition))
                {
                    sql += " WHERE " + condition;
                }
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error("DBToCreativeDataByAccount()", ex);
            }
            return table;
        }

        /// <summary>
        /// 根据计划查询关键词
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="curAccname"></param>
        /// <returns></returns>
        public int GetKeywordCountByCondition(int mediaId, string curAccname, string condition)
        {
            // Counts keyword rows matching condition, without the cap. Paired with IsOverRecord,
            // it tells whether DBToKeywordDataByCondition will cut off the result.
            int count = 0;
            try
            {
                int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
                if (accid < 0) { return count; }
                string tableName = getDataTableName(accid, "AD3");
                string check = string.Format("SELECT count(src1) FROM {0}", tableName);
                if (!string.IsNullOrEmpty(condition))
                {
                    check += " WHERE " + condition;
                }
                count = sqlite.ExecuteScalar(check);
            }
            catch (Exception ex)
            {
                CLLog.Error("GetKeywordCountByPlan()", ex);
            }
            return count;
        }

        /// <summary>
        /// Replaces the account's AccountInfo row. The DELETE runs directly and the INSERT runs in
        /// its own transaction afterwards, so if the insert fails the account is left with no row.
        /// The id column is given NULL in the statement.
        /// </summary>
        public void UpdateAccount(Accountinfo info)
        {
            string sql_delete = string.Format("delete from AccountInfo where accid = {0}", info.Accid);
            string sql_insert = @"insert into AccountInfo (id,mediaId,accid,accname,budgetType,budget,balance,regionTarget,userStat,offlinetime
                            ,isDynamicCreative,isDynamicTagSublink,isDynamicHotRedirect,isDynamicTitle,userlevel,userid) values (null, @mediaId, @accid
                            , @accname, @budgetType, @budget, @balance,  @regionTarget, @userStat, @offlinetime, @isDynamicCreative
                            , @isDynamicTagSublink, @isDynamicHotRedirect, @isDynamicTitle, @userlevel, @userid)";
            // offlinetime is stored as text produced by getTimeString; the other values are bound
            // as they come from info.
            SQLiteParameter[] paras = new SQLiteParameter[]{
                    new SQLiteParameter("mediaId",info.MediaId),
                    new SQLiteParameter("accid",info.Accid),
                    new SQLiteParameter("accname",info.Accname),
                    new SQLiteParameter("budgetType",info.BudgetType),
                    new SQLiteParameter("budget",info.Budget),
                    new SQLiteParameter("balance",info.Balance),
                    new SQLiteParameter("regionTarget",info.RegionTarget),
                    new SQLiteParameter("userStat",info.UserStat),
                    new SQLiteParameter("offlinetime",getTimeString(info.Offlinetime)),
                    new SQLiteParameter("isDynamicCreative",info.IsDynamicCreative),
                    new SQLiteParameter("isDynamicTagSublink",info.IsDynamicTagSublink),
                    new SQLiteParameter("isDynamicHotRedirect",info.IsDynamicHotRedirect),
                    new SQLiteParameter("isDynamicTitle",info.IsDynamicTitle),
                    new SQLiteParameter("userlevel",info.UserLevel),
                    new SQLiteParameter("userid",info.UserId)
             };

            sqlite.ExecuteNonQuery(sql_delete);
            sqlite.Transaction(new string[] { sql_insert }, new SQLiteParameter[][] { paras });
        }
        /// <summary>
        /// Joins the times with commas using DateTime.ToString, whose format follows the current
        /// culture; two times give first,second. A null or empty array gives null.
        /// </summary>
        private string getTimeString(DateTime[] dateTime)
        {
            string time = null;
            if (dateTime != null)
                foreach (DateTime dt in dateTime)
                {
                    if (time == null)
                        time = dt.ToString();
                    else
                        time = time + "," + dt.ToString();
                }
            return time;
        }

        /// <summary>
        /// Inserts tabs of one account that tabIDDic does not know into the shared Tabs table, all
        /// in one transaction. Keys are accid_tabid, e.g. 12_5. Tab ids and id types that do not
        /// parse become 0.
        /// </summary>
        public virtual void AddTabsToDB(int accid, List<SEAPICommons.common.SETabs> tabList)
        {
            if (tabList.Count <= 0) return;

            Dictionary<int, string> dicTableNames = new Dictionary<int, string>();
            List<string> sqls = new List<string>();
            List<SQLiteParameter[]> pars = new List<SQLiteParameter[]>();
            try
            {
                int idTypeInt;
                int tabsIdInt;
                string tabsName;
                string tabsColor;
                foreach (var item in tabList)
                {
                    idTypeInt = 0;
                    // IdType and TabId are converted through their text, so any value whose
                    // ToString gives an integer is accepted.
                    if (!int.TryParse(item.IdType.ToString(), out idTypeInt))
                    {
                        idTypeInt = 0;
                    }
                    tabsIdInt = 0;
                    if (!int.TryParse(item.TabId.ToString(), out tabsIdInt))
                    {
                        tabsIdInt = 0;
                    }
                    tabsName = item.TabName;
                    tabsColor = Convert.ToString(item.TabColor);
                    string accid_planid_unitid = accid + "_" + tabsIdInt;
                    if (!tabIDDic.ContainsKey(accid_planid_unitid))
                    {
                        addTabs(sqls, pars, accid_planid_unitid, accid, idTypeInt, tabsIdInt, tabsName, tabsColor);
                    }
                }
                // A failing batch is logged under the message text in the catch and not rethrown.
                sqlite.Transaction(sqls.ToArray(), pars.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error("AddUnitToDB()时发生错误！", ex);
            }
            finally
            {
                dicTableNames = null;
                sqls = null;
                pars = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Queues one Tabs INSERT and records the key when it is queued, which also drops repeated
        /// tab ids within the same list.
        /// </summary>
        private void addTabs(List<string> sqls, List<SQLiteParameter[]> pars,
            string accid_tabid, int accid, int idtype, int tabid, string tabname, string tabcolor)
        {
            string sql = "INSERT INTO Tabs (accid ,idtype,tabid,tabname,tabcolor) VALUES (@accid ,@idtype,@tabid,@tabname,@tabcolor)";
            sqls.Add(sql);
            SQLiteParameter[] para = new SQLiteParameter[5];
            para[0] = new SQLiteParameter("accid", accid);
            para[1] = new SQLiteParameter("idtype", idtype);
            para[2] = new SQLiteParameter("tabid", tabid);
            para[3] = new SQLiteParameter("tabname", tabname);
            para[4] = new SQLiteParameter("tabcolor", tabcolor);
            pars.Add(para);
            tabIDDic.Add(accid_tabid, accid_tabid);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, e.g. it's becomes it''s. Null
        /// and empty text are returned unchanged.
        /// </summary>
        private string EncodeSpecialString(string targetString)
        {
            if (string.IsNullOrEmpty(targetString))
            {
                return targetString;
            }
            else
            {
                return targetString.Replace("'", "''");
            }
        }

        /// <summary>
        /// Parses an id to long for embedding in SQL. Anything that does not parse, including null,
        /// gives 0, so the query matches rows with id 0 instead of failing. Leading and trailing
        /// spaces are accepted by the default parse.
        /// </summary>
        private long toSqlId(string id)
        {
            long value = 0;
            if (!long.TryParse(id, out value))
            {
                value = 0;
            }
            return value;
        }

        #region[查询账户信息]

        internal DataTable DBToAccountInfo(int mediaId, string curAccname)
        {
            // Reads the account's stored info row by media and account id. There is no try/catch
            // and no check on the id, so errors reach the caller.
            int accid = AGAPI.AGAPICache.GetAccID(mediaId, curAccname);
            string sql = string.Format(@"select mediaId,accname,budgetType,budget,balance,regionTarget,userStat,offlinetime,isDynamicCreative,isDynamicTagSublink,isDynamicHotRedirect
                                            ,isDynamicTitle,userlevel,userid from AccountInfo where mediaId = {0} and accid = {1}", mediaId, accid);
            return sqlite.GetDataTable(sql);
        }

        /// <summary>
        /// Same as DBToPlanDataByAccount but takes the account id directly; it returns null for a
        /// negative id or a failed query.
        /// </summary>
        public DataTable GetPlanTable(int accid)
        {
            DataTable table = null;
            try
            {
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD1");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        /// <summary>
        /// Unit table counterpart of GetPlanTable, taking the account id directly.
        /// </summary>
        public DataTable GetUnitTable(int accid)
        {
            DataTable table = null;
            try
            {
                if (accid < 0) { return table; }
                string tableName = getDataTableName(accid, "AD2");
                string sql = string.Format("SELECT * FROM {0}", tableName);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        /// <summary>
        /// Tabs live in one shared table filtered by accid, not in a per-account table.
        /// </summary>
        public DataTable GetTabsTable(int accid)
        {
            DataTable table = null;
            try
            {
                if (accid < 0) { return table; }
                string sql = string.Format("SELECT * FROM Tabs where accid={0}", accid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        /// <summary>
        /// Builds a map from tab id to tab name for an account. It reads through a new
        /// AGAccDBCommand, whose constructor opens the database again. A repeated tabid or a
        /// non-numeric value throws, and the catch returns what was collected so far.
        /// </summary>
        public Dictionary<int, string> GetTabsDic(int accid)
        {
            Dictionary<int, string> tabsDic = new Dictionary<int, string>();
            try
            {
                AGAccDBCommand tempAGDB = new AGAccDBCommand();
                DataTable dt = tempAGDB.GetTabsTable(accid);
                int tabId;
                string tabName;
                foreach (DataRow drTable in dt.Rows)
                {
                    tabId = int.Parse(drTable["tabid"].ToString());
                    tabName = drTable["tabname"].ToString();
                    tabsDic.Add(tabId, tabName);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return tabsDic;
        }
        /// <summary>
        /// Turns stored tab id text back into names. For example, 3,0,5 with 3 mapped to A and 5
        /// mapped to B gives A,B, and empty pieces and 0 are skipped. With a null or empty map the
        /// result is empty. An id missing from the map, or null tabIds, throws, and the names
        /// gathered before that point are returned.
        /// </summary>
        public string GetTabsName(string tabIds, Dictionary<int, string> tabsDic)
        {
            string tabNames = string.Empty;
            if (tabsDic != null && tabsDic.Count() > 0)
            {
                StringBuilder stb = new StringBuilder();
                try
                {
                    string[] tabArr = tabIds.Split(',');
                    foreach (string itName in tabArr)
                    {
                        if (!string.IsNullOrEmpty(itName) && itName != "0")
                        {
                            int tId = int.Parse(itName);
                            stb.Append(tabsDic[tId] + ",");
                        }
                    }
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
                return tabNames = stb.ToString().TrimEnd(',');
            }
            else
            {
                return tabNames;
            }
        }
        /// <summary>
        /// Tasks of the current user with a nonzero task id and status 2, newest first. A negative
        /// CID returns null without querying.
        /// </summary>
        public DataTable GetTabsBidTask()
        {
            DataTable table = null;
            try
            {
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                if (cid < 0) { return table; }
                string sql = string.Format("SELECT * FROM TabsBidTask where cid={0} and taskId<>0 and status=2 order by createtime desc", cid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        /// <summary>
        /// All tasks of the current user, newest first, whatever their status.
        /// </summary>
        public DataTable GetTabsBidAllTask()
        {
            DataTable table = null;
            try
            {
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                if (cid < 0) { return table; }
                string sql = string.Format("SELECT * FROM TabsBidTask where cid={0}  order by createtime desc", cid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        /// <summary>
        /// Tasks of the current user whose processRate is below 1.0, newest first.
        /// </summary>
        public DataTable GetUnaccomplishedTabsBidTask()
        {
            DataTable table = null;
            try
            {
                int cid = UserInfoHelper.GetInstance().Account.UserCID;
                if (cid < 0) { return table; }
                string sql = string.Format("SELECT * FROM TabsBidTask where cid={0} and processRate<1.0 order by createtime desc", cid);
                table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return table;
        }
        public void UpdateTabsBidTaskStatus(long taskId, double processRate, int successDealedCount, int totalCount, int status)
        {
            // Updates the progress counts and status of one task of the current user, matched by
            // CID and task id, as a single-statement transaction.
            string sql = "UPDATE TabsBidTask SET processRate = @processRate,successDealedCount=@successDealedCount,totalCount=@totalCount,status=@status WHERE cid=@cid and taskId=@taskId";
            int cid = NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID;

            SQLiteParameter[] para = new SQLiteParameter[6];
            para[0] = new SQLiteParameter("cid", cid);
            para[1] = new SQLiteParameter("taskId", taskId);
            para[2] = new SQLiteParameter("processRate", processRate);
            para[3] = new SQLiteParameter("successDealedCount", successDealedCount);
            para[4] = new SQLiteParameter("totalCount", totalCount);
            para[5] = new SQLiteParameter("status", status);
            
            int count = sqlite.Transaction(new string[] { sql }, new SQLiteParameter[][] { para });
            sql = null;
            para = null;
        }
        public void AddTabsBidTask(int accid, string taskname, string username, double processRate,
            int successDealedCount, int totalCount, string operation, int status, string remarks, long taskId)
        {
            // Inserts a task row for the current user, stamped with the local DateTime.Now as
            // createtime, the column the Get methods sort by.
            string sql = "INSERT INTO TabsBidTask (cid ,accid ,taskname,username,processRate,successDealedCount,totalCount,operation,status,remarks,taskId,createtime) VALUES" +
                "  (@cid ,@accid ,@taskname,@username,@processRate,@successDealedCount,@totalCount,@operation,@status,@remarks,@taskId,@createtime)";            

            SQLiteParameter[] para = new SQLiteParameter[12];
            para[0] = new SQLiteParameter("cid", NorraTor.Common.UserInfoHelper.GetInstance().Account.UserCID);
            para[1] = new SQLiteParameter("accid", accid);
            para[2] = new SQLiteParameter("taskname", taskname);
            para[3] = new SQLiteParameter("username", username);
            para[4] = new SQLiteParameter("processRate", processRate);
            para[5] = new SQLiteParameter("successDealedCount", successDealedCount);
            para[6] = new SQLiteParameter("totalCount", totalCount);
            para[7] = new SQLiteParameter("operation", operation);
            para[8] = new SQLiteParameter("status", status);
            para[9] = new SQLiteParameter("remarks", remarks);
            para[10] = new SQLiteParameter("taskId", taskId);
            para[11] = new SQLiteParameter("createtime",DateTime.Now);
            sqlite.Transaction(new string[] { sql }, new SQLiteParameter[][] { para });
        }
        #endregion
    }
}
