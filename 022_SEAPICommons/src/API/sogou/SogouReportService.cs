/*
 * Serves report requests through the generated ReportService client. The constructor builds one
 * AuthHeader from SEAuthHeader, DES-decoding the token when the global Decode setting is on, and
 * every call creates a new ReportService that uses that header. GetProfessionalReportId returns a
 * report id in Svalue, which is the kind of id GetReportState and GetReportFileUrl take. After
 * each of these three calls the ResHeaderValue is read, its failures are turned into OperFailure
 * entries, and status, desc, quota and rquota are logged at Debug level when status is 0 and at
 * Error level otherwise. Status and rquota are then copied into the returned OperResult.
 */
using System;
using SogouAPIV2.SogouReportServiceClient;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.sogou
{
    public class SogouReportService : BaseService,IReportService
    {

        /// <summary>
        /// Built once in the constructor and assigned to each new ReportService, so every call uses
        /// the same credentials.
        /// </summary>
        AuthHeader header = null;

        public SogouReportService(SEAuthHeader seheader)
        {
            header = buildSogouHeader(seheader);
        }

        /// <summary>
        /// 构建搜狗Header
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private AuthHeader buildSogouHeader(SEAuthHeader seheader)
        {
            // When Decode is on the stored token is DES-decoded. The user, password and agent
            // fields are copied unchanged.
            bool isDesDecode = GlobalSetting.GetInstance().Decode;

            AuthHeader updateHeader = new AuthHeader();
            updateHeader.username = seheader.User;
            updateHeader.password = seheader.Password;
            updateHeader.token = isDesDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token; //整合注册接口，TOKEN和username一致，Token可置为空 
            updateHeader.agentusername = seheader.AgentUserName;
            updateHeader.agentpassword = seheader.AgentPassword;

            return updateHeader;
        }


        /// <summary>
        /// 下载报告
        /// </summary>
        /// <param name="seReportRequestType"></param>
        /// <returns></returns>
        public OperResult DownloadReport(SEReport seReportRequestType,string filename)
        {
            return null;
        }

        /// <summary>
        /// 下载报告文件路径
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="levelOfDetails"></param>
        /// <param name="fileURL"></param>
        /// <returns></returns>
        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate,
            int levelOfDetails, ref string fileURL)
        {
            return false;
        }

        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, 
            int levelOfDetails, int unitOfTime)
        {
            return new OperResult();
        }
        /// <summary>
        /// 通过SEReport对象获取报告ID
        /// </summary>
        /// <param name="seReportRequestType"></param>
        /// <returns></returns>
        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            OperResult opresult = new OperResult();
            string failureMsg = string.Empty;
            // A new client is created on each call, and the header must be assigned before the
            // request so that the call carries the credentials.
            ReportService service = new ReportService();

            //搜狗主账户
            service.AuthHeaderValue = header;

            // The SEReport is mapped field by field; BuildReportRequestType returns null for a
            // null SEReport.
            ReportRequestType seReport = BuildReportRequestType(seReportRequestType);
            string taskid = service.getReportId(seReport);

            // The response header is read from the client after the call returns. It holds status,
            // quota and any failures for that request.
            ResHeader res = service.ResHeaderValue;
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (Failure fm in res.failures)
                {
                    OperFailure opfailure = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += fm.message + "(" + fm.content + ")";

                    opfailure.FailureCode = fm.code;
                    // Unlike the plan service, FailureMessage keeps the server's own message text,
                    // and FailureObj holds the failure's content string instead of a request
                    // object.
                    opfailure.FailureMessage = fm.message;
                    opfailure.FailureObj = fm.content;
                    opresult.FailureCollection.Add(opfailure);
                }
            }

            string logMessage = "[Sogou.GetProfessionalReportId] - status=" + res.status.ToString()
                    + ", desc=" + res.desc
                    + ", quota=" + res.quota.ToString()
                    + ", rquota=" + res.rquota.ToString()
                    + ", failures=" + failureMsg;

            // Status 0 is logged at Debug; any other status goes to the error log with the same
            // text.
            if (res.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Error(logMessage);
            }

            opresult.Rquota = res.rquota;
            opresult.Code = (AGSTATUS)res.status;
            // Svalue carries the report id returned by getReportId.
            opresult.Svalue = taskid;
            return opresult;
        }

        /// <summary>
        /// 获取下载报告文件路径
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportFileUrl(string reportId)
        {
            OperResult opresult = new OperResult();

            ReportService service = new ReportService();
            service.AuthHeaderValue =header;
            // The path comes back as the call's return value, while status and failures come only
            // through ResHeaderValue.
            string strReportPath = service.getReportPath(reportId);

            string failureMsg = string.Empty;

            ResHeader res = service.ResHeaderValue;
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (Failure fm in res.failures)
                {
                    OperFailure opfailure = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += fm.message + "(" + fm.content + ")";

                    opfailure.FailureCode = fm.code;
                    opfailure.FailureMessage = fm.message;
                    opfailure.FailureObj = fm.content;
                    opresult.FailureCollection.Add(opfailure);
                }
            }

            string logMessage = "[Sogou.GetReportFileUrl] - status=" + res.status.ToString()
                           + ", desc=" + res.desc
                           + ", quota=" + res.quota.ToString()
                           + ", rquota=" + res.rquota.ToString()
                           + ", failures=" + failureMsg;

            if (res.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Error(logMessage);
            }

            opresult.Rquota = res.rquota;
            opresult.Code = (AGSTATUS)res.status;
            // Svalue carries the report path returned by getReportPath.
            opresult.Svalue = strReportPath;
            return opresult;
        }

        /// <summary>
        /// 获取报告状态
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportState(string reportId)
        {
            OperResult opresult = new OperResult();
            int percent = 0;
            Boolean isGenerated = false;
            string failureMsg = string.Empty;
            ReportService service = new ReportService();
            service.AuthHeaderValue = header;
            // Progress arrives through out parameters: percent as an integer and isGenerated as a
            // flag.
            service.getReportState(reportId, out percent, out isGenerated);

            ResHeader res = service.ResHeaderValue;
            if (res.failures != null && res.failures.Length > 0)
            {
                foreach (Failure fm in res.failures)
                {
                    OperFailure opfailure = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMsg)) failureMsg += "|";
                    failureMsg += fm.message + "(" + fm.content + ")";

                    opfailure.FailureCode = fm.code;
                    opfailure.FailureMessage = fm.message;
                    opfailure.FailureObj = fm.content;
                    opresult.FailureCollection.Add(opfailure);
                }
            }

            string logMessage = "[Sogou.GetReportState] - status=" + res.status.ToString()
                    + ", desc=" + res.desc
                    + ", quota=" + res.quota.ToString()
                    + ", rquota=" + res.rquota.ToString()
                    + ", failures=" + failureMsg;

            if (res.status == 0)
            {
                log.Debug(logMessage);
            }
            else
            {
                log.Error(logMessage);
            }

            opresult.Rquota = res.rquota;
            opresult.Code = (AGSTATUS)res.status;
            opresult.Ivalue = percent;
            // Ivalue holds the percent done, and Svalue holds "True" or "False" from
            // Boolean.ToString, so a caller has to parse the text to learn whether the report is
            // ready.
            opresult.Svalue = isGenerated.ToString();
            return opresult;

        }

        /// <summary>
        /// Copies SEReport fields one-to-one into the client's request type. A null SEReport gives
        /// null.
        /// </summary>
        private ReportRequestType BuildReportRequestType(SEReport seReportRequestType)
        {
            if (seReportRequestType == null)
                return null;

            ReportRequestType request = new ReportRequestType();

            request.performanceData = seReportRequestType.PerformanceData;
            request.startDate = seReportRequestType.StartDate;
            request.endDate = seReportRequestType.EndDate;
            request.reportType = seReportRequestType.ReportType;


            request.idOnly =seReportRequestType.IDOnly;
            // idOnly, format, unitOfTime and statRange are sent when the caller set them, along
            // with the performance data, dates, report type and stat ids.
            request.idOnlySpecified = seReportRequestType.IDOnly;
            request.format = seReportRequestType.Format;
            // A Format of 2 is sent with formatSpecified true, while 0 clears the flag. The same
            // holds for unitOfTime and statRange, so 0 cannot be requested explicitly for any of
            // the three.
            request.formatSpecified = seReportRequestType.Format != 0;
            request.unitOfTime = seReportRequestType.UnitOfTime;
            request.unitOfTimeSpecified = seReportRequestType.UnitOfTime != 0;
            request.statRange = seReportRequestType.StatRange;
            request.statRangeSpecified = seReportRequestType.StatRange != 0;
            request.statIds = seReportRequestType.StatIds;

            return request;
        }
    }
}
