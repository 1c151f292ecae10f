using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NorraTor.Function
{
    /// <summary>
    /// Shared helpers of the client: media names, keyword/plan codes, text and URL checks,
    /// unpacking web-service results, files.
    /// </summary>
    public static partial class CLFunction
    {
        /// <summary>
        /// Media id to the name shown in sheets and logs: 1 百度, 2 谷歌, 3 搜狗, 10 360, 15 神马.
        /// </summary>
        public static string GetMediaName(int mediaId)
        {
            switch (mediaId)
            {
                case 1: return "百度";
                case 2: return "谷歌";
                case 3: return "搜狗";
                case 10: return "360";
                case 15: return "神马";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Reverse of GetMediaName; an unknown name gives 0.
        /// </summary>
        public static int GetMediaId(string mediaName)
        {
            switch ((mediaName ?? string.Empty).Trim())
            {
                case "百度": return 1;
                case "谷歌": return 2;
                case "搜狗": return 3;
                case "360": return 10;
                case "神马": return 15;
                default: return 0;
            }
        }

        /// <summary>
        /// Baidu status code of a plan (21-25), unit (31-33), keyword (40-50) or creative (51-57)
        /// to its text; other codes give an empty text.
        /// </summary>
        public static string GetAGStatusDes(int status)
        {
            switch (status)
            {
                case 21: return "有效";
                case 22: return "处在暂停时段";
                case 23: return "暂停推广";
                case 24: return "推广计划预算不足";
                case 25: return "账户预算不足";
                case 31: return "有效";
                case 32: return "暂停推广";
                case 33: return "推广计划暂停推广";
                case 40: return "有效-移动url审核中";
                case 41: return "有效";
                case 42: return "暂停推广";
                case 43: return "不宜推广";
                case 44: return "搜索无效";
                case 45: return "待激活";
                case 46: return "审核中";
                case 47: return "搜索量过低";
                case 48: return "部分无效";
                case 49: return "计算机搜索无效";
                case 50: return "移动搜索无效";
                case 51: return "有效";
                case 52: return "暂停推广";
                case 53: return "不宜推广";
                case 54: return "待激活";
                case 55: return "审核中";
                case 56: return "部分无效";
                case 57: return "有效-移动url审核中";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Device code: 0 PC, 1 移动, 2 全部, others 未知.
        /// </summary>
        public static string GetDeviceStr(int device)
        {
            switch (device)
            {
                case 0: return "PC";
                case 1: return "移动";
                case 2: return "全部";
                default: return "未知";
            }
        }

        /// <summary>
        /// Bid preference text of the plan sheet to its code: 计算机/PC 1, 移动 2; anything else 1.
        /// </summary>
        public static int TransToBidPriferCode(string bidPrefer)
        {
            string s = (bidPrefer ?? string.Empty).Trim().ToLower();
            if (s == "2" || s.Contains("移动") || s == "mobile")
            {
                return 2;
            }
            return 1;
        }

        /// <summary>
        /// AG match type (EXACT, PHRASE, BROAD and their Chinese names) to the code of
        /// FennoRix Keyword.MATCH_TYPE: 1 exact, 2 phrase, 3 broad; 0 when unknown.
        /// </summary>
        public static int GetAGMatchTypeCode(string matchType)
        {
            switch ((matchType ?? string.Empty).Trim().ToUpper())
            {
                case "EXACT":
                case "精确":
                    return 1;
                case "PHRASE":
                case "短语":
                case "普通短语":
                case "智能短语":
                case "PHRASE_INTELLIGENCE":
                    return 2;
                case "BROAD":
                case "广泛":
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// AG match type to its Chinese name, for media without their own translation.
        /// </summary>
        public static string TransAGMatchType(int mediaId, string agMatchType)
        {
            switch (GetAGMatchTypeCode(agMatchType))
            {
                case 1: return "精确";
                case 2: return "短语";
                case 3: return "广泛";
                default: return agMatchType;
            }
        }

        /// <summary>
        /// A new unique key starting with the given prefix.
        /// </summary>
        public static string GetKey(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Removes every string of specialList from the text.
        /// </summary>
        public static string RemoveSpecialChars(string[] specialList, string text)
        {
            if (string.IsNullOrEmpty(text) || specialList == null)
            {
                return text;
            }
            foreach (string special in specialList)
            {
                if (!string.IsNullOrEmpty(special))
                {
                    text = text.Replace(special, string.Empty);
                }
            }
            return text;
        }

        /// <summary>
        /// Splits one CSV line into fields: commas inside double quotes stay, a doubled quote
        /// inside quotes is one quote.
        /// </summary>
        public static string[] DevideCSVString(string line)
        {
            List<string> fields = new List<string>();
            if (line == null)
            {
                return fields.ToArray();
            }
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// Strips one pair of surrounding double quotes from each item.
        /// </summary>
        public static string[] TrimDoubleQuotationMarks(string[] items)
        {
            if (items == null)
            {
                return null;
            }
            string[] result = new string[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                string s = items[i];
                if (s != null && s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\""))
                {
                    s = s.Substring(1, s.Length - 2);
                }
                result[i] = s;
            }
            return result;
        }

        /// <summary>
        /// A price is a positive number with at most two decimals.
        /// </summary>
        public static bool CheckPrice(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return false;
            }
            price = price.Trim();
            if (!Regex.IsMatch(price, @"^\d+(\.\d{1,2})?$"))
            {
                return false;
            }
            double value;
            return double.TryParse(price, out value) && value > 0;
        }

        /// <summary>
        /// Reads a price; false when the text is not a valid price.
        /// </summary>
        public static bool GetPrice(string price, ref double value)
        {
            if (!CheckPrice(price))
            {
                return false;
            }
            value = double.Parse(price.Trim());
            return true;
        }

        /// <summary>
        /// Lets only digits and control keys into a text box (KeyPress handler).
        /// </summary>
        public static void CheckIntegerFormat(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// True when the text holds a Chinese character.
        /// </summary>
        public static bool CheckStringChineseUn(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"[\u4e00-\u9fa5]");
        }

        public static bool IsEmail(string email)
        {
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email.Trim(), @"^[\w\.\-+]+@[\w\-]+(\.[\w\-]+)+$");
        }

        /// <summary>
        /// True when the host is an IPv4 address, which only matches itself.
        /// </summary>
        public static bool IsHostNameYn(string hostName)
        {
            IPAddress ip;
            return !string.IsNullOrEmpty(hostName)
                && Regex.IsMatch(hostName, @"^\d{1,3}(\.\d{1,3}){3}$")
                && IPAddress.TryParse(hostName, out ip);
        }

        /// <summary>
        /// Host part of a URL (scheme, path and query removed); the port is kept only with
        /// withPort.
        /// </summary>
        public static string GetHostName(string url, bool withPort)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            string s = url.Trim();
            int scheme = s.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                s = s.Substring(scheme + 3);
            }
            int end = s.IndexOfAny(new char[] { '/', '?', '#', '\\' });
            if (end >= 0)
            {
                s = s.Substring(0, end);
            }
            int at = s.LastIndexOf('@');
            if (at >= 0)
            {
                s = s.Substring(at + 1);
            }
            if (!withPort)
            {
                int colon = s.IndexOf(':');
                if (colon >= 0)
                {
                    s = s.Substring(0, colon);
                }
            }
            return s;
        }

        public static bool CheckWebSite(string site, string domain)
        {
            return CheckWebSite(site, domain, false);
        }

        /// <summary>
        /// True when the site's URL lies under the domain: its host is the domain's host or a
        /// sub-domain of it, and when the domain names a path, the site's path starts with it
        /// (compared case-sensitively only with isUrlCaseSensitive).
        /// </summary>
        public static bool CheckWebSite(string site, string domain, bool isUrlCaseSensitive)
        {
            if (string.IsNullOrEmpty(site) || string.IsNullOrEmpty(domain))
            {
                return false;
            }
            string siteHost = GetHostName(site, false).ToLower();
            string domainHost = GetHostName(domain, false).ToLower();
            if (domainHost.StartsWith("www."))
            {
                domainHost = domainHost.Substring(4);
            }
            if (!(siteHost == domainHost || siteHost.EndsWith("." + domainHost)))
            {
                return false;
            }
            string domainPath = GetPath(domain);
            if (domainPath.Length == 0)
            {
                return true;
            }
            string sitePath = GetPath(site);
            StringComparison cmp = isUrlCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return sitePath.StartsWith(domainPath, cmp);
        }

        private static string GetPath(string url)
        {
            string s = url.Trim();
            int scheme = s.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                s = s.Substring(scheme + 3);
            }
            int slash = s.IndexOf('/');
            if (slash < 0)
            {
                return string.Empty;
            }
            string path = s.Substring(slash);
            return path == "/" ? string.Empty : path;
        }

        /// <summary>
        /// Requests the URL and returns its HTTP status code; -2 on a time-out, -1 on any other
        /// failure.
        /// </summary>
        public static int CheckURL(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = 10000;
                request.AllowAutoRedirect = true;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    return -2;
                }
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    return (int)response.StatusCode;
                }
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Appends a message to a log text box, from any thread.
        /// </summary>
        public static void OutputLog(TextBox textBox, string msg)
        {
            if (textBox == null)
            {
                return;
            }
            if (textBox.InvokeRequired)
            {
                textBox.Invoke(new Action<TextBox, string>(OutputLog), textBox, msg);
                return;
            }
            textBox.AppendText(msg);
        }

        /// <summary>
        /// Opens a file of a folder with the program the system associates with it.
        /// </summary>
        public static void OpenFile(string path, string fileName)
        {
            string full = Path.Combine(path.Replace('\\', Path.DirectorySeparatorChar), fileName);
            if (!File.Exists(full))
            {
                CLLog.Error("文件不存在：" + full);
                return;
            }
            Process.Start(full);
        }

        /// <summary>
        /// Extracts a zip file into a folder (created when absent); returns the extracted files.
        /// </summary>
        public static List<string> UnZip(string zipFile, string targetDir)
        {
            List<string> files = new List<string>();
            targetDir = targetDir.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(targetDir);
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        continue;
                    }
                    string dest = Path.Combine(targetDir, entry.FullName.Replace('\\', Path.DirectorySeparatorChar));
                    string dir = Path.GetDirectoryName(dest);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    entry.ExtractToFile(dest, true);
                    files.Add(dest);
                }
            }
            return files;
        }

        private static byte[] GUnzip(byte[] zipped)
        {
            using (MemoryStream input = new MemoryStream(zipped))
            using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Unpacks a web-service result: GZip over a BinaryFormatter graph (018's ZipOperator).
        /// </summary>
        public static object UnzipResult(byte[] zipResult)
        {
            if (zipResult == null)
            {
                return null;
            }
            using (MemoryStream memory = new MemoryStream(GUnzip(zipResult)))
            {
                return new BinaryFormatter().Deserialize(memory);
            }
        }

        /// <summary>
        /// Unpacks a web-service result: GZip over a protobuf-net message (018's getZipData).
        /// </summary>
        public static T UnzipProtoBuf<T>(byte[] zipResult)
        {
            using (MemoryStream memory = new MemoryStream(GUnzip(zipResult)))
            {
                return ProtoBuf.Serializer.Deserialize<T>(memory);
            }
        }
    }
}
