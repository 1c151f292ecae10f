/*
 * Schedule periods numbered from 1: Yearly 1, Monthly 2, Weekly 3, Daily 4.
 */
namespace DravaVo
{
    public enum CronTriggerType
    {
        Yearly = 1, Monthly, Weekly, Daily
    }


}
