/*
 * Extends OpResult with a GdtCreative payload, pre-created so MyCreative is non-null unless a
 * caller sets it to null.
 */
namespace FennoRix.Entity
{
    public class GdtCreativeOpResult : OpResult
    {
        private GdtCreative myCreative = new GdtCreative();
        public GdtCreative MyCreative
        {
            get { return this.myCreative; }
            set { this.myCreative = value; }
        }

        public GdtCreativeOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public GdtCreativeOpResult()
        {

        }
    }
}
