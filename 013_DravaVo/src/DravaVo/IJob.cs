/*
 * Contract for a job: Run takes the execution context and returns a JobResult.
 */
using DravaVo.Entity;

namespace DravaVo
{
    /// <summary>
    /// 定义job类型应用
    /// </summary>
    public interface IJob
    {
        JobResult Run(JobExecutionContext context);
    }
}
