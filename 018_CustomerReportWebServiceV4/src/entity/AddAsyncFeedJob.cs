/*
 * Request wrapping a freshly created AsyncReportJobInfo; the response returns a jobid, empty until
 * set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class AddAsyncFeedJobRequest
    {
        public AsyncReportJobInfo jobInfo = new AsyncReportJobInfo();
    }
    public class AddAsyncFeedJobResponse : BaseResponse
    {
        public string jobid = string.Empty;
    }
}
