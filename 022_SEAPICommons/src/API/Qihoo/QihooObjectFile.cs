/*
 * Holds the fileId returned after an image upload to 360.
 */
namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360上传图片返回结果的类
    /// </summary>
    public class QihooObjectFile
    {
        public string fileId { get; set; }
    }
}
