/*
 * Wraps two calls to the image segment endpoints of the Baidu V4 HTTP API and turns each JSON
 * reply into a BaiduV4Response through one shared JavaScriptSerializer. The constructor stores the
 * auth header once, and both calls use it. Fetching builds a bare string fragment of request
 * fields and passes it with the header to BaiduHTTPBase. Adding serializes a full request object
 * whose header TransToV4Header builds from the stored auth header.
 */
using System;
using System.Web;

using BaiduAPIV3.CampaignServiceV3;
using SEAPICommons.common.Entity.baiduV4;
using System.Web.Script.Serialization;
using SEAPICommons.commmon.Entity.baiduV4;
using SEAPICommons.common.Entity.baiduV4.ImageSegment;

namespace SEAPICommons.API.baiduV4
{
    public class ImageSegmentService : SEAPICommons.common.BaseService
    {
        /// <summary>
        /// This instance appears unused by the posts; it only serves ObjectToJson when building the
        /// fetch fragment.
        /// </summary>
        private BaiduHTTPBase util = new BaiduHTTPBase();
        private SEAPICommons.common.SEAuthHeader header = null;
        JavaScriptSerializer ser = new JavaScriptSerializer();

        public ImageSegmentService(SEAPICommons.common.SEAuthHeader header)
        {
            this.header = header;
            // Raising the limit keeps large replies from exceeding the serializer's default
            // maximum length, which would make Deserialize throw.
            ser.MaxJsonLength = int.MaxValue;
        }

        /// <summary>
        /// 根据图片样式ID批量获取图片样式信息
        /// </summary>
        /// <param name="segmentIds"></param>
        /// <returns></returns>
        public BaiduV4Response<SEAPICommons.commmon.Entity.baiduV4.SegmentType> GetImageSegment(long[] segmentIds)
        {
            log.Debug("getImageSegment Start--" + DateTime.Now.ToString());
            string api_url = host_baidu + "/ImageSegmentService/getImageSegment";
            // Fixed list of segment fields that every fetch asks for; a field left out here is not
            // requested.
            String[] reqFields = new string[] { "segmentId", "desc", "url", "segmentType", "segmentSign", "status", "auditStatus", "reasonText" };
            var segmentIdsStr = util.ObjectToJson(segmentIds);
            var segmentFieldsStr = util.ObjectToJson(reqFields);
            // The fragment has no enclosing braces: it is the text "segmentIds": followed by the
            // ids' JSON array, a comma, then "segmentFields": and the field array.
            string requestStr = "\"segmentIds\":" + segmentIdsStr + ",\"segmentFields\":" + segmentFieldsStr;
            // The header and fragment go to the constructor, so Post needs only the URL here,
            // unlike AddImageSegment, which passes the whole serialized request to Post.
            BaiduHTTPBase http = new BaiduHTTPBase(header, requestStr);
            string body = http.Post(api_url);

            return ser.Deserialize<BaiduV4Response<SEAPICommons.commmon.Entity.baiduV4.SegmentType>>(body);
        }

        /// <summary>
        /// 添加图片样式
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public BaiduV4Response<SEAPICommons.commmon.Entity.baiduV4.SegmentType> AddImageSegment(AddImageSegmentRequest request)
        {

            log.Debug("addImageSegment Start--" + DateTime.Now.ToString());
            string api_url = host_baidu + "/ImageSegmentService/addImageSegment";

            //Json请求接口部分
            BaiduV4Request<AddImageSegmentRequest> req = new BaiduV4Request<AddImageSegmentRequest>();
            req.body = request;
            // The V4 header is rebuilt on every call from the auth header stored at construction.
            req.header = TransToV4Header(header);

            BaiduHTTPBase http = new BaiduHTTPBase(header);
            string json = ser.Serialize(req);
            string body = http.Post(api_url, json);

            return ser.Deserialize<BaiduV4Response<SEAPICommons.commmon.Entity.baiduV4.SegmentType>>(body);

        }


        private SEAPICommons.common.Entity.baiduV4.RequestHeader TransToV4Header(SEAPICommons.common.SEAuthHeader sEAuthHeader)
        {
            SEAPICommons.common.Entity.baiduV4.RequestHeader header = new SEAPICommons.common.Entity.baiduV4.RequestHeader();
            header.username = sEAuthHeader.User;
            // The stored token is decoded through CryptoProvider.DesDecode only when the global
            // setting marks tokens as encrypted; otherwise it is copied unchanged, as are the
            // user, password and target.
            if (SEAPICommons.common.GlobalSetting.GetInstance().IsTokenEncrypted)
            {
                header.token = common.CryptoProvider.DesDecode(sEAuthHeader.Token);
            }
            else
            {
                header.token = sEAuthHeader.Token;
            }
            header.password = sEAuthHeader.Password;
            header.target = sEAuthHeader.Target;
            return header;
        }
    }
}
