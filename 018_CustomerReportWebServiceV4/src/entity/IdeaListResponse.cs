/*
 * Response holding a list of FennoRix Idea objects, empty at construction.
 */
using System.Collections.Generic;
using FennoRix.Entity;

namespace CustomerReportWebServiceV4.entity
{
    public class IdeaListResponse : BaseResponse
    {
        public List<Idea> value = new List<Idea>();
    }
}
