/*
 * Wraps Baidu's V4 ad group service as an IUnitService: it reads, creates, updates and deletes ad
 * groups by posting JSON to AdgroupService endpoints and mapping the replies to SEUnit objects.
 * Write calls build their bodies by hand through buildUnitsParams and post through getResponseObj.
 * They then turn each failure in the reply header into an OperFailure and the header status into
 * an OperResult. Reads and creates also record each returned ad group id in _unitMap under a
 * plan-and-name key, so GetUnitIdByName answers from memory until ClearCache empties it. GetUnit
 * differs: it serializes a typed request carrying its own V4 header and returns the typed reply
 * unchanged.
 */
using System;
using BaiduAPIV3.AdgroupServiceV3;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;
using SEAPICommons.API.baiduV3;

namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// Summary description for BaiduUnitService
    /// </summary>
    public class BaiduV4UnitService : BaseService, IUnitService
    {
        #region Properties
        private SEAuthHeader header = null;
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Maps a key built by buildKey (plan id, underscore, trimmed lower-case name) to an ad
        /// group id. It is filled only by the adjustUnitMap overloads and read by GetUnitIdByName.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();
        private IAPIInfoService apiInfoService = null;
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Used only by GetUnit.
        /// </summary>
        private JavaScriptSerializer ser = new JavaScriptSerializer();
        #endregion
        #region member access methods
        public BaiduV4UnitService(SEAuthHeader seheader)
        {
            this.header = seheader;
            apiInfoService = new BaiduV3APIInfoService();
        }
        public Dictionary<long, long> PlanMap
        {
            get { return this._planMap; }
            set { this._planMap = value; }
        }
        public Dictionary<string, long> UnitMap
        {
            get { return this._unitMap; }
            set { this._unitMap = value; }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 清除缓存的对象，避免当企业下增加了计划、投放设备时无法调用成功的情况
        /// </summary>
        public void ClearCache()
        {
            // Cache entries are never replaced once added, so a stale id stays until this runs.
            // Afterwards GetUnitIdByName returns 0 until the unit is fetched or added again.
            this._planMap.Clear();
            this._unitMap.Clear();
        }
        #endregion
        #region IUnitService 成员
        /// <summary>
        /// 根据Unitid数组ID获取对应百度单元对象
        /// </summary>
        /// <param name="id">UnitId数组</param>
        /// <returns>百度单元信息数组</returns>
        public SEUnit[] GetUnitById(long[] id)
        {
            // IDTYPE.ID makes the request treat the array as ad group ids.
            return GetUnitByIds(id, (int)IDTYPE.ID);
        }
        public SEUnit[] GetUnitByPlan(long planId)
        {
            // CAMPAIGNFID turns the single plan id into a request for the ad groups under that
            // plan.
            return GetUnitByIds(new long[] { planId }, (int)IDTYPE.CAMPAIGNFID);
        }
        public long[] GetUnitIdByPlan(long planId)
        {
            return null;
        }

        /// <summary>
        /// The reply status only decides the log level; this method does not throw on a failed
        /// status. It returns null when the reply has no body or when no returned ad group has a
        /// positive id, and otherwise caches every returned unit in _unitMap.
        /// </summary>
        public SEUnit[] GetUnitByIds(long[] id, int idType)
        {
            //百度-获取账户结构下的推广组
            log.Debug("Unit--GetUnitById--idType--" + idType.ToString() + "Start--" + DateTime.Now.ToString());
            string reqUrl = host_baidu + "/AdgroupService/getAdgroup";

            string[] fields = { "adgroupId", "campaignId", "adgroupName", "maxPrice", "negativeWords", "exactNegativeWords", "pause", "status", "priceRatio", "accuPriceFactor", "wordPriceFactor", "widePriceFactor", "matchPriceStatus" };

            string jsonIds = httpBase.ObjectToJson(id);
            string jsonFields = httpBase.ObjectToJson(fields);
            // idType is written as a plain integer. For example, ids {5} give the fragment
            // "ids":[5],"idType":<n>,"adgroupFields":[...], with no enclosing braces.
            string body = "\"ids\":" + jsonIds + ",\"idType\":" + idType.ToString() + ",\"adgroupFields\":" + jsonFields; ;

            // Any HTTP or parse failure inside getResponseObj is rethrown, so it leaves this
            // method as an exception rather than a null.
            BaiduV4JsonUnit jsonObj = getResponseObj(reqUrl, body);
            ResHeader header = jsonObj.Header;
            log.Debug("Unit--GetUnitById--End--" + DateTime.Now.ToString());
            String message = "[Baidu.GetUnitById] - " +
                "status=" + header.status.ToString() + ", " +
                "desc=" + header.desc + ", " +
                "quota=" + header.quota.ToString() + ", " +
                "rquota=" + header.rquota.ToString();
            if (header.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }

            SEUnit[] funits = null;

            // getResponseObj leaves Body null when the status is 3, so that case returns null
            // here.
            if (jsonObj.Body != null)
            {
                AdgroupTypeV4[] adgrouptype = jsonObj.Body.data;
                funits = buildSEUnit(adgrouptype);
                adjustUnitMap(funits);
            }
            return funits;
        }

        public OperResult AddUnit(SEUnit unit)
        {
            // Wrapping the unit in a one-element array means any failure position refers to index
            // 0.
            return AddUnit(new SEUnit[] { unit });
        }
        /// <summary>
        /// 百度-创建推广组
        /// </summary>
        /// <param name="unit">待创建百度推广组对象</param>
        /// <returns>操作结果：含成功创建的百度推广组</returns>
        public OperResult AddUnit(SEUnit[] unit)
        {
            log.Debug("Unit--AddUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            String failureMsg = "";
            //百度-创建推广组
            string reqUrl = host_baidu + "/AdgroupService/addAdgroup";

            // With "add", each unit becomes an object holding campaignId, adgroupName and
            // maxPrice, plus pause and the two ratios when their flags allow.
            string params_content = buildUnitsParams(unit, "add");
            string body = "\"adgroupTypes\":" + params_content;
            BaiduV4JsonUnit jsonObj = getResponseObj(reqUrl, body);
            log.Debug("Unit--AddUnit--End--" + DateTime.Now.ToString());
            ResHeader header = jsonObj.Header;
            // Each failure extends the pipe-joined failureMsg; for example, two failures give
            // "m1(c1)|m2(c2)". Each also becomes an OperFailure whose text is looked up from the
            // failure code. When the looked-up text contains the unknown-error marker, the raw API
            // message is appended.
            if (header.failures != null && header.failures.Length != 0)
            {
                foreach (Failure failure in header.failures)
                {
                    if (!String.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    string msg = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (msg != null && msg.Contains("未知错误")) { msg = msg + " " + failure.message; }
                    operFailure.FailureMessage = msg;
                    // GetFailurePosition converts the reported position into an index into unit;
                    // only an index above -1 attaches the offending unit to the failure.
                    int position = apiInfoService.GetFailurePosition(failure.position);
                    if (position > -1) { operFailure.FailureObj = unit[position]; }
                    result.FailureCollection.Add(operFailure);
                }
            }
            // Status 3 adds one more OperFailure per input unit, carrying the whole joined
            // message. These come on top of the per-failure entries above, so a unit can appear in
            // the collection twice.
            if (header.status == 3)
            {
                for (int i = 0; i < unit.Length; i++)
                {
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureMessage = failureMsg;
                    operFailure.FailureObj = unit[i];
                    result.FailureCollection.Add(operFailure);
                }
            }
            string message = "[Baidu.AddUnit] - " +
                "status=" + header.status.ToString() + ", " +
                "desc=" + header.desc + ", " +
                "quota=" + header.quota.ToString() + ", " +
                "rquota=" + header.rquota.ToString() + ", " +
                "failures=" + failureMsg;
            if (header.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }
            //设置结果：其中的rquota为实际值
            if (jsonObj.Body != null)
            {
                AdgroupTypeV4[] unitTypes = jsonObj.Body.data;
                // This assignment compiles only through array covariance, so AdgroupTypeV4 derives
                // from the V3 AdgroupType. As a result, the V3 overload of adjustUnitMap is
                // chosen.
                BaiduAPIV3.AdgroupServiceV3.AdgroupType[] unitV3 = unitTypes;
                adjustUnitMap(unitV3);
                SEUnit[] rst_Units = buildSEUnit(unitTypes);
                result.Obj = rst_Units;
            }
            // Rquota and Code are set even when no body came back; Code is the raw header status
            // cast to AGSTATUS.
            result.Rquota = header.rquota;
            result.Code = (AGSTATUS)(header.status);
            result.Message = failureMsg;

            return result;
        }

        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// 百度-更新推广组
        /// </summary>
        /// <param name="unit">待更新百度推广组对象</param>
        /// <returns>操作结果</returns>
        public OperResult UpdateUnit(SEUnit[] unit)
        {
            log.Debug("Unit--UpdateUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            String failureMsg = "";

            //百度-修改推广组
            AdgroupTypeV4[] newUnitType = new AdgroupTypeV4[unit.Length];

            string reqUrl = host_baidu + "/AdgroupService/updateAdgroup";
            // With "update", each object holds adgroupId plus only the fields whose Specified
            // flags are set, so unflagged fields are left out of the request.
            string params_content = buildUnitsParams(unit, "update");
            string body = "\"adgroupTypes\":" + params_content;
            var jsonObj = getResponseObj(reqUrl, body);
            BaiduAPIV3.AdgroupServiceV3.ResHeader header = jsonObj.Header;
            log.Debug("Unit--UpdateUnit--End--" + DateTime.Now.ToString());
            if (header.failures != null && header.failures.Length != 0)
            {
                foreach (BaiduAPIV3.AdgroupServiceV3.Failure failure in header.failures)
                {
                    if (!String.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    string msg = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (msg != null && msg.Contains("未知错误")) { msg = msg + " " + failure.message; }
                    operFailure.FailureMessage = msg;
                    int position = apiInfoService.GetFailurePosition(failure.position);
                    if (position > -1) { operFailure.FailureObj = unit[position]; }
                    result.FailureCollection.Add(operFailure);
                }
            }
            if (header.status == 3)
            {
                for (int i = 0; i < unit.Length; i++)
                {
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureMessage = failureMsg;
                    operFailure.FailureObj = unit[i];
                    result.FailureCollection.Add(operFailure);
                }
            }
            string message = "[Baidu.UpdateUnit] - " +
              "result={---}, " +
              "status=" + header.status.ToString() + ", " +
              "desc=" + header.desc + ", " +
              "quota=" + header.quota.ToString() + ", " +
              "rquota=" + header.rquota.ToString() + ", " +
              "failures=" + failureMsg;
            if (header.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }
            // Unlike AddUnit, Rquota is copied only when a body came back. The cache is not
            // touched here, so a renamed unit keeps its old key in _unitMap and its new name is
            // not added.
            if (jsonObj.Body != null) 
                {
                 newUnitType = jsonObj.Body.data;
                 SEUnit[] rst_Units = buildSEUnit(newUnitType);
                 result.Rquota = header.rquota;
                 result.Obj = rst_Units;
                }

            result.Code = (AGSTATUS)(header.status);
            result.Svalue = string.Empty;
            result.Message = failureMsg;

            return result;
        }
        /// <summary>
        /// 百度-删除推广组
        /// </summary>
        /// <param name="unit">待删除百度推广组数组</param>
        /// <returns>操作结果</returns>
        public OperResult DeleteUnit(SEUnit[] unit)
        {
            log.Debug("Unit--DeleteUnit--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();

            // Only UnitId of each unit is sent, and ids keep the order of unit, so failure
            // positions index straight back into it.
            long[] ids = new long[unit.Length];
            for (int i = 0; i < unit.Length; i++)
            {
                ids[i] = unit[i].UnitId;
            }
            string rtnFaultInfo = null;

            //百度-删除推广组
            string reqUrl = host_baidu + "/AdgroupService/deleteAdgroup";
            string jsonIds = httpBase.ObjectToJson(ids);
            string body = "\"adgroupIds\":" + jsonIds;

            var jsonObj = getResponseObj(reqUrl, body);
            BaiduAPIV3.AdgroupServiceV3.ResHeader header = jsonObj.Header;
            log.Debug("Unit--DeleteUnit--End--" + DateTime.Now.ToString());

            String failureMsg = "";

            if (header.failures != null && header.failures.Length != 0)
            {
                foreach (BaiduAPIV3.AdgroupServiceV3.Failure failure in header.failures)
                {
                    if (!String.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    string msg = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (msg != null && msg.Contains("未知错误")) { msg = msg + " " + failure.message; }
                    operFailure.FailureMessage = msg;
                    int position = apiInfoService.GetFailurePosition(failure.position);
                    if (position > -1) { operFailure.FailureObj = unit[position]; }
                    result.FailureCollection.Add(operFailure);
                }
            }
            string message = "[Baidu.DeleteUnit] - " +
                "result={" + (rtnFaultInfo == null ? "" : rtnFaultInfo.ToString()) + "}, " +
                "status=" + header.status.ToString() + ", " +
                "desc=" + header.desc + ", " +
                "quota=" + header.quota.ToString() + ", " +
                "rquota=" + header.rquota.ToString() + ", " +
                "failures=" + failureMsg;
            if (header.status == 0)
            {
                log.Debug(message);
            }
            else
            {
                log.Error(message);
            }

            // Deleted units are not removed from _unitMap, so GetUnitIdByName can still return
            // their ids until ClearCache runs.
            result.Rquota = header.rquota;
            result.Code = (AGSTATUS)(header.status);
            result.Svalue = rtnFaultInfo;
            result.Message = failureMsg;

            return result;
        }

        public long GetUnitIdByName(long planId, string unitName)
        {
            long unitid = 0;

            // Lookup uses the same normalization as caching, so "Shoes " and "shoes" under plan 12
            // both hit key "12_shoes". A name that was never cached returns 0.
            string key = buildKey(planId, unitName);
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out unitid);
                return unitid;
            }
            else return 0;
        }

        #endregion
        
        #region Other Methods

        /// <summary>
        /// 根据返回结果构建BaiduJsonUnit对象
        /// </summary>
        /// <param name="url">API的URL</param>
        /// <param name="body">http body部分（拼接为Json格式字符串）</param>
        /// <returns>BaiduJsonUnit对象</returns>
        private BaiduV4JsonUnit getResponseObj(string url, string body)
        {

            BaiduV4JsonUnit jsonObj = null;
            String response = null;
            try
            {
                // A fresh BaiduHTTPBase is made per call from the header and the body fragment;
                // this local hides the field of the same name.
                BaiduHTTPBase httpBase = new BaiduHTTPBase(header, body);
                response = httpBase.Post(url);
                log.Debug("BaiduV4--response--" + response);
                JavaScriptSerializer json = new JavaScriptSerializer();
                json.MaxJsonLength = Int32.MaxValue;
                // The reply is parsed twice. Newtonsoft first extracts the "header" object so its
                // status can be read before the full shape is assumed. A reply without "header"
                // throws here and lands in the catch.
                JObject resultJObject = (JObject)JsonConvert.DeserializeObject(response);
                BaiduAPIV3.AdgroupServiceV3.ResHeader returnHeader = json.Deserialize<BaiduAPIV3.AdgroupServiceV3.ResHeader>(resultJObject["header"].ToString());

                // For status 3 only the header is kept and Body stays null, so callers get no
                // data; every other status deserializes the whole reply into BaiduV4JsonUnit.
                if (returnHeader.status != 3)
                    jsonObj = json.Deserialize<BaiduV4JsonUnit>(response);
                else
                {
                    jsonObj = new BaiduV4JsonUnit();
                    jsonObj.Header = returnHeader;
                }
                // Any non-zero status logs the full raw reply at error level, in addition to the
                // summary line each caller writes.
                if (returnHeader.status != 0)
                    log.Error(response);
            }
            catch (Exception ex)
            {
                // The raw response is logged before rethrowing; it is null if Post itself failed.
                log.Error(response);
                log.Error(ex.Message, ex);
                throw ex;
            }

            return jsonObj;
        }

        private BaiduAPIV3.AdgroupServiceV3.Failure[] Convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure != null && jsonFailure.Length != 0)
            {
                List<BaiduAPIV3.AdgroupServiceV3.Failure> failureList = new List<BaiduAPIV3.AdgroupServiceV3.Failure>();
                foreach (JsonFailure fl in jsonFailure)
                {
                    BaiduAPIV3.AdgroupServiceV3.Failure failure = new BaiduAPIV3.AdgroupServiceV3.Failure();
                    failure.code = fl.code;
                    failure.content = fl.content;
                    failure.message = fl.message;
                    failure.position = fl.position;
                    failureList.Add(failure);

                }
                return failureList.ToArray();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// 构建百度单元对象total
        /// </summary>
        /// <param name="unitType">百度Json格式单元对象</param>
        /// <returns> 百度单元对象</returns>
        private SEUnit[] buildSEUnit(AdgroupTypeV4[] unitType)
        {
            // Entries with adgroupId 0 or below are dropped. An empty outcome becomes null rather
            // than an empty array, so every caller must check for null.
            if (unitType == null) return null;
            List<SEUnit> rList = new List<SEUnit>();
            for (int i = 0; i < unitType.Length; i++)
            {
                if (unitType[i].adgroupId > 0)
                {
                    rList.Add(buildSEUnit(unitType[i]));
                }
            }

            if (rList.Count > 0)
            {
                return rList.ToArray();
            }
            else return null;

        }

        private SEUnit buildSEUnit(AdgroupTypeV4 unitType)
        {
            if (unitType == null) return null;
            SEUnit unit = new SEUnit();
            unit.UnitId = unitType.adgroupId;
            unit.UnitName = unitType.adgroupName;
            unit.PlanId = unitType.campaignId;
            unit.Status = unitType.status;
            unit.Pause = unitType.pause;
            // maxPrice is narrowed to float. Of the fields GetUnitByIds requests, the price
            // factors and matchPriceStatus are not copied to SEUnit.
            unit.MaxPrice = (float)unitType.maxPrice;
            unit.NegativeWords = unitType.negativeWords;
            unit.ExactNegativeWords = unitType.exactNegativeWords;
            unit.PriceRatio = unitType.priceRatio;
            unit.PcPriceRatio = unitType.pcPriceRatio;
            return unit;
        }

        /// <summary>
        /// 根据Unit数组更新Dictionary中的_unitMap
        /// </summary>
        /// <param name="uns"></param>
        private void adjustUnitMap(SEUnit[] uns)
        {
            if (uns == null) return;
            foreach (SEUnit u in uns)
            {
                // The first id stored for a key wins: existing keys are never overwritten, and
                // units whose id is not positive are skipped.
                if (!_unitMap.ContainsKey(buildKey(u.PlanId, u.UnitName)) && u.UnitId > 0)
                {
                    _unitMap.Add(buildKey(u.PlanId, u.UnitName), u.UnitId);
                }
            }
        }

        private string buildKey(long planid, string unitname)
        {
            // For example, plan 12 and name " Shoes " give "12_shoes". A null name throws here,
            // which also stops adjustUnitMap and GetUnitIdByName.
            return (planid.ToString() + "_" + unitname.ToLower().Trim());
        }

        private void adjustUnitMap(BaiduAPIV3.AdgroupServiceV3.AdgroupType[] uns)
        {
            if (uns == null) return;
            foreach (BaiduAPIV3.AdgroupServiceV3.AdgroupType u in uns)
            {
                if (!_unitMap.ContainsKey(buildKey(u.campaignId, u.adgroupName)) && u.adgroupId > 0)
                {
                    _unitMap.Add(buildKey(u.campaignId, u.adgroupName), u.adgroupId);
                }
            }
        }

        private string buildUnitsParams(SEUnit[] units, String method)
        {
            // Null or empty input returns null. If every element is null, the loop adds nothing
            // and "" is returned. Otherwise the objects are comma-joined and bracketed; for
            // example, two units give "[{...},{...}]".
            if (units == null || units.Length == 0) return null;

            string euSingle = string.Empty;
            string eu = string.Empty;

            foreach (SEUnit _eu in units)
            {
                if (method == "add")
                {
                    euSingle = buildAddUnitParams(_eu);
                }
                else
                {
                    euSingle = buildUpdateUnitParams(_eu);
                }

                if (euSingle != null)
                {
                    eu += euSingle + ",";
                }
            }
            eu = eu.TrimEnd(',');
            if (!string.IsNullOrEmpty(eu))
            {
                eu = "[" + eu + "]";
            }
            return eu;
        }

        private string buildAddUnitParams(SEUnit unit)
        {
            if (unit == null) return null;

            string result = "{\"campaignId\":" + unit.PlanId.ToString();
            // JsonConvert.ToString emits a quoted, escaped JSON string literal, so quotes in the
            // name cannot break the body.
            result += ",\"adgroupName\":" + JsonConvert.ToString(unit.UnitName);
            // F2 with the invariant culture fixes two decimals and a dot separator, so 1.5 becomes
            // 1.50 even under a comma-decimal locale.
            result += ",\"maxPrice\":" + unit.MaxPrice.ToString("F2", CultureInfo.InvariantCulture);
            // pause is sent only when PauseStatus equals TYPE_YES. bool.ToString gives "True",
            // which is lowered to the JSON literal true.
            if (unit.PauseStatus == (int)WhetherType.TYPE_YES)
                result += ",\"pause\":" + unit.Pause.ToString().ToLower();
            if (unit.PriceRatioSpecified)
                result += ",\"priceRatio\":" + unit.PriceRatio.ToString("F2", CultureInfo.InvariantCulture);
            if (unit.PcPriceRatioSpecified)
                result += ",\"pcPriceRatio\":" + unit.PcPriceRatio.ToString("F2", CultureInfo.InvariantCulture);
            result += "}";

            return result;
        }

        private string buildUpdateUnitParams(SEUnit unit)
        {
            if (unit == null) return null;
            // adgroupId is always present so the service knows which ad group to change; every
            // other field below is optional.
            string result = "{\"adgroupId\":" + unit.UnitId.ToString();
            if (unit.MaxPriceSpecified)
                result += ",\"maxPrice\":" + unit.MaxPrice.ToString("F2", CultureInfo.InvariantCulture);
            if (unit.UnitNameSpecified)
                result += ",\"adgroupName\":" + JsonConvert.ToString(unit.UnitName);
            if (unit.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                result += ",\"pause\":" + unit.Pause.ToString().ToLower();
            }
            if (unit.PriceRatioSpecified)
            {
                // A negative ratio is sent as JSON null instead of a number; zero and above are
                // formatted like maxPrice.
                if (unit.PriceRatio < 0)
                {
                    result += ",\"priceRatio\":null";
                }
                else
                {
                    result += ",\"priceRatio\":" + unit.PriceRatio.ToString("F2", CultureInfo.InvariantCulture);
                }
            }
            if (unit.PcPriceRatioSpecified)
            {
                if (unit.PcPriceRatio < 0)
                {
                    result += ",\"pcPriceRatio\":null";
                }
                else
                {
                    result += ",\"pcPriceRatio\":" + unit.PcPriceRatio.ToString("F2", CultureInfo.InvariantCulture);
                }
            }
            if (unit.ExactNegativeSpecified)
            {
                // Both negative word lists follow the same rule when their Specified flag is set.
                // A non-empty list is sent as a quoted array with inner double quotes escaped, so
                // {a, b"c} gives ["a","b\"c"]. A null or empty list is sent as [].
                if (unit.ExactNegativeWords != null && unit.ExactNegativeWords.Length > 0)
                {
                    string exactNegative = null;
                    foreach (string word in unit.ExactNegativeWords)
                    {
                        if (exactNegative == null)
                            exactNegative = "\"" + word.Replace("\"", "\\\"") + "\"";
                        else
                            exactNegative = exactNegative + ",\"" + word.Replace("\"", "\\\"") + "\"";
                    }
                    result = result + ",\"exactNegativeWords\":[" + exactNegative + "]";
                }
                else
                {
                    result += ",\"exactNegativeWords\":[]";
                }
            }
            if (unit.NegativeWordsSpecified)
            {
                if (unit.NegativeWords != null && unit.NegativeWords.Length > 0)
                {
                    string negative = null;
                    foreach (string word in unit.NegativeWords)
                    {
                        if (negative == null)
                            negative = "\"" + word.Replace("\"", "\\\"") + "\"";
                        else
                            negative = negative + ",\"" + word.Replace("\"", "\\\"") + "\"";
                    }
                    result = result + ",\"negativeWords\":[" + negative + "]";
                }
                else
                {
                    result += ",\"negativeWords\":[]";
                }
            }
            // Every update body ends with status 0, whatever the unit's own Status holds.
            result += ",\"status\":0";
            result += "}";
            return result;
        }
        #endregion

        public SEUnit[] GetUnitById(long[] ids, int type)
        {
            return GetUnitByIds(ids, type);
        }

        public BaiduV4Response<SEAPICommons.common.Entity.baiduV4.UnitSerice.UnitTypeV4> GetUnit(SEAPICommons.common.Entity.baiduV4.UnitSerice.GetUnitRequest request)
        {
            #region body
            string reqUrl = host_baidu + "/AdgroupService/getAdgroup";

            // The request object carries its own V4 header and is serialized whole, then sent with
            // the Post overload that takes the JSON. There is no caching, status logging or
            // failure mapping on this path.
            BaiduV4Request<SEAPICommons.common.Entity.baiduV4.UnitSerice.GetUnitRequest> drequest = new BaiduV4Request<SEAPICommons.common.Entity.baiduV4.UnitSerice.GetUnitRequest>();
            drequest.body = request;
            drequest.header = TransToV4Header(this.header);
            BaiduHTTPBase httpBase = new BaiduHTTPBase(header);
            string json = ser.Serialize(drequest);
            string responseJson = httpBase.Post(reqUrl, json);

            return ser.Deserialize<SEAPICommons.common.Entity.baiduV4.BaiduV4Response<SEAPICommons.common.Entity.baiduV4.UnitSerice.UnitTypeV4>>(responseJson);

            #endregion
        }
    }
}
