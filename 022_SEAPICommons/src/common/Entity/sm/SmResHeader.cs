/*
 * Defines a response header with desc, quotas and status, and a generic wrapper that pairs that
 * header with a body of type T.
 */
namespace SEAPICommons.common.Entity.sm
{
    public class SmResHeader
    {
        public string desc { get; set; }
        public int leftQuota { get; set; }
        public int quota { get; set; }
        public int status { get; set; }
    }
    public class SmRes<T>
    {
        public T body { get; set; }
        public SmResHeader header { get; set; }
    }
}
