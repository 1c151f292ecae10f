/*
 * Adapts the creative operations of a search-ad service to the Sogou v2 JSON HTTP API. Each public
 * call converts between SECreative objects and CpcIdeaType wire objects, serializes a request
 * dictionary to JSON and posts it through SogouHTTPBase with the shared auth header. It then logs
 * the raw response and parses it with Newtonsoft.Json. Read and write calls also fill two
 * in-memory caches: a set of ad group ids, and a map from text keys (group id plus title, or plus
 * title and first description) to creative ids, which GetCreativeIdByTitle and
 * GetCreativeIdByTitleAndDes1 consult later. The caches persist across calls on the same instance
 * until ClearCache runs or the maps are replaced through the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SogouAPIV2;
using SogouAPIV2.SogouCpcIdeaServiceClient;
using SEAPICommons.common;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.sogou
{
    public partial class SogouCreativeService: SogouBaseService,ICreativeService
    {
        /// <summary>
        /// Auth header handed to every SogouHTTPBase request built by this instance; it is set once
        /// by the constructor.
        /// </summary>
        private SEAuthHeader _seheader = null;
        /// <summary>
        /// Set of ad group ids seen in GetCreativeByAdgroupId lookups; each key maps to itself, so
        /// only the keys carry meaning.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();

        /// <summary>
        /// Cache from keys built by the BuildKey overloads to creative ids. The two-part key (group
        /// id and trimmed title) and the three-part key (group id, normalized title and first
        /// description) live in this one dictionary, and the first id stored for a key is kept.
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string, long>();

        /// <summary>
        /// Turns failure codes into messages and failure positions into indexes of the submitted
        /// creatives array.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Both caches start empty, and the header is kept for all later requests.
        /// </summary>
        public SogouCreativeService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new SogouAPIInfoService();
        }

        /// <summary>
        /// Assigning a new dictionary replaces the cache outright; later lookups and ClearCache act
        /// on the assigned object.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        public Dictionary<string, long> CreativeMap
        {
            get { return _creativeMap; }
            set { _creativeMap = value; }
        }

        /// <summary>
        /// Empties both caches; after this, title lookups return 0 until a later read or write
        /// fills them again.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        /// <summary>
        /// Queries the ids twice, with getTemp 0 and then 1, and concatenates what each call
        /// returns, first call first. A null or empty list is skipped, so the result is never null.
        /// Both calls feed the creative cache.
        /// </summary>
        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            List<SECreative> result = new List<SECreative>();
            SECreative[] firstResult = GetCreativeByCreativeId(ids, 0, true);
            if (firstResult != null && firstResult.Length > 0)
            {
                result.AddRange(firstResult);
            }
            SECreative[] secondResult = GetCreativeByCreativeId(ids, 1, true);
            if (secondResult != null && secondResult.Length > 0)
            {
                result.AddRange(secondResult);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Posts the ids under cpcIdeaIds, reads data.cpcIdeaTypes from the reply, records the
        /// creatives in the cache and converts them. getTempSpecified is not read.
        /// </summary>
        private SECreative[] GetCreativeByCreativeId(long[] ids, int getTemp, bool getTempSpecified)
        {

            BaseService.log.Debug("Creative--GetCreativeByCreativeId--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());
            string url = host + "/api/v2/cpcidea/getCpcIdeaByCpcIdeaId";
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "getTemp", getTemp }, { "cpcIdeaIds", ids } };
            var jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);

            // Each request builds its own SogouHTTPBase carrying the shared header and the JSON
            // body.
            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            String response = http.Post(url);

            
            BaseService.log.Debug("Creative--GetCreativeById--getTemp--" + getTemp.ToString() + "result--" + response);
            BaseService.log.Debug("Creative--GetCreativeById--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());
            CpcIdeaType[] creatives = BuildSougouModels<CpcIdeaType>(response, "data", "cpcIdeaTypes");
            // The cache is filled from the wire objects, which carry the group id, title and
            // description1 that the keys need. A null array leaves the cache untouched and makes
            // TransCreative return null.
            AdjustCreativeMapNew(creatives);
            return TransCreative(creatives);
           
        }

        /// <summary>
        /// Wraps the single group id in an array and makes one query with getTemp 0; a null result
        /// becomes an empty array.
        /// </summary>
        public SECreative[] GetCreativeByAdgroupId(long adgroupId)
        {
            List<SECreative> result = new List<SECreative>();
            long[] newAdGroupIds = new long[] { adgroupId };
            SECreative[] firstResult = GetCreativeByAdgroupId(newAdGroupIds, 0, true);
            if (firstResult != null && firstResult.Length > 0)
            {
                result.AddRange(firstResult);
            }

            return result.ToArray();
        }

        

        /// <summary>
        /// Posts the group ids under cpcGrpIds, records each positive id in the unit set, then
        /// flattens the cpcIdeaTypes of every returned group into one list. Groups without
        /// creatives are skipped, so three groups holding 2, 0 and 1 creatives yield 3 items. The
        /// flattened list goes to the cache and then to TransCreative.
        /// </summary>
        private SECreative[] GetCreativeByAdgroupId(long[] adgroupIds, int getTemp, bool getTempSpecified)
        {

            BaseService.log.Debug("Creative--GetCreativeByAdgroupId--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());
            String url = getCreativeByAdgroupIdUrl;
            // The body always carries getTemp 0; the getTemp argument only shows up in the log
            // lines.
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "getTemp", 0 }, { "cpcGrpIds", adgroupIds } };
            var jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            String response = http.Post(url);
            BaseService.log.Debug("Creative--GetCreativeByGId--getTemp--" + getTemp.ToString() + "result--" + response);
            BaseService.log.Debug("Creative--GetCreativeByGId--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());
            // Unit ids are recorded before the reply is parsed, so they enter the set even when
            // the group has no creatives.
            foreach (long id in adgroupIds)
            {
                AdjustUnitMap(id);
            }
            CpcGrpIdea[] cpcGrpIdeas = BuildSougouModels<CpcGrpIdea>(response, "data", "cpcGrpIdeas");
            List<CpcIdeaType> creativeList = new List<CpcIdeaType>();
            foreach (var grpIdea in cpcGrpIdeas)
            {
                if (grpIdea.cpcIdeaTypes != null)
                {
                    creativeList.AddRange(grpIdea.cpcIdeaTypes.ToList());
                }
            }
            AdjustCreativeMapNew(creativeList.ToArray());
            return TransCreative(creativeList.ToArray());
        }

        /// <summary>
        /// Same single-group wrapping as GetCreativeByAdgroupId, but only ids come back, and a null
        /// from the parser becomes an empty array. Nothing is cached on this path.
        /// </summary>
        public long[] GetCreativeIdByAdgroupId(long adgroupId)
        {
            List<long> result = new List<long>();
            long[] newAdGroupIds = new long[] { adgroupId };
            long[] liveCreativeIds = GetCreativeIdByAdgroupId(newAdGroupIds, 0, true);
            if (liveCreativeIds != null && liveCreativeIds.Length > 0)
            {
                result.AddRange(liveCreativeIds);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Posts to the id-only endpoint and hands the raw reply to BuildCpcIdeaIds, which reads
        /// data.cpcGrpIdeaIds.
        /// </summary>
        private long[] GetCreativeIdByAdgroupId(long[] adgroupIds, int getTemp, bool getTempSpecified)
        {

            BaseService.log.Debug("Creative--GetCreativeIdByAdgroupId--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());
            String url = getCreativeIdByAdgroupIdUrl;
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "getTemp", 0 }, { "cpcGrpIds", adgroupIds } };
            var jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            String response = http.Post(url);
            

            BaseService.log.Debug("Creative--GetCreativeById--getTemp--" + getTemp.ToString() + "result--" + response);
            BaseService.log.Debug("Creative--GetCreativeById--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());
            return BuildCpcIdeaIds(response);
        }

        /// <summary>
        /// Single-item form of the array overload, so any failure position refers to index 0.
        /// </summary>
        public OperResult AddCreative(SECreative creative)
        {
            return AddCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// Converts the creatives to wire objects, posts them under cpcIdeaTypes and builds an
        /// OperResult from the reply. Each entry of failures becomes an OperFailure, and their
        /// texts are joined as message(content) with '|'; two failures give 'm1(c1)|m2(c2)'.
        /// Creatives echoed under data.cpcIdeaTypes are cached.
        /// </summary>
        public OperResult AddCreative(SECreative[] creatives)
        {
            BaseService.log.Debug("Creative--AddCreative--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string strMessage = "";
            string failureMsg = "";
            long[] creativeIds = new long[creatives.Length];
            CpcIdeaType[] addedCreatives = BuildCreativeType(creatives);

            String url = addCreativeUrl;
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "cpcIdeaTypes", addedCreatives } };
            String jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            BaseService.log.Debug("Creative--AddCreative--Start--" + DateTime.Now.ToString());
            String response = http.Post(url);
            BaseService.log.Info("Creative--AddCreative--result--" + response);
            BaseService.log.Debug("Creative--AddCreative--End--" + DateTime.Now.ToString());
           
            // The reply is read as a generic JObject because failures, status and rquota sit at
            // its top level, next to data.
            JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);

            var failureList = obj["failures"];

            string strStatus = (obj["status"]).ToString();
            if (failureList != null && failureList.Count() > 0)
            {
                for (int i = 0; i < failureList.Count(); i++)
                {
                    var failure = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failureList[i].ToString());

                    if (!string.IsNullOrEmpty(failureMsg))
                        failureMsg += "|";
                    failureMsg += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure tempOperFailure = new SEAPICommons.common.Entity.OperFailure();
                    tempOperFailure.FailureCode = failure.code;
                    tempOperFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    // GetFailurePosition yields -1 when no position can be mapped, and FailureObj
                    // is then left unset; otherwise it points at the submitted creative with that
                    // index.
                    int index = apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1)
                    {
                        tempOperFailure.FailureObj = (SECreative)creatives[index];
                    }
                    result.FailureCollection.Add(tempOperFailure);
                }
            }

            // Only creatives echoed back in the reply reach the cache; a reply without
            // data.cpcIdeaTypes leaves it unchanged.
            CpcIdeaType[] creativeObj = BuildSougouModels<CpcIdeaType>(response, "data", "cpcIdeaTypes");
            if (creativeObj != null && creativeObj.Length > 0)
            {
                AdjustCreativeMapNew(creativeObj);
            }
            // Obj is built from the converted request array, so its entries hold the ids and
            // fields that were sent, in submission order.
            SECreative[] realCreatives = TransCreative(addedCreatives);
            int rquota = 0;
            // TryParse keeps 0 when rquota is not an integer, but ToString on a missing rquota
            // field throws before that.
            int.TryParse(obj["rquota"].ToString(), out rquota);
            

            result.Rquota = rquota;
            // status must be an integer string; int.Parse throws FormatException otherwise, and a
            // missing status already failed at its ToString above.
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)int.Parse(strStatus);
            result.Svalue = string.Empty;
            result.Message = failureMsg;
            result.Obj = realCreatives;
            return result;

        }

        public OperResult UpdateCreative(SECreative creative)
        {
            return UpdateCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// Follows the same steps as AddCreative against the update endpoint: convert, post,
        /// collect failures joined with '|', cache echoed creatives, and return Obj built from the
        /// request array. Only fields whose Specified flags are set are copied into the request, as
        /// BuildCreativeType shows.
        /// </summary>
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            BaseService.log.Debug("Creative--UpdateCreative--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string strMessage = "";

            CpcIdeaType[] addedCreatives = BuildCreativeType(creatives);
            String url = updateCreativeUrl;
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "cpcIdeaTypes", addedCreatives } };
            String jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            String response = http.Post(url);
            BaseService.log.Info("Creative--UpdateCreative--result--" + response + "----");
            BaseService.log.Debug("Creative--UpdateCreative--End--" + DateTime.Now.ToString());
            

            JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);

            var failureList = obj["failures"];

            string strStatus = (obj["status"]).ToString();
            if (failureList != null && failureList.Count() > 0)
            {
                for (int i = 0; i < failureList.Count(); i++)
                {
                    var failure = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failureList[i].ToString());

                    if (!string.IsNullOrEmpty(strMessage))
                        strMessage += "|";
                    strMessage += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure tempOperFailure = new SEAPICommons.common.Entity.OperFailure();
                    tempOperFailure.FailureCode = failure.code;
                    tempOperFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    // The index maps back into the caller's creatives array, which has the same
                    // order as the request built from it.
                    int index = apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1)
                    {
                        tempOperFailure.FailureObj = (SECreative)creatives[index];
                    }
                    result.FailureCollection.Add(tempOperFailure);
                }
            }

            CpcIdeaType[] creativeObj = BuildSougouModels<CpcIdeaType>(response, "data", "cpcIdeaTypes");
            if (creativeObj != null && creativeObj.Length > 0)
            {
                AdjustCreativeMapNew(creativeObj);
            }
            SECreative[] realCreatives = TransCreative(addedCreatives);
            int rquota = 0;
            int.TryParse(obj["rquota"].ToString(), out rquota);

            result.Rquota = rquota;
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)int.Parse(strStatus);
            result.Svalue = string.Empty;
            result.Message = strMessage;
            result.Obj = realCreatives;
            return result;
            
        }
        /// <summary>
        /// Sends only the CreativeId of each creative under cpcIdeaIds with getTemp 0; a null
        /// element throws while the id array is filled. Failures are handled as in AddCreative.
        /// Neither cache is touched, so title lookups for deleted creatives keep returning their
        /// ids until ClearCache.
        /// </summary>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            BaseService.log.Debug("Creative--DeleteCreative--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            long[] creativeIds = new long[creatives.Length];
            for (int i = 0; i < creatives.Length; i++)
            {
                creativeIds[i] = creatives[i].CreativeId;
            }
            string strMessage = "";
                    
            string url = deleteCreativeUrl;
            Dictionary<String, Object> dicRequest = new Dictionary<String, Object> { { "getTemp", 0 }, { "cpcIdeaIds", creativeIds } };
            var jsonRequest = Newtonsoft.Json.JsonConvert.SerializeObject(dicRequest, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase http = new SogouHTTPBase(_seheader, jsonRequest);
            String response = http.Post(url);


            BaseService.log.Debug("Creative--DeleteCreative--result--" + response);
            BaseService.log.Debug("Creative--DeleteCreative--End--" + DateTime.Now.ToString());

            
            
            JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);

            var failureList = obj["failures"];

            string strStatus = (obj["status"]).ToString();
            if (failureList != null && failureList.Count() > 0)
            {
                for (int i = 0; i < failureList.Count(); i++)
                {
                    var failure = Newtonsoft.Json.JsonConvert.DeserializeObject<Failure>(failureList[i].ToString());

                    if (!string.IsNullOrEmpty(strMessage))
                        strMessage += "|";
                    strMessage += failure.message + "(" + failure.content + ")";

                    SEAPICommons.common.Entity.OperFailure tempOperFailure = new SEAPICommons.common.Entity.OperFailure();
                    tempOperFailure.FailureCode = failure.code;
                    tempOperFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    int index = apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1)
                    {
                        tempOperFailure.FailureObj = (SECreative)creatives[index];
                    }
                    result.FailureCollection.Add(tempOperFailure);
                }
            }


            // Same rquota and status parsing as in AddCreative, with the same throwing rules; no
            // Obj is set on this result.
            int rquota = 0;
            int.TryParse(obj["rquota"].ToString(), out rquota);

            result.Rquota = rquota;
            result.Code = (SEAPICommons.common.Entity.AGSTATUS)int.Parse(strStatus);
            result.Message = strMessage;
            return result;
            
        }

        /// <summary>
        /// Looks up the two-part key, so the title matches after trimming, with its case kept. It
        /// returns 0 when the key is absent, and a null title throws in BuildKey.
        /// </summary>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            long result = 0;
            string key = BuildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out result);
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Looks up the three-part key, matching title and description1 after lowercasing, trimming
        /// and StringUtil.ToDBC, and returns 0 when absent. Only AdjustCreativeMapNew stores keys
        /// of this form.
        /// </summary>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long result = 0;
            string key = BuildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out result);
                return result;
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

        public OperResult setCreativeStatus(SEAPICommons.common.Entity.SEStatus[] seStatusType)
        {
            return new OperResult();
        }


        /// <summary>
        /// Maps each wire object in order to a new SECreative. A null array returns null, and a
        /// null element gives a null entry at the same index.
        /// </summary>
        private SECreative[] TransCreative(CpcIdeaType[] creativeType)
        {
            if (creativeType == null)
                return null;
            SECreative[] creativeObj = new SECreative[creativeType.Length];
            if (creativeType != null)
            {
                for (int i = 0; i < creativeType.Length; i++)
                {
                    creativeObj[i] = BuildSECreative(creativeType[i]);
                }
            }
            return creativeObj;
        }

        /// <summary>
        /// Copies fields one to one; pause and status are taken from the wire object as they are.
        /// </summary>
        private SECreative BuildSECreative(CpcIdeaType creativeType)
        {
            if (creativeType == null)
                return null;
            SECreative result = new SECreative();
            result.CreativeId = creativeType.cpcIdeaId;
            result.AdgroupId = creativeType.cpcGrpId;
            result.Title = creativeType.title;
            result.Description1 = creativeType.description1;
            result.Description2 = creativeType.description2;
            result.PcDestinationUrl = creativeType.visitUrl;
            result.PcDisplayUrl = creativeType.showUrl;
            result.Pause = creativeType.pause;
            result.Status = creativeType.status;
            result.MobileDestinationUrl = creativeType.mobileVisitUrl;
            result.MobileDisplayUrl = creativeType.mobileShowUrl;
            return result;
        }

        /// <summary>
        /// Group and creative ids are always copied and marked specified. Each text and URL field
        /// is copied only when its Specified flag on the SECreative is set, so unset fields keep
        /// their default on the wire object.
        /// </summary>
        private CpcIdeaType BuildCreativeType(SECreative seCreative)
        {
            if (seCreative == null)
                return null;
            CpcIdeaType result = new CpcIdeaType();
            result.cpcIdeaId = seCreative.CreativeId;
            result.cpcIdeaIdSpecified = true;
            result.cpcGrpId = seCreative.AdgroupId;
            result.cpcGrpIdSpecified = true;
            if (seCreative.TitleSpecified)
            {
                result.title = seCreative.Title;
            }

            if (seCreative.Des1Specified)
            {
                result.description1 = seCreative.Description1;
            }

            if (seCreative.Des2Specified)
            {
                result.description2 = seCreative.Description2;
            }

            if (seCreative.PCDestinationUrlSpecified)
            {
                result.visitUrl = seCreative.PcDestinationUrl;
            }

            if (seCreative.PCDisplayUrlSpecified)
            {
                result.showUrl = seCreative.PcDisplayUrl;
            }

            if (seCreative.MobileDestinationUrlSpecified)
            {
                result.mobileVisitUrl = seCreative.MobileDestinationUrl;
            }

            if (seCreative.MobileDisplayUrlSpecified)
            {
                result.mobileShowUrl = seCreative.MobileDisplayUrl;
            }

            result.pause = seCreative.Pause;
            // pause is always copied, but pauseSpecified is true only when PauseStatus equals
            // WhetherType.TYPE_YES; any other PauseStatus leaves it false.
            result.pauseSpecified = seCreative.PauseStatus == (int)WhetherType.TYPE_YES ? true : false;

            return result;
        }

        /// <summary>
        /// Keeps order and length: a null input becomes a null entry, and a null array returns
        /// null.
        /// </summary>
        private CpcIdeaType[] BuildCreativeType(SECreative[] seCreatives)
        {
            if (seCreatives == null)
                return null;
            List<CpcIdeaType> result = new List<CpcIdeaType>();
            foreach (SECreative creative in seCreatives)
            {
                result.Add(BuildCreativeType(creative));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Flattens the creatives of several groups in order, skipping groups whose list is null.
        /// </summary>
        private CpcIdeaType[] BuildCpcIdeaType(CpcGrpIdea[] cpcUnitIdea)
        {
            if (cpcUnitIdea == null)
                return null;
            List<CpcIdeaType> result = new List<CpcIdeaType>();
            foreach (CpcGrpIdea idea in cpcUnitIdea)
            {
                if (idea.cpcIdeaTypes != null)
                {
                    result.AddRange(idea.cpcIdeaTypes);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Flattens the id lists of several groups in order; a group with a null cpcIdeaIds makes
        /// AddRange throw.
        /// </summary>
        private long[] BuildCpcIdeaIds(CpcGrpIdeaId[] cpcUnitIdeas)
        {
            if (cpcUnitIdeas == null)
                return null;
            List<long> result = new List<long>();
            foreach (CpcGrpIdeaId ideaId in cpcUnitIdeas)
            {
                result.AddRange(ideaId.cpcIdeaIds);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Parses data.cpcGrpIdeaIds from the raw reply and concatenates each group's cpcIdeaIds in
        /// order. A null or empty reply returns null, and a reply without data makes the indexer
        /// chain throw.
        /// </summary>
        private long[] BuildCpcIdeaIds(string response)
        {
            if (string.IsNullOrEmpty(response))
                return null;
            JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            var cpcGrpIdeaList = obj["data"]["cpcGrpIdeaIds"];
            List<long> result = new List<long>();
            foreach(var idea in cpcGrpIdeaList)
            {
                CpcGrpIdeaId ideaId = Newtonsoft.Json.JsonConvert.DeserializeObject<CpcGrpIdeaId>(idea.ToString());
                result.AddRange(ideaId.cpcIdeaIds);
            }
            
            return result.ToArray();
        }

        /// <summary>
        /// Adds the id once; zero and negative ids are ignored.
        /// </summary>
        private void AdjustUnitMap(long unitId)
        {
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// Stores group id plus trimmed title for each creative with a positive id. An existing key
        /// is never overwritten, so when two creatives in one group share a title, the first one
        /// seen keeps the slot.
        /// </summary>
        private void AdjustCreativeMap(CpcIdeaType[] creatives)
        {
            if (creatives == null)
                return;
            foreach (CpcIdeaType idea in creatives)
            {
                if (idea.cpcIdeaId > 0)
                {
                    if (!_creativeMap.ContainsKey(BuildKey(idea.cpcGrpId, idea.title)))
                    {
                        _creativeMap.Add(BuildKey(idea.cpcGrpId, idea.title), idea.cpcIdeaId);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the three-part key for each creative with a positive id, then calls
        /// AdjustCreativeMap so the two-part key is stored as well. After this, both lookup methods
        /// can find the same creative. Existing keys are kept, so the first id seen for a key
        /// stays.
        /// </summary>
        private void AdjustCreativeMapNew(CpcIdeaType[] creatives)
        {
            if (creatives == null)
                return;
            List<CpcIdeaType> ideasCollection = new List<CpcIdeaType>();
            foreach (CpcIdeaType idea in creatives)
            {
                if (idea.cpcIdeaId > 0)
                {
                    string key = BuildKey(idea.cpcGrpId, idea.title, idea.description1);
                    if (!_creativeMap.ContainsKey(key))
                    {
                        _creativeMap.Add(key, idea.cpcIdeaId);
                    }
                }
            }
            AdjustCreativeMap(creatives);
        }

        /// <summary>
        /// SECreative counterpart of the two-part cache fill, with the same positive-id and
        /// first-wins rules.
        /// </summary>
        private void AdjustCreativeMap(SECreative[] creatives)
        {
            if (creatives == null)
                return;
            foreach (SECreative idea in creatives)
            {
                if (idea.CreativeId > 0)
                {
                    if (!_creativeMap.ContainsKey(BuildKey(idea.AdgroupId, idea.Title)))
                    {
                        _creativeMap.Add(BuildKey(idea.AdgroupId, idea.Title), idea.CreativeId);
                    }
                }
            }
        }

        /// <summary>
        /// Unit 12 and title ' Shoes ' give '12_Shoes'; case is kept, and a null title throws.
        /// </summary>
        private string BuildKey(long unitid, string title)
        {
            return unitid.ToString() + "_" + title.Trim();
        }

        /// <summary>
        /// Lowercases and trims each text before StringUtil.ToDBC, so ' Shoes ' and 'shoes' with
        /// the same description give one key. For unit 12 the key is '12_' + ToDBC('shoes') + '_' +
        /// the normalized description1. A null title or description1 throws.
        /// </summary>
        private string BuildKey(long unitid, string title, string description1)
        {
            return unitid.ToString() + "_" + StringUtil.ToDBC(title.ToLower().Trim()) + "_" + StringUtil.ToDBC(description1.ToLower().Trim());
        }

    }
}
