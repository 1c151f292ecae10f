/*
 * Integer task status codes: positive for waiting, running and success; negative for failures;
 * zero for unknown.
 */
namespace DravaVo.Entity
{
    public class TaskStatus
    {
        public const int WAIT = 1;
        public const int DEP_WAIT = 2;
        public const int RUNNING = 5;
        public const int SUCCESS = 10;
        public const int FAIL = -1;
        public const int TIMEOUT = -2;
        public const int DEP_TIMEOUT = -3;
        public const int UNKNOWN = 0;
    }
}
