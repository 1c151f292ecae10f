/*
 * Pairs the inherited OpResult status and error fields with one DspPlan, created up front so
 * MyDspPlan starts non-null.
 */
namespace FennoRix.Entity
{
    public class DspPlanOpResult : OpResult 
    {
        private DspPlan myDspPlan = new DspPlan();
        public DspPlan MyDspPlan
        {
            get { return this.myDspPlan; }
            set { this.myDspPlan = value; }
        }

        public DspPlanOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public DspPlanOpResult()
        {

        }
    }
}
