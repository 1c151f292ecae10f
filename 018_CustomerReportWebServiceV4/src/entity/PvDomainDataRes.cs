using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 域名信息
    /// </summary>
    public class PvDomainDataRes
    {
        /// <summary>
        /// 客户id
        /// </summary>
        public int cid;

        /// <summary>
        /// 域名
        /// </summary>
        public string domain;

        /// <summary>
        /// 设备类型1PC，2移动
        /// </summary>
        public int device;

        /// <summary>
        /// 域名层级1一级域名，2二级域名
        /// </summary>
        public int level;

        /// <summary>
        /// pv
        /// </summary>
        public int pv;

        /// <summary>
        /// uv
        /// </summary>
        public int uv;

        /// <summary>
        /// ip
        /// </summary>
        public int ip;

        /// <summary>
        /// 入口页
        /// </summary>
        public int entryvisit;

        /// <summary>
        /// 新访客数
        /// </summary>
        public int nuv;

        /// <summary>
        /// 跳出率
        /// </summary>
        public double bouncerate;

        /// <summary>
        /// UV平均浏览页面数量
        /// </summary>
        public double avgpv;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startDiff;  //大于等于startDiff；

        /// <summary>
        /// 开始结束时间
        /// </summary>
        public DateTime endDiff;    //小于endDiff；

        /// <summary>
        /// 访问量，用户访问一个URL,跳出次数加1
        /// </summary>
        public int bounce;

        /// <summary>
        /// 总访问时长除以访问量
        /// </summary>
        public double avgduration;
        
        /// <summary>
        /// 用户每次访问时间
        /// </summary>
        public double duration;

        /// <summary>
        /// 一级域名下的URL数量
        /// </summary>
        public int pagenum;

        /// <summary>
        /// -1 in cid, device and level means not set. All counts start at 0 and both dates at
        /// DateTime.MinValue.Date. The range is meant to be startDiff inclusive and endDiff
        /// exclusive, so a record left with both dates at MinValue covers an empty range.
        /// </summary>
        public PvDomainDataRes()
        {
            cid = -1;
            domain = string.Empty;
            device = -1;
            level = -1;
            pv = 0;
            uv = 0;
            ip = 0;
            entryvisit = 0;
            nuv = 0;
            bouncerate = 0;
            avgpv = 0;
            startDiff = DateTime.MinValue.Date;
            endDiff = DateTime.MinValue.Date;
            bounce = 0;
            avgduration = 0;
            duration = 0;
            pagenum = 0;
        }
    }
}
