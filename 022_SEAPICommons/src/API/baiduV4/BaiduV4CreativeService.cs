using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Security;

using BaiduAPIV3;
using BaiduAPIV3.CreativeServiceV3;

using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;
using SEAPICommons.API.baiduV3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;


namespace SEAPICommons.API.baiduV4
{
    public class BaiduV4CreativeService : BaseService, ICreativeService
    {
        /// <summary>
        /// Auth header supplied to the constructor; getResponseObj passes it into every
        /// BaiduHTTPBase it builds, so all requests from one instance use the same credentials.
        /// </summary>
        private SEAuthHeader header = null;
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Lookup cache from a normalized key (see buildKey) to a creative id. It is filled by
        /// adjustCreativeMapNew after reads and adds, read by GetCreativeIdByTitle and
        /// GetCreativeIdByTitleAndDes1, and emptied only by ClearCache or by replacing it through
        /// CreativeMap.
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string,long>();
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Within this class this instance is used only to serialize id and field arrays with
        /// ObjectToJson; the actual POST in getResponseObj uses a new BaiduHTTPBase built with the
        /// header and body.
        /// </summary>
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Read only by GetCreativeByIdV2. When true, "deeplink" is added to the requested field
        /// list.
        /// </summary>
        private bool isdeeplink = false;



        /// <summary>
        /// Stores the header and creates a BaiduV3APIInfoService. The write methods use that
        /// service to turn failure codes into messages and failure positions into indexes of the
        /// submitted array.
        /// </summary>
        public BaiduV4CreativeService(SEAuthHeader seheader)
        {
            header = seheader;
            this.apiInfoService = new SEAPICommons.API.baiduV3.BaiduV3APIInfoService();
        }

        /// <summary>
        /// 被封的unit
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
        /// Empties both dictionaries in place. Any code holding the same dictionary through UnitMap
        /// or CreativeMap sees it emptied too.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            return GetCreativeById(ids, 7);
        }

        /// <summary>
        /// Reads creatives from the getCreative endpoint. The ids and idType go to the server
        /// unchanged, the reply is mapped through transCreative, and the result is added to
        /// _creativeMap. It returns null rather than an empty array when no creative with a
        /// positive id comes back, and getResponseObj exceptions propagate.
        /// </summary>
        public SECreative[] GetCreativeById(long[] id, int idType)
        {
            log.Debug("Creative--GetCreativeByCreativeId--idType--" + idType + "Start--" + System.DateTime.Now.ToString());
            int getTemp = 0;
            string url = host_baidu + "/CreativeService/getCreative";
            // This field list asks for offlineReasons, which buildSECreative copies into
            // SECreative.OfflineReasons. GetCreativeByIdV1 asks for deeplink instead.
            string temp = "adgroupId,creativeId,title,description1,description2,pcDestinationUrl,mobileDestinationUrl,pcDisplayUrl,mobileDisplayUrl,pause,status,devicePreference,offlineReasons";
            string[] creativeField = temp.Split(',');
            string requestIds = this.httpBase.ObjectToJson(id);
            string requestCreativeFields = this.httpBase.ObjectToJson(creativeField);
            // The body is a list of JSON members without enclosing braces. For ids {1,2} and
            // idType 7 it reads "ids":[1,2],"idType":7,"getTemp":0,"creativeFields":[...],
            // assuming ObjectToJson emits a plain JSON array.
            string body = "\"ids\":" + requestIds + ",\"idType\":" + idType + ",\"getTemp\":" + getTemp + ",\"creativeFields\":" + requestCreativeFields;
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader header = response.Header;
            CreativeTypeWithdp[] creativeTypes = response.Body != null ? response.Body.data : null;
            log.Debug("Creative--GetCreativeByCreativeId--End--" + System.DateTime.Now.ToString());
            // The header is read without a null check. getResponseObj either returns an object
            // with Header set or throws, so header is never null here.
            string str = "[Baidu.GetCreativeByCreativeId] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                log.Debug(str);
            }
            // Only creatives with a positive creativeId survive transCreative. Those are cached
            // under both key shapes, and existing keys keep their first id.
            SECreative[] creatives = transCreative(creativeTypes);
            if (creatives != null && creatives.Length != 0)
            {
                adjustCreativeMapNew(creatives);
            }
            return creatives;
        }

        /// <summary>
        /// Same request and mapping path as GetCreativeById, with a field list that requests
        /// deeplink in place of offlineReasons.
        /// </summary>
        public SECreative[] GetCreativeByIdV1(long[] id, int type)
        {
            log.Debug("Creative--GetCreativeByIdV1--idType--" + type + "Start--" + System.DateTime.Now.ToString());
            int getTemp = 0;
            string url = host_baidu + "/CreativeService/getCreative";
            string temp = "adgroupId,creativeId,title,description1,description2,pcDestinationUrl,mobileDestinationUrl,pcDisplayUrl,mobileDisplayUrl,pause,status,devicePreference,deeplink";
            string[] creativeField = temp.Split(',');
            string requestIds = this.httpBase.ObjectToJson(id);
            string requestCreativeFields = this.httpBase.ObjectToJson(creativeField);
            string body = "\"ids\":" + requestIds + ",\"idType\":" + type + ",\"getTemp\":" + getTemp + ",\"creativeFields\":" + requestCreativeFields;
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader header = response.Header;
            CreativeTypeWithdp[] creativeTypes = response.Body != null ? response.Body.data : null;
            log.Debug("Creative--GetCreativeByIdV1--End--" + System.DateTime.Now.ToString());
            string str = "[Baidu.GetCreativeByIdV1] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                log.Debug(str);
            }
            SECreative[] creatives = transCreative(creativeTypes);
            if (creatives != null && creatives.Length != 0)
            {
                adjustCreativeMapNew(creatives);
            }
            return creatives;
        }

        /// <summary>
        /// 根据单元id获取创意
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SECreative[] GetCreativeByAdgroupId(long id)
        {
            // Reuses GetCreativeById with a one-element id array and idType 5. The cache is
            // updated as a side effect.
            return GetCreativeById(new long[] { id }, 5);
        }

        /// <summary>
        /// 根据单元id获取创意id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public long[] GetCreativeIdByAdgroupId(long id)
        {
            // transCreative returns null for an empty result. That case is turned into an empty
            // array here, so callers always get a non-null long[].
            SECreative[] temp = GetCreativeById(new long[] { id }, 5);
            if (temp == null)
            {
                return new long[0];
            }
            long[] result = new long[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                result[i] = temp[i].CreativeId;
            }
            return result;
        }

        /// <summary>
        /// 添加创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns></returns>
        public OperResult AddCreative(SECreative creative)
        {
            return AddCreative(new SECreative[1] { creative });
        }

        /// <summary>
        /// 添加创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperResult AddCreative(SECreative[] creatives)
        {
            // Sends every creative in one addCreative call and builds the OperResult from the
            // reply. Returned ids are joined for the log, per-failure entries come from
            // header.failures, status 3 adds one failure per submitted creative, and created
            // creatives are cached and returned in res.Obj.
            log.Debug("Creative--AddCreative--Start--" + System.DateTime.Now.ToString());
            OperResult res = new OperResult();
            string url = BaseService.host_baidu + "/CreativeService/addCreative";
            string strAllIds = "";
            string errorMsg = "";
            long[] successId = new long[creatives.Length];
            ResHeader resHeader;
            CreativeTypeWithdp[] creativeType = new CreativeTypeWithdp[creatives.Length];
            // The add payload uses the StringBuilder variant. Here the deeplink field depends on
            // IsDeepLinkSpecified and an empty description2 is sent as JSON null.
            string creativeBody = buildCreativeParamsV2(creatives, "add");
            string body = "\"creativeTypes\":" + creativeBody;
            BaiduV4JsonCreative response = getResponseObj(url, body);
            resHeader = response.Header;
            // When Body is null (always the case for status 3), creativeType is set to null, so
            // the later loop, transCreative and cache calls skip it.
            if (response.Body != null)
            {
                creativeType = response.Body.data;
            }
            else
            {
                creativeType = null;
            }
            log.Debug("Creative--AddCreative--End--" + System.DateTime.Now.ToString());
            if (creativeType != null)
            {
                // Builds the comma-separated id list for the log. For returned ids 11 and 12 it
                // becomes "11, 12".
                for (int i = 0; i < creativeType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(strAllIds))
                        strAllIds += ", ";
                    strAllIds += creativeType[i].creativeId;
                    successId[i] = creativeType[i].creativeId;
                }
            }
            // Each failure contributes "message(content)" to errorMsg, joined with "|". For two
            // failures the result is "m1(c1)|m2(c2)", and that string also becomes res.Message.
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(errorMsg))
                        errorMsg += "|";
                    string msg = (failure.message + "(" + failure.content + ")");
                    errorMsg += msg;
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureCode = failure.code;
                    // Detection is by substring of the server message. In these cases the
                    // looked-up message is kept and the server's content is appended in
                    // parentheses.
                    if (msg.Contains("blacklist") || msg.Contains("trademarks"))
                    {
                        temp.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString()) + "(" + failure.content + ")";
                    }
                    else
                    {
                        string createMsg = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                        // When the looked-up message contains the unknown-error marker, the
                        // server's own message is appended after a space so the cause is not lost.
                        // If GetErrorMessge returns null, null is stored.
                        if(createMsg!=null && createMsg.Contains("未知错误"))
                        {
                            createMsg = createMsg +" "+ failure.message;
                        }
                        temp.FailureMessage = createMsg;
                    }
                    // The server position is converted by apiInfoService. Only an index above -1
                    // links the failure to the submitted creative at that index; otherwise
                    // FailureObj stays unset.
                    int index = this.apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1) //批量添加创意失败时，仍然记录失败对象
                    {
                        temp.FailureObj = creatives[index];
                    }
                    res.FailureCollection.Add(temp);
                }
            }
            // For status 3, every submitted creative gets one more failure entry carrying the
            // whole errorMsg. With 3 creatives and 1 positioned failure, FailureCollection ends up
            // with 4 entries.
            if (resHeader.status == 3)
            {
                for (int j = 0; j < creatives.Length; j++)
                {
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureMessage = errorMsg;
                    temp.FailureObj = creatives[j];
                    res.FailureCollection.Add(temp);
                }
            }
            string str = "[Baidu.AddCreative] - result={" + strAllIds + "}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + errorMsg;
           

            if (resHeader.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                // A non-zero status logs at most the first 50 characters of the summary. A
                // 200-character line is cut to its first 50.
                if (str.Length <= 50)
                {
                    log.Error(str);
                }
                else
                {
                    log.Error(str.Substring(0, 50));
                }
            }
            // Created creatives are cached by the CreativeTypeWithdp they arrived as, and only
            // entries with creativeId above zero are added.
            if (creativeType != null && creativeType.Length != 0)
            {
                adjustCreativeMapNew(creativeType);
            }
            res.Rquota = resHeader.rquota;
            // The raw header status is cast directly to AGSTATUS. Callers compare that value to
            // tell success from failure.
            res.Code = (AGSTATUS)resHeader.status;

            // res.Obj is null when the reply had no body or no positive ids, so callers must check
            // for null before using it.
            SECreative[] createTrans = transCreative(creativeType);
            res.Message = errorMsg;
            res.Obj = createTrans;
            return res;
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns></returns>
        public OperResult UpdateCreative(SECreative creative)
        {
            return UpdateCreative(new SECreative[] { creative });
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            // Same result handling as AddCreative without the cache update. The payload comes from
            // the string-concatenation builder, which omits deeplink unless it is non-empty and
            // sends an empty description2 as "".
            log.Debug("Creative--UpdateCreative--Start--" + System.DateTime.Now.ToString());
            OperResult res = new OperResult();
            string url = BaseService.host_baidu + "/CreativeService/updateCreative";
            string errorMsg = "";
            string creativeBody = buildCreativeParams(creatives, "update");
            string body = "\"creativeTypes\":" + creativeBody;
            log.Info("Creative--UpdateCreative--:提交接口创意数量"+creatives.Length);
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader resHeader = response.Header;
            CreativeTypeWithdp[] creativeType = response.Body != null ? response.Body.data : null;
            log.Debug("Creative--UpdateCreative--End--" + System.DateTime.Now.ToString());
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(errorMsg))
                        errorMsg += "|";
                    string msg = (failure.message + "(" + failure.content + ")");
                    errorMsg += msg;
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureCode = failure.code;
                    if (msg.Contains("blacklist") || msg.Contains("trademarks"))
                    {
                        temp.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString()) + "(" + failure.content + ")";
                    }
                    else
                    {
                        string createMsg = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                        if (createMsg != null && createMsg.Contains("未知错误"))
                        {
                            createMsg = createMsg + " " + failure.message;
                        }
                        temp.FailureMessage = createMsg;
                    }
                    int index = this.apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1) //批量更新创意失败时，仍然记录失败对象
                    {
                        temp.FailureObj = creatives[index];
                    }
                    res.FailureCollection.Add(temp);
                }
            }
            if (resHeader.status == 3)
            {
                for (int j = 0; j < creatives.Length; j++)
                {
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureMessage = errorMsg;
                    temp.FailureObj = creatives[j];
                    res.FailureCollection.Add(temp);
                }
            }
            string str = "[Baidu.UpdateCreative] - result={ --- }, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + errorMsg;
            if (resHeader.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                log.Error(str);
            }
            // Updated creatives returned by the server are mapped but not added to _creativeMap,
            // so cached keys still reflect the state before the update.
            SECreative[] updateTrans = transCreative(creativeType);
            res.Rquota = resHeader.rquota;
            res.Code = (AGSTATUS)resHeader.status;
            res.Svalue = string.Empty;
            res.Message = errorMsg;
            res.Obj = updateTrans;
            return res;
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperResult DeleteCreative(SEAPICommons.common.SECreative[] creatives)
        {
            // Sends only the creative ids. The response body is read as CreativeType[] but not
            // used, and res.Obj is always the id array that was sent, whatever the outcome.
            log.Debug("Creative--DeleteCreative--Start--" + System.DateTime.Now.ToString());
            OperResult res = new OperResult();
            long[] creativeIds = new long[creatives.Length];
            for (int j = 0; j < creatives.Length; j++)
            {
                creativeIds[j] = creatives[j].CreativeId;
            }
            int result = -1;
            string url = BaseService.host_baidu + "/CreativeService/deleteCreative";
            // The ids are copied from the input in order, so a failure position index also indexes
            // creatives.
            string requestIds = this.httpBase.ObjectToJson(creativeIds);
            string body = "\"creativeIds\":" + requestIds;
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader resHeader = response.Header;
            // For status 3, getResponseObj returns a null Body, so creativeType is null then.
            CreativeType[] creativeType = response.Body != null ? response.Body.data : null;
            log.Debug("Creative--DeleteCreative--End--" + System.DateTime.Now.ToString());
            string errorMsg = "";
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(errorMsg))
                        errorMsg += "|";
                    string msg = failure.message + "(" + failure.content + ")";
                    errorMsg += msg;
                    SEAPICommons.common.Entity.OperFailure tempResult = new OperFailure();
                    tempResult.FailureCode = failure.code;
                    // Unlike add and update, only "blacklist" is matched here, and the server text
                    // itself is kept instead of a looked-up message.
                    if (msg.Contains("blacklist")) //恶意操作特殊处理
                    {
                        tempResult.FailureMessage = failure.message + "(" + failure.content + ")";
                    }
                    else
                    {
                        string createMsg = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                        if (createMsg != null && createMsg.Contains("未知错误"))
                        {
                            createMsg = createMsg + " " + failure.message;
                        }
                        tempResult.FailureMessage = createMsg;
                    }
                    int index = this.apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1)//批量删除创意失败时，仍然记录失败对象
                    {
                        tempResult.FailureObj = creatives[index];
                    }
                    res.FailureCollection.Add(tempResult);
                }
            }
            string str = "[Baidu.DeleteCreative] - result={" + result + "}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + errorMsg;

            if (resHeader.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                log.Error(str);
            }
            // No status-3 expansion happens here: only positioned failures from the header reach
            // FailureCollection. _creativeMap is left untouched, and ClearCache empties it.
            res.Code = (AGSTATUS)resHeader.status;
            res.Rquota = resHeader.rquota;
            res.Message = errorMsg;
            res.Obj = creativeIds;
            return res;
        }

        /// <summary>
        /// 根据title获取创意id
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            // Returns the cached id for the unit and title, or 0 when absent. Matching is
            // case-insensitive and trimmed through buildKey. A null title throws from buildKey.
            long creativeId = 0;
            string key = buildKey(unitId, title);
            if (this._creativeMap.ContainsKey(key))
            {
                this._creativeMap.TryGetValue(key,out creativeId);
                return creativeId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据title和description1获取创意id
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <returns></returns>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            // Same lookup using the three-part key. Both title and description1 must be non-null.
            long creativeId = 0;
            string key = buildKey(unitId, title, description1);
            if (this._creativeMap.ContainsKey(key))
            {
                this._creativeMap.TryGetValue(key, out creativeId);
                return creativeId;
            }
            else
            {
                return 0;
            }
        }

        #region 复制创意

        /// <summary>
        /// 复制创意
        /// </summary>
        /// <param name="unitID"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult CopyCreative(long[] unitID, long[] creativeID)
        {
            return new OperResult();
        }

        /// <summary>
        /// 替换创意
        /// </summary>
        /// <param name="creativeIDs"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult ReplaceCreative(long[] creativeIDs, long creativeID)
        {
            return new OperResult();
        }

        /// <summary>
        /// 设置创意状态
        /// </summary>
        /// <param name="seStatusType"></param>
        /// <returns></returns>
        public OperResult setCreativeStatus(SEStatus[] seStatusType)
        {
            return new OperResult();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Maps the API records to SECreative and drops any record whose creativeId is not
        /// positive. It returns null instead of an empty array, so a null input, an empty input and
        /// one whose ids are all 0 or -1 all give null.
        /// </summary>
        private SECreative[] transCreative(CreativeTypeWithdp[] creativeType)
        {
            List<SECreative> creatives = new List<SECreative>();
            if (creativeType != null)
            {
                for (int i = 0; i < creativeType.Length; i++) //此处判断非必须，目前只有出现API返回错误这一种情况，此时返回-1，会报越界错误
                {
                    if (creativeType[i].creativeId > 0)
                    {
                        creatives.Add(buildSECreative(creativeType[i]));
                    }
                }
            }
            // Callers rely on this null. GetCreativeIdByAdgroupId turns it into an empty array,
            // and the Get methods skip caching.
            if (creatives.Count > 0)
            {
                return creatives.ToArray();
            }
            else
                return null;
        }

        /// <summary>
        /// 将单元id、title、desc1作为key，另以单元id、title作为key
        /// </summary>
        /// <param name="creatives"></param>
        private void adjustCreativeMapNew(SECreative[] creatives)
        {
            // Adds two keys per creative with a positive id: unit+title+description1 and
            // unit+title. A key already present keeps its first id, so when two creatives in unit
            // 5 share a title, the title-only key points to whichever was cached first.
            if (creatives == null)
                return;
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    // Title and Description1 must be non-null, or buildKey throws before anything
                    // is added for this creative.
                    string key = buildKey(creative.AdgroupId, creative.Title, creative.Description1);
                    if (!this._creativeMap.ContainsKey(key))
                    {
                        this._creativeMap.Add(key, creative.CreativeId);
                    }
                    key = buildKey(creative.AdgroupId, creative.Title);
                    if (!this._creativeMap.ContainsKey(key))
                    {
                        this._creativeMap.Add(key, creative.CreativeId);
                    }
                }
            }
        }

        /// <summary>
        /// 将单元id、title、desc1作为key，另以单元id、title作为key
        /// </summary>
        /// <param name="creatives"></param>
        private void adjustCreativeMapNew(CreativeType[] creatives)
        {
            // This overload has no null guard, so its callers must pass a non-null array.
            // AddCreative checks for null and length before calling it.
            foreach (CreativeType creative in creatives)
            {
                if (creative.creativeId > 0)
                {
                    string key = buildKey(creative.adgroupId, creative.title, creative.description1);
                    if (!this._creativeMap.ContainsKey(key))
                    {
                        this._creativeMap.Add(key, creative.creativeId);
                    }
                    key = buildKey(creative.adgroupId, creative.title);
                    if (!this._creativeMap.ContainsKey(key))
                    {
                        this._creativeMap.Add(key, creative.creativeId);
                    }
                }
            }
        }

        #region 映射
        /// <summary>
        /// Copies the fields by name. campaignId lands in PlanId, and fields not requested from the
        /// server keep whatever default the deserializer left.
        /// </summary>
        private SECreative buildSECreative(CreativeTypeWithdp creativeType)
        {
            if (creativeType == null)
                return null;
            SECreative creative = new SECreative();
            creative.CreativeId = creativeType.creativeId;
            creative.AdgroupId = creativeType.adgroupId;
            creative.Title = creativeType.title;
            creative.Description1 = creativeType.description1;
            creative.Description2 = creativeType.description2;
            creative.Pause = creativeType.pause;
            creative.Status = creativeType.status;
            creative.MobileDestinationUrl = creativeType.mobileDestinationUrl;
            creative.MobileDisplayUrl = creativeType.mobileDisplayUrl;
            creative.PcDestinationUrl = creativeType.pcDestinationUrl;
            creative.PcDisplayUrl = creativeType.pcDisplayUrl;
            creative.DeepLink = creativeType.deeplink;
            creative.PlanId =creativeType.campaignId;
            creative.OfflineReasons = creativeType.offlineReasons;
            return creative;
        }
        #endregion

        /// <summary>
        /// Builds the JSON array for the update call. Null creatives are skipped, and the trailing
        /// comma is trimmed before wrapping in brackets. It returns null for a null or empty input,
        /// and an empty string when every element was null.
        /// </summary>
        private string buildCreativeParams(SECreative[] creatives, string method)
        {
            if (creatives == null || creatives.Length == 0)
                return null;
            string creativeString = string.Empty;
            string creativesString = string.Empty;
            foreach (SECreative creative in creatives)
            {
                    creativeString = buildCreativeParams(creative, method);
                if (creativeString != null)
                {
                    creativesString = creativesString + creativeString + ",";
                }
            }
            creativesString = creativesString.TrimEnd(',');
            if (!string.IsNullOrEmpty(creativesString))
            {
                creativesString = "[" + creativesString + "]";
            }
            return creativesString;
        }

        /// <summary>
        /// Joins the per-creative objects with commas inside brackets. For two creatives the result
        /// is "[{...},{...}]".
        /// </summary>
        private string buildCreativeParamsV2(SECreative[] creatives, string method)
        {
            if (creatives == null || creatives.Length == 0)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (SECreative creative in creatives)
            {
                string param = buildCreativeParamsV2(creative, method);
                if (sb.Length == 0)
                {
                    sb.Append(param);
                }
                else
                {
                    sb.Append(",").Append(param);
                }
            }
            return "[" + sb.ToString() + "]";
        }


        /// <summary>
        /// Builds one creative object by string concatenation. Only fields whose *Specified flag is
        /// set are emitted. Text goes through JsonConvert.ToString, which adds quotes and escaping,
        /// and empty text becomes JSON null.
        /// </summary>
        private string buildCreativeParams(SECreative creative, string method)
        {
            if (creative == null)
                return null;
            string jsonString = "";
            // An add is keyed by the parent adgroupId; any other method value is keyed by
            // creativeId.
            if (method == "add")
            {
                jsonString = "{\"adgroupId\":" + creative.AdgroupId;
            }
            else
            {
                jsonString = "{\"creativeId\":" + creative.CreativeId;
            }
            if (creative.TitleSpecified)
            {
                string description1 = string.IsNullOrEmpty(creative.Title) ? "null" : JsonConvert.ToString(creative.Title);
                jsonString += ",\"title\":" + description1;
            }
            if (creative.Des1Specified)
            {
                string description1 = string.IsNullOrEmpty(creative.Description1) ? "null" : JsonConvert.ToString(creative.Description1);
                jsonString += ",\"description1\":" + description1;
            }
            if (creative.Des2Specified)
            {
                // In this builder an empty description2 is sent as an empty JSON string rather
                // than null. The V2 builder sends null instead.
                string description2 = string.IsNullOrEmpty(creative.Description2) ? "\"\"" : JsonConvert.ToString(creative.Description2);
                jsonString += ",\"description2\":" + description2;
            }
            if (creative.PCDestinationUrlSpecified)
            {
                string pcDestinationUrl = string.IsNullOrEmpty(creative.PcDestinationUrl) ? "null" : JsonConvert.ToString(creative.PcDestinationUrl);
                jsonString += ",\"pcDestinationUrl\":" + pcDestinationUrl;
            }
            if (creative.MobileDestinationUrlSpecified)
            {
                string mobileDestinationUrl = string.IsNullOrEmpty(creative.MobileDestinationUrl) ? "null" : JsonConvert.ToString(creative.MobileDestinationUrl);
                jsonString += ",\"mobileDestinationUrl\":" + mobileDestinationUrl;
            }
            if (creative.MobileDisplayUrlSpecified)
            {
                string mobileDisplayUrl = string.IsNullOrEmpty(creative.MobileDisplayUrl) ? "null" : JsonConvert.ToString(creative.MobileDisplayUrl);
                jsonString += ",\"mobileDisplayUrl\":" + mobileDisplayUrl;
            }
            if (creative.PCDisplayUrlSpecified)
            {
                string pcDisplayUrl = string.IsNullOrEmpty(creative.PcDisplayUrl) ? "null" : JsonConvert.ToString(creative.PcDisplayUrl);
                jsonString += ",\"pcDisplayUrl\":" + pcDisplayUrl;
            }
            // pause is written only when PauseStatus equals TYPE_YES, as lowercase true or false
            // so the value is a valid JSON boolean.
            if (creative.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                jsonString += ",\"pause\":" + creative.Pause.ToString().ToLower();
            }
            if (creative.IsDevicePreferenceSpecified)
            {
                jsonString += ",\"devicePreference\":" + creative.DevicePreference.ToString();
            }
            // deeplink is included only when it is non-empty. A value that reads "null" ignoring
            // case and surrounding spaces, such as " NULL ", is sent as "".
            if (!string.IsNullOrEmpty(creative.DeepLink))
            {
                string deepLink = string.IsNullOrEmpty(creative.DeepLink) ? "null" : JsonConvert.ToString(creative.DeepLink);
                deepLink = (creative.DeepLink.ToLower().Trim() == "null" ? "\"\"" : deepLink);
                jsonString += ",\"deeplink\":" + deepLink;
            }
            // Every object ends with "status":0, whichever fields were written before it.
            jsonString += ",\"status\":0"; //为区分创意修改禁用【创意级别禁用为4】和不修改【普通创意修改状态为2】
            jsonString += "}";
            return jsonString;
        }

        /// <summary>
        /// Same field rules as the string-concatenation builder, with two differences: an empty
        /// description2 becomes JSON null, and deeplink depends on IsDeepLinkSpecified, so a
        /// specified empty deeplink is sent as null.
        /// </summary>
        private string buildCreativeParamsV2(SECreative creative, string method)
        {
            if (creative == null)
                return null;
            StringBuilder sb = new StringBuilder();
            if (method == "add")
            {                
                sb.Append("{").Append("\"adgroupId\":").Append(creative.AdgroupId);
            }
            else
            {
                sb.Append("{").Append("\"creativeId\":").Append(creative.CreativeId);
            }
            if (creative.TitleSpecified)
            {
                string description1 = string.IsNullOrEmpty(creative.Title) ? "null" : JsonConvert.ToString(creative.Title);
                sb.Append(",\"title\":").Append(description1);
            }
            if (creative.Des1Specified)
            {
                string description1 = string.IsNullOrEmpty(creative.Description1) ? "null" : JsonConvert.ToString(creative.Description1);
                sb.Append(",\"description1\":").Append(description1);
            }
            if (creative.Des2Specified)
            {
                string description2 = string.IsNullOrEmpty(creative.Description2) ? "null" : JsonConvert.ToString(creative.Description2);
                sb.Append(",\"description2\":").Append(description2);
            }
            if (creative.PCDestinationUrlSpecified)
            {
                string pcDestinationUrl = string.IsNullOrEmpty(creative.PcDestinationUrl) ? "null" : JsonConvert.ToString(creative.PcDestinationUrl);
                sb.Append(",\"pcDestinationUrl\":").Append(pcDestinationUrl);
            }
            if (creative.MobileDestinationUrlSpecified)
            {
                string mobileDestinationUrl = string.IsNullOrEmpty(creative.MobileDestinationUrl) ? "null" : JsonConvert.ToString(creative.MobileDestinationUrl);
                sb.Append(",\"mobileDestinationUrl\":").Append(mobileDestinationUrl);
            }
            if (creative.MobileDisplayUrlSpecified)
            {
                string mobileDisplayUrl = string.IsNullOrEmpty(creative.MobileDisplayUrl) ? "null" : JsonConvert.ToString(creative.MobileDisplayUrl);
                sb.Append(",\"mobileDisplayUrl\":").Append(mobileDisplayUrl);
            }
            if (creative.PCDisplayUrlSpecified)
            {
                string pcDisplayUrl = string.IsNullOrEmpty(creative.PcDisplayUrl) ? "null" : JsonConvert.ToString(creative.PcDisplayUrl);
                sb.Append(",\"pcDisplayUrl\":").Append(pcDisplayUrl);
            }
            if (creative.PauseStatus == (int)WhetherType.TYPE_YES)
            {
                sb.Append(",\"pause\":").Append(creative.Pause.ToString().ToLower());
            }
            if (creative.IsDevicePreferenceSpecified)
            {
                sb.Append(",\"devicePreference\":").Append(creative.DevicePreference.ToString());
            }
            if (creative.IsDeepLinkSpecified)
            {
                string deepLink = string.IsNullOrEmpty(creative.DeepLink) ? "null" : JsonConvert.ToString(creative.DeepLink);
                // The null check lets a specified but null DeepLink reach here. Text equal to
                // "null" after trimming, in any case, becomes "".
                deepLink = (creative.DeepLink != null && creative.DeepLink.ToLower().Trim() == "null" ? "\"\"" : deepLink);
                sb.Append(",\"deeplink\":").Append(deepLink);
            }
            // status 0 is appended to every object, as in the other builder.
            sb.Append(",\"status\":0"); //为区分创意修改禁用【创意级别禁用为4】和不修改【普通创意修改状态为2】
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// 根据单元id和title构建key
        /// </summary>
        /// <param name="unitid"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        private string buildKey(long unitid, string title)
        {
            // Builds "unitId_" plus the lowercased, trimmed title passed through StringUtil.ToDBC.
            // For unit 12 and title " Shoes " the key is "12_" followed by ToDBC("shoes").
            return unitid + "_" + StringUtil.ToDBC(title.ToLower().Trim());
        }

        /// <summary>
        /// 根据单元id和title、description1构建key
        /// </summary>
        /// <param name="unitid"></param>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <returns></returns>
        private string buildKey(long unitid, string title, string description1)
        {
            // Extends the two-part key with "_" and the normalized description1. Because the parts
            // are joined with "_", a title that itself contains "_" can produce the same key as a
            // different title and description split.
            return unitid + "_" + StringUtil.ToDBC(title.ToLower().Trim()) + "_" + StringUtil.ToDBC(description1.ToLower().Trim());
        }

        /// <summary>
        /// Posts the body with the stored header and parses the reply. The header is read first,
        /// and the full object is deserialized only when status is not 3. Any exception is logged
        /// with the raw reply and rethrown, so a returned object always has a non-null Header.
        /// </summary>
        private BaiduV4JsonCreative getResponseObj(string url, string body)
        {
            BaiduV4JsonCreative respObj = null;
            string responseJson = null;
            try
            {
                BaiduHTTPBase httpbase = new BaiduHTTPBase(this.header, body);
                responseJson = httpbase.Post(url);
                log.Debug("BaiduV4--response--"+responseJson);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raises the JavaScriptSerializer length limit to Int32.MaxValue. Without it,
                // large replies would be rejected by the serializer's default maximum.
                serializer.MaxJsonLength = Int32.MaxValue;
                // If the reply has no "header" member, json["header"] is null. ToString then
                // throws, and the catch block below logs and rethrows that exception.
                JObject json = (JObject)JsonConvert.DeserializeObject(responseJson);
                ResHeader header = serializer.Deserialize<ResHeader>(json["header"].ToString());
                BaseService.log.Info("Creative--BaiduV4--response--:媒体接口返回：" + json["header"].ToString());
                // For status 3 only the header is kept and Body stays null. That is why every
                // caller checks Body before reading data.
                if (header.status != 3) //参数错误时只保留header
                    respObj = serializer.Deserialize<BaiduV4JsonCreative>(responseJson); //转换过程会出现格式错误
                else
                {
                    respObj = new BaiduV4JsonCreative();
                    respObj.Header = header;
                }
                // Non-zero replies of up to 1024 characters are logged whole at Error level;
                // longer ones are cut to their first 1024 characters and logged at Info.
                if (header.status !=0)
                {
                    //记录请求错误的返回信息，避免日志过多，存储1K
                    if(responseJson.Length <= 1024)
                         log.Error(responseJson);
                    else
                         log.Info(responseJson.Substring(0,1024));
                }
            }
            catch (Exception ex)
            {
                // responseJson is still null when the POST itself failed, so a null is logged in
                // that case.
                log.Error(responseJson); //记录返回的详细日志
                log.Error(ex.Message,ex);
                throw ex;
            }
            return respObj;
        }



        /// <summary>
        /// Same flow as UpdateCreative, but the payload comes from the StringBuilder builder and
        /// non-zero summaries are cut to 50 characters in the log.
        /// </summary>
        public OperResult UpdateCreativeV2(SECreative[] creatives)
        {
            log.Debug("Creative--UpdateCreative--Start--" + System.DateTime.Now.ToString());
            OperResult res = new OperResult();
            string url = BaseService.host_baidu + "/CreativeService/updateCreative";
            string errorMsg = "";
            string creativeBody = buildCreativeParamsV2(creatives, "update");
            string body = "\"creativeTypes\":" + creativeBody;
            log.Info("Creative--UpdateCreative--:提交接口创意数量"+creatives.Length);
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader resHeader = response.Header;
            CreativeTypeWithdp[] creativeType = response.Body != null ? response.Body.data : null;

            log.Debug("Creative--UpdateCreative--End--" + System.DateTime.Now.ToString());
            if (resHeader.failures != null && resHeader.failures.Length != 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(errorMsg))
                        errorMsg += "|";
                    string msg = (failure.message + "(" + failure.content + ")");
                    errorMsg += msg;
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureCode = failure.code;
                    if (msg.Contains("blacklist") || msg.Contains("trademarks"))
                    {
                        temp.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString()) + "(" + failure.content + ")";
                    }
                    else
                    {
                        string createMsg = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                        if (createMsg != null && createMsg.Contains("未知错误"))
                        {
                            createMsg = createMsg + " " + failure.message;
                        }
                        temp.FailureMessage = createMsg;
                    }
                    int index = this.apiInfoService.GetFailurePosition(failure.position);
                    if (index > -1) //批量更新创意失败时，仍然记录失败对象
                    {
                        temp.FailureObj = creatives[index];
                    }
                    res.FailureCollection.Add(temp);
                }
            }
            if (resHeader.status == 3)
            {
                for (int j = 0; j < creatives.Length; j++)
                {
                    SEAPICommons.common.Entity.OperFailure temp = new OperFailure();
                    temp.FailureMessage = errorMsg;
                    temp.FailureObj = creatives[j];
                    res.FailureCollection.Add(temp);
                }
            }
            string str = "[Baidu.UpdateCreative] - result={ --- }, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + errorMsg;
            if (resHeader.status == 0)
            {
                log.Debug(str);
            }
            else
            {
                // Keeps at most 50 characters of the summary line, as AddCreative does.
                if (str.Length <= 50)
                {
                    log.Error(str);
                }
                else
                {
                    log.Error(str.Substring(0, 50));
                }
            }
            SECreative[] updateTrans = transCreative(creativeType);
            res.Rquota = resHeader.rquota;
            res.Code = (AGSTATUS)resHeader.status;
            res.Svalue = string.Empty;
            res.Message = errorMsg;
            res.Obj = updateTrans;
            return res;
        }

        /// <summary>
        /// 带出更多创意相关信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        public OperResult GetCreativeByIdV2(long[] id, int idType)
        {
            // Unlike GetCreativeById, it wraps the outcome in an OperResult with SUCESS or FAIL
            // and does not touch _creativeMap.
            OperResult res = new OperResult();
            log.Debug("Creative--GetCreativeByCreativeId--idType--" + idType + "Start--" + System.DateTime.Now.ToString());
            int getTemp = 0;
            string url = host_baidu + "/CreativeService/getCreative";
            string temp = "adgroupId,creativeId,title,description1,description2,pcDestinationUrl,mobileDestinationUrl,pcDisplayUrl,mobileDisplayUrl,pause,status,devicePreference";
            // deeplink is requested only when isdeeplink is true; otherwise this list matches
            // GetCreativeById without offlineReasons.
            if (isdeeplink)
            {
                temp += ",deeplink";
            }
            string[] creativeField = temp.Split(',');
            string requestIds = this.httpBase.ObjectToJson(id);
            string requestCreativeFields = this.httpBase.ObjectToJson(creativeField);
            string body = "\"ids\":" + requestIds + ",\"idType\":" + idType + ",\"getTemp\":" + getTemp + ",\"creativeFields\":" + requestCreativeFields;
            BaiduV4JsonCreative response = getResponseObj(url, body);
            ResHeader header = response.Header;
            CreativeTypeWithdp[] creativeTypes = response.Body != null ? response.Body.data : null;
            log.Debug("Creative--GetCreativeByCreativeId--End--" + System.DateTime.Now.ToString());
            if (header.status == 0)
            {
                res.Code = AGSTATUS.SUCESS;
                // On success with no body, res.Obj is never assigned; with a body it may still be
                // null when transCreative finds no positive ids.
                if (response.Body != null)
                {
                    SECreative[] creatives = transCreative(creativeTypes);
                    res.Obj = creatives;
                }
            }
            else
            {
                string str = "[Baidu.GetCreativeByCreativeId] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
                log.Error(str);
                res.Message = header.desc;
                // Here FailureObj holds the server's failure content rather than a submitted
                // object, because this call sends ids and not creatives.
                if (header.failures != null)
                {
                    foreach (Failure failure in header.failures)
                    {
                        OperFailure failureResult = new OperFailure();
                        failureResult.FailureCode = failure.code;
                        failureResult.FailureMessage = failure.message;
                        failureResult.FailureObj = failure.content;
                        res.FailureCollection.Add(failureResult);
                    }
                }
                // Any non-zero status, including 3, maps to FAIL, and res.Message carries the
                // header's desc.
                res.Code = AGSTATUS.FAIL;
            }
            return res;
        }
        
        #endregion
    }
}
