/*
 * Extends BaseResponse with three lists of PVAnalysisData, pcValue, mobValue and totalValue, and
 * each list starts empty rather than null.
 */
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;

namespace CustomerReportWebServiceV4.operation
{
    public class GetPVAnalysisDataResponse : BaseResponse
    {

        public List<PVAnalysisData> pcValue = new List<PVAnalysisData>();

        public List<PVAnalysisData> mobValue = new List<PVAnalysisData>();

        public List<PVAnalysisData> totalValue = new List<PVAnalysisData>();
    }
}
