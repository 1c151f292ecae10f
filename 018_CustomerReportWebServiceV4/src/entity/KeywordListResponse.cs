/*
 * Response holding a list of FennoRix Keyword objects, empty at construction.
 */
using System.Collections.Generic;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    public class KeywordListResponse : BaseResponse
    {
        public List<Keyword> value = new List<Keyword>();
    }
}
