/*
 * Integer codes for TriggerDependency.DepScope, with UNKNOWN as zero.
 */
namespace DravaVo.Entity {
    public class DEP_SCOPE {
        public const int UNKNOWN = 0;
        public const int SAME_DAY = 1;
        public const int FIXED_TIME = 2;
        public const int ANY = 10;
    }
}
