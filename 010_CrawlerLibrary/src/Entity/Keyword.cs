namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// A keyword to crawl: its text, the engine and the proxy to fetch through (null: none).
    /// </summary>
    public class Keyword
    {
        public string KwName { get; set; }

        public ProxySetting MyProxy { get; set; }

        public SE_TYPE SeType { get; set; }
    }
}
