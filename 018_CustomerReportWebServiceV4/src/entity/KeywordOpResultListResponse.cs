/*
 * Response holding a list of FennoRix KeywordOpResult objects, empty at construction.
 */
using System.Collections.Generic;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    public class KeywordOpResultListResponse :BaseResponse
    {
        public List<KeywordOpResult> value = new List<KeywordOpResult>();
    }
}
