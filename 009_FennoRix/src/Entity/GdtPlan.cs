using System;

namespace FennoRix.Entity
{
    [Serializable]
    public class GdtPlan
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
        /// 营销目标
        /// </summary>
        public string campaign_type;

        /// <summary>
        /// 营销场景
        /// </summary>
        public string product_type;

        /// <summary>
        /// 计划预算
        /// </summary>
        public double daily_budget;

        /// <summary>
        /// 计划启停状态 
        /// </summary>
        public int pause;

        /// <summary>
        /// 计划创建时间
        /// </summary>
        public DateTime createtime;

        /// <summary>
        /// 计划更新时间
        /// </summary>
        public DateTime updatetime;

        /// <summary>
        /// daily_budget and the string fields are left at the runtime defaults of 0 and null. A
        /// budget of 0 therefore also means not set.
        /// </summary>
        public GdtPlan()
        {
            this.id = -1;
            this.cid = -1;
            this.accid = -1;
            this.src1 = null;
            this.seid = null;
            this.des1 = null;

            this.pause = -1001;
            this.createtime = DateTime.MinValue;
            this.updatetime = DateTime.MinValue;
        }
    }
}
