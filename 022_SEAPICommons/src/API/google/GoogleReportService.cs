using System;

using SEAPICommons;
using Google.Api.Ads.AdWords.Lib;
using SEAPICommons.common;


namespace SEAPICommons.API.google
{   
    /// <summary>
    /// Report service for Google. The user is built once per instance from the auth header given to
    /// the constructor.
    /// </summary>
    public class GoogleReportService : BaseService, IReportService
    {
        private AdWordsUser _user;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seheader"></param>
        public GoogleReportService(SEAuthHeader seheader)
        {
            // All report calls on this instance use this user and its account.
            _user = buildAdWordsUser_Google(seheader);
        }

        #region 异步下载报告

        public OperResult DownloadReport(SEReport seReportRequestType, string filename)
        {
            // Always returns null, so callers must check for null before reading the result.
            return null;
        }

        /// <summary>
        /// 获取报告的url
        /// </summary>
        /// <param name="startDate">must</param>
        /// <param name="endDate">must</param>
        /// <param name="levelOfDetails">统计级别</param>
        /// <param name="fileURL"></param>
        public bool GetSearchWordsReportFileURL(DateTime startDate, DateTime endDate, int levelOfDetails, ref string fileURL)
        {
            
            // Always returns false and never assigns fileURL, which keeps whatever value the
            // caller passed in.
            return false;
        }

        /// <summary>
        /// 获取报告Id
        /// </summary>
        /// <param name="startDate">报告起始时间</param>
        /// <param name="endDate">报告结束时间</param>
        /// <param name="levelOfDetails">统计级别</param>
        /// <param name="unitOfTime">统计时间跨度</param>
        /// <returns></returns>
        public OperResult GetProfessionalReportId(DateTime startDate, DateTime endDate, int levelOfDetails, int unitOfTime)
        {
            // Returns a new OperResult with only its default values set; the arguments are not
            // used.
            return new OperResult();
        }
        /// <summary>
        /// 获取报告Id
        /// </summary>
        /// <param name="seReportRequestType">报告请求</param>
        /// <returns></returns>
        public OperResult GetProfessionalReportId(SEReport seReportRequestType)
        {
            // Returns a default OperResult; seReportRequestType is ignored.
            return new OperResult();
        }

        /// <summary>
        /// 获取专业版报表文件URL
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportFileUrl(string reportId)
        {
            // Returns a default OperResult; reportId is not read.
            return new OperResult();
        }

        /// <summary>
        /// 获取报表状态
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public OperResult GetReportState(string reportId)
        {
            // Returns a default OperResult for any reportId.
            return new OperResult();
        }
        #endregion
    }
}
