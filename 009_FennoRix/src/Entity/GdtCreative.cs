using System;

using FennoRix.Util;

namespace FennoRix.Entity
{
    [Serializable]
    public class GdtCreative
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
        /// 源创意ID
        /// </summary>
        public string seid;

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
        /// 创意 title
        /// </summary>
        public string title;

        /// <summary>
        /// 图片url， 大图
        /// </summary>
        public string image_url;

        /// <summary>
        /// 点击跳转链接
        /// </summary>
        public string destination_url;

        /// <summary>
        /// 第三方点击监测链接
        /// </summary>
        public string click_tracking_url;

        /// <summary>
        /// 创意来源
        /// </summary>
        public string adcreative_template_id;

        /// <summary>
        /// 创意状态
        /// </summary>
        public int status;

        /// <summary>
        /// 创意启停状态
        /// </summary>
        public int pause;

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
        /// The url parameter is stored as destination_url by this constructor; image_url stays
        /// null. The src3 argument is ignored: src3 is always derived from cid and des3.
        /// </summary>
        public GdtCreative(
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
            // src3 is computed from cid and des3 by Utility.GenSrc, so the same customer and
            // creative name always give the same creative ID. Renaming des3 later does not
            // recompute it.
            this.src3 = Utility.GenSrc(cid, des3);

            this.des1 = des1;
            this.des2 = des2;
            this.des3 = des3;

            this.destination_url = url;

            this.pause = pause;
            this.status = status;
            this.createtime = createtime;
            this.updatetime = updatetime;
        }

        /// <summary>
        /// The other string fields, such as title and the URLs, are left null by the runtime
        /// defaults.
        /// </summary>
        public GdtCreative()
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

            // pause starts at -1001, a value kept apart from the -1 used by the other unset
            // fields, so the start/stop state reads as never set.
            this.pause = -1001;
            this.status = -1;
            this.createtime = DateTime.Now;
            this.updatetime = DateTime.Now;
        }
    }
}
