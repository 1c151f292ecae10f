/*
 * A BaseResponse subclass carrying CustomerUid entries in value, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class CustomerUidListResponse : BaseResponse
    {
        public List<CustomerUid> value = new List<CustomerUid>();
    }
}
