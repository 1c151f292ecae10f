/*
 * Carries an OpResult outcome and one GdtPlan; the OPER_TYPE constructor stores the operation in
 * the inherited operType field.
 */
namespace FennoRix.Entity
{
    public class GdtPlanOpResult : OpResult 
    {
        private GdtPlan myGdtPlan = new GdtPlan();
        public GdtPlan MyGdtPlan
        {
            get { return this.myGdtPlan; }
            set { this.myGdtPlan = value; }
        }

        public GdtPlanOpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        public GdtPlanOpResult()
        {

        }
    }
}
