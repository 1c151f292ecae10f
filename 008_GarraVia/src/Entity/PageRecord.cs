/*
 * Holds the state of one crawled results page in a mutable record: keyword, page number, search
 * engine, snapshot URL, local file, description, parsed and brand items, a Code and a Status
 * stage, plus shared message texts. Each property passes straight to its backing field with no
 * checks. A new record starts at Status.Crawl, Code 1, PageNo 0, with null keyword and item arrays
 * and empty strings.
 */
namespace GarraVia.Entity
{
    public class PageRecord
    {

        /// <summary>
        /// Fixed Chinese message texts for parse, rate-limit, timeout, connection, download and
        /// empty-page failures and for success, shared by all records.
        /// </summary>
        public static readonly string ParseError = "解析网页出错";
        public static readonly string SealedError = "访问过于频繁";
        public static readonly string OptTimeOut = "操作超时";
        public static readonly string ConnectionClosed = "基础连接已经关闭";
         public static readonly string RemoteConError="无法连接到远程服务器";
         public static readonly string downloadError = "下载网页失败";
         public static readonly string SuccessMsg="获取成功！";
         public static readonly string NoRemoteResultErr="未在指定时间内获取到服务器返回的结果！";
         public static readonly string HtmlNullError="抓取的网页为空";

        public int Code = 1;
        private RecordItem[] recordItems = null,brandItems=null;
        private string keyword = null;
        private int pageNo = 0;
        private SearchEngine se;
        private string snapshotUrl = string.Empty;
        private string localFilePath = string.Empty;
        private string description = string.Empty;
        private Status statusInfo = Status.Crawl;

        public RecordItem[]BrandItems { get { return brandItems; } set { brandItems=value; }}

        /// <summary>
        /// Crawl is 1, so Check is 2 and so on through ChineseAnalysisFail at 6; default(Status)
        /// would be 0, which names no member, so statusInfo is initialized to Crawl.
        /// </summary>
        public enum Status { Crawl = 1, Check, Parse, SaveToLocal, Done, ChineseAnalysisFail }

        public Status StatusInfo { get { return statusInfo; } set { statusInfo = value; } }

        public RecordItem[] RecordItems
        {
            get { return recordItems; }
            set { recordItems = value; }
        }

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        public SearchEngine Se
        {
            get { return se; }
            set { se = value; }
        }

        public string SnapshotUrl
        {
            get { return snapshotUrl; }
            set { snapshotUrl = value; }
        }

        public string LocalFilePath
        {
            get { return localFilePath; }
            set { localFilePath = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
