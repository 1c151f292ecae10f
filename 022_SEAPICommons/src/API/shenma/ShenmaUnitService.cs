/*
 * Wraps the Shenma ad-group (unit) endpoints behind IUnitService. Each method that calls the
 * service builds a JSON fragment and sends it through a fresh ShenmaHTTPBase carrying the shared
 * auth header. It then logs the raw response and maps it back to SEUnit arrays or an OperResult.
 * GetUnitByPlan, GetUnitById, AddUnit and UpdateUnit feed the units they return into a cache keyed
 * by plan id and normalized unit name. GetUnitIdByName reads that cache with no network call, so
 * it only finds units seen through this instance since the last ClearCache. Those calling methods
 * catch and log their exceptions, so callers get null or a partly filled OperResult instead of a
 * throw; the DataContract classes at the end give the request and response shapes that Newtonsoft
 * fills.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;

namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// shenma UnitService 具体实现类 
    /// </summary>
    public partial class ShenmaUnitService : ShenmaBaseService, IUnitService
    {
        #region 声明变量
        /// <summary>
        /// Handed to every ShenmaHTTPBase this service creates; it is set once in the constructor
        /// and never reassigned in this class.
        /// </summary>
        private SEAuthHeader header = null;  //                          神马版 授权标识 AuthHeader Model

        /// <summary>
        /// Exposed through PlanMap and emptied by ClearCache; no method in this class adds entries
        /// to it.
        /// </summary>
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();            //PlanCache

        /// <summary>
        /// Keys come from buildKey, e.g. plan 12 and name " Shoes " give "12_shoes", and values are
        /// unit ids. Entries are added only through adjustUnitMap, which keeps the first id stored
        /// under a key.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();         //UnitMap 缓存UnitId和UnitName

        /// <summary>
        /// AddUnit uses it to turn a failure's content text into an index into the submitted unit
        /// array.
        /// </summary>
        private IAPIInfoService apiInfoService = null;   //      API服务信息接口对象

        /// <summary>
        /// Each service call replaces this with a new instance, so the header and body set for one
        /// request never carry into the next one.
        /// </summary>
        private ShenmaHTTPBase httpBase = new ShenmaHTTPBase();//ShenmaHTTPBase的对象

        #endregion

        /// <summary>
        /// 构造函数 ShenmaUnitService
        /// </summary>
        /// <param name="seheader">SEAuthHeader seheader</param>
        public ShenmaUnitService(SEAuthHeader seheader)
        {
            header = seheader;
            apiInfoService = new ShenmaAPIInfoService();
        }

        #region Attribute
        /// <summary>
        /// Plan缓存映射表
        /// </summary>
        public Dictionary<long, long> PlanMap
        {
            get { return _planMap; }
            // Assigning replaces the dictionary object itself, so ClearCache and later reads then
            // work on the caller's instance.
            set { _planMap = value; }
        }

        /// <summary>
        /// key:planid+"_"+UnitName Value:UnitId
        /// </summary>
        public Dictionary<string, long> UnitMap
        {
            get { return _unitMap; }
            // The assigned dictionary becomes the live cache that GetUnitIdByName reads and
            // adjustUnitMap fills; existing entries in it are kept.
            set { _unitMap = value; }
        }
        #endregion

        #region IUnitService接口方法实现
        /// <summary>
        /// ClearCache
        /// </summary>
        public void ClearCache()
        {
            // After this, GetUnitIdByName returns 0 for every name until units are fetched or
            // written again through this instance.
            _planMap.Clear();
            _unitMap.Clear();
        }

        /// <summary>
        /// GetUnitIdByName 根据PlanId和UnitName获取UnitId
        /// </summary>
        /// <param name="planId">planId</param>
        /// <param name="unitName">unitName</param>
        /// <returns>UnitId</returns>
        public long GetUnitIdByName(long planId, string unitName)
        {
            long unitId = 0;
            // buildKey lowercases and trims the name, so lookups ignore case and outer spaces; a
            // null unitName throws here because this method catches nothing.
            string key = buildKey(planId, unitName);
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out unitId);
                return unitId;
            }
            else
            {
                // A 0 result means only that the key is not cached, not that the unit is missing
                // on the server; call GetUnitByPlan or GetUnitById first to fill the cache.
                return 0;
            }
        }

        /// <summary>
        /// GetUnitIdByPlan 获取计划Id下的单元Id
        /// </summary>
        /// <param name="campaignId">campaignId</param>
        /// <returns>long[]</returns>
        public long[] GetUnitIdByPlan(long campaignId)
        {
            List<long> result = null;

            try
            {
                log.Debug("Unit--GetUnitIdByPlan--Start--");
                // The body holds only the key/value fragment, e.g. campaign 42 gives
                // "campaignIds":[42], with no outer braces added here.
                string strCampaignId = "\"campaignIds\":[" + campaignId.ToString() + "]";

                httpBase = new ShenmaHTTPBase();
                httpBase.Header = this.header;
                httpBase.Body = strCampaignId;
                string strResponse = httpBase.Post(getUnitIdByPlanUrl);
                string strInfo = "[shenma.GetUnitIdByPlan] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--GetUnitIdByPlan--End--");

                // JSON keys are matched to the response class properties by name; a response that
                // is not valid JSON throws, is logged below, and the method returns null.
                ResponseAdgroupIdByCampaignId ajson = JsonConvert.DeserializeObject<ResponseAdgroupIdByCampaignId>(strResponse);

                if (ajson != null)
                {
                    CampaignAdgroupIds body = ajson.body;
                    if (body != null && body.campaignAdgroupIds != null)
                    {
                        // The response may list several campaigns, so only the entry whose
                        // campaignId equals the requested id is taken, and the first match ends
                        // the loop.
                        foreach (var campaignAdgroupId in from campaignAdgroupId in body.campaignAdgroupIds
                                                          where campaignAdgroupId.campaignId == campaignId
                                                          select campaignAdgroupId)
                        {
                            result = campaignAdgroupId.adgroupIds;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("GetUnitIdByPlan() errors." , ex);
            }

            // Null is returned both on failure and when the requested campaign is absent; an empty
            // array comes back only if the server sends an empty adgroupIds list.
            return result != null ? result.ToArray() : null;
        }

        /// <summary>
        /// GetUnitByPlan 获取计划下的单元
        /// </summary>
        /// <param name="campaignId">campaignId</param>
        /// <returns>SEUnit[]</returns>
        public SEUnit[] GetUnitByPlan(long campaignId)
        {
            SEUnit[] result = null;

            try
            {
                log.Debug("Unit--GetUnitByPlan--Start--");
                string strCampaignId = "\"campaignIds\":[" + campaignId.ToString() + "]";

                httpBase = new ShenmaHTTPBase();
                httpBase.Header = this.header;
                httpBase.Body = strCampaignId;
                // Posted synchronously, and the full response text is logged before parsing, so
                // debug logs hold every unit the server returns.
                string strResponse = httpBase.Post(getUnitByPlanUrl);
                string strInfo = "[shenma.GetUnitByPlan] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--GetUnitByPlan--End--");

                ResponseAdgroupByCampaignId ajson = JsonConvert.DeserializeObject<ResponseAdgroupByCampaignId>(strResponse);

                if (ajson != null)
                {
                    CampaignAdgroups body = ajson.body;
                    if (body != null && body.campaignAdgroups != null)
                    {
                        // This loop has no break, so if several entries carry the requested
                        // campaignId the units of the last one are returned.
                        foreach (var campaignAdgroup in from campaignAdgroup in body.campaignAdgroups
                                                        where campaignAdgroup.campaignId == campaignId
                                                        select campaignAdgroup)
                        {
                            // A missing negativeWords or exactNegativeWords list is mapped to
                            // null, as in AddUnit.
                            result = (from adgroupType in campaignAdgroup.adgroupTypes
                                      select new SEUnit
                                      {
                                          // An entry whose adgroupTypes list is null makes this
                                          // query throw; the exception is caught below and the
                                          // method returns null without touching the cache.
                                          PlanId = adgroupType.campaignId,
                                          UnitId = adgroupType.adgroupId,
                                          UnitName = adgroupType.adgroupName,
                                          ExactNegativeWords = (adgroupType.exactNegativeWords==null)?null:adgroupType.exactNegativeWords.ToArray(),
                                          NegativeWords = (adgroupType.negativeWords==null)?null:adgroupType.negativeWords.ToArray(),
                                          MaxPrice = adgroupType.maxPrice,
                                          Pause = adgroupType.pause,
                                          Status = GetUnitStatusCode(adgroupType.status)
                                      }).ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("GetUnitByPlan() errors.", ex);
            }
            // The cache update sits outside the try, so it runs only with a parsed result; units
            // without a name or with a non-positive id are not cached.
            if (result != null)
            {
                adjustUnitMap(result);
            }
            return result;
        }

        /// <summary>
        /// GetUnitByUnitId 获取账户单元信息
        /// </summary>
        /// <param name="adgroupIdArray">单元ID 数组</param>
        /// <returns>SEUnit[]</returns>
        public SEUnit[] GetUnitById(long[] adgroupIdArray)
        {
            SEUnit[] result = null;

            try
            {
                log.Debug("Unit--GetUnitById--Start--" + DateTime.Now.ToString());
                // Each id is appended with a trailing comma and the last comma is trimmed, e.g.
                // [5,7] gives "adgroupIds":[5,7] and an empty array gives "adgroupIds":[]; a null
                // array throws on Length and the method returns null.
                string jsonParam = "\"adgroupIds\":[";
                for (int i = 0; i < adgroupIdArray.Length; i++)
                {
                    jsonParam += adgroupIdArray[i].ToString() + ",";
                }
                jsonParam = jsonParam.TrimEnd(',');
                jsonParam += "]";
                httpBase = new ShenmaHTTPBase();
                httpBase.Header = this.header;
                httpBase.Body = jsonParam;
                string strResponse = httpBase.Post(getUnitByIdUrl);
                string strInfo = "[shenma.GetUnitById] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--GetUnitById--End--" + DateTime.Now.ToString());

                ResponseAdgroupByAdgroupId ajson = JsonConvert.DeserializeObject<ResponseAdgroupByAdgroupId>(strResponse);

                if (ajson != null)
                {
                    AdgroupTypes body = ajson.body;
                    if (body != null && body.adgroupTypes != null)
                    {
                        // The result follows the order and contents of the server's list, not
                        // adgroupIdArray, so ids the server leaves out are simply absent.
                        result = (from adgroupType in body.adgroupTypes
                                  select new SEUnit
                                  {
                                      PlanId = adgroupType.campaignId,
                                      UnitId = adgroupType.adgroupId,
                                      UnitName = adgroupType.adgroupName,
                                      ExactNegativeWords = (adgroupType.exactNegativeWords==null)?null:adgroupType.exactNegativeWords.ToArray(),
                                      NegativeWords = (adgroupType.negativeWords==null)?null:adgroupType.negativeWords.ToArray(),
                                      MaxPrice = adgroupType.maxPrice,
                                      Pause = adgroupType.pause,
                                      Status = GetUnitStatusCode(adgroupType.status)
                                  }).ToArray();
                        if (result != null)
                        {
                            adjustUnitMap(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("GetUnitById() errors." , ex);
            }
            return result;
        }

        /// <summary>
        /// Add Single Unit
        /// </summary>
        /// <param name="unit">SEUnit</param>
        /// <returns>OperResult</returns>
        public OperResult AddUnit(SEUnit unit)
        {
            // Wrapping the unit in a one-element array means every failure position AddUnit
            // resolves points at index 0.
            return AddUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// 添加Unit数组
        /// </summary>
        /// <param name="unitArray">SEUnit[] unitArray</param>
        /// <returns>OperResult</returns>
        public OperResult AddUnit(SEUnit[] unitArray)
        {
            OperResult operResult = new OperResult();

            try
            {
                SEUnit[] result = null;
                    
                log.Debug("Unit--AddUnit--Start--" + DateTime.Now.ToString());

                httpBase = new ShenmaHTTPBase();
                httpBase.Header = header;
                // GetUnitJson yields null for a null array or on a build error, and that null is
                // then assigned as the body.
                httpBase.Body = GetUnitJson(unitArray);
                string strResponse = httpBase.Post(addUnitUrl);
                string strInfo = "[shenma.AddUnit] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--AddUnit--End--" + DateTime.Now.ToString());

                // When ajson is null nothing below runs, so operResult keeps its default Code,
                // Message and Obj.
                ResponseAddAdgroup ajson = JsonConvert.DeserializeObject<ResponseAddAdgroup>(strResponse);
                if (ajson != null)
                {
                    AdgroupTypes body = ajson.body;
                    if (body != null && body.adgroupTypes != null)
                    {
                        // Entries with adgroupId 0 or below are dropped, so Obj holds only created
                        // units and may be shorter than unitArray, with indexes that do not line
                        // up with it; a missing adPlatformOS becomes -1.
                        result = (from adgroupType in body.adgroupTypes where adgroupType.adgroupId > 0 select new SEUnit
                            {
                                PlanId = adgroupType.campaignId,
                                UnitId = adgroupType.adgroupId,
                                UnitName = adgroupType.adgroupName,
                                ExactNegativeWords = (adgroupType.exactNegativeWords==null)?null:adgroupType.exactNegativeWords.ToArray(),
                                NegativeWords = (adgroupType.negativeWords==null)?null:adgroupType.negativeWords.ToArray(),
                                MaxPrice = adgroupType.maxPrice,
                                Pause = adgroupType.pause,
                                ADPlatformOS = adgroupType.adPlatformOS !=null? (int)adgroupType.adPlatformOS :-1,
                                Status = GetUnitStatusCode(adgroupType.status)
                            }).ToArray();
                        // Code and FailureCollection are first copied from the header here; a
                        // non-zero status below resets Code and replaces this collection entirely.
                        operResult.Code = (AGSTATUS)ajson.header.status;
                        operResult.FailureCollection = GetUnitFailures(ajson.header.failures);
                        operResult.Obj = result;
                        if (result != null)
                        {
                            adjustUnitMap(result);
                        }

                    }

                    //非成功情况
                    if (ajson.header.status != 0)
                    {
                        // With a non-zero status, Message is set and a fresh FailureCollection is
                        // built, while Obj from the block above is kept, so a partial result still
                        // returns the created units.
                        operResult.Code = (AGSTATUS)ajson.header.status;
                        operResult.Message = ajson.header.desc;

                        operResult.FailureCollection = new OperFailureCollection();
                        List<Failure> failures = ajson.header.failures;
                        StringBuilder sb = new StringBuilder();
                        if (failures != null)
                        {
                            foreach (var f in failures)
                            {
                                OperFailure fail = new OperFailure();
                                fail.FailureCode = f.message;
                                fail.FailureMessage = f.message;
                                string content = f.content;
                                // The content is split on '.', and its second segment is the
                                // lookup key, e.g. "a.b.c" gives "b"; with no '.' the empty-string
                                // fallback is passed instead.
                                string[] contents = content.Split('.');
                                string nameChinese = (null != contents && contents.Length > 1) ? contents[1] : "";
                                // A position of -1 attaches no unit; any other value selects the
                                // caller's unit at that index of unitArray as FailureObj.
                                int position = apiInfoService.GetFailurePosition(nameChinese);
                                if (position > -1)
                                    fail.FailureObj = unitArray[position];
                                operResult.FailureCollection.Add(fail);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("AddUnit() errors.", ex);
            }

            // If an exception is thrown before the header is read, the caller gets default values;
            // after that point, fields set so far are kept.
            return operResult;
        }

        /// <summary>
        /// UpdateUnit
        /// </summary>
        /// <param name="unit">SEUnit</param>
        /// <returns>OperResult</returns>
        public OperResult UpdateUnit(SEUnit unit)
        {
            return UpdateUnit(new SEUnit[] { unit });
        }

        /// <summary>
        /// UpdateUnit
        /// </summary>
        /// <param name="unitArray">SEUnit[]</param>
        /// <returns>OperResult</returns>
        public OperResult UpdateUnit(SEUnit[] unitArray)
        {
            OperResult operResult = new OperResult();
            try
            {
                SEUnit[] result = null;

                log.Debug("Unit--UpdateUnit--Start--" + DateTime.Now.ToString());

                httpBase = new ShenmaHTTPBase();
                httpBase.Header = header;
                // GetUnitJson writes adgroupId for units with a positive UnitId, so updates
                // address existing units by id; a unit with UnitId 0 is sent with its campaignId
                // instead.
                httpBase.Body = GetUnitJson(unitArray);

                string strResponse = httpBase.Post(updateUnitUrl);
                string strInfo = "[shenma.UpdateUnit] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--UpdateUnit--End--" + DateTime.Now.ToString());

                // Parsed as a JObject instead of a typed class; a missing header, status or body
                // key makes ToString throw on a null token, which ends in the catch block.
                JObject ajson = (JObject)JsonConvert.DeserializeObject(strResponse);
                JObject headerInfo = (JObject)JsonConvert.DeserializeObject(ajson["header"].ToString());
                int code = 0;
                // A status that is not an integer leaves code at 0, and this method then handles
                // it like success.
                int.TryParse(headerInfo["status"].ToString(), out code);
                operResult.Code = (AGSTATUS)code;
                // Status 0 and 1 both read the body; every other status goes to the failure branch
                // below.
                if (code == 0 ||code== 1)
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(ajson["body"].ToString());
                    // The body is re-parsed from its string form, and adgroupTypes must be a JSON
                    // array or the cast throws into the catch block.
                    JArray adgroupTypes = (JArray)JsonConvert.DeserializeObject(body["adgroupTypes"].ToString());
                    // An empty adgroupTypes array leaves Obj unset and the cache unchanged.
                    int count = adgroupTypes.Count;
                    if (count > 0)
                    {
                        List<SEUnit> list = new List<SEUnit>();
                        SEUnit unit = null;
                        for (int i = 0; i < count; i++)
                        {
                            long adgroupId = -1;
                            // Server ids are matched back to the submitted units by TransUnit, so
                            // Obj holds the caller's own SEUnit objects, not server values. An id
                            // that fails to parse stays -1, and an id with no matching UnitId adds
                            // a null entry.
                            long.TryParse(adgroupTypes[i]["adgroupId"].ToString(), out adgroupId);
                            unit = TransUnit(adgroupId, unitArray);
                            list.Add(unit);
                        }
                        // Obj has one entry per server id, in server order, and can include null
                        // entries.
                        operResult.Obj = list.ToArray();
                        // The list may contain null entries; they are left out of the cache.
                        if (list.Count>0)  adjustUnitMap(list.Where(u => u != null).ToArray());
                    }
                    // Status 1 overwrites the cast Code with PARTIAL_FAIL and attaches failures
                    // that GetFailures maps against unitArray.
                    if (code == 1)
                    {
                        JArray failures = (JArray)JsonConvert.DeserializeObject(headerInfo["failures"].ToString());
                        operResult.FailureCollection = GetFailures<SEUnit>(failures, unitArray);
                        operResult.Code = AGSTATUS.PARTIAL_FAIL;
                    }
                }
                else//failed
                {
                    JArray failures = (JArray)JsonConvert.DeserializeObject(headerInfo["failures"].ToString());
                    operResult.FailureCollection = GetFailures<SEUnit>(failures, unitArray);
                    // Any status other than 0 or 1 ends as FAIL, with failures attached and no
                    // Obj.
                    operResult.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                log.Error("UpdateUnit() errors.", ex);
            }
            return operResult;
        }

        /// <summary>
        /// DeleteUnit 删除Unit
        /// </summary>
        /// <param name="unitArray">SEUnit[] unitArray</param>
        /// <returns>OperResult</returns>
        public OperResult DeleteUnit(SEUnit[] unitArray)
        {
            OperResult operResult = new OperResult();
            try
            {
                log.Debug("Unit--DeleteUnit--Start--" + DateTime.Now.ToString());

                string jsonParam = "";
                foreach (SEUnit adgroup in unitArray)
                {
                    // Ids are joined with commas, e.g. units 3 and 8 give "adgroupIds":[3,8].
                    if (jsonParam == "") jsonParam = "[" + adgroup.UnitId.ToString(); else jsonParam = jsonParam + "," + adgroup.UnitId.ToString();
                }
                jsonParam += "]";
                string strJson = "\"adgroupIds\":" + jsonParam;


                httpBase = new ShenmaHTTPBase();
                httpBase.Header = header;
                httpBase.Body = strJson;
                // This request goes through Delete rather than Post. Deleted units stay in
                // _unitMap, so GetUnitIdByName can still return their ids until ClearCache.
                string strResponse = httpBase.Delete(deleteUnitUrl);
                string strInfo = "[shenma.DeleteUnit] - response=" + strResponse;
                log.Debug(strInfo);
                log.Debug("Unit--DeleteUnit--End--" + DateTime.Now.ToString());

                JObject ajson = (JObject)JsonConvert.DeserializeObject(strResponse);
                JObject headerInfo = (JObject)JsonConvert.DeserializeObject(ajson["header"].ToString());
                int code = 0;
                // A status that is not an integer leaves code at 0 and is then reported as SUCESS.
                int.TryParse(headerInfo["status"].ToString(),out code);
                operResult.Code = (AGSTATUS)code;
                if (code == 0 || code == 1)
                {
                    JObject body =  (JObject)JsonConvert.DeserializeObject(ajson["body"].ToString());
                    // Status 0 maps to SUCESS and 1 to PARTIAL_FAIL with failures; no path in this
                    // method sets Obj.
                    if (code == 0)
                    {
                        operResult.Code = AGSTATUS.SUCESS;
                    }
                    if (code == 1)
                    {
                        JArray failures = (JArray)JsonConvert.DeserializeObject(headerInfo["failures"].ToString());
                        operResult.FailureCollection = GetFailures<SEUnit>(failures, unitArray);
                        operResult.Code = AGSTATUS.PARTIAL_FAIL;
                    }
                }
                else//failed
                {
                    JArray failures = (JArray)JsonConvert.DeserializeObject(headerInfo["failures"].ToString());
                    operResult.FailureCollection = GetFailures<SEUnit>(failures, unitArray);
                    operResult.Code = AGSTATUS.FAIL;
                }

            }
            catch (Exception ex)
            {
                log.Error("DeleteUnit() errors.", ex);
            }
            return operResult;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// GetUnitJson
        /// </summary>
        /// <param name="units">SEUnit[]</param>
        /// <returns>string</returns>
        private string GetUnitJson(SEUnit[] units)
        {
            // Returns null for a null array or when building throws; AddUnit and UpdateUnit then
            // assign that null as their body.
            string result = null;
            try
            {
                if (units != null)
                {
                    string strAdgroupTypes = "\"adgroupTypes\":[{0}]";
                    string jsonParam = "";
                    foreach (SEUnit unit in units)
                    {
                        string jsonItem = "{";

                        // A positive UnitId selects the by-id form used for existing units;
                        // otherwise the item carries campaignId, which is the form AddUnit sends
                        // for new units under that plan.
                        if (unit.UnitId > 0)
                        {
                            jsonItem = jsonItem + "\"adgroupId\":" + unit.UnitId.ToString();
                        }
                        else
                        {
                            jsonItem = jsonItem + "\"campaignId\":" + unit.PlanId.ToString();
                        }

                        if (unit.UnitNameSpecified)
                        {
                            // Backslashes are escaped before quotes so the quote escapes are not
                            // doubled, e.g. a"b\c becomes a\"b\\c.
                            jsonItem = jsonItem + ",\"adgroupName\":\"" + unit.UnitName.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                        }

                        if (unit.MaxPriceSpecified)
                        {
                            // InvariantCulture keeps '.' as the decimal separator, e.g. 1.5 is
                            // written as 1.5 even under a culture that would print 1,5.
                            jsonItem = jsonItem + ",\"maxPrice\":" + unit.MaxPrice.ToString(CultureInfo.InvariantCulture);
                        }

                        // The list is sent when flagged as specified or when non-null; a null or
                        // empty list is then sent as the one-element array ["$"] rather than [] or
                        // left out.
                        if (unit.NegativeWordsSpecified || unit.NegativeWords != null)
                        {
                            if (unit.NegativeWords != null && unit.NegativeWords.Length > 0)
                            {
                                jsonItem = jsonItem + ",\"negativeWords\":" + TransStringArrayToJson(unit.NegativeWords);
                            }
                            else
                            {
                                jsonItem = jsonItem + ",\"negativeWords\":[\"$\"]";
                            }
                        }

                        // Same rule as negativeWords, driven by ExactNegativeSpecified and
                        // ExactNegativeWords.
                        if (unit.ExactNegativeSpecified || unit.ExactNegativeWords != null)
                        {
                            if (unit.ExactNegativeWords != null && unit.ExactNegativeWords.Length > 0)
                            {
                                jsonItem = jsonItem + ",\"exactNegativeWords\":" + TransStringArrayToJson(unit.ExactNegativeWords);
                            }
                            else
                            {
                                jsonItem = jsonItem + ",\"exactNegativeWords\":[\"$\"]";
                            }
                        }

                        // Pause is written only when PauseStatus equals WhetherType.TYPE_YES, as a
                        // quoted lowercase string, e.g. "pause":"true".
                        if (unit.PauseStatus == (int)WhetherType.TYPE_YES)
                        {
                            jsonItem = jsonItem + ",\"pause\":\"" + unit.Pause.ToString().ToLower() + "\"";
                        }
                        if (unit.ADPlatformOSSpecified)
                        {
                            jsonItem = jsonItem + ",\"adPlatformOS\":" + unit.ADPlatformOS.ToString();
                        }


                        jsonItem = jsonItem + "}";

                        // Items are joined with commas and then placed into the format string,
                        // e.g. two units give "adgroupTypes":[{...},{...}]. Braces inside
                        // jsonParam are safe because it is a format argument, not the format.
                        if (jsonParam == "") jsonParam = jsonParam + jsonItem; else jsonParam = jsonParam + "," + jsonItem;
                    }
                    result = string.Format(strAdgroupTypes, jsonParam);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message , ex);
            }

            return result;
        }

        /// <summary>
        /// adjust unitMap 调整单元缓存信息
        /// </summary>
        /// <param name="uns">SEUnit[] uns</param>
        private void adjustUnitMap(SEUnit[] uns)
        {
            foreach (SEUnit un in uns)
            {
                // Units without a name are skipped because buildKey needs one; a null entry in uns
                // would throw here, so callers pass arrays without nulls, as UpdateUnit does.
                if (string.IsNullOrEmpty(un.UnitName)) continue;
                // Existing keys are never overwritten, so the first id cached for a plan and name
                // stays until ClearCache; ids of 0 or below are never cached.
                if (!_unitMap.ContainsKey(buildKey(un.PlanId, un.UnitName)) && un.UnitId > 0)
                {
                    _unitMap.Add(buildKey(un.PlanId, un.UnitName), un.UnitId);
                }
            }
        }

        /// <summary>
        /// Build 单元缓存关键字
        /// </summary>
        /// <param name="planid">planid</param>
        /// <param name="unitname">unitname</param>
        /// <returns>缓存关键字组合</returns>
        private string buildKey(long planid, string unitname)
        {
            // Example: plan 7 and "Brand A " give "7_brand a", so names that differ only in case
            // or outer spaces share one key.
            return planid.ToString() + "_" + unitname.ToLower().Trim();
        }

        /// <summary>
        /// TransUnit  根据adgroupId在提交的单元数组中查找对应的单元
        /// </summary>
        /// <param name="adgroupId">long adgroupId</param>
        /// <param name="unitArray">unitArray</param>
        /// <returns>SEUnit</returns>
        private SEUnit TransUnit(long adgroupId, SEUnit[] unitArray)
        {
            // Linear search over the submitted units in which the first unit with the given UnitId
            // wins, and null is returned when none matches.
            SEUnit unit = null;
            foreach (SEUnit item in unitArray)
            {
                if (item.UnitId == adgroupId)
                {
                    unit =  item;
                    break;
                }
            }
            return unit; 
        }

        /// <summary>
        /// unit状态 1正常投放 2暂停 3删除
        /// </summary>
        /// <param name="status">string status</param>
        /// <returns>int</returns>
        private int GetUnitStatusCode(string status)
        {
            // Null or empty maps to 2; a non-numeric string gives 0 because TryParse sets code to
            // 0 when it fails; "3" gives 3.
            if (string.IsNullOrEmpty(status)) return 2;
            int code = 0;
            int.TryParse(status, out code);
            return code;
        }

        /// <summary>
        /// Copies each server failure's code and message into an OperFailure without attaching a
        /// submitted unit, and returns null rather than an empty collection for a null or empty
        /// list.
        /// </summary>
        private OperFailureCollection GetUnitFailures(List<Failure> failures)
        {
            OperFailureCollection opc = new OperFailureCollection();
            OperFailure fail = null;
            if (failures == null || failures.Count == 0) return null;
            foreach (var f in failures)
            {
                fail = new OperFailure();

                fail.FailureCode = f.code;
                fail.FailureMessage = f.message;
                opc.Add(fail);
            }
            return opc;
        }



        /// <summary>
        /// Convert2AdgroupTypes
        /// </summary>
        /// <param name="unitArray">unitArray</param>
        /// <returns>AdgroupTypes</returns>
        private static AdgroupTypes Convert2AdgroupTypes(ICollection<SEUnit> unitArray)
        {
            // Returns null for null or empty input; otherwise it adds one AdgroupType per unit in
            // collection order. A unit whose ExactNegativeWords or NegativeWords is null makes
            // ToList throw ArgumentNullException.
            if (unitArray == null || unitArray.Count == 0) return null;
            AdgroupTypes adgroupTypes = new AdgroupTypes();
            adgroupTypes.adgroupTypes = new List<AdgroupType>();
            foreach (var item in unitArray)
            {
                adgroupTypes.adgroupTypes.Add(new AdgroupType
                {
                    campaignId = item.PlanId,
                    adgroupId = item.UnitId,
                    adgroupName = item.UnitName,
                    exactNegativeWords = item.ExactNegativeWords.ToList(),
                    negativeWords = item.NegativeWords.ToList(),
                    maxPrice = item.MaxPrice,
                    pause = item.Pause,
                    status = item.Status.ToString()
                });

            }
            return adgroupTypes;
        }

        /// <summary>
        /// Collects each unit's UnitId in collection order; null or empty input gives null rather
        /// than an empty list.
        /// </summary>
        private static AdgroupIds Convert2AdgroupIds(ICollection<SEUnit> unitArray)
        {
            if (unitArray == null || unitArray.Count == 0) return null;
            AdgroupIds adgroupIds = new AdgroupIds();
            adgroupIds.adgroupIds = new List<long>();
            foreach (var item in unitArray)
            {
                adgroupIds.adgroupIds.Add(item.UnitId);
            }
            return adgroupIds;
        }
        #endregion
    }
    #region Helpers

    /// <summary>
    /// CampaignId
    /// </summary>
    [DataContract]
    class CampaignIds
    {
        /// <summary>
        /// Campaign Id List
        /// </summary>
        [DataMember]
        public List<long> campaignIds { get; set; }

        /// <summary>
        /// CampaignIds
        /// </summary>
        /// <param name="campaignId">campaignId</param>
        public CampaignIds(long campaignId)
        {
            // Wraps one campaign id in a single-element list, e.g. 42 gives campaignIds [42].
            campaignIds = new List<long>() { campaignId };
        }
    }

    /// <summary>
    /// AdgroupIds
    /// </summary>
    [DataContract]
    class AdgroupIds
    {
        /// <summary>
        /// Adgroup Id List
        /// </summary>
        [DataMember]
        public List<long> adgroupIds { get; set; }

        /// <summary>
        /// AdgroupIds
        /// </summary>
        public AdgroupIds() { }

        /// <summary>
        /// AdgroupIds
        /// </summary>
        /// <param name="adgroupIds">List<long> adgroupIds</param>
        public AdgroupIds(List<long> adgroupIds)
        {
            // Stores the caller's list reference, so later changes to that list show through this
            // object.
            this.adgroupIds = adgroupIds;
        }
    }


    /// <summary>
    /// AdgroupTypes
    /// </summary>
    [DataContract]
    class AdgroupTypes
    {
        /// <summary>
        /// Adgroup Type List
        /// </summary>
        [DataMember]
        public List<AdgroupType> adgroupTypes { get; set; }
    }

    /// <summary>
    /// AdgroupType
    /// </summary>
    [DataContract]
    class AdgroupType
    {
        /// <summary>
        /// property adgroupId
        /// </summary>
        [DataMember]
        public long adgroupId { get; set; }

        /// <summary>
        /// property campaignId
        /// </summary>
        [DataMember]
        public long campaignId { get; set; }

        /// <summary>
        /// property adgroupName
        /// </summary>
        [DataMember]
        public string adgroupName { get; set; }

        /// <summary>
        /// property maxPrice
        /// </summary>
        [DataMember]
        public double maxPrice { get; set; }

        /// <summary>
        /// property negativeWords
        /// </summary>
        [DataMember]
        public List<string> negativeWords { get; set; }

        /// <summary>
        /// property exactNegativeWords
        /// </summary>
        [DataMember]
        public List<string> exactNegativeWords { get; set; }

        /// <summary>
        /// property pause
        /// </summary>
        [DataMember]
        public bool pause { get; set; }

        /// <summary>
        /// property status
        /// </summary>
        [DataMember]
        public string status { get; set; }

        /// <summary>
        /// property adPlatformOS
        /// </summary>
        [DataMember]
        public int? adPlatformOS { get; set; }
    }

    /// <summary>
    /// Response for GetUnitIdByPlan. Property names equal the JSON keys because no DataMember sets
    /// a Name, and Newtonsoft honors these attributes.
    /// </summary>
    [DataContract]
    class ResponseAdgroupIdByCampaignId
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public CampaignAdgroupIds body { get; set; }
    }

    /// <summary>
    /// Response for GetUnitByPlan; its body groups full unit records under each campaign id.
    /// </summary>
    [DataContract]
    class ResponseAdgroupByCampaignId
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public CampaignAdgroups body { get; set; }

    }

    /// <summary>
    /// Response for GetUnitById; its body is a flat unit list with no campaign grouping.
    /// </summary>
    [DataContract]
    class ResponseAdgroupByAdgroupId
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public AdgroupTypes body { get; set; }

    }

    /// <summary>
    /// Response for AddUnit, which reads header status, desc and failures as well as the created
    /// units in the body.
    /// </summary>
    [DataContract]
    class ResponseAddAdgroup
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public AdgroupTypes body { get; set; }

    }

    /// <summary>
    /// Same layout as ResponseAddAdgroup: a header and a flat unit list body.
    /// </summary>
    [DataContract]
    class ResponseUpdateAdgroup
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public AdgroupTypes body { get; set; }

    }

    /// <summary>
    /// Delete response that pairs the common header with an AdgroupDeleteResult body.
    /// </summary>
    [DataContract]
    class ResponseDeleteAdgroup
    {
        [DataMember]
        public ResponseHeader header { get; set; }

        [DataMember]
        public AdgroupDeleteResult body { get; set; }

    }

    /// <summary>
    /// Holds an integer result and a list of ad-group ids, both filled by key name from the delete
    /// response body.
    /// </summary>
    [DataContract]
    class AdgroupDeleteResult
    {
        [DataMember]
        public int result { get; set; }

        [DataMember]
        public List<long> adgroupIds { get; set; }

    }

    [DataContract]
    class CampaignAdgroups
    {
        [DataMember]
        public List<CampaignAdgroup> campaignAdgroups { get; set; }


    }

    [DataContract]
    class CampaignAdgroup
    {
        [DataMember]
        public long campaignId { get; set; }

        [DataMember]
        public List<AdgroupType> adgroupTypes { get; set; }
    }

    [DataContract]
    class CampaignAdgroupIds
    {
        [DataMember]
        public List<CampaignAdgroupId> campaignAdgroupIds { get; set; }
    }

    [DataContract]
    class CampaignAdgroupId
    {
        [DataMember]
        public long campaignId { get; set; }

        [DataMember]
        public List<long> adgroupIds { get; set; }
    }

    /// <summary>
    /// Header shared by every response; the methods above treat status 0 as success and 1 as
    /// partial failure, and failures lists per-item errors.
    /// </summary>
    [DataContract]
    class ResponseHeader
    {
        /// <summary>
        /// AddUnit casts this value directly to AGSTATUS, so the numbers the server sends must
        /// match that enum's values.
        /// </summary>
        [DataMember]
        public int status { get; set; }

        [DataMember]
        public string desc { get; set; }

        /// <summary>
        /// Can be null; GetUnitFailures turns a null or empty list into a null collection, while
        /// AddUnit's failure branch checks for null before looping.
        /// </summary>
        [DataMember]
        public List<Failure> failures { get; set; }

    }

    #endregion
}
