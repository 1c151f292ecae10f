/*
 * Holds one row of an upload result, as eight plain text fields that FrmOperateResult writes as
 * the columns of its grid, in declaration order.
 */
namespace AGStockDocking
{
    public class OperateResultInfo
    {
        /// <summary>
        /// All fields start as null, and no property checks its value, so a caller may leave any
        /// field unset.
        /// </summary>
        public OperateResultInfo()
        { }

        #region 成员变量
        /// <summary>
        /// These eight fields line up one-to-one with the headers 账户 through 执行结果 shown in the
        /// result grid.
        /// </summary>
        private string account;
        private string plan;
        private string unit;
        private string keyword;
        private string stockStatus;
        private string initialState;
        private string adjustTo;
        private string result;
        #endregion

        #region 属性
        public string Account
        {
            get { return account; }
            set { account = value; }
        }
        public string Plan
        {
            get { return plan; }
            set { plan = value; }
        }
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
        public string StockStatus
        {
            get { return stockStatus; }
            set { stockStatus = value; }
        }
        public string InitialState
        {
            get { return initialState; }
            set { initialState = value; }
        }
        public string AdjustTo
        {
            get { return adjustTo; }
            set { adjustTo = value; }
        }
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
        #endregion
    }
}
