namespace NorraTor.DataViewer.DataViewer.BatchOperate
{
    /// <summary>
    /// Settings for one batch keyword price change: how the price is adjusted, by how much, and
    /// which current prices the change applies to.
    /// </summary>
    class UpdatePriceType
    {
        /// <summary>
        /// Adjustment mode. Percentage reads Value as a percentage and Specify reads it as the new
        /// price.
        /// </summary>
        public enum UpdateType
        {
            /// <summary>
            /// 当前设置
            /// </summary>
            Price,
            /// <summary>
            /// 调整百分比
            /// </summary>
            Percentage,
            /// <summary>
            /// 指定价格
            /// </summary>
            Specify
        }

        /// <summary>
        /// Price filter compared against FiltValue. ALL selects every keyword, so FiltValue is
        /// ignored for it.
        /// </summary>
        public enum FiltType
        {
            /// <summary>
            /// 全部
            /// </summary>
            ALL,
            /// <summary>
            /// 大于
            /// </summary>
            LARGE,
            /// <summary>
            /// 大于等于
            /// </summary>
            LARGEEQUAL,
            /// <summary>
            /// 小于
            /// </summary>
            LESS,
            /// <summary>
            /// 小于等于
            /// </summary>
            LESSEQUAL

        }

        /// <summary>
        /// Zero-initialised, so a new instance defaults to Price mode with filter ALL.
        /// </summary>
        private UpdateType _UpdateType;
        private double _Value;
        private double _FiltValue;
        private FiltType _Filter;

        /// <summary>
        /// 修改方式
        /// </summary>
        public UpdateType PriceType
        {
            get { return _UpdateType; }
            set { _UpdateType = value; }
        }
        /// <summary>
        /// 调整值
        /// </summary>
        public double Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// 过滤值
        /// </summary>
        public double FiltValue
        {
            get { return _FiltValue; }
            set { _FiltValue = value; }
        }

        /// <summary>
        /// 过滤方式
        /// </summary>
        public FiltType Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }
    }
}
