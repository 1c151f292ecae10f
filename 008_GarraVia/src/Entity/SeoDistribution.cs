/*
 * Holds counts of organic search results, broken down by page and position. All five fields are
 * public and start at zero.
 */
namespace GarraVia.Entity
{
    public class SeoDistribution
    {
        //搜索结果总数据量
        public int totalCnt=0;
        //搜索结果首页前三位数据量
        public int firstPageTop3Cnt = 0;
        //搜索结果首页自然结果数据量
        public int firstPageSeoCnt=0;
        //搜索结果第二页自然结果数据量
        public int secondPageSeoCnt = 0;
        //搜索结果第三页自然结果数据量
        public int thirdPageSeoCnt = 0;

        /// <summary>
        /// Arguments follow the field order, and the constructor sets every field.
        /// </summary>
        public SeoDistribution(int totalCnt,int firstPageTop3Cnt,int firstPageSeoCnt,int secondPageSeoCnt,int thirdPageSeoCnt)
        {
            this.totalCnt=totalCnt;
            this.firstPageTop3Cnt=firstPageTop3Cnt;
            this.firstPageSeoCnt=firstPageSeoCnt;
            this.secondPageSeoCnt=secondPageSeoCnt;
            this.thirdPageSeoCnt=thirdPageSeoCnt;
        }
    }
}
