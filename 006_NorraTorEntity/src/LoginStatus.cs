using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// Result of a sign-in at the user centre: a status code (0 is success), a message that
    /// carries the access token when the account is already signed in, and the licences per
    /// customer.
    /// </summary>
    public class LoginStatus
    {
        public int StatusCode { get; set; }
        public string ErrMsg { get; set; }
        public CusRoleLicense[] CusRoleLicensList { get; set; }
        public List<CusRoleLicense> SmbLicensList { get; set; }
    }

    /// <summary>
    /// Status codes of LoginStatus.
    /// </summary>
    public static class StatusCode
    {
        public const int SUCCESS = 0;
        public const int FAIL = 1;
        public const int LOGIN_ACCOUNT_EXIST = 2;
    }

    /// <summary>
    /// A customer's licence.
    /// </summary>
    public class CusRoleLicense
    {
        public int Cid { get; set; }
        public LicenseInfo LicenseInfo { get; set; }
    }

    public class LicenseInfo
    {
        public bool Effective { get; set; }
        public DateTime EndDatetime { get; set; }
    }
}
