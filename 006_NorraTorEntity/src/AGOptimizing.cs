/*
 * Holds one scheduled-optimisation setting for a customer and user: a level, a parameter name and
 * value pair, a type, an on/off state, a delete flag and a creation time. LV decides how
 * ParamValue is read, since the same string holds a strategy, plan, logic or rule ID depending on
 * the level. Each property is a bare get/set, so unset ints read 0 and strings null.
 */
using System;

namespace NorraTor.Entity
{
    /// <summary>
    /// 定时优化
    /// </summary>
    public class AGOptimizing
    {
        public AGOptimizing() { }

        private int cid;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int Cid
        {
            set { cid=value;}
            get { return cid;}
        }

        private int uid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public int Uid
        {
            set{ uid=value;}
            get { return uid;}
        }

        /// <summary>
        /// With the default 0, an object that never sets LV sits at the event level.
        /// </summary>
        private int lv;
        /// <summary>
        /// 优化级别
        /// 0-事件，1-策略，2-计划，3-逻辑，4-规则
        /// </summary>
        public int LV
        {
            set{ lv = value;}
            get { return lv;}
        }

        /// <summary>
        /// 事件ID
        /// </summary>
        private string paramname;
        public string ParamName
        {
            set { paramname = value;}
            get{ return paramname; }
        }

        /// <summary>
        /// 策略ID,计划ID,逻辑ID,规则ID
        /// </summary>
        private string paramvalue;
        public string ParamValue
        {
            set {paramvalue = value ; }
            get {  return paramvalue; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private int type;
        public int Type
        {
            set { type=value; }
            get { return type;}
        }

        /// <summary>
        /// 状态,0-未开启，1-开启
        /// </summary>
        private int st;    
        public int ST
        {
             set {st = value;}
            get {return st;}
        }
        
        private int delflag;
        public int DelFlag
        {
            set { delflag = value; }
            get { return delflag; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private string createtime;
        /// <summary>
        /// Kept as a string, not a DateTime, so it holds whatever text format the caller supplies.
        /// It is never parsed, checked or ordered as a date.
        /// </summary>
        public string CreateTime
        {
            get { return createtime; }
            set { createtime = value; }
        }
    }
}
