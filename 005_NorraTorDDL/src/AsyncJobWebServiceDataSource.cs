/*
 * Sends report-download tasks to two back ends and reads back their progress. The first is an
 * async job web service reached through the base class's GetInstance: a task is submitted through
 * a job object chosen by task type, then its integer job id is checked for status and exchanged
 * for a download URL. The second is an HTTP endpoint at urlForKudu, called with RestSharp: the
 * task becomes query parameters, submitting it returns a string id, and checking that id yields
 * the file URL once the status is SUCCEED. The methods that contact a service catch exceptions,
 * log them through CLLog and return a failure value (-1, null or an Error status) instead of
 * throwing.
 */
using NorraTor.DDL.asyncJobWebService;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using NameValuePair = NorraTor.Entity.NameValuePair;

//离线任务数据源
namespace NorraTor.DDL
{
    /// <summary>
    /// The only state the class holds is the urlForKudu setting; GetInstance and GetErrorMessage
    /// come from BaseAsyncJobWebService.
    /// </summary>
    class AsyncJobWebServiceDataSource : BaseAsyncJobWebService
    {
        /// <summary>
        /// 日志提交离线下载任务
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        public int AddAGReportDownloadTask(AGReportDownloadTask agReportDownloadTask)
        {
            NorraTor.Interface.IAsyncReportJob asyncReportJob;
            try
            {
                // The job implementation depends on agReportDownloadTask.TaskType; anything the
                // factory or the job throws is caught below and turned into -1.
                asyncReportJob = AsyncReportJobFactory.GetInstance().CreateAsyncReportJob(agReportDownloadTask.TaskType);
                // This is set before AddAsyncReportJob is called, so the submit call runs under
                // the 30-minute limit.
                asyncReportJob.Timeout = 1800;//设置超时时间为1800秒（30分钟）   

                // The int from the job object is passed back unchanged; only the exception path
                // returns -1.
                return asyncReportJob.AddAsyncReportJob(agReportDownloadTask);
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AddAGReportDownloadTask()时发生错误！", ex);
            }
            return -1;
        }
        /// <summary>
        /// 请求航线规划服务
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        public int AddAGRevRouteTask(AGReportDownloadTask agReportDownloadTask)
        {
            return -1;
        }
        /// <summary>
        /// 日志查询离线任务状态
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public AGReportDownloadStatus GetAGReportDownloadTaskStatus(int jobID)
        {
            AGReportDownloadStatus status = new AGReportDownloadStatus();
            // Error is the default, so an exception or a service code that none of the branches
            // below match also reports Error.
            status.StatusCode = DownLoadStatus.Error;
            try
            {
                // The client is built from the current account's user ID, token and product ID,
                // all read from the UserInfoHelper singleton.
                AsyncJobWebServiceV2 asyncJobWebServiceV2 = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID, UserInfoHelper.GetInstance().Account.AuthHeader.Token, UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                // The job is looked up by jobID together with the account's UserCID, not by jobID
                // alone.
                AsyncJobStatusResponse asyncJobStatusResponse = asyncJobWebServiceV2.GetJobStatus(jobID, UserInfoHelper.GetInstance().Account.UserCID);

                // The return code and error text are logged before the job status is examined, so
                // they are recorded even when the mapping below ends in Error.
                NorraTor.Function.CLLog.Debug("[AsyncJobWebServiceDataSource.GetAGReportDownloadTaskStatus] - RetCode=" + asyncJobStatusResponse.status.ToString()
                        + ", ErrorMessage=" + GetErrorMessage(asyncJobStatusResponse.errors));

                // The mapping is RUNNING to Requesting, FAIL to Error with the service's error
                // text, NotEXIST to None, SUCCESS to Downloadded and WAIT to DownloadReady.
                JobStatus jobStatus = asyncJobStatusResponse.JobStatus;
                //RUNNING, FAIL, NotEXIST, SUCCESS, WAIT
                if (jobStatus.statusCode == NorraTor.DDL.asyncJobWebService.JobStatusCode.RUNNING) //执行中
                {
                    status.StatusCode = DownLoadStatus.Requesting;
                    return status;
                }
                else if (jobStatus.statusCode == NorraTor.DDL.asyncJobWebService.JobStatusCode.FAIL) //执行失败
                {
                    status.StatusCode = DownLoadStatus.Error;
                    // The service's error text is copied into the result only in the FAIL case;
                    // the other branches leave Error unset.
                    status.Error = jobStatus.error;
                    return status;
                }
                else if (jobStatus.statusCode == NorraTor.DDL.asyncJobWebService.JobStatusCode.NotEXIST) //任务不存在
                {
                    status.StatusCode = DownLoadStatus.None;
                    return status;
                }
                else if (jobStatus.statusCode == NorraTor.DDL.asyncJobWebService.JobStatusCode.SUCCESS) //执行完成
                {
                    status.StatusCode = DownLoadStatus.Downloadded;
                    return status;
                }
                else if (jobStatus.statusCode == NorraTor.DDL.asyncJobWebService.JobStatusCode.WAIT) //等待可执行
                {
                    status.StatusCode = DownLoadStatus.DownloadReady;
                    return status;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGReportDownloadTaskStatus()时发生错误！", ex);
            }

            return status;
        }
        /// <summary>
        /// 日志下载离线任务报告
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public string GetAGReportUrl(int jobID)
        {
            try
            {
                AsyncJobWebServiceV2 asyncJobWebServiceV2 = GetInstance(UserInfoHelper.GetInstance().Account.AuthHeader.UserID, UserInfoHelper.GetInstance().Account.AuthHeader.Token, UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);

                // The URL lookup uses the same jobID and UserCID pairing as the status query.
                AsyncUrlResponse asyncUrlResponse = asyncJobWebServiceV2.GetUrl(jobID, UserInfoHelper.GetInstance().Account.UserCID);

                NorraTor.Function.CLLog.Debug("[AsyncJobWebServiceDataSource.GetAGReportDownloadTaskStatus] - RetCode=" + asyncUrlResponse.status.ToString()
                        + ", ErrorMessage=" + GetErrorMessage(asyncUrlResponse.errors));

                // The Url is returned whatever status code the response carries; only an exception
                // leads to the null below.
                return asyncUrlResponse.Url;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行GetAGReport()时发生错误！", ex);
            }

            return null;
        }

        /// <summary>
        /// The setting is read when the instance is created; null when the key is missing, so only
        /// the Kudu calls fail (inside their try).
        /// </summary>
        public string urlForKudu = ConfigurationSettings.AppSettings["WebServiceAddrForKudu"]; //快度webserivce接口地址
        /// <summary>
        /// The submission to the Kudu endpoint gathers the customer ID, account IDs, field list,
        /// converted levels, dates, device and token, then lets GetHttpWebResponse send the
        /// request. It returns the string id from the response, or null.
        /// </summary>
        public string AddAGReportDownloadTaskForKudu(AGReportDownloadTask agReportDownloadTask)
        {
            string id = null;
            HttpWebResponse response = null;

            try
            {

                // The customer ID comes from the logged-in account, not from the task.
                int cid = UserInfoHelper.GetInstance().Account.UserCID; //客户ID（客户的账号ID）

                //账户ID集合
                List<int> accidList = agReportDownloadTask.AccountList.Select(o => o.Accid).ToList();
                //查询指标字段（统计备注——*开放性指标）
                List<string> columnList = GetQueryFields(agReportDownloadTask);
                //统计级别（查询条件，数值型，3——户，4——計畫、5——推廣組、6——關鍵字、7——創意）
                int statLevel = ConvertStatLevel(agReportDownloadTask.ReportGrain);
                //设备（查询条件，数值型，0——所有设备，1——pc、3——手机，多个设备为逗号分隔字符串）
                int device = agReportDownloadTask.Device;
                //搜索时间级别（查询条件，数值型，3——年，4——月，5——日,1=10分钟，2=1小时）
                int timeLevel = ConvertTimeLevel(agReportDownloadTask.StatementType);
                // The same account token used by the job service is sent as the "token" header on
                // the Kudu request.
                string headertoken = UserInfoHelper.GetInstance().Account.AuthHeader.Token;

                // GetHttpWebResponse catches its own errors and returns null for a non-200 reply
                // or a nonzero code, so id can be null here even without an exception.
                id = GetHttpWebResponse(urlForKudu, cid, accidList, columnList, statLevel, agReportDownloadTask.StartDate, agReportDownloadTask.EndDate, device, timeLevel, headertoken);
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error("执行AddAGReportDownloadTaskForKudu()时发生错误！", ex);
            }
            finally
            {
                if (response != null)
                    response.Close();
            }

            return id;
        }
        /// <summary>
        /// 日志查询离线任务状态(新数据源-快读)
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public AGReportDownloadStatus GetAGReportDownloadTaskStatusForKudu(string jobID,out string fileUrl)
        {
            AGReportDownloadStatus status = new AGReportDownloadStatus();
            // Error is the default, so a non-200 reply, a nonzero code or an exception all report
            // Error with an empty fileUrl.
            status.StatusCode = DownLoadStatus.Error;
            string headertoken = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
            // fileUrl is assigned before the try, so the out parameter has a value on every path,
            // including the exception path.
            fileUrl = string.Empty;
            try
            {
                RestSharp.RestClient client = new RestSharp.RestClient(urlForKudu);
                System.Web.Script.Serialization.JavaScriptSerializer jsjson = new System.Web.Script.Serialization.JavaScriptSerializer();

                // The id is placed directly in the query string of the same report/get path used
                // for submission.
                var request = new RestRequest(string.Format("report/get?id={0}", jobID), RestSharp.Method.GET);
                request.AddHeader("token", headertoken);

                IRestResponse resp = client.Execute(request);
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    // JavaScriptSerializer turns a JSON object into a string-keyed dictionary when
                    // asked for object, which is what lets the dynamic indexers below work.
                    dynamic respobj = jsjson.Deserialize(resp.Content, typeof(object));
                    if (respobj != null && respobj["code"] == 0)
                    {
                        // Only SUCCEED supplies a file URL, read from data.detail.publicFile.
                        if (respobj["data"]["status"] == "SUCCEED")
                        {
                            status.StatusCode = DownLoadStatus.Downloadded;
                            fileUrl = respobj["data"]["detail"]["publicFile"];

                        }
                        else if (respobj["data"]["status"] == "FAILED")
                        {
                            status.StatusCode = DownLoadStatus.Error;

                        }
                        else
                        {
                            // Any status string other than SUCCEED or FAILED is treated as still
                            // in progress.
                            status.StatusCode = DownLoadStatus.Requesting;

                        }
                    }
                    else
                    {
                    }

                }
                else
                {

                }

            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAGReportDownloadTaskStatus()时发生错误！", ex);
            }

            return status;
        }

        /// <summary>
        /// 根据任务获取查询字段
        /// </summary>
        /// <param name="agReportDownloadTask"></param>
        /// <returns></returns>
        public List<string> GetQueryFields(AGReportDownloadTask agReportDownloadTask)
        {
            List<string> fieldList = new List<string>();
            // A null task or an empty selection gives an empty list.
            if (agReportDownloadTask != null && agReportDownloadTask.SelectedDataItems.Count > 0)
            {

                var selectedItems = agReportDownloadTask.SelectedDataItems;
                foreach (NameValuePair selectedItem in selectedItems)
                {
                    // Each selected item's Value must be a Column; any other type throws an
                    // InvalidCastException out of this method.
                    var column = ((Column)selectedItem.Value);
                    // RevIndex takes priority: a column with RevIndex 3 becomes "rev3" even if
                    // KuduField is set. A column with RevIndex -1 and no KuduField is skipped.
                    if (column.RevIndex != -1)
                    {
                        fieldList.Add("rev" + column.RevIndex.ToString());
                    }
                    else if (!string.IsNullOrEmpty(column.KuduField))
                    {
                        fieldList.Add(column.KuduField.ToString());

                    }
                }

            }
            return fieldList;
        }

        /// <summary>
        /// 转换统计级别
        /// </summary>
        /// <param name="statLevel"></param>
        /// <returns></returns>
        private int ConvertStatLevel(string statLevel)
        {
            // Any grain value not listed below maps to 0.
            int newStatLevel = 0;//（3——户、4——計畫、5——推廣組、6——關鍵字3、7——創意）

            switch (statLevel)
            {
                // Example: "2" gives 3 and "12" gives 7, while "14" and "99" fall through to the
                // same case and both give 6.
                case "2":   //账户21/ 总账（客户在AgentGateway登录账户）22/ 子账（谷歌下级账户）
                    newStatLevel = 3;
                    break;
                case "10":   //计划
                    newStatLevel = 4;
                    break;
                case "11":   //广告组
                    newStatLevel = 5;
                    break;
                case "12":   //关键词
                    newStatLevel = 7;
                    break;
                case "14":   //搜索词
                case "99":   //账户对比
                    newStatLevel = 6;
                    break;
            }
            return newStatLevel;
        }
        /// <summary>
        /// 转化时间级别——1=10分钟，2=1小时（暂不用）
        /// </summary>
        /// <param name="timeLevel"></param>
        /// <returns></returns>
        private int ConvertTimeLevel(string timeLevel)
        {
            // Any statement type not listed below maps to -1.
            int newTimeLevel = -1;//（-1=昨天，0=今天，1=最近7天，2=最近30天）

            switch (timeLevel)
            {
                // Example: "5" gives 1, "4" gives 2, "3" gives 3 and "8" gives 0.
                case "5":   //日-10
                    newTimeLevel = 1;
                    break;
                case "4":   //月-20
                    newTimeLevel = 2;
                    break;
                case "3":   //年-30
                    newTimeLevel = 3;
                    break;
                case "8":   //自定义-40
                    newTimeLevel = 0;
                    break;
            }
            return newTimeLevel;
        }

        /// <summary>
        /// 获取Http提交响应
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="cid">客户ID（客户的账号ID）</param>
        /// <param name="accidList">账户ID集合</param>
        /// <param name="columnList">查询指标字段（统计备注——*开放性指标）</param>
        /// <param name="statLevel">统计级别（查询条件，数值型，3——户、4——計畫、5——推廣組、6——關鍵字、7——創意）</param>
        /// <param name="startDate">日期区间（起始）（查询条件）</param>
        /// <param name="endDate">日期区间（终止）（查询条件）</param>
        /// <param name="device">设备（查询条件，数值型，0——所有设备，1——pc、3——手机，多个设备为逗号分隔字符串）</param>
        /// <param name="timeLevel">搜索时间级别（查询条件，数值型，3——年，4——月，5——日,1=10分钟，2=1小时）</param>
        /// <param name="headertoken">auth的token</param>
        /// <returns></returns>
        public string GetHttpWebResponse(string url, int cid, List<int> accidList, List<string> columnList, int statLevel, DateTime startDate, DateTime endDate, int device, int timeLevel, string headertoken)
        {
            try
            {

                // A new RestClient is created on each call, with the given url as its base
                // address.
                RestSharp.RestClient client = new RestSharp.RestClient(url);
                System.Web.Script.Serialization.JavaScriptSerializer jsjson = new System.Web.Script.Serialization.JavaScriptSerializer();

                // The accids parameter is a JSON number array and the fields parameter a JSON
                // string array, both URL-encoded; ids 12 and 34 become [12,34], and fields a and b
                // become ["a","b"]. An empty columnList still yields [""] rather than []. Dates
                // are sent as yyyy-MM-dd, and type is always 1.
                var request = new RestRequest(string.Format("report/get?type=1&cid={0}&accids={1}&fields={2}&statLevel={3}&startDate={4}&endDate={5}&device={6}&timeLevel={7}",
                    cid, HttpUtility.UrlEncode("[" + string.Join(",", accidList) + "]")
                    , HttpUtility.UrlEncode(string.Format("[\"{0}\"]", string.Join("\",\"", columnList)))
                    , statLevel
                    , startDate.ToString("yyyy-MM-dd")
                    , endDate.ToString("yyyy-MM-dd")
                    , device, timeLevel), RestSharp.Method.GET);

                request.AddHeader("token", headertoken);
                IRestResponse resp = client.Execute(request);
                string id = null;
                // An id is produced only for HTTP 200 with a code of 0; every other reply returns
                // null.
                if (resp.StatusCode == HttpStatusCode.OK)
                {

                    dynamic respobj = jsjson.Deserialize(resp.Content, typeof(object));
                    if (respobj != null && respobj["code"] == 0)
                    {
                        // The dynamic assignment needs data.id to be a JSON string; any other type
                        // throws into the catch below, which gives null.
                        id = respobj["data"]["id"];
                    }
                }
                return id;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetHttpWebResponse()时发生错误！", ex);
                return null;
            }
        }

        /// <summary>
        /// 获取HttpWebResponse的返回文本
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private string GetTextFromResponse(HttpWebResponse res)
        {
            string text = null;
            // The gzip check ignores case; both branches decode the body as UTF-8, whatever
            // charset the response declares.
            if (res.ContentEncoding.ToLower().Contains("gzip"))
            {
                using (System.IO.Stream stream = res.GetResponseStream())
                {
                    // The nested usings dispose the reader, the gzip stream and the response
                    // stream, in that order.
                    using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(gzip, System.Text.Encoding.UTF8))
                        {
                            text = reader.ReadToEnd();
                        }
                    }
                }
            }
            else
            {
                using (System.IO.Stream stream = res.GetResponseStream())
                {
                    // This reader is not disposed, but the enclosing using still closes the
                    // underlying response stream.
                    System.IO.StreamReader readStream = new System.IO.StreamReader(stream, Encoding.UTF8);
                    text = readStream.ReadToEnd();
                }
            }
            return text;
        }
    }
}
