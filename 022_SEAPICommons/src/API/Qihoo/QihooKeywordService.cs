/*
 * Reads, creates, updates and deletes search-ad keywords through a remote HTTP API and keeps small
 * in-memory caches of what it has seen. Each operation turns SEKeyword objects or ids into a
 * JSON-style parameter string and posts it with HTTPBase, using system parameters built from the
 * stored auth header. It then checks http.ResultCode, parses the body into SEKeyword arrays or an
 * OperResult with per-keyword failures, and logs the quota figures. Successful fetches and adds
 * feed the unit and "unitId_keyword" caches, which GetKeywordIdByName reads without any network
 * call and ClearCache empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NMSAPIV2;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.qihoo
{
    public partial class QihooKeywordService : QihooBaseService, IKeywordService
    {
        /// <summary>
        /// Auth header passed to GetSystemParams_Qihoo on every request, so it must be set before
        /// any API method runs.
        /// </summary>
        private SEAuthHeader _seheader = null;

        //cache单元key：unitid
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        //cache关键词key：unitId+keyword
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();
        /// <summary>
        /// Lookup service for error text, status codes and match-type indexes. Shared by the
        /// response parsers and the parameter builders.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        //360matchtype0: 精确匹配 1:短语匹配 2:广泛匹配 3:短语匹配（智能重排）
        private string[] matchTypes = new string[] { "exact", "phrase", "broad", "phrase_intelligence" };
        /// <summary>
        /// Stores the header and creates the lookup service. Both caches start empty and grow only
        /// as keywords are fetched or added.
        /// </summary>
        public QihooKeywordService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new QihooAPIInfoService();
        }

        #region 属性及缓存更新
        /// <summary>
        /// The setter swaps in a whole dictionary. After that, ClearCache and the adjust methods
        /// act on the new instance, not the old one.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }
        /// <summary>
        /// Same as UnitMap. Keys are built by buildKey, so a replacement dictionary must use the
        /// "unitId_keyword" key format for GetKeywordIdByName to find entries.
        /// </summary>
        public Dictionary<string, long> KeywordMap
        {
            get { return _keywordMap; }
            set { _keywordMap = value; }
        }

        /// <summary>
        /// Empties both caches in place. GetKeywordIdByName then returns 0 until keywords are
        /// fetched or added again.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }
        #endregion

        #region 关键词操作
        /// <summary>
        /// 根据关键词ID查询关键词
        /// </summary>
        /// <param name="id">关键词ID</param>
        /// <returns></returns>
        public SEKeyword[] GetKeywordById(long[] id)
        {
            // A null or empty id array returns null rather than an empty array, so callers must
            // handle null.
            if (id == null || id.Length == 0)
                return null;
            // Stays null when every batch fails or returns nothing. Otherwise it accumulates the
            // keywords parsed from each batch.
            SEKeyword[] ret = null;
            SEKeyword[] temp = null;
            //根据个数分批次处理
            int kwId = id.Length;
            // i counts batches. start and end bound the slice of id handed to GetPerOperateID for
            // one request.
            int i = 0, start = 0, end = 0;
            // Ceiling division, so a final short batch is still sent. If countPerOperation_qihoo
            // were 100, then 250 ids give 2 + 1 = 3 batches: [0,100), [100,200) and [200,250).
            int doTimes = kwId / countPerOperation_qihoo + (kwId % countPerOperation_qihoo == 0 ? 0 : 1);
            long[] kwids = null;
            while (i < doTimes)
            {
                start = countPerOperation_qihoo * i;
                // Math.Min keeps the last batch from running past the array, so the 250-id example
                // ends its third batch at 250, not 300.
                end = Math.Min(countPerOperation_qihoo * (i + 1), kwId);
                kwids = GetPerOperateID(id, start, end);

                // One HTTP request per batch. A failed batch returns null and is skipped, so the
                // result can silently hold fewer keywords than ids requested.
                temp = GetKeywordById_Once(kwids);
                if (temp != null)
                {
                    if (ret == null)
                    {
                        ret = temp;
                    }
                    else
                    {
                        // Union combines the batches and drops elements that SEKeyword's equality
                        // treats as equal.
                        ret = ret.Union(temp).ToArray();
                    }
                }
                i++;
            }
            return ret;
        }

        //一次批量获取关键词信息，个数不能超过countPerOperation_qihoo个
        private SEKeyword[] GetKeywordById_Once(long[] id)
        {
            // Guards the string building below. An empty array would otherwise produce just "[]".
            if (id == null || id.Length == 0)
                return null;
            SEKeyword[] ret = null;
            // Builds a bracketed, comma-separated id list. The ids {5, 7} become "[5,7]" once the
            // trailing comma is trimmed.
            string ids = "[";
            string failures = string.Empty;
            for (int i = 0; i < id.Length; i++)
            {
                ids += id[i].ToString() + ",";
            }

            // TrimEnd only removes the comma left after the last id. The opening bracket is safe
            // because the method has already returned for empty input.
            ids = ids.TrimEnd(',');
            ids += "]";

            log.Debug("Keyword--GetKeywordById(" + ids + ")--Start--" + DateTime.Now.ToString());

            // Endpoint that returns full keyword details for a list of ids. The batching in
            // GetKeywordById keeps each call within countPerOperation_qihoo ids.
            string host = host_qihoo + "/keyword/getInfoByIdList";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            httpParams.Add("idList", ids);
            HTTPBase http = new HTTPBase();
            // Attaches the auth-derived system parameters. After PostNew, the same http object
            // exposes ResultCode, QuotaCost and QuotaRemain for logging.
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            string retStr = http.PostNew(host, httpParams);

            log.Debug("Keyword--GetKeywordById(" + ids + ")--End--" + DateTime.Now.ToString());

            string msg = "[Qihoo.GetKeywordById] - ResultCode=" + http.ResultCode.ToString()
                        + ", quotacost=" + http.QuotaCost.ToString()
                        + ", rquota=" + http.QuotaRemain.ToString()
                        + ",failures=" + failures;
            // Only result code 10000 leads to parsing. Any other code leaves ret null and logs at
            // Error level.
            if (10000 == http.ResultCode)
            {
                ret = TransInfoListResponse_Json(retStr);
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // Runs on both paths. adjustKeywordMap returns immediately on null, so a failed call
            // leaves the cache unchanged.
            adjustKeywordMap(ret);

            return ret;
        }

        /// <summary>
        /// 获取推广单元下的关键词
        /// </summary>
        /// <param name="unitId">推广单元ID</param>
        /// <returns></returns>
        public SEKeyword[] GetKeywordByUnit(long unitId)
        {
            // Two-step lookup: first the ids in the unit, then their details through the batched
            // GetKeywordById.
            SEKeyword[] ret = null;
            log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());

            // Null when the unit has no keywords or the call fails. GetKeywordById then also
            // returns null.
            long[] id = GetKeywordIdByUnit(unitId);
            ret = GetKeywordById(id);

            log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
            // The unit is cached even when it has no keywords, as long as its id is positive.
            adjustUnitMap(unitId);
            // Repeats the cache update already done per batch. adjustKeywordMap skips existing
            // keys, so nothing is added twice.
            adjustKeywordMap(ret);
            return ret;
        }

        /// <summary>
        /// 获取推广单元下的关键词ID
        /// </summary>
        /// <param name="unitId">推广单元ID</param>
        /// <returns></returns>
        public long[] GetKeywordIdByUnit(long unitId)
        {
            // Returns null both when the unit has no keywords and when the body cannot be parsed.
            long[] ret = null;
            log.Debug("Keyword--GetKeywordIdByUnit--Start--" + DateTime.Now.ToString());
            // Endpoint keyed by groupId. The unit id is sent under that name.
            string host = host_qihoo + "/keyword/getIdListByGroupId";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            httpParams.Add("groupId", unitId.ToString());
            HTTPBase http = new HTTPBase();
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            // Uses PostNew like the other id-list queries. The add and update calls use Post
            // instead.
            string retStr = http.PostNew(host, httpParams);
            log.Debug("Keyword--GetKeywordIdByUnit--End--" + DateTime.Now.ToString());

            // Parsing happens before the result code is checked, so whatever ids the body contains
            // are returned whatever the code.
            ret = TransResponseToIdList(retStr);

            string resultStr = "";
            // Builds a readable "a, b, c" list for the log message only. It does not affect the
            // return value.
            if (ret != null)
            {
                for (int i = 0; i < ret.Length; i++)
                {
                    if (!string.IsNullOrEmpty(resultStr))
                        resultStr += ", ";
                    resultStr += ret[i].ToString();
                }
            }
            string msg = "[Qihoo.GetKeywordIdByUnit] - unitId=" + unitId.ToString() + ", result={" + resultStr + "}"
                        + ", ResultCode=" + http.ResultCode.ToString()
                        + ", quotacost=" + http.QuotaCost.ToString()
                        + ", rquota=" + http.QuotaRemain.ToString();
            // The result code only chooses the log level here. Unlike GetKeywordById_Once, it does
            // not decide whether ids are returned.
            if (10000 == http.ResultCode)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            return ret;
        }

        /// <summary>
        /// 添加关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns></returns>
        public OperResult AddKeyword(SEKeyword keyword)
        {
            // Wraps a single keyword in an array so one code path handles single and batch adds.
            return AddKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// 批量添加关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns></returns>
        public OperResult AddKeyword(SEKeyword[] keyword)
        {
            // keyword must not be null, because its Length is read before anything else. Entry i
            // of the server response is matched to keyword[i] further down.
            log.Debug("Keyword--AddKeyword(keywordCount:" + keyword.Length.ToString() + ")--Begin--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            // Filled by TransKeywordAddResponse with per-position failure items. It is always
            // non-null afterwards, so the ContainsKey calls below are safe.
            Dictionary<int, List<QihooFailureItem>> failureCodeDic = null;
            List<SEKeyword> tempKeywordlist = new List<SEKeyword>();
            OperFailureCollection operFailureCollection = new OperFailureCollection();

            String url = host_qihoo + "/keyword/add";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            // The whole batch goes in one "keywords" parameter as a JSON array, with "format"
            // asking for a JSON response.
            string keywords = buildAddKeywordParams(keyword);
            httpParams.Add("keywords", keywords);
            httpParams.Add("format", "JSON");

            HTTPBase http = new HTTPBase();
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            // Uses Post rather than PostNew. The response is logged in full before parsing.
            string response = http.Post(url, httpParams);

            log.Debug("Keyword--AddKeyword(keywordCount:" + keyword.Length.ToString() + ",keywords:" + keywords + ")--End--" + DateTime.Now.ToString());
            log.Debug(response);
            string logMsg = "[Qihoo.AddKeyword] - resultCode=" + http.ResultCode.ToString()
                        + ", quotaCost=" + http.QuotaCost.ToString()
                        + ", quotaRemain=" + http.QuotaRemain.ToString();

            // Returns the server's id list in input order. A positive entry is a created keyword;
            // anything else marks that position as failed.
            List<long> ret = TransKeywordAddResponse(response, ref failureCodeDic);
            // Both 10000 and 10001 take the branch that checks each keyword. Any other code fails
            // the whole batch.
            if (10000 == http.ResultCode || 10001 == http.ResultCode)
            {
                log.Debug(logMsg);
                // When the list is null or empty, nothing is collected. The status logic below
                // then gives FAIL with an empty failure collection for a non-empty input.
                if (ret != null && ret.Count > 0)
                {
                    SEKeyword kw = null;
                    OperFailure failure = null;
                    for (int i = 0; i < ret.Count; i++)
                    {
                        kw = keyword[i];
                        // Example: for three keywords and ids [101, 0, 103], keywords 0 and 2
                        // receive their new ids and keyword 1 becomes a failure, giving
                        // PARTIAL_FAIL.
                        if (ret[i] > 0)//建词成功
                        {
                            kw.KeywordId = ret[i];
                            tempKeywordlist.Add(kw);
                        }
                        else//建词失败
                        {
                            failure = new OperFailure();
                            // Uses the failure items recorded for this position when there are
                            // any. Otherwise the message is the fixed "unknown error" text.
                            if (failureCodeDic.ContainsKey(i))
                            {
                                failure.FailureMessage = GetErrorMessage(failureCodeDic[i]);
                            }
                            else
                            {
                                failure.FailureMessage = "未知错误";
                            }
                            failure.FailureObj = kw;
                            operFailureCollection.Add(failure);
                        }
                    }
                }
                //设置返回结果状态
                if (tempKeywordlist.Count == keyword.Count())//全部成功
                {
                    // Every input got a positive id. Obj carries the same SEKeyword instances, now
                    // with KeywordId set.
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = tempKeywordlist.ToArray();
                }
                else
                {
                    // No keyword was created. FAIL carries only the failures; otherwise
                    // PARTIAL_FAIL carries both the created keywords and the failures.
                    if (tempKeywordlist.Count == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                        result.FailureCollection = operFailureCollection;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                        result.FailureCollection = operFailureCollection;
                        result.Obj = tempKeywordlist.ToArray();
                    }
                }
                // Only created keywords are cached, under "unitId_keyword", so GetKeywordIdByName
                // can resolve them later without a request.
                if (tempKeywordlist.Count > 0)
                {
                    adjustKeywordMap(tempKeywordlist.ToArray());
                }
            }
            else
            {
                // The whole request failed, so every input keyword gets an OperFailure, including
                // ones the server never reported on.
                log.Error(logMsg);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                OperFailure failure = null;
                for (int i = 0, j = keyword.Length; i < j; i++)
                {
                    SEKeyword kw = keyword[i];
                    failure = new OperFailure();
                    failure.FailureObj = kw;

                    // Per-position items win when the response carried them. Otherwise the
                    // request-level result code is copied to the failure and mapped to text
                    // through the lookup service.
                    if (failureCodeDic.ContainsKey(i))
                    {
                        failure.FailureCode = failureCodeDic[i];
                        failure.FailureMessage = GetErrorMessage(failureCodeDic[i]);
                    }
                    else
                    {
                        failure.FailureCode = http.ResultCode;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(http.ResultCode.ToString());
                    }
                    operFailureCollection.Add(failure);
                }
                result.FailureCollection = operFailureCollection;
            }
            return result;
        }

        /// <summary>
        /// Joins the messages for one keyword. Codes 60609 and 60607 keep the server's own message
        /// with an English phrase swapped for Chinese text and no ";" added. Every other code is
        /// looked up by code and followed by ";".
        /// </summary>
        private string GetErrorMessage(List<QihooFailureItem> codeList)
        {
            string res = string.Empty;
            foreach (QihooFailureItem item in codeList)
            {
                // A null or empty code skips both special cases and goes to the generic lookup.
                if (!string.IsNullOrEmpty(item.Code) && "60609".Equals(item.Code))
                {
                    res += string.IsNullOrEmpty(item.Message) ? "" : item.Message.Replace("Included blackword", "包含黑名单词");
                    continue;
                }
                if (!string.IsNullOrEmpty(item.Code) && "60607".Equals(item.Code))
                {
                    res += string.IsNullOrEmpty(item.Message) ? "" : item.Message.Replace("Included trademark", "包含商标词");
                    continue;
                }
                // Message text is ignored for ordinary codes. Only the code is translated.
                res += apiInfoService.GetErrorMessge(item.Code) + ";";
            }
            return res;
        }

        /// <summary>
        /// 修改关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns></returns>
        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            // Single-keyword convenience wrapper over the batch update.
            return UpdateKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// 批量修改关键词
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns></returns>
        public OperResult UpdateKeyword(SEKeyword[] keyword)
        {
            // keyword must be non-null. Each element needs a valid KeywordId, because failures are
            // matched back to inputs by id rather than by position.
            log.Debug("Keyword--UpdateKeyword(keywordCount:" + keyword.Length.ToString() + ")--Begin--" + DateTime.Now.ToString());
            OperResult result = new OperResult();

            List<long> failureIDList = null;
            List<QihooFailureItem> failureItemList = null;
            OperFailureCollection operFailureCollection = new OperFailureCollection();

            String url = host_qihoo + "/keyword/update";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            // Each element serialises only the fields whose Specified flag is set, plus its id.
            string keywords = buildUpdateKeywordParams(keyword);
            httpParams.Add("keywords", keywords);
            httpParams.Add("format", "JSON");

            HTTPBase http = new HTTPBase();
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            string response = http.Post(url, httpParams);

            log.Debug("Keyword--UpdateKeyword(keywordCount:" + keyword.Length.ToString() + ",keywords:" + keywords + ")--End--" + DateTime.Now.ToString());
            log.Debug(response);
            string logMsg = "[Qihoo.UpdateKeyword] - resultCode=" + http.ResultCode.ToString()
                        + ", quotaCost=" + http.QuotaCost.ToString()
                        + ", quotaRemain=" + http.QuotaRemain.ToString();
            // ret is the server's affectedRecords, or -1 when the body cannot be parsed.
            // failureIDList always comes back non-null.
            long ret = TransKeywordUpdateResponse(response, ref failureIDList, ref failureItemList);
            // Pairs each failed id with the failure item at the same position, keyed by the id as
            // a string.
            Dictionary<string, QihooFailureItem> failureDic = GetFailureDic(failureIDList, failureItemList);
            // As in AddKeyword, 10000 and 10001 lead to per-keyword handling.
            if (10000 == http.ResultCode || 10001 == http.ResultCode)
            {
                log.Debug(logMsg);
                // A full affected count means every keyword succeeded, and Obj returns the input
                // array unchanged.
                if (ret == keyword.Length)
                {
                    result.Code = AGSTATUS.SUCESS;
                    result.Obj = keyword;
                }
                else
                {
                    // Zero affected records gives FAIL, any other shortfall gives PARTIAL_FAIL.
                    // Either way, each keyword is then sorted by whether its id appears in
                    // failureIDList.
                    if (ret == 0)
                    {
                        result.Code = AGSTATUS.FAIL;
                    }
                    else
                    {
                        result.Code = AGSTATUS.PARTIAL_FAIL;
                    }
                    List<SEKeyword> successList = new List<SEKeyword>();
                    OperFailure failure = null;
                    foreach (SEKeyword keywordItem in keyword)
                    {
                        // Membership in the server's failed-id list decides failure. Keywords not
                        // listed count as successes even if the affected count disagrees.
                        if (failureIDList.Contains(keywordItem.KeywordId))
                        {
                            failure = new OperFailure();
                            failure.FailureObj = keywordItem;
                            string tempID = keywordItem.KeywordId.ToString();
                            // A failed id with no matching item still produces an OperFailure,
                            // just without a code or message.
                            if (failureDic.ContainsKey(tempID))
                            {
                                failure.FailureCode = failureDic[tempID].Code;
                                failure.FailureMessage = GetErrorMessage(new List<QihooFailureItem>() { failureDic[tempID] });
                            }

                            operFailureCollection.Add(failure);
                        }
                        else
                        {
                            successList.Add(keywordItem);
                        }
                    }
                    // Obj stays unset when nothing succeeded, so a FAIL result has only a
                    // FailureCollection.
                    if (successList.Count > 0)
                    {
                        result.Obj = successList.ToArray();
                    }
                    result.FailureCollection = operFailureCollection;
                }
            }
            else
            {
                // The whole call failed, so every keyword becomes a failure. The per-id detail is
                // used where the server gave it.
                log.Error(logMsg);
                result = new OperResult();
                result.Code = AGSTATUS.FAIL;
                OperFailure failure = null;
                foreach (SEKeyword tempUnit in keyword)
                {
                    failure = new OperFailure();
                    failure.FailureObj = tempUnit;
                    // Ids the server listed get their specific item. All others inherit the
                    // request-level code and its looked-up message.
                    if (failureIDList.Contains(tempUnit.KeywordId))
                    {
                        string tempID = tempUnit.KeywordId.ToString();
                        if (failureDic.ContainsKey(tempID))
                        {
                            failure.FailureCode = failureDic[tempID].Code;
                            failure.FailureMessage = GetErrorMessage(new List<QihooFailureItem>() { failureDic[tempID] });
                        }
                    }
                    else
                    {
                        // The numeric result code is copied onto each failure so callers see why
                        // the whole batch was rejected.
                        failure.FailureCode = http.ResultCode;
                        failure.FailureMessage = apiInfoService.GetErrorMessge(http.ResultCode.ToString());
                    }
                    operFailureCollection.Add(failure);
                }
                result.FailureCollection = operFailureCollection;
            }
            return result;
        }

        /// <summary>
        /// Builds a dictionary by pairing failureIDList[i] with failureItems[i]. For example, ids
        /// [5, 9] and items [A, B] give {"5": A, "9": B}.
        /// </summary>
        private Dictionary<string, QihooFailureItem> GetFailureDic(List<long> failureIDList, List<QihooFailureItem> failureItems)
        {
            Dictionary<string, QihooFailureItem> ret = new Dictionary<string, QihooFailureItem>();
            try
            {
                int len = failureIDList.Count;
                for (int i = 0; i < len; i++)
                {
                    // When an id repeats, the first item stays and later ones are ignored.
                    if (!ret.ContainsKey(failureIDList[i].ToString()))
                    {
                        ret.Add(failureIDList[i].ToString(), failureItems[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a shorter or null item list, is logged. The entries added
                // so far are returned, so callers get a partial map rather than an exception.
                log.Error(e.Message, e);
            }
            return ret;
        }

        /// <summary>
        /// 删除关键词
        /// 建议优先使用暂停方式
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns></returns>
        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            // keyword must be non-null. Keywords without a positive id are never sent and are
            // reported as local failures.
            log.Debug("Keyword--DeleteKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            List<SEKeyword> failureKeys = new List<SEKeyword>();

            string ids = "[";
            for (int i = 0; i < keyword.Length; i++)
            {
                // Only positive ids go into the request. For ids 11, 0 and 12 the request carries
                // "[11,12]".
                if (keyword[i].KeywordId > 0)
                {
                    ids += keyword[i].KeywordId.ToString() + ",";
                }
                else
                {
                    // Recorded here and turned into failures with code 60101 and the "keyword does
                    // not exist" text after the call.
                    failureKeys.Add(keyword[i]);
                }
            }

            // The request is sent even if no id qualified, in which case idList is "[]".
            ids = ids.TrimEnd(',');
            ids += "]";

            string host = host_qihoo + "/keyword/deleteByIdList";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            httpParams.Add("idList", ids);
            HTTPBase http = new HTTPBase();
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            string retStr = http.PostNew(host, httpParams);
            log.Debug("Keyword--DeleteKeyword(" + ids + ")--End--" + DateTime.Now.ToString());
            // affectedRecords, or -1 on an unparsable body. It is only logged and does not affect
            // the result code.
            int ret = TransDeleteKeywordResponse(retStr);
            log.Debug(retStr);
            string msg = "[Qihoo.DeleteKeyword] - ResultCode=" + http.ResultCode.ToString()
                        + ", quotacost=" + http.QuotaCost.ToString()
                        + ", rquota=" + http.QuotaRemain.ToString()
                        + ",affectedRecords=" + ret.ToString();
            // With 10000, the whole input array is reported as deleted. Other codes give FAIL with
            // no per-keyword failures from the server.
            if (10000 == http.ResultCode)
            {
                log.Debug(msg);
                result.Obj = keyword;
                result.Code = AGSTATUS.SUCESS;
            }
            else
            {
                log.Error(msg);
                result.Code = AGSTATUS.FAIL;
            }
            // Local failures override the code set above: FAIL when every input lacked an id,
            // PARTIAL_FAIL otherwise. Obj is set to the full input array in both cases.
            if (failureKeys != null && failureKeys.Count > 0)
            {
                foreach (SEKeyword tempKw in failureKeys)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureObj = tempKw;
                    failure.FailureMessage = "关键词不存在";
                    failure.FailureCode = "60101";
                    result.FailureCollection.Add(failure);
                }
                result.Obj = keyword;
                // In the 11, 0, 12 example, one of three keywords is invalid, so the code becomes
                // PARTIAL_FAIL.
                result.Code = failureKeys.Count == keyword.Length ? AGSTATUS.FAIL : AGSTATUS.PARTIAL_FAIL;
            }
            return result;
        }
        #endregion

        #region 缓存支持

        /// <summary>
        /// 通过推广单元ID、关键词名查找对应的ID
        /// </summary>
        /// <param name="unitId">推广单元ID</param>
        /// <param name="keywordName">关键词名</param>
        /// <returns></returns>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            // Reads only the local cache and never calls the API. It returns 0 for any keyword not
            // seen through a fetch or a successful add.
            long ret = 0;
            // Key format is "unitId_keyword", so unit 42 and "shoes" give "42_shoes". Matching is
            // exact and case-sensitive, using the keyword text as stored on the cached SEKeyword.
            string key = buildKey(unitId, keywordName);
            // The ContainsKey check makes the result 0 whenever the key is missing.
            if (_keywordMap.ContainsKey(key))
            {
                _keywordMap.TryGetValue(key, out ret);
                return ret;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region  解析
        /// <summary>
        /// Maps the id-list response to an array. Both a null parse and an empty list become null,
        /// so callers cannot tell "no keywords" from "bad body".
        /// </summary>
        private long[] TransResponseToIdList(string response)
        {
            List<long> ret = new List<long>();
            QihooKeywordIDList result = ConvertJsonToObj<QihooKeywordIDList>(response);
            if (result != null)
            {
                ret = result.keywordIdList;
            }
            // Converting an empty list to null keeps GetKeywordById's null-input guard in the
            // chain.
            if (ret.Count > 0)
            {
                return ret.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Parses a JSON object with a "keywordList" array into SEKeyword objects, filling only the
        /// properties the element actually contains. Both detail and status responses use it.
        /// </summary>
        private SEKeyword[] TransInfoListResponse_Json(string responseJson)
        {
            // Null or empty text returns null before JSON parsing is tried.
            if (string.IsNullOrEmpty(responseJson))
                return null;
            SEKeyword[] ret = null;
            // Reused for every element. long.TryParse sets it to 0 on failure, so an unparsable id
            // becomes KeywordId 0 rather than a value left over from the previous element.
            long tempID = -1;
            double price = 0;
            // The cast to JObject assumes a top-level JSON object. A top-level array would throw
            // InvalidCastException.
            var res = (JObject)JsonConvert.DeserializeObject(responseJson);
            // A missing or empty keywordList returns null, matching the null-means-nothing
            // convention of the other readers.
            if (res != null && res["keywordList"] != null && res["keywordList"].Count() > 0)
            {
                int num = res["keywordList"].Count();
                ret = new SEKeyword[num];
                for (int i = 0; i < num; i++)
                {
                    ret[i] = new SEKeyword();

                    if (res["keywordList"][i]["id"] != null)
                    {
                        // The same temporary variable also carries groupId into UnitId.
                        long.TryParse(res["keywordList"][i]["id"].ToString(), out tempID);
                        ret[i].KeywordId = tempID;
                    }
                    if (res["keywordList"][i]["groupId"] != null)
                    {
                        long.TryParse(res["keywordList"][i]["groupId"].ToString(), out tempID);
                        ret[i].UnitId = tempID;
                    }
                    if (res["keywordList"][i]["word"] != null)
                    {
                        ret[i].Keyword = res["keywordList"][i]["word"].ToString();
                        // The raw word is passed through ReplaceSpecialChar. The cache key built
                        // later from this keyword uses the converted text.
                        ret[i].Keyword = ReplaceSpecialChar(ret[i].Keyword);
                    }
                    if (res["keywordList"][i]["price"] != null)
                    {
                        if (double.TryParse(res["keywordList"][i]["price"].ToString(), out price))
                        {
                            ret[i].Price = price;
                        }
                    }
                    if (res["keywordList"][i]["matchType"] != null)
                    {
                        ret[i].MatchType = res["keywordList"][i]["matchType"].ToString();
                    }
                    if (res["keywordList"][i]["destinationUrl"] != null)
                    {
                        ret[i].PcDestinationUrl = res["keywordList"][i]["destinationUrl"].ToString();
                        ret[i].PcDestinationUrl = ReplaceSpecialChar(ret[i].PcDestinationUrl);
                    }
                    if (res["keywordList"][i]["mobileDestinationUrl"] != null)
                    {
                        ret[i].MobileDestinationUrl = res["keywordList"][i]["mobileDestinationUrl"].ToString();
                        ret[i].MobileDestinationUrl = ReplaceSpecialChar(ret[i].MobileDestinationUrl);
                    }
                    if (res["keywordList"][i]["status"] != null)
                    {
                        // Pause is true only for the exact status text "pause". Status and
                        // MobileStatus go through TransStatus_360 and GetAGStatus, while the _chs
                        // fields keep the raw text.
                        ret[i].Pause = res["keywordList"][i]["status"].ToString() == "pause";
                        ret[i].Status = apiInfoService.GetAGStatus(TransStatus_360(res["keywordList"][i]["status"].ToString()));
                        ret[i].Status_chs = res["keywordList"][i]["status"].ToString();
                    }
                    if (res["keywordList"][i]["mobileStatus"] != null)
                    {
                        ret[i].MobileStatus = apiInfoService.GetAGStatus(TransStatus_360(res["keywordList"][i]["mobileStatus"].ToString()));
                        ret[i].MobileStatus_chs = res["keywordList"][i]["mobileStatus"].ToString();
                    }
                    if (res["keywordList"][i]["qualityScore"] != null)
                    {
                        // Convert.ToInt32 throws on non-integer text, so a fractional or
                        // non-numeric quality score aborts the whole parse.
                        ret[i].Quality = Convert.ToInt32(res["keywordList"][i]["qualityScore"].ToString());
                    }
                    if (res["keywordList"][i]["mobileQualityScore"] != null)
                    {
                        ret[i].MobileQuality = Convert.ToInt32(res["keywordList"][i]["mobileQualityScore"].ToString());
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Parses an XML form of the detail response into SEKeyword objects. Child element names
        /// are compared in lower case, and only id, groupId, word, price, matchType, destinationUrl
        /// and status are read.
        /// </summary>
        private SEKeyword[] TransInfoListResponse_Xml(string responseXml)
        {
            List<SEKeyword> ret = new List<SEKeyword>();
            SEKeyword kw = null;
            long tempID = -1;
            float price = 0;

            XmlDocument doc = new XmlDocument();
            // A null XmlResolver stops the parser from resolving external entities or DTDs
            // referenced by the response.
            doc.XmlResolver = null;
            doc.LoadXml(responseXml);

            // Expects this exact root element. If it is missing, root is null and the loop throws.
            XmlNode root = doc.SelectSingleNode("keyword_getInfoByIdList_response");
            foreach (XmlNode node in root.ChildNodes)
            {
                // Only the keywordlist container is read. Each of its children is treated as one
                // keyword.
                if (node.Name.ToLower() == "keywordlist")
                {
                    foreach (XmlNode kwNode in node.ChildNodes) //keyword
                    {
                        kw = new SEKeyword();
                        foreach (XmlNode childNode in kwNode.ChildNodes)
                        {
                            // Unlike the JSON parser, this copies text as-is, without
                            // ReplaceSpecialChar, and sets no Status or quality values.
                            if (childNode.Name.ToLower() == "id")  //id
                            {
                                long.TryParse(childNode.InnerText, out tempID);
                                kw.KeywordId = tempID;
                            }
                            else if (childNode.Name.ToLower() == "groupid")
                            {
                                long.TryParse(childNode.InnerText, out tempID);
                                kw.UnitId = tempID;
                            }
                            else if (childNode.Name.ToLower() == "word")
                            {
                                kw.Keyword = childNode.InnerText;
                            }
                            else if (childNode.Name.ToLower() == "price")
                            {
                                if (float.TryParse(childNode.InnerText, out price))
                                {
                                    kw.Price = price;
                                }
                            }
                            else if (childNode.Name.ToLower() == "matchtype")
                            {
                                kw.MatchType = childNode.InnerText;
                            }
                            else if (childNode.Name.ToLower() == "destinationurl")
                            {
                                kw.PcDestinationUrl = childNode.InnerText;
                            }
                            else if (childNode.Name.ToLower() == "status")
                            {
                                // Only the pause flag is set from status, using the same exact
                                // "pause" comparison as the JSON parser.
                                kw.Pause = childNode.InnerText == "pause"; //"pause/enable"
                            }
                        }
                        ret.Add(kw);
                    }
                }
            }
            // An empty result becomes null, like the other parsers.
            if (ret.Count > 0) return ret.ToArray();
            return null;
        }

        /// <summary>
        /// Returns the server's keywordIdList with positions aligned to the submitted keywords. It
        /// also fills failureCodeDic with failure items keyed by the position of each failure's
        /// existId.
        /// </summary>
        private List<long> TransKeywordAddResponse(string response, ref Dictionary<int, List<QihooFailureItem>> failureCodeDic)
        {
            List<long> LongElevenList = new List<long>();
            List<long> LongElevenSuccessList = new List<long>();
            Dictionary<int, long> failureDic = new Dictionary<int, long>();//failureIndex,failureID
            // Reset on every call, so the caller always receives a fresh, non-null dictionary.
            failureCodeDic = new Dictionary<int, List<QihooFailureItem>>();
            QihooAddKeywordResult result = ConvertJsonToObj<QihooAddKeywordResult>(response);
            if (result != null)
            {
                // The returned list is this same instance. Removals below happen only on the
                // LongElevenSuccessList copy.
                LongElevenList = result.keywordIdList;
                // Copies the ids so matched failures can be removed without changing the list
                // returned to the caller.
                foreach (long id in LongElevenList)
                {
                    LongElevenSuccessList.Add(id);
                }
                List<QihooKeywordFailure> failureList = result.failures;
                // Each failure names the id it concerns through existId and is matched against the
                // working copy.
                foreach (QihooKeywordFailure failure in failureList)
                {
                    int index = -1;
                    long failID = failure.existId;
                    // Finds the first remaining occurrence of the failed id. Removing it means a
                    // second failure for the same id matches the next occurrence.
                    foreach (long longEle in LongElevenSuccessList)
                    {
                        if (failID == longEle)
                        {
                            // The index is taken from the working copy at that moment, after any
                            // earlier removals.
                            index = LongElevenSuccessList.IndexOf(longEle);
                            LongElevenSuccessList.Remove(longEle);
                            QihooFailureItem qihooItem = new QihooFailureItem();
                            qihooItem.Code = failure.code;
                            qihooItem.Message = failure.message;

                            if (!failureCodeDic.ContainsKey(index))
                            {
                                failureCodeDic.Add(index, new List<QihooFailureItem>());
                                failureCodeDic[index].Add(qihooItem);
                            }
                            else
                            {
                                failureCodeDic[index].Add(qihooItem);
                            }
                            // The break right after Remove is needed: continuing a foreach over a
                            // List that has just been modified would throw
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }
            else
            {
                return LongElevenList;
            }
            // On a null parse, both return points give an empty list, which AddKeyword treats as
            // "nothing created".
            return LongElevenList;
        }

        /// <summary>
        /// Returns affectedRecords, or -1 on an unparsable body. It also fills failureIDList and
        /// failureItemList from the response.
        /// </summary>
        private long TransKeywordUpdateResponse(string response, ref List<long> failureIDList, ref List<QihooFailureItem> failureItemList)
        {
            long ret = -1;
            failureIDList = new List<long>();
            QihooUpdateKeywordResult result = ConvertJsonToObj<QihooUpdateKeywordResult>(response);
            if (result != null)
            {
                // failKeywordIds arrives as text such as "[5,9]". The brackets are trimmed and the
                // rest split on commas, so "[]" yields one empty piece that TryParse rejects.
                string[] failureIDArray = result.failKeywordIds.TrimStart('[').TrimEnd(']').Split(',');
                long temp = -1;
                foreach (string failureID in failureIDArray)
                {
                    if (long.TryParse(failureID, out temp))
                    {
                        failureIDList.Add(temp);
                    }
                }
                // Assigned only when parsing succeeded. Otherwise the caller's variable keeps its
                // previous value.
                failureItemList = result.failures;
                // UpdateKeyword compares this count against the input length to choose SUCESS,
                // FAIL or PARTIAL_FAIL.
                ret = result.affectedRecords;
            }
            return ret;
        }

        /// <summary>
        /// Reads affectedRecords from the delete response, or -1 when it cannot be parsed.
        /// </summary>
        private int TransDeleteKeywordResponse(string response)
        {
            int ret = -1;
            QihooDelResult result = ConvertJsonToObj<QihooDelResult>(response);
            if (result != null)
            {
                ret = result.affectedRecords;
            }
            return ret;
        }
        #endregion

        #region 建词，更新builder相关

        /// <summary>
        /// Joins the per-keyword objects into one JSON array string. It returns null for null or
        /// empty input, and an empty string when every element is null.
        /// </summary>
        private string buildAddKeywordParams(SEKeyword[] kws)
        {
            if (kws == null || kws.Length == 0)
                return null;

            string ret = string.Empty;
            string oneRet = string.Empty;
            foreach (SEKeyword tempKeyword in kws)
            {
                // Null keywords return null from the builder and are skipped, so the array can be
                // shorter than the input.
                oneRet = buildOneAddKeywordParams(tempKeyword);
                if (oneRet != null)
                {
                    ret += oneRet + ",";
                }
            }

            // Removes the comma left after the last object before the array is wrapped in
            // brackets.
            ret = ret.TrimEnd(',');
            // Brackets are added only around a non-empty body. For two keywords the result is
            // "[{...},{...}]".
            if (!string.IsNullOrEmpty(ret))
            {
                ret = "[" + ret + "]";
            }

            return ret;


        }

        /// <summary>
        /// Builds one add object with groupId, word, matchType, url, an optional mobileUrl, price
        /// and an optional status.
        /// </summary>
        private string buildOneAddKeywordParams(SEKeyword seKeyword)
        {
            if (seKeyword == null)
                return null;
            int price = -1;

            // The word goes through JsonConvert.ToString, which adds the quotes and escapes. The
            // urls are placed between quotes as given. matchType is the matchTypes entry at the
            // index GetSEMatchType returns, so index 0 gives "exact", and an index outside 0–3
            // throws.
            string ret = "{\"groupId\":" + seKeyword.UnitId.ToString() +
                  ",\"word\":" + JsonConvert.ToString(seKeyword.Keyword) +
                  ",\"matchType\":\"" + matchTypes[apiInfoService.GetSEMatchType(seKeyword.MatchType, out price)] +
                  "\",\"url\":\"" + seKeyword.PcDestinationUrl + "\",";
            if (!string.IsNullOrEmpty(seKeyword.MobileDestinationUrl))
            {
                ret += "\"mobileUrl\":\"" + seKeyword.MobileDestinationUrl + "\",";
            }
            // Positive prices are written with two decimals, so 1.5 becomes 1.50. Zero or negative
            // prices are sent as 0, since the price field must always be present.
            if (seKeyword.Price > 0)
                ret += "\"price\":" + seKeyword.Price.ToString("F2");
            else//360价格是必填项，增加上默认价格
                ret += "\"price\":0";
            // Status is sent only when PauseSpecified is set, so by default the field is left out
            // of the object.
            if (seKeyword.PauseSpecified)
            {
                ret += seKeyword.Pause ? ",\"status\":\"pause\"" : ",\"status\":\"enable\"";
            }

            ret += "}";
            return ret;

        }

        /// <summary>
        /// Same join rules as buildAddKeywordParams, but for update objects.
        /// </summary>
        private string buildUpdateKeywordParams(SEKeyword[] kws)
        {
            if (kws == null || kws.Length == 0)
                return null;

            string ret = string.Empty;
            string oneRet = string.Empty;
            foreach (SEKeyword tempKeyword in kws)
            {
                oneRet = buildOneUpdateKeywordParams(tempKeyword);
                if (oneRet != null)
                {
                    ret += oneRet + ",";
                }
            }

            ret = ret.TrimEnd(',');
            if (!string.IsNullOrEmpty(ret))
            {
                ret = "[" + ret + "]";
            }

            return ret;


        }

        /// <summary>
        /// Builds a partial update object: the id is always included, and each other field only
        /// when its Specified flag is set.
        /// </summary>
        private string buildOneUpdateKeywordParams(SEKeyword seKeyword)
        {
            if (seKeyword == null)
                return null;

            // The id is what the server uses to find the keyword, so KeywordId must be set.
            // Example output: {"id":7,"price":2.00}.
            string ret = "{\"id\":" + seKeyword.KeywordId.ToString();
            // Unlike the add builder, an explicitly specified price of 0 is sent as 0.00 rather
            // than being forced to a default.
            if (seKeyword.PriceSpecified)
            {
                ret += ",\"price\":" + seKeyword.Price.ToString("F2");
            }
            // Uses the same matchTypes mapping as adds. The price out value from GetSEMatchType is
            // discarded.
            if (seKeyword.MatchTypeSpecified)
            {
                int price = -1;
                ret += ",\"matchType\":\"" + matchTypes[apiInfoService.GetSEMatchType(seKeyword.MatchType, out price)] + "\"";
            }
            if (seKeyword.PcDestinationUrlSpecified)
            {
                ret += ",\"url\":\"" + seKeyword.PcDestinationUrl + "\"";
            }

            if (seKeyword.MobileDestinationUrlSpecified)
            {
                ret += ",\"mobileUrl\":\"" + seKeyword.MobileDestinationUrl + "\"";
            }
            if (seKeyword.PauseSpecified)
            {
                ret += ",\"status\":\"" + (seKeyword.Pause ? "pause" : "enable") + "\"";
            }
            ret += "}";
            return ret;
        }
        #endregion

        #region 缓存支持
        //更新单元map
        private void adjustUnitMap(long unitId)
        {
            // Records each positive unit id once, keyed and valued by the same id. Non-positive
            // ids are ignored.
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// Adds keywords with a positive id under "unitId_keyword". Null arrays are ignored.
        /// </summary>
        private void adjustKeywordMap(SEKeyword[] kws)
        {
            if (kws == null)
                return;
            foreach (SEKeyword kw in kws)
            {
                // The first id cached for a key is kept. A later keyword with the same unit and
                // text does not overwrite it.
                if (!_keywordMap.ContainsKey(buildKey(kw.UnitId, kw.Keyword)) && kw.KeywordId > 0)
                {
                    _keywordMap.Add(buildKey(kw.UnitId, kw.Keyword), kw.KeywordId);
                }
            }
        }

        /// <summary>
        /// Joins the unit id and keyword with "_". A null keyword gives "42_", because string
        /// concatenation treats null as empty.
        /// </summary>
        private string buildKey(long unitid, string keyword)
        {
            return unitid.ToString() + "_" + keyword;
        }
        #endregion

        /// <summary>
        /// Single-request status query with no batching and no cache update. The response is read
        /// with the same JSON parser as the detail call, so it yields SEKeyword objects filled from
        /// whatever keywordList fields the status endpoint returns.
        /// </summary>
        public SEKeyword[] GetKeywordStatusByIds(long[] ids)
        {

            if (ids == null || ids.Length == 0)
                return null;
            SEKeyword[] ret = null;
            // Same "[id,id]" building as GetKeywordById_Once. Null or empty input has already
            // returned null.
            string idStr = "[";
            string failures = string.Empty;
            for (int i = 0; i < ids.Length; i++)
            {
                idStr += ids[i].ToString() + ",";
            }

            idStr = idStr.TrimEnd(',');
            idStr += "]";

            log.Debug("Keyword--GetStatusByIdList(" + idStr + ")--Start--" + DateTime.Now.ToString());

            string host = host_qihoo + "/keyword/getStatusByIdList";
            Dictionary<string, string> httpParams = new Dictionary<string, string>();
            httpParams.Add("idList", idStr);
            HTTPBase http = new HTTPBase();
            http.SystemParams = GetSystemParams_Qihoo(this._seheader);
            // All ids go in one request, so a large array is not split by countPerOperation_qihoo
            // here.
            string retStr = http.PostNew(host, httpParams);

            log.Debug("Keyword--GetStatusByIdList(" + idStr + ")--End--" + DateTime.Now.ToString());

            string msg = "[Qihoo.GetStatusByIdList] - ResultCode=" + http.ResultCode.ToString()
                        + ", quotacost=" + http.QuotaCost.ToString()
                        + ", rquota=" + http.QuotaRemain.ToString()
                        + ",failures=" + failures;
            // Only 10000 leads to parsing. Any other code logs an error and returns null.
            if (10000 == http.ResultCode)
            {
                ret = TransInfoListResponse_Json(retStr);
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // Null on failure or when keywordList is missing or empty.
            return ret;
        }
    }
}
