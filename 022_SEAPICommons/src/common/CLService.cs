/*
 * Wraps many per-account API services, all built from one auth header, behind one facade, and
 * keeps local maps of plans, units, keywords and creatives keyed by id, plus parent-to-child id
 * lists. Name-based calls resolve ids top-down: plan, then unit, then keyword or creative. A
 * parent's children are fetched only when the matching service map or local list shows they were
 * never loaded. Add, get and update results are written back into the maps for later lookups,
 * while methods ending in V2/V3/V4 skip them. When the header's Se is 2, keyword and creative
 * updates take a split path that sorts items into plain updates and delete-then-add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common.Entity;
using System.Net;
using SEAPICommons.common.Interface;
using SEAPICommons.common.Interface.baiduV3;
using SEAPICommons.common.Entity.baiduV4;
using SEAPICommons.common.Entity.baiduV3;
namespace SEAPICommons.common
{
    /// <summary>
    /// All state lives in instance fields, so ids and objects cached by one call stay visible to
    /// every later call on the same instance until ClearCache runs. Many methods here are plain
    /// pass-throughs; the ones that touch the local maps are the plan, unit, keyword and creative
    /// methods without a V2/V3/V4 suffix.
    /// </summary>
    public class CLService:BaseService
    {


        /// <summary>
        /// Each service is assigned once in the constructor and never replaced. Within ClearCache,
        /// only the three Nms services are null-checked before use.
        /// </summary>
        private readonly IAccountService _accService = null;
        private readonly IPlanService _plService = null;
        private readonly IPlanService _nmsPlService = null;
        private readonly IUnitService _unService = null;
        private readonly IUnitService _nmsUnService = null;
        private readonly IKeywordService _keywordService = null;
        private readonly ICreativeService _creativeService = null;
        private readonly ICreativeService _nmsCreativeService = null;
        private readonly IReportService _reportService = null;
        private readonly IReportService _nmsReportService = null;
        private readonly IKRService _krService = null;
        private readonly IAPIInfoService _apiInfoService = null;
        /// <summary>
        /// Kept for its Se value, which switches the unit, keyword and creative update and delete
        /// paths and the form of the keyword name used for id lookup.
        /// </summary>
        private readonly SEAuthHeader _seheader = null;
        private readonly IBulkJobService _bulkJobService = null;
        private readonly IFolderService _folderService = null;
        private readonly IPreviewService _previewService=null;
        private readonly INewCreativeService _newCreativeService=null;
        private readonly IAdvancedCreativeService _advancedCreativeService = null;
        private readonly ITabsService _tabsService = null;
        /// <summary>
        /// Hands out the underlying account service itself, so calls made through it skip the
        /// logging and error wrapping that UpdateAccountInfo adds.
        /// </summary>
        public IAccountService AccService
        {
            get { return _accService; }
        }
        /// <summary>
        /// Hands out the underlying report service itself; callers get the same object the report
        /// wrappers below use.
        /// </summary>
        public IReportService  ReportService
        {
            get { return _reportService; }
        }


        #region 初始化本地缓存
        /// <summary>
        /// Plan id to the latest plan object seen for it. Filled by setPlanDictionary from
        /// GetAllPlan, GetNmsAllPlan, GetPlanById, AddPlan and UpdatePlan, and read by
        /// GetPlanByName.
        /// </summary>
        private Dictionary<long, SEPlan> _sePlanMap = new Dictionary<long, SEPlan>();
        /// <summary>
        /// Unit id to the latest unit object seen, filled by setUnitDictionary; getUnitByPlan and
        /// GetUnitByUnitName answer from here once a plan's units are indexed.
        /// </summary>
        private Dictionary<long, SEUnit> _seUnitMap = new Dictionary<long, SEUnit>();
        /// <summary>
        /// Plan id to the ids of its units seen so far. getUnitByPlan treats a present key as
        /// meaning the plan's units are already loaded and builds its answer from _seUnitMap
        /// instead of calling the server.
        /// </summary>
        private Dictionary<long, List<long>> _sePlanUnitMap = new Dictionary<long, List<long>>();

        /// <summary>
        /// Keyword id to the latest keyword object seen. Only ids greater than 0 are stored, so a
        /// lookup for id 0 always misses; GetKeywordByName relies on that to fall back to its text
        /// match.
        /// </summary>
        private Dictionary<long, SEKeyword> _seKeywordMap = new Dictionary<long, SEKeyword>();
        /// <summary>
        /// Unit id to the ids of keywords seen under it, appended to by setKeywordDictionary
        /// without duplicates; read when the keyword service's UnitMap says the unit is loaded.
        /// </summary>
        private Dictionary<long, List<long>> _seUnitKeywordMap = new Dictionary<long, List<long>>();

        /// <summary>
        /// Creative id to the latest creative object seen; only ids greater than 0 are stored, and
        /// checkCreatives_Google compares incoming creatives against the entries here.
        /// </summary>
        private Dictionary<long, SECreative> _seCreativeMap = new Dictionary<long, SECreative>();
        /// <summary>
        /// Unit (adgroup) id to the ids of creatives seen under it, used by the name-based creative
        /// lookups once the creative service's UnitMap marks the unit as loaded.
        /// </summary>
        private Dictionary<long, List<long>> _seUnitCreativeMap = new Dictionary<long, List<long>>();

        /// <summary>
        /// Every service comes from the factory singleton with the same header, so all calls made
        /// through one CLService act with the same credentials; a new header needs a new instance.
        /// </summary>
        public CLService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            _accService = SEServiceFactory.getInstance().createAccountService(seheader);
            _plService = SEServiceFactory.getInstance().createPlanService(seheader);
            _nmsPlService = SEServiceFactory.getInstance().createNmsPlanService(seheader);
            _unService = SEServiceFactory.getInstance().createUnitService(seheader);
            _nmsUnService = SEServiceFactory.getInstance().createNmsUnitService(seheader);
            _keywordService = SEServiceFactory.getInstance().createKeywordService(seheader);
            _creativeService = SEServiceFactory.getInstance().createCreativeService(seheader);
            _nmsCreativeService = SEServiceFactory.getInstance().createNmsCreativeService(seheader);

            _reportService = SEServiceFactory.getInstance().createReportService(seheader);
            _nmsReportService = SEServiceFactory.getInstance().createNmsReportService(seheader);

            _krService = SEServiceFactory.getInstance().createKRService(seheader);
            _apiInfoService = SEServiceFactory.getInstance().createAPIInfoService(seheader);

            _bulkJobService = SEServiceFactory.getInstance().createBulkJobService(seheader);
            _folderService = SEServiceFactory.getInstance().createFolderService(seheader);

            _previewService = SEServiceFactory.getInstance().CreatePreviewService(seheader);

            _newCreativeService = SEServiceFactory.getInstance().CreateNewCreativeService(seheader);

            _advancedCreativeService = SEServiceFactory.getInstance().CreateAdvancedCreative(seheader);

            _tabsService = SEServiceFactory.getInstance().CreateTabsService(seheader);
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public void ClearCache()
        {
            // The services' own caches are cleared as well as the local maps. Name-to-id lookups
            // and the PlanMap/UnitMap markers that decide whether children must be fetched live in
            // those services. Clearing only the local lists would leave markers saying, for
            // example, that a unit's keywords are loaded while _seUnitKeywordMap is empty, so
            // GetKeywordByUnitName would return an empty array instead of refetching.
            _plService.ClearCache();
            if (_nmsPlService != null)
            {
                _nmsPlService.ClearCache();
            }
            _unService.ClearCache();
            if (_nmsUnService != null)
            {
                _nmsUnService.ClearCache();
            }
            _keywordService.ClearCache();
            _creativeService.ClearCache();

            if (_nmsCreativeService != null)
            {
                _nmsCreativeService.ClearCache();
            }

            // Local maps are cleared after the services, so the next name lookup reloads from the
            // server and refills both sides.
            _sePlanMap.Clear();
            _seKeywordMap.Clear();
            _seCreativeMap.Clear();
            _sePlanUnitMap.Clear();
            _seUnitKeywordMap.Clear();
            _seUnitCreativeMap.Clear();

        }
        #endregion



        #region AccountService

        /// <summary>
        /// 获取指定账户对应的所有账户信息
        /// </summary>
        /// <returns>账户信息数组</returns>
        public SEAccountInfo[] GetAccountsInfo()
        {
            // Plain pass-through; nothing here touches the local maps.
            return _accService.GetAccountsInfo();
        }

        /// <summary>
        /// 获取指定账户的账户信息
        /// </summary>
        /// <returns>账户信息</returns>
        public SEAccountInfo GetAccountInfo()
        {
            return _accService.GetAccountInfo();
        }

        /// <summary>
        /// 更新账户信息
        /// </summary>
        /// <param name="si">账户信息</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            // The service call is wrapped so a thrown exception is logged and turned into an
            // OperResult with Code set to AGSTATUS.FAIL and Message set to the exception text. The
            // caller gets a result object, not an exception, from this method.
            OperResult result = null;
            try
            {
                result = _accService.UpdateAccountInfo(si);
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message, ex);
                if (result == null)
                {
                    result = new OperResult();
                }
                result.Code = SEAPICommons.common.Entity.AGSTATUS.FAIL;
                result.Message = ex.Message;
            }
            return result;
        }


        public bool GetStatusReportFile(string type,string fileName,ref SEReportStatus seReportStatus)
        {
            return false;
        }

        public bool GetStatusReportFile(string filePath,string fileName)
        {
            return false;
        }

        /// <summary>
        /// 检查是否有更新
        /// </summary>
        /// <returns></returns>
        public OperResult CheckUpdate()
        {
            // Pass-through to the account service; the returned OperResult is passed on as is.
            return _accService.CheckUpdate();
        }


        /// <summary>
        /// 获取优停ip。
        /// </summary>
        /// <returns>优停ip</returns>
        public string[] GetExcludeIp()
        {
            // Pass-through returning the string array from the account service unchanged.
            return _accService.GetExcludeIp();
        }

        /// <summary>
        /// 更改优停ip。
        /// </summary>
        /// <param name="ipList">优停ip</param>
        /// <returns></returns>
        public OperResult UpdateExcludeIp(string[] ipList)
        {
            // Pass-through; the ip list is forwarded without checks, so null or empty handling is
            // up to the account service.
            return _accService.UpdateExcludeIp(ipList);
        }


        #endregion

        #region PlanService

        /// <summary>
        /// 根据当前账户，获取所有的计划
        /// </summary>
        /// <returns>计划数组</returns>
        public SEPlan[] GetAllPlanV2()
        {
            // Unlike GetAllPlan, the returned plans are not written into _sePlanMap, so
            // GetPlanByName cannot see them through this call.
            return _plService.GetAllPlanV2();
        }


        /// <summary>
        /// 根据当前账户，获取所有的计划
        /// </summary>
        /// <returns>计划数组</returns>
        public SEPlan[] GetAllPlan()
        {
            // Fills _sePlanMap with every returned plan. GetPlanIdByName also calls this once when
            // the plan service's PlanMap is still null, which is how the plan list first loads
            // lazily.
            SEPlan[] plans = _plService.GetAllPlan();
            setPlanDictionary(plans);
            return plans;
        }

        /// <summary>
        /// 获取所有NMS的计划
        /// </summary>
        /// <returns></returns>
        public SEPlan[] GetNmsAllPlan()
        {
            // Nms plans go into the same _sePlanMap as the ordinary ones, keyed only by PlanId, so
            // a plan from either source with the same id replaces the earlier entry.
            SEPlan[] plans = _nmsPlService.GetAllPlan();
            setPlanDictionary(plans);
            return plans;
        }

        /// <summary>
        /// 依据计划Id，获取指定的计划信息
        /// </summary>
        /// <param name="id">计划Id数组</param>
        /// <returns>计划数组</returns>
        public SEPlan[] GetPlanById(long[] id)
        {
            // Fetched plans are merged into _sePlanMap, replacing older objects with the same id.
            SEPlan[] plans = _plService.GetPlanById(id);
            setPlanDictionary(plans);
            return plans;
        }

        /// <summary>
        /// 获取计划信息
        /// </summary>
        /// <param name="planName"></param>
        /// <returns></returns>
        public SEPlan[] GetPlanByName(string[] planName)
        {
            // Each name is resolved through GetPlanIdByName, which may trigger a full plan load on
            // first use. Names that resolve to 0 or less are skipped silently. The result follows
            // the input order and holds only plans present in _sePlanMap; a repeated name yields
            // the plan twice. For example, ["A", "missing", "A"] with A resolving to 5 returns
            // [plan 5, plan 5].
            List<long> ids = new List<long>();
            for (int i = 0; i < planName.Length; i++)
            {
                long id = GetPlanIdByName(planName[i]);
                if (id > 0)
                {
                    ids.Add(id);
                }
            }
            List<SEPlan> plans = new List<SEPlan>();
            for (int j = 0; j < ids.Count; j++)
            {
                if (_sePlanMap.ContainsKey(ids[j]))
                {
                    plans.Add(_sePlanMap[ids[j]]);
                }
            }
            return plans.ToArray();
        }

        /// <summary>
        /// Sends plans straight to the plan service: no id back-fill from the result into
        /// _sePlanMap and no marking of new plans in the unit service.
        /// </summary>
        public OperResult AddPlanV2(SEPlan[] plan)
        {
            return _plService.AddPlan(plan);
        }

        /// <summary>
        /// 批量新增计划
        /// </summary>
        /// <param name="plan">计划数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddPlan(SEPlan[] plan)
        {
            // New plans returned in result.Obj are cached and then added to the unit service's
            // PlanMap. GetUnitIdByName fetches a plan's units only when its id is absent from that
            // map, so marking a fresh plan stops a server fetch of units for a plan just created.
            // If Obj is not a SEPlan[], the as-cast yields null and nothing is cached.
            OperResult result = _plService.AddPlan(plan);
            if (result.Obj != null)
            {
                SEPlan[] newplans = result.Obj as SEPlan[];
                if (newplans != null && newplans.Length > 0)
                {
                    setPlanDictionary(newplans);
                    foreach (SEPlan seplan in newplans)
                    {
                        adjustCache(_unService.PlanMap, seplan.PlanId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 批量修改计划
        /// </summary>
        /// <param name="plan">计划数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdatePlan(SEPlan[] plan)
        {
            // Plans given only by name get their PlanId resolved first; a name that does not
            // resolve leaves whatever GetPlanIdByName returned, typically 0. Returned plans then
            // replace the cached objects.
            setSEPlan(plan);
            OperResult result = _plService.UpdatePlan(plan);
            if (result.Obj != null)
            {
                SEPlan[] newplans = result.Obj as SEPlan[];
                if (newplans != null && newplans.Length > 0)
                {
                    setPlanDictionary(newplans);
                }
            }
            return result;
        }

        /// <summary>
        /// 批量删除计划
        /// </summary>
        /// <param name="plan">计划数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeletePlan(SEPlan[] plan)
        {
            // A null array returns null rather than an OperResult, so callers must check for null
            // before reading Code. Ids are resolved from names before the delete is sent.
            if (plan == null) return null;
            setSEPlan(plan);
            return _plService.DeletePlan(plan);
        }

        public long GetPlanIdByName(string planname)
        {
            // A null PlanMap means the plan list has never been loaded on this service, so all
            // plans are fetched once; after that, lookups are answered by the plan service from
            // its map. Callers in this class treat any result of 0 or less as "not found".
            if (_plService.PlanMap == null)
            {
                GetAllPlan();
            }
            return _plService.GetPlanIdByName(planname);
        }

        /// <summary>
        /// 依据planName获取百度NMS的计划Id
        /// </summary>
        /// <param name="planname">计划名</param>
        /// <returns></returns>
        public long GetNmsPlanIdByName(string planname)
        {
            // Same lazy first load as GetPlanIdByName, but against the Nms plan service and its
            // map.
            if (_nmsPlService.PlanMap == null)
            {
                GetNmsAllPlan();
            }
            return _nmsPlService.GetPlanIdByName(planname);
        }

        /// <summary>
        /// Upserts plans into _sePlanMap and skips null entries and ids of 0 or less. When a plan
        /// already cached arrives with an empty name, it takes the cached name before replacing the
        /// entry. For example, cached plan 7 named "Spring" and an update result for plan 7 with
        /// PlanName null: the incoming object's PlanName becomes "Spring", then it is stored. The
        /// incoming object is changed in place.
        /// </summary>
        private void setPlanDictionary(SEPlan[] planArray)
        {

            if (planArray == null || planArray.Length == 0) return;
            foreach (SEPlan plan in planArray)
            {
                if (plan == null) continue;
                if (plan.PlanId > 0)
                {
                    if (!_sePlanMap.ContainsKey(plan.PlanId))
                    {
                        _sePlanMap.Add(plan.PlanId, plan);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(plan.PlanName))
                        {
                            plan.PlanName = _sePlanMap[plan.PlanId].PlanName;
                        }
                        _sePlanMap[plan.PlanId] = plan;
                    }
                }

            }
        }

        /// <summary>
        /// Adds id as both key and value to a service's loaded-marker map, only when it is positive
        /// and not yet present, so a repeated call does not throw on a duplicate key.
        /// </summary>
        private void adjustCache(Dictionary<long, long> cacheMap, long id)
        {
            if (!cacheMap.ContainsKey(id) && id > 0)
            {
                cacheMap.Add(id, id);
            }
        }

        #endregion

        #region UnitService
        /// <summary>
        /// 依据计划名称，获取对应的所有推广组
        /// </summary>
        /// <param name="planName">计划名称</param>
        /// <returns>推广组数组</returns>
        public SEUnit[] GetUnitByPlanName(string planName)
        {
            // Returns null, not an empty array, when the plan name does not resolve to a positive
            // id.
            long planId = GetPlanIdByName(planName);
            if (planId <= 0) return null;
            return getUnitByPlan(planId);
        }

        public SEUnit GetUnitByUnitName(string planName, string unitName)
        {
            // GetUnitIdByName may load the plan's units, which also fills _seUnitMap. If the unit
            // service finds the id in its own cache but the unit object never passed through
            // setUnitDictionary, this still returns null. An unresolved name gives id 0, which is
            // never a key here, so it returns null as well.
            long unitId = GetUnitIdByName(planName, unitName);
            if (_seUnitMap.ContainsKey(unitId))
            {
                return _seUnitMap[unitId];
            }
            return null;
        }

        /// <summary>
        /// 批量新增推广组
        /// </summary>
        /// <param name="unit">推广组</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddUnit(SEUnit unit)
        {
            // Wraps the single unit in an array so it takes the same id resolution and cache path
            // as the batch call.
            return AddUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// 批量新增推广组
        /// </summary>
        /// <param name="unit">推广组数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddUnit(SEUnit[] unit)
        {
            // Units given only by plan name get PlanId filled first. After the add, each returned
            // unit is cached and marked in both the keyword and creative services' UnitMap. This
            // makes later keyword or creative lookups under the new unit treat its children as
            // loaded, avoiding a server fetch for a unit just created.
            setSEUnitPlanId(unit);
            OperResult result = _unService.AddUnit(unit);
            if (result.Obj != null)
            {
                SEUnit[] newunits = result.Obj as SEUnit[];
                if (newunits != null && newunits.Length > 0)
                {
                    setUnitDictionary(newunits);
                    foreach (SEUnit seunit in newunits)
                    {
                        adjustCache(_keywordService.UnitMap, seunit.UnitId);
                        adjustCache(_creativeService.UnitMap, seunit.UnitId);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 批量修改推广组
        /// </summary>
        /// <param name="unit">推广组信息</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateUnit(SEUnit unit)
        {
            // Single-unit form routed through the batch UpdateUnit.
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// 批量修改推广组
        /// </summary>
        /// <param name="unit">推广组信息数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateUnit(SEUnit[] unit)
        {
            // UnitId is filled from PlanName and UnitName where missing. Only when Se is 2 is
            // PlanId also filled from PlanName, so the unit service gets a parent id with the
            // update under that setting. Returned units then replace their cached objects.
            setSEUnitId(unit);
            if (_seheader.Se == 2)
            {
                setSEUnitPlanId(unit);
            }
            OperResult result = _unService.UpdateUnit(unit);
            if (result.Obj != null)
            {
                SEUnit[] newunits = result.Obj as SEUnit[];
                if (newunits != null && newunits.Length > 0)
                {
                    setUnitDictionary(newunits);
                }
            }

            return result;
        }

        /// <summary>
        /// 批量删除推广组
        /// </summary>
        /// <param name="unit">推广组数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeleteUnit(SEUnit[] unit)
        {
            // Null input returns null instead of an OperResult. Units lacking an id are resolved
            // by name before the delete is sent.
            if (unit == null) return null;
            setSEUnitId(unit);
            return _unService.DeleteUnit(unit);
        }

        /// <summary>
        /// 依据推广组的名称，获取Id
        /// </summary>
        /// <param name="planName">计划名称</param>
        /// <param name="unitName">推广组名称</param>
        /// <returns>推广组Id</returns>
        public long GetUnitIdByName(string planName, string unitName)
        {
            // Resolves the plan first and returns 0 when it is unknown. On a miss, units are
            // fetched only if the plan is absent from the unit service's PlanMap; the lookup is
            // then retried once. A miss for a plan already marked loaded returns the service's
            // answer directly with no fetch.
            long planId = GetPlanIdByName(planName);
            if (planId <= 0) return 0;

            long unitId = _unService.GetUnitIdByName(planId, unitName);
            if (unitId <= 0 && !_unService.PlanMap.ContainsKey(planId))
            {
                getUnitByPlan(planId);
                return _unService.GetUnitIdByName(planId, unitName);
            }
            return unitId;
        }

        /// <summary>
        /// 依据计划和推广组名称，获取NMS的推广组Id
        /// </summary>
        /// <param name="planName"></param>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public long GetNmsUnitIdByName(string planName, string unitName)
        {
            // Same two-step resolve-and-retry as GetUnitIdByName, but using only the Nms plan and
            // unit services and their PlanMap.
            long planId = GetNmsPlanIdByName(planName);
            if (planId <= 0) return 0;

            long unitId = _nmsUnService.GetUnitIdByName(planId, unitName);
            if (unitId <= 0 && !_nmsUnService.PlanMap.ContainsKey(planId))
            {
                getNmsUnitByPlan(planId);
                return _nmsUnService.GetUnitIdByName(planId, unitName);
            }
            return unitId;
        }

        /// <summary>
        /// The presence of planId in _sePlanUnitMap decides between fetching and serving from
        /// memory. A plan whose fetch returned no units gets no key, because setUnitDictionary only
        /// indexes units with positive ids, so each later call for that plan fetches again.
        /// </summary>
        private SEUnit[] getUnitByPlan(long planId)
        {
            if (!_sePlanUnitMap.ContainsKey(planId))
            {
                SEUnit[] newunits = _unService.GetUnitByPlan(planId);
                setUnitDictionary(newunits);
                return newunits;
            }
            else
            {
                List<SEUnit> units = new List<SEUnit>();
                foreach (long unitId in _sePlanUnitMap[planId])
                {
                    // Every id in the plan's list was added by setUnitDictionary together with its
                    // _seUnitMap entry, so this lookup finds each one.
                    units.Add(_seUnitMap[unitId]);
                }
                return units.ToArray();
            }
        }

        private SEUnit[] getNmsUnitByPlan(long planId)
        {
            // The loaded check uses the Nms unit service's PlanMap, while the cached branch reads
            // the local _sePlanUnitMap and _seUnitMap that the fetch branch fills through
            // setUnitDictionary.
            if (!_nmsUnService.PlanMap.ContainsKey(planId))
            {
                SEUnit[] newunits = _nmsUnService.GetUnitByPlan(planId);
                setUnitDictionary(newunits);
                return newunits;
            }
            else
            {
                List<SEUnit> units = new List<SEUnit>();
                foreach (long unitId in _sePlanUnitMap[planId])
                {
                    units.Add(_seUnitMap[unitId]);
                }
                return units.ToArray();
            }
        }


        /// <summary>
        /// 依据Nms计划Id获取推广组
        /// </summary>
        /// <param name="planId"></param>
        /// <returns></returns>
        public SEUnit[] GetNmsUnitByPlan(long planId)
        {
            // Public form of the same Nms lookup: fetch and index when the Nms unit service has
            // not marked the plan, otherwise rebuild from the local maps.
            if (!_nmsUnService.PlanMap.ContainsKey(planId))
            {
                SEUnit[] newunits = _nmsUnService.GetUnitByPlan(planId);
                setUnitDictionary(newunits);
                return newunits;
            }
            else
            {
                List<SEUnit> units = new List<SEUnit>();
                foreach (long unitId in _sePlanUnitMap[planId])
                {
                    units.Add(_seUnitMap[unitId]);
                }
                return units.ToArray();
            }
        }

        /// <summary>
        /// Only units with UnitId 0 or less are resolved. A name pair that does not resolve sets
        /// UnitId to the 0 returned by GetUnitIdByName, which the unit service then receives as is.
        /// </summary>
        private void setSEUnitId(SEUnit[] units)
        {
            if (units == null || units.Length == 0) return;
            foreach (SEUnit unit in units)
            {
                if (unit.UnitId <= 0)
                {
                    unit.UnitId = GetUnitIdByName(unit.PlanName, unit.UnitName);
                }
            }
        }

        /// <summary>
        /// PlanId is filled only when it is 0 or less and a PlanName is present, so an explicit
        /// positive PlanId always wins over the name.
        /// </summary>
        private void setSEUnitPlanId(SEUnit[] units)
        {
            if (units == null || units.Length == 0) return;
            foreach (SEUnit unit in units)
            {
                if (unit.PlanId <= 0 && !string.IsNullOrEmpty(unit.PlanName))
                {
                    unit.PlanId = GetPlanIdByName(unit.PlanName);
                }
            }
        }
        /// <summary>
        /// Plans with a positive id are left alone. The rest get the id their name resolves to,
        /// which may be 0 when the name is unknown.
        /// </summary>
        private void setSEPlan(SEPlan[] plans)
        {
            if (plans == null || plans.Length == 0) return;
            foreach (SEPlan plan in plans)
            {
                if (plan.PlanId > 0) continue;

                plan.PlanId = GetPlanIdByName(plan.PlanName);
            }
        }

        /// <summary>
        /// 依据Id类型，获取对应的推广组
        /// </summary>
        /// <param name="id">Id数组</param>
        /// <param name="type">Id类型（null,1,2）,1-计划Id，2-推广组Id</param>
        /// <returns>推广组数组</returns>
        public SEUnit[] GetUnitByIds(long[] id, int type)
        {
            // Pass-through without caching; per the doc comment, type 1 means the ids are plan ids
            // and 2 means unit ids.
            return _unService.GetUnitById(id, type);
        }

        /// <summary>
        /// 依据推广组Id，获取指定的推广组信息
        /// </summary>
        /// <param name="id">推广组Id</param>
        /// <returns>推广组</returns>
        public SEUnit[] GetUnitById(long[] id)
        {
            // Results are merged into _seUnitMap and the plan-to-unit lists, so later name lookups
            // under these plans can be served from memory.
            SEUnit[] units = _unService.GetUnitById(id);
            setUnitDictionary(units);
            return units;
        }

        /// <summary>
        /// Upserts each unit with a positive id and appends its id to its plan's list without
        /// duplicates. A unit with PlanId 0 is still indexed, under key 0. For example, units 11
        /// and 12 of plan 3 give _sePlanUnitMap[3] = [11, 12]; receiving unit 11 again replaces its
        /// object but leaves the list unchanged.
        /// </summary>
        private void setUnitDictionary(SEUnit[] unitArray)
        {
            if (unitArray == null || unitArray.Length == 0) return;
            foreach (SEUnit unit in unitArray)
            {
                if (unit == null) continue;
                if (unit.UnitId > 0)
                {
                    if (!_seUnitMap.ContainsKey(unit.UnitId))
                    {
                        _seUnitMap.Add(unit.UnitId, unit);
                    }
                    else
                    {
                        _seUnitMap[unit.UnitId] = unit;
                    }
                    if (!_sePlanUnitMap.ContainsKey(unit.PlanId))
                    {
                        _sePlanUnitMap.Add(unit.PlanId, new List<long>());
                    }
                    if (!_sePlanUnitMap[unit.PlanId].Contains(unit.UnitId))
                    {
                        _sePlanUnitMap[unit.PlanId].Add(unit.UnitId);
                    }

                }
            }

        }
        #endregion

        #region KeywordService
        /// <summary>
        /// 依据关键词Id，获取指定的关键词状态信息
        /// </summary>
        /// <param name="ids">关键词Id数组</param>
        /// <returns>关键词</returns>
        public SEKeyword[] GetKeywordStatusById(long[] ids)
        {
            // Goes straight to the keyword service, so the status data is neither read from nor
            // stored in _seKeywordMap.
            return _keywordService.GetKeywordStatusByIds(ids);
        }

        /// <summary>
        /// 依据关键词Id，获取指定的关键词信息
        /// </summary>
        /// <param name="id">关键词Id数组</param>
        /// <returns>关键词</returns>
        public SEKeyword[] GetKeywordById(long[] id)
        {

            // Only ids missing from _seKeywordMap are sent to the server, in one batch, and the
            // answer is cached. The result then follows the input order from the cache. Ids the
            // server did not return are omitted, and a repeated id appears once per occurrence.
            // For example, ids [4, 9] with 4 cached sends only [9].
            List<long> tempids = new List<long>();
            foreach (long kwId in id)
            {
                if (!_seKeywordMap.ContainsKey(kwId))
                {
                    tempids.Add(kwId);
                }
            }
            if (tempids.Count > 0)
            {
                SEKeyword[] kws = _keywordService.GetKeywordById(tempids.ToArray());
                setKeywordDictionary(kws);
            }
            List<SEKeyword> keywords = new List<SEKeyword>();
            foreach (long kwId in id)
            {
                if (_seKeywordMap.ContainsKey(kwId))
                {
                    keywords.Add(_seKeywordMap[kwId]);
                }
            }
            return keywords.ToArray();
        }

        /// <summary>
        /// 依据计划名称，推广组名称和关键词名称，返回关键词
        /// </summary>
        /// <param name="planName">计划名称</param>
        /// <param name="unitName">推广组名称</param>
        /// <param name="keyword">关键词名称</param>
        /// <returns>关键词</returns>
        public SEKeyword GetKeywordByName(string planName, string unitName, string keyword)
        {
            // With Se 2, the empty match type makes GetKeywordIdByName return 0. The keyword is
            // then found only through the text match that runs when the unit's keywords are not
            // yet loaded; if they already are, this overload returns null under Se 2.
            return GetKeywordByName(planName, unitName, keyword, string.Empty);
        }
        /// <summary>
        /// 依据计划名称，推广组名称和关键词名称，返回关键词
        /// </summary>
        /// <param name="planName">计划名称</param>
        /// <param name="unitName">推广组名称</param>
        /// <param name="keyword">关键词名称</param>
        /// <returns>关键词</returns>
        public SEKeyword GetKeywordByName(string planName, string unitName, string keyword, string matchtype)
        {
            // The unit is resolved first and an unknown unit returns null. The keyword id lookup
            // uses the name form GetKeywordIdByName builds, which under Se 2 includes the match
            // type.
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            long kwId = GetKeywordIdByName(unitId, keyword, matchtype);
            SEKeyword result = null;
            // On a miss, and only if the keyword service has not marked the unit as loaded, all of
            // the unit's keywords are fetched. A text-only match is kept as a fallback, then the
            // id lookup is retried against the refreshed service cache.
            if (kwId <= 0 && !_keywordService.UnitMap.ContainsKey(unitId))
            {
                SEKeyword[] temp = GetKeywordByUnitName(planName, unitName);
                if (temp != null && temp.Length > 0)
                {
                    result = FindKeyword(temp, keyword, matchtype);
                }
                kwId = GetKeywordIdByName(unitId, keyword, matchtype);
            }
            // A cached hit is preferred over the fallback and is first patched by readjustKWPrice,
            // so the caller may get a keyword whose Price came from the unit's MaxPrice.
            if (_seKeywordMap.ContainsKey(kwId))
            {
                readjustKWPrice(_seKeywordMap[kwId], planName, unitName);
                return _seKeywordMap[kwId];
            }
            return result;
        }

        private SEKeyword FindKeyword(SEKeyword[] sekeywords, string keyword, string matchtype)
        {
            // Compares only the keyword text, exactly and case-sensitively, and returns the first
            // match. The matchtype argument is not used, so with two match types of the same text
            // the one listed first wins.
            foreach (SEKeyword skw in sekeywords)
            {
                if (keyword == skw.Keyword)
                {
                    return skw;
                }

            }
            return null;
        }
        /// <summary>
        /// 依据计划名称，推广组名称，获取关键词
        /// </summary>
        /// <param name="planName">计划名称</param>
        /// <param name="unitName">推广组名称</param>
        /// <returns>关键词数组</returns>
        public SEKeyword[] GetKeywordByUnitName(string planName, string unitName)
        {
            // The keyword service's UnitMap decides whether this unit's keywords are fetched or
            // rebuilt from _seUnitKeywordMap. An unknown unit gives null, while a loaded unit with
            // no keyword entries gives an empty array.
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;

            if (!_keywordService.UnitMap.ContainsKey(unitId))
            {
                // getKeywordByUnit already indexes the result; the second setKeywordDictionary
                // call stores the same objects again, and its Contains check keeps the id lists
                // free of duplicates.
                SEKeyword[] keywords = getKeywordByUnit(unitId);
                setKeywordDictionary(keywords);

                return keywords;
            }
            else
            {
                List<SEKeyword> keywords = new List<SEKeyword>();
                // The guard covers units marked loaded in the service but never given a local
                // list, for example units marked by AddUnit before any keyword was added.
                if (_seUnitKeywordMap.ContainsKey(unitId))
                foreach (long kwId in _seUnitKeywordMap[unitId])
                {
                    keywords.Add(_seKeywordMap[kwId]);
                }
                return keywords.ToArray();
            }
        }

        /// <summary>
        /// 批量新增关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddKeyword(SEKeyword keyword)
        {
            // Single-keyword form routed through the batch AddKeyword.
            return AddKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// 批量新增关键词
        /// </summary>
        /// <param name="keyword">关键词数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddKeyword(SEKeyword[] keywords)
        {
            // Keywords given only by plan and unit names get UnitId filled before the add.
            // Keywords returned in result.Obj are cached and indexed under their units.
            setKeywordUnitID(keywords);
            OperResult result = _keywordService.AddKeyword(keywords);
            if (result.Obj != null)
            {
                SEKeyword[] newKeywords = result.Obj as SEKeyword[];
                if (newKeywords != null && newKeywords.Length > 0)
                {
                    setKeywordDictionary(newKeywords);
                }
            }
            return result;
        }

        public OperResult AddKeywordV2(SEKeyword[] keywords)
        {
            // Sends keywords straight to the service, with no unit id resolution and no caching of
            // the result.
            return _keywordService.AddKeywordV2(keywords);
        }
        /// <summary>
        /// 批量修改关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            // Single-keyword form of the batch UpdateKeyword, so it takes the same id resolution
            // and Se switch.
            return UpdateKeyword(new SEKeyword[] { keyword });
        }

        public OperResult UpdateKeywordV2(SEKeyword[] keywords)
        {
            // Bypasses keyword id resolution and the Se 2 split; keywords must already carry the
            // ids the service needs.
            return _keywordService.UpdateKeyword(keywords);
        }

        /// <summary>
        /// 批量修改关键词
        /// </summary>
        /// <param name="keyword">关键词数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateKeyword(SEKeyword[] keywords)
        {
            // Keyword ids are resolved before branching, because both paths depend on KeywordId.
            // With Se 2 the batch goes through updateKeyword_Google. Otherwise one service update
            // runs and its returned keywords refresh the cache.
            setSEKeywordID(keywords);
            if (_seheader.Se == 2)
            {
                return updateKeyword_Google(keywords);
            }
            else
            {
                OperResult result = _keywordService.UpdateKeyword(keywords);
                if (result.Obj != null)
                {
                    SEKeyword[] newKeywords = result.Obj as SEKeyword[];
                    if (newKeywords != null && newKeywords.Length > 0)
                    {
                        setKeywordDictionary(newKeywords);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Runs the Se 2 update. Keywords get unit ids, then checkKeyword_Google sorts them into an
        /// update list and a delete list. Updates are sent first, then deletes; deleted keywords
        /// that did not fail are added again. Failures from every call are collected into one
        /// OperResult. Obj holds the returned keywords from the update and the re-add, and stays
        /// unset when there were none.
        /// </summary>
        private OperResult updateKeyword_Google(SEKeyword[] keywords)
        {
            OperResult result = new OperResult();
            setKeywordUnitID(keywords);
            List<SEKeyword> delKeywords = null;
            List<SEKeyword> updateKeywords = null;
            List<SEKeyword> newKeywords = new List<SEKeyword>();
            // delKeywords and updateKeywords come back null for null or empty input, which the
            // count checks below handle.
            checkKeyword_Google(keywords, out delKeywords, out updateKeywords);

            if (updateKeywords != null && updateKeywords.Count > 0)
            {
                SEKeyword[] tempkeywords = updateKeywords.ToArray();
                OperResult temp = _keywordService.UpdateKeyword(tempkeywords);
                if (temp.Obj != null)
                {
                    SEKeyword[] newCreatives = temp.Obj as SEKeyword[];
                    if (newCreatives != null && newCreatives.Length > 0)
                    {
                        setKeywordDictionary(newCreatives);
                    }
                    newKeywords.AddRange(newCreatives);
                }

                // Failures are gathered from each step into the single result, so a caller sees
                // update, delete and add failures together; their positions refer to the sub-batch
                // they came from.
                result.FailureCollection.AddRange(temp.FailureCollection);
            }
            if (delKeywords != null && delKeywords.Count > 0)
            {
                SEKeyword[] tempkeywords = delKeywords.ToArray();
                // The delete must run before the re-add. The keywords re-added are the same
                // objects, so they go back with the values filled in by checkKeyword_Google.
                OperResult temp = _keywordService.DeleteKeyword(tempkeywords);
                result.FailureCollection.AddRange(temp.FailureCollection);
                List<int> failure = getFailureIndex(temp);
                // Failed positions are removed from the highest index down, so each removal leaves
                // the lower indexes valid. For example, failures at [1, 3] in a list of 5 remove
                // index 3, then 1, leaving the original items 0, 2 and 4 to be re-added.
                for (int i = failure.Count; i > 0; i--)
                {
                    delKeywords.RemoveAt(failure[i - 1]);
                }
                if (delKeywords != null && delKeywords.Count > 0)
                {
                    tempkeywords = delKeywords.ToArray();
                    temp = _keywordService.AddKeyword(tempkeywords);
                    if (temp.Obj != null)
                    {
                        SEKeyword[] newCreatives = temp.Obj as SEKeyword[];
                        if (newCreatives != null && newCreatives.Length > 0)
                        {
                            setKeywordDictionary(newCreatives);
                        }
                        newKeywords.AddRange(newCreatives);
                    }
                    result.FailureCollection.AddRange(temp.FailureCollection);
                }
            }
            // Obj is set only when at least one keyword came back, so callers must check it for
            // null before casting.
            if (newKeywords.Count > 0)
            {
                result.Obj = newKeywords.ToArray();
            }
            return result;
        }

        private void checkKeyword_Google(SEKeyword[] keywords, out List<SEKeyword> delKeywords, out List<SEKeyword> updateKeywords)
        {
            // Null or empty input returns both lists as null rather than empty.
            if (keywords == null || keywords.Length == 0) { delKeywords = null; updateKeywords = null; return; }
            delKeywords = new List<SEKeyword>();
            updateKeywords = new List<SEKeyword>();
            foreach (SEKeyword keyword in keywords)
            {
                // Only keywords that carry both ids and have a cached copy go into the update
                // list. Each one is completed from the cached keyword before sending, so the
                // service gets a full record even when the caller filled in only the changed
                // fields.
                if (keyword.UnitId > 0 && keyword.KeywordId > 0 && _seKeywordMap.ContainsKey(keyword.KeywordId))
                {
                    SEKeyword oldkeyword = _seKeywordMap[keyword.KeywordId];
                    keyword.PlanName = oldkeyword.PlanName;
                    keyword.UnitName = oldkeyword.UnitName;
                    // A blank or whitespace-only match type, destination url or non-positive price
                    // is replaced by the cached value. For example, Price 0 with a cached Price of
                    // 1.5 sends 1.5.
                    if (string.IsNullOrEmpty(keyword.MatchType) || string.IsNullOrEmpty(keyword.MatchType.Trim()))
                    {
                        keyword.MatchType = oldkeyword.MatchType;
                    }
                    if (string.IsNullOrEmpty(keyword.PcDestinationUrl) || string.IsNullOrEmpty(keyword.PcDestinationUrl.Trim()))
                    {
                        keyword.PcDestinationUrl = oldkeyword.PcDestinationUrl;
                    }
                    if (keyword.Price <= 0)
                    {
                        keyword.Price = oldkeyword.Price;
                    }
                    // The caller's Pause value is kept only when PauseStatus equals
                    // WhetherType.TYPE_YES; otherwise the cached Pause is sent. So a pause change
                    // takes effect only when PauseStatus is set to that value.
                    if (keyword.PauseStatus != (int)WhetherType.TYPE_YES)
                    {
                        keyword.Pause = oldkeyword.Pause;
                    }
                    updateKeywords.Add(keyword);
                    continue;
                }
            }
        }
        /// <summary>
        /// 批量删除关键词
        /// </summary>
        /// <param name="keyword">关键词数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeleteKeywordV2(SEKeyword[] keyword)
        {
            // Sends the delete straight to the service with no id resolution.
            return _keywordService.DeleteKeyword(keyword);
        }
        /// <summary>
        /// 批量删除关键词
        /// </summary>
        /// <param name="keyword">关键词数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            // Null input returns null. Missing keyword ids are resolved first; with Se 2 unit ids
            // are also filled in, so the service gets both ids under that setting.
            if (keyword == null) return null;
            setSEKeywordID(keyword);
            if (_seheader.Se == 2)
            {
                setKeywordUnitID(keyword);
            }
            return _keywordService.DeleteKeyword(keyword);
        }


        public long GetKeywordIdByName(long unitid, string keywordname, string matchtype)
        {
            // With Se 2, keyword names are looked up together with their match type. A blank match
            // type gives 0 at once. Otherwise the value is mapped to the service's numeric match
            // and phrase types, mapped back to the AG form, and appended after an underscore. For
            // example, keyword "shoes" whose match type maps to the form M is looked up as
            // "shoes_M".
            if (_seheader.Se == 2)
            {
                if (string.IsNullOrEmpty(matchtype) || string.IsNullOrEmpty(matchtype.Trim())) return 0;

                int type = 0;
                int phraseType = -1;
                type = _apiInfoService.GetSEMatchType(matchtype, out phraseType);
                matchtype = _apiInfoService.GetAGMatchType(type, phraseType);
                keywordname = keywordname + "_" + matchtype;
            }
            return _keywordService.GetKeywordIdByName(unitid, keywordname);
        }

        private void readjustKWPrice(SEKeyword kw, string planName, string unitName)
        {
            // A keyword with no positive price takes its unit's MaxPrice, so callers see the
            // unit's bid in its place. The cached object itself is changed, and later reads from
            // _seKeywordMap see the patched price.
            if (kw != null && kw.Price <= 0)
            {
                SEUnit unit = GetUnitByUnitName(planName, unitName);
                if (unit != null)
                {
                    kw.Price = unit.MaxPrice;
                }
            }
            // A Status of -1 triggers a fresh fetch of this single keyword, and its status is
            // copied only when exactly one keyword comes back.
            if (kw.Status == -1)
            {
                SEKeyword[] kwitems = _keywordService.GetKeywordById(new long[] { kw.KeywordId });
                if (kwitems != null && kwitems.Length ==1)
                {
                    kw.Status = kwitems[0].Status;
                }
            }
        }

        private SEKeyword[] getKeywordByUnit(long unitId)
        {
            // Fetches all keywords of one unit and indexes them in the local maps before returning
            // the same array.
            SEKeyword[] keywords = _keywordService.GetKeywordByUnit(unitId);
            setKeywordDictionary(keywords);
            return keywords;
        }


        /// <summary>
        /// Fills KeywordId for keywords that already carry a UnitId. Requested keywords are grouped
        /// by UnitId, then by text; each unit's keywords are fetched in batches of 50 unit ids, and
        /// every returned id is copied onto every requested keyword with the same unit and text.
        /// Keywords with no match keep their current KeywordId. Any exception is logged and
        /// swallowed, leaving the remaining ids unset.
        /// </summary>
        private void SetBaiduKeywordId(SEKeyword[] keywords)
        {
            try
            {
                HashSet<long> set = new HashSet<long>();
                // Two-level index: UnitId to keyword text to every requested keyword with that
                // text, so two requested items for the same unit and text both get the id.
                Dictionary<long, Dictionary<string, List<SEKeyword>>> key = new Dictionary<long, Dictionary<string, List<SEKeyword>>>();
                foreach (var item in keywords)
                {
                    set.Add(item.UnitId);
                    if (!key.ContainsKey(item.UnitId))
                    {
                        key.Add(item.UnitId, new Dictionary<string, List<SEKeyword>>());
                    }
                    if (!key[item.UnitId].ContainsKey(item.Keyword))
                    {
                        key[item.UnitId].Add(item.Keyword, new List<SEKeyword>());

                    }
                    key[item.UnitId][item.Keyword].Add(item);
                }
                var arr = set.ToList();
                List<long> unitIdBatch = new List<long>();
                foreach (var item in arr)
                {
                    unitIdBatch.Add(item);
                    // For example, 120 distinct unit ids give requests of 50, 50 and then 20, the
                    // last one made by the remainder block below.
                    if (unitIdBatch.Count == 50)
                    {
                        var keywordArr = _keywordService.GetKeywordByIds(unitIdBatch.ToArray(), (int)IdType.UnitId);
                        if (keywordArr != null && keywordArr.Length > 0)
                        {
                            foreach (var returnedKeyword in keywordArr)
                            {
                                if (key.ContainsKey(returnedKeyword.UnitId) && key[returnedKeyword.UnitId].ContainsKey(returnedKeyword.Keyword))
                                {
                                    foreach (var askedKeyword in key[returnedKeyword.UnitId][returnedKeyword.Keyword])
                                    {
                                        // When the service returns the same text twice for one
                                        // unit, as with different match types, the later returned
                                        // id overwrites the earlier one on each requested keyword.
                                        askedKeyword.KeywordId = returnedKeyword.KeywordId;
                                    }
                                }
                            }
                        }
                        unitIdBatch.Clear();
                    }
                }
                // Sends the remaining unit ids that did not fill a batch of 50.
                if (unitIdBatch.Count > 0)
                {
                    var keywordArr = _keywordService.GetKeywordByIds(unitIdBatch.ToArray(), (int)IdType.UnitId);
                    if (keywordArr != null && keywordArr.Length > 0)
                    {
                        foreach (var returnedKeyword in keywordArr)
                        {
                            if (key.ContainsKey(returnedKeyword.UnitId) && key[returnedKeyword.UnitId].ContainsKey(returnedKeyword.Keyword))
                            {
                                foreach (var askedKeyword in key[returnedKeyword.UnitId][returnedKeyword.Keyword])
                                {
                                    askedKeyword.KeywordId = returnedKeyword.KeywordId;
                                }
                            }
                        }
                    }
                    unitIdBatch.Clear();
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        private bool IsUnitIdExists(SEKeyword[] keywords)
        {
            // Returns true as soon as any keyword has a positive UnitId. One such keyword is
            // enough to send the whole batch down the unit-batched path, where keywords with
            // UnitId 0 are grouped under unit 0.
            bool flag = false;
            if (keywords != null)
            {
                foreach (var item in keywords)
                {
                    if (item.UnitId > 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        private void setSEKeywordID(SEKeyword[] keywords)
        {
            if (keywords == null || keywords.Length == 0) return;
            // With the baiduV4 unit service and at least one keyword carrying a unit id, ids are
            // found in bulk through SetBaiduKeywordId. Otherwise each keyword is resolved one by
            // one through GetKeywordByName, which may fetch a unit's keywords per call.
            if (_unService is SEAPICommons.API.baiduV4.BaiduV4UnitService && IsUnitIdExists(keywords))
            {
                SetBaiduKeywordId(keywords);
            }
            else
            {
                foreach (SEKeyword keyword in keywords)
                {
                    // Keywords that already have a positive id are left as they are on this path.
                    if (keyword.KeywordId > 0) continue;
                    SEKeyword key = GetKeywordByName(keyword.PlanName, keyword.UnitName, keyword.Keyword, keyword.MatchType);
                    if (key != null)
                    {
                        keyword.KeywordId = key.KeywordId;
                    }
                    else
                    {
                        // An unresolved keyword gets id 0, so the following service call receives
                        // it without a valid id.
                        keyword.KeywordId = 0;
                    }
                }
            }


        }

        private void setKeywordUnitID(SEKeyword[] keywords)
        {
            if (keywords == null || keywords.Length == 0) return;
            foreach (SEKeyword keyword in keywords)
            {
                // Needs UnitId 0 or less and both names present; a positive UnitId is never
                // overwritten by the names.
                if (keyword.UnitId <= 0 && !string.IsNullOrEmpty(keyword.PlanName) && !string.IsNullOrEmpty(keyword.UnitName))
                {
                    keyword.UnitId = GetUnitIdByName(keyword.PlanName, keyword.UnitName);
                }
            }
        }


        /// <summary>
        /// Upserts each keyword with a positive id and appends the id to its unit's list without
        /// duplicates. For example, keyword 50 in unit 8 stored twice leaves _seUnitKeywordMap[8]
        /// holding 50 once, while the map points at the newer object.
        /// </summary>
        private void setKeywordDictionary(SEKeyword[] keywordArray)
        {

            if (keywordArray == null || keywordArray.Length == 0) return;
            foreach (SEKeyword keyword in keywordArray)
            {
                if (keyword == null) continue;
                if (keyword.KeywordId > 0)
                {
                    if (!_seKeywordMap.ContainsKey(keyword.KeywordId))
                    {
                        _seKeywordMap.Add(keyword.KeywordId, keyword);
                    }
                    else
                    {
                        _seKeywordMap[keyword.KeywordId] = keyword;
                    }
                    if (!_seUnitKeywordMap.ContainsKey(keyword.UnitId))
                    {
                        _seUnitKeywordMap.Add(keyword.UnitId, new List<long>());
                    }
                    if (!_seUnitKeywordMap[keyword.UnitId].Contains(keyword.KeywordId))
                    {
                        _seUnitKeywordMap[keyword.UnitId].Add(keyword.KeywordId);
                    }
                }

            }
        }

        #endregion

        #region tabs service

        /// <summary>
        /// 获取异步关键词tab信息
        /// </summary>
        /// <param name="idType"></param>
        /// <returns></returns>
        public SETabs[] GetTabs(int idType)
        {
            // Tabs calls are pass-throughs and do not touch the local keyword maps, so a price
            // change made this way is not reflected in cached SEKeyword objects.
            return _tabsService.GetTabs(idType);
        }


        /// <summary>
        /// 异步更新关键词实时出价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public OperResult UpdateKeywordPriceByTabs(AsyncUpdateWordRequest request)
        {
            // Forwards the request as is; the OperResult is built by the tabs service.
            return _tabsService.updateKeywordPriceByTabs(request);
        }

        /// <summary>
        /// 调取最近一天的任务列表
        /// </summary>
        /// <param name="request">查询任务的tabId_list为空</param>
        /// <returns>任务列表,errcode为0表示成功, 否则表示失败</returns>
        public OperResult getTaskDetailList(AsyncGetTaskDataRequest request)
        {
            // Forwards the request to the tabs service's task list call and returns its OperResult
            // unchanged.
            return _tabsService.getTaskDataList(request);
        }

        #endregion

        #region CreativeService

        public SECreative[] GetCreativeById(long[] id, int type)
        {
            // Pass-through that neither reads nor fills _seCreativeMap.
            return _creativeService.GetCreativeById(id, type);
        }

        public SECreative[] GetCreativeByIdV1(long[] id, int type)
        {
            // Same as GetCreativeById but through the service's V1 call; no caching.
            return _creativeService.GetCreativeByIdV1(id, type);
        }
        
        /// <summary>
        /// 按创意Id获取创意
        /// </summary>
        /// <param name="id">创意id</param>
        /// <returns></returns>
        public SECreative[] GetCreativeByCreativeId(long[] id)
        {
            // Cache-through fetch: only ids missing from _seCreativeMap go to the server, in one
            // batch, and the result is built from the cache in input order. Ids the server did not
            // return are left out. For example, [10, 20] with 10 cached requests only [20].
            List<long> tempids = new List<long>();
            foreach (long cId in id)
            {
                if (!_seCreativeMap.ContainsKey(cId))
                {
                    tempids.Add(cId);
                }
            }
            if (tempids.Count > 0)
            {
                SECreative[] creatives = _creativeService.GetCreativeByCreativeId(tempids.ToArray());
                setCreativeDictionary(creatives);
            }
            List<SECreative> creativeArray = new List<SECreative>();
            foreach (long cId in id)
            {
                if (_seCreativeMap.ContainsKey(cId))
                {
                    creativeArray.Add(_seCreativeMap[cId]);
                }
            }
            return creativeArray.ToArray();
        }

        /// <summary>
        /// 依据计划名，推广组名，以及创意标题，获取创意
        /// </summary>
        /// <param name="planName">计划名</param>
        /// <param name="unitName">推广组名</param>
        /// <param name="creativeTitle">创意标题</param>
        /// <returns></returns>
        public SECreative GetCreativeByCreativeTitle(string planName, string unitName, string creativeTitle)
        {
            // Resolves the unit, looks up the creative id by title, and on a miss loads the unit's
            // creatives once, but only if the creative service has not marked that unit as loaded,
            // then retries. A title matching nothing returns null.
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            long creativeId = GetCreativeIdByTitle(unitId, creativeTitle);
            if (creativeId <= 0 && !_creativeService.UnitMap.ContainsKey(unitId))
            {
                GetCreativeByAdgroupName(planName, unitName);
                creativeId = GetCreativeIdByTitle(unitId, creativeTitle);
            }
            if (_seCreativeMap.ContainsKey(creativeId))
            {
                return _seCreativeMap[creativeId];
            }
            return null;
        }

        /// <summary>
        /// 依据计划名，推广组名，以及创意标题和描述1，获取创意
        /// </summary>
        /// <param name="planName">计划名</param>
        /// <param name="unitName">推广组名</param>
        /// <param name="creativeTitle">创意标题</param>
        /// <param name="description1">创意描述1</param>
        /// <returns></returns>
        public SECreative GetCreativeByCreativeTitleAndDes1(string planName, string unitName, string creativeTitle, string description1)
        {
            // Same resolve-load-retry flow as GetCreativeByCreativeTitle, but matching on both
            // title and Description1. This is the lookup setSECreativeID uses to fill missing
            // creative ids.
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            long creativeId = GetCreativeIdByTitleAndDes1(unitId, creativeTitle, description1);
            if (creativeId <= 0 && !_creativeService.UnitMap.ContainsKey(unitId))
            {
                GetCreativeByAdgroupName(planName, unitName);
                creativeId = GetCreativeIdByTitleAndDes1(unitId, creativeTitle, description1);
            }
            if (_seCreativeMap.ContainsKey(creativeId))
            {
                return _seCreativeMap[creativeId];
            }
            return null;
        }

        /// <summary>
        /// 依据计划名，推广组名，以及创意标题，获取NMS创意
        /// </summary>
        /// <param name="planName">计划名</param>
        /// <param name="unitName">推广组名</param>
        /// <param name="creativeTitle">创意标题</param>
        /// <returns></returns>
        private SECreative GetNmsCreativeByCreativeTitle(string planName, string unitName, string creativeTitle)
        {
            // Nms form of the title lookup. It uses the Nms unit and creative services for ids and
            // loading, and reads results from the same _seCreativeMap as ordinary creatives.
            long unitId = GetNmsUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;
            long creativeId = GetNmsCreativeIdByTitle(unitId, creativeTitle);
            if (creativeId <= 0 && !_nmsCreativeService.UnitMap.ContainsKey(unitId))
            {
                GetNmsCreativeByAdgroupName(planName, unitName);
                creativeId = GetNmsCreativeIdByTitle(unitId, creativeTitle);
            }
            if (_seCreativeMap.ContainsKey(creativeId))
            {
                return _seCreativeMap[creativeId];
            }
            return null;
        }


        public SECreative[] GetCreativeByAdgroupName(string planName, string unitName)
        {
            long unitId = GetUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;

            // The creative service's UnitMap decides between fetching and serving from
            // _seUnitCreativeMap. A unit marked loaded with no local list gives an empty array,
            // and an unknown unit gives null.
            if (!_creativeService.UnitMap.ContainsKey(unitId))
            {
                SECreative[] creatives = getCreativeByAdgroupId(unitId);
                setCreativeDictionary(creatives);

                return creatives;
            }
            else
            {
                List<SECreative> creatives = new List<SECreative>();
                if (_seUnitCreativeMap.ContainsKey(unitId))
                foreach (long kwId in _seUnitCreativeMap[unitId])
                {
                    creatives.Add(_seCreativeMap[kwId]);
                }
                return creatives.ToArray();
            }

        }
        /// <summary>
        /// 依据计划名，推广组名获取Nms的创意
        /// </summary>
        /// <param name="planName"></param>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public SECreative[] GetNmsCreativeByAdgroupName(string planName, string unitName)
        {
            long unitId = GetNmsUnitIdByName(planName, unitName);
            if (unitId <= 0) return null;

            // Nms form of GetCreativeByAdgroupName. The loaded check uses the Nms creative
            // service's UnitMap, while the cached branch reads the shared local lists and has no
            // guard for a unit missing from _seUnitCreativeMap.
            if (!_nmsCreativeService.UnitMap.ContainsKey(unitId))
            {
                SECreative[] creatives = GetNmsCreativeByAdgroupId(unitId);
                setCreativeDictionary(creatives);

                return creatives;
            }
            else
            {
                List<SECreative> creatives = new List<SECreative>();
                foreach (long kwId in _seUnitCreativeMap[unitId])
                {
                    creatives.Add(_seCreativeMap[kwId]);
                }
                return creatives.ToArray();
            }

        }

        /// <summary>
        /// 新增创意
        /// </summary>
        /// <param name="creative">创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddCreative(SECreative creative)
        {
            // Single-creative form routed through the batch AddCreative.
            return AddCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// 批量新增创意
        /// </summary>
        /// <param name="creatives">创意数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddCreative(SECreative[] creatives)
        {
            // Creatives named only by plan and adgroup get AdgroupId filled before the add, and
            // returned creatives are cached and indexed under their adgroup.
            setCreativeUnitID(creatives);
            OperResult result = _creativeService.AddCreative(creatives);
            if (result.Obj != null)
            {
                SECreative[] newCreatives = result.Obj as SECreative[];
                if (newCreatives != null && newCreatives.Length > 0)
                {
                    setCreativeDictionary(newCreatives);
                }
            }
            return result;
        }

        /// <summary>
        /// 批量修改创意
        /// </summary>
        /// <param name="creative">创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateCreative(SECreative creative)
        {
            // Single-creative form of the batch UpdateCreative, so it takes the same id resolution
            // and Se switch.
            return UpdateCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// 批量修改创意
        /// </summary>
        /// <param name="creatives">创意数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateCreativeV2(SECreative[] creatives)
        {
            // Sends creatives straight to the service's V2 update with no id resolution, no Se
            // split and no caching.
            return _creativeService.UpdateCreativeV2(creatives);
        }

        /// <summary>
        /// 批量修改创意
        /// </summary>
        /// <param name="creatives">创意数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            // Missing creative ids are resolved by title and Description1 before branching. With
            // Se 2 the batch goes through updateCreative_Google; otherwise a single service update
            // runs and its returned creatives refresh the cache.
            setSECreativeID(creatives);
            if (_seheader.Se == 2)
            {
                return updateCreative_Google(creatives);
            }
            else
            {
                OperResult result = _creativeService.UpdateCreative(creatives);
                if (result.Obj != null)
                {
                    SECreative[] newCreatives = result.Obj as SECreative[];
                    if (newCreatives != null && newCreatives.Length > 0)
                    {
                        setCreativeDictionary(newCreatives);
                    }
                }
                return result;
            }

        }

        public OperResult UpdateNmsCreative(SECreative[] creatives)
        {
            // Nms ids are resolved by title only, and there is no Se split here; returned
            // creatives go into the same local creative maps.
            setNmsSECreativeID(creatives);
            OperResult result = _nmsCreativeService.UpdateCreative(creatives);
            if (result.Obj != null)
            {
                SECreative[] newCreatives = result.Obj as SECreative[];
                if (newCreatives != null && newCreatives.Length > 0)
                {
                    setCreativeDictionary(newCreatives);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the Se 2 update for creatives. Adgroup ids are filled, then checkCreatives_Google
        /// splits the batch. Plain updates are sent first; creatives whose text or display url
        /// changed are deleted, and those whose delete did not fail are added again. Failures from
        /// every call are merged into one result, and Obj collects the returned creatives only when
        /// there are any.
        /// </summary>
        private OperResult updateCreative_Google(SECreative[] creatives)
        {
            OperResult result = new OperResult();
            setCreativeUnitID(creatives);
            List<SECreative> delCreatives = null;
            List<SECreative> updateCreatives = null;
            List<SECreative> newCreatives = new List<SECreative>();
            checkCreatives_Google(creatives, out delCreatives, out updateCreatives);

            if (updateCreatives != null && updateCreatives.Count > 0)
            {
                SECreative[] tempcreatives = updateCreatives.ToArray();
                OperResult temp = _creativeService.UpdateCreative(tempcreatives);
                if (temp.Obj != null)
                {
                    SECreative[] newTemp = temp.Obj as SECreative[];
                    if (newTemp != null && newTemp.Length > 0)
                    {
                        setCreativeDictionary(newTemp);
                    }
                    newCreatives.AddRange(newTemp);
                }

                result.FailureCollection.AddRange(temp.FailureCollection);
            }
            if (delCreatives != null && delCreatives.Count > 0)
            {
                SECreative[] tempcreatives = delCreatives.ToArray();
                // Delete then add, in that order, so the creative is recreated with the merged
                // text rather than edited in place.
                OperResult temp = _creativeService.DeleteCreative(tempcreatives);
                result.FailureCollection.AddRange(temp.FailureCollection);
                List<int> failure = getFailureIndex(temp);
                // Removal runs from the highest failed index down so earlier indexes stay valid;
                // with failures at [0, 2] of 3 items, only the item at index 1 is re-added.
                for (int i = failure.Count; i > 0; i--)
                {
                    delCreatives.RemoveAt(failure[i - 1]);
                }
                if (delCreatives != null && delCreatives.Count > 0)
                {
                    tempcreatives = delCreatives.ToArray();
                    temp = _creativeService.AddCreative(tempcreatives);
                    if (temp.Obj != null)
                    {
                        SECreative[] newTemp = temp.Obj as SECreative[];
                        if (newTemp != null && newTemp.Length > 0)
                        {
                            setCreativeDictionary(newTemp);
                        }
                        newCreatives.AddRange(newTemp);
                    }
                    result.FailureCollection.AddRange(temp.FailureCollection);
                }
            }
            if (newCreatives.Count > 0)
            {
                result.Obj = newCreatives.ToArray();
            }
            return result;
        }

        private List<int> getFailureIndex(OperResult opr)
        {
            // Collects distinct failure positions in ascending order. For example, failures at
            // positions 3, 1 and 3 give [1, 3]; the callers then remove from the end of that list
            // first.
            Dictionary<int, int> dl = new Dictionary<int, int>();
            foreach (OperFailure failure in opr.FailureCollection)
            {
                if (!dl.ContainsKey(failure.FailurePosition))
                {
                    dl.Add(failure.FailurePosition, failure.FailurePosition);
                }
            }
            List<int> keys = dl.Keys.ToList();
            keys.Sort();
            return keys;
        }

        private void checkCreatives_Google(SECreative[] creatives, out List<SECreative> delCreatives, out List<SECreative> updateCreatives)
        {
            // Null or empty input returns both lists as null.
            if (creatives == null || creatives.Length == 0) { delCreatives = null; updateCreatives = null; return; }
            delCreatives = new List<SECreative>();
            updateCreatives = new List<SECreative>();
            foreach (SECreative creative in creatives)
            {
                // Creatives with both ids and a cached copy are compared with that copy; any other
                // creative goes to the update list unchanged.
                if (creative.AdgroupId > 0 && creative.CreativeId > 0 && _seCreativeMap.ContainsKey(creative.CreativeId))
                {
                    SECreative oldcreative = _seCreativeMap[creative.CreativeId];
                    // A change in Description1, Description2 or PcDisplayUrl, judged by isChanged,
                    // sends the creative down the delete-and-add path. Before that, its names and
                    // any blank text fields are copied from the cached creative, so the recreated
                    // creative keeps the unchanged values.
                    if (isChanged(creative.Description1, oldcreative.Description1)
                        || isChanged(creative.Description2, oldcreative.Description2)
                        || isChanged(creative.PcDisplayUrl, oldcreative.PcDisplayUrl))
                    {
                        creative.PlanName = oldcreative.PlanName;
                        creative.AdgroupName = oldcreative.AdgroupName;

                        if (string.IsNullOrEmpty(creative.Description1) || string.IsNullOrEmpty(creative.Description1.Trim()))
                        {
                            creative.Description1 = oldcreative.Description1;
                        }
                        if (string.IsNullOrEmpty(creative.Description2) || string.IsNullOrEmpty(creative.Description2.Trim()))
                        {
                            creative.Description2 = oldcreative.Description2;
                        }
                        if (string.IsNullOrEmpty(creative.PcDisplayUrl) || string.IsNullOrEmpty(creative.PcDisplayUrl.Trim()))
                        {
                            creative.PcDisplayUrl = oldcreative.PcDisplayUrl;
                        }

                        delCreatives.Add(creative);
                    }
                    else if (creative.PauseStatus == (int)WhetherType.TYPE_YES && creative.Pause != oldcreative.Pause)
                    {
                        // With no text change, the creative is sent as an update only when
                        // PauseStatus equals WhetherType.TYPE_YES and its Pause differs from the
                        // cached one.
                        updateCreatives.Add(creative);
                    }
                    // A cached creative with no text change and no pause change is placed in
                    // neither list, so nothing is sent for it.
                    continue;
                }
                else
                {
                    updateCreatives.Add(creative);
                }
            }
        }

        private bool isChanged(string newValue, string oldValue)
        {
            // A blank or whitespace-only new value counts as unchanged, so leaving a field empty
            // never triggers a recreate. Both values are lower-cased and trimmed, and a null old
            // value is treated as empty. For example, " Sale " against "sale" is not a change.
            if (string.IsNullOrEmpty(newValue) || string.IsNullOrEmpty(newValue.Trim())) return false;
            newValue = newValue.ToLower().Trim();
            oldValue = (oldValue ?? string.Empty).ToLower().Trim();
            if (newValue.StartsWith("http://") && !oldValue.StartsWith("http://"))
            {
                oldValue = "http://" + oldValue;
            }
            else if (newValue.StartsWith("https://") && !oldValue.StartsWith("https://"))
            {
                oldValue = "https://" + oldValue;
            }
            else if (!newValue.StartsWith("http://") && oldValue.StartsWith("http://"))
            {
                newValue = "http://" + newValue;
            }
            else if (!newValue.StartsWith("https://") && oldValue.StartsWith("https://"))
            {
                newValue = "https://" + newValue;
            }
            // Plain ordinal string comparison after the normalising above.
            return newValue != oldValue;
        }

        /// <summary>
        /// 批量删除创意
        /// </summary>
        /// <param name="creatives">创意数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeleteCreativeV2(SECreative[] creatives)
        {
            // Sends the delete straight to the service, with no id resolution.
            return _creativeService.DeleteCreative(creatives);
        }
        /// <summary>
        /// 批量删除创意
        /// </summary>
        /// <param name="creatives">创意数组</param>
        /// <returns>操作返回对象</returns>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            // Null input returns null. Missing ids are resolved from title and Description1, and
            // with Se 2 adgroup ids are also filled before the delete is sent.
            if (creatives == null) return null;
            setSECreativeID(creatives);
            if (_seheader.Se == 2)
            {
                setCreativeUnitID(creatives);
            }
            return _creativeService.DeleteCreative(creatives);
        }

        public long GetCreativeIdByTitle(long unitid, string title)
        {
            // Lookup is done by the creative service against its own cache. Callers here load a
            // unit's creatives first when the service has not marked the unit as loaded.
            return _creativeService.GetCreativeIdByTitle(unitid, title);
        }

        public long GetCreativeIdByTitleAndDes1(long unitid, string title, string description1)
        {
            // Same as GetCreativeIdByTitle but also matching Description1, so two creatives with
            // one title can be told apart.
            return _creativeService.GetCreativeIdByTitleAndDes1(unitid, title, description1);
        }

        /// <summary>
        /// 依据推广组Id和创意标题，获取NMS创意Id
        /// </summary>
        /// <param name="unitid">推广组Id</param>
        /// <param name="title">创意标题</param>
        /// <returns>创意Id</returns>
        public long GetNmsCreativeIdByTitle(long unitid, string title)
        {
            // Nms form of GetCreativeIdByTitle, answered by the Nms creative service.
            return _nmsCreativeService.GetCreativeIdByTitle(unitid, title);
        }

        private void setSECreativeID(SECreative[] creatives)
        {
            if (creatives == null || creatives.Length == 0) return;
            foreach (SECreative creative in creatives)
            {
                // Creatives with a positive id are left as they are. The rest are looked up by
                // plan, adgroup, title and Description1, and set to 0 when no match is found.
                if (creative.CreativeId > 0) continue;
                SECreative newCreative = GetCreativeByCreativeTitleAndDes1(creative.PlanName, creative.AdgroupName, creative.Title,creative.Description1);
                if (newCreative != null)
                {
                    creative.CreativeId = newCreative.CreativeId;
                }
                else
                {
                    creative.CreativeId = 0;
                }
            }
        }

        private void setNmsSECreativeID(SECreative[] creatives)
        {
            if (creatives == null || creatives.Length == 0) return;
            foreach (SECreative creative in creatives)
            {
                // Nms variant that matches on title only, through the Nms unit and creative
                // services; unresolved creatives get id 0.
                if (creative.CreativeId > 0) continue;
                SECreative newCreative = GetNmsCreativeByCreativeTitle(creative.PlanName, creative.AdgroupName, creative.Title);
                if (newCreative != null)
                {
                    creative.CreativeId = newCreative.CreativeId;
                }
                else
                {
                    creative.CreativeId = 0;
                }
            }
        }

        private void setCreativeUnitID(SECreative[] creatives)
        {
            if (creatives == null || creatives.Length == 0) return;
            foreach (SECreative creative in creatives)
            {
                // Needs AdgroupId 0 or less and both names present; an explicit positive AdgroupId
                // is kept.
                if (creative.AdgroupId <= 0 && !string.IsNullOrEmpty(creative.PlanName) && !string.IsNullOrEmpty(creative.AdgroupName))
                {
                    creative.AdgroupId = GetUnitIdByName(creative.PlanName, creative.AdgroupName);
                }
            }
        }

        private SECreative[] getCreativeByAdgroupId(long adgroupId)
        {
            // Fetches all creatives of one adgroup and indexes them locally before returning the
            // same array.
            SECreative[] creatives = _creativeService.GetCreativeByAdgroupId(adgroupId);
            setCreativeDictionary(creatives);
            return creatives;
        }

        public SECreative[] GetNmsCreativeByAdgroupId(long adgroupId)
        {
            // Public Nms fetch by adgroup; the results go into the same local creative maps as
            // ordinary creatives.
            SECreative[] creatives = _nmsCreativeService.GetCreativeByAdgroupId(adgroupId);
            setCreativeDictionary(creatives);
            return creatives;
        }
        private void setCreativeDictionary(SECreative[] creativeArray)
        {

            // Upserts creatives with positive ids and appends each id to its adgroup's list
            // without duplicates; a creative with AdgroupId 0 is indexed under key 0.
            if (creativeArray == null || creativeArray.Length == 0) return;
            foreach (SECreative creative in creativeArray)
            {
                if (creative == null) continue;
                if (creative.CreativeId > 0)
                {
                    if (!_seCreativeMap.ContainsKey(creative.CreativeId))
                    {
                        _seCreativeMap.Add(creative.CreativeId, creative);
                    }
                    else
                    {
                        _seCreativeMap[creative.CreativeId] = creative;
                    }
                    if (!_seUnitCreativeMap.ContainsKey(creative.AdgroupId))
                    {
                        _seUnitCreativeMap.Add(creative.AdgroupId, new List<long>());
                    }
                    if (!_seUnitCreativeMap[creative.AdgroupId].Contains(creative.CreativeId))
                    {
                        _seUnitCreativeMap[creative.AdgroupId].Add(creative.CreativeId);
                    }
                }

            }
        }

        #endregion

        #region ReportService
        /// <summary>
        /// 获取一般报告文件的URL
        /// </summary>
        /// <param name="startDate">起始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="levelOfDetails">报告粒度</param>
        /// <param name="fileURL">报告文件下载地址</param>
        /// <returns>是否成功</returns>
        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            // The report service fills fileURL through the ref argument; the bool return reports
            // success.
            return _reportService.GetSearchWordsReportFileURL(startDate, endDate, levelOfDetails, ref fileURL);
        }
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime, int device)
        {
            // Requires the report service to implement IReportServiceV3; otherwise the as-cast
            // yields null and the call throws a NullReferenceException. The same rule holds for
            // every method below that casts to IReportServiceV3.
            return (_reportService as IReportServiceV3).GetProfessionalReportId(startDate, endDate, levelOfDetails, unitOfTime, device);
        }

        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            return (_reportService as IReportServiceV3).GetProfessionalReportId(seReportRequestType);
        }

        /// <summary>
        /// 依据推广报告类型，生成对应的报告Id
        /// </summary>
        /// <param name="reportType">推广报告类型</param>
        /// <returns>报告Id</returns>
        public OperResult GetReportId(SEReport reportType)
        {
            // Goes through the base IReportService interface, so no cast is needed, unlike
            // GetProfessionalReportId(SEReport).
            return _reportService.GetProfessionalReportId(reportType);
        }

        /// <summary>
        /// 根据报告Id获取报告状态
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportState(string reportId)
        {
            // Returns the report service's OperResult unchanged; this is where a report id from
            // GetReportId or GetProfessionalReportId is checked for status.
            return _reportService.GetReportState(reportId);
        }

        /// <summary>
        /// 以报告Id获取报告文件路径
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportFileUrl(string reportId)
        {
            // Returns the file url result for a report id from the report service, without
            // downloading the file.
            return _reportService.GetReportFileUrl(reportId);
        }

        #region Nms相关
        /// <summary>
        /// 获取NMS报告Id
        /// </summary>
        /// <param name="startDate">起始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="levelOfDetails">报告粒度</param>
        /// <param name="unitOfTime">时间单元</param>
        /// <returns>操作返回对象</returns>
        public OperResult GetBaiduNmsReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {
            // Nms report calls follow the same id, state, then file url sequence as the ordinary
            // ones, but through the Nms report service.
            return _nmsReportService.GetProfessionalReportId(startDate, endDate, levelOfDetails, unitOfTime);
        }

        public OperResult GetBaiduNmsReportFileUrl(string reportId)
        {
            return _nmsReportService.GetReportFileUrl(reportId);
        }

        public OperResult GetBaiduNmsReportState(string reportId)
        {
            return _nmsReportService.GetReportState(reportId);
        }
        #endregion

        public OperResult DownloadReport(SEReport seReportRequestType, string filename)
        {
            // Downloading is left to the report service; this wrapper adds no retry or polling,
            // unlike GetKRFile.
            return _reportService.DownloadReport(seReportRequestType, filename);
        }

        public bool GetReportFileUrl(SEReport seReportRequestType, string filename)
        {
            return false;
        }

        /// <summary>
        /// 调用获取实时数据统一入口API－"GetRealTimeXXXX"
        /// </summary>
        /// <param name="RealTimeRequestTypes">获取实时数据的条件对象，RealTimeRequestTypeV3类型</param>
        /// <returns>实时数据结果对象，RealTimeData类型</returns>
        public OperResult getRealTimeData(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            // Requires the IReportServiceV3 cast to succeed, as in GetProfessionalReportId.
            return (_reportService as IReportServiceV3).getRealTimeData(RealTimeRequestTypes);
        }

        /// <summary>
        /// 调用获取实时数据的组合查询功能函数。
        /// </summary>
        /// <param name="RealTimeRequestTypes">获取实时数据的条件,对象为RealTimeQueryRequestTypeV3类型</param>
        /// <returns>实时数据结果,对象为RealTimeData类型</returns>
        public OperResult getRealTimeQueryData(RealTimeQueryRequestTypeV3 RealTimeRequestTypes)
        {
            // Same cast rule; the request object is passed through unchanged.
            return (_reportService as IReportServiceV3).getRealTimeQueryData(RealTimeRequestTypes);
        }

        /// <summary>
        /// 调用获取实时数据统一入口API－" GetRealTimeXXXXPairByAccountId"
        /// </summary>
        /// <param name="RealTimeRequestTypes">获取实时文本数据的条件对象，对象为RealTimeRequestTypeV3类型</param>
        /// <returns>获取实时文本数据结果集，对象为RealTimeDataPair类型</returns>
        public OperResult getRealTimePair(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            // Same cast rule as the other real-time calls.
            return (_reportService as IReportServiceV3).getRealTimePair(RealTimeRequestTypes);
        }

        #endregion

        #region Kr
        /// <summary>
        /// Runs a KR file task from start to finish. It requests a file id for the seed words,
        /// returning false if none comes back, then polls the task state until it reports finished.
        /// It then asks for the package path and downloads it to filename through Download. Any
        /// non-success code along the way returns false.
        /// </summary>
        public bool GetKRFile(string[] seedWords, SESeedFilter seedFilter, string filename)
        {
            string PackagePath = string.Empty;
            OperResult result = new OperResult();
            string krTaskFileId = _krService.GetKRFileIdbySeedWord(seedWords, seedFilter);

            if (string.IsNullOrEmpty(krTaskFileId)) return false;
            int status = 0;
            while (true)
            {
                // The wait comes before each state check, so even a task that is already finished
                // costs at least 30 seconds. The loop has no attempt limit and ends only on a
                // finished state or a non-success result.
                System.Threading.Thread.Sleep(30000);
                result = _krService.GetKRFileState(krTaskFileId, out status);
                if (result.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
                {
                    return false;
                }
                if (status == (int)FileState.TYPE_FINISH)
                {
                    break;
                }
            }


            result = _krService.GetKRFilePath(krTaskFileId, out PackagePath);
            if (result.Code != SEAPICommons.common.Entity.AGSTATUS.SUCCESS)
            {
                return false;
            }
            return Download(PackagePath, filename);
        }

        public SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            // Pass-through returning the KR results for one seed word directly, with no file or
            // polling step.
            return _krService.GetKRByseedWord(seedWord, seedFilter);
        }


        private bool Download(string URL, string filename)
        {
            // Makes up to three download attempts. Each failure increments retrytime and waits 5
            // seconds; after the third failure retrytime is 3, which is greater than 2, so it
            // returns false after about 15 seconds of waiting. A success returns true at once. The
            // exception itself is discarded.
            int retrytime = 0;
            while (true)
            {
                try
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(URL, filename);
                    return true;
                }
                catch
                {
                    retrytime++;
                }
                System.Threading.Thread.Sleep(5000);
                if (retrytime > 2)
                {
                    return false;
                }
            }
        }
        #endregion
        #region APIInfoService
        public string GetErrorMessge(string errCode)
        {
            // Pass-through to the API info service; the same service also maps match types for
            // GetKeywordIdByName.
            return _apiInfoService.GetErrorMessge(errCode);
        }

        public int GetAGStatus(int seStatus)
        {
            // Pass-through status mapping from the SE value to the AG value.
            return _apiInfoService.GetAGStatus(seStatus);
        }

        public int GetSEStatus(int agStatus)
        {
            return _apiInfoService.GetSEStatus(agStatus);
        }

        public string GetAGMatchType(int matchType, int phraseType)
        {
            // The same mapping GetKeywordIdByName uses to build the name form under Se 2.
            return _apiInfoService.GetAGMatchType(matchType, phraseType);
        }

        public string TransMatchType_CN(string matchType)
        {
            return _apiInfoService.TransMatchType_CN(matchType);
        }

        #endregion

        #region BulkJobService

        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
        {
            // urls is filled by the bulk job service through the ref argument; isdeeplink defaults
            // to false.
            return _bulkJobService.GetAllStatusReportFile(ref urls, startTime, endTime, isdeeplink);
        }

        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false)
        {
            // Same as the overload above, limited to the given plan ids.
            return _bulkJobService.GetAllStatusReportFile(ref urls, startTime, endTime, planIds, isdeeplink);
        }

        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            // Overload that takes file names in place of a ref url array.
            return _bulkJobService.GetAllStatusReportFile(fileNames, startTime, endTime);
        }

        #endregion

        #region FolderService

        public OperResult AddFolder(SEFolder[] folders)
        {
            // Folder and monitor-word calls are pass-throughs and keep no local state.
            return _folderService.AddFolder(folders);
        }

        public OperResult UpdateFolder(SEFolder[] folders)
        {
            return _folderService.UpdateFolder(folders);
        }

        public OperResult GetFolder(long[] folderIds)
        {
            // A null array is forwarded as null explicitly; any other value, including an empty
            // array, is passed unchanged.
            if (folderIds == null) return _folderService.GetFolder(null);
            return _folderService.GetFolder(folderIds);
        }

        public OperResult GetMonitorWordByMonitorId(long[] monitorIds)
        {
            return _folderService.GetMonitorWordByMonitorId(monitorIds);
        }

        public OperResult GetMonitorWordByFolderId(long[] folderIds)
        {
            return _folderService.GetMonitorWordByFolderId(folderIds);
        }

        public OperResult GetMonitorWordByKeywordId(long[] keywordIds)
        {
            return _folderService.GetMonitorWordByKeywordId(keywordIds);
        }

        public OperResult DeleteFolder(long[] folderIds)
        {
            return _folderService.DeleteFolder(folderIds);
        }

        public OperResult DeleteMonitorWord(long[] monitorIds)
        {
            return _folderService.DeleteMonitorWord(monitorIds);
        }

        public OperResult AddMonitorWord(SEMonitor[] monitors)
        {
            return _folderService.AddMonitorWord(monitors);
        }

        #endregion

        #region 实时预览
        public Dictionary<string, SEPreviewResult> GetPreviewResult(string[] queryInfos, int page, string region)
        {
            // Returns the preview service's dictionary unchanged, keyed by string.
            return _previewService.GetPreview(queryInfos, page, region);
        }
        #endregion

        #region new creativeservice

        #region PC端附加创意
        /// <summary>
        /// 根据sublinkId返回子链
        /// </summary>
        /// <param name="id">子链ID号</param>
        /// <returns></returns>
        public SESublinkType[] GetSublinkBySublinkId(long[] id)
        {
            // Sublink, image, phone and app creative calls are plain pass-throughs to the new
            // creative service and do not touch the local creative maps.
            return _newCreativeService.GetSublinkBySublinkId(id);
        }

        /// <summary>
        /// 增加子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddSublink(SEAPICommons.common.Entity.SESublinkType[] sublinks)
        {
            return _newCreativeService.AddSublink(sublinks);
        }

        /// <summary>
        /// 增加子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddSublink(SESublinkType[] sublinks, int device)
        {
            // Overload that forwards the device argument along with the sublinks.
            return _newCreativeService.AddSublink(sublinks, device);
        }

        /// <summary>
        /// 依据推广组Id返回附加创意图片
        /// </summary>
        /// <param name="groupId">推广组Id</param>
        /// <param name="device">设备</param>
        /// <returns></returns>
        public SEImageType[] GetImageByGroupId(long[] groupId, int device)
        {
            // Forwards both the group ids and the device to the new creative service.
            return _newCreativeService.GetImageByGroupId(groupId, device);
        }

        /// <summary>
        /// 增加附加创意图片（全系列）
        /// </summary>
        /// <param name="images">图片</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddImage(SEImageType[] images, int device)
        {
            return _newCreativeService.AddImage(images, device);
        }

        /// <summary>
        /// 更新子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateSublink(SESublinkType[] sublinks)
        {
            return _newCreativeService.UpdateSublink(sublinks);
        }

        /// <summary>
        /// 更新子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateSublink(SESublinkType[] sublinks, int device)
        {
            return _newCreativeService.UpdateSublink(sublinks, device);
        }

        /// <summary>
        /// 更新附加创意图片（全系列）
        /// </summary>
        /// <param name="images">图片</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateImage(SEImageType[] images, int device)
        {
            return _newCreativeService.UpdateImage(images, device);
        }

        /// <summary>
        /// 删除子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns></returns>
        public OperResult DeleteSublink(SESublinkType[] sublinks)
        {
            return _newCreativeService.DeleteSublink(sublinks);
        }

        /// <summary>
        /// 删除子链（全系列）
        /// </summary>
        /// <param name="sublinks">子链</param>
        /// <returns></returns>
        public OperResult DeleteSublink(SESublinkType[] sublinks, int device)
        {
            return _newCreativeService.DeleteSublink(sublinks, device);
        }

        /// <summary>
        /// 删除附加创意（全系列）
        /// </summary>
        /// <param name="images">图片</param>
        /// <returns></returns>
        public OperResult DeleteImage(SEImageType[] images, int device)
        {
            return _newCreativeService.DeleteImage(images, device);
        }
        #endregion

        #region 电话号码创意
        /// <summary>
        /// 根据phoneId返回电话号码创意
        /// </summary>
        /// <param name="id">电话号码Id号</param>
        /// <returns></returns>
        public SEPhoneType[] GetPhoneByPhoneId(long[] id)
        {
            // Phone creative lookups go straight to the service, without caching.
            return _newCreativeService.GetPhoneByPhoneId(id);
        }

        /// <summary>
        /// 增加电话号码创意
        /// </summary>
        /// <param name="phones">电话号码创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddPhone(SEPhoneType[] phones)
        {
            return _newCreativeService.AddPhone(phones);
        }

        /// <summary>
        /// 更新电话号码创意
        /// </summary>
        /// <param name="phones">电话号码创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdatePhone(SEPhoneType[] phones)
        {
            return _newCreativeService.UpdatePhone(phones);
        }

        /// <summary>
        /// 删除电话号码创意
        /// </summary>
        /// <param name="phones">电话号码创意</param>
        /// <returns></returns>
        public OperResult DeletePhone(SEPhoneType[] phones)
        {
            return _newCreativeService.DeletePhone(phones);
        }
        #endregion

        #region APP创意
        #region 安卓APP
        /// <summary>
        /// 依据appId返回安卓APP创意
        /// </summary>
        /// <param name="id">安卓APP创意Id</param>
        /// <returns></returns>
        public SEAndroidAppType[] GetAndroidAppByAppId(long[] id)
        {
            // Android app creative lookups go straight to the service and nothing is cached here.
            return _newCreativeService.GetAndroidAppByAppId(id);
        }

        /// <summary>
        /// 增加安卓APP创意
        /// </summary>
        /// <param name="apps">安卓APP创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddAndroidApp(SEAndroidAppType[] apps)
        {
            return _newCreativeService.AddAndroidApp(apps);
        }

        /// <summary>
        /// 更新安卓APP创意
        /// </summary>
        /// <param name="apps">安卓APP创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateAndroidApp(SEAndroidAppType[] apps)
        {
            return _newCreativeService.UpdateAndroidApp(apps);
        }

        /// <summary>
        /// 删除安卓APP创意
        /// </summary>
        /// <param name="apps">安卓APP创意</param>
        /// <returns></returns>
        public OperResult DeleteAndroidApp(SEAndroidAppType[] apps)
        {
            return _newCreativeService.DeleteAndroidApp(apps);
        }
        #endregion

        #region Ios APP
        /// <summary>
        /// 依据appId返回IOS APP创意
        /// </summary>
        /// <param name="id">IOS APP创意Id</param>
        /// <returns></returns>
        public SEIosAppType[] GetIosAppByAppId(long[] id)
        {
            // iOS app creative lookups go straight to the service, with no local caching.
            return _newCreativeService.GetIosAppByAppId(id);
        }

        /// <summary>
        /// 增加IOS APP创意
        /// </summary>
        /// <param name="apps">IOS APP创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult AddIosApp(SEIosAppType[] apps)
        {
            return _newCreativeService.AddIosApp(apps);
        }

        /// <summary>
        /// 更新IOS APP创意
        /// </summary>
        /// <param name="apps">IOS APP创意</param>
        /// <returns>操作返回对象</returns>
        public OperResult UpdateIosApp(SEIosAppType[] apps)
        {
            return _newCreativeService.UpdateIosApp(apps);
        }

        /// <summary>
        /// 删除IOS APP创意
        /// </summary>
        /// <param name="apps">IOS APP创意</param>
        /// <returns></returns>
        public OperResult DeleteIosApp(SEIosAppType[] apps)
        {
            return _newCreativeService.DeleteIosApp(apps);
        }
        #endregion
        #endregion

        /// <summary>
        /// 批量获取账户下计划、推广组、关键词、创意
        /// </summary>
        /// <param name="idList">传入指定id列表</param>
        /// <returns></returns>
        public OperResult GetAllObject(List<string> idList)
        {
            // Pass-through to the account service; the objects returned are not merged into the
            // local plan, unit, keyword or creative maps.
            return _accService.GetAllObject(idList);
        }
        #endregion

        #region 高级设置创意

        /// <summary>
        /// 根据->->高级样式ID，返回对应的高级样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids, ref OperResult result)
        {
            // The service can report its outcome through the ref OperResult as well as the
            // returned array.
            return _advancedCreativeService.GetAdvancedCssByAdvancedCssId(ids, ref result);
        }

        /// <summary>
        /// 根据->->高级样式ID，返回对应的高级样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SEAdvancedCssType[] GetAdvancedCssByAdvancedCssId(long[] ids)
        {
            // Overload without the ref result, for callers that need only the array.
            return _advancedCreativeService.GetAdvancedCssByAdvancedCssId(ids);
        }

        /// <summary>
        /// 增加->->高级样式(css)创意
        /// </summary>
        /// <param name="advancedCsss"></param>
        /// <returns></returns>
        public OperResult AddAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            // Advanced creative calls in this region are plain pass-throughs to the advanced
            // creative service.
            return _advancedCreativeService.AddAdvancedCss(advancedCsss);

        }

        /// <summary>
        /// 删除高级样式指定ID的高级样式创意
        /// </summary>
        /// <param name="advancedCsss"></param>
        /// <returns></returns>
        public OperResult DeleteAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            return _advancedCreativeService.DeleteAdvancedCss(advancedCsss);
        }

        /// <summary>
        /// 修改高级样式指定Id的高级样式创意
        /// </summary>
        /// <param name="advancedCsss"></param>
        /// <returns></returns>
        public OperResult UpdateAdvancedCss(SEAdvancedCssType[] advancedCsss)
        {
            return _advancedCreativeService.UpdateAdvancedCss(advancedCsss);
        }

        /// <summary>
        /// 根据AppID，返回对应的安卓应用样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SEAdvancedAndroidAppType[] GetAdvancedAndroidAppTypeByAdvancedAppId(long[] ids)
        {
            // Returns the service's array directly, with no local caching.
            return _advancedCreativeService.GetAdvancedAndroidAppTypeByAdvancedAppId(ids);
        }

        /// <summary>
        /// 增加安卓应用样式（android_app）创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult AddAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            return _advancedCreativeService.AddAdvancedAndroidApp(advancedApps);
        }

        /// <summary>
        /// 删除安卓应用样式指定AppID的安卓应用样式创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult DeleteAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            return _advancedCreativeService.DeleteAdvancedAndroidApp(advancedApps);
        }

        /// <summary>
        /// 修改安卓应用样式指定AppID的安卓应用样式创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult UpdateAdvancedAndroidApp(SEAdvancedAndroidAppType[] advancedApps)
        {
            return _advancedCreativeService.UpdateAdvancedAndroidApp(advancedApps);
        }

        /// <summary>
        /// 根据ID，返回对应的IOS应用样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SEAdvancedIosAppType[] GetAdvancedIosAppTypeByAdvancedAppId(long[] ids)
        {
            return _advancedCreativeService.GetAdvancedIosAppTypeByAdvancedAppId(ids);
        }

        /// <summary>
        /// 增加IOS应用样式（ios_app）创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult AddAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            return _advancedCreativeService.AddAdvancedIosApp(advancedApps);
        }

        /// <summary>
        /// 删除IOS应用样式指定AppID的IOS应用样式创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult DeleteAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            return _advancedCreativeService.DeleteAdvancedIosApp(advancedApps);
        }

        /// <summary>
        /// 修改IOS应用样式指定AppID的IOS应用样式创意
        /// </summary>
        /// <param name="advancedApps"></param>
        /// <returns></returns>
        public OperResult UpdateAdvancedIosApp(SEAdvancedIosAppType[] advancedApps)
        {
            return _advancedCreativeService.UpdateAdvancedIosApp(advancedApps);
        }

        /// <summary>
        /// 根据Id，返回对应的五星精品推广样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SEAdvancedGoldenType[] GetAdvancedGoldenById(long[] ids)
        {
            return _advancedCreativeService.GetAdvancedGoldenById(ids);
        }

        /// <summary>
        /// 根据推广组Id，返回对应的五星精品推广样式创意
        /// </summary>
        /// <param name="adgroupIds"></param>
        /// <returns></returns>
        public GroupAdvancedGolden[] GetAdvancedGoldenByAdgroupId(long[] adgroupIds)
        {
            // Returns results grouped per adgroup, as the GroupAdvancedGolden type, rather than a
            // flat array.
            return _advancedCreativeService.GetAdvancedGoldenByAdgroupId(adgroupIds);
        }

        /// <summary>
        /// 增加五星精品推广样式（premiumlink）创意
        /// </summary>
        /// <param name="advancedGoldens"></param>
        /// <returns></returns>
        public OperResult AddAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            return _advancedCreativeService.AddAdvancedGolden(advancedGoldens);
        }

        /// <summary>
        /// 删除指定ID的五星精品推广样式创意
        /// </summary>
        /// <param name="advancedGoldens"></param>
        /// <returns></returns>
        public OperResult DeleteAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            return _advancedCreativeService.DeleteAdvancedGolden(advancedGoldens);
        }

        /// <summary>
        /// 修改指定ID的五星精品推广样式创意
        /// </summary>
        /// <param name="advancedGoldens"></param>
        /// <returns></returns>
        public OperResult UpdateAdvancedGolden(SEAdvancedGoldenType[] advancedGoldens)
        {
            return _advancedCreativeService.UpdateAdvancedGolden(advancedGoldens);
        }

        /// <summary>
        /// 根据ID，返回对应的图文链接推广样式创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SEAdvancedImgLinkType[] GetAdvancedImgLinkById(long[] ids)
        {
            return _advancedCreativeService.GetAdvancedImgLinkById(ids);
        }

        /// <summary>
        /// 根据AdgroupID，返回对应的图文链接推广样式创意
        /// </summary>
        /// <param name="adgroupIds"></param>
        /// <returns></returns>
        public GroupAdvancedImgLink[] GetAdvancedImgLinkByAdgroupId(long[] adgroupIds)
        {
            // Grouped per adgroup, like GetAdvancedGoldenByAdgroupId.
            return _advancedCreativeService.GetAdvancedImgLinkByAdgroupId(adgroupIds);
        }

        /// <summary>
        /// 增加图文链接推广样式（imagelink）创意
        /// </summary>
        /// <param name="advancedImgLinks"></param>
        /// <returns></returns>
        public OperResult AddAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            return _advancedCreativeService.AddAdvancedImgLink(advancedImgLinks);
        }

        /// <summary>
        /// 删除指定ID的图文链接推广样式创意
        /// </summary>
        /// <param name="advancedImgLinks"></param>
        /// <returns></returns>
        public OperResult DeleteAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            return _advancedCreativeService.DeleteAdvancedImgLink(advancedImgLinks);
        }

        /// <summary>
        /// 修改指定ID的图文链接推广样式创意
        /// </summary>
        /// <param name="advancedImgLinks"></param>
        /// <returns></returns>
        public OperResult UpdateAdvancedImgLink(SEAdvancedImgLinkType[] advancedImgLinks)
        {
            return _advancedCreativeService.UpdateAdvancedImgLink(advancedImgLinks);
        }

        #endregion

        #region 重新封装keyworldservice方法
        public SEKeyword[] GetKeywords(long[] ids, int idType)
        { 
          // Goes straight to the keyword service, so results are not merged into _seKeywordMap;
          // the same holds for the V2, V3 and V4 forms below.
          return _keywordService.GetKeywordByIds(ids, idType); 
        }
        public OperResult GetKeywordsV3(long[] ids, int idType)
        {
            // Returns the V3 service result wrapped in an OperResult rather than a keyword array.
            return _keywordService.GetKeywordByIdsV3(ids, idType);
        }
        public OperResult GetKeywordsV4(long[] ids, int idType)
        {
            return _keywordService.GetKeywordByIdsV4(ids, idType);
        }

        public OperResult GetCreativesV3(long[] ids, int idType)
        {
            // Wraps the creative service's V2 call, although this method is named V3; no local
            // caching.
            return _creativeService.GetCreativeByIdV2(ids, idType);
        }

        public SEKeyword[] GetKeywordsV2(long[] ids, int idType)
        {
            return _keywordService.GetKeywordByIdsV2(ids, idType);
        }

        #endregion
        #region EdCpcPackageApi
        /// <summary>
        /// 获取所有安卓应用
        /// </summary>
        public List<AndroidApp> GetAndroidApps()
        {
            // Pass-through to the advanced creative service.
            return _advancedCreativeService.GetAndroidApps();
        }
        
        /// <summary>
        /// 根据IosAppId返回IosApp
        /// </summary>
        /// <param name="appId">IosApp的Id</param>
        /// <returns>返回IosApp，如果该IosApp不在白名单，返回null</returns>
        public IosApp GetIosAppByAppId(long appId)
        {
            // Per the doc comment, null means the app is not in the allowed list, so callers must
            // check for null.
            return _advancedCreativeService.GetIosAppByAppId(appId);
        }
        #endregion
    }
}
