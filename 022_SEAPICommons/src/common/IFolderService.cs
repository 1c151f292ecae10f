using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// 关键词分组服务类接口
    /// </summary>
    public interface IFolderService
    {
        /// <summary>
        /// 新增分组
        /// </summary>
        /// <param name="folders"></param>
        /// <returns></returns>
        OperResult AddFolder(SEFolder[] folders);
        /// <summary>
        /// 更新分组
        /// </summary>
        /// <param name="folders"></param>
        /// <returns></returns>
        OperResult UpdateFolder(SEFolder[] folders);
        /// <summary>
        /// 获取分组
        /// </summary>
        /// <param name="folderIds"></param>
        /// <returns></returns>
        OperResult GetFolder(long[] folderIds);
        /// <summary>
        /// 获取分组
        /// </summary>
        /// <returns></returns>
        OperResult GetFolder();
        /// <summary>
        /// 获取监测词
        /// </summary>
        /// <param name="monitorIds"></param>
        /// <returns></returns>
        OperResult GetMonitorWordByMonitorId(long[] monitorIds);
        /// <summary>
        /// 获取监测词
        /// </summary>
        /// <param name="folderIds"></param>
        /// <returns></returns>
        OperResult GetMonitorWordByFolderId(long[] folderIds);
        /// <summary>
        /// 获取监测词
        /// </summary>
        /// <returns></returns>
        OperResult GetMonitorWordByFolderId();
        /// <summary>
        /// 获取监测词
        /// </summary>
        /// <param name="keywordIds"></param>
        /// <returns></returns>
        OperResult GetMonitorWordByKeywordId(long[] keywordIds);
        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="folderIds"></param>
        /// <returns></returns>
        OperResult DeleteFolder(long[] folderIds);
        /// <summary>
        /// 删除监测词
        /// </summary>
        /// <param name="monitorIds"></param>
        /// <returns></returns>
        OperResult DeleteMonitorWord(long[] monitorIds);
        /// <summary>
        /// 新增监测词
        /// </summary>
        /// <param name="monitors"></param>
        /// <returns></returns>
        OperResult AddMonitorWord(SEMonitor[] monitors);
    }

}
