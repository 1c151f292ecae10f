/*
 * Wraps the Sogou unit (cpc group) API behind IUnitService. Each call serializes a small JSON body
 * keyed by cpcGrpIds, cpcPlanIds or cpcGrpTypes, posts it with SogouHTTPBase under the
 * SEAuthHeader given at construction, and maps the JSON reply into SEUnit objects or an
 * OperResult. Reads and adds record units in _unitMap under a planId_unitName key, which
 * GetUnitIdByName then answers from without a request. Plan queries record plan ids in _planMap,
 * and both caches live per instance until ClearCache. Write calls turn each reported failure into
 * an OperFailure, tied to the input unit at that index where the reply gives a position.
 */
using SEAPICommons.common;
using SogouAPIV2.SogouCpcGrpServiceClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SEAPICommons.API.sogou
{
    public partial class SogouUnitService : SogouBaseService, IUnitService
    {
        private AuthHeader header = null;
        private SEAuthHeader _seheader = null;
        /// <summary>
        /// Used as a set of plan ids already queried: each key maps to itself, and only ids above
        /// zero are stored.
        /// </summary>
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Filled only by AdjustUnitMap, which never overwrites an entry. The first id seen for a
        /// key stays until ClearCache runs or the setter replaces the dictionary.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();
        /// <summary>
        /// Translates Sogou status codes, error codes and failure positions for the conversion and
        /// result-building code below.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        public SogouUnitService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new SogouAPIInfoService();
        }

        /// <summary>
        /// Copies the SE credentials into a Sogou AuthHeader. The token goes through
        /// CryptoProvider.DesDecode only when the global Decode setting is on; otherwise it is used
        /// as stored.
        /// </summary>
        private AuthHeader buildSogouHeader(SEAuthHeader seheader)
        {
            bool isDecode = GlobalSetting.GetInstance().Decode;
            AuthHeader s_header = new AuthHeader();
            s_header.username = seheader.User;
            s_header.password = seheader.Password;
            s_header.token = isDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            s_header.agentusername = seheader.AgentUserName;
            s_header.agentpassword = seheader.AgentPassword;
            return s_header;
        }

        /// <summary>
        /// Replacing either map through its setter changes the instance that the Adjust methods
        /// write to and that ClearCache empties.
        /// </summary>
        public Dictionary<long, long> PlanMap { get { return _planMap; } set { _planMap = value; } }

        /// <remarks>KEY:推广计划ID_单元名,Value:搜狗单元ID</remarks>
        public Dictionary<string, long> UnitMap { get { return _unitMap; } set { _unitMap = value; } }

        /// <summary>
        /// Empties only the name-lookup caches; the header and the API info service stay as they
        /// are.
        /// </summary>
        public void ClearCache()
        {
            _planMap.Clear();
            _unitMap.Clear();
        }

        #region IUnitService 成员
        /// <summary>
        /// Fetches units by id. BuildSEUnit reads data.cpcGrpTypes from the reply, so an empty
        /// reply yields null, and each returned unit with a positive id is remembered in _unitMap.
        /// </summary>
        public SEUnit[] GetUnitById(long[] id)
        {
            log.Debug("Unit--GetUnitById--Start--" + System.DateTime.Now.ToString());
            string url = getCpcGrpByCpcGrpIdUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcGrpIds", id);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            string response = http.Post(url);
            log.Debug("Unit--GetUnitById--result--" + response);
            log.Debug("Unit--GetUnitById--End--" + System.DateTime.Now.ToString());
            SEUnit[] seUnits = BuildSEUnit(response);
            AdjustUnitMap(seUnits);
            return seUnits;
        }

        /// <summary>
        /// Single-plan overload; the plan id is also recorded in _planMap.
        /// </summary>
        public SEUnit[] GetUnitByPlan(long planId)
        {
            return GetUnitByPlan(new long[] { planId });
        }

        /// <summary>
        /// The reply groups units by plan under data.cpcPlanGrps. BuildCpcGrpType flattens all
        /// groups into one array in reply order before conversion, so plans holding units [a, b]
        /// and [c] give [a, b, c].
        /// </summary>
        private SEUnit[] GetUnitByPlan(long[] planId)
        {
            log.Debug("Unit--GetUnitByPlan--Start--" + System.DateTime.Now.ToString());
            string response = "";
            string url = getCpcGrpByCpcPlanIdUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcPlanIds", planId);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            response = http.Post(url);
            log.Debug("Unit--GetUnitByPlan--resutl--" + response);
            log.Debug("Unit--GetUnitByPlan--End--" + System.DateTime.Now.ToString());
            // Every requested plan id is recorded before the reply is parsed, so a plan is marked
            // as queried even if parsing later throws.
            foreach (var item in planId)
            {
                AdjustPlanMap((int)item);
            }
            SEUnit[] seUnits = BuildSEUnit(BuildCpcGrpType(response));
            if (seUnits != null)
            {
                AdjustUnitMap(seUnits);
            }
            return seUnits;
        }

        /// <summary>
        /// Returns only unit ids. Each entry under data.cpcGrpTypes is read as a CpcPlanGrpId and
        /// its cpcGrpIds are concatenated, so [1, 2] and [3] become [1, 2, 3]. Unlike the other
        /// reads, this touches neither cache.
        /// </summary>
        private long[] GetUnitIdByPlan(long[] planId)
        {
            log.Debug("Unit--GetUnitIdByPlan--Start--" + System.DateTime.Now.ToString());
            string response = "";

            string url = getUnitIdByPlanIdUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcPlanIds", planId);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            response = http.Post(url);
            log.Debug("Unit--GetUnitIdByPlan--End--" + System.DateTime.Now.ToString());
            return BuildCpcGrpIds(response);
        }

        public long[] GetUnitIdByPlan(long planId)
        {
            return GetUnitIdByPlan(new long[] { planId });
        }

        /// <summary>
        /// Wraps the unit in a one-element array, so any failure position in the result refers to
        /// index 0.
        /// </summary>
        public OperResult AddUnit(SEUnit unit)
        {
            return AddUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Converts the units with BuildCpcUnits, posts them as cpcGrpTypes, and builds the
        /// OperResult from the reply's status, failures and rquota. Created units are read back
        /// from data.cpcGrpTypes and cached by plan and name.
        /// </summary>
        public OperResult AddUnit(SEUnit[] unit)
        {
            log.Debug("Unit--AddUnit--Start--" + System.DateTime.Now.ToString());
            OperResult result = new OperResult();
            string failuresMes = "";
            CpcGrpType[] cpcUnits = BuildCpcUnits(unit);

            string url = addUnitUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcGrpTypes", cpcUnits);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            log.Debug("Unit--AddUnit--Start--" + System.DateTime.Now.ToString());
            string response = http.Post(url);
            log.Debug("Unit--AddUnit--result--" + response);
            log.Debug("Unit--AddUnit--End--" + System.DateTime.Now.ToString());
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var failures = jsonobj["failures"];
            var status = jsonobj["status"].ToString();
            // Each failure's message and content are joined as message(content), with | between
            // entries. Two failures give A(x)|B(y), which becomes result.Message.
            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure item = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failures[i].ToString());
                    if (!string.IsNullOrEmpty(failuresMes)) failuresMes += "|";
                    failuresMes += item.message + "(" + item.content + ")";
                    common.Entity.OperFailure operfailure = new common.Entity.OperFailure();
                    operfailure.FailureCode = item.code;
                    // FailureMessage comes from the API info service's error lookup, keyed by the
                    // code as text, not from the reply's message field.
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString());
                    // GetFailurePosition turns the reply's position into an index into the unit
                    // array. A result of -1 or less means no single unit, and FailureObj stays
                    // unset.
                    int position = apiInfoService.GetFailurePosition(item.position);
                    if (position > -1)
                    {
                        operfailure.FailureObj = unit[position];
                    }
                    result.FailureCollection.Add(operfailure);
                }
            }
            // Created units come back under data.cpcGrpTypes. Caching them here lets
            // GetUnitIdByName find a new unit by plan and name without another request.
            SEUnit[] seUnits = BuildSEUnit(response);
            AdjustUnitMap(seUnits);
            int quota = 0;
            // A non-numeric rquota leaves the quota at 0, while status goes through int.Parse, so
            // a non-integer status throws instead.
            int.TryParse(jsonobj["rquota"].ToString(), out quota);
            result.Rquota = quota;
            // The numeric status is cast directly to AGSTATUS, so a value with no named member
            // still passes through as a number.
            result.Code =(common.Entity.AGSTATUS)int.Parse(status);
            result.Svalue = string.Empty;
            result.Message = failuresMes;
            result.Obj = seUnits;
            return result;
        }

        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// Uses the same request and failure handling as AddUnit, against updateUnitUrl. The
        /// returned units go into result.Obj but are not added to _unitMap.
        /// </summary>
        public OperResult UpdateUnit(SEUnit[] unit)
        {
            log.Debug("Unit--UpdateUnit--Start--" + System.DateTime.Now.ToString());
            OperResult result = new OperResult();
            string failuresMes = "";
            CpcGrpType[] cpcUnits = BuildCpcUnits(unit);

            string url = updateUnitUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcGrpTypes", cpcUnits);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            string response = http.Post(url);
            log.Debug("Unit--UpdateUnit--result--" + response + "----");
            log.Debug("Unit--UpdateUnit--End--" + System.DateTime.Now.ToString());
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var failures = jsonobj["failures"];
            var status = jsonobj["status"].ToString();
            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure item = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failures[i].ToString());
                    if (!string.IsNullOrEmpty(failuresMes)) failuresMes += "|";
                    failuresMes += item.message + "(" + item.content + ")";
                    common.Entity.OperFailure operfailure = new common.Entity.OperFailure();
                    operfailure.FailureCode = item.code;
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString());
                    int position = apiInfoService.GetFailurePosition(item.position);
                    if (position > -1)
                    {
                        operfailure.FailureObj = unit[position];
                    }
                    result.FailureCollection.Add(operfailure);
                }
            }
            SEUnit[] seUnits = BuildSEUnit(response);
            int quota = 0;
            int.TryParse(jsonobj["rquota"].ToString(), out quota);
            result.Obj = seUnits;
            result.Rquota = quota;
            result.Code = (common.Entity.AGSTATUS)int.Parse(status);
            result.Svalue = string.Empty;
            result.Message = failuresMes;
            return result;
        }

        /// <summary>
        /// Sends only the UnitId of each input unit under cpcGrpIds. Entries in _unitMap are left
        /// in place, and result.Obj is not set.
        /// </summary>
        public OperResult DeleteUnit(SEUnit[] unit)
        {
            log.Debug("Unit--DeleteUnit--Start--" + System.DateTime.Now.ToString());
            OperResult result = new OperResult();
            // ids keeps input order, so a failure position from the reply maps back to the same
            // index in unit.
            long[] ids = new long[unit.Length];
            for (int i = 0; i < unit.Length; i++)
            {
                ids[i] = unit[i].UnitId;
            }
            string failuresMes = "";

            string url = deleteUnitUrl;
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("cpcGrpIds", ids);
            string request = Newtonsoft.Json.JsonConvert.SerializeObject(requestBody, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, request);
            string response = http.Post(url);
            log.Debug("Unit--DeleteUnit--result--" + response);
            log.Debug("Unit--DeleteUnit--End--" + System.DateTime.Now.ToString());
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var failures = jsonobj["failures"];
            var status = jsonobj["status"].ToString();
            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure item = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failures[i].ToString());
                    if (!string.IsNullOrEmpty(failuresMes)) failuresMes += "|";
                    failuresMes += item.message + "(" + item.content + ")";
                    common.Entity.OperFailure operfailure = new common.Entity.OperFailure();
                    operfailure.FailureCode = item.code;
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(item.code.ToString());
                    int position = apiInfoService.GetFailurePosition(item.position);
                    if (position > -1)
                    {
                        operfailure.FailureObj = unit[position];
                    }
                    result.FailureCollection.Add(operfailure);
                }
            }
            int quota = 0;
            int.TryParse(jsonobj["rquota"].ToString(), out quota);
            result.Rquota = quota;
            result.Code = (common.Entity.AGSTATUS)int.Parse(status);
            result.Svalue = string.Empty;
            result.Message = failuresMes;
            result.Message = failuresMes;
            return result;
        }

        /// <returns>返回零代表找不到对应的单元数据</returns>
        public long GetUnitIdByName(long planId, string unitName)
        {
            long unitId = 0;
            // Answers only from _unitMap, so it returns 0 unless an earlier read or add on this
            // instance saw the unit. The key trims the name: plan 12 with " Shoes " looks up
            // 12_Shoes.
            string key = BuildKey(planId, unitName);
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out unitId);
                return unitId;
            }
            else
            {
                return 0;
            }
        }

        #endregion IUnitService 成员

        #region 搜狗数据模型转换为SE数据模型

        /// <summary>
        /// Copies ids, name, pause flag, max price and both negative word lists, and translates
        /// Status through apiInfoService.GetAGStatus. A null input gives null.
        /// </summary>
        private SEUnit BuildSEUnit(CpcGrpType cpcUnit)
        {
            if (cpcUnit == null) return null;
            SEUnit unit = new SEUnit();
            unit.UnitId = cpcUnit.cpcGrpId;
            unit.UnitName = cpcUnit.cpcGrpName;
            unit.PlanId = cpcUnit.cpcPlanId;
            unit.Status = apiInfoService.GetAGStatus(cpcUnit.status);
            unit.Pause = cpcUnit.pause;
            unit.MaxPrice = cpcUnit.maxPrice;
            unit.NegativeWords = cpcUnit.negativeWords;
            unit.ExactNegativeWords = cpcUnit.exactNegativeWords;
            return unit;
        }

        /// <summary>
        /// Keeps the array's length and order; null elements become null entries.
        /// </summary>
        private SEUnit[] BuildSEUnit(CpcGrpType[] cpcUnits)
        {
            if (cpcUnits == null) return null;
            SEUnit[] units = new SEUnit[cpcUnits.Length];
            for (int i = 0; i < cpcUnits.Length; i++)
            {
                units[i] = BuildSEUnit(cpcUnits[i]);
            }
            return units;
        }

        /// <summary>
        /// Expects data.cpcGrpTypes in the reply and converts each element in order. An empty or
        /// null reply gives null rather than an empty array.
        /// </summary>
        private SEUnit[] BuildSEUnit(string response)
        {
            if (string.IsNullOrEmpty(response)) return null;
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var cpcKeywordsJson = jsonobj["data"]["cpcGrpTypes"];
            SEUnit[] units = new SEUnit[cpcKeywordsJson.Count()];
            for (int i = 0; i < cpcKeywordsJson.Count(); i++)
            {

                CpcGrpType cpc = Newtonsoft.Json.JsonConvert.DeserializeObject<CpcGrpType>(cpcKeywordsJson[i].ToString());
                units[i] = BuildSEUnit(cpc);
            }
            return units;
        }

        #endregion 搜狗数据模型转换为SE数据模型

        #region SE数据模型转换为搜狗数据模型
        /// <summary>
        /// Flattens the per-plan groups into one array in plan order; a null input gives null.
        /// </summary>
        private CpcGrpType[] BuildCpcGrpType(CpcPlanGrp[] cpcPlanUnits)
        {
            if (cpcPlanUnits == null) return null;
            List<CpcGrpType> cpcGrpTypes = new List<CpcGrpType>();
            foreach (CpcPlanGrp item in cpcPlanUnits)
            {
                cpcGrpTypes.AddRange(item.cpcGrpTypes);
            }
            return cpcGrpTypes.ToArray();
        }

        /// <summary>
        /// Reads data.cpcPlanGrps, deserializes each entry as CpcPlanGrp and appends its
        /// cpcGrpTypes. An empty reply gives null, and a reply with no groups gives an empty array.
        /// </summary>
        private CpcGrpType[] BuildCpcGrpType(string response)
        {
            if (string.IsNullOrEmpty(response)) return null;
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var cpcKeywordsJson = jsonobj["data"]["cpcPlanGrps"];
            List<CpcGrpType> cpcGrpTypes = new List<CpcGrpType>();
            foreach (var item in cpcKeywordsJson)
            {
                CpcPlanGrp cpc = Newtonsoft.Json.JsonConvert.DeserializeObject<CpcPlanGrp>(item.ToString());
                cpcGrpTypes.AddRange(cpc.cpcGrpTypes);
            }
            return cpcGrpTypes.ToArray();
        }

        /// <summary>
        /// Concatenates the cpcGrpIds of every plan entry in order; a null input gives null.
        /// </summary>
        private long[] BuildCpcGrpIds(CpcPlanGrpId[] cpcPlanUnits)
        {
            if (cpcPlanUnits == null) return null;
            List<long> cpcGrpIds = new List<long>();
            foreach (CpcPlanGrpId item in cpcPlanUnits)
            {
                cpcGrpIds.AddRange(item.cpcGrpIds);
            }
            return cpcGrpIds.ToArray();
        }

        private long[] BuildCpcGrpIds(string response)
        {
            if (string.IsNullOrEmpty(response)) return null;
            var jsonobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var cpcKeywordsJson = jsonobj["data"]["cpcGrpTypes"];
            List<long> cpcGrpTypes = new List<long>();
            foreach (var item in cpcKeywordsJson)
            {
                CpcPlanGrpId cpc = Newtonsoft.Json.JsonConvert.DeserializeObject<CpcPlanGrpId>(item.ToString());
                cpcGrpTypes.AddRange(cpc.cpcGrpIds);
            }
            return cpcGrpTypes.ToArray();
        }

        /// <summary>
        /// Builds the request form of a unit. Id and plan id are always marked specified, and the
        /// name is copied only when UnitNameSpecified is set. maxPriceSpecified mirrors the SE
        /// flag, and pauseSpecified is true only when PauseStatus equals WhetherType.TYPE_YES, so
        /// the pause value is flagged as set only in that case.
        /// </summary>
        private CpcGrpType BuildCpcUnit(SEUnit seUnit)
        {
            if (seUnit == null) return null;
            CpcGrpType cpcUnit = new CpcGrpType();
            if (seUnit.UnitNameSpecified)
            {
                cpcUnit.cpcGrpName = seUnit.UnitName;
            }

            cpcUnit.cpcGrpId = seUnit.UnitId;
            cpcUnit.cpcGrpIdSpecified = true;
            cpcUnit.cpcPlanId = seUnit.PlanId;
            cpcUnit.cpcPlanIdSpecified = true;
            cpcUnit.maxPrice = seUnit.MaxPrice;
            cpcUnit.maxPriceSpecified = seUnit.MaxPriceSpecified;
            cpcUnit.pause = seUnit.Pause;
            cpcUnit.pauseSpecified = seUnit.PauseStatus == (int)WhetherType.TYPE_YES;
            cpcUnit.negativeWords = seUnit.NegativeWords;
            cpcUnit.exactNegativeWords = seUnit.ExactNegativeWords;
            return cpcUnit;
        }

        /// <summary>
        /// Produces one CpcGrpType per input unit in the same order, which keeps failure positions
        /// aligned with the caller's array. A null input gives null.
        /// </summary>
        private CpcGrpType[] BuildCpcUnits(SEUnit[] seUnit)
        {
            if (seUnit == null) return null;
            List<CpcGrpType> units = new List<CpcGrpType>();
            foreach (SEUnit item in seUnit)
            {
                units.Add(BuildCpcUnit(item));
            }
            return units.ToArray();
        }

        #endregion SE数据模型转换为搜狗数据模型

        #region 私有方法
        /// <summary>
        /// Trims only the name, so plan 5 with " a" and with "a" share the key 5_a. A null name
        /// throws NullReferenceException at Trim.
        /// </summary>
        private string BuildKey(long planid, string unitname)
        {
            return planid.ToString() + "_" + unitname.Trim();
        }

        /// <summary>
        /// Adds a plan id once, and only when it is above zero; repeated and non-positive ids are
        /// ignored.
        /// </summary>
        private void AdjustPlanMap(long planId)
        {
            if (!_planMap.ContainsKey(planId) && planId > 0)
            {
                _planMap.Add(planId, planId);
            }
        }

        /// <summary>
        /// Adds a unit only when its plan/name key is new and its id is above zero. Units without a
        /// server id are skipped, and an existing mapping is never overwritten.
        /// </summary>
        private void AdjustUnitMap(SEUnit[] uns)
        {
            if (uns == null) return;
            foreach (SEUnit item in uns)
            {
                if (!_unitMap.ContainsKey(BuildKey(item.PlanId, item.UnitName)) && item.UnitId > 0)
                {
                    _unitMap.Add(BuildKey(item.PlanId, item.UnitName), item.UnitId);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the SEUnit overload to raw Sogou CpcGrpType objects.
        /// </summary>
        private void AdjustUnitMap(CpcGrpType[] uns)
        {
            if (uns == null) return;
            foreach (CpcGrpType item in uns)
            {
                if (!_unitMap.ContainsKey(BuildKey(item.cpcPlanId, item.cpcGrpName)) && item.cpcGrpId > 0)
                {
                    _unitMap.Add(BuildKey(item.cpcPlanId, item.cpcGrpName), item.cpcGrpId);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Mirrors the fields of a Sogou cpc plan as settable properties; each Specified flag beside a
    /// value marks whether that value counts as set.
    /// </summary>
    public class SogouPlanType
    {
        //
        // 摘要:
        //     每日预算
        public double budget { get; set; }
        //
        // 摘要:
        //     预算投放时间段
        public SogouAPIV2.SogouCpcPlanServiceClient.OfflineTimeType[] budgetOfflineTime { get; set; }
        //
        // Summary:
        //     specifies whether the budget ID specificed,true specified, otherwise not
        public bool budgetSpecified { get; set; }
        //
        // 摘要:
        //     推广计划Id
        public long cpcPlanId { get; set; }
        /// <summary>
        /// Marks cpcPlanId as set, in the same way as the other Specified flags.
        /// </summary>
        public bool cpcPlanIdSpecified { get; set; }
        //
        // 摘要:
        //     推广计划名称
        public string cpcPlanName { get; set; }
        //
        // 摘要:
        //     计划精确否定关键词
        public string[] exactNegativeWords { get; set; }
        //
        // 摘要:
        //     指定IP过滤
        public string[] excludeIps { get; set; }
        //
        // 摘要:
        //     是否加入搜狗联盟
        public bool joinUnion { get; set; }
        //
        // Summary:
        //     specifies whether the joinUnion flag specificed,true specified, otherwise not
        public bool joinUnionSpecified { get; set; }
        //
        // 摘要:
        //     移动出价比例
        public double mobilePriceRate { get; set; }
        //
        // Summary:
        //     specifies whether the mobile price ratio specificed,true specified, otherwise
        //     not
        public bool mobilePriceRateSpecified { get; set; }
        //
        // 摘要:
        //     计划否定关键词
        public string[] negativeWords { get; set; }
        //
        // 摘要:
        //     新增还是删除
        public SogouAPIV2.SogouCpcPlanServiceClient.OptType opt { get; set; }
        //
        // 摘要:
        //     推广计划暂停否暂停:正式删除的计划不可暂停
        public bool pause { get; set; }
        //
        // Summary:
        //     pause flag specified, true specified, otherwise not
        public bool pauseSpecified { get; set; }
        //
        // 摘要:
        //     投放地域
        public int[] regions { get; set; }
        //
        // 摘要:
        //     投放时段
        public SogouAPIV2.SogouCpcPlanServiceClient.ScheduleType[] schedule { get; set; }
        //
        // 摘要:
        //     展现位置偏好
        public Nullable<int> showProb { get; set; }
        //
        // Summary:
        //     show position credential specified,true specified, otherwise not
        public bool showProbSpecified { get; set; }
        //
        // 摘要:
        //     暂停状态
        public int status { get; set; }
        //
        // Summary:
        //     status specified flag,true specified,otherwise not specified
        public bool statusSpecified { get; set; }
        //
        // 摘要:
        //     联盟推广折扣
        public Nullable<double> unionPrice { get; set; }
        //
        // Summary:
        //     unionPrice credential specified, true specified,otherwise not
        public bool unionPriceSpecified { get; set; }

        public SogouPlanType()
        {
        }
    }
}
