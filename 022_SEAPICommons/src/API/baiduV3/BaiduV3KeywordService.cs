/*
 * Wraps the V3 keyword web service proxy behind the IKeywordService interface, translating between
 * SEKeyword/SeKeywordQuality objects and the proxy's KeywordType, StatusType and QualityType. An
 * auth header is built once in the constructor, and each public operation takes a fresh proxy from
 * GetService, makes one remote call and then reads that proxy's response header for status, quota
 * and failures. Failures are logged and, for add, update and delete, turned into OperFailure
 * entries that point back at the input keyword by position. Reads and adds also feed two in-memory
 * caches (unit ids and keyword ids keyed by unit plus name), which GetKeywordIdByName reads and
 * ClearCache empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.baiduV3
{
    partial class BaiduV3KeywordService : BaseService, IKeywordService
    {
        /// <summary>
        /// Built once from the SEAuthHeader in the constructor. It is never handed to a proxy
        /// directly: GetService gives each proxy its own copy.
        /// </summary>
        private BaiduAPIV3.KeywordServiceV3.AuthHeader header=null;
        /// <summary>
        /// Cache of unit ids already queried through GetKeywordByUnit. Key and value are the same
        /// id, so it acts as a set.
        /// </summary>
        private Dictionary<long, long> _unitMap = new Dictionary<long, long>();
        /// <summary>
        /// Cache from buildKey(unit, keyword text) to keyword id. It is filled by GetKeywordById,
        /// GetKeywordByUnit and AddKeyword and is the only source GetKeywordIdByName consults.
        /// </summary>
        private Dictionary<string, long> _keywordMap = new Dictionary<string, long>();
        /// <summary>
        /// Translates service error codes, failure positions, statuses and match types into the
        /// common enums and messages used by the failure and conversion code below.
        /// </summary>
        private IAPIInfoService apiInfoService=null;
        public BaiduV3KeywordService(SEAuthHeader seheader)
        {
            // Must run before any call, since every operation copies this header into its proxy.
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduV3APIInfoService();
        }
        private BaiduAPIV3.KeywordServiceV3.AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            BaiduAPIV3.KeywordServiceV3.AuthHeader baiduheader= new BaiduAPIV3.KeywordServiceV3.AuthHeader();
            // Username and password win when both are non-empty. The access token is used only
            // when either of them is missing, so User "a" with an empty Password and
            // DeveloperToken "t" yields a header with only accessToken set.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                baiduheader.username = seheader.User;
                baiduheader.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                baiduheader.accessToken = seheader.DeveloperToken;
            }
            // The token, client id and target are set whatever credential branch ran. The stored
            // token is passed through CryptoProvider.DesDecode first.
            baiduheader.token = CryptoProvider.DesDecode(seheader.Token);
            baiduheader.clientId = seheader.ClientID;
            baiduheader.target = seheader.Target;
            return baiduheader;
        }
        private BaiduAPIV3.KeywordServiceV3.KeywordService GetService()
        {
            BaiduAPIV3.KeywordServiceV3.KeywordService service = new BaiduAPIV3.KeywordServiceV3.KeywordService();
            // A new proxy is created per call, so ResHeaderValue read afterwards always belongs to
            // the call just made on that same instance. That is why each method keeps its own
            // service variable.
            service.AuthHeaderValue = GetCopyWithEncryptedToken(header);
            return service;
        }
        private BaiduAPIV3.KeywordServiceV3.AuthHeader GetCopyWithEncryptedToken(BaiduAPIV3.KeywordServiceV3.AuthHeader header)
        {
            // A null header yields a null header on the proxy rather than an exception.
            if (header == null)
                return (BaiduAPIV3.KeywordServiceV3.AuthHeader)null;
            BaiduAPIV3.KeywordServiceV3.AuthHeader authHeader = new BaiduAPIV3.KeywordServiceV3.AuthHeader();
            authHeader.username = header.username;
            authHeader.password = header.password;
            authHeader.accessToken = header.accessToken;
            authHeader.token = header.token;
            authHeader.clientId = header.clientId;
            authHeader.target = header.target;
            return authHeader;
        }
        /// <summary>
        /// The setter replaces the dictionary reference, so a caller that assigns its own
        /// dictionary shares it with this service and sees later additions and ClearCache.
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
        public Dictionary<string, long> KeywordMap
        {
            get
            {
                return _keywordMap;
            }
            set
            {
                _keywordMap = value;
            }
        }

        /// <summary>
        /// Empties whichever dictionaries are currently assigned, including ones supplied through
        /// the setters.
        /// </summary>
        public void ClearCache()
        {
            _unitMap.Clear();
            _keywordMap.Clear();
        }

        public SEKeyword[] GetKeywordById(long[] id)
        {
            log.Debug("Keyword--GetKeywordById--Start--" + DateTime.Now.ToString());
            var service = GetService();
            // Only the ids are supplied by the caller. The other arguments are fixed for every
            // call.
            var result = service.getKeywordByKeywordId(id, 0, true, 1, true);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--GetKeywordById--End--" + DateTime.Now.ToString());
            string msg = "[Baidu.GetKeywordById] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            // Status 0 is logged at debug level and anything else at error level. Conversion still
            // proceeds either way, so a failed call normally just yields null.
            if (resHeader.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }

            // buildSEKeyword drops entries whose keywordId is not positive and returns null when
            // none remain. adjustKeywordMap accepts that null.
            SEKeyword[] rt = buildSEKeyword(result);
            adjustKeywordMap(rt);
            return rt;
        }
        public SEKeyword[] GetKeywordByUnit(long unitId)
        {
            log.Debug("Keyword--GetKeywordByUnit--Start--" + DateTime.Now.ToString());
            var service = GetService();
            var result = service.getKeywordByAdgroupId(new long[] { unitId }, 0, true, 1, true);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--GetKeywordByUnit--End--" + DateTime.Now.ToString());
            string msg = "[Baidu.GetKeywordByUnit] - unitId=" + unitId + ", status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // The unit is recorded before the result is checked, so it enters the unit cache even
            // when the call returned nothing.
            adjustUnitMap(unitId);
            // The service answers per adgroup. Since exactly one unit id was sent, only the first
            // element is read.
            if (result != null && result[0] != null)
            {
                SEKeyword[] rt = buildSEKeyword(result[0].keywordTypes);
                adjustKeywordMap(rt);
                return rt;
            }
            else
            {
                return null;
            }
        }
        public long[] GetKeywordIdByUnit(long unitId)
        {
            log.Debug("Keyword--GetKeywordIdByUnit--Start--" + DateTime.Now.ToString());
            var service = GetService();
            var result = service.getKeywordIdByAdgroupId(new long[] { unitId }, 0, true);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--GetKeywordIdByUnit--End--" + DateTime.Now.ToString());
            string msg = "[Baidu.GetKeywordIdByUnit] - unitId=" + unitId + ", status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // As in GetKeywordByUnit, only the first element answers the single unit sent. A null
            // result or null first element gives null rather than an empty array.
            if (result != null && result[0] != null)
            {
                return result[0].keywordIds;
            }
            else
            {
                return null;
            }
        }

        public SeKeywordQuality[] GetKeywordQuality(long[] ids, int type)
        {
            var service = GetService();
            // The type parameter is not forwarded. The proxy always receives 0 here.
            var result = service.getKeywordQuality(ids, 0);
            var resHeader = service.ResHeaderValue;
            string msg = "[Baidu.GetKeywordQuality] - result, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            // A null or empty result array comes back as null.
            return buildKeywordQuality(result);
        }

        public OperResult AddKeyword(SEKeyword keyword)
        {
            // Single-keyword convenience overload. The array version reports failure positions
            // relative to this one-element array.
            return AddKeyword(new SEKeyword[] { keyword });
        }
        public OperResult AddKeyword(SEKeyword[] keyword)
        {
            log.Debug("Keyword--AddKeyword--Start--" + DateTime.Now.ToString());
            OperResult rt = new OperResult();
            var service = GetService();
            string successStr = "";
            string failStr = "";
            long[] newids = new long[keyword.Length];
            // keywordtypes keeps the same order as the input, so failure positions reported by the
            // service index straight back into keyword.
            var keywordtypes = new BaiduAPIV3.KeywordServiceV3.KeywordType[keyword.Length];
            for (int i = 0; i < keywordtypes.Length; i++)
            {
                keywordtypes[i] = buildKeywordType(keyword[i]);
            }
            // Passed by ref: the proxy replaces the array with the server's echo, whose keywordId
            // values are the newly assigned ids.
            service.addKeyword(ref keywordtypes, 1, true);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--AddKeyword--End--" + DateTime.Now.ToString());
            if (keywordtypes != null)
            {
                for (int i = 0; i < keywordtypes.Length; i++)
                {
                    // successStr lists the returned ids, so ids 11 and 12 produce "11, 12".
                    if (!string.IsNullOrEmpty(successStr))
                        successStr += ", ";
                    successStr += keywordtypes[i].keywordId.ToString();
                    newids[i] = keywordtypes[i].keywordId;
                }
            }
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (var failure in resHeader.failures)
                {
                    // Failure texts are joined with "|" as message(content), for example
                    // "msgA(c1)|msgB(c2)". The joined text becomes both rt.Message and the log
                    // tail.
                    if (!string.IsNullOrEmpty(failStr))
                        failStr += "|";
                    string msg = failure.message + "(" + failure.content + ")";
                    failStr += msg;
                    OperFailure of = new OperFailure();
                    of.FailureCode = failure.code;
                    //黑词信息直接反馈（不转化了）
                    if (msg.Contains("blacklist"))
                    {
                        of.FailureMessage = failure.message + "(" + failure.content + ")";
                    }
                    else
                    {
                        of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    }
                    // A position that maps to -1 or less leaves FailureObj null. Otherwise the
                    // result must be a valid index into the caller's keyword array.
                    int errorrow = apiInfoService.GetFailurePosition(failure.position);
                    if (errorrow > -1)
                    {
                        of.FailureObj = keyword[errorrow];
                    }
                    rt.FailureCollection.Add(of);
                }
            }
            // When the header status is 3, every input keyword gets an extra failure carrying the
            // whole joined failure text. A keyword named in a per-item failure then appears twice
            // in FailureCollection.
            if (resHeader.status == 3)
            {
                for (int i = 0; i < keyword.Length; i++)
                {
                    OperFailure of = new OperFailure();
                    of.FailureMessage = failStr;
                    of.FailureObj = keyword[i];
                    rt.FailureCollection.Add(of);
                }
            }

            string res = "[Baidu.AddKeyword] - result={" + successStr + "}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failStr;
            if (resHeader.status == 0)
            {
                log.Debug(res);
            }
            else
            {
                log.Error(res);
            }

            // Only keywords whose echoed keywordId is positive enter the cache, keyed by their
            // echoed adgroup and text.
            if (keywordtypes != null && keywordtypes.Length > 0)
            {
                adjustKeywordMap(keywordtypes);
            }

            //添加函数结果并返回
            SEKeyword[] sk = buildSEKeyword(keywordtypes);
            rt.Rquota = resHeader.rquota;
            // The raw header status is cast straight to AGSTATUS, so the two must share numbering.
            rt.Code = (AGSTATUS)resHeader.status;
            rt.Obj = sk;
            rt.Message = failStr;
            return rt;
        }
        public OperResult UpdateKeyword(SEKeyword keyword)
        {
            return UpdateKeyword(new SEKeyword[] { keyword });
        }
        /// <summary>
        /// Same flow as AddKeyword without collecting ids, and the keyword cache is not touched.
        /// </summary>
        public OperResult UpdateKeyword(SEKeyword[] keyword)
        {
            log.Debug("Keyword--UpdateKeyword--Start--" + DateTime.Now.ToString());
            OperResult rt = new OperResult();
            var service = GetService();
            string failStr = "";
            var keywordtypes = new BaiduAPIV3.KeywordServiceV3.KeywordType[keyword.Length];
            for (int i = 0; i < keywordtypes.Length; i++)
            {
                keywordtypes[i] = buildKeywordType(keyword[i]);
            }
            // Fields whose Specified flag is false in buildKeywordType are not sent. The array is
            // replaced by the server's echo, which is what rt.Obj is built from.
            service.updateKeyword(ref keywordtypes, 1, true);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--UpdateKeyword--End--" + DateTime.Now.ToString());

            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (var failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(failStr))
                        failStr += "|";
                    string msg = failure.message + "(" + failure.content + ")";
                    failStr += msg;
                    OperFailure of = new OperFailure();
                    of.FailureCode = failure.code;
                    // As in AddKeyword, blacklist messages keep the raw service text and all other
                    // failures get the translated message for their code.
                    if (msg.Contains("blacklist"))
                    {
                        of.FailureMessage = failure.message + "(" + failure.content + ")";
                    }
                    else
                    {
                        of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    }
                    int errorrow = apiInfoService.GetFailurePosition(failure.position);
                    if (errorrow > -1)
                    {
                        of.FailureObj = keyword[errorrow];
                    }
                    rt.FailureCollection.Add(of);
                }
            }
            // Status 3 again marks every input keyword as failed with the joined text.
            if (resHeader.status == 3)
            {
                for (int i = 0; i < keyword.Length; i++)
                {
                    OperFailure of = new OperFailure();
                    of.FailureMessage = failStr;
                    of.FailureObj = keyword[i];
                    rt.FailureCollection.Add(of);
                }
            }
            string res = "[Baidu.UpdateKeyword] - result={---}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failStr;
            if (resHeader.status == 0)
            {
                log.Debug(res);
            }
            else
            {
                log.Error(res);
            }

            //添加函数结果并返回
            SEKeyword[] sk = buildSEKeyword(keywordtypes);
            rt.Rquota = resHeader.rquota;
            rt.Code = (AGSTATUS)resHeader.status;
            rt.Svalue = string.Empty;

            rt.Message = failStr;
            rt.Obj = sk;
            return rt;
        }

        public OperResult DeleteKeyword(SEKeyword[] keyword)
        {
            log.Debug("Keyword--DeleteKeyword--Start--" + DateTime.Now.ToString());
            OperResult rt = new OperResult();
            // Only KeywordId is read from each input, so partially filled SEKeyword objects are
            // enough here.
            long[] ids = new long[keyword.Length];
            for (int i = 0; i < keyword.Length; i++)
            {
                ids[i] = keyword[i].KeywordId;
            }
            var service = GetService();
            // The integer returned by the service ends up in rt.Ivalue and in the log.
            int result = service.deleteKeyword(ids);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--DeleteKeyword--End--" + DateTime.Now.ToString());
            string failStr = "";
            // Every delete failure message comes from GetErrorMessge by code. Only add and update
            // keep raw blacklist text.
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (var failure in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(failStr))
                        failStr += "|";
                    failStr += failure.message + "(" + failure.content + ")";
                    OperFailure of = new OperFailure();
                    of.FailureCode = failure.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    int errorrow = apiInfoService.GetFailurePosition(failure.position);
                    if (errorrow > -1)
                    {
                        of.FailureObj = keyword[errorrow];
                    }
                    rt.FailureCollection.Add(of);
                }
            }
            string res = "[Baidu.DeleteKeyword] - result={" + result + "}, status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failStr;
            if (resHeader.status == 0)
            {
                log.Debug(res);
            }
            else
            {
                log.Error(res);
            }

            //添加函数结果并返回
            rt.Rquota = resHeader.rquota;
            rt.Code = (AGSTATUS)resHeader.status;
            rt.Ivalue = (Int64)result;
            rt.Message = failStr;
            return rt;
        }

        /// <summary>
        /// Purely a cache lookup with no remote call. A name never seen through a get or add
        /// returns 0, the same as a miss.
        /// </summary>
        public long GetKeywordIdByName(long unitId, string keywordName)
        {
            long kwId = 0;
            // The key uses the same buildKey normalisation, so "Shoes " under unit 1234 finds an
            // entry stored as "shoes".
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

        public SEKeyword[] GetKeywordStatus(long[] ids, int type)
        {
            log.Debug("Keyword--GetKeywordStatus--Start--" + DateTime.Now.ToString());
            var service = GetService();
            // The type argument is forwarded unchanged. The reply is a gzip-compressed,
            // binary-serialized array of StatusType.
            var result = service.getKeywordStatusZip(ids, type);
            var resHeader = service.ResHeaderValue;
            log.Debug("Keyword--GetKeywordStatus--End--" + DateTime.Now.ToString());
            string msg = "[Baidu.GetKeywordStatus] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota;
            if (resHeader.status == 0)
            {
                log.Debug(msg);
            }
            else
            {
                log.Error(msg);
            }
            //unzip
            if (result != null)
            {
                // unzip returns object. The cast assumes the payload is a StatusType array, which
                // is the only array type the binder lets through.
                BaiduAPIV3.KeywordServiceV3.StatusType[] st = (BaiduAPIV3.KeywordServiceV3.StatusType[])unzip(result);
                SEKeyword[] kws = new SEKeyword[st.Length];
                for (int i = 0; i < st.Length; i++)
                {
                    kws[i] = new SEKeyword();
                    kws[i].KeywordId = st[i].id;
                    kws[i].UnitId = st[i].adgroupId;
                    kws[i].PlanId = st[i].campaignId;
                    // Only id, adgroup, campaign and status are filled. The other SEKeyword fields
                    // keep their defaults.
                    kws[i].Status = apiInfoService.GetAGStatus(st[i].status);
                }
                return kws;
            }
            else
                return null;
        }

        private object unzip(byte[] zipResult)
        {
            // The bytes are copied into a stream and rewound to position 0 so GZipStream reads
            // from the start.
            MemoryStream ms = new MemoryStream();
            ms.Write(zipResult, 0, zipResult.Length);
            ms.Position = 0;

            // leaveOpen is true, so closing gunzipStream leaves ms open and ms is closed
            // separately below.
            System.IO.Compression.GZipStream gunzipStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);

            MemoryStream mStreamTemp = new MemoryStream();

            byte[] bufferTemp = new byte[4096];
            int reallength = -1;

            // Decompresses in 4096-byte chunks until Read returns 0. For example, a 10000-byte
            // payload is read as 4096, 4096 and 1808.
            reallength = gunzipStream.Read(bufferTemp, 0, bufferTemp.Length);
            while (reallength > 0)
            {
                mStreamTemp.Write(bufferTemp, 0, reallength);
                reallength = gunzipStream.Read(bufferTemp, 0, bufferTemp.Length);
            }

            gunzipStream.Close();
            byte[] realBuffer = mStreamTemp.ToArray();
            mStreamTemp.Close();
            ms.Close();

            MemoryStream realMStream = new MemoryStream(realBuffer);
            
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Deserialization goes through StatusTypeBinder, which decides which type names may be
            // materialized.
            formatter.Binder = new StatusTypeBinder();
            return formatter.Deserialize(realMStream);
        }

        /// <summary>
        /// Only StatusType and StatusType[] resolve, compared by full type name with assemblyName
        /// ignored. Any other name, including nested or generic types in the stream, throws
        /// SerializationException and aborts the whole deserialization.
        /// </summary>
        private sealed class StatusTypeBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type allowed = typeof(BaiduAPIV3.KeywordServiceV3.StatusType);
                if (typeName == allowed.FullName)
                    return allowed;
                if (typeName == allowed.FullName + "[]")
                    return allowed.MakeArrayType();
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }

        /// <summary>
        /// Filters out entries whose keywordId is 0 or negative. An input with none left, or a null
        /// input, gives null rather than an empty array, so callers must check for null.
        /// </summary>
        private SEKeyword[] buildSEKeyword(BaiduAPIV3.KeywordServiceV3.KeywordType[] keywordType)
        {
            if (keywordType != null)
            {
                List<SEKeyword> rt = new List<SEKeyword>();
                for (int i = 0; i < keywordType.Length; i++)
                {
                    if (keywordType[i].keywordId > 0)
                    {
                        rt.Add(buildSEKeyword(keywordType[i]));
                    }
                }
                if (rt.Count > 0)
                {
                    return rt.ToArray();
                }                
            }
            return (SEKeyword[])null;
        }
        private SEKeyword buildSEKeyword(BaiduAPIV3.KeywordServiceV3.KeywordType keywordType)
        {
            if (keywordType == null)
                return (SEKeyword)null;
            SEKeyword seKeyword = new SEKeyword();
            seKeyword.KeywordId = keywordType.keywordId;
            seKeyword.Keyword = keywordType.keyword;
            // Match type and phrase type are combined by apiInfoService into one common match
            // type. buildKeywordType splits them back apart.
            seKeyword.MatchType = apiInfoService.GetAGMatchType(keywordType.matchType, keywordType.phraseType);
            seKeyword.Pause = keywordType.pause;
            // The service price is narrowed to float.
            seKeyword.Price = (float)keywordType.price;
            seKeyword.Status = apiInfoService.GetAGStatus(keywordType.status);

            seKeyword.UnitId = keywordType.adgroupId;
            seKeyword.PcDestinationUrl = keywordType.pcDestinationUrl;
            seKeyword.MobileDestinationUrl = keywordType.mobileDestinationUrl;
            seKeyword.PhraseType = keywordType.phraseType;
            log.Debug("Keyword-" + keywordType.keyword + " -id-" + keywordType.keywordId + " -status-" + keywordType.status);
            return seKeyword;
        }
        private BaiduAPIV3.KeywordServiceV3.KeywordType buildKeywordType(SEKeyword seKeyword)
        {
            if (seKeyword == null)
                return (BaiduAPIV3.KeywordServiceV3.KeywordType)null;
            BaiduAPIV3.KeywordServiceV3.KeywordType type = new BaiduAPIV3.KeywordServiceV3.KeywordType();
            // keywordId and adgroupId are always marked specified. For an add, the keyword id is
            // whatever the caller left in KeywordId.
            type.keywordId = seKeyword.KeywordId; type.keywordIdSpecified = true;
            type.adgroupId = seKeyword.UnitId; type.adgroupIdSpecified = true;
            // Name and URLs are copied only when the caller flagged them, so an update can change
            // the price without resending the text.
            if (seKeyword.KeywordNameSpecified)
                type.keyword = seKeyword.Keyword;
            if (seKeyword.PcDestinationUrlSpecified)
                type.pcDestinationUrl = seKeyword.PcDestinationUrl;
            if (seKeyword.MobileDestinationUrlSpecified)
                type.mobileDestinationUrl = seKeyword.MobileDestinationUrl;
            int phraseType = -1;
            // GetSEMatchType returns the match type and writes phraseType through the out
            // parameter. The initial -1 is always overwritten.
            type.matchType = apiInfoService.GetSEMatchType(seKeyword.MatchType, out phraseType);
            type.phraseType = phraseType;
            // Both match and phrase type are sent or omitted together, driven by the single
            // MatchTypeSpecified flag.
            type.matchTypeSpecified = seKeyword.MatchTypeSpecified;
            type.phraseTypeSpecified = seKeyword.MatchTypeSpecified;
            type.pause = seKeyword.Pause;
            // Pause is sent only when PauseStatus equals WhetherType.TYPE_YES. Otherwise the Pause
            // value is ignored by the request.
            type.pauseSpecified = seKeyword.PauseStatus == (int)WhetherType.TYPE_YES;
            type.price = seKeyword.Price; type.priceSpecified = seKeyword.PriceSpecified;
            return type;
        }

        private SeKeywordQuality buildKeywordQuality(BaiduAPIV3.KeywordServiceV3.QualityType qualityTypes)
        {
            if (qualityTypes == null)
                return (SeKeywordQuality)null;
            SeKeywordQuality seKeywordQuality = new SeKeywordQuality();
            seKeywordQuality.Id = qualityTypes.id;
            seKeywordQuality.UnitId = qualityTypes.adgroupId;
            seKeywordQuality.PlanId = qualityTypes.campaignId;
            seKeywordQuality.Quality = qualityTypes.quality;
            seKeywordQuality.MobileQuality = qualityTypes.mobileQuality;
            return seKeywordQuality;
        }

        /// <summary>
        /// Null and empty inputs both return null. Otherwise the output keeps the input order, one
        /// element per QualityType.
        /// </summary>
        private SeKeywordQuality[] buildKeywordQuality(BaiduAPIV3.KeywordServiceV3.QualityType[] qualityTypes)
        {
            if (qualityTypes == null)
                return (SeKeywordQuality[])null;
            if (qualityTypes.Length == 0)
                return (SeKeywordQuality[])null;
            List<SeKeywordQuality> list = new List<SeKeywordQuality>();
            foreach (BaiduAPIV3.KeywordServiceV3.QualityType qualityType in qualityTypes)
                list.Add(this.buildKeywordQuality(qualityType));
            return list.ToArray();
        }

        private void adjustUnitMap(long unitId)
        {
            // Ids of 0 or below are never cached, and repeats are ignored instead of making Add
            // throw.
            if (!_unitMap.ContainsKey(unitId) && unitId > 0)
            {
                _unitMap.Add(unitId, unitId);
            }
        }
        /// <summary>
        /// The proxy-type overload used after AddKeyword. The caller guards against null and empty
        /// arrays. An entry already present for the same key keeps its first id.
        /// </summary>
        private void adjustKeywordMap(BaiduAPIV3.KeywordServiceV3.KeywordType[] kws)
        {
            foreach (var kw in kws)
            {
                // The key is built from the echoed adgroupId and keyword text, so the text must be
                // present in the reply for buildKey to work.
                if (!_keywordMap.ContainsKey(buildKey(kw.adgroupId, kw.keyword)) && kw.keywordId > 0)
                {
                    _keywordMap.Add(buildKey(kw.adgroupId, kw.keyword), kw.keywordId);
                }
            }
        }
        /// <summary>
        /// Takes the converted SEKeyword array, so entries have already been filtered to positive
        /// ids. The KeywordId &gt; 0 test still guards against other callers.
        /// </summary>
        private void adjustKeywordMap(SEKeyword[] kws)
        {
            if (kws == null)
                return;
            foreach (var kw in kws)
            {
                if (!_keywordMap.ContainsKey(buildKey(kw.UnitId, kw.Keyword)) && kw.KeywordId > 0)
                {
                    _keywordMap.Add(buildKey(kw.UnitId, kw.Keyword), kw.KeywordId);
                }
            }
        }

        /// <summary>
        /// Unit id and lower-cased, trimmed keyword text are joined with "_", so unit 1234 with "
        /// Shoes " gives "1234_shoes". Keyword text must not be null.
        /// </summary>
        private string buildKey(long unitid, string keyword)
        {
            return unitid.ToString().Trim() + "_" + keyword.ToLower().Trim();
        }
    }
}
