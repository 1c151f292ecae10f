/*
 * Pairs a PV analysis request with a website string list; both start non-null.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity {
    public class GetPVAnalysisDataRequestV1 {
        public GetPVAnalysisDataRequest request = new GetPVAnalysisDataRequest();
        public List<string> websitesList = new List<string>();
    }
}
