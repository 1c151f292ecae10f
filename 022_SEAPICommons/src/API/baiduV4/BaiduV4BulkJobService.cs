/*
 * Requests a bulk export of account objects from the Baidu API, waits until the export is
 * generated and returns the download paths of the resulting files. GetAllStatusReportFile calls
 * getReportStatusInfo, which runs three calls in a fixed order. getAllObjects starts generation
 * and yields a file id, getFileState is polled with growing sleeps until the service reports state
 * 3, and getFilePath returns per-level paths and MD5 values in an SEReportStatus. Every API
 * request is posted through a new BaiduHTTPBase built from the auth header stored at construction.
 * Each step copies header failures into an OperResult and casts the header status into its Code,
 * and any nonzero code ends the chain and is returned unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Threading;
using BaiduAPIV3.BulkJobServiceV3;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV4;
using SEAPICommons.common.Entity;
using SEAPICommons.common.Interface;
using SEAPICommons.API.baiduV3;

namespace SEAPICommons.API.baiduV4
{
    internal class BaiduV4BulkJobService : BaseService, IBulkJobService
    {
        #region Private Fields
        /// <summary>
        /// Auth header passed to every BaiduHTTPBase created in getResponseObj and getFilePath, so
        /// each API call is made with the same account credentials.
        /// </summary>
        private SEAPICommons.common.SEAuthHeader header = null;
        private BaiduHTTPBase httpBase = new BaiduHTTPBase();
        /// <summary>
        /// Translates failure codes into messages, but only in getAllObjects; getFileState and
        /// getFilePath keep the message sent by the service.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Stores the caller's auth header for later requests and creates the error-message lookup.
        /// No request is made until a GetAllStatusReportFile overload runs.
        /// </summary>
        public BaiduV4BulkJobService(SEAuthHeader seheader)
            :base()
        {
            header = seheader;
            apiInfoService = new BaiduV3APIInfoService();
        }

        #endregion

        #region IBulkJobService 成员

        /// <summary>
        /// 获得账户下载信息
        /// </summary>
        /// <param name="fileNames">账户数据文件路径</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            return null;
        }

        /// <summary>
        /// 获得账户下载信息
        /// </summary>
        /// <param name="urls"> 返回的url数组</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isdeeplink">是否下载DeepLink</param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, bool isdeeplink = false)
        {
            // The caller's array is replaced by a new four-slot array in the order campaign,
            // adgroup, keyword, creative.
            urls = new string[4];

            // Passing null for the plan ids makes getAllObjects send JSON null as campaignIds, so
            // no plan filter is applied in the request body.
            OperResult result = getReportStatusInfo(null, isdeeplink);

            // A failure anywhere in the generate, poll or path steps comes back here with its code
            // and failure list and is returned without touching urls.
            if (result.Code != 0)
                return result;

            SEReportStatus status = result.Obj as SEReportStatus;

            if (status == null)
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure ofail = new OperFailure();
                ofail.FailureMessage = "获取账户下载信息失败！";

                result.FailureCollection.Add(ofail);
            }

            urls[0] = status.CampaignFilePath;
            urls[1] = status.AdgroupFilePath;
            urls[2] = status.KeywordFilePath;
            urls[3] = status.CreativeFilePath;

            return result;

        }

        /// <summary>
        /// 获得账户下载信息
        /// </summary>
        /// <param name="urls"> 返回的url数组</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="planIds">指定推广计划ID列表</param>
        /// <param name="isdeeplink">是否下载DeepLink</param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds, bool isdeeplink = false)
        {
            // Five slots this time: the same four levels as the other overload plus the tabs file
            // path in the last position.
            urls = new string[5];

            // The given plan ids are serialized into the request as the campaignIds list, limiting
            // the export to those plans.
            OperResult result = getReportStatusInfo(planIds, isdeeplink);

            if (result.Code != 0)
                return result;

            SEReportStatus status = result.Obj as SEReportStatus;

            if (status == null)
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure ofail = new OperFailure();
                ofail.FailureMessage = "获取账户下载信息失败！";

                result.FailureCollection.Add(ofail);
            }

            urls[0] = status.CampaignFilePath;
            urls[1] = status.AdgroupFilePath;
            urls[2] = status.KeywordFilePath;
            urls[3] = status.CreativeFilePath;
            urls[4] = status.TabsFilePath;

            return result;
            
        }

        #endregion

        #region Private 方法

        /// <summary>
        /// performs aynchronous file generation based on the input params, returns the Id of the file to be generated
        /// </summary>
        /// <param name="planIds">指定推广计划ID</param>
        /// <param name="isdeeplink">是否下载DeepLink</param>
        /// <returns>返回下载结果，以及上文的文件生成Id</returns> 
        private OperResult getAllObjects(long[] planIds, bool isdeeplink)
        {
            OperResult result = new OperResult();
            
            string sfailureMes = string.Empty;
            string sfailureMesId = string.Empty;

            // Starts an asynchronous export; the service replies with a file id, not the data
            // itself.
            string url = host_baidu + "/BulkJobService/getAllObjects";
            string body = string.Empty;

            // The deeplink variant adds the deeplink field to both the keyword and the creative
            // field lists; everything else in the body is the same.
            if (isdeeplink)
            {
                // The body is written without outer braces, which suggests BaiduHTTPBase wraps it
                // into the final JSON request.
                body = string.Format("\"campaignIds\":{0} ,\"campaignFields\":[\"all\",\"equipmentType\"],\"adgroupFields\":[\"all\"],\"keywordFields\":[\"all\",\"leftPriceGuide\",\"mPriceGuide\",\"deeplink\"],\"creativeFields\":[\"all\",\"deeplink\"],\"mobileExtend\":1,\"action\":\"API-SDK\"", 
                    Newtonsoft.Json.JsonConvert.SerializeObject(planIds));
            }
            else
            {
                body = string.Format("\"campaignIds\":{0} ,\"campaignFields\":[\"all\",\"equipmentType\"],\"adgroupFields\":[\"all\"],\"keywordFields\":[\"all\",\"leftPriceGuide\",\"mPriceGuide\"],\"creativeFields\":[\"all\"],\"mobileExtend\":1,\"action\":\"API-SDK\"", 
                    Newtonsoft.Json.JsonConvert.SerializeObject(planIds));
            }
            
            // On a header status of 3 the returned object holds only the header; on a parse error
            // getResponseObj logs and returns null.
            BaiduV4JsonBulkJob jsonRespData = getResponseObj(url, body);
            ResHeader resHeader = jsonRespData.Header;

            // Each failure is added to the result, and its text and code are also joined with "|"
            // for the log line. Two failures with codes 1 and 2 give codes "1|2" and messages
            // "m1(c1)|m2(c2)".
            if (resHeader.failures != null && resHeader.failures.Length >0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    OperFailure jf = new OperFailure();

                    if (!string.IsNullOrEmpty(sfailureMes))
                    {
                        // The separator is added before every item except the first, which is
                        // detected by the still-empty message string.
                        sfailureMes += "|";
                        sfailureMesId += "|";
                    }

                    sfailureMes = sfailureMes + fa.message + "(" + fa.content + ")";
                    sfailureMesId += fa.code.ToString();

                    jf.FailureCode = fa.code;
                    // Unlike the other steps, the stored message comes from the lookup service
                    // keyed by the code, while the raw service message only goes to the log.
                    jf.FailureMessage = apiInfoService.GetErrorMessge(fa.code.ToString());
                    jf.FailureObj = fa.content;

                    result.FailureCollection.Add(jf);
                }
            }

            string sMessage = "[BaiduV4BulkJobService.GetAllObjects] - status=" + resHeader.status + ", desc=" + resHeader.desc +
                ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", code=" + sfailureMesId + ", failures=" + sfailureMes;

            if (resHeader.status == 0)
            {
                log.Debug(sMessage);

                // Body data is read only on status 0 (a status 3 reply has no body). The fileId is
                // taken only when exactly one data item comes back. Otherwise Svalue is left unset
                // even though the status is 0.
                DataBulkJob[] resBody = jsonRespData.Body.data;
                if (resBody.Length == 1)
                    result.Svalue = resBody[0].fileId;
            }
            else
            {
                log.Error(sMessage);
            }

            // The raw header status becomes the result code, so callers test Code against 0 to
            // decide whether to continue.
            result.Code = (AGSTATUS)resHeader.status;

            // Remaining quota is copied whether or not the call succeeded.
            result.Rquota = resHeader.rquota;

            return result;
        }


        /// <summary> 
        /// 通过files接口，及上文的文件生成id查询是否生成
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        private OperResult getFileState(string fileId)
        {
            OperResult result = new OperResult();
            
            string sfailureMes = string.Empty;
            string sfailureMesId = string.Empty;

            // Polls whether the file started by getAllObjects has been generated yet.
            string url = host_baidu + "/BulkJobService/getFileStatus";
            string body = "\"fileId\":\"" + fileId + "\"";

            BaiduV4JsonBulkJob jsonRespData = getResponseObj(url, body);
            ResHeader resHeader = jsonRespData.Header;

            if (resHeader.failures != null && resHeader.failures.Length >0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    OperFailure jf = new OperFailure();

                    if (!string.IsNullOrEmpty(sfailureMes))
                    {
                        sfailureMes += "|";
                        sfailureMesId += "|";
                    }

                    sfailureMes = sfailureMes + fa.message + "(" + fa.content + ")";
                    sfailureMesId += fa.code.ToString();

                    jf.FailureCode = fa.code;
                    jf.FailureMessage = fa.message;
                    jf.FailureObj = fa.content;

                    result.FailureCollection.Add(jf);
                }
            }

            // Only a failed poll is logged here; successful polls are logged by the loop in
            // getReportStatusInfo.
            if (resHeader.status != 0)
            {
                string sMessage = "[BaiduV4BulkJobService.GetFileState] - status=" + resHeader.status + ", desc=" + resHeader.desc +
                    ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", code=" + sfailureMesId + ", failures=" + sfailureMes;
                log.Error(sMessage);
            }

            if (resHeader.status == 0)
            {
                DataBulkJob[] resBody = jsonRespData.Body.data;
                // Only the first data item is read; its isGenerated value is what the polling loop
                // compares against 3.
                int fileState = resBody[0].isGenerated;
                result.Ivalue = fileState;
                // Unlike getAllObjects, remaining quota is copied only on success.
                result.Rquota = resHeader.rquota;
            }

            result.Code = (AGSTATUS)resHeader.status;

            return result;
        }


        /// <summary>
        /// 获得指定的推广计划下载附件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        private bool getStatusReportFile(string filePath, string fileName)
        {
			// Downloads one gzip-compressed export file and writes its decompressed content to
			// fileName, returning true on success.
			try
			{
				// Empty path or name returns false without any network access.
				if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName)) return false;

				System.Net.WebClient wb = new System.Net.WebClient();
				byte[] dBuffers = wb.DownloadData(filePath);
				MemoryStream AftCommStream = new System.IO.MemoryStream();
				AftCommStream.Write(dBuffers, 0, dBuffers.Length);
				AftCommStream.Position = 0;
				// The last argument keeps the underlying memory stream open after the gzip stream
				// is closed, so it is closed explicitly two lines later.
				GZipStream sr = new GZipStream(AftCommStream, CompressionMode.Decompress, true);
				MemoryStream AftDecommStream = new System.IO.MemoryStream();
				byte[] AftDecommbytes = new byte[4096];
				int n = -1;
				// Decompresses in 4096-byte chunks until Read returns 0, collecting the whole
				// output in memory before writing the file.
				n = sr.Read(AftDecommbytes, 0, AftDecommbytes.Length);
				while (n > 0)
				{
					AftDecommStream.Write(AftDecommbytes, 0, n);
					n = sr.Read(AftDecommbytes, 0, AftDecommbytes.Length);
				}
				sr.Close();
				byte[] bts = AftDecommStream.ToArray();
				AftDecommStream.Close();
				AftCommStream.Close();

				// FileMode.Create overwrites an existing file with the same name.
				FileStream fs = new FileStream(fileName, FileMode.Create);
				MemoryStream destStream = new MemoryStream(bts);
				long fileSize = destStream.Length;
				int bufferSize = 2048;
				int actSize;
				byte[] buffer = new byte[bufferSize];
				actSize = destStream.Read(buffer, 0, bufferSize);
				while (actSize > 0)
				{

					fs.Write(buffer, 0, actSize);
					actSize = destStream.Read(buffer, 0, bufferSize);
				}
				destStream.Close();
				fs.Close();

				return true;
			}
			catch
			{
				// Any download, decompression or file error is reported only as false; the
				// exception is not logged.
				return false;
			}
        }


        /// <summary>
        /// get account download status
        /// </summary>
        /// <param name="planIds"></param>
        /// <param name="isdeeplink">是否下载deeplink</param>
        /// <returns></returns>
        private OperResult getReportStatusInfo(long[] planIds, bool isdeeplink)
        {
            OperResult result = new OperResult();

            //获取账户信息
            result = getAllObjects(planIds, isdeeplink);
            if (result.Code != 0)
                return result;

            string fileId = result.Svalue;

            // Starting at 0 guarantees at least one poll, since the loop runs until the state
            // equals 3.
            int fileState = 0;
			int iNum = 0;
            int maxIter = 60;

			// At most 60 polls. With getSleepTime the waits are 2, 2, 4, 6 … 32 seconds, then 32
			// seconds for each remaining poll, about 1650 seconds in total before timing out.
			while (fileState != 3 && iNum < maxIter)
			{
                System.Threading.Thread.Sleep(getSleepTime(iNum));

				// 获取文件状态
				result = getFileState(fileId);

                // A failed poll ends the wait immediately and its result, with failures, is
                // returned to the caller.
                if (result.Code != 0)
                    return result;

				fileState = (int)result.Ivalue;
				iNum += 1;
                log.Debug(string.Format("isGenerated={0}, iNum={1}", fileState, iNum));
			}
			// The timeout result reuses the last poll's OperResult, so its quota and any failures
			// are kept alongside the added timeout failure.
			if (fileState != 3 && iNum == maxIter)
			{
                OperFailure of = new OperFailure();
                of.FailureMessage = "获取百度下载信息超时";
                result.FailureCollection.Add(of);
                result.Code = AGSTATUS.FAIL;
                return result;
			}
            // Step three: only after state 3 is the file path requested, and its result replaces
            // the poll result.
            result = getFilePath(fileId);
            return result;
        }


        /// <summary>
        /// Fetches the download paths for a generated file id and packs them into an SEReportStatus
        /// stored in the result's Obj.
        /// </summary>
        private OperResult getFilePath(string fileId)
        {
            OperResult result = new OperResult();
            string sfailureMes = string.Empty;
            string sfailureMesId = string.Empty;

            SEReportStatus status = null;

            FilePathType rptFilePth = null;

            string url = host_baidu + "/BulkJobService/getFilePath";
            string body = "\"fileId\":\"" + fileId + "\"";

            BaiduHTTPBase http = new BaiduHTTPBase(header, body);
            string resultBody = http.Post(url);

            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            oSerializer.MaxJsonLength = Int32.MaxValue;

            // The reply is parsed with Json.NET first so the header and body sections can be
            // extracted and deserialized separately.
            Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(resultBody);

            // The header is read before the status is known, so a reply without a header section
            // throws here rather than returning a failed result.
            ResHeader resHeader = oSerializer.Deserialize<ResHeader>(json["header"].ToString());

            if (resHeader.failures != null && resHeader.failures.Length >0)
            {
                foreach (Failure fa in resHeader.failures)
                {
                    OperFailure jf = new OperFailure();

                    if (!string.IsNullOrEmpty(sfailureMes))
                    {
                        sfailureMes += "|";
                        sfailureMesId += "|";
                    }

                    sfailureMes = sfailureMes + fa.message + "(" + fa.content + ")";
                    sfailureMesId += fa.code.ToString();

                    jf.FailureCode = fa.code;
                    jf.FailureMessage = fa.message;
                    jf.FailureObj = fa.content;

                    result.FailureCollection.Add(jf);
                }
            }

            string sMessage = "[Baidu.GetAllObjectsPath] - status=" + resHeader.status + ", desc=" + resHeader.desc +
                ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + sfailureMes;

            // Body data is read and SEReportStatus built only on success. On failure the result's
            // Obj is null.
            if (resHeader.status == 0)
            {
                // Only the first data entry is used; the account, campaign, adgroup, keyword and
                // creative paths are copied along with their MD5 values.
                FilePathType[] resBody = oSerializer.Deserialize<FilePathType[]>(json["body"]["data"].ToString());
                rptFilePth = resBody[0];
                status = new SEReportStatus();

                status.AccountFilePath = rptFilePth.accountFilePath;
                status.AccountFileMd5 = rptFilePth.accountFileMd5;
                status.CampaignFilePath = rptFilePth.campaignFilePath;
                status.CampaignFileMd5 = rptFilePth.campaignFileMd5;
                status.AdgroupFilePath = rptFilePth.adgroupFilePath;
                status.AdgroupFileMd5 = rptFilePth.adgroupFileMd5;
                status.KeywordFilePath = rptFilePth.keywordFilePath;
                status.KeywordFileMd5 = rptFilePth.keywordFileMd5;
                status.CreativeFilePath = rptFilePth.creativeFilePath;
                status.CreativeFileMd5 = rptFilePth.creativeFileMd5;
                // The new-creative entries are copied as whole collections rather than single
                // values.
                status.newCreativeFileMd5s = rptFilePth.newCreativeFileMd5s;
                status.newCreativeFilePaths = rptFilePth.newCreativeFilePaths;

                log.Debug(sMessage);
            }
            else
            {
                log.Error(sMessage);
            }

            result.Code = (AGSTATUS)resHeader.status;
            result.Obj = status;
            result.Rquota = resHeader.rquota;

            return result;
        }

        /// <summary>
        /// 拉取api的sleep函数
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int getSleepTime(int index)
        {
            // The delay grows 2 seconds per poll and is clamped to 2..32 seconds. Index 0 gives 0,
            // raised to 2 s; index 5 gives 10 s; index 20 gives 40, capped to 32 s.
            int sleepSeconds = 2 * index;
            if (sleepSeconds < 2)
            {
                sleepSeconds = 2;
            }
            else if (sleepSeconds > 32)
            {
                sleepSeconds = 32;
            }
            // Returned in milliseconds for Thread.Sleep.
            return sleepSeconds * 1000;
        }


        /// <summary>
        /// Posts the body to the url with the stored auth header and deserializes the reply into a
        /// BaiduV4JsonBulkJob.
        /// </summary>
        private BaiduV4JsonBulkJob getResponseObj(string url, string body)
        {
            BaiduHTTPBase http = new BaiduHTTPBase(header, body);

            string resultBody = http.Post(url);

            // The full raw response is logged at debug level before any parsing.
            log.Debug("BaiduV4--BaiduV4JsonBulkJob--response--"+resultBody);

            JavaScriptSerializer oSerializer = new JavaScriptSerializer();
            oSerializer.MaxJsonLength = Int32.MaxValue;

            BaiduV4JsonBulkJob jsonRespData = null;

            try
            {
                Newtonsoft.Json.Linq.JObject resultJson = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(resultBody);
                ResHeader resHeader = oSerializer.Deserialize<ResHeader>(resultJson["header"].ToString());

                // Status 3 is handled separately: only the header is kept and the full reply is
                // not deserialized into the typed object, so Body stays unset.
                if (resHeader.status != 3)
                {
                    jsonRespData = oSerializer.Deserialize<BaiduV4JsonBulkJob>(resultBody);
                }
                else
                {
                    jsonRespData = new BaiduV4JsonBulkJob();
                    jsonRespData.Header = resHeader;
                }

            }
            catch (Exception se)
            {
                // Parse failures are logged with the raw response and swallowed; the method then
                // returns null.
                log.Error(resultBody);
                log.Error(se.Message, se);
            }

            return jsonRespData;
        }

        /// <summary>
        /// Maps JsonFailure items one-to-one into Failure objects, copying code, content, message
        /// and position. Null or empty input gives null rather than an empty array.
        /// </summary>
        private Failure[] Convert(JsonFailure[] jsonFailure)
        {
            if (jsonFailure == null || jsonFailure.Length == 0)
            {
                return null;
            }
            List<Failure> fails = new List<Failure>();
            foreach (JsonFailure json in jsonFailure)
            {
                Failure fail = new Failure();
                fail.code = json.code;
                fail.content = json.content;
                fail.message = json.message;
                fail.position = json.position;
                fails.Add(fail);
            }
            return fails.ToArray();
        }

        #endregion
    }
 }
