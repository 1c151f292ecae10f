/*
 * Paging data for GetImageResponse: the current page and pageSize, plus totalNumber and totalPage
 * counts.
 */
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class PageInfo
    {
        public int page { get; set; }

        public int pageSize { get; set; }

        public int totalNumber { get; set; }

        public int totalPage { get; set; }
    }
}
