using System;
using System.Collections.Generic;
using DravaVo.Entity;

namespace DravaVo
{
    /// <summary>
    /// trigger定义调度相关时间属性，比如开始结束时间
    /// 一个trigger对应一个任务
    /// </summary>
    public interface ITrigger : ICloneable, IComparable<ITrigger>
    {
        /// <summary>
        /// trigger类型
        /// </summary>
        int Type { get; }

        /// <summary>
        /// 唯一key
        /// </summary>
        SchedKey TrigKey { get; }

        /// <summary>
        /// schedule config id
        /// </summary>
        string TaskConfKey { get; set; }

        /// <summary>
        /// Holds a MisfireInstructionType value.
        /// </summary>
        int MisfireInstruction { get; }


        /// <summary>
        /// 触发时间
        /// </summary>
        DateTime GetFireTimeAfter(DateTime afterTime);

        /// <summary>
        /// 触发时间, 方便多线程处理
        /// </summary>
        DateTime GetNextFireTimeByMisFireInstruction();


        /// <summary>
        /// 上次触发时间
        /// </summary>
        DateTime PrevFireTime { get; set; }

        /// <summary>
        /// 下次触发时间
        /// </summary>
        DateTime NextFireTime { get; set; }

        /// <summary>
        /// 触发开始时间
        /// </summary>
        DateTime StartTime { get; set; }

        /// <summary>
        /// 触发结束时间
        /// </summary>
        DateTime EndTime { get; set; }


        /// <summary>
        /// Other triggers or tasks this trigger depends on before it can fire.
        /// </summary>
        List<TriggerDependency> TrigDepList { get; set; }


    }

}
