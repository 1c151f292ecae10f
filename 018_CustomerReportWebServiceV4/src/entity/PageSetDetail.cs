/*
 * Page, alias and status values; the alias and the status each have a flag that starts false.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class PageSetDetail
    {
        public string page = string.Empty;
        public string alias = string.Empty;
        public bool aliasFlag = false;
        public int status = -1;
        public bool statusFlag = false;
    }
}
