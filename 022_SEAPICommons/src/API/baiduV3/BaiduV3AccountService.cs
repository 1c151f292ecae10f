/*
 * Wraps the Baidu V3 account web service behind IAccountService so callers can read account
 * settings, update budget and region settings, and read the balance. The constructor turns an
 * SEAuthHeader into a Baidu AuthHeader once and keeps it. Every call then builds a fresh service
 * proxy carrying a copy of that header, calls the remote method, and reads the proxy's
 * ResHeaderValue for status, quota and failures. Failure codes are turned into readable messages
 * through a BaiduV3APIInfoService, and each call's response header values are written to the log.
 */
using System;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

using syncAccountV3 = BaiduAPIV3.AccountServiceV3;

namespace SEAPICommons.API.baiduV3
{
	/// <summary>
	/// 百度V3账户操作类
	/// 主要是对对度上AccountService的转换和API接口的举例
	/// 如果后续APIV3版本有比较大的变化，尽量在这个对象里面完成
	/// </summary>
    public partial class BaiduV3AccountService : BaseService,IAccountService
    {
        /// <summary>
        /// Built once in the constructor and not reassigned afterwards; GetService gives each proxy
        /// a separate copy, so no proxy holds this object itself.
        /// </summary>
        private syncAccountV3.AuthHeader header = null;

        /// <summary>
        /// Maps numeric failure codes, passed as strings, to error messages; both the read path and
        /// the update path use it.
        /// </summary>
        private IAPIInfoService apiInfoService = null;

        #region 构造函数
        /// <summary>
        /// The header is fixed for the life of the object, so using other credentials means
        /// creating a new instance.
        /// </summary>
        public BaiduV3AccountService( SEAuthHeader seheader)
        {
            header = buildBaiduHeader(seheader);
            apiInfoService = new BaiduV3APIInfoService();
        }
        private syncAccountV3.AuthHeader buildBaiduHeader(SEAuthHeader seheader)
        {
            syncAccountV3.AuthHeader header = new syncAccountV3.AuthHeader();
            // A user and password pair wins when both are non-empty; the developer token goes into
            // accessToken only when either of them is empty, and if neither applies no credential
            // field is set.
            if (!string.IsNullOrEmpty(seheader.User) && !string.IsNullOrEmpty(seheader.Password))
            {
                header.username = seheader.User;
                header.password = seheader.Password;
            }
            else if (!string.IsNullOrEmpty(seheader.DeveloperToken))
            {
                header.accessToken = seheader.DeveloperToken;
            }
            // The stored token is passed through CryptoProvider.DesDecode before it goes into the
            // header, whichever credential branch was taken.
            header.token = CryptoProvider.DesDecode(seheader.Token);
            header.clientId = seheader.ClientID;
            header.target = seheader.Target;
            return header;
        }
        /// <summary>
        /// 获取Service服务对象
        /// </summary>
        /// <returns></returns>
        private syncAccountV3.AccountService GetService()
        {
            syncAccountV3.AccountService service = new syncAccountV3.AccountService();
            // Because each call gets a new proxy, the ResHeaderValue read after a call belongs to
            // that call alone.
            service.AuthHeaderValue = this.GetCopyWithEncryptedToken(this.header);
            return service;
        }
        /// <summary>
        /// Returns null for a null header; otherwise it returns a new header with all six fields
        /// copied as they are, with the token not transformed here.
        /// </summary>
        private syncAccountV3.AuthHeader GetCopyWithEncryptedToken(syncAccountV3.AuthHeader header)
        {
            if (null == header)
            {
                return null;
            }

            syncAccountV3.AuthHeader encrypted = new syncAccountV3.AuthHeader();
            encrypted.username = header.username;
            encrypted.password = header.password;
            encrypted.accessToken = header.accessToken;
            encrypted.token = header.token;
            encrypted.clientId = header.clientId;
            encrypted.target = header.target;
            return encrypted;
        }
        #endregion

        #region 用户账户操作
        /// <summary>
        /// 获取账户下的相关信息
        /// </summary>
        /// <returns></returns>
        public SEAccountInfo GetAccountInfo()
        {
            syncAccountV3.AccountService service = GetService();
            // The return value carries only account data, so status, quota and failures must be
            // read from the same proxy's ResHeaderValue right after the call.
            syncAccountV3.AccountInfoType accountInfo = service.getAccountInfo(null, 4, true);
            syncAccountV3.ResHeader responseHeader = service.ResHeaderValue;
            log.Debug("[Baidu.GetAccountInfo] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString());
            SEAccountInfo si = new SEAccountInfo();
            // On status 0 the account fields are copied; on any other status only Error is filled
            // and every other property keeps its default.
            if (responseHeader.status == 0)
            {
                si.Budget = accountInfo.budget ;
                // Regions receives a converted form of regionTarget, while RegionTarget below
                // keeps the raw value, so callers get both forms.
                si.Regions = CLFuncation.RegionV2ToV1(accountInfo.regionTarget);
                si.Rquota = responseHeader.rquota ;
                si.OpenDomains = accountInfo.openDomains;

                si.Userid = accountInfo.userid;
                si.Balance = accountInfo.balance;
                si.Cost = accountInfo.cost;
                si.Payment = accountInfo.payment ;
                si.BudgetType =System.Convert.ToInt32(accountInfo.budgetType) ;
                si.RegionTarget = accountInfo.regionTarget;
                si.ExcludeIp = accountInfo.excludeIp;
                si.RegDomain = accountInfo.regDomain;
                si.WeeklyBudget = accountInfo.weeklyBudget;
                // When the service returns no offline-time entries, BudgetOfflineTime is left
                // unset rather than set to an empty array.
                if (accountInfo.budgetOfflineTime != null && accountInfo.budgetOfflineTime.Length>0)
                {
                    si.BudgetOfflineTime = new OfflineTime[accountInfo.budgetOfflineTime.Length];
                    for (int i = 0; i < accountInfo.budgetOfflineTime.Length;i++ )
                    {
                        si.BudgetOfflineTime[i] = new OfflineTime();
                        si.BudgetOfflineTime[i].Flag = accountInfo.budgetOfflineTime[i].flag;
                        si.BudgetOfflineTime[i].Time = accountInfo.budgetOfflineTime[i].time;
                    }
                }
            }
            else
            {
                string strFailures = string.Empty;
                // A null failure list is treated as empty.
                foreach (syncAccountV3.Failure failure in responseHeader.failures ?? new syncAccountV3.Failure[0])
                {
                    if (!string.IsNullOrEmpty(strFailures))
                    {
                        strFailures += "\r\n";
                    }

                    OperFailure error = new OperFailure();
                    error.FailureCode  =failure.code;
                    // The text comes from the code lookup, not from failure.message.
                    error.FailureMessage = apiInfoService.GetErrorMessge(failure.code.ToString());
                    // Each message is followed by a line break and separated from the one before
                    // it by another, so two failures A and B give "A\r\n\r\nB\r\n" before the trim
                    // below.
                    strFailures += error.FailureMessage + "\r\n";
                    si.Error = strFailures ;
                }
                // With no failures Error is still null here, so the header's desc is used, or an
                // empty string if that is null too; trailing line breaks are then removed, turning
                // "A\r\n\r\nB\r\n" into "A\r\n\r\nB".
                si.Error = (si.Error ?? responseHeader.desc ?? string.Empty).TrimEnd('\r','\n');

            }

            return si;
        }

        /// <summary>
        /// 更改账户信息
        /// </summary>
        /// <param name="si">账户信息对象</param>
        /// <returns></returns>
        public OperResult UpdateAccountInfo(SEAccountInfo si)
        {
            OperResult result = new OperResult();

            syncAccountV3.AccountService service = GetService();
            syncAccountV3.AccountInfoType accountInfo = new syncAccountV3.AccountInfoType();
            accountInfo.budget = si.Budget;
            // The budget is always marked as specified, so it is sent even when si.Budget is zero.
            accountInfo.budgetSpecified =true ;
            accountInfo.budgetTypeSpecified = si.BudgetTypeStatus == 1 ? true : false; ;
            //更改账户级预算类型
            accountInfo.budgetType = si.BudgetType;
            accountInfo.budgetTypeSpecified = true;

            //账户投放地域
            accountInfo.regionTarget = si.RegionTarget;
            accountInfo.excludeIp = si.ExcludeIp ;

            service.updateAccountInfo(ref accountInfo, 4, true);

            syncAccountV3.ResHeader responseHeader = service.ResHeaderValue;

            string strFailures = String.Empty;
            // Each failure adds a "message(content)" entry to the pipe-joined log text, and an
            // OperFailure carrying the looked-up message and the content as the failing object.
            if (responseHeader.failures != null && responseHeader.failures.Length > 0)
            {
                foreach (syncAccountV3.Failure failure in responseHeader.failures)
                {
                    if (!String.IsNullOrEmpty(strFailures))
                    {
                        strFailures += "|";
                    }
                    strFailures += failure.message + "(" + failure.content + ")";
                    OperFailure of = new OperFailure();
                    of.FailureCode = failure.code;
                    of.FailureMessage = this.apiInfoService.GetErrorMessge(failure.code.ToString());
                    of.FailureObj =failure.content ;

                    result.FailureCollection.Add(of);
                }
            }

            string strLogResult = "[BaiduV3ReportService.getRealTimeData] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString() + ", failures=" + strFailures;
            // Status 0 is logged at debug level and anything else at error level; the same text
            // becomes the result's Message in both cases.
            if (responseHeader.status == 0)
            {
                log.Debug(strLogResult);
            }
            else
            {
                log.Error(strLogResult);
            }
            result.Message = strLogResult;
            // The raw status number is cast directly onto AGSTATUS, so the enum values must line
            // up with the service's status codes.
            result.Code = (AGSTATUS)responseHeader.status;
            result.Svalue = String.Empty;
            result.Rquota = responseHeader.rquota;

            return result;
        }
        #endregion


        #region 获取账户余额

        public double GetBalance()
        {
            syncAccountV3.AccountService service = GetService();

            // The -1 starting value is overwritten by the response only when its status is 0.
            double dbResult = -1;

            // Only the balance field is requested.
            syncAccountV3.AccountInfoType accountInfo = service.getAccountInfo(new string[] { "balance" }, 1, true);
            syncAccountV3.ResHeader responseHeader = service.ResHeaderValue;
            // A missing account object is handled like a non-zero status and leaves the -1 in
            // place.
            if (responseHeader.status == 0 && accountInfo != null)
            {
                dbResult = accountInfo.balance;
            }
            log.Debug("[Baidu.GetBalance] - " + "status=" + responseHeader.status.ToString() + ", desc=" + responseHeader.desc +
                ", quota=" + responseHeader.quota.ToString() + ", rquota=" + responseHeader.rquota.ToString());

            return dbResult;
        }
        #endregion
    }
}
