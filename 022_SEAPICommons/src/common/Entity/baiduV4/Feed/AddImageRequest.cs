/*
 * Wraps the images for one upload call, each a FeedUploadImageType holding content and desc.
 */
using System.Xml.Serialization;
namespace SEAPICommons.common.Entity.baiduV4.Feed
{
    public class AddImageRequest
    {
        public FeedUploadImageType[] images { get; set; }
    }
}
