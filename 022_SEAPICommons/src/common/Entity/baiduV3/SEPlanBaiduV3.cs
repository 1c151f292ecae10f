/*
 * Extends the V2 plan type with a device code and a price ratio, both starting at 0. Each has a
 * Specified flag that starts false and changes only when assigned directly.
 */
namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// 组装组件对象
    /// </summary>
    public class SEPlanBaiduV3 : SEPlanBaiduV2
    {

        private int device = 0;
        public int Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// The default is also 0, so only PriceRatioSpecified can tell a ratio set to 0 from one
        /// left untouched.
        /// </summary>
        private double priceRatio = 0;
        public double PriceRatio
        {
            get { return priceRatio; }
            set { priceRatio = value; }
        }

        private bool deviceSpecified = false;
        public bool DeviceSpecified
        {
            get { return deviceSpecified; }
            set { deviceSpecified = value; }
        }

        private bool priceRatioSpecified = false;
        public bool PriceRatioSpecified
        {
            get { return priceRatioSpecified; }
            set { priceRatioSpecified = value; }
        }

    }
}
