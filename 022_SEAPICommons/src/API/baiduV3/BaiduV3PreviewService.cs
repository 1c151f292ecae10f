/*
 * Fetches search result previews for keywords from the Baidu V3 rank service. It copies the
 * response header, its failures and the preview entries into the SE-side ResHeader_preview type.
 * The constructor builds the auth header once, and GetService copies it into a new RankService
 * proxy for each call.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV3;
using BaiduAPIV3;
using BaiduAPIV3.RankServiceV3;


namespace SEAPICommons.API.baiduV3
{
    public class BaiduV3PreviewService : BaseService
    {
        private AuthHeader header = null;
        public BaiduV3PreviewService(SEAuthHeader seheader)
        {
            header = buildBaiduHeader(seheader);
        }
        /// <summary>
        /// Unlike the folder and KR services, this one puts the token into the header as given,
        /// with no DES decoding. User name and password win over the developer token when both are
        /// non-empty.
        /// </summary>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader header = new AuthHeader();
            header.token = seheader.Token;
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                header.username = seheader.User;
                header.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                header.accessToken = seheader.DeveloperToken;
            }
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }
        private RankService GetService()
        {
            RankService service = new RankService();
            service.AuthHeaderValue = GetCopyWithEncryptedToken(header);
            return service;
        }
        /// <summary>
        /// Copies every field into a new header; null gives null.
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
        /// device, region, page, display and enableSEO go to the proxy unchanged, followed by a
        /// literal true. If the response header is missing, an empty ResHeader_preview is returned
        /// and an Error line is logged. Preview data is copied only when a header is present.
        /// </summary>
        public ResHeader_preview GetPreview(string[] keywords, int device, int region, int page, int display, int enableSEO)
        {
            RankService service = GetService();
            ResHeader_preview resHper = new ResHeader_preview();
            PreviewInfo[] previewInfo = service.getPreview(keywords, device, region, page, display, enableSEO,true);
            ResHeader rh = service.ResHeaderValue;
            // Keywords are joined with a trailing comma, so ["a","b"] gives "a,b,". The text is
            // used only in log lines.
            string keyStr = string.Empty;
            if (keywords != null && keywords.Length != 0)
            {
                foreach (string tmpKey in keywords)
                {
                    keyStr += tmpKey + ",";
                }
            }
            // Request parameters are logged at Debug on every call, before the header is checked.
            BaseService.log.Debug(string.Format("rh==null|keywords:{0}\tdevice={1}\tregion={2}\tpage={3}\tdisplay={4}\tenableSeo={5}", keyStr, device, region, page, display, enableSEO));
            if (rh != null)
            {
                resHper.Desc = rh.desc;
                resHper.Oprs = rh.oprs;
                resHper.OprsSpecified = rh.oprsSpecified;
                resHper.Oprtime = rh.oprtime;
                resHper.OprtimeSpecified = rh.oprtimeSpecified;
                resHper.Quota = rh.quota;
                resHper.QuotaSpecified = rh.quotaSpecified;
                resHper.Rquota = rh.rquota;
                resHper.RquotaSpecified = rh.rquotaSpecified;
                resHper.Status = rh.status;
                // Failures are copied only when present, so Failures stays unset for a response
                // without them. Each code is cast to int.
                if (rh.failures != null && rh.failures.Length != 0)
                {
                    Failure_preview[] failures_ps = new Failure_preview[rh.failures.Length];
                    // i holds the length once while j walks from 0 to i-1.
                    for (Int32 i = rh.failures.Length, j = 0; j < i; j++)
                    {
                        Failure_preview failure_ps = new Failure_preview();
                        failure_ps.Code = (int)rh.failures[j].code;
                        failure_ps.Content = rh.failures[j].content;
                        failure_ps.Message = rh.failures[j].message;
                        failure_ps.Position = rh.failures[j].position;
                        failures_ps[j] = failure_ps;
                    }
                    resHper.Failures = failures_ps;
                }
                // Each preview keeps its keyword and data pair, with none filtered out; a null or
                // empty reply leaves Infos unset.
                if (previewInfo != null && previewInfo.Length != 0)
                {
                    Info_preview[] infos = new Info_preview[previewInfo.Length];
                    for (Int32 i = previewInfo.Length, j = 0; j < i; j++)
                    {
                        Info_preview info = new Info_preview();
                        info.Data = previewInfo[j].data;
                        info.Keyword = previewInfo[j].keyword;
                        infos[j] = info;
                    }
                    resHper.Infos = infos;
                }
            }
            else
            {
                BaseService.log.Error(string.Format("rh==null|keywords:{0}\tdevice={1}\tregion={2}\tpage={3}\tdisplay={4}\tenableSeo={5}", keyStr, device, region, page, display, enableSEO));
            }

            return resHper;
        }
    }
}
