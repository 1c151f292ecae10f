/*
 * Fetches per-account report files from a SOAP report download service and unpacks them on disk.
 * The first DownLoadAGData overload returns only the four download URLs, in the order plan, group,
 * keyword, idea. The second overload requests the same four URLs in turn and downloads each with
 * WebClient to a file named from user, account, type and date. Each file is then unpacked
 * according to the account's search engine, gzip for Baidu and zip otherwise, and the archive is
 * deleted. GetInstance builds a new proxy per call from the AGReportDownloadWebServiceAddr setting
 * and the current user's auth header.
 */
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.Entity;
using System;
using System.Configuration;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;
using System.Net;
using AGZip;

namespace NorraTor.DDL
{
    /// <summary>
    /// 账户数据同步
    /// </summary>
    class AGReportDownloadWebServiceDataSource
    {
        /// <summary>
        /// 同步账户报告数据
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public string[] DownLoadAGData(int accid)
        {
            // All four requests share one try, so any failure returns null rather than a partial
            // array.
            try
            {
                NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 proxy = GetInstance();
                return new string[] {
                   proxy.DownloadPlanV3(UserInfoHelper.GetInstance().Account.UserCID, accid),
                   proxy.DownloadGroupV3(UserInfoHelper.GetInstance().Account.UserCID, accid),
                   proxy.DownloadKeywordV3(UserInfoHelper.GetInstance().Account.UserCID, accid),
                   proxy.DownloadIdeaV3(UserInfoHelper.GetInstance().Account.UserCID, accid)
                };
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DownLoadAGData.urls()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="talneVan"></param>
        /// <param name="downDate"></param>
        public void DownLoadAGData(string filepath, TalneVan talneVan, string downDate)
        {
            // One try covers all four types, so a failure on one type skips the rest. Files
            // already unpacked stay on disk, and the exception is logged, not rethrown.
            try
            {
                NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 proxy = GetInstance();
                // These strings are both the switch labels below and a part of each output file
                // name.
                string[] typeArray = { "计划", "单元", "关键词", "创意" };
                string returnUrl = string.Empty;
                foreach (string type in typeArray)
                {
                    returnUrl = string.Empty;
                    switch (type)
                    {
                        case "计划":
                            returnUrl = proxy.DownloadPlanV3(UserInfoHelper.GetInstance().Account.UserCID, talneVan.Accid);
                            break;
                        case "单元":
                            returnUrl = proxy.DownloadGroupV3(UserInfoHelper.GetInstance().Account.UserCID, talneVan.Accid);
                            break;
                        case "关键词":
                            returnUrl = proxy.DownloadKeywordV3(UserInfoHelper.GetInstance().Account.UserCID, talneVan.Accid);
                            break;
                        case "创意":
                            returnUrl = proxy.DownloadIdeaV3(UserInfoHelper.GetInstance().Account.UserCID, talneVan.Accid);
                            break;
                    }
                    string zipName = string.Empty;
                    // An SE value that is neither Baidu, Google nor Yahoo leaves the extension
                    // empty, so the file is saved without one.
                    switch (talneVan.SE)
                    {
                        case (int)SearchEngine.Baidu:
                            zipName = ".gz";
                            break;
                        case (int)SearchEngine.Google:
                        case (int)SearchEngine.Yahoo:
                            zipName = ".zip";
                            break;
                    }

                    //构建文件路径+文件名
                    string pathfilename = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" +
                        talneVan.Accname + "_" + type + "_" + downDate + zipName;

                    //下载账户底下的某个Url
                    downloadDataByUrl(talneVan.SE, returnUrl, pathfilename);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DownLoadAGData()时发生错误！", ex);
            }
        }

        private void downloadDataByUrl(int se, string returnUrl, string pathfilename)
        {
            // An empty URL from the service means no download for that type and is skipped
            // silently.
            if (string.IsNullOrEmpty(returnUrl))
                return;

            WebClient client = new WebClient();
            client.DownloadFile(returnUrl, pathfilename);
            unZipFile(se, pathfilename);

            // The archive is deleted only after unpacking succeeds. A rethrown unpack error leaves
            // the archive on disk.
            File.Delete(pathfilename);
        }


        //根据传入的搜索引擎id，解压不同格式的文件
        private void unZipFile(int se, string pathfilename)
        {
            // Every SE other than Baidu takes the zip path.
            if (se == (int)SearchEngine.Baidu)
            {
                unZipFile_Baidu(pathfilename);
            }
            else
            {
                unZipFile_AG(pathfilename);
            }
        }

        /// <summary>
        /// 谷歌和雅虎的压缩方式不同于百度，只是文件名字的不同
        /// </summary>
        /// <param name="pathAndFileName"></param>
        private void unZipFile_AG(string pathAndFileName)
        {
            // Rebuilds the archive name from the file stem plus ".zip" and extracts the entry stem
            // + ".txt" into the same folder.
            string path = System.IO.Path.GetDirectoryName(pathAndFileName);
            string filename = System.IO.Path.GetFileNameWithoutExtension(pathAndFileName);
            string zipfile = filename + ".zip";

            //zipfile，outpath，txtfile
            Zip.UnZipFile(path + "\\" + zipfile, path, filename + ".txt");
        }

        private void unZipFile_Baidu(string pathAndFileName)
        {
            GZipInputStream gzi = null;
            FileStream fs = null;
            try
            {
                // The output path is the archive path with ".gz" replaced by ".txt".
                string newFile = pathAndFileName.Replace(".gz", ".txt");
                gzi = new GZipInputStream(File.OpenRead(pathAndFileName));
                fs = File.Create(newFile);
                int size = 2048;
                byte[] data = new byte[2048];
                // Copies in 2048-byte chunks until Read returns 0 at the end of the stream.
                while (true)
                {
                    size = gzi.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        fs.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行UnZipFile_Baidu()时发生错误！", ex);
                // On failure, the partial .txt output is closed and deleted before the exception
                // is rethrown to downloadDataByUrl.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                    File.Delete(pathAndFileName.Replace(".gz", ".txt"));
                }
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }

                if (gzi != null)
                {
                    gzi.Close();
                    gzi = null;
                }
            }
        }

        /// <summary>
        /// Same pattern as the account proxy: a missing setting key throws inside the try and is
        /// logged, an empty one gets an info log, and both return null.
        /// </summary>
        private NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 GetInstance()
        {
            NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 downloadService = null;
            try
            {
                string asbUrl = ConfigurationSettings.AppSettings["AGReportDownloadWebServiceAddr"].ToString();
                if (!string.IsNullOrEmpty(asbUrl))
                {
                    downloadService = new NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2();
                    downloadService.Url = asbUrl;

                    //构建AuthHeader
                    NorraTor.DDL.AGReportDownloadWebService.ReportSoapHeader reportSoapHeader = new AGReportDownloadWebService.ReportSoapHeader();
                    reportSoapHeader.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    reportSoapHeader.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    reportSoapHeader.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;
                    downloadService.ReportSoapHeaderValue = reportSoapHeader;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 URL is null.");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return downloadService;
        }
    }

}
