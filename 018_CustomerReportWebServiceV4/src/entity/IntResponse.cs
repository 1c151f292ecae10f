/*
 * Response carrying one int; value starts at -1, not 0.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class IntResponse : BaseResponse
    {
        public int value = -1;
    }
}
