/*
 * Reads, adds, updates and deletes keywords through a remote advertising API. Each call
 * hand-builds a JSON body fragment, sends it through a new ShenmaHTTPBase carrying the stored auth
 * header, then reads the response header status and body. Keywords that come back from unit
 * lookups, adds and updates are recorded in an in-memory map from "unitId_lowercased keyword" to
 * keyword id, which GetKeywordIdByName reads and ClearCache empties. Each public method catches
 * and logs exceptions itself, so callers get null or an OperResult code rather than a thrown
 * error, except for the members that throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Linq;
using System.Text;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common.Entity.sm;

namespace SEAPICommons.API.shenma
{
    public class ShenmaKeywordService:ShenmaBaseService, IKeywordService
    {
        /// <summary>
        /// Keys come from buildKey. Only adjustKeywordMap adds entries, and it never overwrites
        /// one, so the first id recorded for a unit/name pair stays until ClearCache runs or the
        /// setter swaps in another dictionary.
        /// </summary>
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();
        /// <summary>
        /// Exposed through UnitMap and emptied by ClearCache. Nothing else in this class reads or
        /// writes its entries.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Shared serializer, used only by GetKeywordByUnitIds. The other methods create local
        /// serializers with the same name, which hide this field inside those methods.
        /// </summary>
        private JavaScriptSerializer ser = new JavaScriptSerializer();
        /// <summary>
        /// Auth header copied onto every outgoing request. Several methods declare a local
        /// ShenmaHeader also named header for the response, which hides this field, so they write
        /// this.header where the request needs it.
        /// </summary>
        private SEAuthHeader header = null;
        /// <summary>
        /// Converts match types in both directions and, in AddKeyword, turns a failure's content
        /// into the index of the submitted keyword.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        
        public ShenmaKeywordService(SEAuthHeader seheader)
        {
            header = seheader;
            apiInfoService = new ShenmaAPIInfoService();
            // Raises the length limit to the maximum, because JavaScriptSerializer's default limit
            // makes Deserialize throw on large keyword lists.
            ser.MaxJsonLength = Int32.MaxValue;
        }

        /// <summary>
        /// The setter replaces the dictionary reference, so ClearCache afterwards empties whatever
        /// dictionary the caller assigned.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get
            {
                return _unitMap;
            }
            set
            {
                _unitMap = value;
            }
        }
        /// <summary>
        /// key:单元ID_关键词名称，value:关键词id
        /// </summary>
        public Dictionary<string, long> KeywordMap
        {
            get { return _keywordMap; }
            // An assigned dictionary becomes the live cache: adjustKeywordMap adds to it and
            // GetKeywordIdByName reads from it.
            set { _keywordMap = value; }
        }

        /// <summary>
        /// Clears both dictionaries in place rather than replacing them, so dictionaries handed in
        /// through the setters are emptied too.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }
        /// <summary>
        /// Posts the ids as a "keywordIds" array and deserializes the body's keywordTypes entry
        /// into SEKeyword objects. It returns null for null or empty input and when an exception is
        /// caught. For example, ids {7, 9} give the body "keywordIds":[7,9]. It does not touch the
        /// keyword map.
        /// </summary>
        public SEKeyword[] GetKeywordById(long[] id)
        {
            SEKeyword[] kws = null;
            BaseService.log.Debug("Keyword--GetKeywordById--Start--" + DateTime.Now.ToString());
            try
            {
                if (id != null && id.Length > 0)
                {
                    ShenmaHTTPBase http = new ShenmaHTTPBase();

                    // A long[] serializes to a bare JSON array, e.g. "[7,9]", which is appended
                    // after the property name.
                    string value = ObjectToJson(id);
                    string body = "\"keywordIds\":" + value;
                    http.Header = this.header;
                    http.Body = body;

                    string result = http.Post(getKeywordByIdUrl);
                    ShenmaResponse shenmaResult = getResponseObjByJson(result);

                    // From here on, header means the response header, not the auth header field.
                    ShenmaHeader header = shenmaResult.header;
                    string logInfo = "[Shenma.GetKeywordById] - status=" + header.status.ToString() + ", desc=" + header.desc;
                    if (header.status == 0)
                    {
                        JavaScriptSerializer ser = new JavaScriptSerializer();
                        ser.MaxJsonLength = Int32.MaxValue;
                        kws = ser.Deserialize<SEKeyword[]>(shenmaResult.body["keywordTypes"].ToString());   //获取body里的keywordTypes
                        BaseService.log.Debug(logInfo);
                    }
                    else
                    {
                        // When the status is not zero, keywordTypes is still deserialized, so any
                        // keywords the service did return reach the caller while the status is
                        // logged as an error.
                        JavaScriptSerializer ser = new JavaScriptSerializer();
                        ser.MaxJsonLength = Int32.MaxValue;
                        kws = ser.Deserialize<SEKeyword[]>(shenmaResult.body["keywordTypes"].ToString());   //获取body里的keywordTypes
                        ShenmaFailure[] failures = header.failures;
                        BaseService.log.Error(logInfo+", failures="+failures.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
            }
            BaseService.log.Debug("Keyword--GetKeywordById--End--" + DateTime.Now.ToString());
            return kws;
        }
        /// <summary>
        /// Fetches the keywords of several ad groups in one request and flattens every group's
        /// keywords into one array. Unlike GetKeywordByUnit it does not fill the keyword map, and
        /// on a non-zero status it logs the whole raw response. It returns null for null or empty
        /// ids and on any caught exception.
        /// </summary>
        public SEKeyword[] GetKeywordByUnitIds(long[] ids)
        {
            SEKeyword[] kws = null;
            try
            {
                BaseService.log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());
                if (ids!=null&&ids.Length>0)
                {
                    ShenmaHTTPBase http = new ShenmaHTTPBase();

                    // GetIdStr gives only the comma-joined ids, so the brackets are added here:
                    // ids {3, 4} become "adgroupIds":[3,4].
                    string body = "\"adgroupIds\":[" + GetIdStr(ids) + "]";
                    http.Header = header;
                    http.Body = body;

                    string result = http.Post(getKeywordByUnitUrl);
                    // Deserializes the whole response into the typed SmRes wrapper with the shared
                    // field serializer, instead of going through getResponseObjByJson.
                    var shenmaResult = ser.Deserialize<SmRes<SmGroupKeywords>>(result);

                    if (shenmaResult.header.status==0)
                    {
                        kws = TransToSeKeywordsFromGroup(shenmaResult.body.groupKeywords);
                    } else
                    {
                        BaseService.log.Error(result);
                    }
                }
                BaseService.log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
            }
            return kws;
        }

        /// <summary>
        /// Concatenates the keywords of each group in response order. The result length is the
        /// total number of keywordTypes across all groups.
        /// </summary>
        private SEKeyword[] TransToSeKeywordsFromGroup(SmGroupKeyword[] smGroupKeyword)
        {
            var list = new List<SEKeyword>();
            foreach (var gkw in smGroupKeyword)
            {
                list.AddRange(TransToSeKeywords(gkw.keywordTypes));
            }
            return list.ToArray();
        }
        /// <summary>
        /// Copies fields one by one, putting destinationUrl into MobileDestinationUrl. MatchType is
        /// not set, so it keeps SEKeyword's default.
        /// </summary>
        private IEnumerable<SEKeyword> TransToSeKeywords(SmKeywordType[] smKeywordType)
        {
            var list = new List<SEKeyword>();
            foreach(var smkw in smKeywordType)
            {
                var kw = new SEKeyword();
                kw.UnitId = smkw.adgroupId;
                kw.KeywordId = smkw.keywordId;
                kw.Keyword = smkw.keyword;
                kw.MobileDestinationUrl = smkw.destinationUrl;
                kw.Price = smkw.price;
                kw.Pause = smkw.pause;
                kw.Status = smkw.status;
                list.Add(kw);
            }
            return list;
        }

        /// <summary>
        /// Joins ids with commas and no brackets or spaces: {3, 4, 5} gives "3,4,5", and an empty
        /// array gives "".
        /// </summary>
        private string GetIdStr(long[] ids)
        {
            StringBuilder sb = new StringBuilder();
            foreach(var i in ids)
            {
                if (sb.Length == 0)
                    sb.Append(i);
                else
                    sb.Append(",").Append(i);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Fetches the keywords of one ad group and adds them to the keyword map. A unitId of zero
        /// or less skips the request and returns null.
        /// </summary>
        public SEKeyword[] GetKeywordByUnit(long unitId)
        {
            SEKeyword[] kws = null;
            try
            {
                BaseService.log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());
                if (unitId > 0)
                {
                    ShenmaHTTPBase http = new ShenmaHTTPBase();

                    string value = unitId.ToString();
                    string body = "\"adgroupIds\":[" + value + "]";
                    http.Header = this.header;
                    http.Body = body;

                    string result = http.Post(getKeywordByUnitUrl);
                    ShenmaResponse shenmaResult = getResponseObjByJson(result);

                    ShenmaHeader header = shenmaResult.header;
                    string logInfo = "[Shenma.GetKeywordByUnit] - status=" + header.status.ToString() + ", desc=" + header.desc;
                    if (header.status == 0)
                    {
                        JavaScriptSerializer ser = new JavaScriptSerializer();
                        ser.MaxJsonLength = Int32.MaxValue;
                        // Only the first group entry is read, since the request carries exactly
                        // one ad group id.
                        string kwsinfo = shenmaResult.body["groupKeywords"][0]["keywordTypes"].ToString();
                        // Renames the destinationUrl key in the raw JSON text so that the
                        // deserializer fills SEKeyword.MobileDestinationUrl.
                        kwsinfo = kwsinfo.Replace("destinationUrl", "MobileDestinationUrl");
                        kws = ser.Deserialize<SEKeyword[]>(kwsinfo);   //获取body里的keywordTypes
                        if (kws != null && kws.Length > 0)
                        {
                            // Records each returned keyword with a positive id, keyed by unit and
                            // lowercased name, for later GetKeywordIdByName lookups.
                            adjustKeywordMap(kws);
                        }
                        BaseService.log.Debug(logInfo);
                    }
                    else
                    {
                        
                        ShenmaFailure[] failures = header.failures;
                        BaseService.log.Error(logInfo + ", failures=" + failures.ToString());
                    }
                }

                BaseService.log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
            }

            return kws;
        }
        /// <summary>
        /// Returns only the keyword ids of one ad group, read from the first entry of
        /// groupKeywordIds. Unlike GetKeywordByUnit, it sends the request for any unitId, including
        /// zero or negative values, and it does not touch the keyword map.
        /// </summary>
        public long[] GetKeywordIdByUnit(long unitId)
        {
            long[] kwids = null;
            try
            {
                BaseService.log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());

                ShenmaHTTPBase http = new ShenmaHTTPBase();

                string value = unitId.ToString();
                string body = "\"adgroupIds\":[" + value + "]";
                http.Header = this.header;
                http.Body = body;

                string result = http.Post(getKeywordIdByUnitUrl);
                ShenmaResponse shenmaResult = getResponseObjByJson(result);

                ShenmaHeader header = shenmaResult.header;
                string logInfo = "[Shenma.GetKeywordIdByUnit] - status=" + header.status.ToString() + ", desc=" + header.desc;
                if (header.status == 0)
                {
                    JavaScriptSerializer ser = new JavaScriptSerializer();
                    ser.MaxJsonLength = Int32.MaxValue;
                    string kwsinfo = shenmaResult.body["groupKeywordIds"][0]["keywordIds"].ToString();
                    kwids = ser.Deserialize<long[]>(kwsinfo);

                    BaseService.log.Debug(logInfo);
                }
                else
                {
                    ShenmaFailure[] failures = header.failures;
                    BaseService.log.Error(logInfo + ", failures=" + failures.ToString());
                }

            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
            }
            BaseService.log.Debug("Keyword--GetKeywordByUnit--end--" + DateTime.Now.ToString());
            return kwids;
        }
        /// <summary>
        /// Wraps the keyword in a one-element array, so any failure position resolved here refers
        /// to index 0.
        /// </summary>
        public OperResult AddKeyword(SEKeyword keyword)
        {
            return AddKeyword(new SEKeyword[] { keyword });
        }
        /// <summary>
        /// Sends the new keywords as one keywordTypes array and parses the returned entries with
        /// Newtonsoft. Entries that have a positive keywordId are recorded in the map. The header
        /// status then sets Code: 0 is SUCESS, 1 is PARTIAL_FAIL and anything else is FAIL. Each
        /// failure is matched back to the submitted keyword when its position can be resolved.
        /// </summary>
        public OperResult AddKeyword(SEKeyword[] keyword)
        {
            OperResult oper = new OperResult();
            try
            {
                BaseService.log.Debug("Keyword--AddKeyword--Start--");

                ShenmaHTTPBase http = new ShenmaHTTPBase();

                http.Body = "\"keywordTypes\":" + buildAddKeywordParams(keyword);
                http.Header = this.header;
                string result = http.Post(addKeywordUrl);
                string logInfo = "[shenma.AddKeyword] - response=" + result;
                BaseService.log.Debug(logInfo);
                BaseService.log.Debug("Keyword--AddKeyword--End--");

                string failure = "";
                ShenmaResponse shenmaResult = getResponseObjByJson(result);

                ShenmaHeader header = shenmaResult.header;
                // The keywordTypes text must parse to a JSON array. Any other JSON shape makes
                // this cast throw, and the catch below reports FAIL.
                JArray kwds = (JArray)JsonConvert.DeserializeObject(shenmaResult.body["keywordTypes"].ToString());
                List<SEKeyword> list = new List<SEKeyword>();
                SEKeyword kwd = null;
                for (int i = 0; i < kwds.Count; i++)
                {
                    kwd = TransKeyword(kwds[i]);
                    // TransKeyword returns null when keywordId or adgroupId doesn't parse. Those
                    // entries, and entries with an id of zero or less, are left out of both the
                    // result and the map.
                    if (kwd != null && kwd.KeywordId > 0)
                    {
                        list.Add(kwd);
                    }
                }
                if (list != null && list.Count > 0)
                {
                    adjustKeywordMap(list.ToArray());
                }
                // Status 0 means all succeeded, 1 means some items failed and 2 means all failed.
                // Any other status counts as all failed.
                if (header.status == 0)
                {
                    oper.Code = AGSTATUS.SUCESS;
                    oper.Obj =  list.ToArray();
                }
                else
                {
                    // Even on failure, Obj carries the keywords that did come back with ids, so
                    // callers can keep the partial successes.
                    oper.Obj = list.ToArray();
                    if (header.failures != null && header.failures.Length > 0)
                    {
                        foreach (ShenmaFailure f in header.failures)
                        {
                            // Failure messages are joined with "|": messages "a" and "b" give
                            // "a|b".
                            if (!String.IsNullOrEmpty(failure))
                                failure += "|";
                            failure += f.message;
                            OperFailure failtemp = new OperFailure();
                            failtemp.FailureCode = f.code;
                            failtemp.FailureMessage = f.message;
                            string content = f.content;
                            // Only the text before the first '=' is used, and only when an '=' is
                            // present. For example, content "k=v" yields "k", while content with
                            // no '=' yields "".
                            string[] details = content.Split('=');
                            string id = details != null && details.Length > 1 ? details[0] : "";

                            int k = apiInfoService.GetFailurePosition(id);
                            // GetFailurePosition returning -1 means no match, and FailureObj then
                            // stays unset. FailurePosition is not filled in this method.
                            if (k > -1)
                            {
                                failtemp.FailureObj = keyword[k];
                            }
                            oper.FailureCollection.Add(failtemp);
                        }
                    }
                    oper.Code = (header.status == 1 ? AGSTATUS.PARTIAL_FAIL : AGSTATUS.FAIL);
                }
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
                // Any exception, including a response that can't be parsed, ends as FAIL.
                oper.Code = AGSTATUS.FAIL;
            }

            return oper;
        }

        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            return UpdateKeyword(new SEKeyword[] { keyword });
        }
        /// <summary>
        /// Sends changed fields for existing keywords. Statuses 0 and 1 both take the success path,
        /// and status 1 is then downgraded to PARTIAL_FAIL with a list of failures. Any other
        /// status is FAIL, with the joined failure messages logged. The keywords returned in Obj
        /// are the caller's own input objects, matched by keywordId, not values parsed from the
        /// response.
        /// </summary>
        public OperResult UpdateKeyword(SEKeyword[] keyword)
        {
            OperResult oper = new OperResult();
            try
            {
                BaseService.log.Debug("Keyword--UpdateKeyword--Start--");

                ShenmaHTTPBase http = new ShenmaHTTPBase();
                http.Body = "\"keywordTypes\":" + buildUpdateKeywordParams(keyword);
                http.Header = this.header;

                string result = http.Post(updateKeywordUrl);
                string logInfo = "[shenma.UpdateKeyword] - response=" + result;
                BaseService.log.Debug(logInfo);
                BaseService.log.Debug("Keyword--UpdateKeyword--End--");

                string failure = "";
                ShenmaResponse shenmaResult = getResponseObjByJson(result);

                ShenmaHeader header = shenmaResult.header;
                if (header.status == 0 || header.status == 1)
                {
                    oper.Code = AGSTATUS.SUCESS;
                    JArray kwds = (JArray)JsonConvert.DeserializeObject(shenmaResult.body["keywordTypes"].ToString());
                    List<SEKeyword> list = new List<SEKeyword>();
                    SEKeyword kwd = null;
                    for (int i = 0; i < kwds.Count; i++)
                    {
                        // Each response entry is matched to the input keyword with the same
                        // keywordId. Entries with unknown ids are skipped, and if an id repeats in
                        // the input, the first object with that id is used.
                        kwd = TransKeyword(kwds[i], keyword);
                        if (kwd != null)
                        {
                            list.Add(kwd);
                        }
                    }
                    if (list != null && list.Count > 0)
                    {
                        // adjustKeywordMap only adds keys that are missing, so an update never
                        // changes an id already cached for a unit/name pair.
                        adjustKeywordMap(list.ToArray());
                    }
                    if (header.status == 1)
                    {
                        if (header.failures != null && header.failures.Length > 0)
                        {
                            foreach (ShenmaFailure f in header.failures)
                            {
                                if (!String.IsNullOrEmpty(failure))
                                    failure += "|";
                                failure += f.message;
                                OperFailure failtemp = new OperFailure();
                                failtemp.FailureCode = f.code;
                                failtemp.FailureMessage = f.message;

                                // GetFailIndex turns the failure content into a position. That
                                // position is used directly as an index into the submitted array,
                                // so it follows the order in which keywords were sent.
                                int position = GetFailIndex(f.content);

                                failtemp.FailurePosition = position;

                                failtemp.FailureObj = keyword[position];
                                oper.FailureCollection.Add(failtemp);
                            }
                        }
                        // Overrides the SUCESS code set above, once the failures have been
                        // collected.
                        oper.Code = AGSTATUS.PARTIAL_FAIL;
                    }
                    oper.Obj = list.ToArray();
                }
                else
                {
                    if (header.failures != null && header.failures.Length > 0)
                    {
                        foreach (ShenmaFailure f in header.failures)
                        {
                            if (!String.IsNullOrEmpty(failure))
                                failure += "|";
                            failure += f.message;
                            OperFailure failtemp = new OperFailure();
                            failtemp.FailureCode = f.code;
                            failtemp.FailureMessage = f.message;

                            int position = GetFailIndex(f.content);

                            failtemp.FailurePosition = position;

                            failtemp.FailureObj = keyword[position];
                            oper.FailureCollection.Add(failtemp);
                        }
                    }

                    oper.Code = AGSTATUS.FAIL;
                    BaseService.log.Error(logInfo + ", failures=" + failure);
                }
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
            }

            return oper;
        }
        /// <summary>
        /// Deletes keywords by id through an HTTP DELETE. Null input returns a fresh OperResult
        /// without sending a request. Ids {11, 12} give the body "keywordIds":[11,12]. Deleted
        /// keywords are not removed from the keyword map; those entries remain until ClearCache.
        /// </summary>
        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            OperResult oper = new OperResult();
            try
            {
                if (keyword != null)
                {
                    BaseService.log.Debug("Keyword--DeleteKeyword--Start--");

                    ShenmaHTTPBase http = new ShenmaHTTPBase();
                    string ids = "";
                    foreach (SEKeyword kw in keyword)
                    {
                        if (ids == "")
                            ids = "[" + kw.KeywordId.ToString();
                        else
                            ids = ids + "," + kw.KeywordId.ToString();
                    }
                    ids += "]";
                    string body = "\"keywordIds\":" + ids;
                    http.Header = this.header;
                    http.Body = body;
                    string result = http.Delete(deleteKeywordUrl);
                    string logInfo = "[shenma.DeleteKeyword] - response=" + result;
                    BaseService.log.Debug(logInfo);

                    BaseService.log.Debug("Keyword--DeleteKeyword--End--");

                    string failure = "";
                    ShenmaResponse shenmaResult = getResponseObjByJson(result);

                    ShenmaHeader header = shenmaResult.header;
                    if (header.status == 0)
                    {
                        oper.Code = AGSTATUS.SUCESS;
                        oper.Obj = keyword;
                    }
                    else
                    {
                        if (header.failures != null && header.failures.Length > 0)
                        {
                            foreach (ShenmaFailure f in header.failures)
                            {
                                if (!String.IsNullOrEmpty(failure))
                                    failure += "|";
                                failure += f.message;

                                OperFailure failtemp = new OperFailure();
                                failtemp.FailureCode = f.code;
                                failtemp.FailureMessage = f.message;
                                string positioninfo = f.content;
                                // Finds the index from the segment after the first '.', with
                                // "keywordIds" and the brackets stripped out. For example, content
                                // "x.keywordIds[2]" gives segment "keywordIds[2]", which becomes
                                // "2" and then index 2.
                                string[] details = positioninfo.Split('.');
                                string position = details != null && details.Length > 1 ? details[1].Replace("keywordIds", "").Replace("[", "").Replace("]", "").Trim() : "";
                                int index = -1;
                                // Text that doesn't parse becomes -1, so FailureObj stays unset
                                // for that failure.
                                index = int.TryParse(position, out index) ? index : -1;

                                if ( index > -1)
                                {
                                    failtemp.FailureObj = keyword[index];
                                }
                                oper.FailureCollection.Add(failtemp);
                            }
                        }
                        // Obj returns every requested keyword on failure too; FailureCollection
                        // shows which ones failed.
                        oper.Obj = keyword;
                        // Status 1 means some deletions failed (PARTIAL_FAIL). Any other non-zero
                        // status is treated as a total failure (FAIL).
                        oper.Code = (header.status == 1 ? AGSTATUS.PARTIAL_FAIL : AGSTATUS.FAIL);
                    }
                }
            }
            catch (Exception ex)
            {
                BaseService.log.Error(ex.Message, ex);
                oper.Code = AGSTATUS.FAIL;
            }
            return oper;
        }
        /// <summary>
        /// Looks up a cached keyword id with the same normalisation used when storing, so " Shoes"
        /// in unit 5 finds key "5_shoes". It returns 0 when nothing is cached. keywordName must not
        /// be null, because buildKey calls ToLower on it.
        /// </summary>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            long kwId = 0;
            string key = buildKey(unitId, keywordName);
            if (_keywordMap.ContainsKey(key))
            {
                _keywordMap.TryGetValue(key, out kwId);
                return kwId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Joins the unit id, an underscore and the lowercased, trimmed keyword: (12, " Red Shoes
        /// ") gives "12_red shoes". ToLower uses the current culture.
        /// </summary>
        private string buildKey(long unitid, string keyword)
        {
            return unitid.ToString() + "_" + keyword.ToLower().Trim();
        }
        /// <summary>
        /// Adds only pairs whose key is not yet present and whose id is positive. It is fed by
        /// GetKeywordByUnit, AddKeyword and UpdateKeyword.
        /// </summary>
        private void adjustKeywordMap(SEKeyword[] kws)
        {
            if (kws == null)
                return;
            foreach (SEKeyword kw in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey(kw.UnitId, kw.Keyword)) && kw.KeywordId > 0)
                    _keywordMap.Add(buildKey(kw.UnitId, kw.Keyword), kw.KeywordId);
            }
        }
        
        /// <summary>
        /// Wraps the per-keyword objects in a JSON array, e.g. "[{...},{...}]". An empty input
        /// array gives "", not "[]".
        /// </summary>
        private string buildUpdateKeywordParams(SEKeyword[] keywords)
        {
            string per = string.Empty;
            string kw = string.Empty;
            foreach (SEKeyword kword in keywords)
            {
                per = buildUpdateKeywordParams(kword);
                if (per != null)
                {
                    kw = kw + per + ",";
                }
            }
            kw = kw.TrimEnd(new char[] { ',' });
            if (!String.IsNullOrEmpty(kw))
            {
                kw = "[" + kw + "]";
            }
            return kw;
        }
        /// <summary>
        /// Always writes keywordId. Price, destination URL and match type are added only when their
        /// Specified flags are set, and pause only when PauseStatus equals TYPE_YES. For example,
        /// id 8 with a specified price of 1.5 gives {"keywordId":8,"price":"1.5"}, with the price
        /// written as a quoted string.
        /// </summary>
        private string buildUpdateKeywordParams(SEKeyword keyword)
        {
            int li = -1;
            string s = "{\"keywordId\":" + keyword.KeywordId.ToString();
            if (keyword.PriceSpecified)
            {
                s = s + ",\"price\":\"" + keyword.Price.ToString() + "\"";
            }
            if (keyword.MobileDestinationUrlSpecified)
            {
                s = s + ",\"destinationUrl\":\"" + keyword.MobileDestinationUrl + "\"";
            }
            if (keyword.MatchTypeSpecified)
            {
                // Converts the internal match type to the service's numeric code. The second
                // output value is not used here.
                int v = apiInfoService.GetSEMatchType(keyword.MatchType, out li);
                s = s + ",\"matchType\":" + v.ToString();
            }
            if (keyword.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                // bool.ToString gives "True" or "False"; lowercasing turns that into a JSON
                // literal.
                s = s + ",\"pause\":" + keyword.Pause.ToString().ToLower();
            }
            s += "}";
            return s;
        }

        /// <summary>
        /// Builds the add body the same way as the update builder: objects are joined with commas,
        /// wrapped in brackets, and an empty input gives "".
        /// </summary>
        private string buildAddKeywordParams(SEKeyword[] keywords)
        {
            string per = string.Empty;
            string kw = string.Empty;
            foreach (SEKeyword kword in keywords)
            {
                per = buildAddKeywordParams(kword);
                if (per != null)
                {
                    kw = kw + per + ",";
                }
            }
            kw = kw.TrimEnd(new char[] { ',' });
            if (!String.IsNullOrEmpty(kw))
            {
                kw = "[" + kw + "]";
            }
            return kw;
        }
        /// <summary>
        /// Always writes adgroupId and keyword, and adds the optional fields under the same rules
        /// as the update builder. Double quotes in the keyword are backslash-escaped, so a"b is
        /// written as "a\"b".
        /// </summary>
        private string buildAddKeywordParams(SEKeyword keyword)
        {
            int li = -1;
            string s = "{\"adgroupId\":" + keyword.UnitId.ToString();
            s = s + ",\"keyword\":\"" + keyword.Keyword.Replace("\"", "\\\"") + "\"";
            if (keyword.PriceSpecified)
            {
                s = s + ",\"price\":\"" + keyword.Price.ToString() + "\"";
            }
            if (keyword.MobileDestinationUrlSpecified)
            {
                s = s + ",\"destinationUrl\":\"" + keyword.MobileDestinationUrl + "\"";
            }
            if (keyword.MatchTypeSpecified)
            {
                int v = apiInfoService.GetSEMatchType(keyword.MatchType, out li);
                s = s + ",\"matchType\":" + v.ToString();
            }
            if (keyword.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                s = s + ",\"pause\":" + keyword.Pause.ToString().ToLower();
            }
            s += "}";
            return s;
        }
        /// <summary>
        /// Turns one response entry into a new SEKeyword. It returns null unless both keywordId and
        /// adgroupId parse as longs. Pause is true only when the text is "true" in any letter case.
        /// A missing destinationUrl, a price that doesn't parse or a matchType that doesn't parse
        /// leaves the SEKeyword defaults in place.
        /// </summary>
        private SEKeyword TransKeyword(JToken jKeyword)
        {
            SEKeyword seKeyword = null;
            long lkeywordid = -1;
            if (long.TryParse(jKeyword["keywordId"].ToString(), out lkeywordid))
            {
                long lunitid = -1;
                if (long.TryParse(jKeyword["adgroupId"].ToString(), out lunitid))
                {
                    seKeyword = new SEKeyword();
                    seKeyword.UnitId = lunitid;
                    seKeyword.KeywordId = lkeywordid;
                    seKeyword.Keyword = jKeyword["keyword"].ToString();
                    seKeyword.Pause = jKeyword["pause"].ToString().ToLower().Trim() == "true";
                    JToken url = jKeyword["destinationUrl"];
                    if (url != null)
                        seKeyword.MobileDestinationUrl = url.ToString();
                    double price = 0;
                    if (double.TryParse(jKeyword["price"].ToString(), out price))
                    {
                        seKeyword.Price = price;
                    }
                    int matchtype = 0;
                    if (int.TryParse(jKeyword["matchType"].ToString(), out matchtype))
                    {
                        // Converts the service's numeric match type back into the internal value.
                        seKeyword.MatchType = apiInfoService.GetAGMatchType(matchtype, 0);
                    }
                }
            }
            return seKeyword;
        }
        /// <summary>
        /// Returns the caller's own keyword whose id matches the entry, taking the first match. It
        /// returns null when the id doesn't parse or no input keyword has that id.
        /// </summary>
        private SEKeyword TransKeyword(JToken jKeyword, SEKeyword[] keywords)
        {
            SEKeyword seKeyword = null;
            long lkeywordid = -1;
            if (long.TryParse(jKeyword["keywordId"].ToString(), out lkeywordid))
            {
                foreach (SEKeyword kw in keywords)
                {
                    if (kw.KeywordId == lkeywordid)
                    {
                        seKeyword = kw;
                        break;
                    }
                }
            }
            return seKeyword;
        }
        /// <summary>
        /// Serializes any object to JSON text with the raised length limit. Here it is used to turn
        /// id arrays into JSON arrays.
        /// </summary>
        public string ObjectToJson(Object o)
        {
            StringBuilder stringBuilder = new StringBuilder();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            serializer.Serialize(o, stringBuilder);//此方法就是实现序列化的方法
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Not supported for this service; callers get NotSupportedException.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only type 5 is handled, and it treats ids as ad group ids by calling
        /// GetKeywordByUnitIds. Every other type returns null without sending a request.
        /// </summary>
        public SEKeyword[] GetKeywordByIds(long[] ids, int type)
        {
            if (type == 5)
            {
                return GetKeywordByUnitIds(ids);
            }
            return null;
        }

        /// <summary>
        /// Not supported for this service, like the other V2 to V4 members below.
        /// </summary>
        public OperResult AddKeywordV2(SEKeyword[] keywords)
        {
            throw new NotSupportedException();
        }


        public SEKeyword[] GetKeywordByIdsV2(long[] ids, int type)
        {
            throw new NotSupportedException();
        }


        public OperResult GetKeywordByIdsV3(long[] ids, int type)
        {
            throw new NotSupportedException();
        }

        public OperResult GetKeywordByIdsV4(long[] ids, int type)
        {
            throw new NotSupportedException();
        }
    }
}
