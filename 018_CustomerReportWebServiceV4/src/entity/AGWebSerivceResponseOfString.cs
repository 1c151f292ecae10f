/*
 * Carries one string result, which starts as string.Empty rather than null until the setter stores
 * a value.
 */
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    // 返回string
    public class AGWebSerivceResponseOfString : AGWebSerivceResponse
    {
        private string resultString = string.Empty;
        public string ResultString
        {
            get
            {
                return this.resultString;
            }
            set
            {
                this.resultString = value;
            }
        }
    }
}
