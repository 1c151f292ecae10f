using System;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// PVUA信息
    /// </summary>
    public class PvUAInfo
    {
        /// <summary>
        /// 客户id
        /// </summary>
        public int cid = -1;

        /// <summary>
        /// 设备类型1PC，2移动
        /// </summary>
        public int device = -1;

        /// <summary>
        /// 操作系统
        /// </summary>
        public string os = string.Empty;

        /// <summary>
        /// 浏览器
        /// </summary>
        public string browser = string.Empty;

        /// <summary>
        /// pv
        /// </summary>
        public int pv = -1;

        /// <summary>
        /// uv
        /// </summary>
        public int uv = -1;

        /// <summary>
        /// ip
        /// </summary>
        public int ip = -1;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startTime = DateTime.MinValue;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime endTime = DateTime.MinValue;
    }
}
