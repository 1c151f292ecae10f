using System;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// URL信息
    /// </summary>
    public class PvPageDataRes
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
        /// URL
        /// </summary>
        public string page;

        /// <summary>
        /// 设备类型1PC，2移动
        /// </summary>
        public int device;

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
        /// 跳出率
        /// </summary>
        public double bouncerate;

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime dateline;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime startDiff;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime endDiff;

        /// <summary>
        /// UV平均浏览页面数量
        /// </summary>
        public double avgpv;

        /// <summary>
        /// 入口页
        /// </summary>
        public int entryvisit;

        /// <summary>
        /// 图片数量
        /// </summary>
        public int pagenum;

        /// <summary>
        /// 跳出次数
        /// </summary>
        public int bounce;

        /// <summary>
        /// pv贡献
        /// </summary>
        public double pvRatio;

        /// <summary>
        /// 停留时长
        /// </summary>
        public double avgduration;

        /// <summary>
        /// 用户每次访问时间
        /// </summary>
        public double duration;

        /// <summary>
        /// 变化趋势
        /// </summary>
        public bool key;

        /// <summary>
        /// URL 
        /// </summary>
        public string alias;

        /// <summary>
        /// device defaults to 2 (mobile), unlike PvDomainDataRes, which uses -1. cid -1 means not
        /// set. All three dates start at MinValue.Date, and the counts start at 0.
        /// </summary>
        public PvPageDataRes()
        {
            cid = -1;
            domain = string.Empty;
            page = string.Empty;
            device = 2;
            pv = 0;
            uv = 0;
            ip = 0;
            bouncerate = 0;
            dateline = DateTime.MinValue.Date;
            startDiff = DateTime.MinValue.Date;
            endDiff = DateTime.MinValue.Date;
            avgpv = 0;
            entryvisit = 0;
            pagenum = 0;
            bounce = 0;
            pvRatio = 0;
            avgduration = 0;
            duration = 0;
            key = false;
            alias = string.Empty;
        }
    }
}
