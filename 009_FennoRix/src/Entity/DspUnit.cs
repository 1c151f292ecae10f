using System;

namespace FennoRix.Entity
{
	 	 		[Serializable]
	public  class DspUnit
	{
        /// <summary>
        /// 单元自增序列ID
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
        /// 源单元ID
        /// </summary>
        public string seid;
        /// <summary>
        /// 单元计划ID
        /// </summary>
        public string src1;
        /// <summary>
        /// 单元ID
        /// </summary>
        public string src2;
        /// <summary>
        /// 单元名
        /// </summary>
        public string des2;
        /// <summary>
        /// 单元审核状态
        /// </summary>
        public int status;
        /// <summary>
        /// 单元启停状态 
        /// </summary>
        public int pause;
        /// <summary>
        /// 单元出价
        /// </summary>
        public double price;
        /// <summary>
        /// 单元定向类型
        /// </summary>
        public int type;
        /// <summary>
        /// 展现频控
        /// </summary>
        public int freq;
        /// <summary>
        /// 单元推广类型
        /// </summary>
        public int promotiontype;
        /// <summary>
        /// 单元媒体类型
        /// </summary>
        public int mediatype;
        /// <summary>
        /// APP标识
        /// </summary>
        public int appid;
        /// <summary>
        /// APP版本
        /// </summary>
        public int appversion;
        /// <summary>
        /// 单元创建时间
        /// </summary>
        public DateTime createtime;
        /// <summary>
        /// 单元更新时间
        /// </summary>
        public DateTime updatetime;

        /// <summary>
        /// price, freq and the type, app and media fields stay 0, so 0 doubles as not set. pause
        /// uses -1001 and status -1.
        /// </summary>
        public DspUnit()
        {
            this.id = -1;
            this.cid = -1;
            this.accid = -1;
            this.src1 = null;
            this.src2 = null;
            this.des2 = null;
            this.seid = null;
            this.pause = -1001;
            this.status = -1;
            this.createtime = DateTime.MinValue;
            this.updatetime = DateTime.MinValue;
        }
	}	 
}
