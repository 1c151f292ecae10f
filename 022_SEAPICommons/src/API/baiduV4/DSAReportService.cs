/*
 * Fetches DSA report data from Baidu at two levels, creative and product. Each public method wraps
 * its typed request with a V4 header built from the account credentials and serializes it. It then
 * strips one device setting from the JSON, posts it to a DSAReportService endpoint and
 * deserializes the reply into a typed response. The service root comes from the SEAPI.BaiduDsaHost
 * app setting, with a built-in default when that key is absent.
 */
using System;
using System.Web.Script.Serialization;

using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV4;

namespace SEAPICommons.API.baiduV4
{
    public class DSAReportService : BaseService
    {
        #region Properties
        private BaiduHTTPBase util = new BaiduHTTPBase();
        private SEAuthHeader header = null;
        /// <summary>
        /// The ?? fallback applies only when the key is missing. An empty value yields just
        /// "/DSAReportService" as the root.
        /// </summary>
        private string baseurl = (System.Configuration.ConfigurationManager.AppSettings["SEAPI.BaiduDsaHost"] ?? "https://api.baidu.com/json/ao/v1") + "/DSAReportService";
        private JavaScriptSerializer ser = new JavaScriptSerializer();
        #endregion

        #region Constructors
        public DSAReportService(SEAuthHeader header)
        {
            this.header = header;
            // Raising the limit lets large report replies deserialize instead of hitting
            // JavaScriptSerializer's default cap.
            this.ser.MaxJsonLength = int.MaxValue;
        }
        #endregion

        #region Method - Public

        /// <summary>
        /// 拉取自定义创意层级效果数据报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BaiduV4Response<SEAPICommons.common.Entity.baiduV4.DSAReportService.CreativeReportType> GetCreativeDetailReport(SEAPICommons.common.Entity.baiduV4.DSAReportService.GetCreativeDetailReportRequest request)
        {
            log.Debug("GetCreativeDetailReport Start--" + DateTime.Now.ToString());
            string reqUrl = baseurl + "/getCreativeDetailReport";
            var drequest = new BaiduV4Request<SEAPICommons.common.Entity.baiduV4.DSAReportService.GetCreativeDetailReportRequest>();
            drequest.body = request;
            drequest.header = this.TransToV4Header(this.header);
            // This per-call instance, built from the header, hides the util field.
            BaiduHTTPBase util = new BaiduHTTPBase(this.header);
            string json = ser.Serialize(drequest);
            // Removes the exact text ,"device":3 from the JSON, so {"a":1,"device":3} becomes
            // {"a":1} and the request goes out with no device field. Because of the leading comma,
            // this only matches when device is not the first property.
            json = json.Replace(",\"device\":3", "");
            var response = util.Post(reqUrl, json);
            log.Debug("GetCreativeDetailReport End--" + DateTime.Now.ToString());
            return ser.Deserialize<BaiduV4Response<SEAPICommons.common.Entity.baiduV4.DSAReportService.CreativeReportType>>(response);
        }

        /// <summary>
        /// 拉取商品层级效果数据报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BaiduV4Response<SEAPICommons.common.Entity.baiduV4.DSAReportService.ProductReportType> GetProductDetailReport(SEAPICommons.common.Entity.baiduV4.DSAReportService.GetProductReportDetailRequest request)
        {
            log.Debug("GetProductDetailReport Start--" + DateTime.Now.ToString());
            string reqUrl = baseurl + "/getProductDetailReport";
            var drequest = new BaiduV4Request<SEAPICommons.common.Entity.baiduV4.DSAReportService.GetProductReportDetailRequest>();
            drequest.body = request;
            drequest.header = this.TransToV4Header(this.header);
            BaiduHTTPBase util = new BaiduHTTPBase(this.header);
            string json = ser.Serialize(drequest);
            // Same device stripping as in GetCreativeDetailReport.
            json = json.Replace(",\"device\":3", "");
            var response = util.Post(reqUrl, json);
            log.Debug("GetProductDetailReport End--" + DateTime.Now.ToString());
            return ser.Deserialize<BaiduV4Response<SEAPICommons.common.Entity.baiduV4.DSAReportService.ProductReportType>>(response);
        }


        #endregion

        #region Method - Private

        private RequestHeader TransToV4Header(SEAuthHeader sEAuthHeader)
        {
            RequestHeader dd = new RequestHeader();
            dd.username = sEAuthHeader.User;

            // When the global setting marks tokens as stored encrypted, the token is passed
            // through CryptoProvider.DesDecode before sending. Otherwise it is copied as is, like
            // the user, password and target.
            if (SEAPICommons.common.GlobalSetting.GetInstance().IsTokenEncrypted)
            {
                dd.token = CryptoProvider.DesDecode(sEAuthHeader.Token);
            }
            else
            {
                dd.token = sEAuthHeader.Token ;
            }
            dd.password = sEAuthHeader.Password;
            dd.target = sEAuthHeader.Target;

            return dd;
        }
        
        #endregion
    }
}
