namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// Error codes the crawlers put into a Failure_preview.
    /// </summary>
    public static class CustomCrawlCode
    {
        /// <summary>The Baidu cloud preview answered with a failure for the keyword.</summary>
        public const int BaiduCloudError = 1;
    }
}
