/*
 * Request wrapping a freshly created AsyncReportJobInfo; the response returns a jobid, empty until
 * set.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class AddAsyncSearchJobRequest
    {
        public AsyncReportJobInfo jobInfo = new AsyncReportJobInfo();
    }
    public class AddAsyncSearchJobResponse : BaseResponse
    {
        public string jobid = string.Empty;
    }
}
