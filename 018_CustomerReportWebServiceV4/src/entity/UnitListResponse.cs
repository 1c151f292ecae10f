/*
 * Adds a Unit list named value, starting empty, to BaseResponse.
 */
using System.Collections.Generic;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    public class UnitListResponse : BaseResponse
    {
        public List<Unit> value = new List<Unit>();
    }
}
