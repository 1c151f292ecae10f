/*
 * Response type that adds a list of NewRevDetailDef to BaseResponse, starting empty rather than
 * null.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class NewRevDetailDefListResponse : BaseResponse
    {
        public List<NewRevDetailDef> value = new List<NewRevDetailDef>();

        public NewRevDetailDefListResponse()
        {
           
        }
    }
}
