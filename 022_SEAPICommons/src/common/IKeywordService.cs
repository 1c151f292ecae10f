using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// 关键词服务类接口
    /// </summary>
    public interface IKeywordService
    {
        /// <summary>
        /// 准备好的缓存，推广组Id与推广计划Id
        /// </summary>
        Dictionary<long, long> UnitMap { get; set; }
        /// <summary>
        /// 准备好的缓存，关键词与推广组Id
        /// </summary>
        Dictionary<string, long> KeywordMap { get; set; }
        /// <summary>
        /// 清除缓存
        /// </summary>
        void ClearCache();
        /// <summary>
        /// 根据关键词Id获取关键词
        /// </summary>
        /// <param name="id">关键词id</param>
        /// <returns></returns>
        SEKeyword[] GetKeywordById(long[] id); 
        /// <summary>
        /// 根据推广组获得关键词信息
        /// </summary>
        /// <param name="unitId">推广组Id</param>
        /// <returns>如果存在返回对应的Keyword原生对象，否则为null</returns>
        SEKeyword[] GetKeywordByUnit(long unitId);
        /// <summary>
        /// 根据推广组Id获得所有该推广组下的关键词Id
        /// </summary>
        /// <param name="unitId">推广组Id</param>
        /// <returns></returns>
        long[] GetKeywordIdByUnit(long unitId);
        /// <summary>
        /// 新增关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        OperResult AddKeyword(SEKeyword keyword);
        /// <summary>
        /// 批量新增关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        OperResult AddKeyword(SEKeyword[] keyword);
        /// <summary>
        /// 批量新增关键词 - 支持返回关键词ID以及否定关键词
        /// </summary>
        /// <param name="keywords"></param>
        /// <returns></returns>
        OperResult AddKeywordV2(SEKeyword[] keywords);
        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        OperResult UpdateKeyword(SEKeyword keyword);
        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        OperResult UpdateKeyword(SEKeyword[] keyword);
        /// <summary>
        /// 删除关键词
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        OperResult DeleteKeyword(SEKeyword[] keyword);
        /// <summary>
        /// 根据推广组Id和关键词名获得关键词Id
        /// </summary>
        /// <param name="unitId">推广组Id</param>
        /// <param name="keywordName">关键词名</param>
        /// <returns>如果不存在返回0</returns>
        long GetKeywordIdByName(long unitId, string keywordName);
        /// <summary>
        /// 查询创意或关键词的审核状态
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        SEKeyword[] GetKeywordStatusByIds(long[] ids);
        /// <summary>
        /// 根据IDs获取字段
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        SEKeyword[] GetKeywordByIds(long[] ids, int type);
        /// <summary>
        /// 根据IDs获取字段,使用新API(v2)
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        SEKeyword[] GetKeywordByIdsV2(long[] ids, int type);
        /// <summary>
        /// 根据IDs获取字段,使用新API(v3),获取otherDestinationUrl字段
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        OperResult GetKeywordByIdsV3(long[] ids, int type);
        /// <summary>
        /// 根据keyword ids数组、group id数组、plan id数组查询关键字详细信息
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        OperResult GetKeywordByIdsV4(long[] ids, int type);
    }
}
