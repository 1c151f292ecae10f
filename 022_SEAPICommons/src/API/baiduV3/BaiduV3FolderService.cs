/*
 * Wraps the Baidu V3 folder web service. Each public method converts the caller's SE entities to
 * Baidu types with a shared SEConverter and calls a newly built FolderService proxy. It then
 * converts any returned entities back and hands the proxy's response header to
 * SetOperResultAndLog. The auth header is built once in the constructor, and GetService copies it
 * into every proxy, so the stored header is never given to a proxy directly. SetOperResultAndLog
 * is the one place where a ResHeader becomes an OperResult: it joins failure text, logs by status
 * and attaches the converted payload.
 */
using SEAPICommons.common;
using SEAPICommons.common.Entity;

using BaiduAPIV3;
using BaiduAPIV3.FolderServiceV3;


namespace SEAPICommons.API.baiduV3
{
    public partial class BaiduV3FolderService : BaseService,IFolderService
    {
        /// <summary>
        /// Built once in the constructor; GetService copies it into each new proxy instead of
        /// handing this instance out.
        /// </summary>
        private AuthHeader header = null;
        /// <summary>
        /// Used only by SetOperResultAndLog, to turn a failure code into an error message.
        /// </summary>
        private IAPIInfoService apiInfoService = null;
        private SEConverter converter = new SEConverter();
        public BaiduV3FolderService(SEAuthHeader seheader)
        {
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduV3APIInfoService();
        }
        /// <summary>
        /// User name and password win when both are non-empty. Otherwise a non-empty developer
        /// token fills accessToken, and if neither is present no credential field is set. The token
        /// always goes through CryptoProvider.DesDecode, so SEAuthHeader.Token is expected in its
        /// encoded form.
        /// </summary>
        private AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            AuthHeader header = new AuthHeader();
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                header.username = seheader.User;
                header.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                header.accessToken = seheader.DeveloperToken;
            }
            header.token = CryptoProvider.DesDecode(seheader.Token);//解密
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }
        /// <summary>
        /// A new proxy for every call, so the ResHeaderValue read right after a call belongs to
        /// that call alone.
        /// </summary>
        private FolderService GetService()
        {
            FolderService service = new FolderService();
            service.AuthHeaderValue = GetCopyWithEncryptedToken(header);

            return service;
        }
        /// <summary>
        /// Returns a field-by-field copy of the header, with the token copied as held and not
        /// re-encoded here; null in gives null out.
        /// </summary>
        private AuthHeader GetCopyWithEncryptedToken(AuthHeader header)
        {
            if (header == null)
            {
                return null;
            }

            AuthHeader encryptedHeader = new AuthHeader();
            encryptedHeader.username = header.username;
            encryptedHeader.password = header.password;
            encryptedHeader.accessToken = header.accessToken;
            encryptedHeader.token = header.token;
            encryptedHeader.clientId = header.clientId;
            encryptedHeader.target = header.target;
            return encryptedHeader;
        }
        /// <summary>
        /// Joins each failure as message(content) with a pipe between them, so two failures A/x and
        /// B/y give "A(x)|B(y)". It also adds one OperFailure per failure, whose message is looked
        /// up by the code's string form. Status 0 is logged at Debug and any other status at Error.
        /// The whole log line becomes Message, the status is cast to AGSTATUS, and response goes
        /// into Svalue.
        /// </summary>
        private OperResult SetOperResultAndLog(ResHeader resHeader, object obj, string methodName, string response)
        {
            OperResult operResult = new OperResult();
            string temp = string.Empty;
            if (resHeader.failures != null && resHeader.failures.Length > 0)
            {
                foreach (Failure failureItem in resHeader.failures)
                {
                    if (!string.IsNullOrEmpty(temp))
                    {
                        temp += "|";
                    }
                    temp += failureItem.message + "(" + failureItem.content + ")";
                    OperFailure tempfailure = new OperFailure();
                    tempfailure.FailureCode = failureItem.code;
                    tempfailure.FailureMessage = apiInfoService.GetErrorMessge(failureItem.code.ToString());
                    tempfailure.FailureObj = failureItem.content;
                    operResult.FailureCollection.Add(tempfailure);
                }
            }
            string log = "[BaiduV3ReportService." + methodName + "] - status=" + resHeader.status + ", desc=" + resHeader.desc + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota + ", failures=" + temp;
            if (resHeader.status == 0)
            {
                BaseService.log.Debug(log);
            }
            else
            {
                BaseService.log.Error(log);
            }
            operResult.Message = log;
            operResult.Code = (AGSTATUS)resHeader.status;
            operResult.Svalue = response;
            operResult.Rquota = resHeader.rquota;
            operResult.Obj = obj;

            return operResult;
        }
        public OperResult AddFolder(SEFolder[] folders)
        {
            SEFolder[] newfolders = null;
            Folder[] baidufolders = converter.Folder2BaiduGroup(folders);
            FolderService service = GetService();
            // The array is passed by ref, so afterwards it holds whatever the service put back. It
            // is converted back only when non-null; otherwise Obj stays null.
            service.addFolder(ref baidufolders);
            ResHeader resHeader = service.ResHeaderValue;
            if (baidufolders != null)
                newfolders = converter.Folder2SEGroup(baidufolders);
            return SetOperResultAndLog(resHeader, newfolders, "AddFolders", string.Empty);
        }

        public OperResult UpdateFolder(SEFolder[] folders)
        {
            Folder[] baidufolders = converter.Folder2BaiduGroup(folders);
            FolderService service = GetService();
            // As in AddFolder, the ref array is read back after the call and its converted form
            // becomes the result object.
            service.updateFolder(ref baidufolders);
            ResHeader resHeader = service.ResHeaderValue;
            SEFolder[] newfolders = converter.Folder2SEGroup(baidufolders);
            return SetOperResultAndLog(resHeader, newfolders, "UpdateFolder", string.Empty);
        }
        public OperResult GetFolder(long[] folderIds)
        {
            FolderService service = GetService();
            Folder[] baidufolder = service.getFolder(folderIds);
            ResHeader resHeader = service.ResHeaderValue;
            SEFolder[] newfolder = converter.Folder2SEGroup(baidufolder);
            return SetOperResultAndLog(resHeader, newfolder, "GetFolder", string.Empty);
        }

        public OperResult GetMonitorWordByMonitorId(long[] monitorIds)
        {
            FolderService service = GetService();
            Monitor[] baiduMonitors = service.getMonitorWordByMonitorId(monitorIds);
            ResHeader resHeader = service.ResHeaderValue;
            SEMonitor[] monitors = converter.Monitor2SEGroup(baiduMonitors);
            return SetOperResultAndLog(resHeader, monitors, "GetMonitorWordByMonitorId", string.Empty);
        }
        public OperResult GetMonitorWordByFolderId(long[] folderIds)
        {
            SEFolderMonitor[] folderMonitors = null;
            FolderService service = GetService();
            FolderMonitor[] baiduFolderMonitors = service.getMonitorWordByFolderId(folderIds);
            ResHeader resHeader = service.ResHeaderValue;
            if (baiduFolderMonitors != null)
                folderMonitors = converter.FolderMonitor2SEGroup(baiduFolderMonitors);
            return SetOperResultAndLog(resHeader, folderMonitors, "GetMonitorWordByFolderId", string.Empty);
        }

        public OperResult GetMonitorWordByKeywordId(long[] keywordIds)
        {
            FolderService service = GetService();
            KeywordMonitor[] baiduKeywordMonitors = service.getMonitorWordByKeywordId(keywordIds);
            ResHeader resHeader = service.ResHeaderValue;
            SEKeywordMonitor[] keywordMonitors = converter.KeywordMonitor2SEGroup(baiduKeywordMonitors);
            return SetOperResultAndLog(resHeader, keywordMonitors, "GetMonitorWordByKeywordId", string.Empty);
        }

        public OperResult DeleteFolder(long[] folderIds)
        {
            FolderService service = GetService();
            // Delete calls return a status string instead of entities; that string reaches the
            // caller through Svalue, with Obj null.
            string deleteStatus = service.deleteFolder(folderIds);
            ResHeader resHeader = service.ResHeaderValue;
            return SetOperResultAndLog(resHeader, null, "DeleteFolder", deleteStatus);
        }

        public OperResult DeleteMonitorWord(long[] monitorIds)
        {
            FolderService service = GetService();
            string deleteStatus = service.deleteMonitorWord(monitorIds);
            ResHeader resHeader = service.ResHeaderValue;
            return SetOperResultAndLog(resHeader, null, "DeleteMonitorWord", deleteStatus);
        }

        public OperResult AddMonitorWord(SEMonitor[] monitors)
        {
            Monitor[] baidumonitors = converter.Monitor2BaiduGroup(monitors);
            FolderService service = GetService();
            // The converted monitors are sent by ref and read back, so the result carries them as
            // the service returned them.
            service.addMonitorWord(ref baidumonitors);
            ResHeader resHeader = service.ResHeaderValue;
            SEMonitor[] newmonitors = converter.Monitor2SEGroup(baidumonitors);
            return SetOperResultAndLog(resHeader, newmonitors, "AddMonitorWord", string.Empty);
        }
    }
}
