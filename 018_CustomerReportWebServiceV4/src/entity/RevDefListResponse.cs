/*
 * Response whose value list of RevDef objects starts empty, not null.
 */
using System.Collections.Generic;
using FennoRix.Entity;
using CustomerReportWebServiceV4;
using FennoRix.Util;

namespace CustomerReportWebServiceV4.entity
{
    public class RevDefListResponse : BaseResponse
    {
        public List<RevDef> value = new List<RevDef>();
    }
}
