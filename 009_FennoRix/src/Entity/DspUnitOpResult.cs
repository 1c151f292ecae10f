/*
 * Carries an OpResult outcome plus a DspUnit; the constructor taking OPER_TYPE records which
 * operation produced it.
 */
namespace FennoRix.Entity
{
    public class DspUnitOpResult : OpResult
    {
        private DspUnit myUnit = new DspUnit();
        public DspUnit MyUnit
        {
            get { return this.myUnit; }
            set { this.myUnit = value; }
        }

        public DspUnitOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public DspUnitOpResult()
        {

        }
    }
}
