/*
 * Extends KWPVAnalysisData with one isFocus flag, false by default.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class KWPVAnalysisDataV1 : KWPVAnalysisData
    {
        public Boolean isFocus = false;
    }
}
