/*
 * Defines the envelope and body types for tabs calls and for their async task flow. Three
 * envelopes share one shape: a header plus a body whose data array holds a different payload,
 * namely bid task results, async task results or tabs entries. The async types describe three
 * things: a task lookup by task id and limit; a task reply with per-item old and new values plus a
 * summary of counts and progress; and a word update request built from a checkAll flag, a
 * condition of field filters and ids, one price item, and lower and upper limits. Every member is
 * a plain stored value.
 */
using System;
using System.Xml.Serialization;
using BaiduAPIV3.KRServiceV3;
using SEAPICommons.common.Entity.baidu;

namespace SEAPICommons.common.Entity.baiduV4
{
    /// <summary>
    /// 修改自上接口调用返回结果
    /// </summary>
    #region BaiduV4JsonTabsBid

    public class BaiduV4JsonTabsBid
    {
        /// <summary>
        /// 响应头信息
        /// </summary>
        private ResHeader _header;
        /// <summary>
        /// 响应体信息
        /// </summary>
        private BodyTabsBid _body;
        /// <summary>
        /// 响应头信息
        /// </summary>
        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// 响应体信息
        /// </summary>
        public BodyTabsBid Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    /// <summary>
    /// data is an array of TBidTaskResult, and each of those holds its own dataList array. A single
    /// record therefore sits two arrays deep, as Body.data[i].dataList[j].
    /// </summary>
    public class BodyTabsBid
    {
        /// <summary>
        /// 查询词信息
        /// </summary>
        public TBidTaskResult[] data { get; set; }
    }
    #endregion

    #region BaiduV4JsonTabs

    /// <summary>
    /// Uses the same header and body split as BaiduV4JsonTabsBid, but the body carries async task
    /// results instead of bid records.
    /// </summary>
    public class BaiduV4JsonTabsBidResult
    {
        /// <summary>
        /// 响应头信息
        /// </summary>
        private ResHeader _header;
        /// <summary>
        /// 响应体信息
        /// </summary>
        private BodyTabsBidResult _body;
        /// <summary>
        /// 响应头信息
        /// </summary>
        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// 响应体信息
        /// </summary>
        public BodyTabsBidResult Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }
    /// <summary>
    /// TABS消息体
    /// </summary>
    public class BodyTabsBidResult
    {
        /// <summary>
        /// 查询词信息
        /// </summary>
        public AsyncTabsBidResult[] data { get; set; }
    }

    #region 异步接口传入参数

    /// <summary>
    /// 异步查询任务队列详细信息
    /// </summary>
    public class AsyncGetTaskDataRequest
    {
        /// <summary>
        /// taskId is a long here, while TBidTaskResult keeps its taskId as a string. A value taken
        /// from there must be parsed first, for example "1001" to 1001.
        /// </summary>
        public long taskId
        {
            get;
            set;
        }

        public int[] limit
        {
            get;
            set;
        }
    }
    #endregion

    #region AsyncTabsBidResult

    /// <summary>
    /// TABS消息体
    /// </summary>
    public class AsyncTabsBidResult
    {
        /// <summary>
        /// 查询词信息
        /// </summary>
        public taskDealWordInfo[] taskdetaillist { get; set; }

        /// <summary>
        /// taskinfo is a single object while taskdetaillist is an array, and both start null.
        /// </summary>
        public taskInfo taskinfo { get; set; }
    }
    #endregion
    /// <summary>
    /// oldValue and newValue are strings, so any numeric value carried in them has to be parsed
    /// before comparing or doing arithmetic.
    /// </summary>
    public class taskDealWordInfo
    {
        public long id
        {
            get; set;
        }
        public long taskId
        {
            get; set;
        }
        public string newValue
        {
            get; set;
        }
        public string mtlName
        {
            get; set;
        }
        public int status
        { get; set; }
        public string oldValue
        {
            get; set;
        }
        public long mtlId
        {
            get; set;
        }
    }
    public class taskInfo
    {
        public long taskId
        {
            get; set;
        }
        public double processRate
        {
            get; set;
        }
        public DateTime createTime
        {
            get; set;
        }
        public int status
        {
            get; set;
        }
        /// <summary>
        /// These counts are separate ints. Nothing here keeps successDealedCount plus
        /// failDealedCount equal to totalDealedCount, or within totalCount.
        /// </summary>
        public int totalDealedCount
        {
            get; set;
        }
        public string optType
        {
            get; set;
        }
        public long id
        {
            get; set;
        }
        public string optName
        {
            get; set;
        }
        public int totalCount
        {
            get; set;
        }
        public int levelIdType
        {
            get; set;
        }
        public int failDealedCount
        {
            get; set;
        }
        public int successDealedCount
        {
            get; set;
        }
    }

    #region BaiduV4JsonTabsModify            
    /// <summary>
    /// Baidu异步TABS
    /// </summary>

    #region AsyncUpdateWordRequest      异步接口传入信息体

    public class AsyncUpdateWordRequest
    {
        /// <summary>
        /// checkAll and checkAllCondition are stored as set. Nothing here requires a condition when
        /// checkAll is true.
        /// </summary>
        public bool checkAll
        {
            set; get;
        }
        public checkcondition checkAllCondition
        {
            set; get;
        }
        /// <summary>
        /// items holds a single item, not an array, and that item's price is a string.
        /// </summary>
        public item items
        {
            set; get;
        }
        public itemhelper itemsHelper
        {
            set; get;
        }
    }
    public class itemhelper
    {
        /// <summary>
        /// Both limits are doubles, and nothing checks that lowerLimit is no greater than
        /// upperLimit.
        /// </summary>
        public double lowerLimit
        {
            set; get;
        }
        public double upperLimit
        {
            set; get;
        }
    }
    public class item
    {
        public string price
        {
            set; get;
        }
    }
    public class checkcondition
    {
        /// <summary>
        /// Each ConditionFilter names a field and an op as strings, with int values. fieldFilters,
        /// ids and values all start null.
        /// </summary>
        public ConditionFilter[] fieldFilters
        {
            set; get;
        }
        public long[] ids
        { set; get; }
        public int idType
        {
            get; set;
        }
        public long userId
        {
            get; set;
        }
    }
    public class ConditionFilter
    {
        public string field
        {
            set; get;
        }
        public string op
        {
            set; get;
        }
        public int[] values
        {
            get; set;
        }
    }
    #endregion
    /// <summary>
    /// 查询节点
    /// </summary>
    public class AsyncUpdateWordResponse
    {
        /// <summary>
        /// 响应体信息
        /// </summary>
        public SEAPICommons.common.Entity.baiduV4.KeywordService.KeywordTypeV4[] dataList { get; set; }
        /// <summary>
        /// 查询是否是异步调用
        /// </summary>
        public bool isAsyncTask { get; set; }
        /// <summary>
        /// 查询taskId
        /// </summary>
        public long taskId { get; set; }
    }
    #endregion

    #endregion

    #region BaiduV4JsonTabs

    /// <summary>
    /// 2014-12-03增加百度TABS返回结果
    /// </summary>
    public class BaiduV4JsonTabs
    {
        /// <summary>
        /// 响应头信息
        /// </summary>
        private ResHeader _header;
        /// <summary>
        /// 响应体信息
        /// </summary>
        private BodyTabs _body;
        /// <summary>
        /// 响应头信息
        /// </summary>
        public ResHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// 响应体信息
        /// </summary>
        public BodyTabs Body
        {
            // The BodyTabs type returned here is the only body in this file whose data array
            // carries an XmlElement attribute. With XmlSerializer, that attribute writes each
            // entry as a repeated data element with no wrapping element, and Order 0 places those
            // elements first in sequence.
            get { return _body; }
            set { _body = value; }
        }
    }
    /// <summary>
    /// TABS消息体
    /// </summary>
    public class BodyTabs
    {
        /// <summary>
        /// 查询词信息
        /// </summary>
        [XmlElement("data", Order = 0)]
        public SETabs[] data { get; set; }
    }
    #endregion
}
