/*
 * Wraps the SOAP ReportService client so the rest of the program can request a professional report
 * ID, poll until the report is ready, and fetch its file URL. The constructor builds one
 * AuthHeader from the caller's SEAuthHeader. Each call attaches that header to a fresh service
 * proxy. After every remote call, the response header is read back: its failures become
 * OperFailure entries, its status is logged and copied into OperResult.Code, and its remaining
 * quota goes to Rquota. The expected order is GetProfessionalReportId, then GetReportState with
 * the returned ID, then GetReportFileUrl.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System.Threading;

namespace SEAPICommons.API.baidunms
{
    public class BaiduNmsReportService : BaseService, IReportService
    {
        /// <summary>
        /// Built once in the constructor and shared by every proxy that GetService creates, so all
        /// calls from this instance use the same credentials.
        /// </summary>
        private NMSAPIV2.ReportService.AuthHeader header = null;
        private IAPIInfoService apiInfoService = null;

        public BaiduNmsReportService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);
            apiInfoService = new BaiduNmsAPIInfoService();
        }

        /// <summary>
        /// 构造NMS header头
        /// </summary>
        /// <param name="seheader"></param>
        /// <returns></returns>
        private NMSAPIV2.ReportService.AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            // The token is DES-decoded only when the global Decode setting is on; otherwise it is
            // passed through unchanged, and username, password, client ID and target are always
            // copied as given.
            bool isNeedDecode = GlobalSetting.GetInstance().Decode;
            NMSAPIV2.ReportService.AuthHeader authHeader = new NMSAPIV2.ReportService.AuthHeader();
            authHeader.username = seheader.User;
            authHeader.password = seheader.Password;
            authHeader.token = isNeedDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            authHeader.clientId = seheader.ClientID;
            authHeader.target = seheader.Target;
            return authHeader;
        }

        /// <summary>
        /// 构造NMS Service
        /// </summary>
        /// <returns></returns>
        private NMSAPIV2.ReportService.ReportService GetService()
        {
            // A new proxy is made per call, so the ResHeaderValue read right after a call belongs
            // to that call alone.
            NMSAPIV2.ReportService.ReportService seService = new NMSAPIV2.ReportService.ReportService();
            seService.AuthHeaderValue = header;
            return seService;
        }

        public OperResult DownloadReport(SEReport seReportRequestType, string filename)
        {
            return null;
        }

        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            return false;
        }


        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            return new OperResult();
        }

        /// <summary>
        /// Builds a fixed report request for the given dates and sends it. levelOfDetails becomes
        /// the report type. The report ID comes back in Svalue, along with the service status and
        /// the remaining quota.
        /// </summary>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {
            OperResult result = new OperResult();
            SEReport seReportRequestType = new SEReport();
            seReportRequestType.EndDate = endDate;
            seReportRequestType.Format = 1;
            seReportRequestType.IDOnly = false;
            // These six metric names are requested on every report this overload asks for.
            seReportRequestType.PerformanceData = new string[]{ "srch", "click", "cost", "ctr", "cpm", "acp" };
            seReportRequestType.ReportType = levelOfDetails;
            seReportRequestType.StartDate = startDate;
            seReportRequestType.StatRange = 1;

            NMSAPIV2.ReportService.ReportRequestType reportRequestType = BuildReportRequestType(seReportRequestType);
            NMSAPIV2.ReportService.ReportService seService = GetService();
            string reportId = seService.getReportId(reportRequestType);
            NMSAPIV2.ReportService.ResHeader resHeader = seService.ResHeaderValue;

            string failureMessages = string.Empty;
            // Each failure gives one OperFailure. Its message is looked up from the numeric code
            // by the API info service, and the raw content is kept as the failing object. For
            // example, two failures produce the log text "m1(c1)|m2(c2)".
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (NMSAPIV2.ReportService.Failure failure in resHeader.failures)
                {
                    OperFailure operFail = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMessages)) failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    operFail.FailureCode = failure.code;
                    operFail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    operFail.FailureObj = failure.content;
                    result.FailureCollection.Add(operFail);
                }
            }
            string infoMsg = "[Baidunms.GetProfessionalReportId] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failureMessages;
            // Status 0 is logged at debug level; any other status is logged as an error with the
            // same text.
            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);

            result.Rquota = resHeader.rquota;
            // The service status is cast straight to AGSTATUS, so callers compare it against
            // AGSTATUS values such as SUCESS.
            result.Code = (AGSTATUS)resHeader.status;
            result.Svalue = reportId;
            return result;
        }

        /// <summary>
        /// Polls getState until the reported state is 3, for at most 50 rounds, and returns early
        /// with the failing result if any poll is not SUCESS.
        /// </summary>
        public OperResult GetReportState(string reportId)
        {
            OperResult result = new OperResult();
            int isGenerated = 0;
            int iNum = 0;
            int endNum = 50;
            while (isGenerated != 3 && iNum < endNum)
            {
                // The sleep comes before each poll, including the first, so at least 2 seconds
                // pass before the service is asked. Summed over 50 rounds, the waits come to 730
                // seconds.
                Thread.Sleep(getSleepTime(iNum));
                result = getState(reportId);
                if (result.Code != AGSTATUS.SUCESS) return result;
                isGenerated = (int)result.Ivalue;
                iNum++;
                log.Debug(string.Format("isGenerated={0}, iNum={1}", isGenerated, iNum));
            }
            // When all 50 polls have run, a timeout failure is added and the code is forced to
            // FAIL, keeping the last poll's Ivalue.
            if (iNum == endNum)
            {
                OperFailure operFail = new OperFailure();
                operFail.FailureMessage = "获取百度下载信息超时";
                result.FailureCollection.Add(operFail);
                result.Code = AGSTATUS.FAIL;
            }
            else
            {
                // Reaching this branch means the loop ended on state 3, so success and Ivalue 3
                // are set explicitly.
                result.Code = AGSTATUS.SUCESS;
                result.Ivalue = 3;
            }
            return result;
        }

        /// <summary>
        /// Makes one state query and returns the service's generation state in Ivalue. The
        /// isTryLater value is filled by the call but not used afterward.
        /// </summary>
        private OperResult getState(string reportId)
        {
            OperResult result = new OperResult();
            NMSAPIV2.ReportService.ReportService seService = GetService();
            int isGenerated = 0;
            bool isTryLater = true;
            string failureMessages = string.Empty;
            seService.getReportState(reportId, ref isGenerated, ref isTryLater);
            NMSAPIV2.ReportService.ResHeader resHeader = seService.ResHeaderValue;
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (NMSAPIV2.ReportService.Failure failure in resHeader.failures)
                {
                    OperFailure operFail = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMessages)) failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    operFail.FailureCode = failure.code;
                    operFail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    operFail.FailureObj = failure.content;
                    result.FailureCollection.Add(operFail);
                }
            }
            string infoMsg = "[Baidunms.GetReportState] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failureMessages;
            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);

            result.Rquota = resHeader.rquota;
            result.Code = (AGSTATUS)resHeader.status;
            result.Ivalue = isGenerated;
            return result;
        }

        /// <summary>
        /// Asks the service for the download URL of a report ID and returns it in Svalue. Failures,
        /// logging and quota are handled the same way as in the other calls.
        /// </summary>
        public OperResult GetReportFileUrl(string reportId)
        {
            OperResult result = new OperResult();
            NMSAPIV2.ReportService.ReportService seService = GetService();
            string failureMessages = string.Empty;
            string fileUrl = seService.getReportFileUrl(reportId);
            NMSAPIV2.ReportService.ResHeader resHeader = seService.ResHeaderValue;
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (NMSAPIV2.ReportService.Failure failure in resHeader.failures)
                {
                    OperFailure operFail = new OperFailure();
                    if (!string.IsNullOrEmpty(failureMessages)) failureMessages += "|";
                    failureMessages += failure.message + "(" + failure.content + ")";
                    operFail.FailureCode = failure.code;
                    operFail.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    operFail.FailureObj = failure.content;
                    result.FailureCollection.Add(operFail);
                }
            }
            string infoMsg = "[Baidunms.GetReportFileUrl] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + failureMessages;
            if (resHeader.status == 0) log.Debug(infoMsg);
            else log.Error(infoMsg);
            result.Rquota = resHeader.rquota;
            result.Code = (AGSTATUS)resHeader.status;
            result.Svalue = fileUrl;
            return result;
        }


        /// <summary>
        /// Copies the request fields one by one into the proxy type. StatIds is copied as well,
        /// even though GetProfessionalReportId never sets it.
        /// </summary>
        private NMSAPIV2.ReportService.ReportRequestType BuildReportRequestType(SEReport seReportRequestType)
        {
            NMSAPIV2.ReportService.ReportRequestType reportRequestType = new NMSAPIV2.ReportService.ReportRequestType();
            reportRequestType.endDate = seReportRequestType.EndDate;
            reportRequestType.format = seReportRequestType.Format;
            reportRequestType.idOnly = seReportRequestType.IDOnly;
            reportRequestType.performanceData = seReportRequestType.PerformanceData;
            reportRequestType.reportType = seReportRequestType.ReportType;
            reportRequestType.startDate = seReportRequestType.StartDate;
            reportRequestType.statIds = seReportRequestType.StatIds;
            reportRequestType.statRange = seReportRequestType.StatRange;
            return reportRequestType;
        }

        /// <summary>
        /// The delay is 2 seconds per poll index, clamped to the range 2 to 16 seconds and returned
        /// in milliseconds. For example, index 0 gives 0, which is raised to 2000; index 5 gives
        /// 10000; index 9 gives 18, which is capped at 16000.
        /// </summary>
        private int getSleepTime(int index)
        {
            int time = 2 * index;
            if (time < 2)
            {
                time = 2;
            }
            else if (time > 16)
            {
                time = 16;
            }
            return time * 1000;
        }
    }

}
