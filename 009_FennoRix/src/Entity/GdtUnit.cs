using System;

namespace FennoRix.Entity
{
	 	 		[Serializable]
	public  class GdtUnit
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
        /// 单位编码
        /// </summary>
        public string product_refs_id;

        /// <summary>
        /// 单元计划营销场景	站内推广传AD_WECHAT_OFFICIALACCOUNTS
        /// </summary>
        public string product_type;

        /// <summary>
        /// 推广目标可见性	list.enum.string：
        /// 15要素到程序上进行枚举
        /// </summary>
        public string site_set;

        /// <summary>
        /// [定向控制块]
        /// 推广目标地域受众 	
        /// 格式：（省：直辖市：市：区）--》list.int.2
        /// (0,0,11,0)
        /// </summary>
        public string targeting;

        /// <summary>
        /// 优化目标
        /// </summary>
        public string optimization_goal;

        /// <summary>
        /// 计费方式
        /// </summary>
        public string billing_event;

        /// <summary>
        /// 单元出价
        /// </summary> 
        public double bid_amount;

        /// <summary>
        /// 单元日预算
        /// </summary> 
        public double daily_budget;

        /// <summary>
        /// 单元状态
        /// </summary> 
        public int status;

        /// <summary>
        /// 单元启停状态 
        /// </summary>
        public int pause;

        /// <summary>
        /// 单元创建时间
        /// </summary>
        public DateTime createtime;

        /// <summary>
        /// 单元更新时间
        /// </summary>
        public DateTime updatetime;

        /// <summary>
        /// 定向偏好
        /// 本地预留
        /// </summary>
        public int targeting_id;

        /// <summary>
        /// bid_amount, daily_budget and targeting_id are left at 0, so a zero cannot be told apart
        /// from not set. pause uses -1001 and status uses -1 as their unset markers.
        /// </summary>
        public GdtUnit()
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
