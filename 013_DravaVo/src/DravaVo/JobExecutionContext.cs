/*
 * Bundles what a running job sees: the task instance, its job detail, the trigger that fired it
 * and a string map of job data, all passed to IJob.Run.
 */
using System.Collections.Generic;
using DravaVo.Entity;

namespace DravaVo
{
    /// <summary>
    /// 定义job scope的上下文信息(相当于in java)
    /// </summary>
    public class JobExecutionContext
    {
        private TaskItem taskItem = null;
        private JobDetail jobDetail = null;
        /// <summary>
        /// Exposed only through the internal Trigger property, so code outside this assembly cannot
        /// read it.
        /// </summary>
        ITrigger trigger = null;

        /// <summary>
        /// job数据，通过taskitem param转换
        /// </summary>
        private Dictionary<string, string> jobDataMap = new Dictionary<string, string>();

        /// <summary>
        /// Leaves task, detail and trigger null; only JobDataMap starts non-null, as an empty
        /// dictionary.
        /// </summary>
        public JobExecutionContext()
        {
        }
        public JobExecutionContext(JobDetail jd, ITrigger trigger, TaskItem taskItem)
        {
            this.jobDetail = jd;
            this.trigger = trigger;
            this.taskItem = taskItem;
        }

        /// <summary>
        /// task item
        /// </summary>
        public TaskItem TaskItem { get => taskItem; set => taskItem = value; }

        /// <summary>
        /// job detail
        /// </summary>
        public JobDetail JobDetail { get => jobDetail; set => jobDetail = value; }


        /// <summary>
        /// trigger
        /// </summary>
        internal ITrigger Trigger { get => trigger; set => trigger = value; }

        /// <summary>
        /// 参数集合
        /// </summary>
        public Dictionary<string, string> JobDataMap { get => jobDataMap; set => jobDataMap = value; }
    }
}
