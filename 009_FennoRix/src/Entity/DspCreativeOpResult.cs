/*
 * Extends the OpResult outcome fields with a DspCreative payload for creative operations.
 */
namespace FennoRix.Entity
{
    public class DspCreativeOpResult : OpResult
    {
        /// <summary>
        /// Pre-created so MyCreative is never null until a caller assigns null.
        /// </summary>
        private DspCreative myCreative = new DspCreative();
        public DspCreative MyCreative
        {
            get { return this.myCreative; }
            set { this.myCreative = value; }
        }

        public DspCreativeOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public DspCreativeOpResult()
        {

        }
    }
}
