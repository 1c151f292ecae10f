/*
 * A BaseResponse subclass returning keyword page-view rows in three separate lists, PC, mobile and
 * total, each starting empty rather than null.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetKWPVAnalysisDataResponse : BaseResponse
    {
	    public List<KWPVAnalysisData> pcValue = new List<KWPVAnalysisData>();// PC关键词
        public List<KWPVAnalysisData> mobValue = new List<KWPVAnalysisData>(); // 移动端关键词
        public List<KWPVAnalysisData> totalValue = new List<KWPVAnalysisData>(); // 关键词（仅全网模式下的全网数据，百度的SUM包含PC端+移动端）
	
    }
}
