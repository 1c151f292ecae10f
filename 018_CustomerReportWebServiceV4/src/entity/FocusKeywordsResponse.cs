/*
 * A BaseResponse subclass holding a results list and a count field that is not derived from it.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class FocusKeywordsResponse : BaseResponse
    {
        // 关键词个数
        public int count = 0;
        // 关键词列表
        public List<KeywordResult> results = new List<KeywordResult>();
    }
}
