/*
 * Integer codes for TriggerDependency.TimeoutStrategy, defaulting there to MARK_DEP_TIMEOUT.
 */
namespace DravaVo.Entity {
    public class DEP_TIMEOUT_STRATEGY {
        public const int UNKNOWN = 0;
        public const int MARK_DEP_TIMEOUT=1;
        public const int RUN_NOW=2;
    }
}
