/*
 * Adds a FeedCreative payload to the OpResult status fields; it is built with the parameterless
 * FeedCreative constructor, so pause starts at -1001.
 */
namespace FennoRix.Entity
{
    public class FeedCreativeOpResult : OpResult 
    {
        private FeedCreative myCreative = new FeedCreative();
        public FeedCreative MyCreative
        {
            get { return this.myCreative; }
            set { this.myCreative = value; }
        }

        public FeedCreativeOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public FeedCreativeOpResult()
        {

        }
    }
}
