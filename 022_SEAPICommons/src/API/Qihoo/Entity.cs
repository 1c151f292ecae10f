using System;
using System.Collections.Generic;

namespace SEAPICommons.API.qihoo
{
    #region 添加关键词

    /// <summary>
    /// 添加关键词结果返回实体
    /// </summary>
    public class QihooAddKeywordResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int errno { get; set; }

        /// <summary>
        /// 新增关键词id列表
        /// </summary>
        public List<Int64> keywordIdList { get; set; }

        /// <summary>
        /// 错误列表
        /// </summary>
        public List<QihooKeywordFailure> failures { get; set; }
    }

    /// <summary>
    /// 添加关键词失败信息
    /// </summary>
    public class QihooKeywordFailure
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 关键词id
        /// </summary>
        public long existId { get; set; }

        /// <summary>
        /// 错误原因
        /// </summary>
        public string message { get; set; }
    }
    #endregion
    #region 添加（更新）关键词

    /// <summary>
    /// 添加（更新）关键词实体
    /// </summary>
    public class QihooKeyword
    {
        /// <summary>
        /// 关键词所在的推广组id
        /// </summary>
        public Int64 groupId { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string word { get; set; }

        /// <summary>
        /// 关键词价格
        /// </summary>
        public Double price { get; set; }

        /// <summary>
        /// 目标URL
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// 目标移动端URL
        /// </summary>
        public string mobileUrl { get; set; }

        /// <summary>
        /// 匹配方式
        /// </summary>
        public string matchType { get; set; }

        /// <summary>
        /// 有效状态
        /// </summary>
        public string status { get; set; }
    }
    #endregion

    #region 更新关键词

    /// <summary>
    /// 更新关键词返回信息
    /// </summary>
    public class QihooUpdateKeywordResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int errno { get; set; }

        /// <summary>
        /// 更新的记录数
        /// </summary>
        public int affectedRecords { get; set; }

        /// <summary>
        /// 更新失败的关键词id
        /// </summary>
        public string failKeywordIds { get; set; }

        /// <summary>
        /// 错误列表
        /// </summary>
        public List<QihooFailureItem> failures { get; set; }
    }
    #endregion
    #region 删除关键词

    /// <summary>
    /// 删除关键词需要传的参数
    /// </summary>
    public class QihooKeywordIDList
    {

        /// <summary>
        /// 关键词ID列表
        /// </summary>
        public List<Int64> keywordIdList { get; set; }
    }
    #endregion
}
