/*
 * A BaseResponse subclass returning the open date as a string, empty by default.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class GetOpenDateResponse : BaseResponse
    {
        public string openDate = string.Empty;
    }
}
