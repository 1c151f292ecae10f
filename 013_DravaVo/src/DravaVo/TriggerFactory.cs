/*
 * Turns a stored TriggerItem into a runtime trigger. Create switches on item.Type to build a
 * CronTrigger or SimpleTrigger, copying the misfire instruction, time window, previous and next
 * fire times and task configuration key.
 */
using System;
using DravaVo.Entity;

namespace DravaVo
{
    public class TriggerFactory
    {
        public static ITrigger Create(TriggerItem item)
        {
            ITrigger t = null;
            switch (item.Type)
            {
                case TriggerType.CRON:
                    t = createCronTrigger(item);
                    break;
                case TriggerType.SIMPLE:
                    t = createSimpleTrigger(item);
                    break;               
            }

            // Any type other than CRON or SIMPLE leaves t null, so callers must check the result.
            return t;

        }

        private static ITrigger createCronTrigger(TriggerItem item)
        {
            // Trkey, Dependon, Status and Description are not copied here, so the trigger's key
            // and dependencies are not set by this factory.
            return new CronTrigger
            {
                CronStr = item.Cronexp,
                MisfireInstruction = item.Misfireinstruction,
                StartTime = item.StartTime,
                EndTime = item.EndTime,
                PrevFireTime = item.PrevFireTime,
                NextFireTime = item.NextFireTime,
                TaskConfKey = item.Tckey
            };

        }

        private static ITrigger createSimpleTrigger(TriggerItem item)
        {
            // Same copy as the cron case minus the cron expression, which the simple branch does
            // not read.
            return new SimpleTrigger
            {
                MisfireInstruction = item.Misfireinstruction,
                StartTime = item.StartTime,
                EndTime = item.EndTime,
                PrevFireTime = item.PrevFireTime,
                NextFireTime = item.NextFireTime,
                TaskConfKey = item.Tckey
            };

        }
    }
}
