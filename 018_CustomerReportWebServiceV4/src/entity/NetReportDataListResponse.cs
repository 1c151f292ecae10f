/*
 * Response holding a list of NetReportDataRes rows, empty at construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity {
    public class NetReportDataListResponse : BaseResponse {
        public List<NetReportDataRes> value = new List<NetReportDataRes>();
    }
}
