/*
 * Turns the user centre's SOAP answers into the client's LoginStatus, with each licence reduced to
 * a customer id and an effective flag. The system sign-in builds a UserCenter proxy with an
 * AuthHeader per call. The product sign-in and the token request share GetInstance, which puts
 * user, password and product id into the MySoapHeader. The SMB sign-in runs the product sign-in
 * three times in a row, once per configured product id. Service errors are logged and answered
 * with null, except in GetAccessToken, which always returns a LoginStatus.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace NorraTor.DDL
{
    /// <summary>
    /// Sign-in through the user centre: UserCenter.asmx (appSetting UserCenterAddr) checks a user
    /// and password for a system; UserWebService.asmx (appSetting UserWebServiceAddr) checks them
    /// for a product, answers the product licences per customer and hands out access tokens.
    /// Answers are turned into the client's LoginStatus; null means the call failed.
    /// </summary>
    class UserWebServiceDataSource
    {
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version)
        {
            try
            {
                UserCenter.UserCenter service = new UserCenter.UserCenter();
                UserCenter.AuthHeader ah = new UserCenter.AuthHeader();
                ah.userName = userName;
                ah.password = password;
                UserCenter.LoginStatus status = service.ValidateUser(ah, systemID);
                // A null answer ends the sign-in with null, the same result as a thrown error, so
                // callers cannot tell the two apart.
                if (status == null)
                    return null;
                LoginStatus ret = new LoginStatus();
                ret.StatusCode = (int)status.statusCode;
                ret.ErrMsg = status.errMsg;
                // Each licence shrinks to its cid and an effective flag, which is false when
                // licenseInfo is missing; TransLicense then rebuilds client CusRoleLicense objects
                // from those pairs.
                ret.CusRoleLicensList = TransLicense(status.cusRoleLicensList == null ? null : Array.ConvertAll(status.cusRoleLicensList, c => new KeyValuePair<int, bool>(c.cid, c.licenseInfo != null && c.licenseInfo.effective)));
                return ret;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AGUserValid()时发生错误！", ex);
            }
            return null;
        }

        public LoginStatus AGUserValid(string userName, string password, int systemID, string version, int productId)
        {
            try
            {
                // The credentials travel in the SOAP header built by GetInstance, so
                // ValidateUserWithProduct is given only the product id.
                UserWebService.UserWebService service = GetInstance(userName, password, productId);
                UserWebService.LoginStatus status = service.ValidateUserWithProduct(productId);
                if (status == null)
                    return null;
                LoginStatus ret = new LoginStatus();
                ret.StatusCode = (int)status.statusCode;
                ret.ErrMsg = status.errMsg;
                ret.CusRoleLicensList = TransLicense(status.cusRoleLicensList == null ? null : Array.ConvertAll(status.cusRoleLicensList, c => new KeyValuePair<int, bool>(c.cid, c.licenseInfo != null && c.licenseInfo.effective)));
                return ret;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行AGUserValid()时发生错误！", ex);
            }
            return null;
        }

        /// <summary>
        /// Signs the user in for each SMB product (appSetting SmbProductIds, comma-separated): the
        /// first answer is returned, the second and third come back through the ref parameters.
        /// </summary>
        public LoginStatus AGSmbUserValid(string userName, string password, int systemID, string version, ref LoginStatus loginStatus2, ref LoginStatus loginStatus3)
        {
            // Example: "3, 5,,7" gives the ids 3, 5 and 7, each trimmed before parsing, because
            // empty pieces are dropped; a fourth id onward is ignored. A non-numeric id throws
            // from int.Parse, and this method does not catch it.
            string[] ids = (ConfigurationManager.AppSettings["SmbProductIds"] ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (ids.Length < 3)
            {
                CLLog.Info("SmbProductIds names fewer than three products.");
                return null;
            }
            // The three calls run one after another, and any sign-in that fails leaves its own
            // slot null while the others may still succeed.
            LoginStatus loginStatus = AGUserValid(userName, password, systemID, version, int.Parse(ids[0].Trim()));
            loginStatus2 = AGUserValid(userName, password, systemID, version, int.Parse(ids[1].Trim()));
            loginStatus3 = AGUserValid(userName, password, systemID, version, int.Parse(ids[2].Trim()));
            return loginStatus;
        }

        /// <summary>
        /// Asks the user centre for the user's access token. A token comes back as ErrMsg with
        /// StatusCode LOGIN_ACCOUNT_EXIST; a refusal as FAIL with the centre's answer.
        /// </summary>
        public LoginStatus GetAccessToken(string userName, string password, int productId)
        {
            LoginStatus ret = new LoginStatus();
            // FAIL is set first so that a refused answer, a null answer and a thrown error all
            // keep it; only an OperateCode of SUCCESS changes the code.
            ret.StatusCode = StatusCode.FAIL;
            try
            {
                UserWebService.UserWebService service = GetInstance(userName, password, productId);
                UserWebService.GetAccessTokenResp resp = service.GetAccessToken(userName, password, productId);
                if (resp != null && resp.OperateCode == UserWebService.OperateCode.SUCCESS)
                {
                    ret.StatusCode = StatusCode.LOGIN_ACCOUNT_EXIST;
                }
                // ErrMsg is filled whatever the operate code: it holds the token on success and
                // the centre's value on refusal.
                ret.ErrMsg = resp == null ? null : resp.Value;
            }
            catch (Exception ex)
            {
                CLLog.Error("执行GetAccessToken()时发生错误！", ex);
                // After an exception, ErrMsg carries the exception message instead of a token.
                ret.ErrMsg = ex.Message;
            }
            return ret;
        }

        /// <summary>The signed-in user's record from the user management service.</summary>
        public AGUserInfo GetUserInfo()
        {
            // The user id and product id come from the current account's AuthHeader held by
            // UserInfoHelper.
            return new UserMgrWebServiceDataSource().GetAGUser(UserInfoHelper.GetInstance().Account.AuthHeader.UserID,
                UserInfoHelper.GetInstance().Account.AuthHeader.ProductID);
        }

        private static CusRoleLicense[] TransLicense(KeyValuePair<int, bool>[] licenses)
        {
            if (licenses == null)
                return null;
            // The output keeps the input's order and length: an empty input gives an empty array,
            // and a null input gives null.
            CusRoleLicense[] ret = new CusRoleLicense[licenses.Length];
            for (int i = 0; i < licenses.Length; i++)
            {
                ret[i] = new CusRoleLicense();
                ret[i].Cid = licenses[i].Key;
                ret[i].LicenseInfo = new LicenseInfo();
                ret[i].LicenseInfo.Effective = licenses[i].Value;
            }
            return ret;
        }

        private UserWebService.UserWebService GetInstance(string userName, string password, int productId)
        {
            // A new proxy is made for every call, and its header carries the password, whereas
            // BaseAsyncJobWebService's header carries a token.
            UserWebService.UserWebService service = new UserWebService.UserWebService();
            UserWebService.MySoapHeader header = new UserWebService.MySoapHeader();
            header.Username = userName;
            header.Password = password;
            header.ProductId = productId;
            service.MySoapHeaderValue = header;
            return service;
        }
    }
}
