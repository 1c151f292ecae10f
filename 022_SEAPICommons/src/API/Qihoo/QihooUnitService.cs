/*
 * Wraps the remote ad-group endpoints under host_qihoo + "/group/..." as the IUnitService
 * operations on SEUnit objects: fetching units by id or by plan, adding, updating and deleting
 * them. Each call builds its arguments, posts them through a new HTTPBase that carries system
 * params built from the SEAuthHeader, and treats ResultCode 10000 as success. The JSON reply is
 * read through the small DTO classes at the end of the file and mapped back into SEUnit arrays or
 * an OperResult with a status and failure entries. GetUnitById and the batch AddUnit record units
 * in UnitMap, and GetUnitByPlan records plan ids in PlanMap; GetUnitIdByName reads UnitMap and
 * ClearCache empties both maps.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

#endregion

namespace SEAPICommons.API.qihoo
{
    public partial class QihooUnitService : QihooBaseService, IUnitService
    {
        #region -------------Attribute Definition-------------

        /// <summary>
        /// Credentials for every request; each call turns them into system params with
        /// GetSystemParams_Qihoo before posting.
        /// </summary>
        private SEAuthHeader _seheader = null;

        /// <summary>
        /// Plan ids whose units were fetched through GetUnitByPlan, with the id as both key and
        /// value; only positive ids are added.
        /// </summary>
        private Dictionary<long, long> _planMap = new Dictionary<long, long>();
        /// <summary>
        /// Maps buildKey(planId, unitName) to a unit id, for example plan 42 with name " Brand "
        /// becomes "42_brand". The first id stored for a key is kept, later ones are ignored.
        /// </summary>
        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();

        /// <summary>
        /// Turns numeric result codes into error messages for logs and OperFailure entries.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        #endregion

        public QihooUnitService(SEAuthHeader seheader)
        {
            _seheader = seheader;

            apiInfoService = new QihooAPIInfoService();
        }

        #region -------------Local Cache Members-------------

        /// <summary>
        /// PlanMap ,use to adjust the repeat planId when get all plan
        /// </summary>
        public Dictionary<long, long> PlanMap
        {
            get { return _planMap; }
            // Setting swaps in the caller's dictionary, which later fetches then fill in place and
            // ClearCache empties.
            set { _planMap = value; }
        }

        /// <summary>
        /// UnitMap ,use to adjust the repeat unit
        /// </summary>
        public Dictionary<string, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        /// <summary>
        /// Clears the current dictionaries in place, so dictionaries already handed out through
        /// PlanMap or UnitMap are emptied as well.
        /// </summary>
        public void ClearCache()
        {
            _planMap.Clear();
            _unitMap.Clear();
        }

        #endregion

        #region -------------Interface Methods-------------

        /// <summary>
        /// get units by id
        /// </summary>
        /// <param name="ids">
        /// unit id
        /// </param>
        /// <returns>
        /// Array of SEUnit object which is unit info of following the baidu api
        /// </returns>
        public SEUnit[] GetUnitById(long[] ids)
        {
            SEUnit[] units = null;
            List<SEUnit> unitList = null;

            // Builds a JSON-style id array: ids {5, 7} give "[5,7]" once the trailing comma is
            // trimmed, and an empty array gives "[]".
            string idStr = "[";
            for (int i = 0; i < ids.Length; i++)
            {
                idStr = idStr + ids[i] + ",";
            }
            idStr = idStr.TrimEnd(',');
            idStr += "]";

            // add log
            log.Debug("Unit--GetUnitById(id=" + idStr + ")--Start--" + DateTime.Now.ToString());

            string url = host_qihoo + "/group/getInfoByIdList";

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("idList", idStr);

            HTTPBase httpRequest = new HTTPBase();
            // System params must be set before PostNew, because the request carries the
            // credentials from _seheader.
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpRequest.PostNew(url, args);

            // add log
            log.Debug("Unit--GetUnitById(id=" + idStr + ")--End--" + DateTime.Now.ToString());

            string information = "[Qihoo.GetUnitById] - ResultCode=" + httpRequest.ResultCode.ToString()
                                      + ", QuotaCost=" + httpRequest.QuotaCost.ToString()
                                      + ", QuotaRemain=" + httpRequest.QuotaRemain.ToString();
            // 10000 is the success code used by every method here; only then is the reply body
            // parsed.
            if (10000 == httpRequest.ResultCode)
            {
                log.Debug(information);
                unitList = TransUnitInfoResponse(response);
            }
            else
            {
                // On failure unitList stays null, so the method returns null instead of an empty
                // array.
                information += ",failure=" + apiInfoService.GetErrorMessge(httpRequest.ResultCode.ToString());
                log.Error(information);
            }


            // Null is returned both on failure and when no units came back; units that were found
            // are cached by plan id and name before they are returned.
            if (unitList != null && unitList.Count > 0)
            {
                units = unitList.ToArray();
                adjustUnitMap(units);
            }
            return units;

        }

        /// <summary>
        /// get units by planid
        /// </summary>
        /// <param name="planId">
        /// plan id
        /// </param>
        /// <returns>
        /// Array of SEUnit object which is unit info of following the baidu api
        /// </returns>
        public SEUnit[] GetUnitByPlan(long planId)
        {

            SEUnit[] units = null;
            // add log
            log.Debug("Unit--GetUnitByPlan--Start--" + DateTime.Now.ToString());

            List<SEUnit> unitlist = new List<SEUnit>();
            // Null here means either no ids or a failed request, and in both cases an empty array
            // results.
            long[] unitids = GetUnitIdByPlan(planId);
            if (unitids != null)
            {
                List<long> ids = new List<long>();
                foreach (long id in unitids)
                {
                    ids.Add(id);
                    // Ids are sent in chunks of 1000 per GetUnitById call, for example 2500 ids
                    // give calls of 1000, 1000 and 500. A chunk that returns null adds nothing and
                    // the loop carries on.
                    if (ids.Count == 1000)
                    {
                        SEUnit[] found = GetUnitById(ids.ToArray());
                        if (found != null) unitlist.AddRange(found);
                        ids.Clear();
                    }
                }
                // Sends the remainder that did not fill a whole chunk.
                if (ids.Count > 0)
                {
                    SEUnit[] found = GetUnitById(ids.ToArray());
                    if (found != null) unitlist.AddRange(found);
                    ids.Clear();
                }
            }

            // Unlike GetUnitById, this always returns an array, possibly empty, and never null.
            units = unitlist.ToArray();
            // The plan is recorded even when it had no units, as long as planId is positive.
            adjustPlanMap(planId);

            // add log
            log.Debug("Unit--GetUnitByPlan--End--" + DateTime.Now.ToString());

            return units;
        }

        /// <summary>
        /// Get the unit id list by plan
        /// </summary>
        /// <param name="planId">
        /// plan id
        /// </param>
        /// <returns>
        /// array of unitids id
        /// </returns>
        public long[] GetUnitIdByPlan(long planId)
        {
            long[] result = null;

            // add log
            log.Debug("Unit--GetUnitIdByPlan--Start--" + DateTime.Now.ToString());

            string url = host_qihoo + "/group/getIdListByCampaignId";

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("campaignId", planId.ToString());

            HTTPBase httpRequest = new HTTPBase();
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpRequest.PostNew(url, args);

            // add log
            log.Debug("Unit--GetUnitIdByPlan--End--" + DateTime.Now.ToString());

            // The reply is parsed before the result code is checked, so the returned ids do not
            // depend on ResultCode.
            result = TransResponseToIdList(response);

            // Joins the ids for the log line, for example ids 3 and 4 give "3, 4".
            string resultCollectionString = "";
            if (result != null)
            {
                for (int i = 0; i < result.Length; i++)
                {
                    if (!String.IsNullOrEmpty(resultCollectionString))
                        resultCollectionString += ", ";
                    resultCollectionString += result[i].ToString();
                }
            }

            string information = "[Qihoo.GetUnitIdByPlan] - result={" + resultCollectionString + "}, planId="
                                 + planId.ToString()
                                 + ", ResultCode=" + httpRequest.ResultCode.ToString()
                                 + ", quotacost=" + httpRequest.QuotaCost.ToString()
                                 + ", rquota=" + httpRequest.QuotaRemain.ToString();

            // The result code only chooses the log level here; the parsed ids are returned either
            // way.
            if (10000 == httpRequest.ResultCode)
            {
                log.Debug(information);
            }
            else
            {
                log.Error(information);
            }

            return result;

        }

        /// <summary>
        /// Add unit
        /// </summary>
        /// <param name="unit">
        /// unit
        /// </param>
        /// <returns>
        /// new id
        /// </returns>
        public OperResult AddUnit(SEUnit unit)
        {
            OperResult oper = new OperResult();
            // add log
            log.Debug("Unit--AddUnit(planid=" + unit.PlanId + " unitname=" + unit.UnitName + ")--Start--"
                      + DateTime.Now.ToString());
            string url = host_qihoo + "/group/add";

            // Form fields are campaignId, name and price, plus status and negativeWords when those
            // are set on the unit.
            Dictionary<string, string> args = buildAddUnitParams(unit);

            HTTPBase httpRequest = new HTTPBase();
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpRequest.PostNew(url, args);

            // add log
            log.Debug("Unit--AddUnit(planid=" + unit.PlanId + " unitname=" + unit.UnitName + ")--End--"
                      + DateTime.Now.ToString());

            string information = "[Qihoo.AddUnit] - ResultCode=" + httpRequest.ResultCode.ToString()
                                 + ", QuotaCost=" + httpRequest.QuotaCost.ToString()
                                 + ", QuotaRemain=" + httpRequest.QuotaRemain.ToString();

            if (10000 == httpRequest.ResultCode)
            {
                log.Debug(information);

                oper.Code = AGSTATUS.SUCESS;


                // The new id from the reply is written into the caller's own unit object, which is
                // then returned as Obj; an unparsable reply gives -1. The single add does not
                // update UnitMap.
                unit.UnitId = TransUnitResponse(response);

                //成功的实体对象
                oper.Obj = unit;
            }
            else
            {
                log.Error(information);
                oper.Code = AGSTATUS.FAIL;
                //失败的实体对象
                OperFailure failure = new OperFailure();
                failure.FailureCode = httpRequest.ResultCode;
                failure.FailureMessage = apiInfoService.GetErrorMessge(httpRequest.ResultCode.ToString());
                // The failed unit is attached so the caller can tell which input the error belongs
                // to.
                failure.FailureObj = unit;
                oper.FailureCollection.Add(failure);
            }

            return oper;
        }

        /// <summary>
        /// Add units
        /// </summary>
        /// <param name="units">
        /// units
        /// </param>
        /// <returns>
        /// new ids
        /// </returns>
        public OperResult AddUnit(SEUnit[] units)
        {
            log.Debug("Unit--AddUnit--Start--" + DateTime.Now.ToString());
            OperResult oper = new OperResult();


            try
            {
                string url = host_qihoo + "/group/batchAdd";
                // All units go out as one JSON array string in a single "groups" form field.
                string args = buildUnitParams(units);

                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("groups", args);

                HTTPBase httpRequest = new HTTPBase();
                httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

                string ret = httpRequest.PostNew(url, dic);

                log.Debug("Unit--AddUnit--End--" + DateTime.Now.ToString());

                log.Debug(ret);

                // Maps the reply's groupIdList and Failures onto a QihooResponse; a reply that
                // cannot be read gives empty lists, which ends in FAIL below.
                QihooResponse qRes = TranseQihooResponse(ret);

                if (qRes.AffectedRecords != null)
                {
                    // Returned ids are matched to the input by position: a non-zero id at index i
                    // is written into units[i], and a zero leaves that unit's id unchanged.
                    long[] adIds = qRes.AffectedRecords.ToArray();
                    for (int i = 0; i < units.Length; i++)
                    {
                        if (adIds[i] != 0)
                        {
                            units[i].UnitId = adIds[i];
                        }
                    }

                    // Obj gets a new array that holds the same unit objects, which now carry their
                    // new ids.
                    oper.Obj = units.ToArray();
                    adjustUnitMap(units.ToArray());
                }

                if (qRes.Failures != null && qRes.Failures.Count > 0)
                {
                    oper.FailureCollection = new OperFailureCollection();
                    foreach (var item in qRes.Failures)
                    {
                        OperFailure fail = new OperFailure();
                        // The failing input's position is parsed out of the failure description by
                        // GetFailIndex.
                        int index = GetFailIndex(item.Description);
                        fail.FailureObj = units[index];
                        fail.FailureMessage = apiInfoService.GetErrorMessge(item.Code);
                        fail.FailureCode = item.Code;
                        oper.FailureCollection.Add(fail);
                    }
                }

                // FAIL when no ids came back, PARTIAL_FAIL when ids and failures both came back,
                // SUCESS otherwise.
                if (qRes.AffectedRecords == null || qRes.AffectedRecords.Count == 0)
                {
                    oper.Code = AGSTATUS.FAIL;
                }
                else if (qRes.Failures != null && qRes.Failures.Count > 0)
                {
                    oper.Code = AGSTATUS.PARTIAL_FAIL;
                }
                else
                {
                    oper.Code = AGSTATUS.SUCESS;
                }
            }
            catch (Exception e)
            {
                // Any exception from building, posting or mapping is logged and gives FAIL,
                // keeping whatever Obj or failures were already set.
                SEAPICommons.common.BaseService.log.Error("AddUnit(),batchAddUnit ", e);
                oper.Code = AGSTATUS.FAIL;
            }


            return oper;
        }

        /// <summary>
        /// update units
        /// </summary>
        /// <param name="unit">
        /// unit to update which is set to the standard of baidu api
        /// </param>
        /// <returns>
        /// updated unit id
        /// </returns>
        public OperResult UpdateUnit(SEUnit unit)
        {
            OperResult oper = new OperResult();

            // add log
            log.Debug("Unit--UpdateUnit(id=" + unit.UnitId + ")--Start--" + DateTime.Now.ToString());
            string url = host_qihoo + "/group/update";

            // Only the id and the fields that are set on the unit are sent, so unset fields stay
            // as they are on the server.
            Dictionary<string, string> args = buildUpdateUnitParams(unit);

            HTTPBase httpRequest = new HTTPBase();
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpRequest.PostNew(url, args);

            // Parsed before the result code is checked; an unparsable reply yields -1.
            long result = TransUnitResponse(response);

            // add log
            log.Debug("Unit--UpdateUnit(id=" + unit.UnitId + ")--End--" + DateTime.Now.ToString());

            string information = "[Qihoo.UpdateUnit] -unitId=" + result.ToString()
                                 + ", ResultCode=" + httpRequest.ResultCode.ToString()
                                 + ", QuotaCost=" + httpRequest.QuotaCost.ToString()
                                 + ", QuotaRemain=" + httpRequest.QuotaRemain.ToString();

            if (10000 == httpRequest.ResultCode)
            {
                log.Debug(information);

                oper.Code = AGSTATUS.SUCESS;
                //成功的实体对象
                unit.UnitId = result;
                // On success unit.UnitId is replaced by the id from the reply, and the same object
                // is returned.
                oper.Obj = unit;
            }
            else
            {
                log.Error(information);
                oper.Code = AGSTATUS.FAIL;
                //失败的实体对象
                OperFailure failure = new OperFailure();
                failure.FailureCode = httpRequest.ResultCode;
                failure.FailureMessage = apiInfoService.GetErrorMessge(httpRequest.ResultCode.ToString());
                failure.FailureObj = unit;
                oper.FailureCollection.Add(failure);
            }

            return oper;

        }


        /// <summary>
        /// Reads an input position from a failure description made of exactly three dot-separated
        /// parts, taking the third part, so "a.b.4" gives 4. Any other number of parts gives -1,
        /// and a null description throws inside the try and also gives -1.
        /// </summary>
        public int GetFailIndex(string failContent)
        {
            int failIndex = -1;
            try
            {
                string[] items = failContent.Split('.');
                if (items.Length == 3)
                {
                    string sIndex = items[2];
                    int index = -1;
                    // TryParse sets index to 0 when it fails, so a description like "a.b.x" yields
                    // 0, not -1.
                    int.TryParse(sIndex, out index);
                    failIndex = index;
                }
            }
            catch (Exception)
            {
            }

            return failIndex;
        }


        /// <summary>
        /// Indexes units by UnitId so ids in the batch-update reply can be matched back. For
        /// duplicate ids the first unit is kept and the rest are only logged, and a null array
        /// gives an empty dictionary.
        /// </summary>
        private Dictionary<long, SEUnit> GetUnitDic(SEUnit[] units)
        {
            Dictionary<long, SEUnit> dic = new Dictionary<long, SEUnit>();
            if (units != null)
            {
                foreach (var item in units)
                {
                    if (!dic.ContainsKey(item.UnitId))
                    {
                        dic.Add(item.UnitId, item);
                    }
                    else
                    {
                        log.Info("GetUnitDic:exist same unitid:" + item.UnitId);
                    }
                }
            }
            return dic;
        }

        public OperResult BatchUpdate(SEUnit[] units)
        {
            OperResult oper = new OperResult();
            string url = host_qihoo + "/group/batchUpdate";

            // Built before the request, because both the affected ids and the failures in the
            // reply are resolved through it.
            Dictionary<long, SEUnit> unitDic = GetUnitDic(units);

            // Uses the array overload, which produces a JSON array, not the form dictionary used
            // by the single update.
            string args = buildUpdateUnitParams(units);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("groups", args);

            HTTPBase httpRequest = new HTTPBase();
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string ret = httpRequest.PostNew(url, dic);

            log.Debug(ret);

            // A reply that cannot be read becomes an empty response, which falls through to FAIL
            // below.
            QihooResponse qRes = TranseQihooResponseForUpdate(ret) ?? new QihooResponse();

            if (qRes.AffectedRecords != null)
            {
                List<SEUnit> retList = new List<SEUnit>();

                // Obj lists only the input units whose ids came back; unknown ids are logged and
                // dropped.
                foreach (long adId in qRes.AffectedRecords)
                {
                    if (unitDic.ContainsKey(adId))
                    {
                        retList.Add(unitDic[adId]);
                    }
                    else
                    {
                        log.Info("BatchUpdte:not exist unit in unitDic:" + adId);
                    }
                }
                oper.Obj = retList.ToArray();
            }

            if (qRes.Failures != null && qRes.Failures.Count > 0)
            {
                oper.FailureCollection = new OperFailureCollection();
                foreach (var item in qRes.Failures)
                {
                    OperFailure fail = new OperFailure();
                    // Failures are matched by unit id here, while the batch add matches them by
                    // position. An unmatched failure is still added, without a FailureObj.
                    if (unitDic.ContainsKey(item.Id))
                    {
                        fail.FailureObj = unitDic[item.Id];
                    }
                    else
                    {
                        log.Info("BatchUpdte:not exist unit in unitDic:" + item.Id);
                    }
                    fail.FailureMessage = apiInfoService.GetErrorMessge(item.Code);
                    fail.FailureCode = item.Code;
                    oper.FailureCollection.Add(fail);
                }
            }

            // Same grading as the batch add: no ids gives FAIL, ids plus failures gives
            // PARTIAL_FAIL, otherwise SUCESS.
            if (qRes.AffectedRecords == null || qRes.AffectedRecords.Count == 0)
            {
                oper.Code = AGSTATUS.FAIL;
            }
            else if (qRes.Failures != null && qRes.Failures.Count > 0)
            {
                oper.Code = AGSTATUS.PARTIAL_FAIL;
            }
            else
            {
                oper.Code = AGSTATUS.SUCESS;
            }

            return oper;
        }


        /// <summary>
        /// Reads the batch-add reply through QihooAddUnitResult and copies its groupIdList into
        /// AffectedRecords and its Failures across. If nothing could be read, an empty
        /// QihooResponse with null lists is returned.
        /// </summary>
        private QihooResponse TranseQihooResponse(string response)
        {

            QihooResponse questRes = new QihooResponse();

            QihooAddUnitResult addQRes = ConvertJsonToObj<QihooAddUnitResult>(response);
            if (addQRes != null)
            {
                questRes.AffectedRecords = addQRes.groupIdList;
                questRes.Failures = addQRes.Failures;
            }

            return questRes;

        }

        /// <summary>
        /// The update reply is read straight into QihooResponse and may be null, which BatchUpdate
        /// replaces with an empty response.
        /// </summary>
        private QihooResponse TranseQihooResponseForUpdate(string response)
        {
            return ConvertJsonToObj<QihooResponse>(response);
        }

        /// <summary>
        /// Joins the per-unit JSON objects with commas inside brackets, for example two units give
        /// "[{...},{...}]"; null or empty input returns null.
        /// </summary>
        private string buildUpdateUnitParams(SEUnit[] units)
        {
            if (units == null || units.Length == 0) return null;

            string result = string.Empty;
            string tempStr = string.Empty;

            foreach (SEUnit item in units)
            {
                result = buildBatchUpdateUnitParams(item);
                if (tempStr == string.Empty)
                    tempStr = result;
                else
                    tempStr += "," + result;
            }

            tempStr = string.Format("[{0}]", tempStr);

            return tempStr;
        }

        /// <summary>
        /// Builds one JSON object by hand. The id is always written as a bare number; name is added
        /// only when non-empty, status as "pause" or "enable" only when PauseSpecified, and price
        /// only when specified and above 0. For example id 12, name "Shoes" and price 1.5 give
        /// {"id":12,"name":"Shoes","price":1.50}.
        /// </summary>
        private string buildBatchUpdateUnitParams(SEUnit unit)
        {
            if (unit == null) return string.Empty;

            string retstr = JsonConvert.ToString("id") + ':' + unit.UnitId.ToString();
            if (!string.IsNullOrEmpty(unit.UnitName))
            {
                retstr += "," + JsonConvert.ToString("name") + ':' + JsonConvert.ToString(unit.UnitName);
            }
            if (unit.PauseSpecified)
            {
                retstr += "," + JsonConvert.ToString("status") + ':' + (unit.Pause ? JsonConvert.ToString("pause") : JsonConvert.ToString("enable"));
            }
            if (unit.MaxPriceSpecified && unit.MaxPrice > 0)
            {
                // F2 with the invariant culture always writes a dot and two decimals, so the
                // number stays valid JSON in any locale.
                retstr += "," + JsonConvert.ToString("price") + ':' + unit.MaxPrice.ToString("F2", CultureInfo.InvariantCulture);
            }
            string strNegativeWords = buildNegativeWordsParams(unit);
            if (!string.IsNullOrEmpty(strNegativeWords))
            {
                // The negative-word object is already JSON, so it is inserted raw, not as a
                // string.
                retstr += "," + JsonConvert.ToString("negativeWords") + ':' + strNegativeWords;
            }

            return "{" + retstr + "}";
        }

        /// <summary>
        /// Turns each unit's add form fields into a JSON object whose values are all quoted
        /// strings, for example {"campaignId":"7","name":"Shoes","price":"1.50"}, then wraps the
        /// objects in brackets. Null or empty input returns null.
        /// </summary>
        private string buildUnitParams(SEUnit[] units)
        {

            if (units == null || units.Length == 0) return null;

            string result = string.Empty;

            foreach (SEUnit item in units)
            {
                string str = string.Empty;
                Dictionary<string, string> dic = buildAddUnitParams(item);
                // Every value is written as an escaped JSON string, except the negativeWords JSON
                // produced by buildNegativeWordsParams, which is inserted as a raw object.
                str += "{";
                foreach (KeyValuePair<string, string> pair in dic)
                {
                    str += JsonConvert.ToString(pair.Key) + ":" + (pair.Key == "negativeWords" ? pair.Value : JsonConvert.ToString(pair.Value)) + ",";
                }

                str = str.TrimEnd(',');
                str += "}";

                if (str != null)
                {
                    result += str + ",";
                }
            }

            result = result.TrimEnd(',');

            if (!string.IsNullOrEmpty(result))
            {
                result = "[" + result + "]";
            }

            return result;

        }

        /// <summary>
        /// Update units
        /// </summary>
        /// <param name="unit">
        /// units to update which is set to the standard of baidu api
        /// </param>
        /// <returns>
        /// updated unit ids
        /// </returns>
        public OperResult UpdateUnit(SEUnit[] unit)
        {

            // add log
            log.Debug("Unit--UpdateUnit--Start--" + DateTime.Now.ToString());

            // Delegates to BatchUpdate, which has no try/catch, so exceptions from the request
            // reach the caller.
            OperResult oper = BatchUpdate(unit);

            // add log
            log.Debug("Unit--UpdateUnit--End--" + DateTime.Now.ToString());

            return oper;
        }

        /// <summary>
        /// Delete units
        /// </summary>
        /// <param name="unit">
        /// units to delete include ids seted in unit objects
        /// </param>
        /// <returns>
        /// deleted ids
        /// </returns>
        public OperResult DeleteUnit(SEUnit[] unit)
        {

            // add log
            log.Debug("Unit--DeleteUnit--Start--" + DateTime.Now.ToString());

            OperResult oper = new OperResult();

            List<SEUnit> result = new List<SEUnit>();
            string strFailStr = "";
            OperResult operRes = null;

            // Sends one delete request per unit and collects the outcome of each.
            for (int i = 0; i < unit.Length; i++)
            {

                operRes = DeleteUnit(unit[i].UnitId);

                if (operRes.Code == AGSTATUS.SUCESS)
                {
                    result.Add(unit[i]);
                }
                else
                {
                    // Failure messages are joined with no separator into Message. The single
                    // delete leaves FailureObj unset, so the unit is attached here.
                    strFailStr = strFailStr + operRes.FailureCollection[0].FailureMessage;
                    operRes.FailureCollection[0].FailureObj = unit[i];
                    oper.FailureCollection.Add(operRes.FailureCollection[0]);
                }

            }

            // add log
            log.Debug("Unit--DeleteUnit--End--" + DateTime.Now.ToString());

            // Grading by count: all deleted gives SUCESS, some gives PARTIAL_FAIL, none gives
            // FAIL. An empty input gives SUCESS with an empty Obj because 0 equals 0.
            if (unit.Length == result.Count)
            {
                oper.Code = AGSTATUS.SUCESS;
                oper.Obj = result.ToArray();
            }
            else if (result.Count > 0)
            {
                oper.Code = AGSTATUS.PARTIAL_FAIL;
                oper.Obj = result.ToArray();
            }
            else
            {
                oper.Code = AGSTATUS.FAIL;
            }
            oper.Message = strFailStr;
            return oper;

        }

        /// <summary>
        /// Delete unit
        /// </summary>
        /// <param name="id">
        /// id to delete
        /// </param>
        /// <returns>
        /// operation result, holding the deleted id in Ivalue on success
        /// </returns>
        private OperResult DeleteUnit(long id)
        {
            OperResult oper = new OperResult();

            // add log
            log.Debug("Unit--DeleteUnit(id=" + id + ")--Start--" + DateTime.Now.ToString());

            string url = host_qihoo + "/group/deleteById";

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("id", id.ToString());

            HTTPBase httpRequest = new HTTPBase();
            httpRequest.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpRequest.PostNew(url, args);

            // The affected-record count is parsed from the reply, but success below is decided by
            // ResultCode.
            int result = TransDeleteUnitResponse(response);

            // add log
            log.Debug("Unit--DeleteUnit(id=" + id + ")--End--" + DateTime.Now.ToString());

            string information = "[Qihoo.DeleteUnit] - ResultCode=" + httpRequest.ResultCode.ToString()
                                      + ", QuotaCost=" + httpRequest.QuotaCost.ToString()
                                      + ", QuotaRemain=" + httpRequest.QuotaRemain.ToString();
            if (10000 == httpRequest.ResultCode)
            {
                log.Debug(information);
                oper.Code = AGSTATUS.SUCESS;
                // On success Ivalue holds the requested id, not a value taken from the reply.
                oper.Ivalue = id;
            }
            else
            {
                log.Error(information);
                oper.Code = AGSTATUS.FAIL;
                OperFailure failure = new OperFailure();
                failure.FailureCode = httpRequest.ResultCode;
                failure.FailureMessage = apiInfoService.GetErrorMessge(httpRequest.ResultCode.ToString());
                oper.FailureCollection.Add(failure);
            }

            return oper;

        }

        /// <summary>
        /// Get unit id by name and planid
        /// </summary>
        /// <param name="planId">
        /// plan id
        /// </param>
        /// <param name="unitName">
        /// unit name
        /// </param>
        /// <returns>
        /// unit id
        /// </returns>
        public long GetUnitIdByName(long planId, string unitName)
        {
            // A cache lookup only, with no request. It returns 0 unless GetUnitById or the batch
            // add has already stored this plan and name; the name is matched lower-cased and
            // trimmed through buildKey.
            long unitId = 0;

            string key = buildKey(planId, unitName);
            if (_unitMap.ContainsKey(key))
            {
                _unitMap.TryGetValue(key, out unitId);
                return unitId;
            }

            return 0;
        }



        #endregion

        #region -------------Private Methods-------------
        private long[] TransResponseToIdList(string response)
        {
            List<long> unitIdList = new List<long>();

            // Reads the groupIdList reply of the id-list call.
            QihooUnitIDList questRes = ConvertJsonToObj<QihooUnitIDList>(response);
            if (questRes != null)
            {
                unitIdList = questRes.groupIdList;
            }

            // An empty id list is returned as null, not as an empty array, and callers check for
            // null. If groupIdList is missing, unitIdList becomes null and null is returned.
            if (unitIdList != null && unitIdList.Count > 0)
            {
                return unitIdList.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the id from the reply, or -1 when ConvertJsonToObj returns null.
        /// </summary>
        private long TransUnitResponse(string response)
        {
            long unitId = -1;

            QihooAddUnitRes questRes = ConvertJsonToObj<QihooAddUnitRes>(response);
            if (questRes != null)
            {
                unitId = questRes.id;
            }

            return unitId;
        }

        /// <summary>
        /// Returns the affectedRecords count from the delete reply, or -1 when it cannot be read.
        /// </summary>
        private int TransDeleteUnitResponse(string response)
        {
            int unitId = -1;

            QihooDelResult questRes = ConvertJsonToObj<QihooDelResult>(response);
            if (questRes != null)
            {
                unitId = questRes.affectedRecords;
            }

            return unitId;
        }

        /// <summary>
        /// Maps each group record to an SEUnit. The negative-word strings are trimmed and split on
        /// commas with empty entries dropped, so "a,,b " gives ["a","b"], while "a, b" keeps " b"
        /// with its space. Pause is true only for status "pause", and an unreadable reply gives an
        /// empty list.
        /// </summary>
        private List<SEUnit> TransUnitInfoResponse(string response)
        {
            List<SEUnit> units = new List<SEUnit>();

            QihooUnitList questRes = ConvertJsonToObj<QihooUnitList>(response);
            if (questRes != null)
            {
                List<QihooUnit> uList = questRes.groupList;

                foreach (QihooUnit q in uList)
                {
                    SEUnit nunit = new SEUnit();

                    nunit.UnitId = q.id;
                    nunit.PlanId = q.campaignId;
                    nunit.UnitName = q.name;
                    nunit.MaxPrice = q.price;
                    string[] negativeWords =
                        q.negativeWords.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    nunit.NegativeWords = negativeWords;
                    string[] exactNegativeWords =
                        q.exactNegativeWords.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    nunit.ExactNegativeWords = exactNegativeWords;

                    nunit.Pause = (q.status == "pause");

                    units.Add(nunit);

                }
            }

            return units;
        }

        /// <summary>
        /// Form fields for the single add, also reused by buildUnitParams. Unlike update,
        /// campaignId, name and price are always sent, even a price of 0, written as "0.00" with F2
        /// and the invariant culture.
        /// </summary>
        private Dictionary<string, string> buildAddUnitParams(SEUnit unit)
        {
            if (unit == null) return null;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("campaignId", unit.PlanId.ToString());
            dic.Add("name", unit.UnitName);
            dic.Add("price", unit.MaxPrice.ToString("F2", CultureInfo.InvariantCulture));

            if (unit.PauseSpecified)
            {
                dic.Add("status", unit.Pause ? "pause" : "enable");
            }

            string strNegativeWords = buildNegativeWordsParams(unit);
            if (!string.IsNullOrEmpty(strNegativeWords))
            {
                dic.Add("negativeWords", strNegativeWords);
            }

            return dic;
        }

        /// <summary>
        /// Returns an empty string unless NegativeWordsSpecified, so callers can leave the field
        /// out. Otherwise both keys are written and an empty list becomes null: words {"a","b"}
        /// with no exact words give {"phrase":["a","b"],"exact":null}. Each word is put between
        /// quotes exactly as given.
        /// </summary>
        private string buildNegativeWordsParams(SEUnit unit)
        {
            string negative = string.Empty;
            if (unit.NegativeWordsSpecified)
            {
                if (unit.NegativeWords != null && unit.NegativeWords.Length != 0)
                {
                    negative += "\"phrase\":[";

                    foreach (string item in unit.NegativeWords)
                    {
                        negative += "\"" + item + "\",";
                    }

                    negative = negative.TrimEnd(',');
                    negative += "]";
                }
                else
                {
                    negative += "\"phrase\":null";
                }

                if (unit.ExactNegativeWords != null && unit.ExactNegativeWords.Length != 0)
                {
                    if (!string.IsNullOrEmpty(negative)) negative += ",";
                    negative += "\"exact\":[";

                    foreach (string item in unit.ExactNegativeWords)
                    {
                        negative += "\"" + item + "\",";
                    }

                    negative = negative.TrimEnd(',');
                    negative += "]";
                }
                else
                {
                    if (!string.IsNullOrEmpty(negative)) negative += ",";
                    negative += "\"exact\":null";
                }
            }
            if (!string.IsNullOrEmpty(negative))
            {
                negative = "{" + negative + "}";
            }
            return negative;
        }

        /// <summary>
        /// Form fields for the single update, following the same inclusion rules as
        /// buildBatchUpdateUnitParams but with every value sent as a form string.
        /// </summary>
        private Dictionary<string, string> buildUpdateUnitParams(SEUnit unit)
        {
            if (unit == null) return null;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("id", unit.UnitId.ToString());

            if (!string.IsNullOrEmpty(unit.UnitName))
            {
                dic.Add("name", unit.UnitName);
            }
            if (unit.PauseSpecified)
            {
                dic.Add("status", unit.Pause ? "pause" : "enable");
            }
            if (unit.MaxPriceSpecified && unit.MaxPrice > 0)
            {
                dic.Add("price", unit.MaxPrice.ToString("F2", CultureInfo.InvariantCulture));
            }

            string strNegativeWords = buildNegativeWordsParams(unit);
            if (!string.IsNullOrEmpty(strNegativeWords))
            {
                dic.Add("negativeWords", strNegativeWords);
            }
            return dic;
        }

        /// <summary>
        /// Cache key of plan id, underscore and the lower-cased, trimmed name, for example 42 and "
        /// Brand " give "42_brand".
        /// </summary>
        private string buildKey(long planid, string unitname)
        {
            return planid.ToString() + '_' + unitname.ToLower().Trim();
        }

        private void adjustPlanMap(long planId)
        {
            // Each plan is recorded once, and ids of zero or below are ignored.
            if (!_planMap.ContainsKey(planId) && planId > 0)
            {
                _planMap.Add(planId, planId);
            }
        }

        private void adjustUnitMap(SEUnit[] uns)
        {
            foreach (SEUnit item in uns)
            {
                // Only the first id seen for a key is stored; ids of 0 or below, such as -1 from
                // an unreadable reply, are never cached.
                if (!_unitMap.ContainsKey(buildKey(item.PlanId, item.UnitName)) && item.UnitId > 0)
                {
                    _unitMap.Add(buildKey(item.PlanId, item.UnitName), item.UnitId);
                }
            }
        }
        #endregion

    }

    #region Class--Qihoo Unitlist

    /// <summary>
    /// Reply of the batch add: new ids in input order plus failure entries.
    /// </summary>
    public class QihooAddUnitResult
    {
        public List<QihooFailureItem> Failures { get; set; }
        public List<long> groupIdList { get; set; }
    }

    /// <summary>
    /// Reply of getInfoByIdList, holding the full group records.
    /// </summary>
    public class QihooUnitList
    {
        public List<QihooUnit> groupList { get; set; }
    }

    /// <summary>
    /// Reply of getIdListByCampaignId, holding only ids.
    /// </summary>
    public class QihooUnitIDList
    {
        public List<long> groupIdList { get; set; }
    }

    /// <summary>
    /// Reply of the single add and update, carrying the group id.
    /// </summary>
    public class QihooAddUnitRes
    {
        public long id { get; set; }
    }

    /// <summary>
    /// One group record as returned by getInfoByIdList; property names mirror the reply's keys.
    /// </summary>
    public class QihooUnit
    {
        public string addTime { get; set; }

        public long campaignId { get; set; }

        /// <summary>
        /// Comma-separated text that TransUnitInfoResponse splits into ExactNegativeWords.
        /// </summary>
        public string exactNegativeWords { get; set; }

        public string ext_info { get; set; }

        public string group_ext_info { get; set; }

        public long id { get; set; }

        public string monitor_code { get; set; }

        public string name { get; set; }

        /// <summary>
        /// Comma-separated text that TransUnitInfoResponse splits into NegativeWords.
        /// </summary>
        public string negativeWords { get; set; }

        public string package_ext_info { get; set; }

        public string package_id { get; set; }

        public string package_name { get; set; }

        public int plan_status { get; set; }

        public double price { get; set; }

        public int quantity { get; set; }

        /// <summary>
        /// TransUnitInfoResponse sets Pause only when this is exactly "pause".
        /// </summary>
        public string status { get; set; }

        public string updateTime { get; set; }
    }

    #endregion
}
