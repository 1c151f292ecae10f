/*
 * Holds one parameter name and its value as two strings, both null until set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class OptAttrib
    {
        public string paramname = null;
        public string paramvalue = null;
    }
}
