/*
 * Wraps the Shenma creative endpoints. It builds JSON request fragments from SECreative objects,
 * sends them through ShenmaHTTPBase with the shared auth header, and turns the JSON replies into
 * SECreative arrays or OperResult values. Every request first looks up a creative template id
 * through CreativeTemplateUtil, and the request builders return null when that id is -1. Creatives
 * read back from add, update and lookup responses are recorded in _creativeMap under two key
 * forms, so the title lookups can resolve ids without a request. These caches persist across calls
 * on one instance until ClearCache runs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SEAPICommons.API.shenma
{
    public partial class ShenmaCreativeService : ShenmaBaseService, ICreativeService
    {
        /// <summary>
        /// The auth header given to the constructor; every ShenmaHTTPBase and CreativeTemplateUtil
        /// built here receives this same object.
        /// </summary>
        private readonly SEAuthHeader _header;
        IAPIInfoService apiInfoService = null;//apiInfo

        /// <summary>
        /// key：unitId
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Key：key值标识：unitId_creativeTitle; value：creativeId
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string, long>();


        /// <summary>
        /// 初始化推广信息.
        /// </summary>
        /// <param name="seheader">API头部对象</param>
        public ShenmaCreativeService(SEAuthHeader seheader)
        {
            _header = seheader;
        }


        /// <summary>
        /// 获得或设置推广单元缓存
        /// </summary>
        /// <returns>Dictionary{long, long}</returns>
        public Dictionary<long, long> UnitMap
        {
            // Key and value are both the unit id, so the map works as a set of units whose
            // creatives were fetched by GetCreativeByAdgroupId.
            get { return _unitMap; }
            // The setter stores the reference itself, so later cache writes and ClearCache act
            // directly on the caller's dictionary.
            set { _unitMap = value; }
        }

        /// <summary>
        /// 获得或设置创意缓存
        /// </summary>
        /// <returns>Dictionary{string, long}</returns>
        public Dictionary<string, long> CreativeMap
        {
            // Holds two key forms side by side: unitId_title from the two-argument buildKey and
            // unitId_title_description1 from the three-argument one, each mapped to a creativeId.
            get { return _creativeMap; }
            // An assigned dictionary is shared with this instance, and AdjustCreativeMap and
            // AdjustCreativeMapNew add into it directly.
            set { _creativeMap = value; }
        }

        public void ClearCache()
        { // 主要用于销毁一个账号的创意报告访问句柄的时候
            // Clears the current dictionaries in place, so any reference obtained earlier from
            // UnitMap or CreativeMap also becomes empty.
            _unitMap.Clear();
            _creativeMap.Clear();
        }
        /// <summary>
        /// Returns 0 when no creative with that unit and title has been cached, and a null title
        /// throws in buildKey. Matching ignores case and surrounding spaces, e.g. unit 7 with "
        /// Shoes" finds the key "7_shoes".
        /// </summary>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            // This builds the two-part key that AdjustCreativeMap stores for ads cached after add,
            // update or lookup.
            string key = buildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                long value;
                _creativeMap.TryGetValue(key, out value);
                return value;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup on the three-part key, returning 0 when absent, so callers must treat 0 as
        /// not found. Both title and description1 must be non-null.
        /// </summary>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long value = 0;
            // This key matches the one written by AdjustCreativeMapNew, so ads cached after add,
            // update or lookup are found here.
            string key = buildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out value);
                return value;
            }
            else
            {
                return 0;
            }
        }


        public OperResult CopyCreative(long[] unitID, long[] creativeID)
        {
            return new OperResult();
        }

        public OperResult ReplaceCreative(long[] creativeIDs, long creativeID)
        {
            return new OperResult();
        }

        public OperResult setCreativeStatus(SEStatus[] seStatusType)
        {
            return new OperResult();
        }

        /// <summary>
        /// Ids of zero or below are not recorded, and an id already present is left alone.
        /// </summary>
        private void AdjustUnitMap(long unitId)
        {
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }
        /// <summary>
        /// Because of the ContainsKey check, an existing key keeps its first creativeId, so a later
        /// creative with the same unit and title does not replace it. Creatives with id 0 or below
        /// are skipped.
        /// </summary>
        private void AdjustCreativeMap(SECreative[] creatives)
        {
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    if (!_creativeMap.ContainsKey(buildKey(creative.AdgroupId, creative.Title)))
                    {
                        _creativeMap.Add(buildKey(creative.AdgroupId, creative.Title), creative.CreativeId);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the three-part key first, then calls AdjustCreativeMap so the same creatives are
        /// also found by title alone. Example: unit 5, title "Ab", description "Cd", id 99 adds
        /// "5_" + ToDBC("ab") + "_" + ToDBC("cd") → 99 and "5_ab" → 99.
        /// </summary>
        private void AdjustCreativeMapNew(SECreative[] creatives)
        {
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    string tmpKey = buildKey(creative.AdgroupId, creative.Title, creative.Description1);

                    if (!_creativeMap.ContainsKey(tmpKey))
                    {
                        _creativeMap.Add(tmpKey, creative.CreativeId);
                    }
                }
            }
            AdjustCreativeMap(creatives);
        }
        /// <summary>
        /// The title must be non-null. Example: unit 12 and " Red Shoes " give "12_red shoes".
        /// </summary>
        private string buildKey(long unitid, string creative)
        {
            // This key omits ToDBC and the description. AdjustCreativeMap stores keys of this form.
            return unitid.ToString() + "_" + creative.ToLower().Trim();
        }

        //转化个角构建缓存的key值
        private string buildKey(long unitid, string title, string description1)
        {
            // Title and description are lowercased and trimmed before StringUtil.ToDBC, and the
            // three parts are joined with underscores.
            return unitid.ToString() + "_" + StringUtil.ToDBC(title.ToLower().Trim()) + "_" + StringUtil.ToDBC(description1.ToLower().Trim());
        }

        /// <summary>
        /// Wraps the single creative in a one-element array, so any FailureObj that AddCreative
        /// sets is this creative.
        /// </summary>
        public OperResult AddCreative(SECreative creative)
        {
            return AddCreative(new SECreative[1] { creative });
        }

        /// <summary>
        /// Sends all creatives in one request. Only creatives that the response returns with a
        /// positive id land in opr.Obj and in the cache, whatever the header status.
        /// </summary>
        public OperResult AddCreative(SECreative[] creatives)
        {
            OperResult opr = new OperResult();

            try
            {
                log.Debug("Creative--AddCreative--Start--");
                // The template id is fetched on every call. If it comes back as -1,
                // GetAddCreatives yields a null body.
                int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
                // The body is a "creatives" property fragment without enclosing braces. Each entry
                // carries its own adgroupId, creativeTemplateId, pause and optional
                // creativeContent.
                var http = new ShenmaHTTPBase() { Header = _header, Body = GetAddCreatives(creatives, tId) };
                // A failing Post or a non-JSON reply surfaces as an exception, which is logged
                // below and marks the result as failed.
                var res = http.Post(addTemplateCreativeUrl);

                string log_s = "[shenma.AddCreative] - response=" + res;
                log.Debug(log_s);
                log.Debug("Creative--AddCreative--End--");
                string failstr = "";
                ShenmaResponse jresponse = getResponseObjByJson(res);
                ShenmaHeader head = jresponse.header;
                // The body is read before the status is checked. A response without a
                // "creatives" array is treated as an empty list, so the status and failures below
                // are still handled.
                var arr = new JArray();
                try
                {
                    arr = (JArray)JsonConvert.DeserializeObject(jresponse.body["creatives"].ToString());
                }
                catch (Exception ex)
                {
                    log.Debug("AddCreative() response has no creatives array: " + ex.Message);
                }

                var retList = new List<SECreative>();
                SECreative addCreative = null;
                // TransCreative returns null for entries without a parseable id or without all
                // four content fields, and those entries are dropped.
                for (int j = 0; j < arr.Count; j++)
                {
                    addCreative = TransCreative(arr[j]);
                    if (addCreative != null && addCreative.CreativeId > 0)
                    {
                        retList.Add(addCreative);
                    }
                }
                // Caching happens before the status check, so creatives that succeeded in a
                // partially failed batch are still cached.
                if (retList != null && retList.Count > 0)
                {
                    AdjustCreativeMapNew(retList.ToArray());
                }
                // With status 0, FailureCollection is left untouched. Header failures are read
                // only for a non-zero status.
                if (head.status == 0)
                {
                    opr.Code = AGSTATUS.SUCESS;
                    opr.Obj = retList.ToArray();
                }
                else
                {
                    opr.Obj = retList.ToArray();
                    if (head.failures != null && head.failures.Length > 0)
                    {
                        foreach (var failure in head.failures)
                        {
                            if (!string.IsNullOrEmpty(failstr))
                                failstr += "|";

                            failstr += failure.message;
                            var fail = new OperFailure();
                            fail.FailureCode = failure.code;
                            fail.FailureMessage = failure.message;
                            // Worked example: content "body.creatives[2].title" splits into three
                            // parts, and the middle part becomes "2" after stripping, so index 2
                            // is used. Content with two parts or fewer, or a non-numeric middle
                            // part, gives -1, and the failure is added without FailureObj.
                            string[] tmpV = failure.content.Split('.');
                            string tmpId = tmpV != null && tmpV.Length > 2 ? tmpV[1].Replace("creatives", "").Replace("[", "").Replace("]", "").Trim() : "";
                            int tmpIndex = -1;
                            if (!int.TryParse(tmpId, out tmpIndex))
                                tmpIndex = -1;

                            if (tmpIndex > -1)
                            {
                                // The parsed index points into the caller's input array, not the
                                // response array. An index at or past the input length throws, and
                                // the outer catch marks opr as failed.
                                fail.FailureObj = creatives[tmpIndex];
                            }
                            opr.FailureCollection.Add(fail);
                        }
                    }
                    // Status 1 maps to AGSTATUS 1 (PARTIAL_FAIL) and any other non-zero status
                    // maps to AGSTATUS 2 (FAIL).
                    opr.Code = (AGSTATUS)(head.status == 1 ? 1 : 2);
                }
            }
            catch (Exception e)
            {
                log.Error("AddCreative() errors.", e);
                // Any exception, including one from the template lookup or from parsing the reply,
                // ends here, and opr.Obj may stay unset.
                opr.Code = AGSTATUS.FAIL;
            }
            return opr;
        }

        public OperResult UpdateCreative(SECreative creative)
        {
            return UpdateCreative(new SECreative[1] { creative });
        }

        /// <summary>
        /// Unlike AddCreative, this parses the reply directly as JObject, and header failures are
        /// turned into OperFailure entries by GetFailures.
        /// </summary>
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            OperResult opr = new OperResult();

            try
            {
                log.Debug("Creative--UpdateCreative--Start--");
                int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
                var http = new ShenmaHTTPBase() { Header = _header, Body = GetUpdateCreatives(creatives, tId) };
                var res = http.Post(updateTemplateCreativeUrl);

                string log_s = "[shenma.UpdateCreative] - response=" + res;
                log.Debug(log_s);
                log.Debug("Creative--UpdateCreative--End--");

                // A missing header, status, body or failures field makes ToString run on null and
                // throws into the catch below.
                var jresponse = (JObject)JsonConvert.DeserializeObject(res);
                ///获取头信息
                var header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());
                int status = 0; int.TryParse(header["status"].ToString(), out status);
                // The raw status is cast first, so it stands as the result code unless a later
                // branch replaces it.
                opr.Code = (AGSTATUS)status;
                if (status == 0 || status == 1)
                {
                    var bodys = (JObject)JsonConvert.DeserializeObject(jresponse["body"].ToString());
                    var creativesArr = (JArray)JsonConvert.DeserializeObject(bodys["creatives"].ToString());

                    int cLen = creativesArr.Count;
                    if (cLen != 0)
                    {
                        var retList = new List<SECreative>();
                        SECreative updateCreative = null;
                        for (int j = 0; j < cLen; j++)
                        {
                            // This overload returns the caller's own object whose CreativeId
                            // matches, so Obj holds the input instances. Caching then uses their
                            // Title and Description1 rather than the response content. Response
                            // ids that are not in the input are dropped.
                            updateCreative = TransCreative(creativesArr[j], creatives);
                            if (updateCreative == null)
                                continue;

                            retList.Add(updateCreative);
                        }
                        var retCreatives = retList.ToArray();
                        if (retCreatives.Length > 0)
                        {
                            AdjustCreativeMapNew(retCreatives);
                        }
                        opr.Obj = retCreatives;
                        // Failures are read from the header even on status 0. GetFailures receives
                        // the input array so each failure can be tied back to a creative.
                        var failureArr = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                        opr.FailureCollection = GetFailures<SECreative>(failureArr, creatives);
                        
                        //如果不是全部成功 有一个失败的时候就认为时部分成功
                        opr.Code = (AGSTATUS)(status == 1 ? 1 : 0);
                    }
                }
                else
                {//全部更新失败
                    // For any status other than 0 or 1, Obj stays unset and only the failures are
                    // reported.
                    var failureArr = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                    opr.FailureCollection = GetFailures<SECreative>(failureArr, creatives);
                    opr.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception e)
            {
                // The catch only logs, so Code keeps the last value assigned before the exception:
                // either the cast status or the OperResult default.
                log.Error("UpdateCreative() errors.", e);
            }
            return opr;
        }

        /// <summary>
        /// Builds its body from the creative ids alone, and nothing in this method removes cache
        /// entries for the deleted creatives.
        /// </summary>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            OperResult opr = new OperResult();

            try
            {
                log.Debug("Creative--DeleteCreative--Start--");
                int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
                var http = new ShenmaHTTPBase() { Header = _header, Body = GetDeleteCreatives(creatives, tId) };
                // Sent with Delete rather than Post. The body carries only the creativeIds list
                // and the template id.
                var res = http.Delete(deleteTemplateCreativeUrl);

                string log_s = "[shenma.DeleteCreative] - response=" + res;
                log.Debug(log_s);
                log.Debug("Creative--DeleteCreative--End--");
                if (!string.IsNullOrEmpty(res))
                {
                    var jresponse = (JObject)JsonConvert.DeserializeObject(res);
                    ///获取头信息
                    var header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());
                    int status = 0; int.TryParse(header["status"].ToString(), out status);
                    opr.Code = (AGSTATUS)status;
                    if (status == 0 || status == 1)
                    {
                        // Obj is the whole input array even on status 1, so callers must check
                        // FailureCollection to see which deletions failed.
                        opr.Obj = creatives;
                        if (status == 1)
                        {
                            // Failures are parsed only for status 1, and a status 0 reply leaves
                            // FailureCollection as created.
                            var failureArr = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                            opr.FailureCollection = GetFailures<SECreative>(failureArr, creatives);
                        }
                    }
                    else
                    {//全部删除失败
                        var failureArr = (JArray)JsonConvert.DeserializeObject(header["failures"].ToString());
                        opr.FailureCollection = GetFailures<SECreative>(failureArr, creatives);
                        opr.Obj = creatives;
                        opr.Code = AGSTATUS.FAIL;
                    }
                }
                else
                {
                    // An empty response counts as total failure, as does an exception.
                    opr.Code = AGSTATUS.FAIL;
                }
            }
            catch (Exception e)
            {
                log.Error("DeleteCreative() errors.", e);
                opr.Code = AGSTATUS.FAIL;
            }
            return opr;
        }

        /// <summary>
        /// There is no try/catch here, so a failed request or a malformed reply propagates to the
        /// caller. Null means an empty reply, an error status or an empty creatives array. An empty
        /// array means every returned entry failed conversion.
        /// </summary>
        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            log.Debug("Creative--GetCreativeByCreativeId--Start--");
            int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
            // GetCreatives returns null for a null or empty ids array, or for a template id of -1.
            var http = new ShenmaHTTPBase() { Header = _header, Body = GetCreatives(ids, tId) };
            var res = http.Post(getTemplateCreativeUrl);
            log.Debug("Creative--GetCreativeByCreativeId--End--");
            string log_s = "[shenma.GetCreativeByCreativeId] - response=" + res;
            log.Debug(log_s);
            if (!string.IsNullOrEmpty(res))
            {
                var jresponse = (JObject)JsonConvert.DeserializeObject(res);
                ///获取头信息
                var header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());
                int status = 0; int.TryParse(header["status"].ToString(), out status);

                if (status == 0 || status == 1)
                {
                    var bodys = (JObject)JsonConvert.DeserializeObject(jresponse["body"].ToString());
                    var creativesArr = (JArray)JsonConvert.DeserializeObject(bodys["creatives"].ToString());

                    int cLen = creativesArr.Count;
                    if (cLen != 0)
                    {
                        var retList = new List<SECreative>();
                        SECreative retCreative = null;
                        for (int j = 0; j < cLen; j++)
                        {
                            retCreative = TransCreative(creativesArr[j]);
                            if (retCreative == null)
                                continue;

                            retList.Add(retCreative);
                        }
                        var retCreatives = retList.ToArray();
                        if (retCreatives.Length > 0)
                        {
                            // Caches the creatives that were read so later title lookups resolve
                            // without a request.
                            AdjustCreativeMapNew(retCreatives);
                        }
                        return retCreatives;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a one-element adgroupIds list, so only the first entry of groupCreatives is read.
        /// Returns null on an error status, when groupCreatives is missing or empty, or when its
        /// first creatives array is empty. Exceptions propagate.
        /// </summary>
        public SECreative[] GetCreativeByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeByAdgroupId--Start--");
            int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
            var http = new ShenmaHTTPBase() { Header = _header, Body = GetCreativesByAdgroupIds(new List<long>() { adgroupId }, tId) };
            var res = http.Post(getTemplateCreativeByAdgroupIdsUrl);
            string log_s = "[shenma.GetCreativeByAdgroupId] - response=" + res;
            log.Debug(log_s);
            log.Debug("Creative--GetCreativeByAdgroupId--End--");
            if (!string.IsNullOrEmpty(res))
            {
                var jresponse = (JObject)JsonConvert.DeserializeObject(res);
                ///获取头信息
                var header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());
                int status = 0; int.TryParse(header["status"].ToString(), out status);

                if (status == 0 || status == 1)
                {
                    var bodys = (JObject)JsonConvert.DeserializeObject(jresponse["body"].ToString());
                    var groupCreativesAll = (JToken)bodys["groupCreatives"];
                    if (groupCreativesAll != null)
                    {
                        var groupCreatives = (JArray)JsonConvert.DeserializeObject(groupCreativesAll.ToString());
                        int gcLen = groupCreatives.Count;
                        if (gcLen != 0)
                        {
                            var creativesArr = (JArray)JsonConvert.DeserializeObject(groupCreatives[0]["creatives"].ToString());
                            int cLen = creativesArr.Count;
                            if (cLen != 0)
                            {
                                var retList = new List<SECreative>();
                                SECreative retCreative = null;
                                for (int j = 0; j < cLen; j++)
                                {
                                    retCreative = TransCreative(creativesArr[j]);
                                    if (retCreative == null)
                                        continue;

                                    retList.Add(retCreative);
                                }
                                // The unit is recorded whenever the response lists at least one
                                // creative for it, even if none of them convert.
                                AdjustUnitMap(adgroupId);
                                var retCreatives = retList.ToArray();
                                if (retCreatives.Length > 0)
                                {
                                    AdjustCreativeMapNew(retCreatives);
                                }
                                return retCreatives;
                            }
                            return null;
                        }
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads ids only from body.groupCreativeIds[0].groupCreativeIds, a nested array with the
        /// same name, and nothing is cached.
        /// </summary>
        public long[] GetCreativeIdByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeIdByAdgroupId--Start--");
            int tId = (new CreativeTemplateUtil(_header)).GetCreativeTemplateId("普通创意");
            var http = new ShenmaHTTPBase() { Header = _header, Body = GetCreativesByAdgroupIds(new List<long>() { adgroupId }, tId) };
            var res = http.Post(getTemplateCreativeIdByAdgroupIdsUrl);
            string log_s = "[shenma.GetCreativeIdByAdgroupId] - response=" + res;
            log.Debug(log_s);
            log.Debug("Creative--GetCreativeIdByAdgroupId--End--");
            if (!string.IsNullOrEmpty(res))
            {
                var jresponse = (JObject)JsonConvert.DeserializeObject(res);
                ///获取头信息
                var header = (JObject)JsonConvert.DeserializeObject(jresponse["header"].ToString());
                int status = 0; int.TryParse(header["status"].ToString(), out status);
                if (status == 0 || status == 1)
                {
                    var bodys = (JObject)JsonConvert.DeserializeObject(jresponse["body"].ToString());
                    var groupCreativeIds = (JArray)JsonConvert.DeserializeObject(bodys["groupCreativeIds"].ToString());
                    int gcLen = groupCreativeIds.Count;
                    if (gcLen != 0)
                    {
                        var resCreativeIds = (JArray)JsonConvert.DeserializeObject(groupCreativeIds[0]["groupCreativeIds"].ToString());
                        int cLen = resCreativeIds.Count;
                        if (cLen != 0)
                        {
                            var retIds = new List<long>();
                            for (int j = 0; j < cLen; j++)
                            {
                                long cId = 0;
                                // Unparseable or non-positive ids are skipped, e.g. [12, "x", 0]
                                // gives [12].
                                long.TryParse(resCreativeIds[j].ToString(), out cId);
                                if (cId <= 0)
                                    continue;

                                retIds.Add(cId);
                            }
                            // Can return an empty array when every id was skipped. Null covers the
                            // other empty or error cases.
                            return retIds.ToArray();
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a property fragment such as "creatives":[{...}], not a full object. No top-level
        /// creativeTemplateId is written, unlike the update and delete bodies.
        /// </summary>
        private string GetAddCreatives(ICollection<SECreative> creatives, int templateId)
        {
            if (creatives == null || creatives.Count == 0 || templateId == -1)
                return null;
            // Select is lazy and runs inside SerializeObject below. A null element in creatives
            // serializes as null, because GetAddCreative returns null for it.
            var crs = creatives.Select(creative => GetAddCreative(creative, templateId));
            return string.Format("\"creatives\":{0}",
               JsonConvert.SerializeObject(crs));
        }
        private string GetUpdateCreatives(ICollection<SECreative> creatives, int templateId)
        {
            if (creatives == null || creatives.Count == 0 || templateId == -1)
                return null;
            var crs = creatives.Select(creative => GetUpdateCreative(creative, templateId));
            // The template id appears both at the top level and inside each entry.
            return string.Format("\"creatives\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(crs), templateId);
        }

        private string GetDeleteCreatives(ICollection<SECreative> creatives, int templateId)
        {
            if (creatives == null || creatives.Count == 0 || templateId == -1)
                return null;
            // Only the ids are sent, and the other fields of each creative are ignored.
            var crIds = creatives.Select(creative => creative.CreativeId);
            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(crIds), templateId);
        }


        //"creativeTemplateId":"创意格式模板ID",
        //"adgroupId":"推广单元ID",
        //"creativeContent":"创意内容，用户根据模板格式中的配置添加创意50字符以内",
        //"pause":"是否暂停，默认为否（false：表示不暂停；true：表示暂停）"
        private Dictionary<string, object> GetAddCreative(SECreative creative, int templateId)
        {
            if (creative == null || templateId == -1)
                return null;

            Dictionary<string, object> crs = new Dictionary<string, object>(){
                {"adgroupId",creative.AdgroupId},
                {"creativeTemplateId",templateId},
                {"pause",creative.Pause}
            };
            // creativeContent is sent only when at least one of the four content fields is flagged
            // as specified. Otherwise the entry carries just the unit, the template and the pause
            // state.
            if (creative.TitleSpecified || creative.Des1Specified || creative.MobileDisplayUrlSpecified || creative.MobileDestinationUrlSpecified)
            {
                crs.Add("creativeContent", GetCreativeContent(creative));
            }
            return crs;
        }
        //"creativeId":"创意id，已经生效，不能更改",
        //"creativeTemplateId":"创意格式模板ID",
        //"creativeContent":"创意内容50字符以内。该创意内容由用户根据模板格式中的配置添加。",
        //"pause":"是否暂停，默认为否（false：表示不暂停；true：表示暂停）"
        private Dictionary<string, object> GetUpdateCreative(SECreative creative, int templateId)
        {
            if (creative == null || templateId == -1)
                return null;
            Dictionary<string, object> crs = new Dictionary<string, object>(){
                {"creativeId",creative.CreativeId},
                {"creativeTemplateId",templateId},
                {"pause",creative.Pause}
            };
            // With no flag set, the entry holds only creativeId, the template id and pause.
            if (creative.TitleSpecified || creative.Des1Specified || creative.MobileDisplayUrlSpecified || creative.MobileDestinationUrlSpecified)
            {
                crs.Add("creativeContent", GetCreativeContent(creative));
            }
            return crs;
        }
        /// <summary>
        /// Builds creativeContent as a JSON string rather than a nested object, so the outer
        /// serialization writes it quoted and escaped. Example: with only Title "Hi" specified, the
        /// text is {"title":"Hi"}. Unspecified fields are omitted rather than sent empty.
        /// </summary>
        private string GetCreativeContent(SECreative creative)
        {
            if (creative == null)
                return null;
            var attr = new Dictionary<string, object>();
            if (creative.TitleSpecified)
            {
                attr.Add("title", creative.Title);
            }
            if (creative.Des1Specified)
            {
                attr.Add("desc_text", creative.Description1);
            }
            if (creative.MobileDisplayUrlSpecified)
            {
                attr.Add("show_url", creative.MobileDisplayUrl);
            }
            if (creative.MobileDestinationUrlSpecified)
            {
                attr.Add("target_url", creative.MobileDestinationUrl);
            }
            return JsonConvert.SerializeObject(attr);
        }
        /// <summary>
        /// Pairs the creativeIds list with the template id, and yields null for empty input or
        /// template -1.
        /// </summary>
        private string GetCreatives(ICollection<long> ids, int templateId)
        {
            if (ids == null || ids.Count == 0 || templateId == -1)
                return null;

            return string.Format("\"creativeIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);

        }
        /// <summary>
        /// Same shape as GetCreatives, but keyed by adgroupIds. The callers in this file always
        /// pass a single id.
        /// </summary>
        private string GetCreativesByAdgroupIds(ICollection<long> ids, int templateId)
        {
            if (ids == null || ids.Count == 0 || templateId == -1)
                return null;

            return string.Format("\"adgroupIds\":{0},\"creativeTemplateId\":{1}",
                JsonConvert.SerializeObject(ids), templateId);

        }
        /// <summary>
        /// A creative without a parseable creativeId yields null. Once the id is parsed, a missing
        /// content field throws, and the catch returns null, so callers skip it.
        /// </summary>
        private SECreative TransCreative(JToken jCreative)
        {
            long tempId = 0;
            SECreative retCreative = new SECreative();
            try
            {
                if (!long.TryParse(jCreative["creativeId"].ToString(), out tempId))
                    return null;

                // creativeContent is parsed from its text, which matches the string form that
                // GetCreativeContent produces. The fields title, desc_text, target_url and
                // show_url must all be present.
                JObject jContent = (JObject)JsonConvert.DeserializeObject(jCreative["creativeContent"].ToString());
                retCreative.CreativeId = tempId;
                retCreative.Title = jContent["title"].ToString();
                retCreative.Description1 = jContent["desc_text"].ToString();
                retCreative.MobileDestinationUrl = jContent["target_url"].ToString();
                retCreative.MobileDisplayUrl = jContent["show_url"].ToString();
                long adgroupId = 0;
                long.TryParse(jCreative["adgroupId"].ToString(), out adgroupId);
                retCreative.AdgroupId = adgroupId;
                // Any pause value other than "true", ignoring case and spaces, reads as false.
                retCreative.Pause = jCreative["pause"].ToString().ToLower().Trim() == "true" ? true : false;
                int status = 0;
                // Status is set only when it parses as an int. Otherwise it keeps the SECreative
                // default.
                if (tempId != 0 && int.TryParse(jCreative["status"].ToString(), out status))
                {
                    retCreative.Status = status;
                }
            }
            catch (Exception e)
            {
                log.Error("TransCreative() errors.", e);
                return null;
            }
            return retCreative;
        }

        /// <summary>
        /// There is no try/catch, so a missing creativeId field throws to the caller, which in
        /// UpdateCreative is its catch. An unparseable id or an id with no match in creatives
        /// returns null.
        /// </summary>
        private SECreative TransCreative(JToken jCreative, IEnumerable<SECreative> creatives)
        {
            SECreative retCreative = null;
            long tempId = 0;
            if (long.TryParse(jCreative["creativeId"].ToString(), out tempId))
            {
                foreach (var cr in creatives)
                {
                    if (cr.CreativeId == tempId)
                    {
                        retCreative = cr;
                        break;
                    }
                }
            }
            return retCreative;
        }
    }
}
