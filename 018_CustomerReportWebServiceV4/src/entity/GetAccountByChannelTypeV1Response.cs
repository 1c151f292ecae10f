/*
 * A BaseResponse subclass carrying AccountV1 items in value, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetAccountByChannelTypeV1Response : BaseResponse
    {
        public List<AccountV1> value = new List<AccountV1>();
    }
}
