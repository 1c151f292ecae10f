/*
 * Wraps the Baidu V3 keyword recommendation (KR) service: seed-word searches, a file-based result
 * flow, ad group suggestions from seed words, and a quota lookup. Each call builds a new KRService
 * proxy holding a copy of the auth header made in the constructor. It invokes one operation, reads
 * the proxy's ResHeaderValue, and logs one line, at Debug when status is 0 and at Error otherwise.
 * Results come back in different shapes: an SE array or a file id string, a
 * GetAdgroupByseedWordResponse, or an OperResult with status code, remaining quota and joined
 * failure text, with further values in out parameters. The id from GetKRFileIdbySeedWord is the
 * krFileId input of GetKRFileState and GetKRFilePath.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using BaiduAPIV3;
using BaiduAPIV3.KRServiceV3;

namespace SEAPICommons.API.baiduV3
{
    public class BaiduV3KRService : BaseService,IKRService
    {
        /// <summary>
        /// Credentials built once; GetService only ever hands proxies a copy.
        /// </summary>
        private AuthHeader header = null;
        public BaiduV3KRService(SEAuthHeader seheader)
        {
            header = buildBaiduHeader(seheader);
        }
        /// <summary>
        /// User name and password take precedence when both are non-empty; otherwise a non-empty
        /// developer token fills accessToken. The token is decoded with CryptoProvider.DesDecode
        /// before being stored.
        /// </summary>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader header = new AuthHeader();
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                header.username = seheader.User;
                header.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                header.accessToken = seheader.DeveloperToken;
            }
            header.token = CryptoProvider.DesDecode(seheader.Token);//解密
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }
        /// <summary>
        /// A fresh proxy per call keeps each call's response header separate.
        /// </summary>
        private KRService GetService()
        {
            KRService service = new KRService();
            service.AuthHeaderValue = GetCopyWithEncryptedToken(header);
            return service;
        }
        /// <summary>
        /// Copies every field into a new AuthHeader; the token is copied as held, and null gives
        /// null.
        /// </summary>
        private AuthHeader GetCopyWithEncryptedToken(AuthHeader header)
        {
            if (header == null)
            {
                return null;
            }

            AuthHeader encryptedHeader = new AuthHeader();
            encryptedHeader.username = header.username;
            encryptedHeader.password = header.password;
            encryptedHeader.accessToken = header.accessToken;
            encryptedHeader.token = header.token;
            encryptedHeader.clientId = header.clientId;
            encryptedHeader.target = header.target;
            return encryptedHeader;
        }
        /// <summary>
        /// seedword结果
        /// </summary>
        /// <param name="seedWord"></param>
        /// <param name="seedFilter"></param>
        /// <returns></returns>
        public SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter)
        {
            KRService service = GetService();
            // The literals 0 and true go straight to the proxy's trailing parameters. A null
            // seedFilter becomes a null filter.
            KRResult[] krResults = service.getKRbySeedWord(seedWord,buildSeedFilter(seedFilter),0,true);
            ResHeader header = service.ResHeaderValue;
            string log = "[Baidu.GetKRByseedWord] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            // Status and failures appear only in the log; the caller gets just the converted
            // array, or null when the service returned none.
            return transKRResult(krResults);
        }
        public GetAdgroupByseedWordResponse GetAdGroupBySeedWords(long[] adGroupIDs, string[] seedwords)
        {
            KRService service = GetService();
            GetAdgroupByseedWordResponse gResponse = new GetAdgroupByseedWordResponse();
            // Filled by the out parameter, written into the log line and then parsed into
            // Sessionid.
            string sessionId = null;
            AutoAdGroupResult[] autoAdGroupResults = service.getAdGroupBySeedWords(adGroupIDs, seedwords, 0, true, out sessionId);
            ResHeader header = service.ResHeaderValue;

            // Failures are joined as message(content) with a pipe between them, such as
            // "A(x)|B(y)". This text, not the log line, becomes Message.
            string temp = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failureItem in header.failures)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp += "|";
                    temp += failureItem.message + "(" + failureItem.content + ")";
                }
            }

            string log = "[Baidu.GetAdGroupBySeedWords] - Sessionid={" + sessionId + "}, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + temp;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            gResponse.Code = (AGSTATUS)header.status;
            gResponse.Rquota = header.rquota;
            gResponse.Message = temp;   
            // A null or non-numeric session id is not parsed, so Sessionid keeps its default value.
            long parsedSessionId;
            if (long.TryParse(sessionId, out parsedSessionId))
                gResponse.Sessionid = parsedSessionId;
            // A null or empty reply leaves AutoAdGroupResult unset. Otherwise the array gets one
            // slot per returned group, filled with id, name, new-group flag and keywords in the
            // same order.
            if (autoAdGroupResults != null && autoAdGroupResults.Length > 0)
            {
                gResponse.AutoAdGroupResult = new SEAutoAdGroupResult[autoAdGroupResults.Length];
                for (int i = 0; i < autoAdGroupResults.Length; i++)
                {
                    gResponse.AutoAdGroupResult[i].AdgroupID = autoAdGroupResults[i].adgroupId;
                    gResponse.AutoAdGroupResult[i].AdGroupName = autoAdGroupResults[i].adgroupName;
                    gResponse.AutoAdGroupResult[i].IsNewAgroup = autoAdGroupResults[i].isNewAdgroup;
                    gResponse.AutoAdGroupResult[i].Keywords = autoAdGroupResults[i].keywords;
                }
            }
            return gResponse;
        }
        /// <summary>
        /// 获得结果文件
        /// </summary>
        /// <param name="seedWords"></param>
        /// <param name="seedFilter"></param>
        /// <returns></returns>
        public string GetKRFileIdbySeedWord(string[] seedWords, SESeedFilter seedFilter)
        {
            KRService service = GetService();
            // Only the file id is returned; status and quota are logged, not passed back.
            string krFileId = service.getKRFileIdbySeedWord(seedWords, buildSeedFilter(seedFilter), 0, true);
            ResHeader header = service.ResHeaderValue;
            string log = "[Baidu.GetKRFileIdbySeedWord] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            return krFileId;
        }
        /// <summary>
        /// 查看文件是否生成成功
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="isGenerated"></param>
        /// <returns></returns>
        public OperResult GetKRFileState(string krFileId, out int isGenerated)
        {
            OperResult op = new OperResult();
            KRService service = GetService();
            bool iscbl=true;
            // isGenerated is filled directly by the proxy's out parameter, passed to the caller
            // unchanged, and shown in the log line.
            service.getKRFileState(krFileId, out isGenerated,out iscbl);
            ResHeader header = service.ResHeaderValue;
            string temp = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach(Failure failureItem in header.failures)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp += "|";
                    temp += failureItem.message + "(" + failureItem.content + ")";
                }
            }

            string log = "[Baidu.GetKRFileState] - result={" + isGenerated + "}, status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + temp;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            op.Rquota = header.rquota;
            op.Code = (AGSTATUS)header.status;
            // Message holds only the joined failure text, which is empty when there were none;
            // Svalue and Obj are not set here.
            op.Message = temp;
            return op;
        }
        /// <summary>
        /// 获得文件下载路径
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public OperResult GetKRFilePath(string krFileId, out string filePath)
        {
            OperResult op = new OperResult();
            KRService service = GetService();
            // The path is assigned before the status is read, so it is set whatever the status;
            // Code tells whether it can be used.
            filePath = service.getKRFilePath(krFileId);
            ResHeader header = service.ResHeaderValue;
            string temp = "";
            if (header.failures!=null&&header.failures.Length>0)
            {
                 foreach(Failure failureItem in header.failures)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp += "|";
                    temp += failureItem.message + "(" + failureItem.content + ")";
                }
            }

            string log = "[Baidu.GetKRFilePath] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + temp;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            op.Rquota = header.rquota;
            op.Code = (AGSTATUS)header.status;
            op.Message = temp;
            return op;
        }
        public OperResult GetKRQuota(out long total, out long remain)
        {
            OperResult op = new OperResult();
            KRService service = GetService();
            // The proxy returns the total and fills remain through its out parameter, and both go
            // to the caller. Rquota is taken from the response header, not from remain.
            total = service.getKRQuota(out remain);
            ResHeader header = service.ResHeaderValue;
            string temp = "";
            if (header.failures != null && header.failures.Length > 0)
            {
                foreach (Failure failureItem in header.failures)
                {
                    if (!string.IsNullOrEmpty(temp))
                        temp += "|";
                    temp += failureItem.message + "(" + failureItem.content + ")";
                }
            }

            string log = "[Baidu.GetKRQuota] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota + ", failures=" + temp;
            if (header.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            op.Rquota = header.rquota;
            op.Code = (AGSTATUS)header.status;
            // Unlike GetKRFileState and GetKRFilePath, this method sets Svalue explicitly to
            // empty.
            op.Svalue = string.Empty;
            op.Message = temp;
            return op;
        }
        /// <summary>
        /// Maps element by element, keeping length and order. A null array gives null, and a null
        /// element stays null through buildSEKRResult.
        /// </summary>
        private SEKRResult[] transKRResult(KRResult[] krResult)
        {
            if (krResult == null)
                return null;
            if (krResult != null)
            {
                SEKRResult[] sEKRResults = new SEKRResult[krResult.Length];
                for (int i = 0; i < krResult.Length; i++)
                {
                    sEKRResults[i] = buildSEKRResult(krResult[i]);
                }
                return sEKRResults;
            }
            else return null;
        }
        /// <summary>
        /// Plain field copy from the proxy type to the SE type; null stays null.
        /// </summary>
        private SEKRResult buildSEKRResult(KRResult krResult)
        {
            if (krResult == null)
                return null;
            SEKRResult seKRResult = new SEKRResult();
            seKRResult.Word = krResult.word;
            seKRResult.ExactPV = krResult.exactPV;
            seKRResult.PhrasePV = krResult.phrasePV;
            seKRResult.BroadPV = krResult.broadPV;
            seKRResult.Competition = krResult.competition;
            seKRResult.HotMonth = krResult.hotMonth;
            seKRResult.HotMonthPV = krResult.hotMonthPV;
            seKRResult.Group = krResult.group;
            seKRResult.Flag1 = krResult.flag1;
            seKRResult.Flag2 = krResult.flag2;
            return seKRResult;
        }
        /// <summary>
        /// Reverse of buildSEKRResult. Each numeric field's Specified flag is set true so its value
        /// is serialized even when zero, because the XML serializer leaves out an element whose
        /// Specified flag is false.
        /// </summary>
        private KRResult buildKRResult(SEKRResult seKRResult)
        {
            if (seKRResult == null)
                return null;
            KRResult krResult = new KRResult();
            krResult.word = seKRResult.Word;
            krResult.exactPV = seKRResult.ExactPV;
            krResult.exactPVSpecified = true;
            krResult.phrasePV = seKRResult.PhrasePV;
            krResult.phrasePVSpecified = true;
            krResult.broadPV = seKRResult.BroadPV;
            krResult.broadPVSpecified = true;
            krResult.competition = seKRResult.Competition;
            krResult.hotMonth = seKRResult.HotMonth;
            krResult.hotMonthSpecified = true;
            krResult.hotMonthPV = seKRResult.HotMonthPV;
            krResult.hotMonthPVSpecified = true;
            krResult.group = seKRResult.Group;
            krResult.flag1 = seKRResult.Flag1;
            krResult.flag1Specified = true;
            krResult.flag2 = seKRResult.Flag2;
            krResult.flag2Specified = true;
            return krResult;
        }
        /// <summary>
        /// A null filter passes through as null. Every numeric option is marked Specified, so its
        /// value is sent even when it is zero.
        /// </summary>
        private SeedFilter buildSeedFilter(SESeedFilter seSeedFilter)
        {
            if (seSeedFilter == null)
                return null;
            SeedFilter seedFilter = new SeedFilter();
            seedFilter.matchType = seSeedFilter.MatchType;
            seedFilter.matchTypeSpecified = true;
            seedFilter.negativeWord = seSeedFilter.NegativeWord;
            seedFilter.pvLow = seSeedFilter.PvLow;
            seedFilter.pvLowSpecified = true;
            seedFilter.pvHigh = seSeedFilter.PvHigh;
            seedFilter.pvHighSpecified = true;
            seedFilter.competeLow = seSeedFilter.CompeteLow;
            seedFilter.competeLowSpecified = true;
            seedFilter.competeHigh = seSeedFilter.CompeteHigh;
            seedFilter.competeHighSpecified = true;
            seedFilter.searchRegion = seSeedFilter.SearchRegion;
            seedFilter.regionExtend = seSeedFilter.RegionExtend;
            seedFilter.regionExtendSpecified = true;
            seedFilter.maxNum = seSeedFilter.MaxNum;
            seedFilter.maxNumSpecified = true;
            seedFilter.hotMonth = seSeedFilter.HotMonth;
            seedFilter.hotMonthSpecified = true;
            seedFilter.monthFilter = seSeedFilter.MonthFilter;
            seedFilter.monthFilterSpecified = true;
            seedFilter.removeDuplicate = seSeedFilter.RemoveDuplicate;
            // removeDuplicate is marked Specified only when it is true, so a false value is left
            // out of the request instead of being sent as false.
            seedFilter.removeDuplicateSpecified = seSeedFilter.RemoveDuplicate;
            seedFilter.duplicateUIds = seSeedFilter.DuplicateUIds;
            return seedFilter;
        }
    }
}
