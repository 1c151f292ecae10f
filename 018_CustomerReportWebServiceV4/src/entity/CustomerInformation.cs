/*
 * Holds contact details as three strings, all null until assigned.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class CustomerInformation
    {
        public string email = null;
        public string contact = null;
        public string phone = null;
    }
}
