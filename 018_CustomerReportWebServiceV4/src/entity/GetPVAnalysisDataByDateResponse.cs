/*
 * A BaseResponse subclass returning PVAnalysisData rows in pvAnalysisDataList, initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVAnalysisDataByDateResponse : BaseResponse
    {
        public List<PVAnalysisData> pvAnalysisDataList = new List<PVAnalysisData>();
    }
}
