/*
 * Reads the per-account keyword quota from quotalimit.config in the current working directory,
 * falling back to 10000.
 */
using System;
using System.IO;

namespace NorraTor.RENTETIX
{
    /// <summary>
    /// 配置类
    /// </summary>
    class ConfigUtil
    {
        /// <summary>
        /// 获取账户下关键词数量限制的配置文件，默认10000
        /// </summary>
        public static int GetQuotaLimit()
        {
            int quota = 10000; //默认10000
            try
            {
                if (File.Exists("quotalimit.config"))
                {
                    using (TextReader read = new StreamReader("quotalimit.config"))
                    {
                        string strQuota = read.ReadToEnd();
                        int parsedQuota;
                        // int.TryParse accepts surrounding whitespace, so a file holding "5000"
                        // and a trailing newline yields 5000; any other text keeps 10000, and zero
                        // or negative numbers are returned as read.
                        if (int.TryParse(strQuota, out parsedQuota))
                            quota = parsedQuota;
                    }
                }
            }
            catch (Exception)
            {
                // An I/O error while opening or reading the file also yields the default.
                quota = 10000;
            }
            return quota;
        }
    }
}
