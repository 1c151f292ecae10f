namespace DravaVo
{
    /// <summary>
    /// The cron expression that CronHelper and CronTrigger parse: Quartz's own.
    /// </summary>
    internal class CronExpression : Quartz.CronExpression
    {
        public CronExpression(string cronExpression) : base(cronExpression)
        {
        }
    }
}
