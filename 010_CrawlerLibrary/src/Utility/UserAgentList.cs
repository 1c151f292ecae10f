/*
 * Loads the user-agent strings embedded in the assembly as the resource
 * CrawlerLibrary.Utility.ualist.txt, one entry per line, decoded as GB2312.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.IO;
 

namespace CrawlerLibrary.Utility
{
    class UserAgentList
    {
        /// <summary>
        /// 获取ualist.txt中的UserAgent信息。
        /// </summary>
        /// <returns></returns> 
        public List<string> GetUaList()
        {
            // This is null when no resource has that name, and an empty list is then returned.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("CrawlerLibrary.Utility.ualist.txt");
            List<string> list = new List<string>();
            if (stream != null)
            {
                // Disposing the reader also closes the resource stream.
                using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("GB2312")))
                { 
                    string sLineInfo = null;
                    // Every line is kept as read, blank ones included, in file order.
                    while ((sLineInfo = sr.ReadLine()) != null)
                    {
                        list.Add(sLineInfo);
                    } 
                }
            }
            return list;
        }

        public UserAgentList()
        {
           
        }
    }
}
