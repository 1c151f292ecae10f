/*
 * Fetches, for a set of ad group ids, their bindings to image segments from the Baidu V4 API. The
 * ids and a fixed list of requested fields are turned into a JSON body fragment. That fragment is
 * posted with the account header, and the reply is deserialized into a typed response.
 */
using System;
using System.Web.Script.Serialization;

using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV4;

namespace SEAPICommons.API.baiduV4
{
    public class AdgroupImageSegmentBindService : BaseService
    {
        #region Properties
        private BaiduHTTPBase util = new BaiduHTTPBase();
        private SEAuthHeader header = null;
        private JavaScriptSerializer ser = new JavaScriptSerializer();
        #endregion

        #region Constructors
        public AdgroupImageSegmentBindService(SEAuthHeader header)
        {
            this.header = header;
            // Raising the limit to int.MaxValue lets JavaScriptSerializer read replies longer than
            // its default 2,097,152-character cap instead of throwing.
            this.ser.MaxJsonLength = int.MaxValue;
        }
        #endregion

        #region Method - Public
        /// <summary>
        /// 获取推广组与人群绑定结构
        /// </summary>
        /// <param name="adgroupIds"></param>
        /// <returns></returns>
        public BaiduV4Response<AdgroupBindSegmentType> GetAdgroupImageSegmentBind(long[] adgroupIds)
        {
            log.Debug("getAdgroupImageSegmentBind Start--" + DateTime.Now.ToString());

            string reqUrl = host_baidu + "/AdgroupImageSegmentBindService/getAdgroupImageSegmentBind";

            string[] fields = { "bindId", "segmentId", "adgroupId", "desc", "url", "segmentType", "segmentSign", "segmentStatus", "auditStatus", "reasonText"};

            string jsonIds = util.ObjectToJson(adgroupIds);
            string jsonFields = util.ObjectToJson(fields); ;
            // The body is a bare list of properties with no enclosing braces. For example, ids
            // {1,2} give "adgroupIds":[1,2],"fields":[...]. It is handed to the BaiduHTTPBase
            // constructor together with the header, instead of being passed to Post as a full
            // request.
            string body = "\"adgroupIds\":" + jsonIds + ",\"fields\":" + jsonFields;
            
            BaiduHTTPBase httpUtil = new BaiduHTTPBase(this.header, body);
            string response = httpUtil.Post(reqUrl);
            return ser.Deserialize<BaiduV4Response<AdgroupBindSegmentType>>(response);
        }
        #endregion
    }
}
