using NorraTor.Entity.TaskManager;
namespace NorraTor.DataViewer.TaskManager
{

    /// <summary>
    /// 任务选中事件
    /// </summary>
    public delegate void TaskSelectedEventHandler(AGTaskListClass task);

    /// <summary>
    /// 槽粒类型
    /// </summary>
    public enum ParticleType
    {
        /// <summary>
        /// 账户
        /// </summary>
        Acc,

        /// <summary>
        /// 计划
        /// </summary>
        Plan,

        /// <summary>
        /// 推广组
        /// </summary>
        Unit,

        /// <summary>
        /// 关键词
        /// </summary>
        Keyword,

        /// <summary>
        /// 创意
        /// </summary>
        Idea
    }
}
