/*
 * Exposes the bulk status-file operations by forwarding each call to a SogouAccountService created
 * from the same auth header. That service does the file generation, polling and download.
 */
using System;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using SEAPICommons.common;
using log4net;
using System.IO.Compression;

namespace SEAPICommons.API.sogou
{
    public class SogouBulkJobService : IBulkJobService
    {
        private IAPIInfoService apiInfoService = null;
        private SogouAccountService accountService = null;
        /// <summary>
        /// One account service is built per instance, so all three calls use the same credentials.
        /// </summary>
        public SogouBulkJobService(SEAuthHeader seheader)
        {
            accountService = new SogouAccountService(seheader);
            apiInfoService = new SogouAPIInfoService();
        }
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
           return  accountService.GetAllStatusReportFile(fileNames, startTime, endTime);
        }

        /// <summary>
        /// The ref array is passed through, so the caller receives the download path written on
        /// success.
        /// </summary>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
        {
            return accountService.GetAllStatusReportFile(ref urls, startTime, endTime);
        }

        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false)
        {
            return accountService.GetAllStatusReportFile(ref urls, startTime, endTime, planIds);
        }
    }
}
