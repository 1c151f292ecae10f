/*
 * Response holding a list of PvDomainDataRes rows, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByDomainResponse : BaseResponse
    {
        public List<PvDomainDataRes> value = new List<PvDomainDataRes>();
    }
}
