/*
 * Wraps the remote KeywordService endpoints getWord, addWord, updateWord and deleteWord,
 * converting between SEKeyword objects and the JSON those endpoints exchange. Each request body is
 * built by joining JSON fragments: field lists, id arrays, and per-keyword objects from
 * buildKeywordParams or BuildKeywordParamsV2. The body is posted through BaiduHTTPBase with the
 * auth header given to the constructor, and the reply is parsed, usually by getResponseObj, into a
 * header and keyword data. Response keywords become SEKeyword through the buildSEKeyword
 * overloads, and each header failure becomes an OperFailure whose position is mapped back into the
 * caller's input array. The instance also keeps a cache from unit id plus normalized keyword text
 * to keyword id, filled by AddKeyword, UpdateKeyword and the non-V2 reads, and read by
 * GetKeywordIdByName until ClearCache empties it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SEAPICommons.common;
using BaiduAPIV3.KeywordServiceV3;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;
using System.Linq;

namespace SEAPICommons.API.baiduV4
{
    public partial class BaiduV4KeywordService : BaseService, IKeywordService
    {
        /// <summary>
        /// Auth header taken from the constructor and passed to every HTTP post. Several methods
        /// declare a local ResHeader named header that shadows this field inside them.
        /// </summary>
        private SEAuthHeader header = null;
        /// <summary>
        /// Supplies match-type conversion in both directions, error-code-to-message lookup and
        /// failure-position decoding for every method here.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Cache from buildKey(unitId, keyword) to keyword id; for example, unit 12 with " Shoes "
        /// is stored under "12_" + StringUtil.ToDBC("shoes"). The adjust methods never overwrite an
        /// entry, while updateKeywordMap replaces one.
        /// </summary>
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();
        /// <summary>
        /// Used as a set of unit ids: each key maps to itself, and only positive ids that are not
        /// yet present are added.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Used here only for ObjectToJson; each post creates its own BaiduHTTPBase carrying the
        /// header.
        /// </summary>
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// When true, GetKeywordByIdAndIdTypeV2 appends deeplink to its default field list; it
        /// starts false.
        /// </summary>
        private bool isdeeplink = false;

        /// <summary>
        /// Used only by GetWord, which serializes the whole request envelope with it instead of
        /// concatenating strings.
        /// </summary>
        private JavaScriptSerializer ser = new JavaScriptSerializer();

        public BaiduV4KeywordService(SEAuthHeader seheader)
        {
            header = seheader;
            // The error messages, match types and failure positions used by this V4 service all
            // come from this V3 info service.
            apiInfoService = new SEAPICommons.API.baiduV3.BaiduV3APIInfoService();
            // Raises the serializer's length limit so that large request or response JSON does not
            // make GetWord throw.
            ser.MaxJsonLength = int.MaxValue;
        }

        /// <summary>
        /// Empties both caches. Apart from this call, entries are only added, or replaced by
        /// updateKeywordMap.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }

        /// <summary>
        /// The setter replaces the dictionary reference, so later cache writes and
        /// GetKeywordIdByName work on the assigned instance.
        /// </summary>
        public Dictionary<string, long> KeywordMap
        {
            get { return _keywordMap; }
            set { _keywordMap = value; }
        }

        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        #region Public methods

        /// <summary>
        /// Get the keyword set by keyword Ids[100 max].
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SEKeyword[] GetKeywordById(long[] id)
        {
            // Fetches by keyword id with the default field list. Through GetKeywordByIdAndIdType,
            // the returned keywords are also added to the cache.
            log.Debug("Keyword--GetKeywordById--Start--" + DateTime.Now.ToString());
            SEKeyword[] keywords = GetKeywordByIdAndIdType(id, (int)IdType.KeywordId, string.Empty);
            log.Debug("Keyword--GetKeywordById--End--" + DateTime.Now.ToString());
            return keywords;
        }

        /// <summary>
        /// Get the keyword set by unit Id. unitId - adgroup Id.
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public SEKeyword[] GetKeywordByUnit(long unitId)
        {
            log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());

            // Records the unit in _unitMap before fetching, whether or not the fetch returns
            // anything.
            adjustUnitMap(unitId);
            SEKeyword[] keywords = GetKeywordByIdAndIdType(new long[] { unitId }, (int)IdType.UnitId, string.Empty);

            log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
            return keywords;
        }

        /// <summary>
        /// Get the keyword set by ids.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public SEKeyword[] GetKeywordByIdAndIdType(long[] id, int idType, string fields)
        {
            // Shared read path. It builds a getWord request for the given ids, interpreted by
            // idType, and maps the returned data to SEKeyword.
            string url = host_baidu + "/KeywordService/getWord";

            // Initialize the fields
            if (string.IsNullOrEmpty(fields))
            {
                // The default field list has no deeplink, so DeepLink stays unset on keywords read
                // through this method.
                string fieldList = "campaignId,adgroupId,keywordId,pcDestinationUrl,mobileDestinationUrl,phraseType,keyword,price,matchType,pause,status,wmatchprefer,pcQuality,pcScale,mobileQuality,tabs,miniProgramUrl,mobileScale";
                string[] fieldArray = fieldList.Split(',');
                // Serializes the split names as a JSON string array, for example
                // ["campaignId","adgroupId",...].
                fields = httpBase.ObjectToJson(fieldArray);
            }

            // Get temp or not.
            int getTemp = GlobalSetting.GetInstance().TempOfKeyword;

            // getTemp comes from the global TempOfKeyword setting and is sent unchanged with every
            // getWord request.
            string ids = httpBase.ObjectToJson(id);
            // The body is a bare list of JSON members without outer braces, the form used by every
            // request in this class; for ids {5,6} it starts "\"ids\":[5,6],\"idType\":".
            string body = "\"ids\":" + ids + ",\"idType\":" + idType + ",\"getTemp\":" + getTemp + ",\"wordFields\":" + fields;
            var resObj = getResponseObj(url, body);
            // This local ResHeader shadows the auth header field for the rest of the method.
            ResHeader header = resObj.Header;
            string logMessage = "[Baidu.GetKeywordById] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0) log.Debug(logMessage);
            else log.Debug(logMessage);

            SEKeyword[] keywords = null;
            // Body is null when getResponseObj saw status 3, so the method then returns null
            // instead of throwing.
            if (resObj.Body != null)
            {
                KeywordTypeWithTabs[] sumkeyWords = resObj.Body.data;

                // Drops entries whose keywordId is not positive, and returns null when none
                // remain.
                keywords = buildSEKeyword(sumkeyWords);
                // Adds only keys not already cached, so an existing cache entry for the same unit
                // and text keeps its old id.
                adjustKeywordMap(keywords);
            }
            return keywords;
        }

        /// <summary>
        /// Same request as GetKeywordByIdAndIdType, except that deeplink can join the default
        /// fields and the cache is left untouched.
        /// </summary>
        public SEKeyword[] GetKeywordByIdAndIdTypeV2(long[] id, int idType, string fields)
        {
            string url = host_baidu + "/KeywordService/getWord";

            // Initialize the fields
            if (string.IsNullOrEmpty(fields))
            {
                string fieldList = "campaignId,adgroupId,keywordId,pcDestinationUrl,mobileDestinationUrl,phraseType,keyword,price,matchType,pause,status,wmatchprefer,pcQuality,pcScale,mobileQuality,tabs,miniProgramUrl,mobileScale";
                if (isdeeplink)
                {
                    fieldList += ",deeplink";
                }
                string[] fieldArray = fieldList.Split(',');
                fields = httpBase.ObjectToJson(fieldArray);
            }


            // Get temp or not.
            int getTemp = GlobalSetting.GetInstance().TempOfKeyword;

            string ids = httpBase.ObjectToJson(id);
            string body = "\"ids\":" + ids + ",\"idType\":" + idType + ",\"getTemp\":" + getTemp + ",\"wordFields\":" + fields;
            var resObj = getResponseObj(url, body);
            ResHeader header = resObj.Header;
            string logMessage = "[Baidu.GetKeywordById] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0) log.Debug(logMessage);
            else log.Debug(logMessage);

            SEKeyword[] keywords = null;
            if (resObj.Body != null)
            {
                KeywordTypeWithTabs[] sumkeyWords = resObj.Body.data;

                keywords = buildSEKeyword(sumkeyWords);
            }
            return keywords;
        }


        /// <summary>
        /// Get the keyword Ids by GetKeywordByUnit
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public long[] GetKeywordIdByUnit(long unitId)
        {
            // Requests only keywordId, adgroupId and keyword for the unit, which keeps the
            // response small. Unlike GetKeywordByUnit, it does not record the unit in _unitMap.
            log.Debug("Keyword--GetKeywordIdByUnit--Start--" + DateTime.Now.ToString());

            // keywordid
            string fields = "[\"keywordId\",\"adgroupId\",\"keyword\"]";

            SEKeyword[] keywords = GetKeywordByIdAndIdType(new long[] { unitId }, (int)IdType.UnitId, fields);
            // A null result, meaning no data or no positive ids, becomes an empty array, so
            // callers always get an array.
            if (keywords == null) keywords = new SEKeyword[0];

            long[] ids = new long[keywords.Length];
            for (int i = 0; i < keywords.Length; i++)
                ids[i] = keywords[i].KeywordId;
            log.Debug("Keyword--GetKeywordIdByUnit--End--" + DateTime.Now.ToString());
            return ids;
        }

        /// <summary>
        /// Add one keyword.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public OperResult AddKeyword(SEKeyword keyword)
        {
            // Wraps the single keyword in a one-element batch, so position mapping and status
            // handling follow the batch rules.
            return AddKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// Add keyword[20 max per operation].
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public OperResult AddKeyword(SEKeyword[] keyword)
        {
            // Posts an addWord batch. It then merges returned ids into the cache, maps failures
            // back to inputs and returns the created keywords in result.Obj.
            log.Debug("Keyword--AddKeyword--Start--" + DateTime.Now.ToString());

            OperResult result = new OperResult();
            string addResult = "";
            string failMsg = "";
            string url = host_baidu + "/KeywordService/addWord";
            // The "add" mode writes adgroupId and keyword text for each item instead of keywordId.
            // Null items are skipped, which shifts later items' positions in the sent array.
            string words = buildKeywordParams(keyword, "add");
            string body = "\"keywordTypes\":" + words;

            var resObj = getResponseObj(url, body);
            ResHeader header = resObj.Header;

            log.Debug("Keyword--AddKeyword--End--" + DateTime.Now.ToString());

            // Statuses 0 and 1 both read the returned data, so keywords that were created are
            // returned even when failures are also listed.
            if (header.status == 0 || header.status == 1)
            {
                KeywordTypeWithTabs[] keywords = resObj.Body.data;

                if (keywords != null)
                {
                    for (int i = 0; i < keywords.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(addResult)) addResult += ", ";
                        // Collects ids for the log line only, for example "101, 102".
                        addResult += keywords[i].keywordId;

                    }
                }

                if (keywords != null && keywords.Length > 0)
                {
                    // Adjust cache map.
                    adjustKeywordMap(keywords);
                }
                SEKeyword[] kws = buildSEKeyword(keywords);
                result.Obj = kws;
            }

            // Failures are processed for every status, so a status-1 reply yields both result.Obj
            // and FailureCollection entries.
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure fail in header.failures)
                {
                    // All failure texts are joined with "|", for example "msgA(x)|msgB(y)", and
                    // that joined text becomes result.Message.
                    if (!string.IsNullOrEmpty(failMsg)) failMsg += "|";
                    string errmsg = fail.message + "(" + fail.content + ")";
                    failMsg += errmsg;
                    OperFailure operation = new OperFailure();
                    operation.FailureCode = fail.code;
                    // Messages mentioning blacklist or trademarks keep the service's raw text,
                    // because the code-based lookup would replace it with a generic message.
                    if (errmsg.Contains("blacklist") || errmsg.Contains("trademarks"))
                    {
                        operation.FailureMessage = fail.message + "(" + fail.content + ")";
                    }
                    else
                    {
                        // Looks up a message by failure code. When that message contains the fixed
                        // marker phrase tested below, the raw service message is appended so the
                        // detail is not lost.
                        string newerr = this.apiInfoService.GetErrorMessge(fail.code.ToString());
                        if(newerr != null)
                        {
                            if(newerr.Contains("未知错误"))
                            {
                                newerr = newerr + " " + fail.message;
                            }
                        }
                        operation.FailureMessage = newerr;
                    }
                    
                    // GetFailurePosition turns the failure's position field into an index into the
                    // input array. A value of -1 leaves FailureObj unset.
                    int position = this.apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        operation.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(operation);
                }
            }

            // For status 3, one extra OperFailure is added per input keyword, each carrying the
            // joined message, on top of the per-failure entries added above.
            if (header.status == 3)
            {
                for (int i = 0; i < keyword.Length; i++)
                {
                    OperFailure operation = new OperFailure();
                    operation.FailureMessage = failMsg;
                    operation.FailureObj = keyword[i];
                    result.FailureCollection.Add(operation);
                }
            }

            string logMessage = "[Baidu.AddKeyword] - result={" + addResult + "}, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + failMsg;
            // Any non-zero status is logged at Error level here, whereas most other methods in
            // this class log it at Debug level.
            if (header.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Error(logMessage);
            }
            result.Rquota = header.rquota;
            // The service status is cast straight to AGSTATUS, so the enum's numeric values must
            // match the service's status codes.
            result.Code = (AGSTATUS)header.status;
            result.Message = failMsg;
            return result;
        }

        /// <summary>
        /// Update one keyword.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            // Sends the single keyword as a one-element batch.
            return UpdateKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// Update keyword[20 max per operation].
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public OperResult UpdateKeyword(SEKeyword[] keyword)
        {
            // Posts an updateWord batch and parses the reply itself rather than through
            // getResponseObj. Returned data is merged with the inputs so that keyword text is
            // present and the cache is refreshed.
            log.Debug("Keyword--UpdateKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string failMsg = "";
            string url = host_baidu + "/KeywordService/updateWord";


            // The "update" mode identifies each item by keywordId alone, so UnitId and keyword
            // text are not sent.
            string keywordParams = BuildKeywordParamsV2(keyword, "update");
            string astr = "\"keywordTypes\":" + keywordParams;
            JavaScriptSerializer scriptSerializer = new JavaScriptSerializer();
            scriptSerializer.MaxJsonLength = int.MaxValue;

            string resJson = string.Empty;
            try
            {
                // Posting without parsing keeps the raw JSON in resJson, so the catch block can
                // log it.
                resJson = GetKeywordResponse(url, astr);
                JObject resObj = (JObject)JsonConvert.DeserializeObject(resJson);
                // The header token is re-serialized by Newtonsoft and then deserialized into
                // ResHeader with JavaScriptSerializer.
                ResHeader resHeader = scriptSerializer.Deserialize<ResHeader>(resObj["header"].ToString());
                log.Debug("Keyword--UpdateKeyword--End--" + DateTime.Now.ToString());
                log.Info("Keyword--UpdateKeyword:提交接口关键词数量" + keyword.Length.ToString() + ",返回文件头--" + resObj["header"].ToString());
                // Reads keyword[0] and the last item, so this path requires a non-empty batch.
                log.Info("Keyword--UpdateKeyword:本批第一个keyWordId:"+ keyword[0].KeywordId+",最后一个keyWordId:"+ keyword[keyword.Length-1].KeywordId);
                
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    foreach (Failure fail in resHeader.failures)
                    {
                        string errmsg = fail.message + "(" + fail.content + ")";
                        // Keeps only the first failure's text as failMsg, unlike AddKeyword, which
                        // joins all of them.
                        if (string.IsNullOrEmpty(failMsg))
                        {
                            failMsg = errmsg;
                        }
                        OperFailure operation = new OperFailure();
                        operation.FailureCode = fail.code;
                        if (errmsg.Contains("blacklist") || errmsg.Contains("trademarks"))
                        {
                            operation.FailureMessage = fail.message + "(" + fail.content + ")";
                        }
                        else
                        {
                            string newerr = this.apiInfoService.GetErrorMessge(fail.code.ToString());
                            if (newerr != null)
                            {
                                if (newerr.Contains("未知错误"))
                                {
                                    newerr = newerr + " " + fail.message;
                                }
                            }
                            operation.FailureMessage = newerr;
                        }
                        int position = this.apiInfoService.GetFailurePosition(fail.position);
                        if (position > -1)
                        {
                            operation.FailureObj = keyword[position];
                        }
                        result.FailureCollection.Add(operation);
                    }
                }

                // Status 3 marks every input as failed with that first message; statuses 0 and 1
                // go on to map returned data instead.
                if (resHeader.status == 3)
                {
                    for (int i = 0; i < keyword.Length; i++)
                    {
                        OperFailure operation = new OperFailure();
                        operation.FailureMessage = failMsg;
                        operation.FailureObj = keyword[i];
                        result.FailureCollection.Add(operation);
                    }
                }
                else if (resHeader.status == 0 || resHeader.status == 1)
                {
                    // Reads body.data straight from the JObject. buildSEKeyword with the inputs
                    // restores missing keyword text from the input with the same id and overwrites
                    // cache entries.
                    KeywordTypeWithTabs[] keywords = scriptSerializer.Deserialize<KeywordTypeWithTabs[]>(resObj["body"]["data"].ToString());
                    SEKeyword[] kws = buildSEKeyword(keyword, keywords);
                    result.Obj = kws;
                }

                string logMessage = "[Baidu.UpdateKeyword] - result={---}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failMsg;
                if (resHeader.status == 0)
                {
                    log.Debug(logMessage);
                }
                else
                {
                    log.Debug(logMessage);
                }

                result.Rquota = resHeader.rquota;
                result.Code = (AGSTATUS)resHeader.status;
                // Svalue is explicitly cleared so callers see an empty string rather than a
                // default from OperResult.
                result.Svalue = string.Empty;
                result.Message = failMsg;
            }
            catch (Exception ex)
            {
                // Logs the raw response and the exception, then rethrows.
                log.Error("resJson" + resJson);
                log.Error(ex.Message, ex);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Delete keyword[100 max per operation]. It is a real deletion operation.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            // Only KeywordId is taken from each input. The ids are sent as a keywordIds array to
            // deleteWord.
            log.Debug("Keyword--DeleteKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            long[] keywordids = new long[keyword.Length];
            for (int i = 0; i < keyword.Length; i++)
            {
                keywordids[i] = keyword[i].KeywordId;
            }

            string url = host_baidu + "/KeywordService/deleteWord";
            string keywordIds = httpBase.ObjectToJson(keywordids);
            string astr = "\"keywordIds\":" + keywordIds;
            var resObj = getResponseObj(url, astr);
            ResHeader header = resObj.Header;
            // Stays -1 unless the body holds an empty data array, which sets it to 0. The value is
            // logged and returned as result.Ivalue.
            int deletecount = -1;
            if (resObj.Body != null && resObj.Body.data != null && resObj.Body.data.Length == 0)
            {
                deletecount = 0;
            }

            log.Debug("Keyword--DeleteKeyword--End--" + DateTime.Now.ToString());
            string failMsg = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure fail in header.failures)
                {
                    // Failure texts are joined with "|". Unlike the add and update paths, every
                    // failure here gets its message from the code lookup, with no blacklist or
                    // trademark case.
                    if (!string.IsNullOrEmpty(failMsg)) failMsg += "|";
                    failMsg = failMsg + fail.message + "(" + fail.content + ")";
                    OperFailure operation = new OperFailure();
                    operation.FailureCode = fail.code;
                    string newerr = this.apiInfoService.GetErrorMessge(fail.code.ToString());
                    if (newerr != null)
                    {
                        if (newerr.Contains("未知错误"))
                        {
                            newerr = newerr + " " + fail.message;
                        }
                    }
                    operation.FailureMessage = newerr;
                    // A position of -1 means the failure names no input, so FailureObj stays
                    // unset.
                    int position = this.apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        operation.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(operation);
                }
            }

            string logMessage = "[Baidu.DeleteKeyword] - result={" + deletecount + "}, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + failMsg;
            if (header.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Debug(logMessage);
            }
            result.Rquota = header.rquota;
            result.Code = (AGSTATUS)header.status;
            // Callers read the -1 or 0 outcome from Ivalue, and the status from Code.
            result.Ivalue = deletecount;
            result.Message = failMsg;
            return result;
        }

        /// <summary>
        /// Answers from the cache only, with no remote call; it returns 0 when the key is absent.
        /// keywordName must be non-null because buildKey calls ToLower on it.
        /// </summary>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            Int64 keywordid = 0;
            string key = buildKey(unitId, keywordName);
            if (_keywordMap.ContainsKey(key))
            {
                _keywordMap.TryGetValue(key, out keywordid);
                return keywordid;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds only positive ids that are not yet present, so repeat calls and ids of 0 or less
        /// leave the map unchanged.
        /// </summary>
        private void adjustUnitMap(long unitId)
        {
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// Trims and lowercases, then applies StringUtil.ToDBC; for example (12, " Shoes ") gives
        /// "12_" + ToDBC("shoes"), so case and outer whitespace do not split entries.
        /// </summary>
        private string buildKey(long unitid, string keyword)
        {
            return unitid.ToString() + "_" + StringUtil.ToDBC(keyword.ToLower().Trim());
        }

        /// <summary>
        /// Copies one response item into an SEKeyword. MatchType is derived from both matchType and
        /// phraseType, and price is narrowed to float.
        /// </summary>
        private SEKeyword buildSEKeyword(KeywordTypeWithTabs keywordType)
        {
            if (keywordType == null) return null;
            SEKeyword keyword = new SEKeyword();
            keyword.KeywordId = (Int64)keywordType.keywordId;
            keyword.Keyword = keywordType.keyword;
            keyword.MatchType = apiInfoService.GetAGMatchType(keywordType.matchType, keywordType.phraseType);
            keyword.Pause = keywordType.pause;
            keyword.Price = (float)(keywordType.price);
            keyword.Status = keywordType.status;
            keyword.UnitId = (Int64)keywordType.adgroupId;
            keyword.Tabs = keywordType.tabs;
            keyword.PcDestinationUrl = keywordType.pcDestinationUrl;
            keyword.MobileDestinationUrl = keywordType.mobileDestinationUrl;
            keyword.PhraseType = (int)keywordType.phraseType;
            keyword.Quality = keywordType.pcQuality;
            keyword.PcReason = keywordType.pcReason;
            keyword.MobileReason = keywordType.mobileReason;
            keyword.MiniProgramUrl = keywordType.miniProgramUrl;
            keyword.DeepLink = keywordType.deeplink;
            keyword.PlanId = keywordType.campaignId;
            log.Debug("Keyword-" + keywordType.keyword + " -id-" + keywordType.keywordId + " -status-" + keywordType.status);
            return keyword;
        }
        /// <summary>
        /// Keeps only items with a positive keywordId, in response order. It returns null rather
        /// than an empty array when none qualify.
        /// </summary>
        private SEKeyword[] buildSEKeyword(KeywordTypeWithTabs[] keywordType)
        {
            if (keywordType == null) return null;
            List<SEKeyword> l = new List<SEKeyword>();
            for (int i = 0; i < keywordType.Length; i++)
            {
                if (keywordType[i].keywordId > 0)
                {
                    l.Add(buildSEKeyword(keywordType[i]));
                }
            }
            if (l.Count > 0)
                return l.ToArray();
            else return null;
        }

        /// <summary>
        /// Raw response overload: for each item with a positive id and an unseen key, the first id
        /// stays cached.
        /// </summary>
        private void adjustKeywordMap(KeywordType[] kws)
        {
            if (kws == null) return;
            foreach (KeywordType kw in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey(kw.adgroupId, kw.keyword)) && kw.keywordId > 0)
                {
                    _keywordMap.Add(buildKey(kw.adgroupId, kw.keyword), kw.keywordId);
                }
            }
        }

        /// <summary>
        /// Replaces any cached id for the keyword's key. Keywords with no text or a non-positive id
        /// leave the cache unchanged.
        /// </summary>
        private void updateKeywordMap(SEKeyword kw)
        {
            if (kw == null||string.IsNullOrEmpty(kw.Keyword)) return;
            string key = buildKey(kw.UnitId, kw.Keyword);
            if (kw.KeywordId > 0)
            {
                _keywordMap.Remove(key);
                _keywordMap.Add(key, kw.KeywordId);
            }
        }
        /// <summary>
        /// Same first-seen rule as the response overload, keyed by UnitId and Keyword; each Keyword
        /// must be non-null for buildKey.
        /// </summary>
        private void adjustKeywordMap(SEKeyword[] kws)
        {
            if (kws == null) return;
            foreach (SEKeyword kw in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey(kw.UnitId, kw.Keyword)) && kw.KeywordId > 0)
                {
                    _keywordMap.Add(buildKey(kw.UnitId, kw.Keyword), kw.KeywordId);
                }
            }
            
        }

        /// <summary>
        /// Joins per-keyword objects with commas into a JSON array, for example "[{...},{...}]". It
        /// returns null for null or empty input.
        /// </summary>
        private string BuildKeywordParamsV2(SEKeyword[] keywords, string method)
        {
            log.Info("BuildKeywordParamsV2 start");
            if (keywords == null || keywords.Length == 0) return null;
            StringBuilder sb = new StringBuilder();
            StringBuilder keywordList = new StringBuilder();
            foreach (SEKeyword kw in keywords)
            {
                string keywordJson = BuildKeywordParamsV2(kw, method);
                if (keywordList.Length == 0)
                    keywordList.Append(keywordJson);
                else
                    keywordList.Append(",").Append(keywordJson);
            }
            sb.Append("[").Append(keywordList).Append("]");
            log.Info("BuildKeywordParamsV2 end");
            return sb.ToString();
        }

        /// <summary>
        /// Builds one keyword object. "add" writes adgroupId and escaped keyword text, and any
        /// other mode writes keywordId; after that, only flagged optional fields follow, and status
        /// 0 closes the object.
        /// </summary>
        private string BuildKeywordParamsV2(SEKeyword keyword, string method)
        {
            int phraseType = -1;
            StringBuilder sb = new StringBuilder();

            if (method == "add")
            {
                sb.Append("{").Append("\"adgroupId\":").Append(keyword.UnitId);
                sb.Append(",\"keyword\":").Append(JsonConvert.ToString(keyword.Keyword));
            }
            else
            {
                sb.Append("{").Append("\"keywordId\":").Append(keyword.KeywordId);
            }

            
            if (keyword.PriceSpecified)
            {
                // Price is sent as a JSON string produced by float.ToString under the current
                // culture; 1.5 gives "\"price\":\"1.5\"".
                sb.Append(",\"price\":\"").Append(keyword.Price.ToString()).Append("\"");
            }

            if (keyword.PcDestinationUrlSpecified)
            {
                // An empty or null URL is sent as the JSON literal null instead of an empty
                // string. Non-empty URLs are escaped by JsonConvert.ToString.
                string destUrl = string.IsNullOrEmpty(keyword.PcDestinationUrl) ? "null" : JsonConvert.ToString(keyword.PcDestinationUrl);
                sb.Append(",\"pcDestinationUrl\":").Append(destUrl);
            }

            if (keyword.MobileDestinationUrlSpecified)
            {
                string destUrl = string.IsNullOrEmpty(keyword.MobileDestinationUrl) ? "null" : JsonConvert.ToString(keyword.MobileDestinationUrl);
                sb.Append(",\"mobileDestinationUrl\":").Append(destUrl);
            }

            if (keyword.MatchTypeSpecified)
            {
                // GetSEMatchType returns the service's match type and reports phraseType through
                // out. phraseType is written only when the match type is 2.
                int matchType = apiInfoService.GetSEMatchType(keyword.MatchType, out phraseType);
                sb.Append(",\"matchType\":").Append(matchType);
                if (matchType == 2)
                {
                    sb.Append(",\"phraseType\":").Append(phraseType);
                }

            }

            // pause is sent only when PauseStatus equals TYPE_YES, written as lowercase true or
            // false.
            if (keyword.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                sb.Append(",\"pause\":").Append(keyword.Pause.ToString().ToLower());
            }

            if (keyword.Tabs != null && keyword.Tabs.Count() > 0)
            {
                // Tabs become a JSON number array, for example {3,7} gives [3,7]; null or empty
                // tabs are omitted.
                string wordstr = string.Join(",", new List<int>(keyword.Tabs).ConvertAll(i => i.ToString()).ToArray());
                sb.Append(",\"tabs\":").Append("[" + wordstr + "]");
            }
            if (keyword.MiniProgramUrlSpecified)
            {
                // Same rule as the URLs: an empty mini program URL is sent as the literal null.
                string miniurl = string.IsNullOrEmpty(keyword.MiniProgramUrl) ? "null" : JsonConvert.ToString(keyword.MiniProgramUrl);
                sb.Append(",\"miniProgramUrl\":").Append(miniurl);
            }

            // deeplink is written whenever the text is non-empty. The text "null", in any case and
            // with surrounding spaces, is sent as an empty string instead.
            if (!string.IsNullOrEmpty(keyword.DeepLink))
            {
                string deeplink = keyword.DeepLink;
                deeplink = (deeplink.ToLower().Trim() == "null") ? "" : deeplink;
                sb.Append(",\"deeplink\":").Append(JsonConvert.ToString(deeplink));
            }
            // status 0 is appended to every keyword object, whatever the method.
            sb.Append(",\"status\":0").Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Older batch builder. It skips null items, trims the trailing comma and wraps the result
        /// in brackets; for null or empty input it returns null.
        /// </summary>
        private string buildKeywordParams(SEKeyword[] keywords, string method)
        {
            log.Info("buildKeywordParams start");
            if (keywords == null || keywords.Length == 0) return null;
            string keyword = string.Empty;
            string keywordList = string.Empty;
            foreach (SEKeyword kw in keywords)
            {
                keyword = buildKeywordParams(kw, method);
                if (keyword != null)
                {
                    keywordList = keywordList + keyword + ",";
                }
            }
            keywordList = keywordList.TrimEnd(',');
            if (!string.IsNullOrEmpty(keywordList))
            {
                keywordList = "[" + keywordList + "]";
            }
            log.Info("buildKeywordParams end");
            return keywordList;
        }

        private string buildKeywordParams(SEKeyword keyword, string method)
        {
            // A null keyword yields null, which the batch builder skips.
            if (keyword == null) return null;

            string keywordStr = "";
            int phraseType = -1;
            if (method == "add")
            {
                keywordStr = "{\"adgroupId\":" + keyword.UnitId;
                // JsonConvert.ToString quotes and escapes the keyword text, so quotes and
                // backslashes in keywords keep the JSON valid.
                keywordStr = keywordStr + ",\"keyword\":" + JsonConvert.ToString(keyword.Keyword);
            }
            else
            {
                keywordStr = "{\"keywordId\":" + keyword.KeywordId;
            }

            if (keyword.PriceSpecified)
            {
                // Relies on implicit float-to-string conversion, which also follows the current
                // culture.
                keywordStr = keywordStr + ",\"price\":\"" + keyword.Price + "\"";
            }

            if (keyword.PcDestinationUrlSpecified)
            {
                string destUrl = string.IsNullOrEmpty(keyword.PcDestinationUrl) ? "null" : JsonConvert.ToString(keyword.PcDestinationUrl);
                keywordStr = keywordStr + ",\"pcDestinationUrl\":" + destUrl;
            }

            if (keyword.MobileDestinationUrlSpecified)
            {
                string destUrl = string.IsNullOrEmpty(keyword.MobileDestinationUrl) ? "null" : JsonConvert.ToString(keyword.MobileDestinationUrl);
                keywordStr = keywordStr + ",\"mobileDestinationUrl\":" + destUrl;
            }

            // Match type handling is the same as in BuildKeywordParamsV2, with the phrase check
            // written against BaiduMatchType.Phrase.
            if (keyword.MatchTypeSpecified)
            {
                int matchType = apiInfoService.GetSEMatchType(keyword.MatchType, out phraseType);
                keywordStr = keywordStr + ",\"matchType\":" + matchType;
                //如果匹配方式是短语匹配，需要phraseType
                if (matchType == (int)BaiduMatchType.Phrase)
                {
                    keywordStr = keywordStr + ",\"phraseType\":" + phraseType;
                }
            }

            if (keyword.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                keywordStr = keywordStr + ",\"pause\":" + keyword.Pause.ToString().ToLower();
            }

            if (keyword.Tabs != null && keyword.Tabs.Count() > 0)
            {
                string wordstr = string.Join(",", new List<int>(keyword.Tabs).ConvertAll(i => i.ToString()).ToArray());
                string tagsstr = "[" + wordstr + "]";
                keywordStr = keywordStr + ",\"tabs\":" + tagsstr;
            }

            if (keyword.MiniProgramUrlSpecified)
            {
                string miniurl = string.IsNullOrEmpty(keyword.MiniProgramUrl) ? "null" : JsonConvert.ToString(keyword.MiniProgramUrl);
                keywordStr = keywordStr + ",\"miniProgramUrl\":" + miniurl;
            }

            // Unlike V2, deeplink here depends on IsDeepLinkSpecified, and an empty value is sent
            // as the literal null.
            if (keyword.IsDeepLinkSpecified)
            {
                string deeplink = string.IsNullOrEmpty(keyword.DeepLink) ? "null" : JsonConvert.ToString(keyword.DeepLink);
                keywordStr = keywordStr + ",\"deeplink\":" + deeplink;
            }

            keywordStr += ",\"status\":0";

            keywordStr = keywordStr + "}";

            return keywordStr;
        }

        /// <summary>
        /// Posts the body and parses the header first. For status 3 it returns an object holding
        /// only that header, with a null Body; otherwise it deserializes the whole response.
        /// </summary>
        private BaiduV4JsonKeyword getResponseObj(string url, string body)
        {
            BaiduV4JsonKeyword retValue = null;
            BaiduHTTPBase http = new BaiduHTTPBase(header, body);
            // The post happens before the try, so errors thrown by the post itself propagate
            // without the logging below.
            string resJson = http.Post(url);
            try
            {
                log.Debug("BaiduV4--response--" + resJson);
                JavaScriptSerializer scriptSerializer = new JavaScriptSerializer();
                scriptSerializer.MaxJsonLength = int.MaxValue;
                JObject resObj = (JObject)JsonConvert.DeserializeObject(resJson);
                ResHeader resHeader = scriptSerializer.Deserialize<ResHeader>(resObj["header"].ToString());
                if (resHeader.status != 3)
                {
                    retValue = scriptSerializer.Deserialize<BaiduV4JsonKeyword>(resJson);
                }
                else
                {
                    retValue = new BaiduV4JsonKeyword();
                    retValue.Header = resHeader;
                }

                // Any non-zero status logs the full raw response.
                if(resHeader.status!=0) log.Debug(resJson);
            }
            catch (Exception ex)
            {
                log.Error(resJson);
                log.Error(ex.Message, ex);
                // Parse errors are logged with the raw response, then rethrown to the caller.
                throw ex;
            }

            return retValue;
        }

        /// <summary>
        /// Copies code, content, message and position from each JsonFailure into a Failure. It
        /// returns null for null or empty input rather than an empty array.
        /// </summary>
        private Failure[] Convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure != null && jsonFailure.Length > 0)
            {
                List<Failure> failures = new List<Failure>();
                foreach (JsonFailure f in jsonFailure)
                {
                    Failure failure = new Failure();
                    failure.code = f.code;
                    failure.content = f.content;
                    failure.message = f.message;
                    failure.position = f.position;
                    failures.Add(failure);
                }
                return failures.ToArray();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Posts and returns the raw response text without parsing, leaving status handling to the
        /// caller.
        /// </summary>
        private string GetKeywordResponse(string url, string body)
        {
            BaiduHTTPBase http = new BaiduHTTPBase(header, body);
            return http.Post(url);
        }

        /// <summary>
        /// Passing null fields selects the default field list, and the result is cached through
        /// GetKeywordByIdAndIdType.
        /// </summary>
        public SEKeyword[] GetKeywordByIds(long[] ids,int type)
        {
            return GetKeywordByIdAndIdType(ids, type, null);
        }

        /// <summary>
        /// Add path using BuildKeywordParamsV2. It keeps only the first failure text, writes
        /// nothing to the cache, and logs every status at Debug level.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keyword)
        {
            log.Debug("Keyword--AddKeywordV2--Start--" + DateTime.Now.ToString());
            
            OperResult result = new OperResult();
            string failMsg = "";
            string url = host_baidu + "/KeywordService/addWord";
            string words = BuildKeywordParamsV2(keyword, "add");
            string body = "\"keywordTypes\":" + words;
            var resObj = getResponseObj(url, body);
            ResHeader header = resObj.Header;

            log.Debug("Keyword--AddKeywordV2--End--" + DateTime.Now.ToString());

            if (header.status == 0 || header.status == 1)
            {
                // With status 0 or 1, getResponseObj has fully deserialized the response, and
                // buildSEKeyword filters out non-positive ids.
                KeywordTypeWithTabs[] keywords = resObj.Body.data;
                SEKeyword[] kws = buildSEKeyword(keywords);
                result.Obj = kws;
            }

            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure fail in header.failures)
                {
                    string errmsg = fail.message + "(" + fail.content + ")";
                    if (string.IsNullOrEmpty(failMsg))
                    {
                        failMsg = errmsg;
                    }
                    OperFailure operation = new OperFailure();
                    operation.FailureCode = fail.code;
                    if (errmsg.Contains("blacklist") || errmsg.Contains("trademarks"))
                    {
                        operation.FailureMessage = fail.message + "(" + fail.content + ")";
                    }
                    else
                    {
                        string newerr = this.apiInfoService.GetErrorMessge(fail.code.ToString());
                        if (newerr != null)
                        {
                            if (newerr.Contains("未知错误"))
                            {
                                newerr = newerr + " " + fail.message;
                            }
                        }
                        operation.FailureMessage = newerr;
                    }
                    
                    int position = this.apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        operation.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(operation);
                }
            }

            // As in AddKeyword, status 3 adds one failure per input on top of any per-failure
            // entries.
            if (header.status == 3)
            {
                for (int i = 0; i < keyword.Length; i++)
                {
                    OperFailure operation = new OperFailure();
                    operation.FailureMessage = failMsg;
                    operation.FailureObj = keyword[i];
                    result.FailureCollection.Add(operation);
                }
            }

            string logMessage = "[Baidu.AddKeyword] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + failMsg;
            if (header.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Debug(logMessage);
            }
            result.Rquota = header.rquota;
            result.Code = (AGSTATUS)header.status;
            result.Message = failMsg;
            return result;
        }

        /// <summary>
        /// Delegates with null fields, so the V2 default list, which depends on isdeeplink, is used
        /// and the cache is not touched.
        /// </summary>
        public SEKeyword[] GetKeywordByIdsV2(long[] ids,int type)
        {
            
            return GetKeywordByIdAndIdTypeV2(ids, type, null);
        }

        /// <summary>
        /// Read that reports its outcome in an OperResult. Code is SUCESS only for status 0 and
        /// FAIL for anything else, and the cache is not touched.
        /// </summary>
        public OperResult GetKeywordByIdsV3(long[] id, int idType)
        {
            OperResult result = new OperResult();
            string url = host_baidu + "/KeywordService/getWord";

            // Initialize the fields
            string fieldList = "campaignId,adgroupId,keywordId,pcDestinationUrl,mobileDestinationUrl,phraseType,keyword,price,matchType,pause,status,wmatchprefer,pcQuality,pcScale,mobileQuality,tabs,miniProgramUrl,mobileScale";
            string[] fieldArray = fieldList.Split(',');
            string fields = httpBase.ObjectToJson(fieldArray);

            // Get temp or not.
            int getTemp = GlobalSetting.GetInstance().TempOfKeyword;

            string ids = httpBase.ObjectToJson(id);
            string body = "\"ids\":" + ids + ",\"idType\":" + idType + ",\"getTemp\":" + getTemp + ",\"wordFields\":" + fields;
            var resObj = getResponseObj(url, body);
            ResHeader header = resObj.Header;

            // Only status 0 counts as success here. Status 1 goes to the failure branch even if
            // data was returned.
            if (header.status == 0)
            {
                result.Code = SEAPICommons.common.Entity.AGSTATUS.SUCESS;
                if (resObj.Body != null)
                {
                    KeywordTypeWithTabs[] keywords = resObj.Body.data;
                    SEKeyword[] result_kws = buildSEKeyword(keywords);
                    result.Obj = result_kws;
                }
                
            }
            else
            {
                string logMessage = "[Baidu.GetKeywordById] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
                log.Error(logMessage);
                result.Message = header.desc;
                if (header.failures != null)
                {
                    foreach (Failure kw in header.failures)
                    {
                        OperFailure operation = new OperFailure();
                        operation.FailureCode = kw.code;
                        operation.FailureMessage = kw.message;
                        // FailureObj holds the failure's content value rather than an input
                        // keyword, because a read has no keyword objects to point at.
                        operation.FailureObj = kw.content;
                        result.FailureCollection.Add(operation);
                    }
                }
                result.Code = SEAPICommons.common.Entity.AGSTATUS.FAIL;
            }
            return result;
        }

        /// <summary>
        /// Same as GetKeywordByIdsV3, except that deeplink is always in the requested fields.
        /// </summary>
        public OperResult GetKeywordByIdsV4(long[] ids, int type)
        {
            OperResult result = new OperResult();
            string url = host_baidu + "/KeywordService/getWord";

            // Initialize the fields
            string fieldList = "campaignId,adgroupId,keywordId,pcDestinationUrl,mobileDestinationUrl,phraseType,keyword,price,matchType,pause,status,wmatchprefer,pcQuality,pcScale,mobileQuality,tabs,miniProgramUrl,mobileScale,deeplink";
            string[] fieldArray = fieldList.Split(',');
            string fields = httpBase.ObjectToJson(fieldArray);

            // Get temp or not.
            int getTemp = GlobalSetting.GetInstance().TempOfKeyword;

            string info_ids = httpBase.ObjectToJson(ids);
            string body = "\"ids\":" + info_ids + ",\"idType\":" + type + ",\"getTemp\":" + getTemp + ",\"wordFields\":" + fields;
            var resObj = getResponseObj(url, body);
            ResHeader header = resObj.Header;

            if (header.status == 0)
            {
                result.Code = SEAPICommons.common.Entity.AGSTATUS.SUCESS;
                if (resObj.Body != null)
                {
                    KeywordTypeWithTabs[] keywords = resObj.Body.data;
                    SEKeyword[] result_kws = buildSEKeyword(keywords);
                    result.Obj = result_kws;
                }

            }
            else
            {
                string logMessage = "[Baidu.GetKeywordById] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
                log.Error(logMessage);
                result.Message = header.desc;
                if (header.failures != null)
                {
                    foreach (Failure kw in header.failures)
                    {
                        OperFailure operation = new OperFailure();
                        operation.FailureCode = kw.code;
                        operation.FailureMessage = kw.message;
                        operation.FailureObj = kw.content;
                        result.FailureCollection.Add(operation);
                    }
                }
                result.Code = SEAPICommons.common.Entity.AGSTATUS.FAIL;
            }
            return result;
        }

        /// <summary>
        /// Maps response items with positive ids, passing the original inputs along so missing
        /// keyword text can be recovered. It returns null when none qualify.
        /// </summary>
        private SEKeyword[] buildSEKeyword(SEKeyword[] keywords, KeywordTypeWithTabs[] keywordType)
        {
            if (keywordType == null) return null;
            List<SEKeyword> l = new List<SEKeyword>();
            for (int i = 0; i < keywordType.Length; i++)
            {
                if (keywordType[i].keywordId > 0)
                {
                    l.Add(buildSEKeyword(keywords, keywordType[i]));
                }
            }
            if (l.Count > 0)
                return l.ToArray();
            else return null;
        }
        /// <summary>
        /// Same mapping as the single-item overload. If the response omits keyword text, the text
        /// of the input with the same id is used, and the cache entry is then replaced.
        /// </summary>
        private SEKeyword buildSEKeyword(SEKeyword[] keywords, KeywordTypeWithTabs keywordType)
        {
            if (keywordType == null) return null;
            SEKeyword keyword = new SEKeyword();
            keyword.KeywordId = (Int64)keywordType.keywordId;
            keyword.Keyword = keywordType.keyword;
            keyword.MatchType = apiInfoService.GetAGMatchType(keywordType.matchType, keywordType.phraseType);
            keyword.Pause = keywordType.pause;
            keyword.Price = (float)(keywordType.price);
            keyword.Status = keywordType.status;
            keyword.UnitId = (Int64)keywordType.adgroupId;
            keyword.Tabs = keywordType.tabs;
            keyword.PcDestinationUrl = keywordType.pcDestinationUrl;
            keyword.MobileDestinationUrl = keywordType.mobileDestinationUrl;
            keyword.PhraseType = (int)keywordType.phraseType;
            keyword.Quality = keywordType.pcQuality;
            keyword.PcReason = keywordType.pcReason;
            keyword.MobileReason = keywordType.mobileReason;
            keyword.MiniProgramUrl = keywordType.miniProgramUrl;
            keyword.DeepLink = keywordType.deeplink;
            keyword.PlanId = keywordType.campaignId;
            // Update responses may lack keyword text. Recovering it lets updateKeywordMap build a
            // key, since keywords without text are skipped there.
            if(string.IsNullOrEmpty(keyword.Keyword))
            {
                SEKeyword matchedKeyword = this.match(keywords, keywordType.keywordId);
                keyword.Keyword = matchedKeyword != null ? matchedKeyword.Keyword : null;
            }
            updateKeywordMap(keyword);
            // This log uses the response's text, so it shows the empty value even when the text
            // was recovered above.
            log.Debug("Keyword-" + keywordType.keyword + " -id-" + keywordType.keywordId + " -status-" + keywordType.status);
            return keyword;
        }

        /// <summary>
        /// 根据ID匹配关键词
        /// </summary>
        /// <param name="keywords"></param>
        /// <param name="keywordId"></param>
        /// <returns></returns>
        private SEKeyword match(SEKeyword[] keywords, long keywordId)
        {
            // Linear search returning the first input whose KeywordId equals the id. It returns
            // null for a null or empty array or when nothing matches.
            if (keywords == null || keywords.Length == 0)
                return null;
            foreach (SEKeyword each in keywords)
            {
                if (keywordId == each.KeywordId)
                {
                    return each;
                }
            }
            return null;
        }

        /// <summary>
        /// Typed getWord call: the whole envelope, with the header from TransToV4Header, is
        /// serialized by ser. The reply is deserialized without status checks, failure mapping or
        /// caching.
        /// </summary>
        public SEAPICommons.common.Entity.baiduV4.BaiduV4Response<SEAPICommons.common.Entity.baiduV4.KeywordService.KeywordTypeV4> GetWord(SEAPICommons.common.Entity.baiduV4.KeywordService.GetWordRequest request)
        {
            string url = host_baidu + "/KeywordService/getWord";
            SEAPICommons.common.Entity.baiduV4.BaiduV4Request<SEAPICommons.common.Entity.baiduV4.KeywordService.GetWordRequest> requestBase = new SEAPICommons.common.Entity.baiduV4.BaiduV4Request<SEAPICommons.common.Entity.baiduV4.KeywordService.GetWordRequest>();
            requestBase.body = request;
            requestBase.header = this.TransToV4Header(this.header);
            // Unlike the other posts, the body is not passed to the constructor here; it is
            // supplied as full JSON to Post.
            BaiduHTTPBase http = new BaiduHTTPBase(header);
            string requestJson = ser.Serialize(requestBase);
            string resJson = http.Post(url, requestJson);
            return ser.Deserialize<SEAPICommons.common.Entity.baiduV4.BaiduV4Response<SEAPICommons.common.Entity.baiduV4.KeywordService.KeywordTypeV4>>(resJson);
        }


        #endregion
    }
}
