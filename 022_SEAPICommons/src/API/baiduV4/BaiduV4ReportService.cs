/*
 * Wraps the ReportService endpoints of a Baidu HTTP JSON API. It covers three real-time reports
 * (plain data, search queries, keyword and creative pairs) and the professional report flow:
 * request a report id, poll its state, then fetch its file path. Every call follows the same path.
 * It copies the caller's request into the service request type, serializes it into a named JSON
 * fragment, and posts it with the auth header held since construction. It then parses the reply
 * with Json.NET, binds the reply header with JavaScriptSerializer, and returns an OperResult.
 * GetSearchWordsReportFileURL chains the report calls in the order they must run: id, then
 * repeated state checks, then file URL.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System.Security.Cryptography;
using log4net;
using System.Web.UI;
using System.Threading;
using BaiduAPIV3;
using BaiduAPIV3.ReportServiceV3;
using SEAPICommons.API;
using Newtonsoft.Json;
using SEAPICommons.API.baiduV3;
using Newtonsoft.Json.Linq;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.common.Interface.baiduV3;
using System.Net.NetworkInformation;
using System.IO.Compression;

namespace SEAPICommons.API.baiduV4
{
    /// <summary>
    /// Service object bound to one account header; each public method makes its own HTTP request
    /// and builds a fresh OperResult, so calls share only the header, the error lookup service and
    /// the serializer helper.
    /// </summary>
    public class BaiduV4ReportService : BaseService, IReportServiceV3, IReportService
    {
        /// <summary>
        /// Auth header given to the constructor and passed into every per-call BaiduHTTPBase; it is
        /// never replaced after construction.
        /// </summary>
        private SEAuthHeader header = null;

        /// <summary>
        /// Maps a failure code, passed as a string, to the message text stored in
        /// OperFailure.FailureMessage by most methods here.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Instance built without header or payload; in this class it is only used for
        /// ObjectToJson, while each request is posted through a separate instance built with header
        /// and payload.
        /// </summary>
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaiduV4ReportService(SEAuthHeader seheader)
        {
            // The header is stored as given; nothing here checks it for null, so a null header
            // only surfaces when a request is built.
            header = seheader;
            apiInfoService = new BaiduV3APIInfoService();
        }
        #endregion
        #region 获得实时数据
        /// <summary>
        /// 获得实时数据
        /// </summary>
        /// <param name="RealTimeRequestTypes"></param>
        /// <returns></returns>
        public OperResult getRealTimeData(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            // Failures from the reply header are added to this result's FailureCollection as they
            // are read.
            OperResult operr = new OperResult();

            // The caller's V3 object is not serialized itself; its fields are copied one by one
            // into the RealTimeRequestType that is turned into JSON.
            RealTimeRequestType requestType = new RealTimeRequestType();
            requestType.performanceData = RealTimeRequestTypes.performanceData;
            requestType.order = RealTimeRequestTypes.order;
            requestType.startDate = RealTimeRequestTypes.startDate;
            requestType.endDate = RealTimeRequestTypes.endDate;
            requestType.levelOfDetails = RealTimeRequestTypes.levelOfDetails;
            requestType.reportType = RealTimeRequestTypes.reportType;
            requestType.statIds = RealTimeRequestTypes.statIds;
            requestType.statRange = RealTimeRequestTypes.statRange;
            requestType.unitOfTime = RealTimeRequestTypes.unitOfTime;
            requestType.number = RealTimeRequestTypes.number;
            requestType.device = RealTimeRequestTypes.device;

            // Each Specified flag is true only when the matching status field equals exactly 1; 0
            // or any other value leaves it false.
            requestType.deviceSpecified = (RealTimeRequestTypes.DeviceStatus == 1);
            requestType.levelOfDetailsSpecified = (RealTimeRequestTypes.LevelOfDetailsStatus == 1);
            requestType.numberSpecified = (RealTimeRequestTypes.NumberStatus == 1);
            requestType.orderSpecified = (RealTimeRequestTypes.OrderStatus == 1);
            requestType.statRangeSpecified = (RealTimeRequestTypes.StatRangeStatus == 1);
            requestType.unitOfTimeSpecified = (RealTimeRequestTypes.UnitOfTimeStatus == 1);

            // Attributes are copied only when the array has at least one entry; a null or empty
            // array leaves requestType.attributes unset rather than sending an empty list.
            if (RealTimeRequestTypes.attributes != null && RealTimeRequestTypes.attributes.Length > 0)
            {
                AttributeType[] attributes = new AttributeType[RealTimeRequestTypes.attributes.Length];
                for (int i = 0; i < RealTimeRequestTypes.attributes.Length; i++)
                {
                    attributes[i] = new AttributeType();
                    attributes[i].key = RealTimeRequestTypes.attributes[i].Key;
                    attributes[i].value = RealTimeRequestTypes.attributes[i].Value;
                }
                requestType.attributes = attributes;
            }

            // The method name is appended to the host_baidu prefix; the path segment must match
            // the service operation exactly.
            string reportinfourl = host_baidu + "/ReportService/getRealTimeData";
            string jsonObj = httpBase.ObjectToJson(requestType);

            // The payload is a bare key and value with no outer braces, for example
            // "realTimeRequestType":{...}; the key name tells the service which parameter the
            // object fills.
            string para = "\"realTimeRequestType\":" + jsonObj;
            // A new BaiduHTTPBase is built per call so the header and this payload travel
            // together; the field instance is not used for posting.
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(reportinfourl);

            // MaxJsonLength is raised to Int32.MaxValue because JavaScriptSerializer otherwise
            // rejects input above its default limit, and report data arrays can be large.
            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            // Json.NET parses the whole reply; if the text is not a JSON object the cast or the
            // header lookup below throws.
            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            // Assumes the response always has a header. A missing header throws here, and this
            // method has no try.
            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            // SelectToken returns null when body or data is missing, which is handled on the next
            // line instead of throwing.
            JToken dataToken = jobject.SelectToken("body.data");
            // A missing data token and an explicit JSON null both give a null array; otherwise the
            // token is written back to JSON text and bound with JavaScriptSerializer.
            RealTimeResultType[] dataobject = (dataToken == null || dataToken.Type == JTokenType.Null) ? null : jsonserial.Deserialize<RealTimeResultType[]>(dataToken.ToString());
            // Failures are joined as message(content) separated by "|"; two failures with messages
            // a and b and contents x and y give "a(x)|b(y)".
            string failuresStr = string.Empty;
            if (reservice.failures != null && reservice.failures.Length > 0)
            {
                foreach (Failure failure in reservice.failures)
                {
                    OperFailure operfailure = new OperFailure();
                    operfailure.FailureCode = failure.code;
                    // The code is kept as the number, while the message comes from the lookup
                    // service, not from the reply's own message text.
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";
                    operr.FailureCollection.Add(operfailure);
                }
            }

            // The log line carries status, desc, quota and remaining quota so a failed call can be
            // traced without the raw reply.
            string error = "[BaiduV3ReportService.getRealTimeData] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
            // Status 0 is logged at Debug and every other status at Error; the returned Code is
            // set from the same status below.
            if (reservice.status == 0) { log.Debug(error); }
            else { log.Error(error); }

            // Stays null when data is missing or empty, so callers see Obj as null rather than a
            // zero-length array.
            RealTimeResultTypeV3[] resultTypes = null;
            if (dataobject != null && dataobject.Length > 0)
            {
                resultTypes = new RealTimeResultTypeV3[dataobject.Length];
                for (int i = 0; i < dataobject.Length; i++)
                {
                    resultTypes[i] = new RealTimeResultTypeV3();
                    resultTypes[i].ID = dataobject[i].ID;
                    resultTypes[i].name = dataobject[i].name;
                    resultTypes[i].relatedId = dataobject[i].relatedId;
                    resultTypes[i].date = dataobject[i].date;
                    resultTypes[i].KPIs = dataobject[i].KPIs;
                }
            }

            // Message holds only the joined failures string, empty when there were none, not the
            // full log line.
            operr.Obj = resultTypes;
            operr.Rquota = reservice.rquota;
            // The numeric status is cast straight to AGSTATUS, so the enum's values must line up
            // with the service's status numbers.
            operr.Code = (AGSTATUS)reservice.status;
            operr.Message = failuresStr;

            return operr;
        }
        #endregion
        #region 获得实时查询数据
        /// <summary>
        /// 获取实时查询结果
        /// </summary>
        /// <param name="realTimeQueryRequestTypes"></param>
        /// <returns></returns>
        public OperResult getRealTimeQueryData(RealTimeQueryRequestTypeV3 realTimeQueryRequestTypes)
        {
            // Same request, post and parse steps as getRealTimeData, with the query request type
            // and query result type.
            OperResult operr = new OperResult();

            // Unlike getRealTimeData, neither order nor orderSpecified is set here, so both keep
            // the defaults of RealTimeQueryRequestType.
            RealTimeQueryRequestType requestType = new RealTimeQueryRequestType();
            requestType.performanceData = realTimeQueryRequestTypes.performanceData;
            requestType.startDate = realTimeQueryRequestTypes.startDate;
            requestType.endDate = realTimeQueryRequestTypes.endDate;
            requestType.levelOfDetails = realTimeQueryRequestTypes.levelOfDetails;

            // As in getRealTimeData, a flag is true only when its status field equals 1.
            requestType.levelOfDetailsSpecified = (realTimeQueryRequestTypes.LevelOfDetailsStatus == 1);
            requestType.deviceSpecified = (realTimeQueryRequestTypes.DeviceStatus == 1);
            requestType.numberSpecified = (realTimeQueryRequestTypes.NumberStatus == 1);
            requestType.statRangeSpecified = (realTimeQueryRequestTypes.StatRangeStatus == 1);
            requestType.unitOfTimeSpecified = (realTimeQueryRequestTypes.UnitOfTimeStatus == 1);

            // Only a non-empty attribute array is copied; null or empty sends none.
            if (realTimeQueryRequestTypes.attributes != null && realTimeQueryRequestTypes.attributes.Length > 0)
            {
                AttributeType[] attributes = new AttributeType[realTimeQueryRequestTypes.attributes.Length];
                for (int i = 0; i < realTimeQueryRequestTypes.attributes.Length; i++)
                {
                    attributes[i] = new AttributeType();
                    attributes[i].key = realTimeQueryRequestTypes.attributes[i].Key;
                    attributes[i].value = realTimeQueryRequestTypes.attributes[i].Value;
                }
                requestType.attributes = attributes;
            }

            requestType.reportType = realTimeQueryRequestTypes.reportType;
            requestType.statIds = realTimeQueryRequestTypes.statIds;
            requestType.statRange = realTimeQueryRequestTypes.statRange;
            requestType.unitOfTime = realTimeQueryRequestTypes.unitOfTime;
            requestType.number = realTimeQueryRequestTypes.number;
            requestType.device = realTimeQueryRequestTypes.device;

            string reportinfourl = host_baidu + "/ReportService/getRealTimeQueryData";
            string jsonObj = httpBase.ObjectToJson(requestType);

            // The payload key here is realTimeQueryRequestType; it must match the parameter name
            // the getRealTimeQueryData operation expects.
            string para = "\"realTimeQueryRequestType\":" + jsonObj;
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(reportinfourl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            // A reply that is not a JSON object makes this cast throw, and nothing in this method
            // catches it.
            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            JToken dataToken = jobject.SelectToken("body.data");
            // Missing data or a JSON null gives a null array and therefore a null Obj.
            RealTimeQueryResultType[] dataobject = (dataToken == null || dataToken.Type == JTokenType.Null) ? null : jsonserial.Deserialize<RealTimeQueryResultType[]>(dataToken.ToString());
            string failuresStr = string.Empty;
            if (reservice.failures != null && reservice.failures.Length > 0)
            {
                foreach (Failure failure in reservice.failures)
                {
                    OperFailure operfailure = new OperFailure();
                    operfailure.FailureCode = failure.code;
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";
                    operr.FailureCollection.Add(operfailure);
                }
            }

            string error = "[BaiduV3ReportService.getRealTimeQueryData] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
            // Status 0 goes to Debug, any other status to Error.
            if (reservice.status == 0) { log.Debug(error); }
            else { log.Error(error); }

            // Left null for missing or empty data.
            RealTimeQueryResultTypeV3[] resultTypes = null;
            if (dataobject != null && dataobject.Length > 0)
            {
                resultTypes = new RealTimeQueryResultTypeV3[dataobject.Length];
                for (int i = 0; i < dataobject.Length; i++)
                {
                    resultTypes[i] = new RealTimeQueryResultTypeV3();
                    // Query rows carry the query text and the keyword and creative ids it matched,
                    // plus date and KPIs.
                    resultTypes[i].query = dataobject[i].query;
                    resultTypes[i].keywordId = dataobject[i].keywordId;
                    resultTypes[i].creativeId = dataobject[i].creativeId;
                    resultTypes[i].queryInfo = dataobject[i].queryInfo;
                    resultTypes[i].date = dataobject[i].date;
                    resultTypes[i].KPIs = dataobject[i].KPIs;
                }
            }

            operr.Obj = resultTypes;
            operr.Rquota = reservice.rquota;
            // Code is the raw status cast to AGSTATUS and Message is only the joined failures.
            operr.Code = (AGSTATUS)reservice.status;
            operr.Message = failuresStr;

            return operr;
        }
        #endregion
        #region 获得实时配对数据
        /// <summary>
        /// Sends the same RealTimeRequestType as getRealTimeData, including order and all six
        /// Specified flags, but to the getRealTimePairData operation and under a different payload
        /// key.
        /// </summary>
        public OperResult getRealTimePair(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            OperResult operr = new OperResult();

            RealTimeRequestType requestType = new RealTimeRequestType();
            requestType.performanceData = RealTimeRequestTypes.performanceData;
            requestType.order = RealTimeRequestTypes.order;
            requestType.startDate = RealTimeRequestTypes.startDate;
            requestType.endDate = RealTimeRequestTypes.endDate;
            requestType.levelOfDetails = RealTimeRequestTypes.levelOfDetails;
            // Attributes are copied only when present and non-empty.
            if (RealTimeRequestTypes.attributes != null && RealTimeRequestTypes.attributes.Length > 0)
            {
                AttributeType[] attributes = new AttributeType[RealTimeRequestTypes.attributes.Length];
                for (int i = 0; i < RealTimeRequestTypes.attributes.Length; i++)
                {
                    attributes[i] = new AttributeType();
                    attributes[i].key = RealTimeRequestTypes.attributes[i].Key;
                    attributes[i].value = RealTimeRequestTypes.attributes[i].Value;
                }
                requestType.attributes = attributes;
            }
            requestType.reportType = RealTimeRequestTypes.reportType;
            requestType.statIds = RealTimeRequestTypes.statIds;
            requestType.statRange = RealTimeRequestTypes.statRange;
            requestType.unitOfTime = RealTimeRequestTypes.unitOfTime;
            requestType.number = RealTimeRequestTypes.number;
            requestType.device = RealTimeRequestTypes.device;
            requestType.deviceSpecified = (RealTimeRequestTypes.DeviceStatus == 1);
            requestType.levelOfDetailsSpecified = (RealTimeRequestTypes.LevelOfDetailsStatus == 1);
            requestType.numberSpecified = (RealTimeRequestTypes.NumberStatus == 1);
            requestType.orderSpecified = (RealTimeRequestTypes.OrderStatus == 1);
            requestType.statRangeSpecified = (RealTimeRequestTypes.StatRangeStatus == 1);
            requestType.unitOfTimeSpecified = (RealTimeRequestTypes.UnitOfTimeStatus == 1);
            // The operation name ends in Data while the method name does not; the URL string is
            // what selects the endpoint.
            string reportinfourl = host_baidu + "/ReportService/getRealTimePairData";
            string jsonObj = httpBase.ObjectToJson(requestType);

            // The key realTimePairRequestType is used even though the object is a
            // RealTimeRequestType; the key, not the class name, is what the service reads.
            string para = "\"realTimePairRequestType\":" + jsonObj;
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(reportinfourl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            JToken dataToken = jobject.SelectToken("body.data");
            // Missing data or a JSON null gives a null array.
            RealTimePairResultType[] dataobject = (dataToken == null || dataToken.Type == JTokenType.Null) ? null : jsonserial.Deserialize<RealTimePairResultType[]>(dataToken.ToString());
            string failuresStr = string.Empty;
            // Failures are collected into FailureCollection and a "|"-joined string as in the
            // other real-time methods.
            if (reservice.failures != null && reservice.failures.Length > 0)
            {
                foreach (Failure failure in reservice.failures)
                {
                    OperFailure operfailure = new OperFailure();
                    operfailure.FailureCode = failure.code;
                    operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                    failuresStr += failure.message + "(" + failure.content + ")";
                    operr.FailureCollection.Add(operfailure);
                }
            }

            string error = "[BaiduV3ReportService.getRealTimePair] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
            if (reservice.status == 0) { log.Debug(error); }
            else { log.Error(error); }

            // Null for missing or empty data; pair rows carry keyword id, creative id, pairInfo,
            // date and KPIs.
            RealTimePairResultTypeV3[] resultTypes = null;
            if (dataobject != null && dataobject.Length > 0)
            {
                resultTypes = new RealTimePairResultTypeV3[dataobject.Length];
                for (int i = 0; i < dataobject.Length; i++)
                {
                    resultTypes[i] = new RealTimePairResultTypeV3();
                    resultTypes[i].keywordId = dataobject[i].keywordId;
                    resultTypes[i].creativeId = dataobject[i].creativeId;
                    resultTypes[i].pairInfo = dataobject[i].pairInfo;
                    resultTypes[i].date = dataobject[i].date;
                    resultTypes[i].KPIs = dataobject[i].KPIs;
                }
            }
            operr.Obj = resultTypes;
            operr.Rquota = reservice.rquota;
            // Status is cast to AGSTATUS; Message is the joined failures string.
            operr.Code = (AGSTATUS)reservice.status;
            operr.Message = failuresStr;
            return operr;
        }
        #endregion
        /// <summary>
        /// Requests a professional report id with ReportType 6 and StatRange 2, taking unit of time
        /// and device from the caller; the id comes back in Svalue.
        /// </summary>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime, int device)
        {
            SEReport seReportRequestType = new SEReport();
            seReportRequestType.ReportType = 6;
            seReportRequestType.StartDate = startDate;
            seReportRequestType.EndDate = endDate;
            seReportRequestType.LevelOfDetails = levelOfDetails;
            seReportRequestType.StatRange = 2;
            seReportRequestType.UnitOfTime = unitOfTime;
            seReportRequestType.Platform = 1;
            // This overload asks for four metrics; the four-argument overload and
            // GetSearchWordsReportFileURL ask only for click and impression.
            seReportRequestType.PerformanceData = new string[] { "click", "impression", "cost", "ctr" };
            seReportRequestType.Attributes = null;
            seReportRequestType.Device = device;
            seReportRequestType.Format = 2;

            OperResult operResult = new OperResult();

            string geturl = host_baidu + "/ReportService/getProfessionalReportId";
            // The request is built by hand in buildReportRequestTypeToJson rather than by
            // serializing SEReport, so only the fields written there reach the service.
            string jsonreq = buildReportRequestTypeToJson(seReportRequestType);
            string para = "\"reportRequestType\":" + jsonreq;
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            // The post and the parsing below run before the try block, so their exceptions reach
            // the caller instead of the catch.
            string res = httpbase.Post(geturl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            string reportId;
            string failuresStr = string.Empty;

            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            // This is read before the try block. A response with no body, empty data or no
            // reportId leaves reportId empty, and the header's failures are still reported below.
            JToken reportIdToken = jobject.SelectToken("body.data[0].reportId");
            // JToken.ToString on a string value gives the raw text without quotes, so Svalue holds
            // the id as plain text.
            reportId = reportIdToken == null ? string.Empty : reportIdToken.ToString();

            // The try covers the failure loop, logging and result fields; only an exception there
            // leads to the fixed failure result in the catch.
            try
            {
                if (reservice.failures != null && reservice.failures.Length > 0)
                {
                    foreach (Failure failure in reservice.failures)
                    {
                        OperFailure operfailure = new OperFailure();
                        if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                        failuresStr += failure.message + "(" + failure.content + ")";
                        operfailure.FailureCode = failure.code;
                        operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        // FailureObj keeps the failure's content so a caller can see which item
                        // the failure was about.
                        operfailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operfailure);
                    }
                }

                string error = "[Baidu.GetProfessionalReportId] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
                if (reservice.status == 0) { log.Debug(error); }
                else { log.Error(error); }

                operResult.Rquota = reservice.rquota;
                operResult.Code = (AGSTATUS)reservice.status;
                // Svalue is the report id, or empty when the reply had none; callers that go on to
                // poll should check Code first.
                operResult.Svalue = reportId;
                // Unlike the real-time methods, Message here is the full log line, not just the
                // joined failures.
                operResult.Message = error;
            }
            catch (Exception ex)
            {
                // The catch discards any failures already added to nothing: it adds one more
                // OperFailure with a fixed message, sets Code to FAIL and empties Svalue, while
                // Rquota keeps whatever was set before the exception.
                string errorMsg = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                log.Error(errorMsg, ex);

                OperFailure operfailure = new OperFailure();
                operfailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operfailure);

                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }
            return operResult;
        }

        public OperResult DownloadReport(SEReport seReportRequestType, String filename)
        {

            return null;
        }
        /// <summary>
        /// Returns true and sets fileURL only after the report id, a finished state and the file
        /// path all come back with Code SUCESS; on any false return fileURL keeps the caller's
        /// value.
        /// </summary>
        public Boolean GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            // Fixed request: ReportType 6, StatRange 2, UnitOfTime 5, device 0, only click and
            // impression; only the dates and level of detail come from the caller.
            SEReport seReportRequestType = new SEReport();
            seReportRequestType.ReportType = 6;
            seReportRequestType.StartDate = startDate;
            seReportRequestType.EndDate = endDate;
            seReportRequestType.LevelOfDetails = levelOfDetails;
            seReportRequestType.StatRange = 2;
            seReportRequestType.UnitOfTime = 5;
            seReportRequestType.Platform = 1;
            seReportRequestType.PerformanceData = new string[] { "click", "impression" };
            seReportRequestType.Attributes = null;
            seReportRequestType.Device = 0;
            OperResult operResult = new OperResult();

            // Uses the SEReport overload, whose failure messages are the reply's own text rather
            // than the looked-up text.
            operResult = GetProfessionalReportId(seReportRequestType);
            // Stops before polling if the id request did not succeed; the report id is then not
            // used.
            if (operResult.Code != AGSTATUS.SUCESS) return false;

            string reportId = operResult.Svalue;

            // Starting status at 0 makes the loop run at least once; the loop compares against 3
            // as the state that ends polling.
            int status = 0;
            int loop = 0;
            // Polls at most 6 times, 30 seconds apart, so the thread can block for about 3
            // minutes. The loop ends early only when the state is 3. If the state never reaches 3,
            // the method returns false without asking for the file URL.
            while (status != 3 && loop < 6)
            {
                // The sleep comes before the first state check, so even a report that is already
                // ready costs 30 seconds.
                Thread.Sleep(30000);
                // Any failed state check ends the whole method with false, even if earlier checks
                // succeeded.
                operResult = GetReportState(reportId);
                if (operResult.Code != AGSTATUS.SUCESS) return false;
                // Ivalue holds the state read by GetReportState; it is narrowed from long to int
                // for the comparison.
                status = (int)operResult.Ivalue;
                loop++;
            }
            if (status != 3) return false;

            // The file URL is asked for only once, after the state has reached 3.
            operResult = GetReportFileUrl(reportId);
            if (operResult.Code != AGSTATUS.SUCESS) return false;

            fileURL = operResult.Svalue;

            return true;
        }
        /// <summary>
        /// Core report id request for a caller-built SEReport; the DateTime overloads build the
        /// same request in their own bodies instead of calling this one.
        /// </summary>
        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            OperResult operResult = new OperResult();

            string geturl = host_baidu + "/ReportService/getProfessionalReportId";
            string jsonreq = buildReportRequestTypeToJson(seReportRequestType);
            string para = "\"reportRequestType\":" + jsonreq;


            string reportId;
            string failuresStr = string.Empty;
            // The post and parsing below sit outside the try, so a network or parse exception
            // reaches the caller.
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(geturl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            // This is read outside the try. A missing body or an empty data array leaves reportId
            // empty, and the header's failures are still reported below.
            JToken reportIdToken = jobject.SelectToken("body.data[0].reportId");
            reportId = reportIdToken == null ? string.Empty : reportIdToken.ToString();

            try
            {
                if (reservice.failures != null && reservice.failures.Length > 0)
                {

                    foreach (Failure failure in reservice.failures)
                    {
                        OperFailure operfailure = new OperFailure();
                        if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                        failuresStr += failure.message + "(" + failure.content + ")";
                        operfailure.FailureCode = failure.code;
                        // This overload stores the reply's own failure message, while the other
                        // overloads store the text looked up by failure code.
                        operfailure.FailureMessage = failure.message;
                        operfailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operfailure);
                    }
                }

                string error = "[Baidu.GetProfessionalReportId] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
                if (reservice.status == 0) { log.Debug(error); }
                else { log.Error(error); }

                operResult.Rquota = reservice.rquota;
                // Code is the reply status cast to AGSTATUS; GetSearchWordsReportFileURL compares
                // it with AGSTATUS.SUCESS to decide whether to poll.
                operResult.Code = (AGSTATUS)reservice.status;
                // Empty when the reply had no body data or no reportId.
                operResult.Svalue = reportId;
                operResult.Message = error;
            }
            catch (Exception ex)
            {
                // Exceptions inside the try give Code FAIL, an emptied Svalue and a fixed message.
                string errorMsg = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                log.Error(errorMsg, ex);

                OperFailure operfailure = new OperFailure();
                operfailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operfailure);

                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }
            return operResult;
        }

        /// <summary>
        /// Same flow as the device overload but with device fixed at 0 and only click and
        /// impression requested.
        /// </summary>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {
            SEReport seReportRequestType = new SEReport();
            seReportRequestType.ReportType = 6;
            seReportRequestType.StartDate = startDate;
            seReportRequestType.EndDate = endDate;
            seReportRequestType.LevelOfDetails = levelOfDetails;
            seReportRequestType.StatRange = 2;
            seReportRequestType.UnitOfTime = unitOfTime;
            seReportRequestType.Platform = 1;
            seReportRequestType.PerformanceData = new string[] { "click", "impression" };
            seReportRequestType.Attributes = null;
            seReportRequestType.Device = 0;

            OperResult operResult = new OperResult();

            string geturl = host_baidu + "/ReportService/getProfessionalReportId";
            string jsonreq = buildReportRequestTypeToJson(seReportRequestType);
            string para = "\"reportRequestType\":" + jsonreq;

            string reportId;
            string failuresStr = string.Empty;
            // A fresh BaiduHTTPBase carries the header and the reportRequestType fragment for this
            // one post.
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(geturl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            // Parsing runs outside the try, so a reply that is not a JSON object throws to the
            // caller.
            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            // This is outside the try. Missing body data leaves reportId empty, and the header's
            // failures are still reported below.
            JToken reportIdToken = jobject.SelectToken("body.data[0].reportId");
            reportId = reportIdToken == null ? string.Empty : reportIdToken.ToString();

            try
            {
                if (reservice.failures != null && reservice.failures.Length > 0)
                {

                    foreach (Failure failure in reservice.failures)
                    {
                        OperFailure operfailure = new OperFailure();
                        if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                        failuresStr += failure.message + "(" + failure.content + ")";
                        operfailure.FailureCode = failure.code;
                        // Failure messages come from the lookup service by code.
                        operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operfailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operfailure);
                    }
                }

                string error = "[Baidu.GetProfessionalReportId] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
                if (reservice.status == 0) { log.Debug(error); }
                else { log.Error(error); }

                operResult.Rquota = reservice.rquota;
                operResult.Code = (AGSTATUS)reservice.status;
                // Svalue is the report id, empty when none was returned.
                operResult.Svalue = reportId;
                // Message is the whole log line, including status, quota and failures.
                operResult.Message = error;
            }
            catch (Exception ex)
            {
                string errorMsg = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                log.Error(errorMsg, ex);

                OperFailure operfailure = new OperFailure();
                operfailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operfailure);

                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }
            return operResult;
        }

        /// <summary>
        /// Fetches the download path of a finished report; callers should have seen the ready state
        /// from GetReportState before calling this.
        /// </summary>
        public OperResult GetReportFileUrl(string reportId)
        {
            OperResult operResult = new OperResult();
            string reportFilePath;
            string failuresStr = string.Empty;
            string geturl = host_baidu + "/ReportService/getReportFileUrl";

            // The id is placed as is between quotes in a bare key and value fragment, for example
            // "reportId":"<id>".
            string para = "\"reportId\":\"" + reportId + "\"";
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(geturl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            // The header must be present; reading it happens before the try, so a missing header
            // throws to the caller.
            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());
            // This is outside the try. A failed response with no body data leaves the path empty
            // and still returns the failures it carries.
            JToken reportFilePathToken = jobject.SelectToken("body.data[0].reportFilePath");
            reportFilePath = reportFilePathToken == null ? string.Empty : reportFilePathToken.ToString();

            try
            {
                // Failures are collected and joined as message(content) with "|" between them.
                if (reservice.failures != null && reservice.failures.Length > 0)
                {

                    foreach (Failure failure in reservice.failures)
                    {
                        OperFailure operfailure = new OperFailure();
                        if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                        failuresStr += failure.message + "(" + failure.content + ")";
                        operfailure.FailureCode = failure.code;
                        operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operfailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operfailure);
                    }
                }

                string error = "[Baidu.GetReportFileUrl] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
                if (reservice.status == 0) { log.Debug(error); }
                else { log.Error(error); }

                operResult.Rquota = reservice.rquota;
                // Code comes from the reply status; there is no separate check that the path is
                // non-empty.
                operResult.Code = (AGSTATUS)reservice.status;
                // Svalue is the file path, or empty when the reply had no body data; Message is
                // not set on this path.
                operResult.Svalue = reportFilePath;

            }
            catch (Exception ex)
            {
                // Only exceptions inside the try reach here; they set Code FAIL and a fixed
                // message but leave Svalue at its default.
                string errorMsg = "[Baidu.GetReportFileUrl] - status=Exception, failures=" + ex.Message;
                log.Error(errorMsg, ex);

                OperFailure operfailure = new OperFailure();
                operfailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operfailure);

                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = "网络连接失败";
            }
            return operResult;
        }

        /// <summary>
        /// Reads the generation state of a report into Ivalue; GetSearchWordsReportFileURL calls it
        /// repeatedly until the state is 3.
        /// </summary>
        public OperResult GetReportState(string reportId)
        {
            OperResult operResult = new OperResult();
            // Stays 0 when the reply has failures, so a failed check never reports a finished
            // state.
            long isGenerated = 0;
            string failuresStr = string.Empty;
            string geturl = host_baidu + "/ReportService/getReportState";

            string para = "\"reportId\":\"" + reportId + "\"";
            BaiduHTTPBase httpbase = new BaiduHTTPBase(header, para);

            string res = httpbase.Post(geturl);

            System.Web.Script.Serialization.JavaScriptSerializer jsonserial = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsonserial.MaxJsonLength = Int32.MaxValue;

            JObject jobject = (JObject)JsonConvert.DeserializeObject(res);

            // A missing header throws here, before the try, and reaches the caller.
            ResHeader reservice = jsonserial.Deserialize<ResHeader>(jobject["header"].ToString());

            try
            {
                if (reservice.failures != null && reservice.failures.Length > 0)
                {
                    // Unlike the other methods, Code here does not come from the reply status: any
                    // failure gives FAIL, and no failures give SUCESS.
                    operResult.Code = AGSTATUS.FAIL;
                    foreach (Failure failure in reservice.failures)
                    {
                        OperFailure operfailure = new OperFailure();
                        if (!string.IsNullOrEmpty(failuresStr)) failuresStr += "|";
                        failuresStr += failure.message + "(" + failure.content + ")";
                        operfailure.FailureCode = failure.code;
                        operfailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operfailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operfailure);
                    }
                }
                else
                {
                    // The indexers throw when body, data or its first item is missing, and so does
                    // the cast when isGenerated is not numeric; that exception is caught below and
                    // turns the result into FAIL.
                    isGenerated = (long)jobject["body"]["data"][0]["isGenerated"];
                    // SUCESS is set only after the state was read, so a caller that sees SUCESS
                    // always has a real state in Ivalue.
                    operResult.Code = AGSTATUS.SUCESS;
                }

                string error = "[Baidu.GetReportState] - status=" + reservice.status.ToString() + ", desc=" + reservice.desc + ", quota=" + reservice.quota.ToString() + ", rquota=" + reservice.rquota.ToString() + ", failures=" + failuresStr;
                if (reservice.status == 0) { log.Debug(error); }
                else { log.Error(error); }

                operResult.Rquota = reservice.rquota;
                // Ivalue is the state read above, or 0 when failures were returned.
                operResult.Ivalue = isGenerated;
            }
            catch (Exception ex)
            {
                // A missing state, a bad value or any other exception in the try ends here with
                // Code FAIL and a fixed message.
                string errorMsg = "[Baidu.GetReportState] - status=Exception, failures=" + ex.Message;
                log.Error(errorMsg, ex);

                OperFailure operfailure = new OperFailure();
                operfailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operfailure);

                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = "网络连接失败";
            }
            return operResult;
        }
        #region Json转换
        /// <summary>
        /// 将ReportRequestType转换成json字符串
        /// </summary>
        /// <param name="seReportRequestType"></param>
        /// <returns></returns>
        private string buildReportRequestTypeToJson(SEReport seReportRequestType)
        {
            // Builds the reportRequestType JSON object by string concatenation in a fixed field
            // order; a null request returns null, which makes the caller's payload
            // "reportRequestType": with nothing after it.
            if (seReportRequestType == null) return null;
            string strjson = "";
            // Array and attribute values go through ObjectToJson, while scalar fields are written
            // directly.
            strjson += "{\"performanceData\":" + httpBase.ObjectToJson(seReportRequestType.PerformanceData);
            // Dates are written as yyyy-MM-dd strings, so any time of day in StartDate or EndDate
            // is dropped.
            strjson += ",\"startDate\":\"" + seReportRequestType.StartDate.ToString("yyyy-MM-dd") + "\"";
            strjson += ",\"endDate\":\"" + seReportRequestType.EndDate.ToString("yyyy-MM-dd") + "\"";
            // Boolean ToString gives True or False, and ToLower turns it into the JSON literals
            // true or false.
            strjson += ",\"idOnly\":" + seReportRequestType.IDOnly.ToString().ToLower();
            strjson += ",\"reportType\":" + seReportRequestType.ReportType.ToString();
            strjson += ",\"levelOfDetails\":" + seReportRequestType.LevelOfDetails.ToString();
            // Format is always written as 2, whatever the SEReport holds.
            strjson += ",\"format\":2";
            strjson += ",\"unitOfTime\":" + seReportRequestType.UnitOfTime.ToString();
            strjson += ",\"statRange\":" + seReportRequestType.StatRange.ToString();
            strjson += ",\"statIds\":" + httpBase.ObjectToJson(seReportRequestType.StatIds);
            // Attributes go through buildReportAttributeType first, so the key and value pairs are
            // sent in the service's AttributeType shape.
            strjson += ",\"attributes\":" + httpBase.ObjectToJson(buildReportAttributeType(seReportRequestType.Attributes));
            strjson += ",\"device\":" + seReportRequestType.Device.ToString();
            strjson += "}";
            return strjson;
        }

        /// <summary>
        /// 将ReportAttribute转换成AttributeType数组
        /// </summary>
        /// <param name="seReportAttributes"></param>
        /// <returns></returns>
        private AttributeType[] buildReportAttributeType(SEReportAttribute[] seReportAttributes)
        {
            // Null input returns null; an empty array returns an empty array, not null.
            if (seReportAttributes == null) return null;
            AttributeType[] attributeTypes = new AttributeType[seReportAttributes.Length];
            for (int i = 0; i < seReportAttributes.Length; i++)
            {
                // Each entry gets a new AttributeType holding the source entry's Key and Value, in
                // the same order.
                attributeTypes[i] = new AttributeType();
                attributeTypes[i].key = seReportAttributes[i].Key;
                attributeTypes[i].value = seReportAttributes[i].Value;
            }
            return attributeTypes;
        }
        #endregion
    }
}
