using System;
using SEAPICommons.common.Entity;
using SEAPICommons.common;
using SEAPICommons.common.Interface;
using SEAPICommons;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360批量操作服务Demo示例
    /// </summary>
    public class QihooBulkJobService : IBulkJobService
    {
        /// <summary>
        /// Both services are created once per instance, so every call shares the same header.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        private QihooAccountService accountService = null;

        /// <summary>
        /// 360批量操作服务的构造函数
        /// </summary>
        /// <param name="seheader"></param>
        public QihooBulkJobService(SEAuthHeader seheader)
        {
            // The account service is bound to this header for the life of the instance.
            accountService = new QihooAccountService(seheader);
            apiInfoService = new QihooAPIInfoService();
        }

        /// <summary>
        /// 360获取提交多个报表压缩文件类
        /// </summary>
        /// <param name="fileNames">文件ID</param>
        /// <param name="startTime">统计报表状态开始时间</param>
        /// <param name="endTime">统计报表状态结束时间</param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            // Delegates to the account service unchanged.
            return accountService.GetAllStatusReportFile(fileNames, startTime, endTime);
        } 

        /// <summary>
        /// 360获取全账户状态报表,只适用于360
        /// </summary>
        /// <param name="urls">统计报表URL</param>
        /// <param name="startTime">统计报表自起开始时间</param>
        /// <param name="endTime">统计报表自起结束时间</param>
        /// <param name="isdeeplink">是否携带落地页：true携带，false不携带</param>
        /// <returns>
        /// OperResult.IsSucceed有成功访问API，true表示成功
        /// OperResult.Messge有成功访问API时的错误描述
        /// </returns>
        /// <remarks>
        /// urls由公用的GetUrls()得到
        /// </remarks>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
        {
            // isdeeplink is accepted but not forwarded, so its value has no effect on the call.
            return accountService.GetAllStatusReportFile(ref urls, startTime, endTime);
        }

        /// <summary>
        /// 360获取全账户状态报表,只适用于360
        /// </summary>
        /// <param name="urls">统计报表URL</param>
        /// <param name="startTime">统计报表自起开始时间</param>
        /// <param name="endTime">统计报表自起结束时间</param>
        /// <param name="planIds">planId数组</param>
        /// <param name="isdeeplink">是否携带落地页：true携带，false不携带</param>
        /// <returns>
        /// OperResult.IsSucceed有成功访问API，true表示成功
        /// OperResult.Messge有成功访问API时的错误描述
        /// </returns>
        /// <remarks>
        /// urls必须手工输入
        /// </remarks>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false)
        {
            // isdeeplink is not forwarded here either; only planIds narrows the report.
            return accountService.GetAllStatusReportFile(ref urls, startTime, endTime, planIds);
        }
    }
}
