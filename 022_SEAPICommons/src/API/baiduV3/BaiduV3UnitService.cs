/*
 * Reads, adds, updates and deletes units through the generated AdgroupService client, converting
 * between the shared SEUnit model and the service's AdgroupType. The constructor builds one
 * AuthHeader from the caller's SEAuthHeader, and every call copies it onto a fresh service
 * instance through GetService. Each call reads the service's ResHeader afterwards, logs status,
 * quota and remaining quota at Debug when status is 0 and at Error otherwise, and for writes turns
 * each Failure into an OperFailure inside an OperResult. Reads and adds also fill two in-memory
 * maps, so GetUnitIdByName can answer from the cache until ClearCache is called.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using log4net;
using log4net.Config;

using SEAPICommons.API.baiduV3;
using BaiduAPIV3.AdgroupServiceV3;

namespace SEAPICommons.API.baiduV3
{
    public partial class BaiduV3UnitService : BaseService, IUnitService
    {
        /// <summary>
        /// Built once in the constructor and never changed afterwards; GetService hands each
        /// service instance its own copy.
        /// </summary>
        AuthHeader header = null;
    
        /// <summary>
        /// Set of plan ids seen by GetUnitByPlan, stored with the id as both key and value so
        /// ContainsKey works as a membership test.
        /// </summary>
        Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Cache from a "planId_lowercasedTrimmedName" key to unit id, filled by the get and add
        /// calls and read by GetUnitIdByName.
        /// </summary>
        Dictionary<string, long> _unitMap = new Dictionary<string, long>();
        /// <summary>
        /// Turns failure codes and positions from the response header into messages and input
        /// indexes.
        /// </summary>
        IAPIInfoService apiInfoService = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        ///<param name="seheader">authheader</param>
        public BaiduV3UnitService(SEAuthHeader seheader)
        {
            // The header is resolved here once, so a Token that DesDecode cannot handle surfaces
            // when the service is constructed rather than on the first call.
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduV3APIInfoService();
        }

        #region 账户操作
              

        /// <summary>
        /// Username and password win only when both are non-empty; otherwise DeveloperToken is used
        /// as accessToken if present, and if neither applies no credential field is set. Token,
        /// ClientID and Target are always copied.
        /// </summary>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader newHeader = new AuthHeader();
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                newHeader.username = seheader.User;
                newHeader.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                newHeader.accessToken = seheader.DeveloperToken;
            }
            // The stored SEAuthHeader token goes through DesDecode before use, so seheader.Token
            // must already be in the form DesDecode expects.
            newHeader.token = CryptoProvider.DesDecode(seheader.Token);
            newHeader.clientId = seheader.ClientID;
            newHeader.target = seheader.Target;

            return newHeader;
        }

        /// <summary>
        /// A new client per call keeps each call's ResHeaderValue separate, which every method
        /// reads right after its request.
        /// </summary>
        private AdgroupService GetService()
        {
            AdgroupService ca = new AdgroupService();
            ca.AuthHeaderValue = GetCopyWithEncryptedToken(this.header);
            return ca;
        }

        /// <summary>
        /// Field-by-field copy, so changes a service makes to its header cannot reach this.header.
        /// The token is copied exactly as stored after the constructor's decode. A null header
        /// gives a null copy.
        /// </summary>
        private AuthHeader GetCopyWithEncryptedToken(AuthHeader header)
        {
            if (header == null)
                return null;

            AuthHeader copy = new AuthHeader();
            copy.username = header.username;
            copy.password = header.password;
            copy.accessToken = header.accessToken;
            copy.token = header.token;
            copy.clientId = header.clientId;
            copy.target = header.target;
            return copy;
        }

        /// <summary>
        /// The setter swaps in the caller's dictionary, so later cache updates and ClearCache act
        /// on that instance.
        /// </summary>
        public Dictionary<long, long> PlanMap
        {
            get { return _planMap; }
            set { _planMap = value; }
        }

        public Dictionary<string, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        public void ClearCache()
        {
            // Only empties the dictionaries currently held, including ones assigned through
            // PlanMap or UnitMap.
            _planMap.Clear();
            _unitMap.Clear();
        }

        #region get unit

        /// <summary>
        /// Returns null when the service returns null or no unit with an id above zero. The
        /// converted units are added to the name cache.
        /// </summary>
        public SEUnit[] GetUnitById(long[] id)
        {
            log.Debug("Unit--GetUnitById--Start--" + System.DateTime.Now.ToString());

            AdgroupService service = GetService();

            // The arguments 64 and true are passed exactly as every other fetch and write in this
            // class passes them.
            AdgroupType[] units = service.getAdgroupByAdgroupId(id, 64, true);

            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--GetUnitById--End--" + System.DateTime.Now.ToString());

            string logInfo = "[Baidu.GetUnitById] - status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString();
            // A non-zero status is only logged; the method still converts whatever units came
            // back.
            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            SEUnit[] seUnits = buildSEUnit(units);

            adjustUnitMap(seUnits);
            return seUnits;
        }

        /// <summary>
        /// Records planId in the plan cache even when the call fails or returns nothing. Returns
        /// null when the service gives no entry for the plan.
        /// </summary>
        public SEUnit[] GetUnitByPlan(long planId)
        {
            log.Debug("Unit--GetUnitByPlan--Start--" + System.DateTime.Now.ToString());

            AdgroupService service = GetService();

            // One plan id is sent, so only the first CampaignAdgroup of the result is read below.
            CampaignAdgroup[] units = service.getAdgroupByCampaignId(new long[] { planId }, 64, true);

            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--GetUnitByPlan--End--" + System.DateTime.Now.ToString());

            string logInfo = "[Baidu.GetUnitByPlan] - planId=" + planId.ToString()
                            + ", status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString();
            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            adjustPlanMap(planId);

            // An entry whose adgroupTypes is null still ends in null, because buildSEUnit returns
            // null for it.
            if (units != null && units.Length > 0 && units[0] != null)
            {
                SEUnit[] seUnits = buildSEUnit(units[0].adgroupTypes);

                adjustUnitMap(seUnits);
                return seUnits;
            }
            else
                return null;
        }

        /// <summary>
        /// Unlike GetUnitByPlan, this touches neither cache, because only ids come back and there
        /// are no names to key on.
        /// </summary>
        public long[] GetUnitIdByPlan(long planId)
        {
            log.Debug("Unit--GetUnitIdByPlan--Start--" + System.DateTime.Now.ToString());

            AdgroupService service = GetService();

            CampaignAdgroupId[] units = service.getAdgroupIdByCampaignId(new long[] { planId });

            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--GetUnitIdByPlan--End--" + System.DateTime.Now.ToString());
            string idStr = "";
            // units[0] is read only when units holds at least one entry; the loop only builds the
            // id list for the log.
            if (units != null && units.Length > 0 && units[0] != null && units[0].adgroupIds != null)
            {
                for (int i = 0; i < units[0].adgroupIds.Length; i++)
                {
                    if (!string.IsNullOrEmpty(idStr))
                        idStr += ", ";

                    idStr += units[0].adgroupIds[i].ToString();
                }
            }

            string logInfo = "[Baidu.GetUnitIdByPlan] - result={" + idStr
                            + "}, planId=" + planId.ToString()
                            + ", status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString();
            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            // Gives the raw id array of the first entry, which may itself be null.
            return (units != null && units.Length > 0 && units[0] != null) ? units[0].adgroupIds : null;
        }
        #endregion

        #region add,update,delete unit

        public OperResult AddUnit(SEUnit unit)
        {
            return AddUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Input order matters, because the failure positions the service reports are mapped back
        /// to indexes in this array. The returned Obj holds only the units that came back with an
        /// id above zero, or null if none did.
        /// </summary>
        public OperResult AddUnit(SEUnit[] unit)
        {
            log.Debug("Unit--AddUnit--Start--" + System.DateTime.Now.ToString());

            OperResult or = new OperResult();

            AdgroupService service = GetService();
            string idStr = "";
            string message = "";

            long[] unitId = new long[unit.Length];

            // A null element in the input becomes a null AdgroupType in the request.
            AdgroupType[] addUnits = new AdgroupType[unit.Length];
            for (int i = 0; i < addUnits.Length; i++)
            {
                addUnits[i] = buildUnitType(unit[i]);
            }

            // The array is passed by ref, so after the call addUnits holds what the service
            // returned, with adgroupId filled in for created units.
            service.addAdgroup(ref addUnits, 64, true);
            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--AddUnit--End--" + System.DateTime.Now.ToString());
            // Ids are collected for the log line; units that were not created show their unset
            // adgroupId here.
            if (addUnits != null)
            {
                for (int i = 0; i < addUnits.Length; i++)
                {
                    if (!string.IsNullOrEmpty(idStr))
                        idStr += ", ";

                    idStr += addUnits[i].adgroupId.ToString();
                    unitId[i] = addUnits[i].adgroupId;
                }
            }

            // Each failure is both appended to message, joined by "|" as "message(content)", and
            // recorded as its own OperFailure carrying the code's mapped text.
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(message))
                        message += "|";

                    message += fa.message + "(" + fa.content + ")";

                    OperFailure of = new OperFailure();
                    of.FailureCode = fa.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(fa.code.ToString());

                    // FailureObj is set only when the mapped position is zero or more; any
                    // negative result leaves it unset.
                    int failurePosition = apiInfoService.GetFailurePosition(fa.position);

                    if (failurePosition > -1)
                    {
                        of.FailureObj = unit[failurePosition];
                    }
                    or.FailureCollection.Add(of);
                }
            }

            // On partial success every input unit gets an additional OperFailure with the whole
            // joined message. Units that were stored are included, so callers see more entries
            // than real failures, for example 3 inputs and 1 failure give 4 entries.
            if (resHeader.status == (int)AGSTATUS.PART_SUCCESS)
            {
                for (int i = 0; i < unit.Length; i++)
                {
                    OperFailure of = new OperFailure();
                    of.FailureMessage = message;
                    of.FailureObj = unit[i];
                    or.FailureCollection.Add(of);
                }
            }

            string logInfo = "[Baidu.AddUnit] - result={" + idStr
                            + "}, status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString()
                            + ", failures=" + message;
            
            // Only returned units with an id above zero are cached, keyed by the returned
            // campaignId and name; a name already cached keeps its first id.
            adjustUnitMap(addUnits);

            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            // or.Code is the raw status cast to AGSTATUS, so any status the enum does not name
            // still passes through as a number.
            SEUnit[] seUnits = buildSEUnit(addUnits);
            or.Rquota = resHeader.rquota;
            or.Code = (AGSTATUS)resHeader.status;
            or.Obj = seUnits;
            or.Message = message;

            return or;
        }

        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Same failure handling as AddUnit. The name cache is left as it was, so a renamed unit
        /// stays cached under its old key until ClearCache.
        /// </summary>
        public OperResult UpdateUnit(SEUnit[] unit)
        {
            log.Debug("Unit--UpdateUnit--Start--" + System.DateTime.Now.ToString());

            OperResult or = new OperResult();

            AdgroupService service = GetService();
            string message = "";

            AdgroupType[] updateUnits = new AdgroupType[unit.Length];
            for (int i = 0; i < updateUnits.Length; i++)
            {
                updateUnits[i] = buildUnitType(unit[i]);
            }

            // By ref again, so the units converted below are those the service sent back, not the
            // inputs.
            service.updateAdgroup(ref updateUnits, 64, true);

            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--UpdateUnit--End--" + System.DateTime.Now.ToString());

            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(message))
                        message += "|";

                    message += fa.message + "(" + fa.content + ")";

                    OperFailure of = new OperFailure();
                    of.FailureCode = fa.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(fa.code.ToString());

                    int failurePosition = apiInfoService.GetFailurePosition(fa.position);

                    if (failurePosition > -1)
                    {
                        of.FailureObj = unit[failurePosition];
                    }
                    or.FailureCollection.Add(of);
                }
            }

            // As in AddUnit, partial success attaches the joined message to every input unit.
            if (resHeader.status == (int)AGSTATUS.PART_SUCCESS)
            {
                for (int i = 0; i < unit.Length; i++)
                {
                    OperFailure of = new OperFailure();
                    of.FailureMessage = message;
                    of.FailureObj = unit[i];
                    or.FailureCollection.Add(of);
                }
            }

            string logInfo = "[Baidu.UpdateUnit] - result={---}"
                            + ", status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString()
                            + ", failures=" + message;
            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            // Units whose returned adgroupId is not above zero are dropped, and an empty result
            // becomes null.
            SEUnit[] seUnits = buildSEUnit(updateUnits);
            or.Rquota = resHeader.rquota;
            or.Code = (AGSTATUS)resHeader.status;
            or.Svalue = string.Empty;
            or.Message =  message ;
            or.Obj = seUnits;

            return or;
        }

        /// <summary>
        /// Only UnitId is read from each input. The name cache is not updated, so a deleted unit's
        /// key stays in _unitMap until ClearCache.
        /// </summary>
        public OperResult DeleteUnit(SEUnit[] unit)
        {
            log.Debug("Unit--DeleteUnit--Start--" + System.DateTime.Now.ToString());

            OperResult or = new OperResult();
            long[] unitIds = new long[unit.Length];
            for (int i = 0; i < unit.Length; i++)
            {
                unitIds[i] = unit[i].UnitId;
            }

            AdgroupService service = GetService();

            // The returned string goes into the log and into or.Svalue unchanged.
            string result = service.deleteAdgroup(unitIds);
            ResHeader resHeader = service.ResHeaderValue;

            log.Debug("Unit--DeleteUnit--End--" + System.DateTime.Now.ToString());
            string message = "";
            // Failure positions index into the caller's unit array, which lines up with unitIds
            // because both follow the same order.
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(message))
                        message += "|";

                    message += fa.message + "(" + fa.content + ")";

                    OperFailure of = new OperFailure();
                    of.FailureCode = fa.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(fa.code.ToString());

                    int failurePosition = apiInfoService.GetFailurePosition(fa.position);

                    if (failurePosition > -1)
                    {
                        of.FailureObj = unit[failurePosition];
                    }
                    or.FailureCollection.Add(of);
                }
            }

            string logInfo = "[Baidu.DeleteUnit] - result={" + result 
                            + "}, status=" + resHeader.status.ToString()
                            + ", desc=" + resHeader.desc
                            + ", quota=" + resHeader.quota.ToString()
                            + ", rquota=" + resHeader.rquota.ToString()
                            + ", failures=" + message;
            if (resHeader.status == 0)
            {
                log.Debug(logInfo);
            }
            else
            {
                log.Error(logInfo);
            }

            // No partial-success expansion here; only the reported failures end up in
            // FailureCollection.
            or.Rquota = resHeader.rquota;
            or.Code = (AGSTATUS)resHeader.status;
            or.Svalue = result;
            or.Message = message;
                
            return or;
        }
        #endregion

        //根据planid和unitname返回unitid，如果没有，返回0
        public long GetUnitIdByName(long planId, string unitName)
        {
            long id = 0;            
            // Key form matches adjustUnitMap, so plan 12 and name " Shoes " look up "12_shoes".
            // unitName must not be null, since buildKey calls ToLower on it.
            string key = buildKey(planId, unitName);

            // A missing key gives 0, and so does a cached entry whose value is 0. The cache only
            // knows units seen by this instance's gets and adds.
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out id);
                return id;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region private method

        /// <summary>
        /// The input order is kept. Entries without a positive adgroupId are skipped, so returned
        /// units are not positioned like the request, and an all-skipped or empty input gives null
        /// rather than an empty array.
        /// </summary>
        private SEUnit[] buildSEUnit(BaiduAPIV3.AdgroupServiceV3.AdgroupType[] unitType)
        {
            if (unitType == null)
                return null;

            List<SEUnit> seUnitList = new List<SEUnit>();
            for (int i = 0; i < unitType.Length; i++)
            {
                if (unitType[i].adgroupId > 0)
                {
                    seUnitList.Add(buildSEUnit(unitType[i]));
                }
            }

            if(seUnitList.Count > 0)
                return seUnitList.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Plain field copy; maxPrice is cast to float, and the negative word arrays are assigned
        /// as references.
        /// </summary>
        private SEUnit buildSEUnit(BaiduAPIV3.AdgroupServiceV3.AdgroupType unitType)
        {
            if (unitType == null)
                return null;

            SEUnit seUnit = new SEUnit();
            seUnit.UnitId = unitType.adgroupId;
            seUnit.UnitName = unitType.adgroupName;
            seUnit.PlanId = unitType.campaignId;
            seUnit.Status = unitType.status;
            seUnit.Pause = unitType.pause;
            seUnit.MaxPrice = (float)unitType.maxPrice;
            seUnit.PriceRatio = unitType.priceRatio;
            seUnit.NegativeWords = unitType.negativeWords;
            seUnit.ExactNegativeWords = unitType.exactNegativeWords;

            return seUnit;
        }

        /// <summary>
        /// adgroupId and campaignId are always marked as specified, while name, maxPrice and
        /// priceRatio are sent only when the SEUnit's matching Specified flag is set.
        /// </summary>
        private AdgroupType buildUnitType(SEUnit unit)
        {
            if (unit == null) return null;

            string[] negativeWords = unit.NegativeWords;
            string[] negativeWords_exact = unit.ExactNegativeWords;

            AdgroupType unitType = new AdgroupType();
            unitType.adgroupId = unit.UnitId;
            unitType.adgroupIdSpecified = true;
            if (unit.UnitNameSpecified)
            {
                unitType.adgroupName = unit.UnitName;
            }
            unitType.campaignId = unit.PlanId;
            unitType.campaignIdSpecified = true;
            unitType.pause = unit.Pause;
            // 百度规定若要暂停或恢复某一结构，则需将pauseSpecified设为true
            unitType.pauseSpecified = unit.PauseStatus == (int)WhetherType.TYPE_YES ? true : false;
            unitType.maxPrice = unit.MaxPrice;
            // MaxPrice is assigned even when MaxPriceSpecified is false; the flag alone decides
            // whether it counts.
            unitType.maxPriceSpecified = unit.MaxPriceSpecified;

            // An empty array is replaced by a one-element array holding "$", while a null array is
            // passed through unchanged, so empty and null reach the service differently.
            if (negativeWords != null && negativeWords.Length == 0)
            {
                unitType.negativeWords = new string[] { "$" };
            }
            else
            {
                unitType.negativeWords = negativeWords;
            }

            // Exact negative words follow the same rule: empty becomes { "$" } and null stays
            // null.
            if (negativeWords_exact != null && negativeWords_exact.Length == 0)
            {
                unitType.exactNegativeWords = new string[] { "$" };
            }
            else
            {
                unitType.exactNegativeWords = negativeWords_exact;
            }

            // Without the flag, both priceRatio and priceRatioSpecified keep the defaults of a new
            // AdgroupType.
            if (unit.PriceRatioSpecified)
            {
                unitType.priceRatio = unit.PriceRatio;
                unitType.priceRatioSpecified = true;
            }

            return unitType;
        }

        /// <summary>
        /// Case and surrounding spaces in the name are ignored, but spaces inside it are kept: plan
        /// 7 and "Big Sale " give "7_big sale". A null name throws here.
        /// </summary>
        private string buildKey(long planid, string unitname)
        {
            return planid.ToString() + "_" + unitname.ToLower().Trim();
        }

        /// <summary>
        /// Ids of zero or below are never recorded, and repeats are ignored.
        /// </summary>
        private void adjustPlanMap(long planId)
        {
            if (!_planMap.ContainsKey(planId) && planId > 0)
            {
                _planMap.Add(planId, planId);
            }
        }

        /// <summary>
        /// The first id stored for a key is kept; a later unit with the same plan and name,
        /// ignoring case, does not overwrite it. Units with UnitId of zero or below are skipped.
        /// </summary>
        private void adjustUnitMap(SEUnit[] uns)
        {
            if (uns == null)
                return;

            foreach (SEUnit un in uns)
            {
                // The key is built twice, once to test and once to add, and both calls give the
                // same string.
                if (!_unitMap.ContainsKey(buildKey(un.PlanId, un.UnitName)) && un.UnitId > 0)
                {
                    _unitMap.Add(buildKey(un.PlanId, un.UnitName), un.UnitId);
                }
            }
        }

        /// <summary>
        /// Same rule as the SEUnit overload, but keyed on the service fields; a null element in uns
        /// would throw when its fields are read.
        /// </summary>
        private void adjustUnitMap(AdgroupType[] uns)
        {
            if (uns == null)
                return;

            foreach (AdgroupType un in uns)
            {
                // For adds, this is what makes a newly created unit findable by GetUnitIdByName
                // right after AddUnit returns.
                if (!_unitMap.ContainsKey(buildKey(un.campaignId, un.adgroupName)) && un.adgroupId > 0)
                {
                    _unitMap.Add(buildKey(un.campaignId, un.adgroupName), un.adgroupId);
                }
            }
        }
        #endregion
    }
}
