/*
 * A BaseResponse subclass with two lists, totals in sumValue and per-type details in detailValue,
 * both initially empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVAnalysisDataByTypeWebsiteResponse : BaseResponse
    {
        // 返回总计数据
        public List<PVAnalysisData> sumValue = new List<PVAnalysisData>();
        // 返回账户类型，域名与pv数据列表数据
        public List<TypeDataList> detailValue = new List<TypeDataList>();
    }
}
