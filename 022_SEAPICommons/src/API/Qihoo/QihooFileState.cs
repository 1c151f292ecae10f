/*
 * Holds a 360 file's status: whether it is generated, plus its path, MD5 and size, all as strings.
 */
namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360返回文件状态的实体类
    /// </summary>
    public class QihooFileState
    {
        public string isGenerated { get; set; }
        public string filePath { get; set; }
        public string fileMd5 { get; set; }
        public string fileSize { get; set; }
    }
}
