/*
 * Wraps the Sogou keyword API in JSON requests. Each call serializes a small parameter dictionary,
 * posts it with the stored auth header through SogouHTTPBase, and maps the reply's CpcType records
 * to or from SEKeyword. The public reads query twice, with getTemp 0 and then getTemp 1, and join
 * the results. Add, update and delete turn the reply's status, rquota and failures into an
 * OperResult, linking each failure to the input keyword at its reported position. Keywords and
 * unit ids seen along the way are cached, so GetKeywordIdByName answers from earlier calls without
 * a request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SogouAPIV2.SogouCpcServiceClient;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.sogou
{
    public partial class SogouKeywordService : SogouBaseService, IKeywordService
    {

        /// <summary>
        /// Auth header given to every SogouHTTPBase request this instance makes; it is set once, in
        /// the constructor.
        /// </summary>
        private SEAuthHeader _seheader = null;

        //下面两个map，供以后使用getTemp=1时，是否已经不存在推广组或者关键词来进行判断使用。
        //因为每次接口调用都不可靠，使用map，保存已经存在的推广组和关键词。供以后使用。
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Keys come from buildKey: the unit id, an underscore, then the trimmed keyword text.
        /// Values are keyword ids, and the first id stored under a key is kept. The unit map above
        /// holds each positive unit id mapped to itself.
        /// </summary>
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();

        /// <summary>
        /// Converts between API codes and the common enums, and turns failure codes and positions
        /// into messages and input indexes.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// The header is kept as given, and no request is sent until a method is called.
        /// </summary>
        public SogouKeywordService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new SogouAPIInfoService();
        }

        /// <summary>
        /// Hands out the live dictionary, so callers see and change the same cache. Assigning a new
        /// one replaces it for every later call.
        /// </summary>
        public Dictionary<long, long> UnitMap
        {
            get { return _unitMap; }
            set { _unitMap = value; }
        }

        public Dictionary<string, long> KeywordMap
        {
            get { return _keywordMap; }
            set { _keywordMap = value; }
        }

        #region IKeywordService 成员

        /// <summary>
        /// Empties both caches. After this, GetKeywordIdByName returns 0 until a later read or add
        /// fills the keyword map again.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }

        /// <summary>
        /// Makes two requests. If neither returns anything, the result is an empty array, not null.
        /// </summary>
        public SEKeyword[] GetKeywordById(long[] id)
        {
            List<SEKeyword> kws = new List<SEKeyword>();
            //先获取已存在关键词
            SEKeyword[] liveKeywords = GetKeywordById(id, 0, true);
            if (liveKeywords != null && liveKeywords.Length > 0)
            {
                kws.AddRange(liveKeywords);
            }

            //再获取回收站关键词
            SEKeyword[] recycledKeywords = GetKeywordById(id, 1, true);
            if (recycledKeywords != null && recycledKeywords.Length > 0)
            {
                kws.AddRange(recycledKeywords);
            }

            return kws.ToArray();
        }

        /// <summary>
        /// Posts {"getTemp": n, "cpcIds": [...]} and reads the keywords from the reply's
        /// data.cpcTypes. If no list comes back, this returns null, and the public wrapper skips
        /// it.
        /// </summary>
        private SEKeyword[] GetKeywordById(long[] id, int getTemp, bool getTempSpecified)
        {
            BaseService.log.Debug("Keyword--GetKeywordById--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());

            string url = getKeywordByIdUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("getTemp", getTemp);
            jsonDict.Add("cpcIds", id);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);

            string result = sogouAPIBase.Post(url);
            BaseService.log.Debug("Keyword--GetKeywordById--getTemp--" + getTemp.ToString() + "result--" + result);
            BaseService.log.Debug("Keyword--GetKeywordById--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());

            CpcType[] cs = this.BuildSougouModels<CpcType>(result, "data", "cpcTypes");

            // Caches before converting, so GetKeywordIdByName can find these keywords afterward.
            this.AdjustKeywordMap(cs);

            return this.BuildSEKeyword(cs);
        }

        /// <summary>
        /// Wraps the single unit id in an array, because the request takes a list of group ids.
        /// </summary>
        public SEKeyword[] GetKeywordByUnit(long id)
        {
            List<SEKeyword> kws = new List<SEKeyword>();
            long[] uid = new long[] { id };
            //先获取已存在关键词
            SEKeyword[] liveKeywords = GetKeywordByUnit(uid, 0, true);
            if (liveKeywords != null && liveKeywords.Length > 0)
            {
                kws.AddRange(liveKeywords);
            }

            //再获取回收站关键词
            SEKeyword[] recycledKeywords = GetKeywordByUnit(uid, 1, true);
            if (recycledKeywords != null && recycledKeywords.Length > 0)
            {
                kws.AddRange(recycledKeywords);
            }

            return kws.ToArray();
        }

        /// <summary>
        /// Posts the unit ids as cpcGrpIds. The reply nests keywords per group under
        /// data.cpcGrpCpcs, and they are flattened into one CpcType list.
        /// </summary>
        private SEKeyword[] GetKeywordByUnit(long[] id, int getTemp, bool getTempSpecified)
        {

            BaseService.log.Debug("Keyword--GetKeywordByUnit--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());

            CpcType[] cs = null;
            string url = getKeywordByUnitUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("getTemp", getTemp);
            jsonDict.Add("cpcGrpIds", id);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);

            string result = sogouAPIBase.Post(url);
            BaseService.log.Debug("Keyword--GetKeywordById--getTemp--" + getTemp.ToString() + "result--" + result);
            BaseService.log.Debug("Keyword--GetKeywordById--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());

            SogouGroupType[] sgts = this.BuildSougouModels<SogouGroupType>(result, "data", "cpcGrpCpcs");

            // Each requested unit id is cached, whatever the reply holds. AdjustUnitMap skips ids
            // of zero or below and ids already stored.
            foreach (long unitid in id)
            {
                int tcid = (int)unitid;
                this.AdjustUnitMap(tcid);
            }

            // With no group list in the reply, cs stays null, and BuildSEKeyword then returns
            // null.
            if (sgts == null)
            {
                cs = null;
            }
            else
            {
                cs = this.BuildCpcType(sgts);
                this.AdjustKeywordMap(cs);
            }
            return BuildSEKeyword(cs);
        }

        /// <summary>
        /// Returns ids only, from two requests, live first and then getTemp 1. No cache is updated.
        /// </summary>
        public long[] GetKeywordIdByUnit(long unitId)
        {
            List<long> ids = new List<long>();
            long[] uid = new long[] { unitId };
            //先获取已存在关键词
            long[] liveKeywordIds = GetKeywordIdByUnit(uid, 0, true);
            if (liveKeywordIds != null && liveKeywordIds.Length > 0)
            {
                ids.AddRange(liveKeywordIds);
            }

            //再获取回收站关键词
            long[] recycledKeywordIds = GetKeywordIdByUnit(uid, 1, true);
            if (recycledKeywordIds != null && recycledKeywordIds.Length > 0)
            {
                ids.AddRange(recycledKeywordIds);
            }

            return ids.ToArray();
        }

        /// <summary>
        /// Same request shape as GetKeywordByUnit, but posted to the id-only endpoint.
        /// </summary>
        private long[] GetKeywordIdByUnit(long[] unitId, int getTemp, bool getTempSpecified)
        {
            BaseService.log.Debug("Keyword--GetKeywordIdByUnit--getTemp--" + getTemp.ToString() + "Start--" + DateTime.Now.ToString());

            string url = getKeywordIdByUnitUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("getTemp", getTemp);
            jsonDict.Add("cpcGrpIds", unitId);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);

            string result = sogouAPIBase.Post(url);
            BaseService.log.Debug("Keyword--GetKeywordIdByUnit--getTemp--" + getTemp.ToString() + "result--" + result);
            BaseService.log.Debug("Keyword--GetKeywordIdByUnit--getTemp--" + getTemp.ToString() + "End--" + DateTime.Now.ToString());

            // Ids come back nested per group under data.cpcGrpCpcIds. No reply gives no list, and
            // BuildCpcIds then gives null.
            CpcGrpCpcId[] cs = this.BuildSougouModels<CpcGrpCpcId>(result, "data", "cpcGrpCpcIds");

            return BuildCpcIds(cs);
        }

        /// <summary>
        /// 搜狗增加关键词，经测试，搜狗公开API增加单个关键词时，参数不接受对象，需经包装才能成功。
        /// </summary>
        public OperResult AddKeyword(SEKeyword keyword)
        {
            return this.AddKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// Converts the keywords to CpcType, posts them as cpcTypes and builds the OperResult from
        /// the reply. The reply must hold status and rquota, or the parsing below throws.
        /// </summary>
        public OperResult AddKeyword(SEKeyword[] keyword)
        {
            BaseService.log.Info("Keyword--AddKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string message = "";
            string exmessage = "";
            long[] cpcids = new long[keyword.Length];

            //由于获取对象方便性，这里先声明一个服务
            CpcService svc = new CpcService();

            // Only fields whose Specified flags are set go into each CpcType. See BuildCpcType.
            CpcType[] cts = this.BuildCpcTypes(keyword);
            string url = addKeywordUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("cpcTypes", cts);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);
            BaseService.log.Debug("Keyword--AddKeyword--Start--" + DateTime.Now.ToString());
            string returninfo = sogouAPIBase.Post(url);
            BaseService.log.Info("Keyword--AddKeyword--result--" + returninfo);
            BaseService.log.Info("Keyword--AddKeyword--End--" + DateTime.Now.ToString());

            JObject jojbect = (JObject)JsonConvert.DeserializeObject(returninfo);
            JToken failures = jojbect["failures"];
            string status = jojbect["status"].ToString();

            // Each failure adds "message(content)" to the joined message. Two failures give
            // "m1(c1)|m2(c2)".
            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure fail = JsonConvert.DeserializeObject<Failure>(failures[i].ToString());

                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += fail.message + "(" + fail.content + ")";

                    OperFailure opf = new OperFailure();
                    opf.FailureCode = fail.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(fail.code.ToString());
                    // A position below zero means no input item could be matched, so FailureObj is
                    // left unset.
                    int position = apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        opf.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(opf);
                }
            }

            // A non-numeric rquota leaves 0, but status must parse as an integer, or Int32.Parse
            // throws.
            int rquota = 0; int.TryParse(jojbect["rquota"].ToString(), out rquota);

            // Keywords in the reply carry their new ids. Caching them lets GetKeywordIdByName find
            // them by unit and name.
            CpcType[] csg = this.BuildSougouModels<CpcType>(returninfo, "data", "cpcTypes");

            this.AdjustKeywordMap(csg);

            result.Code = (AGSTATUS)Int32.Parse(status);
            result.Rquota = rquota;
            // Obj is built from the reply's data.cpcTypes, not from the input, so it holds what
            // the API returned.
            result.Obj = this.BuildSEKeyword(csg);
            result.Message = message;
            return result;
        }

        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            return this.UpdateKeyword(new SEKeyword[] { keyword });
        }

        /// <summary>
        /// Same flow as AddKeyword. Each keyword is matched by KeywordId, and only its Specified
        /// fields are sent as changes.
        /// </summary>
        public OperResult UpdateKeyword(SEKeyword[] keyword)
        {
            BaseService.log.Debug("Keyword--UpdateKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();
            string message = "";

            CpcType[] cts = this.BuildCpcTypes(keyword);
            string url = updateKeywordUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("cpcTypes", cts);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);

            string returninfo = sogouAPIBase.Post(url);
            BaseService.log.Debug("Unit--UpdateUnit--result--" + returninfo + "----");
            BaseService.log.Debug("Unit--UpdateUnit--End--" + DateTime.Now.ToString());

            JObject jojbect = (JObject)JsonConvert.DeserializeObject(returninfo);

            JToken failures = jojbect["failures"];
            string status = jojbect["status"].ToString();

            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure fail = JsonConvert.DeserializeObject<Failure>(failures[i].ToString());

                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += fail.message + "(" + fail.content + ")";

                    OperFailure opf = new OperFailure();
                    opf.FailureCode = fail.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(fail.code.ToString());
                    int position = apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        opf.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(opf);
                }
            }

            CpcType[] csg = this.BuildSougouModels<CpcType>(returninfo, "data", "cpcTypes");

            // Adds any keywords in the reply whose unit and name are not yet cached. Existing
            // entries are not overwritten.
            this.AdjustKeywordMap(csg);
            
            int rquota = 0; int.TryParse(jojbect["rquota"].ToString(), out rquota);

            result.Rquota = rquota;
            result.Code = (AGSTATUS)Int32.Parse(status);
            result.Svalue = string.Empty;
            // Obj is built from the request's CpcTypes, cts, not from the reply, so it holds the
            // values that were sent.
            result.Obj = this.BuildSEKeyword(cts);
            result.Message = message;
            return result;
        }

        /// <summary>
        /// Sends only the KeywordId of each input keyword. The failure positions in the reply index
        /// back into this same array.
        /// </summary>
        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            BaseService.log.Debug("Keyword--DeleteKeyword--Start--" + DateTime.Now.ToString());
            OperResult result = new OperResult();

            long[] kuids = new long[keyword.Length];

            for (int i = 0; i < keyword.Length; i++)
            {
                kuids[i] = keyword[i].KeywordId;
            }

            string message = "";

            string url = deleteKeywordUrl;

            Dictionary<string, Object> jsonDict = new Dictionary<string, object>();
            jsonDict.Add("cpcIds", kuids);

            string reqparam = Newtonsoft.Json.JsonConvert.SerializeObject(jsonDict, Newtonsoft.Json.Formatting.Indented);

            SogouHTTPBase sogouAPIBase = new SogouHTTPBase(_seheader, reqparam);

            string returninfo = sogouAPIBase.Post(url);
            BaseService.log.Debug("Keyword--DeleteKeyword--result--" + returninfo);
            BaseService.log.Debug("Keyword--DeleteKeyword--End--" + DateTime.Now.ToString());

            JObject jojbect = (JObject)JsonConvert.DeserializeObject(returninfo);

            JToken failures = jojbect["failures"];
            string status = jojbect["status"].ToString();

            if (failures != null && failures.Count() > 0)
            {
                for (int i = 0; i < failures.Count(); i++)
                {
                    Failure fail = JsonConvert.DeserializeObject<Failure>(failures[i].ToString());

                    if (!string.IsNullOrEmpty(message)) message += "|";
                    message += fail.message + "(" + fail.content + ")";

                    OperFailure opf = new OperFailure();
                    opf.FailureCode = fail.code;
                    opf.FailureMessage = apiInfoService.GetErrorMessge(fail.code.ToString());
                    int position = apiInfoService.GetFailurePosition(fail.position);
                    if (position > -1)
                    {
                        opf.FailureObj = keyword[position];
                    }
                    result.FailureCollection.Add(opf);
                }
            }

            int rquota = 0; int.TryParse(jojbect["rquota"].ToString(), out rquota);

            result.Rquota = rquota;
            result.Code = (AGSTATUS)Int32.Parse(status); 
            result.Message = message;
            // Neither cache is changed here.
            return result;
        }

        /// <summary>
        /// Cache lookup only, with no request. For unit 42 and name " red shoes ", it looks up
        /// "42_red shoes". Returns 0 when the key is missing. keywordName must not be null, since
        /// buildKey trims it.
        /// </summary>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            long kid = 0;
            string key = this.buildKey(unitId, keywordName);
            if (_keywordMap.ContainsKey(key))
            {
                _keywordMap.TryGetValue(key, out kid);
                return kid;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 搜狗对象转换
        /// <summary>
        /// Converts one API keyword to the common model. Match type and status are mapped through
        /// apiInfoService, with -1 passed as the second match-type argument. A null input gives
        /// null.
        /// </summary>
        private SEKeyword BuildSEKeyword(CpcType cpcKeyword)
        {
            if (cpcKeyword == null) return null;
            SEKeyword sw = new SEKeyword();
            sw.KeywordId = cpcKeyword.cpcId;
            sw.Keyword = cpcKeyword.cpc;
            sw.PcDestinationUrl = cpcKeyword.visitUrl;
            sw.MobileDestinationUrl = cpcKeyword.mobileVisitUrl;
            sw.MatchType = apiInfoService.GetAGMatchType(cpcKeyword.matchType, -1);
            sw.Pause = cpcKeyword.pause;
            sw.Price = cpcKeyword.price;
            sw.Status = apiInfoService.GetAGStatus(cpcKeyword.status);
            sw.UnitId = cpcKeyword.cpcGrpId;
            return sw;
        }

        /// <summary>
        /// Keeps length and order. A null array gives null, and a null element gives a null entry.
        /// </summary>
        private SEKeyword[] BuildSEKeyword(CpcType[] cpcKeyword)
        {
            if (cpcKeyword == null) return null;
            SEKeyword[] sws = new SEKeyword[cpcKeyword.Length];

            for (int i = 0; i < cpcKeyword.Length; i++)
            {
                sws[i] = this.BuildSEKeyword(cpcKeyword[i]);
            }
            return sws;
        }

        /// <summary>
        /// Builds the request shape for add and update. cpcId is always sent. The unit is included
        /// only when UnitId is above zero. Name, URLs, match type, pause and price follow their own
        /// flags, and Json.NET leaves a field out when its Specified flag is false.
        /// </summary>
        private CpcType BuildCpcType(SEKeyword seKeyword)
        {
            if (seKeyword == null) return null;
            CpcType ct = new CpcType();
            ct.cpcId = seKeyword.KeywordId;
            ct.cpcIdSpecified = true;

            if (seKeyword.UnitId > 0)
            {
                ct.cpcGrpId = seKeyword.UnitId;
                ct.cpcGrpIdSpecified = true;
            }

            if (seKeyword.KeywordNameSpecified)
            {
                ct.cpc = seKeyword.Keyword;
            }

            if (seKeyword.PcDestinationUrlSpecified)
            {
                ct.visitUrl = seKeyword.PcDestinationUrl;
            }

            if (seKeyword.MobileDestinationUrlSpecified)
            {
                ct.mobileVisitUrl = seKeyword.MobileDestinationUrl;
            }

            int matchTypeIndex = -1;
            // The match type is always converted, but it is only sent when MatchTypeSpecified is
            // true.
            ct.matchType = apiInfoService.GetSEMatchType(seKeyword.MatchType, out matchTypeIndex);
            ct.matchTypeSpecified = seKeyword.MatchTypeSpecified;
            ct.pause = seKeyword.Pause;
            // Pause is sent only when PauseStatus equals WhetherType.TYPE_YES. Otherwise the Pause
            // value is ignored.
            ct.pauseSpecified = seKeyword.PauseStatus == (int)WhetherType.TYPE_YES;
            ct.price = seKeyword.Price;
            ct.priceSpecified = seKeyword.PriceSpecified;
            return ct;
        }

        /// <summary>
        /// A null array gives null, and null elements become null entries.
        /// </summary>
        private CpcType[] BuildCpcTypes(SEKeyword[] seKeyword)
        {
            if (seKeyword == null) return null;
            List<CpcType> cts = new List<CpcType>();
            foreach (SEKeyword sk in seKeyword)
            {
                cts.Add(this.BuildCpcType(sk));
            }
            return cts.ToArray();
        }

        /// <summary>
        /// Flattens per-group cpcTypes into one list in group order, skipping groups with no list.
        /// </summary>
        private CpcType[] BuildCpcType(CpcGrpCpc[] cpcUnitCpc)
        {
            if (cpcUnitCpc == null) return null;
            List<CpcType> cpcts = new List<CpcType>();
            foreach (CpcGrpCpc cuc in cpcUnitCpc)
            {
                if (cuc.cpcTypes != null)
                {
                    cpcts.AddRange(cuc.cpcTypes);
                }
            }
            return cpcts.ToArray();
        }

        /// <summary>
        /// Flattens each group's cpcTypeDtos in group order and skips null lists. For groups
        /// holding 2, none and 3 keywords, it returns 5 entries.
        /// </summary>
        private CpcType[] BuildCpcType(SogouGroupType[] cpcUnitCpc)
        {
            if (cpcUnitCpc == null) return null;
            List<CpcType> cpcts = new List<CpcType>();
            foreach (SogouGroupType cuc in cpcUnitCpc)
            {
                if (cuc.cpcTypeDtos != null)
                {
                    cpcts.AddRange(cuc.cpcTypeDtos);
                }
            }
            return cpcts.ToArray();
        }

        /// <summary>
        /// Concatenates the per-group id lists, skipping null lists, and keeps group order. A null
        /// input gives null.
        /// </summary>
        private long[] BuildCpcIds(CpcGrpCpcId[] cpcUnitCpc)
        {
            if (cpcUnitCpc == null) return null;
            List<long> cpcts = new List<long>();
            foreach (CpcGrpCpcId cuc in cpcUnitCpc)
            {
                if (cuc.cpcIds != null)
                {
                    cpcts.AddRange(cuc.cpcIds);
                }
            }
            return cpcts.ToArray();
        }
        #endregion

        #region MAP调整，如果接口返回的对象正确，则放入map中，将来供判断使用。
        //由于获取到的关键词，无法确认是短期临时的，还是长期存续的，所以返回的关键词映射map始终对未来的使用不好辨识，这里为了消除调用者的这种不好辨识性，统一封装在调用者内部。

        private void AdjustUnitMap(long unitId)
        {
            // Ids of zero or below are never stored, and repeats are ignored.
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }

        /// <summary>
        /// Stores cpcId under the group-and-name key when the key is new and the id is above zero.
        /// A keyword with null cpc text makes buildKey throw.
        /// </summary>
        private void AdjustKeywordMap(CpcType[] kws)
        {
            if (kws == null) return;
            foreach (CpcType kwt in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey((long)kwt.cpcGrpId, kwt.cpc)) && kwt.cpcId > 0)
                {
                    _keywordMap.Add(buildKey((long)kwt.cpcGrpId, kwt.cpc), kwt.cpcId);
                }
            }
        }

        /// <summary>
        /// Same rule as the CpcType overload, using UnitId, Keyword and KeywordId.
        /// </summary>
        private void AdjustKeywordMap(SEKeyword[] kws)
        {
            if (kws == null) return;
            foreach (SEKeyword kwt in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey(kwt.UnitId, kwt.Keyword)) && kwt.KeywordId > 0)
                {
                    _keywordMap.Add(buildKey(kwt.UnitId, kwt.Keyword), kwt.KeywordId);
                }
            }
        }

        /// <summary>
        /// Trims only the keyword and keeps its case, so " Shoes" and "shoes" in unit 7 give
        /// different keys: "7_Shoes" and "7_shoes".
        /// </summary>
        private string buildKey(long unitid, string keyword)
        {
            return unitid.ToString()+ "_" + keyword.Trim();
        }
        #endregion
    }
}
