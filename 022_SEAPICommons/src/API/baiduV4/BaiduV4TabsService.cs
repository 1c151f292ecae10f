/*
 * Calls Baidu V4 tab and asynchronous keyword services over HTTP POST and turns their JSON replies
 * into tab arrays or OperResult objects. Every call sends the auth header given to the constructor
 * and reads the reply's "header" object first, because its status decides whether a body is
 * deserialized at all. GetTabs goes through getResponseObj, while updateKeywordPriceByTabs and
 * getTaskDataList build a typed BaiduV4Request and parse the reply inline with the shared
 * serializer. A key-to-tab-id dictionary is kept as an instance cache that adjusttabsMap fills and
 * ClearCache empties.
 */
using BaiduAPIV3.KRServiceV3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.API.baiduV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Entity.baiduV4;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using ICSharpCode.SharpZipLib.GZip;

namespace SEAPICommons.API.baiduV4
{
    public class BaiduV4TabsService : BaseService, ITabsService
    {

        /// <summary>
        /// Auth header from the constructor, sent with every request and converted to V4 form for
        /// the typed requests.
        /// </summary>
        private SEAuthHeader header = null;
        
        private IAPIInfoService apiInfoService = null;
        
        /// <summary>
        /// Cache of built keys to tab ids; it lives as long as this instance unless cleared or
        /// replaced.
        /// </summary>
        private Dictionary<string, int> _tabsMap = new Dictionary<string, int>();
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Shared serializer; its length limit is raised in the constructor so large replies do not
        /// exceed the default maximum.
        /// </summary>
        private JavaScriptSerializer ser = new JavaScriptSerializer();
        public BaiduV4TabsService(SEAuthHeader seheader)
            : base()
        {
            header = seheader;
            apiInfoService = new BaiduV3APIInfoService();
            ser.MaxJsonLength = Int32.MaxValue;
        }
        public void ClearCache()
        {
            // Empties whichever dictionary is current, including one assigned through tabsMap.
            _tabsMap.Clear();
        }
        /// <summary>
        /// 获取或设置物料与Key之间的映射.
        /// 即:Map(映射)中的Key值.
        /// TabId +'_'+物料名称(全角转半角,并且全部小写).
        /// </summary>
        public Dictionary<string, int> tabsMap
        {
            get { return _tabsMap; }
            set { _tabsMap = value; }
        }
        /// <summary>
        /// Returns null when the reply has no body, and otherwise the data array as deserialized.
        /// </summary>
        public SETabs[] GetTabs(int idType, string fields)
        {
            string endpoint = BaseService.host_baidu + "/TabService/getTabs";
            // Only the idType property fragment is built here; the request body is assembled from
            // it by BaiduHTTPBase.
            string Fstr = "\"idType\":" + idType.ToString();

            BaiduV4JsonTabs jsonResult = getResponseObj(endpoint, Fstr);
            // This local is the response header and hides the auth header field within this
            // method.
            ResHeader header = jsonResult.Header;
            string s = "[Baidu.GetTabs] - status=" + header.status + ", desc=" + header.desc + ", quota=" + header.quota + ", rquota=" + header.rquota;
            if (header.status == 0)
            {
                BaseService.log.Debug(s);
            }
            else
            {
                BaseService.log.Debug(s);
            }
            SETabs[] tabs = null;
            if (jsonResult.Body != null)
            {
                tabs = jsonResult.Body.data;
            }
            return tabs;
        }
        /// <summary>
        /// Status 3 yields an object that carries only the header, so callers must check Body for
        /// null; any other status is deserialized in full.
        /// </summary>
        private BaiduV4JsonTabs getResponseObj(string url, string body)
        {
            BaiduV4JsonTabs jsonResult = null;
            BaiduHTTPBase httpBase = new BaiduHTTPBase(header, body);
            // Post runs before the try, so a failed request propagates without the logging below.
            string responseJson = httpBase.Post(url);
            
            try
            {
                BaseService.log.Debug("BaiduV4--response--" + responseJson);
                JavaScriptSerializer ser = new JavaScriptSerializer();
                ser.MaxJsonLength = Int32.MaxValue;
                JObject jresponse = (JObject)JsonConvert.DeserializeObject(responseJson);
                // The header is read on its own first, so the status is known before the full
                // reply shape is trusted.
                ResHeader resHeader = ser.Deserialize<ResHeader>(jresponse["header"].ToString());
                if (resHeader.status != 3)
                {
                    jsonResult = ser.Deserialize<BaiduV4JsonTabs>(responseJson);
                }
                else
                {
                    jsonResult = new BaiduV4JsonTabs();
                    jsonResult.Header = resHeader;
                }
                if (resHeader.status != 0)
                    BaseService.log.Debug(responseJson);


            }
            catch (Exception ex)
            {
                BaseService.log.Error(responseJson);
                BaseService.log.Error(ex.Message, ex);
                // Logs the raw reply and the error, then passes the exception on to the caller.
                throw ex;
            }

            return jsonResult;
        }

        /// <summary>
        /// Copies code, content, message and position field for field; null or empty input gives
        /// null rather than an empty array.
        /// </summary>
        private Failure[] Convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure == null || jsonFailure.Length <= 0)
                return null;

            List<Failure> failureList = new List<Failure>();
            foreach (JsonFailure json in jsonFailure)
            {
                Failure failure = new Failure();
                failure.code = json.code;
                failure.content = json.content;
                failure.message = json.message;
                failure.position = json.position;
                failureList.Add(failure);
            }
            return failureList.ToArray();
        }
        /**
         * 调整物料列表.
         * 用于处理物料转半角,处理重复.
         */
        private void adjusttabsMap(SETabs[] tabs)
        {
            if (tabs == null) return;
            foreach (SETabs tb in tabs)
            {
                // Skips ids of zero or below and keys already present, so the first tab seen for a
                // key keeps it.
                if (!_tabsMap.ContainsKey(this.buildKey(tb.TabId, tb.TabName)) && tb.TabId > 0)
                {
                    _tabsMap.Add(this.buildKey(tb.TabId, tb.TabName), tb.TabId);
                }
            }
        }
        private string buildKey(long tabId, string tabName)
        {
            // For id 12 and name " ABC ", the name becomes "abc" before ToDBC, and the key is
            // "12_" plus ToDBC's result; a null name throws on ToLower.
            return tabId.ToString() + "_" + StringUtil.ToDBC(tabName.ToLower().Trim());
        }

        public SETabs[] GetTabs(int idType)
        {
            // Passes an empty fields string; the result is the same as calling the two-argument
            // overload.
            return GetTabs(idType, "");
        }

        public OperResult updateKeywordPriceByTabs(AsyncUpdateWordRequest request)
        {
            OperResult _result = new OperResult();

            string endpoint = BaseService.host_baidu + "/KeywordAsyncService/updateKeyword";
            var req = new BaiduV4Request<AsyncUpdateWordRequest>();
            req.body = request;
            req.header = this.TransToV4Header(header);
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header);
            // Serializes the whole request envelope, body plus V4 header, with the shared
            // serializer.
            string jsondata = httpbase.Post(endpoint, ser.Serialize(req));
            JObject jresponse = (JObject)JsonConvert.DeserializeObject(jsondata);
            ResHeader resHeader = ser.Deserialize<ResHeader>(jresponse["header"].ToString());
            BaiduV4JsonTabsBid jsonResult = null;
            // Statuses 2 and 3 take the failure path and leave Obj unset; every other status is
            // deserialized and its body data becomes Obj.
            if (resHeader.status != 2 && resHeader.status != 3)
            {
                jsonResult = (BaiduV4JsonTabsBid)ser.Deserialize(jsondata, typeof(BaiduV4JsonTabsBid));
                _result.Rquota = resHeader.rquota;
                // The raw numeric status is cast straight to AGSTATUS, so the enum values must
                // match the service's status codes.
                _result.Code = (AGSTATUS)resHeader.status;
                _result.Svalue = string.Empty;
                _result.Message = resHeader.desc;
                _result.Obj = jsonResult.Body.data;
            }
            else
            {
                _result.Rquota = resHeader.rquota;
                _result.Code = (AGSTATUS)resHeader.status;
                _result.Svalue = string.Empty;
                _result.Message = resHeader.desc;
                // Each header failure adds one OperFailure, whose message comes from
                // GetErrorMessge looked up by code.
                foreach (Failure resFailure in resHeader.failures)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureCode = resFailure.code;
                    failure.FailureMessage = this.GetErrorMessge(resFailure.code.ToString());
                    _result.FailureCollection.Add(failure);
                }
            }
            return _result;
        }


        public OperResult getTaskDataList(AsyncGetTaskDataRequest request)
        {
            OperResult _result = new OperResult();

            string endpoint = BaseService.host_baidu + "/AsyncKeywordService/getTaskDetailList";
            var req = new BaiduV4Request<AsyncGetTaskDataRequest>();
            req.body = request;
            req.header = this.TransToV4Header(header);
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header);
            string jsondata = httpbase.Post(endpoint, ser.Serialize(req));
            JObject jresponse = (JObject)JsonConvert.DeserializeObject(jsondata);
            ResHeader resHeader = ser.Deserialize<ResHeader>(jresponse["header"].ToString());
            BaiduV4JsonTabsBidResult jsonResult = null;
            // Unlike the update call, only status 3 skips the body here, and no failures are
            // collected.
            if (resHeader.status != 3)
            {
                jsonResult = (BaiduV4JsonTabsBidResult)ser.Deserialize(jsondata, typeof(BaiduV4JsonTabsBidResult));
                _result.Rquota = resHeader.rquota;
                _result.Code = (AGSTATUS)resHeader.status;
                _result.Svalue = string.Empty;
                _result.Message = resHeader.desc;
                _result.Obj = jsonResult.Body.data;
            }
            else
            {
                _result.Rquota = resHeader.rquota;
                _result.Code = (AGSTATUS)resHeader.status;
                _result.Svalue = string.Empty;
                _result.Message = resHeader.desc;
            }
            return _result;
        }
    }
}
