namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// One brand advertisement. The crawler fills in IsLeft and Position as 1, and Url is reduced
    /// to its first whitespace-separated token.
    /// </summary>
    public class BrandLink
    {
        /// <summary>
        /// 是否左侧品牌推广
        /// </summary>
        public int IsLeft { get; set; }

        /// <summary>
        /// 位置顺序
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// 网站名（主域名）
        /// </summary>
        public string WebName { get; set; }

        /// <summary>
        /// 网址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 摘要信息
        /// </summary>
        public string Idea { get; set; }
    }
}
