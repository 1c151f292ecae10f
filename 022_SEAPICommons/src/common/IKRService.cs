using SEAPICommons.common;

namespace SEAPICommons.common
{
    /// <summary>
    /// 关键词推广服务类接口
    /// </summary>
    public interface IKRService
    {
        /// <summary>
        /// 根据种子词获取关键词信息 同步返回
        /// </summary>
        /// <param name="seedWord">种子词</param>
        /// <param name="seedFilter"></param>
        /// <returns></returns>
        SEKRResult[] GetKRByseedWord(string seedWord, SESeedFilter seedFilter);
        /// <summary>
        /// 根据种子词获取关键词报告文件Id 异步返回
        /// </summary> 
        /// <returns></returns>
        string GetKRFileIdbySeedWord(string[] seedWords, SESeedFilter seedFilter);
        /// <summary>
        /// 根据报告文件Id获取关键词报告文件生成状态
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="isGenerated"></param>
        OperResult GetKRFileState(string krFileId, out int isGenerated);
        /// <summary>
        /// 根据报告文件Id获取关键词报告文件的下载URL
        /// </summary>
        /// <param name="krFileId"></param>
        /// <param name="filePath"></param>
        OperResult GetKRFilePath(string krFileId, out string filePath);
        /// <summary>
        /// 获取关键词推广请求的配额信息
        /// </summary>
        /// <param name="total">获取本日分配的信息推广配额</param>
        /// <param name="remain">获取本日剩余的信息推广配额</param>
        OperResult GetKRQuota(out long total, out long remain);
    }
}
