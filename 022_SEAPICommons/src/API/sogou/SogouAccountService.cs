/*
 * Fetches Sogou account details and downloads account status files. Each request is a JSON POST
 * built with the stored auth header. GetAccountInfo parses the reply into an SEAccountInfo. The
 * status-file path runs in three steps: it asks for an account file to be generated, polls its
 * state with growing waits, then fetches the download path. When file names are supplied, the zip
 * at that path is downloaded next to the first name and extracted, and each entry is routed by
 * copyFile to one of the other four names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SEAPICommons.common.Entity;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using SEAPICommons.common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SEAPICommons.API.sogou
{
    public partial class SogouAccountService : SogouBaseService,IAccountService
    {
        private SogouAPIV2.SogouAccountServiceClient.AuthHeader header = null;
        /// <summary>
        /// Credentials kept from construction; every SogouHTTPBase request in this class is built
        /// from this header.
        /// </summary>
        private SEAuthHeader _seheader = null;
        private IAPIInfoService apiInfoService = null;
        public SogouAccountService(SEAuthHeader seheader)
        {
            _seheader = seheader;
            apiInfoService = new SogouAPIInfoService();
        }
        /// <summary>
        /// Copies user, password and agent credentials into a SOAP header. When the global Decode
        /// setting is on, the token is DES-decoded first; otherwise it is passed through unchanged.
        /// </summary>
        private SogouAPIV2.SogouAccountServiceClient.AuthHeader buildSogouHeader(SEAuthHeader seheader)
        {
            bool isDecode = SEAPICommons.common.GlobalSetting.GetInstance().Decode;
            SogouAPIV2.SogouAccountServiceClient.AuthHeader sogouheader = new SogouAPIV2.SogouAccountServiceClient.AuthHeader();
            sogouheader.username = seheader.User;
            sogouheader.password = seheader.Password;
            sogouheader.token = isDecode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;
            sogouheader.agentusername = seheader.AgentUserName;
            sogouheader.agentpassword = seheader.AgentPassword;
            return sogouheader;
        }

        #region "账户信息服务"

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns>账户信息</returns>
        public SEAccountInfo[] GetAccountsInfo()
        {
            return null;
        }

        /// <summary>
        /// 账户信息获取
        /// </summary>
        /// <returns>账户信息</returns>
        public SEAccountInfo GetAccountInfo()
        {
            // Returns a blank SEAccountInfo when the reply status is anything other than "0". A
            // null or unparsable reply makes DeserializeJsonObject return null, so the status
            // lookup throws, and the catch logs the raw JSON and rethrows.
            log.Debug("Sogou--GetAccountInfo--Start--" + DateTime.Now.ToString());
            SEAccountInfo seAccountInfo = new SEAccountInfo();
            var url = getAccountUrl;
            // An empty JSON object is sent as the request body, so no request fields are set.
            string controller = "{}";
            SogouHTTPBase http = new SogouHTTPBase(_seheader, controller);
            string json = http.Post(url);
            log.Debug("Sogou--Account--" + json);

            System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            jsSerializer.MaxJsonLength = int.MaxValue;

            try
            {
                JObject result = DeserializeJsonObject(json);
                // Status is compared as text, so both a numeric 0 and the string "0" pass.
                if (result["status"].ToString() == "0")
                {
                    double budget = 0;
                    // A missing key makes the indexer yield null and ToString throw into the catch
                    // below. A present but unparsable value only leaves the number at 0.
                    double.TryParse(result["data"]["accountInfoType"]["budget"].ToString(), out budget);

                    double balance = 0;
                    double.TryParse(result["data"]["accountInfoType"]["balance"].ToString(), out balance);

                    var accountregionToken = result["data"]["accountInfoType"]["regions"];
                    List<int> accountRegions = new List<int>();
                    // Regions may be absent. Each element is parsed as an int, and an unparsable
                    // one is still added as 0, so ["110","x"] yields [110, 0].
                    if (accountregionToken != null && accountregionToken.Count() > 0)
                    {
                        for (int i = 0; i < accountregionToken.Count(); i++)
                        {
                            int region = 0;
                            int.TryParse(accountregionToken[i].ToString(), out region);
                            accountRegions.Add(region);
                        }
                    }

                    //账户设定的每日调用额度
                    int rquota = 0;
                    // Unlike the other fields, rquota is read from the top level of the reply
                    // rather than from data.accountInfoType.
                    int.TryParse(result["rquota"].ToString(), out rquota);

                    var domains = result["data"]["accountInfoType"]["domains"];
                    List<string> accountDomains = new List<string>();
                    if (domains != null && domains.Count() > 0)
                    {
                        for (int i = 0; i < domains.Count(); i++)
                        {
                            string customdomains = domains[i].ToString();
                            accountDomains.Add(customdomains);
                        }
                    }

                    //账户ID
                    long userid = 0;
                    long.TryParse(result["data"]["accountInfoType"]["accountid"].ToString(), out userid);

                    //账户等级
                    int userlevel =0;
                    int.TryParse(result["data"]["accountInfoType"]["accountLevel"].ToString(), out userlevel);

                    seAccountInfo.Budget = budget;
                    seAccountInfo.Balance = balance;
                    // The reply's region codes are converted with CLFuncation.RegionV2ToV1 before
                    // being stored.
                    seAccountInfo.Regions = CLFuncation.RegionV2ToV1(accountRegions.ToArray());
                    seAccountInfo.Rquota = rquota;
                    seAccountInfo.OpenDomains = accountDomains.ToArray();
                    seAccountInfo.Userid = userid;
                    seAccountInfo.UserLevel = userlevel;
                }
            }
            catch (Exception ex)
            {
                log.Error(json);
                log.Error(ex.Message, ex);
                throw ex;
            }

            return seAccountInfo;
        }

        /// <summary>
        /// Returns null for a null or empty string and for text that fails to parse. JSON whose
        /// root is not an object fails the JObject cast, and that error is caught and logged the
        /// same way.
        /// </summary>
        private JObject DeserializeJsonObject(string jsonStr)
        {
            JObject jobj = null;
            try
            {
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    jobj = (JObject)JsonConvert.DeserializeObject(jsonStr);
                }
            }
            catch (Exception ex)
            {
                log.Error("无法转换JSON,jsonStr:" + jsonStr, ex);
            }
            return jobj;
        }

        /// <summary>
        /// 账户信息获取
        /// </summary>
        /// <param name="type">账户信息类型 1金额 2地域</param>
        /// <returns>账户信息</returns>
        public SEAccountInfo GetAccountInfo(int type)
        {
            return null;
        }

        /// <summary>
        /// 账户信息更新
        /// </summary>
        /// <param name="si">账户信息</param>
        /// <returns>账户信息</returns>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            return new OperResult();
        }

        /// <summary>
        /// Maps only budget and regions, and turns a null input into a null result.
        /// </summary>
        private SEAccountInfo BuildSeAccountInfo(SogouAPIV2.SogouAccountServiceClient.AccountInfoType accountInfoType)
        {
            if (accountInfoType == null) return null;

            SEAccountInfo returnSeAccountInfo = new SEAccountInfo();
            returnSeAccountInfo.Budget = accountInfoType.budget;
            returnSeAccountInfo.Regions = CLFuncation.RegionV2ToV1(accountInfoType.regions);

            return returnSeAccountInfo;
        }
        /// <summary>
        /// Copies only the fields whose Specified flag is set. budgetSpecified is raised alongside
        /// budget so the value is sent. Regions and exclude IPs have no such flag on the target
        /// type.
        /// </summary>
        private SogouAPIV2.SogouAccountServiceClient.AccountInfoType BuildAccountInfo(SEAccountInfo seAccountInfoType)
        {
            if (seAccountInfoType == null) return null;

            SogouAPIV2.SogouAccountServiceClient.AccountInfoType result = new SogouAPIV2.SogouAccountServiceClient.AccountInfoType();
            if (seAccountInfoType.BudgetSpecified)
            {
                result.budget = seAccountInfoType.Budget;
                result.budgetSpecified = true;
            }
            if (seAccountInfoType.RegionTargetSpecified)
            {
                result.regions = seAccountInfoType.RegionTarget;
            }
            if (seAccountInfoType.ExcludeIpSecified)
            {
                result.excludeIps = seAccountInfoType.ExcludeIp;
            }

            return result;
        }

        /// <summary>
        /// 获取账户可用余额
        /// </summary>
        /// <returns></returns>
        public double GetBalance()
        {
            SogouAPIV2.SogouAccountServiceClient.AccountService objAccountService = new SogouAPIV2.SogouAccountServiceClient.AccountService();
            return -1;
        }

        #endregion 账户信息服务

        #region 下载数据

        /// <summary>
        /// 获取所有状态数据
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime)
        {
            // On success the caller's array is replaced by a single-element array holding the
            // download path. On failure urls keeps its old value. The time range is not used on
            // this path.
            OperResult or = getReportStatusFilePath(null);
            if (or.Code == AGSTATUS.SUCESS)
            {
                urls = new[] { or.Svalue };

            }
            return or;
        }

        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime, long[] planIds)
        {
            // Same as the overload above, except the plan ids are sent as cpcPlanIds to limit the
            // generated file.
            OperResult or = getReportStatusFilePath(planIds);
            if (or.Code == AGSTATUS.SUCESS)
            {
                urls = new[] { or.Svalue };

            }
            return or;
        }


        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            // Exactly five names are required: [0] is the temporary zip path and [1]–[4] are the
            // plan, group, keyword and creative destinations used by copyFile.
            if (fileNames == null || fileNames.Length != 5 || string.IsNullOrEmpty(fileNames[0]))
            {
                OperResult or = new OperResult();
                or.Code = AGSTATUS.FAIL;
                OperFailure of = new OperFailure();
                of.FailureMessage = "文件名称输入不合法！";
                or.FailureCollection.Add(of);
                return or;
            }
            OperResult result = getReportStatusFilePath(null);
            if (result.Code != AGSTATUS.SUCESS)
                return result;
            var uri = result.Svalue;
            // A successful reply that carries no path is still reported as a failure.
            if (string.IsNullOrEmpty(uri))
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure of = new OperFailure();
                of.FailureMessage = "获取账户下载信息失败！";
                result.FailureCollection.Add(of);
                return result;
            }
            // A fresh result replaces the first, so the download path stored in Svalue is not returned
            // to the caller.
            result = new OperResult();
            bool success = getStatusReportFile(uri, fileNames);
            if (!success)
            {
                result.Code = AGSTATUS.FAIL;
                OperFailure of = new OperFailure();
                of.FailureMessage = "下载文件失败！";
                result.FailureCollection.Add(of);
            }
            else
            {
                result.Code = AGSTATUS.SUCESS;

            }
            return result;
        }


        #endregion

        public OperResult CheckUpdate()
        {
            return new OperResult();

        }

        /// <summary>
        /// 获取服务器状态数据
        /// </summary>
        /// <param name="filePath">获取状态保存路径</param>
        /// <param name="rptFileNames">[0]临时文件，NUll则为原始名字,[1]：推广计划状态，[2]：推广组状态，[3]：关键词状态，[4]：创意状态</param>
        /// <returns></returns>
        private bool getStatusReportFile(string filePath, string[] rptFileNames)
        {
            // Any exception, whether from the download, extraction, routing or deleting the temp
            // file, is turned into false. A true result means the zip was fully processed.
            try
            {
                string tempPath = rptFileNames[0];
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(tempPath)) return false;
                WebClient web = new WebClient();
                // The zip is saved at the path given in rptFileNames[0].
                web.DownloadFile(filePath, tempPath);

                ZipInputStream s = null;
                ZipEntry theEntry = null;
                string tmpEntry = "";
                FileStream streamWriter = null;
                // Entries are extracted into the directory that holds the temporary zip.
                string pathFile = Path.GetDirectoryName(tempPath);
                try
                {
                    s = new ZipInputStream(File.OpenRead(tempPath));
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        if (theEntry.Name != String.Empty)
                        {
                            tmpEntry = Path.Combine(pathFile, theEntry.Name);
                            // Entries whose combined path resolves outside that directory, such as
                            // "../x.txt", are skipped.
                            if (!isInsideDirectory(pathFile, tmpEntry))
                            {
                                continue;
                            }
                            // Names ending in a separator are directory entries, so only the
                            // directory is created.
                            if (tmpEntry.EndsWith("/") || tmpEntry.EndsWith("\\"))
                            {
                                Directory.CreateDirectory(tmpEntry);
                            }
                            else
                            {
                                streamWriter = File.Create(tmpEntry);
                                int size = 2048;
                                byte[] data = new byte[2048];
                                // Copies the current entry in 2048-byte chunks;
                                // ZipInputStream.Read returns 0 at the end of that entry.
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                streamWriter.Close();

                                // The extracted file is moved right away, so the destination names
                                // must not already exist; File.Copy without overwrite throws on an
                                // existing file.
                                copyFile(tmpEntry, rptFileNames);

                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when extraction throws, so the writer and zip stream are closed
                    // before the temp zip is deleted.
                    if (streamWriter != null)
                    {
                        streamWriter.Close();
                        streamWriter = null;
                    }
                    if (theEntry != null)
                    {
                        theEntry = null;
                    }
                    if (s != null)
                    {
                        s.Close();
                        s = null;
                    }
                    GC.Collect();
                    GC.Collect(1);
                    // A failing delete propagates to the outer catch and makes the method return
                    // false.
                    System.IO.File.Delete(tempPath);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Normalises the base to a full path ending in a separator, so "C:\data" does not also
        /// match "C:\database\x". The comparison ignores case. An empty base means the current
        /// directory.
        /// </summary>
        private static bool isInsideDirectory(string baseDir, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="rptFileNames"></param>
        private void copyFile(string fileName, string[] rptFileNames)
        {
            // Routes by substring of the extracted file's name. The underscores keep the patterns
            // apart: "_cpcplan_" and "_cpcidea_" do not contain "_cpc_".
            string destinationFileName = string.Empty;
            if (fileName.Contains("_account_"))
            {
                // The account-level file has no destination and is simply removed.
                System.IO.File.Delete(fileName);
                return;
            }
            else if (fileName.Contains("_cpcplan_"))
            {
                destinationFileName = rptFileNames[1];
            }
            else if (fileName.Contains("_cpcgrp_"))
            {
                destinationFileName = rptFileNames[2];
            }
            else if (fileName.Contains("_cpc_"))
            {
                destinationFileName = rptFileNames[3];
            }
            else if (fileName.Contains("_cpcidea_"))
            {
                destinationFileName = rptFileNames[4];
            }
            // A name matching no pattern leaves the destination empty, so File.Copy throws and the
            // whole download is reported as failed.
            System.IO.File.Copy(fileName, destinationFileName);
            System.IO.File.Delete(fileName);
        }

        /// <summary>
        /// 获取账户下载信息
        /// </summary>
        /// <returns></returns>
        private OperResult getReportStatusFilePath(long[] planIds)
        {
            // Runs the three calls in order, each needing the previous result: getAllObjects
            // yields the file id in Svalue, getFileState reports readiness in Ivalue, and
            // getAllObjectsPath returns the download path in Svalue.
            OperResult or = new OperResult();

            or = getAllObjects(planIds);
            if (or.Code != AGSTATUS.SUCESS)
                return or;
            string fileId = or.Svalue;
            //设置等待
            int isGenerated = 0;
            int iNum = 0;
            //设置下载最大重试次数
            int iMaxRepeatNum = 60;
            // Polls until Ivalue equals 1 or 60 attempts are made. With the waits from
            // getSleepTime, the worst case totals 1650 seconds: 2+2+4+…+32 for the first 17 polls
            // plus 43×32.
            while (isGenerated != 1 && iNum < iMaxRepeatNum)
            {
                Thread.Sleep(getSleepTime(iNum));
                or = getFileState(fileId);
                // Any failed status query ends the polling and returns that failure unchanged.
                if (or.Code != AGSTATUS.SUCESS)
                    return or;
                isGenerated = (int)or.Ivalue;
                iNum++;
                log.Debug(string.Format("isGenerated={0}, iNum={1}", isGenerated, iNum));
            }
            // Reaching the attempt limit is reported as failure with a message.
            if (iNum == iMaxRepeatNum)
            {
                OperFailure of = new OperFailure();
                of.FailureMessage = "获取搜狗下载信息失败";
                or.FailureCollection.Add(of);
                or.Code = AGSTATUS.FAIL;
                return or;
            }
            return getAllObjectsPath(fileId);
        }
        /// <summary>
        /// 间隔等待时间
        /// </summary>
        /// <param name="index">下标</param>
        /// <returns></returns>
        private int getSleepTime(int index)
        {
            // Wait grows by 2 s per attempt and is clamped to 2–32 s. Index 0 → 2 s, 5 → 10 s, and
            // 20 → 32 s.
            int ms = 2 * index;
            if (ms < 2)
            {
                ms = 2;
            }
            else if (ms > 32)
            {
                ms = 32;
            }
            return ms * 1000;
        }

        /// <summary>
        /// 获取账户文件
        /// </summary>
        /// <returns></returns>
        private OperResult getAllObjects(long[] planIds)
        {
            // Asks for an account file in format 0 (TAB per the inline note), without temporary or
            // quality data. cpcPlanIds is null when no plans are given. The reply is parsed by
            // SogouAccountDownloadService.GetAccountFile.
            string url = getAccountFile;
            Dictionary<string, object> accountFileDesc = new Dictionary<string, object>
            {
                { "cpcPlanIds",planIds},
                { "includeTemp", false },
                { "includeQuality",false },
                { "format", 0 }//0, "TAB"  1,"XLS"
            };
            string controller = JsonConvert.SerializeObject(accountFileDesc, Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, controller);
            string json = http.Post(url);
            SogouAccountDownloadService service = new SogouAccountDownloadService(_seheader);
            return service.GetAccountFile(json);
        }

        /// <summary>
        /// 获取账户文件下载状态
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        private OperResult getFileState(string fileId)
        {
            // Posts the file id and lets SogouAccountDownloadService.GetAccountFileStatus parse
            // the reply into the result read by the polling loop.
            SogouAccountDownloadService service = new SogouAccountDownloadService(_seheader);
            string url = getAccountFileStatus;
            Dictionary<string, string> statusDesc = new Dictionary<string, string>();
            statusDesc.Add("accountFileId", fileId);
            string controller = JsonConvert.SerializeObject(statusDesc, Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, controller);
            string json = http.Post(url);
            return service.GetAccountFileStatus(json);

        }

        /// <summary>
        /// 获取账户文件下载路径
        /// </summary>
        /// <param name="fileId"></param>
        /// <returns></returns>
        private OperResult getAllObjectsPath(string fileId)
        {
            // Posts the same file id once generation is reported complete; GetAccountFilePath
            // parses the reply, whose Svalue is the download address.
            SogouAccountDownloadService service = new SogouAccountDownloadService(_seheader);
            string url = getAccountFilePath;
            Dictionary<string, string> accountFileDesc = new Dictionary<string, string>
            {
                { "accountFileId", fileId}
            };
            string controller = JsonConvert.SerializeObject(accountFileDesc, Formatting.Indented);
            SogouHTTPBase http = new SogouHTTPBase(_seheader, controller);
            string json = http.Post(url);
            return service.GetAccountFilePath(json);
        }

        public OperResult Valitate()
        {
            return null;
        }
    }
}
