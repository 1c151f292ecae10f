/*
 * Adds a UnitOpResult list named value, starting empty, to BaseResponse.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.entity
{
    public class UnitOpResultListResponse : BaseResponse
    {
        public List<UnitOpResult> value = new List<UnitOpResult>();
    }
}
