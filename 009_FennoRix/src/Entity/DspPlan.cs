using System;

namespace FennoRix.Entity
{
	 	 		[Serializable]
	public  class DspPlan
	{
        /// <summary>
        /// 计划自增序列ID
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
        /// 计划ID
        /// </summary>
        public string src1;
        /// <summary>
        /// 源计划ID
        /// </summary>
        public string seid;
        /// <summary>
        /// 计划名
        /// </summary>
        public string des1;
        /// <summary>
        /// 交易类型
        /// </summary>
        public int tradetype;
        /// <summary>
        /// 计费方式
        /// </summary>
        public int chargetype;
        /// <summary>
        /// 预算计划状态
        /// </summary>
        public int status;
        /// <summary>
        /// 计划启停状态 
        /// </summary>
        public int pause;
        /// <summary>
        /// 计划预算
        /// </summary>
        public double budget;
        /// <summary>
        /// 计划投放时间
        /// </summary>
        public string schedule; 
        /// <summary>
        /// 投放终端[0;1;2;3] 0:PC 1:IOS 2:Android 3：移动其他
        /// </summary>
        public int devicetype; 
        /// <summary>
        /// 无线出价比例[0,200]，最终出价：出价 + 出价 * 出价比例
        /// </summary>
        public double wirelessbidratio; 
        /// <summary>
        /// 开始时间	格式由Util.Utility.DateTimeFORMAT定义
        /// </summary>
        public DateTime startdate;
        /// <summary>
        /// 结束时间 格式由Util.Utility.DateTimeFORMAT定义
        /// </summary>
        public DateTime enddate;
        /// <summary>
        /// 计划创建时间
        /// </summary>
        public DateTime createtime;
        /// <summary>
        /// 计划更新时间
        /// </summary>
        public DateTime updatetime;

        /// <summary>
        /// budget of 0 means not set. tradetype, chargetype and devicetype stay 0, which for
        /// devicetype means PC, so an unset plan reads as a PC plan.
        /// </summary>
        public DspPlan()
        {
            this.id = -1;
            this.cid = -1;
            this.accid = -1;
            this.src1 = null;
            this.seid = null;
            this.des1 = null;
            this.pause = -1001;
            this.status = -1;
            this.budget = default(double);
            this.createtime = DateTime.MinValue;
            this.updatetime = DateTime.MinValue;
        }
    }
}
