/*
 * Wraps a remote creative (ad text) service behind the program's engine-neutral ICreativeService,
 * turning SECreative objects into BdService.CreativeType requests and turning the replies back.
 * The constructor builds one AuthHeader; each remote method then gets a fresh
 * BdService.CreativeService carrying a copy of it, calls one operation, logs the reply header and
 * folds any failures into an OperResult. Fetches and adds also fill two in-memory caches: a set of
 * ad group ids seen, and a map from a normalised ad group, title and description key to creative
 * id, which the title lookups read. ClearCache empties both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaiduAPIV3;
using BdService = BaiduAPIV3.CreativeServiceV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.baiduV3
{
    public partial class BaiduV3CreativeService : BaseService,ICreativeService
    {
        /// <summary>
        /// Built once in the constructor and never sent directly: GetService hands each service a
        /// field-by-field copy, so a service object can't alter the cached header.
        /// </summary>
        private BdService.AuthHeader header = null;
        /// <summary>
        /// Used as a set: adjustUnitMap stores each positive ad group id as both key and value.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Keys come from buildKey and values are creative ids; entries only accumulate until
        /// ClearCache, and an existing key is never overwritten.
        /// </summary>
        private Dictionary<string, long> _creativeMap = new Dictionary<string, long>();
        /// <summary>
        /// API信息服务
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seheader"></param>
        public BaiduV3CreativeService(SEAuthHeader seheader)
        {
            // The header must be ready before any remote method runs, because GetService copies it
            // on every call.
            header = this.buildBaiduHeader(seheader);
            this.apiInfoService = new BaiduV3APIInfoService();
        }

        /// <summary>
        /// 转换搜索引擎统一AuthHead对象为百度对应AuthHead对象
        /// </summary>
        /// <param name="seheader">搜索引擎统一AuthHead对象</param>
        /// <returns>百度AuthHead对象</returns>
        private BdService.AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            BdService.AuthHeader tempHeader = new BdService.AuthHeader();
            // Username and password win when both are present; the access token is used only when
            // either of them is missing. Token, client id and target below are set in every case,
            // with Token first passed through CryptoProvider.DesDecode.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                tempHeader.username = seheader.User;
                tempHeader.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                tempHeader.accessToken = seheader.DeveloperToken;
            }
            tempHeader.token = CryptoProvider.DesDecode(seheader.Token);
            tempHeader.clientId = seheader.ClientID;
            tempHeader.target = seheader.Target;
            return tempHeader;
        }

        /// <summary>
        /// Each remote call gets a new service object, so the ResHeaderValue read right after a
        /// call belongs to that call alone.
        /// </summary>
        private BdService.CreativeService GetService()
        {
            BdService.CreativeService service = new BdService.CreativeService();
            service.AuthHeaderValue = this.GetCopyWithEncryptedToken(this.header);
            return service;
        }

        /// <summary>
        /// 获取结果头对象copy
        /// </summary>
        /// <param name="header">百度缓存结果头对象</param>
        /// <returns>百度AdgroupService用到的解决方案结果头对象</returns>
        private BdService.AuthHeader GetCopyWithEncryptedToken(BdService.AuthHeader header)
        {
            // Copies all six header fields as they are, including the token already decoded in
            // buildBaiduHeader.
            if (header == null) return null;
            BdService.AuthHeader headerNew = new BdService.AuthHeader();
            headerNew.username = header.username;
            headerNew.password = header.password;
            headerNew.accessToken = header.accessToken;
            headerNew.token = header.token;
            headerNew.clientId = header.clientId;
            headerNew.target = header.target;
            return headerNew;
        }

        /// <summary>
        /// The setter swaps in a caller's dictionary, and later ClearCache calls and cache updates
        /// act on that new instance.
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

        public void ClearCache()
        {
            _unitMap.Clear();
            _creativeMap.Clear();
        }

        public SECreative[] GetCreativeByCreativeId(long[] ids)
        {
            log.Debug("Creative--GetCreativeByCreativeId--Start--" + DateTime.Now.ToString());
            BdService.CreativeService service = this.GetService();
            // Reply entries whose creativeId is not positive are dropped by transCreative, and the
            // method returns null rather than an empty array when none remain.
            BdService.CreativeType[] types = service.getCreativeByCreativeId(ids, 0, true);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--GetCreativeByCreativeId--End--" + DateTime.Now.ToString());
            string errorinfo = "[Baidu.GetCreativeByCreativeId] - status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString();
            // Status 0 is logged at debug level and any other status at error level; the method
            // goes on to convert the result either way.
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            SECreative[] obj = transCreative(types);
            if (obj != null && obj.Length > 0) {
                // Newly seen creatives are cached under their ad group, title and description1, so
                // a later GetCreativeIdByTitleAndDes1 can answer without a remote call.
                adjustCreativeMapNew(obj);
            }
            return obj;
        }

        public SECreative[] GetCreativeByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeByAdgroupId--Start--" + DateTime.Now.ToString());
            BdService.CreativeService service = this.GetService();
            BdService.GroupCreative[] types = service.getCreativeByAdgroupId(new long[] { adgroupId }, 0, true);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--GetCreativeByAdgroupId--End--" + DateTime.Now.ToString());
            string errorinfo = "[Baidu.GetCreativeByAdgroupId] - status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString();
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            if (types != null && types.Length > 0)
            {
                // Only one ad group id is sent, so only the first group entry is read.
                SECreative[] obj = transCreative(types[0].creativeTypes);
                // The ad group is recorded as seen whenever the reply has a group entry, even if
                // that group has no creatives.
                adjustUnitMap(adgroupId);
                if (obj != null)
                {
                    adjustCreativeMapNew(obj);
                }
                return obj;
            }
            // Null here means the reply had no group entry at all, which is distinct from a group
            // whose creatives were all filtered out.
            return null;
        }

        /// <summary>
        /// 获取推广组下创意ID列表
        /// </summary>
        /// <param name="adgroupId">推广组Id</param>
        /// <returns>推广组下创意ID列表</returns>
        public long[] GetCreativeIdByAdgroupId(long adgroupId)
        {
            log.Debug("Creative--GetCreativeIdByAdgroupId--Start--" + DateTime.Now.ToString());
            BdService.CreativeService service = this.GetService();
            BdService.GroupCreativeId[] types = service.getCreativeIdByAdgroupId(new long[] { adgroupId }, 0, true);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--GetCreativeIdByAdgroupId--End--" + DateTime.Now.ToString());
            string errorinfo = "[Baidu.GetCreativeIdByAdgroupId] - unitId=" + adgroupId.ToString() + ", status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString();
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            if (types != null && types.Length > 0)
            {
                // Returns the id array for the single requested ad group as the service gave it,
                // without filtering or caching.
                return types[0].creativeIds;
            }
            return null;
        }

        public OperResult AddCreative(SECreative creative)
        {
            // Wraps a single creative in a one-element array so it goes through the same batch
            // path and failure mapping.
            return this.AddCreative(new SECreative[] { creative });
        }

        public OperResult AddCreative(SECreative[] creatives)
        {
            log.Debug("Creative--AddCreative--Start--" + DateTime.Now.ToString());
            OperResult rs = new OperResult(); // 返回结果
            BdService.CreativeService service = this.GetService();
            string creativeIds = "";
            string message = "";
            long[] ids = new long[creatives.Length];
            // Requests line up with the input by index, and a failure's position is later mapped
            // back to this same index in creatives.
            BdService.CreativeType[] types = new BdService.CreativeType[creatives.Length];
            for (int i = 0; i < types.Length; i++) {
                types[i] = this.buildCreativeType(creatives[i]);
            }
            // The array is passed by ref and replaced by the service's reply, so from here on
            // types holds what was returned, including any new creativeId values, not what was
            // sent.
            service.addCreative(ref types);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--AddCreative--End--" + DateTime.Now.ToString());
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++) {
                    if (!string.IsNullOrEmpty(creativeIds)) creativeIds += ", ";
                    creativeIds += types[i].creativeId.ToString();
                    ids[i] = types[i].creativeId;
                }
            }
            if (res.failures != null && res.failures.Length > 0) {
                foreach (BdService.Failure failure in res.failures) {
                    if (!string.IsNullOrEmpty(message)) message += "|";
                    string oneMsg = failure.message + "(" + failure.content + ")";
                    message += oneMsg;

                    OperFailure rsFailure = new OperFailure();
                    rsFailure.FailureCode = failure.code;
                    // A message containing "blacklist" keeps the service's own text and content;
                    // any other failure gets the text that apiInfoService looks up from its code.
                    if (oneMsg.Contains("blacklist"))
                    {
                        rsFailure.FailureMessage = failure.message + "(" + failure.content + ")";
                    }
                    else
                    {
                        rsFailure.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                    }
                    // GetFailurePosition turns the reply's position into an input index, and -1
                    // means the failure can't be tied to one creative, so FailureObj stays unset.
                    int failureObjPos = this.apiInfoService.GetFailurePosition(failure.position);
                    if (failureObjPos > -1)
                    {
                        rsFailure.FailureObj = creatives[failureObjPos];
                    }
                    rs.FailureCollection.Add(rsFailure);
                }
            }
            // When status is 3, every input creative gets one more failure entry carrying the
            // joined message of all failures, on top of the per-failure entries already added. For
            // example, with two creatives and one failure, FailureCollection ends with three
            // entries.
            if (res.status == 3)
            {
                for (int i = 0; i < creatives.Length; i++)
                {
                    OperFailure rsFailure = new OperFailure();
                    rsFailure.FailureMessage = message;
                    rsFailure.FailureObj = creatives[i];
                    rs.FailureCollection.Add(rsFailure);
                }
            }
            string errorinfo = "[Baidu.AddCreative] - result={" + creativeIds + "}, status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString() + ", failures=" + message;
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            if (types != null && types.Length > 0)
            {
                // Only returned entries with a positive creativeId reach the cache, so failed rows
                // (those with id 0) are not added.
                adjustCreativeMapNew(types);
            }
            rs.Rquota = res.rquota;
            // The reply status is cast straight to AGSTATUS, so the two numbering schemes are
            // assumed to match.
            rs.Code = (AGSTATUS)res.status;
            // Obj holds only the creatives that came back with a positive id, or null when none
            // did.
            SECreative[] obj = transCreative(types);
            rs.Message = message;
            rs.Obj = obj;
            return rs;
        }

        public OperResult DeleteCreative(SECreative[] creatives)
        {
            log.Debug("Creative--DeleteCreative--Start--" + DateTime.Now.ToString());
            OperResult rs = new OperResult(); // 返回结果
            long[] ids = new long[creatives.Length];
            for (int i = 0; i < creatives.Length; i++)
            {
                ids[i] = creatives[i].CreativeId;
            }
            BdService.CreativeService service = this.GetService();
            // Both values go by ref: result receives the service's count-style reply that is
            // logged and returned in Ivalue, and -1 stays only if the call doesn't set it.
            int result = -1;
            bool failOnError = true;
            service.deleteCreative(ids, ref result, ref failOnError);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--DeleteCreative--End--" + DateTime.Now.ToString());
            string message = "";
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (BdService.Failure failure in res.failures)
                {
                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += failure.message + "(" + failure.content + ")";
                    OperFailure rsFailure = new OperFailure();
                    rsFailure.FailureCode = failure.code;
                    rsFailure.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                    int failureObjPos = this.apiInfoService.GetFailurePosition(failure.position);
                    if (failureObjPos > -1)
                    {
                        rsFailure.FailureObj = creatives[failureObjPos];
                    }
                    rs.FailureCollection.Add(rsFailure);
                }
            }
            string errorinfo = "[Baidu.DeleteCreative] - result={" + result.ToString() + "}, status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString() + ", failures=" + message;
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            rs.Code = (AGSTATUS)res.status;
            rs.Rquota = res.rquota;
            rs.Ivalue = result;
            rs.Message = message;
            // Obj is the list of ids that were asked for, not a list of ids confirmed as deleted;
            // callers must check FailureCollection for those.
            rs.Obj = ids;
            return rs;
        }

        public OperResult ActivateCreative(long[] creativeIds)
        {
            log.Debug("Creative--ActivateCreative--Start--" + DateTime.Now.ToString());
            OperResult rs = new OperResult();
            BdService.CreativeService service = this.GetService();
            BdService.CreativeType[] types = service.activateCreative(creativeIds);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--ActivateCreative--End--" + DateTime.Now.ToString());
            string message = "";
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (BdService.Failure failure in res.failures)
                {
                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += failure.message + "(" + failure.content + ")";
                }
            }
            string errorinfo = "[Baidu.DeleteCreative] - result={}, status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString() + ", failures=" + message;
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            // Unlike add and update, this maps no failures into FailureCollection and sets no
            // Rquota; failure texts reach the caller only through Message.
            SECreative[] obj = transCreative(types);
            rs.Code = (AGSTATUS)res.status;
            rs.Obj = obj;
            rs.Message = message;
            return rs;
        }

        public OperResult UpdateCreative(SECreative creative)
        {
            return this.UpdateCreative(new SECreative[] { creative });
        }

        public OperResult UpdateCreative(SECreative[] creatives)
        {
            log.Debug("Creative--UpdateCreative--Start--" + DateTime.Now.ToString());
            OperResult rs = new OperResult(); // 返回结果
            BdService.CreativeService service = this.GetService();
            string message = "";
            long[] ids = new long[creatives.Length];
            for (int i = 0; i < creatives.Length; i++)
            {
                ids[i] = creatives[i].CreativeId;
            }
            BdService.CreativeType[] types = new BdService.CreativeType[creatives.Length];
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = this.buildCreativeType(creatives[i]);
            }
            // As with add, the array is replaced by the reply, so the returned creatives reflect
            // the service's view after the update. The cache is not touched, so a changed title or
            // description1 leaves the old key in place.
            service.updateCreative(ref types);
            BdService.ResHeader res = service.ResHeaderValue;
            log.Debug("Creative--UpdateCreative--End--" + DateTime.Now.ToString());
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (BdService.Failure failure in res.failures)
                {
                    if (!string.IsNullOrEmpty(message)) message += "|";
                    string oneMsg = failure.message + "(" + failure.content + ")";
                    message += oneMsg;

                    OperFailure rsFailure = new OperFailure();
                    rsFailure.FailureCode = failure.code;
                    if(oneMsg.Contains("blacklist")){
                        rsFailure.FailureMessage = failure.message + "(" + failure.content + ")";
                    }else{
                        rsFailure.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                    }
                    int failureObjPos = this.apiInfoService.GetFailurePosition(failure.position);
                    if (failureObjPos > -1)
                    {
                        rsFailure.FailureObj = creatives[failureObjPos];
                    }
                    rs.FailureCollection.Add(rsFailure);
                }
            }
            // Same status-3 handling as AddCreative: each input creative also gets a failure entry
            // carrying the joined message.
            if (res.status == 3)
            {
                for (int i = 0; i < creatives.Length; i++)
                {
                    OperFailure rsFailure = new OperFailure();
                    rsFailure.FailureMessage = message;
                    rsFailure.FailureObj = creatives[i];
                    rs.FailureCollection.Add(rsFailure);
                }
            }
            string errorinfo = "[Baidu.UpdateCreative] - result={ --- }, status=" + res.status.ToString() + ", desc=" + res.desc
                + ", quota=" + res.quota.ToString() + ", rquota=" + res.rquota.ToString() + ", failures=" + message;
            if (res.status == 0) log.Debug(errorinfo);
            else log.Error(errorinfo);
            SECreative[] obj = transCreative(types);
            rs.Rquota = res.rquota;
            rs.Code = (AGSTATUS)res.status;
            rs.Svalue = string.Empty;
            rs.Message = message;
            rs.Obj = obj;
            return rs;
        }

        public long GetCreativeIdByTitle(long unitId, string title)
        {
            long value = 0;
            // A cache-only lookup that makes no remote call and returns 0 when the key is absent.
            string key = this.buildKey(unitId, title);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out value);
                return value;
            }
            return 0;
        }

        /// <summary>
        /// Reads the cache that adjustCreativeMapNew fills during fetches and adds by this
        /// instance. Title and description1 are normalised exactly as when stored, so differences
        /// in case and surrounding whitespace don't matter. A null title or description throws
        /// inside buildKey.
        /// </summary>
        public long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1)
        {
            long value = 0;
            string key = this.buildKey(unitId, title, description1);
            if (_creativeMap.ContainsKey(key))
            {
                _creativeMap.TryGetValue(key, out value);
                return value;
            }
            return 0;
        }

        /// <summary>
        /// 按关键字创意ID复制创意,该方法暂未实现
        /// </summary>
        /// <param name="unitID"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult CopyCreative(
            long[] unitID, 
            long[] creativeID)
        {
            return new OperResult();
        }


        /// <summary>
        /// 替换创意ID下所有创意, 该方法暂未实现
        /// </summary>
        /// <param name="creativeIDs"></param>
        /// <param name="creativeID"></param>
        /// <returns></returns>
        public OperResult ReplaceCreative(long[] creativeIDs, 
            long creativeID)
        {
            return new OperResult();
        }


        /// <summary>
        /// 设置创意的状态, 该方法暂未实现
        /// </summary>
        /// <param name="seStatusType"></param>
        /// <returns></returns>
        public OperResult setCreativeStatus(
            SEStatus[] seStatusType)
        {
            return new OperResult();
        }

        /// <summary>
        /// 将百度的对象转换为各搜索引擎统一的对象
        /// </summary>
        /// <param name="creativeType">百度对象</param>
        /// <returns>搜索引擎统一对象</returns>
        private SECreative[] transCreative(BdService.CreativeType[] creativeType)
        {
            // Converts reply entries one to one but skips those whose id is not positive. For
            // example, a reply of ids {101, 0, 102} yields two SECreative objects.
            List<SECreative> creatives = new List<SECreative>();
            if (creativeType != null)
            {
                for (int i = 0; i < creativeType.Length; i++)
                {
                    if (creativeType[i].creativeId > 0) {
                        creatives.Add(this.buildSECreative(creativeType[i]));
                    }
                }
            }
            // An empty result becomes null, which callers such as GetCreativeByCreativeId check
            // before caching.
            if (creatives.Count > 0) return creatives.ToArray();
            return null;
        }

        /// <summary>
        /// 将百度的对象转换为各搜索引擎统一的对象
        /// </summary>
        /// <param name="creativeType">百度对象</param>
        /// <returns>搜索引擎统一对象</returns>
        private SECreative buildSECreative(BdService.CreativeType creativeType)
        {
            if (creativeType == null) return null;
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
            return creative;
        }

        private BdService.CreativeType buildCreativeType(SECreative seCreative)
        {
            // Id fields are always sent, with their Specified flags set to true. Each text and URL
            // field is copied only when its matching SECreative flag is set, so unflagged fields
            // are left as a new CreativeType has them.
            if (seCreative == null) return null;
            BdService.CreativeType toReturn = new BdService.CreativeType();
            toReturn.creativeId = seCreative.CreativeId;
            toReturn.creativeIdSpecified = true;
            toReturn.adgroupId = seCreative.AdgroupId;
            toReturn.adgroupIdSpecified = true;
            if (seCreative.TitleSpecified)
            {
                toReturn.title = seCreative.Title;
            }
            if (seCreative.Des1Specified)
            {
                toReturn.description1 = seCreative.Description1;
            }
            if (seCreative.Des2Specified)
            {
                toReturn.description2 = seCreative.Description2;
            }
            if (seCreative.PCDestinationUrlSpecified) {
                toReturn.pcDestinationUrl = seCreative.PcDestinationUrl;
            }
            if (seCreative.MobileDestinationUrlSpecified) {
                toReturn.mobileDestinationUrl = seCreative.MobileDestinationUrl;
            }
            if (seCreative.MobileDisplayUrlSpecified) {
                toReturn.mobileDisplayUrl = seCreative.MobileDisplayUrl;
            }
            if (seCreative.PCDisplayUrlSpecified) {
                toReturn.pcDisplayUrl = seCreative.PcDisplayUrl;
            }
            // Pause is always copied, but it is flagged for sending only when PauseStatus equals
            // WhetherType.TYPE_YES, so any other PauseStatus leaves the pause state out of the
            // request.
            toReturn.pauseSpecified = seCreative.PauseStatus == (int)WhetherType.TYPE_YES ? true : false; // pauseSpecified 是否修改pause状态
            toReturn.pause = seCreative.Pause;
            return toReturn;
        }


        private void adjustUnitMap(long unitId)
        {
            // Ignores ids of zero or less and ids already present, so repeated fetches of the same
            // group add nothing.
            if (!this._unitMap.ContainsKey(unitId) && unitId > 0) {
                this._unitMap.Add(unitId, unitId);
            }
        }

        private void adjustCreativeMap(BdService.CreativeType[] creatives)
        {
            foreach (BdService.CreativeType type in creatives) {
                if (type.creativeId > 0) {
                    if (!this._creativeMap.ContainsKey(this.buildKey(type.adgroupId, type.title))) {
                        this._creativeMap.Add(this.buildKey(type.adgroupId, type.title), type.creativeId);
                    }
                }
            }
        }

        private void adjustCreativeMapNew(BdService.CreativeType[] creatives)
        {
            // The first id stored for a key is kept. If two creatives in one ad group share a
            // title and description1 after normalising, later ones are skipped rather than
            // replacing it.
            foreach (BdService.CreativeType type in creatives) {
                if (type.creativeId > 0) {
                    string key = this.buildKey(type.adgroupId, type.title, type.description1);
                    if (!this._creativeMap.ContainsKey(key)) {
                        this._creativeMap.Add(key, type.creativeId);
                    }
                }
            }
        }

        private void adjustCreativeMap(SECreative[] creatives)
        {
            foreach (SECreative creative in creatives)
            {
                if (creative.CreativeId > 0)
                {
                    if (!this._creativeMap.ContainsKey(this.buildKey(creative.AdgroupId, creative.Title)))
                    {
                        this._creativeMap.Add(this.buildKey(creative.AdgroupId, creative.Title), creative.CreativeId);
                    }
                }
            }
        }

        private void adjustCreativeMapNew(SECreative[] creatives)
        {
            foreach (SECreative creative in creatives) {
                if (creative.CreativeId > 0) {
                    string key = this.buildKey(creative.AdgroupId, creative.Title, creative.Description1);
                    if (!this._creativeMap.ContainsKey(key)) {
                        this._creativeMap.Add(key, creative.CreativeId);
                    }
                }
            }
        }


        private string buildKey(long unitid, string title)
        {
            return unitid.ToString() + "_" + StringUtil.ToDBC(title.ToLower().Trim());
        }

        /// <summary>
        /// Joins the unit id with the lowercased, trimmed title and description1 after
        /// StringUtil.ToDBC, using "_" separators. For example, unit 12 with title " Shoes " and
        /// description1 "Sale" gives "12_" + ToDBC("shoes") + "_" + ToDBC("sale").
        /// </summary>
        private string buildKey(long unitid, string title, string description1)
        {
            return unitid.ToString() + "_" + StringUtil.ToDBC(title.ToLower().Trim())
               + "_" + StringUtil.ToDBC(description1.ToLower().Trim());
        }
    }
}
