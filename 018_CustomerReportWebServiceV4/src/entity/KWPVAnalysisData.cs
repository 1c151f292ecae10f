/*
 * One keyword and referer domain row of PV analysis figures.
 */
namespace CustomerReportWebServiceV4.entity
{
    public class KWPVAnalysisData
    {
        public string keyword = "";
        public string refererdomain = "";
        public int pv = 0;
        /// <summary>
        /// Ratio, rate and average fields are double while counts are int; all start at zero and
        /// strings empty.
        /// </summary>
        public double pvRatio = 0;
        public int entryvisit = 0;
        public int uv = 0;
        public int nuv = 0;
        public double nuvRatio = 0;
        public int bounce = 0;
        public int ip = 0;
        public double bouncerate = 0;
        public double avgduration = 0;
        public double avgPV = 0;
        public double duration = 0;
    }
}
