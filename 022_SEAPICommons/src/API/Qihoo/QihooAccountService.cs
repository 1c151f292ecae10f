/*
 * Wraps the remote account API behind IAccountService. Each public call builds an endpoint URL
 * from host_qihoo and attaches system parameters derived from the stored auth header. It then
 * sends the request through a fresh HTTPBase and turns HTTPBase.ResultCode into an OperResult or
 * SEAccountInfo: result code 10000 takes the success branch, and other codes get their text from
 * apiInfoService. The status-report flow is chained: getAllObjects requests a file id,
 * getReportStatusFilePath polls getFileState every 20 seconds until the file is reported done or
 * failed, and DownloadFile fetches the returned path with retries. Most responses are parsed as
 * JSON, and the update check is parsed as XML.
 */
using System;
using System.Collections.Generic;
using SEAPICommons.common;
using System.Xml;
using SEAPICommons.common.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 奇虎账户Service
    /// </summary>
    public class QihooAccountService : QihooBaseService, IAccountService
    {
        /// <summary>
        /// Auth header captured once in the constructor and handed to GetSystemParams_Qihoo before
        /// every request; no shown method replaces it afterwards.
        /// </summary>
        private SEAuthHeader _seheader = null;
        /// <summary>
        /// Turns a non-success result code, passed as its string form, into the message stored in
        /// OperResult.Message or SEAccountInfo.Error.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        /// <summary>
        /// Scratch document that the XML parsing helpers reassign at the start of each parse, so it
        /// carries nothing from one call to the next.
        /// </summary>
        private XmlDocument xmlDoc = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seheader"></param>
        public QihooAccountService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new QihooAPIInfoService();
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns></returns>
        public SEAccountInfo[] GetAccountsInfo()
        {
            return null;
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns></returns>
        public SEAccountInfo GetAccountInfo()
        {
            log.Debug("Account--GetAccountInfo--Start--" + DateTime.Now.ToString());
            SEAccountInfo si = null;
            string url = host_qihoo + "/account/getInfo";
            Dictionary<string, string> apiParams = new Dictionary<string, string>();
            HTTPBase httpBase = new HTTPBase();
            // System parameters must be set before PostNew, because they carry the values derived
            // from _seheader; the request body itself is empty, so the account is identified only
            // through them.
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, apiParams);

            log.Debug("Account--GetAccountInfo--End--" + DateTime.Now.ToString());
            // Built after the call because ResultCode, QuotaCost and QuotaRemain are only
            // populated on httpBase once PostNew has returned.
            string logStr = "[Qihoo.GetAccountInfo] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            // Only result code 10000 is parsed as an account; any other code yields an empty
            // SEAccountInfo whose Error holds the looked-up message, so callers check Error rather
            // than null.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                // TransResToAccountInfo rethrows parse exceptions, so a malformed success body
                // propagates out of this method instead of being reported through Error.
                si = TransResToAccountInfo(response);

                // The remaining quota comes from the HTTP call, not the response body; e.g.
                // QuotaRemain = 0 marks the account with an insufficient-quota error while the
                // parsed fields are still returned.
                si.Rquota = httpBase.QuotaRemain;
                if (si.Rquota <= 0)
                {
                    si.Error = "账户配额不足";
                }
            }
            else
            {
                log.Error(logStr);
                si = new SEAccountInfo();
                si.Error = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }
            return si;
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public SEAccountInfo GetAccountInfo(int type)
        {
            return null;
        }

        /// <summary>
        /// 更新账户信息
        /// </summary>
        /// <param name="si"></param>
        /// <returns></returns>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            log.Debug("Account--UpdateAccountInfo--Start--" + DateTime.Now.ToString());
            OperResult operResult = null;
            string url = host_qihoo + "/account/updateBudget";
            Dictionary<string, string> strDic = new Dictionary<string, string>();
            // The int cast truncates toward zero before sending, e.g. a Budget of 150.9 is sent as
            // "150"; a null si throws here before any request is made.
            strDic.Add("budget", ((int)si.Budget).ToString());
            // platType is fixed to "search" for every call.
            strDic.Add("platType", "search");

            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, strDic);

            log.Debug("Account--UpdateAccountInfo--End--" + DateTime.Now.ToString());
            string logStr = "[Qihoo.UpdateAccountInfo] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            // Success is decided by the result code alone; the response body is not inspected and
            // the result carries only Code.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.SUCESS;
            }
            else
            {
                log.Error(logStr);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }
            return operResult;
        }

        /// <summary>
        /// 获取账户余额
        /// </summary>
        /// <returns></returns>
        public double GetBalance()
        {
            return -1;
        }

        /// <summary>
        /// 获取账户下所有推广计划的状态报表文件所在的网络路径
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls,
            DateTime startTime, DateTime endTime)
        {
            // Null plan ids make getAllObjects omit idList; the call blocks while
            // getReportStatusFilePath polls, up to 60 waits of 20 seconds.
            OperResult operResult = getReportStatusFilePath(null);
            if (operResult.Code == AGSTATUS.SUCESS)
            {
                // urls is replaced only on success, with a one-element array holding the resolved
                // path; on failure the caller's array stays as passed in.
                urls = new string[1];
                urls[0] = operResult.Svalue;
            }
            return operResult;
        }

        /// <summary>
        /// 获取账户下推广计划对应的状态报表文件所在的网络路径
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="planIds"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls,
            DateTime startTime, DateTime endTime, long[] planIds)
        {
            // Forwards the plan ids so the object file is requested for them; a null or empty
            // array sends no idList, the same request the overload above makes.
            OperResult operResult = getReportStatusFilePath(planIds);
            if (operResult.Code == AGSTATUS.SUCESS)
            {
                urls = new string[1];
                urls[0] = operResult.Svalue;
            }
            return operResult;
        }

        /// <summary>
        /// 根据给定的文件名称获取推广计划的状态报表
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(string[] fileNames,
            DateTime startTime, DateTime endTime)
        {
            OperResult operResult;

            // Exactly one non-empty file name is accepted; e.g. null, an empty array, two names or
            // {""} all fail here before any network call.
            if (fileNames == null || fileNames.Length != 1 ||
                string.IsNullOrEmpty(fileNames[0]))
            {
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "文件名称输入不合法！";
                operResult.FailureCollection.Add(operFailure);
                return operResult;
            }

            // The download path is resolved afresh by the full objects-and-poll sequence; the
            // given file name serves only as the local target path.
            operResult = getReportStatusFilePath(null);
            if (operResult.Code != AGSTATUS.SUCESS)
            {
                return operResult;
            }

            string filePath = operResult.Svalue;
            // Catches a finished state that still yielded no usable path, reporting it as a
            // failure on the same result object.
            if (string.IsNullOrEmpty(filePath))
            {
                operResult.Code = AGSTATUS.FAIL;
                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "获取账户下载信息失败！";
                operResult.FailureCollection.Add(operFailure);
                return operResult;
            }


            // A fresh result keeps anything from the path lookup out of the outcome; only the
            // download decides Code.
            operResult = new OperResult();
            bool downloadStatus = getStatusReportFile(filePath, fileNames);
            if (downloadStatus == false)
            {
                operResult.Code = AGSTATUS.FAIL;
                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "下载文件失败！";
                operResult.FailureCollection.Add(operFailure);
            }
            else
            {
                operResult.Code = AGSTATUS.SUCESS;
            }

            return operResult;
        }

        /// <summary>
        /// 检查工具是否有更新
        /// </summary>
        /// <returns></returns>
        public OperResult CheckUpdate()
        {
            OperResult operResult = null;
            string url = host_qihoo + "/tool/checkUpdate";
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            Dictionary<string, string> strDic = new Dictionary<string, string>();
            // Uses GET with an empty parameter set, unlike the account calls that go through
            // PostNew.
            string response = httpBase.Get(url, strDic);
            log.Debug(response);
            string logStr = "[Qihoo.CheckUpdate] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            // On code 10000 the result stays null unless both appid and url are found in the XML
            // body, so callers must handle a null OperResult as well as FAIL.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                string appID = null;
                string URL = null;
                TransResponseToAppIDAndURL(response, out appID, out URL);

                if (!string.IsNullOrEmpty(appID) && !string.IsNullOrEmpty(URL))
                {
                    operResult = new OperResult();
                    operResult.Code = AGSTATUS.SUCESS;
                    // Obj carries the app id and Svalue the update URL.
                    operResult.Obj = appID;
                    operResult.Svalue = URL;
                }
            }
            else
            {
                log.Error(logStr + ",details=" + response);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }

            return operResult;
        }

        /// <summary>
        /// 根据地址路路经获取状态报告文件，一般是获取压缩文件
        /// 如果需要压缩文件，则filePath是一个网络文件路经。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool getStatusReportFile(string filePath, string[] rptFileNames)
        {
            string tgtFileName;
            try
            {
                // Only the first name is used, as the local file path; a null or empty array
                // throws here, is caught below and yields false.
                tgtFileName = rptFileNames[0];
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(tgtFileName))
                {
                    return false;
                }
                return DownloadFile(filePath, tgtFileName);
            }
            catch (Exception e)
            {
                log.Error("DownloadFile(" + filePath + ") errors.", e);
            }
            return false;
        }

        /// <summary>
        /// DLL调用file go web download file
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool DownloadFile(string URL, string filename)
        {
            // Declared outside the loop so the catch block can reach the file stream opened by the
            // failing attempt.
            System.IO.Stream outStream = null;
            int iNum = 0;
            // Up to three attempts with a 100 ms sleep after each failure; e.g. three connection
            // timeouts return false after about 3 × 5 s plus 300 ms.
            while (iNum < 3)
            {
                try
                {
                    log.Debug("Qihoo.DownloadFile(" + URL + ") begins.iNum=" + iNum.ToString());
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                    // Timeout bounds GetResponse and ReadWriteTimeout bounds each stream read,
                    // both at 5 seconds, so a stalled transfer falls into the retry path instead
                    // of hanging.
                    request.Timeout = 5000;
                    request.ReadWriteTimeout = 5000;
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                    System.IO.Stream st = response.GetResponseStream();
                    // FileMode.Create truncates an existing file, so every retry rewrites the
                    // target from empty rather than appending to a partial download.
                    outStream = new System.IO.FileStream(filename, System.IO.FileMode.Create);
                    // Copies in 1 KB chunks until Read returns 0, which marks the end of the
                    // response stream.
                    byte[] buffer = new byte[1024];
                    int byteRead = st.Read(buffer, 0, buffer.Length);
                    while (byteRead > 0)
                    {
                        outStream.Write(buffer, 0, byteRead);
                        byteRead = st.Read(buffer, 0, buffer.Length);
                    }
                    outStream.Flush();
                    outStream.Close();
                    outStream.Dispose();
                    st.Close();
                    response.Close();
                    request.Abort();
                    log.Debug("Qihoo.DownloadFile(" + URL + ") ends.");
                    return true;
                }
                catch (Exception e)
                {
                    log.Error("DownloadFile(" + URL + ") errors.", e);
                    // Only the output file is closed on failure; st and response from the failed
                    // attempt stay open.
                    if (outStream != null)
                    {
                        outStream.Flush();
                        outStream.Close();
                        outStream.Dispose();
                    }
                    iNum++;
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取对账文件路径
        /// </summary>
        /// <param name="planIds"></param>
        /// <returns></returns>
        private OperResult getReportStatusFilePath(long[] planIds)
        {
            OperResult operResult = new OperResult();

            //获取获取账户下所有的计划objectsFile id Begin...
            operResult = getAllObjects(planIds);
            // A failed object-file request is returned unchanged before any waiting starts.
            if (operResult.Code != AGSTATUS.SUCESS)
            {
                return operResult;
            }
            string fileId = operResult.Svalue;
            //获取获取账户下所有的计划objectsFile id End...

            // 获取文件状态，valuesFile状态 Start...
            int iNum = 0;
            int maxLoop = 60;   // 最大等待时间为 20 分
            // Each pass sleeps 20 seconds before asking, so even a file that is already finished
            // costs at least one 20-second wait; PENDING and PROCESS keep the loop going.
            while (iNum < maxLoop)
            {
                System.Threading.Thread.Sleep(20 * 1000);      // 暂停20秒
                operResult = getFileState(fileId);
                // HTTP-level failures from getFileState also come back as FAIL, so one bad poll
                // ends the wait instead of being retried.
                if (operResult.Code == AGSTATUS.SUCESS ||
                    operResult.Code == AGSTATUS.FAIL)
                {
                    break;
                }
                iNum++;
                log.Debug(string.Format("isGenerated={0}, iNum={1}", operResult.Code.ToString(), iNum));
            }
            
            //循环一定次数获取不到正确参数，报错，返回错误。
            if (iNum == maxLoop)
            {
                // iNum only reaches maxLoop when all 60 polls returned neither SUCESS nor FAIL;
                // the last poll's result is reused with a failure entry appended.
                OperFailure operFailure = new OperFailure();
                operFailure.FailureMessage = "获取360下载信息失败";
                operResult.FailureCollection.Add(operFailure);
                operResult.Code = AGSTATUS.FAIL;
                return operResult;
            }

            // Only on success is the path copied into Svalue from the dictionary that
            // TransResponseToFileStateAndFilePath put in Obj; a FAIL result is returned as
            // getFileState produced it.
            if (operResult.Code == AGSTATUS.SUCESS)
            {
                Dictionary<string, string> dic = operResult.Obj as Dictionary<string, string>;
                if (dic != null && dic.ContainsKey("filepath"))
                {
                    operResult.Svalue = dic["filepath"];
                }
            }

            return operResult;
        }

        /// <summary>
        /// 获取睡眠时间
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int getSleepTime(int index)
        {
            int loops = 2 * index;
            if (loops < 2)
            {
                loops = 2;
            }
            else if (loops > 32)
            {
                loops = 32;
            }
            return loops * 1000;
        }

        /// <summary>
        /// 获取360计划objectsId
        /// </summary>
        /// <param name="planIds"></param>
        /// <returns></returns>
        private OperResult getAllObjects(long[] planIds)
        {
            log.Debug("Account--getAllObjects--Start--" + DateTime.Now.ToString());
            OperResult operResult = null;
            string url = host_qihoo + "/account/getAllObjects";
            Dictionary<string, string> apiParams = new Dictionary<string, string>();
            // Plan ids go out as a JSON array, e.g. {12, 34} becomes "[12,34]"; a null or empty
            // array omits the parameter entirely.
            if (planIds != null && planIds.Length > 0)
                apiParams.Add("idList", Newtonsoft.Json.JsonConvert.SerializeObject(planIds));
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);
            string response = httpBase.PostNew(url, apiParams);
            log.Debug("Account--getAllObjects--End--" + DateTime.Now.ToString());
            string logStr = "[Qihoo.getAllObjects] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                // If the body cannot be parsed, TransResponseToID logs the error and returns null,
                // and the result is still SUCESS with a null Svalue.
                string objectsFileId = TransResponseToID(response);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.SUCESS;
                operResult.Svalue = objectsFileId;
            }
            else
            {
                log.Error(logStr);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }
            return operResult;
        }

        /// <summary>
        /// 获取文件ID状态
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        public OperResult getFileState(string fileId)
        {
            log.Debug("Account--getFileState--Start--" + DateTime.Now.ToString());
            OperResult operResult = null;
            string url = host_qihoo + "/account/getFileState";
            Dictionary<string, string> apiParams = new Dictionary<string, string>();
            apiParams.Add("fileId", fileId);
            
            HTTPBase httpBase=new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = httpBase.PostNew(url, apiParams);

            log.Debug("Account--getFileState--End--" + DateTime.Now.ToString());
            string logStr = "[Qihoo.getFileState] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            // On 10000 the state text in the body decides Code; any other result code becomes
            // FAIL, which stops the polling loop in getReportStatusFilePath.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                operResult = TransResponseToFileStateAndFilePath(response);
            }
            else
            {
                log.Error(logStr);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }
            return operResult;
        }

        /// <summary>
        /// 获取360计划文件Path
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        private OperResult getAllObjectsPath(string fileId)
        {
            return new OperResult();
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public OperResult Valitate()
        {
            return null;
        }

        /// <summary>
        /// 返回获取下载文件ID
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private string TransResponseToID(string response)
        {
            string fileId = null;
            xmlDoc = new XmlDocument();
            try
            {

                // Only the fileId field of the JSON body is read; exceptions are logged and yield
                // null rather than propagating.
                QihooObjectFile objfile = this.ConvertJsonToObj<QihooObjectFile>(response);
                if (objfile != null)
                    fileId = objfile.fileId;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return fileId;
        }

        /// <summary>
        /// 获取文件状态
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private OperResult TransResponseToFileStateAndFilePath(string response)
        {
            OperResult operResult = null;
            try
            {
                // Created before parsing so that a deserialization exception still returns an
                // OperResult, with Obj left unset.
                operResult = new OperResult();
                Dictionary<string, string> dic = new Dictionary<string, string>();
                QihooFileState fileState = this.ConvertJsonToObj<QihooFileState>(response);
                if (fileState != null)
                {
                    // The isGenerated text is compared case-sensitively, so e.g. "Success" matches
                    // no case and Code is left as the new OperResult had it.
                    switch (fileState.isGenerated)
                    {
                        case "pending":
                            operResult.Code = AGSTATUS.PENDING;
                            break;
                        case "process":
                            operResult.Code = AGSTATUS.PROCESS;
                            break;
                        case "success":
                            operResult.Code = AGSTATUS.SUCESS;
                            break;
                        case "fail":
                            operResult.Code = AGSTATUS.FAIL;
                            break;
                    }
                    // Both entries are added whatever the state, holding whatever the body
                    // carried, possibly null.
                    dic.Add("filepath", fileState.filePath);
                    dic.Add("filemd5", fileState.fileMd5);
                }
                // A null deserialization result still gets the empty dictionary, so Obj is set
                // whenever no exception occurred.
                operResult.Obj = dic;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return operResult;
        }

        /// <summary>
        /// 解析QIHOO帐户信息
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private SEAccountInfo TransResponseToAccountInfo(string response)
        {
            SEAccountInfo si = null;
            string wrapper = null;
            xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                long userid = -1;
                double parseDouble = -1;
                si = new SEAccountInfo();
                Dictionary<string, string> dc = new Dictionary<string, string>();
                xmlDoc.LoadXml(response);
                XmlNode node = xmlDoc.SelectSingleNode("account_Getinfo_response");
                foreach (XmlNode child in node.ChildNodes)
                {
                    wrapper = child.Name.ToLower();
                    if (wrapper == "uid")
                    {
                        if (long.TryParse(child.InnerText, out userid))
                        {
                            si.Userid = userid;
                        }
                    }
                    else if (wrapper == "username")
                    {
                        si.Username = child.InnerText;
                    }
                    else if (wrapper == "balance")
                    {
                        if (double.TryParse(child.InnerText, out parseDouble))
                        {
                            si.Balance = parseDouble;
                        }
                    }
                    else if (wrapper == "budget")
                    {
                        if (double.TryParse(child.InnerText, out parseDouble))
                        {
                            si.Budget = parseDouble;
                        }
                    }
                    else if (wrapper == "resources")
                    {

                    }
                    else if (wrapper == "allowdomain")
                    {
                        si.OpenDomains = child.InnerText.Split(',');
                    }
                    else if(wrapper=="status")
                    {
                        si.UserStat=Convert.ToInt32(child.InnerText);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            return si;
        }

        /// <summary>
        /// 360转化
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private SEAccountInfo TransResToAccountInfo(string response)
        {
            // Starts from an empty SEAccountInfo, so a null deserialization result returns blank
            // fields rather than null.
            SEAccountInfo si = new SEAccountInfo();
            try
            {
                log.Debug("QihooAccountService--response--" + response);
                QihooAccount qihooAccount = this.ConvertJsonToObj<QihooAccount>(response);
                if (qihooAccount != null)
                {
                    si.Userid = qihooAccount.uid;
                    si.Username = qihooAccount.userName;
                    double balance = 0;
                    // Balance and budget arrive as strings and are parsed with the current
                    // culture; a failed parse leaves 0, e.g. "abc" or null gives Balance = 0.
                    double.TryParse(qihooAccount.balance, out balance);
                    si.Balance = balance;
                    double budget = 0;
                    double.TryParse(qihooAccount.budget, out budget);
                    si.Budget = budget;
                    // A null allowDomain leaves OpenDomains unset.
                    if (qihooAccount.allowDomain != null)
                        si.OpenDomains = qihooAccount.allowDomain.Split(',');
                    int tmp = 0;
                    // A null or non-numeric status becomes 0.
                    int.TryParse(qihooAccount.status, out tmp);
                    si.UserStat = tmp;
                }
            }
            catch (Exception ex)
            {
                log.Error(response);
                log.Error(ex.Message, ex);
                // Unlike the other parse helpers, exceptions are logged together with the raw
                // response and rethrown, so GetAccountInfo passes them on to its caller.
                throw ex;
            }
            return si;
        }

        /// <summary>
        /// 解析AppID和完整更新地址URL
        /// </summary>
        /// <param name="response"></param>
        /// <param name="appID"></param>
        /// <param name="url"></param>
        private void TransResponseToAppIDAndURL(string response, out string appID, out string url)
        {
            string wrapper = null;
            // Both outputs are set to null first so they are assigned even when parsing fails, as
            // out parameters require.
            appID = null;
            url = null;
            xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // response.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(response);
                // If the root element is not tool_checkUpdate_response, SelectSingleNode returns
                // null, the loop throws, and the catch leaves both outputs null.
                XmlNode node = xmlDoc.SelectSingleNode("tool_checkUpdate_response");
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Names are lower-cased before comparing, so e.g. <appId> and <APPID> both
                    // match "appid".
                    wrapper = child.Name.ToLower();
                    if (wrapper == "appid")
                    {
                        appID = child.InnerText;
                    }
                    else if (wrapper == "url")
                    {
                        url = child.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取对账文件
        /// </summary>
        /// <returns></returns>
        public OperResult GetAllObject(List<string> idList)
        {
            OperResult operResult = null;
            string url = host_qihoo + "/account/getAllObjects";
            Dictionary<string, string> apiParams = new Dictionary<string, string>();
            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);

            string response = null;
            // With no ids the body carries no idList; otherwise the ids are joined with commas
            // inside brackets without quoting, e.g. {"12", "34"} gives "[12,34]", the same form
            // getAllObjects sends for numeric ids.
            if (idList == null || idList.Count == 0)
            {
                 response = httpBase.PostNew(url, apiParams);
            }
            else
            {
                string idListValue = String.Empty;
                foreach (string id in idList)
                {
                    if (idListValue == String.Empty) idListValue = id;
                    else idListValue = idListValue + "," + id;
                }
                idListValue = "[" + idListValue + "]";
                Dictionary<string, string> sendParam = new Dictionary<string, string>();
                sendParam.Add("idList", idListValue);

                response = httpBase.PostNew(url, sendParam);

            }

            string logStr = "[Qihoo.getAllObjects] - resultCode=" + httpBase.ResultCode.ToString() + ", quotaCost=" + httpBase.QuotaCost.ToString() + ", quotaRemain=" + httpBase.QuotaRemain.ToString();
            // Same success handling as getAllObjects: the file id parsed from the JSON body goes
            // into Svalue.
            if (10000 == httpBase.ResultCode)
            {
                log.Debug(logStr);
                string objectsFileId = TransResponseToID(response);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.SUCESS;
                operResult.Svalue = objectsFileId;
            }
            else
            {
                log.Error(logStr);
                operResult = new OperResult();
                operResult.Code = AGSTATUS.FAIL;
                operResult.Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString());
            }
            return operResult;
        }

        /// <summary>
        /// 获取账户级别IP排除列表
        /// </summary>
        /// <returns></returns>
        public string[] GetExcludeIp()
        {
            Dictionary<string, string> strDic = new Dictionary<string, string>();
            // format=json is requested so that the body can be deserialized directly with
            // JsonConvert.
            strDic.Add("format", "json");

            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);

            string responseStr = httpBase.Get(host_qihoo + "/account/getExcludeIp", strDic);
            // Null is returned both for a non-10000 code and for an empty body or one without
            // excludeIpList, so null does not distinguish failure from no data.
            if (httpBase.ResultCode == 10000)
            {
                ExcludeIpList response = JsonConvert.DeserializeObject<ExcludeIpList>(responseStr);
                return response == null ? null : response.excludeIpList;
            }
            else
            {
                log.Error("[Qihoo.GetExcludeIp] - ResultCode=" + httpBase.ResultCode.ToString()
                    + ", quotacost=" + httpBase.QuotaCost.ToString() + ", rquota=" + httpBase.QuotaRemain.ToString());
                return null;
            }
        }

        /// <summary>
        /// 更新账户级别IP排除列表
        /// </summary>
        /// <param name="ipList"></param>
        /// <returns></returns>
        public OperResult UpdateExcludeIp(string[] ipList)
        {
            Dictionary<string, string> strDic = new Dictionary<string, string>();
            strDic.Add("format", "json");
            // The list is serialized as a JSON array, e.g. {"a", "b"} becomes ["a","b"]; a null
            // list serializes to null.
            strDic.Add("excludeIpList", Newtonsoft.Json.JsonConvert.SerializeObject(ipList));

            HTTPBase httpBase = new HTTPBase();
            httpBase.SystemParams = GetSystemParams_Qihoo(_seheader);

            // Goes through Post rather than PostNew, which the other account calls use.
            string response = httpBase.Post(host_qihoo + "/account/updateExcludeIp", strDic);
            // Result codes 10000 and 10001 both count as success here; every other code is logged
            // and mapped to FAIL with the looked-up message.
            if (httpBase.ResultCode == 10000 || httpBase.ResultCode == 10001)
            {
                return new OperResult() { Code = AGSTATUS.SUCESS };
            }
            else
            {
                log.Error("[Qihoo.UpdateExcludeIp] - ResultCode=" + httpBase.ResultCode.ToString()
                    + ", quotacost=" + httpBase.QuotaCost.ToString() + ", rquota=" + httpBase.QuotaRemain.ToString());
                return new OperResult() { Code = AGSTATUS.FAIL, Message = apiInfoService.GetErrorMessge(httpBase.ResultCode.ToString()) };
            }
        }
    }

    /// <summary>
    /// JSON shape read by TransResToAccountInfo; balance, budget and status stay strings here and
    /// are parsed into numbers there.
    /// </summary>
    [Serializable]
    public class QihooAccount
    {
        public long uid { get; set; }
        public string userName { get; set; }
        public string balance { get; set; }
        public string budget { get; set; }
        public string resources { get; set; }
        public string status { get; set; }
        public string allowDomain { get; set; }
    }

    /// <summary>
    /// IP排除列表
    /// </summary>
    [Serializable]
    class ExcludeIpList
    {
        /// <summary>
        /// Filled from the excludeIpList key of the GetExcludeIp response and left null when that
        /// key is absent.
        /// </summary>
        public string[] excludeIpList { get; set; }
    }
}
