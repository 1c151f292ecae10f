/*
 * Reads and writes per-unit settings on a remote GroupConfigService: excluded IPs, excluded sites,
 * regions, site config, site URLs, targeting, and trade and site prices. The caller works with SE
 * entity types instead of the proxy's types. The constructor builds one AuthHeader from an
 * SEAuthHeader, and each public method gets a fresh proxy from GetService that carries that
 * header. Each Get method sends an array of unit ids, converts the reply with a private get...
 * mapper and logs the response header: Debug when status is 0, Error otherwise. Each Set method
 * converts one SE object to its proxy type, sends it, and turns the response header's status,
 * rquota and failures, plus the returned string, into an OperResult. The proxy's groupId and the
 * SE UnitID or UnitId carry the same unit id in both directions.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface.baidunms;
using NMSAPIV2.GroupConfigService;

namespace SEAPICommons.API.baidunms
{
    /// <summary>
    /// Implements IBaiduNmsUnitConfigService on top of BaseService, whose log member all public
    /// methods write to. Across calls the shown methods read two fields: the AuthHeader built at
    /// construction and the error-message lookup service.
    /// </summary>
    public class BaiduNmsUnitConfigService : BaseService, IBaiduNmsUnitConfigService
    { 
        /// <summary>
        /// Assigned only by the constructor and attached to every proxy GetService creates, so new
        /// credentials need a new instance of this class.
        /// </summary>
        private AuthHeader header = null;
        
        /// <summary>
        /// Turns a failure code into readable text for OperFailure.FailureMessage. Each Set method
        /// passes the code as its decimal string.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        private Dictionary<long, long> _planMap = new Dictionary<long, long>();

        private Dictionary<string, long> _unitMap = new Dictionary<string, long>();

        /// <summary>
        /// Credentials are resolved once here, not per call, so GlobalSetting's Decode flag is read
        /// once; changing it later does not affect an instance that already exists.
        /// </summary>
        public BaiduNmsUnitConfigService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);
            // The lookup service is created per instance and is only consulted when a Set response
            // carries failures.
            apiInfoService = new BaiduNmsAPIInfoService();
        }

        /// <summary>
        /// Copies user, password, client id and target across unchanged; only the token may be
        /// transformed. A null seheader throws NullReferenceException on the first property read.
        /// </summary>
        private AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            bool decode = GlobalSetting.GetInstance().Decode;
            AuthHeader header = new AuthHeader();
            header.username = seheader.User;
            header.password = seheader.Password;
            // When Decode is true, the stored token goes through CryptoProvider.DesDecode before
            // use; otherwise it is sent exactly as held in seheader.
            header.token = decode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }

        /// <summary>
        /// A new proxy is created for each operation rather than kept in a field, so the
        /// ResHeaderValue read after a call comes from that call's response and not from an earlier
        /// operation on this instance.
        /// </summary>
        private GroupConfigService GetService()
        {
            GroupConfigService nmsService = new GroupConfigService();
            nmsService.AuthHeaderValue = header;
            return nmsService;
        }

        /// <summary>
        /// Fetches excluded IPs for a batch of unit ids. ResHeaderValue is read only after
        /// getExcludeIp returns, because that is when it holds this response. The status is logged
        /// but not returned, so callers see a failed call only as the mapped reply, which is null
        /// when the service returned null.
        /// </summary>
        public SEExcludeIp[] GetExcludeIp(long[] unitIds)
        {
            GroupConfigService service = GetService();
            ExcludeIpType[] result = service.getExcludeIp(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            // Mapping happens before logging, so an exception while converting the reply means
            // this call leaves no status line in the log.
            SEExcludeIp[] excludeIps = getSEExcludeIpType(result);
            // The line records status, desc, quota and rquota. Status 0 counts as success and is
            // logged at Debug; any other value is logged at Error.
            string logMessage = "[Baidunms.GetExcludeIp] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);
            return excludeIps;
        }

        /// <summary>
        /// Same flow as GetExcludeIp for excluded sites. The result has one SEExcludeSite per
        /// returned entry, in reply order, or null for a null reply.
        /// </summary>
        public SEExcludeSite[] GetExcludeSite(long[] unitIds)
        {
            GroupConfigService service = GetService();
            ExcludeSiteType[] result = service.getExcludeSite(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SEExcludeSite[] excludeSites = getSEExcludeSiteType(result);
            string logMessage = "[Baidunms.GetExcludeSite] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return excludeSites;
        }

        /// <summary>
        /// Same flow for region settings. Unlike the site URL and price mappers, the region mapper
        /// tolerates a null nested list, so a unit with no regions yields an empty SeRegionItem
        /// array.
        /// </summary>
        public SERegionConfig[] GetRegionConfig(long[] unitIds)
        {
            GroupConfigService service = GetService();
            RegionConfigType[] result = service.getRegionConfig(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SERegionConfig[] regionConfig = getSERegionConfigType(result);
            string logMessage = "[Baidunms.GetRegionConfig] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return regionConfig;
        }

        /// <summary>
        /// Site config maps flat, with AllSite, CategoryList, SiteList and the unit id copied
        /// across. No nested list is walked, so mapping cannot fail on a missing inner list.
        /// </summary>
        public SESiteConfig[] GetSiteConfig(long[] unitIds)
        {
            GroupConfigService service = GetService();
            SiteConfigType[] result = service.getSiteConfig(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SESiteConfig[] siteConfig = getSESiteConfigType(result);
            string logMessage = "[Baidunms.GetSiteConfig] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return siteConfig;
        }

        /// <summary>
        /// Every returned unit must carry a non-null siteUrlList, because getSESiteUrlType reads
        /// its Length directly. A unit without one throws after the remote request and before
        /// anything is logged.
        /// </summary>
        public SESiteUrl[] GetSiteUrl(long[] unitIds)
        {
            GroupConfigService service = GetService();
            SiteUrlType[] result = service.getSiteUrl(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SESiteUrl[] siteUrl = getSESiteUrlType(result);
            string logMessage = "[Baidunms.GetSiteUrl] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return siteUrl;
        }

        /// <summary>
        /// The mapped entries always have non-null QtItem, RtItem and VtItem, even when the reply
        /// lacks ktItem, rtItem or vtItem, so callers can read those parts without null checks.
        /// </summary>
        public SETargetInfo[] GetTargetInfo(long[] unitIds)
        {
            GroupConfigService service = GetService();
            TargetInfoType[] result = service.getTargetInfo(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SETargetInfo[] targetInfo = getSETargetInfo(result);
            string logMessage = "[Baidunms.GetTargetInfo] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return targetInfo;
        }

        /// <summary>
        /// Both sitePriceList and tradePriceList must be non-null on every returned unit, since the
        /// mapper takes their Length unchecked; a missing one throws before the header is logged.
        /// </summary>
        public SETradeSitePrice[] GetTradeSitePrice(long[] unitIds)
        {
            GroupConfigService service = GetService();
            TradeSitePriceType[] result = service.getTradeSitePrice(unitIds);
            ResHeader resheader = service.ResHeaderValue;
            SETradeSitePrice[] tradeSitePrice = getSETradeSitePrice(result);
            string logMessage = "[Baidunms.GetTradeSitePrice] - status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString();
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            return tradeSitePrice;
        }

        /// <summary>
        /// Writes one unit's excluded IP list. The OperResult mirrors the response header: Code is
        /// status cast to AGSTATUS, Rquota is rquota, Svalue is the string setExcludeIp returned,
        /// and Message joins all failures. A null seExcludeIp throws before any request is sent.
        /// </summary>
        public OperResult SetExcludeIp(SEExcludeIp seExcludeIp)
        {
            OperResult result = new OperResult();
            GroupConfigService service = GetService();
            ExcludeIpType excludeIpType = new ExcludeIpType();
            excludeIpType.groupId = seExcludeIp.UnitId;
            excludeIpType.excludeIp = seExcludeIp.ExcludeIp;
            
            string svalue = service.setExcludeIp(excludeIpType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            // Null and empty failure arrays are handled alike: Message stays empty and
            // FailureCollection gets no entries.
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    // failureMessages starts empty, so a separator goes only between entries. For
                    // failures (m1, c1) and (m2, c2), the first pass gives "m1(c1)" and the second
                    // "m1(c1)|m2(c2)".
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    // Each failure is also kept structurally. Its text comes from the lookup
                    // service keyed by code, not from failure.message, so Message and
                    // FailureCollection can word the same failure differently.
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            // Unlike the Get logs, this line also appends the joined failure text, so one log
            // entry shows every failure of the call.
            string logMessage = "[Baidunms.SetExcludeIp] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            // Casting an int to an enum does not check its range, so a status with no named
            // AGSTATUS member still reaches Code as that numeric value.
            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// Sends one unit's excluded sites in an ExcludeSiteType and builds the OperResult from the
        /// response header and returned string, as SetExcludeIp does.
        /// </summary>
        public OperResult SetExcludeSite(SEExcludeSite seExcludeSite)
        {
            OperResult result = new OperResult();
            ExcludeSiteType excludeSiteType = new ExcludeSiteType();
            excludeSiteType.excludeSite = seExcludeSite.ExcludeSite;
            excludeSiteType.groupId = seExcludeSite.UnitID;

            GroupConfigService service = GetService();
            string svalue = service.setExcludeSite(excludeSiteType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    // Failures are joined in the order the response lists them, so
                    // FailureCollection index i matches the i-th "message(content)" segment of
                    // Message.
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SetExcludeIp] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// Conversion is left to getRegionConfigType. A null seRegionConfig is not rejected here
        /// but is passed to setRegionConfig as a null argument, so the outcome depends on the
        /// proxy.
        /// </summary>
        public OperResult SetRegionConfig(SERegionConfig seRegionConfig)
        {
            OperResult result = new OperResult();
            GroupConfigService service = GetService();
            // The region list is rebuilt item by item before the proxy call, so a null
            // SeRegionItem throws here and no request is sent.
            RegionConfigType regionConfigType = getRegionConfigType(seRegionConfig);
            string svalue = service.setRegionConfig(regionConfigType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SetRegionConfig] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// Sends AllSite, CategoryList and SiteList for one unit in a single SiteConfigType.
        /// Nothing is checked locally, so any rejection reaches the caller only through the
        /// response header's status and failures.
        /// </summary>
        public OperResult SEtSiteConfig(SESiteConfig seSiteConfig)
        {
            OperResult result = new OperResult();

            GroupConfigService service = GetService();
            SiteConfigType siteConfigType = new SiteConfigType();
            siteConfigType.allSite = seSiteConfig.AllSite;
            siteConfigType.categoryList = seSiteConfig.CategoryList;
            siteConfigType.groupId = seSiteConfig.UnitID;
            siteConfigType.siteList = seSiteConfig.SiteList;
            string svalue = service.setSiteConfig(siteConfigType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SEtSiteConfig] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// getSiteUrlType turns a null seSiteUrl into null, which is sent as-is; a non-null
        /// seSiteUrl whose SiteUrlItem is null throws before the request.
        /// </summary>
        public OperResult SEtSiteUrl(SESiteUrl seSiteUrl)
        {
            OperResult result = new OperResult();

            GroupConfigService service = GetService();
            SiteUrlType siteUrlType = getSiteUrlType(seSiteUrl);
            string svalue = service.setSiteUrl(siteUrlType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SEtSiteUrl] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// getTargetInfoType always sends a ktItem built from QtItem, even with no words, while
        /// rtItem and vtItem go out only when the argument sets them.
        /// </summary>
        public OperResult SEtTargetInfo(SETargetInfo seTargetInfo)
        {
            OperResult result = new OperResult();

            GroupConfigService service = GetService();
            TargetInfoType targetInfoType = getTargetInfoType(seTargetInfo);
            string svalue = service.setTargetInfo(targetInfoType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SEtTargetInfo] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// SitePrice and TradePrice on the argument must both be non-null, because
        /// getTradeSitePriceType reads their Length before any request is made.
        /// </summary>
        public OperResult SEtTradeSitePrice(SETradeSitePrice seTradeSitePrice)
        {
            OperResult result = new OperResult();
            GroupConfigService service = GetService();
            TradeSitePriceType tradeSitePriceType = getTradeSitePriceType(seTradeSitePrice);
            string svalue = service.setTradeSitePrice(tradeSitePriceType);
            ResHeader resheader = service.ResHeaderValue;
            string failureMessages = "";
            if (resheader.failures != null && resheader.failures.Length > 0)
            {
                foreach (Failure failure in resheader.failures)
                {
                    if (!string.IsNullOrEmpty(failureMessages))
                        failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    result.FailureCollection.Add(operFailure);
                }
            }
            string logMessage = "[Baidunms.SEtTargetInfo] - result={}, status=" + resheader.status
                + ", desc=" + resheader.desc
                + ", quota=" + resheader.quota.ToString()
                + ", rquota=" + resheader.rquota.ToString()
                + ", failures=" + failureMessages;
            if (resheader.status == 0)
                log.Debug(logMessage);
            else
                log.Error(logMessage);

            result.Rquota = resheader.rquota;
            result.Code = (AGSTATUS)resheader.status;
            result.Message = failureMessages;
            result.Svalue = svalue;
            return result;
        }

        /// <summary>
        /// Index-for-index conversion: result element i describes reply element i. A null reply
        /// gives null and an empty reply gives an empty array.
        /// </summary>
        private SEExcludeIp[] getSEExcludeIpType(ExcludeIpType[] excludeIpType)
        {
            if (excludeIpType == null)
                return null;
            SEExcludeIp[] seExcludeIpType = new SEExcludeIp[excludeIpType.Length];
            for (int i = 0; i < excludeIpType.Length; i++)
            {
                seExcludeIpType[i] = new SEExcludeIp();
                seExcludeIpType[i].ExcludeIp = excludeIpType[i].excludeIp;
                seExcludeIpType[i].UnitId = excludeIpType[i].groupId;
            }
            return seExcludeIpType;
        }

        /// <summary>
        /// Same shape as getSEExcludeIpType; each entry's groupId becomes UnitID next to its
        /// excluded site list.
        /// </summary>
        private SEExcludeSite[] getSEExcludeSiteType(ExcludeSiteType[] excludeSiteType)
        {
            if (excludeSiteType == null)
                return null;
            SEExcludeSite[] seExcludeSiteType = new SEExcludeSite[excludeSiteType.Length];
            for (int i = 0; i < excludeSiteType.Length; i++)
            {
                seExcludeSiteType[i] = new SEExcludeSite();
                seExcludeSiteType[i].ExcludeSite = excludeSiteType[i].excludeSite;
                seExcludeSiteType[i].UnitID = excludeSiteType[i].groupId;
            }
            return seExcludeSiteType;
        }

        /// <summary>
        /// Two-level conversion: each RegionConfigType becomes an SERegionConfig, and its
        /// RegionItemType entries become SERegionItem entries holding RegionId and Type. For
        /// example, one unit with two region items yields one SERegionConfig whose SeRegionItem has
        /// 2 entries, in reply order.
        /// </summary>
        private SERegionConfig[] getSERegionConfigType(RegionConfigType[] regionConfigType)
        {
            if (regionConfigType == null)
                return null;
            SERegionConfig[] seRegionConfigType = new SERegionConfig[regionConfigType.Length];
            for (int i = 0; i < regionConfigType.Length; i++)
            {
                seRegionConfigType[i] = new SERegionConfig();
                seRegionConfigType[i].AllRegion = regionConfigType[i].allRegion;
                seRegionConfigType[i].UnitID = regionConfigType[i].groupId;
                // A config with no region list maps to an empty region item array.
                RegionItemType[] r_regionType = regionConfigType[i].regionList ?? new RegionItemType[0];
                SERegionItem[] s_regionType = new SERegionItem[r_regionType.Length];
                for (int j = 0; j < r_regionType.Length; j++)
                {
                    s_regionType[j] = new SERegionItem();
                    s_regionType[j].RegionId = r_regionType[j].regionId;
                    s_regionType[j].Type = r_regionType[j].type;
                }
                seRegionConfigType[i].SeRegionItem = s_regionType;
            }
            return seRegionConfigType;
        }

        /// <summary>
        /// Copies the four fields one to one; the list fields are assigned directly rather than
        /// rebuilt element by element, as the nested types elsewhere in this class are.
        /// </summary>
        private SESiteConfig[] getSESiteConfigType(SiteConfigType[] siteConfigType)
        {
            if (siteConfigType == null)
                return null;
            SESiteConfig[] seSiteConfigType = new SESiteConfig[siteConfigType.Length];
            for (int i = 0; i < siteConfigType.Length; i++)
            {
                seSiteConfigType[i] = new SESiteConfig();
                seSiteConfigType[i].AllSite = siteConfigType[i].allSite;
                seSiteConfigType[i].CategoryList = siteConfigType[i].categoryList;
                seSiteConfigType[i].SiteList = siteConfigType[i].siteList;
                seSiteConfigType[i].UnitID = siteConfigType[i].groupId;
            }
            return seSiteConfigType;
        }

        /// <summary>
        /// Each unit's site URL pairs become SESiteUrlItem entries that keep SiteUrl and TargetUrl
        /// together in reply order.
        /// </summary>
        private SESiteUrl[] getSESiteUrlType(SiteUrlType[] siteUrlType)
        {
            if (siteUrlType == null)
                return null;
            SESiteUrl[] seSiteUrlType = new SESiteUrl[siteUrlType.Length];
            for (int i = 0; i < siteUrlType.Length; i++)
            {
                seSiteUrlType[i] = new SESiteUrl();
                seSiteUrlType[i].UnitID = siteUrlType[i].groupId;
                // No null fallback here, unlike regionList, so siteUrlList must be present on
                // every unit in the reply.
                SiteUrlItemType[] r_siteUrlType = siteUrlType[i].siteUrlList;
                SESiteUrlItem[] s_siteUrlType = new SESiteUrlItem[r_siteUrlType.Length];
                for (int j = 0; j < r_siteUrlType.Length; j++)
                {
                    s_siteUrlType[j] = new SESiteUrlItem();
                    s_siteUrlType[j].SiteUrl = r_siteUrlType[j].siteUrl;
                    s_siteUrlType[j].TargetUrl = r_siteUrlType[j].targetUrl;
                }
                seSiteUrlType[i].SiteUrlItem = s_siteUrlType;
            }
            return seSiteUrlType;
        }

        /// <summary>
        /// Builds one SETargetInfo per reply entry from three optional parts. ktItem supplies
        /// QtItem with AliveDays and the keyword texts only. rtItem supplies RtItem with every
        /// relation field. vtItem supplies the two people id lists. UnitID and TargetType are
        /// copied as they are.
        /// </summary>
        private SETargetInfo[] getSETargetInfo(TargetInfoType[] targetInfoType)
        {
            if (targetInfoType == null)
                return null;
            SETargetInfo[] seTargetInfoType = new SETargetInfo[targetInfoType.Length];
            for (int i = 0; i < targetInfoType.Length; i++)
            {
                seTargetInfoType[i] = new SETargetInfo();
                // A unit returned without keyword targeting maps to an empty keyword array.
                KeywordType[] r_ks = (targetInfoType[i].ktItem ?? new KtItemType()).ktWordList ?? new KeywordType[0];
                SEKeyword[] s_ks = new SEKeyword[r_ks.Length];
                for (int j = 0; j < r_ks.Length; j++)
                {
                    s_ks[j] = new SEKeyword();
                    s_ks[j].Status = r_ks[j].pattern;
                    s_ks[j].Keyword = r_ks[j].keyword;
                }
                seTargetInfoType[i].UnitID = targetInfoType[i].groupId;
                // Defaulting to a new KtItemType means QtItem.AliveDays takes the proxy type's
                // default value when the reply has no ktItem.
                KtItemType r_qt = targetInfoType[i].ktItem ?? new KtItemType();
                SEQtItem s_qt = new SEQtItem();
                s_qt.AliveDays = r_qt.aliveDays;
                // QtWordList is allocated only when there is at least one word and is otherwise
                // left unset; getTargetInfoType treats a null list as empty. For example, 3 reply
                // keywords give a 3-element QtWordList holding their texts in order.
                if (r_qt.ktWordList != null && r_qt.ktWordList.Length > 0)
                {
                    s_qt.QtWordList = new string[r_qt.ktWordList.Length];
                    for (int j = 0; j < r_qt.ktWordList.Length; j++)
                    {
                        s_qt.QtWordList[j] = r_qt.ktWordList[j].keyword;
                    }
                }
                seTargetInfoType[i].QtItem = s_qt;
                // A missing rtItem or rtRelationList maps to an empty relation list.
                RtItemType r_rt = targetInfoType[i].rtItem ?? new RtItemType();
                SERtItem s_rt = new SERtItem();
                s_rt.AliveDays = r_rt.aliveDays;
                // Each relation keeps its plan and unit id and name, FcUnitIdSpecified and
                // RelationType, so getTargetInfoType can send the same fields back.
                RtRelationType[] r_rts = r_rt.rtRelationList ?? new RtRelationType[0];
                SERtRelation[] s_rts = new SERtRelation[r_rts.Length];
                for (int j = 0; j < r_rts.Length; j++)
                {
                    s_rts[j] = new SERtRelation();
                    s_rts[j].FcPlanId = r_rts[j].fcPlanId;
                    s_rts[j].FcPlanName = r_rts[j].fcPlanName;
                    s_rts[j].FcUnitId = r_rts[j].fcUnitId;
                    s_rts[j].FcUnitIdSpecified = r_rts[j].fcUnitIdSpecified;
                    s_rts[j].FcUnitName = r_rts[j].fcUnitName;
                    s_rts[j].RelationType = r_rts[j].relationType;
                }
                s_rt.RtRelation = s_rts;
                seTargetInfoType[i].RtItem = s_rt;
                seTargetInfoType[i].TargetType = targetInfoType[i].type;
                // People ids are assigned without per-element conversion, unlike the keyword and
                // relation lists.
                VtItemType r_vt = targetInfoType[i].vtItem ?? new VtItemType();
                SEVtItem s_vt = new SEVtItem();
                s_vt.RelatedPeopleIds = r_vt.relatedPeopleIds;
                s_vt.UnRelatePeopleIds = r_vt.unRelatePeopleIds;
                seTargetInfoType[i].VtItem = s_vt;
            }
            return seTargetInfoType;
        }

        /// <summary>
        /// Converts each unit's per-site prices and per-trade prices into SESitePrice and
        /// SETradePrice arrays of the same length and order, alongside UnitID.
        /// </summary>
        private SETradeSitePrice[] getSETradeSitePrice(TradeSitePriceType[] tradeSitePriceType)
        {
            if (tradeSitePriceType == null)
                return null;
            SETradeSitePrice[] seTradeSitePriceType = new SETradeSitePrice[tradeSitePriceType.Length];
            for (int i = 0; i < tradeSitePriceType.Length; i++)
            {
                seTradeSitePriceType[i] = new SETradeSitePrice();
                seTradeSitePriceType[i].UnitID = tradeSitePriceType[i].groupId;
                // Neither price list has a null fallback; a unit missing either one throws on the
                // Length read.
                SitePriceType[] r_sitePriceType = tradeSitePriceType[i].sitePriceList;
                SESitePrice[] s_sitePriceType = new SESitePrice[r_sitePriceType.Length];
                for (int j = 0; j < r_sitePriceType.Length; j++)
                {
                    s_sitePriceType[j] = new SESitePrice();
                    s_sitePriceType[j].Price = r_sitePriceType[j].price;
                    s_sitePriceType[j].Site = r_sitePriceType[j].site;
                }
                seTradeSitePriceType[i].SitePrice = s_sitePriceType;
                TradePriceType[] r_tradePriceType = tradeSitePriceType[i].tradePriceList;
                SETradePrice[] s_tradePriceType = new SETradePrice[r_tradePriceType.Length];
                for (int j = 0; j < r_tradePriceType.Length; j++)
                {
                    s_tradePriceType[j] = new SETradePrice();
                    s_tradePriceType[j].Price = r_tradePriceType[j].price;
                    s_tradePriceType[j].TradeId = r_tradePriceType[j].tradeId;
                }
                seTradeSitePriceType[i].TradePrice = s_tradePriceType;
            }
            return seTradeSitePriceType;
        }

        /// <summary>
        /// Reverse of getSERegionConfigType for a single config. regionList always has one
        /// RegionItemType per SERegionItem, so an empty SeRegionItem sends an empty list rather
        /// than none. A null SeRegionItem throws NullReferenceException.
        /// </summary>
        private RegionConfigType getRegionConfigType(SERegionConfig seRegionConfigType)
        {
            if (seRegionConfigType == null)
                return null;
            RegionConfigType regionConfigType = new RegionConfigType();

            regionConfigType.allRegion = seRegionConfigType.AllRegion;
            regionConfigType.groupId = seRegionConfigType.UnitID;
            SERegionItem[] s_regionItem = seRegionConfigType.SeRegionItem;
            RegionItemType[] r_regionType = new RegionItemType[s_regionItem.Length];
            for (int j = 0; j < s_regionItem.Length; j++)
            {
                r_regionType[j] = new RegionItemType();
                r_regionType[j].regionId = s_regionItem[j].RegionId;
                r_regionType[j].type = s_regionItem[j].Type;
            }
            regionConfigType.regionList = r_regionType;
            return regionConfigType;
        }

        /// <summary>
        /// Reverse of getSESiteUrlType for one unit: each SESiteUrlItem becomes a SiteUrlItemType
        /// with the same site and target URL, in order. The result is null for a null argument.
        /// </summary>
        private SiteUrlType getSiteUrlType(SESiteUrl seSiteUrl)
        {
            if (seSiteUrl == null)
                return null;
            SiteUrlType siteUrlType = new SiteUrlType();
            siteUrlType.groupId = seSiteUrl.UnitID;
            SESiteUrlItem[] s_siteUrl = seSiteUrl.SiteUrlItem;
            SiteUrlItemType[] r_siteUrl = new SiteUrlItemType[s_siteUrl.Length];
            for (int j = 0; j < s_siteUrl.Length; j++)
            {
                r_siteUrl[j] = new SiteUrlItemType();
                r_siteUrl[j].siteUrl = s_siteUrl[j].SiteUrl;
                r_siteUrl[j].targetUrl = s_siteUrl[j].TargetUrl;
            }
            siteUrlType.siteUrlList = r_siteUrl;
            return siteUrlType;
        }

        /// <summary>
        /// Reverse of getSETargetInfo. That mapper fills QtItem from the reply's ktItem, and here
        /// QtItem fills ktItem, so data read and written back keeps AliveDays and the keyword
        /// texts.
        /// </summary>
        private TargetInfoType getTargetInfoType(SETargetInfo seTargetInfo)
        {
            if (seTargetInfo == null)
                return null;
            TargetInfoType targetInfoType = new TargetInfoType();
            targetInfoType.groupId = seTargetInfo.UnitID;
            targetInfoType.type = seTargetInfo.TargetType;
            // A null QtItem throws here. Its words go without a pattern, as getSETargetInfo keeps
            // only their text; a null RtItem or VtItem is not sent.
            SEQtItem targetInfo = seTargetInfo.QtItem;
            KtItemType qtItem = new KtItemType();
            qtItem.aliveDays = targetInfo.AliveDays;
            // A null QtWordList sends a ktItem with zero words rather than omitting ktItem.
            string[] s_words = targetInfo.QtWordList ?? new string[0];
            qtItem.ktWordList = new KeywordType[s_words.Length];
            for (int j = 0; j < s_words.Length; j++)
            {
                qtItem.ktWordList[j] = new KeywordType();
                qtItem.ktWordList[j].keyword = s_words[j];
            }
            targetInfoType.ktItem = qtItem;
            if (seTargetInfo.RtItem != null)
            {
                RtItemType rtItem = new RtItemType();
                rtItem.aliveDays = seTargetInfo.RtItem.AliveDays;
                // A null RtRelation still sends rtItem, carrying aliveDays and an empty relation
                // list.
                SERtRelation[] s_rts = seTargetInfo.RtItem.RtRelation ?? new SERtRelation[0];
                rtItem.rtRelationList = new RtRelationType[s_rts.Length];
                for (int j = 0; j < s_rts.Length; j++)
                {
                    rtItem.rtRelationList[j] = new RtRelationType();
                    rtItem.rtRelationList[j].fcPlanId = s_rts[j].FcPlanId;
                    rtItem.rtRelationList[j].fcPlanName = s_rts[j].FcPlanName;
                    rtItem.rtRelationList[j].fcUnitId = s_rts[j].FcUnitId;
                    rtItem.rtRelationList[j].fcUnitIdSpecified = s_rts[j].FcUnitIdSpecified;
                    rtItem.rtRelationList[j].fcUnitName = s_rts[j].FcUnitName;
                    rtItem.rtRelationList[j].relationType = s_rts[j].RelationType;
                }
                targetInfoType.rtItem = rtItem;
            }
            if (seTargetInfo.VtItem != null)
            {
                VtItemType vtItem = new VtItemType();
                vtItem.relatedPeopleIds = seTargetInfo.VtItem.RelatedPeopleIds;
                vtItem.unRelatePeopleIds = seTargetInfo.VtItem.UnRelatePeopleIds;
                targetInfoType.vtItem = vtItem;
            }
            return targetInfoType;
        }

        /// <summary>
        /// Reverse of getSETradeSitePrice for one unit. Both price lists are always sent, even when
        /// empty, and a null argument gives null.
        /// </summary>
        private TradeSitePriceType getTradeSitePriceType(SETradeSitePrice seTradeSitePrice)
        {
            if (seTradeSitePrice == null)
                return null;
            TradeSitePriceType tradeSitePriceType = new TradeSitePriceType();
            tradeSitePriceType.groupId = seTradeSitePrice.UnitID;
            SESitePrice[] seSitePrices = seTradeSitePrice.SitePrice;
            SitePriceType[] sitePrices = new SitePriceType[seSitePrices.Length];
            for (int i = 0; i < seSitePrices.Length; i++)
            {
                sitePrices[i] = new SitePriceType();
                sitePrices[i].price = seSitePrices[i].Price;
                sitePrices[i].site = seSitePrices[i].Site;
            }
            tradeSitePriceType.sitePriceList = sitePrices;
            SETradePrice[] seTradePrices = seTradeSitePrice.TradePrice;
            // Trade prices are converted after site prices, so a null TradePrice throws only once
            // the site price list has already been built.
            TradePriceType[] tradePrices = new TradePriceType[seTradePrices.Length];
            for (int i = 0; i < seTradePrices.Length; i++)
            {
                tradePrices[i] = new TradePriceType();
                tradePrices[i].price = seTradePrices[i].Price;
                tradePrices[i].tradeId = seTradePrices[i].TradeId;
            }
            tradeSitePriceType.tradePriceList = tradePrices;
            return tradeSitePriceType;
        }
    }
}
