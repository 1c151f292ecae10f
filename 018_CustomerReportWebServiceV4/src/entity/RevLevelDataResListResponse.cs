using System.Collections.Generic;
using System.Web;

namespace CustomerReportWebServiceV4.entity
{
    /// <summary>
    /// 返回值查询集合
    /// </summary>
    public class RevLevelDataResListResponse : BaseResponse
    {
        /// <summary>
        /// 返回对象集合
        /// </summary>
        public List<RevLevelDataRes> value = new List<RevLevelDataRes>();
    }
}
