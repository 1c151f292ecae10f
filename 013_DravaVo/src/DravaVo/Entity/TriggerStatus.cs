/*
 * Integer status codes for triggers: active is 1, paused 0, deleted -1.
 */
namespace DravaVo.Entity
{
    public class TriggerStatus
    {
        public const int ACTIVE = 1;
        public const int DELETED = -1;
        public const int PAUSE = 0;
        

    }
}
