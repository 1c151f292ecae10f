/*
 * Fetches report data from a SOAP report service and turns it into the program's own row types.
 * Each public method builds a new header-authenticated proxy through GetInstance, sends the
 * current user's CID with its request and checks the answer: only status 1000 with a non-null
 * payload is unpacked. Search-word and cost/revenue results share TransReport, which unzips a
 * protobuf list and copies each row into AGReportData stamped with the requested date range;
 * keyword analysis results are unzipped and cast as they are. Any exception is logged and turned
 * into null, so a failed call and an error status look the same to callers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using NorraTor.Common;
using NorraTor.DDL.customerReportService;
using NorraTor.Entity;
using NorraTor.Function;
using AnalysisDataRes = CustomerReportWebServiceV4.entity.AnalysisDataRes;
using NewReportDataRes = CustomerReportWebServiceV4.entity.NewReportDataRes;

namespace NorraTor.DDL
{
    /// <summary>
    /// Reports through 018's CustomerReportService.asmx (appSetting CustomerReportServiceAddr):
    /// search words and cost+revenue (zipped protobuf lists of 018's NewReportDataRes), keyword
    /// analysis (zipped BinaryFormatter lists of 018's AnalysisDataRes) and data update times.
    /// Null means the call failed or the service answered an error status.
    /// </summary>
    class CustomerReportServiceDataSource
    {
        /// <summary>
        /// Asks for search-word grain at the time level that TimeLevel derives from the client
        /// report type; the date range goes to the service and is also copied onto every returned
        /// row.
        /// </summary>
        public List<AGReportData> GetAGSearchWordData(int[] accids, DateTime startDate, DateTime endDate, string rptType)
        {
            try
            {
                ReportOption option = new ReportOption();
                option.accidList = accids;
                option.startDate = startDate;
                option.endDate = endDate;
                option.reportStatLevel = STAT_LEVEL.SEARCHWORD;
                // For example rptType "4" becomes WEEK, while "5", an empty string or any unlisted
                // code falls back to DAY.
                option.reportTimeLevel = TimeLevel(rptType);
                // The proxy is built anew for this call, so a change to the user's auth header or
                // to the configured address takes effect on the next request.
                ByteResponse response = GetInstance().GetZipSearchWord(option, Cid);
                return TransReport(response, startDate, endDate);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGSearchWordData()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// key names the grain as an 018 STAT_LEVEL (ACCID, AD1, AD2, AD3, UID, IDEA, ...), case
        /// ignored; an unknown key is refused (null).
        /// </summary>
        public List<AGReportData> GetCostAndRev(string key, int[] accids, DateTime startDate, DateTime endDate, TIME_LEVEL timeLevel, int device)
        {
            try
            {
                STAT_LEVEL statLevel;
                // Enum.TryParse also accepts a numeric string such as "2", so such a key passes
                // this check too; a null key fails it and the method answers null.
                if (!Enum.TryParse(key, true, out statLevel))
                {
                    CLLog.Info("GetCostAndRev: unknown grain " + key);
                    return null;
                }
                ReportOption option = new ReportOption();
                option.accidList = accids;
                option.startDate = startDate;
                option.endDate = endDate;
                option.reportStatLevel = statLevel;
                option.reportTimeLevel = timeLevel;
                // device goes to the service unchanged; nothing here checks its value.
                option.device = device;
                ByteResponse response = GetInstance().GetZipCostAndRev(option, Cid);
                return TransReport(response, startDate, endDate);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetCostAndRev()时发生错误！", ex);
            }
            return null;
        }

        public List<AnalysisDataRes> GetKWValidData(int[] accidint, DateTime startDate, DateTime endDate)
        {
            try
            {
                // Unlike the report methods, this call takes the account ids and dates as plain
                // arguments, with no option object.
                ByteResponse response = GetInstance().GetKWValidData(accidint, startDate, endDate, Cid);
                if (response.status != 1000 || response.value == null)
                    return null;
                // The payload is unzipped to an object and cast; if it holds any other type, the
                // InvalidCastException is caught below and the method answers null.
                return (List<AnalysisDataRes>)CLFunction.UnzipResult(response.value);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKWValidData()时发生错误！", ex);
            }
            return null;
        }

        public List<AnalysisDataRes> GetKWAnalysisData(int[] accidint, DateTime timeBegin, STAT_TYPE type)
        {
            try
            {
                AnalysisOption option = new AnalysisOption();
                option.accidList = accidint;
                option.startDate = timeBegin;
                // The window always ends at today's date at midnight, whatever the caller wants,
                // so the results run from timeBegin up to today.
                option.endDate = DateTime.Today;
                option.reportStatType = type;
                ByteResponse response = GetInstance().GetKWAnalysisData(option, Cid);
                if (response.status != 1000 || response.value == null)
                    return null;
                return (List<AnalysisDataRes>)CLFunction.UnzipResult(response.value);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetKWAnalysisData()时发生错误！", ex);
            }
            return null;
        }

        public AGUpdateTimeInfo[] GetUpdateTime(AGUpdateTimeInfo[] agUpdateList)
        {
            try
            {
                // A null agUpdateList makes Select throw, which the catch turns into null; entries
                // keep their order and each field is copied one to one into the service's type.
                UpdateTimeInfo[] list = agUpdateList.Select(a => new UpdateTimeInfo { cid = a.Cid, accid = a.Accid, rptDate = a.RptDate, updateTime = a.UpdateTime }).ToArray();
                UpdateTimeInfoListResponse response = GetInstance().GetUpdateTime(list, Cid);
                if (response.status != 1000 || response.value == null)
                    return null;
                // Gives one AGUpdateTimeInfo per entry the service returned, in the service's
                // order.
                return response.value.Select(u => new AGUpdateTimeInfo { Cid = u.cid, Accid = u.accid, RptDate = u.rptDate, UpdateTime = u.updateTime }).ToArray();
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetUpdateTime()时发生错误！", ex);
            }
            return null;
        }

        private static List<AGReportData> TransReport(ByteResponse response, DateTime startDate, DateTime endDate)
        {
            // An error status is logged only at debug level, while an exception gets an error
            // entry in the calling method.
            if (response.status != 1000 || response.value == null)
            {
                CLLog.Debug("[CustomerReportServiceDataSource] - RetCode=" + response.status);
                return null;
            }
            // A payload that unzips to null gives an empty list rather than null, so a caller can
            // tell no rows apart from a failed call.
            List<NewReportDataRes> rows = CLFunction.UnzipProtoBuf<List<NewReportDataRes>>(response.value) ?? new List<NewReportDataRes>();
            // Description fields move two places: medianame goes to Des1, channelname to Des2, and
            // the service's des1, des2 and des3 land in Des3, Des4 and Des5. matchType is kept as
            // its ToString text, and every row carries the requested startDate and endDate, not
            // dates of its own.
            return rows.Select(r => new AGReportData
            {
                Accid = r.accid,
                AccName = r.accname,
                Des1 = r.medianame,
                Des2 = r.channelname,
                Des3 = r.des1,
                Des4 = r.des2,
                Des5 = r.des3,
                SearchWord = r.searchword,
                NewSrc3 = r.src3,
                MatchTypeDes = r.matchType.ToString(),
                Imp = r.imp,
                Click = r.click,
                Cost = r.cost,
                Orev = r.orev,
                REV = r.rev,
                StartDiff = r.startDiff,
                EndDiff = r.endDiff,
                StartDate = startDate,
                EndDate = endDate
            }).ToList();
        }

        // Report types of the client (5 day, 4 week, 3 month, 8 sum), as in RevServiceDataSource.
        private static TIME_LEVEL TimeLevel(string rptType)
        {
            // A null rptType also reaches default and gives DAY.
            switch (rptType)
            {
                case "4": return TIME_LEVEL.WEEK;
                case "3": return TIME_LEVEL.MONTH;
                case "8": return TIME_LEVEL.SUM;
                default: return TIME_LEVEL.DAY;
            }
        }

        /// <summary>
        /// Read from the current user's account on every access, so each request carries the CID of
        /// whoever is logged in at call time.
        /// </summary>
        private static int Cid
        {
            get { return UserInfoHelper.GetInstance().Account.UserCID; }
        }

        private static CustomerReportService GetInstance()
        {
            CustomerReportService service = new CustomerReportService();
            service.Url = ConfigurationManager.AppSettings["CustomerReportServiceAddr"];
            // Timeout is in milliseconds: 5 × 60 × 1000 = 300000, five minutes.
            service.Timeout = 5 * 60 * 1000;
            MySoapHeader header = new MySoapHeader();
            // Username, product id and token come from the current user's auth header, each read
            // through UserInfoHelper.GetInstance() again.
            header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
            header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
            header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
