/*
 * A BaseResponse subclass returning KWPVAnalysisDataV1 rows in value, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWPVAnalysisDataResponseV1:BaseResponse
    {
        public List<KWPVAnalysisDataV1> value = new List<KWPVAnalysisDataV1>();
    }
}
