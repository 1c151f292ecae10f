/*
 * Hourly PV response with a PvHourInfo list and a PvHourProportion list, both empty at
 * construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByHourResponse : BaseResponse
    {
        public List<PvHourInfo> pvHourList = new List<PvHourInfo>();
        public List<PvHourProportion> PvHourProportionList = new List<PvHourProportion>();
    }
}
