/*
 * Holds counts of paid listings found in search results, broken down by page and position, plus
 * two average ranks. All fields are public and start at zero until the constructor sets them.
 */
namespace GarraVia.Entity
{
    public class SemDistribution
    {
        //搜索结果总数据量
        public int totalCnt=0;
        //搜索结果首页第一位数据量
        public int firstPageTop1Cnt=0;
        //搜索结果首页左侧推广数据量
        public int firstPageLeftSemCnt = 0;
        //搜索结果首页右侧推广数据量
        public int firstPageRightSemCnt = 0;
        //搜索结果第二页推广数据量
        public int secondPageSemCnt = 0;
        //搜索结果第三页推广数据量
        public int thirdPageSemCnt = 0;

        //首条推广排名的平均数
        public double avg1stpos = 0.0;
        //推广排名的平均数
        public double avgpos = 0.0;

        /// <summary>
        /// Arguments are positional: the six counts come first in field order, then the average
        /// first-listing rank, then the overall average rank.
        /// </summary>
        public SemDistribution(int totalCnt,int firstPageTop1Cnt,int firstPageLeftSemCnt,int firstPageRightSemCnt
            ,int secondPageSemCnt,int thirdPageSemCnt, double avg1stpos,double avgpos)
        {
            this.totalCnt=totalCnt;
            this.firstPageLeftSemCnt =firstPageLeftSemCnt;
            this.firstPageTop1Cnt=firstPageTop1Cnt;
            this.firstPageRightSemCnt=firstPageRightSemCnt;
            this.secondPageSemCnt = secondPageSemCnt;
            this.thirdPageSemCnt = thirdPageSemCnt;
            this.avg1stpos = avg1stpos;
            this.avgpos = avgpos;
        }
    }
}
