/*
 * Holds PVAnalysisData rows in pvValue, which starts as an empty list.
 */
using System.Collections.Generic;
namespace CustomerReportWebServiceV4.entity
{
    public class TypeDataList
    {
        public List<PVAnalysisData> pvValue = new List<PVAnalysisData>();
    }
}
