/*
 * Pairs a user id, default -1, with a name, default empty.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class CustomerUid
    {
        public int uid = -1;
        public string uname = "";
    }
}
