/*
 * Serves bulk status-report requests for a Google account by handing each call to a
 * GoogleAccountService built from the caller's auth header. Both GetAllStatusReportFile overloads
 * return that service's OperResult unchanged. Neither overload reads any other state of this
 * instance.
 */
using System;

using log4net;
using Google.Api.Ads.AdWords.Lib;
using SEAPICommons.API;
using SEAPICommons.common.Interface;
using SEAPICommons.common;

namespace SEAPICommons.API.google
{   
    public partial class GoogleBulkJobService : IBulkJobService
    {
        /// <summary>
        /// Api信息服务类
        /// </summary>
        IAPIInfoService apiInfoService = null;

        /// <summary>
        /// Google账户服务类
        /// </summary>
        GoogleAccountService accountService = null;

        /// <summary>
        /// 构造函数，接收当前账户信息
        /// </summary>
        /// <param name="seheader"></param>
        public GoogleBulkJobService(SEAuthHeader seheader)
        {
            // Both services are created once per instance, so every call reuses the account
            // service bound to this header.
            accountService = new GoogleAccountService(seheader);
            apiInfoService = new GoogleAPIInfoService();
        }

        /// <summary>
        /// 分页获取账户下离线全量状态（最多10W行）
        /// </summary>
        /// <param name="fileNames">文件名列表</param>
        /// <param name="startTime">查询开始时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            return accountService.GetAllStatusReportFile(fileNames, startTime, endTime);
        }

        /// <summary>
        /// 分页获取账户下离线全量状态（最多10W行）
        /// </summary>
        /// <param name="urls">文件内容url列表</param>
        /// <param name="startTime">查询开始时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <param name="isdeeplink">是否使用手机版</param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
        {
            // urls is passed on by ref, so any array the account service assigns to it becomes the
            // caller's array.
            return accountService.GetAllStatusReportFile(ref urls, startTime, endTime);
        }
    }
}
