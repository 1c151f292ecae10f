/*
 * Creates IJob instances by type name through reflection: the JobDetail overload searches the
 * assembly containing this code, the string overload the process's entry assembly.
 */
using System.Reflection;
using DravaVo.Entity;

namespace DravaVo
{
    /// <summary>
    /// 创建job对象引用
    /// </summary>
    public class JobFactory
    {
        public static IJob Create(JobDetail jobDetail)
        {
            Assembly asb = Assembly.GetExecutingAssembly();
            return (IJob)asb.CreateInstance(jobDetail.JobClass);
        }

        public static IJob Create(string jobClass)
        {
            Assembly asb = Assembly.GetEntryAssembly();
            return (IJob)asb.CreateInstance(jobClass);
        }
    }
}
