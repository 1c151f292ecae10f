/*
 * A page, its alias and a result, each starting as an empty string rather than null.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class PageResult
    {
        public string page = string.Empty;
        public string alias = string.Empty;
        public string result = string.Empty;
    }
}
