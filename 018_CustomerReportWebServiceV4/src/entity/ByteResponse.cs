/*
 * Adds a byte array payload to the BaseResponse fields; value starts null.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class ByteResponse : BaseResponse
    {
        public byte[] value = null;
    }
}
