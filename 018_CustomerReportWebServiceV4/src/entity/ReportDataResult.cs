/*
 * Carries report query results and an error text. The constructor starts both as empty, a new list
 * and string.Empty, so neither is null unless reassigned.
 */
using System.Collections.Generic;
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 报表查询数据结果
    /// </summary>
    public class ReportDataResult
    {
        /// <summary>
        /// 查询数据结果集合
        /// </summary>
        public List<NewReportDataRes> reportDataResList;

        /// <summary>
        /// 错误信息、查询过程中的错误信息
        /// </summary>
        public string error;

        public ReportDataResult() 
        {
            reportDataResList = new List<NewReportDataRes>();
            error = string.Empty;
        }
    }
}
