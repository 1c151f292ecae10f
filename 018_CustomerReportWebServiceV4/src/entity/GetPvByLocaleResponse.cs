/*
 * Locale PV response: a legend string list plus info and proportion lists, all empty at
 * construction.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByLocaleResponse : BaseResponse
    {
        public List<string> legend = new List<string>();
        public List<PvLocaleInfo> pvLocaleList = new List<PvLocaleInfo>();
        public List<PvLocaleProportion> pvLocaleProportionList = new List<PvLocaleProportion>();
    }
}
