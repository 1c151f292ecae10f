using System.Collections.Generic;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.common
{
    /// <summary>
    /// 创意服务类接口
    /// </summary>
    public interface ICreativeService
    {
        /// <summary>
        /// 推广组Id与推广计划Id字典
        /// </summary>
        Dictionary<long, long> UnitMap { get; set; }
        /// <summary>
        /// 创意标题或（标题+第一描述行）与Id字典
        /// </summary>
        Dictionary<string, long> CreativeMap { get; set; }
        /// <summary>
        /// 清除缓存
        /// </summary>
        void ClearCache();
        /// <summary>
        /// 根据Id获取创意
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type">0，创意Id</param>
        /// <returns></returns>
        SECreative[] GetCreativeById(long[] id, int type);
        /// <summary>
        /// 根据Id获取创意
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type">0，创意Id</param>
        /// <returns></returns>
        SECreative[] GetCreativeByIdV1(long[] id, int type);
        /// <summary>
        /// 根据创意Id数组,获取信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        SECreative[] GetCreativeByCreativeId(long[] ids);
        /// <summary>
        /// 根据推广组Id获得创意信息
        /// </summary>
        /// <param name="id">推广组Id</param>
        /// <returns>如果存在返回对应的Creative原生对象，否则为null</returns>
        SECreative[] GetCreativeByAdgroupId(long id);
        /// <summary>
        /// 根据推广组Id获得所有该推广组下的创意Id
        /// </summary>
        /// <param name="id">推广组Id</param>
        /// <returns></returns>
        long[] GetCreativeIdByAdgroupId(long id);
        /// <summary>
        /// 添加创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns>如果存在返回false并且输出错误信息</returns>
        OperResult AddCreative(SECreative creative);
        /// <summary>
        /// 批量添加创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns>如果存在返回false并且输出错误信息</returns>
        OperResult AddCreative(SECreative[] creatives);
        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="creative"></param>
        /// <returns></returns>
        OperResult UpdateCreative(SECreative creative);
        /// <summary>
        /// 批量更新创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        OperResult UpdateCreative(SECreative[] creatives);
        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        OperResult DeleteCreative(SECreative[] creatives);
        /// <summary>
        /// 根据推广组Id和标题获得创意Id
        /// </summary>
        /// <param name="unitId">推广组Id</param>
        /// <param name="title">标题</param>
        /// <returns>如果不存在返回0</returns>
        long GetCreativeIdByTitle(long unitId, string title);
        /// <summary>
        /// 根据标题和描述1获取创意ID
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="title"></param>
        /// <param name="description1"></param>
        /// <returns></returns>
        long GetCreativeIdByTitleAndDes1(long unitId, string title, string description1);
        /// <summary>
        ///  复制创意，并且将创意关联到目的推广组下
        /// </summary>
        /// <param name="unitID">指定的推广组id</param>
        /// <param name="creativeID">需要复制的创意id数组</param>
        /// <returns></returns>
        OperResult CopyCreative(long[] unitID, long[] creativeID);
        /// <summary>
        ///  根据旧创意id数组和新创意id，实现创意的替换，更改创意所指向的推广组
        /// </summary>
        /// <param name="creativeIDs">被替换的旧创意id数组</param>
        /// <param name="creativeID">替换后的新创意id</param>
        /// <returns></returns>
        OperResult ReplaceCreative(long[] creativeIDs, long creativeID);
        /// <summary>
        /// 用于创意状态变更，在惊喜度工具中调用
        /// </summary>
        /// <param name="seStatusType">SE接口状态</param>
        /// <returns></returns>
        OperResult setCreativeStatus(SEStatus[] seStatusType);
        /// <summary>
        /// AG API V2 Update UpadateCreative
        /// </summary>
        /// <param name="creatives"></param>
        /// <returns></returns>
        OperResult UpdateCreativeV2(SECreative[] creatives);
        /// <summary>
        /// AG API V2 Update GetCreativeById
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        OperResult GetCreativeByIdV2(long[] ids, int idType);
    }
}
