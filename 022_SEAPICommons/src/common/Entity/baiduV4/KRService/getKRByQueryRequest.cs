/*
 * Builds a keyword query from a queryType, a query string and a SeedFilter, though seedFilter
 * stays null until one is assigned. The SeedFilter constructor sets all nine of its properties. A
 * new filter therefore starts with device 0, maxNum 300, competeLow 0, competeHigh 100,
 * regionExtend false and removeDuplicate true. Its word lists and searchRegions start null.
 */
namespace SEAPICommons.common.Entity.baiduV4.KRService
{
    public class getKRByQueryRequest
    {
        public int queryType { get; set; }  // 0: 所有词的联想关键词；1：单个词的联想关键词
        public string query { get; set; }
        public SeedFilter seedFilter { get; set; }
    }

    public class SeedFilter
    {
        public SeedFilter()
        {
            this.device = 0;
            this.maxNum = 300;
            this.negativeWords = null;
            this.positiveWord = null;
            this.competeLow = 0;
            this.competeHigh = 100;
            this.regionExtend = false;
            this.removeDuplicate = true;
            this.searchRegions = null;
        }
        public int device { get; set; }
        public int maxNum { get; set; }
        public string[] negativeWords { get; set; }
        public string positiveWord { get; set; }
        public long competeLow { get; set; }
        public long competeHigh { get; set; }
        public bool regionExtend { get; set; }
        public bool removeDuplicate { get; set; }
        public int[] searchRegions { get; set; }
    }
}
