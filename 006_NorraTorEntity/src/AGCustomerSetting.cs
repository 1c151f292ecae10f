/*
 * Holds per-customer switches keyed by CID: whether AG tracking is on and its entry, whether local
 * accounts are used, and a click mode. Each property is a bare get/set over its field, so an unset
 * object reports 0, false and null.
 */
namespace NorraTor.Entity
{
    public class AGCustomerSetting
    {
        private int cid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public int CID
        {
            set { cid = value; }
            get { return cid; }
        }

        private bool useAgTracking;
        /// <summary>
        /// 开启AG跟踪
        /// </summary>
        public bool UseAgTracking
        {
            set { useAgTracking = value; }
            get { return useAgTracking; }
        }

        private string agTrackingEntry;
        /// <summary>
        /// 跟踪入口
        /// </summary>
        public string AGTrackingEntry
        {
            set { agTrackingEntry = value; }
            get { return agTrackingEntry; }
        }

        private bool useLocalAccount;
        /// <summary>
        /// 账户类型
        /// </summary>
        public bool UseLocalAccount
        {
            set { useLocalAccount = value; }
            get { return useLocalAccount; }
        }

        /// <summary>
        /// Unlike the bool switches above, this is an int. The class defines no values for it, and
        /// 0 is what an unset mode reads.
        /// </summary>
        private int useClickModeField;
        /// <summary>
        /// 点击模式
        /// </summary>
        public int UseClickMode
        {
            set { this.useClickModeField = value; }
            get { return this.useClickModeField; }
        }

    }
}
