/*
 * Reads account details (user id, name and balance) from the Baidu NMS account service and returns
 * them as an SEAccountInfo. The constructor builds the NMS AuthHeader once from the caller's
 * SEAuthHeader and creates a BaiduNmsAPIInfoService for error text. GetAccountInfo makes a fresh
 * AccountService proxy with that header, calls it, and reads its response header to decide between
 * copying data and collecting error messages. The remaining IAccountService members return fixed
 * values without contacting the service.
 */
using System;

using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NMSAPIV2.AccountService;

namespace SEAPICommons.API.baidunms
{
    //BaiduNMS
    public partial class BaiduNmsAccountService : BaseService, IAccountService
    {
        /// <summary>
        /// Built once in the constructor and attached to every service proxy made by GetService, so
        /// a change to the caller's credentials after construction is not seen.
        /// </summary>
        private AuthHeader header = null;

        /// <summary>
        /// Used only to turn failure codes into Chinese text in GetAccountInfo.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        public BaiduNmsAccountService(SEAuthHeader seheader)
        {
            header = BuildNMSHeader(seheader);

            apiInfoService = new BaiduNmsAPIInfoService();
        }


        /// <summary>
        /// Copies user, password, client id and target straight across. The token is passed through
        /// CryptoProvider.DesDecode only when the global Decode setting is on; otherwise it is used
        /// as given.
        /// </summary>
        private AuthHeader BuildNMSHeader(SEAuthHeader seheader)
        {
            bool decode = GlobalSetting.GetInstance().Decode;

            AuthHeader headerv2 = new AuthHeader();
            headerv2.username = seheader.User;
            headerv2.password = seheader.Password;
            headerv2.token = decode ? CryptoProvider.DesDecode(seheader.Token) : seheader.Token;            
            headerv2.clientId = seheader.ClientID;
            headerv2.target = seheader.Target;
            return headerv2;
        }

        /// <summary>
        /// 创建NMSAPI服务
        /// </summary>
        /// <returns>AccountService</returns>
        private AccountService GetService()
        {
            // A new proxy is made for each call, so the response header read afterwards belongs to
            // that one call.
            AccountService service = new AccountService();
            service.AuthHeaderValue = header;
            return service;
        }

        public SEAccountInfo GetAccountInfo()
        {
            AccountService service = GetService();
            AccountInfoType accInfoType = service.getAccountInfo();
            // Must be read after getAccountInfo returns, because the proxy takes ResHeaderValue
            // from that response.
            ResHeader resHeader = service.ResHeaderValue;

            SEAccountInfo ai = new SEAccountInfo();

            if (resHeader.status == (int)AGSTATUS.AG_SUCCESS)
            {
                // A success status with no body leaves Userid, Username and Balance at their
                // defaults.
                if (accInfoType != null)
                {
                    ai.Userid = accInfoType.userid;
                    ai.Username = accInfoType.username;
                    ai.Balance = accInfoType.balance;
                }

                log.Debug("[Baidunms.GetAccountInfo] - status=" + resHeader.status + ", desc=" + resHeader.desc
                + ", quota=" + resHeader.quota + ", rquota=" + resHeader.rquota);

            }
            else
            {
                string error = string.Empty;
                string operMsg = string.Empty;
                if (resHeader.failures != null)
                {
                    // With failures A and B, the loop first builds "A\r\n", then adds a separator
                    // and B to get "A\r\n\r\nB\r\n"; the trim below leaves "A\r\n\r\nB". Error
                    // stays unset when failures is null.
                    foreach (Failure f in resHeader.failures)
                    {
                        if (!string.IsNullOrEmpty(error))
                            error += "\r\n";

                        operMsg = string.Empty;
                        operMsg = apiInfoService.GetErrorMessge(f.code.ToString());
                        error = error + operMsg + "\r\n";

                        ai.Error = error;
                    }
                }

                //去掉最后的换行
                if (!string.IsNullOrEmpty(ai.Error))
                    ai.Error = ai.Error.TrimEnd('\r', '\n');
            }

            return ai;
        }

        /// <summary>
        /// Returns null; no list of accounts is fetched.
        /// </summary>
        public SEAccountInfo[] GetAccountsInfo()
        {
            return null;
        }

        /// <summary>
        /// This and the other OperResult members below return a new default OperResult without
        /// calling the service.
        /// </summary>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            return new OperResult();
        }

        /// <summary>
        /// Returns -1 instead of a balance; GetAccountInfo is the member that reads Balance.
        /// </summary>
        public double GetBalance()
        {
            return -1;
        }

        
        public OperResult GetAllStatusReportFile(string[] fileNames, DateTime startTime, DateTime endTime)
        {
            return new OperResult();
        }

        public OperResult GetAllStatusReportFile(ref string[] urls, DateTime startTime, DateTime endTime)
        {
            return new OperResult();
        }

        
        public OperResult Valitate()
        {
            return new OperResult();
        }

        public OperResult CheckUpdate()
        {
            return new OperResult();
        }
    }
}
