using System;
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 优化组对象
    /// </summary>
    [Serializable]
    public class OptimizingGroup
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public int cid = -1;

        /// <summary>
        /// 关键词ID
        /// </summary>
        public int uid = -1;

        /// <summary>
        /// 级别,1:单元级; 2 :计划级; 3:账户级
        /// </summary>
        public int lv = -1;

        /// <summary>
        /// 参数名称
        /// </summary>
        public string paramname = null;

        /// <summary>
        /// 参数取值
        /// </summary>
        public string paramvalue = null;

        /// <summary>
        /// 类型,1:关键词优化策略; 2:创意优化策略; 3:关键词锚点消费优化策略
        /// </summary>
        public int type = -1;

        /// <summary>
        /// 状态
        /// </summary>
        public int st = -1;

        /// <summary>
        /// 删除标志
        /// </summary>
        public int delflag = -1;

        /// <summary>
        /// 创建时间(long to string)
        /// </summary>
        public string createtime = null;
    }
}
