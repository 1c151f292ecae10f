/*
 * Province PV response: maximum and minimium start at 0, and both lists start empty.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPVByProvinceResponse : BaseResponse
    {
        public int maximum = 0;
        public int minimium = 0;
        public List<PvProvinceInfo> pvProvinceInfoList = new List<PvProvinceInfo>();
        public List<PvProvinceProportion> pvProvinceProportionList = new List<PvProvinceProportion>();
    }
}
