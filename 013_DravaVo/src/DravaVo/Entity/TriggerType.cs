/*
 * Integer trigger kinds that TriggerFactory switches on: cron is 1, simple 2.
 */
namespace DravaVo.Entity
{
    public class TriggerType
    {
        //cron表达式的trigger类型
        public const int CRON = 1;
        public const int SIMPLE = 2;
        
    }
}
