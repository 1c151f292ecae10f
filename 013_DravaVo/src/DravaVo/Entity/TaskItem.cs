/*
 * Record of one scheduled run of a task: which configuration, trigger and job it comes from, when
 * it should and did run, its parameters, status, result and retries. ParamReplaceHandler reads
 * ParamsStr, TargetTime and TaskKey from it to expand placeholders, and JobExecutionContext
 * carries it to the job. Unset fields hold null, SchedConst.INT_DEFAULT (-100) or
 * SchedConst.NULL_DATETIME.
 */
using System;
using DravaVo.Util;

namespace DravaVo.Entity
{
    public class TaskItem
    {

        // schedule key
        private SchedKey taskKey = null;
        // task config id, comma-splited taskkeyset
        private String taskConfKey = null;
        // trigger
        private String triggerKey = null;
        // job key
        private String jobKey = null;
        // target time
        private DateTime targetTime = SchedConst.NULL_DATETIME;
        // 实际运行开始时间
        private DateTime actualTime = SchedConst.NULL_DATETIME;
        // 任务类型，对应taskdetail实现类
        private String taskDetailClass = null;
        // 任务参数
        private String paramsStr = null;
        // 自定义字段, max lenth is 128
        private String cusP1 = null;
        private String cusP2 = null;
        private String cusP3 = null;
        // 当前状态
        private int status = SchedConst.INT_DEFAULT;
        // task result
        private JobResult result = null;
        // 单位为ms
        private int timeout = SchedConst.INT_DEFAULT;
        private DateTime createTime = SchedConst.NULL_DATETIME;
        private DateTime updateTime = SchedConst.NULL_DATETIME;

        // 任务输入文件url
        private String inputFileUrl = null;
        // 剩余重试次数
        private int retryLeft = SchedConst.INT_DEFAULT;

        // 任务完成时间
        private DateTime completeTime = SchedConst.NULL_DATETIME;

        public TaskItem()
        {
        }


        public SchedKey TaskKey { get => taskKey; set => taskKey = value; }
        /// <summary>
        /// A string here, unlike the SchedKey key in TaskConfigItem.
        /// </summary>
        public string TaskConfKey { get => taskConfKey; set => taskConfKey = value; }
        public string TriggerKey { get => triggerKey; set => triggerKey = value; }
        public string JobKey { get => jobKey; set => jobKey = value; }
        /// <summary>
        /// TargetTime is the base date that {today(n)} placeholders in ParamsStr are counted from.
        /// </summary>
        public DateTime TargetTime { get => targetTime; set => targetTime = value; }
        public DateTime ActualTime { get => actualTime; set => actualTime = value; }
        public string TaskDetailClass { get => taskDetailClass; set => taskDetailClass = value; }
        public string ParamsStr { get => paramsStr; set => paramsStr = value; }
        public string CusP1 { get => cusP1; set => cusP1 = value; }
        public string CusP2 { get => cusP2; set => cusP2 = value; }
        public string CusP3 { get => cusP3; set => cusP3 = value; }
        /// <summary>
        /// Plain int with no range check; any value, including the -100 default, is accepted.
        /// </summary>
        public int Status { get => status; set => status = value; }
        /// <summary>
        /// Result stays null until a caller assigns one.
        /// </summary>
        public JobResult Result { get => result; set => result = value; }
        public int Timeout { get => timeout; set => timeout = value; }
        public DateTime CreateTime { get => createTime; set => createTime = value; }
        public DateTime UpdateTime { get => updateTime; set => updateTime = value; }
        public string InputFileUrl { get => inputFileUrl; set => inputFileUrl = value; }
        /// <summary>
        /// RetryLeft reads -100, not a real count, until it is set.
        /// </summary>
        public int RetryLeft { get => retryLeft; set => retryLeft = value; }
        /// <summary>
        /// CompleteTime remains DateTime.MinValue until a caller sets it.
        /// </summary>
        public DateTime CompleteTime { get => completeTime; set => completeTime = value; }
    }

}
