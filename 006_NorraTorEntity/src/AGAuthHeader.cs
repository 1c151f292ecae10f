/*
 * Holds the credentials and identifiers that go with a call into the NorraTor API: user numbers,
 * login name, password, token, API version, system and product. Each field has a plain get/set
 * property with no checks, so values are carried exactly as assigned. An unset header reads -1 for
 * both numeric IDs, empty strings for text, false for the save flag and 1 for the product.
 */
using System;

namespace NorraTor.Entity
{
    public class AGAuthHeader
    {
        public AGAuthHeader() { }

        /// <summary>
        /// Starts at -1 rather than 0, so -1 is what a reader sees when no UID was ever assigned.
        /// </summary>
        private int uid = -1;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int UID
        {
            set { uid = value; }
            get { return uid; }
        }

        private string userid = string.Empty;
        /// <summary>
        /// NorraTor中用户的UserID
        /// </summary>
        public string UserID
        {
            set { userid = value; }
            get { return userid; }
        }

        private string password = string.Empty;
        /// <summary>
        /// 用户的密码
        /// </summary>
        public string PassWord
        {
            set { password = value; }
            get { return password; }
        }

        private string version = string.Empty;
        /// <summary>
        /// NorraTor的API的Version版本
        /// </summary>
        public string Version
        {
            set { version = value; }
            get { return version; }
        }

        /// <summary>
        /// Stored as given. Nothing here builds or checks the digest, so the caller must compute it
        /// before setting it.
        /// </summary>
        private string token = string.Empty;
        /// <summary>
        /// 包含用户名、密码、时间戳和Magic string####的字符串的MD5摘要
        /// </summary>
        public string Token
        {
            set { token = value; }
            get { return token; }
        }

        private bool isSavedPassword = false;
        /// <summary>
        /// 是否保存密码
        /// </summary>
        public bool IsSavedPassword
        {
            set { isSavedPassword = value; }
            get { return isSavedPassword; }
        }

        private int systemid = -1;
        /// <summary>
        /// NorraTor系统ID
        /// </summary>
        public int SystemID
        {
            set { systemid = value; }
            get { return systemid; }
        }

        /// <summary>
        /// Defaults to 1, the first product code listed below, when a caller never sets it.
        /// </summary>
        private int productId = 1;
        /// <summary>
        /// 产品ID; '1':产品ARMS; '2':产品Mini
        /// </summary>
        public int ProductID
        {
            set { productId = value; }
            get { return productId; }
        }
    }
}
