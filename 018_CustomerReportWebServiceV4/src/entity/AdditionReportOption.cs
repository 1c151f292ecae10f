using System;
using System.Collections.Generic;
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 移动渠道报表查询参数
    /// </summary>
    public class AdditionReportOption
    {
        /// <summary>
        /// 渠道类型
        /// </summary>
        public enum StatType { Unknown, App, Phone, Subchain ,  };

        /// <summary>
        /// 渠道类型
        /// </summary>
        public StatType Type { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// 客户id
        /// </summary>
        public List<Int32> Accounts { get; set; }
    }
}
