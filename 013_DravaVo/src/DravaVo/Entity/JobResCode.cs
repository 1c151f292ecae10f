/*
 * Integer codes for a job run's outcome: success positive, failure and timeout negative.
 */
namespace DravaVo.Entity
{
    public class JobResCode
    {
        public const int TIMEOUT = -2;
        public const int FAIL = -1;
        public const int SUCCESS = 1;
    }
}
