namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// Holds the failure details of a preview: an error code, the content, a message and the
    /// position where it failed.
    /// </summary>
    class Failure_preview
    {
        /// <summary>
        /// 预览失败时返回错误码1
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 预览失败，返回null
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 预览失败时返回错误信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 预览失败时返回错误位置
        /// </summary>
        public string Position { get; set; }
    }
}
