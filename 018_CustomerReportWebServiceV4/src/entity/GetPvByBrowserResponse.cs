/*
 * Extends BaseResponse with legend names, PvBrowserInfo rows and PvBrowserProportion rows. All
 * three lists start empty rather than null.
 */
using System;
using System.Collections.Generic;
using CustomerReportWebServiceV4.entity;


namespace CustomerReportWebServiceV4.entity
{
    public class GetPvByBrowserResponse : BaseResponse
    {
        public List<String> legend = new List<string>();
        public List<PvBrowserInfo> pvBrowserList = new List<PvBrowserInfo>();
        public List<PvBrowserProportion> pvBrowserProportionList = new List<PvBrowserProportion>();
    }
}
