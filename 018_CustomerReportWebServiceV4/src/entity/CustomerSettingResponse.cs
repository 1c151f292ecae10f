/*
 * A BaseResponse subclass whose value is a CustomerSetting created with the response.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class CustomerSettingResponse : BaseResponse
    {
        public CustomerSetting value = new CustomerSetting();
    }
}
