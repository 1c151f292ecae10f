using System.Collections.Generic;

namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Every method returns 0 on success and any other value on failure; the ref message carries
    /// the error text for the caller to show.
    /// </summary>
    public interface IDeeplinkDownloader
    {
        /// <summary>
        /// 通过deeplink下载指定所有关键词数据
        /// </summary>
        /// <param name="accname">账户名</param>
        /// <param name="unitIds">推广组ID</param>
        /// <param name="agapi">API实例</param>
        /// <param name="message">错误信息</param>
        /// <returns>0 成功 其他:失败</returns>
        int downloadKWByUnitIDs(string accname, List<long> unitIds, NorraTor.RENTETIX.AGAPI agapi, ref string message);

        /// <summary>
        /// 通过deeplink下载指定推广组下所有创意数据
        /// </summary>
        /// <param name="accname">账户名</param>
        /// <param name="unitIds">推广组ID</param>
        /// <param name="agapi">API实例</param>
        /// <param name="message">错误信息</param>
        /// <returns>0 成功 其他:失败</returns>
        int downloadCRByUnitIDs(string accname, List<long> unitIds, NorraTor.RENTETIX.AGAPI agapi, ref string message);

        /// <summary>
        /// 通过deeplink下载指定关键词数据
        /// </summary>
        /// <param name="accname">账户名</param>
        /// <param name="kwIds">关键词ID</param>
        /// <param name="agapi">API实例</param>
        /// <param name="message">错误信息</param>
        /// <returns>0 成功 其他:失败</returns>
        int downloadKWByKwIDs(string accname, List<long> kwIds, NorraTor.RENTETIX.AGAPI agapi, ref string message);

        /// <summary>
        /// 通过deeplink下载指定创意数据
        /// </summary>
        /// <param name="accname">账户名</param>
        /// <param name="crIds">创意ID</param>
        /// <param name="agapi">API实例</param>
        /// <param name="message">错误信息</param>
        /// <returns>0 成功 其他:失败</returns>
        int downloadCRByCrIDs(string accname, List<long> crIds, NorraTor.RENTETIX.AGAPI agapi, ref string message);

        /// <summary>
        /// 通过deeplink下载指定账户数据
        /// </summary>
        /// <param name="accIDDic">(账户名,账户Id列表)的字典</param>
        /// <returns>0 成功 其他:失败</returns>
        int DownloadData(Dictionary<string, List<long>> accIDDic);
    }
}
