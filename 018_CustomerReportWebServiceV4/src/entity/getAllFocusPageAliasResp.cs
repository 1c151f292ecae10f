/*
 * A BaseResponse subclass returning alias strings in alias, an initially empty list.
 */
using System.Collections.Generic;

namespace CustomerReportWebServiceV4.entity
{
    public class getAllFocusPageAliasResp:BaseResponse
    {
        public List<string> alias= new List<string>();
    }
}
