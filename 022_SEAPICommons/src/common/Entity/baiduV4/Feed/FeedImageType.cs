/*
 * Describes one stored image by imageId, url, width, height, size, format, date, desc, signature
 * and source. isCollected is held as an int rather than a bool, so any int value passes through
 * unchanged.
 */
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    /// <summary>
    /// 万象图片类
    /// </summary>
    public class FeedImageType
    {
        public string imageId { get; set; }

        public string url { get; set; }

        public int width { get; set; }

        public int height { get; set; }

        public int size { get; set; }

        public string format { get; set; }

        public string date { get; set; }

        public string desc { get; set; }


        public string signature { get; set; }


        public int source { get; set; }

        #region "增加是否收藏"
        public int isCollected { get; set; }
        #endregion
    }
}
