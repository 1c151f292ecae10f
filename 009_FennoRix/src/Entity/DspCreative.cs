using System;

using FennoRix.Util;

namespace FennoRix.Entity
{
	 	 		[Serializable]
	public  class DspCreative
	{
        /// <summary>
        /// 创意自增序列ID
        /// </summary>
        public int id;
        /// <summary>
        /// 客户ID
        /// </summary>
        public int cid;
        /// <summary>
        /// 账户ID
        /// </summary>
        public int accid;
        /// <summary>
        /// 日志跟踪ID
        /// </summary>
        public int uid;
        /// <summary>
        /// 创意推广计划ID
        /// </summary>
        public string src1;
        /// <summary>
        /// 创意推广单元ID
        /// </summary>
        public string src2;
        /// <summary>
        /// 创意ID
        /// </summary>
        public string src3;
        /// <summary>
        /// 创意推广计划名称
        /// </summary>
        public string des1;
        /// <summary>
        /// 创意推广单元名称
        /// </summary>
        public string des2;
        /// <summary>
        /// 创意名
        /// </summary>
        public string des3;
        /// <summary>
        /// 描述
        /// </summary>
        public string des4;
        /// <summary>
        /// 描述2
        /// </summary>
        public string des5;
        /// <summary>
        /// 源创意ID
        /// </summary>
        public string seid;
        /// <summary>
        /// 若设置，则会使用此字段替换创意默认的域名
        /// </summary>
        public string displayurl;
        /// <summary>
        /// 点击跳转链接
        /// </summary>
        public string destinationurl;
        /// <summary>
        /// 点击跳转链接(移动设备优先)
        /// </summary>
        public string appdisplayurl;
        /// <summary>
        /// 若设置，则会使用此字段替换创意默认的域名
        /// </summary>
        public string appdestinationurl;
        /// <summary>
        /// 监测链接
        /// </summary>
        public string trackingurl;
        /// <summary>
        /// 移动设备监测链接
        /// </summary>
        public string mtrackingurl;
        /// <summary>
        /// 创意启停状态
        /// </summary>
        public int pause;
        /// <summary>
        /// 创意状态
        /// </summary>
        public int status;
        /// <summary>
        /// 终端类型
        /// </summary>
        public int devicetype;
        /// <summary>
        /// 创意物料类型	1,2,3,4
        /// </summary>
        public int type;
        /// <summary>
        /// 图片链接(type为2,3时为必须参数)
        /// </summary>
        public string imageurl;
        /// <summary>
        /// 图片宽度（type为2,3时为必须参数）
        /// </summary>
        public int width;
        /// <summary>
        /// 图片高度(type为2,3时为必须参数)
        /// </summary>
        public int height;
        /// <summary>
        /// 应用唤醒协议 
        /// </summary>
        public string appwakeupschema;
        /// <summary>
        /// 备用受众地址
        /// </summary>
        public string fallbackurl;
        /// <summary>
        /// 备用受众动作类型	0-受众域名访问 1-应用市场/下载，2-深度链接
        /// </summary>
        public int fallbacktype;
        /// <summary>
        /// 素材标记类型 1-其他媒体，2-恶意素材，3-关键词广告
        /// </summary>
        public string materialtype;
        /// <summary>
        /// 创意创建时间
        /// </summary>
        public DateTime createtime;
        /// <summary>
        /// 创意更新时间
        /// </summary>
        public DateTime updatetime;
        /// <summary>
        /// [内部方法使用]
        /// 前台创意ID
        /// </summary>
        public string tid;

        /// <summary>
        /// The url parameter is stored as destinationurl. src3 is ignored and replaced by
        /// GenSrc(cid, des3). The other URL, image and type fields stay at their runtime defaults.
        /// </summary>
        public DspCreative(
            int cid,
            int accid,
            int uid,
            string seid,
            string src1,
            string src2,
            string src3,
            string des1,
            string des2,
            string des3,
            string url,
            int pause,
            int status,
            DateTime createtime,
            DateTime updatetime
            )
        {
            this.cid = cid;
            this.accid = accid;
            this.uid = uid;
            this.seid = seid;
            this.src1 = src1;
            this.src2 = src2;
            // The same derivation as GdtCreative, so one cid and creative name gives the same ID
            // in both networks.
            this.src3 = Utility.GenSrc(cid, des3);
            this.des1 = des1;
            this.des2 = des2;
            this.des3 = des3;
            this.destinationurl = url;
            this.pause = pause;
            this.status = status;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }

        /// <summary>
        /// pause starts at -1001 and status at -1 as unset markers. devicetype, type, width and
        /// height stay 0.
        /// </summary>
        public DspCreative()
        {
            this.id = -1;
            this.cid = -1;
            this.accid = -1;
            this.uid = -1;
            this.seid = null;
            this.src1 = null;
            this.src2 = null;
            this.src3 = null;

            this.des1 = null;
            this.des2 = null;
            this.des3 = null;

            this.pause = -1001;
            this.status = -1;
            this.createtime = DateTime.Now;
            this.updatetime = DateTime.Now;
        }
    }	 
}
