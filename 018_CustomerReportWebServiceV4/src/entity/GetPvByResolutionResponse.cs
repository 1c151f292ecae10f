/*
 * Resolution PV response: an axis string list plus info and proportion lists, all empty at
 * construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByResolutionResponse : BaseResponse
    {
        public List<string> axis = new List<string>();
        public List<PvResolutionInfo> pvResolutionList = new List<PvResolutionInfo>();
        public List<PvResolutionProportion> pvResolutionProportionList = new List<PvResolutionProportion>();
    }
}
