
namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// 组装组件对象
    /// </summary>
    public class SEAccountInfoBaiduV3 : SEAccountInfoBaiduV2
    {
        /// <summary>
        /// BudgetType starts at -1 and BudgetTypeSpecified starts false. Neither setter changes the
        /// other, so both have to be assigned.
        /// </summary>
        private int budgetType = -1;
        public int BudgetType
        {
            get { return budgetType; }
            set { budgetType = value; }
        }
        private bool budgetTypeSpecified = false;
        public bool BudgetTypeSpecified
        {
            get { return budgetTypeSpecified; }
            set { budgetTypeSpecified = value; }
        }
        private string regDomain = null;
        public string RegDomain
        {
            get { return regDomain; }
            set { regDomain = value; }
        }
        /// <summary>
        /// BudgetOfflineTime and WeeklyBudget start null, not empty, so loops over them need a null
        /// check first.
        /// </summary>
        private OfflineTime[] budgetOfflineTime = null;
        public OfflineTime[] BudgetOfflineTime
        {
            get { return budgetOfflineTime; }
            set { budgetOfflineTime = value; }
        }

        private double[] weeklyBudget = null;
        public double[] WeeklyBudget
        {
            get { return weeklyBudget; }
            set { weeklyBudget = value; }
        }

        /// <summary>
        /// BudgetTypeStatus is its own -1-defaulted int, separate from BudgetType and its flag.
        /// </summary>
        private int budgetTypeStatus = -1;

        public int BudgetTypeStatus
        {
            get { return budgetTypeStatus; }
            set { budgetTypeStatus = value; }
        }

        /// <summary>
        /// UserStat defaults to 0, not -1 like the other ints here.
        /// </summary>
        public int UserStat
        {
            get;
            set;
        }
    }
}
