// Process-wide settings of SEAPICommons (read from the host program's appSettings), the DES
// token scheme shared with the callers, and small string/region helpers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SEAPICommons.common
{
    public class GlobalSetting
    {
        private static readonly GlobalSetting _instance = new GlobalSetting();
        private readonly Dictionary<string, DateTime> _qihooTokenTimes = new Dictionary<string, DateTime>();

        private GlobalSetting()
        {
            Decode = ReadBool("SEAPI.Decode", true);
            IsTokenEncrypted = ReadBool("SEAPI.IsTokenEncrypted", true);
            int temp;
            TempOfKeyword = int.TryParse(ConfigurationManager.AppSettings["SEAPI.TempOfKeyword"], out temp) ? temp : 0;
        }

        public static GlobalSetting GetInstance() { return _instance; }

        /// <summary>Tokens in SEAuthHeader are DES-encoded (see CryptoProvider), as 001 and 018 pass them, and are decoded before sending; appSetting "SEAPI.Decode", default true.</summary>
        public bool Decode { get; set; }

        /// <summary>The same, for the Baidu JSON services; appSetting "SEAPI.IsTokenEncrypted", default true.</summary>
        public bool IsTokenEncrypted { get; set; }

        /// <summary>Which keyword query the Baidu V4 keyword service uses.</summary>
        public int TempOfKeyword { get; set; }

        /// <summary>When the Qihoo access token of this api key was created; DateTime.MinValue if never.</summary>
        public DateTime GetAccessTokenCreatedTime_Qihoo(string apiKey)
        {
            lock (_qihooTokenTimes)
            {
                DateTime t;
                return apiKey != null && _qihooTokenTimes.TryGetValue(apiKey, out t) ? t : DateTime.MinValue;
            }
        }

        public void SaveAccessTokenCreatedTime_Qihoo(string apiKey, DateTime time)
        {
            if (apiKey == null) return;
            lock (_qihooTokenTimes) { _qihooTokenTimes[apiKey] = time; }
        }

        private static bool ReadBool(string key, bool def)
        {
            bool b;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out b) ? b : def;
        }
    }

    /// <summary>
    /// The callers' token scheme: DES (CBC, key = IV) with a monthly key, the first 8 characters of
    /// Base64(MD5(seed + yyyyMM)). The seed is appSetting "SEAPI.DesKeySeed" ("SEMCLIENT" as in 018).
    /// </summary>
    public static class CryptoProvider
    {
        private static string Seed { get { return ConfigurationManager.AppSettings["SEAPI.DesKeySeed"] ?? "SEMCLIENT"; } }

        public static string DesKey(DateTime date)
        {
            byte[] b = Encoding.UTF8.GetBytes(Seed + date.ToString("yyyyMM"));
            return Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(b)).Substring(0, 8);
        }

        /// <summary>Decodes a token encoded this month; null when it cannot be decoded.</summary>
        public static string DesDecode(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            string key = DesKey(DateTime.Now);
            try
            {
                byte[] bKey = Encoding.ASCII.GetBytes(key);
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                using (CryptoStream cs = new CryptoStream(ms, new DESCryptoServiceProvider().CreateDecryptor(bKey, bKey), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                BaseService.log.Error("DesDecode failed", ex);
                return null;
            }
        }
    }

    public static class StringUtil
    {
        /// <summary>Full-width characters to half-width (full-width space to space).</summary>
        public static string ToDBC(this string input)
        {
            if (input == null) return null;
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288) c[i] = (char)32;
                else if (c[i] > 65280 && c[i] < 65375) c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
    }

    public static class CLFuncation
    {
        /// <summary>
        /// Region codes of the engines' V2 numbering to the suite's V1 numbering. The code table
        /// is not in the repository; codes pass through unchanged until it is supplied.
        /// </summary>
        public static string[] RegionV2ToV1(int[] regions)
        {
            if (regions == null) return null;
            return Array.ConvertAll(regions, r => r.ToString());
        }

        public static int[] RegionV1ToV2(string[] regions)
        {
            if (regions == null) return null;
            return Array.ConvertAll(regions, r => int.Parse(r));
        }
    }
}
