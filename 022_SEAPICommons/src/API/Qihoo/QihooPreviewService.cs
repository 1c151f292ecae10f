/*
 * Fetches a live search-result preview by posting one query and a region to
 * /tool/realTimeQueryResult under host_qihoo, signed with system parameters built from the auth
 * header given to the constructor. GetPreview wraps the raw reply text in an SEPreviewResult,
 * without parsing it, and keys it by that query.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;

namespace SEAPICommons.API.qihoo
{
    public class QihooPreviewService : QihooBaseService, IPreviewService
    {
        SEAuthHeader _seheader = null;
        IAPIInfoService apiInfoService = null;

        public QihooPreviewService(SEAuthHeader header)
        {
            _seheader = header;
            apiInfoService = new QihooAPIInfoService();
        }

        /// <summary>
        /// Returns the reply body exactly as HTTPBase.Post gives it; neither this method nor
        /// GetPreview looks at ResultCode.
        /// </summary>
        private string GetResponseXML_realTimeQueryResult(string queryInfo, string region)
        {
            HTTPBase httphelper = new HTTPBase();
            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            string url = host_qihoo + "/tool/realTimeQueryResult";
            Dictionary<string, string> postParms = new Dictionary<string, string>();
            postParms.Add("queryInfo", queryInfo);
            postParms.Add("region", region);

            httphelper.SystemParams = GetSystemParams_Qihoo(_seheader);
            return httphelper.Post(url, postParms);
        }

        #region IPreviewService 成员
        /// <summary>
        /// Only querys[0] is sent, so the returned dictionary holds exactly one entry. A null or
        /// empty array fails on querys[0] before any request is made.
        /// </summary>
        public Dictionary<string, SEPreviewResult> GetPreview(string[] querys, int page, string region)
        {
            Dictionary<string, SEPreviewResult> dic = new Dictionary<string, SEPreviewResult>();
            string responseXML_realTimeQueryResult = GetResponseXML_realTimeQueryResult(querys[0], region);
            log.Debug(String.Format("too_realTimeQueryResult_response:{0}", responseXML_realTimeQueryResult));
            SEPreviewResult pre = new SEPreviewResult();
            pre.QueryInfo = querys[0];
            // ResultText keeps the whole unparsed reply, so callers must read the response format
            // themselves.
            pre.ResultText = responseXML_realTimeQueryResult;
            dic.Add(querys[0], pre);
            return dic;
        }
        #endregion
    }
}
