using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// URL列表
    /// </summary>
    public class PvPageDataList
    {
        /// <summary>
        /// URL列表
        /// </summary>
        public List<PvPageDataRes> pvPageDataList = new List<PvPageDataRes>();
    }
}
