/*
 * Wraps an OpResult outcome with a FeedCost payload, which starts as a new FeedCost with -1 ids
 * and zero metrics.
 */
namespace FennoRix.Entity
{
    public class FeedOpResult : OpResult
    {
        private FeedCost myFeed = new FeedCost();
        public FeedCost MyFeed
        {
            get { return this.myFeed; }
            set { this.myFeed = value; }
        }

        public FeedOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public FeedOpResult()
        {

        }
    }
}
