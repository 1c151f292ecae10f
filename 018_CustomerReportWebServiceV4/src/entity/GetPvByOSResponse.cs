/*
 * Extends BaseResponse with legend names, PvOSInfo rows and PvOSProportion rows. All lists start
 * empty rather than null.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;


namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByOSResponse : BaseResponse
    {
        public List<String> legend = new List<string>();
        public List<PvOSInfo> pvOSList = new List<PvOSInfo>();
        public List<PvOSProportion> pvOSProportionList = new List<PvOSProportion>();
    }
}
