using System;
using System.Configuration;
using System.Drawing;
using System.IO;

namespace NorraTor.Common
{
    /// <summary>
    /// Constants of the client, as the parts use them: the product name that Main sets, the local
    /// SQLite files and their password, the sheet batch size, the client version and the colours and
    /// platform codes of the batch pages.
    /// </summary>
    public class Const
    {
        /// <summary>Product name; Main sets it ("NorraTor", "AGWordGroup", ...).</summary>
        public static string REGNAME = "NorraTor";

        /// <summary>Local SQLite file of the account data (plans, units, keywords, settings).</summary>
        public static string DB_AGDATA = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agdata.db");

        /// <summary>Local SQLite file of the downloaded reports.</summary>
        public static string DB_AGREPORTDATA = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agreportdata.db");

        /// <summary>Password of the local SQLite files: appSetting DBPassword (empty when unset).</summary>
        public static string DB_PASSWORD = ConfigurationManager.AppSettings["DBPassword"] ?? string.Empty;

        /// <summary>Rows copied into a sheet per batch.</summary>
        public static int MaxCount = 5000;

        /// <summary>Client version; MainForm shows it as x.y.zz.</summary>
        public static float CurrentVersion = 1.001f;

        /// <summary>Row colour of an ignored item in the result sheets.</summary>
        public static Color WarningColor = Color.Yellow;

        /// <summary>Row colour of a failed item in the result sheets.</summary>
        public static Color FailColor = Color.Red;

        /// <summary>
        /// Media ids of the default settings of new plans and units (the DefaultSettings getters
        /// take them as int media ids).
        /// </summary>
        public static class AdPlatForm
        {
            public const int Baidu = (int)MediaType.Baidu;
            public const int SoGou = (int)MediaType.Sogou;
            public const int Qihoo = (int)MediaType.Qihoo;
            public const int ShenMa = (int)MediaType.Sm;
        }

        /// <summary>Device system of a Shenma app promotion.</summary>
        public enum SMADPlatform
        {
            Other = 0,
            IOS = 1,
            Android = 2
        }
    }
}
