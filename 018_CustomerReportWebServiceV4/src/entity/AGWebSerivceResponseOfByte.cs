/*
 * Carries a byte array result. Unlike the list wrappers it starts as null, so readers must check
 * it before use.
 */
using CustomerReportWebServiceV4.Headers;

namespace CustomerReportWebServiceV4.entity
{
    // 返回Byte[]
    public class AGWebSerivceResponseOfByte :AGWebSerivceResponse
    {
        private byte[] resultByte = null;
        public byte[] ResultByte
        {
            get
            {
                return this.resultByte;
            }
            set
            {
                this.resultByte = value;
            }
        }
    }
}
