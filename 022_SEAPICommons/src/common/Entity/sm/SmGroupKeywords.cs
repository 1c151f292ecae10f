/*
 * Wraps an array of group keyword entries that starts null.
 */
namespace SEAPICommons.common.Entity.sm
{
    public class SmGroupKeywords
    {
        public SmGroupKeyword[] groupKeywords { get; set; }
    }
}
