/*
 * One image to upload, held as a content string and a desc; AddImageRequest holds an array of
 * these.
 */
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class FeedUploadImageType
    {
        public string content { get; set; }

        public string desc { get; set; }
    }
}
