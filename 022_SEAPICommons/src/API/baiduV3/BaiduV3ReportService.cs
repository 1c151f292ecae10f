/*
 * Adapts this library's own report request and result types to the generated ReportService proxy
 * and wraps each call's outcome in an OperResult. The constructor builds one AuthHeader from the
 * SEAuthHeader and keeps it. Every public call then gets a fresh proxy from GetService, which
 * carries a field-by-field copy of that header. Each method copies the request fields across and
 * invokes one proxy method. It then reads that proxy's ResHeaderValue, turns its failures into
 * OperFailure entries plus a pipe-joined message, logs status and quota, and maps the results
 * back. GetSearchWordsReportFileURL chains three calls: it requests a report id, polls that
 * report's state, and then fetches the file URL.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Interface.baiduV3;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.common.Entity;

using BaiduAPIV3.ReportServiceV3;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// 百度报表数据接口服务
    /// </summary>
    public class BaiduV3ReportService : BaseService, IReportServiceV3, IReportService
    {
        /** header **/
        private AuthHeader header = null;
        /// <summary>
        /// Turns a failure code, passed as its string form, into the text stored in
        /// OperFailure.FailureMessage. Every failure-mapping method uses it except the SEReport
        /// overload of GetProfessionalReportId.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaiduV3ReportService(SEAuthHeader seheader)
        {
            // The header is built once here and never rebuilt, so later changes to the
            // SEAuthHeader object do not reach calls made through this instance. A null seheader
            // throws NullReferenceException inside buildBaiduHeader.
            this.header = buildBaiduHeader(seheader);
            this.apiInfoService = new BaiduV3APIInfoService();
        }

        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader baiduHeader = new AuthHeader();
            // User and password win when both are non-empty; only otherwise is DeveloperToken
            // tried as accessToken. Example: User "a", Password "" and DeveloperToken "t" set only
            // accessToken to "t". When none of the three is present, the header carries no login
            // fields at all.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                baiduHeader.username = seheader.User;
                baiduHeader.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                baiduHeader.accessToken = seheader.DeveloperToken;
            }
            // These three fields are set whichever branch ran above. Token is passed through
            // CryptoProvider.DesDecode first, so header.token holds that method's output rather
            // than the value on seheader.
            baiduHeader.token = CryptoProvider.DesDecode(seheader.Token);
            baiduHeader.clientId = seheader.ClientID;
            baiduHeader.target = seheader.Target;

            return baiduHeader;
        }

        /// <summary>
        /// 得到BaiduAPI接口的实例，用于获取报告文章
        /// </summary>
        /// <returns>BaiduAPIV3.ReportServiceV3.ReportService 实例</returns>
        private ReportService GetService()
        {
            // A new proxy per call means each method reads a ResHeaderValue written only by its
            // own request, and no proxy object is shared between calls on this service.
            ReportService service = new ReportService();
            // The proxy gets its own AuthHeader object, never the instance held in the header
            // field.
            service.AuthHeaderValue = this.GetCopyWithEncryptedToken(header);
            return service;
        }

        /// <summary>
        /// This method creates a copy of a header.
        /// </summary>
        /// <param name="header">original auth header.</param>
        /// <returns>a copy of the passed-in header.</returns>
        private AuthHeader GetCopyWithEncryptedToken(AuthHeader header)
        {
            // A null header yields a null AuthHeaderValue on the proxy rather than an exception
            // here.
            if (header == null) return null;

            AuthHeader copy = new AuthHeader();
            copy.username = header.username;
            copy.password = header.password;
            copy.accessToken = header.accessToken;

            // The token is copied unchanged, exactly as buildBaiduHeader stored it.
            copy.token = header.token;

            copy.clientId = header.clientId;
            copy.target = header.target;

            return copy;
        }

        #region IReportServiceV3 成员


        public OperResult DownloadReport(SEReport seReportRequestType, string filename)
        {

            return null;
        }

        /// <summary>
        /// 获取实时数据
        /// </summary>
        /// <param name="RealTimeRequestTypes">实时信息Request</param>
        public OperResult getRealTimeData(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            // This result is filled through the whole method. Failures are collected first; Obj,
            // Rquota, Code and Message are set at the end.
            OperResult operResult = new OperResult();

            #region 将API定义的入口参数类生成BAIDU API的入口参数格式
            // Copies each field from the library's V3 request type into the proxy's
            // RealTimeRequestType. A null RealTimeRequestTypes throws NullReferenceException on
            // the first read.
            RealTimeRequestType seRealTimeRequestType = new RealTimeRequestType();

            seRealTimeRequestType.performanceData = RealTimeRequestTypes.performanceData;
            seRealTimeRequestType.order = RealTimeRequestTypes.order;
            seRealTimeRequestType.startDate = RealTimeRequestTypes.startDate;
            seRealTimeRequestType.endDate = RealTimeRequestTypes.endDate;
            seRealTimeRequestType.levelOfDetails = RealTimeRequestTypes.levelOfDetails;
            seRealTimeRequestType.reportType = RealTimeRequestTypes.reportType;
            seRealTimeRequestType.statIds = RealTimeRequestTypes.statIds;
            seRealTimeRequestType.statRange = RealTimeRequestTypes.statRange;
            seRealTimeRequestType.unitOfTime = RealTimeRequestTypes.unitOfTime;
            seRealTimeRequestType.number = RealTimeRequestTypes.number;
            seRealTimeRequestType.device = RealTimeRequestTypes.device;

            // Each Specified flag is true only when its status field is exactly 1. A status of 0,
            // 2 or any other value leaves the flag false, so the paired optional value is treated
            // as not supplied.
            seRealTimeRequestType.deviceSpecified = RealTimeRequestTypes.DeviceStatus == 1;
            seRealTimeRequestType.levelOfDetailsSpecified = RealTimeRequestTypes.LevelOfDetailsStatus == 1;
            seRealTimeRequestType.numberSpecified = RealTimeRequestTypes.NumberStatus == 1;
            seRealTimeRequestType.orderSpecified = RealTimeRequestTypes.OrderStatus == 1;
            seRealTimeRequestType.statRangeSpecified = RealTimeRequestTypes.StatRangeStatus == 1;
            seRealTimeRequestType.unitOfTimeSpecified = RealTimeRequestTypes.UnitOfTimeStatus == 1;

            // A null or empty attribute list leaves the proxy's attributes unset. Otherwise the
            // code builds one AttributeType per entry, keeping Key, Value and order.
            if (RealTimeRequestTypes.attributes != null && RealTimeRequestTypes.attributes.Length > 0)
            {
                AttributeType[] arrSEAttributeType = new AttributeType[RealTimeRequestTypes.attributes.Length];
                for (int i = 0; i < RealTimeRequestTypes.attributes.Length; i++)
                {
                    arrSEAttributeType[i] = new AttributeType();

                    arrSEAttributeType[i].key = RealTimeRequestTypes.attributes[i].Key;
                    arrSEAttributeType[i].value = RealTimeRequestTypes.attributes[i].Value;
                }
                seRealTimeRequestType.attributes = arrSEAttributeType;
            }
            #endregion

            // No try/catch wraps this call. A transport or service exception therefore reaches the
            // caller, instead of becoming an OperResult with FAIL as in the report-id, state and
            // URL methods.
            ReportService service = GetService();

            RealTimeResultType[] seRealTimeResultType = service.getRealTimeData(seRealTimeRequestType);
            // Must be read from this same proxy after the call, because the response header is
            // exposed as a property of the instance that sent the request.
            ResHeader resHeader = service.ResHeaderValue;
            // Builds a string of message(content) pairs joined by "|". Example: messages "A" and
            // "B" with contents "x" and "y" give "A(x)|B(y)". With no failures the string stays
            // empty.
            string failures = string.Empty;
            #region 输出错误信息到日志文件
            // A null resHeader throws here. A null or empty failures array adds nothing to
            // FailureCollection.
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    // FailureMessage comes from the code lookup, while the joined string keeps the
                    // response's own message text, so the two can differ for the same failure.
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    operResult.FailureCollection.Add(operFailure);
                }
            }

            string log = "[BaiduV3ReportService.getRealTimeData] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
            // Status 0 is logged at Debug and any other status at Error. The log line records
            // status, desc, quota, rquota and the joined failures.
            if (resHeader.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            #endregion

            #region 将BAIDU API的返回参数格式生成 API定义的返回参数类
            // Stays null when the proxy returns either null or an empty array, so callers see Obj
            // == null in both cases, never an empty array.
            RealTimeResultTypeV3[] arrSERealTimeResultTypeV3 = null;
            if (seRealTimeResultType != null && seRealTimeResultType.Length > 0)
            {
                arrSERealTimeResultTypeV3 = new RealTimeResultTypeV3[seRealTimeResultType.Length];

                for (int i = 0; i < seRealTimeResultType.Length; i++)
                {
                    arrSERealTimeResultTypeV3[i] = new RealTimeResultTypeV3();

                    arrSERealTimeResultTypeV3[i].ID = seRealTimeResultType[i].ID;
                    arrSERealTimeResultTypeV3[i].name = seRealTimeResultType[i].name;
                    arrSERealTimeResultTypeV3[i].relatedId = seRealTimeResultType[i].relatedId;
                    arrSERealTimeResultTypeV3[i].date = seRealTimeResultType[i].date;
                    arrSERealTimeResultTypeV3[i].KPIs = seRealTimeResultType[i].KPIs;
                }
            }
            #endregion

            #region 输出结果
            operResult.Obj = arrSERealTimeResultTypeV3;
            operResult.Rquota = resHeader.rquota;
            // The raw integer status is cast directly to AGSTATUS. Message receives only the
            // joined failures, not the log line.
            operResult.Code = (AGSTATUS)resHeader.status;
            operResult.Message = failures;
            #endregion

            return operResult;
        }

        /// <summary>
        /// 获取实时搜索词数据
        /// </summary>
        /// <param name="realTimeQueryRequestTypes">实时信息Request</param>
        public OperResult getRealTimeQueryData(RealTimeQueryRequestTypeV3 realTimeQueryRequestTypes)
        {
            OperResult operResult = new OperResult();

            #region 将API定义的入口参数类生成BAIDU API的入口参数格式
            // Mirrors getRealTimeData's request mapping, except that no order field is copied onto
            // this request type.
            RealTimeQueryRequestType seRealTimeQueryRequestType = new RealTimeQueryRequestType();
            seRealTimeQueryRequestType.performanceData = realTimeQueryRequestTypes.performanceData;
            seRealTimeQueryRequestType.startDate = realTimeQueryRequestTypes.startDate;
            seRealTimeQueryRequestType.endDate = realTimeQueryRequestTypes.endDate;
            seRealTimeQueryRequestType.levelOfDetails = realTimeQueryRequestTypes.levelOfDetails;
            // As before, only a status of exactly 1 marks each optional field as supplied.
            seRealTimeQueryRequestType.levelOfDetailsSpecified = realTimeQueryRequestTypes.LevelOfDetailsStatus == 1;
            seRealTimeQueryRequestType.deviceSpecified = realTimeQueryRequestTypes.DeviceStatus == 1;
            seRealTimeQueryRequestType.numberSpecified = realTimeQueryRequestTypes.NumberStatus == 1;
            seRealTimeQueryRequestType.statRangeSpecified = realTimeQueryRequestTypes.StatRangeStatus == 1;
            seRealTimeQueryRequestType.unitOfTimeSpecified = realTimeQueryRequestTypes.UnitOfTimeStatus == 1;
 
            // Null or empty attributes leave the request's attributes unset; otherwise each Key
            // and Value is copied in order.
            if (realTimeQueryRequestTypes.attributes != null && realTimeQueryRequestTypes.attributes.Length > 0)
            {
                AttributeType[] arrSEAttributeType = new AttributeType[realTimeQueryRequestTypes.attributes.Length];
                for (int i = 0; i < realTimeQueryRequestTypes.attributes.Length; i++)
                {
                    arrSEAttributeType[i] = new AttributeType();

                    arrSEAttributeType[i].key = realTimeQueryRequestTypes.attributes[i].Key;
                    arrSEAttributeType[i].value = realTimeQueryRequestTypes.attributes[i].Value;
                }
                seRealTimeQueryRequestType.attributes = arrSEAttributeType;
            }
            seRealTimeQueryRequestType.reportType = realTimeQueryRequestTypes.reportType;
            seRealTimeQueryRequestType.statIds = realTimeQueryRequestTypes.statIds;
            seRealTimeQueryRequestType.statRange = realTimeQueryRequestTypes.statRange;
            seRealTimeQueryRequestType.unitOfTime = realTimeQueryRequestTypes.unitOfTime;
            seRealTimeQueryRequestType.number = realTimeQueryRequestTypes.number;
            seRealTimeQueryRequestType.device = realTimeQueryRequestTypes.device;
            #endregion

            ReportService service = GetService();
            // This call is also outside any try/catch, so exceptions propagate to the caller.
            RealTimeQueryResultType[] seRealTimeQueryResultType = service.getRealTimeQueryData(seRealTimeQueryRequestType);
            ResHeader resHeader = service.ResHeaderValue;
            string failures = string.Empty;
            #region 输出错误信息到日志文件
            // Failure handling matches getRealTimeData: each entry gets a lookup-based
            // FailureMessage, and the response's own text goes into the pipe-joined string.
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    operResult.FailureCollection.Add(operFailure);
                }
            }

            // The log is tagged with this method's name so its entries can be told apart from the
            // other real-time calls.
            string log = "[BaiduV3ReportService.getRealTimeQueryData] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
            if (resHeader.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            #endregion

            #region 将BAIDU API的返回参数格式生成 API定义的返回参数类
            // Null when the proxy returns null or an empty array.
            RealTimeQueryResultTypeV3[] arrSERealTimeQueryResultTypeV3 = null;
            if (seRealTimeQueryResultType != null && seRealTimeQueryResultType.Length > 0)
            {
                arrSERealTimeQueryResultTypeV3 = new RealTimeQueryResultTypeV3[seRealTimeQueryResultType.Length];

                for (int i = 0; i < seRealTimeQueryResultType.Length; i++)
                {
                    arrSERealTimeQueryResultTypeV3[i] = new RealTimeQueryResultTypeV3();

                    arrSERealTimeQueryResultTypeV3[i].query = seRealTimeQueryResultType[i].query;
                    arrSERealTimeQueryResultTypeV3[i].keywordId = seRealTimeQueryResultType[i].keywordId;
                    arrSERealTimeQueryResultTypeV3[i].creativeId = seRealTimeQueryResultType[i].creativeId;
                    arrSERealTimeQueryResultTypeV3[i].queryInfo = seRealTimeQueryResultType[i].queryInfo;  
                    arrSERealTimeQueryResultTypeV3[i].date = seRealTimeQueryResultType[i].date;
                    arrSERealTimeQueryResultTypeV3[i].KPIs = seRealTimeQueryResultType[i].KPIs;
                }
            }
            #endregion

            #region 输出结果
            operResult.Obj = arrSERealTimeQueryResultTypeV3;
            operResult.Rquota = resHeader.rquota;
            // Code mirrors the raw status, and Message holds the joined failures only.
            operResult.Code = (AGSTATUS)resHeader.status;
            operResult.Message = failures;
            #endregion

            return operResult;
        }

        /// <summary>
        /// Builds the same RealTimeRequestType as getRealTimeData, including order and its flag,
        /// but sends it to the proxy's getRealTimePairData. Each returned row is mapped to its
        /// keyword id, creative id, pairInfo, date and KPIs.
        /// </summary>
        public OperResult getRealTimePair(RealTimeRequestTypeV3 RealTimeRequestTypes)
        {
            OperResult operResult = new OperResult();

            #region 将API定义的入口参数类生成BAIDU API的入口参数格式
            RealTimeRequestType seRealTimeRequestType = new RealTimeRequestType();

            seRealTimeRequestType.performanceData = RealTimeRequestTypes.performanceData;
            seRealTimeRequestType.order = RealTimeRequestTypes.order;
            seRealTimeRequestType.startDate = RealTimeRequestTypes.startDate;
            seRealTimeRequestType.endDate = RealTimeRequestTypes.endDate;
            seRealTimeRequestType.levelOfDetails = RealTimeRequestTypes.levelOfDetails;

            if (RealTimeRequestTypes.attributes != null && RealTimeRequestTypes.attributes.Length > 0)
            {
                AttributeType[] arrSEAttributeType = new AttributeType[RealTimeRequestTypes.attributes.Length];
                for (int i = 0; i < RealTimeRequestTypes.attributes.Length; i++)
                {
                    arrSEAttributeType[i] = new AttributeType();

                    arrSEAttributeType[i].key = RealTimeRequestTypes.attributes[i].Key;
                    arrSEAttributeType[i].value = RealTimeRequestTypes.attributes[i].Value;
                }
                seRealTimeRequestType.attributes = arrSEAttributeType;
            }

            seRealTimeRequestType.reportType = RealTimeRequestTypes.reportType;
            seRealTimeRequestType.statIds = RealTimeRequestTypes.statIds;
            seRealTimeRequestType.statRange = RealTimeRequestTypes.statRange;
            seRealTimeRequestType.unitOfTime = RealTimeRequestTypes.unitOfTime;
            seRealTimeRequestType.number = RealTimeRequestTypes.number;
            seRealTimeRequestType.device = RealTimeRequestTypes.device;

            // The Specified flags follow the same rule: true only for a status of exactly 1.
            seRealTimeRequestType.deviceSpecified = RealTimeRequestTypes.DeviceStatus == 1;
            seRealTimeRequestType.levelOfDetailsSpecified = RealTimeRequestTypes.LevelOfDetailsStatus == 1;
            seRealTimeRequestType.numberSpecified = RealTimeRequestTypes.NumberStatus == 1;
            seRealTimeRequestType.orderSpecified = RealTimeRequestTypes.OrderStatus == 1;
            seRealTimeRequestType.statRangeSpecified = RealTimeRequestTypes.StatRangeStatus == 1;
            seRealTimeRequestType.unitOfTimeSpecified = RealTimeRequestTypes.UnitOfTimeStatus == 1;

            #endregion

            ReportService service = GetService();

            // There is no try/catch, so a failing call throws to the caller.
            RealTimePairResultType[] seRealTimePairResultType = service.getRealTimePairData(seRealTimeRequestType);
            ResHeader resHeader = service.ResHeaderValue;
            string failures = string.Empty;
            #region 输出错误信息到日志文件
            // Each failure adds a lookup-based OperFailure and one message(content) segment to the
            // "|"-joined string.
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (Failure failure in resHeader.failures)
                {
                    OperFailure operFailure = new OperFailure();
                    operFailure.FailureCode = failure.code;
                    operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());

                    if (!string.IsNullOrEmpty(failures)) failures += "|";
                    failures += failure.message + "(" + failure.content + ")";
                    operResult.FailureCollection.Add(operFailure);
                }
            }

            // The tag reads getRealTimePair while the proxy method is getRealTimePairData, so
            // searches in the log must use this tag.
            string log = "[BaiduV3ReportService.getRealTimePair] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
            if (resHeader.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            #endregion

            #region 将BAIDU API的返回参数格式生成 API定义的返回参数类
            // Stays null for a null or empty proxy result.
            RealTimePairResultTypeV3[] arrSERealTimeResultTypeV3 = null;
            if (seRealTimePairResultType != null && seRealTimePairResultType.Length > 0)
            {
                arrSERealTimeResultTypeV3 = new RealTimePairResultTypeV3[seRealTimePairResultType.Length];

                for (int i = 0; i < seRealTimePairResultType.Length; i++)
                {
                    arrSERealTimeResultTypeV3[i] = new RealTimePairResultTypeV3();

                    arrSERealTimeResultTypeV3[i].keywordId = seRealTimePairResultType[i].keywordId;
                    arrSERealTimeResultTypeV3[i].creativeId = seRealTimePairResultType[i].creativeId;
                    arrSERealTimeResultTypeV3[i].pairInfo = seRealTimePairResultType[i].pairInfo;
                    arrSERealTimeResultTypeV3[i].date = seRealTimePairResultType[i].date;
                    arrSERealTimeResultTypeV3[i].KPIs = seRealTimePairResultType[i].KPIs;
                }
            }
            #endregion

            #region 输出结果
            operResult.Obj = arrSERealTimeResultTypeV3;
            operResult.Rquota = resHeader.rquota;
            // The raw status is cast to AGSTATUS; Message is the joined failures.
            operResult.Code = (AGSTATUS)resHeader.status;
            operResult.Message = failures;
            #endregion

            return operResult;
        }

        /// <summary>
        /// 获取搜索词报告文件的地址
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="levelOfDetails">取值范围(1:按账户,2:按推广计划,3:按推广组,4:按关键词)</param>
        /// <param name="fileURL"></param>
        /// <returns></returns>
        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            //建立搜索词报告请求参数
            SEReport reportRequestType = new SEReport();
            //报告类型
            reportRequestType.ReportType = 6;

            //时间范围
            reportRequestType.StartDate = startDate;
            reportRequestType.EndDate = endDate;
            //层级
            reportRequestType.LevelOfDetails = levelOfDetails;
            //统计范围
            reportRequestType.StatRange = 2;
            //时间维度
            reportRequestType.UnitOfTime = 5;
            //投放平台
            reportRequestType.Platform = 1;
            //性能数据
            reportRequestType.PerformanceData = new string[] { "click", "impression" };

            //性能数据（属性）
            reportRequestType.Attributes = null;

            // Device 0 is always marked as supplied, because buildReportRequestType forces
            // deviceSpecified to true. Format is not assigned here, so whatever SEReport holds by
            // default is passed on.
            reportRequestType.Device = 0;

            // This instance is replaced at once by the returned result.
            OperResult tmpResult = new OperResult();

            // Uses the SEReport overload, whose FailureMessage values are the response's own
            // messages rather than looked-up text.
            tmpResult = GetProfessionalReportId(reportRequestType);

            // Any code other than SUCESS, including the FAIL set after an exception, returns false
            // and leaves fileURL unchanged.
            if (tmpResult.Code != AGSTATUS.SUCESS)
            {
                return false;
            }

            // Svalue carries the report id string returned by the proxy.
            string reportId = tmpResult.Svalue;

            //检查报告状态，
            int status = 0;
            // Counts the number of state polls done so far.
            int i = 0;

            // The loop ends when state 3 is reached or after 6 polls. After 6 polls without state
            // 3, the method returns false without requesting the URL.
            while (status != 3 && i < 6)
            {
                // Each pass sleeps 30000 ms before asking. The first state check therefore happens
                // 30 s after the id is obtained, and the calling thread can block for up to 6 × 30
                // s = 180 s.
                System.Threading.Thread.Sleep(30000);
                // GetReportState sets Code from whether the response header listed failures, not
                // from its status. Any listed failure or any exception stops polling with false.
                tmpResult = GetReportState(reportId);
                if (tmpResult.Code != AGSTATUS.SUCESS)
                {
                    return false;
                }
                // Ivalue holds the state integer from the proxy, and the loop compares it only
                // against 3.
                status = (int)tmpResult.Ivalue;
                i++;
            }
            // Reached with a state other than 3 only after the sixth poll. The URL is requested
            // only once state 3 has been seen.
            if (status != 3) return false;
            tmpResult = GetReportFileUrl(reportId);
            if (tmpResult.Code != AGSTATUS.SUCESS)
            {
                return false;
            }
            // fileURL is written only on this path, so every false return leaves the caller's
            // value as it was.
            fileURL = tmpResult.Svalue;
            return true;
        }

        /// <summary>
        /// 取得报告ID
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="levelOfDetails">统计级别</param>
        /// <param name="unitOfTime">统计时间粒度</param>
        /// <returns>报告Id</returns>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime, int device)
        {

            // Fixes the report type, stat range, platform and performance data, and leaves only
            // the dates, level, time unit and device to the caller.
            SEReport tmpEntity = new SEReport();
            //报告类型
            tmpEntity.ReportType = 6;

            //时间范围
            tmpEntity.StartDate = startDate;
            tmpEntity.EndDate = endDate;
            //层级
            tmpEntity.LevelOfDetails = levelOfDetails;
            //统计范围
            tmpEntity.StatRange = 2;
            //时间维度
            tmpEntity.UnitOfTime = unitOfTime;
            //投放平台
            tmpEntity.Platform = 1;
            //性能数据
            tmpEntity.PerformanceData = new string[] { "click", "impression" };
            //性能数据（属性）
            tmpEntity.Attributes = null;
            tmpEntity.Device = device;

            tmpEntity.Format = 2;

            OperResult operResult = new OperResult();
            // The proxy and request are created outside the try. An exception there escapes, and
            // only the service call and header handling are turned into FAIL.
            ReportService service = GetService();
            ReportRequestType request = buildReportRequestType(tmpEntity);

            string result;
            string failures = string.Empty;
            try
            {
                // On success the proxy returns the report id string, which ends up in Svalue.
                result = service.getProfessionalReportId(request);

                ResHeader resHeader = service.ResHeaderValue;

                #region 输出错误信息到日志文件
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    foreach (Failure failure in resHeader.failures)
                    {
                        OperFailure operFailure = new OperFailure();

                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                        operFailure.FailureCode = failure.code;
                        // FailureMessage is looked up from the code, while FailureObj keeps the
                        // response's content for the failing item.
                        operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operFailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operFailure);
                    }
                }

                string log = "[Baidu.GetProfessionalReportId] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
                if (resHeader.status == 0)
                {
                    BaseService.log.Debug(log);
                }
                else
                {
                    BaseService.log.Error(log);
                }
                #endregion

                #region 输出结果
                operResult.Rquota = resHeader.rquota;
                operResult.Code = (AGSTATUS)resHeader.status;
                operResult.Svalue = result;
                // Message holds the whole log line, unlike the real-time methods, which store only
                // the joined failures.
                operResult.Message = log;
                #endregion
            }

            catch (Exception ex)
            {
                // Any exception from the call or the header handling ends here. The error is
                // logged with the exception, Code becomes FAIL and Svalue becomes empty. One
                // OperFailure is added with a fixed connection-failure text and no FailureCode.
                string log = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                BaseService.log.Error(log, ex);

                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }

            return operResult;
        }

        /// <summary>
        /// Sends a caller-built SEReport as given. Unlike the date-based overloads, it stores each
        /// failure's own message in FailureMessage instead of the text from apiInfoService.
        /// </summary>
        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            OperResult operResult = new OperResult();
            ReportService service = GetService();
            // A null seReportRequestType becomes a null request here rather than an exception.
            ReportRequestType request = buildReportRequestType(seReportRequestType);

            string result;
            string failures = string.Empty;
            try
            {
                result = service.getProfessionalReportId(request);

                ResHeader resHeader = service.ResHeaderValue;

                #region 输出错误信息到日志文件
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    foreach (Failure failure in resHeader.failures)
                    {
                        OperFailure operFailure = new OperFailure();

                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                        operFailure.FailureCode = failure.code;
                        operFailure.FailureMessage = failure.message;
                        operFailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operFailure);
                    }
                }

                string log = "[Baidu.GetProfessionalReportId] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
                if (resHeader.status == 0)
                {
                    BaseService.log.Debug(log);
                }
                else
                {
                    BaseService.log.Error(log);
                }
                #endregion

                #region 输出结果
                operResult.Rquota = resHeader.rquota;
                // Code mirrors the raw response status, and Svalue carries the returned report id.
                operResult.Code = (AGSTATUS)resHeader.status;
                operResult.Svalue = result;
                operResult.Message = log;
                #endregion
            }

            catch (Exception ex)
            {
                // An exception leaves Code FAIL, Svalue empty and a single OperFailure with a
                // fixed text.
                string log = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                BaseService.log.Error(log, ex);

                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }

            return operResult;
        }

        /// <summary>
        /// 获取下载文件URL
        /// </summary>
        /// <param name="reportId">报告编号</param>
        /// <returns>下载URL</returns>
        public OperResult GetReportFileUrl(string reportId)
        {
            OperResult operResult = new OperResult();
            ReportService service = GetService();

            string result;
            string failures = string.Empty;
            try
            {

                // The returned URL goes to Svalue. Message is not set on this path, so callers
                // needing details must read FailureCollection.
                result = service.getReportFileUrl(reportId);

                ResHeader resHeader = service.ResHeaderValue;

                #region 输出错误信息到日志文件
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    foreach (Failure failure in resHeader.failures)
                    {
                        OperFailure operFailure = new OperFailure();

                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                        operFailure.FailureCode = failure.code;
                        // Failure text comes from the code lookup, and FailureObj keeps the
                        // response content.
                        operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operFailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operFailure);
                    }
                }

                string log = "[Baidu.GetReportFileUrl] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
                if (resHeader.status == 0)
                {
                    BaseService.log.Debug(log);
                }
                else
                {
                    BaseService.log.Error(log);
                }
                #endregion

                #region 输出结果
                operResult.Rquota = resHeader.rquota;
                // Code mirrors the raw response status.
                operResult.Code = (AGSTATUS)resHeader.status;
                operResult.Svalue = result;

                #endregion



            }

            catch (Exception ex)
            {
                // Unlike the report-id methods, Svalue is not assigned here, so it keeps
                // OperResult's initial value.
                string log = "[Baidu.GetReportFileUrl] - status=Exception, failures=" + ex.Message;
                BaseService.log.Error(log, ex);

                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = "网络连接失败";
            }

            return operResult;
        }

        /// <summary>
        /// 获取报告状态
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportState(string reportId)
        {
            OperResult operResult = new OperResult();
            ReportService service = GetService();

            // Ivalue is assigned only inside the try after a successful call, so an exception
            // leaves it at OperResult's initial value.
            int result = 0;
            string failures = string.Empty;

            try
            {

                result = service.getReportState(reportId);

                ResHeader resHeader = service.ResHeaderValue;

                #region 输出错误信息到日志文件
                // Code depends on whether failures came back, not on resHeader.status. A null or
                // empty failure list yields SUCESS even for a non-zero status, and that Code is
                // what the polling loop checks.
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    operResult.Code = AGSTATUS.FAIL;
                    foreach (Failure failure in resHeader.failures)
                    {
                        OperFailure operFailure = new OperFailure();

                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                        operFailure.FailureCode = failure.code;
                        operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operFailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operFailure);
                    }
                }
                else
                {
                    operResult.Code = AGSTATUS.SUCESS;
                }

                string log = "[Baidu.GetReportState] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
                if (resHeader.status == 0)
                {
                    BaseService.log.Debug(log);
                }
                else
                {
                    BaseService.log.Error(log);
                }
                #endregion

                #region 输出结果
                operResult.Rquota = resHeader.rquota;
                // This is the state integer that GetSearchWordsReportFileURL compares against 3.
                operResult.Ivalue = result;
                #endregion
            }

            catch (Exception ex)
            {
                string log = "[Baidu.GetReportState] - status=Exception, failures=" + ex.Message;
                // An exception sets Code to FAIL and adds one OperFailure with a fixed text and no
                // code.
                BaseService.log.Error(log, ex);

                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = "网络连接失败";
            }

            return operResult;
        }

        /// <summary>
        /// 将SEAPI定义的报告请求参数转换为符合百度API的请求参数
        /// </summary>
        /// <param name="seReportRequestType"></param>
        /// <returns></returns>
        private ReportRequestType buildReportRequestType(SEReport seReportRequestType)
        {
            // Null in gives null out, and the proxy call then receives a null request.
            if (seReportRequestType == null) return null;

            ReportRequestType reportRequestType = new ReportRequestType();
            reportRequestType.performanceData = seReportRequestType.PerformanceData;
            reportRequestType.startDate = seReportRequestType.StartDate;
            reportRequestType.endDate = seReportRequestType.EndDate;
            reportRequestType.reportType = seReportRequestType.ReportType;
            reportRequestType.idOnly = seReportRequestType.IDOnly;
            // Every optional flag except formatSpecified is forced true. So idOnly,
            // levelOfDetails, unitOfTime, statRange and device are always marked supplied, even
            // when they are left at SEReport's defaults.
            reportRequestType.idOnlySpecified = true;
            reportRequestType.levelOfDetails = seReportRequestType.LevelOfDetails;
            reportRequestType.levelOfDetailsSpecified = true;
            reportRequestType.format = seReportRequestType.Format;
            reportRequestType.formatSpecified = false;
            reportRequestType.unitOfTime = seReportRequestType.UnitOfTime;
            reportRequestType.unitOfTimeSpecified = true;
            reportRequestType.statRange = seReportRequestType.StatRange;
            reportRequestType.statRangeSpecified = true;
            reportRequestType.statIds = seReportRequestType.StatIds;
            // Attributes go through buildReportAttributeType, which keeps an empty array as an
            // empty array.
            reportRequestType.attributes = buildReportAttributeType(seReportRequestType.Attributes);
            reportRequestType.device = seReportRequestType.Device;
            reportRequestType.deviceSpecified = true;

            return reportRequestType;
        }

        /// <summary>
        /// 将SEAPI定义的报告属性参数转换为符合百度API的属性参数
        /// </summary>
        /// <param name="seReportAttributes"></param>
        /// <returns></returns>
        private AttributeType[] buildReportAttributeType(SEReportAttribute[] seReportAttributes)
        {
            // Null stays null, and an empty input gives a zero-length array. The real-time methods
            // differ: they skip empty lists and leave attributes unset.
            if (seReportAttributes == null) return null;

            AttributeType[] attributes = new AttributeType[seReportAttributes.Length];
            for (int i = 0; i < seReportAttributes.Length; i++)
            {
                attributes[i] = new AttributeType();
                attributes[i].key = seReportAttributes[i].Key;
                attributes[i].value = seReportAttributes[i].Value;
            }

            return attributes;
        }

        /// <summary>
        /// 取得报告ID
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="levelOfDetails">统计级别</param>
        /// <param name="unitOfTime">统计时间粒度</param>
        /// <returns>报告Id</returns>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {

            // Uses the same fixed settings as the five-argument overload, but Device is always 0
            // and Format is not assigned.
            SEReport tmpEntity = new SEReport();
            //报告类型
            tmpEntity.ReportType = 6;

            //时间范围
            tmpEntity.StartDate = startDate;
            tmpEntity.EndDate = endDate;
            //层级
            tmpEntity.LevelOfDetails = levelOfDetails;
            //统计范围
            tmpEntity.StatRange = 2;
            //时间维度
            tmpEntity.UnitOfTime = unitOfTime;
            //投放平台
            tmpEntity.Platform = 1;
            //性能数据
            tmpEntity.PerformanceData = new string[] { "click", "impression" };
            //性能数据（属性）
            tmpEntity.Attributes = null;
            tmpEntity.Device = 0;

            OperResult operResult = new OperResult();
            ReportService service = GetService();
            ReportRequestType request = buildReportRequestType(tmpEntity);

            string result;
            string failures = string.Empty;
            try
            {
                // The call, header reading and result mapping are guarded. An exception from them
                // becomes a FAIL result instead of propagating.
                result = service.getProfessionalReportId(request);

                ResHeader resHeader = service.ResHeaderValue;

                #region 输出错误信息到日志文件
                if (resHeader.failures != null && resHeader.failures.Length > 0)
                {
                    foreach (Failure failure in resHeader.failures)
                    {
                        OperFailure operFailure = new OperFailure();

                        if (!string.IsNullOrEmpty(failures)) failures += "|";
                        failures += failure.message + "(" + failure.content + ")";
                        operFailure.FailureCode = failure.code;
                        // FailureMessage is the looked-up text for the code, and FailureObj keeps
                        // the response content.
                        operFailure.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                        operFailure.FailureObj = failure.content;
                        operResult.FailureCollection.Add(operFailure);
                    }
                }

                string log = "[Baidu.GetProfessionalReportId] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failures;
                if (resHeader.status == 0)
                {
                    BaseService.log.Debug(log);
                }
                else
                {
                    BaseService.log.Error(log);
                }
                #endregion

                #region 输出结果
                operResult.Rquota = resHeader.rquota;
                operResult.Code = (AGSTATUS)resHeader.status;
                operResult.Svalue = result;
                // Message is the full log line, and Svalue is the returned report id.
                operResult.Message = log;
                #endregion
            }

            catch (Exception ex)
            {
                // On an exception the result gets Code FAIL, an empty Svalue and one OperFailure
                // carrying the fixed connection-failure text.
                string log = "[Baidu.GetProfessionalReportId] - status=Exception, failures=" + ex.Message;
                BaseService.log.Error(log, ex);

                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "网络连接失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                operResult.Svalue = string.Empty;
                operResult.Message = "网络连接失败";
            }

            return operResult;
        }

        #endregion
    }
}
