/*
 * Pairs an integer value with an integer position in public fields.
 */
namespace DravaVo
{
    public class ValueSet
    {
        public int theValue;
        public int pos;
    }
}
