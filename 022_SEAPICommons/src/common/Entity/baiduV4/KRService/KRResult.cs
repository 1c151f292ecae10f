/*
 * One result word with competition, wordPackage, businessPoints, recBid, PV, pcPV, mobilePV and
 * showReasons. The three PV values are separate longs, and nothing here ties them together.
 */
namespace SEAPICommons.common.Entity.baiduV4.KRService
{
    public class KRResult
    {
        public string word { get; set; }
        public int competition { get; set; }
        public string wordPackage { get; set; }
        public string[] businessPoints { get; set; }
        public double recBid { get; set; }
        public long PV { get; set; }
        public long pcPV { get; set; }
        public long mobilePV { get; set; }
        public string[] showReasons { get; set; }
    }
}
