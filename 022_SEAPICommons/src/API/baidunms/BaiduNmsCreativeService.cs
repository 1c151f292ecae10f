/*
 * Wraps the Baidu NMS ad service for creatives behind ICreativeService. Most operations go through
 * an AdService2 proxy: getAdByAdId, getAdIdByGroupId, addAd, deleteAd, copyAd, replaceAd and
 * setAdStatus. Fetching by group and updating instead post hand-built JSON through
 * BaiduNmsHttpBase. The constructor turns the caller's SEAuthHeader into one AuthHeader, and every
 * call reuses it, converted back to an SEAuthHeader for the HTTP calls. Results are mapped between
 * AdType or JSON tokens and SECreative, and successful reads and writes add entries to a
 * per-instance creative map that the title lookups read without calling the service. Proxy methods
 * log the response header at Debug when status is 0 and at Error otherwise, then return status,
 * remaining quota and failures in an OperResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NMSAPIV2.AdService;
using SEAPICommons.API.baiduV4;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace SEAPICommons.API.baidunms
{
    /// <summary>
    /// Both caches belong to the instance, so two instances built for the same account do not see
    /// each other's entries.
    /// </summary>
    public class BaiduNmsCreativeService : BaseService, ICreativeService
    {
        /// <summary>
        /// Built once in the constructor, with the token already decoded. GetService attaches it to
        /// every proxy, and GetHeader copies it for every HTTP post.
        /// </summary>
        private AuthHeader header = null;
        /// <summary>
        /// When the SEAPI.BaiduNmsHost app setting is absent, the built-in default host is used.
        /// "/AdService2" is appended once here, so the HTTP methods add only the operation path,
        /// such as "/getAdByGroupId" or "/updateAd".
        /// </summary>
        private readonly string HOST_URL = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.BaiduNmsHost"] ?? "https://api.baidu.com/json/nms/v2") + "/AdService2";
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Translates failure codes into messages and failure positions into indexes of the request
        /// array, for the proxy-based write methods.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        public BaiduNmsCreativeService(SEAuthHeader seheader)
        {
            // The Decode setting is read only here, so changing the global setting later does not
            // affect tokens already stored in this instance.
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduNmsAPIInfoService();
        }

        /// <summary>
        /// 构建Baidu客户端header
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            // When Decode is true, the incoming token is treated as DES-encoded and decoded before
            // it is placed in the header; otherwise it is used as given.
            bool decode = GlobalSetting.GetInstance().Decode;

            AuthHeader nmsHeader = new AuthHeader();
            nmsHeader.username = seheader.User;
            nmsHeader.password = seheader.Password;
            nmsHeader.token = decode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            nmsHeader.clientId = seheader.ClientID;
            nmsHeader.target = seheader.Target;
            return nmsHeader;
        }

        /// <summary>
        /// 获得NMS请求对象
        /// </summary>
        /// <returns></returns>
        private AdService2 GetService()
        {
            // A fresh proxy is created per call, so the ResHeaderValue read right after a call
            // describes that call only.
            AdService2 service = new AdService2();
            service.AuthHeaderValue = header;
            return service;
        }

        /// <summary>
        /// 单元Map(目前只保存了UnitId的Map）
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// The only writer of this map shown here is adjustUnitMap, which maps each positive unit
        /// id to itself. The setter swaps the whole dictionary, and ClearCache then clears
        /// whichever dictionary is current.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        /// <summary>
        /// 创意Map，以groupid, title为key,
        /// {key=groupid_title,value=creativeid}
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string,long>();
        /// <summary>
        /// Holds two key forms side by side: groupId_title and groupId_title_description1, both
        /// produced by buildKey. Each creative id is stored under both forms.
        /// </summary>
        public Dictionary<string, long> CreativeMap
        {
            get { return _creativeMap; }
            set { _creativeMap = value; }
        }

        /// <summary>
        /// 清除所有缓存Unit、Creative
        /// </summary>
        public void ClearCache()
        {
            // Entries are never overwritten once added, so a creative that was renamed or deleted
            // keeps its old key until this clears both maps.
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        /// <summary>
        /// 通用Api根据创意ID获得创意
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            AdService2 service = GetService();
            // The proxy fills ResHeaderValue during the call, so the header must be read after the
            // call and before the proxy is reused.
            AdType[] types = service.getAdByAdId(ids);
            ResHeader header = service.ResHeaderValue;
            string msg = "[Baidunms.GetCreativeByCreativeId] - status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString();
            // A non-zero status only changes the log level. Whatever ads came back are still
            // converted and returned.
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // getSECreative returns null for a null array, and the cache is updated only when at
            // least one creative came back.
            SECreative[] creatives = getSECreative(types);
            if (creatives != null && creatives.Length > 0)
            {
                adjustCreativeMapNew(creatives);
            }
            return creatives;
        }

        /// <summary>
        /// 通用Api根据单元ID获得创意（http）
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public SECreative[] GetCreativeByAdgroupId(long unitId)
        {
            BaiduNmsCreativeService.log.Debug("BaiduNmsCreativeService--GetCreativeByAdgroupId--Start--");

            // Stays null unless the response holds at least one parsable ad. That null is also
            // what the method returns on failure.
            List<SECreative> creatives = null;
            string uri = HOST_URL + "/getAdByGroupId";
            try
            {
                // The body carries only the groupId member, with no surrounding braces, which is
                // the same bare-member form BuildCreativeJson produces for updates.
                string body = "\"groupId\":" + unitId.ToString();
                BaiduNmsHttpBase http = new BaiduNmsHttpBase();
                // Converts the stored AuthHeader back into an SEAuthHeader, so the HTTP call uses
                // the same user, target and already-decoded token as the proxy calls.
                http.Header = GetHeader(header);
                http.Body = body;
                string rs = http.Post(uri);
                string msg = "[BaiduNmsCreativeService.GetCreativeByAdgroupId] - response=" + rs;
                BaiduNmsCreativeService.log.Debug(msg);

                BaiduNmsCreativeService.log.Debug("BaiduNmsCreativeService--GetCreativeByAdgroupId--End--");

                if (!string.IsNullOrEmpty(rs))
                {
                    // Each level is re-parsed from its own text. If "header", "body" or "adTypes"
                    // is missing, the indexer gives null and ToString throws, which the catch
                    // below turns into a null result.
                    JObject json = (JObject)JsonConvert.DeserializeObject(rs);
                    JObject jHeader = (JObject)JsonConvert.DeserializeObject(json["header"].ToString());
                    int status = 0;
                    int.TryParse(jHeader["status"].ToString(), out status);
                    // Status 1 means part of the result is valid, so those ads are converted as
                    // well.
                    if (status == 0 || status == 1)//0表示执行成功 1表示返回了部分正确结果
                    {
                        JObject jBody = (JObject)JsonConvert.DeserializeObject(json["body"].ToString());
                        JArray jTypes = (JArray)JsonConvert.DeserializeObject(jBody["adTypes"].ToString());
                        int count = jTypes.Count;
                        if (count > 0)
                        {
                            creatives = new List<SECreative>();
                            SECreative creative = null;
                            for (int i = 0; i < count; i++)
                            {
                                // TransCreative returns null when adId does not parse as a long,
                                // and such entries are dropped rather than failing the whole list.
                                creative = TransCreative(jTypes[i]);
                                if (creative == null) continue;
                                creatives.Add(creative);
                            }
                        }
                        // A successful status with an empty or unparsable adTypes list falls
                        // through to the final return and yields null.
                        if (creatives != null && creatives.Count > 0)
                        {
                            adjustCreativeMapNew(creatives.ToArray());
                            return creatives.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. An empty result, a non-success status and a thrown
                // exception all reach the caller as null.
                BaiduNmsCreativeService.log.Error("BaiduNmsCreativeService--GetCreativeByAdgroupId Exception:", ex);
            }
            return null;
        }

        /// <summary>
        /// 通用Api根据单元ID获得创意ID
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public long[] GetCreativeIdByAdgroupId(long unitId)
        {
            AdService2 service = GetService();
            long[] ids = service.getAdIdByGroupId(unitId);
            ResHeader header = service.ResHeaderValue;
            string msg = "[Baidunms.GetCreativeIdByAdgroupId] - unitId=" + unitId.ToString() + ", status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString();
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // An empty id array is turned into null, so callers need to check for null only.
            if (ids != null && ids.Length > 0)
            {
                return ids;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 通用Api添加创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns></returns>
        public OperResult AddCreative(SECreative creative)
        {
            // Wraps the single creative in a one-element array, so the failure positions reported
            // by the service index into that array.
            return AddCreative(new SECreative[] { creative });
        }
        public OperResult AddCreative(SECreative[] creatives)
        {
            OperResult rs = new OperResult();

            AdService2 service = GetService();
            // getAdType marks adId, groupId, type, height and width as specified, so they are
            // always serialized, even when zero.
            AdType[] types = getAdType(creatives);
            // The array is passed by reference, and the proxy replaces it with the ads the service
            // returned. Afterwards it may be null, and its adId values are the newly assigned ids.
            service.addAd(ref types);
            ResHeader header = service.ResHeaderValue;
            string ids = "";
            string failures = "";
            if (types != null)
            {
                // Builds a comma-separated id list for the log only; for example, ids 101 and 102
                // give "101, 102".
                for (int i = 0; i < types.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids)) ids += ", ";
                    ids += types[i].adId.ToString();
                }
            }
            if (header.failures != null && header.failures.Length > 0)
            {
                // Every failure adds "message(content)" to a "|"-joined string; two failures give
                // "m1(c1)|m2(c2)". Each failure also gets an OperFailure whose message comes from
                // apiInfoService rather than from the service text.
                foreach (Failure failure in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = failure.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    // A position that cannot be mapped comes back as -1, and the failure then has
                    // no FailureObj. Any other value is used directly as an index into the
                    // caller's creatives array.
                    int pos = apiInfoService.GetFailurePosition(failure.position);
                    if (pos > -1)
                    {
                        fail.FailureObj = creatives[pos];
                    }
                    rs.FailureCollection.Add(fail);
                }
            }
            string msg = "[Baidunms.AddCreative] - result={" + ids + "}, status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString() + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // The cache is fed from the returned ads, not the request, so only creatives that
            // received a positive adId are recorded.
            if (types != null && types.Length > 0)
            {
                adjustCreativeMapNew(types);
            }
            rs.Rquota = header.rquota;
            // The numeric status is cast straight to AGSTATUS, so the enum values must line up
            // with the service's status codes.
            rs.Code = (SEAPICommons.common.Entity.AGSTATUS)header.status;
            // Obj holds the returned ads converted back to SECreative, or null when the service
            // returned none.
            SECreative[] obj = getSECreative(types);
            rs.Message = failures;
            rs.Obj = obj;
            return rs;
        }

        /// <summary>
        /// 通用Api更新创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns></returns>
        public OperResult UpdateCreative(SECreative creative)
        {
            return UpdateCreative(new SECreative[] { creative });
        }
        public OperResult UpdateCreative(SECreative[] creatives)
        {
            OperResult rs = new OperResult();
            string uri = HOST_URL + "/updateAd";
            try
            {
                BaiduNmsCreativeService.log.Debug("BaiduNmsCreativeService--UpdateCreative--Start--");
                BaiduNmsHttpBase http = new BaiduNmsHttpBase();
                http.Header = GetHeader(header);
                // Only fields whose Specified flag is set are sent, so an update touches just the
                // fields the caller marked.
                http.Body = BuildCreativeJson(creatives);
                string response = http.Post(uri);
                string msg = "[BaiduNmsCreativeService.UpdateCreative] - response=" + response;
                BaiduNmsCreativeService.log.Debug(msg);

                BaiduNmsCreativeService.log.Debug("BaiduNmsCreativeService--UpdateCreative--End--");

                // A null or empty response throws here and is caught below. The caller then gets
                // an OperResult whose Code is FAIL and which has no failures.
                JObject json = (JObject)JsonConvert.DeserializeObject(response);
                JObject jHeader = (JObject)JsonConvert.DeserializeObject(json["header"].ToString());
                int status = 0;
                int.TryParse(jHeader["status"].ToString(), out status);
                // Code is first taken from the raw status. For any status other than 0 or 1 it is
                // then forced to FAIL.
                rs.Code = (SEAPICommons.common.Entity.AGSTATUS)status;
                if (status == 0 || status == 1)
                {
                    JObject body = (JObject)JsonConvert.DeserializeObject(json["body"].ToString());
                    JArray jTypes = (JArray)JsonConvert.DeserializeObject(body["adTypes"].ToString());
                    int count = jTypes.Count;
                    if (count > 0)
                    {
                        List<SECreative> cList = new List<SECreative>();
                        SECreative creative = null;
                        for (int i = 0; i < count; i++)
                        {
                            // The returned item is the caller's own SECreative whose CreativeId
                            // matches the response's adId. Obj therefore carries the request
                            // objects, not values read from the response, and ads absent from the
                            // request are skipped.
                            creative = TransCreative(jTypes[i], creatives);
                            if (creative == null) continue;
                            cList.Add(creative);
                        }
                        SECreative[] obj = cList.ToArray();
                        // cList.ToArray never returns null, so this check only guards against an
                        // empty array before the cache update.
                        if (obj != null && obj.Length > 0)
                        {
                            adjustCreativeMapNew(obj);
                        }
                        rs.Obj = obj;
                    }
                }
                else
                {
                    // Failures here carry the code and message exactly as the JSON holds them,
                    // with no apiInfoService lookup and no FailureObj.
                    JArray jFailures = (JArray)JsonConvert.DeserializeObject(jHeader["failures"].ToString());
                    rs.FailureCollection = GetFailures(jFailures);
                    rs.Code = SEAPICommons.common.Entity.AGSTATUS.FAIL;
                }
            }
            catch (Exception ex)
            {
                BaiduNmsCreativeService.log.Error("BaiduNmsCreativeService -- UpdateCreative() errors.", ex);
                // Any exception ends as FAIL, keeping whatever FailureCollection was already
                // assigned.
                rs.Code = SEAPICommons.common.Entity.AGSTATUS.FAIL;
            }
            return rs;
            
        }

        /// <summary>
        /// 通用Api删除创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        public OperResult DeleteCreative(SECreative[] creatives)
        {
            OperResult rs = new OperResult();

            // The ids keep the order of creatives, so a failure position mapped by apiInfoService
            // indexes back into creatives.
            long[] ids = new long[creatives.Length];
            for (int i = 0; i < creatives.Length; i++)
            {
                ids[i] = creatives[i].CreativeId;
            }

            AdService2 service = GetService();
            // The service's result string is passed through as Svalue and echoed into the log.
            string result = service.deleteAd(ids);
            ResHeader header = service.ResHeaderValue;

            string failures = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failure in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = failure.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    int pos = apiInfoService.GetFailurePosition(failure.position);
                    if (pos > -1)
                    {
                        fail.FailureObj = creatives[pos];
                    }
                    rs.FailureCollection.Add(fail);
                }
            }
            string msg = "[Baidunms.DeleteCreative] - result={" + result + "}, status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString() + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            rs.Code = (SEAPICommons.common.Entity.AGSTATUS)header.status;
            rs.Rquota = header.rquota;
            rs.Svalue = result;
            rs.Message = failures;
            // Obj lists every requested id, including ones that appear in the failures.
            rs.Obj = ids;
            return rs;
        }


        /// <summary>
        /// 通用Api复制创意
        /// </summary>
        /// <param name="unitID"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult CopyCreative(long[] unitID, long[] creativeID)
        {
            OperResult rs = new OperResult();

            AdService2 service = GetService();
            // Failures are not tied to input objects here, because the request is two parallel id
            // arrays rather than one creative array.
            string result = service.copyAd(unitID, creativeID);
            ResHeader header = service.ResHeaderValue;

            string failures = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failure in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = failure.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    rs.FailureCollection.Add(fail);
                }
            }
            
            // The log shows an empty result placeholder; the actual result string is returned only
            // through Svalue.
            string msg = "[Baidunms.CopyCreative] - result={}, status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString() + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            rs.Rquota = header.rquota;
            rs.Code = (SEAPICommons.common.Entity.AGSTATUS)header.status;
            rs.Svalue = result;
            return rs;
        }

        /// <summary>
        /// 通用Api替换创意
        /// </summary>
        /// <param name="creativeIDs"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult ReplaceCreative(long[] creativeIDs, long creativeID)
        {
            OperResult rs = new OperResult();

            AdService2 service = GetService();
            // Failures are collected the same way as in copyAd, without a FailureObj.
            string result = service.replaceAd(creativeIDs, creativeID);
            ResHeader header = service.ResHeaderValue;

            string failures = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failure in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = failure.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    rs.FailureCollection.Add(fail);
                }
            }
            string msg = "[Baidunms.ReplaceCreative] - result={}, status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString() + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            rs.Rquota = header.rquota;
            rs.Code = (SEAPICommons.common.Entity.AGSTATUS)header.status;
            rs.Svalue = result;
            return rs;
        }

        /// <summary>
        /// 通用Api设置创意状态
        /// </summary>
        /// <param name="seStatusType"></param>
        /// <returns></returns>
        public OperResult setCreativeStatus(SEStatus[] seStatusType)
        {
            OperResult rs = new OperResult();

            AdService2 service = GetService();
            // getStatusType copies each SEStatus Id into adId, so the ids must be creative ids. A
            // null input passes null to the service.
            StatusType[] types = getStatusType(seStatusType);
            string result = service.setAdStatus(types);
            ResHeader header = service.ResHeaderValue;

            string failures = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failure in header.failures)
                {
                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    OperFailure fail = new OperFailure();
                    fail.FailureCode = failure.code;
                    fail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    rs.FailureCollection.Add(fail);
                }
            }
            string msg = "[Baidunms.setCreativeStatus] - result={}, status=" + header.status.ToString() + ", desc=" + header.desc +
                ", quota=" + header.quota.ToString() + ", rquota=" + header.rquota.ToString() + ", failures=" + failures;
            if (header.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            rs.Rquota = header.rquota;
            rs.Code = (SEAPICommons.common.Entity.AGSTATUS)header.status;
            rs.Svalue = result;
            return rs;
        }

        /// <summary>
        /// 通用Api根据标题可获得CreativeId, 0表示记录不存在
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public long GetCreativeIdByTitle(long unitId, string title)
        {
            // Reads only the local cache, so a creative that has not yet been fetched or added
            // through this instance returns 0 even if it exists remotely.
            long creativeId = 0;
            string key = buildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                // buildKey normalizes the title, so for example unit 12 with " Spring Sale " looks
                // up "12_spring sale".
                _creativeMap.TryGetValue(key, out creativeId);
                return creativeId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 通用Api根据标题可获得CreativeId, 0表示记录不存在
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <returns></returns>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long creativeId = 0;
            // Uses the three-part key, which also normalizes through ToDBC, so the title and
            // description1 must match what was cached after that normalization.
            string key = buildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out creativeId);
                return creativeId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 维护创意Map
        /// </summary>
        /// <param name="creatives"></param>
        private void adjustCreativeMap(AdType[] creatives)
        {
            foreach (AdType type in creatives)
            {
                if (type.adId > 0)
                {
                    if (!_creativeMap.ContainsKey(buildKey(type.groupId, type.title)))
                    {
                        _creativeMap.Add(buildKey(type.groupId, type.title), type.adId);
                    }
                }
            }
        }
        /// <summary>
        /// Stores each positive adId under the three-part key first and then, through
        /// adjustCreativeMap, under the two-part key, so both lookups can find it.
        /// </summary>
        private void adjustCreativeMapNew(AdType[] creatives)
        {
            foreach (AdType type in creatives)
            {
                if (type.adId > 0)
                {
                    string key = buildKey(type.groupId, type.title, type.description1);
                    if (!_creativeMap.ContainsKey(key))
                    {
                        _creativeMap.Add(key, type.adId);
                    }
                }
            }
            adjustCreativeMap(creatives);
        }
        private void adjustCreativeMap(SECreative[] creatives)
        {
            // Same rule as the AdType version: ids of 0 or less are skipped, and an existing key
            // keeps its first id.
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
        /// The SECreative counterpart of the AdType method above. It is used after fetches and
        /// updates, where the data is already in SECreative form.
        /// </summary>
        private void adjustCreativeMapNew(SECreative[] creatives)
        {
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

        private void adjustUnitMap(long unitId)
        {
            // Units with id 0 or less are ignored, and a repeated id is added only once.
            if (!_unitMap.ContainsKey(unitId) && unitId>0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// 创意Map里的Key创建
        /// </summary>
        /// <param name="unitid"></param>
        /// <param name="creative"></param>
        /// <returns></returns>
        private string buildKey(long unitid, string creative)
        {
            // The title is lowercased and trimmed, so unit 12 with " Spring Sale " gives
            // "12_spring sale".
            return unitid.ToString() + "_" + creative.ToLower().Trim();
        }
        private string buildKey(long unitid, string title, string description1)
        {
            // ToDBC is applied only in this three-part form, after lowercasing and trimming each
            // of title and description1, so the two key forms do not normalize the title
            // identically.
            return unitid.ToString() + "_" + title.ToLower().Trim().ToDBC() + "_" + description1.ToLower().Trim().ToDBC();
        }
        /// <summary>
        /// SE对象和NMS对象转换，方便调用NMS
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        private AdType[] getAdType(SECreative[] creatives)
        {
            // A null input returns null, which addAd then receives as its reference argument.
            if (creatives == null)
                return null;

            AdType[] types = new AdType[creatives.Length];
            for (int i = 0; i < creatives.Length; i++)
            {
                types[i] = new AdType();

                types[i].adId = creatives[i].CreativeId;
                // These Specified flags make the serializer emit the value types adId, groupId,
                // type, height and width even when they are 0.
                types[i].adIdSpecified = true;
                types[i].description1 = creatives[i].Description1;
                types[i].description2 = creatives[i].Description2;
                types[i].destinationUrl = creatives[i].PcDestinationUrl;
                types[i].displayUrl = creatives[i].PcDisplayUrl;
                types[i].appDestinationUrl = creatives[i].MobileDestinationUrl;
                types[i].appDisplayUrl = creatives[i].MobileDisplayUrl;
                types[i].groupId = creatives[i].AdgroupId;
                types[i].groupIdSpecified = true;
                types[i].imageData = creatives[i].ImageData;
                types[i].imageUrl = creatives[i].ImageUrl;
                types[i].localId = creatives[i].LocalId;
                types[i].status = creatives[i].Status;
                types[i].title = creatives[i].Title;
                types[i].type = creatives[i].Type;
                types[i].typeSpecified = true;
                types[i].height = creatives[i].Height;
                types[i].heightSpecified = true;
                types[i].width = creatives[i].Width;
                types[i].widthSpecified = true;
            }
            return types;
        }
        /// <summary>
        /// Reverses getAdType field by field. A null input gives null, and the Specified flags are
        /// not read back.
        /// </summary>
        private SECreative[] getSECreative(AdType[] adType)
        {
            if (adType == null)
                return null;

            SECreative[] creatives = new SECreative[adType.Length];
            for (int i = 0; i < adType.Length; i++)
            {
                creatives[i] = new SECreative();
                
                creatives[i].CreativeId = adType[i].adId;
                creatives[i].Description1 = adType[i].description1;
                creatives[i].Description2 = adType[i].description2;
                creatives[i].PcDestinationUrl = adType[i].destinationUrl;
                creatives[i].PcDisplayUrl = adType[i].displayUrl;
                creatives[i].AdgroupId = adType[i].groupId;
                creatives[i].ImageData = adType[i].imageData;
                creatives[i].ImageUrl = adType[i].imageUrl;
                creatives[i].LocalId = adType[i].localId;
                creatives[i].Status = adType[i].status;
                creatives[i].Title = adType[i].title;
                creatives[i].Type = adType[i].type;
                creatives[i].Height = adType[i].height;
                creatives[i].Width = adType[i].width;
                creatives[i].MobileDestinationUrl = adType[i].appDestinationUrl;
                creatives[i].MobileDisplayUrl = adType[i].appDisplayUrl;
            }
            return creatives;
        }
        private StatusType[] getStatusType(SEStatus[] seStatusType)
        {
            if (seStatusType == null)
                return null;

            StatusType[] types = new StatusType[seStatusType.Length];
            for (int i = 0; i < seStatusType.Length; i++)
            {
                types[i] = new StatusType();
                types[i].adId = seStatusType[i].Id;
                types[i].status = seStatusType[i].Status;
            }
            return types;
        }

        /// <summary>
        /// Returns null unless adId parses as a long. groupId, localId and status keep their
        /// default 0 when they don't parse, and type, height, width and image data are not read
        /// from the JSON.
        /// </summary>
        private SECreative TransCreative(JToken jCreative)
        {
            SECreative creative = null;
            long id = 0;
            if (long.TryParse(jCreative["adId"].ToString(), out id))
            {
                creative = new SECreative();
                creative.CreativeId = id;
                long agId = 0;
                if (long.TryParse(jCreative["groupId"].ToString(), out agId))
                {
                    creative.AdgroupId = agId;
                }
                long localId = 0;
                if (long.TryParse(jCreative["localId"].ToString(), out localId))
                {
                    creative.LocalId = localId;
                }
                int status = 0;
                if (int.TryParse(jCreative["status"].ToString(), out status))
                {
                    creative.Status = status;
                }
                // String fields are copied as the token's text with no further parsing.
                creative.Title = jCreative["title"].ToString();
                creative.PcDisplayUrl = jCreative["displayUrl"].ToString();
                creative.PcDestinationUrl = jCreative["destinationUrl"].ToString();
                creative.MobileDisplayUrl = jCreative["appDisplayUrl"].ToString();
                creative.MobileDestinationUrl = jCreative["appDestinationUrl"].ToString();
                creative.Description1 = jCreative["description1"].ToString();
                creative.Description2 = jCreative["description2"].ToString();
                creative.ImageUrl = jCreative["imageUrl"].ToString();
            }
            return creative;

        }

        /// <summary>
        /// Copies the header field by field, so the HTTP path sends exactly the credentials the
        /// proxy path uses.
        /// </summary>
        private SEAuthHeader GetHeader(AuthHeader authHeader)
        {
            SEAuthHeader header = new SEAuthHeader();
            header.User = authHeader.username;
            header.Password = authHeader.password;
            header.Token = authHeader.token;
            header.Target = authHeader.target;
            header.ClientID = authHeader.clientId;
            return header;
        }

        private string BuildCreativeJson(SECreative[] creatives)
        {
            // The result is a bare member with no outer braces. For example, one creative with id
            // 5 and title a"b whose TitleSpecified flag is set gives
            // "adTypes":[{"adId":5,"title":"a\"b"}].
            string jsonBody = "\"adTypes\":[";
            for (int i = 0; i < creatives.Length; i++)
            {
                jsonBody += "{";
                //adId和groupId二选一传入
                if(creatives[i].CreativeId >0)
                {
                    jsonBody += "\"adId\":" + creatives[i].CreativeId.ToString() + ",";
                }
                else if (creatives[i].AdgroupId>0)
                {
                    jsonBody += "\"groupId\":" + creatives[i].AdgroupId.ToString() + ",";
                }
                if (creatives[i].TitleSpecified)
                {
                    // Backslashes are escaped before quotes, because doing it the other way round
                    // would double the backslashes that the quote escaping adds. The URL fields
                    // below are inserted without any escaping.
                    jsonBody += "\"title\":\"" + creatives[i].Title.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",";
                }
                if(creatives[i].Des1Specified)
                {
                    jsonBody += "\"description1\":\"" + creatives[i].Description1.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",";
                }
                if (creatives[i].Des2Specified)
                {
                    jsonBody += "\"description2\":\"" + creatives[i].Description2.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",";
                }
                if (creatives[i].MobileDestinationUrlSpecified)
                {
                    jsonBody += "\"appDestinationUrl\":\"" + creatives[i].MobileDestinationUrl + "\",";
                }
                if (creatives[i].MobileDisplayUrlSpecified)
                {
                    jsonBody += "\"appDisplayUrl\":\"" + creatives[i].MobileDisplayUrl + "\",";
                }
                if (creatives[i].PCDestinationUrlSpecified)
                {
                    jsonBody += "\"destinationUrl\":\"" + creatives[i].PcDestinationUrl + "\",";
                }
                if (creatives[i].PCDisplayUrlSpecified)
                {
                    jsonBody += "\"displayUrl\":\"" + creatives[i].PcDisplayUrl + "\",";
                }
                // Removes the trailing comma of the last field, so a creative with nothing
                // specified becomes {}.
                jsonBody = jsonBody.TrimEnd(','); 
                jsonBody += "},";
            }
            // With an empty array only the "[" remains, giving "adTypes":[].
            jsonBody = jsonBody.TrimEnd(',');
            jsonBody += "]";
            return jsonBody;
        }

        private SECreative TransCreative(JToken jCreative, SECreative[] creatives)
        {
            SECreative creative = null;
            // Matching is by CreativeId only, and the first request item with that id is returned.
            long id = -1;
            if (long.TryParse(jCreative["adId"].ToString(), out id))
            {
                foreach (SECreative item in creatives)
                {
                    if (item.CreativeId == id)
                    {
                        creative = item;
                        break;
                    }
                }
            }
            return creative;
        }

        /// <summary>
        /// Builds failures from the raw code and message of each JSON entry, without looking up
        /// positions, so FailureObj is never set.
        /// </summary>
        protected OperFailureCollection GetFailures(JArray jFailures)
        {
            OperFailureCollection failures = new OperFailureCollection();
            if (jFailures.Count != 0)
            {
                for (int i = 0; i < jFailures.Count; i++)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureCode = jFailures[i]["code"].ToString();
                    failure.FailureMessage = jFailures[i]["message"].ToString();
                    failures.Add(failure);
                }
            }
            return failures;
        }


        public SECreative[] GetCreativeById(long[] id, int type)
        {
            // This and the following three interface members are not supported by this service and
            // always throw NotSupportedException.
            throw new NotSupportedException();
        }
        public SECreative[] GetCreativeByIdV1(long[] id, int type)
        {
            throw new NotSupportedException();
        }
        public OperResult UpdateCreativeV2(SECreative[] creatives)
        {
            throw new NotSupportedException();
        }
        public OperResult GetCreativeByIdV2(long[] ids, int idType)
        {
            throw new NotSupportedException();
        }
    }
}
