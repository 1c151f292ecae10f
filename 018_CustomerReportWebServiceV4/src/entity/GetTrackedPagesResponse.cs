/*
 * Response with two string lists, pvPages and trackedPages, both empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetTrackedPagesResponse : BaseResponse
    {
        public List<string> pvPages = new List<string>();
        public List<string> trackedPages = new List<string>();
    }
}
