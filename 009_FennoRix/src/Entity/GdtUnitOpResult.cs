/*
 * Pairs the inherited OpResult fields with a GdtUnit, which starts from the -1 and null values of
 * the GdtUnit parameterless constructor.
 */
namespace FennoRix.Entity
{
    public class GdtUnitOpResult : OpResult
    {
        private GdtUnit myUnit = new GdtUnit();
        public GdtUnit MyUnit
        {
            get { return this.myUnit; }
            set { this.myUnit = value; }
        }

        public GdtUnitOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public GdtUnitOpResult()
        {

        }
    }
}
