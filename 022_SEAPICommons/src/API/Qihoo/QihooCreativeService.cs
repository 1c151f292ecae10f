/*
 * Wraps the Qihoo creative HTTP endpoints to read, add, update and delete creatives. It turns
 * SECreative objects into hand-built JSON request strings and turns JSON responses back into
 * SECreative arrays or OperResult values. Each call creates a fresh HTTPBase, sets system params
 * from the stored auth header, posts to host_qihoo plus an endpoint path, and logs the result code
 * and quota. The result code and per-item failures are then mapped to success, partial failure or
 * failure. Reads and adds also fill two caches, a unit id set and a creative map keyed by unit id
 * plus title (and description1). GetCreativeIdByTitle and GetCreativeIdByTitleAndDes1 answer from
 * that creative map without any request, until ClearCache empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using log4net;
using System.Xml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// Qihoo Creative Service
    /// </summary>
    public partial class QihooCreativeService : QihooBaseService, ICreativeService
    {
        /// <summary>
        /// Auth header
        /// </summary>
        private SEAuthHeader _seheader = null;

        /// <summary>
        /// Unit Map, Key=UnitId, Value=UnitId
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();

        /// <summary>
        /// Creative Map, Key=Unit&Creative, Value=CreativeId
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string, long>();

        /// <summary>
        /// Maps Qihoo status strings and result codes to SE status values and error text. It is
        /// created in the constructor, so every parse and error path below can call it.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Only TransResponseToID assigns this field, replacing it on each call.
        /// TransInfoListResponse_Xml declares a local of the same name, which hides the field
        /// there.
        /// </summary>
        private XmlDocument xmlDoc = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="seheader">SEHeader</param>
        public QihooCreativeService(SEAuthHeader seheader)
        {
            // The header is kept for the life of the instance, and every request passes it to
            // GetSystemParams_Qihoo, so all calls go out under the same auth header.
            _seheader = seheader;

            apiInfoService = new QihooAPIInfoService();
        }

        /// <summary>
        /// unit map
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get
            {
                return _unitMap;
            }
            set
            {
                // The setter swaps the reference, so after a caller supplies its own dictionary,
                // adjustUnitMap writes into it and ClearCache empties it.
                _unitMap = value;
            }
        }

        /// <summary>
        /// creative map
        /// </summary>
        public Dictionary<string, long> CreativeMap
        {
            get
            {
                return _creativeMap;
            }
            set
            {
                // The setter swaps the reference, so the add and read paths cache into the
                // caller's dictionary and ClearCache empties it.
                _creativeMap = value;
            }
        }

        /// <summary>
        /// clear cache
        /// </summary>
        public void ClearCache()
        {
            // Both caches are emptied together. Title lookups then return 0 until a read or an add
            // fills the creative map again.
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        /// <summary>
        /// GetSeCreative By CreativeId
        /// </summary>
        /// <param name="ids">Creative id list</param>
        /// <returns>SECreative List</returns>
        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            // A null or empty id list returns null before any request is made. Callers therefore
            // get null both here and when the server returns no creatives.
            if (ids == null || ids.Length == 0)
                return null;

            SECreative[] creatives = null;

            // Debug lines before and after the post bracket the HTTP call with timestamps.
            log.Debug("Creative--GetCreativeByCreativeId--Start--" + DateTime.Now.ToString());

            // Builds a JSON array literal by hand. For example, ids {11, 22} give "[11,22,", and
            // the trailing comma is trimmed before the closing bracket is added.
            string creativeList = "[";
            string failures = string.Empty;

            for (int i = 0; i < ids.Length; i++)
            {
                creativeList += ids[i].ToString() + ",";

            }

            creativeList = creativeList.TrimEnd(',');

            creativeList += "]";

            string url = host_qihoo + "/creative/getInfoByIdList";
            Dictionary<string, string> param = new Dictionary<string, string>();
            // The whole id array travels as one form field named idList.
            param.Add("idList", creativeList);

            HTTPBase smHttp = new HTTPBase();
            // System params must be set before PostNew. ResultCode, QuotaCost and QuotaRemain are
            // read from this same HTTPBase after the post.
            smHttp.SystemParams = GetSystemParams_Qihoo(_seheader);

            string responseXml = smHttp.PostNew(url, param);

            log.Debug("Creative--GetCreativeByCreativeId--End--" + DateTime.Now.ToString());

            // The result code is concatenated into the format string, and the {0} and {1}
            // placeholders take the quota cost and the remaining quota.
            string msg = string.Format("[Qihoo.GetCreativeByCreativeId] - ResultCode=" + smHttp.ResultCode.ToString() + ", quotacost={0}, rquota={1},failures=" + failures,
                smHttp.QuotaCost, smHttp.QuotaRemain);

            // Only result code 10000 parses the body. Any other code logs an error and leaves
            // creatives null, so the method returns null.
            if (10000 == smHttp.ResultCode)
            {
                creatives = TransInfoListResponse_Json(responseXml);

                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            // Every returned creative with a positive id is cached under both the title key and
            // the title-plus-description1 key.
            if (creatives != null && creatives.Length > 0)
            {
                //Set Cache Map
                adjustCreativeMapNew(creatives);
            }

            return creatives;

        }

        /// <summary>
        /// Trans Json Response Info List to SECreatives
        /// </summary>
        /// <param name="responseJson">response json</param>
        private SECreative[] TransInfoListResponse_Json(string responseJson)
        {
            // Null or empty input returns null. A body without a non-empty creativeList also
            // returns null rather than an empty array.
            if (string.IsNullOrEmpty(responseJson))
                return null;

            SECreative[] creatives = null;

            // id is reused across fields. long.TryParse writes 0 when it fails, so an unparsable
            // id or groupId becomes 0 instead of keeping the previous field's value.
            long id = -1;
            // The cast expects the top-level JSON to be an object. A top-level array deserializes
            // to a JArray and the cast throws.
            JObject jobj = (JObject)JsonConvert.DeserializeObject(responseJson);
            if (jobj != null && jobj["creativeList"] != null
                && jobj["creativeList"].Count() > 0)
            {
                int creativeCount = jobj["creativeList"].Count();
                // The array gets one slot per list entry. Every slot receives a new SECreative,
                // even when the entry has none of the keys read below.
                creatives = new SECreative[creativeCount];
                for (int i = 0; i < creativeCount; i++)
                {
                    creatives[i] = new SECreative();

                    // Each field is copied only when its key is present. A missing key leaves that
                    // property at the SECreative default.
                    if (jobj["creativeList"][i]["id"] != null)
                    {
                        long.TryParse(jobj["creativeList"][i]["id"].ToString(), out id);
                        creatives[i].CreativeId = id;
                    }

                    if (jobj["creativeList"][i]["groupId"] != null)
                    {
                        long.TryParse(jobj["creativeList"][i]["groupId"].ToString(), out id);
                        creatives[i].AdgroupId = id;
                    }

                    if (jobj["creativeList"][i]["title"] != null)
                    {
                        creatives[i].Title = jobj["creativeList"][i]["title"].ToString();
                        // Every text and url field is passed through ReplaceSpecialChar from the
                        // base service right after it is read.
                        creatives[i].Title = ReplaceSpecialChar(creatives[i].Title);
                    }

                    if (jobj["creativeList"][i]["description1"] != null)
                    {
                        creatives[i].Description1 = jobj["creativeList"][i]["description1"].ToString();
                        creatives[i].Description1 = ReplaceSpecialChar(creatives[i].Description1);
                    }

                    if (jobj["creativeList"][i]["descSecondLine"] != null)
                    {
                        // The second description line arrives under descSecondLine and is stored
                        // in Description2.
                        creatives[i].Description2 = jobj["creativeList"][i]["descSecondLine"].ToString();
                        creatives[i].Description2 = ReplaceSpecialChar(creatives[i].Description2);
                    }

                    if (jobj["creativeList"][i]["destinationUrl"] != null)
                    {
                        // destinationUrl and displayUrl fill the PC url properties, while the
                        // mobile urls have their own keys below.
                        creatives[i].PcDestinationUrl = jobj["creativeList"][i]["destinationUrl"].ToString();
                        creatives[i].PcDestinationUrl = ReplaceSpecialChar(creatives[i].PcDestinationUrl);
                    }

                    if (jobj["creativeList"][i]["displayUrl"] != null)
                    {
                        creatives[i].PcDisplayUrl = jobj["creativeList"][i]["displayUrl"].ToString();
                        creatives[i].PcDisplayUrl = ReplaceSpecialChar(creatives[i].PcDisplayUrl);
                    }

                    if (jobj["creativeList"][i]["mobileDestinationUrl"] != null)
                    {
                        creatives[i].MobileDestinationUrl = jobj["creativeList"][i]["mobileDestinationUrl"].ToString();
                        creatives[i].MobileDestinationUrl = ReplaceSpecialChar(creatives[i].MobileDestinationUrl);
                    }

                    if (jobj["creativeList"][i]["mobileDisplayUrl"] != null)
                    {
                        creatives[i].MobileDisplayUrl = jobj["creativeList"][i]["mobileDisplayUrl"].ToString();
                        creatives[i].MobileDisplayUrl = ReplaceSpecialChar(creatives[i].MobileDisplayUrl);
                    }

                    if (jobj["creativeList"][i]["status"]!=null)
                    {
                        // The raw status string drives three properties. Pause is true only for
                        // the exact text "pause", Status goes through TransStatus_360 and
                        // GetAGStatus, and Status_chs keeps the raw text.
                        creatives[i].Pause = jobj["creativeList"][i]["status"].ToString() == "pause";
                        creatives[i].Status = apiInfoService.GetAGStatus(TransStatus_360(jobj["creativeList"][i]["status"].ToString()));
                        creatives[i].Status_chs = jobj["creativeList"][i]["status"].ToString();
                    }
                    if (jobj["creativeList"][i]["mobileStatus"] != null)
                    {
                        // Mobile status is mapped the same two ways, but no mobile pause flag is
                        // set from it.
                        creatives[i].MobileStatus = apiInfoService.GetAGStatus(TransStatus_360(jobj["creativeList"][i]["mobileStatus"].ToString()));
                        creatives[i].MobileStatus_chs = jobj["creativeList"][i]["mobileStatus"].ToString();
                    }
                }
            }
            return creatives;
        }

        /// <summary>
        /// Trans Xml Response Info List to SECreatives
        /// </summary>
        /// <param name="responseXml">response xml</param>
        private SECreative[] TransInfoListResponse_Xml(string responseXml)
        {
            // Parses the XML form of the same response. Unlike the JSON path, it reads no mobile
            // fields, applies no ReplaceSpecialChar and sets no Status values.
            List<SECreative> creatives = new List<SECreative>();
            SECreative creative = null;

            long id = -1;
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, LoadXml does not resolve external entities or DTD
            // references.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(responseXml);
            // SelectSingleNode returns null when the document root has a different name, and
            // iterating root.ChildNodes would then throw.
            XmlNode root = xmlDoc.SelectSingleNode("creative_getInfoByIdList_response");
            foreach (XmlNode node in root.ChildNodes)
            {
                // Element names are compared in lower case, so creativeList and CreativeList both
                // match.
                if (node.Name.ToLower() == "creativelist")
                {
                    foreach (XmlNode cnode in node.ChildNodes)
                    {
                        creative = new SECreative();
                        foreach (XmlNode ccnode in cnode.ChildNodes)
                        {
                            if (ccnode.Name.ToLower() == "id")
                            {
                                // A non-numeric id makes TryParse write 0, which is stored as the
                                // creative id.
                                long.TryParse(ccnode.InnerText, out id);
                                creative.CreativeId = id;
                            }
                            else if (ccnode.Name.ToLower() == "groupid")
                            {
                                long.TryParse(ccnode.InnerText, out id);
                                creative.AdgroupId = id;
                            }
                            else if (ccnode.Name.ToLower() == "title")
                            {
                                creative.Title = ccnode.InnerText;
                            }
                            else if (ccnode.Name.ToLower() == "description1")
                            {
                                creative.Description1 = ccnode.InnerText;
                            }
                            else if (ccnode.Name.ToLower() == "descsecondline")
                            {
                                creative.Description2 = ccnode.InnerText;
                            }
                            else if (ccnode.Name.ToLower() == "destinationurl")
                            {
                                creative.PcDestinationUrl = ccnode.InnerText;
                            }
                            else if (ccnode.Name.ToLower() == "displayurl")
                            {
                                creative.PcDisplayUrl = ccnode.InnerText;
                            }
                            else if (ccnode.Name.ToLower() == "status")
                            {
                                // Only Pause is derived from status, and only the exact text
                                // "pause" sets it to true.
                                creative.Pause = ccnode.InnerText == "pause";
                            }
                        }

                        creatives.Add(creative);
                    }
                }
            }

            // An empty result returns null rather than an empty array, the same as the JSON
            // parser.
            if (creatives.Count > 0)
            {
                return creatives.ToArray();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Get SE Creative By AdgroupId
        /// </summary>
        /// <param name="adgroupId">AdgroupId</param>
        /// <returns>SECreative[]</returns>
        public SECreative[] GetCreativeByAdgroupId(long adgroupId)
        {
            // Makes two round trips: first the id list for the group, then the full creatives for
            // those ids.
            SECreative[] creatives = null;

            log.Debug("Creative--GetCreativeByAdgroupId--Start--" + DateTime.Now.ToString());
            // When the group has no creatives, creativeIds is null and GetCreativeByCreativeId
            // returns null without a second request.
            long[] creativeIds = GetCreativeIdByAdgroupId(adgroupId);
            creatives = GetCreativeByCreativeId(creativeIds);
            log.Debug("Creative--GetCreativeByAdgroupId--End--" + DateTime.Now.ToString());

            //Set Cache Map
            this.adjustUnitMap(adgroupId);

            // The unit is recorded even when no creatives came back, as long as its id is
            // positive. Creatives are cached again here, and keys already present are skipped by
            // adjustCreativeMapNew.
            if (creatives != null && creatives.Length > 0)
            {
                //Set Cache Map
                this.adjustCreativeMapNew(creatives);
            }
            return creatives;

        }

        /// <summary>
        /// Posts groupId to getIdListByGroupId and returns the ids, or null when the response
        /// yields none. The result code is only logged and does not decide whether the body is
        /// parsed.
        /// </summary>
        public long[] GetCreativeIdByAdgroupId(long groupId)
        {
            long[] creatives = null;

            log.Debug("Creative--GetCreativeIdByAdgroupId--Start--" + DateTime.Now.ToString());

            string url = host_qihoo + "/creative/getIdListByGroupId";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("groupId", groupId.ToString());

            HTTPBase smHttp = new HTTPBase();
            smHttp.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = smHttp.PostNew(url, param);

            creatives = TransResponseToIdList(response);

            log.Debug("Creative--GetCreativeIdByAdgroupId--End--" + DateTime.Now.ToString());

            // Builds a comma-separated id string for the log line only. For example, ids 5 and 7
            // give "5, 7".
            string result = "";
            if (creatives != null)
            {
                for (int i = 0; i < creatives.Length; i++)
                {
                    if (!string.IsNullOrEmpty(result)) result += ", ";
                    result += creatives[i].ToString();
                }
            }
            string msg = "[Qihoo.GetCreativeIdByAdgroupId] - unitId=" + groupId.ToString() + ", result={" + result + "}, ResultCode=" + smHttp.ResultCode.ToString() + ", quotacost="
                + smHttp.QuotaCost.ToString() + ", rquota=" + smHttp.QuotaRemain.ToString();

            // Code 10000 logs at debug level, and any other code logs at error level. Either way
            // the parsed ids are returned.
            if (10000 == smHttp.ResultCode)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            return creatives;
        }

        /// <summary>
        /// Convet Response to id list
        /// </summary>
        /// <param name="response">response</param>
        /// <returns>id list</returns>
        private long[] TransResponseToIdList(string response)
        {
            List<long> idList = new List<long>();

            // When ConvertJsonToObj yields null, idList stays the empty list and the method
            // returns null.
            QihooCreativeIDList creativeIDList = ConvertJsonToObj<QihooCreativeIDList>(response);
            if (creativeIDList != null)
            {
                idList = creativeIDList.creativeIdList;
            }

            // An empty id list returns null rather than an empty array, and
            // GetCreativeByCreativeId treats that as nothing to fetch.
            if (idList.Count > 0)
            {
                return idList.ToArray();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Add Creative
        /// </summary>
        /// <param name="creative">SECreative</param>
        /// <returns>OperResult</returns>
        public OperResult AddCreative(SECreative creative)
        {
            // Wraps the single creative in a one-element array and reuses the batch path, so the
            // result has the same shape as a batch call.
            SECreative[] creatives = {creative };

            return AddCreative(creatives);
        }

        public OperResult ActivateCreative(long[] creativeIds)
        {
            return new OperResult();
        }

        /// <summary>
        /// Add Creative
        /// </summary>
        /// <param name="creatives">Creative array</param>
        /// <returns>OperResult</returns>
        public OperResult AddCreative(SECreative[] creatives)
        {
            // creatives must be non-null, because its Length is read before anything else.
            log.Debug("Creative--AddCreative(creativeCount:" + creatives.Length.ToString() + ")--Begin--" + DateTime.Now.ToString());
            OperResult result = new OperResult();

            Dictionary<int, List<QihooFailureItem>> failureCodeDic = null;

            List<SECreative> successCreative = new List<SECreative>();
            OperFailureCollection failures = new OperFailureCollection();

            string url = host_qihoo + "/creative/add";
            Dictionary<string, string> param = new Dictionary<string, string>();

            // buildAddCreativeParams skips null entries, so the JSON array can hold fewer items
            // than creatives. Results are matched back to creatives by position below.
            string Params = buildAddCreativeParams(creatives);
            param.Add("creatives", Params);

            HTTPBase smHttp = new HTTPBase();
            smHttp.SystemParams = GetSystemParams_Qihoo(_seheader);

            string responseXml = smHttp.PostNew(url,param);

            // The full request JSON and, on the next line, the raw response are logged at debug
            // level.
            log.Debug("Creative--AddCreative(creativeCount:" + creatives.Length.ToString() + ",creatives:" + Params + ")--End--" + DateTime.Now.ToString());

            log.Debug(responseXml);

            string msg = "[Qihoo.AddCreative] - resultCode=" + smHttp.ResultCode.ToString() + ", quotaCost=" + smHttp.QuotaCost.ToString()
                + ", quotaRemain=" + smHttp.QuotaRemain.ToString();

            // The response is parsed before the result code is checked, so failureCodeDic is
            // filled for both branches. The loop below reads idList by position, taking entry i to
            // belong to creatives[i].
            List<long> idList = TransCreativeAddResponse(responseXml, out failureCodeDic);
            // Codes 10000 and 10001 both take the per-item path. Any other code marks every
            // creative as failed.
            if (10000 == smHttp.ResultCode || 10001 == smHttp.ResultCode)
            {
                log.Debug(msg);
                if (idList != null && idList.Count > 0)
                {
                    SECreative creative = null;
                    OperFailure failureobj = null;
                    for (int i = 0; i < idList.Count; i++)
                    {
                        creative = creatives[i];
                        // A positive id is written back into the caller's SECreative, so the input
                        // objects are updated in place.
                        if (idList[i]>0)
                        {
                            creative.CreativeId = idList[i];
                            successCreative.Add(creative);
                        }
                        else
                        {
                            failureobj = new OperFailure();
                            // failureCodeDic is keyed by the index parsed from each failure
                            // description. When no entry matches, a fixed Chinese message is used
                            // instead.
                            if (failureCodeDic.ContainsKey(i))
                            {
                                failureobj.FailureMessage = GetErrorMessage(failureCodeDic[i]);
                            }
                            else
                            {
                                failureobj.FailureMessage = "未知错误";
                            }
                            failureobj.FailureObj = creative;
                            failures.Add(failureobj);
                        }
                    }
                }

                // All creatives succeeding gives SUCESS with the creatives in Obj, none gives FAIL
                // with only failures, and a mix gives PARTIAL_FAIL with both. For example, 3
                // submitted with ids [101, 0, 103] gives two successes and PARTIAL_FAIL. An empty
                // idList adds no failures and ends in FAIL with an empty collection.
                if (successCreative.Count == creatives.Count())
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = successCreative.ToArray();

                }
                else
                {
                    if (successCreative.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                        result.FailureCollection = failures;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = failures;
                        result.Obj = successCreative.ToArray();
                    }
                }

                // Only creatives that received an id are cached, so later title lookups can find
                // them without a request.
                if (successCreative.Count > 0)
                {
                    //Set Cache Map
                    adjustCreativeMapNew(successCreative.ToArray());
                }
            }
            else
            {
                log.Error(msg);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                OperFailure opfailure = null;
                // Every creative gets a failure entry. It carries its own indexed failures when
                // the response listed any, otherwise the overall result code and that code's
                // mapped message.
                for (int i = 0, j = creatives.Length; i < j; i++)
                {
                    SECreative creative = creatives[i];
                    opfailure = new OperFailure();
                    opfailure.FailureObj = creative;
                    if (failureCodeDic.ContainsKey(i))
                    {
                        opfailure.FailureCode = failureCodeDic[i];
                        opfailure.FailureMessage = GetErrorMessage(failureCodeDic[i]);
                    }
                    else
                    {
                        opfailure.FailureCode = smHttp.ResultCode;
                        opfailure.FailureMessage = apiInfoService.GetErrorMessge(smHttp.ResultCode.ToString());
                    }
                    failures.Add(opfailure);
                }

                result.FailureCollection = failures;
            }

            return result;
        }


        /// <summary>
        /// Delete SECreatives
        /// </summary>
        /// <param name="creatives">SECreative list</param>
        /// <returns>OperResult</returns>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            log.Debug("Creative--DeleteCreative--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            List<SECreative> failureIDs = new List<SECreative>();
            string creativeList = "[";
            // Creatives without a positive id are left out of the request and collected for
            // not-found entries. For example, ids {5, 0, 9} send "[5,9]" and set the middle
            // creative aside.
            for (int i = 0; i < creatives.Length; i++)
            {
                if (creatives[i].CreativeId > 0)
                {
                    creativeList += creatives[i].CreativeId.ToString() + ",";
                }
                else
                {
                    failureIDs.Add(creatives[i]);
                }

            }

            // When no creative has an id, the list becomes "[]" and is still posted.
            creativeList = creativeList.TrimEnd(',');

            creativeList += "]";

            string url = host_qihoo + "/creative/deleteByIdList";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("idList", creativeList);

            HTTPBase smHttp = new HTTPBase();
            smHttp.SystemParams = GetSystemParams_Qihoo(_seheader);
            string responseXml = smHttp.PostNew(url, param);

            log.Debug("Creative--DeleteCreative--End--" + DateTime.Now.ToString());

            log.Debug(responseXml);

            string msg = "[Qihoo.DeleteCreative] - resultCode=" + smHttp.ResultCode.ToString() + ", quotaCost=" + smHttp.QuotaCost.ToString()
                + ", quotaRemain=" + smHttp.QuotaRemain.ToString();

            if (10000 == smHttp.ResultCode)
            {
                log.Debug(msg);
                // Success needs the affected-record count to equal the whole input length,
                // including skipped creatives. For {5, 0, 9}, at most 2 records can be affected
                // against a length of 3, so this branch sets FAIL, which the block below then
                // changes.
                int recordByDel = TransResponseToDeleteRecords(responseXml);
                if (recordByDel == creatives.Count())
                {
                    result.Code = AGSTATUS.SUCESS;
                }
                else
                {
                    result.Code = AGSTATUS.FAIL;
                    // The message is looked up from the result code, which is 10000 on this
                    // branch.
                    result.Message = apiInfoService.GetErrorMessge(smHttp.ResultCode.ToString());
                }
            }
            else
            {
                log.Error(msg);
                result.Code = AGSTATUS.FAIL;
                result.Message = apiInfoService.GetErrorMessge(smHttp.ResultCode.ToString());
            }

            if (failureIDs != null && failureIDs.Count > 0)
            {
                foreach (SECreative key in failureIDs)
                {
                    OperFailure of = new OperFailure();
                    of.FailureObj = key;
                    // Each skipped creative gets a fixed Chinese message and failure code 60101.
                    of.FailureMessage = "创意不存在";
                    of.FailureCode = "60101";
                    result.FailureCollection.Add(of);
                }

                // Obj receives the whole input array, including the creatives that were sent for
                // deletion.
                result.Obj = creatives;
                // Creatives with no positive id are reported as not found; the code becomes FAIL
                // when none of them had an id or the server call failed, otherwise PARTIAL_FAIL,
                // which replaces the code set from the server's answer.
                result.Code = (failureIDs.Count == creatives.Length || 10000 != smHttp.ResultCode) ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
            }

            return result;
        }

        /// <summary>
        /// Update SECreative
        /// </summary>
        /// <param name="creative">SECreative</param>
        /// <returns>OperResult</returns>
        public OperResult UpdateCreative(SECreative creative)
        {
            // Wraps the single creative in a one-element array so it follows the batch update
            // path.
            SECreative[] creatives = {creative };

            return UpdateCreative(creatives);
        }

        /// <summary>
        /// Update SECreatives
        /// </summary>
        /// <param name="creatives">Creative Array</param>
        /// <returns>OperResult</returns>
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            // The result stays null, with no request made, when creatives is null or empty or when
            // no creative carries a change. In those cases the params string is null or empty.
            OperResult result = null;

            string creativeParams = buildUpdateCreativeParams(creatives);
            if (!string.IsNullOrEmpty(creativeParams))
            {
                result = UpdateCreative(creatives, creativeParams);
            }

            return result;
        }

        /// <summary>
        /// Update creatives
        /// </summary>
        /// <param name="creatives">Creative Array</param>
        /// <param name="creativeParams">update params</param>
        /// <returns>OperResult</returns>
        private OperResult UpdateCreative(SECreative[] creatives, string creativeParams)
        {
            log.Debug("Creative--UpdateCreative(creativeCount:" + creatives.Length.ToString() + ")--Begin--" + DateTime.Now.ToString());

            OperResult result = new OperResult();
            List<long> failureIDList = null;
            List<QihooFailureItem> failureItemList = null;
            OperFailureCollection failures = new OperFailureCollection();

            string url = host_qihoo + "/creative/update";
            Dictionary<string, string> param = new Dictionary<string, string>();

            param.Add("creatives", creativeParams);

            HTTPBase smHttp = new HTTPBase();
            smHttp.SystemParams = GetSystemParams_Qihoo(this._seheader);

            string responseXml = smHttp.PostNew(url, param);

            log.Debug("Creative--UpdateCreative(creativeCount:" + creatives.Length.ToString() + ",creatives:" + creativeParams + ")--End--" + DateTime.Now.ToString());

            log.Debug(responseXml);

            string msg = "[Qihoo.UpdateCreative] - resultCode=" + smHttp.ResultCode.ToString() + ", quotaCost=" + smHttp.QuotaCost.ToString()
                + ", quotaRemain=" + smHttp.QuotaRemain.ToString();

            // Parsing runs before the result-code check so both branches can use failureIDList and
            // failureDict. successRecord is -1 when the body could not be converted.
            long successRecord = TransCreativeUpdateResponse(responseXml, out failureIDList, out failureItemList);

            // Failed ids and failure items are paired by position into a dictionary keyed by the
            // id as a string.
            Dictionary<string, QihooFailureItem> failureDict = GetFailureDic(failureIDList, failureItemList);

            if (10000 == smHttp.ResultCode || 10001 == smHttp.ResultCode)
            {
                log.Debug(msg);
                // Success requires affectedRecords to equal the number of creatives passed in,
                // including any that buildUpdateCreativeParams dropped for having no change.
                if (successRecord == creatives.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = creatives;
                }
                else
                {
                    // A successRecord of 0 gives FAIL. Any other mismatch, including -1 from an
                    // unconvertible body, gives PARTIAL_FAIL.
                    if (successRecord == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                    }

                    List<SECreative> successObjs = new List<SECreative>();
                    OperFailure failure = null;
                    foreach (SECreative creative in creatives)
                    {
                        // A creative counts as failed only when its id appears in failCreativeIds.
                        // All others go to Obj, whatever affectedRecords reported.
                        if (failureIDList.Contains(creative.CreativeId))
                        {
                            failure = new OperFailure();
                            string key = creative.CreativeId.ToString();
                            if (failureDict.ContainsKey(key))
                            {
                                // The paired item is wrapped in a one-item list so GetErrorMessage
                                // can build the text. A failed id with no paired item gets a
                                // failure with no message.
                                failure.FailureMessage = GetErrorMessage(new List<QihooFailureItem> { failureDict[key] });
                            }
                            failure.FailureObj = creative;
                            failures.Add(failure);
                        }
                        else
                        {
                            successObjs.Add(creative);
                        }
                    }
                    if (successObjs.Count > 0)
                    {
                        result.Obj = successObjs.ToArray();
                    }
                    result.FailureCollection = failures;
                }
            }
            else
            {
                log.Error(msg);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                OperFailure opfailure = null;
                foreach (SECreative creative in creatives)
                {
                    opfailure = new OperFailure();
                    opfailure.FailureObj = creative;
                    // Creatives named in the failure id list get the paired code and message when
                    // a pair exists, and otherwise an entry with neither. All the rest get the
                    // overall result code and its mapped message.
                    if (failureIDList.Contains(creative.CreativeId))
                    {
                        string key = creative.CreativeId.ToString();
                        if (failureDict.ContainsKey(key))
                        {
                            opfailure.FailureCode = failureDict[key].Code;
                            opfailure.FailureMessage = GetErrorMessage(new List<QihooFailureItem> { failureDict[key] });
                        }
                    }
                    else
                    {
                        opfailure.FailureCode = smHttp.ResultCode;
                        opfailure.FailureMessage = apiInfoService.GetErrorMessge(smHttp.ResultCode.ToString());
                    }
                    failures.Add(opfailure);
                }

                result.FailureCollection = failures;
            }

            return result;
        }

        /// <summary>
        /// Get CreatriveId, By groupid & title
        /// </summary>
        /// <param name="unitId">groupid</param>
        /// <param name="title">title</param>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            // Returns 0 when the key is absent. title must be non-null, because buildKey
            // lower-cases it, and matching ignores case and surrounding spaces.
            long id = 0;
            // Uses the two-part key, which adjustCreativeMapNew writes through adjustCreativeMap.
            string key = buildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out id);
                return id;
            }
            return 0;
        }

        /// <summary>
        /// Get CreatriveId, By groupid,title & desc1
        /// </summary>
        /// <param name="unitId">groupid</param>
        /// <param name="title">title</param>
        /// <param name="description1">desc1</param>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long id = 0;
            // Uses the three-part key written by adjustCreativeMapNew, so title and description1
            // must be non-null. Both pass through the same lower-casing, trimming and
            // StringUtil.ToDBC steps as on write.
            string key = buildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out id);
                return id;
            }
            return 0;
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
        /// Build Add Params
        /// </summary>
        private string buildAddCreativeParams(SECreative[] creatives)
        {
            // Returns null for null or empty input. Null elements are skipped, and if every
            // element is skipped the result is an empty string. For example, two creatives give
            // "[{...},{...}]".
            if (creatives == null || creatives.Length == 0)
                return null;

            string param = string.Empty;
            string result = string.Empty;
            foreach (SECreative creative in creatives)
            {
                param = buildOneAddCreativeParams(creative);
                if (param != null)
                {
                    result += param + ",";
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
        /// build one creative params
        /// </summary>
        private string buildOneAddCreativeParams(SECreative creative)
        {
            if (creative == null)
                return null;

            // Title and both descriptions are quoted and escaped with JsonConvert.ToString, and an
            // empty value is sent as JSON null. The url values are placed between quotes exactly
            // as stored.
            string creativeParam = "{\"groupId\":" + creative.AdgroupId.ToString() + ",\"title\":" + (string.IsNullOrEmpty(creative.Title) ? "null" : JsonConvert.ToString(creative.Title)) + ",\"description1\":"
            + (string.IsNullOrEmpty(creative.Description1) ? "null" : JsonConvert.ToString(creative.Description1)) + ",\"descSecondLine\":" + (string.IsNullOrEmpty(creative.Description2) ? "null" : JsonConvert.ToString(creative.Description2)) + ",\"destinationUrl\":\"" 
                + creative.PcDestinationUrl + "\",";
            // Each mobile url is sent only when it is non-empty, so an empty mobile url is left
            // out of the object.
            if (!string.IsNullOrEmpty(creative.MobileDestinationUrl))
            {
                creativeParam += "\"mobileDestinationUrl\":\"" + creative.MobileDestinationUrl + "\",";
            }

            if (!string.IsNullOrEmpty(creative.MobileDisplayUrl))
            {
                creativeParam += "\"mobileDisplayUrl\":\"" + creative.MobileDisplayUrl + "\",";
            }

            // status is sent only when PauseSpecified is set, as "pause" when Pause is true and
            // "enable" otherwise.
            if (creative.PauseSpecified)
            {
                creativeParam += creative.Pause ? "\"status\":\"pause\"," : "\"status\":\"enable\",";
            }

            // Each optional field ends with a comma, so displayUrl comes last and closes the
            // object without a trailing comma.
            creativeParam += "\"displayUrl\":\"" + creative.PcDisplayUrl + "\"}";

            return creativeParam;
        }

        /// <summary>
        /// Build Update params
        /// </summary>
        private string buildUpdateCreativeParams(SECreative[] creatives)
        {
            // Returns null for null or empty input. When no creative has a change, every element
            // is skipped and the result is an empty string, which the caller treats as nothing to
            // send.
            if (creatives == null || creatives.Length == 0)
                return null;

            string param = string.Empty;
            string result = string.Empty;
            foreach (SECreative creative in creatives)
            {
                param = buildOneUpdateCreativeParams(creative);
                if (param != null)
                {
                    result += param + ",";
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
        /// build one creative params
        /// </summary>
        private string buildOneUpdateCreativeParams(SECreative seCreative)
        {
            if (seCreative == null)
                return null;

            // hasChange records whether any field besides id was written, so a creative with no
            // changes is not sent as a bare {"id":n}.
            bool hasChange = false;

            // id is written first, so each optional field below starts with a leading comma.
            string creativeParam = "{\"id\":" + seCreative.CreativeId.ToString();
            if (!string.IsNullOrEmpty(seCreative.Title))
            {
                creativeParam += ",\"title\":" + (string.IsNullOrEmpty(seCreative.Title) ? "null" : JsonConvert.ToString(seCreative.Title));
                hasChange = true;
            }
            if (!string.IsNullOrEmpty(seCreative.Description1))
            {
                creativeParam += ",\"description1\":" + (string.IsNullOrEmpty(seCreative.Description1) ? "null" : JsonConvert.ToString(seCreative.Description1));
                hasChange = true;
            }
            if (!string.IsNullOrEmpty(seCreative.Description2))
            {
                creativeParam += ",\"descSecondLine\":" + (string.IsNullOrEmpty(seCreative.Description2) ? "null" : JsonConvert.ToString(seCreative.Description2));
                hasChange = true;
            }
            if (!string.IsNullOrEmpty(seCreative.PcDestinationUrl))
            {
                creativeParam += ",\"destinationUrl\":\"" + seCreative.PcDestinationUrl + "\"";
                hasChange = true;
            }
            // The mobile urls are gated by their Specified flags rather than by emptiness. For
            // example, MobileDestinationUrlSpecified with an empty value sends
            // "mobileDestinationUrl":"".
            if (seCreative.MobileDestinationUrlSpecified)
            {
                creativeParam += ",\"mobileDestinationUrl\":\"" + seCreative.MobileDestinationUrl + "\"";
                hasChange = true;
            }
            if (seCreative.MobileDisplayUrlSpecified)
            {
                creativeParam += ",\"mobileDisplayUrl\":\"" + seCreative.MobileDisplayUrl + "\"";
                hasChange = true;
            }
            if (!string.IsNullOrEmpty(seCreative.PcDisplayUrl))
            {
                creativeParam += ",\"displayUrl\":\"" + seCreative.PcDisplayUrl + "\"";
                hasChange = true;
            }
            // status is added only when PauseSpecified is set, which lets a call change only the
            // pause state.
            if (seCreative.PauseSpecified)
            {
                creativeParam += ",\"status\":\"" + (seCreative.Pause ? "pause" : "enable") + "\"";
                hasChange = true;
            }

            creativeParam += "}";

            // A creative with nothing to change yields null, and buildUpdateCreativeParams leaves
            // it out of the array.
            if (!hasChange)
            {
                creativeParam = null;
            }

            return creativeParam;
        }


        /// <summary>
        /// Adjust Unit
        /// </summary>
        /// <param name="unitId">unitid</param>
        private void adjustUnitMap(long unitId)
        {
            // Only positive ids are stored. A repeated id is ignored rather than making Add throw.
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// adjust Creative Map
        /// </summary>
        private void adjustCreativeMap(SECreative[] creatives)
        {
            // Stores the two-part title key. The first writer wins, so a later creative with the
            // same unit and title does not replace the stored id.
            foreach (SECreative creative in creatives)
            {
                // Creatives without a positive id are not cached.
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
        /// adjust Creative Map
        /// </summary>
        private void adjustCreativeMapNew(SECreative[] creatives)
        {
            // Writes the three-part key and then the two-part key through adjustCreativeMap, so
            // one creative can add two entries to the same dictionary. Title and Description1 must
            // be non-null for every creative with a positive id, because buildKey lower-cases
            // them.
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    string key = buildKey(creative.AdgroupId, creative.Title, creative.Description1);
                    if (!_creativeMap.ContainsKey(key))
                    {
                        _creativeMap.Add(key, creative.CreativeId);
                    }
                }
            }
            adjustCreativeMap(creatives);
        }

        private string buildKey(long unitid, string creative)
        {
            // Two-part key. For example, unit 42 and title " Shoes " give "42_shoes".
            return unitid.ToString() + "_" + creative.ToLower().Trim();
        }

        private string buildKey(long unitid, string title, string description1)
        {
            // Three-part key made of the unit id plus title and description1, each lower-cased,
            // trimmed and passed through StringUtil.ToDBC, joined by underscores. For example,
            // unit 42 with "Shoes" and "Sale" gives "42_shoes_sale" when ToDBC leaves the text
            // unchanged.
            return unitid.ToString() + "_" + SEAPICommons.common.StringUtil.ToDBC(title.ToLower().Trim())
                 + "_" + SEAPICommons.common.StringUtil.ToDBC(description1.ToLower().Trim());
        }


        /// <summary>
        /// convetAddCreativeResponse
        /// </summary>
        /// <param name="response">response</param>
        /// <param name="failureCodeDic">failureCodeDic</param>
        private List<long> TransCreativeAddResponse(string response, out Dictionary<int, List<QihooFailureItem>> failureCodeDic)
        {
            // Returns the server's id list, or an empty list when the body cannot be converted.
            // failureCodeDic is assigned first, so callers can query it in every case.
            List<long> success = new List<long>();
            failureCodeDic = new Dictionary<int, List<QihooFailureItem>>();

            QihooAddCreativeResult creativeROI = ConvertJsonToObj<QihooAddCreativeResult>(response);
            if (creativeROI != null)
            {
                success = creativeROI.creativeIdList; 
                List<QihooFailureItem> failures = creativeROI.failures;
                foreach (QihooFailureItem failure in failures)
                {
                    // The creative's index is read from the third dot-separated part of the
                    // failure description. For example, "x.y.2.z" gives index 2.
                    string[] ss = failure.Description.Split('.');
                    int index = -1;
                    // A description with fewer than three parts, or a non-numeric third part, is
                    // skipped. That creative then gets the generic handling in AddCreative.
                    if (ss == null || ss.Length < 3)
                    {
                        continue;
                    }
                    else if (int.TryParse(ss[2], out index))
                    {
                        // Several failures for the same index are grouped into one list, which
                        // GetErrorMessage later concatenates.
                        if (!failureCodeDic.ContainsKey(index))
                        {
                            failureCodeDic.Add(index, new List<QihooFailureItem>());
                            failureCodeDic[index].Add(failure);
                        }
                        else
                        {
                            failureCodeDic[index].Add(failure);
                        }
                    }

                }
            }

            return success;
        }

        /// <summary>
        /// 获取创意的index与QihooFailureItem的对应关系
        /// key为creativeID
        /// </summary>
        /// <param name="failureIDList">失败创意的id</param>
        /// <param name="failureItems">失败原因</param>
        /// <returns>countIndex与QihooFailureItem的对应关系</returns>
        private Dictionary<string, QihooFailureItem> GetFailureDic(List<long> failureIDList, List<QihooFailureItem> failureItems)
        {
            // Pairs ids with items by position, up to the shorter list. For example, ids [7, 9]
            // with one item pair only 7. A repeated id keeps its first item.
            Dictionary<string, QihooFailureItem> dictFailure=new Dictionary<string,QihooFailureItem>();
            try
            {
             int count = (failureIDList.Count <= failureItems.Count) ? failureIDList.Count : failureItems.Count;
             for (int i = 0; i < count; i++)
             {
                 if (!dictFailure.ContainsKey(failureIDList[i].ToString()))
                 {
                     dictFailure.Add(failureIDList[i].ToString(),failureItems[i]);
                 }
             }
            }
            catch (Exception ex)
            {
                // A null list, such as the null item list from an unconvertible update response,
                // lands here. The pairs added so far are returned.
                log.Error(ex.Message,ex);
            }

            return dictFailure;
        }


        /// <summary>
        /// Convet Update Response
        /// </summary>
        /// <param name="response">response</param>
        /// <param name="failureIDList">failureIDList</param>
        /// <param name="failureItemList">failureItemList</param>
        /// <returns>successNumber</returns>
        private long TransCreativeUpdateResponse(string response, out List<long> failureIDList, out List<QihooFailureItem> failureItemList)
        {
            // -1 marks a body that could not be converted. failureIDList is created up front so
            // callers can call Contains without a null check, while failureItemList stays null in
            // that case.
            long successNumber = -1;
            failureIDList = new List<long>();
            failureItemList = null;

            QihooUpdateCreativeResult creativeResult = ConvertJsonToObj<QihooUpdateCreativeResult>(response);
            if (creativeResult != null)
            {
                // failCreativeIds arrives as a bracketed string. The brackets are stripped and
                // each comma part is parsed, so "[12,34]" gives 12 and 34. Parts that are not
                // numbers, such as the single empty part from "[]", are dropped.
                string[] failureIds = creativeResult.failCreativeIds.TrimStart('[').TrimEnd(']').Split(',');
                long failureId = -1;
                foreach (string id in failureIds)
                {
                    if (long.TryParse(id, out failureId))
                    {
                        failureIDList.Add(failureId);
                    }
                }
                failureItemList = creativeResult.failures;
                successNumber = creativeResult.affectedRecords;
            }

            return successNumber;
        }


        /// <summary>
        /// Convet Response XML to ID
        /// </summary>
        /// <param name="response">response</param>
        /// <param name="path">xpath</param>
        /// <returns>id</returns>
        private long TransResponseToID(string response, string path)
        {
            // Returns the text of the first child of the node at path as a long, but only when
            // that child is named id in any case. A child with another name returns 0 without
            // logging, while parse errors or a missing node are logged and return 0.
            long responseId = 0;
            // Stores the document in the xmlDoc field rather than in a local.
            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(response);
                XmlNode node = xmlDoc.SelectSingleNode(path);
                XmlNode cnode = node.FirstChild;
                if (cnode.Name.ToLower() == "id")
                {
                    long.TryParse(cnode.InnerText, out responseId);
                    return responseId;
                }
            }
            catch (Exception ex)
            {
                log.Error("TransResponseToID()", ex);
            }
            return 0;
        }

        /// <summary>
        /// Convet Response to deleted record count
        /// </summary>
        /// <param name="response">response</param>
        /// <returns>int</returns>
        private int TransResponseToDeleteRecords(string response)
        {
            // Any conversion failure is logged and counted as 0 deleted records. DeleteCreative
            // treats that as FAIL unless its input array was empty.
            int Records = 0;

            try
            {
                QihooDelResult resultObj = ConvertJsonToObj<QihooDelResult>(response);
                if (resultObj != null)
                {
                    Records = resultObj.affectedRecords;
                }
            }
            catch (Exception ex)
            {
                log.Error("TransResponseToDeleteRecords()", ex);
            }
            return Records;
        }

        /// <summary>
        /// Get Error Message
        /// </summary>
        /// <param name="codeList">failure items</param>
        private string GetErrorMessage(List<QihooFailureItem> codeList)
        {
            // Concatenates one piece per item. Codes 50609 and 50607 have a fixed English phrase
            // in the message replaced by a Chinese one, and 50608 appends the message unchanged,
            // where a null message adds nothing. Any other code is mapped through GetErrorMessge
            // and followed by ";", the only separator added.
            string result = string.Empty;
            foreach (QihooFailureItem item in codeList)
            {
                if(!string.IsNullOrEmpty(item.Code)&&"50609".Equals(item.Code))
                {
                    result += ((string.IsNullOrEmpty(item.Message)) ? "" : item.Message.Replace("Included blackword", "包含黑名单词"));
                }
                else if (!string.IsNullOrEmpty(item.Code) && "50607".Equals(item.Code))
                {
                    result += ((string.IsNullOrEmpty(item.Message)) ? "" : item.Message.Replace("Included trademark", "包含商标词"));
                }
                else if (!string.IsNullOrEmpty(item.Code) && "50608".Equals(item.Code))
                {
                    result += item.Message;
                }
                else
                {
                    result += this.apiInfoService.GetErrorMessge(item.Code) + ";";
                }
            }

            return result;
        }
    }
}
