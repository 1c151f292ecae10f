using System.Collections.Generic;
using CustomerReportWebServiceV4.entity.KPI;
namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// pvValue starts as an empty list, never null.
    /// </summary>
    public class TypeDataList
    {
        public List<PVAnalysisData> pvValue = new List<PVAnalysisData>();
    }
}
