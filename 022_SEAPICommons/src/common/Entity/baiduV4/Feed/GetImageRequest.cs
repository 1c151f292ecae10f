/*
 * Filters an image search by resolution, size, format and date, and pages the result with page and
 * pageSize. isCollected narrows the results further. resolution is an array of int arrays, one
 * inner array per entry.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    /// <summary>
    /// 万象图片类
    /// </summary>
    public class GetImageRequest
    {
        #region 新接口类型
        public int[][] resolution { get; set; }

        public int[] size { get; set; }

        public string[] format { get; set; }

        public string[] date { get; set; }
        public int page { get; set; }

        public int pageSize { get; set; }
        #endregion

        public int isCollected { get; set; }
    }
}
