/*
 * Status codes for a task configuration: active, paused or deleted.
 */
namespace DravaVo.Entity
{
    public class TaskConfStatus
    {
        public const int ACTIVE = 1;
        public const int DELETED = -1;
        public const int PAUSE = 0;
    }
}
