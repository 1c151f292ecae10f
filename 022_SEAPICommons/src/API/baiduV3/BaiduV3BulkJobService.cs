/*
 * Exports all objects of a Baidu account through the V3 bulk job service and either saves the
 * resulting files locally or hands back their URLs. A job is started with getAllObjects, which
 * returns a file id. getReportStatusInfo then polls getFileState with growing pauses until the
 * state reaches 3 or 60 polls pass, and finally getFilePath returns the file locations in an
 * SEReportStatus. The file-saving overload downloads the campaign, adgroup, keyword and creative
 * files in that order, gunzips each one and writes it under the matching name. Every remote call
 * uses a fresh proxy with a copy of the header built once in the constructor, and failures travel
 * back in OperResult.FailureCollection with Code cast from the response status.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;

using syncBulkJobV3 = BaiduAPIV3.BulkJobServiceV3;

namespace SEAPICommons.API.baiduV3
{
	/// <summary>
	/// 百度V3的统一API接口包装
	/// 主要是对对度上BulkJobService的转换和API接口的举例
	/// 如果后续APIV3版本有比较大的变化，尽量在这个对象里面完成
	/// </summary>
    public partial class BaiduV3BulkJobService:BaseService,IBulkJobService
    {
        /// <summary>
        /// Built once from the SEAuthHeader; GetService copies it into each proxy.
        /// </summary>
        private syncBulkJobV3.AuthHeader header = null;
        /// <summary>
        /// Only getAllObjects uses this lookup to turn failure codes into messages; getFilePath and
        /// getFileState keep the service's own failure.message.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        #region 构造函数
        public BaiduV3BulkJobService( SEAuthHeader seheader)
        {
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduV3APIInfoService();
        }
        private syncBulkJobV3.AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            syncBulkJobV3.AuthHeader header = new syncBulkJobV3.AuthHeader();
            // User and password take priority; the developer token fills accessToken only when
            // either of them is empty.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                header.username = seheader.User;
                header.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                header.accessToken = seheader.DeveloperToken;
            }
            // The token goes through CryptoProvider.DesDecode whichever credential branch was
            // taken.
            header.token = CryptoProvider.DesDecode(seheader.Token);
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }
        /// <summary>
        /// 获取Service服务对象
        /// </summary>
        /// <returns></returns>
        private syncBulkJobV3.BulkJobService GetService()
        {
            syncBulkJobV3.BulkJobService service = new syncBulkJobV3.BulkJobService();
            // Each call gets its own proxy, so the ResHeaderValue read afterwards belongs to that
            // call alone.
            service.AuthHeaderValue = this.GetCopyWithEncryptedToken(this.header);
            return service;
        }
        /// <summary>
        /// Returns null for a null header; otherwise it returns a field-by-field copy with the
        /// token carried over as it is.
        /// </summary>
        private syncBulkJobV3.AuthHeader GetCopyWithEncryptedToken(syncBulkJobV3.AuthHeader header)
        {
            if (null == header)
            {
                return null;
            }

            syncBulkJobV3.AuthHeader encrypted = new syncBulkJobV3.AuthHeader();
            encrypted.username = header.username;
            encrypted.password = header.password;
            encrypted.accessToken = header.accessToken;
            encrypted.token = header.token;
            encrypted.clientId = header.clientId;
            encrypted.target = header.target;
            return encrypted;
        }
        #endregion

        #region 获取账户下的物料
        /// <summary>
        /// 将账户下的物料
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            // Exactly four names are required, in the order campaign, adgroup, keyword, creative;
            // any other input fails before any remote call is made.
            if (fileNames == null || fileNames.Length != 4)
            {
                OperResult r = new OperResult();
                r.Code = AGSTATUS.FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "文件名称输入不合法！";
                r.FailureCollection.Add(f);
                return r;
            }

            // Blocks while the export job is generated, which can take many minutes; see the pause
            // arithmetic in getReportStatusInfo.
            OperResult result = getReportStatusInfo();
            if (result.Code != AGSTATUS.SUCESS)
            {
                return result;
            }

            // Obj is null when getFilePath saw a non-zero status, so that case is turned into a
            // failure here.
            SEReportStatus status = result.Obj as SEReportStatus;
            if (status == null)
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "获取账户下载信息失败！";
                result.FailureCollection.Add(f);
                return result;
            }

            // A new result is started so that failures and quota from the polling calls are not
            // carried into the download outcome.
            result = new OperResult();

            bool isFinished = false;

            #region 下载计划报表
            isFinished = getStatusReportFile(status.CampaignFilePath, fileNames[0]);
            if ( !isFinished )
            {
                // A failed first file is a full failure; a failure on any later file is
                // PARTIAL_FAIL because the earlier files are already saved.
                result.Code = AGSTATUS.FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "下载计划信息失败！";
                result.FailureCollection.Add(f);
                return result;
            }
            #endregion

            #region 下载单元报表
            isFinished = getStatusReportFile(status.AdgroupFilePath, fileNames[1]);
            if (!isFinished)
            {
                // Downloads stop at the first failure: if the keyword file fails, the campaign and
                // adgroup files stay on disk, the creative file is never fetched, and the result
                // holds one failure.
                result.Code = AGSTATUS.PARTIAL_FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "下载单元信息失败！";
                result.FailureCollection.Add(f);
                return result;
            }
            #endregion

            #region 下载关键词报表
            isFinished = getStatusReportFile(status.KeywordFilePath, fileNames[2]);
            if (!isFinished)
            {
                result.Code = AGSTATUS.PARTIAL_FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "下载关键词信息失败！";
                result.FailureCollection.Add(f);
                return result;
            }
            #endregion

            #region 下载创意报表
            isFinished = getStatusReportFile(status.CreativeFilePath, fileNames[3]);
            if (!isFinished)
            {
                result.Code = AGSTATUS.PARTIAL_FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "下载创意信息失败！";
                result.FailureCollection.Add(f);
                return result;
            }
            #endregion


            result.Code = AGSTATUS.SUCESS;
            return result;


        }

        public OperResult GetAllStatusReportFile(ref string[] urls , DateTime startTime, DateTime endTime ,bool isdeeplink = false)
        {
            // The caller's array is replaced by a new four-slot array, so any array passed in is
            // dropped.
            urls = new string[4];

            OperResult result = getReportStatusInfo();
            if (result.Code != AGSTATUS.SUCESS)
            {
                return result;
            }

            SEReportStatus status = result.Obj as SEReportStatus;
            if (status == null)
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure f = new OperFailure();
                f.FailureMessage = "获取账户下载信息失败！";
                result.FailureCollection.Add(f);
            }


            // The slots follow the same order as the file names in the other overload: campaign,
            // adgroup, keyword, creative.
            urls[0] = status.CampaignFilePath;
            urls[1] = status.AdgroupFilePath;
            urls[2] = status.KeywordFilePath;
            urls[3] = status.CreativeFilePath;

            // No file is downloaded here; the result returned is the one getReportStatusInfo
            // produced, including its Obj.
            return result;
        }
        #endregion


        #region 提供的基本接口方法

        /// <summary>
        /// Runs the whole export cycle: start the job, wait until it is generated, then fetch its
        /// file paths. Any step that does not succeed returns its own result at once.
        /// </summary>
        private OperResult getReportStatusInfo()
        {
            OperResult rs = new OperResult();
            rs = getAllObjects();
            if (rs.Code != AGSTATUS.SUCESS)
            {
                return rs;
            }
            // getAllObjects returns the job's file id in Svalue, and every later call refers to
            // it.
            string fileId = rs.Svalue;
            int isGenerated = 0;
            int iNum = 0;
            int iMaxNum = 60;
            // State 3 is taken as generated. The loop sleeps before each poll, so even a job that
            // is already ready waits at least 2 seconds.
            while (isGenerated != 3 && iNum < iMaxNum)
            {
                // The pauses follow getSleepTime: 2, 2, 4, 6 up to 32 seconds, then 32 each time.
                // Sixty polls add up to 2 + 272 + 43×32 = 1650 seconds, about 27.5 minutes.
                System.Threading.Thread.Sleep(getSleepTime(iNum));
                rs = getFileState(fileId);
                if (rs.Code != AGSTATUS.SUCESS)
                {
                    return rs;
                }
                isGenerated = (int)rs.Ivalue;
                iNum++;

                log.Debug(string.Format("isGenerated={0}, iNum={1}", isGenerated, iNum));
            }

            // Reaching the poll limit turns the last state result into a failure with a timeout
            // message.
            if (iNum == iMaxNum)
            {
                OperFailure f = new OperFailure();
                f.FailureMessage = "获取百度下载信息超时";
                rs.FailureCollection.Add(f);
                rs.Code = AGSTATUS.FAIL;
                return rs;
            }

            //获取文件路径
            rs = getFilePath(fileId);
            return rs;
        }

        /// <summary>
        /// Doubles the poll index into seconds, clamps it to 2..32 and returns milliseconds. Index
        /// 0 or 1 gives 2000, index 5 gives 10000, and index 16 or more gives 32000.
        /// </summary>
        private int getSleepTime(int index)
        {
            int iResult = 2 * index;
            if (iResult < 2)
                iResult = 2;
            if (iResult > 32)
                iResult = 32;

            return iResult * 1000;
        }

        private OperResult getFilePath(string fileId)
        {
            OperResult rs = new OperResult();
            syncBulkJobV3.BulkJobService service = GetService();
            string code = string.Empty;
            string strCodes = string.Empty;
            SEReportStatus status = null;
            // Failure messages here are the service's own, not looked up by code.
            syncBulkJobV3.FilePathType filePath = service.getFilePath(fileId);
            syncBulkJobV3.ResHeader responseHeader = service.ResHeaderValue;
            if (responseHeader.failures != null && responseHeader.failures.Length > 0)
            {
                foreach (syncBulkJobV3.Failure failure in responseHeader.failures)
                {
                    OperFailure of = new OperFailure();
                    if (!String.IsNullOrEmpty(code))
                    {
                        code += "|";
                        strCodes += "|";
                    }
                    code += failure.message + "(" + failure.content + ")";
                    strCodes += failure.code.ToString();
                    of.FailureCode = failure.code;
                    of.FailureMessage = failure.message;
                    of.FailureObj = failure.content;
                    rs.FailureCollection.Add(of);
                }
            }
            string strLogResult = "[Baidu.GetAllObjectsPath] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString() + ", failures=" + code;
            // An SEReportStatus is built only on status 0; otherwise Obj is set to null, and
            // callers treat that as a failure.
            if (responseHeader.status == 0)
            {
                status = new SEReportStatus();
                status.AccountFilePath = filePath.accountFilePath;
                status.AccountFileMd5 = filePath.accountFileMd5;
                status.CampaignFilePath = filePath.campaignFilePath;
                status.CampaignFileMd5 = filePath.campaignFileMd5;
                status.AdgroupFilePath = filePath.adgroupFilePath;
                status.AdgroupFileMd5 = filePath.adgroupFileMd5;
                status.KeywordFilePath = filePath.keywordFilePath;
                status.KeywordFileMd5 = filePath.keywordFileMd5;
                status.CreativeFilePath = filePath.creativeFilePath;
                status.CreativeFileMd5 = filePath.creativeFileMd5;
                status.newCreativeFileMd5s = filePath.newCreativeFileMd5s;
                status.newCreativeFilePaths = filePath.newCreativeFilePaths;

                log.Debug(strLogResult);
            }
            else
            {
                log.Error(strLogResult);
            }
            rs.Code = (AGSTATUS)responseHeader.status;
            rs.Obj = status;
            rs.Rquota = responseHeader.rquota;

            return rs;
        }

        private OperResult getAllObjects()
        {
            OperResult rs = new OperResult();
            syncBulkJobV3.BulkJobService service = GetService();
            string fileId;
            string code = string.Empty;
            string strCodes = string.Empty;
            // The returned string identifies the export job and is passed on in Svalue so the poll
            // loop can refer to it.
            fileId = service.getAllObjects(null, true, true, true, true, 1, true, null, 3, true, 1, true, true, true, 1, true, 82, true);
            syncBulkJobV3.ResHeader responseHeader = service.ResHeaderValue;
            if (responseHeader.failures != null && responseHeader.failures.Length > 0)
            {
                foreach (syncBulkJobV3.Failure failure in responseHeader.failures)
                {
                    OperFailure of = new OperFailure();
                    if (!String.IsNullOrEmpty(code))
                    {
                        code += "|";
                        strCodes += "|";
                    }
                    code += failure.message + "(" + failure.content + ")";
                    strCodes += failure.code.ToString();
                    of.FailureCode = failure.code;
                    of.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    of.FailureObj = failure.content;
                    rs.FailureCollection.Add(of);
                }
            }
            string strLogResult = "[BaiduV3BulkJobService.GetAllObjects] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString() + ", code="+ strCodes + ", failures=" + code;
            if (responseHeader.status == 0)
            {
                log.Debug(strLogResult);
            }
            else
            {
                log.Error(strLogResult);
            }
            rs.Code = (AGSTATUS)responseHeader.status;
            rs.Svalue = fileId;
            rs.Rquota = responseHeader.rquota;

            return rs;
        }

        private OperResult getFileState(string fileId)
        {
            OperResult rs = new OperResult();
            syncBulkJobV3.BulkJobService service = GetService();
            string code = string.Empty;
            string strCodes = string.Empty;
            int isGenerated = 0;
            bool isRecommend = true;
            // The service fills isGenerated through the ref argument, and it is returned in Ivalue
            // for the poll loop.
            service.getFileState(fileId, ref isGenerated, ref isRecommend);
            syncBulkJobV3.ResHeader responseHeader = service.ResHeaderValue;
            if (responseHeader.failures != null && responseHeader.failures.Length > 0)
            {
                foreach (syncBulkJobV3.Failure failure in responseHeader.failures)
                {
                    OperFailure of = new OperFailure();
                    if (!String.IsNullOrEmpty(code))
                    {
                        code += "|";
                        strCodes += "|";
                    }
                    code += failure.message + "(" + failure.content + ")";
                    strCodes += failure.code.ToString();
                    of.FailureCode = failure.code;
                    of.FailureMessage = failure.message;
                    of.FailureObj = failure.content;
                    rs.FailureCollection.Add(of);
                }
            }
            string strLogResult = "[BaiduV3BulkJobService.GetFileState] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString() + ", code=" + strCodes + ", failures=" + code;
            if (responseHeader.status == 0)
            {
                log.Debug(strLogResult);
            }
            else
            {
                log.Error(strLogResult);
            }
            rs.Code = (AGSTATUS)responseHeader.status;
            rs.Ivalue = isGenerated;
            rs.Rquota = responseHeader.rquota;

            return rs;
        }
        /// <summary>
        /// 下载报表
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool getStatusReportFile(string filePath, string fileName)
        {
            // Returns false rather than throwing. An empty path or name fails without a network
            // call, and any exception in download, decompression or writing is swallowed.
            try
            {
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
                {
                    return false;
                }

                System.Net.WebClient client = new System.Net.WebClient();
                // The whole compressed file is held in memory before decompression starts.
                byte[] buf = client.DownloadData(filePath);

                //解压缩文件
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                ms.Write(buf, 0, buf.Length);
                ms.Position = 0;
                // leaveOpen is true, so closing the gzip stream does not close ms, which is closed
                // separately below.
                System.IO.Compression.GZipStream ds = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);
                System.IO.MemoryStream msunzip = new System.IO.MemoryStream();

                byte[] buffer = new byte[4096];
                int l = -1;
                // Reads in 4096-byte chunks until Read returns 0, collecting the full decompressed
                // content in memory.
                l = ds.Read(buffer, 0, buffer.Length);
                while (l > 0)
                {
                    msunzip.Write(buffer, 0, l);
                    l = ds.Read(buffer, 0, buffer.Length);
                }
                ds.Close();

                byte[] bynew = msunzip.ToArray();
                msunzip.Close();
                ms.Close();

                //保存解压缩后的文件
                System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                System.IO.MemoryStream unzippedStream = new System.IO.MemoryStream(bynew);
                long length = unzippedStream.Length;

                int byteread = 2048, i;

                byte[] buffer2 = new byte[byteread];

                // The decompressed bytes are copied to disk in 2048-byte chunks until the memory
                // stream is exhausted.
                i = unzippedStream.Read(buffer2, 0, byteread);
                while (i > 0)
                {
                    stream.Write(buffer2, 0, i);
                    i = unzippedStream.Read(buffer2, 0, byteread);
                }
                unzippedStream.Close();
                stream.Close();
                return true;
            }
            catch { return false; }
        }

        #endregion
    }
}
