/*
 * Shapes an outgoing call as a RequestHeader holding username, password, token and target strings,
 * plus a generic body of any type T.
 */
namespace SEAPICommons.common.Entity.baiduV4
{
    public class RequestHeader
    {
        public string username { get; set; }

        public string password { get; set; }

        public string token { get; set; }

        public string target { get; set; }
    }
    
    public class BaiduV4Request<T>
    {
        public RequestHeader header { get; set; }

        public T body { get; set; }
    }
}
